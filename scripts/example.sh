#!/usr/bin/env bash
# Runs the example on the project's MariaDB server (scripts/db.sh, same settings), then stops it.
#   bash scripts/example.sh [calibration.json [hardware version [code signature]]]
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh start
trap 'bash scripts/db.sh stop' EXIT
dotnet run --project example -- "${1:-example/calibration.json}" "${2:-300}" "${3:-44443343}" \
  "127.0.0.1;port=${VA5XX_DB_PORT:-3307}" "${VA5XX_DB_NAME:-va5xx}" "${VA5XX_DB_USER:-va5xx}" "${VA5XX_DB_PASSWORD:-va5xx}"
