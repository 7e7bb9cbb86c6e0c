#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb against the stand-in server, which it starts and stops.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RemoteSignerKSP.slnx -v q -nologo
work=$(mktemp -d)
port=18181
dotnet stubs/RemoteSignerServer/bin/Debug/net10.0/RemoteSignerServer.dll --port $port --outbox "$work/outbox.txt" > "$work/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 50); do curl -s -o /dev/null "http://127.0.0.1:$port/api/ksplib/version" && break; sleep 0.2; done
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
export MONO_EVENTLOG_TYPE="local:$work/eventlog" HOME="$work/home" REMOTESIGNER_OUTBOX="$work/outbox.txt" REMOTESIGNER_PORT=$port REMOTESIGNER_SERVER="$PWD/stubs/RemoteSignerServer/bin/Debug/net10.0/RemoteSignerServer.dll"
mkdir -p "$HOME"
# Mono's X11 driver crashes at times when two threads show windows at once unless X calls are synchronous,
# and more often after many windows of another thread: the library's tests run in a process of their own
for filter in "-noclass RemoteSignerKSP.Tests.ConfigProgramTests" "-class RemoteSignerKSP.Tests.ConfigProgramTests"; do
  MONO_XSYNC=1 xvfb-run -a mono "$runner" tests/RemoteSignerKSP.Tests/bin/Debug/net48/RemoteSignerKSP.Tests.dll -noshadow -parallel none $filter "$@"
done
