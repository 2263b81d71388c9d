#!/usr/bin/env bash
# Starts the game server stand-in and the example client together. Arguments go to the client,
# e.g. --login demo --password demo123 on a first start. Type commands; quit ends both.
set -e
cd "$(dirname "$0")/.."
dotnet build Game.sln -v q -nologo > /dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port 7100 --http-port 7101 > /dev/null &
SERVER=$!
trap 'kill $SERVER 2> /dev/null' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/7101) 2> /dev/null && break; sleep 0.2; done
dotnet example/bin/Debug/net10.0/Example.dll --list http://127.0.0.1:7101/ "$@"
