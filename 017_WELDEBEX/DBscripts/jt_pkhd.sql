-- Package jobt_dbpk: functions that the program's own SQL calls by name (list queries, reports,
-- running numbers). Run by cJTDBUpdate.UpdateDortaZaDBFromRes before jt_pkbd (the body).
-- The members the program calls but whose rule its code does not tell (finnutstyrkode,
-- finnomradeobject, dok_priv_les) and the job plan procedures GENERATEJOBPLAN, GENERATEJOBPLANEQ,
-- GENERATEJOBPLANJOB and GENERATEJOBPLANJS (the program generates the plan itself with
-- GENJOBPLANFROM Code) are not in it.
create or replace package jobt_dbpk as
function checkcondlimit(p_verdi in number, p_grense in number, p_type in varchar2) return number;
function is_number(p_tekst in varchar2) return number;
function finnokoperiode(p_dato in date) return number;
end jobt_dbpk;
