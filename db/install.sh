#!/usr/bin/env bash
# Installs the program's database on the stand-in as JTApplication's installer does (its database
# step, db/install.cs), after `dotnet build`: tables, packages, setup rows, the customer row and the
# start modules. The installer's log is isyjtlog.log beside the program; failed statements are in
# $TEMP/jt_errors.xml. Then db/program-setup.sql adds what the Oracle host would: the program user's
# database account.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
bin="$here/../012_JTApplication/bin/Debug"
. "$here/standin.env"
export TEMP="${TEMP:-/tmp}" MONO_IOMAP=all
(cd "$bin" && mcs -nologo -out:DortaZaInstallStep.exe -r:SeldaNex.dll -r:NordeNia.dll -r:DevExpress.Stub.dll -r:System.Windows.Forms.dll "$here/install.cs")
cp "$bin/JTApplication.exe.config" "$bin/DortaZaInstallStep.exe.config"
(cd "$bin" && xvfb-run -a mono DortaZaInstallStep.exe DBProviderType=Oracle.NET DBProvider=Oracle)
tail -n 3 "$bin/isyjtlog.log"
mariadb --no-defaults --protocol=socket --socket="$STANDIN_DATADIR/mariadb.sock" -uroot "$STANDIN_DATABASE" < "$here/program-setup.sql"
