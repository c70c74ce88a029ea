-- Core data tables: objects and equipment, work orders, job specifications and job plans,
-- defects, orders, persons and firms, stores and spare parts, budgets, measurements,
-- receipt forms, workflows, development cases and the message tables of the EF models.
-- Columns are those the program's statements, row reads and EF mappings name.
-- Primary keys are in jt_datatabs_con.


create table utstyr (
objid NUMBER(10),
parent_objid NUMBER(10),
kategori VARCHAR2(10),
nivaa NUMBER(10),
navn VARCHAR2(255),
status VARCHAR2(10),
k1 VARCHAR2(100),
k2 VARCHAR2(100),
k3 VARCHAR2(100),
k4 VARCHAR2(100),
k5 VARCHAR2(100),
k6 VARCHAR2(100),
k7 VARCHAR2(100),
k8 VARCHAR2(100),
k9 VARCHAR2(100),
k10 VARCHAR2(100),
k1_n VARCHAR2(255),
k2_n VARCHAR2(255),
k3_n VARCHAR2(255),
k4_n VARCHAR2(255),
k5_n VARCHAR2(255),
k6_n VARCHAR2(255),
k7_n VARCHAR2(255),
k8_n VARCHAR2(255),
k9_n VARCHAR2(255),
k10_n VARCHAR2(255),
kopi VARCHAR2(1),
km_from NUMBER,
km_to NUMBER,
geotag1 VARCHAR2(255),
geotag2 VARCHAR2(255),
geotag3 VARCHAR2(255),
geotag4 VARCHAR2(255),
geotag5 VARCHAR2(255),
image_id NUMBER(10),
driftsmerk VARCHAR2(30),
sted VARCHAR2(255),
utstyr_k VARCHAR2(30),
alt_k VARCHAR2(30),
viktig_k VARCHAR2(10),
kontref_k VARCHAR2(15),
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
url VARCHAR2(255),
individoppf VARCHAR2(1),
budsjett VARCHAR2(1),
fysiskutstyr VARCHAR2(1),
lev_k VARCHAR2(30),
ansv_pers VARCHAR2(255),
rcmstatus VARCHAR2(10),
diskont NUMBER,
anl_levetid NUMBER,
merk VARCHAR2(4000),
beskrivelse CLOB,
fabrikat VARCHAR2(255),
serienr VARCHAR2(255),
garanti_dato DATE,
opprettet_av VARCHAR2(10),
opprettet_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
godkjent VARCHAR2(1),
godkjent_av VARCHAR2(10),
godkjent_dato DATE,
rcm_erfaring CLOB,
rcm_anb CLOB,
rcm_innf CLOB,
rcm_spm CLOB,
avd VARCHAR2(10),
eier VARCHAR2(255),
cadfile VARCHAR2(500),
antall NUMBER,
knr VARCHAR2(20),
areal NUMBER,
lengde NUMBER,
x_koord NUMBER,
y_koord NUMBER,
z_koord NUMBER,
enhet VARCHAR2(60),
kvalitet VARCHAR2(60),
cad_object_handle VARCHAR2(80),
objgrp_code VARCHAR2(30),
objgrp_type VARCHAR2(30),
external_maint_flag VARCHAR2(1),
std_vedl VARCHAR2(1),
taskproc_code VARCHAR2(30),
rehab_aar NUMBER(10),
idrift_aar NUMBER(10),
anskaff_aar NUMBER(10),
fm_fsdraw_id NUMBER(10),
fire_fsdraw_id NUMBER(10),
bim_model_id NUMBER(10),
pro_code VARCHAR2(30),
proland_code VARCHAR2(30),
probld_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
timestamp VARCHAR2(30)
);

create table t200obj_hier (
kategori VARCHAR2(10),
nivaa NUMBER(10),
objtype VARCHAR2(30),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255)
);

create table t45reserve_del (
resdel_k VARCHAR2(30),
navn VARCHAR2(255),
enhet VARCHAR2(60),
pris NUMBER,
utstyr_k VARCHAR2(30),
fabrikat VARCHAR2(255),
type_bet VARCHAR2(255),
modell_nr VARCHAR2(255),
serienr VARCHAR2(255),
fabrikat_nr VARCHAR2(255),
alt_k VARCHAR2(30),
lev_k VARCHAR2(30),
status VARCHAR2(10)
);

create table t45reserve_del_pa_lager (
resdel_k VARCHAR2(30),
reslager_k VARCHAR2(30),
nuant NUMBER,
reol VARCHAR2(30),
seksjon VARCHAR2(30),
hylle VARCHAR2(30),
skuff VARCHAR2(30)
);

create table t90lager (
reslager_k VARCHAR2(30),
navn VARCHAR2(255)
);

create table t51spesial_verktoy (
sverk_k VARCHAR2(30),
verktoy_k VARCHAR2(30),
navn VARCHAR2(255),
pris NUMBER,
status VARCHAR2(10),
reslager_k VARCHAR2(30),
reol VARCHAR2(30),
seksjon VARCHAR2(30),
hylle VARCHAR2(30),
skuff VARCHAR2(30),
utldato DATE
);

create table t52tekst_arkiv (
tekst_k VARCHAR2(30),
tekst BLOB
);

