#!/usr/bin/env bash
# Builds the solution and starts MAX98363.exe with mono (inside Xvfb when there is no DISPLAY).
set -euo pipefail
cd "$(dirname "$0")"
missing=()
for p in mono-devel xvfb xauth; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "${missing[@]}" >/dev/null
fi
dotnet build MAX98363.sln -c Release -nologo -v q
exe=004_MAX98363/bin/Release/net48/MAX98363.exe
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$exe" "$@"
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"
fi
