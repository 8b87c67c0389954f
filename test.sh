#!/usr/bin/env bash
# Builds every part and runs all tests under Mono, inside a virtual X display for the windows.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Suite.slnx -nologo -v q || exit 1
runner=tests/SuiteTests/bin/Debug/net48/xunit.console.exe
xvfb-run -a -s '-screen 0 1280x1024x24' mono "$runner" tests/SuiteTests/bin/Debug/net48/SuiteTests.dll -parallel none -noshadow | tee /tmp/suite-tests.log
status=${PIPESTATUS[0]}
summary=$(grep -E 'Total: [0-9]+' /tmp/suite-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+).*/\1+\2/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed)) failed, ${skipped} skipped"
exit $status