create table t85budsjett (
objid NUMBER(10),
indeks NUMBER(10),
aar NUMBER(10),
periode NUMBER(10),
rev NUMBER(10),
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
prosj_ref VARCHAR2(30),
firma_k VARCHAR2(30),
person_k VARCHAR2(30),
bsum NUMBER,
belop NUMBER,
forbrukt NUMBER,
valuta VARCHAR2(10),
merknad VARCHAR2(4000)
);

create table objgrp (
objgrp_code VARCHAR2(30),
description VARCHAR2(255),
description_no VARCHAR2(255),
description_en VARCHAR2(255),
description_se VARCHAR2(255),
description_de VARCHAR2(255),
description_es VARCHAR2(255),
description_fr VARCHAR2(255),
genfromstd VARCHAR2(1),
fsmodule VARCHAR2(30),
active_flag NUMBER(1)
);

create table objgrptype (
objgrp_code VARCHAR2(30),
objgrp_type VARCHAR2(30),
description VARCHAR2(255),
description_no VARCHAR2(255),
description_en VARCHAR2(255),
description_se VARCHAR2(255),
description_de VARCHAR2(255),
description_es VARCHAR2(255),
description_fr VARCHAR2(255),
genfromstd VARCHAR2(1),
fsmodule VARCHAR2(30),
unittype VARCHAR2(30),
active_flag NUMBER(1),
area_line_pnt VARCHAR2(10),
fs_hatch VARCHAR2(60),
fs_bstyle VARCHAR2(30),
fs_bcolor VARCHAR2(30),
fs_pcolor VARCHAR2(30),
fs_layer VARCHAR2(60),
fs_scale NUMBER,
fs_pstyle VARCHAR2(30),
fs_pwidth NUMBER,
fs_alpha NUMBER,
mwobldsys_flag NUMBER(1),
mvendor_flag NUMBER(1),
mvendor_prod_flag NUMBER(1),
pro_flag NUMBER(1),
probld_flag NUMBER(1),
probldfloor_flag NUMBER(1),
probldzone_flag NUMBER(1),
probldrom_flag NUMBER(1),
proland_flag NUMBER(1),
objinf_flag NUMBER(1),
fsuser_flag NUMBER(1),
pro_flag_required NUMBER(1),
probld_flag_required NUMBER(1)
);

create table objsubgrp (
objgrp_code VARCHAR2(30),
objsubgrp_code VARCHAR2(30),
description_no VARCHAR2(255),
description_en VARCHAR2(255),
genfromstd VARCHAR2(1)
);

create table objinf (
objinf_id NUMBER(10),
objgrp_code VARCHAR2(30),
objgrp_type VARCHAR2(30),
description VARCHAR2(255),
obj_tag VARCHAR2(255),
objcount NUMBER,
obj_area NUMBER,
obj_length NUMBER,
unit_desc VARCHAR2(60),
cad_object_handle VARCHAR2(80),
mwobldsys_code VARCHAR2(30),
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
proland_code VARCHAR2(30)
);

create table objrel (
objinf_id_1 NUMBER(10),
objinf_id_2 NUMBER(10)
);

create table objrelasjoner (
objid NUMBER(10),
rel_objid NUMBER(10),
nivaa NUMBER(10),
reltype VARCHAR2(30)
);

create table parkdetalj (
objectid NUMBER(10),
mengde NUMBER,
enhet VARCHAR2(60)
);

create table matrikkel_grunn (
kommunenr VARCHAR2(10),
gardsnr NUMBER(10),
bruksnr NUMBER(10)
);

create table matrikkel_bygg (
bygningsnr VARCHAR2(30),
kommunenr VARCHAR2(10),
gardsnr NUMBER(10),
bruksnr NUMBER(10),
b_adresse VARCHAR2(255),
byggeaar NUMBER(10),
bygningstype VARCHAR2(30),
byggstatus VARCHAR2(30),
b_areal_brutto NUMBER
);

create table jtmaltall (
mttype VARCHAR2(30),
periode VARCHAR2(30),
verdi_tall NUMBER
);

