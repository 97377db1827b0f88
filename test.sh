#!/usr/bin/env bash
# Builds everything, then runs every test in a private network namespace
# (loopback only, multicast routed over lo), so tests may bind ports 80 and 1900.
set -euo pipefail
cd "$(dirname "$0")"
dotnet restore BrowserLauncher.sln
dotnet build BrowserLauncher.sln --no-restore
unshare -n bash -c 'ip link set lo up && ip route add 224.0.0.0/4 dev lo && dotnet test BrowserLauncher.sln --no-restore --no-build "$@"' bash "$@"
