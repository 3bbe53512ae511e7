#!/bin/bash
# Installs what is missing, builds, runs the tests; ends with one line "N passed, N failed".
cd "$(dirname "$0")"
bash install.sh || exit 1
dotnet build tests/Esta14.Tests.csproj -v q -nologo || exit 1
export MONO_IOMAP=all
log=$(mktemp)
xvfb-run -a dotnet test tests/Esta14.Tests.csproj --no-build -nologo 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
line=$(grep -aE "^(Passed|Failed)!" "$log" | tail -1)
passed=$(echo "$line" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p')
failed=$(echo "$line" | sed -nE 's/.*Failed: *([0-9]+).*/\1/p')
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
