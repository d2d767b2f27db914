#!/bin/bash
# Builds ProfileChg and runs it as a user would on profile files in a temporary folder.
set -u
cd "$(dirname "$0")/.."
tmp=$(mktemp -d); trap 'rm -rf "$tmp"' EXIT
dotnet build src -o "$tmp/bin" -nologo -v q || exit 1
run() { dotnet "$tmp/bin/ProfileChg.dll" "$@" >"$tmp/out" 2>"$tmp/err"; code=$?; }
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }

p=$tmp/profile.xml
cat >"$p" <<'XML'
<Allprofiles><Profiles>
<ProfileData><ProfileProperties><NoticeDialog>false</NoticeDialog></ProfileProperties></ProfileData>
<ProfileData><ProfileProperties><NoticeDialog>false</NoticeDialog></ProfileProperties></ProfileData>
<ProfileData><NoticeDialog>false</NoticeDialog></ProfileData>
</Profiles></Allprofiles>
XML
run "$p"
check "sets NoticeDialog under ProfileProperties only" \
  '[ $code = 0 ] && grep -qF "FileName: $p" "$tmp/out" &&
   [ "$(grep -o "<NoticeDialog>[a-z]*" "$p" | cut -d">" -f2 | xargs)" = "true true false" ]'

run
check "no argument: usage and exit code 255" \
  '[ $code = 255 ] && grep -qF "Paramter(filename) can not be null." "$tmp/err"'

echo "<Allprofiles><Profiles>" >"$p"; cp "$p" "$tmp/before"
run "$p"
check "not well-formed XML: message, exit code 255, file left as it was" \
  '[ $code = 255 ] && [ -s "$tmp/err" ] && cmp -s "$p" "$tmp/before"'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
