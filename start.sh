#!/bin/bash
set -e
cd "$(dirname "$0")"
dotnet build
service postgresql start
runuser -u postgres -- psql -qc "create role program login password 'program'" 2>/dev/null &&
    runuser -u postgres -- createdb -O program program && PGPASSWORD=program psql -qh localhost -U program -f schema.sql
fastcgi-mono-server4 --applications=/:$PWD --socket=tcp:127.0.0.1:9000 &>/tmp/program-fastcgi.log &
nginx -p "$PWD" -c nginx.conf
for i in {1..60}; do curl -sfo /dev/null localhost:8080/stubs/Login.aspx && break; sleep 1; done
echo "Open http://127.0.0.1:8080/src/payForPersonalRetunApplication.aspx?TransactionID=..."
