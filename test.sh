#!/usr/bin/env bash
# Builds everything and runs the tests; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build GISGMP.sln -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
(cd tests/GISGMP.Tests/bin/Debug/net48 && LANG=ru_RU.UTF-8 MONO_IOMAP=all mono "$runner" GISGMP.Tests.dll -noshadow) 2>&1 | tee "$out"
summary=$(grep -E "Total: [0-9]+" "$out" | tail -1)
rm -f "$out"
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
