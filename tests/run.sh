#!/bin/sh
# Builds SocketListner and runs its tests with what they need: CUPS with the Receipt printer, the
# payment server stand-in with the token "token-1", and a display (Xvfb) for Windows Forms.
set -e
cd "$(dirname "$0")/.."
sh stubs/receipt-printer.sh
export PAYMENT_SERVER_PORT="${PAYMENT_SERVER_PORT:-3000}"
(cd stubs/payment-server && npm ci --no-audit --no-fund)
PORT="$PAYMENT_SERVER_PORT" node stubs/payment-server/server.js token-1 &
server=$!
trap 'kill $server' EXIT
MONO_IOMAP=all xvfb-run -a dotnet test SocketListner.sln
