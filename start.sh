#!/usr/bin/env bash
# Builds and starts the stand-in server on http://localhost:5000 (its data: stubs/ApiServer/data.json,
# or the file given as the first argument), then the client; the stand-in stops with the client.
set -e
cd "$(dirname "$0")"
dotnet build stubs/ApiServer/ApiServer.csproj -nologo -v q
dotnet build src/MiniERP.csproj -nologo -v q
dotnet stubs/ApiServer/bin/Debug/net10.0/ApiServer.dll --urls http://localhost:5000 ${1:+--data "$(realpath "$1")"} &
server=$!
trap 'kill $server' EXIT
until (echo > /dev/tcp/127.0.0.1/5000) 2>/dev/null; do sleep 0.2; done
mono src/bin/Debug/net48/MiniERP.exe
