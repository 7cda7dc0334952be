#!/bin/bash
# Builds BradaLia, then runs its jobs under Mono in a fresh folder as a user would.
cd "$(dirname "$0")/.." && dotnet build src/Standard_Cs/BradaLia -nologo -v q || exit 1
dir=$(mktemp -d) && cp src/Standard_Cs/BradaLia/bin/Debug/net48/BradaLia.exe "$dir" && cd "$dir" || exit 1
log='d:\Log.txt'
passed=0
failed=0

check()
{
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}

wait_lines()
{
    for i in $(seq 100); do [ "$(cat "$log" 2>/dev/null | wc -l)" -ge "$1" ] && return; sleep 0.1; done
}

mono BradaLia.exe & first=$!
wait_lines 1
check "console run creates the log with ? and a start line, and keeps running" \
    '[ "$(wc -l < "$log")" = 1 ] && grep -q "^?.* 1\.0\.0\.0 start\." "$log" && kill -0 $first'
mono BradaLia.exe & second=$!
wait_lines 2
check "second console run appends a start line and no second ?" \
    '[ "$(grep -c "^?" "$log")" = 1 ] && sed -n 2p "$log" | grep -q " 1\.0\.0\.0 start\."'
kill $first $second

out=$(mono BradaLia.exe -install)
timeout 10 mono BradaLia.exe >/dev/null
check "-install registers the service and a plain run logs nothing" \
    '[ "$out" = Installing... ] && [ "$(wc -l < "$log")" = 2 ]'

mono-service --no-daemon -l:service.lock BradaLia.exe & service=$!
wait_lines 3
kill $service && wait $service
check "mono-service logs the start through OnStart and the stop through OnStop" \
    'sed -n 3p "$log" | grep -q " 1\.0\.0\.0 start\." && tail -n 1 "$log" | grep -q " 1\.0\.0\.0 stop\."'

out=$(mono BradaLia.exe -uninstall)
mono BradaLia.exe & plain=$!
wait_lines 5
kill $plain
check "-uninstall removes the service and a plain run logs its start again" \
    '[ "$out" = Uninstalling... ] && tail -n 1 "$log" | grep -q " 1\.0\.0\.0 start\."'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
