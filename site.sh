#!/usr/bin/env bash
# Starts or stops the site: nginx in front of fastcgi-mono-server4, both on 127.0.0.1.
# nginx also serves the trading-server folder (the stand-in of the trading server) at /TradingServer/.
#   ./site.sh start [site folder] [http port] [fastcgi port] [trading-server folder]
#   ./site.sh stop [site folder]
# Defaults: site, 8080, 9000, stubs/TradingServer.
set -eu
command=${1:-start}
site=$(realpath "${2:-site}")
port=${3:-8080}
fcgi=${4:-9000}
trading=$(realpath "${5:-$(dirname "$0")/stubs/TradingServer}")
run="$site.run"

stop() {
    [ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
    [ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null || true
    rm -f "$run/nginx.pid" "$run/mono.pid"
}

case "$command" in
stop) stop ;;
start)
    stop
    mkdir -p "$run/tmp"
    cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $run/tmp/body;
    fastcgi_temp_path $run/tmp/fastcgi;
    proxy_temp_path $run/tmp/proxy;
    uwsgi_temp_path $run/tmp/uwsgi;
    scgi_temp_path $run/tmp/scgi;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$port;
        location /TradingServer/ { alias $trading/; }
        location ~ \.(js|css|svg)\$ { root $site; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
            fastcgi_index ExchangeMessagesTablet.aspx;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
    fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi /printlog=false \
        > "$run/mono.log" 2>&1 &
    echo $! > "$run/mono.pid"
    nginx -c "$run/nginx.conf" -g 'daemon on;'
    echo "site: http://127.0.0.1:$port/ExchangeMessagesTablet.aspx (sign in: /SignIn.aspx?UserId=T1&Exchanges=NSE,FNO)"
    ;;
*) echo "usage: $0 start|stop [site] [port] [fastcgi port] [trading folder]" >&2; exit 2 ;;
esac
