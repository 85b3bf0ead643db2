#!/usr/bin/env bash
# Builds the site and serves it on 127.0.0.1:$PORT (default 8080): nginx in front of fastcgi-mono-server4 on $PORT+1.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
dotnet build src -nologo -v q
mkdir -p src/App_Data
run=$(mktemp -d)
sed -e "s/@PORT@/$PORT/" -e "s/@FASTCGI_PORT@/$((PORT + 1))/" -e "s|@SITE@|$PWD/src|" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:$((PORT + 1)) &
nginx -p "$run" -c nginx.conf &
wait
