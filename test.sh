#!/usr/bin/env bash
# Builds every part and runs all tests. Installs Mono (apt) and the npm packages when they are missing.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
[ -x node_modules/.bin/lessc ] && [ -d node_modules/bootstrap2 ] && [ -d node_modules/jquery ] || npm ci --no-audit --no-fund
export MONO_IOMAP=all
dotnet test tests/Site.Tests.csproj "$@"
