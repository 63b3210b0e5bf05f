#!/usr/bin/env bash
# Builds everything, starts the stand-in server on the address of the settings file, runs the host
# (its arguments are passed on: a behaviour type, --frames N, --set Field=true), then stops the server.
set -e
cd "$(dirname "$0")/.."
dotnet build Dalrovik.sln -nologo -v q
dotnet stubs/BeastServer/bin/Debug/net10.0/BeastServer.dll &
server=$!
trap 'kill $server' EXIT
sleep 1
dotnet examples/Host/bin/Debug/net10.0/Host.dll "$@"
