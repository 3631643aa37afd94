#!/bin/sh
# Stand-in for the Bluetooth module: a pseudo-terminal at PORT; once it is opened, the other end greets,
# then lrzsz's rb receives one YModem batch into DIR.
mkdir -p "$2" && cd "$2" || exit 1
exec socat PTY,link="$1",raw,echo=0,wait-slave SYSTEM:'printf \"BT bootloader ready\\r\\n\"; exec rb --ymodem'
