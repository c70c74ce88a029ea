-- Setup and configuration tables: the navigator, object windows and lists, roles, resource
-- planning, program texts, users, the customer row, parameters and modules.
-- The columns are the ones the program's statements and row reads name. The setup merge in
-- cJTDBUpdate (GetSetupData and UpdateltaRen) reads nokkel from every row it merges, filters on
-- standard and isytype, and saves a table keyed by its first column unless cObjectConfig names
-- another key, so nokkel stands first in those tables.
-- Primary keys are in jt_setuptabs_con.

-- Customer: one row (pos 1) with customer number, licence, database version and logo
create table jt_kunde (
nokkel NUMBER,
pos VARCHAR2(5),
kundenr VARCHAR2(20),
navn VARCHAR2(255),
lisensid VARCHAR2(40),
antlis NUMBER(5),
stdtype VARCHAR2(20),
appnavn VARCHAR2(50),
dbversjon VARCHAR2(20),
firmalogo BLOB,
wofootnote BLOB,
path_log VARCHAR2(255),
path_csv VARCHAR2(255),
csv_separator VARCHAR2(5),
csv_type VARCHAR2(20),
csv_tagcolno NUMBER(5),
csv_datecolno NUMBER(5),
csv_valuecolno NUMBER(5),
csv_jttagfieldname VARCHAR2(30)
);

-- Parameters (name and value, with a description in each language)
create table jtparameters (
parametername VARCHAR2(30),
parametervalue VARCHAR2(255),
nokkel NUMBER,
description_no VARCHAR2(2000),
description_en VARCHAR2(2000),
description_se VARCHAR2(2000),
description_de VARCHAR2(2000),
description_es VARCHAR2(2000),
description_fr VARCHAR2(2000)
);

-- Licensed modules
create table t131moduler (
modul VARCHAR2(30)
);

-- Users and user profiles (type P), with their privileges, module rights and window layout
create table t11bruker (
brukerid VARCHAR2(30),
objectid NUMBER,
navn VARCHAR2(255),
type VARCHAR2(1),
status VARCHAR2(1),
profil VARCHAR2(30),
passord VARCHAR2(30),
stilling VARCHAR2(100),
avdeling VARCHAR2(100),
telefon VARCHAR2(30),
telefax VARCHAR2(30),
epost VARCHAR2(255),
osauthent VARCHAR2(1),
brukerrolle VARCHAR2(30),
sprak VARCHAR2(20),
userimage NUMBER,
debug VARCHAR2(1),
samlemapper VARCHAR2(1),
pictureviewer VARCHAR2(10),
repfilename VARCHAR2(255),
repfiletype VARCHAR2(10),
dok_sjekkut_sti VARCHAR2(255),
sokemoduler VARCHAR2(2000),
rol_sup VARCHAR2(1),
rol_kod VARCHAR2(1),
rol_inns VARCHAR2(1),
createjob_priv VARCHAR2(1),
movejob_priv VARCHAR2(1),
planjob_priv VARCHAR2(1),
closejob_priv VARCHAR2(1),
permitstart_priv VARCHAR2(1),
permitend_priv VARCHAR2(1),
utstyr VARCHAR2(20),
jobordre VARCHAR2(20),
jobspes VARCHAR2(20),
bestilling VARCHAR2(20),
feilrapp VARCHAR2(20),
lager VARCHAR2(20),
dokument VARCHAR2(20),
korrespond VARCHAR2(20),
arkiv VARCHAR2(20),
rcm VARCHAR2(20),
budsjett VARCHAR2(20),
timereg VARCHAR2(20),
maledata VARCHAR2(20),
prk VARCHAR2(20),
support VARCHAR2(20),
media VARCHAR2(20),
prosjekt VARCHAR2(20),
okonomi VARCHAR2(20),
avvik VARCHAR2(20),
palegg VARCHAR2(20),
avtale VARCHAR2(20),
laas VARCHAR2(20),
miljo VARCHAR2(20),
renhold VARCHAR2(20),
wstate VARCHAR2(20),
x_pos NUMBER,
y_pos NUMBER,
width NUMBER,
height NUMBER,
splittree NUMBER,
splitlist NUMBER,
splitsearch NUMBER,
panelsetup VARCHAR2(2000),
fontsize NUMBER,
jtcolors VARCHAR2(255)
);

