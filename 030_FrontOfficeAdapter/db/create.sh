#!/usr/bin/env bash
# Creates the FrontOffice SQLite database with its seed rows: db/create.sh <target folder>
# gives <target folder>/FrontOffice.db (an existing file is replaced).
set -e
dir="${1:?usage: create.sh <target folder>}"
mkdir -p "$dir"
rm -f "$dir/FrontOffice.db"
sqlite3 "$dir/FrontOffice.db" < "$(dirname "$0")/FrontOffice.sql"
