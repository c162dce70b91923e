#!/usr/bin/env bash
# Starts the game with the server stand-in: builds if needed, runs the server on a loopback port, plays the input
# script (default example/home.txt) with GAME_SERVER pointing at it, then stops the server.
# Usage: example/play.sh [SCRIPT] [PORT]   (PERSISTENT_DATA: the game's data folder, default ./persistent)
set -u
cd "$(dirname "$0")/.."
script=${1:-example/home.txt}
port=${2:-8080}
if [ ! -f example/bin/Debug/net48/example.exe ] || [ ! -f stubs/server/bin/Debug/net48/server.exe ]; then
  dotnet build game.slnx -nologo -v q -clp:ErrorsOnly || exit 1
fi
mono stubs/server/bin/Debug/net48/server.exe "$port" > /dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do
  (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break
  sleep 0.1
done
export GAME_SERVER=http://127.0.0.1:$port PERSISTENT_DATA=${PERSISTENT_DATA:-./persistent}
mono example/bin/Debug/net48/example.exe "$script"
