#!/usr/bin/env bash
# Starts the program under the current DISPLAY, with the window API's stand-in from stubs/, in the working folder that holds its config, cache and
# log, against the stats site's replacement from stubs/ (on 127.0.0.1, port SITE_PORT), which it stops
# when the program ends.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
port=${SITE_PORT:-8571}
export MONO_IOMAP=all LANG=ru_RU.UTF-8 LD_LIBRARY_PATH="$top/stubs/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet "$top/stubs/SiteStub/bin/Debug/net10.0/SiteStub.dll" "$port" "$top/stubs/players.tsv" &
site=$!
trap 'kill $site' EXIT
grep -q '^SPINLyzerURL=' SpinlyzerData.cfg 2>/dev/null || echo "SPINLyzerURL=http://127.0.0.1:$port" >> SpinlyzerData.cfg
until (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
mono "$top/src/bin/Debug/net48/SpinlyzerData.exe"
