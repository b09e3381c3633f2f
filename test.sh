#!/usr/bin/env bash
# Builds everything (add-in, stand-ins, native service stand-in, tests) and runs the tests under Mono and Xvfb,
# under a window manager (openbox, once it is up) that activates the windows shown, as a desktop does.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BackEnd.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
export MONO_IOMAP=all
timeout 1500 xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'up=$(mktemp -u); openbox --startup "touch $up" >/dev/null 2>&1 & until [ -e $up ]; do sleep 0.1; done; exec mono "$0" "$@"' "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow
