#!/usr/bin/env bash
# Builds everything and runs the tests under Mono, with MariaDB and a display (Xvfb) brought up
# when they are not running; prints "N passed, N failed" and exits non-zero on a failure.
set -u
cd "$(dirname "$0")/.."
if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || { mysqld_safe >/dev/null 2>&1 & }
  for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS cms_test; CREATE USER IF NOT EXISTS 'cms'@'localhost' IDENTIFIED BY 'cms'; GRANT ALL ON cms_test.* TO 'cms'@'localhost';" || exit 1
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :98 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:98
  sleep 2
fi
dotnet build DesktopCMS_Pro.slnx -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe)
rm -f TestResults.xml
timeout 1800 mono "$runner" tests/bin/Debug/net48/DesktopCMS_Pro.Tests.dll -parallel none -noshadow -xml TestResults.xml
rc=$?
passed=$(grep -o 'passed="[0-9]*"' TestResults.xml 2>/dev/null | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' TestResults.xml 2>/dev/null | head -1 | tr -dc 0-9)
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${passed:-0}" -gt 0 ] && [ "${failed:-1}" -eq 0 ]
