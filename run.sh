#!/bin/sh
# Builds the program and starts it under Mono. Standard input goes on to the program, where the
# Skype stand-in (stubs/SKYPE4COMLib) reads it as the Skype client's commands.
set -e
cd "$(dirname "$0")"
dotnet build src --nologo -v q </dev/null >&2
# Windows gives every program these two; Mono on Linux has neither
export AppData="${AppData:-$HOME/.config}"
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
exec mono src/bin/Debug/net48/SkypeCallRecorder.exe
