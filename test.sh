#!/bin/bash
# Builds the solution, starts the site (./start.sh) and runs the tests against it.
# Last line: "N passed, N failed". Arguments go to ./start.sh (e.g. --reset-db for a fresh database).
set -uo pipefail
cd "$(dirname "$0")"

dotnet build BillAnalyser.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
./start.sh "$@" || { echo "0 passed, 1 failed"; exit 1; }

out=$(mktemp)
dotnet test tests/BillAnalyser.Tests --no-build -nologo 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
# Summary line of dotnet test: "Passed!  - Failed:     0, Passed:     2, Skipped:     0, Total:     2, ..."
summary=$(grep -E '(Passed|Failed)! +- ' "$out")
passed=$(sed -n 's/.* Passed: *\([0-9]*\),.*/\1/p' <<<"$summary" | awk '{s+=$1} END {print s+0}')
failed=$(sed -n 's/.* Failed: *\([0-9]*\),.*/\1/p' <<<"$summary" | awk '{s+=$1} END {print s+0}')
rm -f "$out"
if [ "$rc" != 0 ] && [ "$failed" = 0 ]; then failed=1; fi
if [ "$passed" = 0 ] && [ "$failed" = 0 ]; then failed=1; fi
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
