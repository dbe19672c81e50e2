#!/usr/bin/env bash
# Builds and starts the program (under Xvfb where there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/GISGMP.csproj -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 1
fi
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono GISGMP.exe
