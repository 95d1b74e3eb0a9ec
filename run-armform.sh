#!/usr/bin/env bash
# Starts the program ArmForm on the current display: builds, starts the PostgreSQL and file-server
# stand-ins, puts
# its NHibernate.Config (and connection provider) beside ArmDll.dll, points the Default server
# profile (mono's registry, ~/.mono/registry) at it. The database stops when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Arm.sln -v q -nologo
out=ArmForm/bin/Debug/net48
# the program and the Word host of the add-in (stubs/wordhost) both read the database
for dir in "$out" stubs/wordhost/bin/Debug/net48; do
  cp stubs/postgres/bin/Debug/net48/*.dll "$dir/"
  cp stubs/postgres/NHibernate.Config "$dir/NHibernate.Config"
done
export ARM_PG_PORT="${ARM_PG_PORT:-54329}"
pg="$(bash stubs/postgres/start.sh)"
# the file-server stand-in: http://127.0.0.1:8095, login armUser, password armUser, files in ~/arm-fileserver
mono stubs/fileserver/bin/Debug/net48/FileServerStub.exe "$HOME/arm-fileserver" 8095 armUser armUser &
files=$!
# the federal registry search stand-in: webSearchAdress http://127.0.0.1:8096/rnla-links/ws
mono stubs/dostup/bin/Debug/net48/DostupStub.exe 8096 &
dostup=$!
stop() { kill $files $dostup; if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "pg_ctl -D '$pg/data' stop -m fast"; else pg_ctl -D "$pg/data" stop -m fast; fi >/dev/null; }
trap stop EXIT
export PATH="$PWD/stubs/bin:$PATH:$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
key="$HOME/.mono/registry/CurrentUser/software/mellelin/am/2.2/db/default"
mkdir -p "$key"
b64() { printf %s "$1" | base64 -w0; }
# the profile is made the default only when the script creates it; later the user's choice stays
default='<value name="Default" type="int">1</value>'
[ -f "$key/values.xml" ] && default="$(tr '\n' ' ' < "$key/values.xml" | grep -o '<value name="Default"[^<]*</value>' || true)"
cat > "$key/values.xml" <<XML
<values>
<value name="ConnectionString" type="string">$(b64 "Data Source=127.0.0.1,$ARM_PG_PORT;Initial Catalog=ArmMunicipal;User ID=armUser;Password=armUser")</value>
<value name="ProviderName" type="string">$(b64 Npgsql)</value>
$default
</values>
XML
# mono's machine registry (HKEY_CLASSES_ROOT) in a folder of its own, with the browser stand-in as
# the default browser (BrowserManager.OpenPortal for several cards), found on PATH: the program
# lower-cases the browser's path
export MONO_REGISTRY_PATH="$HOME/.mono/arm-machine-registry"
mkdir -p "$MONO_REGISTRY_PATH/ClassesRoot/http/shell/open/command"
cat > "$MONO_REGISTRY_PATH/ClassesRoot/http/shell/open/command/values.xml" <<XML
<values>
<value name="" type="string">browser.exe %1</value>
</values>
XML
# in the Russian culture of its users (dates, date pickers, the log file's name); mono takes it without a system locale
LANG=ru_RU.UTF-8 mono "$out/ArmForm.exe"
