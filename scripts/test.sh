#!/usr/bin/env bash
# Builds the solution and runs every test; prints "tests: N passed, N failed" at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
log=$(mktemp)
status=0
dotnet test Backend.slnx 2>&1 | tee "$log" || status=$?
line=$(grep -E 'Failed: +[0-9]+, Passed: +[0-9]+' "$log" | tail -n 1 || true)
failed=$(sed -E 's/.*Failed: +([0-9]+).*/\1/' <<<"$line")
passed=$(sed -E 's/.*Passed: +([0-9]+).*/\1/' <<<"$line")
echo "tests: ${passed:-0} passed, ${failed:-0} failed"
rm -f "$log"
exit "$status"
