#!/usr/bin/env bash
# Starts the program under the current DISPLAY, in the working folder that holds its config, cache and log.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all LANG=ru_RU.UTF-8
mono "$top/src/bin/Debug/net48/SpinlyzerData.exe"
