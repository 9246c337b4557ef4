#!/usr/bin/env bash
# Builds the program and the stand-in tracking server, starts the server in the background, then
# the program against it (on the display if there is one, else inside xvfb-run), logged in as the
# stand-in's user demo; the server stops when the program exits. PORT overrides the port 8123.
# The central store (MariaDB, stubs/central/db.sh) keeps its data in /tmp/selnodex-central, or in
# SELNODEX_CENTRAL; it is stopped when the program exits too, as is the cupsd that
# stubs/printer.sh starts for the printer when none runs.
set -u
cd "$(dirname "$0")"
port=${PORT:-8123}
dotnet build stubs/server/server.csproj -nologo -v q || exit 1
dotnet build src/SELNODEX.csproj -nologo -v q || exit 1

central=$(realpath -m "${SELNODEX_CENTRAL:-/tmp/selnodex-central}")
bash stubs/central/db.sh "$central" || exit 1
export SELNODEX_DB=$central/mysqld.sock
server=stubs/server/bin/Debug/net48
mono "$server/server.exe" "$port" "$server/data" &
server_pid=$!
cupsd=$(bash stubs/printer.sh)
trap 'kill $server_pid "$(cat "$central/mysqld.pid")" $cupsd 2>/dev/null' EXIT
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    sleep 0.2
done

# The last backup and the last conflict check are yesterday's, so the program starts without
# offering a backup.
yesterday=$(date -d yesterday +%F)
export MONO_IOMAP=all
export http_proxy=http://127.0.0.1:$port
cd src/bin/Debug/net48
# The dialogs that log in again read the server from server.txt: point it at this port.
printf 'Local\t127.0.0.1:%s\r\n' "$port" > server.txt
# The central windows reach the store through the socket that pb.txt names.
sed -i "s|^HOST:.*|HOST:$SELNODEX_DB\r|" pb.txt
if [ -n "${DISPLAY:-}" ]; then
    mono SELNODEX.exe "127.0.0.1:$port" "$yesterday;$yesterday;demo;demo"
else
    xvfb-run -a mono SELNODEX.exe "127.0.0.1:$port" "$yesterday;$yesterday;demo;demo"
fi
