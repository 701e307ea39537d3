#!/usr/bin/env bash
# Host example runner: builds the stand-in server and the start program, starts the server on loopback, runs the
# game twice against it (a new account, then the same account again), and stops the server.
#   bash start/run.sh [--account NAME --password PW] [--name HERO] [--seconds N]
# Without --account the platform stand-in's guest sign-in is used (account guest_<device id>).
# Ports: GAME_SERVER_PORT (default 9981) and GAME_HTTP_PORT (default 8099), both on 127.0.0.1.
set -euo pipefail
cd "$(dirname "$0")/.."

export GAME_SERVER_PORT="${GAME_SERVER_PORT:-9981}"
export GAME_HTTP_PORT="${GAME_HTTP_PORT:-8099}"
export GAME_HTTP_HOST="127.0.0.1:${GAME_HTTP_PORT}"

echo "run: building the stand-in server and the start program"
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo -clp:ErrorsOnly
dotnet build start/Start.csproj -v q -nologo -clp:ErrorsOnly

log="$(mktemp -t game-server.XXXXXX.log)"
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --assets "$PWD/assets" >"$log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null || true; wait "$server" 2>/dev/null || true' EXIT

for _ in $(seq 1 100); do
	grep -q "^game server:" "$log" && break
	kill -0 "$server" 2>/dev/null || { cat "$log"; echo "run: the server did not start"; exit 1; }
	sleep 0.1
done
head -n 1 "$log"

status=0
for pass in "new account" "existing account"; do
	echo "run: ---- ${pass} ----"
	dotnet start/bin/Debug/net10.0/Start.dll "$@" || status=1
done
echo "run: server log in ${log}"
exit $status
