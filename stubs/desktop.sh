#!/usr/bin/env bash
# Stand-in for the Windows desktop, for running under Mono on Linux: builds libuser32.so
# (user32.c) into the folder given, beside the exe, and makes the registry keys that a Windows
# profile always has (WindowsProfile.cs). On Windows the real desktop plays their part.
set -e
here=$(dirname "$0")
gcc -shared -fPIC -o "$1/libuser32.so" "$here/user32.c"
mcs -nologo -out:"$1/WindowsProfile.exe" "$here/WindowsProfile.cs"
mono "$1/WindowsProfile.exe"
