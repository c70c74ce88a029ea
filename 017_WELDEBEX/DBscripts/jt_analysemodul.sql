-- Analysis module: RCM, ROS, FMEA and HAZOP analyses (t163rcm_analyse and its child tables),
-- their code lists and set-up, fault tree damage lists (fta*), safe job analysis (t238sja_jobb,
-- t239sja_konf) and the species lists of trees.
-- The primary keys are added at the end of this file.

-- RCM analyses
create table t163rcm_analyse (
analyse_id NUMBER(10),
kategori VARCHAR2(20),
revisjon NUMBER(5),
objid NUMBER(10),
parent_objectid NUMBER(10),
analyseobjekt_tekst VARCHAR2(255),
funktype VARCHAR2(10),
funksjon VARCHAR2(10),
funkfeil VARCHAR2(10),
opertilst VARCHAR2(50),
skjult VARCHAR2(1),
feilmode VARCHAR2(10),
feilaarsak VARCHAR2(10),
feileffekt1 VARCHAR2(2000),
feileffekt2 VARCHAR2(2000),
mtbf NUMBER,
mtbf_enh VARCHAR2(1),
mdt NUMBER,
mdt_enh VARCHAR2(1),
hendelse_tekst CLOB,
aarsak_tekst CLOB,
konsekvens_tekst CLOB,
frekvens VARCHAR2(10),
konsekvens VARCHAR2(10),
driftstid NUMBER,
levetid VARCHAR2(10),
vedltype VARCHAR2(10),
anb_vedltype VARCHAR2(10),
avd VARCHAR2(10),
nedetid NUMBER,
nedetid_enh VARCHAR2(1),
okon_int NUMBER,
okon_int_enh VARCHAR2(1),
interv NUMBER,
interv_enh VARCHAR2(1),
omstendighet VARCHAR2(10),
status VARCHAR2(10),
utfort_av VARCHAR2(30),
utfort_dato DATE,
endret_av VARCHAR2(30),
endret_dato DATE,
kommentar CLOB,
vedltekst CLOB,
deteksjon VARCHAR2(10),
analysetype VARCHAR2(20),
ledeord VARCHAR2(10),
rcm_erfaring CLOB,
rcm_anb CLOB,
rcm_innf CLOB,
rcm_spm CLOB,
historikk CLOB,
timestamp VARCHAR2(30),
roshendelse VARCHAR2(10),
rosarsaksgrp VARCHAR2(10),
rosarsak VARCHAR2(10),
rosstyrbarhet VARCHAR2(10),
rosoppfolging VARCHAR2(10),
person_k VARCHAR2(30),
prosj_ref VARCHAR2(30),
roseksisterende CLOB,
rosargumenter CLOB,
gjelder_for VARCHAR2(1),
risiko_matrise_kategori VARCHAR2(20)
);

-- Cost headers of an analysis, one per maintenance type (KV, PV, TK)
create table t164rcm_kostnader (
analyse_id NUMBER(10),
vedltype VARCHAR2(10)
);

-- Cost rows under a cost header
create table t165rcm_kost_rader (
analyse_id NUMBER(10),
vedltype VARCHAR2(10),
kosttype VARCHAR2(10),
pris NUMBER
);

-- Risk per risk parameter of an analysis
create table t166rcm_risiko (
analyse_id NUMBER(10),
risikopar VARCHAR2(10),
konsekvens VARCHAR2(10),
sannsynlighet VARCHAR2(10),
risiko VARCHAR2(10),
kommentar VARCHAR2(2000)
);

-- Answers in the decision tree of an analysis (nr 0 holds the conclusion)
create table t167rcm_beslutn (
analyse_id NUMBER(10),
nr NUMBER(10),
svar VARCHAR2(20)
);

-- Job specifications and jobs made from an analysis or one of its maintenance actions
create table t168rcm_jobb (
objectid NUMBER(10),
analyse_id NUMBER(10),
vedltilt_id NUMBER(10)
);

-- Functions (code list)
create table t169funksjoner (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
rcmkat VARCHAR2(10),
godkjent VARCHAR2(1),
opprettet_av VARCHAR2(10),
kommentar VARCHAR2(500),
utstyr VARCHAR2(255)
);

-- Functional failures (code list)
create table t170funksjonsfeil (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
rcmkat VARCHAR2(10),
godkjent VARCHAR2(1),
opprettet_av VARCHAR2(10),
kommentar VARCHAR2(500),
utstyr VARCHAR2(255)
);