create table t24jobb_historikk (
objectid NUMBER(10),
objid NUMBER(10),
parent_code VARCHAR2(4000),
js_objectid NUMBER(10),
js_teller NUMBER(10),
jobbspes_k VARCHAR2(30),
jobbordre NUMBER(10),
navn VARCHAR2(255),
status_k VARCHAR2(10),
systemstatus VARCHAR2(2),
status_id VARCHAR2(10),
bestilling VARCHAR2(1),
statusdato DATE,
forf_dato DATE,
plan_dato DATE,
pabegynt_dato DATE,
utfor_id VARCHAR2(255),
varighet NUMBER,
sikkerhet VARCHAR2(10),
prioritet VARCHAR2(2),
nedetid NUMBER,
ned_enh VARCHAR2(2),
reptid NUMBER,
rep_enh VARCHAR2(2),
altjobb_k VARCHAR2(30),
ansvarlig VARCHAR2(255),
jobbkat_k VARCHAR2(10),
ansv_utf VARCHAR2(255),
utf_avd VARCHAR2(10),
ansv_utforelse VARCHAR2(255),
arbeidsgruppe VARCHAR2(30),
prosjekt_k VARCHAR2(30),
arsak_k VARCHAR2(10),
omstendig_k VARCHAR2(10),
ordre_id VARCHAR2(10),
rapp_id VARCHAR2(10),
rapp_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
uts_id VARCHAR2(10),
uts_tid DATE,
ekst_kode VARCHAR2(1),
slutt_dato DATE,
frist_ferdig_dato DATE,
startet_dato DATE,
ferdig_dato DATE,
rest_dato DATE,
jobspes_t BLOB,
jobspes_t_format VARCHAR2(10),
tekst BLOB,
tekst_format VARCHAR2(10),
tekst_forrige_format VARCHAR2(10),
hms_tekst BLOB,
hms_tekst_format VARCHAR2(10),
rtf_changed VARCHAR2(255),
best_id VARCHAR2(10),
best_dato DATE,
opprettet_av VARCHAR2(10),
opprettet_dato DATE,
kvittert_tekst CLOB,
oppgliste VARCHAR2(1),
tilstkontr VARCHAR2(1),
sja VARCHAR2(1),
sja_id VARCHAR2(255),
sja_endret_dato DATE,
sja_endret_id VARCHAR2(10),
sja_godkjent VARCHAR2(1),
sja_godkjent_av VARCHAR2(255),
sja_godkjent_dato DATE,
sja_godkjent_id VARCHAR2(10),
sja_kommentar CLOB,
sja_deltakere VARCHAR2(2000),
ordre_dato DATE,
systemstatusdato DATE,
aktivitetstype VARCHAR2(10),
konto VARCHAR2(30),
kontoansvarlig VARCHAR2(10),
firma_kontoansvarlig VARCHAR2(30),
kostnadssted VARCHAR2(30),
egenskap1 VARCHAR2(30),
egenskap2 VARCHAR2(30),
egenskap3 VARCHAR2(30),
egenskap4 VARCHAR2(30),
komp_fabrikat VARCHAR2(255),
komp_type_bet VARCHAR2(255),
komp_serienr VARCHAR2(255),
komp_navn VARCHAR2(255),
epost_id VARCHAR2(10),
epost_dato DATE,
epost_status VARCHAR2(10),
huskeliste VARCHAR2(1900),
leder_sikk VARCHAR2(255),
historikk CLOB,
kategori VARCHAR2(10),
mobile_id VARCHAR2(60),
extequippath VARCHAR2(2000),
bim_id VARCHAR2(60),
latitude NUMBER,
longitude NUMBER,
timestamp VARCHAR2(30),
sikkerhet_k VARCHAR2(30),
nis_file VARCHAR2(1),
workflow_id NUMBER(10),
lev_k VARCHAR2(30),
kontr_dato DATE,
tiltak_id NUMBER(10),
mwotask_code VARCHAR2(30),
mwoweekplan_code VARCHAR2(30),
plannedstatus VARCHAR2(30),
jobb_unik_id NUMBER(10),
pro_code VARCHAR2(30)
);

create table t29jobb_spesifikasjon (
objectid NUMBER(10),
objid NUMBER(10),
parent_code VARCHAR2(4000),
jobbspes_k VARCHAR2(30),
forfdato DATE,
s_forfdato DATE,
ovskrift VARCHAR2(255),
styringstype VARCHAR2(1),
tidant NUMBER(10),
tidant_enh VARCHAR2(3),
tidant_forf NUMBER(10),
hvatid_forf VARCHAR2(3),
varsel_jn VARCHAR2(3),
flytt_jn VARCHAR2(3),
omstendig_k1 VARCHAR2(10),
jobbkat_k VARCHAR2(10),
arsak_k VARCHAR2(10),
ansvarlig_person VARCHAR2(255),
ansv_utforelse VARCHAR2(255),
ansv_utf VARCHAR2(255),
arbeidsgruppe VARCHAR2(30),
prosjekt_k VARCHAR2(30),
huskeliste VARCHAR2(1900),
varighet NUMBER,
nedetid NUMBER(10),
ned_enh VARCHAR2(2),
opprettet_av VARCHAR2(10),
opprettet_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
prioritet VARCHAR2(2),
utf_avd VARCHAR2(10),
oppgliste VARCHAR2(1),
tilstkontr VARCHAR2(1),
sja VARCHAR2(1),
sja_id VARCHAR2(255),
sja_endret_dato DATE,
sja_endret_id VARCHAR2(10),
sja_kommentar VARCHAR2(4000),
sja_sist_godkjent VARCHAR2(255),
altjobb_k VARCHAR2(30),
aktivitetstype VARCHAR2(10),
konto VARCHAR2(30),
kontoansvarlig VARCHAR2(10),
firma_kontoansvarlig VARCHAR2(30),
kostnadssted VARCHAR2(30),
egenskap1 VARCHAR2(30),
egenskap2 VARCHAR2(30),
egenskap3 VARCHAR2(30),
egenskap4 VARCHAR2(30),
neste_forf_endret VARCHAR2(1),
neste_forf_endret_av VARCHAR2(10),
neste_forf_endret_dato DATE,
mwoprocclass_code VARCHAR2(60),
mwoprocplan_code VARCHAR2(60),
mwoweekplan_code VARCHAR2(60),
taskproc_code VARCHAR2(30),
js_taskproc_code VARCHAR2(30),
blokker_stdupd VARCHAR2(1),
sesong_start_dag NUMBER(10),
sesong_start_mnd NUMBER(10),
sesong_slutt_dag NUMBER(10),
sesong_slutt_mnd NUMBER(10),
recurrenceinfo CLOB,
mandag VARCHAR2(1),
tirsdag VARCHAR2(1),
onsdag VARCHAR2(1),
torsdag VARCHAR2(1),
fredag VARCHAR2(1),
lordag VARCHAR2(1),
sondag VARCHAR2(1),
ukeimnd NUMBER(10),
dagnr NUMBER(10),
perioditet NUMBER(10),
mnd NUMBER(10),
recurr_type VARCHAR2(10),
godkjent VARCHAR2(1),
godkjent_av VARCHAR2(10),
godkjent_dato DATE,
startdate DATE,
enddate DATE,
noofoccur NUMBER(10),
endtype VARCHAR2(10),
revisjon NUMBER(10),
erstattet_av NUMBER(10),
masterjs NUMBER(10),
tekst BLOB,
tekst_format VARCHAR2(10),
hms_tekst BLOB,
hms_tekst_format VARCHAR2(10),
kategori VARCHAR2(10),
frist_ferdig NUMBER(10),
historikk CLOB,
kommentar CLOB,
timestamp VARCHAR2(30),
sikkerhet_k VARCHAR2(30),
parkert VARCHAR2(1),
ikke_gen_jobber VARCHAR2(1),
extequippath VARCHAR2(2000),
bim_id VARCHAR2(60),
tiltak_id NUMBER(10),
lev_k VARCHAR2(30),
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
proland_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldflat_code VARCHAR2(30),
probldzone_code VARCHAR2(30),
probldrom_code VARCHAR2(30)
);

