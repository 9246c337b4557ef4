#!/usr/bin/env bash
# Builds src/, stubs/ and tests/, then runs the tests under Mono inside xvfb-run.
# The last line it prints is the count: "N passed, N failed". The central store (MariaDB) runs in
# a folder of its own for the run; SELNODEX_DB names its socket to the tests. The printer is the
# PDF queue of stubs/printer.sh; a cupsd that it starts is stopped after the run.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/tests.csproj -c Release -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
central=$(mktemp -d)
bash stubs/central/db.sh "$central" || { echo "0 passed, 1 failed"; exit 1; }
export SELNODEX_DB=$central/mysqld.sock
cupsd=$(bash stubs/printer.sh)
out=$(mktemp)
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/SELNODEX.Tests.dll -noappdomain -parallel none -verbose 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
db=$(cat "$central/mysqld.pid")
kill "$db" && tail --pid="$db" -f /dev/null
rm -rf "$central"
[ -z "$cupsd" ] || { kill "$cupsd" && tail --pid="$cupsd" -f /dev/null; }
summary=$(grep -E "Total: [0-9]+" "$out" | tail -n 1)
rm -f "$out"
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
