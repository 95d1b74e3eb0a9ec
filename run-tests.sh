#!/usr/bin/env bash
# Builds everything and runs the tests under an X display, with mono's registry in a temporary folder.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_REGISTRY_PATH="$(mktemp -d)"
dotnet build Arm.sln
xvfb-run -a dotnet test Arm.sln --no-build
