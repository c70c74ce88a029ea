-- Code lists of the program: job categories, priorities, status names, failure modes and causes,
-- NS 3420 task types and procedures with their import twins, article, fee, object and activity codes,
-- measure types, storage codes, personnel categories, relation codes, equipment types and the like.
-- Primary keys are in jt_kodetabs_con.

-- Job status names (jtjobbstatusnavn), SYS-prefixed rows name the system statuses
create table jtjobbstatusnavn
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Defect status names
create table jtfeilstatusnavn
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Priorities, one set per kategori (J jobs, F defects, BUDGET, BUDGET_INT)
create table jtprioritet
(
kode         VARCHAR2(10) NOT NULL,
kategori     VARCHAR2(20) NOT NULL,
sortering    NUMBER(10),
ledetekst_no VARCHAR2(255),
ledetekst_en VARCHAR2(255),
ledetekst_se VARCHAR2(255),
ledetekst_de VARCHAR2(255),
ledetekst_es VARCHAR2(255),
ledetekst_fr VARCHAR2(255)
);

-- Message statuses per message type
create table message_status
(
code              VARCHAR2(5) NOT NULL,
message_type_code VARCHAR2(5) NOT NULL,
description       VARCHAR2(4000)
);

-- Time units
create table tidsenheter
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Work processes named on the wizard buttons
create table arbeidsprosesser
(
kode           VARCHAR2(50) NOT NULL,
kategori       VARCHAR2(50) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Key figure types shown on the KPI charts
create table jtmaltallstyper
(
type           VARCHAR2(50) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Job categories (departments)
create table t23jobb_kategori
(
jobbkat_k        VARCHAR2(10) NOT NULL,
beskrivelse_no   VARCHAR2(255),
beskrivelse_en   VARCHAR2(255),
beskrivelse_se   VARCHAR2(255),
beskrivelse_de   VARCHAR2(255),
beskrivelse_es   VARCHAR2(255),
beskrivelse_fr   VARCHAR2(255),
status           VARCHAR2(1),
indeks           NUMBER(10),
flagged          VARCHAR2(1),
leder_person_k   VARCHAR2(30),
leder_firma_k    VARCHAR2(30),
ownerdep         VARCHAR2(1),
object_code      VARCHAR2(30),
responsible_code VARCHAR2(30)
);

-- Personnel categories
create table t41personell_kategori
(
perskat_k      VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
pris           NUMBER(15,2),
intern_time    VARCHAR2(1),
status         VARCHAR2(1)
);

-- Circumstances
create table t123omstendighet
(
omstendig_k    VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
status_k       VARCHAR2(1)
);

-- Causes
create table t124arsak
(
arsak_k        VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
status_k       VARCHAR2(1)
);

-- Classifications
create table t127klassifisering
(
viktig_k       VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Failure modes
create table t116feilmode
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
rcmkat         VARCHAR2(10),
godkjent       VARCHAR2(1),
opprettet_av   VARCHAR2(10),
kommentar      VARCHAR2(500),
utstyr         VARCHAR2(255)
);

-- Failure causes
create table t117feilaarsak
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
rcmkat         VARCHAR2(10),
godkjent       VARCHAR2(1),
opprettet_av   VARCHAR2(10),
kommentar      VARCHAR2(500),
utstyr         VARCHAR2(255)
);

-- Failure detection
create table t118feildeteksjon
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Failure call-outs
create table t187feilutrykning
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Deviation types
create table t138avvikstype
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Deviation consequences
create table t139av_konsekvens
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Deviation areas
create table t140av_komraade
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Deviation procedures
create table t141av_prosedyre
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- HAZOP guide words
create table hazopledeord
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
type           VARCHAR2(10)
);

-- Document types
create table t113dok_type
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
type_start     VARCHAR2(500),
type_ext       VARCHAR2(3)
);

