#!/usr/bin/env bash
# Brings up what the program and the tests need, doing nothing for what already runs:
# PostgreSQL 15 in .pgdata/ on 127.0.0.1:25432 (role and database katalog, db/*.sql loaded when the
# database is first created) and the ResolveConnData service stand-in on 127.0.0.1:8731.
# Logs: .pgdata/log (PostgreSQL), .run/ (service stand-in, SQL load). "./up.sh stop" stops both.
set -euo pipefail
export LC_ALL=C
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
cd /
PGBIN=/usr/lib/postgresql/15/bin
PGPORT=25432
SRV_PORT=8731
RUN=$ROOT/.run
SQL_DIR=${LORVIMEX_SQL_DIR:-$ROOT/db}
SRV_PROJ=$ROOT/stubs/ResolveConnData/ResolveConnData.csproj
SRV_EXE=$ROOT/stubs/ResolveConnData/bin/Debug/net48/ResolveConnData.exe
SRV_PID=$RUN/resolveconndata.pid

as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
sql() { "$PGBIN/psql" -h 127.0.0.1 -p $PGPORT -U postgres -d postgres -v ON_ERROR_STOP=1 -qtAc "$1"; }

mkdir -p "$RUN"
exec 9>"$RUN/up.lock"
flock 9

PGDIR=$(readlink -f "$ROOT/.pgdata")

if [ "${1:-}" = stop ]; then
  if [ -f "$SRV_PID" ] && grep -q ResolveConnData.exe "/proc/$(cat "$SRV_PID")/cmdline" 2>/dev/null; then
    kill "$(cat "$SRV_PID")"
  fi
  rm -f "$SRV_PID"
  if [ -f "$PGDIR/postmaster.pid" ]; then as_pg "$PGBIN/pg_ctl" -D "$PGDIR" -m fast -w stop; fi
  exit 0
fi

# PostgreSQL. initdb refuses root: the cluster belongs to postgres, who must reach it; when the
# checkout is closed to postgres, the cluster lives under /var/tmp and .pgdata links to it.
if [ ! -e "$ROOT/.pgdata" ] && [ "$(id -u)" = 0 ] && ! runuser -u postgres -- test -x "$ROOT"; then
  ln -s "$(mktemp -d /var/tmp/lorvimex-pgdata.XXXXXX)" "$ROOT/.pgdata"
fi
PGDIR=$(readlink -f "$ROOT/.pgdata")
if [ ! -f "$PGDIR/PG_VERSION" ]; then
  mkdir -p "$PGDIR"
  chmod 700 "$PGDIR"
  if [ "$(id -u)" = 0 ]; then chown postgres: "$PGDIR"; fi
  as_pg "$PGBIN/initdb" -D "$PGDIR" -A trust -U postgres -E UTF8 --locale=C >"$RUN/initdb.log"
fi
if ! as_pg "$PGBIN/pg_ctl" -D "$PGDIR" status >/dev/null 2>&1; then
  as_pg "$PGBIN/pg_ctl" -D "$PGDIR" -o "-p $PGPORT -k '$PGDIR' -c listen_addresses=127.0.0.1" \
    -l "$PGDIR/log" -w start >/dev/null 9>&-
fi
if [ -z "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'katalog'")" ]; then
  sql "CREATE ROLE katalog LOGIN PASSWORD 'katalog'"
fi
if [ -z "$(sql "SELECT 1 FROM pg_database WHERE datname = 'katalog'")" ]; then
  sql "CREATE DATABASE katalog OWNER katalog"
  for f in "$SQL_DIR"/*.sql; do
    [ -e "$f" ] || continue
    echo "== $f" >>"$RUN/db-load.log"
    if ! PGPASSWORD=katalog "$PGBIN/psql" -h 127.0.0.1 -p $PGPORT -U katalog -d katalog \
         -v ON_ERROR_STOP=1 -q -f "$f" >>"$RUN/db-load.log" 2>&1; then
      tail -n 20 "$RUN/db-load.log" >&2
      sql "DROP DATABASE katalog"
      echo "up.sh: loading $f failed (log: $RUN/db-load.log); database katalog dropped" >&2
      exit 1
    fi
  done
fi

# ResolveConnData service stand-in
if [ ! -f "$SRV_EXE" ]; then
  dotnet build "$SRV_PROJ" -nologo -v q --disable-build-servers 9>&-
fi
if ! port_open $SRV_PORT; then
  setsid nohup mono "$SRV_EXE" >>"$RUN/resolveconndata.log" 2>&1 </dev/null 9>&- &
  echo $! >"$SRV_PID"
  for _ in $(seq 1 60); do port_open $SRV_PORT && break; sleep 0.5; done
  if ! port_open $SRV_PORT; then
    echo "up.sh: the service stand-in does not answer on port $SRV_PORT (log: $RUN/resolveconndata.log)" >&2
    exit 1
  fi
fi
