#!/usr/bin/env bash
# Builds the program and the desktop stand-ins (stubs/), then starts the program under Mono.
set -e
cd "$(dirname "$0")"
dotnet build MELSALIO.csproj -c Release -nologo -v q -clp:ErrorsOnly
bash stubs/desktop.sh bin/Release/net48
cd bin/Release/net48
MONO_IOMAP=all exec mono MELSALIO.exe
