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
  # -noreset: each test class is a new X client; a server that resets when the last one leaves
  # refuses the next one while it resets.
  Xvfb :$n -noreset -screen 0 1280x1024x24 >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb 2>/dev/null || true' EXIT
  export DISPLAY=:$n
  sleep 1
fi
export MONO_IOMAP=all
# The program is written for Finnish machines (amounts with a decimal comma); Mono takes the
# culture from LANG.
export LANG=fi_FI.UTF-8
# Each test class runs in a process of its own, from a fresh home: the program starts as on a
# first start, with no settings, licence or database, and no class sees another's windows or data.
# Extra arguments (e.g. -class X) run one selection instead.
if [ $# -gt 0 ]; then
  selections=("$*")
else
  selections=()
  for f in tests/*Tests.cs; do selections+=("-class $(basename "$f" .cs)"); done
fi
results=$(mktemp -d)
rc=0
i=0
for selection in "${selections[@]}"; do
  i=$((i+1))
  set +e
  HOME=$(mktemp -d) mono "$out/xunit.console.exe" "$out/tests.dll" -noshadow -noappdomain -parallel none -xml "$results/$i.xml" $selection
  [ $? -eq 0 ] || rc=1
  set -e
done
python3 - "$results" <<'PY' || rc=1
import sys, glob, xml.etree.ElementTree as ET
n = {'passed': 0, 'failed': 0, 'skipped': 0}
for f in glob.glob(sys.argv[1] + '/*.xml'):
    a = ET.parse(f).getroot().find('assembly')
    for k in n: n[k] += int(a.get(k))
print(f"{n['passed']} passed, {n['failed']} failed, {n['skipped']} skipped")
PY
exit $rc