create table t100jobbplan (
objectid NUMBER(10),
objid NUMBER(10),
js_objectid NUMBER(10),
js_teller NUMBER(10),
k1 VARCHAR2(100),
k2 VARCHAR2(100),
k3 VARCHAR2(100),
k4 VARCHAR2(100),
k5 VARCHAR2(100),
k6 VARCHAR2(100),
k7 VARCHAR2(100),
k8 VARCHAR2(100),
k9 VARCHAR2(100),
k10 VARCHAR2(100),
k1_n VARCHAR2(255),
k2_n VARCHAR2(255),
k3_n VARCHAR2(255),
k4_n VARCHAR2(255),
k5_n VARCHAR2(255),
k6_n VARCHAR2(255),
k7_n VARCHAR2(255),
k8_n VARCHAR2(255),
k9_n VARCHAR2(255),
k10_n VARCHAR2(255),
utstyr_k VARCHAR2(30),
utstyr_n VARCHAR2(255),
driftsmerk VARCHAR2(30),
uts_kategori VARCHAR2(10),
jobbspes_k VARCHAR2(30),
jobbordre NUMBER(10),
overskrift VARCHAR2(255),
jobbnavn VARCHAR2(255),
bestilling VARCHAR2(1),
ext_equip VARCHAR2(1),
jobb_unik_id NUMBER(10),
parent_code VARCHAR2(4000),
extequippath VARCHAR2(2000),
bim_id VARCHAR2(60),
tiltak_id NUMBER(10),
opprettet_av VARCHAR2(10),
opprettet_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
status_k VARCHAR2(10),
status_navn VARCHAR2(255),
systemstatus VARCHAR2(2),
styringstype VARCHAR2(1),
styring VARCHAR2(255),
tidant_forf VARCHAR2(10),
hvatid_forf VARCHAR2(3),
tidant_varsel NUMBER(10),
tidant_varsel_enh VARCHAR2(3),
forfdato DATE,
forfdato_n NUMBER(10),
varighet NUMBER,
arb_dager NUMBER(10),
prioritet VARCHAR2(2),
ansvarlig VARCHAR2(255),
jobbkat_k VARCHAR2(10),
ansv_utf VARCHAR2(255),
utf_avd VARCHAR2(10),
ansv_utforelse VARCHAR2(255),
altjobb_k VARCHAR2(30),
prosjekt_k VARCHAR2(30),
arsak_k VARCHAR2(10),
omstendig_k1 VARCHAR2(10),
sikkerhet_k VARCHAR2(30),
uts_tid DATE,
uts_id VARCHAR2(10),
jp_enabled VARCHAR2(1),
aktivitetstype VARCHAR2(10),
kontoansvarlig VARCHAR2(10),
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
egenskap1 VARCHAR2(30),
egenskap2 VARCHAR2(30),
egenskap3 VARCHAR2(30),
egenskap4 VARCHAR2(30),
kategori VARCHAR2(10),
ferdig_dato DATE,
slutt_dato DATE,
frist_ferdig_dato DATE,
restype NUMBER(10),
labelid NUMBER(10),
statusid NUMBER(10),
resourceid NUMBER(10),
reminderinfo CLOB,
allday VARCHAR2(1),
ant_utf NUMBER(10),
ant_plan NUMBER(10),
neste_dato_spes DATE,
neste_dato_job DATE,
sist_utf_spes DATE,
sist_utf_job DATE,
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
proland_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldflat_code VARCHAR2(30),
probldzone_code VARCHAR2(30),
probldrom_code VARCHAR2(30)
);

