#!/bin/bash
# Starts telmeTia under Mono. Creates the local and server SQLite files from schema/ when they are
# missing, writes dbsettings.cfg (LOCAL= and SERVER= lines) when it is missing, and runs the program
# through xvfb-run when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
cikti=bin/Debug/net48
[ -f "$cikti/telmeTia.exe" ] || dotnet build telmeTia.csproj
veri="${TELMETIA_VERI:-$HOME/.telmeTia}"
mkdir -p "$veri"
for db in local server; do
    [ -f "$veri/$db.db" ] || sqlite3 "$veri/$db.db" < "schema/$db.sql"
done
ayar=/usr/share/telmeTia/dbsettings.cfg
if [ ! -s "$ayar" ]; then
    mkdir -p "$(dirname "$ayar")"
    baglanti() { echo "metadata=res://*/$1.csdl|res://*/$1.ssdl|res://*/$1.msl;provider=System.Data.SQLite.EF6;provider connection string=\"data source=$2\""; }
    printf 'LOCAL=%s\nSERVER=%s\n' "$(baglanti prinovikDBModel "$veri/local.db")" "$(baglanti drasatro_prinovikDBModel "$veri/server.db")" > "$ayar"
fi
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1366x768x24" mono "$cikti/telmeTia.exe" "$@"
fi
exec mono "$cikti/telmeTia.exe" "$@"
