-- Documents, images, large objects, CAD import and GIS link tables.
-- Columns are those the program's statements, row reads and mappings name.

-- Documents and images (t110dok_dokument), their revisions, links and copies
create table t110dok_dokument (
objectid NUMBER(10) not null,
dok_ref VARCHAR2(35),
rev VARCHAR2(10),
revisjon VARCHAR2(10),
dok_tittel VARCHAR2(4000),
dok_type VARCHAR2(30),
dok_kategori VARCHAR2(30),
dok_dato DATE,
dok_filnavn VARCHAR2(2000),
metatype VARCHAR2(10),
reg_som VARCHAR2(30),
image_id NUMBER(10) default 0,
doc_id NUMBER(10) default 0,
statuskode VARCHAR2(10),
deling VARCHAR2(1),
retning VARCHAR2(1),
fysiskdok VARCHAR2(1),
edocs VARCHAR2(1),
ekstern_ref VARCHAR2(2000),
prosj_ref VARCHAR2(30),
jobbkat_k VARCHAR2(10),
gt_pers_k VARCHAR2(30),
sbh_person_k VARCHAR2(30),
meta1 VARCHAR2(255),
meta2 VARCHAR2(255),
meta3 VARCHAR2(255),
meta4 VARCHAR2(255),
meta5 VARCHAR2(255),
utsjekket_til VARCHAR2(2000),
utsjekket_av VARCHAR2(10),
utsjekket_dato DATE,
mobile_id VARCHAR2(60),
reg_id VARCHAR2(10),
reg_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
timestamp VARCHAR2(30)
);

create table t250dok_revisjon (
dok_objectid NUMBER not null,
rev NUMBER not null,
dok_filnavn VARCHAR2(2000),
dok_dato DATE,
doc_id NUMBER,
status VARCHAR2(1),
reg_dato DATE,
reg_av VARCHAR2(10),
godkjent_dato DATE,
godkjent_av VARCHAR2(10)
);

create table t132dok_jobb (
objectid NUMBER not null,
dok_ref VARCHAR2(35) not null,
rev VARCHAR2(10) not null,
dyn_knytning VARCHAR2(1),
skriv_ut VARCHAR2(1)
);

create table t114dok_utstyr (
objid NUMBER not null,
dok_ref VARCHAR2(35) not null,
rev VARCHAR2(10) not null,
dyn_knytning VARCHAR2(1)
);

create table t112dok_prosjekt (
prosj_ref VARCHAR2(30) not null,
prosj_navn VARCHAR2(255),
status VARCHAR2(1),
konto VARCHAR2(30),
prosj_path VARCHAR2(2000),
prosj_leder VARCHAR2(30),
prosj_ansv VARCHAR2(30),
objid NUMBER
);

create table t150dok_kopi (
objectid NUMBER not null,
person_k VARCHAR2(10) not null,
firma_k VARCHAR2(30) not null
);

create table doc_variant (
objectid NUMBER not null,
dok_objectid NUMBER,
image_id NUMBER,
metatype VARCHAR2(10),
meta1 VARCHAR2(255)
);

-- Stored files (ids from the DOCUMENT sequence) and long user texts
create table documents (
document NUMBER(10) not null,
data BLOB,
format VARCHAR2(255),
filename VARCHAR2(500)
);

create table bruker_xml (
document NUMBER not null,
data BLOB,
format VARCHAR2(255),
filename VARCHAR2(500)
);

-- Images: the original and its thumbnail share the id from the IMAGE sequence
create table image_org (
image NUMBER(10) not null,
data BLOB,
format VARCHAR2(255),
filename VARCHAR2(500),
bredde NUMBER(10) default 0,
hoyde NUMBER(10) default 0,
modell VARCHAR2(255),
size_kb NUMBER(10) default 0,
dato DATE
);

create table image_thb (
image NUMBER(10) not null,
data BLOB,
format VARCHAR2(255),
filename VARCHAR2(500)
);

-- Files of a maintenance contract
create table mvndconblob (
mvndcon_code VARCHAR2(50),
revision NUMBER,
fsmodule VARCHAR2(20)
);

-- CAD drawings: rules, scan and import
create table cadillust (
cadillust_code VARCHAR2(50) not null,
description VARCHAR2(255),
drawing_type VARCHAR2(50),
command VARCHAR2(4000),
textillustration VARCHAR2(1),
legendsql VARCHAR2(4000),
icon VARCHAR2(100)
);

create table cadrule (
cadrule_id NUMBER not null,
fsdraw_id_template NUMBER,
room_ident_type VARCHAR2(10),
floor_bta_layer VARCHAR2(255),
room_nta_layer VARCHAR2(255),
room_lease_layer VARCHAR2(255),
room_code_layer VARCHAR2(255),
room_desc_layer VARCHAR2(255),
room_astcls_layer VARCHAR2(255),
room_astclstype_layer VARCHAR2(255),
room_astrspec_cap_unit_layer VARCHAR2(255),
room_block_name VARCHAR2(255),
room_spec_block_name VARCHAR2(255),
room_code_blatt VARCHAR2(255),
room_desc_blatt VARCHAR2(255),
room_astcls_blatt VARCHAR2(255),
room_astclstype_blatt VARCHAR2(255),
room_astrname_blatt VARCHAR2(255),
room_astrspec_blatt VARCHAR2(255),
room_spec_astcls_blatt VARCHAR2(255),
room_spec_astclstype_blatt VARCHAR2(255),
room_capasity_blatt VARCHAR2(255),
room_cap_unit_blatt VARCHAR2(255),
room_bld_ident_type VARCHAR2(10),
room_bld_ident_format VARCHAR2(50),
room_geom_closed NUMBER,
room_geom_overlap NUMBER
);

