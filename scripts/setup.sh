#!/usr/bin/env bash
# Makes this Debian machine ready for Template_Self_Print: installs what is missing, starts
# MariaDB (127.0.0.1, --sql-mode=MSSQL, --lower-case-table-names=1) and CUPS with the cups-pdf
# queue PDF, and creates the database template_print, user tsp (password tsp) and the schema.
# Runs as root (or with sudo). Every step checks first, so a second run changes nothing.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
SCHEMA="$ROOT/src/Template_Self_Print/db/schema.sql"
SUDO=""
if [ "$(id -u)" != 0 ]; then SUDO="sudo"; fi
export DEBIAN_FRONTEND=noninteractive

say() { echo "setup: $*"; }

# wait_for SECONDS COMMAND...: runs COMMAND once a second until it succeeds.
wait_for() {
    local n="$1"; shift
    for _ in $(seq "$n"); do
        if "$@" >/dev/null 2>&1; then return 0; fi
        sleep 1
    done
    return 1
}

# --- packages ---------------------------------------------------------------------------------
PACKAGES="mono-complete mariadb-server cups printer-driver-cups-pdf xvfb xauth poppler-utils"
missing=""
for p in $PACKAGES; do
    if ! dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed"; then
        missing="$missing $p"
    fi
done
if [ -n "$missing" ]; then
    say "installing$missing"
    $SUDO apt-get update
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
if ! command -v dotnet >/dev/null 2>&1; then
    echo "setup: the .NET SDK (dotnet) is not on PATH; it builds the program" >&2
    exit 1
fi

# --- MariaDB ----------------------------------------------------------------------------------
db_root() { $SUDO mysql -uroot "$@"; }
db_alive() { $SUDO mysqladmin -uroot ping >/dev/null 2>&1; }
db_dead() { ! db_alive; }

start_mariadb() {
    $SUDO install -d -o mysql -g mysql /run/mysqld
    if [ ! -d /var/lib/mysql/mysql ]; then
        say "initialising the MariaDB data directory"
        $SUDO mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
    fi
    say "starting MariaDB"
    # mysqld_safe directly: no systemd here, and policy-rc.d keeps services from starting.
    $SUDO setsid mysqld_safe --sql-mode=MSSQL --lower-case-table-names=1 --bind-address=127.0.0.1 \
        </dev/null >/dev/null 2>&1 &
    if ! wait_for 60 db_alive; then
        echo "setup: MariaDB did not answer within 60 s" >&2
        exit 1
    fi
}

if db_alive; then
    # A server already runs: it must fold table names, and speak the MSSQL dialect.
    if [ "$(db_root -N -e 'SELECT @@lower_case_table_names')" != "1" ]; then
        say "MariaDB runs without --lower-case-table-names=1: restarting it with the options"
        $SUDO mysqladmin -uroot shutdown
        wait_for 30 db_dead || true
        start_mariadb
    fi
else
    start_mariadb
fi
if ! db_root -N -e 'SELECT @@GLOBAL.sql_mode' | grep -q MSSQL; then
    say "setting sql_mode MSSQL"
    db_root -e "SET GLOBAL sql_mode='MSSQL'"
fi

db_root <<'SQL'
CREATE DATABASE IF NOT EXISTS template_print CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'tsp'@'localhost' IDENTIFIED BY 'tsp';
CREATE USER IF NOT EXISTS 'tsp'@'127.0.0.1' IDENTIFIED BY 'tsp';
ALTER USER 'tsp'@'localhost' IDENTIFIED BY 'tsp';
ALTER USER 'tsp'@'127.0.0.1' IDENTIFIED BY 'tsp';
-- the tests make and drop their own databases
GRANT ALL PRIVILEGES ON *.* TO 'tsp'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'tsp'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
db_root template_print < "$SCHEMA"
say "MariaDB ready: database template_print, user tsp"

# --- CUPS and the PDF queue -------------------------------------------------------------------
cups_alive() { lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
if ! cups_alive; then
    say "starting CUPS"
    $SUDO cupsd </dev/null >/dev/null 2>&1   # forks into the background
    if ! wait_for 30 cups_alive; then
        echo "setup: CUPS did not answer within 30 s" >&2
        exit 1
    fi
fi
if ! lpstat -v PDF >/dev/null 2>&1; then
    say "adding the printer queue PDF (cups-pdf)"
    $SUDO lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
fi
$SUDO cupsenable PDF
$SUDO cupsaccept PDF
say "CUPS ready: queue PDF writes its PDFs to ~/PDF of the printing user"
