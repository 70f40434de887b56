#!/usr/bin/env bash
# Builds the solution and the tests, starts what the tests talk to, runs the tests under Mono and
# Xvfb, and prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD
RUN=$ROOT/run/tests
rm -rf "$RUN"; mkdir -p "$RUN/home"

dotnet build SOLRENEX.PELTALIN.slnx -nologo -v q || exit 1
dotnet build tests/SOLRENEX.PELTALIN.Tests/SOLRENEX.PELTALIN.Tests.csproj -nologo -v q || exit 1
cp bin/libuser32.so tests/SOLRENEX.PELTALIN.Tests/bin/

# Blob storage (Azurite from npm) and the central server's stand-in, stopped again on exit.
[ -x .tools/node_modules/.bin/azurite-blob ] || npm install --prefix .tools --no-audit --no-fund --silent azurite@3.35.0 || exit 1
.tools/node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location "$RUN/azurite" \
  --skipApiVersionCheck --loose --disableTelemetry > "$RUN/azurite.log" 2>&1 &
AZURITE=$!
mono stubs/Server/bin/Debug/Server.exe > "$RUN/server.log" 2>&1 &
SERVER=$!
trap 'kill $AZURITE $SERVER 2>/dev/null' EXIT
for i in $(seq 60); do grep -q "stand-in server ready" "$RUN/server.log" && break; sleep 1; done

RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export HOME=$RUN/home MONO_IOMAP=all
xvfb-run -a mono "$RUNNER" tests/SOLRENEX.PELTALIN.Tests/bin/SOLRENEX.PELTALIN.Tests.dll -parallel none -noshadow 2>&1 | tee "$RUN/xunit.log"

TOTALS=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$RUN/xunit.log" | tail -1)
if [ -z "$TOTALS" ]; then echo "0 passed, 1 failed"; exit 1; fi
TOTAL=$(echo "$TOTALS" | sed -E 's/.*Total: ([0-9]+).*/\1/')
ERRORS=$(echo "$TOTALS" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
FAILED=$(echo "$TOTALS" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
SKIPPED=$(echo "$TOTALS" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
FAILED=$((FAILED + ERRORS))
echo "$((TOTAL - FAILED - SKIPPED)) passed, $FAILED failed"
[ "$FAILED" -eq 0 ]