create table cadruleblock (
cadrule_id NUMBER not null,
cadblock_code VARCHAR2(255) not null
);

create table cadrulelayer (
cadrule_id NUMBER not null,
cadlayer VARCHAR2(255) not null
);

create table cadblockattrib (
cadrule_id NUMBER not null,
cadblock_code VARCHAR2(255) not null,
cadblockattrib_code VARCHAR2(255) not null
);

create table cadruleobj (
cadrule_id NUMBER not null,
objgrptype_layer VARCHAR2(255) not null
);

create table cadrulezone (
cadrule_id NUMBER
);

create table cadimprule (
cadimprule_id NUMBER not null,
prop_astcls_new_flag NUMBER,
prop_astcls_type_new_flag NUMBER,
prop_astrname_new_flag NUMBER,
prop_astrspec_new_flag NUMBER,
prop_specfsunit_new_flag NUMBER,
prop_delete_rom_flag NUMBER
);

create table cadscan (
cadscan_id NUMBER not null,
fsdraw_id NUMBER,
pro_code VARCHAR2(50),
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
proland_code VARCHAR2(50),
objid NUMBER,
fsnav_node VARCHAR2(50),
fsuser_code VARCHAR2(30),
date_run DATE,
cad_drawing_name VARCHAR2(500),
cad_drawing_unit NUMBER,
cad_object_handle VARCHAR2(64),
cad_entity_layer VARCHAR2(255),
cad_entity_type VARCHAR2(30),
cad_entity_attrib VARCHAR2(255),
cad_entity_text VARCHAR2(2000),
cad_entity_sequence NUMBER,
cad_entity_xpos NUMBER,
cad_entity_ypos NUMBER,
cad_entity_area NUMBER,
cad_entity_length NUMBER,
link_dwg_app VARCHAR2(255),
link_key VARCHAR2(255)
);

create table cadimport (
fsdraw_id NUMBER,
cad_object_handle VARCHAR2(64),
cad_entity_type VARCHAR2(30),
cad_entity_layer VARCHAR2(255),
blockname VARCHAR2(255),
cad_entity_text VARCHAR2(2000),
cad_entity_area NUMBER,
cad_entity_length NUMBER,
ref_object_handle VARCHAR2(64),
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
probldrom_code VARCHAR2(50),
status_code VARCHAR2(255),
message_txt VARCHAR2(255),
action_flag NUMBER,
internal_id NUMBER,
overlap_area NUMBER,
link_dwg_app VARCHAR2(255),
link_key VARCHAR2(255),
date_run DATE,
fsuser_code VARCHAR2(30),
geometry GEOMETRY
);

create table cadblock (
fsdraw_id NUMBER,
cad_object_handle VARCHAR2(64),
cad_entity_attrib VARCHAR2(255),
cad_entity_text VARCHAR2(2000)
);

-- Area texts in drawings: the fields that can be shown, each user's texts and style
create table cadtablefield (
cadtable_name VARCHAR2(30) not null,
cadtable_field VARCHAR2(30) not null,
field_desc VARCHAR2(255)
);

create table cadtext (
fsuser_code VARCHAR2(30) not null,
cadtable_name VARCHAR2(30) not null,
cadtable_field VARCHAR2(30) not null,
pre_text VARCHAR2(255),
post_text VARCHAR2(255),
sort_order NUMBER,
show_flag NUMBER
);

create table cadparuser (
fsuser_code VARCHAR2(30) not null,
description VARCHAR2(255),
fs_hatch NUMBER,
fs_bstyle NUMBER,
fs_bcolor NUMBER,
fs_pcolor NUMBER,
fs_layer VARCHAR2(255),
fs_scale NUMBER,
fs_pstyle NUMBER,
fs_pwidth NUMBER,
fs_alpha NUMBER
);

-- Map links: equipment to map objects, and TekOk parts to NIS features
create table gis_link (
id NUMBER not null,
jt_objid NUMBER,
gis_id NUMBER,
gis_table VARCHAR2(100),
gis_db VARCHAR2(100),
gisid_field VARCHAR2(50)
);

create table gnis_knutepunkt (
id NUMBER not null,
tekokid NUMBER
);

create table gnis_skare (
id NUMBER not null
);

create table gnis_snitt (
id NUMBER not null
);

create table gnis_trase (
id NUMBER not null
);

create table nis_tekokpunkt_link (
objekt_id NUMBER not null,
gis_id NUMBER not null
);

create table nis_tekokskare_link (
objekt_id NUMBER not null,
gis_id NUMBER not null
);

create table nis_tekoksnitt_link (
objekt_id NUMBER not null,
gis_id NUMBER not null
);

create table nis_tekoktrase_link (
objekt_id NUMBER not null,
gis_id NUMBER not null
);
