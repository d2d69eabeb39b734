#!/usr/bin/env bash
# Abre el lanzador TR.exe con Mono: compila, arma una carpeta de ejecución con c:/Trama (el catálogo
# stubs/TRD 1.0.0.0 como TRD.exe y la base trbd.sqlite de Kiosco/schema.sql) y un TR.exe.config
# que apunta las actualizaciones a 127.0.0.1, levanta el sustituto de los servidores
# (stubs/actualizaciones.sh), corre "mono TR.exe" allí (con Xvfb si no hay DISPLAY) y lo detiene.
# Uso: ./iniciar.sh [CARPETA]   Variables: PUERTO (8765), HOST_CONEXION (localhost: hay conexión),
# SIN_CATALOGO (no instala TRD.exe, como en una máquina nueva), FECHABD (la que sirven los XML).
set -e
raiz=$(cd "$(dirname "$0")" && pwd)
carpeta=${1:-$(mktemp -d)}
puerto=${PUERTO:-8765}
salida=$raiz/zenviBex/bin/Debug/net48

dotnet build "$raiz/zenviBex/zenviBex.csproj" --disable-build-servers -nologo -v q
dotnet build "$raiz/stubs/TRD/TRD.csproj" --disable-build-servers -nologo -v q

rm -rf "$carpeta/c:"
mkdir -p "$carpeta/c:/Trama"
cp -r "$salida/." "$carpeta"
[ -n "${SIN_CATALOGO:-}" ] || cp "$raiz/stubs/TRD/bin/Debug/net48/TRD.exe" "$carpeta/c:/Trama/"
sqlite3 "$carpeta/c:/Trama/trbd.sqlite" < "$raiz/Kiosco/schema.sql"
sed -e "s#http://[a-z]*\.example/#http://127.0.0.1:$puerto/#" -e "s#www.google.com#${HOST_CONEXION:-localhost}#" \
    "$salida/TR.exe.config" > "$carpeta/TR.exe.config"

bash "$raiz/stubs/actualizaciones.sh" "$carpeta/servidor" "$puerto" &
servidor=$!
trap 'kill $servidor' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$puerto") 2>/dev/null; do
    kill -0 $servidor
    sleep 0.5
done

cd "$carpeta"
[ -n "$DISPLAY" ] || xvfb=(xvfb-run -a)
LANG=es_ES.UTF-8 "${xvfb[@]}" mono TR.exe || true
echo "Carpeta de ejecución: $carpeta"
for i in {1..20}; do [ -s c:/Trama/TRD.log ] && break; sleep 0.5; done
cat c:/Trama/TRD.log
