#!/usr/bin/env bash
# Starts GalviDex under Mono: builds it, makes the database files in data/ when they are absent
# (stubs/jet/makedb.sh) and runs the program on them. Extra arguments go to the program.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/GalviDex/GalviDex.csproj" -nologo -v q
[ -f "$root/data/LanriNor.mde" ] || bash "$root/stubs/jet/makedb.sh" "$root/data"
export MONO_IOMAP=all
exec mono "$root/GalviDex/bin/Debug/net48/GalviDex.exe" /dbpath:"$root/data/LanriNor.mde" "$@"
