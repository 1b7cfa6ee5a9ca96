#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; the last line reads "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build Site.sln -v q -nologo -clp:ErrorsOnly || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mkdir -p tests/out
MONO_IOMAP=all mono "$runner" tests/bin/Tests.dll -noshadow -parallel none -xml tests/out/results.xml "$@"
rc=$?
python3 - <<'PY' || exit 1
import xml.etree.ElementTree as ET
a = ET.parse("tests/out/results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors') or 0)} failed")
PY
exit $rc