create table t119feil (
objectid NUMBER(10),
objid NUMBER(10),
type VARCHAR2(1),
kategori VARCHAR2(10),
avviknr VARCHAR2(30),
lopenr NUMBER(10),
navn VARCHAR2(255),
feiltekst VARCHAR2(4000),
dato DATE,
tidspunkt DATE,
tid VARCHAR2(30),
rettet VARCHAR2(1),
prioritet VARCHAR2(2),
ansvarlig VARCHAR2(255),
avd VARCHAR2(10),
arbeidsgruppe VARCHAR2(30),
nedetid NUMBER,
ned_enh VARCHAR2(2),
prodbefore VARCHAR2(1),
prodafter VARCHAR2(1),
opprettet_av VARCHAR2(10),
opprettet_dato DATE,
lukket VARCHAR2(1),
avvist_av VARCHAR2(10),
status VARCHAR2(10),
statusdato DATE,
endret_av VARCHAR2(10),
endret_dato DATE,
sign VARCHAR2(30),
feiljobb VARCHAR2(1),
korrtilt VARCHAR2(1),
komp_fabrikat VARCHAR2(255),
komp_type_bet VARCHAR2(255),
komp_serienr VARCHAR2(255),
feilmodus VARCHAR2(10),
feilaarsak VARCHAR2(10),
deteksjon VARCHAR2(10),
utrykning VARCHAR2(10),
epost_id VARCHAR2(10),
epost_dato DATE,
epost_status VARCHAR2(10),
mobile_id VARCHAR2(60),
latitude NUMBER,
longitude NUMBER,
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldflat_code VARCHAR2(30),
probldzone_code VARCHAR2(30),
probldrom_code VARCHAR2(30),
proland_code VARCHAR2(30),
avvikstype VARCHAR2(10),
prosedyre VARCHAR2(10),
konsekvens VARCHAR2(10),
komraade VARCHAR2(10)
);

create table t09bestilling (
bestref_k VARCHAR2(30),
kategori VARCHAR2(10),
status VARCHAR2(10),
objid NUMBER(10),
rel_objectid NUMBER(10),
bestilling VARCHAR2(4000),
bestinfo_t VARCHAR2(4000),
beskrivelse VARCHAR2(4000),
dato DATE,
bestdato DATE,
bestilt_dato DATE,
levert_dato DATE,
onsket_dato DATE,
lev_k VARCHAR2(30),
antall NUMBER,
enhet VARCHAR2(60),
pris NUMBER,
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
avtale_objectid NUMBER(10),
person_k_ga_til VARCHAR2(30),
firma_k_ga_til VARCHAR2(30),
opprettet_av VARCHAR2(10),
kost_ansvarlig VARCHAR2(30)
);

create table t10bestillings_linje (
bestref_k VARCHAR2(30),
rel_bestref_k VARCHAR2(30),
resdel_k VARCHAR2(30),
beskrivelse VARCHAR2(4000),
antall NUMBER,
pris NUMBER,
person_k VARCHAR2(30),
oko_aar NUMBER(10),
oko_periode NUMBER(10)
);

create table t09behovsmelding (
objectid NUMBER(10),
behovsmelding_ref VARCHAR2(30),
kategori VARCHAR2(10),
objid NUMBER(10),
beskrivelse VARCHAR2(4000),
status VARCHAR2(10),
meldt_av VARCHAR2(30),
meldt_dato DATE,
opprettet_av VARCHAR2(10),
godkjent VARCHAR2(1),
avvist VARCHAR2(1)
);

create table t135ressurser (
objectid NUMBER(10),
ressnr NUMBER(10),
restype VARCHAR2(1),
kost_type VARCHAR2(10),
kode VARCHAR2(30),
dato DATE,
antall_est NUMBER,
antall NUMBER,
timer_est NUMBER,
timer NUMBER,
pris NUMBER,
basval_pris NUMBER,
valuta_k VARCHAR2(10),
lager VARCHAR2(30),
merknad VARCHAR2(4000),
konto VARCHAR2(30),
kostnadssted VARCHAR2(30),
arsak_k VARCHAR2(10),
firma_k VARCHAR2(30),
person_k VARCHAR2(30),
status VARCHAR2(10),
reg_av VARCHAR2(255),
reg_dato DATE,
timestamp VARCHAR2(30)
);

create table t146person (
firma_k VARCHAR2(30),
person_k VARCHAR2(30),
person_t VARCHAR2(255),
brukerid VARCHAR2(30),
epost VARCHAR2(255),
status VARCHAR2(1),
avd VARCHAR2(10),
arbeidsgruppe VARCHAR2(30),
pers_kat VARCHAR2(10),
leder_firma_k VARCHAR2(30),
leder_person_k VARCHAR2(30),
objectid NUMBER(10)
);

create table t149firma (
firma_k VARCHAR2(30),
firma_navn VARCHAR2(255),
firma_t VARCHAR2(255),
telefon VARCHAR2(255),
web_adresse VARCHAR2(255),
telefax VARCHAR2(255),
postnr VARCHAR2(10),
poststed VARCHAR2(255),
land VARCHAR2(255),
besoksadr VARCHAR2(255),
kundenr VARCHAR2(255),
merknad VARCHAR2(2000)
);

create table t18instans (
inst_k VARCHAR2(10),
instnavn VARCHAR2(255),
refpers VARCHAR2(255),
adr_t1 VARCHAR2(255),
adr_t2 VARCHAR2(255),
adr_t3 VARCHAR2(255),
adr_t4 VARCHAR2(255),
telefon VARCHAR2(255),
telefax VARCHAR2(255),
telex VARCHAR2(255),
mobil_tlf VARCHAR2(255),
instinfo_t VARCHAR2(1900)
);

