-- Package body gardeto_util (spec in GARDETOHelpFunctions_spec).
-- The body goes to the server as one statement with its lines joined, so it holds no line comments.
--
-- styring_navn: the name of how a job or job specification is controlled (dsp_styringstype in the
-- job plan, job history and job specification lists, and the job type of the object summaries,
-- cFunctions.WorkOrderControlType). Values the caller leaves empty are read from the job
-- (t24jobb_historikk, by p_objectid) and from its specification (t29jobb_spesifikasjon, by
-- p_js_objectid). The names are those of cJobSpes.StyringstypeText, with the interval of calendar
-- and multi control and the circumstance of circumstance control added from the arguments given
-- for them. 1 calendar, 2 counter, 4 circumstance, 5 one-time job (the special job codes for
-- fault, deviation and correction jobs, an ordered one for status C), 6 multi, 7 condition and
-- 8 fault (the control types of ChooseControlType), an ordered job (bestilling B) is an order.
-- A job without specification whose code is one of the one-time codes counts as a one-time job.
--
-- getmonthbynumer: the month name of a month number (the names of the month list of the budget
-- messages), empty outside 1 to 12.
--
-- getftaconseqtext: the consequences of a damage list (ftaconseq rows of ftadamlist_id) as one
-- text, each as its consequence ratio, id and description, as the FTACONSRATIO value list shows it.
create or replace package body gardeto_util as
function styring_navn(p_js_objectid in number, p_status_k in varchar2, p_jobbspes_k in varchar2, p_styringstype in varchar2, p_tidant_forf in varchar2, p_hvatid_forf in varchar2, p_omstendig_k1 in varchar2, p_objectid in number) return varchar2
is
v_js_objectid number := p_js_objectid;
v_status_k varchar2(10) := p_status_k;
v_jobbspes_k varchar2(30) := p_jobbspes_k;
v_styringstype varchar2(10) := p_styringstype;
v_tidant_forf varchar2(30) := p_tidant_forf;
v_hvatid_forf varchar2(10) := p_hvatid_forf;
v_omstendig_k1 varchar2(10) := p_omstendig_k1;
v_bestilling varchar2(1);
v_navn varchar2(100);
begin
if p_objectid is not null then
for rjob in (select js_objectid, status_k, jobbspes_k, bestilling, omstendig_k from t24jobb_historikk where objectid = p_objectid) loop
v_js_objectid := nvl(v_js_objectid, rjob.js_objectid);
v_status_k := nvl(v_status_k, rjob.status_k);
v_jobbspes_k := nvl(v_jobbspes_k, rjob.jobbspes_k);
v_bestilling := rjob.bestilling;
v_omstendig_k1 := nvl(v_omstendig_k1, rjob.omstendig_k);
exit;
end loop;
end if;
if v_js_objectid is not null then
for rspes in (select jobbspes_k, styringstype, tidant_forf, hvatid_forf, omstendig_k1 from t29jobb_spesifikasjon where objectid = v_js_objectid) loop
v_jobbspes_k := nvl(v_jobbspes_k, rspes.jobbspes_k);
v_styringstype := nvl(v_styringstype, rspes.styringstype);
v_tidant_forf := nvl(v_tidant_forf, rspes.tidant_forf);
v_hvatid_forf := nvl(v_hvatid_forf, rspes.hvatid_forf);
v_omstendig_k1 := nvl(v_omstendig_k1, rspes.omstendig_k1);
exit;
end loop;
end if;
if v_styringstype is null and v_jobbspes_k in ('++', '**', '??', '§*', '§?') then
v_styringstype := '5';
end if;
if v_bestilling = 'B' then
v_navn := 'BESTILLING';
elsif v_styringstype = '1' or v_styringstype = '6' then
if v_styringstype = '1' then
v_navn := 'KALENDER';
else
v_navn := 'MULTI';
end if;
if v_tidant_forf is not null and v_hvatid_forf is not null then
v_navn := v_navn || ' ' || v_tidant_forf || ' ' || v_hvatid_forf;
end if;
elsif v_styringstype = '2' then
v_navn := 'TELLER';
elsif v_styringstype = '4' then
v_navn := 'OMSTENDIGHET';
if v_omstendig_k1 is not null then
v_navn := v_navn || ' ' || v_omstendig_k1;
end if;
elsif v_styringstype = '7' then
v_navn := 'TILSTAND';
elsif v_styringstype = '5' or v_styringstype = '8' then
if v_jobbspes_k = '**' then
v_navn := 'FEILJOBB';
elsif v_jobbspes_k = '??' then
v_navn := 'AVVIKSJOBB';
elsif v_jobbspes_k = '§*' then
v_navn := 'KORREKSJON F';
elsif v_jobbspes_k = '§?' then
v_navn := 'KORREKSJON A';
elsif v_status_k = 'C' then
v_navn := 'BESTILLING';
elsif v_styringstype = '8' then
v_navn := 'FEILJOBB';
else
v_navn := 'ENGANGSJOBB';
end if;
else
v_navn := '***INGEN!***';
end if;
return v_navn;
end styring_navn;
function getmonthbynumer(p_month in number) return varchar2
is
begin
return case p_month when 1 then 'Januar' when 2 then 'Februar' when 3 then 'Mars' when 4 then 'April' when 5 then 'Mai' when 6 then 'Juni' when 7 then 'Juli' when 8 then 'August' when 9 then 'September' when 10 then 'Oktober' when 11 then 'November' when 12 then 'Desember' else null end;
end getmonthbynumer;
function getftaconseqtext(p_ftadamlist_id in number) return varchar2
is
v_tekst varchar2(2000);
begin
if p_ftadamlist_id is null then
return null;
end if;
for rcons in (select c.ftaconsratio_id, r.description from ftaconseq c left outer join ftaconsratio r on r.ftaconsratio_id = c.ftaconsratio_id where c.ftadamlist_id = p_ftadamlist_id and c.ftaconsratio_id is not null order by c.ftaconsratio_id) loop
if v_tekst is null then
v_tekst := substr(rcons.ftaconsratio_id || ' - ' || rcons.description, 1, 2000);
else
v_tekst := substr(v_tekst || ', ' || rcons.ftaconsratio_id || ' - ' || rcons.description, 1, 2000);
end if;
end loop;
return v_tekst;
end getftaconseqtext;
end gardeto_util;
