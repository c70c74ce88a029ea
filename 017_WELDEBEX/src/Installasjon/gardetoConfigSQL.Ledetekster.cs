/*
 * Stores ready-made SQL text in the lovsql, validatesql, dspsql and listsql columns of the
 * objektledetekster and listledetekster tables, one fixed configuration row per statement. Each
 * method builds an UPDATE string and passes it to RunCommand, then builds the next one.
 * Dialect-dependent fragments come from cDBFunctions and gardetoDBC while the string is being
 * built. Markers such as {pro_code} and p_objectid_p stay in the stored text as written. The
 * methods write different columns or tables, and none reads what another wrote, so they can be
 * called in any order.
 */
using JTDBConn;
using NordeNia;

namespace WELDEBEX.Installasjon
{
    public partial class gardetoConfigSQL
    {
        /// <summary>
        /// Rewrites the lookup SQL (lovsql) for four form fields. Dialect-dependent pieces are
        /// produced by cDBFunctions and gardetoDBC when the string is built, so the stored text matches
        /// the target database. Placeholders in braces such as {objgrp_code} are left as literal
        /// text in the stored SQL, to be filled in when the lookup runs.
        /// </summary>
        public void UpdateObjektledetekster_LovSQL()
        {
            // strSQL is reassigned before every RunCommand call, so each call gets exactly one
            // UPDATE statement and never text left over from the previous one.
            string strSQL = "";

            // The stored query sits inside a single-quoted literal of the outer UPDATE, so every
            // quote it needs is doubled. ''1'' becomes '1' in lovsql. A single undoubled quote
            // would end the literal early and break the statement. In the decode call, the
            // arguments after quality_code come in search/result pairs with a final default. Code
            // '2' shows description_lang followed by ' - Kvalitet 2', and any code not listed
            // shows description_lang alone.
            strSQL = "update objektledetekster set lovsql = 'SELECT taskproc_code, " +
                        cDBFunctions.decode("quality_code", "''1''", "description_lang || '' - '' || ''Kvalitet 1''", "''2''", "description_lang || '' - '' || ''Kvalitet 2''", "''3''", "description_lang || '' - '' || ''Kvalitet 3''", "''4''", "description_lang || '' - '' || ''Kvalitet 4''", "''9''", "description_lang || '' - '' || ''Annen kvalitet''", "description_lang") +
                        " FROM std_taskproc WHERE objgrp_code=''{objgrp_code}'' AND objgrp_type=''{objgrp_type}'' and (quality_code is null or quality_code = ''{kvalitet}'')'" +
                        " where kategori = 'UTEOBJ' and nivaa = '1' and variant = 'STD' and feltnavn = 'TASKPROC_CODE' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // The UPDATE targets one row by its full key. If no row matches, nothing changes, and
            // the return value of RunCommand is not checked here.
            RunCommand(strSQL);

            // gardetoNumberToString turns the numeric rang into text so the lookup returns a string
            // value column, paired with the description as the shown text.
            strSQL = "update objektledetekster set lovsql = 'select " +
                            gardetoDBC.gardetoNumberToString("v.rang") + " verdi, v.beskrivelse_lang tekst from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t " +
                        "where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {tilst_objectid}' " +
                        "where kategori = 'WIZARD' and nivaa = '1' and variant = 'TILSTAND' and feltnavn = 'VERDI' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";
            
            // {tilst_objectid} is not quoted in the stored SQL, so the value put in its place is
            // used as a number, not as text.
            RunCommand(strSQL);

            // The first half of the UNION takes vendors whose agreement is running now. The second
            // takes vendors whose agreement has not started, has ended, or has a missing date.
            // Together they list the company's vendors, and ORDER BY 2 sorts the merged rows by
            // vendor_name.
            strSQL = "update objektledetekster set lovsql = 'SELECT mvendor_code, vendor_name FROM mvendor WHERE ecocompany_code=''{ecocompany_code}'' " + 
                        "AND agreement_start_date < getdate() AND agreement_end_date > getdate() UNION SELECT mvendor_code, vendor_name FROM mvendor " + 
                        "WHERE ecocompany_code=''{ecocompany_code}''  AND (agreement_start_date > getdate() OR agreement_end_date < getdate() OR " + 
                        "agreement_start_date is null OR agreement_end_date is null) ORDER BY 2' " + 
                        "where kategori = 'MVNDCON' and nivaa = '1' and variant = 'STD' and feltnavn = 'MVENDOR_CODE' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Only the row with feltnavn MVENDOR_CODE in the MVNDCON category is updated. The
            // MVNDCONTSBLD row is handled by the next statement.
            RunCommand(strSQL);

            // The fifth column is 'A' for vendors with a running agreement and 'x' for the rest.
            // ORDER BY 5,1 groups rows by that marker and then by vendor code. The org and bank
            // columns are prefixed with 'O: ' and 'B: ' through || concatenation.
            strSQL = "update objektledetekster set lovsql = 'SELECT mvendor_code, vendor_name, ''O: ''||org_ident, ''B: ''||bank_account, ''A'' " + 
                        "FROM mvendor WHERE ecocompany_code=''{ecocompany_code}'' AND agreement_start_date < getdate() AND " + 
                        "agreement_end_date > getdate() UNION SELECT mvendor_code, vendor_name, ''O: ''||org_ident, ''B: ''||bank_account, ''x'' " + 
                        "FROM mvendor WHERE ecocompany_code=''{ecocompany_code}'' AND (agreement_start_date > getdate() OR agreement_end_date < getdate() OR " + 
                        "agreement_start_date is null OR agreement_end_date is null) ORDER BY 5,1' where kategori = 'MVNDCONTSBLD' and nivaa = '1' and variant = 'STD' " + 
                        "and feltnavn = 'MVENDOR_CODE' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";
            
            // The lovsql column gets its last update here. The methods below write validatesql,
            // dspsql and listsql.
            RunCommand(strSQL);
        }

