#!/usr/bin/env bash
# Starts the site: builds it if needed, makes the databases from db/*.sql when they are missing and
# the writable folders, then runs fastcgi-mono-server4 and nginx on 127.0.0.1 until Ctrl-C.
# PORT (default 80: the pages build absolute links from the server name, without a port) and
# FCGI_PORT (default 9080) choose the ports; "bash start.sh stop" ends both.
set -u
cd "$(dirname "$0")"
root=$(pwd)
web="$root/web"
run="${TMPDIR:-/tmp}/teamsite-run"
port="${PORT:-80}"
fcgi="${FCGI_PORT:-9080}"

stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null
    [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null
    rm -f "$run/nginx.pid" "$run/fastcgi.pid"
}
if [ "${1:-}" = "stop" ]; then stop; exit 0; fi

if [ ! -f "$web/bin/Site.Web.dll" ] || [ "${1:-}" = "build" ]; then
    dotnet build Site.sln -v q -nologo -clp:ErrorsOnly || exit 1
fi
mkdir -p "$web/App_Data"/{log,upload,library,unzipped,memberImages}
for script in db/*.sql; do
    name=$(basename "$script" .sql)
    [ -f "$web/App_Data/$name.db" ] || sqlite3 "$web/App_Data/$name.db" < "$script" > /dev/null || exit 1
done

stop
mkdir -p "$run"
sed -e "s|@RUN@|$run|g" -e "s|@PORT@|$port|g" -e "s|@FCGI@|$fcgi|g" -e "s|@WEB@|$web|g" host/nginx.conf > "$run/nginx.conf"
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$web/" /socket=tcp:127.0.0.1:"$fcgi" > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" &
trap 'stop; exit 0' INT TERM
echo "Site: http://127.0.0.1:$port/Login.aspx  (Ctrl-C or 'bash start.sh stop' ends it)"
wait