create table t33leverandor (
lev_k VARCHAR2(30),
levnavn VARCHAR2(255),
objectid NUMBER(10),
refperson VARCHAR2(255),
adr_t1 VARCHAR2(255),
adr_t2 VARCHAR2(255),
adr_t3 VARCHAR2(255),
adr_t4 VARCHAR2(255),
telefon VARCHAR2(255),
telefax VARCHAR2(255),
telex VARCHAR2(255),
mobil_tlf VARCHAR2(255),
merknad VARCHAR2(2000),
lev_url VARCHAR2(255),
orgnr VARCHAR2(10),
godkjent VARCHAR2(1),
kategori VARCHAR2(1)
);

create table t186art_avg (
art VARCHAR2(30),
avgift VARCHAR2(30)
);

create table t220jobbspes_kode (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
prosj_ref VARCHAR2(30)
);

create table t228arbeidsordre (
kode VARCHAR2(10),
status VARCHAR2(1),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

create table t245budsjettrevisjon (
aar NUMBER(10),
periode NUMBER(10),
rev NUMBER(10),
navn VARCHAR2(255),
laast VARCHAR2(1)
);

create table t248avskrivning (
kode VARCHAR2(10),
navn VARCHAR2(255)
);

create table t263kvittpunkter (
kategori VARCHAR2(10),
indeks NUMBER(10),
kvittype VARCHAR2(10),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255),
godkjenn_utf VARCHAR2(1),
godkjenn_lukk VARCHAR2(1)
);

create table t265kvittskjemaer (
kategori VARCHAR2(10),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255),
godkjenn_utf VARCHAR2(1),
godkjenn_lukk VARCHAR2(1),
skjematype VARCHAR2(10)
);

create table t268personsikkerhet (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
prioritet VARCHAR2(1)
);