        /// <summary>
        /// Sets validatesql on objektledetekster rows. Each query takes one placeholder
        /// (p_objectid_p, p_param_p or p_kode_p), which is replaced before the query runs, and
        /// returns one formatted value for the field.
        /// </summary>
        public void UpdateObjektledetekster_ValidateSQL()
        {
            // As in the method above, strSQL holds one statement at a time.
            string strSQL = "";

            // The image date comes from image_org through the t110dok_dokument link. This row's
            // format uses hh24 for the hour, while the two image rows that follow pass hh.
            strSQL = "update objektledetekster set validatesql = 'select " + cDBFunctions.to_char("i.dato", "''dd.mm.yyyy - hh24.mi.ss''") +
                        " from image_org i, t110dok_dokument d where i.image = d.image_id and d.objectid = p_objectid_p'" +
                        " where kategori = 'I' and nivaa = '1' and variant = 'BILDE' and feltnavn = 'TID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // The BILDE row is updated on its own. The next two statements store the same query
            // under other variant values.
            RunCommand(strSQL);

            // The FDV_KRAFT row gets the image date with the date and then hours and minutes, with
            // no seconds.
            strSQL = "update objektledetekster set validatesql = 'select " + cDBFunctions.to_char("i.dato", "''dd.mm.yyyy - hh.mi''") +
                        " from image_org i, t110dok_dokument d where i.image = d.image_id and d.objectid = p_objectid_p'" +
                        " where kategori = 'I' and nivaa = '1' and variant = 'FDV_KRAFT' and feltnavn = 'MIRR_OBJECTID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the FDV_KRAFT update.
            RunCommand(strSQL);

            // This is the same query as the one before, stored for the REPORT variant.
            strSQL = "update objektledetekster set validatesql = 'select " + cDBFunctions.to_char("i.dato", "''dd.mm.yyyy - hh.mi''") +
                        " from image_org i, t110dok_dokument d where i.image = d.image_id and d.objectid = p_objectid_p'" +
                        " where kategori = 'I' and nivaa = '1' and variant = 'REPORT' and feltnavn = 'MIRR_OBJECTID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the REPORT update.
            RunCommand(strSQL);

            // The query joins approver and date with ' - '. The inner join on t11bruker means a
            // measure whose godkjent_av matches no user returns no row.
            strSQL = "update objektledetekster set validatesql = 'select t11bruker.navn || '' - ''  || " + cDBFunctions.to_char("t274tiltak.godkjent_dato", "''dd.mm.yyyy''") +
                        " from t274tiltak inner join t11bruker on t274tiltak.godkjent_av = t11bruker.brukerid where t274tiltak.objectid = p_param_p'" +
                        " where kategori = 'J' and nivaa = '1' and variant = 'EBYBEST' and feltnavn = 'MIRR5_TILTAK_ID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the EBYBEST update.
            RunCommand(strSQL);

            // p_kode_p sits inside doubled quotes, so the code put in its place is compared as
            // text. The third quote after it closes the validatesql literal.
            strSQL = "update objektledetekster set validatesql = 'SELECT " + cDBFunctions.to_char("romservice_updated_date", "''dd.mm.yyyy - hh.mi''") + 
                        " FROM ccprobldpar WHERE probld_code=''p_kode_p'''" +
                        " where kategori = 'PROBLD' and nivaa = '1' and variant = 'STD' and feltnavn = 'MIRR20_PROBLD_CODE' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the PROBLD update.
            RunCommand(strSQL);

            // The search value passed to decode is null, paired with the first text. Every other
            // utldato value falls to the second text.
            strSQL = "update objektledetekster set validatesql = 'select " + cDBFunctions.decode("utldato", "null", "''På lager''", "''Utlånt''") + " from t51spesial_verktoy'" +
                        " where kategori = 'TOOL' and nivaa = '1' and variant = 'REPORT' and feltnavn = 'LAGERSTATUS' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the tool-status update.
            RunCommand(strSQL);

            // max(endret_dato) gives the latest change date among all equipment in the area. The
            // result is one row, which is null when the area has no equipment.
            strSQL = "update objektledetekster set validatesql = 'select " + cDBFunctions.to_char("max(endret_dato)", "''dd.mm.yyyy''") +
                        " from utstyr where proland_code = ''p_param_p'''" +
                        " where kategori = 'UTEANL' and nivaa = '1' and variant = 'ANLKORT' and feltnavn = 'MIRR_PROLAND_CODE' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the UTEANL update.
            RunCommand(strSQL);

            // The CASE branches are checked in order from the most specific location (room) to the
            // most general (pro). A lease row with several codes filled in is therefore named
            // after its smallest unit. gardetoNvl falls back to the code when the name or description
            // is null.
            strSQL = "update objektledetekster set validatesql = 'select case " +
                        "when leasepro.probldrom_code is not null then probld.name||'' - ''||leasepro.probldrom_code||'' ''||(select astclstype_code from probldrom where probld_code=leasepro.probld_code and probldrom_code = leasepro.probldrom_code) " +
                        "when leasepro.probldfloor_code is not null then leasepro.probldfloor_code||'' - ''||probldfloor.description " +
                        "when leasepro.probldflat_code is not null then (select flat_ident from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) " +
                        "when leasepro.proland_code is not null then " + gardetoDBC.gardetoNvl("proland.description", "proland.proland_code") +
                        " when leasepro.probld_code is not null then " + gardetoDBC.gardetoNvl("probld.name", "probld.probld_code") +
                        " when leasepro.proground_code is not null then " + gardetoDBC.gardetoNvl("proground.name", "proground.proground_code") +
                        " when leasepro.pro_code is not null then " + gardetoDBC.gardetoNvl("pro.name", "pro.pro_code") +
                        " end rent_object_name from leasepro left outer join pro on (leasepro.pro_code = pro.pro_code) left outer join proground on " +
                        "(leasepro.proground_code = proground.proground_code) left outer join probld on (leasepro.probld_code = probld.probld_code) " +
                        "left outer join proland on (leasepro.proland_code = proland.proland_code) left outer join probldfloor on " +
                        "(leasepro.probld_code = probldfloor.probld_code and leasepro.probldfloor_code = probldfloor.probldfloor_code) where leasepro.leasepro_id = p_param_p'" +
                        " where kategori = 'LEASEPRO' and nivaa = '1' and variant = 'STD' and feltnavn = 'LEASEPRO_ID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the LEASEPRO_ID update. The next statement stores the address counterpart in
            // the MIRR_LEASEPRO_ID field of the same row group.
            RunCommand(strSQL);

            // The address CASE checks flat, land, building, ground and pro in that order, so the
            // most specific filled-in code decides which address is shown. It has no floor or room
            // branch. A lease with only floor or room set falls through to the building address,
            // if probld_code is set.
            strSQL = "update objektledetekster set validatesql = 'select " +
                        " case " + 
                        " when leasepro.probldflat_code is not null then (select address_1 from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) " +
                        " when leasepro.proland_code is not null then proland.address_1 " + 
                        " when leasepro.probld_code is not null then probld.address_1 " +
                        " when leasepro.proground_code is not null then proground.address " +
                        " when leasepro.pro_code is not null then pro.address_1 " +
                        " end rent_address_1 " +
                        " from leasepro left outer join pro on (leasepro.pro_code = pro.pro_code) left outer join proground on " +
                        "(leasepro.proground_code = proground.proground_code) left outer join probld on (leasepro.probld_code = probld.probld_code) " +
                        "left outer join proland on (leasepro.proland_code = proland.proland_code) where leasepro.leasepro_id = p_param_p'" +
                        " where kategori = 'LEASEPRO' and nivaa = '1' and variant = 'STD' and feltnavn = 'MIRR_LEASEPRO_ID' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA'";

            // Sends the lease address update, which ends the validatesql changes for
            // objektledetekster.
            RunCommand(strSQL);
        }

