#!/usr/bin/env bash
# Part of the Jet engine's stand-in: makes the SQLite files that stand for the Access/Jet databases,
# from the SQL that ships with the main code (GalviDex/db/), with Debian's sqlite3.
#
#   makedb.sh <outdir>    writes <outdir>/LanriNor.mde, <outdir>/WTData.mdb and <outdir>/WTLang.mde
#                         (an existing file is replaced)
#
# What the stand-in (stubs/jet) expects of the SQL:
#
# Linked tables. The front-end LanriNor.mde keeps its links to the back-end in this table, exactly:
#
#   CREATE TABLE JetLinks(Name TEXT PRIMARY KEY, LinkDatasource TEXT, LinkProviderString TEXT, RemoteTableName TEXT);
#   INSERT INTO JetLinks VALUES('WTData', 'WTData.mdb', '', 'WTData');
#
#   Name                the linked table's name in the front-end (the code looks up 'WTData')
#   LinkDatasource      the back-end file: a path relative to the front-end's folder, or a full one
#                       ('' for an ODBC link)
#   LinkProviderString  '' for a link to a Jet file (an ODBC link keeps its "ODBC;DRIVER=..." string here)
#   RemoteTableName     the table's name in the back-end
#
#   One row per back-end table that is used through the front-end; at least WTData. The front-end
#   must not have a table of its own with a linked table's name. When a connection opens the front-end,
#   the back-end file is attached: its tables answer to their own names there, for reading and writing.
#   ADOX shows the link as table type LINK, "Jet OLEDB:Link Datasource" giving the back-end's full path.
#
# Column types, read as Jet reads them (GetSchema DATA_TYPE, the CLR type of the values):
#   AutoNumber          INTEGER PRIMARY KEY (AUTOINCREMENT to make the ADOX "Seed" writable)
#   Long                INTEGER or LONG          Integer    SMALLINT or SHORT      Byte   BYTE
#   Yes/No              YESNO or BIT (store True as -1, False as 0, as Jet does)
#   Single              SINGLE or REAL           Double     DOUBLE or FLOAT        Currency  CURRENCY
#   Decimal             DECIMAL(p,s)             Date/Time  DATETIME ('yyyy-mm-dd hh:mm:ss' text)
#   Text(n)             VARCHAR(n) or TEXT(n)    Memo       LONGTEXT or TEXT       GUID   GUID
#   OLE Object          LONGBINARY or BLOB
#   Jet compares text without regard to case: give text columns COLLATE NOCASE to get the same.
set -euo pipefail

if [ $# -ne 1 ]; then
	echo "usage: $0 <outdir>" >&2
	exit 2
fi
root="$(cd "$(dirname "${BASH_SOURCE[0]}")/../.." && pwd)"
sqldir="$root/GalviDex/db"
outdir="$1"
mkdir -p "$outdir"

build() {
	local file="$outdir/$1" sql="$sqldir/$2"
	rm -f "$file"
	sqlite3 -bail "$file" < "$sql"
	echo "made $file from $sql"
}

build LanriNor.mde LanriNor.sql
build WTData.mdb WTData.sql
build WTLang.mde WTLang.sql
