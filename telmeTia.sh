#!/bin/bash
# Starts telmeTia under Mono. Creates the local and server SQLite files from schema/ when they are
# missing, writes dbsettings.cfg (LOCAL= and SERVER= lines) when it is missing or its local file is gone, and runs the program
# through xvfb-run when there is no display. The program runs in the data folder: the App.config
# connection strings (local.db, server.db) and the Windows folders the code names land there.
set -euo pipefail
cd "$(dirname "$0")"
proje="$PWD"
cikti="$proje/bin/Debug/net48"
[ -f "$cikti/telmeTia.exe" ] || dotnet build telmeTia.csproj
veri="${TELMETIA_VERI:-$HOME/.telmeTia}"
mkdir -p "$veri"
veri="$(cd "$veri" && pwd)"
for db in local server; do
    [ -f "$veri/$db.db" ] || sqlite3 "$veri/$db.db" < "$proje/schema/$db.sql"
done
# A new shop database gets this machine's settings row: branch 1 in Sube and KurulumNo (Deneme stops
# without a branch; the price screens read it from KurulumNo).
if [ "$(sqlite3 "$veri/local.db" "SELECT COUNT(*) FROM Bilgisayar")" = 0 ]; then
    sqlite3 "$veri/local.db" ".param set :ad '$(hostname)'" "INSERT INTO Bilgisayar (BilgisayarAdi, Sube, KurulumNo, B1) VALUES (:ad, '1', 1, 0);"
fi
cd "$veri"
ayar=/usr/share/telmeTia/dbsettings.cfg
yerel="$(sed -n 's/^LOCAL=.*data source=\([^"]*\)".*/\1/p' "$ayar" 2>/dev/null || true)"
if [ -z "$yerel" ] || [ ! -f "$yerel" ]; then
    mkdir -p "$(dirname "$ayar")"
    baglanti() { echo "metadata=res://*/$1.csdl|res://*/$1.ssdl|res://*/$1.msl;provider=System.Data.SQLite.EF6;provider connection string=\"data source=$2\""; }
    printf 'LOCAL=%s\nSERVER=%s\n' "$(baglanti prinovikDBModel "$veri/local.db")" "$(baglanti drasatro_prinovikDBModel "$veri/server.db")" > "$ayar"
fi
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1366x768x24" mono "$cikti/telmeTia.exe" "$@"
fi
exec mono "$cikti/telmeTia.exe" "$@"
