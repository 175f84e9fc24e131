#!/usr/bin/env bash
# Builds everything and runs all tests under Mono; ends with "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build tests/iSyncrWiFi.Tests/iSyncrWiFi.Tests.csproj -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
# Mono keeps the registry (the settings), the log and the app-data folders under HOME.
export HOME="$tmp/home" ITUNES_LIBRARY_XML="$tmp/library.xml" WMDM_DEVICES="$tmp/devices" MONO_IOMAP=all
mkdir -p "$HOME" "$WMDM_DEVICES"
run=(mono "$runner" tests/iSyncrWiFi.Tests/bin/Debug/net48/iSyncrWiFi.Tests.dll -noshadow -xml "$tmp/results.xml" "$@")
[ -z "${DISPLAY:-}" ] && run=(xvfb-run -a "${run[@]}")
"${run[@]}"
code=$?
if [ -f "$tmp/results.xml" ]; then
  read -r total failed skipped errors < <(python3 - "$tmp/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(a.get('total'), a.get('failed'), a.get('skipped'), a.get('errors'))
PY
)
else
  total=0; failed=0; skipped=0; errors=1
fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$code" -eq 0 ] && [ "$((failed + errors))" -eq 0 ] && [ "$total" -gt 0 ]
