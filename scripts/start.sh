#!/usr/bin/env bash
# Starts the program: setup (install, start MariaDB and CUPS), build, then
# mono Template_Self_Print.exe (under Xvfb when there is no display).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
export MONO_IOMAP=all

bash "$ROOT/scripts/setup.sh"
dotnet build "$ROOT/src/Template_Self_Print/Template_Self_Print.csproj" -nologo -v q -clp:ErrorsOnly

cd "$ROOT/src/Template_Self_Print/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then
    exec mono Template_Self_Print.exe "$@"
else
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Template_Self_Print.exe "$@"
fi
