#!/usr/bin/env bash
# The project's own MariaDB server, for the tests and the example:
#   bash scripts/db.sh start   installs MariaDB from Debian's packages when it is missing, starts a
#                              server on 127.0.0.1:$VA5XX_DB_PORT with its data in $VA5XX_DB_DIR, and
#                              (re)creates the database, the user (and ${user}_nopw, without a
#                              password) and the schema of VA5xxDatabase
#   bash scripts/db.sh stop    stops that server; a server this script did not start is never touched
# Settings (environment): VA5XX_DB_PORT (3307), VA5XX_DB_DIR (.db in the checkout),
# VA5XX_DB_NAME (va5xx), VA5XX_DB_USER (va5xx), VA5XX_DB_PASSWORD (va5xx).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${VA5XX_DB_PORT:-3307}
dir=${VA5XX_DB_DIR:-$root/.db}
name=${VA5XX_DB_NAME:-va5xx}
user=${VA5XX_DB_USER:-va5xx}
password=${VA5XX_DB_PASSWORD:-va5xx}
sock=$dir/mysqld.sock
pidfile=$dir/mysqld.pid

running() { [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; }

start() {
  if ! command -v mariadbd >/dev/null && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
  fi
  PATH=$PATH:/usr/sbin
  mkdir -p "$dir"
  if ! running; then
    [ -d "$dir/data/mysql" ] || mariadb-install-db --no-defaults --datadir="$dir/data" --user="$(id -un)" \
      --auth-root-authentication-method=normal --skip-test-db >"$dir/install.log" 2>&1
    mariadbd --no-defaults --datadir="$dir/data" --socket="$sock" --pid-file="$pidfile" --port="$port" \
      --bind-address=127.0.0.1 --skip-name-resolve --user="$(id -un)" --log-error="$dir/error.log" \
      </dev/null >/dev/null 2>&1 &
    for _ in $(seq 60); do
      mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1 && break
      sleep 1
    done
    running || { cat "$dir/error.log"; exit 1; }
  fi
  mariadb --no-defaults --socket="$sock" -uroot <<SQL
DROP DATABASE IF EXISTS \`$name\`;
CREATE DATABASE \`$name\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$password';
GRANT ALL ON \`$name\`.* TO '$user'@'127.0.0.1';
CREATE USER IF NOT EXISTS '${user}_nopw'@'127.0.0.1';
GRANT ALL ON \`$name\`.* TO '${user}_nopw'@'127.0.0.1';
SQL
  mariadb --no-defaults --socket="$sock" -uroot "$name" <"$root/VA5xxDatabase/sql/schema.sql"
  echo "MariaDB on 127.0.0.1:$port, database $name, user $user"
}

stop() {
  if running; then
    local pid
    pid=$(cat "$pidfile")
    kill "$pid"
    while kill -0 "$pid" 2>/dev/null; do sleep 1; done
  fi
}

"${1:-start}"
