-- Oracle built-ins that MariaDB lacks and the program's SQL uses, for the Oracle stand-in.
-- Loaded by db/start-standin.sh into the program's database; package functions such as
-- dbms_lob.getlength live in a database named after the package.
SET sql_mode = ORACLE;
DELIMITER //
-- to_date(s) without a format comes here with fmt NULL (see Client.cs, StandInFunctions).
CREATE OR REPLACE FUNCTION to_date(s VARCHAR2, fmt VARCHAR2) RETURN DATETIME
AS
  f VARCHAR2(100) := UPPER(NVL(fmt, 'DD.MM.YYYY HH24:MI:SS'));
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
-- trunc of a date gives its day, of a number its whole part; both come in as text, since a
-- stored function has one parameter type, and go back as text.
CREATE OR REPLACE FUNCTION trunc(v VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  IF v REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}' THEN
    RETURN SUBSTR(v, 1, 10);
  END IF;
  RETURN TRUNCATE(v, 0);
END;
//
CREATE OR REPLACE FUNCTION to_number(v VARCHAR2) RETURN NUMBER
AS
BEGIN
  RETURN v + 0;
END;
//
-- Only the session user and schema of the USERENV namespace; Oracle user names are upper case.
CREATE OR REPLACE FUNCTION sys_context(ns VARCHAR2, param VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  IF UPPER(ns) = 'USERENV' AND UPPER(param) IN ('SESSION_USER', 'CURRENT_USER') THEN
    RETURN UPPER(SUBSTRING_INDEX(USER(), '@', 1));
  ELSIF UPPER(ns) = 'USERENV' AND UPPER(param) = 'CURRENT_SCHEMA' THEN
    RETURN UPPER(DATABASE());
  END IF;
  RETURN NULL;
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
-- MariaDB has its own to_char (dates only) and instr (two arguments), which an unqualified call
-- always reaches: the client stand-in (Client.cs) sends these calls to the functions below.
CREATE DATABASE IF NOT EXISTS oracle;
DELIMITER //
-- Without a format a number or text stays as it is; 'IW' is the ISO week, 'J' the Julian day
-- (day 1 is 1 January 4712 BC, so 1 January 2000 is 2451545).
CREATE OR REPLACE FUNCTION oracle.to_char(v VARCHAR2, fmt VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  IF fmt IS NULL THEN
    RETURN v;
  ELSIF UPPER(fmt) = 'IW' THEN
    RETURN LPAD(WEEK(v, 3), 2, '0');
  ELSIF UPPER(fmt) = 'J' THEN
    RETURN TO_DAYS(v) + 1721060;
  END IF;
  RETURN TO_CHAR(v, fmt);
END;
//
-- The occ-th occurrence of t in s from position pos (both 1 when NULL); 0 when there is none.
CREATE OR REPLACE FUNCTION oracle.instr(s VARCHAR2, t VARCHAR2, pos INT, occ INT) RETURN INT
AS
  p INT := NVL(pos, 1);
  n INT := NVL(occ, 1);
  r INT := 0;
BEGIN
  WHILE n > 0 LOOP
    r := LOCATE(t, s, p);
    EXIT WHEN r = 0;
    p := r + 1;
    n := n - 1;
  END LOOP;
  RETURN r;
END;
//
DELIMITER ;

-- Oracle's dictionary views of the connected schema, as far as the program's own dictionary views
-- (isyfdvtabcolumns, isyfdvtabpkfields in the install's scripts) read them: the columns of the
-- current database with Oracle's type words (LOB columns as BLOB/CLOB; the stand-in's hidden
-- ROWID column left out), its primary keys and their columns.
create or replace view user_tab_columns as select upper(table_name) table_name, upper(column_name) column_name,
 case when data_type in ('decimal', 'double', 'float', 'int', 'bigint', 'smallint', 'tinyint', 'mediumint') then 'NUMBER'
 when data_type in ('datetime', 'date', 'timestamp') then 'DATE'
 when data_type in ('longblob', 'mediumblob', 'blob', 'tinyblob') then 'BLOB'
 when data_type in ('longtext', 'mediumtext', 'text', 'tinytext') then 'CLOB'
 when data_type = 'char' then 'CHAR' when data_type = 'varbinary' then 'RAW' else 'VARCHAR2' end data_type,
 numeric_scale data_scale,
 case when data_type in ('varchar', 'char', 'varbinary') then character_maximum_length end data_length,
 ordinal_position column_id
 from information_schema.columns where table_schema = database() and extra not like '%INVISIBLE%';
create or replace view user_constraints as select concat(upper(table_name), '_', constraint_name) constraint_name,
 upper(table_name) table_name, case when constraint_type = 'PRIMARY KEY' then 'P' when constraint_type = 'UNIQUE' then 'U' else 'R' end constraint_type
 from information_schema.table_constraints where table_schema = database();
create or replace view user_cons_columns as select concat(upper(table_name), '_', constraint_name) constraint_name,
 upper(table_name) table_name, upper(column_name) column_name, ordinal_position position
 from information_schema.key_column_usage where table_schema = database();

-- Oracle's dba_ dictionary views as far as the database update's structure compare (cJTDBUpdate.GetDBDef)
-- reads them: the objects of the connected database, owned by the connected account (as an Oracle
-- schema is its user's). Names upper case, constraint and index names led by their table's name
-- (MariaDB's are per table); the stand-in's own dictionary views and built-ins (above) are Oracle's, not the
-- owner's, and stay out; the stand-in has no synonyms.
create or replace view dba_tables as select upper(substring_index(user(), '@', 1)) owner, upper(table_name) table_name
 from information_schema.tables where table_schema = database() and table_type = 'BASE TABLE';
create or replace view dba_tab_columns as select upper(substring_index(user(), '@', 1)) owner, c.table_name, c.column_name, c.data_type,
 c.data_length, case when c.data_type = 'NUMBER' then t.numeric_precision end data_precision, c.data_scale
 from user_tab_columns c join information_schema.columns t on t.table_schema = database() and upper(t.table_name) = c.table_name
 and upper(t.column_name) = c.column_name join information_schema.tables b on b.table_schema = database() and b.table_name = t.table_name
 and b.table_type = 'BASE TABLE';
create or replace view dba_constraints as select upper(substring_index(user(), '@', 1)) owner, table_name, constraint_name, constraint_type from user_constraints;
create or replace view dba_cons_columns as select upper(substring_index(user(), '@', 1)) owner, table_name, constraint_name, column_name from user_cons_columns;
create or replace view dba_indexes as select distinct upper(substring_index(user(), '@', 1)) owner, upper(table_name) table_name,
 concat(upper(table_name), '_', upper(index_name)) index_name, case when index_type = 'BTREE' then 'NORMAL' else index_type end index_type
 from information_schema.statistics where table_schema = database();
create or replace view dba_ind_columns as select upper(substring_index(user(), '@', 1)) index_owner, upper(table_name) table_name,
 concat(upper(table_name), '_', upper(index_name)) index_name, upper(column_name) column_name
 from information_schema.statistics where table_schema = database();
create or replace view dba_roles as select upper(user) role from mysql.user where is_role = 'Y';
create or replace view dba_role_privs as select upper(user) grantee, upper(role) granted_role, case when admin_option = 'Y' then 'YES' else 'NO' end admin_option,
 'YES' default_role from mysql.roles_mapping;
create or replace view dba_col_privs as select upper(user) grantee, upper(table_name) table_name, upper(column_name) column_name,
 upper(substring_index(user(), '@', 1)) grantor, upper(column_priv) privilege, 'NO' grantable from mysql.columns_priv where db = database();
create or replace view dba_tab_privs as select upper(user) grantee, upper(table_name) table_name, upper(substring_index(grantor, '@', 1)) grantor,
 upper(table_priv) privilege, 'NO' grantable from mysql.tables_priv where db = database();
create or replace view dba_views as select upper(substring_index(user(), '@', 1)) owner, upper(table_name) view_name
 from information_schema.views where table_schema = database() and table_name not like 'dba\_%' and table_name not like 'user\_%';
create or replace view dba_sequences as select upper(substring_index(user(), '@', 1)) sequence_owner, upper(table_name) sequence_name
 from information_schema.tables where table_schema = database() and table_type = 'SEQUENCE';
create or replace view dba_synonyms as select owner, synonym_name from (select '' owner, '' synonym_name) s where 1 = 0;
create or replace view dba_triggers as select upper(substring_index(user(), '@', 1)) owner, upper(event_object_table) table_name,
 upper(trigger_name) trigger_name, concat(action_timing, ' EACH ROW') trigger_type from information_schema.triggers where trigger_schema = database();
create or replace view dba_objects as select upper(substring_index(user(), '@', 1)) owner, upper(routine_name) object_name, routine_type object_type
 from information_schema.routines where routine_schema = database()
 and routine_name not in ('to_date', 'trunc', 'to_number', 'sys_context');
