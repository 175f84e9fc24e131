#!/usr/bin/env bash
# Starts the program under Mono (building it first when needed); under xvfb-run when there is no display.
set -e
cd "$(dirname "$0")"
exe=iSyncrWiFi/bin/Debug/net48/iSyncrWiFi.exe
if [ ! -f "$exe" ] || [ -n "$(find iSyncrWiFi niSyncrLib stubs -newer "$exe" \( -name '*.cs' -o -name '*.c' -o -name '*.csproj' -o -name '*.config' \) -print -quit)" ]; then
  dotnet build iSyncrWiFi/iSyncrWiFi.csproj -nologo -v q
fi
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono "$exe" "$@"
fi
exec mono "$exe" "$@"
