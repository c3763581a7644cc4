#!/usr/bin/env bash
# Builds and starts the add-in in the stand-in Excel host, with the Bing Maps stand-in running
# beside it, on the workbook file given as the argument (or a new workbook). Uses the current
# DISPLAY, or xvfb-run when there is none.
set -euo pipefail
workbook=()
if [ $# -gt 0 ]; then
    workbook=("$(realpath -m "$1")")
fi
cd "$(dirname "$0")"
dotnet build stubs/Host/Host.csproj -nologo -v q
dotnet build stubs/BingMaps/BingMaps.csproj -nologo -v q
export MONO_IOMAP=all
mono stubs/BingMaps/bin/Debug/net48/BingMapsStandIn.exe 8765 < /dev/zero > /dev/null &
bing=$!
trap 'kill $bing 2>/dev/null' EXIT
host=(mono stubs/Host/bin/Debug/net48/ExcelHost.exe "${workbook[@]}")
if [ -z "${DISPLAY:-}" ]; then
    xvfb-run -a -s "-screen 0 1280x1024x24" "${host[@]}"
else
    "${host[@]}"
fi