-- Downtime cost per category and equipment code level (% for any)
create table t172nedetidkost (
kategori VARCHAR2(10),
k1 VARCHAR2(10),
k2 VARCHAR2(10),
k3 VARCHAR2(10),
k4 VARCHAR2(10),
k5 VARCHAR2(10),
k6 VARCHAR2(10),
k7 VARCHAR2(10),
k8 VARCHAR2(10),
k9 VARCHAR2(10),
k10 VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
timepris1 NUMBER,
timepris2 NUMBER,
timepris3 NUMBER,
timepris4 NUMBER
);

-- RCM codes by code type (B maintenance type, L life cycle)
create table t174rcm_koder (
kodetype VARCHAR2(1),
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
type VARCHAR2(10)
);

-- Risk parameters
create table t178rcm_risikokonf (
par_nr VARCHAR2(10),
ledetekst_no VARCHAR2(100),
ledetekst_en VARCHAR2(100),
ledetekst_se VARCHAR2(100),
ledetekst_de VARCHAR2(100),
ledetekst_es VARCHAR2(100),
ledetekst_fr VARCHAR2(100),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Boxes of the decision trees, per analysis category
create table t182rcm_besltre (
id NUMBER(10),
kategori VARCHAR2(20),
tekst_no VARCHAR2(1000),
tekst_en VARCHAR2(1000),
tekst_se VARCHAR2(1000),
tekst_de VARCHAR2(1000),
tekst_es VARCHAR2(1000),
tekst_fr VARCHAR2(1000),
obj_type VARCHAR2(10),
obj_verdikode VARCHAR2(20),
ja_id NUMBER(10),
nei_id NUMBER(10),
koord_x NUMBER(10),
koord_y NUMBER(10),
bredde NUMBER(10),
hoyde NUMBER(10),
ja_utgang VARCHAR2(1),
nei_utgang VARCHAR2(1),
oversikt VARCHAR2(10),
startboks VARCHAR2(1),
farge VARCHAR2(30)
);

-- Spare parts of an analysis
create table t185rcm_resdeler (
analyse_id NUMBER(10)
);

-- Resources a job specification needs (P personnel, R articles, S tools, D other costs)
create table t186ant_js_ressurser (
objectid NUMBER(10),
resnr NUMBER(10),
restype VARCHAR2(1),
kode VARCHAR2(30),
antall NUMBER,
timer NUMBER,
lager VARCHAR2(30),
pris NUMBER,
merknad VARCHAR2(2000),
valuta_k VARCHAR2(10),
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
firma_k VARCHAR2(30),
person_k VARCHAR2(30)
);

-- Analysis categories with their accepted and unaccepted risk thresholds
create table t233analysekategori (
kode VARCHAR2(20),
aks_risiko VARCHAR2(10),
uaks_risiko VARCHAR2(10)
);

-- Safe job analysis of a job or job specification, one answer per checklist point
create table t238sja_jobb (
objectid NUMBER(10),
sja_nr NUMBER(10),
sjapkt_nr NUMBER(10),
svar VARCHAR2(1),
risiko VARCHAR2(2000),
tiltak VARCHAR2(2000)
);

-- Checklist points of the safe job analysis
create table t239sja_konf (
sjapkt_nr NUMBER(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
sja_beskrivelse VARCHAR2(4000)
);

-- Maintenance actions of an analysis (vedltilt_id 0 comes from the decision tree)
create table rcm_vedltilt (
analyse_id NUMBER(10),
vedltilt_id NUMBER(10),
valgtype VARCHAR2(1),
vedltype VARCHAR2(10),
interv NUMBER,
interv_enh VARCHAR2(1),
nedetid NUMBER,
nedetid_enh VARCHAR2(1),
avd VARCHAR2(10),
omstendighet VARCHAR2(10),
kommentar VARCHAR2(4000)
);

-- Revisions of an analysis
create table rcm_revisjoner (
analyse_id NUMBER(10),
revisjon NUMBER(5),
rev_analyse_id NUMBER(10)
);

-- Other objects an analysis covers (the column order is the one the equipment union needs)
create table rel_rcm_objekt (
analyse_id NUMBER(10),
objectid NUMBER(10),
obj_kategori VARCHAR2(20)
);

-- Meeting and edit history of an analysis
create table analysehistorikk (
analyse_id NUMBER(10),
indeks NUMBER(10),
dato DATE,
brukerid VARCHAR2(30),
deltakere VARCHAR2(2000),
kommentar VARCHAR2(4000)
);

-- ROS events (code list)
create table roshendelse (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- ROS cause groups (code list)
create table rosarsaksgrp (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- ROS causes (code list)
create table rosarsak (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- ROS controllability (code list)
create table rosstyrbarhet (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- ROS follow-up (code list)
create table rosoppfolging (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Condition and damage lists of properties and equipment
create table ftadamlist (
ftadamlist_id NUMBER(10),
objid NUMBER(10),
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldrom_code VARCHAR2(30),
probldflat_code VARCHAR2(30),
probldzone_code VARCHAR2(30),
tilst_tekst VARCHAR2(2000),
work_desc VARCHAR2(2000),
ftacond_id NUMBER(10),
ftastatus_code VARCHAR2(20),
reason_desc VARCHAR2(2000),
place_desc VARCHAR2(255),
est_cost NUMBER
);

-- Consequences of a damage list
create table ftaconseq (
ftadamlist_id NUMBER(10)
);

-- Conditions (code list of the damage lists)
create table ftacond (
ftacond_id NUMBER(10),
ftacond_code VARCHAR2(20),
description VARCHAR2(255)
);

-- Consequence ratios (code list of the damage lists)
create table ftaconsratio (
ftaconsratio_id NUMBER(10),
description VARCHAR2(255)
);

-- Statuses of the damage lists
create table ftastatus (
ftastatus_code VARCHAR2(20),
description VARCHAR2(255)
);

-- Types of species
create table speciestypes (
speciestype_code VARCHAR2(10),
description_no VARCHAR2(255),
description_en VARCHAR2(255),
description_se VARCHAR2(255),
description_de VARCHAR2(255),
description_es VARCHAR2(255),
description_fr VARCHAR2(255)
);

-- Species (of trees), by species type
create table species (
species_code VARCHAR2(20),
speciestype_code VARCHAR2(10),
description_no VARCHAR2(255),
description_en VARCHAR2(255),
description_se VARCHAR2(255),
description_de VARCHAR2(255),
description_es VARCHAR2(255),
description_fr VARCHAR2(255)
);

-- Primary keys
alter table t163rcm_analyse add constraint t163rcm_analyse_pk primary key (analyse_id);
alter table t164rcm_kostnader add constraint t164rcm_kostnader_pk primary key (analyse_id, vedltype);
alter table t166rcm_risiko add constraint t166rcm_risiko_pk primary key (analyse_id, risikopar);
alter table t167rcm_beslutn add constraint t167rcm_beslutn_pk primary key (analyse_id, nr);
alter table t169funksjoner add constraint t169funksjoner_pk primary key (kode);
alter table t170funksjonsfeil add constraint t170funksjonsfeil_pk primary key (kode);
alter table t172nedetidkost add constraint t172nedetidkost_pk primary key (kategori, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10);
alter table t174rcm_koder add constraint t174rcm_koder_pk primary key (kodetype, kode);
alter table t178rcm_risikokonf add constraint t178rcm_risikokonf_pk primary key (par_nr);
alter table t182rcm_besltre add constraint t182rcm_besltre_pk primary key (kategori, id);
alter table t233analysekategori add constraint t233analysekategori_pk primary key (kode);
alter table t238sja_jobb add constraint t238sja_jobb_pk primary key (objectid, sja_nr, sjapkt_nr);
alter table t239sja_konf add constraint t239sja_konf_pk primary key (sjapkt_nr);
alter table rcm_vedltilt add constraint rcm_vedltilt_pk primary key (analyse_id, vedltilt_id);
alter table rcm_revisjoner add constraint rcm_revisjoner_pk primary key (analyse_id, revisjon);
alter table rel_rcm_objekt add constraint rel_rcm_objekt_pk primary key (analyse_id, objectid);
alter table analysehistorikk add constraint analysehistorikk_pk primary key (analyse_id, indeks);
alter table roshendelse add constraint roshendelse_pk primary key (kode);
alter table rosarsaksgrp add constraint rosarsaksgrp_pk primary key (kode);
alter table rosarsak add constraint rosarsak_pk primary key (kode);
alter table rosstyrbarhet add constraint rosstyrbarhet_pk primary key (kode);
alter table rosoppfolging add constraint rosoppfolging_pk primary key (kode);
alter table ftadamlist add constraint ftadamlist_pk primary key (ftadamlist_id);
alter table ftacond add constraint ftacond_pk primary key (ftacond_id);
alter table ftaconsratio add constraint ftaconsratio_pk primary key (ftaconsratio_id);
alter table ftastatus add constraint ftastatus_pk primary key (ftastatus_code);
alter table speciestypes add constraint speciestypes_pk primary key (speciestype_code);
alter table species add constraint species_pk primary key (species_code);
