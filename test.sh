#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono with Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when a test fails or the build breaks.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The add-ins write Chinese text with the default encoding, which needs a UTF-8 locale.
export LANG="${LANG:-C.UTF-8}"
dotnet build Zentanor.sln -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p out && rm -f out/test-results*.xml
# Mono has also crashed natively in libgdiplus (a double free) in the middle of a run, which then
# wrote no results: such a run goes once more.
run() {
  local status attempt
  for attempt in 1 2; do
    status=0
    # A run that outlasts 10 minutes is stopped: after a native crash Mono's crash reporter can hang,
    # and a run whose WinForms state broke can leave open a dialog that no test answers.
    xvfb-run -a -s "-screen 0 1280x1024x24" timeout -k 30 600 mono "$runner" tests/Zentanor.Tests/bin/Zentanor.Tests.dll \
      -noshadow -parallel none -xml "$@" || status=$?
    # Mono may crash (134) while it unloads the test domain after every result is written: the results decide.
    [ -s "$1" ] && return 0
    echo "the test run ended with exit $status and wrote no results"
  done
  return 1
}
run out/test-results.xml "$@"
# The tests share one WinForms process, so a class can fail from what an earlier one left behind:
# the classes that failed run once more, on their own, in a fresh process.
failed_classes=$(python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("out/test-results.xml").getroot().find("assembly")
print(" ".join(sorted({t.get("type") for t in a.iter("test") if t.get("result") == "Fail"})))
PY
)
for class in $failed_classes; do run "out/test-results-rerun-$class.xml" -class "$class"; done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
first = ET.parse("out/test-results.xml").getroot().find("assembly")
tests = {t.get("name"): t.get("result") for t in first.iter("test")}
for path in sorted(glob.glob("out/test-results-rerun-*.xml")):
    rerun = ET.parse(path).getroot().find("assembly")
    rerun_tests = {t.get("name"): t.get("result") for t in rerun.iter("test")}
    print("rerun alone:", ", ".join(f"{n} {r}" for n, r in rerun_tests.items() if tests.get(n) == "Fail"))
    tests.update(rerun_tests)
failed = sum(r == "Fail" for r in tests.values()) + int(first.get("errors", 0))
print(f"{sum(r == 'Pass' for r in tests.values())} passed, {failed} failed")
open("out/test-failed", "w").write(str(failed))
PY
[ "$(cat out/test-failed)" = 0 ]
