#!/usr/bin/env bash
# Builds the suite and runs every test assembly (bin/*.Tests.dll) under Mono in Xvfb.
# The last line is "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build IcpSuite.sln -nologo -v:q -clp:ErrorsOnly || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mkdir -p tests/results
# Mono's file dialogs open in the desktop folder until they have a last folder of their own.
mkdir -p "$HOME/Desktop"
rm -f tests/results/*.xml
# One X server for all test assemblies; an assembly that hangs is stopped after 15 minutes and
# counts as failed. An assembly runs in the runner's own domain: Mono's unload of a test domain
# that has used Windows Forms once aborted the runner after all its tests had passed. One with
# settings of its own in App.config keeps its domain, which reads them.
xvfb-run -a -s "-screen 0 1280x1024x24" bash -c '
  for dll in bin/*.Tests.dll; do
    name=$(basename "$dll" .dll); domain=-noappdomain
    [ -f "tests/$name/App.config" ] && domain=
    timeout -k 30 900 mono "$0" "$dll" -noshadow -nologo $domain -xml "tests/results/$name.xml"
  done' "$runner"
passed=0; failed=0; rc=0
for dll in bin/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  read p f < <(python3 - "tests/results/$name.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    print(int(a.get('passed', 0)), int(a.get('failed', 0)) + int(a.get('errors', 0)))
except Exception:
    print(0, 1)
PY
)
  passed=$((passed + p)); failed=$((failed + f))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$rc" -eq 0 ]