create table t63vedl_holds_kode (
vedlhold_k VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

create table t259utstyrseier (
kode VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

create table t284utviklingssakdet (
kode VARCHAR2(10),
saksart VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

create table t15erstatnings_del (
objid NUMBER(10),
resdel_k VARCHAR2(30),
antall NUMBER
);

create table t155konteringsbilag (
objectid NUMBER(10),
bilagsnummer VARCHAR2(30),
bilagsdato DATE,
kategori VARCHAR2(10),
status VARCHAR2(10),
lev_k VARCHAR2(30)
);

create table t156konteringselement (
objectid NUMBER(10),
seq_nr NUMBER(10),
jobt_objectid NUMBER(10),
netto_belop NUMBER,
aktivitets_kode VARCHAR2(10),
arsak_k VARCHAR2(10),
arts_kode VARCHAR2(30),
objekt_kode VARCHAR2(10),
person_k VARCHAR2(30),
firma_k VARCHAR2(30),
prosj_ref VARCHAR2(30),
tekst VARCHAR2(4000)
);

create table t218pers_pris_hist (
firma_k VARCHAR2(30),
person_k VARCHAR2(30),
seq NUMBER(10),
pris NUMBER,
fra_dato DATE,
til_dato DATE
);

create table t219person_timer (
resid NUMBER(10),
objectid NUMBER(10),
firma_k VARCHAR2(30),
person_k VARCHAR2(30),
startdate DATE,
enddate DATE,
remdate DATE,
dayofwork DATE,
allday VARCHAR2(1),
status VARCHAR2(10),
cost_type VARCHAR2(10),
subject VARCHAR2(255),
description VARCHAR2(4000),
private VARCHAR2(1),
reg_av VARCHAR2(255),
reg_dato DATE,
timer_est NUMBER,
timer NUMBER,
type VARCHAR2(10),
statusid NUMBER(10),
labelid NUMBER(10),
resourceid NUMBER(10),
resourceids VARCHAR2(4000),
recurrenceinfo VARCHAR2(4000),
reminderinfo CLOB,
outlookentryid VARCHAR2(255)
);

create table t227person_kurs (
firma_k VARCHAR2(30),
person_k VARCHAR2(30)
);

create table t252person_konto (
konto VARCHAR2(30),
firma_k VARCHAR2(30),
person_k VARCHAR2(30)
);

create table t243individ (
objectid NUMBER(10),
funksjon_objectid NUMBER(10),
parent_objectid NUMBER(10),
kode VARCHAR2(100),
navn VARCHAR2(255),
utstyr_k VARCHAR2(30),
fabrikat VARCHAR2(255),
type_bet VARCHAR2(255),
serienr VARCHAR2(255),
fabr_aar NUMBER(10),
inst_aar NUMBER(10),
anskaff_aar NUMBER(10),
levetid NUMBER,
lev_k VARCHAR2(30),
reslager_k VARCHAR2(30),
endret_dato DATE
);

create table t160tilstander (
objectid NUMBER(10),
objid NUMBER(10),
uts_objectid NUMBER(10),
paramnr NUMBER(10),
parameter NUMBER(10),
beskrivelse VARCHAR2(255),
kode VARCHAR2(30),
enhet VARCHAR2(60),
hvamal VARCHAR2(30),
bolttype VARCHAR2(30),
plassering VARCHAR2(255),
aksjon VARCHAR2(4000),
nedre_verdi NUMBER,
ovre_verdi NUMBER,
min_verdi NUMBER,
max_verdi NUMBER,
std_verdi NUMBER,
def_verdi NUMBER,
siste_verdi NUMBER,
siste_verdinr NUMBER(10),
siste_dato DATE,
sortering NUMBER(10),
pro_code VARCHAR2(30)
);

create table t161tilstander_verdi (
tilst_objectid NUMBER(10),
verdinr NUMBER(10),
job_objectid NUMBER(10),
avlest_dato DATE,
avlest_av VARCHAR2(30),
verdi NUMBER,
verdi_tekst VARCHAR2(4000),
kort_beskrivelse VARCHAR2(4000),
avvik_tekst VARCHAR2(4000),
aksjon_tekst BLOB,
aksjon_tekst_format VARCHAR2(10),
vis_arbordr VARCHAR2(1),
nyfeil_objectid NUMBER(10),
nyjobb_objectid NUMBER(10),
sortering NUMBER(10),
mobile_id VARCHAR2(60)
);

create table t246js_tilstander (
tilst_objectid NUMBER(10),
js_objectid NUMBER(10),
styring VARCHAR2(1),
settpkt NUMBER,
nedre_verdi NUMBER,
ovre_verdi NUMBER,
aksjon_tekst BLOB,
aksjon_tekst_format VARCHAR2(10),
vis_arbordr VARCHAR2(1),
sortering NUMBER(10)
);

create table t247varsel (
rel_object VARCHAR2(30),
status VARCHAR2(10)
);

create table t260vedlkonsepter (
objectid NUMBER(10),
paramnr NUMBER(10),
sortering NUMBER(10)
);

create table t253skjema (
skjemaid NUMBER(10),
objid NUMBER(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
hoyde NUMBER(10),
bredde NUMBER(10),
bilde NUMBER(10),
strekk_bilde VARCHAR2(1)
);

create table t262kvittskjema_verdi (
skjemaid NUMBER(10),
indeks NUMBER(10),
verdi VARCHAR2(4000)
);

create table t264kvittskjema (
skjemaid NUMBER(10),
objectid NUMBER(10),
kategori VARCHAR2(10),
ansvarlig VARCHAR2(255),
kvittert_av VARCHAR2(255),
kvittert_dato DATE
);

create table t267mobilsynkstatus (
brukerid VARCHAR2(30),
dato DATE,
objectid NUMBER(10),
kategori VARCHAR2(1),
feilmelding VARCHAR2(255),
tekst VARCHAR2(4000),
status VARCHAR2(1)
);

create table t269ws_batchjobs (
brukerid VARCHAR2(30),
fetchid VARCHAR2(60),
fetchtype VARCHAR2(10),
objectid NUMBER(10),
tekstid VARCHAR2(30),
dato DATE,
fetchstatus VARCHAR2(1)
);

create table t270jobb_det (
objid NUMBER(10),
tek_nr NUMBER(10),
tekn_verdi VARCHAR2(4000)
);

create table t137uts_tekn (
objid NUMBER(10),
tek_nr NUMBER(10),
tekn_verdi VARCHAR2(4000),
sortering NUMBER(10)
);

create table t271workflow_setup (
id NUMBER(10),
kategori VARCHAR2(30),
tekst_no VARCHAR2(255),
tekst_en VARCHAR2(255),
tekst_se VARCHAR2(255),
tekst_de VARCHAR2(255),
tekst_es VARCHAR2(255),
tekst_fr VARCHAR2(255),
obj_type VARCHAR2(30),
obj_verdikode VARCHAR2(255),
ja_id NUMBER(10),
nei_id NUMBER(10),
koord_x NUMBER,
koord_y NUMBER,
bredde NUMBER,
hoyde NUMBER,
eventtekst VARCHAR2(255),
ja_utgang VARCHAR2(10),
nei_utgang VARCHAR2(10),
oversikt VARCHAR2(1),
startboks VARCHAR2(1),
farge1 VARCHAR2(30),
farge2 VARCHAR2(30),
farge3 VARCHAR2(30),
fargebetingelse VARCHAR2(4000),
viderebetingelse VARCHAR2(4000),
videreboxidsjekk VARCHAR2(255),
klikkhendelse VARCHAR2(255),
hjelpetekst VARCHAR2(4000),
sqltekst CLOB
);

create table t272workflow_data (
workflow_id NUMBER(10),
nr NUMBER(10),
status VARCHAR2(10),
kommentar VARCHAR2(4000),
rel_kategori VARCHAR2(30),
rel_objectid NUMBER(10),
endret_av VARCHAR2(10),
endret_dato DATE
);

create table t274tiltak (
objectid NUMBER(10),
objid NUMBER(10),
navn VARCHAR2(255),
ansvarlig VARCHAR2(255),
oko_aar NUMBER(10),
oko_periode NUMBER(10),
entr_kost NUMBER,
godkjent_av VARCHAR2(10),
godkjent_dato DATE,
pro_code VARCHAR2(30),
probld_code VARCHAR2(30),
probldfloor_code VARCHAR2(30),
probldrom_code VARCHAR2(30),
probldflat_code VARCHAR2(30),
probldzone_code VARCHAR2(30),
proground_code VARCHAR2(30),
proland_code VARCHAR2(30)
);

create table t275aos_endringsbehov (
objectid NUMBER(10),
js_objectid NUMBER(10),
status_k VARCHAR2(10),
merknad VARCHAR2(4000),
ansvarlig VARCHAR2(255),
reg_av VARCHAR2(255),
reg_dato DATE,
endret_av VARCHAR2(10),
endret_dato DATE
);

create table t276bruksrett (
equip_objectid NUMBER(10),
relnr NUMBER(10),
typeretthaver VARCHAR2(1),
proground_code VARCHAR2(30),
ecorep_id NUMBER(10),
rettighetshaver VARCHAR2(255)
);

create table t282bruksrett_rel (
objid NUMBER(10),
relnr NUMBER(10),
proground_code VARCHAR2(30)
);

create table t277utviklingssak (
t277utviklingssak_id NUMBER(10),
name VARCHAR2(255),
casetype VARCHAR2(10),
casestatus VARCHAR2(10),
date_created DATE,
user_created VARCHAR2(30),
date_modified DATE,
user_modified VARCHAR2(30)
);

create table t278utvikling_eiendom (
t278utvikling_eiendom_id NUMBER(10),
t277utviklingssak_id NUMBER(10),
proground_code VARCHAR2(30),
area_portion NUMBER,
regulation VARCHAR2(255),
area_affected NUMBER,
oppgdet VARCHAR2(255),
ny_gnr NUMBER(10),
ny_bnr NUMBER(10),
ny_areal NUMBER,
area_in_case NUMBER
);

create table t279utvikling_logg (
t279utvikling_logg_id NUMBER(10),
t277utviklingssak_id NUMBER(10),
reg_date DATE,
reg_by VARCHAR2(30),
note VARCHAR2(4000)
);

create table t285utviklingrep (
t277utviklingssak_id NUMBER(10),
ecorep_id NUMBER(10)
);

create table t286utviklingkost (
t286utviklingkost_id NUMBER(10),
t277utviklingssak_id NUMBER(10)
);

create table t121feiljob (
f_objectid NUMBER(10),
j_objectid NUMBER(10)
);

create table t231jobb_rel (
b_objectid NUMBER(10),
a_objectid NUMBER(10),
reltype VARCHAR2(30)
);

create table t73rel_jobbspes (
objectid_b NUMBER(10),
objectid_a NUMBER(10)
);

create table t142mottak (
melding_id NUMBER(10),
objectid NUMBER(10),
objid NUMBER(10),
status VARCHAR2(10),
dato DATE,
mottak_dato DATE,
mottatt_av VARCHAR2(30),
antall NUMBER,
merknad VARCHAR2(4000),
ansvar_k VARCHAR2(30),
workflow_id NUMBER(10),
opprettet_av VARCHAR2(10),
endret_av VARCHAR2(10),
endret_dato DATE
);

create table t142mottak_merk (
melding_id NUMBER(10)
);

create table message_type (
code VARCHAR2(5),
name VARCHAR2(500),
description VARCHAR2(4000)
);

create table message_base (
id NUMBER(10),
message_type_code VARCHAR2(5),
status_code VARCHAR2(5),
name VARCHAR2(500),
description VARCHAR2(4000),
department_code VARCHAR2(10),
equipment_id NUMBER(10),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table maintenance_message_detail (
id NUMBER(10),
object_description VARCHAR2(500),
object_missing VARCHAR2(500)
);

create table operation_message_detail (
id NUMBER(10),
register_as_error NUMBER(1)
);

create table message_attachment (
message_id NUMBER(10),
attachment_id NUMBER(10),
created_by VARCHAR2(500),
created_date DATE
);

create table message_defect (
message_id NUMBER(10),
defect_id NUMBER(10),
created_by VARCHAR2(500),
created_date DATE
);

create table message_jobspecification (
message_id NUMBER(10),
jobspecification_id NUMBER(10),
created_by VARCHAR2(500),
created_date DATE
);

create table message_order (
message_id NUMBER(10),
order_id NUMBER(10),
created_by VARCHAR2(500),
created_date DATE
);

create table message_statuslog (
message_id NUMBER(10),
log_id NUMBER(10),
note VARCHAR2(4000),
modified_by VARCHAR2(500),
modified_date DATE,
new_status_code VARCHAR2(5),
old_status_code VARCHAR2(5)
);

create table messagecategory (
code VARCHAR2(10),
description VARCHAR2(255),
projectcode VARCHAR2(30),
activated NUMBER(1),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table maturitycode (
code VARCHAR2(10),
description VARCHAR2(255),
activated NUMBER(1),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table evaluationchecklist_config (
id NUMBER(10),
sorting NUMBER(10),
text VARCHAR2(4000),
parked NUMBER(1),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table evaluationchecklist (
id NUMBER(10),
sorting NUMBER(10),
message_id NUMBER(10),
text VARCHAR2(4000),
checked NUMBER(1),
executed NUMBER(1),
not_executed NUMBER(1),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table resource_estimate (
id NUMBER(10),
message_id NUMBER(10),
personel_category_code VARCHAR2(10),
estimated_hours NUMBER,
department_code VARCHAR2(10),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table department_resource_estimate (
id NUMBER(10),
message_id NUMBER(10),
department_code VARCHAR2(10),
personel_category_code VARCHAR2(10),
estimated_hours NUMBER,
person_code VARCHAR2(30),
firm_code VARCHAR2(30),
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);

create table resource_allocation (
id NUMBER(10),
message_id NUMBER(10),
month NUMBER(10),
year NUMBER(10),
hours NUMBER,
created_by VARCHAR2(500),
created_date DATE,
modified_by VARCHAR2(10),
modified_date DATE
);
