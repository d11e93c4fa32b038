#!/usr/bin/env bash
# Builds everything and runs all tests on this machine: MariaDB with the WPE schema and sample
# data, the native punch stand-ins and the cloud attachment stand-in.
set -euo pipefail
source "$(dirname "${BASH_SOURCE[0]}")/preparar.sh"

saida="$(mktemp)"
status=0
dotnet test Quiosque.sln --no-build 2>&1 | tee "$saida" || status=$?
grep -E "^(Passed|Failed)!" "$saida" | sed -E 's/.*Failed: *([0-9]+), Passed: *([0-9]+).*/\2 \1/' \
    | awk '{ p += $1; f += $2 } END { printf "%d passed, %d failed\n", p, f }'
exit $status
