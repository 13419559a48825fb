#!/usr/bin/env bash
# Builds the site and the tests, then runs the tests under Mono (extra arguments go to the runner,
# e.g. -class WebOCRM.Tests.LoginTests).
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/WebOCRM.Tests/WebOCRM.Tests.csproj -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/WebOCRM.Tests/bin/WebOCRM.Tests.dll -parallel none "$@"
