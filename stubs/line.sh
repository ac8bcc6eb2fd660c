#!/usr/bin/env bash
# Makes a fresh virtual serial line (a socat pty pair) and starts the controller stand-in
# (ControllerStandIn) on its device end. With a command, runs it with the modem-line shim
# (shim.sh), {port} in it standing for the caller's end of the line, then takes the line down;
# with none, prints the caller's port and keeps the line up until Ctrl-C.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dir=$(mktemp -d /tmp/ir6500-line.XXXXXX)
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait; rm -rf "$dir"' EXIT

dotnet build -nologo -v q "$root/stubs/ControllerStandIn" >/dev/null
socat pty,raw,echo=0,link="$dir/host" pty,raw,echo=0,link="$dir/device" &
pids+=($!)
until [ -e "$dir/host" ] && [ -e "$dir/device" ]; do sleep 0.1; done
dotnet "$root/stubs/ControllerStandIn/bin/Debug/net10.0/ControllerStandIn.dll" "$dir/device" \
  > >(sed -u 's/^/[controller] /' | tee "$dir/controller.log") &
pids+=($!)
until grep -q "controller stand-in on" "$dir/controller.log" 2>/dev/null; do sleep 0.1; done

echo "caller's port: $dir/host"
if [ $# -eq 0 ]; then
  echo "run a caller with: bash stubs/shim.sh <command> $dir/host  (Ctrl-C ends the line)"
  wait "${pids[1]}"
else
  bash "$root/stubs/shim.sh" "${@//\{port\}/$dir/host}"
fi
