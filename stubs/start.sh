#!/usr/bin/env bash
# Starts the program with its stand-ins: the device stand-in on a pseudo-terminal linked at the
# port, the port-lines library preloaded, and the launcher that raises the serial events.
# Usage: stubs/start.sh <program path> [port, default /dev/ttyUSB9] [folder for received images, default <program path>/device]
set -e
cd "$(dirname "$0")"
program=$(realpath "$1")
port=${2:-/dev/ttyUSB9}
received=${3:-$program/device}
mkdir -p "$received"
gcc -shared -fPIC -o portlines.so portlines.c -ldl
dotnet build -v q Device >/dev/null
dotnet build -v q Launcher >/dev/null
socat pty,raw,echo=0,link="$port" exec:"mono $PWD/Device/bin/Debug/net48/Device.exe $received" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT
while [ ! -e "$port" ]; do sleep 0.1; done
MONO_IOMAP=all LD_PRELOAD=$PWD/portlines.so mono Launcher/bin/Debug/net48/Launcher.exe "0￡licence￡user￡pwd￡serial￡version￡type￡$program￡$port"
