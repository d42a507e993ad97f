#!/bin/bash
# Builds both programs, runs each from a copy of its output folder on input files made here, and compares bytes.
cd "$(dirname "$0")/.."
dotnet build -nologo -v q BloodOmen2.slnx || exit 1
work=$(mktemp -d); trap 'rm -rf "$work"' EXIT
passed=0; failed=0
check() { if "${@:2}"; then passed=$((passed+1)); echo "ok: $1"; else failed=$((failed+1)); echo "FAILED: $1"; fi; }
# copies the output folder of project folder $2 to $work/$1, with an empty Content/
fresh() { rm -rf "$work/$1"; cp -r "$2/bin/Debug/net10.0" "$work/$1"; rm -rf "$work/$1/Content"; mkdir "$work/$1/Content"; }
run() { (cd "$work/$1" && xvfb-run -a timeout 60 "./$2"); }
names=(0.dat 0.dds 1.dat 1.dds zzz.dat)
parts=('HEAD\x00' 'DDS |tex-one|' '\x00\x00\x00\x00tHDR2' 'DDS |tex-two|' '\x00\x00\x00\x00tTAIL-END-99')
archive=$(IFS=; echo "${parts[*]}")

fresh ex Blood_Omen_2_Extractor
printf "$archive" > "$work/ex/Content/extract.big"
run ex Blood_Omen_2_Extractor
pieces() {
  [ "$(ls "$work/ex/Content")" = "$(printf '%s\n' "${names[@]}" extract.big | sort)" ] || return 1
  for i in "${!names[@]}"; do cmp -s "$work/ex/Content/${names[i]}" <(printf "${parts[i]}") || return 1; done
}
check "extractor splits an archive into its textures, the bytes before each and the tail" pieces

# $1: an archive; $2: the files in Content/ after extracting it; $3, $4: a piece and its bytes
ends() {
  fresh ex Blood_Omen_2_Extractor; printf "$1" > "$work/ex/Content/extract.big"
  run ex Blood_Omen_2_Extractor && [ "$(ls "$work/ex/Content" | tr '\n' ' ')" = "$2" ] && cmp -s "$work/ex/Content/$3" <(printf "$4")
}
check "extractor saves a last texture with no end mark after it" ends 'HEAD\x00DDS |one|\x00\x00\x00\x00tHDR2DDS |two-unended|' \
  "0.dat 0.dds 1.dat 1.dds extract.big " 1.dds 'DDS |two-unended|'
check "extractor saves an end mark with nothing after it into zzz.dat" ends 'HEAD\x00DDS |one|\x00\x00\x00\x00t' \
  "0.dat 0.dds extract.big zzz.dat " zzz.dat '\x00\x00\x00\x00t'

fresh co Blood_Omen_2_Compiler
for i in "${!names[@]}"; do printf "${parts[i]}" > "$work/co/Content/${names[i]}"; done
run co Blood_Omen_2_Compiler
check "compiler joins the pieces into the archive they came from" cmp -s "$work/co/Content/compiled.big" <(printf "$archive")

rm "$work/co/Content/0.dds" "$work/co/Content/compiled.big"
run co Blood_Omen_2_Compiler
check "compiler skips a missing N.dds and goes on" cmp -s "$work/co/Content/compiled.big" <(printf "${parts[0]}${parts[2]}${parts[3]}${parts[4]}")

fresh ex Blood_Omen_2_Extractor
nothing() { run ex Blood_Omen_2_Extractor && [ -z "$(ls "$work/ex/Content")" ]; }
check "extractor without extract.big exits 0 and writes nothing" nothing

fresh co Blood_Omen_2_Compiler
empty() { run co Blood_Omen_2_Compiler && [ -f "$work/co/Content/compiled.big" ] && [ ! -s "$work/co/Content/compiled.big" ]; }
check "compiler with an empty Content/ writes an empty compiled.big" empty

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