-- Roles a user can be given (the lookup of t11bruker.brukerrolle)
create table brukerprofiler (
kode VARCHAR2(30),
beskrivelse_lang VARCHAR2(255)
);

-- Database roles of the program and the table rights each gives
create table gardeto_roller (
nokkel NUMBER,
standard VARCHAR2(1),
rolle_navn VARCHAR2(30),
beskrivelse VARCHAR2(255)
);

create table gardeto_roller_tabeller (
nokkel NUMBER,
standard VARCHAR2(1),
rolle_navn VARCHAR2(30),
tabell_navn VARCHAR2(30),
felt_navn VARCHAR2(30),
rettighet VARCHAR2(30)
);

-- A user's rights on the rows of a table by field value
create table gardeto_bruker_rettigheter (
brukerid VARCHAR2(30),
tabell_navn VARCHAR2(30),
felt_navn VARCHAR2(30),
verdi VARCHAR2(255),
rettighet VARCHAR2(30)
);

-- Navigator: modules, module groups, root nodes, search modules and menu elements
create table jtmoduler (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
apptype VARCHAR2(30),
indeks NUMBER,
modul VARCHAR2(50),
modulnavn_no VARCHAR2(255),
modulnavn_en VARCHAR2(255),
modulnavn_se VARCHAR2(255),
modulnavn_de VARCHAR2(255),
modulnavn_es VARCHAR2(255),
modulnavn_fr VARCHAR2(255),
ikonnavn VARCHAR2(100),
starttype VARCHAR2(30),
detaljvisning VARCHAR2(30),
startparam VARCHAR2(255),
startsql VARCHAR2(4000),
jt6modul VARCHAR2(50),
modulrettighet VARCHAR2(255)
);

create table jtmodulgrupper (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
apptype VARCHAR2(30),
modulgruppe VARCHAR2(50),
indeks NUMBER,
modulgruppenavn_no VARCHAR2(255),
modulgruppenavn_en VARCHAR2(255),
modulgruppenavn_se VARCHAR2(255),
modulgruppenavn_de VARCHAR2(255),
modulgruppenavn_es VARCHAR2(255),
modulgruppenavn_fr VARCHAR2(255)
);

create table jtrotnoder (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
modul VARCHAR2(50),
indeks NUMBER,
rotnodekategori VARCHAR2(50),
rotnodenivaa NUMBER,
rotnodetype VARCHAR2(50),
rotnodevariant VARCHAR2(50),
rotnodekode VARCHAR2(100),
rotnodenavn_no VARCHAR2(255),
rotnodenavn_en VARCHAR2(255),
rotnodenavn_se VARCHAR2(255),
rotnodenavn_de VARCHAR2(255),
rotnodenavn_es VARCHAR2(255),
rotnodenavn_fr VARCHAR2(255),
canexpand VARCHAR2(1),
userqueryid NUMBER,
icon1 VARCHAR2(100),
icon2 VARCHAR2(100),
modulrettighet VARCHAR2(255)
);

create table jtsokemoduler (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
apptype VARCHAR2(30),
indeks NUMBER,
sokemodul VARCHAR2(50),
modul VARCHAR2(50),
modulgruppe VARCHAR2(50),
sokemodulnavn_no VARCHAR2(255),
sokemodulnavn_en VARCHAR2(255),
sokemodulnavn_se VARCHAR2(255),
sokemodulnavn_de VARCHAR2(255),
sokemodulnavn_es VARCHAR2(255),
sokemodulnavn_fr VARCHAR2(255),
fritekstsok VARCHAR2(1),
fritekstnavn VARCHAR2(255),
fritekstindeks NUMBER,
fritekston VARCHAR2(1),
avansertsok VARCHAR2(1),
ikonnavn VARCHAR2(100),
modulrettighet VARCHAR2(255)
);

