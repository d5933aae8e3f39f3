#!/usr/bin/env bash
# Starts the site as ./run.sh does, waits for it, runs all the tests and stops the site.
cd "$(dirname "$0")"
./run.sh > run.log 2>&1 &
site=$!
trap 'kill $site; wait $site' EXIT
for i in $(seq 300); do
    curl -sf -o /dev/null http://127.0.0.1:8080/home.aspx && break
    sleep 1
done
export NTLM_USER_FILE="$PWD/stubs/ntlm-user"
dotnet test tests
