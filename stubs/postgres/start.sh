#!/usr/bin/env bash
# Stand-in for SQL Server: starts a PostgreSQL cluster of its own in a temporary folder on
# 127.0.0.1 (port ARM_PG_PORT, default 54329), creates the database ArmMunicipal (owner armUser,
# password armUser) with schema.sql and seed.sql. Prints the cluster's folder; the caller stops it:
#   pg_ctl -D FOLDER/data stop   (as the postgres user when run as root)
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
first="$here/../../GenerateARMMunicipalDB/FirstInfo"
port="${ARM_PG_PORT:-54329}"
bin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
dir="$(mktemp -d)"
as_pg() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "$*"; else bash -c "$*"; fi; }
[ "$(id -u)" = 0 ] && chown postgres "$dir"
as_pg "'$bin/initdb' -D '$dir/data' -A trust -U postgres --locale=C -E UTF8" >/dev/null
as_pg "'$bin/pg_ctl' -D '$dir/data' -o \"-h 127.0.0.1 -p $port -k '$dir'\" -l '$dir/log' -w start" >/dev/null
sql() { psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -p "$port" "$@"; }
sql -U postgres -d postgres -c "CREATE ROLE \"armUser\" LOGIN PASSWORD 'armUser'" -c "CREATE DATABASE \"ArmMunicipal\" OWNER \"armUser\""
# dates in SQL text are read day-month-year, as a SQL Server in Russian reads them
sql -U postgres -d postgres -c "ALTER DATABASE \"ArmMunicipal\" SET DateStyle = 'ISO, DMY'"
sql -U armUser -d ArmMunicipal -f "$here/schema.sql"
sql -U armUser -d ArmMunicipal -v types="$(cat "$first/Types.json")" -v kinds="$(cat "$first/Kinds.json")" \
  -v doc="$(base64 -w0 "$first/TEST.docx")" -f "$here/seed.sql"
echo "$dir"
