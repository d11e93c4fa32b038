# Sourced by testes.sh and iniciar.sh: loads MariaDB with the WPE schema and sample data, builds the
# native punch stand-ins (found through LD_LIBRARY_PATH) and the solution, and starts the cloud
# attachment stand-in on 127.0.0.1:5081 until the calling script ends.
raiz="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$raiz"

bash scripts/banco.sh
export LD_LIBRARY_PATH="$(bash stubs/nativo/compilar.sh)${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build Quiosque.sln

dotnet stubs/AnexoCloud/bin/Debug/net10.0/AnexoCloud.dll --urls http://127.0.0.1:5081 >/dev/null 2>&1 &
nuvem=$!
trap 'kill $nuvem' EXIT
