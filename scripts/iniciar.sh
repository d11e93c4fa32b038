#!/usr/bin/env bash
# Starts the API on http://127.0.0.1:5080 (Development) over MariaDB loaded with the WPE schema and
# sample data, with the native punch stand-ins and the cloud attachment stand-in on 5081.
set -euo pipefail
raiz="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$raiz"

bash scripts/banco.sh
export LD_LIBRARY_PATH="$(bash stubs/nativo/compilar.sh)${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build Quiosque.sln

dotnet stubs/AnexoCloud/bin/Debug/net10.0/AnexoCloud.dll --urls http://127.0.0.1:5081 &
nuvem=$!
trap 'kill $nuvem' EXIT

cd 001_DalririoQuiosqueApi/bin/Debug/net10.0
ASPNETCORE_ENVIRONMENT=Development dotnet Dalririo.Quiosque.Api.dll --urls http://127.0.0.1:5080
