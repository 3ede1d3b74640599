#!/usr/bin/env bash
# Starts the local MariaDB that stands in for the host's SQL Server, and loads schema.sql.
#
# Reads the same setting as the launcher and the tests: env AUDITANET_CONNECTION (a MySqlConnector
# connection string; Port= gives the port, default 3307; Database= the database, default auditanet;
# User ID=/Password= the account, default root without password).
# - If a server already answers on 127.0.0.1:<port>: only makes sure the database and its schema exist.
# - Otherwise: initialises a data dir under the work folder (env AUDITANET_DB_WORK, default
#   <repo>/.work/mariadb), starts mariadbd as the current user on 127.0.0.1:<port> with its socket in
#   the work folder, waits until it answers, then creates the database and loads the schema.
# Idempotent: schema.sql only creates what is missing.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
REPO="$(cd "$HERE/../.." && pwd)"
CONN="${AUDITANET_CONNECTION:-}"

# Value of a key in the connection string (keys compared case-insensitively, first match wins).
conn_value() {
  local key
  for key in "$@"; do
    printf '%s' "$CONN" | tr ';' '\n' | awk -F= -v k="$key" '
      { name=$1; gsub(/^[ \t]+|[ \t]+$/, "", name) }
      tolower(name) == tolower(k) { v=substr($0, index($0, "=") + 1); gsub(/^[ \t]+|[ \t]+$/, "", v); print v; exit }'
  done | head -n 1
}

PORT="$(conn_value Port)"; PORT="${PORT:-3307}"
DB="$(conn_value Database "Initial Catalog")"; DB="${DB:-auditanet}"
DBUSER="$(conn_value "User ID" Uid User Username)"; DBUSER="${DBUSER:-root}"
DBPASS="$(conn_value Password Pwd)"
WORK="${AUDITANET_DB_WORK:-$REPO/.work/mariadb}"
SOCK="$WORK/mariadb.sock"

case "$PORT" in (*[!0-9]*|'') echo "start-mariadb: bad port '$PORT'" >&2; exit 1;; esac
case "$DB" in (*[!A-Za-z0-9_]*) echo "start-mariadb: bad database name '$DB'" >&2; exit 1;; esac

client_tcp() { MYSQL_PWD="$DBPASS" mariadb --protocol=TCP -h 127.0.0.1 -P "$PORT" -u "$DBUSER" --default-character-set=utf8mb4 "$@"; }

answers() { mariadb-admin --protocol=TCP -h 127.0.0.1 -P "$PORT" -u "$DBUSER" --connect-timeout=2 ping >/dev/null 2>&1; }

load_schema() {
  client_tcp -e "CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci"
  client_tcp "$DB" < "$HERE/schema.sql"
}

if answers; then
  load_schema
  echo "start-mariadb: server already answering on port $PORT; database '$DB' ready"
  exit 0
fi

mkdir -p "$WORK"
ME="$(id -un)"
if [ ! -d "$WORK/data/mysql" ]; then
  rm -rf "$WORK/data"
  mariadb-install-db --no-defaults --datadir="$WORK/data" --user="$ME" \
    --auth-root-authentication-method=normal --skip-test-db >"$WORK/install.log" 2>&1 \
    || { cat "$WORK/install.log" >&2; exit 1; }
fi

# setsid + nohup: the server outlives this script.
setsid nohup mariadbd --no-defaults --datadir="$WORK/data" --user="$ME" \
  --bind-address=127.0.0.1 --port="$PORT" --socket="$SOCK" --pid-file="$WORK/mariadb.pid" \
  --log-error="$WORK/mariadb.err" --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
  --innodb-buffer-pool-size=64M --innodb-log-file-size=16M --skip-log-bin \
  </dev/null >/dev/null 2>&1 &

for _ in $(seq 1 120); do
  if mariadb-admin --socket="$SOCK" -u root ping >/dev/null 2>&1; then break; fi
  sleep 0.25
done
if ! mariadb-admin --socket="$SOCK" -u root ping >/dev/null 2>&1; then
  echo "start-mariadb: server did not start; see $WORK/mariadb.err" >&2
  tail -n 30 "$WORK/mariadb.err" >&2 || true
  exit 1
fi

# Accounts reached over TCP (root@localhost alone does not always match 127.0.0.1 / ::1).
SQL_PASS="${DBPASS//\'/\'\'}"
mariadb --socket="$SOCK" -u root <<SQL
CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$SQL_PASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$SQL_PASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'::1' IDENTIFIED BY '$SQL_PASS';
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'localhost' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'::1' WITH GRANT OPTION;
FLUSH PRIVILEGES;
SQL

load_schema
echo "start-mariadb: started on 127.0.0.1:$PORT (data in $WORK); database '$DB' ready"
