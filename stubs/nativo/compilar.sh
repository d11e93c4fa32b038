#!/usr/bin/env bash
# Builds libkernel32.so and libAPOINREP.so into the folder given (default: lib beside this script).
set -euo pipefail
pasta="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
saida="${1:-$pasta/lib}"
mkdir -p "$saida"
gcc -shared -fPIC -O2 -o "$saida/libkernel32.so" "$pasta/kernel32.c"
gcc -shared -fPIC -O2 -o "$saida/libAPOINREP.so" "$pasta/APOINREP.c"
echo "$saida"
