#!/usr/bin/env bash
# Builds 001, stubs/, 002 and the tests, then runs every test under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -c Debug -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
xvfb-run -a mono --debug "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll "$@"
