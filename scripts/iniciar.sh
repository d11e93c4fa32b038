#!/usr/bin/env bash
# Starts the API on http://127.0.0.1:5080 (Development) over MariaDB loaded with the WPE schema and
# sample data, with the native punch stand-ins and the cloud attachment stand-in on 5081.
set -euo pipefail
source "$(dirname "${BASH_SOURCE[0]}")/preparar.sh"

cd Dalririo.Quiosque.Api/bin/Debug/net10.0
ASPNETCORE_ENVIRONMENT=Development dotnet Dalririo.Quiosque.Api.dll --urls http://127.0.0.1:5080
