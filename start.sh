#!/usr/bin/env bash
# Builds, starts the GIS GMP stand-in, then the program (under Xvfb where there is no display) in the
# Russian culture its screens are written for.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GISGMP.sln -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 1
fi
(cd stubs/GisGmpService/bin/Debug/net48 && exec mono GisGmpService.exe) &
service=$!
trap 'kill $service' EXIT
sleep 1
cd src/bin/Debug/net48
LANG=ru_RU.UTF-8 MONO_IOMAP=all mono GISGMP.exe
