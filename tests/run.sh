#!/usr/bin/env bash
# Builds every part (Obsaro.sln) and runs all test assemblies under Xvfb and Mono; the main
# program's tests run one to a process, as several main windows in one Mono process are fragile
# (its X11 driver races with the splash screen's own UI thread). Ends with the line
# "N passed, N failed" and exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Obsaro.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The test assemblies of the projects in the solution, and the main program's tests by name.
assemblies=$(grep -o 'tests\\[^\\]*\\[^"]*\.Tests\.csproj' Obsaro.sln | sed 's/.*\\//; s/\.csproj$/.dll/' | grep -vx Obsaro.Tests.dll)
obsaro_tests=$(awk '/public class [A-Za-z]+/ { match($0, /public class [A-Za-z]+/); cls = substr($0, RSTART + 13, RLENGTH - 13) }
  /^ *\[(Fact|Theory)/ { want = 1; next }
  want && /public void / { match($0, /public void [A-Za-z0-9_]+/); print "Obsaro.Tests." cls "." substr($0, RSTART + 12, RLENGTH - 12); want = 0 }' tests/Obsaro.Tests/*.cs)
cd bin/tests
rm -f results*.xml
# Runs the runner on the given arguments, writing results to $1. A run that hangs ends after
# 10 minutes. The main program's own threads, which it ends with Environment.Exit, can keep the
# runner alive after its last test: once the results are written, it is given 30 s, then ended.
run() {
  local out=$1; shift
  MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled timeout -k 30 600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" "$@" -noappdomain -xml "$out" &
  local pid=$!
  while kill -0 $pid 2>/dev/null && [ ! -s "$out" ]; do sleep 1; done
  for i in $(seq 30); do kill -0 $pid 2>/dev/null && sleep 1; done
  kill $pid 2>/dev/null
  wait $pid
  [ -s "$out" ] || echo "no results" > "$out"
  # The simulator and help viewer stand-ins some tests start beside the runner end with the run.
  pkill -f "xunit\.runner\.console/.*(Lorrevo|Klksmrt|hh)\.exe" || true
}
set +e
run results.xml $assemblies
n=0
for t in $obsaro_tests; do
  n=$((n + 1))
  run results-$n.xml Obsaro.Tests.dll -method "$t"
done
set -e
python3 - <<'PY'
import glob, sys
import xml.etree.ElementTree as ET
total = failed = skipped = 0
for f in sorted(glob.glob("results*.xml")):
    try:
        a = ET.parse(f).getroot().findall("assembly")
    except ET.ParseError:
        print(f + ": no results"); failed += 1; continue
    total += sum(int(x.get("total")) for x in a)
    failed += sum(int(x.get("failed")) + int(x.get("errors", "0")) for x in a)
    skipped += sum(int(x.get("skipped")) for x in a)
print(f"{total - failed - skipped} passed, {failed} failed, {skipped} skipped")
sys.exit(1 if failed or total == 0 else 0)
PY
