#!/usr/bin/env bash
# ./run.sh start  builds, creates the databases that are missing, starts the local mail server,
#                 the registry stand-in, the FastCGI server and nginx, and serves until stopped.
# ./run.sh test   builds, creates fresh databases, starts the same services, runs tests/, stops.
set -euo pipefail
cd "$(dirname "$0")"
top=$PWD
run=$top/.run
export MONO_IOMAP=all
export FONTCONFIG_FILE=$top/host/fonts.conf

# schema script -> database file
databases=(
  "web/article/news/data/schema.sql web/article/news/data/news.mdb"
  "web/bribevex/App_Data/bribevex.sql web/bribevex/App_Data/bribevex"
  "web/domain/App_Data/solnenor.sql web/domain/App_Data/solnenor"
)

create_databases() {
  for pair in "${databases[@]}"; do
    set -- $pair
    if [ "$fresh" = 1 ]; then rm -f "$2"; fi
    [ -f "$2" ] || /usr/bin/python3 -c 'import sqlite3,sys; sqlite3.connect(sys.argv[2]).executescript(open(sys.argv[1],encoding="utf-8").read())' "$1" "$2"
  done
}

wait_port() {
  for _ in $(seq 1 100); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done
  echo "nothing listens on 127.0.0.1:$1" >&2; return 1
}

pids=()
stop_services() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; wait 2>/dev/null || true; }

start_services() {
  mkdir -p "$run/tmp" "$run/mail/tmp" "$run/mail/new" "$run/mail/cur" web/article/news/upload web/bribevex/temp web/bribevex/admin/big web/bribevex/admin/small web/bribevex/admin/mini web/bribevex/admin/style
  /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$run/mail" & pids+=($!)
  /usr/bin/python3 stubs/registry.py 127.0.0.1 8081 stubs/registered.txt & pids+=($!)
  fastcgi-mono-server4 --printlog /socket=tcp:127.0.0.1:9000 \
    /applications=/article:"$top/web/article",/bribevex:"$top/web/bribevex",/domain:"$top/web/domain" > "$run/fastcgi.log" 2>&1 & pids+=($!)
  nginx -p "$run" -c "$top/host/nginx.conf" & pids+=($!)
  trap stop_services EXIT
  wait_port 25; wait_port 8081; wait_port 9000; wait_port 8080
}

dotnet build sites.csproj -nologo -v q
case "${1:-start}" in
  start)
    fresh=0; create_databases; start_services
    echo "news site:   http://127.0.0.1:8080/article/news/default.aspx (admin: http://127.0.0.1:8080/article/admin/Login.aspx)"
    echo "shop:        http://127.0.0.1:8080/bribevex/index1.aspx"
    echo "domain site: http://127.0.0.1:8080/domain/index.aspx"
    wait ;;
  test)
    fresh=1; create_databases; start_services
    MAILDIR="$run/mail" dotnet test tests/tests.csproj -nologo | tee "$run/test.log"
    sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$run/test.log" ;;
esac
