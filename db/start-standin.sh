#!/usr/bin/env bash
# Starts the MariaDB that stands in for the program's Oracle database (no systemd needed):
# its own data folder and port from db/standin.env, every session in sql_mode=ORACLE, then
# creates the database and account from those settings and loads db/standin-setup.sql.
# Safe to run again: a running server is left as it is and the setup is loaded anew. The test
# runs keep many sessions open at once (every start of the program logs on anew), hence the
# higher connection limit.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
. "$here/standin.env"
sock="$STANDIN_DATADIR/mariadb.sock"
client=(mariadb --no-defaults --protocol=socket --socket="$sock" -uroot)

if ! command -v mariadbd >/dev/null; then
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! "${client[@]}" -e 'select 1' >/dev/null 2>&1; then
  if [ ! -d "$STANDIN_DATADIR/mysql" ]; then
    mkdir -p "$STANDIN_DATADIR"
    mariadb-install-db --no-defaults --user=root --datadir="$STANDIN_DATADIR" \
      --auth-root-authentication-method=socket >/dev/null
  fi
  nohup mariadbd --no-defaults --user=root --datadir="$STANDIN_DATADIR" --socket="$sock" \
    --port="$STANDIN_PORT" --bind-address=127.0.0.1 --sql-mode=ORACLE \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --max-connections=1000 \
    --pid-file="$STANDIN_DATADIR/mariadb.pid" >"$STANDIN_DATADIR/mariadb.log" 2>&1 &
  for _ in $(seq 1 60); do
    "${client[@]}" -e 'select 1' >/dev/null 2>&1 && break
    sleep 0.5
  done
fi
"${client[@]}" <<SQL
CREATE DATABASE IF NOT EXISTS \`$STANDIN_DATABASE\`;
CREATE USER IF NOT EXISTS '$STANDIN_USER'@'%' IDENTIFIED BY '$STANDIN_PASSWORD';
CREATE USER IF NOT EXISTS '$STANDIN_USER'@'localhost' IDENTIFIED BY '$STANDIN_PASSWORD';
GRANT ALL PRIVILEGES ON *.* TO '$STANDIN_USER'@'%';
GRANT ALL PRIVILEGES ON *.* TO '$STANDIN_USER'@'localhost';
SQL
"${client[@]}" "$STANDIN_DATABASE" < "$here/standin-setup.sql"
echo "Oracle stand-in: MariaDB on 127.0.0.1:$STANDIN_PORT, database $STANDIN_DATABASE"
