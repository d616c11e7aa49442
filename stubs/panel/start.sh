#!/usr/bin/env bash
# Starts the panel stand-in on /dev/ttyS90 over a fresh copy of root/, exported as PANEL_ROOT.
# With a command, runs it with the modem-line shim preloaded and stops the line when it ends;
# without one, keeps the line up until stopped.
set -e
here=$(cd "$(dirname "$0")" && pwd)
export PANEL_ROOT=$(mktemp -d)
cp -r "$here/root/." "$PANEL_ROOT"
echo "panel folder: $PANEL_ROOT" >&2
dotnet build -nologo -v q -c Release "$here/Panel.csproj" >&2
gcc -shared -fPIC -o "$here/bin/ptyline.so" "$here/ptyline.c" -ldl
rm -f /dev/ttyS90
socat pty,raw,echo=0,link=/dev/ttyS90 EXEC:"dotnet $here/bin/Release/net10.0/Panel.dll $PANEL_ROOT" &
line=$!
trap 'kill $line; rm -rf "$PANEL_ROOT"' EXIT
while [ ! -e /dev/ttyS90 ]; do sleep 0.1; done
if [ $# -eq 0 ]; then
    wait $line
else
    LD_PRELOAD="$here/bin/ptyline.so" "$@"
fi
