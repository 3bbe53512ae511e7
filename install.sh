#!/bin/bash
# Installs what the build, the tests and the program need on a Debian machine, where missing.
need=""
for p in mono-runtime mono-devel libmono-system-windows-forms4.0-cil libmono-system-core4.0-cil \
         libmono-system-xml-linq4.0-cil libmono-system-web-services4.0-cil libmono-system-runtime4.0-cil \
         libmono-sqlite4.0-cil libsqlite3-0 sqlite3 xvfb xauth; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $need >/dev/null || exit 1
fi
