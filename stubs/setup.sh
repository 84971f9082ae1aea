#!/bin/sh
# Stand-in servers: installs Mono, Xvfb, a CJK font and MariaDB from Debian, starts MariaDB
# and (re)creates the NCMS front database and the HIS database from ncms.sql and his.sql.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v mariadbd >/dev/null || [ ! -d /usr/share/fonts/truetype/wqy ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb mariadb-server fonts-wqy-microhei
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -uroot <<SQL
DROP DATABASE IF EXISTS ncms; CREATE DATABASE ncms CHARACTER SET utf8mb4;
DROP DATABASE IF EXISTS his; CREATE DATABASE his CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'sa'@'127.0.0.1' IDENTIFIED BY 'zn123';
GRANT ALL ON ncms.* TO 'sa'@'127.0.0.1'; GRANT ALL ON his.* TO 'sa'@'127.0.0.1';
SQL
mysql -uroot --default-character-set=utf8mb4 ncms < ncms.sql
mysql -uroot --default-character-set=utf8mb4 his < his.sql
