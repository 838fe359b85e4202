#!/bin/bash
# Starts BillAnalyser: PostgreSQL (database + role + schema from 001_Code/db when new), fastcgi-mono-server4 and nginx
# serving 001_Code/web at http://127.0.0.1:$BILLANALYSER_HTTP_PORT/. Safe to run again: running parts are left running.
#   ./start.sh             start what is not running
#   ./start.sh --reset-db  drop and recreate the database (schema reloaded), then start
#   ./start.sh --stop      stop fastcgi-mono-server4 and nginx (PostgreSQL is left running)
set -euo pipefail

ROOT=$(cd "$(dirname "$0")" && pwd)
WEB="$ROOT/001_Code/web"
HTTP_PORT=${BILLANALYSER_HTTP_PORT:-8080}
FASTCGI_PORT=${BILLANALYSER_FASTCGI_PORT:-9000}
RUN=${BILLANALYSER_RUN_DIR:-/tmp/billanalyser}
PG_VERSION=15
DB=billanalyser
mkdir -p "$RUN/tmp"

as_postgres() {
	if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else (cd / && sudo -n -u postgres "$@"); fi
}

alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }

stop_pid() {
	local pid
	alive "$1" || return 0
	pid=$(cat "$1")
	kill "$pid"
	for i in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
	kill -9 "$pid" 2>/dev/null || true
	rm -f "$1"
}

stop_host() {
	stop_pid "$RUN/nginx.pid"
	stop_pid "$RUN/fastcgi.pid"
}

RESET_DB=
case "${1:-}" in
	--stop) stop_host; exit 0 ;;
	--reset-db) RESET_DB=1 ;;
	"") ;;
	*) echo "usage: $0 [--reset-db|--stop]" >&2; exit 2 ;;
esac

# PostgreSQL
if ! pg_lsclusters -h | grep -q "^$PG_VERSION main"; then
	pg_createcluster "$PG_VERSION" main
fi
if ! pg_lsclusters -h | grep -q "^$PG_VERSION main .* online"; then
	pg_ctlcluster "$PG_VERSION" main start
fi

psql_admin() { as_postgres psql -X -q -v ON_ERROR_STOP=1 -d postgres "$@"; }

if [ -z "$(psql_admin -Atc "select 1 from pg_roles where rolname = '$DB'")" ]; then
	psql_admin -c "create role $DB login password '$DB'"
fi
if [ -n "$RESET_DB" ]; then
	stop_pid "$RUN/fastcgi.pid" # its pooled connections go with the database
	psql_admin -c "drop database if exists $DB with (force)"
fi
if [ -z "$(psql_admin -Atc "select 1 from pg_database where datname = '$DB'")" ]; then
	echo "start.sh: creating database $DB and loading 001_Code/db"
	psql_admin -c "create database $DB owner $DB encoding 'UTF8' locale 'C.UTF-8' template template0"
	# The schema is loaded by the application's role, so it owns what it uses; superuser only while loading
	# (CREATE EXTENSION orafce needs it).
	psql_admin -c "alter role $DB superuser"
	loaded=1
	for f in "$ROOT"/001_Code/db/*.sql; do
		[ -e "$f" ] || continue
		echo "  $(basename "$f")"
		if ! PGPASSWORD=$DB psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p 5432 -U $DB -d $DB -f "$f" >"$RUN/db-load.log" 2>&1; then
			cat "$RUN/db-load.log" >&2
			loaded=
			break
		fi
	done
	psql_admin -c "alter role $DB nosuperuser"
	if [ -z "$loaded" ]; then
		psql_admin -c "drop database $DB"
		echo "start.sh: loading $f failed; database dropped" >&2
		exit 1
	fi
fi

# fastcgi-mono-server4 (ASP.NET on Mono). Mono crashes when it reloads the application after bin/ or Web.config
# change under a running WCF service, so a server older than the web root's files is restarted instead.
mkdir -p "$WEB/App_Data"
if alive "$RUN/fastcgi.pid" && [ -n "$(find "$WEB" -path "$WEB/App_Data" -prune -o -newer "$RUN/fastcgi.pid" -print -quit)" ]; then
	echo "start.sh: 001_Code/web changed; restarting fastcgi-mono-server4"
	stop_pid "$RUN/fastcgi.pid"
fi
if ! alive "$RUN/fastcgi.pid"; then
	# MONO_IOMAP: the code builds paths with '\' (App_Data of SmtpMailTemplate). MONO_THREADS_PER_CPU: each WCF host and
	# each request keep a pool thread waiting; with the default minimum (one a CPU) requests stalled for ~45 s.
	MONO_IOMAP=all MONO_THREADS_PER_CPU=64 nohup fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
		/logfile="$RUN/fastcgi.log" /loglevels=Standard >"$RUN/fastcgi.out" 2>&1 </dev/null &
	echo $! >"$RUN/fastcgi.pid"
fi

# nginx
sed -e "s|@WEB_ROOT@|$WEB|" -e "s|127.0.0.1:8080|127.0.0.1:$HTTP_PORT|" -e "s|127.0.0.1:9000|127.0.0.1:$FASTCGI_PORT|" \
	"$ROOT/001_Code/nginx.conf" >"$RUN/nginx.conf"
if alive "$RUN/nginx.pid"; then
	nginx -p "$RUN" -e "$RUN/nginx-error.log" -c "$RUN/nginx.conf" -s reload
else
	nginx -p "$RUN" -e "$RUN/nginx-error.log" -c "$RUN/nginx.conf"
fi

# Wait for the site (the first request compiles the ASP.NET application).
for i in $(seq 1 120); do
	code=$(python3 -c 'import sys, urllib.request as u
try: print(u.urlopen(sys.argv[1], timeout=60).status)
except Exception as e: print(getattr(e, "code", e))' "http://127.0.0.1:$HTTP_PORT/")
	if [ "$code" = 200 ]; then
		echo "start.sh: BillAnalyser is up at http://127.0.0.1:$HTTP_PORT/ (logs in $RUN)"
		exit 0
	fi
	if ! alive "$RUN/fastcgi.pid"; then
		echo "start.sh: fastcgi-mono-server4 exited; see $RUN/fastcgi.out and $RUN/fastcgi.log" >&2
		tail -20 "$RUN/fastcgi.out" >&2
		exit 1
	fi
	sleep 1
done
echo "start.sh: http://127.0.0.1:$HTTP_PORT/ did not answer 200 (last: $code); see $RUN" >&2
exit 1
