#!/usr/bin/env bash
# Builds everything and runs the tests under an X display. mono keeps the registry in ~/.mono:
# the tests get a home folder of their own, so the user's settings are left alone.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Arm.sln
export DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}" NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
HOME="$(mktemp -d)" xvfb-run -a dotnet test Arm.sln --no-build