        /// <summary>
        /// Sets dspsql on listledetekster rows. These are display expressions for single list
        /// columns, keyed by listtype, listnavn and the column indeks.
        /// </summary>
        public void UpdateListledetekster_DspSQL()
        {
            // strSQL is reused for each column update.
            string strSQL = "";

            // Column 2 of the BILAG_U detail list shows bilagsdato as yyyy.mm.dd. With that order,
            // the text sorts the same way as the date.
            strSQL = "update listledetekster set dspsql = 'select " + cDBFunctions.to_char("bilagsdato", "''yyyy.mm.dd''") +
                        " from t155konteringsbilag where objectid = p_objectid_p'" +
                         " where listtype = 'DETAIL' and listnavn = 'BILAG_U' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the BILAG_U index 2 update.
            RunCommand(strSQL);

            // gardetoYearToStringC yields the year of bilagsdato as text in the target dialect, shown
            // beside the full date in column 2.
            strSQL = "update listledetekster set dspsql = 'select " + gardetoDBC.gardetoYearToStringC("bilagsdato") + 
                        " from t155konteringsbilag where objectid = p_objectid_p'" +
                        " where listtype = 'DETAIL' and listnavn = 'BILAG_U' and indeks = '3' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the BILAG_U index 3 update.
            RunCommand(strSQL);

            // Status 'A' and 'L' count days from dato to statusdato. Any other status counts days
            // from dato to now. When dato is null, the subtraction gives null and gardetoNvl falls
            // back to opprettet_dato. For example, dato on 1 March and statusdato at noon on 11
            // March give 10.5, which floor turns into 10.
            strSQL = "update listledetekster set dspsql = 'select " +
                         cDBFunctions.decode("status", "''A''", gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"), "''L''",
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"),
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(getdate() - dato)))", "floor(convert(float,(getdate() - opprettet_dato)))")) +
                        " from t119feil where objectid = ''p_objectid_p''' where listtype = 'FOLDER' and listnavn = 'DEFECTS' and indeks = '13' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the DEFECTS column 13 update. The same expression is stored again for NONCONF
            // and NONCONFACC below.
            RunCommand(strSQL);