create table jtmenyelementer (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
kategori VARCHAR2(50),
variant VARCHAR2(50),
nivaa NUMBER,
brukerid VARCHAR2(30),
menytype VARCHAR2(30),
sortering NUMBER,
navn VARCHAR2(100),
tilhorer VARCHAR2(100),
type VARCHAR2(30),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255),
hendelse VARCHAR2(255),
ikon VARCHAR2(100),
startgruppe VARCHAR2(1),
modul VARCHAR2(50),
kommando VARCHAR2(2000)
);

-- Object classes: the tables of each object category and the SQL for its tree and lists
create table objektklassedefinisjon (
nokkel NUMBER,
isytype VARCHAR2(20),
kategori VARCHAR2(50),
child_kategori VARCHAR2(50),
variant VARCHAR2(50),
ds_tabellnavn VARCHAR2(100),
db_tabellnavn VARCHAR2(100),
hovedtabell VARCHAR2(1),
nokkelfelt VARCHAR2(100),
pk_felt VARCHAR2(255),
select_kommando VARCHAR2(4000),
listsql VARCHAR2(4000),
samlemapper VARCHAR2(4000),
listnavn VARCHAR2(100),
listtabell VARCHAR2(100),
navn_felter VARCHAR2(255),
node VARCHAR2(1),
detail VARCHAR2(1),
sortering NUMBER,
ikon VARCHAR2(100),
isye_nav_node_id VARCHAR2(100)
);

-- Object configuration per category, level and type (tree and list SQL, summaries)
create table objektkonfig (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
kategori VARCHAR2(50),
nivaa NUMBER,
type VARCHAR2(30),
navn VARCHAR2(255),
beskrivelse VARCHAR2(255),
objekttabell VARCHAR2(100),
kodefelt VARCHAR2(100),
navnfelt VARCHAR2(100),
objektfelt VARCHAR2(100),
foreldrefelt VARCHAR2(100),
konfigdb VARCHAR2(100),
listenavn VARCHAR2(100),
viskode VARCHAR2(1),
vissummering VARCHAR2(1),
sum_text1 VARCHAR2(255),
sum_sql1 VARCHAR2(1000),
sum_text2 VARCHAR2(255),
sum_sql2 VARCHAR2(1000),
sum_text3 VARCHAR2(255),
sum_sql3 VARCHAR2(1000),
sum_text4 VARCHAR2(255),
sum_sql4 VARCHAR2(1000),
tresql VARCHAR2(4000),
vistreobjekter VARCHAR2(1),
vislisteobjekteritre VARCHAR2(1),
ekstralisteobjekter VARCHAR2(1),
samlemapper VARCHAR2(1000),
listsql VARCHAR2(4000)
);

-- Field labels and layout of the object windows
create table objektledetekster (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
brukerendret VARCHAR2(1),
kategori VARCHAR2(50),
nivaa NUMBER,
variant VARCHAR2(50),
skjermopplosning VARCHAR2(20),
brukerid VARCHAR2(30),
feltnavn VARCHAR2(100),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255),
tabellnavn VARCHAR2(100),
felttype VARCHAR2(30),
listtype VARCHAR2(100),
tabpage VARCHAR2(100),
lovtype VARCHAR2(30),
lovsql VARCHAR2(2000),
validatetype VARCHAR2(30),
validatesql VARCHAR2(2000),
xpos NUMBER,
ypos NUMBER,
bredde NUMBER,
hoyde NUMBER,
xpos_l NUMBER,
ypos_l NUMBER,
bredde_l NUMBER,
hoyde_l NUMBER,
webcol NUMBER,
webrow NUMBER,
vis VARCHAR2(1),
visformreport VARCHAR2(1),
obligatorisk VARCHAR2(1),
font VARCHAR2(100),
tooltip_no VARCHAR2(255),
tooltip_en VARCHAR2(255),
tooltip_se VARCHAR2(255),
tooltip_de VARCHAR2(255),
tooltip_es VARCHAR2(255),
tooltip_fr VARCHAR2(255),
feltlengde NUMBER,
oppdaterbart VARCHAR2(1),
defaultverdi VARCHAR2(255),
modul VARCHAR2(50),
sortering NUMBER
);

