#!/bin/bash
# Builds, loads the database afresh, serves http://localhost:8080.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -v q -nologo
service mariadb start > /tmp/crm-mariadb.log 2>&1
mariadb -e "SET GLOBAL old_mode='NO_NULL_COLLATION_IDS'; DROP DATABASE IF EXISTS crm; CREATE DATABASE crm;
  CREATE USER IF NOT EXISTS crm@localhost IDENTIFIED BY 'crm'; GRANT ALL ON crm.* TO crm@localhost;"
mariadb crm < "$root/db/crm.sql"
rm -rf /tmp/crm-mail; mkdir /tmp/crm-mail
cat > /tmp/crm-nginx.conf <<CONF
events {}
pid /tmp/crm-nginx.pid;
error_log /tmp/crm-nginx.log;
http {
  include /etc/nginx/mime.types;
  server {
    listen 8080;
    root $root/src;
    location ~ ^/(bin|obj|Views)/ { return 404; }
    location ~ ^/(node_modules|Content)/ { }
    location / {
      fastcgi_pass 127.0.0.1:9000;
      fastcgi_buffering off;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param SCRIPT_NAME \$fastcgi_script_name;
      fastcgi_param REQUEST_METHOD \$request_method;
      fastcgi_param QUERY_STRING \$query_string;
      fastcgi_param CONTENT_TYPE \$content_type;
      fastcgi_param CONTENT_LENGTH \$content_length;
      fastcgi_param SERVER_PORT \$server_port;
      fastcgi_param REMOTE_ADDR \$remote_addr;
    }
  }
}
CONF
pkill -f "fastcgi-mono-server4|crm-nginx" && sleep 1
setsid fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > /tmp/crm-mono.log 2>&1 < /dev/null &
nginx -c /tmp/crm-nginx.conf
for i in $(seq 120); do
  curl -sfo /dev/null http://localhost:8080/Account/Login && echo "serving http://localhost:8080" && exit 0
  sleep 2
done
echo "the site did not start: see /tmp/crm-mono.log" >&2
exit 1
