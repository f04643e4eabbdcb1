#!/bin/bash
# Starts the order client: builds it, runs the shop's stand-in (stubs/shop) on 127.0.0.1:8765 as the
# program's HTTP proxy, and starts the program in its build folder, where the settings file
# (jalveto.cfg), the schema (jalveto.sql), the database (jalveto.mdb, made on the first start), the
# log and the photos are.
set -e
cd "$(dirname "$0")"
dotnet build jalveto/jalveto.csproj
python3 stubs/shop/shop.py 8765 &
shop=$!
trap 'kill $shop' EXIT
cd jalveto/bin/Debug/net48
MONO_IOMAP=all http_proxy=http://127.0.0.1:8765 mono jalveto.exe
