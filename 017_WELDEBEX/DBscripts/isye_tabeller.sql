-- ISY-E property management tables: properties, buildings, floors, flats, zones, rooms,
-- land, rights and transactions, room classes, cleaning, drawings, employees and keys.
-- Columns are those the code reads, writes or filters on. Primary keys are at the end.

create table pro (
pro_code VARCHAR2(50) not null,
name VARCHAR2(255),
progroup_code VARCHAR2(50),
protown_code VARCHAR2(50),
promunic_code VARCHAR2(50),
procontry_code VARCHAR2(50),
prozip_code VARCHAR2(50),
address_1 VARCHAR2(255),
address_2 VARCHAR2(255),
area NUMBER,
url VARCHAR2(1000),
image_id NUMBER,
fm_fsdraw_id NUMBER,
objid NUMBER,
delete_flag NUMBER,
date_modified DATE
);

create table probld (
probld_code VARCHAR2(50) not null,
pro_code VARCHAR2(50),
name VARCHAR2(255),
proground_code VARCHAR2(50),
probldgrp_code VARCHAR2(50),
probld_type VARCHAR2(50),
probld_status VARCHAR2(50),
address_1 VARCHAR2(255),
address_2 VARCHAR2(255),
prozip_code VARCHAR2(50),
built_year NUMBER,
bya NUMBER,
ground_area NUMBER,
ecoorg_code VARCHAR2(50),
ecocost_code VARCHAR2(50),
image_id NUMBER,
bim_model_id NUMBER,
objid NUMBER,
delete_flag NUMBER
);

create table probldfloor (
probld_code VARCHAR2(50) not null,
probldfloor_code VARCHAR2(50) not null,
description VARCHAR2(255),
bta NUMBER,
bra NUMBER,
ka_bra NUMBER,
net_area NUMBER,
perimeter NUMBER,
cad_object_handle VARCHAR2(50),
fm_fsdraw_id NUMBER,
fire_fsdraw_id NUMBER,
objid NUMBER,
delete_flag NUMBER
);

create table probldfloorgeom (
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
geom_type VARCHAR2(20),
cad_object_handle VARCHAR2(50),
cad_entity_type VARCHAR2(50),
cad_entity_layer VARCHAR2(255),
cad_entity_area NUMBER,
cad_entity_length NUMBER,
last_updated DATE,
fsuser_code VARCHAR2(50),
geometry BLOB
);

create table probldflat (
probld_code VARCHAR2(50) not null,
probldflat_code VARCHAR2(50) not null,
flat_ident VARCHAR2(255),
name VARCHAR2(255),
address_1 VARCHAR2(255),
address_2 VARCHAR2(255),
bra NUMBER,
nta NUMBER,
proov_code VARCHAR2(20),
ecocost_code VARCHAR2(50),
occupied_from_date DATE,
occupied_to_date DATE,
objid NUMBER,
delete_flag NUMBER
);

create table probldzone (
probld_code VARCHAR2(50) not null,
probldzone_code VARCHAR2(50) not null,
probldfloor_code VARCHAR2(50),
description VARCHAR2(255),
nta NUMBER,
objid NUMBER,
delete_flag NUMBER
);

create table probldrom (
probld_code VARCHAR2(50) not null,
probldrom_code VARCHAR2(50) not null,
probldfloor_code VARCHAR2(50),
probldflat_code VARCHAR2(50),
description VARCHAR2(255),
nta NUMBER,
perimeter NUMBER,
lease_area NUMBER,
astareatype_code VARCHAR2(50),
astcls_code VARCHAR2(50),
astclstype_code VARCHAR2(50),
astrname_code VARCHAR2(50),
probldromfc_type VARCHAR2(50),
proov_code VARCHAR2(20),
occupied_from_date DATE,
occupied_to_date DATE,
ccqaprofile_code VARCHAR2(50),
ccmod_factor_pct NUMBER,
cc_nocleaning_flag NUMBER,
cad_object_handle VARCHAR2(50),
objid NUMBER,
delete_flag NUMBER
);

create table probldromgeom (
probld_code VARCHAR2(50),
probldrom_code VARCHAR2(50),
geom_type VARCHAR2(20),
cad_object_handle VARCHAR2(50),
cad_entity_type VARCHAR2(50),
cad_entity_layer VARCHAR2(255),
cad_entity_area NUMBER,
cad_entity_length NUMBER,
last_updated DATE,
fsuser_code VARCHAR2(50),
geometry BLOB
);

create table proromzone (
probld_code VARCHAR2(50) not null,
probldrom_code VARCHAR2(50) not null,
probldzone_code VARCHAR2(50) not null
);

create table probldproground (
probld_code VARCHAR2(50) not null,
proground_code VARCHAR2(50) not null
);

create table proground (
proground_code VARCHAR2(50) not null,
name VARCHAR2(255),
komm VARCHAR2(20),
gnr VARCHAR2(20),
bnr VARCHAR2(20),
snr VARCHAR2(20),
fnr VARCHAR2(20),
address VARCHAR2(255),
progroundgroup_code VARCHAR2(50),
protown_code VARCHAR2(50),
promunic_code VARCHAR2(50),
area NUMBER,
eiendomflate_m2 NUMBER,
purchase_cost NUMBER,
date_acquired DATE,
repurchase_cost NUMBER,
market_value NUMBER,
market_val_date DATE,
market_val_by VARCHAR2(255),
book_value NUMBER,
book_date DATE,
tinglyst_eier VARCHAR2(255),
imatrikkel VARCHAR2(1),
url VARCHAR2(1000),
objid NUMBER
);

create table proproground (
pro_code VARCHAR2(50) not null,
proground_code VARCHAR2(50) not null
);

create table progroundgroup (
progroundgroup_code VARCHAR2(50) not null,
group_name VARCHAR2(255),
kvmpris NUMBER
);

create table proland (
proland_code VARCHAR2(50) not null,
description VARCHAR2(255),
pro_code VARCHAR2(50),
protown_code VARCHAR2(50),
prolandgroup_code VARCHAR2(50),
address_1 VARCHAR2(255),
address_2 VARCHAR2(255),
prozip_code VARCHAR2(50),
land_area NUMBER,
mwoprocclass_code VARCHAR2(50),
web_map_link VARCHAR2(1000),
prk_fsdraw_id NUMBER,
objectid NUMBER,
delete_flag NUMBER
);

create table prolandgroup (
prolandgroup_code VARCHAR2(50) not null,
group_name VARCHAR2(255),
group_name_no VARCHAR2(255),
group_name_en VARCHAR2(255),
group_name_se VARCHAR2(255),
group_name_de VARCHAR2(255),
group_name_es VARCHAR2(255),
group_name_fr VARCHAR2(255),
objid NUMBER
);

