-- Primary keys of the document, image, large object, CAD and map link tables.

alter table t110dok_dokument add constraint t110dok_dokument_pk primary key (objectid);

alter table t250dok_revisjon add constraint t250dok_revisjon_pk primary key (dok_objectid, rev);

alter table t132dok_jobb add constraint t132dok_jobb_pk primary key (objectid, dok_ref, rev);

alter table t114dok_utstyr add constraint t114dok_utstyr_pk primary key (objid, dok_ref, rev);

alter table t112dok_prosjekt add constraint t112dok_prosjekt_pk primary key (prosj_ref);

alter table t150dok_kopi add constraint t150dok_kopi_pk primary key (objectid, person_k, firma_k);

alter table doc_variant add constraint doc_variant_pk primary key (objectid);

alter table documents add constraint documents_pk primary key (document);

alter table bruker_xml add constraint bruker_xml_pk primary key (document);

alter table image_org add constraint image_org_pk primary key (image);

alter table image_thb add constraint image_thb_pk primary key (image);

alter table cadillust add constraint cadillust_pk primary key (cadillust_code);

alter table cadrule add constraint cadrule_pk primary key (cadrule_id);

alter table cadruleblock add constraint cadruleblock_pk primary key (cadrule_id, cadblock_code);

alter table cadrulelayer add constraint cadrulelayer_pk primary key (cadrule_id, cadlayer);

alter table cadblockattrib add constraint cadblockattrib_pk primary key (cadrule_id, cadblock_code, cadblockattrib_code);

alter table cadruleobj add constraint cadruleobj_pk primary key (cadrule_id, objgrptype_layer);

alter table cadimprule add constraint cadimprule_pk primary key (cadimprule_id);

alter table cadscan add constraint cadscan_pk primary key (cadscan_id);

alter table cadtablefield add constraint cadtablefield_pk primary key (cadtable_name, cadtable_field);

alter table cadtext add constraint cadtext_pk primary key (fsuser_code, cadtable_name, cadtable_field);

alter table cadparuser add constraint cadparuser_pk primary key (fsuser_code);

alter table gis_link add constraint gis_link_pk primary key (id);

alter table gnis_knutepunkt add constraint gnis_knutepunkt_pk primary key (id);

alter table gnis_skare add constraint gnis_skare_pk primary key (id);

alter table gnis_snitt add constraint gnis_snitt_pk primary key (id);

alter table gnis_trase add constraint gnis_trase_pk primary key (id);

alter table nis_tekokpunkt_link add constraint nis_tekokpunkt_link_pk primary key (objekt_id, gis_id);

alter table nis_tekokskare_link add constraint nis_tekokskare_link_pk primary key (objekt_id, gis_id);

alter table nis_tekoksnitt_link add constraint nis_tekoksnitt_link_pk primary key (objekt_id, gis_id);

alter table nis_tekoktrase_link add constraint nis_tekoktrase_link_pk primary key (objekt_id, gis_id);
