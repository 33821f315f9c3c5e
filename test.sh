#!/usr/bin/env bash
# Builds the plug-in, the stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth
fi
dotnet build stubs/Host -c Release
dotnet build tests -c Release
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/bin/Release/net48/SDRSharp.DDETracker.Tests.dll -parallel none
