#!/usr/bin/env bash
# Builds the add-in, the stand-ins and the tests, then runs the tests under Mono
# (under xvfb-run when no DISPLAY is set, since the forms need an X server).
# The tests run in the runner's own AppDomain: Mono can hang unloading a test domain
# when the abort lands in its timer thread.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PeldaRix.Tests/PeldaRix.Tests.csproj -nologo -v q
export MONO_IOMAP=all
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
tests=(mono "$runner" tests/PeldaRix.Tests/bin/Debug/net48/PeldaRix.Tests.dll -noshadow -appdomains denied -parallel none "$@")
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a "${tests[@]}"
fi
exec "${tests[@]}"
