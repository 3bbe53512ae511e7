#!/bin/bash
# Makes the data folder: bash data/make.sh DEST
# Each data/<name>.sql becomes the SQLite file DEST/<name> where that file is missing; then the
# estimate folder named by masterL.DBNames.Path is made (empty) under DEST.
set -e
[ -n "$1" ] || { echo "usage: $0 DEST" >&2; exit 1; }
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
for f in "$here"/*.sql; do
  db="$1/$(basename "$f" .sql)"
  [ -e "$db" ] && continue
  rm -f "$db.new"; sqlite3 -bail "$db.new" < "$f"; mv "$db.new" "$db"
done
sqlite3 "$1/masterL" "SELECT Path FROM DBNames WHERE Path <> ''" | while IFS= read -r p; do
  mkdir -p "$1/$p"
done
