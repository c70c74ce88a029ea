/*
 * Stores SQL text in configuration tables by building UPDATE statements whose string literal is
 * itself a query, and passing each one to RunCommand in turn. Each of the three update methods
 * targets the query column of one table: listledetekster, jt_objsamlemapper or isylov. Parts of
 * each stored query come from gardetoDBC helper calls. Those calls are evaluated in C# while the
 * statement is built, so the stored text is fixed at that moment. Tokens such as {paramnr},
 * {objectid} or p_objectid_p are written into the stored text unchanged and are not filled here.
 */
using System.Linq;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using JTUserMessage;
using DBscripts;

namespace WELDEBEX.Installasjon
{
    //Class containing methods to set the update or install SQL command
    public partial class gardetoConfigSQL
    {
        /// <summary>
        /// Each statement picks one row by listtype DETAIL, a listnavn, an indeks, the STANDARD
        /// profile and a fixed user id. If no row matches, the update has nothing to change. No two
        /// statements share a key combination, so none overwrites another's stored text.
        /// </summary>
        public void UpdateListledetekster_LovSQL()
        {

            string command = "";

            // This value-list query is keyed by a parameter number. t159tilstandsparam gives the
            // maletype for {paramnr}, t158maletype_verdi gives its values, and order by 1 sorts on
            // the first column. The same text is stored under indeks 8, 9 and 11 of KODE_KONSEPT
            // here and of KODE_TILS below.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_KONSEPT' and indeks = '8' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_KONSEPT' and indeks = '9' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_KONSEPT' and indeks = '11' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_TILS' and indeks = '8' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_TILS' and indeks = '9' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p where v.maletype = p.maletype and p.paramnr = {paramnr} order by 1' where listtype = 'DETAIL' and listnavn = 'KODE_TILS' and indeks = '11' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);

            // Lists the tilstander linked to one job. The inner select on t161tilstander_verdi
            // gives the tilst_objectid values for {objectid}, and the join to t159tilstandsparam
            // adds the parameter row. Navn is the gardetoNvl text built from t.beskrivelse and
            // p.beskrivelse_lang.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("t.objectid") + " Kode, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_lang") + " Navn from t159tilstandsparam p, t160tilstander t where p.paramnr = t.paramnr and t.objectid in (select tilst_objectid from t161tilstander_verdi where job_objectid = {objectid})' where listtype = 'DETAIL' and listnavn = 'TILS_T_J_LAY' and indeks = '13' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            // Has the same shape as the query above, but the linking table is t246js_tilstander
            // keyed by js_objectid, not t161tilstander_verdi keyed by job_objectid.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("t.objectid") + " Kode, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_lang") + " Navn from t159tilstandsparam p, t160tilstander t where p.paramnr = t.paramnr and t.objectid in (select tilst_objectid from t246js_tilstander where js_objectid = {objectid})' where listtype = 'DETAIL' and listnavn = 'TILS_T_JS_LAY' and indeks = '13' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            // Uses identical text to the TILS_T_J_LAY query, stored under TILS_T_JU_LAY indeks 9.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("t.objectid") + " Kode, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_lang") + " Navn from t159tilstandsparam p, t160tilstander t where p.paramnr = t.paramnr and t.objectid in (select tilst_objectid from t161tilstander_verdi where job_objectid = {objectid})' where listtype = 'DETAIL' and listnavn = 'TILS_T_JU_LAY' and indeks = '9' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            // Here the value list is reached from one tilstand row: t160tilstander maps
            // {tilst_objectid} to a paramnr, which leads to the maletype and its values. The
            // TILST_AVL rows below reuse exactly this text.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILS_T_JU_LAY' and indeks = '15' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);

            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL1' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL2' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL3_BAND' and indeks = '3' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL4' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL4' and indeks = '3' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL4' and indeks = '4' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL5' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILST_AVL6' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            // Uses the same value-list query, but the token is {objectid} rather than
            // {tilst_objectid}, so whatever fills it must supply the tilstand's object id under
            // that name.
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILSTAND_U_LAY' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
            
            command = "update listledetekster set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {objectid} order by 1' where listtype = 'DETAIL' and listnavn = 'TILSTAND_U_LAY' and indeks = '3' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);

            // Takes no token. The left outer joins keep every pro row even without a proproground
            // link, and in that case the proground columns come back null. Each scalar subquery
            // likewise yields null when its code has no match.
            command = "update listledetekster set lovsql = 'select pro.*,  (select zip_township from prozip where prozip_code = pro.prozip_code) as zip_township,  (select municipality from promunic where promunic_code = pro.promunic_code) as municipality,  (select name from protown where protown_code = pro.protown_code) as protown,  proground.komm,  proground.gnr,  proground.bnr,  proground.snr,  proground.fnr,  proground.proground_code  from pro left outer join proproground on (pro.pro_code = proproground.pro_code) left outer join proground on (proproground.proground_code = proground.proground_code)' where listtype = 'DETAIL' and listnavn = 'PROTRANSREL_OLD' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            RunCommand(command);
        }