-- Storage codes
create table t32lagrings_kode
(
lagring_k      VARCHAR2(10) NOT NULL,
type           VARCHAR2(10),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Relation codes
create table t74relasjonskode
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Equipment types, utstyr_k is unique within kategori
create table t77utstyr_type
(
utstyr_k       VARCHAR2(30) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
kategori       VARCHAR2(10) NOT NULL
);

-- Technical property definitions of the equipment types
create table t136tekn_type
(
utstyr_k       VARCHAR2(30) NOT NULL,
kategori       VARCHAR2(10) NOT NULL,
tek_nr         NUMBER NOT NULL,
ledetekst_no   VARCHAR2(255),
ledetekst_en   VARCHAR2(255),
ledetekst_se   VARCHAR2(255),
ledetekst_de   VARCHAR2(255),
ledetekst_es   VARCHAR2(255),
ledetekst_fr   VARCHAR2(255),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
enhet          VARCHAR2(30),
laast          VARCHAR2(1),
sortering      NUMBER,
gruppering     VARCHAR2(30),
gruppetype     VARCHAR2(10),
lov_type       VARCHAR2(20),
lov_sql        VARCHAR2(2000),
validatetype   VARCHAR2(20),
validatesql    VARCHAR2(2000),
obligatorisk   VARCHAR2(1),
felttype       VARCHAR2(20)
);

-- Value lists of the technical properties
create table t136tekn_type_values
(
utstyr_k       VARCHAR2(30) NOT NULL,
kategori       VARCHAR2(10) NOT NULL,
tek_nr         NUMBER NOT NULL,
value_code     VARCHAR2(20) NOT NULL,
description_no VARCHAR2(255),
description_en VARCHAR2(255),
description_se VARCHAR2(255),
description_de VARCHAR2(255),
description_es VARCHAR2(255),
description_fr VARCHAR2(255)
);

-- Themes
create table t148tema
(
tema_k VARCHAR2(10) NOT NULL,
tema_t VARCHAR2(255)
);

-- Article codes
create table t151artskode
(
kode        VARCHAR2(30) NOT NULL,
navn        VARCHAR2(255),
skjult_kode VARCHAR2(1)
);

-- Fee codes
create table t152avgiftskode
(
kode       VARCHAR2(30) NOT NULL,
navn       VARCHAR2(255),
avg_type   VARCHAR2(1),
sats_belop NUMBER
);

-- Object codes (cost centres)
create table t153objektkode
(
kode     VARCHAR2(30) NOT NULL,
navn     VARCHAR2(255),
omrade_k VARCHAR2(10),
gruppe_k VARCHAR2(10),
aar      NUMBER
);

-- Activity codes (accounts)
create table t154aktivitetskode
(
kode     VARCHAR2(30) NOT NULL,
navn     VARCHAR2(255),
firma_k  VARCHAR2(30),
person_k VARCHAR2(10)
);

-- Measure types
create table t157maletype
(
maletype       VARCHAR2(20) NOT NULL,
verditype      VARCHAR2(1),
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Value lists of the measure types
create table t158maletype_verdi
(
maletype       VARCHAR2(20) NOT NULL,
rang           NUMBER NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Condition parameters
create table t159tilstandsparam
(
paramnr        NUMBER NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255),
kategori       VARCHAR2(20),
maletype       VARCHAR2(20),
benevning      VARCHAR2(50),
nedre_verdi    NUMBER,
ovre_verdi     NUMBER
);

-- Job categories a user may see
create table t122bruk_a
(
brukerid  VARCHAR2(30),
jobbkat_k VARCHAR2(10)
);

-- Areas and objects a user may reach, with the right (Les, Skriv, Slett, Ingen)
create table t122bruk_o
(
brukerid  VARCHAR2(30),
kategori  VARCHAR2(10),
omrade_k  VARCHAR2(10),
objid     NUMBER,
nivaa     NUMBER,
rettighet VARCHAR2(10)
);

-- Workflow types
create table t273workflow_types
(
kode VARCHAR2(10) NOT NULL
);

-- Right of use types
create table t275bruksrett_type
(
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Development case kinds
create table t280utviklingssakart
(
saksart        VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- Development case statuses per case kind
create table t281utviklingsstatus
(
saksart        VARCHAR2(10) NOT NULL,
kode           VARCHAR2(10) NOT NULL,
beskrivelse_no VARCHAR2(255),
beskrivelse_en VARCHAR2(255),
beskrivelse_se VARCHAR2(255),
beskrivelse_de VARCHAR2(255),
beskrivelse_es VARCHAR2(255),
beskrivelse_fr VARCHAR2(255)
);

-- NS 3420 task types
create table std_tasktype
(
tasktype_code   VARCHAR2(30) NOT NULL,
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- NS 3420 task procedures
create table std_taskproc
(
taskproc_code   VARCHAR2(50) NOT NULL,
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(1000),
description_en  VARCHAR2(1000),
description_se  VARCHAR2(1000),
description_de  VARCHAR2(1000),
description_es  VARCHAR2(1000),
description_fr  VARCHAR2(1000),
tasktype        VARCHAR2(10),
unittype        VARCHAR2(100),
objgrp_code     VARCHAR2(30),
objgrp_type     VARCHAR2(30),
quality_code    VARCHAR2(10),
stdtekst        VARCHAR2(4000),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- Parameters of the task procedures, by isyindex (100 is the quantity)
create table std_taskproc_det
(
taskproc_code   VARCHAR2(50) NOT NULL,
isyindex        NUMBER NOT NULL,
description_no  VARCHAR2(500),
description_en  VARCHAR2(500),
description_se  VARCHAR2(500),
description_de  VARCHAR2(500),
description_es  VARCHAR2(500),
description_fr  VARCHAR2(500),
fieldtype       VARCHAR2(20),
isyfieldmapping VARCHAR2(30),
unit            VARCHAR2(30),
def_value       VARCHAR2(2000),
lovsql          VARCHAR2(2000),
object_task     VARCHAR2(1),
obligatorisk    VARCHAR2(1),
update_std_val  VARCHAR2(1),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);

-- Value lists of the parameters
create table std_taskproc_det_values
(
taskproc_code   VARCHAR2(50) NOT NULL,
isyindex        NUMBER NOT NULL,
value_code      VARCHAR2(20) NOT NULL,
value_text      VARCHAR2(255),
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
std_text        VARCHAR2(2000),
fieldtype       VARCHAR2(20),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);

-- std_tasktype_raw, import twin, filled from the NS file before the standard tables are regenerated
create table std_tasktype_raw
(
tasktype_code   VARCHAR2(30),
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- std_taskproc_raw, import twin, filled from the NS file before the standard tables are regenerated
create table std_taskproc_raw
(
taskproc_code   VARCHAR2(50),
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(1000),
description_en  VARCHAR2(1000),
description_se  VARCHAR2(1000),
description_de  VARCHAR2(1000),
description_es  VARCHAR2(1000),
description_fr  VARCHAR2(1000),
tasktype        VARCHAR2(10),
unittype        VARCHAR2(100),
objgrp_code     VARCHAR2(30),
objgrp_type     VARCHAR2(30),
quality_code    VARCHAR2(10),
stdtekst        VARCHAR2(4000),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- std_taskproc_det_raw, import twin, filled from the NS file before the standard tables are regenerated
create table std_taskproc_det_raw
(
taskproc_code   VARCHAR2(50),
isyindex        NUMBER,
description_no  VARCHAR2(500),
description_en  VARCHAR2(500),
description_se  VARCHAR2(500),
description_de  VARCHAR2(500),
description_es  VARCHAR2(500),
description_fr  VARCHAR2(500),
fieldtype       VARCHAR2(20),
isyfieldmapping VARCHAR2(30),
unit            VARCHAR2(30),
def_value       VARCHAR2(2000),
lovsql          VARCHAR2(2000),
object_task     VARCHAR2(1),
obligatorisk    VARCHAR2(1),
update_std_val  VARCHAR2(1),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);

-- std_taskproc_det_values_raw, import twin, filled from the NS file before the standard tables are regenerated
create table std_taskproc_det_values_raw
(
taskproc_code   VARCHAR2(50),
isyindex        NUMBER,
value_code      VARCHAR2(20),
value_text      VARCHAR2(255),
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
std_text        VARCHAR2(2000),
fieldtype       VARCHAR2(20),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);

-- std_tasktype_temp, snapshot twin, taken before the standard tables are regenerated
create table std_tasktype_temp
(
tasktype_code   VARCHAR2(30),
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- std_taskproc_temp, snapshot twin, taken before the standard tables are regenerated
create table std_taskproc_temp
(
taskproc_code   VARCHAR2(50),
parent_code     VARCHAR2(30),
codelevel       NUMBER,
description_no  VARCHAR2(1000),
description_en  VARCHAR2(1000),
description_se  VARCHAR2(1000),
description_de  VARCHAR2(1000),
description_es  VARCHAR2(1000),
description_fr  VARCHAR2(1000),
tasktype        VARCHAR2(10),
unittype        VARCHAR2(100),
objgrp_code     VARCHAR2(30),
objgrp_type     VARCHAR2(30),
quality_code    VARCHAR2(10),
stdtekst        VARCHAR2(4000),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20),
ns_code         VARCHAR2(30)
);

-- std_taskproc_det_temp, snapshot twin, taken before the standard tables are regenerated
create table std_taskproc_det_temp
(
taskproc_code   VARCHAR2(50),
isyindex        NUMBER,
description_no  VARCHAR2(500),
description_en  VARCHAR2(500),
description_se  VARCHAR2(500),
description_de  VARCHAR2(500),
description_es  VARCHAR2(500),
description_fr  VARCHAR2(500),
fieldtype       VARCHAR2(20),
isyfieldmapping VARCHAR2(30),
unit            VARCHAR2(30),
def_value       VARCHAR2(2000),
lovsql          VARCHAR2(2000),
object_task     VARCHAR2(1),
obligatorisk    VARCHAR2(1),
update_std_val  VARCHAR2(1),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);

-- std_taskproc_det_values_temp, snapshot twin, taken before the standard tables are regenerated
create table std_taskproc_det_values_temp
(
taskproc_code   VARCHAR2(50),
isyindex        NUMBER,
value_code      VARCHAR2(20),
value_text      VARCHAR2(255),
description_no  VARCHAR2(255),
description_en  VARCHAR2(255),
description_se  VARCHAR2(255),
description_de  VARCHAR2(255),
description_es  VARCHAR2(255),
description_fr  VARCHAR2(255),
std_text        VARCHAR2(2000),
fieldtype       VARCHAR2(20),
created_from_ns VARCHAR2(1),
ns_version      VARCHAR2(20)
);
