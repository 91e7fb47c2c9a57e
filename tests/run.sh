#!/usr/bin/env bash
# Builds every part (Obsaro.sln) and runs all test assemblies under Xvfb and Mono;
# ends with the line "N passed, N failed" and exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Obsaro.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The test assemblies of the projects in the solution.
assemblies=$(grep -o 'tests\\[^\\]*\\[^"]*\.Tests\.csproj' Obsaro.sln | sed 's/.*\\//; s/\.csproj$/.dll/')
cd bin/tests
rm -f results.xml
set +e
# A run that hangs (Mono's X11 driver with more than one UI thread) ends after 45 minutes. The main
# program's own threads, which it ends with Environment.Exit, can keep the runner alive after its
# last test: once the results are written, the runner is given 30 seconds and then ended.
MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled timeout -k 30 2700 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" $assemblies -noappdomain -xml results.xml &
pid=$!
while kill -0 $pid 2>/dev/null && [ ! -s results.xml ]; do sleep 2; done
for i in $(seq 15); do kill -0 $pid 2>/dev/null && sleep 2; done
kill $pid 2>/dev/null
wait $pid
# The simulator and help viewer stand-ins some tests start beside the runner end with the run.
pkill -f "xunit\.runner\.console/.*(Lorrevo|Klksmrt|hh)\.exe" || true
set -e
python3 - <<'PY'
import sys
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().findall("assembly")
total = sum(int(x.get("total")) for x in a)
failed = sum(int(x.get("failed")) + int(x.get("errors", "0")) for x in a)
skipped = sum(int(x.get("skipped")) for x in a)
print(f"{total - failed - skipped} passed, {failed} failed, {skipped} skipped")
sys.exit(1 if failed or total == 0 else 0)
PY
