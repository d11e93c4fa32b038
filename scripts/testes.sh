#!/usr/bin/env bash
# Builds everything and runs all tests on this machine: MariaDB with the WPE schema and sample
# data, the native punch stand-ins and the cloud attachment stand-in.
set -euo pipefail
raiz="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$raiz"

bash scripts/banco.sh
export LD_LIBRARY_PATH="$(bash stubs/nativo/compilar.sh)${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build Quiosque.sln

dotnet stubs/AnexoCloud/bin/Debug/net10.0/AnexoCloud.dll --urls http://127.0.0.1:5081 >/dev/null 2>&1 &
nuvem=$!
trap 'kill $nuvem' EXIT

saida="$(mktemp)"
status=0
dotnet test Quiosque.sln --no-build 2>&1 | tee "$saida" || status=$?
grep -E "^(Passed|Failed)!" "$saida" | sed -E 's/.*Failed: *([0-9]+), Passed: *([0-9]+).*/\2 \1/' \
    | awk '{ p += $1; f += $2 } END { printf "%d passed, %d failed\n", p, f }'
exit $status
