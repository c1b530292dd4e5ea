#!/usr/bin/env bash
# ./run.sh test   builds everything and runs all tests (under xvfb-run)
# ./run.sh start  builds and starts the program with the stand-ins it needs
#                 (headless: xvfb-run -a ./run.sh start)
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build GenericAdmin.slnx -nologo -v q
out=src/bin/Debug/net48
hosts=stubs/HostStandIn/bin/Debug/net48

case "$1" in
test)
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/GenericAdmin.Tests/bin/Debug/net48/GenericAdmin.Tests.dll -noshadow
    ;;
start)
    # The programs the tool starts: notepad.exe on the PATH, EventMappingTool.exe beside the tool,
    # and the help viewer that Mono's Help.ShowHelp starts.
    cp $hosts/HostStandIn.exe $hosts/notepad.exe
    cp $hosts/HostStandIn.exe $out/EventMappingTool.exe
    chmod +x $hosts/notepad.exe $hosts/HostStandIn.exe
    export PATH="$PWD/$hosts:$PATH" MONO_HELP_VIEWER="$PWD/$hosts/HostStandIn.exe"

    # The tool's service, installed (stopped) in the service manager stand-in, and the firewall
    # settings key that a Windows machine has.
    services=~/.local/share/ServiceManager
    mkdir -p $services
    [ -f $services/XPAGeneric ] || printf 'Stopped\nXPA Generic driver\n' > $services/XPAGeneric
    csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters").Close();'

    # The video server stand-in, for as long as the tool runs.
    mono stubs/VideoServer/bin/Debug/net48/VideoServer.exe &
    trap "kill $!" EXIT
    mono $out/GenericAdmin.exe
    ;;
*)
    echo "usage: $0 test|start" >&2
    exit 2
    ;;
esac
