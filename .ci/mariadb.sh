#!/bin/bash
# Installs (Debian's mariadb-server) and starts a MariaDB server on 127.0.0.1:3306 for the
# database tests, and makes the test user and database they connect with. Run as root.
# The tests read the connection from TITANIUM_TEST_DB (default: the user made below).
set -e
if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get -o DPkg::Lock::Timeout=600 install -y -qq mariadb-server >/dev/null
fi
# MySql.Data 6.9 reads SHOW COLLATION and fails on the NULL ids MariaDB 10.10+ gives there; it also fails reading
# the notes MariaDB sends back (a value rounded to its column: SHOW WARNINGS answers in utf8mb3), so none are recorded.
mkdir -p /etc/mysql/mariadb.conf.d
printf '[mariadbd]\nbind-address=127.0.0.1\nold_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS\n' > /etc/mysql/mariadb.conf.d/99-titanium.cnf
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd --user=mysql >/tmp/mariadb.log 2>&1 &)
  for i in $(seq 1 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "SET GLOBAL old_mode='UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS'; SET GLOBAL sql_notes=0;
CREATE USER IF NOT EXISTS 'titanium'@'127.0.0.1' IDENTIFIED BY 'titanium';
GRANT ALL PRIVILEGES ON \`titanium\_teste%\`.* TO 'titanium'@'127.0.0.1';"
