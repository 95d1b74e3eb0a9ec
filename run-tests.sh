#!/usr/bin/env bash
# Builds everything, starts the PostgreSQL stand-in (stubs/postgres/start.sh) and runs the tests
# under an X display. mono keeps the registry (the program's settings) in ~/.mono: the tests get a
# home folder of their own, so the user's settings are left alone.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Arm.sln
# the Word host of the add-in (stubs/wordhost, started by stubs/bin/winword.exe) reads the database too
cp stubs/postgres/bin/Debug/net48/*.dll stubs/wordhost/bin/Debug/net48/
cp stubs/postgres/NHibernate.Config stubs/wordhost/bin/Debug/net48/NHibernate.Config
export MONO_REGISTRY_PATH="$(mktemp -d)"
export ARM_PG_PORT="${ARM_PG_PORT:-54329}"
pg="$(bash stubs/postgres/start.sh)"
stop() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "pg_ctl -D '$pg/data' stop -m fast"; else pg_ctl -D "$pg/data" stop -m fast; fi >/dev/null; }
trap stop EXIT
# the stand-ins of Word, Acrobat Reader and the browser (stubs/bin) are found on PATH, as run-armform.sh does
export PATH="$PWD/stubs/bin:$PATH:$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$(mktemp -d)" timeout 1800 xvfb-run -a dotnet test Arm.sln --no-build
