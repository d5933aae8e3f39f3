#!/usr/bin/env bash
# Builds and serves the site on http://127.0.0.1:8080/home.aspx: the SQL Server stand-in,
# fastcgi-mono-server4 and nginx in front. Stops all it started when it ends.
set -e
cd "$(dirname "$0")"
dotnet build src/OnlineUser/OnlineUser.csproj
export NTLM_USER_FILE="$PWD/stubs/ntlm-user"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
python3 stubs/sqlserver.py &
fastcgi-mono-server4 /applications=/:"$PWD/src/OnlineUser" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait
