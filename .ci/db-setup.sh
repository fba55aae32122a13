#!/bin/bash
# db-setup.sh: prepares the local MariaDB test database for the ONLINEMonitoring programs (run as root on Debian
# with mariadb-server and mariadb-client installed; no systemd needed). Safe to run again: it drops and
# re-creates the database.
#  - starts MariaDB if it does not answer yet and waits until it does
#  - creates the database omdb and the user omuser / ompass (for '%' and 'localhost'; the GUI creates and
#    drops schemas, so the user gets all rights on *.*)
#  - loads OMConfig/CreateCSDatabase.sql into omdb (the programs migrate it to V1.1 on their first connection)
#  - copies the OMConfig folder to /OMConfig: under Mono with MONO_IOMAP=all the programs read and write
#    /OMConfig/OMConfig.xml; mysqldump.exe, mysql.exe and CreateCSDatabase.sql (and OMConfig.xml without
#    MONO_IOMAP) are looked up as ./OMConfig relative to the working directory, so run the programs from /
set -euo pipefail

sRepoDir="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
sDbName="${OM_DB_NAME:-omdb}"
sDbUser="${OM_DB_USER:-omuser}"
sDbPassword="${OM_DB_PASSWORD:-ompass}"

function db_answers()
{
    mariadb-admin --user=root ping >/dev/null 2>&1
}

if ! db_answers; then
    echo "Starting MariaDB ..."
    if ! service mariadb start >/dev/null 2>&1; then
        mkdir -p /run/mysqld
        chown mysql:mysql /run/mysqld
        (mysqld_safe >/dev/null 2>&1 &)
    fi
    for i in $(seq 1 60); do
        db_answers && break
        sleep 1
    done
    db_answers || { echo "MariaDB does not answer." >&2; exit 1; }
fi

echo "Creating database ${sDbName} and user ${sDbUser} ..."
mariadb --user=root <<SQL
DROP DATABASE IF EXISTS \`${sDbName}\`;
CREATE DATABASE \`${sDbName}\` DEFAULT CHARACTER SET utf8;
CREATE USER IF NOT EXISTS '${sDbUser}'@'%' IDENTIFIED BY '${sDbPassword}';
CREATE USER IF NOT EXISTS '${sDbUser}'@'localhost' IDENTIFIED BY '${sDbPassword}';
ALTER USER '${sDbUser}'@'%' IDENTIFIED BY '${sDbPassword}';
ALTER USER '${sDbUser}'@'localhost' IDENTIFIED BY '${sDbPassword}';
GRANT ALL PRIVILEGES ON *.* TO '${sDbUser}'@'%';
GRANT ALL PRIVILEGES ON *.* TO '${sDbUser}'@'localhost';
FLUSH PRIVILEGES;
SQL

echo "Loading OMConfig/CreateCSDatabase.sql into ${sDbName} ..."
mariadb --user=root "${sDbName}" < "${sRepoDir}/OMConfig/CreateCSDatabase.sql"

# Copied, not linked: the programs save OMConfig.xml in place, which must not change the repository's file.
echo "Copying OMConfig to /OMConfig ..."
mkdir -p /OMConfig
cp -f --preserve=mode "${sRepoDir}"/OMConfig/* /OMConfig/

echo "Done: ${sDbUser}@127.0.0.1:3306/${sDbName}"
