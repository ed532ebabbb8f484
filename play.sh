#!/usr/bin/env bash
# Starts the game: builds, starts the game server stand-in on 127.0.0.1, runs the player on
# standard input (one command a line) and stops the server when the player ends.
# Options go to the player: --version X (the build's version), --culture NAME (e.g. zh-CN).
set -e
cd "$(dirname "$0")"
dotnet build DistortionMission.sln -nologo -v q -clp:ErrorsOnly >&2
port=${DM_SVR_PORT:-8082}
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
export DM_SVR_PATH="http://127.0.0.1:$port/"
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$@"
