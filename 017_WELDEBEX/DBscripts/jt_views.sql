-- Views the program reads. Created after the tables, keys and packages.
-- v_anlegg_navn_k1_10: every equipment row (utstyr) with the codes of its levels k1..k10, the
-- name of each level (k1n..k10n for the EF model EquipmentCodeAndName and the history lists,
-- k1_name..k10_name for GARDETOParentObject), the functional location funk_sted (the codes
-- joined by dots, unused levels left out, as cCommonSQL.CreateFullEquipmentcode builds it),
-- status and kategori, the property and outdoor area with their names, and the object group
-- and type. A level name is the name of the row of the same kategori at that level with the
-- same codes, none for an unused level.
create or replace view v_anlegg_navn_k1_10 as select v.objid,
v.kategori,
v.status,
v.k1,
v.k2,
v.k3,
v.k4,
v.k5,
v.k6,
v.k7,
v.k8,
v.k9,
v.k10,
v.k1n,
v.k2n,
v.k3n,
v.k4n,
v.k5n,
v.k6n,
v.k7n,
v.k8n,
v.k9n,
v.k10n,
v.k1n k1_name,
v.k2n k2_name,
v.k3n k3_name,
v.k4n k4_name,
v.k5n k5_name,
v.k6n k6_name,
v.k7n k7_name,
v.k8n k8_name,
v.k9n k9_name,
v.k10n k10_name,
v.funk_sted,
v.pro_code,
v.pro_name,
v.proland_code,
v.proland_name,
v.objgrp_code,
v.objgrp_type
from (select u.objid,
u.kategori,
u.status,
u.k1,
u.k2,
u.k3,
u.k4,
u.k5,
u.k6,
u.k7,
u.k8,
u.k9,
u.k10,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 1 and h.k1 = u.k1 and u.k1 <> '.') k1n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 2 and h.k1 = u.k1 and h.k2 = u.k2 and u.k2 <> '.') k2n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 3 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and u.k3 <> '.') k3n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 4 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and u.k4 <> '.') k4n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 5 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and u.k5 <> '.') k5n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 6 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and h.k6 = u.k6 and u.k6 <> '.') k6n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 7 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and h.k6 = u.k6 and h.k7 = u.k7 and u.k7 <> '.') k7n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 8 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and h.k6 = u.k6 and h.k7 = u.k7 and h.k8 = u.k8 and u.k8 <> '.') k8n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 9 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and h.k6 = u.k6 and h.k7 = u.k7 and h.k8 = u.k8 and h.k9 = u.k9 and u.k9 <> '.') k9n,
(select min(h.navn) from utstyr h where h.kategori = u.kategori and h.nivaa = 10 and h.k1 = u.k1 and h.k2 = u.k2 and h.k3 = u.k3 and h.k4 = u.k4 and h.k5 = u.k5 and h.k6 = u.k6 and h.k7 = u.k7 and h.k8 = u.k8 and h.k9 = u.k9 and h.k10 = u.k10 and u.k10 <> '.') k10n,
substr(case when u.k1 <> '.' then '.' || u.k1 end || case when u.k2 <> '.' then '.' || u.k2 end || case when u.k3 <> '.' then '.' || u.k3 end || case when u.k4 <> '.' then '.' || u.k4 end || case when u.k5 <> '.' then '.' || u.k5 end || case when u.k6 <> '.' then '.' || u.k6 end || case when u.k7 <> '.' then '.' || u.k7 end || case when u.k8 <> '.' then '.' || u.k8 end || case when u.k9 <> '.' then '.' || u.k9 end || case when u.k10 <> '.' then '.' || u.k10 end, 2) funk_sted,
u.pro_code,
(select p.name from pro p where p.pro_code = u.pro_code) pro_name,
u.proland_code,
(select l.description from proland l where l.proland_code = u.proland_code) proland_name,
u.objgrp_code,
u.objgrp_type
from utstyr u) v;
-- tiltakskost: the total cost of a measure (t274tiltak.objectid), the costs (costs_job) of the
-- work orders done for it (t24jobb_historikk.tiltak_id), summed as Tiltak.SelectSQL sums them.
create or replace view tiltakskost as select j.tiltak_id objectid,
sum(c.kostnad) total_kost
from costs_job c inner join t24jobb_historikk j on c.objectid = j.objectid
where j.tiltak_id is not null
group by j.tiltak_id;
-- noofhoursjob and noofhoursjob_exec: the hours of a work order (objectid) by person (t219person_timer),
-- estimated (timer_est) and done (timer), as antall that the work order lists sum per objectid.
create or replace view noofhoursjob as select objectid, timer_est antall
from t219person_timer;
create or replace view noofhoursjob_exec as select objectid, timer antall
from t219person_timer;
-- highest_rev: the latest revision of each analysis that has revisions (rcm_revisjoner): the original
-- analysis (org_analyse_id) with its highest revision number (max_revisjon), which the analysis lists
-- show as siste_revisjon. An analysis without a revision row has none (the lists join it inner).
create or replace view highest_rev as select analyse_id org_analyse_id,
max(revisjon) max_revisjon
from rcm_revisjoner
group by analyse_id;
-- highest_risk: the highest risk of each analysis (r_analyse_id), the greatest risk number of its risk
-- rows (t166rcm_risiko), as the analysis reports take it (max(to_number(risiko))).
create or replace view highest_risk as select analyse_id r_analyse_id,
max(to_number(risiko)) risiko
from t166rcm_risiko
group by analyse_id;
-- noofjs_analyse: the number (antall) of job specifications and jobs made (t168rcm_jobb) from each
-- maintenance action (r_vedltilt_id) of an analysis (r_analyse_id), shown in the list of jobs from analyses.
create or replace view noofjs_analyse as select analyse_id r_analyse_id,
vedltilt_id r_vedltilt_id,
count(objectid) antall
from t168rcm_jobb
group by analyse_id, vedltilt_id;
