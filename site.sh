#!/usr/bin/env bash
# Builds, hosts and tests the site.
#   ./site.sh start   build, PostgreSQL (database created and seeded when missing), fastcgi-mono-server4, nginx on :8080
#   ./site.sh stop    stops what start started
#   ./site.sh test    build, fresh test database, the site on its own ports, dotnet test, stop
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN="$ROOT/run"

build() {
    dotnet build "$ROOT/src/SmsGateway.csproj" -c Release -nologo -v q
    if [ -f "$ROOT/src/package.json" ]; then
        (cd "$ROOT/src" && npm install --no-audit --no-fund --silent && node copy-vendor.js)
    fi
}

pg_start() {
    pg_ctlcluster 15 main start 2>/dev/null || service postgresql start
    for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && return; sleep 1; done
    echo "PostgreSQL did not start" >&2; exit 1
}

psql_admin() {
    runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"
}

# db_load NAME FILES...: creates database NAME (owner smsgw) and loads the files into it
db_load() {
    local name=$1; shift
    psql_admin -c "do \$\$ begin if not exists (select from pg_roles where rolname='smsgw') then create role smsgw login password 'smsgw'; end if; end \$\$;"
    psql_admin -c "create database $name owner smsgw encoding 'UTF8' template template0"
    for f in "$@"; do
        PGPASSWORD=smsgw psql -h 127.0.0.1 -U smsgw -d "$name" -v ON_ERROR_STOP=1 -q -f "$f" >/dev/null
    done
}

db_exists() {
    [ "$(psql_admin -tAc "select 1 from pg_database where datname='$1'")" = "1" ]
}

# host SITE_DIR PORT FCGI_PORT DIR: fastcgi-mono-server4 and nginx, PID files in DIR
host() {
    local site=$1 port=$2 fcgi=$3 dir=$4
    mkdir -p "$dir"
    cat > "$dir/nginx.conf" <<CONF
pid $dir/nginx.pid;
error_log $dir/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $dir/body;
    fastcgi_temp_path $dir/fastcgi;
    proxy_temp_path $dir/proxy;
    uwsgi_temp_path $dir/uwsgi;
    scgi_temp_path $dir/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        charset utf-8;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
    nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi" > "$dir/fastcgi.log" 2>&1 &
    echo $! > "$dir/fastcgi.pid"
    nginx -c "$dir/nginx.conf"
    for i in $(seq 60); do
        curl -sf -o /dev/null "http://127.0.0.1:$port/Session.aspx" && return
        sleep 1
    done
    echo "the site did not answer on :$port" >&2; exit 1
}

unhost() {
    local dir=$1 f
    for f in "$dir/nginx.pid" "$dir/fastcgi.pid"; do
        if [ -f "$f" ]; then
            kill "$(cat "$f")" 2>/dev/null || true
            rm -f "$f"
        fi
    done
}

case "${1:-}" in
start)
    build
    pg_start
    db_exists smsgw || db_load smsgw "$ROOT"/db/*.sql
    host "$ROOT/src" 8080 9000 "$RUN/site"
    echo "http://127.0.0.1:8080/Default.aspx"
    ;;
stop)
    unhost "$RUN/site"
    ;;
test)
    port=${TEST_PORT:-8090}
    fcgi=${TEST_FCGI_PORT:-9010}
    db=${TEST_DB:-smsgw_test}
    dir="$RUN/test-$port"
    build
    pg_start
    unhost "$dir"
    psql_admin -c "drop database if exists $db"
    db_load "$db" "$ROOT"/db/*.sql "$ROOT"/tests/data/*.sql
    rm -rf "$dir/site" && mkdir -p "$dir" && cp -r "$ROOT/src" "$dir/site" && rm -rf "$dir/site/obj"
    sed -i "s/Database=smsgw;/Database=$db;/" "$dir/site/web.config"
    host "$dir/site" "$port" "$fcgi" "$dir"
    set +e
    SITE_URL="http://127.0.0.1:$port" TEST_DB="$db" SITE_DIR="$dir/site" dotnet test "$ROOT/tests/SmsGateway.Tests" -nologo
    rc=$?
    unhost "$dir"
    exit $rc
    ;;
*)
    echo "usage: $0 start|stop|test" >&2; exit 2
    ;;
esac
