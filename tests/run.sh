#!/usr/bin/env bash
# Builds ProcessLauncher once and runs it as a user does, one case per job.
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
dotnet build src -o "$t/bin" -v q || exit 1
pl=$t/bin/ProcessLauncher n=plwait$$ pass=0 fail=0
ok() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
poll() { for _ in {1..100}; do "$@" && return; sleep 0.1; done; false; }
printf '#!/bin/sh\n{ kill -0 "$A" || kill -0 "$B"; } 2>/dev/null; echo $? > "$M"\n' > "$t/rec"
chmod +x "$t/rec"; cp /bin/sleep "$t/$n"

out=$("$pl") && [ "$out" = $'Usage\nProcessLauncher ProcessToLaunch [ProcessToWaitFor]' ]; ok usage

M=$t/m1 "$pl" "$t/rec" && poll test -e "$t/m1"; ok start

"$t/$n" 1 & A=$!; "$t/$n" 2 & B=$!
poll grep -qx "$n" /proc/$B/comm && A=$A B=$B M=$t/m2 "$pl" "$t/rec" "$n" &&
  poll test -s "$t/m2" && [ "$(cat "$t/m2")" = 1 ]; ok wait

out=$("$pl" "$t/none" "$n" 2>&1) && [[ $out == *"$t/none"* && $out != *nhandled* ]]; ok failure

echo "$pass passed, $fail failed"; [ $fail = 0 ]
