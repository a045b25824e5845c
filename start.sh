#!/usr/bin/env bash
# Builds and starts the site on http://localhost:8080/ behind the SQL Server stand-in; waits until the page answers.
set -e
cd "$(dirname "$0")"
pkill -f 'SqlServer.exe|fastcgi-mono-server4|nginx -p' || true
dotnet build src
mcs -out:stubs/SqlServer.exe -r:System.Data -r:Mono.Data.Sqlite stubs/SqlServer.cs
mono stubs/SqlServer.exe src/App_Data/NBSample.sql > stubs/SqlServer.log 2>&1 &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
nginx -p "$PWD" -c nginx.conf
curl -sf --retry 30 --retry-connrefused --retry-delay 2 -o /dev/null http://localhost:8080/
