#!/usr/bin/env bash
# Creates the BackOffice SQLite database with its seed rows: db/create.sh <target folder>
# gives <target folder>/BackOffice.db (an existing file is replaced).
set -e
dir="${1:?usage: create.sh <target folder>}"
mkdir -p "$dir"
rm -f "$dir/BackOffice.db"
sqlite3 "$dir/BackOffice.db" < "$(dirname "$0")/BackOffice.sql"
