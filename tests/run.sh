#!/bin/sh
# Builds the program and runs it as a user would, on the TX stand-in (stubs/TX.c).
cd "$(dirname "$0")/.." || exit 1
dotnet build src -nologo -v q >/dev/null || { echo "build failed"; exit 1; }
app=src/bin/Debug/net10.0/ConsoleApplication1.dll
p=0 f=0
check() { if [ "$2" = "$3" ]; then p=$((p + 1)); else f=$((f + 1)); echo "FAIL: $1"; echo "$2"; fi; }
prompt=$(printf '%s\n' "--- TX-Controller an COM95 verbunden ---" "" "--- Zum Blinken: Taster I3 drücken ---")
want=$(echo "$prompt"; printf '%s\n' "--- Bei der Arbeit ---" O5=512 O5=0
  for i in 1 2 3 4 5 6 7 8 9 10; do printf '%s\n' O7=512 O8=0 O7=0 O8=512; done
  printf '%s\n' O8=0 "Das war's" closed)
check "I3 blinks O5, O7 and O8" "$(echo 3 | TX_COM=95 timeout 30 dotnet $app 2>&1)" "$want"
check "no controller on COM95" "$(echo 3 | timeout 30 dotnet $app 2>&1)" OpenError
check "another input waits at I3" "$(echo 1 | TX_COM=95 timeout 5 dotnet $app 2>&1)" "$prompt"
echo "$p passed, $f failed"
[ $f = 0 ]
