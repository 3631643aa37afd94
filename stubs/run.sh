#!/bin/bash
# Runs COMMAND with ptyserial.so preloaded, on Xvfb when DISPLAY is unset.
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyserial.so" ] || gcc -shared -fPIC -o "$here/ptyserial.so" "$here/ptyserial.c" -ldl || exit 1
[ -n "$DISPLAY" ] || exec xvfb-run -a "$0" "$@"
export LD_PRELOAD="$here/ptyserial.so"
exec "$@"
