#!/bin/bash
# Builds Esta14, makes the data folder (run/data) from data/*.sql where it is missing, and
# starts the program with run/ as its working directory (it reads run/data, set in Esta14.exe.config).
cd "$(dirname "$0")"
bash install.sh || exit 1
dotnet build src/Esta14.csproj -v q -nologo || exit 1
bash data/make.sh run/data || exit 1
cd run
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1366x768x24" mono ../src/bin/Debug/net48/Esta14.exe
else
  exec mono ../src/bin/Debug/net48/Esta14.exe
fi
