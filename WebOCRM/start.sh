#!/usr/bin/env bash
# Builds the site when needed, creates its database from the schema when missing, and serves it
# with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080) until stopped.
# WEBROOT may name a copy of src/ to serve instead (the tests serve a fresh copy).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
root=${WEBROOT:-$here/src}
port=${PORT:-8080}

newest=$(find "$here/src" "$here/../ClassPub/src" "$here/../stubs" -name '*.cs' -newer "$here/src/bin/WebOCRM.dll" 2>/dev/null | head -1 || true)
if [ ! -f "$here/src/bin/WebOCRM.dll" ] || [ -n "$newest" ]; then
    dotnet build "$here/WebOCRM.csproj" -nologo -v q
fi
if [ "$root" != "$here/src" ]; then
    mkdir -p "$root/bin"
    cp "$here"/src/bin/*.dll "$root/bin/"
fi
if [ ! -f "$root/App_Data/WebOCRM.db" ]; then
    sqlite3 "$root/App_Data/WebOCRM.db" < "$here/src/App_Data/WebOCRM.sql" > /dev/null
fi

run=$(mktemp -d /tmp/webocrm.XXXXXX)
chmod 755 "$run"
sed -e "s|@PORT@|$port|g" -e "s|@ROOT@|$root|g" -e "s|@RUN@|$run|g" "$here/nginx.conf" > "$run/nginx.conf"

pids=""
stop() {
    trap - EXIT INT TERM
    [ -n "$pids" ] && kill $pids 2>/dev/null
    wait 2>/dev/null
    rm -rf "$run"
    exit 0
}
trap stop EXIT INT TERM

(umask 000; MONO_IOMAP=all exec fastcgi-mono-server4 "/applications=/:$root" /socket=unix "/filename=$run/mono.sock" /printlog=false) &
pids="$!"
nginx -c "$run/nginx.conf" -p "$run" &
pids="$pids $!"
echo "WebOCRM: http://127.0.0.1:$port/"
wait
