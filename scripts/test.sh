#!/usr/bin/env bash
# The one test command: setup (install, start MariaDB and CUPS), build, then every test under
# Xvfb with xunit's console runner on Mono. Extra arguments go to the runner (-class NAME, -method NAME).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
export MONO_IOMAP=all

bash "$ROOT/scripts/setup.sh"

echo "test: building"
dotnet build "$ROOT/Template_Self_Print.sln" -nologo -v q -clp:ErrorsOnly

PACKAGES="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')"
RUNNER="${PACKAGES%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
TESTS="$ROOT/tests/Template_Self_Print.Tests/bin/Debug/net48/Template_Self_Print.Tests.dll"

echo "test: running the tests"
# One test at a time (WinForms and the static Common.PubFun); the timeout ends a hung dialog.
timeout 1800 xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$RUNNER" "$TESTS" -noshadow -parallel none "$@"
