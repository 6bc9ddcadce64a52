#!/bin/bash
# Starts the site on http://127.0.0.1:8080/ until stopped: builds it, creates the database from
# src/App_Data/BRIDEREX.sql when the file is missing, then runs fastcgi-mono-server4 behind nginx.
cd "$(dirname "$0")/.." || exit 1
dotnet build src/BRIDEREX.csproj -nologo -v q || exit 1
[ -f src/App_Data/BRIDEREX.db ] || sqlite3 src/App_Data/BRIDEREX.db < src/App_Data/BRIDEREX.sql || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c host/nginx.conf &
trap 'kill $(jobs -p) 2>/dev/null' EXIT INT TERM
wait
