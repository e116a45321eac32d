#!/usr/bin/env bash
# Builds the program and runs the tests under Xvfb, the printed PostScript on standard input.
set -e
cd "$(dirname "$0")"
dotnet build RalvaTra.Tests.csproj -nologo -v q
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
xvfb-run -a mono "$runner" bin/Debug/net48/RalvaTra.Tests.dll < letter.ps
