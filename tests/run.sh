#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; the window tests need Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Maruanki.sln -nologo -v q
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
timeout 900 xvfb-run -a mono "${packages%/}/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" \
	tests/Maruanki.Tests/bin/Debug/net48/Maruanki.Tests.dll -noappdomain "$@"