create table prolandol (
prolandol_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table progroup (
progroup_code VARCHAR2(50) not null,
group_name VARCHAR2(255),
objid NUMBER
);

create table protown (
protown_code VARCHAR2(50) not null,
name VARCHAR2(255),
promunic_code VARCHAR2(50),
objid NUMBER
);

create table promunic (
promunic_code VARCHAR2(50) not null,
procontry_code VARCHAR2(50),
municipality VARCHAR2(255),
webmap_url VARCHAR2(1000)
);

create table procontry (
procontry_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table proregion (
proregion_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table prozip (
prozip_code VARCHAR2(50) not null,
zip_township VARCHAR2(255)
);

create table probldgrp (
probldgrp_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table probldtype (
probld_type VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table probldstatus (
probld_status VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table proflattype (
proflat_type VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table prozonetype (
prozone_type VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table probldromfctype (
probldromfc_type VARCHAR2(50) not null,
add_time_pct NUMBER
);

create table proov (
proov_code VARCHAR2(20) not null,
description VARCHAR2(255)
);

create table prool (
prool_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table proorg (
proorg_id NUMBER not null,
ecoorg_code VARCHAR2(50),
pro_code VARCHAR2(50),
proground_code VARCHAR2(50),
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
probldflat_code VARCHAR2(50),
probldrom_code VARCHAR2(50),
probldzone_code VARCHAR2(50),
area NUMBER
);

create table prorettighet (
prorettighet_id NUMBER not null,
bruksrett_type VARCHAR2(50),
ecoorg_code VARCHAR2(50),
tinglyst VARCHAR2(1),
tinglyst_dato DATE,
merknad VARCHAR2(2000)
);

create table prorightofuse (
pro_code VARCHAR2(50)
);

create table protrans (
protrans_id NUMBER not null,
kjop_salg VARCHAR2(1),
status VARCHAR2(20),
ecoorg_code VARCHAR2(50),
salgssum_brutto NUMBER,
dato_salg DATE,
dato_overtakelse DATE
);

create table protransrel (
protrans_id NUMBER,
pro_code VARCHAR2(50),
proground_code VARCHAR2(50),
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
probldflat_code VARCHAR2(50),
probldrom_code VARCHAR2(50),
probldzone_code VARCHAR2(50)
);

create table protranslog (
protrans_id NUMBER,
reg_date DATE,
reg_by VARCHAR2(50),
note VARCHAR2(2000)
);

create table protransrep (
protrans_id NUMBER
);

create table astareatype (
astareatype_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table astcls (
astcls_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table astclstype (
astcls_code VARCHAR2(50) not null,
astclstype_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table astrname (
astrname_code VARCHAR2(50) not null,
roomname VARCHAR2(255)
);

create table astrspec (
astrname_code VARCHAR2(50) not null,
astrspec_code VARCHAR2(50) not null,
roomspec VARCHAR2(255),
std_capasity NUMBER,
fsunit_type VARCHAR2(50)
);

create table astromspec (
probld_code VARCHAR2(50) not null,
probldrom_code VARCHAR2(50) not null,
astrname_code VARCHAR2(50) not null,
astrspec_code VARCHAR2(50) not null,
room_capasity NUMBER,
fsunit_type VARCHAR2(50)
);

create table fsunittype (
fsunit_type VARCHAR2(50) not null,
unit_description VARCHAR2(255)
);

create table ccparam (
ccparam_code VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table ccqaprofile (
ccqaprofile_code VARCHAR2(50) not null,
add_time_pct NUMBER
);

create table ccastprofile (
astcls_code VARCHAR2(50),
astclstype_code VARCHAR2(50),
ccqaprofile_code VARCHAR2(50)
);

create table ccastclsqa (
astcls_code VARCHAR2(50) not null,
astclstype_code VARCHAR2(50) not null,
ccqaprofile_code VARCHAR2(50) not null,
mwoprocplan_code VARCHAR2(50),
mwoweekplan_code VARCHAR2(50)
);

create table ccromsize (
ccromsize_code VARCHAR2(50) not null,
from_area NUMBER,
to_area NUMBER
);

create table ccrate (
astcls_code VARCHAR2(50),
astclstype_code VARCHAR2(50),
probldromfc_type VARCHAR2(50),
ccromsize_code VARCHAR2(50),
mwotask_code VARCHAR2(50),
mwoprocplan_code VARCHAR2(50),
mwoweekplan_code VARCHAR2(50),
std_min_pr_service NUMBER,
std_service_count NUMBER,
std_sqm_pr_hour NUMBER
);

create table ccratebld (
astcls_code VARCHAR2(50),
astclstype_code VARCHAR2(50),
probldromfc_type VARCHAR2(50),
ccromsize_code VARCHAR2(50),
mwotask_code VARCHAR2(50),
mwoprocplan_code VARCHAR2(50),
mwoweekplan_code VARCHAR2(50),
std_min_pr_service NUMBER,
std_service_count NUMBER,
std_sqm_pr_hour NUMBER
);

create table ccprobldpar (
probld_code VARCHAR2(50) not null,
ccupdateoption_id NUMBER,
romservice_updated_date DATE,
update_message VARCHAR2(2000)
);

create table ccromservice (
probld_code VARCHAR2(50) not null,
probldrom_code VARCHAR2(50) not null,
mwotask_code VARCHAR2(50) not null,
pro_code VARCHAR2(50),
probldfloor_code VARCHAR2(50),
ccqaprofile_code VARCHAR2(50),
mwoprocplan_code VARCHAR2(50),
mwoweekplan_code VARCHAR2(50),
mworkshop_code VARCHAR2(50),
area NUMBER,
avg_week_frequency NUMBER,
cleaning_time_min NUMBER,
avg_week_cls_time_hrs NUMBER,
avg_year_cls_time_hrs NUMBER,
manual_edit_flag NUMBER,
message_txt VARCHAR2(4000)
);

create table ccwindow (
probld_code VARCHAR2(50),
probldfloor_code VARCHAR2(50)
);

create table fsdraw (
fsdraw_id NUMBER not null,
drawing_name VARCHAR2(1000),
description VARCHAR2(255),
map_flag NUMBER,
floordrawing_flag NUMBER,
cad_drawing_unit NUMBER,
cadrule_id NUMBER,
cadimprule_id NUMBER
);

create table fsregistry (
fsapplication VARCHAR2(100) not null,
fssection VARCHAR2(255) not null,
fskey VARCHAR2(255) not null,
fsuser_code VARCHAR2(100) not null,
fsvalue VARCHAR2(4000)
);

create table fsuser (
fsuser_code VARCHAR2(50) not null,
first_name VARCHAR2(100),
last_name VARCHAR2(100),
ecocompany_code VARCHAR2(50)
);

create table fsdept (
fsdept_code VARCHAR2(50) not null,
description VARCHAR2(255),
ecocompany_code VARCHAR2(50)
);

create table fsempstatus (
fsemp_status VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table fsemp (
fsemp_id NUMBER not null,
fsemp_code VARCHAR2(50),
first_name VARCHAR2(100),
last_name VARCHAR2(100),
work_phone VARCHAR2(50),
mobile_phone VARCHAR2(50),
email_address VARCHAR2(255),
emp_work_pct NUMBER,
fsemp_status VARCHAR2(50),
ecocompany_code VARCHAR2(50),
ecoorg_code VARCHAR2(50)
);

create table fsemploc (
fsemp_id NUMBER,
probld_code VARCHAR2(50),
probldrom_code VARCHAR2(50),
occ_from_date DATE,
occ_to_date DATE
);

create table fsempshop (
mworkshop_code VARCHAR2(50),
empshop_week_hours NUMBER
);

create table keyinfo (
objinf_id NUMBER not null,
keynumber VARCHAR2(50),
key_desc VARCHAR2(255),
keylocker VARCHAR2(50),
keylocker_draw VARCHAR2(50),
locker_pos VARCHAR2(50),
delete_flag NUMBER
);

create table keyrom (
objinf_id NUMBER not null,
probld_code VARCHAR2(50) not null,
probldrom_code VARCHAR2(50) not null
);

create table keyecorep (
objinf_id NUMBER,
ecorep_id NUMBER,
checkout_time DATE,
expires_date DATE,
checkin_time DATE
);

create table fsnav_node (
fsnav_node_id VARCHAR2(50) not null,
fmttxt_nmbr VARCHAR2(50),
caption VARCHAR2(255),
source_table VARCHAR2(100),
select_stmt VARCHAR2(4000),
icon VARCHAR2(100)
);

create table fsnav_node_parent (
fsnav_node_parent_id VARCHAR2(50) not null,
fsnav_node_child_id VARCHAR2(50) not null,
detail NUMBER,
client_windows NUMBER,
sorting NUMBER,
supress_class_level NUMBER
);

create table fsnav_field (
fsnav_node_id VARCHAR2(50) not null,
name VARCHAR2(100) not null,
fmttxt_nmbr VARCHAR2(50),
source_table VARCHAR2(100),
fsnav_fieldtype_id NUMBER,
fsnav_picklist_type_id NUMBER,
list_select VARCHAR2(4000),
list_select_row VARCHAR2(4000),
group_title_txtnmbr VARCHAR2(50),
sorting NUMBER,
colspan NUMBER
);

create table fs_tools (
tool_code VARCHAR2(50) not null,
parent_tool_code VARCHAR2(50),
type_code VARCHAR2(50),
fsnav_node_id VARCHAR2(50),
fmttxt_nmbr VARCHAR2(50),
icon VARCHAR2(100),
command VARCHAR2(4000)
);

create table fs_nav_tools (
fsnav_node_id VARCHAR2(50) not null,
tool_code VARCHAR2(50) not null,
sorting NUMBER
);

create table repaddress (
repaddress_id NUMBER not null,
ecorep_id NUMBER,
repaddress_type VARCHAR2(50),
address_1 VARCHAR2(255),
address_2 VARCHAR2(255),
address_3 VARCHAR2(255),
address_4 VARCHAR2(255),
prozip_code VARCHAR2(50),
status_flag VARCHAR2(20)
);

create table repaddresstype (
repaddress_type VARCHAR2(50) not null,
description VARCHAR2(255)
);

create table repcontact (
repcontact_id NUMBER not null,
rep_name VARCHAR2(255)
);

create table invvat (
invvat_code VARCHAR2(20) not null,
invvat_pct NUMBER
);

create table invoiceresultyear (
lealease_id NUMBER,
leaout_id NUMBER,
message VARCHAR2(255),
prev_year_amount NUMBER,
current_year_amount NUMBER
);

create table costs_job (
objectid NUMBER,
kostnad NUMBER,
kostnad_brukt NUMBER
);

create table budget_message_detail (
id NUMBER not null,
to_department VARCHAR2(10),
cause_code VARCHAR2(10),
priority_code VARCHAR2(2),
priority_category VARCHAR2(10),
object_description VARCHAR2(500),
object_code VARCHAR2(4),
object_missing VARCHAR2(500),
external_service_description VARCHAR2(2000),
material_description VARCHAR2(2000),
estimated_cost NUMBER(15,2),
optimal_start_month NUMBER(10),
optimal_completion_month NUMBER(10),
optimal_completion_year NUMBER(10),
evaluation_responsible VARCHAR2(30),
evaluation_responsible_firm VARCHAR2(30),
casehandler VARCHAR2(30),
casehandler_firm VARCHAR2(30),
revision NUMBER(1),
expected_downtime NUMBER,
downtime_unit VARCHAR2(10),
budget_priority_code VARCHAR2(2),
budget_priority_category VARCHAR2(10),
internal_priority_code VARCHAR2(2),
internal_priority_category VARCHAR2(10),
messagecategory_code VARCHAR2(10),
activity_code VARCHAR2(10),
coordination NUMBER(1),
downtime_needed NUMBER(1),
circumstance_code VARCHAR2(10),
maturity_code VARCHAR2(10),
sha_coordinator_needed NUMBER(1),
rtf_description BLOB,
evaluation_requesttext VARCHAR2(4000),
evaluation_duedate DATE,
workorderid VARCHAR2(30),
account_hours NUMBER(10),
account_materials NUMBER(10),
project_number NUMBER(10),
risk_factor NUMBER
);

create table dbo_leie (
id NUMBER not null
);

create table dbo_tblkunde (
kundeid NUMBER not null
);

create table dbo_tblleieterminpris (
leieid NUMBER
);

-- Primary keys
alter table pro add constraint pro_pk primary key (pro_code);
alter table probld add constraint probld_pk primary key (probld_code);
alter table probldfloor add constraint probldfloor_pk primary key (probld_code, probldfloor_code);
alter table probldflat add constraint probldflat_pk primary key (probld_code, probldflat_code);
alter table probldzone add constraint probldzone_pk primary key (probld_code, probldzone_code);
alter table probldrom add constraint probldrom_pk primary key (probld_code, probldrom_code);
alter table proromzone add constraint proromzone_pk primary key (probld_code, probldrom_code, probldzone_code);
alter table probldproground add constraint probldproground_pk primary key (probld_code, proground_code);
alter table proground add constraint proground_pk primary key (proground_code);
alter table proproground add constraint proproground_pk primary key (pro_code, proground_code);
alter table progroundgroup add constraint progroundgroup_pk primary key (progroundgroup_code);
alter table proland add constraint proland_pk primary key (proland_code);
alter table prolandgroup add constraint prolandgroup_pk primary key (prolandgroup_code);
alter table prolandol add constraint prolandol_pk primary key (prolandol_code);
alter table progroup add constraint progroup_pk primary key (progroup_code);
alter table protown add constraint protown_pk primary key (protown_code);
alter table promunic add constraint promunic_pk primary key (promunic_code);
alter table procontry add constraint procontry_pk primary key (procontry_code);
alter table proregion add constraint proregion_pk primary key (proregion_code);
alter table prozip add constraint prozip_pk primary key (prozip_code);
alter table probldgrp add constraint probldgrp_pk primary key (probldgrp_code);
alter table probldtype add constraint probldtype_pk primary key (probld_type);
alter table probldstatus add constraint probldstatus_pk primary key (probld_status);
alter table proflattype add constraint proflattype_pk primary key (proflat_type);
alter table prozonetype add constraint prozonetype_pk primary key (prozone_type);
alter table probldromfctype add constraint probldromfctype_pk primary key (probldromfc_type);
alter table proov add constraint proov_pk primary key (proov_code);
alter table prool add constraint prool_pk primary key (prool_code);
alter table proorg add constraint proorg_pk primary key (proorg_id);
alter table prorettighet add constraint prorettighet_pk primary key (prorettighet_id);
alter table protrans add constraint protrans_pk primary key (protrans_id);
alter table astareatype add constraint astareatype_pk primary key (astareatype_code);
alter table astcls add constraint astcls_pk primary key (astcls_code);
alter table astclstype add constraint astclstype_pk primary key (astcls_code, astclstype_code);
alter table astrname add constraint astrname_pk primary key (astrname_code);
alter table astrspec add constraint astrspec_pk primary key (astrname_code, astrspec_code);
alter table astromspec add constraint astromspec_pk primary key (probld_code, probldrom_code, astrname_code, astrspec_code);
alter table fsunittype add constraint fsunittype_pk primary key (fsunit_type);
alter table ccparam add constraint ccparam_pk primary key (ccparam_code);
alter table ccqaprofile add constraint ccqaprofile_pk primary key (ccqaprofile_code);
alter table ccastclsqa add constraint ccastclsqa_pk primary key (astcls_code, astclstype_code, ccqaprofile_code);
alter table ccromsize add constraint ccromsize_pk primary key (ccromsize_code);
alter table ccprobldpar add constraint ccprobldpar_pk primary key (probld_code);
alter table ccromservice add constraint ccromservice_pk primary key (probld_code, probldrom_code, mwotask_code);
alter table fsdraw add constraint fsdraw_pk primary key (fsdraw_id);
alter table fsregistry add constraint fsregistry_pk primary key (fsapplication, fssection, fskey, fsuser_code);
alter table fsuser add constraint fsuser_pk primary key (fsuser_code);
alter table fsdept add constraint fsdept_pk primary key (fsdept_code);
alter table fsempstatus add constraint fsempstatus_pk primary key (fsemp_status);
alter table fsemp add constraint fsemp_pk primary key (fsemp_id);
alter table keyinfo add constraint keyinfo_pk primary key (objinf_id);
alter table keyrom add constraint keyrom_pk primary key (objinf_id, probld_code, probldrom_code);
alter table fsnav_node add constraint fsnav_node_pk primary key (fsnav_node_id);
alter table fsnav_node_parent add constraint fsnav_node_parent_pk primary key (fsnav_node_parent_id, fsnav_node_child_id);
alter table fsnav_field add constraint fsnav_field_pk primary key (fsnav_node_id, name);
alter table fs_tools add constraint fs_tools_pk primary key (tool_code);
alter table fs_nav_tools add constraint fs_nav_tools_pk primary key (fsnav_node_id, tool_code);
alter table repaddress add constraint repaddress_pk primary key (repaddress_id);
alter table repaddresstype add constraint repaddresstype_pk primary key (repaddress_type);
alter table repcontact add constraint repcontact_pk primary key (repcontact_id);
alter table invvat add constraint invvat_pk primary key (invvat_code);
alter table budget_message_detail add constraint budget_message_detail_pk primary key (id);
alter table dbo_leie add constraint dbo_leie_pk primary key (id);
alter table dbo_tblkunde add constraint dbo_tblkunde_pk primary key (kundeid);

-- Lease, invoicing, price regulation, economy, vendor contract and workshop tables of the program.
-- Appended to isye_tabeller. CREATE TABLE statements first, the primary keys at the end.

-- ==========================================================================================
-- Economy: customers and representatives (ecorep), their types, companies, organisation units
-- and the account, cost, service and article codes of invoicing.
-- ==========================================================================================

-- Customers, payers and contact persons of leases (ecorep), id from ecorep__ecorep_id
create table ecorep
(
ecorep_id       NUMBER(10) NOT NULL,
rep_ident       VARCHAR2(30),
name            VARCHAR2(255),
first_name      VARCHAR2(100),
last_name       VARCHAR2(100),
ecorep_type     VARCHAR2(30),
ecocompany_code VARCHAR2(20),
org_ident       VARCHAR2(30),
pers_ident      VARCHAR2(30),
address_1       VARCHAR2(255),
prozip_code     VARCHAR2(20),
email           VARCHAR2(255),
phone           VARCHAR2(30),
mobile          VARCHAR2(30),
contact         VARCHAR2(255),
internal_repid  VARCHAR2(30),
invmethod_code  VARCHAR2(20),
status_flag     VARCHAR2(1)
);

-- Customer and representative types, leie J for paying customers, kontakt J for contact persons
create table ecoreptype
(
ecorep_type VARCHAR2(30) NOT NULL,
description VARCHAR2(255),
leie        VARCHAR2(1),
kontakt     VARCHAR2(1)
);

-- Companies (landlords) a lease or contract belongs to
create table ecocompany
(
ecocompany_code VARCHAR2(20) NOT NULL,
company_name    VARCHAR2(255),
org_ident       VARCHAR2(30),
address_1       VARCHAR2(255),
prozip_code     VARCHAR2(20),
email           VARCHAR2(255)
);

-- Organisation units (cost centres)
create table ecoorg
(
ecoorg_code        VARCHAR2(20) NOT NULL,
ecoorg_id          NUMBER(10),
name               VARCHAR2(255),
parent_ecoorg_code VARCHAR2(20),
coordinator        VARCHAR2(100)
);

-- Accounts
create table ecoact
(
ecoact_code VARCHAR2(20) NOT NULL,
description VARCHAR2(255)
);

-- Cost codes
create table ecocost
(
ecocost_code VARCHAR2(20) NOT NULL,
description  VARCHAR2(255)
);

-- Service codes
create table ecoserv
(
ecoserv_code VARCHAR2(20) NOT NULL,
description  VARCHAR2(255)
);

-- Invoice articles, the code the lease cost rows carry as article
create table ecoarticle
(
article     VARCHAR2(20) NOT NULL,
description VARCHAR2(255)
);

-- ==========================================================================================
-- Lease code lists: cost categories, payment terms, invoice types, statuses, contract types,
-- moving causes, standard paragraphs, price indexes and the free-rental search parameters.
-- ==========================================================================================

-- Cost categories of rent objects, extra costs and deductions, with their default prices and accounts
create table leaaddtype
(
leaadd_id        NUMBER(10) NOT NULL,
description      VARCHAR2(255),
article          VARCHAR2(20),
cost_unit        NUMBER(15,2),
unit_description VARCHAR2(50),
cost_month       NUMBER(15,2),
cost_year        NUMBER(15,2),
ecoact_code      VARCHAR2(20),
ecocost_code     VARCHAR2(20),
ecoorg_code      VARCHAR2(20),
ecoserv_code     VARCHAR2(20),
invvat_code      VARCHAR2(20),
kostnadssted     VARCHAR2(30),
add_filter       VARCHAR2(20)
);

-- Payment terms (M1, M2, M3, M4, M6, M12, S12, W1)
create table leafreqtype
(
leafreq_type VARCHAR2(10) NOT NULL,
description  VARCHAR2(255)
);

-- Invoice types, the root nodes of the lease tree
create table leainvtype
(
leainv_type VARCHAR2(20) NOT NULL,
description VARCHAR2(255)
);

-- Lease statuses, invoice_flag marks the statuses that are invoiced
create table leastatus
(
lea_status          VARCHAR2(20) NOT NULL,
description         VARCHAR2(255),
invoice_flag        NUMBER(2),
prospect_flag       NUMBER(2),
active_request_flag NUMBER(2),
delete_flag         VARCHAR2(1)
);

-- Contract types with their default cost category
create table leatype
(
lea_type    VARCHAR2(20) NOT NULL,
description VARCHAR2(255),
leaadd_id   NUMBER(10),
vacant_flag NUMBER(2),
delete_flag VARCHAR2(1)
);

-- Moving causes
create table leamove
(
leamove_code VARCHAR2(20) NOT NULL,
description  VARCHAR2(255)
);

-- Standard paragraphs per contract type, the text is a BLOB keyed by leaparagraph_id
create table leaparagraph
(
leaparagraph_id NUMBER(10) NOT NULL,
lea_type        VARCHAR2(20),
paragraph_ident VARCHAR2(50),
description     VARCHAR2(255),
note            VARCHAR2(2000),
paragraph_text  BLOB,
sorting         NUMBER,
page_break      VARCHAR2(1),
copy_flag       NUMBER(2),
edit_flag       NUMBER(2)
);

-- Price index values per index type, year and month
create table leacpi
(
leacpi_type VARCHAR2(20) NOT NULL,
cpi_year    NUMBER(4) NOT NULL,
cpi_month   NUMBER(2) NOT NULL,
cpi_value   NUMBER(12,4)
);

-- Search parameters of the free-rental search, one row per user
create table leaparuser
(
fsuser_code      VARCHAR2(30) NOT NULL,
seach_from_date  DATE,
seach_to_date    DATE,
leaadd_id        NUMBER(10),
pro_code         VARCHAR2(30),
probld_code      VARCHAR2(30),
probldfloor_code VARCHAR2(30)
);

-- ==========================================================================================
-- Leases. Each contract table has a log twin (_log) with the same columns, written by
-- HelpClasses.LogChanges with the old values of changed and deleted rows, so the twins have no key.
-- ==========================================================================================

-- Lease contracts, id from lealease__lealease_id
create table lealease
(
lealease_id             NUMBER(10) NOT NULL,
parent_lealease_id      NUMBER(10),
lease_ident             VARCHAR2(50),
description             VARCHAR2(255),
fsmodule                VARCHAR2(20),
ecocompany_code         VARCHAR2(20),
lea_type                VARCHAR2(20),
lea_status              VARCHAR2(20),
leainv_type             VARCHAR2(20),
leafreq_type            VARCHAR2(10),
leamove_code            VARCHAR2(20),
contr_fsuser_code       VARCHAR2(30),
your_ref                VARCHAR2(100),
your_orderer            VARCHAR2(100),
credit_ecoact_code      VARCHAR2(20),
credit_invvat_code      VARCHAR2(20),
rent_start_date         DATE,
rent_end_date           DATE,
expiration_date         DATE,
ext_exp_date            DATE,
warning_months          NUMBER(3),
seasoncontract          NUMBER(2),
day_due                 NUMBER(2),
month_due               NUMBER(2),
pay_dates               VARCHAR2(100),
prev_year_amount        NUMBER(15,2),
current_year_amount     NUMBER(15,2),
current_year_amount_org NUMBER(15,2),
estimated_date          DATE,
sch_auto                NUMBER(2),
sch_method              VARCHAR2(1),
sch_pct                 NUMBER(10,4),
sch_cost_pct            NUMBER(10,4),
leacpi_type             VARCHAR2(20),
sch_cpi_repeat          NUMBER(3),
sch_base_month          NUMBER(2),
sch_cpi_month           NUMBER(2),
sch_date_from           DATE,
sch_master              NUMBER(2),
signed_doc_id           VARCHAR2(100),
rep_ident               VARCHAR2(30),
rep_name                VARCHAR2(255),
grd_munic_code          VARCHAR2(20),
proaddress              VARCHAR2(255),
pronote                 VARCHAR2(2000),
date_created            DATE,
user_created            VARCHAR2(30),
date_modified           DATE,
user_modified           VARCHAR2(30)
);

-- Log twin of lealease
create table lealease_log
(
lealease_id             NUMBER(10),
parent_lealease_id      NUMBER(10),
lease_ident             VARCHAR2(50),
description             VARCHAR2(255),
fsmodule                VARCHAR2(20),
ecocompany_code         VARCHAR2(20),
lea_type                VARCHAR2(20),
lea_status              VARCHAR2(20),
leainv_type             VARCHAR2(20),
leafreq_type            VARCHAR2(10),
leamove_code            VARCHAR2(20),
contr_fsuser_code       VARCHAR2(30),
your_ref                VARCHAR2(100),
your_orderer            VARCHAR2(100),
credit_ecoact_code      VARCHAR2(20),
credit_invvat_code      VARCHAR2(20),
rent_start_date         DATE,
rent_end_date           DATE,
expiration_date         DATE,
ext_exp_date            DATE,
warning_months          NUMBER(3),
seasoncontract          NUMBER(2),
day_due                 NUMBER(2),
month_due               NUMBER(2),
pay_dates               VARCHAR2(100),
prev_year_amount        NUMBER(15,2),
current_year_amount     NUMBER(15,2),
current_year_amount_org NUMBER(15,2),
estimated_date          DATE,
sch_auto                NUMBER(2),
sch_method              VARCHAR2(1),
sch_pct                 NUMBER(10,4),
sch_cost_pct            NUMBER(10,4),
leacpi_type             VARCHAR2(20),
sch_cpi_repeat          NUMBER(3),
sch_base_month          NUMBER(2),
sch_cpi_month           NUMBER(2),
sch_date_from           DATE,
sch_master              NUMBER(2),
signed_doc_id           VARCHAR2(100),
rep_ident               VARCHAR2(30),
rep_name                VARCHAR2(255),
grd_munic_code          VARCHAR2(20),
proaddress              VARCHAR2(255),
pronote                 VARCHAR2(2000),
date_created            DATE,
user_created            VARCHAR2(30),
date_modified           DATE,
user_modified           VARCHAR2(30)
);

-- Customers of a lease, pay_flag marks payers and contract_flag the contract party, id from leaserep__leaserep_id
create table leaserep
(
leaserep_id   NUMBER(10) NOT NULL,
lealease_id   NUMBER(10),
ecorep_id     NUMBER(10),
ecorep_type   VARCHAR2(30),
repaddress_id NUMBER(10),
repcontact_id NUMBER(10),
lserep_pct    NUMBER(10,4),
pay_flag      NUMBER(2),
contract_flag NUMBER(2),
date_created  DATE,
user_created  VARCHAR2(30),
date_modified DATE,
user_modified VARCHAR2(30)
);

-- Log twin of leaserep
create table leaserep_log
(
leaserep_id   NUMBER(10),
lealease_id   NUMBER(10),
ecorep_id     NUMBER(10),
ecorep_type   VARCHAR2(30),
repaddress_id NUMBER(10),
repcontact_id NUMBER(10),
lserep_pct    NUMBER(10,4),
pay_flag      NUMBER(2),
contract_flag NUMBER(2),
date_created  DATE,
user_created  VARCHAR2(30),
date_modified DATE,
user_modified VARCHAR2(30)
);

-- Rent objects of a lease (property, building, floor, flat, zone, room, ground or land), id from leasepro__leasepro_id
create table leasepro
(
leasepro_id        NUMBER(10) NOT NULL,
lealease_id        NUMBER(10),
pro_code           VARCHAR2(30),
probld_code        VARCHAR2(30),
proland_code       VARCHAR2(30),
proground_code     VARCHAR2(30),
probldfloor_code   VARCHAR2(30),
probldflat_code    VARCHAR2(30),
probldzone_code    VARCHAR2(30),
probldrom_code     VARCHAR2(30),
objinf_id          NUMBER(10),
leaadd_id          NUMBER(10),
address            VARCHAR2(255),
area               NUMBER(15,2),
common_pct         NUMBER(10,4),
share_pct          NUMBER(10,4),
cost_sq            NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
sch_method         VARCHAR2(1),
sch_pct            NUMBER(10,4),
sch_cost_pct       NUMBER(10,4),
leacpi_type        VARCHAR2(20),
pay_flag           NUMBER(2),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
old_id             NUMBER(10),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Log twin of leasepro
create table leasepro_log
(
leasepro_id        NUMBER(10),
lealease_id        NUMBER(10),
pro_code           VARCHAR2(30),
probld_code        VARCHAR2(30),
proland_code       VARCHAR2(30),
proground_code     VARCHAR2(30),
probldfloor_code   VARCHAR2(30),
probldflat_code    VARCHAR2(30),
probldzone_code    VARCHAR2(30),
probldrom_code     VARCHAR2(30),
objinf_id          NUMBER(10),
leaadd_id          NUMBER(10),
address            VARCHAR2(255),
area               NUMBER(15,2),
common_pct         NUMBER(10,4),
share_pct          NUMBER(10,4),
cost_sq            NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
sch_method         VARCHAR2(1),
sch_pct            NUMBER(10,4),
sch_cost_pct       NUMBER(10,4),
leacpi_type        VARCHAR2(20),
pay_flag           NUMBER(2),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
old_id             NUMBER(10),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Extra costs of a lease, id from leaseadd__leaseadd_id
create table leaseadd
(
leaseadd_id        NUMBER(10) NOT NULL,
lealease_id        NUMBER(10),
leaadd_id          NUMBER(10),
description        VARCHAR2(255),
num_units          NUMBER(15,4),
unit_description   VARCHAR2(50),
cost_unit          NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
sch_method         VARCHAR2(1),
sch_pct            NUMBER(10,4),
sch_cost_pct       NUMBER(10,4),
leacpi_type        VARCHAR2(20),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
credit_invvat_code VARCHAR2(20),
ecoorg_code        VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
old_id             NUMBER(10),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Log twin of leaseadd
create table leaseadd_log
(
leaseadd_id        NUMBER(10),
lealease_id        NUMBER(10),
leaadd_id          NUMBER(10),
description        VARCHAR2(255),
num_units          NUMBER(15,4),
unit_description   VARCHAR2(50),
cost_unit          NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
sch_method         VARCHAR2(1),
sch_pct            NUMBER(10,4),
sch_cost_pct       NUMBER(10,4),
leacpi_type        VARCHAR2(20),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
credit_invvat_code VARCHAR2(20),
ecoorg_code        VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
old_id             NUMBER(10),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Deductions of a lease, id from leasesub__leasesub_id
create table leasesub
(
leasesub_id        NUMBER(10) NOT NULL,
lealease_id        NUMBER(10),
leaadd_id          NUMBER(10),
description        VARCHAR2(255),
num_units          NUMBER(15,4),
unit_description   VARCHAR2(50),
cost_unit          NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
credit_invvat_code VARCHAR2(20),
ecoorg_code        VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Log twin of leasesub
create table leasesub_log
(
leasesub_id        NUMBER(10),
lealease_id        NUMBER(10),
leaadd_id          NUMBER(10),
description        VARCHAR2(255),
num_units          NUMBER(15,4),
unit_description   VARCHAR2(50),
cost_unit          NUMBER(15,2),
cost_month         NUMBER(15,2),
cost_year          NUMBER(15,2),
date_from          DATE,
date_to            DATE,
article            VARCHAR2(20),
incl_article       VARCHAR2(20),
credit_ecoact_code VARCHAR2(20),
credit_invvat_code VARCHAR2(20),
ecoorg_code        VARCHAR2(20),
ecocost_code       VARCHAR2(20),
prosj_ref          VARCHAR2(30),
season_start_day   NUMBER(2),
season_start_month NUMBER(2),
season_end_day     NUMBER(2),
season_end_month   NUMBER(2),
date_created       DATE,
user_created       VARCHAR2(30),
date_modified      DATE,
user_modified      VARCHAR2(30)
);

-- Organisation units of a lease, id from leaseorg__leaseorg_id
create table leaseorg
(
leaseorg_id   NUMBER(10) NOT NULL,
lealease_id   NUMBER(10),
ecoorg_id     NUMBER(10),
name          VARCHAR2(255),
date_created  DATE,
user_created  VARCHAR2(30),
date_modified DATE,
user_modified VARCHAR2(30)
);

-- Log twin of leaseorg
create table leaseorg_log
(
leaseorg_id   NUMBER(10),
lealease_id   NUMBER(10),
ecoorg_id     NUMBER(10),
name          VARCHAR2(255),
date_created  DATE,
user_created  VARCHAR2(30),
date_modified DATE,
user_modified VARCHAR2(30)
);

-- Paragraphs of a lease, copied from leaparagraph, the text is a BLOB keyed by leaparagraph_id and lealease_id
create table leasepara
(
lealease_id     NUMBER(10) NOT NULL,
leaparagraph_id NUMBER(10) NOT NULL,
description     VARCHAR2(255),
note            VARCHAR2(2000),
paragraph_text  BLOB,
sorting         NUMBER,
page_break      VARCHAR2(1),
date_created    DATE,
user_created    VARCHAR2(30),
date_modified   DATE,
user_modified   VARCHAR2(30)
);

-- Log twin of leasepara (the BLOB is not logged)
create table leasepara_log
(
lealease_id     NUMBER(10),
leaparagraph_id NUMBER(10),
description     VARCHAR2(255),
note            VARCHAR2(2000),
sorting         NUMBER,
page_break      VARCHAR2(1),
date_created    DATE,
user_created    VARCHAR2(30),
date_modified   DATE,
user_modified   VARCHAR2(30)
);

-- ==========================================================================================
-- Invoicing: bases (leaout, leaoutdet) are moved into the log (lealog, lealogdet) when invoiced,
-- column by column where the names match, so head and detail pairs share their columns.
-- Ids come from leaout__leaout_id and leaoutdet__leaoutdet_id for both pairs.
-- ==========================================================================================

-- Invoice bases not yet invoiced, one per lease, year and period
create table leaout
(
leaout_id        NUMBER(10) NOT NULL,
lealease_id      NUMBER(10),
inv_type         VARCHAR2(1),
fsmodule         VARCHAR2(20),
ecocompany_code  VARCHAR2(20),
description      VARCHAR2(255),
lease_ident      VARCHAR2(50),
ecorep_id        NUMBER(10),
repaddress_id    NUMBER(10),
our_ref          VARCHAR2(100),
your_ref         VARCHAR2(100),
your_orderer     VARCHAR2(100),
leafreq_type     VARCHAR2(10),
year             NUMBER(4),
period           NUMBER(2),
period_text      VARCHAR2(50),
gen_month        NUMBER(2),
partly_invoiced  NUMBER(2),
date_due         DATE,
inv_period_from  DATE,
inv_period_to    DATE,
total_amount     NUMBER(15,2),
credit_flag      NUMBER(2),
credit_leaout_id NUMBER(10),
check_flag       NUMBER(2),
check_id         VARCHAR2(30),
check_date       DATE,
note             VARCHAR2(2000),
errormessage     VARCHAR2(2000)
);

-- Invoice base lines, leasedet_type and leasedet_id name the leasepro, leaseadd or leasesub row
create table leaoutdet
(
leaoutdet_id          NUMBER(10) NOT NULL,
leaout_id             NUMBER(10),
leasedet_type         VARCHAR2(20),
leasedet_id           NUMBER(10),
description           VARCHAR2(500),
detaildescription     VARCHAR2(1000),
add_description       VARCHAR2(255),
leaconcept_code       VARCHAR2(20),
pro_code              VARCHAR2(30),
probld_code           VARCHAR2(30),
proland_code          VARCHAR2(30),
proground_code        VARCHAR2(30),
probldfloor_code      VARCHAR2(30),
probldflat_code       VARCHAR2(30),
probldzone_code       VARCHAR2(30),
probldrom_code        VARCHAR2(30),
objinf_id             NUMBER(10),
leaadd_id             NUMBER(10),
date_from             DATE,
date_to               DATE,
date_due              DATE,
area                  NUMBER(15,4),
cost_sq               NUMBER(15,2),
cost_unit             NUMBER(15,2),
cost_month            NUMBER(15,2),
cost_year             NUMBER(15,2),
det_amount            NUMBER(15,2),
det_amount_correction NUMBER(15,2),
det_corr_description  VARCHAR2(255),
note                  VARCHAR2(2000),
ecocost_code          VARCHAR2(20),
prosj_ref             VARCHAR2(30),
kostnadssted          VARCHAR2(30),
credit_ecoorg_code    VARCHAR2(20),
credit_ecoact_code    VARCHAR2(20),
credit_invvat_code    VARCHAR2(20),
credit_invvat_pct     NUMBER(10,4),
credit_ecoserv_code   VARCHAR2(20),
debet_ecoorg_code     VARCHAR2(20),
debet_ecoact_code     VARCHAR2(20),
debet_invvat_code     VARCHAR2(20),
debet_invvat_pct      NUMBER(10,4),
debet_ecoserv_code    VARCHAR2(20),
article               VARCHAR2(20),
incl_article          VARCHAR2(20),
changedmessage        VARCHAR2(1000)
);

-- Invoiced bases, with the batch they were sent in
create table lealog
(
leaout_id        NUMBER(10) NOT NULL,
batch_id         NUMBER(10),
batch_ident      VARCHAR2(32),
date_run         DATE,
lealease_id      NUMBER(10),
inv_type         VARCHAR2(1),
fsmodule         VARCHAR2(20),
ecocompany_code  VARCHAR2(20),
description      VARCHAR2(255),
lease_ident      VARCHAR2(50),
ecorep_id        NUMBER(10),
repaddress_id    NUMBER(10),
our_ref          VARCHAR2(100),
your_ref         VARCHAR2(100),
your_orderer     VARCHAR2(100),
leafreq_type     VARCHAR2(10),
year             NUMBER(4),
period           NUMBER(2),
period_text      VARCHAR2(50),
gen_month        NUMBER(2),
partly_invoiced  NUMBER(2),
date_due         DATE,
inv_period_from  DATE,
inv_period_to    DATE,
total_amount     NUMBER(15,2),
credit_flag      NUMBER(2),
credit_leaout_id NUMBER(10),
check_flag       NUMBER(2),
check_id         VARCHAR2(30),
check_date       DATE,
note             VARCHAR2(2000),
errormessage     VARCHAR2(2000)
);

-- Invoiced base lines
create table lealogdet
(
leaoutdet_id          NUMBER(10) NOT NULL,
leaout_id             NUMBER(10),
leasedet_type         VARCHAR2(20),
leasedet_id           NUMBER(10),
description           VARCHAR2(500),
detaildescription     VARCHAR2(1000),
add_description       VARCHAR2(255),
leaconcept_code       VARCHAR2(20),
pro_code              VARCHAR2(30),
probld_code           VARCHAR2(30),
proland_code          VARCHAR2(30),
proground_code        VARCHAR2(30),
probldfloor_code      VARCHAR2(30),
probldflat_code       VARCHAR2(30),
probldzone_code       VARCHAR2(30),
probldrom_code        VARCHAR2(30),
objinf_id             NUMBER(10),
leaadd_id             NUMBER(10),
date_from             DATE,
date_to               DATE,
date_due              DATE,
area                  NUMBER(15,4),
cost_sq               NUMBER(15,2),
cost_unit             NUMBER(15,2),
cost_month            NUMBER(15,2),
cost_year             NUMBER(15,2),
det_amount            NUMBER(15,2),
det_amount_correction NUMBER(15,2),
det_corr_description  VARCHAR2(255),
note                  VARCHAR2(2000),
ecocost_code          VARCHAR2(20),
prosj_ref             VARCHAR2(30),
kostnadssted          VARCHAR2(30),
credit_ecoorg_code    VARCHAR2(20),
credit_ecoact_code    VARCHAR2(20),
credit_invvat_code    VARCHAR2(20),
credit_invvat_pct     NUMBER(10,4),
credit_ecoserv_code   VARCHAR2(20),
debet_ecoorg_code     VARCHAR2(20),
debet_ecoact_code     VARCHAR2(20),
debet_invvat_code     VARCHAR2(20),
debet_invvat_pct      NUMBER(10,4),
debet_ecoserv_code    VARCHAR2(20),
article               VARCHAR2(20),
incl_article          VARCHAR2(20),
changedmessage        VARCHAR2(1000)
);

-- Lines of the invoice export files per batch, id from leaexport__leaexport_id
create table leaexport
(
leaexport_id NUMBER(10) NOT NULL,
batch_id     NUMBER(10),
batch_source VARCHAR2(30),
data         VARCHAR2(4000),
filtype      VARCHAR2(10),
linjetype    VARCHAR2(5)
);

-- ==========================================================================================
-- Price regulation log of rent objects (leacpipro) and extra costs (leacpiadd), one row per regulated
-- cost row and run, with the old and new prices, the old period and the index period used.
-- ==========================================================================================

-- Regulations of rent objects
create table leacpipro
(
lealease_id      NUMBER(10),
leasepro_id      NUMBER(10),
pro_code         VARCHAR2(30),
probld_code      VARCHAR2(30),
proland_code     VARCHAR2(30),
proground_code   VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldflat_code  VARCHAR2(30),
probldzone_code  VARCHAR2(30),
probldrom_code   VARCHAR2(30),
old_cost_sq      NUMBER(15,2),
new_cost_sq      NUMBER(15,2),
old_cost_month   NUMBER(15,2),
new_cost_month   NUMBER(15,2),
old_cost_year    NUMBER(15,2),
new_cost_year    NUMBER(15,2),
old_from_year    NUMBER(4),
old_from_month   NUMBER(2),
old_from_date    DATE,
old_to_year      NUMBER(4),
old_to_month     NUMBER(2),
old_to_date      DATE,
date_run         DATE,
user_run         VARCHAR2(30),
sch_method       VARCHAR2(1),
sch_pct          NUMBER(10,4),
leacpi_type      VARCHAR2(20),
cpi_year_from    NUMBER(4),
cpi_month_from   NUMBER(2),
cpi_year_to      NUMBER(4),
cpi_month_to     NUMBER(2),
cpi_pct_used     NUMBER
);

-- Regulations of extra costs
create table leacpiadd
(
lealease_id     NUMBER(10),
leaseadd_id     NUMBER(10),
leaadd_id       NUMBER(10),
add_description VARCHAR2(255),
old_cost_unit   NUMBER(15,2),
new_cost_unit   NUMBER(15,2),
old_cost_month  NUMBER(15,2),
new_cost_month  NUMBER(15,2),
old_cost_year   NUMBER(15,2),
new_cost_year   NUMBER(15,2),
old_from_year   NUMBER(4),
old_from_month  NUMBER(2),
old_from_date   DATE,
old_to_year     NUMBER(4),
old_to_month    NUMBER(2),
old_to_date     DATE,
date_run        DATE,
user_run        VARCHAR2(30),
sch_method      VARCHAR2(1),
sch_pct         NUMBER(10,4),
leacpi_type     VARCHAR2(20),
cpi_year_from   NUMBER(4),
cpi_month_from  NUMBER(2),
cpi_year_to     NUMBER(4),
cpi_month_to    NUMBER(2),
cpi_pct_used    NUMBER
);

-- ==========================================================================================
-- Vendor (maintenance) contracts, keyed by code, revision and module, their buildings and budget years
-- ==========================================================================================

-- Vendor contracts
create table mvndcon
(
mvndcon_code     VARCHAR2(50) NOT NULL,
revision         NUMBER NOT NULL,
fsmodule         VARCHAR2(20) NOT NULL,
mvndcon_type     VARCHAR2(20),
mvndcon_status   VARCHAR2(20),
description      VARCHAR2(255),
notes            VARCHAR2(4000),
start_date       DATE,
end_date         DATE,
ecocompany_code  VARCHAR2(20),
mvendor_code     VARCHAR2(30),
mworkshop_code   VARCHAR2(30),
vend_fsuser_code VARCHAR2(30),
tothours         NUMBER,
unit_cost        NUMBER(15,2),
mvndinvplan_code VARCHAR2(20),
mwoassign_type   VARCHAR2(20),
archive_flag     NUMBER(2)
);

-- Properties, buildings and rooms a vendor contract covers
create table mvndcontsbld
(
mvndcontsbld_id  NUMBER(10) NOT NULL,
mvndcon_code     VARCHAR2(50),
revision         NUMBER,
fsmodule         VARCHAR2(20),
pro_code         VARCHAR2(30),
probld_code      VARCHAR2(30),
proland_code     VARCHAR2(30),
proground_code   VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldflat_code  VARCHAR2(30),
probldzone_code  VARCHAR2(30),
probldrom_code   VARCHAR2(30)
);

-- Budget years of a vendor contract
create table mvndcondet
(
mvndcon_code VARCHAR2(50) NOT NULL,
revision     NUMBER NOT NULL,
fsmodule     VARCHAR2(20) NOT NULL,
budget_year  NUMBER(4) NOT NULL
);

-- Vendor contract types
create table mvndcontype
(
mvndcon_type VARCHAR2(20) NOT NULL,
description  VARCHAR2(255)
);

-- Vendor contract statuses
create table mvndconstatus
(
mvndcon_status VARCHAR2(20) NOT NULL,
description    VARCHAR2(255)
);

-- Invoicing plans of vendor contracts
create table mvndinvplan
(
mvndinvplan_code VARCHAR2(20) NOT NULL,
description      VARCHAR2(255)
);

-- Assignment types of vendor contracts
create table mwoassigntype
(
mwoassign_type VARCHAR2(20) NOT NULL,
description    VARCHAR2(255)
);

-- ==========================================================================================
-- Workshop: teams, tasks, procedure classes and cleaning plans, work orders and work requests
-- ==========================================================================================

-- Workshops and cleaning teams
create table mworkshop
(
mworkshop_code VARCHAR2(30) NOT NULL,
description    VARCHAR2(255)
);

-- Workshop types
create table mworkshoptype
(
mworkshop_type VARCHAR2(20) NOT NULL,
description    VARCHAR2(255)
);

-- Tasks (cleaning tasks among them)
create table mwotask
(
mwotask_code VARCHAR2(30) NOT NULL,
description  VARCHAR2(255)
);

-- Procedure classes (quality levels of outdoor tasks), description per user language
create table mwoprocclass
(
mwoprocclass_code VARCHAR2(60) NOT NULL,
description_no    VARCHAR2(255),
description_en    VARCHAR2(255),
description_se    VARCHAR2(255),
description_de    VARCHAR2(255),
description_es    VARCHAR2(255),
description_fr    VARCHAR2(255)
);

-- Procedure plans (cleaning frequencies), weeklytask J for weekly tasks
create table mwoprocplan
(
mwoprocplan_code VARCHAR2(60) NOT NULL,
year_freq        NUMBER,
weeklytask       VARCHAR2(1)
);

-- Planned weeks of a procedure plan (mwoweek_id is year and week as a number)
create table mwoplanper
(
mwoprocplan_code VARCHAR2(60),
mwoweek_id       NUMBER
);

-- Week plans, the number of times per weekday
create table mwoweekplan
(
mwoweekplan_code VARCHAR2(60) NOT NULL,
t_monday         NUMBER,
t_tuesday        NUMBER,
t_wednesday      NUMBER,
t_thursday       NUMBER,
t_friday         NUMBER,
t_saturday       NUMBER,
t_sunday         NUMBER
);

-- Building systems
create table mwobldsys
(
mwobldsys_code VARCHAR2(30) NOT NULL,
description    VARCHAR2(255)
);

-- Workshop orders on rooms
create table mworder
(
mworder_id          NUMBER(10) NOT NULL,
description         VARCHAR2(255),
mworder_status      VARCHAR2(20),
order_start_date    DATE,
order_complete_date DATE,
mworkshop_code      VARCHAR2(30),
mwoprio_code        VARCHAR2(20),
ecocompany_code     VARCHAR2(20),
mvendor_code        VARCHAR2(30),
probld_code         VARCHAR2(30),
probldrom_code      VARCHAR2(30),
proland_code        VARCHAR2(30)
);

-- Work requests on rooms
create table mwreq
(
mwreq_id             NUMBER(10) NOT NULL,
mwreq_status         VARCHAR2(20),
mwreq_type           VARCHAR2(20),
description          VARCHAR2(255),
notes                VARCHAR2(4000),
request_created_date DATE,
request_by           VARCHAR2(100),
request_phone        VARCHAR2(30),
fsuser_code_creat    VARCHAR2(30),
fsuser_code_resp     VARCHAR2(30),
probld_code          VARCHAR2(30),
probldfloor_code     VARCHAR2(30),
probldrom_code       VARCHAR2(30),
proland_code         VARCHAR2(30)
);

-- ==========================================================================================
-- Primary keys
-- ==========================================================================================

alter table ecorep add constraint ecorep_pk primary key (ecorep_id);
alter table ecoreptype add constraint ecoreptype_pk primary key (ecorep_type);
alter table ecocompany add constraint ecocompany_pk primary key (ecocompany_code);
alter table ecoorg add constraint ecoorg_pk primary key (ecoorg_code);
alter table ecoact add constraint ecoact_pk primary key (ecoact_code);
alter table ecocost add constraint ecocost_pk primary key (ecocost_code);
alter table ecoserv add constraint ecoserv_pk primary key (ecoserv_code);
alter table ecoarticle add constraint ecoarticle_pk primary key (article);
alter table leaaddtype add constraint leaaddtype_pk primary key (leaadd_id);
alter table leafreqtype add constraint leafreqtype_pk primary key (leafreq_type);
alter table leainvtype add constraint leainvtype_pk primary key (leainv_type);
alter table leastatus add constraint leastatus_pk primary key (lea_status);
alter table leatype add constraint leatype_pk primary key (lea_type);
alter table leamove add constraint leamove_pk primary key (leamove_code);
alter table leaparagraph add constraint leaparagraph_pk primary key (leaparagraph_id);
alter table leacpi add constraint leacpi_pk primary key (leacpi_type, cpi_year, cpi_month);
alter table leaparuser add constraint leaparuser_pk primary key (fsuser_code);
alter table lealease add constraint lealease_pk primary key (lealease_id);
alter table leaserep add constraint leaserep_pk primary key (leaserep_id);
alter table leasepro add constraint leasepro_pk primary key (leasepro_id);
alter table leaseadd add constraint leaseadd_pk primary key (leaseadd_id);
alter table leasesub add constraint leasesub_pk primary key (leasesub_id);
alter table leaseorg add constraint leaseorg_pk primary key (leaseorg_id);
alter table leasepara add constraint leasepara_pk primary key (leaparagraph_id, lealease_id);
alter table leaout add constraint leaout_pk primary key (leaout_id);
alter table leaoutdet add constraint leaoutdet_pk primary key (leaoutdet_id);
alter table lealog add constraint lealog_pk primary key (leaout_id);
alter table lealogdet add constraint lealogdet_pk primary key (leaoutdet_id);
alter table leaexport add constraint leaexport_pk primary key (leaexport_id);
alter table mvndcon add constraint mvndcon_pk primary key (mvndcon_code, revision, fsmodule);
alter table mvndcontsbld add constraint mvndcontsbld_pk primary key (mvndcontsbld_id);
alter table mvndcondet add constraint mvndcondet_pk primary key (mvndcon_code, revision, fsmodule, budget_year);
alter table mvndcontype add constraint mvndcontype_pk primary key (mvndcon_type);
alter table mvndconstatus add constraint mvndconstatus_pk primary key (mvndcon_status);
alter table mvndinvplan add constraint mvndinvplan_pk primary key (mvndinvplan_code);
alter table mwoassigntype add constraint mwoassigntype_pk primary key (mwoassign_type);
alter table mworkshop add constraint mworkshop_pk primary key (mworkshop_code);
alter table mworkshoptype add constraint mworkshoptype_pk primary key (mworkshop_type);
alter table mwotask add constraint mwotask_pk primary key (mwotask_code);
alter table mwoprocclass add constraint mwoprocclass_pk primary key (mwoprocclass_code);
alter table mwoprocplan add constraint mwoprocplan_pk primary key (mwoprocplan_code);
alter table mwoweekplan add constraint mwoweekplan_pk primary key (mwoweekplan_code);
alter table mwobldsys add constraint mwobldsys_pk primary key (mwobldsys_code);
alter table mworder add constraint mworder_pk primary key (mworder_id);
alter table mwreq add constraint mwreq_pk primary key (mwreq_id);
