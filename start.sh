#!/usr/bin/env bash
# Starts the program as its users run it: MariaDB with the database and user of the README,
# the licence service stand-in on 127.0.0.1:5077 (the setting LicenceApiLink points there), and the program.
set -u
cd "$(dirname "$0")"
if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || { mysqld_safe >/dev/null 2>&1 & }
  for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS cms; CREATE USER IF NOT EXISTS 'cms'@'localhost' IDENTIFIED BY 'cms'; GRANT ALL ON cms.* TO 'cms'@'localhost';"
mysql cms < src/ETS_DataSource/Schema.sql && mysql cms < src/ETS_DataSource/SampleData.sql
dotnet build src/DesktopCMS_Pro.csproj -nologo -v q || exit 1
bin=src/bin/Debug/net48
sed -i 's#https://licensing.example/api/Licence/#http://127.0.0.1:5077/api/Licence/#' $bin/DesktopCMS_Pro.exe.config
python3 stubs/LicenceService/licence_service.py 5077 &
licence=$!
trap 'kill $licence' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 2
fi
mono $bin/DesktopCMS_Pro.exe
