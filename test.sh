#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests with Mono under Xvfb against the two test
# databases (made and loaded by setup.sh). The tests keep their settings in a home folder of their own.
set -euo pipefail
cd "$(dirname "$0")"
bash setup.sh appconnection_test_remote appconnection_test_local
dotnet build tests/appConnection.Tests -c Release --nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
home=$(mktemp -d)
HOME=$home xvfb-run -a -s "-screen 0 1024x768x24" \
  mono "$runner" tests/appConnection.Tests/bin/Release/net48/appConnection.Tests.dll -parallel none -noappdomain
