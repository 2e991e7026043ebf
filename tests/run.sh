#!/bin/sh
# Builds SocketListner and runs its tests with what they need: CUPS with the Receipt printer
# and a display (Xvfb) for the Windows Forms and printing code.
set -e
cd "$(dirname "$0")/.."
sh stubs/receipt-printer.sh
MONO_IOMAP=all xvfb-run -a dotnet test SocketListner.sln
