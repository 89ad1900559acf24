#!/usr/bin/env bash
# Stands in for the acquisition host's installer: puts its install (host/ beside this script) in a
# working folder (the argument, else bin/IcpHost), with the absolute folders in ICPEXE/icpgen.ist,
# and writes the registry value Path that names it into a Mono registry of the folder's own (Mono
# keeps the registry as files below MONO_REGISTRY_PATH). Prints the environment line to use, e.g.
#   env "$(bash stubs/IcpHost/install.sh)" MONO_IOMAP=all xvfb-run -a mono bin/IcpQuantAnalysis.exe
# Files already in the working folder stay as they are, except icpgen.ist and the registry value.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
dir=${1:-$here/../../bin/IcpHost}
mkdir -p "$dir/host"
dir=$(cd "$dir" && pwd)
host=$dir/host
cp -rn "$here/host/." "$host"
sed 's#^\(_[A-Z]*PATH\$=\)#\1'"$host"'/#' "$here/host/ICPEXE/icpgen.ist" > "$host/ICPEXE/icpgen.ist"
sed -n 's#^_[A-Z]*PATH\$=##p' "$host/ICPEXE/icpgen.ist" | while read -r folder; do mkdir -p "$folder"; done
mkdir -p "$host/scripts"
# The key is the one IcpIniFile's IcpGenIst reads; Mono keeps it as lower-case folders.
key=$(sed -n 's/.*ChemStationKey = "\(.*\)";/\1/p' "$here"/../../Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIniFile/src/IcpGenIst.cs | sed 's#\\\\#/#g' | tr '[:upper:]' '[:lower:]')
key="$dir/registry/LocalMachine/$key"
mkdir -p "$key"
printf '<values>\n<value name="Path"\ntype="string">%s</value>\n</values>\n' "$host" > "$key/values.xml"
# Excel as the report task finds it (HKCR Excel.Sheet's class and its LocalServer32): the report
# process stand-in that the build puts in bin/.
classes="$dir/registry/ClassesRoot"
excel={93d8f4f2-e908-4c83-a945-963d086cf310}
mkdir -p "$classes/excel.sheet/clsid" "$classes/clsid/$excel/localserver32"
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>\n' "$excel" > "$classes/excel.sheet/clsid/values.xml"
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>\n' "$(cd "$here/../.." && pwd)/bin/ExcelReportProcess.exe" \
  > "$classes/clsid/$excel/localserver32/values.xml"
echo "MONO_REGISTRY_PATH=$dir/registry"
