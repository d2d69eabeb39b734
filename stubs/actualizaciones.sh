#!/usr/bin/env bash
# Sustituto de los servidores de actualización del lanzador. Arma en CARPETA lo que ellos sirven:
# TR.xml y XmlTextReaderCatalogoTR.xml (versión 2.0.0.0 y fecha de la base: ahora), TR.zip (el
# catálogo stubs/TRD compilado con versión 2.0.0.0) y trbd2.zip (trbd2.sqlite, hecha de
# Kiosco/schema.sql, marcada con user_version 2), y los sirve en 127.0.0.1:PUERTO. FECHABD, si
# está, reemplaza la fecha de la base (vacía: el XML no trae fecha).
# Uso: stubs/actualizaciones.sh CARPETA PUERTO
set -e
raiz=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$1"
cd "$1"
dotnet build "$raiz/stubs/TRD/TRD.csproj" --disable-build-servers -nologo -v q -p:FileVersion=2.0.0.0 -o trd2 >/dev/null
python3 -m zipfile -c TR.zip trd2/TRD.exe
rm -rf trd2 trbd2.sqlite
{ cat "$raiz/Kiosco/schema.sql"; echo "PRAGMA user_version = 2;"; } | sqlite3 trbd2.sqlite
python3 -m zipfile -c trbd2.zip trbd2.sqlite
rm trbd2.sqlite
for xml in TR.xml XmlTextReaderCatalogoTR.xml; do
    printf '<?xml version="1.0" encoding="utf-8"?>\n<ourfancyapp>\n  <version>2.0.0.0</version>\n  <fechabd>%s</fechabd>\n</ourfancyapp>\n' "${FECHABD-$(date '+%d/%m/%Y %H:%M:%S')}" > $xml
done
exec python3 -m http.server "$2" --bind 127.0.0.1
