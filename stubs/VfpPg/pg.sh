#!/bin/sh
# STAND-IN for the Visual FoxPro tables (DBF files) that part 001 opens through the Windows-only
# VFPOLEDB provider: starts and stops a PostgreSQL server from Debian's binaries that holds those
# tables (one schema per Data Source folder, see README.md), loads schema.sql into database "vfp".
#
#   pg.sh start [FOLDER...]   start (or keep running), create database vfp, load schema.sql;
#                             each FOLDER (a Data Source folder such as 'X:\Zenlenex\Databases')
#                             gets its schema and tables created right away
#   pg.sh stop                stop the server
#   pg.sh status              say whether it runs
#   pg.sh psql [ARGS...]      psql on database vfp
#   pg.sh dbfs PROGRAMFOLDER  the file-server side: puts the empty DBF templates shipped in
#                             PROGRAMFOLDER/DBFs under the names the program copies them from,
#                             Funcoes.CurrentDirectory + "\DBFs\X.DBF", which without MONO_IOMAP
#                             is the one file named '\DBFs\X.DBF' inside the program folder
#
# Settings (environment): VFPPG_DIR  data folder, default /tmp/vfppg (cluster in $VFPPG_DIR/data,
#                                    socket and log in $VFPPG_DIR)
#                         PGPORT     port, default 5439
#                         PGBIN      PostgreSQL binaries, default /usr/lib/postgresql/15/bin
# The server listens on 127.0.0.1 only; user postgres, no password (trust), database vfp.
# Running it again is harmless: start on a running server only reloads schema.sql.
set -eu

DIR="${VFPPG_DIR:-/tmp/vfppg}"
PORT="${PGPORT:-5439}"
BIN="${PGBIN:-/usr/lib/postgresql/15/bin}"
DATA="$DIR/data"
LOG="$DIR/postgres.log"
HERE="$(cd "$(dirname "$0")" && pwd)"

# The server refuses to run as root: as root every server command runs as user postgres.
as_pg() {
    if [ "$(id -u)" = "0" ]; then
        runuser -u postgres -- "$@"
    else
        "$@"
    fi
}

psql_vfp() {
    "$BIN/psql" -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$PORT" -U postgres "$@"
}

running() {
    [ -f "$DATA/PG_VERSION" ] && as_pg "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1
}

start() {
    mkdir -p "$DIR"
    if [ "$(id -u)" = "0" ]; then chown postgres "$DIR"; chmod 700 "$DIR"; fi
    if [ ! -f "$DATA/PG_VERSION" ]; then
        # C collation: byte order, as VFPOLEDB's "Collating Sequence=machine".
        as_pg "$BIN/initdb" -D "$DATA" -U postgres -A trust -E UTF8 --locale=C >"$DIR/initdb.log" 2>&1 \
            || { cat "$DIR/initdb.log" >&2; exit 1; }
    fi
    if ! running; then
        as_pg "$BIN/pg_ctl" -D "$DATA" -l "$LOG" -w -t 60 \
            -o "-c listen_addresses=127.0.0.1 -p $PORT -k $DIR" start >/dev/null \
            || { tail -20 "$LOG" >&2; exit 1; }
    fi
    n=0
    until "$BIN/pg_isready" -q -h 127.0.0.1 -p "$PORT"; do
        n=$((n + 1)); [ $n -lt 60 ] || { echo "PostgreSQL did not answer on 127.0.0.1:$PORT" >&2; exit 1; }
        sleep 0.5
    done
    if [ -z "$(psql_vfp -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'vfp'")" ]; then
        psql_vfp -d postgres -c "CREATE DATABASE vfp"
    fi
    psql_vfp -d vfp -f "$HERE/schema.sql" >/dev/null
    for pasta in "$@"; do
        psql_vfp -d vfp -tAc "SELECT vfp_criar_esquema(vfp_esquema(\$p\$$pasta\$p\$), \$p\$$pasta\$p\$)" >/dev/null
    done
    echo "PostgreSQL (VFP stand-in) on 127.0.0.1:$PORT, data in $DATA"
}

dbfs() {
    for pasta in "$@"; do
        for arq in "$pasta"/DBFs/*; do
            [ -f "$arq" ] && cp "$arq" "$pasta/\\DBFs\\$(basename "$arq")"
        done
    done
    return 0
}

stop() {
    if running; then
        as_pg "$BIN/pg_ctl" -D "$DATA" -w -t 60 -m fast stop >/dev/null
        echo "PostgreSQL (VFP stand-in) stopped"
    else
        echo "PostgreSQL (VFP stand-in) is not running"
    fi
}

cmd="${1:-}"
[ $# -gt 0 ] && shift
case "$cmd" in
    start) start "$@" ;;
    stop) stop ;;
    status) if running; then echo "running on 127.0.0.1:$PORT"; else echo "stopped"; exit 3; fi ;;
    psql) psql_vfp -d vfp "$@" ;;
    dbfs) dbfs "$@" ;;
    *) echo "usage: $0 start [FOLDER...] | stop | status | psql [ARGS...] | dbfs PROGRAMFOLDER" >&2; exit 2 ;;
esac