-- Column headings and setup of the lists and grids
create table listledetekster (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
brukerendret VARCHAR2(1),
listtype VARCHAR2(50),
listnavn VARCHAR2(100),
indeks NUMBER,
brukerprofil VARCHAR2(50),
brukerid VARCHAR2(30),
overskrift_no VARCHAR2(255),
overskrift_en VARCHAR2(255),
overskrift_se VARCHAR2(255),
overskrift_de VARCHAR2(255),
overskrift_es VARCHAR2(255),
overskrift_fr VARCHAR2(255),
tabellnavn VARCHAR2(100),
feltnavn VARCHAR2(100),
felttype VARCHAR2(30),
kolonne VARCHAR2(1),
vis VARCHAR2(1),
visformreport VARCHAR2(1),
modul VARCHAR2(50),
xpos NUMBER,
ypos NUMBER,
bredde NUMBER,
hoyde NUMBER,
xpos_l NUMBER,
ypos_l NUMBER,
bredde_l NUMBER,
hoyde_l NUMBER,
dspsql VARCHAR2(2000),
listsql VARCHAR2(4000),
akkumulert VARCHAR2(100),
defaultvalue VARCHAR2(255),
obligatorisk VARCHAR2(1),
validatetype VARCHAR2(30),
validatesql VARCHAR2(2000),
lovtype VARCHAR2(30),
lovsql VARCHAR2(2000),
maxlength NUMBER,
ikonnavn VARCHAR2(100),
calculate VARCHAR2(255),
tooltip_no VARCHAR2(255),
tooltip_en VARCHAR2(255),
tooltip_se VARCHAR2(255),
tooltip_de VARCHAR2(255),
tooltip_es VARCHAR2(255),
tooltip_fr VARCHAR2(255),
radindeks NUMBER,
sorteringsindeks NUMBER,
sorteringsretning VARCHAR2(10)
);

-- Stored queries: user queries, searches, reports and start page panels
create table brukersporringer (
indeks NUMBER,
brukerid VARCHAR2(30),
kategori VARCHAR2(30),
nokkel NUMBER,
standard VARCHAR2(1),
navn VARCHAR2(255),
navn_no VARCHAR2(255),
navn_en VARCHAR2(255),
navn_se VARCHAR2(255),
navn_de VARCHAR2(255),
navn_es VARCHAR2(255),
navn_fr VARCHAR2(255),
navn_lang VARCHAR2(255),
sql_tekst VARCHAR2(4000),
objtabell VARCHAR2(100),
objvariant VARCHAR2(100),
apptype VARCHAR2(30),
xml_id NUMBER,
parent_objectid NUMBER,
avdeling VARCHAR2(10),
vistoolbar VARCHAR2(30)
);

-- The object tree (folders, reports, searches) with its own objects
create table objekter (
objectid NUMBER,
nokkel NUMBER,
standard VARCHAR2(1),
kategori VARCHAR2(50),
parent_objectid NUMBER,
kode VARCHAR2(255),
merk VARCHAR2(4000),
navn VARCHAR2(255),
navn_no VARCHAR2(255),
navn_en VARCHAR2(255),
navn_se VARCHAR2(255),
navn_de VARCHAR2(255),
navn_es VARCHAR2(255),
navn_fr VARCHAR2(255),
brukerid VARCHAR2(30),
timestamp NUMBER
);

-- Relations between objects and documents, by object id and by code
create table objekt_rel (
objectid1 NUMBER,
objectid2 NUMBER,
reltype VARCHAR2(50),
relevent VARCHAR2(100),
kategori VARCHAR2(50)
);

create table objekt_rel_tekst (
kode_1 VARCHAR2(100),
kode_2 VARCHAR2(100),
reltype VARCHAR2(50)
);

