-- Oracle built-ins that MariaDB lacks and the program's SQL uses, for the Oracle stand-in.
-- Loaded by db/start-standin.sh into the program's database; package functions such as
-- dbms_lob.getlength live in a database named after the package.
SET sql_mode = ORACLE;
DELIMITER //
CREATE OR REPLACE FUNCTION to_date(s VARCHAR2, fmt VARCHAR2) RETURN DATETIME
AS
  f VARCHAR2(100) := UPPER(fmt);
BEGIN
  f := REPLACE(f, 'HH24', '%H');
  f := REPLACE(f, 'YYYY', '%Y');
  f := REPLACE(f, 'MM', '%m');
  f := REPLACE(f, 'DD', '%d');
  f := REPLACE(f, 'MI', '%i');
  f := REPLACE(f, 'SS', '%s');
  f := REPLACE(f, 'YY', '%y');
  RETURN STR_TO_DATE(s, f);
END;
//
CREATE OR REPLACE FUNCTION trunc(d DATETIME) RETURN DATE
AS
BEGIN
  RETURN CAST(d AS DATE);
END;
//
DELIMITER ;
CREATE DATABASE IF NOT EXISTS dbms_lob;
DELIMITER //
CREATE OR REPLACE FUNCTION dbms_lob.getlength(b LONGBLOB) RETURN BIGINT
AS
BEGIN
  RETURN LENGTH(b);
END;
//
CREATE OR REPLACE FUNCTION dbms_lob.`substr`(b LONGTEXT, amount INT, pos INT) RETURN LONGTEXT
AS
BEGIN
  RETURN SUBSTR(b, pos, amount);
END;
//
DELIMITER ;
