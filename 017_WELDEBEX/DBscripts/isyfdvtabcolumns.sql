-- The program's own dictionary views, read by NordeNia.HelpClasses (CreateDataTable and the key
-- lookups of Insert, Update and DeleteFromTable), cDBSearch, the property and lease searches and
-- the default-data merge in cJTDBUpdate, over the schema's own dictionary.
-- Columns of every table and view: TABLE_NAME, COLUMN_NAME, DATA_TYPE (the readers leave out
-- types ending in LOB), DATA_SCALE, DATA_LENGTH and COLUMN_ID.
create or replace view isyfdvtabcolumns as select table_name, column_name, data_type, data_scale, data_length, column_id
from user_tab_columns;
-- Primary key columns: TABLE_NAME, COLUMN_NAME and POSITION in the key.
create or replace view isyfdvtabpkfields as select c.table_name, c.column_name, c.position
from user_cons_columns c, user_constraints k
where k.constraint_name = c.constraint_name
and k.constraint_type = 'P';
