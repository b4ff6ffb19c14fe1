#!/usr/bin/env bash
# Builds and starts appConnection with Mono: on the current display, or under xvfb-run where there is none.
set -euo pipefail
cd "$(dirname "$0")"
bash setup.sh
dotnet build src -c Release --nologo -v q
exe=src/bin/Release/net48/appConnection_ralleTor.exe
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; fi
exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$exe"