-- Summary folders of an object type
create table jt_objsamlemapper (
nokkel NUMBER,
standard VARCHAR2(1),
isytype VARCHAR2(20),
objtypeid VARCHAR2(50),
"SQL" VARCHAR2(4000),
modul VARCHAR2(50)
);

-- Value lists (list of values) by code
create table isylov (
nokkel NUMBER,
standard VARCHAR2(1),
kode VARCHAR2(50),
lovtype VARCHAR2(30),
lovsql VARCHAR2(4000),
tabellnavn VARCHAR2(100),
feltnavn VARCHAR2(100),
felttype VARCHAR2(30)
);

-- Code validation setup (read whole by the setup merge)
create table jt_codevalidation (
nokkel NUMBER,
standard VARCHAR2(1)
);

-- Resource planning: labels and statuses
create table reslabels (
nokkel NUMBER,
kategori VARCHAR2(30),
label VARCHAR2(100),
sortering NUMBER
);

create table resstatuses (
nokkel NUMBER
);

-- Program texts, one column per language
create table programtekster (
nokkel NUMBER,
isytype VARCHAR2(20),
kode VARCHAR2(100),
tekst_no VARCHAR2(2000),
tekst_en VARCHAR2(2000),
tekst_se VARCHAR2(2000),
tekst_de VARCHAR2(2000),
tekst_es VARCHAR2(2000),
tekst_fr VARCHAR2(2000),
tekst_lang VARCHAR2(2000)
);

-- Report texts, one column per language
create table localized_text (
object_name VARCHAR2(100),
text_code VARCHAR2(100),
text_no VARCHAR2(2000),
text_en VARCHAR2(2000),
text_se VARCHAR2(2000),
text_de VARCHAR2(2000),
text_es VARCHAR2(2000),
text_fr VARCHAR2(2000)
);

-- E-mail notifications by category, status and approval
create table emailnotifications (
category VARCHAR2(20),
status VARCHAR2(20),
approval VARCHAR2(20),
auto VARCHAR2(1),
to_person VARCHAR2(255),
to_department VARCHAR2(255),
to_arbeidsgruppe VARCHAR2(255),
cc_person VARCHAR2(255),
cc_department VARCHAR2(255),
cc_arbeidsgruppe VARCHAR2(255),
attachment VARCHAR2(1),
wo_attachment VARCHAR2(1),
subject_no VARCHAR2(255),
subject_en VARCHAR2(255),
subject_se VARCHAR2(255),
subject_de VARCHAR2(255),
subject_es VARCHAR2(255),
subject_fr VARCHAR2(255),
body_no VARCHAR2(2000),
body_en VARCHAR2(2000),
body_se VARCHAR2(2000),
body_de VARCHAR2(2000),
body_es VARCHAR2(2000),
body_fr VARCHAR2(2000)
);

-- Installation and mail setup (the first row is used)
create table jtexternalsetup (
inst_type VARCHAR2(30),
clickonceurl VARCHAR2(255),
rdpfile VARCHAR2(255),
mail_sendtype VARCHAR2(30),
mail_fromaddresstype VARCHAR2(30),
mail_fromaddress VARCHAR2(255),
mail_fromname VARCHAR2(255),
mail_linkurl VARCHAR2(255),
subjecttext_exec_no VARCHAR2(255),
subjecttext_exec_en VARCHAR2(255),
subjecttext_exec_se VARCHAR2(255),
subjecttext_exec_de VARCHAR2(255),
subjecttext_exec_es VARCHAR2(255),
subjecttext_exec_fr VARCHAR2(255),
bodytext_exec_no CLOB,
bodytext_exec_en CLOB,
bodytext_exec_se CLOB,
bodytext_exec_de CLOB,
bodytext_exec_es CLOB,
bodytext_exec_fr CLOB,
subjecttext_info_no VARCHAR2(255),
subjecttext_info_en VARCHAR2(255),
subjecttext_info_se VARCHAR2(255),
subjecttext_info_de VARCHAR2(255),
subjecttext_info_es VARCHAR2(255),
subjecttext_info_fr VARCHAR2(255),
bodytext_info_no CLOB,
bodytext_info_en CLOB,
bodytext_info_se CLOB,
bodytext_info_de CLOB,
bodytext_info_es CLOB,
bodytext_info_fr CLOB,
subjecttext_docalert_no VARCHAR2(255),
subjecttext_docalert_en VARCHAR2(255),
subjecttext_docalert_se VARCHAR2(255),
subjecttext_docalert_de VARCHAR2(255),
subjecttext_docalert_es VARCHAR2(255),
subjecttext_docalert_fr VARCHAR2(255),
bodytext_docalert_no CLOB,
bodytext_docalert_en CLOB,
bodytext_docalert_se CLOB,
bodytext_docalert_de CLOB,
bodytext_docalert_es CLOB,
bodytext_docalert_fr CLOB
);

