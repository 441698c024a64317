#!/usr/bin/env bash
# Starts the AOWebServices stand-in (stubs/AOWebServicesStub) on 127.0.0.1, port $AOWS_PORT
# (8080 when unset), then the program; the stand-in stops when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CalteZoAllOrdersMobile.slnx
port="${AOWS_PORT:-8080}"
mono stubs/AOWebServicesStub/bin/Debug/net48/AOWebServicesStub.exe "$port" &
trap 'kill $!' EXIT
echo "Web service URL to enter at login: http://127.0.0.1:$port/AOWebServices.asmx (user demo, password demo123)"
# Without a sound card the beeps go to the null device of stubs/alsa.
[ -e /dev/snd ] || export ALSA_CONFIG_PATH="$PWD/stubs/alsa/asound.conf"
# The device's fonts are looked up as Liberation Sans (stubs/fonts).
export FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf"
cd CalteZoAllOrdersMobile/bin/Debug/net48
MONO_IOMAP=all mono CalteZoAllOrdersMobile.exe
