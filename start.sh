#!/usr/bin/env bash
# Starts the database, builds the application and serves it on http://127.0.0.1:8080/ through
# fastcgi-mono-server4 behind nginx, until Ctrl+C.
set -euo pipefail
cd "$(dirname "$0")"
bash db.sh
dotnet build NHibernateUsingApp/NHibernateUsingApp.csproj
mkdir -p .run/tmp
TMPDIR=$PWD/.run/tmp fastcgi-mono-server4 --applications=/:$PWD/NHibernateUsingApp \
    --socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
trap "kill $!" EXIT
nginx -c "$PWD/nginx.conf" -p "$PWD/"
