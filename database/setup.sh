#!/usr/bin/env bash
# Starts the machine's PostgreSQL cluster if it is down, creates the project's role and database,
# and loads database/portal.sql (which drops and re-creates the tables).
set -euo pipefail
cd "$(dirname "$0")"
read -r version cluster status <<<"$(pg_lsclusters --no-header | awk 'NR==1 {print $1, $2, $4}')"
if [ "$status" != "online" ]; then
	pg_ctlcluster "$version" "$cluster" start
fi
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
if [ -z "$(as_postgres -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'portal'")" ]; then
	as_postgres -c "CREATE ROLE portal LOGIN PASSWORD 'portal'"
fi
if [ -z "$(as_postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'portal'")" ]; then
	as_postgres -c "CREATE DATABASE portal OWNER portal"
fi
PGPASSWORD=portal psql -v ON_ERROR_STOP=1 -q -h localhost -U portal -d portal -f portal.sql
