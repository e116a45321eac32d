#!/usr/bin/env bash
# Starts the program, with the server stand-in (stubs/Server) on 127.0.0.1:8080 unless that runs
# already. The printed PostScript comes on standard input; with a matter id as argument, the
# folder dialog of that matter opens instead.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/RalvaTra.csproj" -v q -nologo > /dev/null
if ! (exec 3<> /dev/tcp/127.0.0.1/8080) 2> /dev/null; then
  dotnet build "$here/stubs/Server/Server.csproj" -v q -nologo > /dev/null
  (cd "$here" && exec mono stubs/Server/bin/Debug/net48/Server.exe 8080 >> server.log 2>&1 &)
  for i in $(seq 50); do (exec 3<> /dev/tcp/127.0.0.1/8080) 2> /dev/null && break; sleep 0.2; done
fi
exec mono "$here/src/bin/Debug/net48/RalvaTra.exe" "$@"
