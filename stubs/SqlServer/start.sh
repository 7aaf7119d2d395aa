#!/usr/bin/env bash
# Starts the SQL Server stand-in: installs PostgreSQL where it is missing, starts it and loads a fresh
# database bacchus from Bacchus.sql. Run as root; the password is the one of the README's connection string.
set -euo pipefail
cd "$(dirname "$0")"
if ! ls /usr/lib/postgresql/*/bin/pg_ctl >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
pgrep -u postgres -x postgres >/dev/null || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
export PGOPTIONS=--client-min-messages=warning
psql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
until runuser -u postgres -- pg_isready -q; do sleep 1; done
psql -c "ALTER USER postgres PASSWORD 'bacchus'"
psql -c "DROP DATABASE IF EXISTS bacchus WITH (FORCE)"
psql -c "CREATE DATABASE bacchus"
psql -c "ALTER DATABASE bacchus SET search_path = dbo, pg_catalog"
psql -d bacchus < Bacchus.sql
