#!/usr/bin/env bash
# Installs and starts what appConnection needs on this machine: Mono, MariaDB and Xvfb from Debian's
# packages, the application user, db1.example (the remote server's name) pointed at this machine, and
# db/schema.sql loaded into each database named (default: the remote and the local one).
# Usage: bash setup.sh [remote_db local_db]
set -euo pipefail
cd "$(dirname "$0")"
dbs=("${@:-}")
[ -n "${dbs[0]}" ] || dbs=(appconnection_remote appconnection_local)

need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v mariadbd >/dev/null || [ -x /usr/sbin/mariadbd ] || need+=(mariadb-server)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null
  for _ in $(seq 30); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

grep -q '[[:space:]]db1\.example\b' /etc/hosts || echo "127.0.0.1 db1.example" >> /etc/hosts

for db in "${dbs[@]}"; do
  mariadb -e "CREATE DATABASE IF NOT EXISTS \`$db\` CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'appconnection'@'localhost' IDENTIFIED BY 'appconnection';
    CREATE USER IF NOT EXISTS 'appconnection'@'%' IDENTIFIED BY 'appconnection';
    GRANT ALL ON \`$db\`.* TO 'appconnection'@'localhost';
    GRANT ALL ON \`$db\`.* TO 'appconnection'@'%';"
  mariadb "$db" < db/schema.sql
done
