-- Tables that 006_GARDETOGetMeasure reads and writes, with the columns its SQL names, for the
-- Oracle stand-in. Load after db/start-standin.sh (README, "Starting the programs"); safe to load
-- again. Another part may already hold jt_kunde with more columns: only the missing ones are added.
SET sql_mode = ORACLE;
CREATE TABLE IF NOT EXISTS jt_kunde (path_log VARCHAR2(255));
ALTER TABLE jt_kunde
  ADD COLUMN IF NOT EXISTS path_log VARCHAR2(255),
  ADD COLUMN IF NOT EXISTS path_csv VARCHAR2(255),
  ADD COLUMN IF NOT EXISTS csv_separator VARCHAR2(5),
  ADD COLUMN IF NOT EXISTS csv_type VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS csv_tagcolno NUMBER(5),
  ADD COLUMN IF NOT EXISTS csv_datecolno NUMBER(5),
  ADD COLUMN IF NOT EXISTS csv_valuecolno NUMBER(5),
  ADD COLUMN IF NOT EXISTS csv_jttagfieldname VARCHAR2(30);
-- The program reads the first row: log folder and CSV file on this machine. After db/install.sh
-- the row is the customer's (pos 1), whose other columns stay as they are; an empty table gets one.
UPDATE jt_kunde SET path_log = '/var/tmp/getmeasure/', path_csv = '/var/tmp/getmeasure/measure.csv';
INSERT INTO jt_kunde (path_log, path_csv)
  SELECT '/var/tmp/getmeasure/', '/var/tmp/getmeasure/measure.csv' FROM dual
  WHERE NOT EXISTS (SELECT 1 FROM jt_kunde);
-- Measuring points (matched on beskrivelse, or the column csv_jttagfieldname names) and their readings.
CREATE TABLE IF NOT EXISTS t160tilstander (objectid NUMBER(10));
ALTER TABLE t160tilstander
  ADD COLUMN IF NOT EXISTS beskrivelse VARCHAR2(100),
  ADD COLUMN IF NOT EXISTS siste_verdi NUMBER,
  ADD COLUMN IF NOT EXISTS siste_dato DATE;
CREATE TABLE IF NOT EXISTS t161tilstander_verdi (tilst_objectid NUMBER(10));
ALTER TABLE t161tilstander_verdi
  ADD COLUMN IF NOT EXISTS verdinr NUMBER(5),
  ADD COLUMN IF NOT EXISTS avlest_av VARCHAR2(20),
  ADD COLUMN IF NOT EXISTS avlest_dato DATE,
  ADD COLUMN IF NOT EXISTS verdi NUMBER,
  ADD COLUMN IF NOT EXISTS kort_beskrivelse VARCHAR2(4000);
