#!/usr/bin/env bash
# Starts the central store, a private MariaDB server, for the _centrale windows and the stand-in's
# central pages: db.sh DIR makes the data folder DIR/data the first time, starts mariadbd in the
# background without a network port (socket DIR/mysqld.sock, pid DIR/mysqld.pid, log
# DIR/mysqld.log), waits for it and applies schema.sql. Stop it with kill $(cat DIR/mysqld.pid).
set -u
dir=$(realpath -m "$1")
mkdir -p "$dir"
if [ ! -d "$dir/data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$dir/data" >"$dir/install.log" 2>&1 \
        || { cat "$dir/install.log"; exit 1; }
fi
rm -f "$dir/mysqld.sock"
mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$dir/mysqld.sock" \
    --skip-networking --pid-file="$dir/mysqld.pid" >"$dir/mysqld.log" 2>&1 &
for _ in $(seq 100); do
    [ -S "$dir/mysqld.sock" ] && break
    sleep 0.1
done
[ -S "$dir/mysqld.sock" ] || { cat "$dir/mysqld.log"; exit 1; }
mariadb --no-defaults -uroot --socket="$dir/mysqld.sock" <"$(dirname "$0")/schema.sql"
