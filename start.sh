#!/usr/bin/env bash
# Builds, lays out the site in ${SITE:-./site} (untracked) and serves it at http://127.0.0.1:${PORT:-8080}/.
set -euo pipefail
cd "$(dirname "$0")"
site=$(realpath -m "${SITE:-site}")
if ! command -v mono >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null
fi
[ -x node_modules/.bin/lessc ] && [ -d node_modules/bootstrap2 ] && [ -d node_modules/jquery ] || npm ci --no-audit --no-fund
dotnet build stubs/Orchard.Web/Orchard.Web.csproj -nologo -v q -o "$site/bin"
cp stubs/Orchard.Web/Web.config stubs/Orchard.Web/Global.asax stubs/Orchard.Web/_ViewStart.cshtml "$site/"
rm -rf "$site/Views" "$site/Modules" "$site/Themes" && cp -r stubs/Orchard.Web/Views "$site/Views"
# Each extension folder is named by its assembly and laid out as it is here: a theme under Themes/, a module under Modules/.
for project in Modules/*/*.csproj Themes/*/*.csproj; do
  src=$(dirname "$project"); id=$(basename "$project" .csproj)
  kind=$(dirname "$src")
  [ -f "$site/bin/$id.dll" ] || continue
  mkdir -p "$site/$kind/$id"
  (cd "$src" && find . -type f ! -name '*.cs' ! -name '*.csproj' ! -path './bin/*' ! -path './obj/*' -exec cp --parents {} "$site/$kind/$id/" \;)
done
# The host's own script resources.
mkdir -p "$site/Scripts" && cp node_modules/jquery/dist/jquery.js node_modules/jquery/dist/jquery.min.js "$site/Scripts/"
theme="$site/Themes/Bootstrap"
if [ -d "$theme" ]; then
  mkdir -p "$theme/Styles" "$theme/Scripts" "$theme/img"
  cp node_modules/bootstrap2/less/*.less "$theme/Styles/"
  cp node_modules/bootstrap2/js/*.js "$theme/Scripts/"
  cp node_modules/bootstrap2/img/* "$theme/img/"
fi
export MONO_IOMAP=all
exec mono "$site/bin/Orchard.Web.exe" "$site" "${PORT:-8080}"
