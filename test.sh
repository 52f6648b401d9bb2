#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono with Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when a test fails or the build breaks.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Zentanor.sln -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p out && rm -f out/test-results.xml
status=0
timeout 3600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/Zentanor.Tests/bin/Zentanor.Tests.dll \
  -noshadow -parallel none -xml out/test-results.xml "$@" || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("out/test-results.xml").getroot().find("assembly")
failed = int(a.get('failed')) + int(a.get('errors', 0))
print(f"{a.get('passed')} passed, {failed} failed")
open("out/test-failed", "w").write(str(failed))
PY
# Mono may crash while it unloads the test domain after every result is written: the results decide.
[ "$(cat out/test-failed)" = 0 ] || exit 1
[ $status = 0 ] || [ $status = 134 ] || exit $status