            // Weekly hours are multiplied by the WorkingWeeksPrYear parameter, and a null on
            // either side becomes 0, so the product is 0 rather than null. For example, 37.5 hours
            // and 52 weeks give 1950. to_number converts parametervalue before the multiplication.
            strSQL = "update listledetekster set dspsql = 'select " + gardetoDBC.gardetoNvl("{empshop_week_hours}", "0") + " * " +
                                                                    gardetoDBC.gardetoNvl("(select " + cDBFunctions.to_number("parametervalue") + " from jtparameters where parametername = ''WorkingWeeksPrYear'')", "0") + " from dual'" +
                        " where listtype = 'DETAIL' and listnavn = 'FSEMPSHOP' and indeks = '5' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the FSEMPSHOP update.
            RunCommand(strSQL);

            // This is the image date expression used for validatesql above, stored here as the
            // display expression for column 8 of folder list M.
            strSQL = "update listledetekster set dspsql = 'select " + cDBFunctions.to_char("i.dato", "''dd.mm.yyyy - hh.mi''") +
                        " from image_org i, t110dok_dokument d where i.image = d.image_id and d.objectid = p_objectid_p'" +
                        " where listtype = 'FOLDER' and listnavn = 'M' and indeks = '8' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the list M update.
            RunCommand(strSQL);

