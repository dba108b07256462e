#!/usr/bin/env bash
# Runs the example (scripts/example.sh), then starts the project's MariaDB server (scripts/db.sh),
# builds the solution and runs every test; prints "tests: N passed, N failed" at the end and stops
# the server.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/example.sh
bash scripts/db.sh start
trap 'bash scripts/db.sh stop' EXIT
log=$(mktemp)
status=0
dotnet test Backend.slnx 2>&1 | tee "$log" || status=$?
line=$(grep -E 'Failed: +[0-9]+, Passed: +[0-9]+' "$log" | tail -n 1 || true)
failed=$(sed -E 's/.*Failed: +([0-9]+).*/\1/' <<<"$line")
passed=$(sed -E 's/.*Passed: +([0-9]+).*/\1/' <<<"$line")
echo "tests: ${passed:-0} passed, ${failed:-0} failed"
rm -f "$log"
exit "$status"
