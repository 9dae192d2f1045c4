#!/usr/bin/env bash
# Starts the viewer under Mono, building it first when a source file is newer than the program.
# It runs from its output folder, where it finds Language\ and AWI_Viewer.ini. It needs a display
# (here: xvfb-run -a ./start.sh). Path names the folder of the Ghostscript stand-in in stubs/.
set -e
root="$(cd "$(dirname "$0")" && pwd)"
out="$root/src/bin/Release/net48"
exe="$out/AVIF_WebP_Image_Viewer.exe"
if [ ! -f "$exe" ] || [ -n "$(find "$root/src" "$root/stubs" -type f -newer "$exe" -not -path '*/bin/*' -not -path '*/obj/*' | head -n 1)" ]; then
    dotnet build "$root/src" -c Release -nologo -v q
fi
cd "$out"
export MONO_IOMAP=all
export Path="${Path-$root/stubs}"
exec mono "$exe" "$@"
