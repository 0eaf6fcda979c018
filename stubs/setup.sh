#!/usr/bin/env bash
# Stand-in setup for the program's data source: installs Mono, Xvfb, unixODBC, psqlODBC and
# PostgreSQL from Debian, starts the cluster, loads the sample database shop from shop.sql and
# registers the DSN SHOP (odbc.ini). For the generated project it installs openbox (a window
# manager) and, as a stand-in printer, CUPS with the CUPS-PDF queue PDF as the default.
# Safe to run again; run it as root.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
export DEBIAN_FRONTEND=noninteractive
pkgs="mono-devel xvfb xauth unixodbc odbc-postgresql postgresql openbox"
pkgs="$pkgs cups cups-client printer-driver-cups-pdf"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  apt-get update
  apt-get install -y --no-install-recommends $pkgs
fi
ver=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main
pg_ctlcluster "$ver" main start 2>/dev/null || pg_ctlcluster "$ver" main status >/dev/null
as_pg() { (cd / && runuser -u postgres -- "$@"); }
as_pg psql -qtAc "select 1 from pg_roles where rolname='shop'" | grep -q 1 ||
  as_pg psql -qc "create role shop login password 'shop'"
as_pg psql -qtAc "select 1 from pg_database where datname='shop'" | grep -q 1 ||
  as_pg createdb -O shop shop
PGPASSWORD=shop psql -q -v ON_ERROR_STOP=1 -h localhost -U shop -d shop -f "$here/shop.sql"
odbcinst -i -s -l -r < "$here/odbc.ini"
cupsctl >/dev/null 2>&1 || cupsd
lpstat -p PDF >/dev/null 2>&1 ||
  lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
lpoptions -d PDF >/dev/null
