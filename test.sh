#!/usr/bin/env bash
# The README's test command: builds, starts a throwaway MariaDB when none answers, runs the xunit tests
# under Mono and Xvfb, and ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export AUDITANET_CONNECTION="${AUDITANET_TEST_CONNECTION:-Server=localhost;Port=3307;Database=auditanet_test;User ID=root;Password=;AllowUserVariables=true;SslMode=None;Allow Zero Datetime=true;Convert Zero Datetime=true}"
dotnet build AuditaNETFenreVik.sln -c Release -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
bash stubs/db/start-mariadb.sh || { echo "0 passed, 1 failed"; exit 1; }
# The runner is copied beside the tests, so the screens' start-up folder (layouts under Temp/) is the tests' own.
bin=tests/AuditaNETFenreVik.Tests/bin/Release
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/* "$bin"/
log=$(mktemp)
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$bin"/xunit.console.exe "$bin"/AuditaNETFenreVik.Tests.dll -parallel none -noshadow 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" | tail -n 1)
read -r t e f s <<<"${total:-0 1 0 0}"
rm -f "$log"
echo "$((t - f - s)) passed, $((f + e)) failed"
[ "$status" -eq 0 ] && [ "$((f + e))" -eq 0 ] && [ "$t" -gt 0 ]
