#!/bin/bash
# Starts SelreBex against the stand-in databases from stubs/ (see README.md).
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb >/dev/null
fi
source stubs/bazy.sh selrebex
dotnet build src/SelreBex.csproj -c Release -nologo -v q
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono src/bin/Release/net48/SelreBex.exe; else xvfb-run -a mono src/bin/Release/net48/SelreBex.exe; fi
