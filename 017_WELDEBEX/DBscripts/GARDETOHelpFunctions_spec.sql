-- Package gardeto_util: helper functions that the program's list and object SQL calls in its
-- select lists (job control type names, month names, consequence texts of damage lists).
-- Run by cJTDBUpdate.UpdateDortaZaDBFromRes before GARDETOHelpFunctions_body.
create or replace package gardeto_util as
function styring_navn(p_js_objectid in number, p_status_k in varchar2, p_jobbspes_k in varchar2, p_styringstype in varchar2, p_tidant_forf in varchar2, p_hvatid_forf in varchar2, p_omstendig_k1 in varchar2, p_objectid in number) return varchar2;
function getmonthbynumer(p_month in number) return varchar2;
function getftaconseqtext(p_ftadamlist_id in number) return varchar2;
end gardeto_util;
