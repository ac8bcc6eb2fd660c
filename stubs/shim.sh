#!/usr/bin/env bash
# Runs a command with the modem-line shim (modemlines.c, a stand-in for a serial cable's modem
# lines) preloaded, so that a program can open a pty of a virtual serial line as a serial port.
# Builds the shim with gcc when it is missing or older than its source.
set -euo pipefail
stubs=$(cd "$(dirname "$0")" && pwd)
shim="$stubs/bin/modemlines.so"
if [ ! "$shim" -nt "$stubs/modemlines.c" ]; then
  mkdir -p "$stubs/bin"
  gcc -shared -fPIC -O2 -Wall -o "$shim" "$stubs/modemlines.c" -ldl
fi
LD_PRELOAD="$shim${LD_PRELOAD:+:$LD_PRELOAD}" exec "$@"
