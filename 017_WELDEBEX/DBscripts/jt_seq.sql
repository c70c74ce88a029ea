-- Sequences the program draws ids from (nextval from dual in cDBConn.NextSequenceId and
-- NextObjectId, DravoRiaContext.GetNextSequence).
-- Object ids of all object tables (NextObjectId, OBJECT, OBJID_SEQ)
create sequence objid_seq start with 1;
-- Documents and images (DOCUMENT, IMAGE and the EF models Document and OriginalImage)
create sequence document_seq start with 1;
create sequence image_seq start with 1;
-- GIS links of equipment (GISCONNECT, cEquipment)
create sequence gis_link_seq start with 1;
-- CAD scan rows (cadscan.cadscan_id, ImportCad and cAnalyseDrawing)
create sequence cadscan_seq start with 1;
-- Messages and their parts (002 DatabaseManager services)
create sequence message_seq start with 1;
create sequence message_status_log_seq start with 1;
create sequence resource_estimate_seq start with 1;
create sequence dep_res_estimate_seq start with 1;
create sequence resource_allocation_seq start with 1;
create sequence evaluationchecklist_seq start with 1;
create sequence evaluationchecklist_config_seq start with 1;
-- Development cases (DevelopmentCase). Their id columns are named TABLE_ID, not ID, so the
-- TABLE__COLUMN rebuild of isye_seq cannot read their highest id: they are made here once.
create sequence t277utviklingssak__id start with 1;
create sequence t278utvikling_eiendom__id start with 1;
create sequence t279utvikling_logg__id start with 1;
create sequence t286utviklingkost__id start with 1;