        /// <summary>
        /// Both stored queries select one folder description row from dual, but only when at least
        /// one t100jobbplan row passes the exists test. Otherwise the stored query returns no rows.
        /// </summary>
        public void UpdateJT_Objsamlemapper_SQL()
        {

            string command = "";

            // Doubled quotes become single quotes in the stored text, so ''U'' is stored as 'U'. A
            // job plan counts when the gardetoDateToIntC text for u.forfdato is strictly less than
            // the gardetoDateToIntNowC text and its status_k is none of U, D, I, H or C. This FORF
            // row compares u.k1 to the quoted token p_k1_p.
            command = "update jt_objsamlemapper set sql = 'select ''Forfalte arbeidsordrer'' as MappeNavn_no, ''Due work orders'' as MappeNavn_en, ''Forfalte oppgaver'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN_FORFACC'' as MappeKategori, ''Ordre'' as MappeIkon from dual ObjFolders where exists (select 1 from t100jobbplan u where " + gardetoDBC.gardetoDateToIntC("u.forfdato") + " < " + gardetoDBC.gardetoDateToIntNowC() + " and u.status_k not in (''U'',''D'',''I'',''H'',''C'') and u.k1 = ''p_k1_p'')' where objtypeid = 'FORF'";
            RunCommand(command);

            // Differs from FORF in three ways: MappeKategori is JOBPLAN_FORF, an extra
            // ParentKategori column 'U' is returned, and u.objid is compared to p_objectid_p
            // without quotes. The substituted value is therefore read as a bare value, not a
            // string literal.
            command = "update jt_objsamlemapper set sql = 'select ''Forfalte arbeidsordrer'' as MappeNavn_no, ''Due work orders'' as MappeNavn_en, ''Forfalte oppgaver'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN_FORF'' as MappeKategori, ''Ordre'' as MappeIkon, ''U'' as ParentKategori from dual ObjFolders where exists (select 1 from t100jobbplan u where " + gardetoDBC.gardetoDateToIntC("u.forfdato") + " < " + gardetoDBC.gardetoDateToIntNowC() + " and u.status_k not in (''U'',''D'',''I'',''H'',''C'') and u.objid = p_objectid_p)' where objtypeid = 'litenforf'";
            RunCommand(command);
        }

        public void UpdateIsylov_LovSQL()
        {

            string command = "";

            // In this code list the first column is the raw id, and the second joins the id text,
            // ' - ' and the description. For id 3 with description Pump, the second column reads 3
            // - Pump if the helper yields the plain digits.
            command = "update isylov set lovsql = 'select ftaconsratio_id, " + gardetoDBC.gardetoNumberToString("ftaconsratio_id") + " || '' - '' || description from ftaconsratio order by 1' where kode = 'FTACONSRATIO'";
            RunCommand(command);

            // Stores the same value list as the TILST_AVL rows in listledetekster, keyed by
            // {objectid}. It has no order by clause, so row order is left to the database.
            command = "update isylov set lovsql = 'select " + gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {objectid}' where kode = 'TILST_VERDI'";
            RunCommand(command);

            // {proland_code} sits inside doubled quotes, so once the token is filled the stored
            // query compares proland_code as a string literal. The left outer join keeps equipment
            // rows with no objgrptype match, and o.description_lang is then null inside the
            // gardetoNvl text.
            command = "update isylov set lovsql = 'select " + gardetoDBC.gardetoNumberToString("u.objid") + " kode_skjult, " + gardetoDBC.gardetoNvl("u.navn", "o.description_lang") + " navn from utstyr u left outer join objgrptype o on (u.objgrp_code = o.objgrp_code and u.objgrp_type = o.objgrp_type) where u.proland_code = ''{proland_code}''' where kode = 'UTS_UTEANLOBJ'";
            RunCommand(command);

            // This row keeps u.objid unconverted, while UTS_UTEANLOBJ above wraps it with
            // gardetoNumberToString. The two lookups can therefore return different column types for
            // kode_skjult.
            command = "update isylov set lovsql = 'select u.objid kode_skjult, " + gardetoDBC.gardetoNvl("u.navn", "o.description_lang") + " navn from utstyr u left outer join objgrptype o on (u.objgrp_code = o.objgrp_code and u.objgrp_type = o.objgrp_type) where u.proland_code = ''XXXXX''' where kode = 'UTS_OBJGRPTYPE'";
            // The filter value here is a fixed literal, not a token, so this lookup matches the
            // same rows whatever context runs it.
            RunCommand(command);
        }

        /// <summary>
        /// Only records the two arguments; nothing is sent to the database until one of the update
        /// methods is called on the instance.
        /// </summary>
        public gardetoConfigSQL(bool b_update, string s_dbtype)
        {
            b_runupdatecommand = b_update;
            databasetype = s_dbtype;
        }



    }
}
