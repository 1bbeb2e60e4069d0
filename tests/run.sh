#!/bin/bash
# Builds the program and its tests and runs the tests under Mono (forms need a display: Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
packages=${NUGET_PACKAGES:-$HOME/.nuget/packages}
dotnet build tests/tests.csproj -nologo -v q
out=tests/bin/Debug/net48
# The runner sits beside the program, so that Application.StartupPath holds lang/ as beside the exe.
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* "$out/"
if [ -z "${DISPLAY:-}" ]; then
  n=97; while [ -e /tmp/.X$n-lock ]; do n=$((n+1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb 2>/dev/null || true' EXIT
  export DISPLAY=:$n
  sleep 1
fi
# A fresh home: the program starts as on a first start, with no settings, licence or database.
export HOME=$(mktemp -d)
export MONO_IOMAP=all
set +e
mono "$out/xunit.console.exe" "$out/tests.dll" -noshadow -noappdomain -parallel none -xml "$HOME/result.xml" "$@"
rc=$?
set -e
python3 - "$HOME/result.xml" <<'PY' || true
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"{a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
exit $rc
