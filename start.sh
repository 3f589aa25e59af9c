#!/usr/bin/env bash
# Builds the site, makes its database from schema.sql when it is missing, and serves web/ under Mono
# (fastcgi-mono-server4) behind nginx on 127.0.0.1. Settings by environment:
# PORT (8080), FCGI_PORT (PORT+1), WEB (web/), RUN (.run/: nginx's pid, logs and temp files), SKIP_BUILD=1.
set -e
cd "$(dirname "$0")"
WEB=$(readlink -f "${WEB:-web}")
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT+1))}
RUN=$(readlink -m "${RUN:-.run}")
[ -n "$SKIP_BUILD" ] || dotnet build Site.csproj -nologo -v q
[ -f "$WEB/mdb/wxy.Mdb" ] || sqlite3 "$WEB/mdb/wxy.Mdb" < schema.sql
mkdir -p "$RUN/tmp"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1; daemon off; pid $RUN/nginx.pid; error_log $RUN/error.log;
events {}
http {
	access_log off; charset utf-8; client_max_body_size 64m; client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp;
	proxy_temp_path $RUN/tmp; uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
	server {
		listen 127.0.0.1:$PORT; root $WEB;
		# static pages (news/*.htm) are written in the charset their own meta tag names
		location ~* \.html?\$ { default_type text/html; charset off; }
		location / {
			index index.aspx; fastcgi_pass 127.0.0.1:$FCGI_PORT; include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
export MONO_IOMAP=all
trap 'kill 0' EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/mono.log" 2>&1 &
nginx -c "$RUN/nginx.conf" &
echo "Home page: http://127.0.0.1:$PORT/index.aspx"
wait