-- NS 3459 export setup
create table ns3459setup (
versjon VARCHAR2(10),
beskrivelse VARCHAR2(255),
filnavn VARCHAR2(255),
firmanavn VARCHAR2(255),
person VARCHAR2(255),
grpnivaa1 VARCHAR2(50),
grpnivaa2 VARCHAR2(50),
grpnivaa3 VARCHAR2(50),
grpnivaa4 VARCHAR2(50),
grpnivaa5 VARCHAR2(50),
grpnivaa6 VARCHAR2(50)
);

-- Invoice files: the SQL and the column layout of each line type, and the debug log of a run
create table fakt_data (
filtype VARCHAR2(30),
linjetype VARCHAR2(10),
"SQL" VARCHAR2(4000)
);

create table fakt_filformat (
filtype VARCHAR2(30),
linjetype VARCHAR2(10),
nr NUMBER,
fra NUMBER,
til NUMBER,
lengde NUMBER,
internt_navn VARCHAR2(100),
isyfelt VARCHAR2(255),
gardeto_beskrivelse VARCHAR2(255),
verdi VARCHAR2(255),
justering VARCHAR2(1),
justeringskarakter VARCHAR2(1),
kunde_lev VARCHAR2(10),
header VARCHAR2(1),
artdet VARCHAR2(1),
tekstdet VARCHAR2(1)
);

create table faktfildebug (
batch_id NUMBER,
bilagnr NUMBER,
linjetype VARCHAR2(10),
linjenr NUMBER,
fra NUMBER,
til NUMBER,
lengde NUMBER,
interntnavn VARCHAR2(100),
gardetofelt VARCHAR2(255),
gardetobeskrivelse VARCHAR2(255),
justering VARCHAR2(1),
justeringskarakter VARCHAR2(1),
verdi VARCHAR2(2000),
verdilengde NUMBER
);

-- Database update: the tables whose rows make the standard data, the log of updates and the
-- program's own tables
create table genererstandarddata (
tabellnavn VARCHAR2(30),
sqlkommando VARCHAR2(4000),
sortering NUMBER
);

create table dbupdatelog (
dato_oppdatert DATE,
gml_dbversjon VARCHAR2(255),
ny_dbversjon VARCHAR2(255),
appversjon VARCHAR2(255),
updatetype VARCHAR2(255)
);

create table jttabeller (
tabellnavn VARCHAR2(30)
);

-- Log of the ISY configuration read
create table isyeconfiglog (
databasenavn VARCHAR2(255),
tabellnavn VARCHAR2(100),
nokkel VARCHAR2(255),
melding VARCHAR2(2000)
);

-- A user's shortcuts to objects
create table user_shortcuts (
userid VARCHAR2(30),
objectid NUMBER,
kategori VARCHAR2(50)
);

-- Equipment picked out for a job plan run
create table temp_extobjects (
objid NUMBER
);

-- History moved from a job specification
create table oldhistory (
objectid NUMBER,
dato DATE,
brukerid VARCHAR2(30),
historikk VARCHAR2(4000)
);
