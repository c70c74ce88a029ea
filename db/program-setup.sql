-- What the program's start (018 JTStart, 015 cStartData) reads to log a user on, for the Oracle
-- stand-in: a database account for the user and the customer, parameter and user rows the start's
-- SQL reads. Load as root after db/start-standin.sh (README, "Starting the programs"); safe to load
-- again. Other parts may already hold these tables with more columns: only missing ones are added.
-- The customer row holds no licence key: the start's licence check stops the start there.
SET sql_mode = ORACLE;

-- The program logs on with the user name in upper case (Username=jtbruker gives JTBRUKER).
CREATE USER IF NOT EXISTS 'JTBRUKER'@'localhost' IDENTIFIED BY 'jtbruker';
CREATE USER IF NOT EXISTS 'JTBRUKER'@'%' IDENTIFIED BY 'jtbruker';
GRANT ALL PRIVILEGES ON *.* TO 'JTBRUKER'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'JTBRUKER'@'%';

-- Customer: exactly one row (select * from jt_kunde); kundenr, lisensid and antlis go to the
-- licence check, dbversjon is compared with the program's version, firmalogo is the reports' logo.
CREATE TABLE IF NOT EXISTS jt_kunde (kundenr VARCHAR2(20));
ALTER TABLE jt_kunde
  ADD COLUMN IF NOT EXISTS kundenr VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS lisensid VARCHAR2(40),
  ADD COLUMN IF NOT EXISTS antlis NUMBER(5),
  ADD COLUMN IF NOT EXISTS dbversjon VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS pos VARCHAR2(5),
  ADD COLUMN IF NOT EXISTS firmalogo BLOB;
INSERT INTO jt_kunde (kundenr) SELECT '4711' FROM dual WHERE NOT EXISTS (SELECT 1 FROM jt_kunde);
UPDATE jt_kunde SET kundenr = '4711', antlis = 1, dbversjon = '7.6.5', pos = '1' WHERE kundenr IS NULL;

-- Parameters (select parametername, parametervalue from jtparameters).
CREATE TABLE IF NOT EXISTS jtparameters (parametername VARCHAR2(100), parametervalue VARCHAR2(2000));
INSERT INTO jtparameters (parametername, parametervalue)
  SELECT 'DBOwner', 'DRAVORIA' FROM dual WHERE NOT EXISTS (SELECT 1 FROM jtparameters WHERE parametername = 'DBOwner');

-- Modules (select modul from t131moduler).
CREATE TABLE IF NOT EXISTS t131moduler (modul VARCHAR2(30));

-- The user (select * from t11bruker where upper(brukerid) = ...): active, language and privileges.
CREATE TABLE IF NOT EXISTS t11bruker (brukerid VARCHAR2(30));
ALTER TABLE t11bruker
  ADD COLUMN IF NOT EXISTS brukerid VARCHAR2(30),
  ADD COLUMN IF NOT EXISTS status VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS userimage VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS debug VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS samlemapper VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS createjob_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS movejob_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS planjob_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS closejob_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS permitstart_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS permitend_priv VARCHAR2(1),
  ADD COLUMN IF NOT EXISTS sprak VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS repfilename VARCHAR2(255),
  ADD COLUMN IF NOT EXISTS repfiletype VARCHAR2(10),
  ADD COLUMN IF NOT EXISTS pictureviewer VARCHAR2(10);
INSERT INTO t11bruker (brukerid, status, sprak, createjob_priv, movejob_priv, planjob_priv, closejob_priv)
  SELECT 'JTBRUKER', 'A', 'Norsk', 'J', 'J', 'J', 'J' FROM dual WHERE NOT EXISTS (SELECT 1 FROM t11bruker WHERE brukerid = 'JTBRUKER');

-- The user's person (t146person where brukerid = ...).
CREATE TABLE IF NOT EXISTS t146person (brukerid VARCHAR2(30));
ALTER TABLE t146person
  ADD COLUMN IF NOT EXISTS person_k VARCHAR2(10),
  ADD COLUMN IF NOT EXISTS person_t VARCHAR2(50),
  ADD COLUMN IF NOT EXISTS avd VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS objectid NUMBER(10);
INSERT INTO t146person (person_k, person_t, brukerid)
  SELECT 'JTB', 'JT Bruker', 'JTBRUKER' FROM dual WHERE NOT EXISTS (SELECT 1 FROM t146person WHERE brukerid = 'JTBRUKER');

-- NS 3420 version (select ns_version from std_tasktype where tasktype_code = 'ZK1'); no row is read as not loaded.
CREATE TABLE IF NOT EXISTS std_tasktype (tasktype_code VARCHAR2(10));
ALTER TABLE std_tasktype ADD COLUMN IF NOT EXISTS ns_version VARCHAR2(10);
