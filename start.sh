#!/usr/bin/env bash
# Starts the program: ./up.sh (database and service stand-in), builds it when its exe is missing,
# and runs it with Mono (under xvfb-run when there is no display).
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
"$ROOT/up.sh"
EXE=$ROOT/src/bin/Debug/net48/lorvimex.exe
if [ ! -f "$EXE" ]; then
  SLN=$ROOT/lorvimex.sln
  [ -f "$SLN" ] || SLN=$ROOT/lorvimex.slnx
  dotnet build "$SLN" -nologo -v q
fi
cd "$ROOT"
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono "$EXE" "$@"
fi
exec mono "$EXE" "$@"
