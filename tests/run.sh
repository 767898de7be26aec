#!/usr/bin/env bash
# Builds the client, the stand-in and the tests; starts the stand-in on a free loopback port with
# the tests' data (its dates made relative to today), points the client at it through
# LocalSettings.json, runs the tests on an Xvfb display of their own and stops both.
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/ApiServer/ApiServer.csproj -nologo -v q
dotnet build tests/MiniERP.Tests/MiniERP.Tests.csproj -nologo -v q
work=$(mktemp -d)
sed "s/TODAY/$(date +%F)/g; s/YESTERDAY/$(date -d yesterday +%F)/g; s/TOMORROW/$(date -d tomorrow +%F)/g" \
    tests/MiniERP.Tests/data.json > "$work/data.json"
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/ApiServer/bin/Debug/net10.0/ApiServer.dll --urls "http://127.0.0.1:$port" --data "$work/data.json" > "$work/server.log" 2>&1 &
server=$!
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3> "$work/display" 2> /dev/null &
xvfb=$!
trap 'kill $server $xvfb 2>/dev/null; wait $xvfb 2>/dev/null || true' EXIT
until [ -s "$work/display" ]; do sleep 0.1; done
export DISPLAY=":$(cat "$work/display")"
until (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
bin=tests/MiniERP.Tests/bin/Debug/net48
echo "{\"ServerUrl\": \"http://127.0.0.1:$port/\"}" > "$bin/LocalSettings.json"
status=0
mono "$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    "$bin/MiniERP.Tests.dll" -noshadow -noappdomain -xml "$work/results.xml" "$@" || status=$?
[ -f "$work/results.xml" ] && python3 -c 'import sys, xml.etree.ElementTree as t; a = t.parse(sys.argv[1]).getroot().find("assembly"); print(int(a.get("passed")), "passed,", int(a.get("failed")) + int(a.get("errors")), "failed")' "$work/results.xml"
exit $status
