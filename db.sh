#!/usr/bin/env bash
# Starts the library's own PostgreSQL on 127.0.0.1:5433 (as root), creating the cluster, the
# database and the schema where they are not there yet; data already there stays.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bin=/usr/lib/postgresql/15/bin
data=/var/lib/postgresql/nhibernateusingapp
if [ ! -f "$data/PG_VERSION" ]; then
    install -d -o postgres -g postgres -m 700 "$data"
    su postgres -c "$bin/initdb -D $data -U postgres" >/dev/null
fi
if ! su postgres -c "$bin/pg_ctl -D $data status" >/dev/null; then
    su postgres -c "$bin/pg_ctl -D $data -l $data/server.log -o '-p 5433 -k $data -c listen_addresses=127.0.0.1' -w start" >/dev/null
fi
admin="psql -h 127.0.0.1 -p 5433 -U postgres -v ON_ERROR_STOP=1 -q"
if [ -z "$($admin -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'library'")" ]; then
    $admin -c "CREATE ROLE library LOGIN PASSWORD 'library'" -c "CREATE DATABASE library OWNER library"
fi
PGPASSWORD=library psql -h 127.0.0.1 -p 5433 -U library -d library -v ON_ERROR_STOP=1 -q \
    -f "$here/NHibernateUsingApp.DataAccess/schema.sql"
