/*
 * Updates stored list queries in objektklassedefinisjon. UpdateObjektklassedefinisjon_ListSQL
 * builds one UPDATE at a time for a configuration row and passes each one to RunCommand, in the
 * order written. Each UPDATE sets listsql to query text and picks its row by kategori,
 * child_kategori, variant and ds_tabellnavn. The stored queries keep placeholders such as
 * p_objectid_p, {_objectid_}, {pro_code}, {probld_code}, {proground_code} and {proland_code} as
 * literal text. Where gardetoDBC.gardetoNvl or cDBFunctions.decode is called, its output is fixed
 * into the stored SQL while the string is built. Only UPDATE is issued, so a configuration row
 * that does not already exist is never created.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Denne klassen innholder alle spørringer og kall som endrer i strukturen til CMBAS i denne versjonen
    /// </summary>
    namespace Installasjon
    {
        public partial class gardetoConfigSQL
        {
            /// <summary>
            /// Takes no input and returns nothing; its whole effect is the sequence of RunCommand
            /// calls, one per configuration row. No two statements share the same kategori and
            /// child_kategori pair, so none overwrites the listsql set by another. When every call
            /// runs, their order therefore does not change what ends up stored. Each target row is
            /// chosen by four equality tests, so a row that differs in any one of them keeps its
            /// old listsql.
            /// </summary>
            public void UpdateObjektklassedefinisjon_ListSQL()
            {
                // One variable is reused for every statement; the empty start value is replaced
                // before the first RunCommand call, so it is never passed on.
                string sSQL = "";

                // ================================================================================
                // JS_ANL
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where kategori = ''PRKSKJ''' " +
                       "where kategori = 'ALLEJSUTEANL' and child_kategori = 'ALLEJSUTEANL' and variant = 'JS_ANL' and ds_tabellnavn = 'JS_ANL'";
                // Inside the outer literal, every quote of the stored query is doubled: ''PRKSKJ''
                // is saved as 'PRKSKJ', so the stored list reads t29jobb_spesifikasjon rows whose
                // kategori is PRKSKJ. Every statement below uses the same doubling.
                RunCommand(sSQL);

                // ================================================================================
                // ALLETEKSTER
                sSQL = "update objektklassedefinisjon set listsql = 'select * from alletekster order by norwegian' " +
                       "where kategori = 'ALLETEKSTER' and child_kategori = 'ALLETEKSTER' and variant = 'NULL' and ds_tabellnavn = 'ALLETEKSTER'";
                // variant = 'NULL' compares with the four-letter text NULL, not with a SQL null,
                // so a row whose variant column is actually null is not matched here or by the
                // other 'NULL' entries. ENGELSK and SVENSK store the same alletekster list,
                // ordered by their own columns.
                RunCommand(sSQL);

                // ================================================================================
                // ALLETRE
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where utstyr_k = ''TRE''' " +
                       "where kategori = 'ALLETRE' and child_kategori = 'ALLETRE' and variant = 'UTEOBJ' and ds_tabellnavn = 'TRE'";
                // Only utstyr rows whose utstyr_k equals TRE are listed; a row with a null
                // utstyr_k fails the equality and is left out. ALLEUTEOBJ below excludes TRE
                // instead and also requires kategori UTEOBJ.
                RunCommand(sSQL);

                // ================================================================================
                // ALLEUTEANL
                sSQL = "update objektklassedefinisjon set listsql = 'select * from proland' " +
                       "where kategori = 'ALLEUTEANL' and child_kategori = 'ALLEUTEANL' and variant = 'UTEANL' and ds_tabellnavn = 'UTEANL'";
                // The list is the whole proland table, with no filter and no ordering, so row
                // order is whatever the database returns.
                RunCommand(sSQL);

                // ================================================================================
                // ALLEUTEOBJ
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where kategori = ''UTEOBJ'' and " + gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''' " +
                       "where kategori = 'ALLEUTEOBJ' and child_kategori = 'ALLEUTEOBJ' and variant = 'UTEOBJ' and ds_tabellnavn = 'UTEOBJ'";
                // gardetoNvl is expanded into this query now, when the update is built, so the stored
                // text holds the SQL for whatever database gardetoDBC targets during the upgrade.
                // Without the null substitute, rows with a null utstyr_k would give unknown for <>
                // and drop out of the list. With it, such a row compares as ''N'' <> ''TRE'' and
                // stays in.
                RunCommand(sSQL);

                // ================================================================================
                // ARESULT
                sSQL = "update objektklassedefinisjon set listsql = 'select fsdraw_id, cad_object_handle, cad_entity_layer, cad_entity_type, blockname, cad_entity_text, cad_entity_area, cad_entity_length, ref_object_handle, status_code, message_txt, action_flag, date_run, fsuser_code, link_dwg_app, link_key, internal_id from cadimport where fsdraw_id = p_objectid_p' " +
                       "where kategori = 'ARESULT' and child_kategori = 'ARESULT' and variant = 'NULL' and ds_tabellnavn = 'ARESULT'";
                // p_objectid_p is stored without quotes here, so whatever replaces it goes into
                // the query as a bare value compared with fsdraw_id. The explicit column list
                // fixes which cadimport columns reach the list, and in what order, unlike the
                // select * entries.
                RunCommand(sSQL);

                // ================================================================================
                // CPROBLD
                sSQL = "update objektklassedefinisjon set listsql = 'select probld.*, " +
                       cDBFunctions.decode("probld.probld_type", "null", "''Bygning''", "(select description from probldtype where probld_type = probld.probld_type)") + " as isyobjecttypename from probld where pro_code = ''{pro_code}'' order by name' " +
                       "where kategori = 'CPRO' and child_kategori = 'CPROBLD' and variant = 'STD' and ds_tabellnavn = 'cprobld'";
                // The isyobjecttypename column comes from cDBFunctions.decode, called while this
                // string is assembled, so the stored text holds whatever expression that helper
                // returns for probld_type, null, ''Bygning'' and the probldtype subquery. PRO ->
                // PROBLD below writes a case expression directly instead. {pro_code} is kept in
                // the text as written.
                RunCommand(sSQL);

                // ================================================================================
                // ENGELSK
                sSQL = "update objektklassedefinisjon set listsql = 'select * from alletekster order by english' " +
                       "where kategori = 'ENGELSK' and child_kategori = 'ENGELSK' and variant = 'NULL' and ds_tabellnavn = 'ENGELSK'";
                // Same table as ALLETEKSTER, ordered by the english column instead of norwegian.
                RunCommand(sSQL);

                // ================================================================================
                // EQUIPBLD -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where probld_code = ''p_objectid_p''' " +
                       "where kategori = 'EQUIPBLD' and child_kategori = 'EQUIPBLD' and variant = 'EQUIPBLD' and ds_tabellnavn = 'UTSTYR'";
                // Here p_objectid_p sits between doubled quotes, so once the placeholder is
                // filled, the stored query compares probld_code with a quoted text value.
                RunCommand(sSQL);

                // ================================================================================
                // FTADAMLIST -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * from ftadamlist where objid = p_objectid_p order by ftadamlist_id' " +
                       "where kategori = 'FTADAMLIST' and child_kategori = 'FTADAMLIST' and variant = 'NULL' and ds_tabellnavn = 'FTADAMLIST'";
                // The unquoted p_objectid_p is compared with objid, and rows come back in
                // ftadamlist_id order. The PROBLD -> FTADAMLIST entry further down filters the
                // same table by probld_code instead.
                RunCommand(sSQL);

                // ================================================================================
                // ISYLOV -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * from isylov' " +
                       "where kategori = 'ISYLOV' and child_kategori = 'ISYLOV' and variant = 'NULL' and ds_tabellnavn = 'ISYLOV'";
                // No filter and no order: every isylov row is listed.
                RunCommand(sSQL);

                // ================================================================================
                // JTMODULLISTE -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * from jtmoduler order by apptype, indeks' " +
                       "where kategori = 'JTMODULLISTE' and child_kategori = 'JTMODULLISTE' and variant = 'STD' and ds_tabellnavn = 'jtmoduler'";
                // Rows are ordered by apptype first and then by indeks within each apptype. For
                // example, two rows of one apptype with indeks 2 and 1 are listed as 1, then 2.
                RunCommand(sSQL);

                // ================================================================================
                // LEASEPRO -> List
                sSQL = "update objektklassedefinisjon set listsql = 'FromCodeLeasePro' " +
                       "where kategori = 'LEALEASE' and child_kategori = 'LEASEPRO' and variant = 'STD' and ds_tabellnavn = 'LEASEPRO'";
                // This row gets the plain word FromCodeLeasePro in listsql instead of a SELECT, so
                // whatever reads listsql for LEALEASE / LEASEPRO receives that text as it stands.
                RunCommand(sSQL);

                // ================================================================================
                // MASTERB
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where objid = p_objectid_p' " +
                       "where kategori = 'MASTERB' and child_kategori = 'JS_MASTERB' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
                // kategori MASTERB is paired with child_kategori JS_MASTERB here. The
                // t29jobb_spesifikasjon rows are chosen by objid equal to the unquoted
                // p_objectid_p.
                RunCommand(sSQL);

                // ================================================================================
                // MVNDCON -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM mvndcon where mvndcon_type = ''p_objectid_p''' " +
                       "where kategori = 'MVNDCON' and child_kategori = 'MVNDCON' and variant = 'STD' and ds_tabellnavn = 'MVNDCON'";
                // mvndcon rows are filtered by mvndcon_type equal to the quoted placeholder, so
                // the value filled in must be an mvndcon_type value, not an mvndcon_code.
                RunCommand(sSQL);

                // ================================================================================
                // MVNDCONTYPE -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM mvndcon where mvndcon_type = ''p_objectid_p''' " +
                       "where kategori = 'MVNDCONTYPE' and child_kategori = 'MVNDCON' and variant = 'STD' and ds_tabellnavn = 'MVNDCON'";
                // Stores exactly the same query text as MVNDCON above, but on the row whose
                // kategori is MVNDCONTYPE. The two rows are separate, so editing one statement
                // leaves the other list unchanged.
                RunCommand(sSQL);

                // ================================================================================
                // OBJKLASSEEKS -> List
                sSQL = "update objektklassedefinisjon set listsql = 'select * from objektklassedefinisjon where kategori like ''UTEANL%'' order by kategori, sortering' " +
                       "where kategori = 'OBJKLASSEEKS' and child_kategori = 'OBJKLASSEEKS' and variant = 'STD' and ds_tabellnavn = 'objektklassedefinisjon'";
                // The list reads objektklassedefinisjon itself. LIKE ''UTEANL%'' matches kategori
                // UTEANL and any longer value that begins with those letters, but not REP_UTEANL.
                // Rows are sorted by kategori, then sortering. Because the UTEANL statements
                // further down change listsql on such rows, this list shows their new text once
                // those have run.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> PROBLD
                sSQL = "update objektklassedefinisjon set listsql = 'select probld.*, case when probld.probld_type is null then ''Bygning'' else (select description from probldtype where probld_type = probld.probld_type) end as isyobjecttypename from probld where pro_code = ''{pro_code}'' order by name' " +
                       "where kategori = 'PRO' and child_kategori = 'PROBLD' and variant = 'STD' and ds_tabellnavn = 'probld'";
                // Lists probld rows of one pro_code, ordered by name. The case expression gives
                // the literal Bygning when probld_type is null and otherwise the probldtype
                // description. When probld_type has no probldtype row, the scalar subquery finds
                // nothing and isyobjecttypename is null.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> PROPROGROUND
                sSQL = "update objektklassedefinisjon set listsql = 'select * from proground where proground_code in (select proground_code from proproground WHERE pro_code=''{_objectid_}'')' " +
                       "where kategori = 'PRO' and child_kategori = 'PROPROGROUND' and variant = 'STD' and ds_tabellnavn = 'proground'";
                // proground rows are reached through the proproground link table. With IN, a
                // proground_code linked twice to the same pro_code still appears once. This entry
                // fills the filter from {_objectid_}, while PRO -> PROBLD uses {pro_code}.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> ANLKOMP
                sSQL = "update objektklassedefinisjon set listsql = 'select u.*, case when exists (select 1 from t243individ where funksjon_objectid = u.objid) then (select ut1.beskrivelse_lang from t77utstyr_type ut1,t243individ ind1 where ut1.kategori = ''C'' and ut1.utstyr_k = ind1.utstyr_k and ind1.funksjon_objectid = u.objid) when u.utstyr_k is not null then (select ut1.beskrivelse_lang from t77utstyr_type ut1 where ut1.kategori = u.kategori and ut1.utstyr_k = u.utstyr_k) when u.objgrp_code is not null and u.objgrp_type is null then (select " + gardetoDBC.gardetoNvl("o.description_lang", "description") + " from objgrp o where o.objgrp_code = u.objgrp_code) when u.objgrp_code is not null and u.objgrp_type is not null then (select " + gardetoDBC.gardetoNvl("o.description_lang", "description") + " from objgrptype o where o.objgrp_code = u.objgrp_code and o.objgrp_type = u.objgrp_type) else (select h.ledetekst_lang from t200obj_hier h where h.kategori = u.kategori and h.nivaa = u.nivaa) end as isyobjecttypename from utstyr u where pro_code = ''{_objectid_}'' and parent_objid = 0 and probld_code is null' " +
                       "where kategori = 'PRO' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // The type name is picked by the first branch that applies. First comes an
                // individual linked by funksjon_objectid, looked up through equipment type
                // kategori C. Then the item's own utstyr_k, then object group alone, then object
                // group with type, and finally the hierarchy label for kategori and nivaa. Both
                // gardetoNvl calls are expanded when the update is built. The filter keeps only
                // top-level items (parent_objid = 0) that have no building, so equipment that
                // belongs to a building stays out of the property list. The first scalar subquery
                // returns more than one row if one function object has several individuals, and
                // the database then raises an error for that row.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> AVTALER
                sSQL = "update objektklassedefinisjon set listsql = 'select mb.mvndcontsbld_id, mb.mvndcon_code, mb.revision, (select description||'' (''||mvndcon_status||'')'' from mvndconstatus where mvndcon_status= m.mvndcon_status) as dsp_mvndcon_status, (select description||'' (''||mvndcon_type||'')'' from mvndcontype where mvndcon_type= m.mvndcon_type) as dsp_mvndcon_type, m.description, m.notes, m.start_date, m.end_date, (select company_name||'' (''||ecocompany_code||'')'' from ecocompany where ecocompany_code= m.ecocompany_code) as dsp_ecocompany_code, (select description||'' (''||mworkshop_code||'')'' from mworkshop where mworkshop_code= m.mworkshop_code) as dsp_mworkshop_code, (select person_t from t146person where person_k = m.vend_fsuser_code) as dsp_vend_fsuser_code, (select vendor_name from mvendor where ecocompany_code= m.ecocompany_code and mvendor_code= m.mvendor_code) as dsp_mvendor_code, m.tothours, m.unit_cost, (select description||'' (''||mvndinvplan_code||'')'' from mvndinvplan where mvndinvplan_code= m.mvndinvplan_code) as dsp_mvndinvplan_code, (select description||'' (''||mwoassign_type||'')'' from mwoassigntype where mwoassign_type= m.mwoassign_type) as dsp_mwoassign_type, case when mb.pro_code is null then null else (select name from pro where pro_code = mb.pro_code) end as pro_code, case when mb.probld_code is null then null else (select name from probld where probld_code = mb.probld_code) end as probld_code, case when mb.probldfloor_code is null then null else (select description from probldfloor where probld_code = mb.probld_code and probldfloor_code = mb.probldfloor_code) end as probldfloor_code, case when mb.probldrom_code is null then null else (select description from probldrom where probld_code = mb.probld_code and probldrom_code = mb.probldrom_code) end as probldrom_code, case when mb.probldflat_code is null then null else (select name from probldflat where probld_code = mb.probld_code and probldflat_code = mb.probldflat_code) end as probldflat_code, case when mb.probldzone_code is null then null else (select description from probldzone where probld_code = mb.probld_code and probldzone_code = mb.probldzone_code) end as probldzone_code, case when mb.proground_code is null then null else (select name from proground where proground_code = mb.proground_code) end as proground_code, case when mb.proland_code is null then null else (select description from proland where proland_code = mb.proland_code) end as proland_code from mvndcontsbld mb, mvndcon m where mb.pro_code = ''{_objectid_}'' and mb.mvndcon_code = m.mvndcon_code' " +
                       "where kategori = 'PRO' and child_kategori = 'AVTALER' and variant = 'STD' and ds_tabellnavn = 'mvndcontsbld'";
                // Each mvndcontsbld row is joined to its mvndcon row by mvndcon_code. Lookup
                // columns show text followed by the code in parentheses; for example, description
                // Aktiv with mvndcon_status A gives Aktiv (A). The || operator is written straight
                // into the stored text rather than built by a helper. The location columns keep
                // code names such as pro_code and probld_code but hold names or descriptions. Each
                // case returns null at once for a null code and skips its subquery. The
                // probldfloor, probldrom, probldflat and probldzone lookups also match on
                // probld_code.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> RETTIGHETER
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where kategori = ''R'' and pro_code = ''{_objectid_}''' " +
                       "where kategori = 'PRO' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'bruksrett'";
                // Lists utstyr rows with kategori R for one pro_code. The row is matched on
                // ds_tabellnavn bruksrett, although the query reads utstyr; the PROBLD and
                // PROGROUND counterparts are matched on utstyr.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE pro_code=''{_objectid_}''' " +
                       "where kategori = 'PRO' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // Lists every proorg row whose pro_code equals {_objectid_}, with no ordering.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> PRO_IMG
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PRO_IMAGE'' and kode_1 = ''{pro_code}'')' " +
                       "where kategori = 'PRO' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
                // Works in two steps. objekt_rel_tekst rows with reltype PRO_IMAGE and kode_1
                // equal to {pro_code} supply kode_2 values, and the t110dok_dokument rows whose
                // objectid is among them are listed. The ds_tabellnavn suffix _i separates this
                // row from PRO_DOK below, which ends in _d.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> PRO_DOK
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PRO_DOC'' and kode_1 = ''{pro_code}'')' " +
                       "where kategori = 'PRO' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
                // Same two-step lookup as PRO_IMG but with reltype PRO_DOC, so the two reltype
                // values feed separate lists.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> F
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t119feil where type = ''F'' and pro_code = ''{pro_code}'' and probld_code is null and objid is null' " +
                       "where kategori = 'PRO' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
                // Only t119feil rows of type F tied to the pro_code alone are listed. A row that
                // also carries a probld_code or an objid is left out.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> JS
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where pro_code = ''{pro_code}'' and probld_code is null and objid is null' " +
                       "where kategori = 'PRO' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
                // Same rule as the t119feil list above, applied to t29jobb_spesifikasjon: both
                // probld_code and objid must be null.
                RunCommand(sSQL);

                // ================================================================================
                // PRO -> JOBPLAN
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t100jobbplan where pro_code = ''{pro_code}'' and probld_code is null' " +
                       "where kategori = 'PRO' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
                // Only a null probld_code is required here; objid is not tested, unlike the PROBLD
                // -> JOBPLAN list.
                RunCommand(sSQL);

                // ================================================================================
                // PRO_ -> PRORIGHTOFUSE
                sSQL = "update objektklassedefinisjon set listsql = 'select * from prorightofuse where pro_code = ''{_objectid_}''' " +
                       "where kategori = 'PRO_' and child_kategori = 'PRORIGHTOFUSE' and variant = 'STD' and ds_tabellnavn = 'prorightofuse'";
                // kategori PRO_ ends in an underscore and is a different key from PRO, so this row
                // is matched separately from the PRO entries above.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> RETTIGHETERBLD
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where kategori = ''R'' and probld_code = ''{_objectid_}''' " +
                       "where kategori = 'PROBLD' and child_kategori = 'RETTIGHETERBLD' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Lists utstyr rows with kategori R whose probld_code equals the quoted
                // {_objectid_}.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> ANLKOMP
                sSQL = "update objektklassedefinisjon set listsql = 'select u.*, case when exists (select 1 from t243individ where funksjon_objectid = u.objid) then (select ut1.beskrivelse_lang from t77utstyr_type ut1,t243individ ind1 where ut1.kategori = ''C'' and ut1.utstyr_k = ind1.utstyr_k and ind1.funksjon_objectid = u.objid) when u.utstyr_k is not null then (select ut1.beskrivelse_lang from t77utstyr_type ut1 where ut1.kategori = u.kategori and ut1.utstyr_k = u.utstyr_k) when u.objgrp_code is not null and u.objgrp_type is null then (select " + gardetoDBC.gardetoNvl("o.description_lang", "description") + " from objgrp o where o.objgrp_code = u.objgrp_code) when u.objgrp_code is not null and u.objgrp_type is not null then (select " + gardetoDBC.gardetoNvl("o.description_lang", "description") + " from objgrptype o where o.objgrp_code = u.objgrp_code and o.objgrp_type = u.objgrp_type) else (select h.ledetekst_lang from t200obj_hier h where h.kategori = u.kategori and h.nivaa = u.nivaa) end as isyobjecttypename from utstyr u where probld_code = ''{_objectid_}'' and parent_objid = 0' " +
                       "where kategori = 'PROBLD' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Uses the same isyobjecttypename case as PRO -> ANLKOMP. Here the filter keeps
                // rows with parent_objid = 0 for one probld_code, and there is no null test on
                // probld_code because it must equal the placeholder.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLD' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // proorg rows are picked by probld_code here, where the PRO entry uses pro_code.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> PROBLD_IMG
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PROBLD_IMAGE'' and kode_1 = ''{probld_code}'')' " +
                       "where kategori = 'PROBLD' and child_kategori = 'PROBLD_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
                // Same two-step t110dok_dokument lookup as PRO_IMG, with reltype PROBLD_IMAGE and
                // kode_1 filled from {probld_code}.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> PROBLD_DOK
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PROBLD_DOC'' and kode_1 = ''{probld_code}'')' " +
                       "where kategori = 'PROBLD' and child_kategori = 'PROBLD_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
                // Uses reltype PROBLD_DOC. ds_tabellnavn objekt_rel_tekst_d is the same as on the
                // PRO_DOK row, so kategori PROBLD is what keeps the two apart.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> FTADAMLIST
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM ftadamlist WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLD' and child_kategori = 'FTADAMLIST' and variant = 'STD' and ds_tabellnavn = 'ftadamlist'";
                // Filters ftadamlist by probld_code against the quoted {_objectid_}, while the
                // standalone FTADAMLIST list above compares objid.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> F
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t119feil where type = ''F'' and probld_code = ''{probld_code}'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null' " +
                       "where kategori = 'PROBLD' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
                // A t119feil row of type F appears only if probldfloor_code, probldflat_code,
                // probldzone_code, probldrom_code and objid are all null. For example, a row with
                // probld_code and probldrom_code both set is excluded.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> JS
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where probld_code = ''{probld_code}'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null' " +
                       "where kategori = 'PROBLD' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
                // Applies the same five null tests as the t119feil list above, to
                // t29jobb_spesifikasjon.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD -> JOBPLAN
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t100jobbplan where probld_code = ''{probld_code}'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null' " +
                       "where kategori = 'PROBLD' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
                // Unlike PRO -> JOBPLAN, this version requires objid to be null as well as the
                // probldfloor, probldflat, probldzone and probldrom codes.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLD_ -> PROBLDPROGROUND
                sSQL = "update objektklassedefinisjon set listsql = 'select * from probldproground WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLD_' and child_kategori = 'PROBLDPROGROUND' and variant = 'STD' and ds_tabellnavn = 'probldproground'";
                // PROBLD_ with its underscore is a separate key from PROBLD. The list is the
                // probldproground rows of one probld_code.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDFLAT -> ANLKOMP
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where probld_code = ''{_objectid_}''' " +
                       "where kategori = 'PROBLDFLAT' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Lists every utstyr row whose probld_code equals {_objectid_}. There is no
                // parent_objid test, so rows with any parent are included.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDFLAT -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLDFLAT' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // Uses the same proorg filter on probld_code as the PROBLD -> PROORG entry.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDFLOOR -> ANLKOMP
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where probld_code = ''{_objectid_}''' " +
                       "where kategori = 'PROBLDFLOOR' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Same query text as PROBLDFLAT -> ANLKOMP, stored on the PROBLDFLOOR row.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDFLOOR -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLDFLOOR' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // Same proorg query text as the PROBLD and PROBLDFLAT rows.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDROM -> ANLKOMP
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where probld_code = ''{_objectid_}''' " +
                       "where kategori = 'PROBLDROM' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Same utstyr query text as the PROBLDFLAT and PROBLDFLOOR rows, stored on the
                // PROBLDROM row.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDROM -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLDROM' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // Same proorg query text, stored on the PROBLDROM row.
                RunCommand(sSQL);

                // ================================================================================
                // PROBLDZONE -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE probld_code=''{_objectid_}''' " +
                       "where kategori = 'PROBLDZONE' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // PROBLDZONE gets only a PROORG list here; no PROBLDZONE -> ANLKOMP row is
                // updated.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> PROBLD
                sSQL = "update objektklassedefinisjon set listsql = 'select probld.*, case when probld.probld_type is null then ''Bygning'' else (select description from probldtype where probld_type = probld.probld_type) end as isyobjecttypename from probld where proground_code = ''{proground_code}'' order by name' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'PROBLD' and variant = 'STD' and ds_tabellnavn = 'probld'";
                // probld rows are chosen by proground_code from {proground_code}. The
                // isyobjecttypename case and the name order are the same as in PRO -> PROBLD.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> RETTIGHETER
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where kategori = ''R'' and pro_code = ''{_objectid_}''' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
                // Filters utstyr with kategori R on pro_code, like the PRO rights query, but this
                // row is matched on ds_tabellnavn utstyr.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> PROORG
                sSQL = "update objektklassedefinisjon set listsql = 'select * FROM proorg WHERE pro_code=''{_objectid_}''' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
                // Same query text as PRO -> PROORG: proorg filtered on pro_code with {_objectid_}.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> PRO_IMG
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PRO_IMAGE'' and kode_1 = ''{pro_code}'')' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
                // Same text as PRO -> PRO_IMG: reltype PRO_IMAGE with kode_1 from {pro_code}.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> PRO_DOK
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t110dok_dokument where objectid in (select kode_2 from objekt_rel_tekst where reltype = ''PRO_DOC'' and kode_1 = ''{pro_code}'')' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
                // Same text as PRO -> PRO_DOK, with reltype PRO_DOC.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> F
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t119feil where type = ''F'' and pro_code = ''{pro_code}'' and probld_code is null and objid is null' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
                // Same filter as PRO -> F, stored on the PROGROUND row.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> JS
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where pro_code = ''{pro_code}'' and probld_code is null and objid is null' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
                // Same query text as PRO -> JS.
                RunCommand(sSQL);

                // ================================================================================
                // PROGROUND -> JOBPLAN
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t100jobbplan where pro_code = ''{pro_code}'' and probld_code is null' " +
                       "where kategori = 'PROGROUND' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
                // Same query text as PRO -> JOBPLAN; only probld_code must be null.
                RunCommand(sSQL);

                // ================================================================================
                // PROLOV -> PROBLDLOV
                sSQL = "update objektklassedefinisjon set listsql = 'select probld.*, case when probld.probld_type is null then ''Bygning'' else (select description from probldtype where probld_type = probld.probld_type) end as isyobjecttypename from probld where pro_code = ''{pro_code}'' order by name' " +
                       "where kategori = 'PROLOV' and child_kategori = 'PROBLDLOV' and variant = 'STD' and ds_tabellnavn = 'PROBLDLOV'";
                // Same probld query text as PRO -> PROBLD; this row is matched on ds_tabellnavn
                // PROBLDLOV.
                RunCommand(sSQL);

                // ================================================================================
                // REP_UTEANL -> UTEOBJ
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where proland_code = ''{_objectid_}'' and " + gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''' " +
                        "where kategori = 'REP_UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
                // Same text as UTEANL -> UTEOBJ further down: utstyr rows of one proland_code
                // other than TRE, where the null substitute keeps rows with a null utstyr_k.
                RunCommand(sSQL);

                // ================================================================================
                // SVENSK
                sSQL = "update objektklassedefinisjon set listsql = 'select * from alletekster order by swedish' " +
                       "where kategori = 'SVENSK' and child_kategori = 'SVENSK' and variant = 'NULL' and ds_tabellnavn = 'SVENSK'";
                // Same alletekster list, ordered by the swedish column.
                RunCommand(sSQL);

                // ================================================================================
                // TREFORANL -> TRE
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where utstyr_k = ''TRE'' and proland_code in (select proland_code from proland where prolandgroup_code = ''p_objectid_p'')' " +
                        "where kategori = 'TREFORANL' and child_kategori = 'TREFORANL' and variant = 'UTEOBJ' and ds_tabellnavn = 'TRE'";
                // Lists utstyr rows with utstyr_k TRE whose proland_code belongs to any proland
                // whose prolandgroup_code equals the quoted p_objectid_p.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> ALLEUTEOBJ
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where proland_code = ''{proland_code}''' " +
                       "where kategori = 'UTEANL' and child_kategori = 'ALLEUTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
                // There is no utstyr_k test, so every utstyr row of the proland_code appears. For
                // example, rows with utstyr_k TRE, X and null all appear here; X and null appear
                // in UTEANL -> UTEOBJ, and TRE alone in UTEANL -> TRE.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> UTEOBJ
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where proland_code = ''{_objectid_}'' and " + gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''' " +
                       "where kategori = 'UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
                // proland_code is filled from {_objectid_}. Because of the null substitute, this
                // set and UTEANL -> TRE together cover the same utstyr rows as UTEANL ->
                // ALLEUTEOBJ.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> TRE
                sSQL = "update objektklassedefinisjon set listsql = 'select * from utstyr where proland_code = ''{_objectid_}'' and utstyr_k = ''TRE''' " +
                       "where kategori = 'UTEANL' and child_kategori = 'TRE' and variant = 'NULL' and ds_tabellnavn = 'TRE'";
                // Lists only rows whose utstyr_k is exactly TRE. A null utstyr_k fails the
                // equality, so such rows show in UTEOBJ rather than here.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> HIST_UTEANLOBJREL
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t24jobb_historikk where objid in (select objectid from proland where proland_code = ''p_objectid_p'' union select objid from utstyr where proland_code = ''p_objectid_p'')' " +
                       "where kategori = 'UTEANL' and child_kategori = 'HIST_UTEANLOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
                // Collects ids from two sources: the proland's own objectid and the objid of every
                // utstyr row with that proland_code. UNION merges the two id sets, and IN then
                // lists each t24jobb_historikk row at most once, even if its objid comes from both
                // parts.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> JS_ANL
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t29jobb_spesifikasjon where objid in (select objid from utstyr where proland_code = ''{proland_code}'')' " +
                       "where kategori = 'UTEANL' and child_kategori = 'JS_ANL' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
                // Only the objid values of utstyr rows on the proland_code are used. A
                // t29jobb_spesifikasjon row tied to the proland's own objectid is not matched by
                // this subquery.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> F
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t119feil where type = ''F'' and proland_code = ''{proland_code}'' and  (objid is null or objid in (select objectid from proland where proland_code = ''{proland_code}''))' " +
                       "where kategori = 'UTEANL' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
                // The parentheses keep the type and proland_code tests applied to both OR
                // branches. Without them, "and" binds tighter than "or", so any t119feil row whose
                // objid matches the proland's objectid would pass regardless of type. Rows whose
                // objid belongs to an utstyr row are left out.
                RunCommand(sSQL);

                // ================================================================================
                // UTEANL -> JOBPLAN
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t100jobbplan where proland_code = ''{proland_code}''' " +
                       "where kategori = 'UTEANL' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
                // Lists every t100jobbplan row with the proland_code; no other location column is
                // tested for null.
                RunCommand(sSQL);

                // ================================================================================
                // UTEOBJ -> HIST_UTEOBJREL
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t24jobb_historikk where objid in (select objectid from proland where proland_code = ''p_objectid_p'' union select objid from utstyr where proland_code = ''p_objectid_p'')' " +
                       "where kategori = 'UTEOBJ' and child_kategori = 'HIST_UTEOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
                // The stored text is identical to UTEANL -> HIST_UTEANLOBJREL. The placeholder is
                // compared with proland_code in both parts, so the value filled in must be a
                // proland_code.
                RunCommand(sSQL);

                // ================================================================================
                // WFSETUP
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t271workflow_setup order by id' " +
                       "where kategori = 'WFSETUP' and child_kategori = 'WFSETUP' and variant = 'NULL' and ds_tabellnavn = 't271workflow_setup'";
                // Lists t271workflow_setup rows ordered by id.
                RunCommand(sSQL);

                // WFTYPES
                sSQL = "update objektklassedefinisjon set listsql = 'select * from t273workflow_types order by kode' " +
                       "where kategori = 'WFTYPES' and child_kategori = 'WFTYPES' and variant = 'NULL' and ds_tabellnavn = 't273workflow_types'";
                // The last statement lists t273workflow_types ordered by kode; the method ends
                // after this call with nothing returned.
                RunCommand(sSQL);


            }
        }
        // public class gardetoConfigSQL
    }
    // namespace Installasjon
}
// namespace WELDEBEX