            // nivaa picks the matching key column: 3 shows k3 and 10 shows k10. Any value outside
            // 1 to 10 shows the empty string, which is the doubled pair of quotes at the end. The
            // search values are not quoted, so nivaa is compared as a number.
            strSQL = "update listledetekster set dspsql = 'select " + 
                        cDBFunctions.decode("nivaa", "1", "k1", "2", "k2", "3", "k3", "4", "k4", "5", "k5",
                                                     "6", "k6", "7", "k7", "8", "k8", "9", "k9", "10", "k10", "''''") + " from utstyr where objid = p_objid_p'" +
                        " where listtype = 'FOLDER' and listnavn = 'MASTERB' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the MASTERB update.
            RunCommand(strSQL);

            // This is the same age expression as for DEFECTS, stored for column 10 of NONCONF.
            strSQL = "update listledetekster set dspsql = 'select " +
                         cDBFunctions.decode("status", "''A''", gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"), "''L''",
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"),
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(getdate() - dato)))", "floor(convert(float,(getdate() - opprettet_dato)))")) +

                        " from t119feil where objectid = ''p_objectid_p''' where listtype = 'FOLDER' and listnavn = 'NONCONF' and indeks = '10' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the NONCONF update.
            RunCommand(strSQL);

            // This is the same age expression, stored for column 10 of NONCONFACC.
            strSQL = "update listledetekster set dspsql = 'select " +
                         cDBFunctions.decode("status", "''A''", gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"), "''L''",
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(statusdato - dato)))", "floor(convert(float,(statusdato - opprettet_dato)))"),
                                                       gardetoDBC.gardetoNvl("floor(convert(float,(getdate() - dato)))", "floor(convert(float,(getdate() - opprettet_dato)))")) +

                        " from t119feil where objectid = ''p_objectid_p''' where listtype = 'FOLDER' and listnavn = 'NONCONFACC' and indeks = '10' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the NONCONFACC update.
            RunCommand(strSQL);

            // Quantity and unit are joined with a space, so mengde 12 and enhet m2 show as "12
            // m2". Here p_objectid_p is quoted, so its value is compared as text.
            strSQL = "update listledetekster set dspsql = 'select " +
                            cDBFunctions.to_char("mengde") + " || '' '' || enhet from parkdetalj where objectid = ''p_objectid_p''' where listtype = 'DETAIL' and " + 
                            "listnavn = 'SKJOTSEL_OBJ' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the SKJOTSEL_OBJ update.
            RunCommand(strSQL);

            // This is the same expression as the one before, but p_objectid_p is not quoted, so
            // its value is used as a number.
            strSQL = "update listledetekster set dspsql = 'select " + 
                        cDBFunctions.to_char("mengde") + " || '' '' || enhet from parkdetalj where objectid = p_objectid_p'" +
                        " where listtype = 'DETAIL' and listnavn = 'SKJOTSEL_REP_LAY' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the SKJOTSEL_REP_LAY update.
            RunCommand(strSQL);

            // The UNION collects the area's own object id and the objid of each piece of equipment
            // in it. max(pabegynt_dato) then gives the latest job start for the area and its
            // equipment together.
            strSQL = "update listledetekster set dspsql = 'select " +
                        cDBFunctions.to_char("max(pabegynt_dato)", "''dd.mm.yyyy''") + " from t24jobb_historikk where objid in (select objectid from proland where proland_code = ''p_proland_code_p'' " +
                        "union select objid from utstyr where proland_code = ''p_proland_code_p'')'" +
                        " where listtype = 'FOLDER' and listnavn = 'UTEANL_USR' and indeks = '11' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the UTEANL_USR update, which ends the dspsql changes.
            RunCommand(strSQL);
        }

        /// <summary>
        /// Sets listsql on listledetekster. These are the full row queries behind the lists, with
        /// placeholders filled in before each query runs.
        /// </summary>
        public void UpdateListledetekster_ListSQL()
        {
            // strSQL holds one list update at a time.
            string strSQL = "";

            // Quantity on hand is made text and joined with the unit as antall_pa_lager. Spare
            // parts are read from the store named by the quoted p_objectid_p.
            strSQL = "update listledetekster set listsql = 'select r.resdel_k, r.navn, r.utstyr_k, " +
                        gardetoDBC.gardetoNumberToString("rl.nuant") + " || '' '' || r.enhet antall_pa_lager, r.type_bet, r.status, r.fabrikat, r.alt_k, rl.reol, rl.seksjon, rl.hylle, rl.skuff, r.modell_nr, r.serienr, r.fabrikat_nr from t45reserve_del r, t45reserve_del_pa_lager rl where " +
                        "r.resdel_k =rl.resdel_k and rl.reslager_k  = ''p_objectid_p'''" +
                        " where listtype = 'FOLDER' and listnavn = 'ART' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the ART update.
            RunCommand(strSQL);

            // For parameter numbers -1 and -2, the row's own beskrivelse is shown, and every other
            // number uses the parameter's beskrivelse_lang. The filter t.paramnr > -3 keeps -2, -1
            // and all higher numbers. The inner join still needs a matching t159tilstandsparam
            // row, and ORDER BY 1 sorts by the chosen description.
            strSQL = "update listledetekster set listsql = 'select " +
                        cDBFunctions.decode("t.paramnr", "-1", "t.beskrivelse", "-2", "t.beskrivelse", "p.beskrivelse_lang") + " beskrivelse, t.objectid, t.uts_objectid, t.paramnr, " +
                        "t.nedre_verdi, t.ovre_verdi, t.siste_verdi, t.siste_dato, t.kode, t.aksjon, t.plassering, t.siste_verdinr from t160tilstander t, t159tilstandsparam p where " +
                        "t.paramnr = p.paramnr and t.paramnr > -3 and t.uts_objectid = p_objectid_p order by 1'" +
                        " where listtype = 'FOLDER' and listnavn = 'CONDITIONS' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the CONDITIONS update.
            RunCommand(strSQL);

            // {lealease_id} appears in the join condition instead of the WHERE clause. (select
            // session_user) limits the rows to those whose fsuser_code equals the database session
            // user.
            strSQL = "update listledetekster set listsql = 'SELECT leaparuser.fsuser_code, leaparuser.seach_from_date, leaparuser.seach_to_date, leaparuser.leaadd_id, " +
                                    "lealease.lealease_id, leaparuser.pro_code, leaparuser.probld_code, leaparuser.probldfloor_code " +
                                    "FROM leaparuser INNER JOIN lealease ON lealease.lealease_id = {lealease_id}  WHERE leaparuser.fsuser_code = (select session_user)' " +
                                    "where listtype = 'FOLDER' and listnavn = 'LEAF_FREE' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the LEAF_FREE update.
            RunCommand(strSQL);

            // The index 2 and 3 rows get the same query. gardetoYearToIntNowC adds the current year as
            // budget_year, and gardetoNvl counts rows with no delete_flag as not deleted.
            strSQL = "update listledetekster set listsql = 'select pro.*, " + gardetoDBC.gardetoYearToIntNowC() + " as budget_year from pro where " + gardetoDBC.gardetoNvl("delete_flag", "0") + "=0'" +
                        " where listtype = 'VGRID' and listnavn = 'PRO' and indeks = '2' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the update for PRO index 2.
            RunCommand(strSQL);

            // This statement is identical to the one before except for indeks = '3'.
            strSQL = "update listledetekster set listsql = 'select pro.*, " + gardetoDBC.gardetoYearToIntNowC() + " as budget_year from pro where " + gardetoDBC.gardetoNvl("delete_flag", "0") + "=0'" +
                        " where listtype = 'VGRID' and listnavn = 'PRO' and indeks = '3' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the update for PRO index 3.
            RunCommand(strSQL);

            // The inner join on objgrptype drops objinf rows with no matching group type. The left
            // join on mwobldsys keeps rows without a building system and leaves bldsys_desc null.
            // {pro_code} is quoted, so it is compared as text.
            strSQL = "update listledetekster set listsql = 'select objinf.*, mwobldsys.description as bldsys_desc, objgrptype.description as objgrp_description, area_line_pnt, " +
                        "fs_hatch, fs_bstyle, fs_bcolor, fs_pcolor, fs_layer, fs_scale, fs_pstyle, fs_pwidth, fs_alpha, mwobldsys_flag, mvendor_flag, mvendor_prod_flag, pro_flag, probld_flag, " +
                        "probldfloor_flag, probldzone_flag, probldrom_flag, proland_flag, objinf_flag, fsuser_flag, active_flag, pro_flag_required, probld_flag_required from objinf inner join " +
                        "objgrptype on (objinf.objgrp_code=objgrptype.objgrp_code and objinf.objgrp_type=objgrptype.objgrp_type) left outer join mwobldsys on " +
                        "(objinf.mwobldsys_code=mwobldsys.mwobldsys_code) where objinf.pro_code=''{pro_code}'''" +
                        " where listtype = 'FOLDER' and listnavn = 'ANLKOMP' and indeks = '1' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the ANLKOMP update.
            RunCommand(strSQL);

            // UNION pairs columns by position, not by name. The error branch pads with nulls and
            // fixed values so its column count and order match the job-history branch. A column
            // added to one branch must be added at the same position in the other. Both branches
            // keep only status 'L', and UNION also removes duplicate rows.
            strSQL = "update listledetekster set listsql = 'select history_u.objectid, history_u.objid, history_u.navn, ''HISTORY'' type, ''J'' kategori, k1, k2, k3,k4, k5, k6, k7, k8, k9, k10, " +
                                    "k1n dsp_k1, k2n dsp_k2, k3n dsp_k3,k4n dsp_k4, k5n dsp_k5, k6n dsp_k6, k7n dsp_k7, k8n dsp_k8, k9n dsp_k9, k10n dsp_k10, funk_sted, " +
                                    "st1.p_sum1, st2.p_sum2, status_k kategori2, jobbspes_k variant, jobbspes_k, jobbordre, js_objectid, bestilling, pabegynt_dato dato, " +
                                    "status_k, arsak_k, omstendig_k, prosjekt_k, jobbkat_k, ansvarlig, utf_avd, ansv_utf, utfor_id, systemstatus, " +
                                    "altjobb_k, kvittert_tekst, prioritet " +

                                    ", komp_fabrikat, komp_type_bet, komp_serienr, komp_navn " +

                                    "from t24jobb_historikk history_u inner join V_ANLEGG_NAVN_K1_10 v on (v.objid = history_u.objid) " +
                                    "left outer join (select objectid, sum(antall) p_sum1 from noofhoursjob group by objectid) st1 on (history_u.objectid = st1.objectid) " +
                                    "left outer join (select objectid, sum(antall) p_sum2 from noofhoursjob_exec group by objectid) st2 on (history_u.objectid = st2.objectid) " +
                                    "where v.objid = p_objectid_p and systemstatus = ''L'' " +
                                    "union " +
                                    "select objectid, X.objid, X.navn, ''Feil'' type, ''F'' kategori, k1, k2, k3,k4, k5, k6, k7, k8, k9, k10, k1n dsp_k1, k2n dsp_k2, k3n dsp_k3,k4n dsp_k4, k5n dsp_k5, k6n dsp_k6, " +
                                    "k7n dsp_k7, k8n dsp_k8, k9n dsp_k9, k10n dsp_k10, funk_sted, null, null, " +
                                    "X.status kategori2, ''STD'' variant, '''' as jobbspes_k, null, objectid js_objectid, null, dato, X.status as status_k, null, null, null, null, null, null, null, null " +

                                    ", X.status as systemstatus, null, null, null" +

                                    ", komp_fabrikat, komp_type_bet, komp_serienr, komp_navn " +

                                    "from  t119feil x, V_ANLEGG_NAVN_K1_10 v where v.objid = p_objectid_p and v.objid = X.objid and X.status = ''L'''" +
                                 " where listtype = 'FOLDER' and listnavn = 'HISTORY_U' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the HISTORY_U update. The same query is stored for VIEW_HISTU next.
            RunCommand(strSQL);

            // p_equiplevelcode_p stands where a condition is expected after "and", so the text put
            // in its place must be a complete boolean expression. The rows are ordered by the ten
            // key columns k1 to k10.
            strSQL = "update listledetekster set listsql = 'select u.alt_k,u.individoppf, u.driftsmerk, u.viktig_k, u.sted, u.endret_dato, " +
                        "u.objid, u.parent_objid, u.kategori, u.navn, u.fysiskutstyr, u.nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, u.image_id, " +
                        "u.avd, u.ansv_pers, u.geotag1, u.geotag2, u.geotag3, u.eier, u.merk, i.utstyr_k, i.fabrikat, i.type_bet, i.serienr, i.anskaff_aar, i.fabr_aar, i.lev_k, i.inst_aar " +
                        "from utstyr u left outer join t243individ i on (u.objid = i.funksjon_objectid) where u.kategori = ''U'' and p_equiplevelcode_p " +
                        "order by k1, k2, k3, k4, k5, k6, k7, k8, k9, k10'" +
                        " where listtype = 'EDIT' and listnavn = 'U' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";
            
            // Sends the update for edit list U.
            RunCommand(strSQL);

            // This is the same history query as HISTORY_U, so the two must be changed together to
            // stay the same. Column positions in both UNION branches still have to line up.
            strSQL = "update listledetekster set listsql = 'select history_u.objectid, history_u.objid, history_u.navn, ''HISTORY'' type, ''J'' kategori, k1, k2, k3,k4, k5, k6, k7, k8, k9, k10, " +
                                "k1n dsp_k1, k2n dsp_k2, k3n dsp_k3,k4n dsp_k4, k5n dsp_k5, k6n dsp_k6, k7n dsp_k7, k8n dsp_k8, k9n dsp_k9, k10n dsp_k10, funk_sted, " +
                                "st1.p_sum1, st2.p_sum2, status_k kategori2, jobbspes_k variant, jobbspes_k, jobbordre, js_objectid, bestilling, pabegynt_dato dato, " +
                                "status_k, arsak_k, omstendig_k, prosjekt_k, jobbkat_k, ansvarlig, utf_avd, ansv_utf, utfor_id, systemstatus, " +
                                "altjobb_k, kvittert_tekst, prioritet " +

                                ", komp_fabrikat, komp_type_bet, komp_serienr, komp_navn " +

                                "from t24jobb_historikk history_u inner join V_ANLEGG_NAVN_K1_10 v on (v.objid = history_u.objid) " +
                                "left outer join (select objectid, sum(antall) p_sum1 from noofhoursjob group by objectid) st1 on (history_u.objectid = st1.objectid) " +
                                "left outer join (select objectid, sum(antall) p_sum2 from noofhoursjob_exec group by objectid) st2 on (history_u.objectid = st2.objectid) " +
                                "where v.objid = p_objectid_p and systemstatus = ''L'' " +
                                "union " +
                                "select objectid, X.objid, X.navn, ''Feil'' type, ''F'' kategori, k1, k2, k3,k4, k5, k6, k7, k8, k9, k10, k1n dsp_k1, k2n dsp_k2, k3n dsp_k3,k4n dsp_k4, k5n dsp_k5, k6n dsp_k6, " +
                                "k7n dsp_k7, k8n dsp_k8, k9n dsp_k9, k10n dsp_k10, funk_sted, null, null, " +
                                "X.status kategori2, ''STD'' variant, '''' as jobbspes_k, null, objectid js_objectid, null, dato, X.status as status_k, null, null, null, null, null, null, null, null " +

                                ", X.status as systemstatus, null, null, null" +

                                ", komp_fabrikat, komp_type_bet, komp_serienr, komp_navn " +

                                "from  t119feil x, V_ANLEGG_NAVN_K1_10 v where v.objid = p_objectid_p and v.objid = X.objid and X.status = ''L'''" +
                        " where listtype = 'FOLDER' and listnavn = 'VIEW_HISTU' and indeks = '0' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // Sends the VIEW_HISTU update, which ends the listsql changes.
            RunCommand(strSQL);
        }

        /// <summary>
        /// Sets validatesql on a single listledetekster row.
        /// </summary>
        public void UpdateListledetekster_ValidateSQL()
        {
            // strSQL holds the one statement.
            string strSQL = "";

            // The planned date of the job given by p_param_p is shown as dd.mm.yyyy. p_param_p is
            // not quoted, so it is used as a number.
            strSQL = "update listledetekster set validatesql = 'select " + cDBFunctions.to_char("plan_dato", "''dd.mm.yyyy''") + " from t24jobb_historikk where objectid = p_param_p'" +
                        " where listtype = 'DETAIL' and listnavn = 'TILT_AO' and indeks = '1' and brukerprofil = 'STANDARD' and brukerid = 'DRAVORIA'";

            // This sends the last update. Any return value from RunCommand is not used.
            RunCommand(strSQL);
        }                
    }
}
