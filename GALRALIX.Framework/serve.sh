#!/usr/bin/env bash
# Serves GALRALIX.Framework/Web: nginx on 127.0.0.1:PORT (default 8080) hands every request
# to Mono's fastcgi-mono-server4 on PORT+1. Build first (dotnet build BackEnd.sln). Ctrl-C stops both.
set -e
port=${1:-8080}
web=$(cd "$(dirname "$0")/Web" && pwd)
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$port;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$web" --socket=tcp:127.0.0.1:$((port + 1)) &
fcgi=$!
trap 'kill $fcgi $nginx 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
nginx -p "$run" -c "$run/nginx.conf" &
nginx=$!
echo "serving $web on http://127.0.0.1:$port/"
wait
