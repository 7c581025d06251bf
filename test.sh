#!/usr/bin/env bash
# Builds the tests and the desktop stand-ins (stubs/), then runs the tests under Xvfb and Mono.
set -e
cd "$(dirname "$0")"
dotnet build tests -nologo -v q -clp:ErrorsOnly
bash stubs/desktop.sh tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a dotnet test tests --no-build
