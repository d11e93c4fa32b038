#!/usr/bin/env bash
# Installs and starts MariaDB when needed, then recreates the `wpe` database with its user,
# schema and sample data. Safe to run again: each run reloads the database from scratch.
set -euo pipefail

raiz="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
esquema="$raiz/Dalririo.Quiosque.Infra.Data/sql/wpe-mariadb.sql"
dados="$raiz/stubs/wpe-dados/dados.sql"

if ! command -v mariadbd >/dev/null 2>&1 && ! command -v mysqld >/dev/null 2>&1 \
    && [ ! -x /usr/sbin/mariadbd ] && [ ! -x /usr/sbin/mysqld ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    mysqld_safe --user=mysql --bind-address=127.0.0.1 >/dev/null 2>&1 &
    for _ in $(seq 1 60); do
        mariadb-admin ping >/dev/null 2>&1 && break
        sleep 1
    done
    mariadb-admin ping >/dev/null
fi

mariadb <<'SQL'
DROP DATABASE IF EXISTS wpe;
CREATE DATABASE wpe CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'quiosque'@'localhost' IDENTIFIED BY 'quiosque';
CREATE USER IF NOT EXISTS 'quiosque'@'127.0.0.1' IDENTIFIED BY 'quiosque';
GRANT ALL PRIVILEGES ON wpe.* TO 'quiosque'@'localhost';
GRANT ALL PRIVILEGES ON wpe.* TO 'quiosque'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL

mariadb wpe < "$esquema"
mariadb wpe < "$dados"
echo "Banco wpe carregado."
