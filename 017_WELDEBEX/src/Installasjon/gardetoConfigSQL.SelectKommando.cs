/*
 * Fills select_kommando in objektklassedefinisjon with one stored query text per row, through a
 * fixed run of UPDATE statements. Each statement joins three pieces: the SET prefix, the query
 * text, and a closing quote followed by the four-column key. The finished statement goes to
 * RunCommand before the next one is built. Some query texts include pieces returned by
 * NordeNia.gardetoDBC helpers. Those helpers run in C# while the string is built, so their output
 * is frozen into the stored text. Tokens such as {pro_code}, p_pkfield1_p and ISYPARENTCODES are
 * stored untouched, and some long views are spread over two or three rows whose texts continue one
 * another.
 */
using System;
using System.Linq;
using WELDEBEX;

namespace WELDEBEX.Installasjon
{
    public partial class gardetoConfigSQL
    {
        /// <summary>
        /// Rewrites select_kommando on rows of objektklassedefinisjon. Each row is picked by four
        /// columns together: kategori, child_kategori, variant and ds_tabellnavn. The statements do
        /// not depend on one another and can run in any order. An update whose four values match no
        /// row changes nothing, and SQL does not treat that as an error.
        /// </summary>
        public void UpdateObjektklassedefinisjon_Select_Kommando()
        {
            // One string is reused for every statement. Each assignment replaces the text in full
            // before RunCommand sees it, so nothing carries over from the previous command.
            String strSQL = "";
 
            // Inside a SQL string literal, a doubled single quote stands for one quote. So the C#
            // text ''PRKSKJ'' is stored in the column as 'PRKSKJ'. The WHERE part uses single
            // quotes because those values are literals in this update itself.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where kategori = ''PRKSKJ''" + "' where kategori = 'ALLEJSUTEANL' and child_kategori = 'ALLEJSUTEANL' and variant = 'JS_ANL' and ds_tabellnavn = 'JS_ANL'";
            // The closing quote of the new column value is the first character of the third piece,
            // the one that carries the WHERE key. Any single quote inside the middle piece
            // therefore has to be doubled, or it would end the value early. The rest of the query
            // text would then be read as SQL of the update itself.
            RunCommand(strSQL);
            // variant = 'NULL' compares with the four-letter text NULL, not with SQL NULL. Rows
            // whose variant is really NULL are never matched by this condition.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from alletekster order by norwegian" + "' where kategori = 'ALLETEKSTER' and child_kategori = 'ALLETEKSTER' and variant = 'NULL' and ds_tabellnavn = 'ALLETEKSTER'";
            // The ENGELSK and SVENSK rows further down store the same alletekster query, sorted by
            // english and by swedish. The three language rows differ only in their sort column. A
            // filter added to one of them has to be repeated in the other two to keep the three
            // lists showing the same texts.
            RunCommand(strSQL);
            // Only rows whose utstyr_k equals TRE are returned. A row with a null utstyr_k fails
            // this equality, because a comparison with null is never true, so such a row shows up
            // under ALLEUTEOBJ instead. For example, a row typed TRE appears here, while a row of
            // any other type, or with no type, appears only in the ALLEUTEOBJ list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where utstyr_k = ''TRE''" + "' where kategori = 'ALLETRE' and child_kategori = 'ALLETRE' and variant = 'UTEOBJ' and ds_tabellnavn = 'TRE'";
            RunCommand(strSQL);
            // This row lists every outdoor facility ordered by code, and its variant and
            // ds_tabellnavn are both UTEANL. The other ALLE* rows pair UTEOBJ with TRE, UTEOBJ
            // with UTEOBJ, and JS_ANL with JS_ANL. Each pair has to be copied exactly when a row
            // is added or moved.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proland order by proland_code" + "' where kategori = 'ALLEUTEANL' and child_kategori = 'ALLEUTEANL' and variant = 'UTEANL' and ds_tabellnavn = 'UTEANL'";
            RunCommand(strSQL);
            // gardetoNvl runs now, in C#, while the command is built. The stored query therefore holds
            // whatever null-substitute expression gardetoNvl returns here, not a call to be resolved
            // later. When utstyr_k is null it is treated as N, so rows with no type still pass the
            // test for not TRE.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where " + NordeNia.gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''" + "' where kategori = 'ALLEUTEOBJ' and child_kategori = 'ALLEUTEOBJ' and variant = 'UTEOBJ' and ds_tabellnavn = 'UTEOBJ'";
            // Together with the ALLETRE row, this splits utstyr in two without overlap. A row
            // typed TRE is listed only there, and every other row, including one with no type, is
            // listed only here. The C# text ''N'' passed to gardetoNvl becomes the SQL literal 'N'
            // once the outer value is read, so the fallback is compared as text with 'TRE'.
            RunCommand(strSQL);
            // The drawing id 201 is fixed in the stored text. This view always shows the cadimport
            // rows for that one id.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadimport where fsdraw_id = 201" + "' where kategori = 'ARESULT' and child_kategori = 'ARESULT' and variant = 'NULL' and ds_tabellnavn = 'ARESULT'";
            RunCommand(strSQL);
            // Placeholders in braces, such as {kode}, are written into the column word for word.
            // This method never fills them in. Here the placeholder has no quotes around it, so
            // the value put in its place must already be valid SQL, such as a number.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t151artskode where kode={kode}" + "' where kategori = 'ARTSKODE' and child_kategori = 'ARTSKODE' and variant = 'STD' and ds_tabellnavn = 'ARTSKODE'";
            RunCommand(strSQL);
            // ASTAREATYPE, ASTCLS and ASTCLSTYPE each store an unfiltered select * of the table
            // named like the category. With select *, the result columns are whatever the table
            // holds when the query runs. A column added to one of these tables therefore appears
            // in its list with no change here.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from astareatype" + "' where kategori = 'ASTAREATYPE' and child_kategori = 'ASTAREATYPE' and variant = 'STD' and ds_tabellnavn = 'ASTAREATYPE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from astcls" + "' where kategori = 'ASTCLS' and child_kategori = 'ASTCLS' and variant = 'STD' and ds_tabellnavn = 'ASTCLS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from astclstype" + "' where kategori = 'ASTCLSTYPE' and child_kategori = 'ASTCLSTYPE' and variant = 'STD' and ds_tabellnavn = 'ASTCLSTYPE'";
            RunCommand(strSQL);
            // Numeric keys like {cadrule_id} are left bare, while text keys like {cadblock_code}
            // are wrapped in quotes. Anything that fills these in must keep to the same split.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM cadblockattrib WHERE cadrule_id={cadrule_id} AND cadblock_code=''{cadblock_code}''" + "' where kategori = 'BLOCKATTRIB' and child_kategori = 'BLOCKATTRIB' and variant = 'STD' and ds_tabellnavn = 'BLOCKATTRIB'";
            // Worked example: with cadrule_id 7 and cadblock_code DOOR, the stored condition reads
            // cadrule_id=7 AND cadblock_code='DOOR' once both tokens are replaced. The CADRULE row
            // with child CADBLOCKATTRIB further down reads the same table but filters on
            // cadrule_id alone, so it returns the attributes of every block in the rule.
            RunCommand(strSQL);
            // The token is named {objectid} but is compared with the objid column, so the value
            // supplied under that name has to be an equipment objid. The EQUIPBLD and MASTERB rows
            // further down read the same utstyr table through other filters.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where objid = {objectid}" + "' where kategori = 'BRUKSRETT' and child_kategori = 'BRUKSRETT' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETT'";
            RunCommand(strSQL);
            // Multi-line verbatim strings keep their line breaks and indentation in the stored
            // text. The UNION collects ids from both usage-right tables, and because it is a
            // UNION, an objid found in both tables is listed only once. {progroundgroup_code}
            // appears twice, and both places must get the same value.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
 (select beskrivelse_lang from t77utstyr_type where kategori = ''R'' and utstyr_k = u.utstyr_k) bruksrettype,
 (select e.name from ecoorg e, t137uts_tekn t where t.tekn_verdi = e.ecoorg_code and t.tek_nr = 2 and t.objid = u.objid) forvalter, u.merk, u.objid, u.kategori, u.nivaa, u.navn, u.utstyr_k from utstyr u where u.kategori = ''R'' and u.utstyr_k = ''{utstyr_k}'' and u.objid in 
 (select b.equip_objectid from t276bruksrett b, proground p where b.proground_code = p.proground_code and p.progroundgroup_code = ''{progroundgroup_code}'' union select b2.objid from t282bruksrett_rel b2, proground p2 where b2.proground_code = p2.proground_code and p2.progroundgroup_code = ''{progroundgroup_code}'' )" + "' where kategori = 'BRUKSRETTGR1' and child_kategori = 'BRUKSRETT' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETT'";
            // bruksrettype and forvalter are scalar subqueries, each run once per equipment row.
            // SQL raises an error if one of them finds more than one row, and gives null when it
            // finds none. forvalter takes the t137uts_tekn value with tek_nr 2 and looks it up as
            // an ecoorg_code. Equipment that is in neither usage-right table for the group is left
            // out by the IN test.
            RunCommand(strSQL);
            // The BRUKSRETTROOT, BRUKSRETTTYPE, BRUKSRETTGR1 and BRUKSRETT rows are linked: each
            // child_kategori used here appears again as a kategori further on. That gives root to
            // type, type to group, and group to usage right. This root row lists every equipment
            // type of category R, and the type rows then filter on one of those types through
            // {utstyr_k}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t77utstyr_type where kategori = ''R''" + "' where kategori = 'BRUKSRETTROOT' and child_kategori = 'BRUKSRETTROOT' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETTROOT'";
            RunCommand(strSQL);
            // The same query as the root row above, stored under the child category BRUKSRETTTYPE.
            // It is a separate row because child_kategori and ds_tabellnavn differ.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t77utstyr_type where kategori = ''R''" + "' where kategori = 'BRUKSRETTROOT' and child_kategori = 'BRUKSRETTTYPE' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETTTYPE'";
            RunCommand(strSQL);
            // The quoted {utstyr_k} is also returned as a column. Each group row then carries the
            // type it was reached from, so its children can filter on it. The placeholder appears
            // three times and must be filled with the same value each time.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select progroundgroup.*, ''{utstyr_k}'' utstyr_k from progroundgroup where progroundgroup_code in (select progroundgroup_code from proground where proground_code in (select b.proground_code from t276bruksrett b, utstyr u where b.equip_objectid = u.objid and u.utstyr_k = ''{utstyr_k}'' union select b2.proground_code from t282bruksrett_rel b2, utstyr u2 where b2.objid = u2.objid and u2.utstyr_k = ''{utstyr_k}'' ) )" + "' where kategori = 'BRUKSRETTTYPE' and child_kategori = 'BRUKSRETTGR1' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETTGR1'";
            // Worked example: with {utstyr_k} replaced by ABC, every group row comes back with an
            // extra column utstyr_k holding 'ABC'. Only groups owning a plot that is linked to a
            // usage right of type ABC are listed, through either t276bruksrett or
            // t282bruksrett_rel. The nested IN goes from usage rights to plots, then from plots to
            // groups.
            RunCommand(strSQL);
            // This is the third row that stores the category R type list. The BRUKSRETTROOT rows
            // with children BRUKSRETTROOT and BRUKSRETTTYPE hold the same text. All three must be
            // changed together to keep the type list the same at each level.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t77utstyr_type where kategori = ''R''" + "' where kategori = 'BRUKSRETTTYPE' and child_kategori = 'BRUKSRETTTYPE' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETTTYPE'";
            RunCommand(strSQL);
            // Unlike the BRUKSRETTGR1 row, {utstyr_k} has no quotes here. The value that replaces
            // it must bring its own quoting.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
 (select beskrivelse_lang from t77utstyr_type where kategori = ''R'' and utstyr_k = u.utstyr_k) bruksrettype,
 (select e.name from ecoorg e, t137uts_tekn t where t.tekn_verdi = e.ecoorg_code and t.tek_nr = 2 and t.objid = u.objid) forvalter, u.merk, u.objid, u.kategori, u.nivaa, u.navn, u.utstyr_k from utstyr u where u.kategori = ''R'' and u.utstyr_k = {utstyr_k}" + "' where kategori = 'BRUKSRETTTYPE' and child_kategori = 'BRUKSRETT' and variant = 'NULL' and ds_tabellnavn = 'BRUKSRETT'";
            // Compared with the BRUKSRETTGR1 text, this one has no objid IN filter. It lists every
            // category R equipment row of the given type, whether or not that row is linked to a
            // plot in either usage-right table. The select list is otherwise the same, including
            // the two scalar subqueries.
            RunCommand(strSQL);
            // BYDELER, BYDELERKODE and the BYDELERROOT row with child BYDELER all store the same
            // protown list, ordered by protown_code. One of them writes SELECT and FROM in
            // capitals, which makes no difference to SQL, so the three lists return the same rows
            // in the same order.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protown order by protown_code" + "' where kategori = 'BYDELER' and child_kategori = 'BYDELER' and variant = 'NULL' and ds_tabellnavn = 'BYDELER'";
            RunCommand(strSQL);
            // The facilities of one town are picked by the quoted {protown_code}, which is
            // compared with proland.protown_code. Sorting by proland_code gives the same order as
            // the ALLEUTEANL list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proland WHERE proland.protown_code=''{protown_code}'' order by proland_code" + "' where kategori = 'BYDELER' and child_kategori = 'UTEANL' and variant = 'NULL' and ds_tabellnavn = 'UTEANL'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM protown order by protown_code" + "' where kategori = 'BYDELERKODE' and child_kategori = 'BYDELERKODE' and variant = 'NULL' and ds_tabellnavn = 'BYDELERKODE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protown order by protown_code" + "' where kategori = 'BYDELERROOT' and child_kategori = 'BYDELER' and variant = 'NULL' and ds_tabellnavn = 'BYDELER'";
            RunCommand(strSQL);
            // CADIMPRULE, and further down CADPLAN and CADRULE, store unfiltered lists of their
            // tables. None of them takes a token, so their lists do not depend on any value filled
            // in later.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadimprule" + "' where kategori = 'CADIMPRULE' and child_kategori = 'CADIMPRULE' and variant = 'NULL' and ds_tabellnavn = 'CADIMPRULE'";
            RunCommand(strSQL);
            // CADPLAN lists every drawing in fsdraw without a filter. The FSDRAW row further down
            // stores the same query under variant STD, while this row uses the text NULL as its
            // variant.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fsdraw" + "' where kategori = 'CADPLAN' and child_kategori = 'CADPLAN' and variant = 'NULL' and ds_tabellnavn = 'CADPLAN'";
            RunCommand(strSQL);
            // The condition 1 = 2 is never true. This child list always comes back empty but still
            // has the cadscan columns.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadscan where 1 = 2" + "' where kategori = 'CADPLAN' and child_kategori = 'CADSCAN' and variant = 'NULL' and ds_tabellnavn = 'CADSCAN'";
            RunCommand(strSQL);
            // CADRULBLOCK, spelt without the E, and the CADRULE row with child CADRULEBLOCK store
            // the same cadruleblock filter with different spacing. They are separate keys, so each
            // needs its own update, and a change to one text does not reach the other.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM cadruleblock WHERE cadrule_id={cadrule_id}" + "' where kategori = 'CADRULBLOCK' and child_kategori = 'CADRULBLOCK' and variant = 'STD' and ds_tabellnavn = 'CADRULBLOCK'";
            RunCommand(strSQL);
            // The five CADRULE child rows that follow are CADRULEBLOCK, CADRULELAYER,
            // CADBLOCKATTRIB, CADRULEZONE and CADRULEOBJ. Each filters its own table by the same
            // bare {cadrule_id}, so all five follow the rule chosen from this unfiltered list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadrule" + "' where kategori = 'CADRULE' and child_kategori = 'CADRULE' and variant = 'NULL' and ds_tabellnavn = 'CADRULE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadruleblock where cadrule_id = {cadrule_id}" + "' where kategori = 'CADRULE' and child_kategori = 'CADRULEBLOCK' and variant = 'NULL' and ds_tabellnavn = 'CADRULEBLOCK'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadrulelayer where cadrule_id = {cadrule_id}" + "' where kategori = 'CADRULE' and child_kategori = 'CADRULELAYER' and variant = 'NULL' and ds_tabellnavn = 'CADRULELAYER'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadblockattrib where cadrule_id = {cadrule_id}" + "' where kategori = 'CADRULE' and child_kategori = 'CADBLOCKATTRIB' and variant = 'NULL' and ds_tabellnavn = 'CADBLOCKATTRIB'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadrulezone where cadrule_id = {cadrule_id}" + "' where kategori = 'CADRULE' and child_kategori = 'CADRULEZONE' and variant = 'NULL' and ds_tabellnavn = 'CADRULEZONE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from cadruleobj where cadrule_id = {cadrule_id}" + "' where kategori = 'CADRULE' and child_kategori = 'CADRULEOBJ' and variant = 'NULL' and ds_tabellnavn = 'CADRULEOBJ'";
            RunCommand(strSQL);
            // CADRULES stores the same full cadrule list as the CADRULE row above. It uses variant
            // STD instead of NULL and writes SELECT and FROM in capitals.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM cadrule" + "' where kategori = 'CADRULES' and child_kategori = 'CADRULES' and variant = 'STD' and ds_tabellnavn = 'CADRULES'";
            RunCommand(strSQL);
            // Each subquery counts one CAD entity type for the current drawing and returns it as
            // its own column. A drawing with no scan rows gets zeros, not nulls, because count(*)
            // over no rows is 0.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT 
	fsdraw.*,
	(select count(*) from cadscan where cad_entity_type = ''BLOCK'' and fsdraw_id=fsdraw.fsdraw_id) as block,
	(select count(*) from cadscan where cad_entity_type = ''BLOCK_ATTRIB'' and fsdraw_id=fsdraw.fsdraw_id) as block_attrib,
	(select count(*) from cadscan where cad_entity_type = ''POLYLINE_CLOSED'' and fsdraw_id=fsdraw.fsdraw_id) as polyline_closed,
	(select count(*) from cadscan where cad_entity_type = ''POLYLINE_OPEN'' and fsdraw_id=fsdraw.fsdraw_id) as polyline_open,
	(select count(*) from cadscan where cad_entity_type = ''TEXT_SLINE'' and fsdraw_id=fsdraw.fsdraw_id) as text_sline,
	(select count(*) from cadscan where cad_entity_type = ''TEXT_MLINE'' and fsdraw_id=fsdraw.fsdraw_id) as text_mline
	FROM fsdraw
	WHERE fsdraw.fsdraw_id={fm_fsdraw_id}" + "' where kategori = 'CADSCAN' and child_kategori = 'CADSCAN' and variant = 'STD' and ds_tabellnavn = 'CADSCAN'";
            // The drawing is chosen by a token named {fm_fsdraw_id}, the floor table's column
            // name, but the token is compared with fsdraw.fsdraw_id. Worked example: a drawing
            // with four BLOCK scan rows and two TEXT_SLINE rows returns block 4 and text_sline 2,
            // and 0 in the other four count columns. Each of the six counts reads cadscan on its
            // own.
            RunCommand(strSQL);
            // The inner joins mean that a drawing only appears if a floor points to it and that
            // floor's building and property exist. If any link in that chain is missing, the
            // result is empty.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT 
	fsdraw.*,
	probldfloor.probldfloor_code, probldfloor.description as floor_desc,
	probld.probld_code, probld.name as bld_name,
	pro.pro_code, pro.name as pro_name
FROM fsdraw
	INNER JOIN probldfloor ON fsdraw.fsdraw_id=probldfloor.fm_fsdraw_id
	INNER JOIN probld ON probldfloor.probld_code=probld.probld_code
	INNER JOIN pro ON probld.pro_code=pro.pro_code
WHERE probldfloor.probld_code=''{probld_code}''
AND probldfloor.probldfloor_code=''{probldfloor_code}''" + "' where kategori = 'CADSETUP' and child_kategori = 'CADSETUP' and variant = 'STD' and ds_tabellnavn = 'CADSETUP'";
            // Columns that would clash across the four joined tables are renamed, for example
            // floor_desc, bld_name and pro_name, while fsdraw.* keeps its own names. The
            // FLRDRAWING row further down uses the same two tokens but joins only probldfloor.
            // That row still returns a drawing when its building or property row is missing.
            RunCommand(strSQL);
            // CCASTPROFILE, CCPARAM, CCQAPROFILE and CCRATE each store an unfiltered select * of
            // their table under variant STD. None of them takes a token, so these lists do not
            // change with any value filled in later.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccastprofile" + "' where kategori = 'CCASTPROFILE' and child_kategori = 'CCASTPROFILE' and variant = 'STD' and ds_tabellnavn = 'CCASTPROFILE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccparam" + "' where kategori = 'CCPARAM' and child_kategori = 'CCPARAM' and variant = 'STD' and ds_tabellnavn = 'CCPARAM'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccqaprofile" + "' where kategori = 'CCQAPROFILE' and child_kategori = 'CCQAPROFILE' and variant = 'STD' and ds_tabellnavn = 'CCQAPROFILE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccrate" + "' where kategori = 'CCRATE' and child_kategori = 'CCRATE' and variant = 'STD' and ds_tabellnavn = 'CCRATE'";
            RunCommand(strSQL);
            // p_pkfield1_p, p_pkfield2_p and p_pkfield3_p are stored as plain text inside quotes.
            // This is a different token style from the brace placeholders.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccromservice where probld_code = ''p_pkfield1_p'' and probldrom_code = ''p_pkfield2_p'' and mwotask_code = ''p_pkfield3_p''" + "' where kategori = 'CCROMSERVICE' and child_kategori = 'CCROMSERVICE' and variant = 'STD' and ds_tabellnavn = 'CCROMSERVICE'";
            // Worked example: with building B1, room 101 and task CLEAN in the three slots, the
            // stored condition reads probld_code = 'B1' and probldrom_code = '101' and
            // mwotask_code = 'CLEAN'. The slots are told apart only by their number, so the first
            // must hold the building, the second the room and the third the task.
            RunCommand(strSQL);
            // The same building list as the CPROPROBLD row below, but sorted by probld_code
            // instead of name. Only buildings that have at least one floor with a drawing are
            // listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where probld_code in (select probld_code from probldfloor where fm_fsdraw_id is not null) order by probld_code" + "' where kategori = 'CPROCAD' and child_kategori = 'CPROPROBLD' and variant = 'NULL' and ds_tabellnavn = 'CPROPROBLD'";
            RunCommand(strSQL);
            // Floors of one building are listed by the quoted {probld_code}. Unlike the two
            // building lists, this one has no test on fm_fsdraw_id, so floors without a drawing
            // are listed too.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldfloor where probld_code = ''{probld_code}''" + "' where kategori = 'CPROPROBLD' and child_kategori = 'CPROCADPLAN' and variant = 'NULL' and ds_tabellnavn = 'CPROCADPLAN'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where probld_code in (select probld_code from probldfloor where fm_fsdraw_id is not null) order by name" + "' where kategori = 'CPROPROBLD' and child_kategori = 'CPROPROBLD' and variant = 'NULL' and ds_tabellnavn = 'CPROPROBLD'";
            RunCommand(strSQL);
            // The development case is picked by a bare numeric id, and the token's name is the
            // full column name in capitals. ds_tabellnavn here holds the table name
            // T277UTVIKLINGSSAK, not a repeat of the category.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from T277UTVIKLINGSSAK where T277UTVIKLINGSSAK_ID = {T277UTVIKLINGSSAK_ID}" + "' where kategori = 'DEVCASE' and child_kategori = 'DEVCASE' and variant = 'STD' and ds_tabellnavn = 'T277UTVIKLINGSSAK'";
            RunCommand(strSQL);
            // Unlike most pro_code filters in this method, {pro_code} is not quoted here. A text
            // code put in its place must bring its own quotes. Only pro_code and name are
            // returned, not the whole row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select pro_code, name from pro where pro_code = {pro_code}" + "' where kategori = 'DEVPROLOV' and child_kategori = 'DEVPROLOV' and variant = 'STD' and ds_tabellnavn = 'DEVPROLOV'";
            RunCommand(strSQL);
            // order by 1 sorts by the first column that select * returns, which is the table's
            // first column in definition order. ECOCOST, ECOSERV, INVVAT, PROORG and
            // REPADDRESSTYPE use the same form, so the sort key of each follows its own table's
            // column order.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoact order by 1" + "' where kategori = 'ECOACT' and child_kategori = 'ECOACT' and variant = 'STD' and ds_tabellnavn = 'ECOACT'";
            RunCommand(strSQL);
            // ecoarticle is listed without a filter or a sort, under variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoarticle" + "' where kategori = 'ECOARTICLE' and child_kategori = 'ECOARTICLE' and variant = 'NULL' and ds_tabellnavn = 'ECOARTICLE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecocost order by 1" + "' where kategori = 'ECOCOST' and child_kategori = 'ECOCOST' and variant = 'STD' and ds_tabellnavn = 'ECOCOST'";
            RunCommand(strSQL);
            // ECOORG has three rows: this unsorted list under variant NULL, an STD list sorted by
            // the first column, and the PROORG child filtered by organisation code. They are
            // separate keys, so each holds its own text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoorg" + "' where kategori = 'ECOORG' and child_kategori = 'ECOORG' and variant = 'NULL' and ds_tabellnavn = 'ECOORG'";
            RunCommand(strSQL);
            // {ecoorg_code} is quoted, so it is compared as text. For organisation E1 the filter
            // reads ecoorg_code = 'E1'.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proorg where ecoorg_code = ''{ecoorg_code}''" + "' where kategori = 'ECOORG' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'PROORG'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoorg order by 1" + "' where kategori = 'ECOORG' and child_kategori = 'ECOORG' and variant = 'STD' and ds_tabellnavn = 'ECOORG'";
            RunCommand(strSQL);
            // ECOREP has a NULL-variant list of every representative sorted by rep_ident. It also
            // has STD-variant rows that read one representative, and that representative's
            // addresses, by the bare {ecorep_id}. The LEASTATUS row with child ECOREP stores this
            // same sorted list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecorep order by rep_ident" + "' where kategori = 'ECOREP' and child_kategori = 'ECOREP' and variant = 'NULL' and ds_tabellnavn = 'ECOREP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecorep where ecorep_id={ecorep_id}" + "' where kategori = 'ECOREP' and child_kategori = 'ECOREP' and variant = 'STD' and ds_tabellnavn = 'ECOREP'";
            RunCommand(strSQL);
            // Addresses are sorted by their third column as select * returns it. order by 3 is
            // positional, so the sort follows whichever column is third in repaddress.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from repaddress where ecorep_id={ecorep_id} order by 3" + "' where kategori = 'ECOREP' and child_kategori = 'REPADDRESS' and variant = 'STD' and ds_tabellnavn = 'REPADDRESS'";
            RunCommand(strSQL);
            // ECOREPLOV stores the same single-representative query as the ECOREP STD row, under
            // its own key.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecorep where ecorep_id={ecorep_id}" + "' where kategori = 'ECOREPLOV' and child_kategori = 'ECOREPLOV' and variant = 'STD' and ds_tabellnavn = 'ECOREPLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoreptype" + "' where kategori = 'ECOREPTYPE' and child_kategori = 'ECOREPTYPE' and variant = 'NULL' and ds_tabellnavn = 'ECOREPTYPE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecoserv order by 1" + "' where kategori = 'ECOSERV' and child_kategori = 'ECOSERV' and variant = 'STD' and ds_tabellnavn = 'ECOSERV'";
            RunCommand(strSQL);
            // EIENDOMKODE lists every property sorted by code, and EIERKODE below lists prolandol
            // sorted by its code. Neither takes a token.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM pro order by pro_code" + "' where kategori = 'EIENDOMKODE' and child_kategori = 'EIENDOMKODE' and variant = 'NULL' and ds_tabellnavn = 'EIENDOMKODE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM prolandol order by prolandol_code" + "' where kategori = 'EIERKODE' and child_kategori = 'EIERKODE' and variant = 'NULL' and ds_tabellnavn = 'EIERKODE'";
            RunCommand(strSQL);
            // This is the same alletekster query as the ALLETEKSTER row, sorted by english
            // instead.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from alletekster order by english" + "' where kategori = 'ENGELSK' and child_kategori = 'ENGELSK' and variant = 'NULL' and ds_tabellnavn = 'ENGELSK'";
            RunCommand(strSQL);
            // All equipment in the building is listed, whatever its kategori or level. The PROBLD
            // rows with children ANLKOMP and RETTIGHETERBLD read the same table but keep only
            // kategori U or R at parent_objid 0. This row's variant is EQUIPBLD and its
            // ds_tabellnavn is UTSTYR.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where probld_code = ''{probld_code}''" + "' where kategori = 'EQUIPBLD' and child_kategori = 'EQUIPBLD' and variant = 'EQUIPBLD' and ds_tabellnavn = 'UTSTYR'";
            RunCommand(strSQL);
            // FAKT_DATA and FAKT_FILFORMAT are unfiltered lists under variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fakt_data" + "' where kategori = 'FAKT_DATA' and child_kategori = 'FAKT_DATA' and variant = 'NULL' and ds_tabellnavn = 'FAKT_DATA'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fakt_filformat" + "' where kategori = 'FAKT_FILFORMAT' and child_kategori = 'FAKT_FILFORMAT' and variant = 'NULL' and ds_tabellnavn = 'FAKT_FILFORMAT'";
            RunCommand(strSQL);
            // With only one inner join, a drawing is returned as long as a floor with the given
            // building and floor codes points to it. That holds even when the building or property
            // row is missing. The CADSETUP row above stores a fuller version of this query that
            // also returns building and property names.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT 
	fsdraw.*,
	probldfloor.probld_code, probldfloor.probldfloor_code, probldfloor.fm_fsdraw_id
FROM fsdraw
	INNER JOIN probldfloor ON fsdraw.fsdraw_id=probldfloor.fm_fsdraw_id
WHERE probldfloor.probld_code=''{probld_code}''
AND probldfloor.probldfloor_code=''{probldfloor_code}''" + "' where kategori = 'FLRDRAWING' and child_kategori = 'FLRDRAWING' and variant = 'STD' and ds_tabellnavn = 'FLRDRAWING'";
            RunCommand(strSQL);
            // sys_context is an Oracle function, so this stored query runs only on an Oracle
            // connection. It limits departments to the company of the user who is logged in to the
            // database session.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fsdept where ecocompany_code = (select ecocompany_code from fsuser where fsuser_code = sys_context(''userenv'',''session_user'')) order by 1" + "' where kategori = 'FSDEPT' and child_kategori = 'FSDEPT' and variant = 'STD' and ds_tabellnavn = 'FSDEPT'";
            // The subquery is compared with =, so it must yield at most one ecocompany_code. With
            // no fsuser row for the session user it yields null, the = test is never true and no
            // departments are listed. order by 1 then sorts by fsdept's first column.
            RunCommand(strSQL);
            // FSDRAW lists every drawing under variant STD. CADPLAN above stores the same text
            // under variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fsdraw" + "' where kategori = 'FSDRAW' and child_kategori = 'FSDRAW' and variant = 'STD' and ds_tabellnavn = 'FSDRAW'";
            RunCommand(strSQL);
            // FSEMPSTATUS and the FTA* lookup rows after it each store an unfiltered select *
            // under variant STD.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fsempstatus" + "' where kategori = 'FSEMPSTATUS' and child_kategori = 'FSEMPSTATUS' and variant = 'STD' and ds_tabellnavn = 'FSEMPSTATUS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftacond" + "' where kategori = 'FTACOND' and child_kategori = 'FTACOND' and variant = 'STD' and ds_tabellnavn = 'FTACOND'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftaconscat" + "' where kategori = 'FTACONSCAT' and child_kategori = 'FTACONSCAT' and variant = 'STD' and ds_tabellnavn = 'FTACONSCAT'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftaconsratio" + "' where kategori = 'FTACONSRATIO' and child_kategori = 'FTACONSRATIO' and variant = 'STD' and ds_tabellnavn = 'FTACONSRATIO'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftacritical" + "' where kategori = 'FTACRITICAL' and child_kategori = 'FTACRITICAL' and variant = 'STD' and ds_tabellnavn = 'FTACRITICAL'";
            RunCommand(strSQL);
            // p_objectid_p has no quotes, so whatever replaces it is placed straight into the SQL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftadamlist where ftadamlist_id = p_objectid_p" + "' where kategori = 'FTADAMLIST' and child_kategori = 'FTADAMLIST' and variant = 'NULL' and ds_tabellnavn = 'FTADAMLIST'";
            // The FTADAMLIST row itself uses the p_objectid_p token, while its child rows below
            // use the brace token {ftadamlist_id}. Both styles appear in the same category, so
            // whatever fills them in has to handle both.
            RunCommand(strSQL);
            // These are the consequences of one damage list entry, picked by the bare
            // {ftadamlist_id}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftaconseq where ftadamlist_id = {ftadamlist_id}" + "' where kategori = 'FTADAMLIST' and child_kategori = 'FTACONSEQ' and variant = 'NULL' and ds_tabellnavn = 'FTACONSEQ'";
            RunCommand(strSQL);
            // Documents and images share objekt_rel_tekst and are told apart only by reltype. The
            // ds_tabellnavn suffixes _d and _i keep the two rows separate, because their other
            // three key values are the same.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{ftadamlist_id}'' and reltype = ''FTADAMLIST_DOC''" + "' where kategori = 'FTADAMLIST' and child_kategori = 'FTA_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            // kode_1 is compared with a quoted token, so a numeric id is matched as text. For
            // example, damage list id 12 gives kode_1 = '12', which finds only rows whose kode_1
            // holds exactly the text 12.
            RunCommand(strSQL);
            // Measures are read from tilst_tiltak by the bare {ftadamlist_id}. This is a different
            // table from t274tiltak, which the FTA_TILT and TILTAK rows further down read.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from tilst_tiltak where ftadamlist_id = {ftadamlist_id}" + "' where kategori = 'FTADAMLIST' and child_kategori = 'FTA_TILT' and variant = 'NULL' and ds_tabellnavn = 'FTA_TILT'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{ftadamlist_id}'' and reltype = ''FTADAMLIST_IMAGE''" + "' where kategori = 'FTADAMLIST' and child_kategori = 'FTA_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            // ftastatus is listed without a filter.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ftastatus" + "' where kategori = 'FTASTATUS' and child_kategori = 'FTASTATUS' and variant = 'STD' and ds_tabellnavn = 'FTASTATUS'";
            RunCommand(strSQL);
            // FTA_TILT with variant TILTAK reads one t274tiltak row by {objectid}. The TILTAK row
            // with child TILTAK further down stores the same text under variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t274tiltak where objectid = {objectid}" + "' where kategori = 'FTA_TILT' and child_kategori = 'FTA_TILT' and variant = 'TILTAK' and ds_tabellnavn = 'TILTAK'";
            RunCommand(strSQL);
            // invvat is sorted by its first column. ISYLOV and GARDETO_ROLLER_TABELLER below are
            // unsorted lists.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from invvat order by 1" + "' where kategori = 'INVVAT' and child_kategori = 'INVVAT' and variant = 'STD' and ds_tabellnavn = 'INVVAT'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from isylov" + "' where kategori = 'ISYLOV' and child_kategori = 'ISYLOV' and variant = 'NULL' and ds_tabellnavn = 'ISYLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from gardeto_roller_tabeller" + "' where kategori = 'GARDETO_ROLLER_TABELLER' and child_kategori = 'GARDETO_ROLLER_TABELLER' and variant = 'STD' and ds_tabellnavn = 'GARDETO_ROLLER_TABELLER'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select ovskrift, objid, kategori, styringstype, parkert, forfdato, objectid, jobbspes_k, ansvarlig_person, ansv_utf, jobbkat_k, utf_avd, prioritet, arsak_k, altjobb_k, omstendig_k1, (select max(jh.pabegynt_dato) from t24jobb_historikk jh where jh.systemstatus = ''L'' and jh.status_k <> ''I'' and jh.js_objectid = js.objectid) as v_sist_utf  from t29jobb_spesifikasjon js where js.objid = {objid}" + "' where kategori = 'JOBSPEC' and child_kategori = 'JOBSPEC' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            // Modules are sorted by apptype first and by indeks within each apptype. ds_tabellnavn
            // holds the lower-case table name.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from jtmoduler order by apptype, indeks" + "' where kategori = 'JTMODULLISTE' and child_kategori = 'JTMODULLISTE' and variant = 'STD' and ds_tabellnavn = 'jtmoduler'";
            RunCommand(strSQL);
            // The two KODER children list the sub-entries of a task type and of a task procedure,
            // each matched on parent_code. The STD_TASKTYPE and STD_TASKPROC rows near the end
            // store the same texts under their own categories.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_tasktype where parent_code = ''{tasktype_code}''" + "' where kategori = 'KODER' and child_kategori = 'STD_TASKTYPE' and variant = 'NULL' and ds_tabellnavn = 'std_tasktype'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc where parent_code = ''{taskproc_code}''" + "' where kategori = 'KODER' and child_kategori = 'STD_TASKPROC' and variant = 'NULL' and ds_tabellnavn = 'std_taskproc'";
            RunCommand(strSQL);
            // This statement opens the value with a single quote, so the stored text starts
            // directly with select. gardetoYearToIntC is evaluated in C#, so the year expression is
            // fixed into the text when this runs.
            strSQL = "update objektklassedefinisjon set select_kommando = '"+ 
 @"select 
lea_type,
-1 as invoice_flag,
(select max(" + NordeNia.gardetoDBC.gardetoYearToIntC("date_run") + @") from lealog where fsmodule=''LEAF'') as max_year,
(select min(lea_type) from lealease where fsmodule=''LEAF'') as min_lea_type,
vacant_flag
from leatype" + "' where kategori = 'LEAA' and child_kategori = 'LEAA' and variant = 'STD' and ds_tabellnavn = 'LEAA'";
            // invoice_flag is the constant -1 on every row. max_year and min_lea_type are not tied
            // to the current leatype row, so every leatype row gets the same two values. For
            // example, with three lease types, all three rows show the same max_year.
            RunCommand(strSQL);
            // The same text as the LEAA row above, stored again under the child category LEATYPEA.
            // If one of them changes, the other must be changed to match.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
 @"select 
lea_type,
-1 as invoice_flag,
(select max(" + NordeNia.gardetoDBC.gardetoYearToIntC("date_run") + @") from lealog where fsmodule=''LEAF'') as max_year,
(select min(lea_type) from lealease where fsmodule=''LEAF'') as min_lea_type,
vacant_flag
from leatype" + "' where kategori = 'LEAA' and child_kategori = 'LEATYPEA' and variant = 'STD' and ds_tabellnavn = 'LEATYPEA'";
            RunCommand(strSQL);
            // LEAADDTYPE, LEAFREQTYPE and LEAINVTYPE are unfiltered lists under variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leaaddtype" + "' where kategori = 'LEAADDTYPE' and child_kategori = 'LEAADDTYPE' and variant = 'NULL' and ds_tabellnavn = 'LEAADDTYPE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leafreqtype" + "' where kategori = 'LEAFREQTYPE' and child_kategori = 'LEAFREQTYPE' and variant = 'NULL' and ds_tabellnavn = 'LEAFREQTYPE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leainvtype" + "' where kategori = 'LEAINVTYPE' and child_kategori = 'LEAINVTYPE' and variant = 'NULL' and ds_tabellnavn = 'LEAINVTYPE'";
            RunCommand(strSQL);
            // The lease is picked by an unquoted {objectid}, which is compared with lealease_id.
            // The LEAPARTLY row further down stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from lealease where lealease_id = {objectid}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'LEALEASE'";
            RunCommand(strSQL);
            // The stored value is a bare word, not SQL. Whatever reads this row must recognise it.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"FromCodeLeasePro" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASEPRO' and variant = 'STD' and ds_tabellnavn = 'LEASEPRO'";
            RunCommand(strSQL);
            // An addition is kept only when its type in leaaddtype has add_filter LEAF. Additions
            // whose type has another filter, or that have no matching type row, are dropped by the
            // join. The LEASESUB row below uses the same pattern on leasesub.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select leaseadd.* from leaseadd, leaaddtype where leaseadd.leaadd_id=leaaddtype.leaadd_id and leaaddtype.add_filter = ''LEAF'' and leaseadd.lealease_id={lealease_id}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASEADD' and variant = 'STD' and ds_tabellnavn = 'LEASEADD'";
            RunCommand(strSQL);
            // LEASEORG, LEASEREP and LEASEPARA each list the child rows of one lease by the bare
            // {lealease_id}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leaseorg where lealease_id={lealease_id}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASEORG' and variant = 'STD' and ds_tabellnavn = 'LEASEORG'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leaserep where lealease_id = {lealease_id}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASEREP' and variant = 'STD' and ds_tabellnavn = 'LEASEREP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leasepara where lealease_id={lealease_id}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASEPARA' and variant = 'STD' and ds_tabellnavn = 'LEASEPARA'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select leasesub.* from leasesub, leaaddtype where leasesub.leaadd_id=leaaddtype.leaadd_id and leaaddtype.add_filter = ''LEAF'' and leasesub.lealease_id={lealease_id}" + "' where kategori = 'LEALEASE' and child_kategori = 'LEASESUB' and variant = 'STD' and ds_tabellnavn = 'LEASESUB'";
            RunCommand(strSQL);
            // The leading # is stored as part of the text. The sum uses the corrected amount when
            // one is present and otherwise the original amount. For example, det_amount 100 with a
            // correction of 80 adds 80, and with no correction it adds 100.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"#select 
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date,
   sum(" + NordeNia.gardetoDBC.gardetoNvl("d.det_amount_correction", "d.det_amount") + @") as sum_det_amount,
   o.errormessage
from
   leaout o,
   leaoutdet d,
   lealease l
where
   o.lealease_id={lealease_id} and
   o.leaout_id=d.leaout_id and
   o.lealease_id=l.lealease_id and
   o.fsmodule=''LEAF''
group by
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date,
   o.errormessage" + "' where kategori = 'LEALEASE' and child_kategori = 'LEAOUT' and variant = 'STD' and ds_tabellnavn = 'LEAOUT'";
            // Worked example: an output with three detail lines of 100, 50 corrected to 40, and 20
            // gives sum_det_amount 160. An output with no detail line is dropped by the join with
            // leaoutdet. Every column that is not summed is listed in GROUP BY, so rows are
            // grouped on that whole list.
            RunCommand(strSQL);
            // Like the LEAOUT child above, but it reads the logged tables and lists the newest
            // leaout_id first. It has no errormessage column.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"#select 
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date,
   sum(" + NordeNia.gardetoDBC.gardetoNvl("d.det_amount_correction", "d.det_amount") + @") as sum_det_amount
from
   lealog o,
   lealogdet d,
   lealease l
where
   o.lealease_id={lealease_id} and
   o.fsmodule=''LEAF'' and
   o.leaout_id=d.leaout_id and
   o.lealease_id=l.lealease_id
group by
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date
order by o.leaout_id desc" + "' where kategori = 'LEALEASE' and child_kategori = 'LEALOG' and variant = 'STD' and ds_tabellnavn = 'LEALOG'";
            // The WHERE conditions come in a different order from the LEAOUT text, which does not
            // change the result. Sorting by leaout_id descending puts the highest id first.
            RunCommand(strSQL);
            // The CASE picks the most specific rent object that is filled in, checking from room
            // down to property, and stops at the first match. For example, a line with both
            // probld_code and probldrom_code set shows the building name, a dash and the room
            // code, never just the building name. If nothing is filled in, the result is null.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
lealog.ecorep_id,
lealog.repaddress_id,
lealogdet.*,
" + NordeNia.gardetoDBC.gardetoNvl("det_amount_correction", "det_amount") + @" amount_det, 
case 
 when lealogdet.probldrom_code is not null then probld.name||'' - ''||lealogdet.probldrom_code||'' ''||(select astclstype_code from probldrom where probld_code=lealogdet.probld_code and probldrom_code = lealogdet.probldrom_code)
 when lealogdet.probldfloor_code is not null then lealogdet.probldfloor_code||'' - ''||probldfloor.description
 when lealogdet.probldflat_code is not null then (select flat_ident from probldflat where probld_code=lealogdet.probld_code and probldflat_code=lealogdet.probldflat_code)
 when lealogdet.proland_code is not null then proland.description
 when lealogdet.probld_code is not null then probld.name
 when lealogdet.proground_code is not null then proground.name
 when lealogdet.pro_code is not null then pro.name
end as rent_object, 
(select rep_ident from ecorep where ecorep_id=lealog.ecorep_id) as rep_ident,
(select flat_ident from probldflat where probld_code=lealogdet.probld_code and probldflat_code=lealogdet.probldflat_code) as flat_ident,
lealog.check_flag,
lealog.check_id,
lealog.check_date,
lealog.errormessage
from lealog INNER JOIN lealogdet on
(lealog.leaout_id=lealogdet.leaout_id)
 LEFT OUTER JOIN pro ON (lealogdet.pro_code = pro.pro_code)
 LEFT OUTER JOIN proground ON (lealogdet.proground_code = proground.proground_code)
 LEFT OUTER JOIN probld ON (lealogdet.probld_code = probld.probld_code)
 LEFT OUTER JOIN proland ON (lealogdet.proland_code = proland.proland_code)
 LEFT OUTER JOIN probldfloor ON (lealogdet.probld_code = probldfloor.probld_code and lealogdet.probldfloor_code = probldfloor.probldfloor_code)
 LEFT OUTER JOIN prozip ON (pro.prozip_code = prozip.prozip_code)
where lealogdet.leaout_id = {leaout_id} order by leaoutdet_id" + "' where kategori = 'LEALOG' and child_kategori = 'LEAOUTDET' and variant = 'STD' and ds_tabellnavn = 'LEAOUTDET'";
            // The outer joins keep every detail line even when its property, plot, building,
            // facility or floor row is missing. The CASE branch chosen for that line then reads
            // nulls from the missing table. amount_det is worked out per line with the same
            // correction fallback that the summed output lists use.
            RunCommand(strSQL);
            // LEALOG itself returns the raw lealog rows of one output, picked by the bare
            // {leaout_id}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from lealog where leaout_id = {leaout_id}" + "' where kategori = 'LEALOG' and child_kategori = 'LEALOG' and variant = 'STD' and ds_tabellnavn = 'LEALOG'";
            RunCommand(strSQL);
            // The same query as the # form stored for LEALEASE/LEAOUT, but without the # prefix.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date,
   sum(" + NordeNia.gardetoDBC.gardetoNvl("d.det_amount_correction", "d.det_amount") + @") as sum_det_amount,
   o.errormessage
from
   leaout o,
   leaoutdet d,
   lealease l
where
   o.lealease_id={lealease_id} and
   o.leaout_id=d.leaout_id and
   o.lealease_id=l.lealease_id and
   o.fsmodule=''LEAF''
group by
   o.leaout_id,
   l.lease_ident,
   o.description,
   l.lea_type,
   o.note,
   o.ecorep_id,
   o.repaddress_id,
   o.your_ref,
   o.our_ref,
   o.check_flag,
   o.check_id,
   o.check_date,
   o.errormessage" + "' where kategori = 'LEAOUT' and child_kategori = 'LEAOUT' and variant = 'STD' and ds_tabellnavn = 'LEAOUT'";
            RunCommand(strSQL);
            // variant holds two names separated by a semicolon, and it is matched as one literal
            // string.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
leaout.ecorep_id,
leaout.repaddress_id,
leaoutdet.*,
" + NordeNia.gardetoDBC.gardetoNvl("det_amount_correction", "det_amount") + @" amount_det, 
case 
 when leaoutdet.probldrom_code is not null then probld.name||'' - ''||leaoutdet.probldrom_code||'' ''||(select astclstype_code from probldrom where probld_code=leaoutdet.probld_code and probldrom_code = leaoutdet.probldrom_code)
 when leaoutdet.probldfloor_code is not null then leaoutdet.probldfloor_code||'' - ''||probldfloor.description
 when leaoutdet.probldflat_code is not null then (select flat_ident from probldflat where probld_code=leaoutdet.probld_code and probldflat_code=leaoutdet.probldflat_code)
 when leaoutdet.proland_code is not null then proland.description
 when leaoutdet.probld_code is not null then probld.name
 when leaoutdet.proground_code is not null then proground.name
 when leaoutdet.pro_code is not null then pro.name
end as rent_object, 
(select rep_ident from ecorep where ecorep_id=leaout.ecorep_id) as rep_ident,
(select flat_ident from probldflat where probld_code=leaoutdet.probld_code and probldflat_code=leaoutdet.probldflat_code) as flat_ident,
leaout.check_flag,
leaout.check_id,
leaout.check_date,
leaout.errormessage
from leaout INNER JOIN leaoutdet on
(leaout.leaout_id=leaoutdet.leaout_id)
 LEFT OUTER JOIN pro ON (leaoutdet.pro_code = pro.pro_code)
 LEFT OUTER JOIN proground ON (leaoutdet.proground_code = proground.proground_code)
 LEFT OUTER JOIN probld ON (leaoutdet.probld_code = probld.probld_code)
 LEFT OUTER JOIN proland ON (leaoutdet.proland_code = proland.proland_code)
 LEFT OUTER JOIN probldfloor ON (leaoutdet.probld_code = probldfloor.probld_code and leaoutdet.probldfloor_code = probldfloor.probldfloor_code)
 LEFT OUTER JOIN prozip ON (pro.prozip_code = prozip.prozip_code)
where leaoutdet.leaout_id = {leaout_id} order by leaoutdet_id" + "' where kategori = 'LEAOUT' and child_kategori = 'LEAOUTDET' and variant = 'LEAOUT;LEAOUTDET' and ds_tabellnavn = 'LEAOUTDET'";
            // Apart from reading leaout and leaoutdet instead of lealog and lealogdet, this text
            // matches the LEALOG/LEAOUTDET row. Any change to its columns or rent-object rules has
            // to be made in both.
            RunCommand(strSQL);
            // The leading space before select does not affect SQL. Compared with the LEAOUTDET
            // texts, this one has no amount_det or rent_object column, joins its tables in the
            // WHERE clause, and keeps only outputs with fsmodule LEAF.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @" select 
   leaout.ecorep_id,
   leaout.repaddress_id,
   leaoutdet.*,
   (select rep_ident from ecorep where ecorep_id=leaout.ecorep_id) as rep_ident,
   (select flat_ident from probldflat where probld_code=leaoutdet.probld_code and probldflat_code=leaoutdet.probldflat_code) as flat_ident,
   leaout.check_flag,
   leaout.check_id,
   leaout.check_date,
   leaout.errormessage
from 
   leaoutdet,
   leaout 
where
   leaout.fsmodule=''LEAF'' and
   leaout.leaout_id=leaoutdet.leaout_id and 
   leaoutdet.leaout_id = {leaout_id} order by
   leaoutdet_id" + "' where kategori = 'LEAOUTDETSOK' and child_kategori = 'LEAOUTDETSOK' and variant = 'LEAOUT;LEAOUTDET' and ds_tabellnavn = 'LEAOUTDETSOK'";
            RunCommand(strSQL);
            // LEAPARTLY stores the same single-lease query as the LEALEASE row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from lealease where lealease_id = {objectid}" + "' where kategori = 'LEAPARTLY' and child_kategori = 'LEAPARTLY' and variant = 'STD' and ds_tabellnavn = 'LEAPARTLY'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leasepro where lealease_id= {lealease_id}" + "' where kategori = 'LEASEPRO' and child_kategori = 'LEASEPRO' and variant = 'STD' and ds_tabellnavn = 'LEASEPRO'";
            RunCommand(strSQL);
            // This is the same sorted representative list as the ECOREP row with variant NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ecorep order by rep_ident" + "' where kategori = 'LEASTATUS' and child_kategori = 'ECOREP' and variant = 'NULL' and ds_tabellnavn = 'ECOREP'";
            RunCommand(strSQL);
            // The quoted {lea_status} is returned as a column. Each lease type row then carries
            // the status it was opened under.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lea_type, ''{lea_status}'' as lea_status, description from leatype where vacant_flag = -1" + "' where kategori = 'LEASTATUS' and child_kategori = 'LEATYPE' and variant = 'NULL' and ds_tabellnavn = 'LEATYPE'";
            // Only lease types with vacant_flag -1 are listed. The LEATYPE row with child LEATYPE
            // further down stores the same text.
            RunCommand(strSQL);
            // LEASTATUS and the LEASTATUSROOT row below store the same list of statuses that have
            // active_request_flag -1.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lea_status, description from leastatus where active_request_flag = -1" + "' where kategori = 'LEASTATUS' and child_kategori = 'LEASTATUS' and variant = 'NULL' and ds_tabellnavn = 'LEASTATUS'";
            RunCommand(strSQL);
            // The customer name comes from the lowest ecorep_id among the lease's contract
            // parties, where contract_flag is -1. A lease with no such party shows null.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
lealease.*, 
(select description from leatype where lea_type = lealease.lea_type) dsp_type,
(select description from leastatus where lea_status = lealease.lea_status) dsp_status,
(select ecorep.name from ecorep where ecorep_id in (select min(ecorep_id) from leaserep where leaserep.lealease_id = lealease.lealease_id and leaserep.contract_flag = - 1)) kundenavn
from lealease where lea_type = ''{lea_type}'' 
and lea_status = ''{lea_status}'' and leainv_type = ''{leainv_type}''" + "' where kategori = 'LEASTATUS' and child_kategori = 'LEALEASE' and variant = 'NULL' and ds_tabellnavn = 'LEALEASE'";
            // dsp_type and dsp_status are looked up per lease and are null when no description row
            // matches. contract_flag = - 1, with the space, means the same as -1. All three quoted
            // tokens must match, so the list holds the leases of one type, one status and one
            // invoice type.
            RunCommand(strSQL);
            // The whole leastatus table is listed here, without the active_request_flag filter
            // used by the LEASTATUS rows.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leastatus" + "' where kategori = 'LEASTATUSKODE' and child_kategori = 'LEASTATUSKODE' and variant = 'NULL' and ds_tabellnavn = 'LEASTATUSKODE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lea_status, description from leastatus where active_request_flag = -1" + "' where kategori = 'LEASTATUSROOT' and child_kategori = 'LEASTATUS' and variant = 'NULL' and ds_tabellnavn = 'LEASTATUS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lea_type, ''{lea_status}'' as lea_status, description from leatype where vacant_flag = -1" + "' where kategori = 'LEATYPE' and child_kategori = 'LEATYPE' and variant = 'NULL' and ds_tabellnavn = 'LEATYPE'";
            RunCommand(strSQL);
            // Statuses marked with delete_flag J are hidden. A null delete_flag counts as N, so
            // those statuses stay visible.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lea_status, ''{lea_type}'' as lea_type, ''{leainv_type}'' as leainv_type, description from leastatus where lea_status in (select lea_status from lealease where leainv_type = ''{leainv_type}'' and lea_type = ''{lea_type}'') and " + NordeNia.gardetoDBC.gardetoNvl("delete_flag", "''N''") + " <> ''J''" + "' where kategori = 'LEATYPE' and child_kategori = 'LEASTATUS' and variant = 'NULL' and ds_tabellnavn = 'LEASTATUS'";
            // Worked example: suppose leases of the given type and invoice type use statuses A and
            // B, and B has delete_flag J. Then only A is listed. A status that no such lease uses
            // is not listed at all. Each status row also carries the two tokens back as columns.
            RunCommand(strSQL);
            // This is like the LEASTATUS/LEALEASE text without the lea_status filter, so it lists
            // every lease of the type and invoice type, in any status.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
lealease.*,
(select description from leatype where lea_type = lealease.lea_type) dsp_type,
(select description from leastatus where lea_status = lealease.lea_status) dsp_status,
(select ecorep.name from ecorep where ecorep_id in (select min(ecorep_id) from leaserep where leaserep.lealease_id = lealease.lealease_id and leaserep.contract_flag = - 1)) kundenavn 
from lealease where lea_type = ''{lea_type}'' and leainv_type = ''{leainv_type}''" + "' where kategori = 'LEATYPE' and child_kategori = 'LEALEASE' and variant = 'NULL' and ds_tabellnavn = 'LEALEASE'";
            RunCommand(strSQL);
            // Only lea_type filters here, so leases of every status and invoice type are listed,
            // and no description columns are added.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT lealease.*  FROM lealease where lea_type=''{lea_type}''" + "' where kategori = 'LEATYPEA' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'LEALEASE'";
            RunCommand(strSQL);
            // Leases are shown only when the status has invoice_flag 0 and prospect_flag 0, with
            // null counting as 0. Sub-leases are left out because only rows with a null
            // parent_lealease_id are kept. if_lealease is a database function that this code
            // calls; it must return 1 for a lease to be listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '"+
 @"select lealease.* from lealease, leastatus 
where fsmodule=''LEAF'' 
and ecocompany_code in 
(select ecocompany_code from fsuser where fsuser_code=sys_context(''userenv'',''session_user''))
and lealease.parent_lealease_id is null
and lealease.lea_status=leastatus.lea_status
and " + NordeNia.gardetoDBC.gardetoNvl("leastatus.invoice_flag", "0") + @"=0
and " + NordeNia.gardetoDBC.gardetoNvl("leastatus.prospect_flag", "0") + @"=0
and lea_type=''{lea_type}''
 and if_lealease(lealease.lealease_id)=1" + "' where kategori = 'LEATYPEI' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'LEALEASE'";
            // The company test uses IN, so a session user with several fsuser rows still works
            // here, unlike the = test in the FSDEPT row. The module, parent, status-flag and type
            // conditions are joined by AND, so every one of them must hold.
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from leatype" + "' where kategori = 'LEATYPEKODE' and child_kategori = 'LEATYPEKODE' and variant = 'NULL' and ds_tabellnavn = 'LEATYPEKODE'";
            RunCommand(strSQL);
            // MASTERB, its CHILD_MASTERB child and the MASTERBROT/MASTERB row all store the same
            // list of equipment whose parent is {objid}, under ds_tabellnavn masterb.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where parent_objid = {objid}" + "' where kategori = 'MASTERB' and child_kategori = 'MASTERB' and variant = 'STD' and ds_tabellnavn = 'masterb'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where parent_objid = {objid}" + "' where kategori = 'MASTERB' and child_kategori = 'CHILD_MASTERB' and variant = 'STD' and ds_tabellnavn = 'masterb'";
            RunCommand(strSQL);
            // These are the job specifications of one equipment row, picked by {objectid} compared
            // with objid.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where objid = {objectid}" + "' where kategori = 'MASTERB' and child_kategori = 'JS_MASTERB' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            // The parent objid 57 is fixed in the text. This root always lists the children of
            // that one equipment row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where parent_objid = 57" + "' where kategori = 'MASTERBROT' and child_kategori = 'MASTERBROT' and variant = 'STD' and ds_tabellnavn = 'masterbrot'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where parent_objid = {objid}" + "' where kategori = 'MASTERBROT' and child_kategori = 'MASTERB' and variant = 'STD' and ds_tabellnavn = 'masterb'";
            RunCommand(strSQL);
            // The whole t142mottak table is listed for the MOTTAK row. Its children filter by
            // melding_id.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t142mottak" + "' where kategori = 'MOTTAK' and child_kategori = 'MOTTAK' and variant = 'NULL' and ds_tabellnavn = 'MOTTAK'";
            RunCommand(strSQL);
            // opprettet_av is compared with the literal token p_userid_p. The current message is
            // excluded by its melding_id.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t142mottak where opprettet_av = ''p_userid_p'' and melding_id <> {melding_id}" + "' where kategori = 'MOTTAK' and child_kategori = 'TIDLSAKER' and variant = 'NULL' and ds_tabellnavn = 'TIDLSAKER'";
            RunCommand(strSQL);
            // These are the notes of one message, picked by the bare {melding_id}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t142mottak_merk where melding_id = {melding_id}" + "' where kategori = 'MOTTAK' and child_kategori = 'MOTTAK_MERK' and variant = 'NULL' and ds_tabellnavn = 'MOTTAK_MERK'";
            RunCommand(strSQL);
            // These are the contracts of one type, picked by the quoted {mvndcon_type}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM mvndcon where mvndcon_type = ''{mvndcon_type}''" + "' where kategori = 'MVNDCON' and child_kategori = 'MVNDCON' and variant = 'STD' and ds_tabellnavn = 'MVNDCON'";
            RunCommand(strSQL);
            // Contract details are matched on code and revision, both quoted, and sorted by
            // budget_year. The MVNDCONTSBLD/MVNDCONTDET row further down adds fsmodule to the same
            // filter.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mvndcondet where mvndcon_code=''{mvndcon_code}'' and revision=''{revision}'' order by budget_year" + "' where kategori = 'MVNDCON' and child_kategori = 'MVNDCONDET' and variant = 'STD' and ds_tabellnavn = 'MVNDCONDET'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM mvndcontsbld WHERE mvndcon_code=''{mvndcon_code}'' AND revision= ''{revision}''" + "' where kategori = 'MVNDCON' and child_kategori = 'MVNDCONTSBLD' and variant = 'STD' and ds_tabellnavn = 'MVNDCONTSBLD'";
            RunCommand(strSQL);
            // Under MVNDCON, the image and document children keep the names PRO_IMG and PRO_DOK.
            // They are told apart from the property attachments by reltype MVNDCON_IMAGE and
            // MVNDCON_DOC.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{mvndcon_code}'' and reltype = ''MVNDCON_IMAGE''" + "' where kategori = 'MVNDCON' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{mvndcon_code}'' and reltype = ''MVNDCON_DOC''" + "' where kategori = 'MVNDCON' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            // Only contracts whose fsmodule is CPRO are listed, sorted by description.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mvndcon where fsmodule = ''CPRO'' order by description" + "' where kategori = 'MVNDCONCPROROOT' and child_kategori = 'MVNDCON' and variant = 'NULL' and ds_tabellnavn = 'MVNDCON'";
            RunCommand(strSQL);
            // Blob rows are matched on the full three-part contract key: code, revision and
            // module.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM mvndconblob WHERE mvndcon_code=''{mvndcon_code}'' AND revision=''{revision}'' AND fsmodule=''{fsmodule}''" + "' where kategori = 'MVNDCONTSBLD' and child_kategori = 'PROCON_BLOB' and variant = 'STD' and ds_tabellnavn = 'PROCON_BLOB'";
            RunCommand(strSQL);
            // Each empty optional code is turned into %, and so is each null column. LIKE '%' then
            // matches everything, so a blank filter selects all rows. For example, with no
            // building chosen, any building code matches. DISTINCT removes duplicate contracts
            // that appear once per matching link row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"#SELECT DISTINCT mvndcon.*, mvndcontsbld.mvndcontsbld_id, mvndcontsbld.pro_code, mvndcontsbld.probld_code, mvndcontsbld.probldflat_code, mvndcontsbld.probldzone_code 
FROM mvndcon 
	INNER JOIN mvndcontsbld ON mvndcon.mvndcon_code=mvndcontsbld.mvndcon_code 
		AND mvndcon.revision=mvndcontsbld.revision
		AND mvndcon.fsmodule=mvndcontsbld.fsmodule
WHERE mvndcon.archive_flag=0
AND mvndcontsbld.pro_code=''{pro_code}'' 
AND " + NordeNia.gardetoDBC.gardetoNvl("mvndcontsbld.probld_code", "''%''") + @" like " + NordeNia.gardetoDBC.gardetoNvl("''{probld_code}''", "''%''") + @"
AND " + NordeNia.gardetoDBC.gardetoNvl("mvndcontsbld.probldflat_code", "''%''") + @" like " + NordeNia.gardetoDBC.gardetoNvl("''{probldflat_code}''", "''%''") + @"
AND " + NordeNia.gardetoDBC.gardetoNvl("mvndcontsbld.probldzone_code", "''%''") + @" like " + NordeNia.gardetoDBC.gardetoNvl("''{probldzone_code_code}''", "''%''") + "' where kategori = 'MVNDCONTSBLD' and child_kategori = 'MVNDCONTSBLD' and variant = 'STD' and ds_tabellnavn = 'MVNDCONTSBLD'";
            // Unlike the three optional filters, pro_code is compared with plain = and has no %
            // fallback, so a property code must be given. Only contracts with archive_flag 0 are
            // listed. The join matches code, revision and module together.
            RunCommand(strSQL);
            // ds_tabellnavn here is MVNDCONT, which differs from the child name MVNDCONTDET.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mvndcondet where mvndcon_code=''{mvndcon_code}'' and revision=''{revision}'' and fsmodule=''{fsmodule}'' order by budget_year" + "' where kategori = 'MVNDCONTSBLD' and child_kategori = 'MVNDCONTDET' and variant = 'STD' and ds_tabellnavn = 'MVNDCONT'";
            RunCommand(strSQL);
            // MVNDCONTYPE/MVNDCON lists every contract without a filter, while the MVNDCON row
            // itself filters by contract type.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM mvndcon" + "' where kategori = 'MVNDCONTYPE' and child_kategori = 'MVNDCON' and variant = 'STD' and ds_tabellnavn = 'MVNDCON'";
            RunCommand(strSQL);
            // MWOPROCCLASS, MWOPROCPLAN and MWOWEEKPLAN are unfiltered lists. MWORKSHOP is sorted
            // by description.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mwoprocclass" + "' where kategori = 'MWOPROCCLASS' and child_kategori = 'MWOPROCCLASS' and variant = 'NULL' and ds_tabellnavn = 'MWOPROCCLASS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mwoprocplan" + "' where kategori = 'MWOPROCPLAN' and child_kategori = 'MWOPROCPLAN' and variant = 'STD' and ds_tabellnavn = 'MWOPROCPLAN'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mworkshop order by description" + "' where kategori = 'MWORKSHOP' and child_kategori = 'MWORKSHOP' and variant = 'NULL' and ds_tabellnavn = 'MWORKSHOP'";
            RunCommand(strSQL);
            // The employees and the room services of one workshop are each picked by the quoted
            // {mworkshop_code}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from fsempshop where mworkshop_code = ''{mworkshop_code}''" + "' where kategori = 'MWORKSHOP' and child_kategori = 'FSEMPSHOP' and variant = 'NULL' and ds_tabellnavn = 'FSEMPSHOP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccromservice where mworkshop_code = ''{mworkshop_code}''" + "' where kategori = 'MWORKSHOP' and child_kategori = 'CCROMSERVICE' and variant = 'NULL' and ds_tabellnavn = 'CCROMSERVICE'";
            RunCommand(strSQL);
            // MWORKSHOPROOT/MWORKSHOP stores the same sorted list as the MWORKSHOP row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mworkshop order by description" + "' where kategori = 'MWORKSHOPROOT' and child_kategori = 'MWORKSHOP' and variant = 'NULL' and ds_tabellnavn = 'MWORKSHOP'";
            RunCommand(strSQL);
            // The two MWORKSHOPTYPE rows, with children CHILD_MWORKSHOPTYPE and MWORKSHOPTYPE,
            // store the same unfiltered list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mworkshoptype" + "' where kategori = 'MWORKSHOPTYPE' and child_kategori = 'CHILD_MWORKSHOPTYPE' and variant = 'STD' and ds_tabellnavn = 'mworkshoptype'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mworkshoptype" + "' where kategori = 'MWORKSHOPTYPE' and child_kategori = 'MWORKSHOPTYPE' and variant = 'STD' and ds_tabellnavn = 'mworkshoptype'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mwoweekplan" + "' where kategori = 'MWOWEEKPLAN' and child_kategori = 'MWOWEEKPLAN' and variant = 'STD' and ds_tabellnavn = 'MWOWEEKPLAN'";
            RunCommand(strSQL);
            // LIKE 'PRK%' keeps every object group whose fsmodule starts with PRK, for example PRK
            // itself or any longer code beginning with it. A null fsmodule never matches LIKE.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objgrp where fsmodule like ''PRK%'' order by objgrp_code" + "' where kategori = 'OBJGRP' and child_kategori = 'OBJGRP' and variant = 'NULL' and ds_tabellnavn = 'OBJGRP'";
            RunCommand(strSQL);
            // This text is stored as written. The same text is also stored for STDSKJ further
            // down.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc where order by taskproc_code" + "' where kategori = 'OBJGRPTYPE' and child_kategori = 'STD_TASKPROC' and variant = 'NULL' and ds_tabellnavn = 'STD_TASKPROC'";
            RunCommand(strSQL);
            // These are the types of one object group, sorted by group code and then by type.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objgrptype where objgrp_code=''{objgrp_code}'' order by objgrp_code, objgrp_type" + "' where kategori = 'OBJGRPTYPE' and child_kategori = 'OBJGRPTYPE' and variant = 'NULL' and ds_tabellnavn = 'OBJGRPTYPE'";
            RunCommand(strSQL);
            // OBJKLASSEEKS lists every row of objektklassedefinisjon, the same table this method
            // updates, so its result includes the texts written here.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objektklassedefinisjon" + "' where kategori = 'OBJKLASSEEKS' and child_kategori = 'OBJKLASSEEKS' and variant = 'STD' and ds_tabellnavn = 'objektklassedefinisjon'";
            RunCommand(strSQL);
            // The PRO row is picked by {objectid} placed in quotes and compared with pro_code, so
            // the object id here is a property code given as text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro where pro_code = ''{objectid}'' order by name" + "' where kategori = 'PRO' and child_kategori = 'PRO' and variant = 'STD' and ds_tabellnavn = 'pro'";
            RunCommand(strSQL);
            // The PRO children that follow filter their tables by the quoted {pro_code}, so each
            // one follows the property chosen in the PRO row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where pro_code = ''{pro_code}'' order by name" + "' where kategori = 'PRO' and child_kategori = 'PROBLD' and variant = 'STD' and ds_tabellnavn = 'probld'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proproground WHERE pro_code=''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'PROPROGROUND' and variant = 'STD' and ds_tabellnavn = 'proground'";
            RunCommand(strSQL);
            // A component is kept only when its kategori is U, it sits at the top level with
            // parent_objid 0, and it has no building code. RETTIGHETER below uses the same test
            // with kategori R.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''U'' and pro_code = ''{pro_code}'' and parent_objid = 0 and probld_code is null" + "' where kategori = 'PRO' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            // These are the contract links of the property, read directly from mvndcontsbld.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from mvndcontsbld where pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'AVTALER' and variant = 'STD' and ds_tabellnavn = 'mvndcontsbld'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''R'' and pro_code = ''{pro_code}'' and parent_objid = 0 and probld_code is null" + "' where kategori = 'PRO' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'bruksrett'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE pro_code=''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            // The CADPLAN_PRO child filters proorg by {probld_code} and stores the quoted text
            // null as ds_tabellnavn. That is a four-letter value, not SQL NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}''" + "' where kategori = 'PRO' and child_kategori = 'CADPLAN_PRO' and variant = 'STD' and ds_tabellnavn = 'null'";
            RunCommand(strSQL);
            // Property images and documents are matched on kode_1 equal to the property code and
            // on reltype PRO_IMAGE or PRO_DOC.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{pro_code}'' and reltype = ''PRO_IMAGE''" + "' where kategori = 'PRO' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{pro_code}'' and reltype = ''PRO_DOC''" + "' where kategori = 'PRO' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            // The UNION gives job history rows the category J and open plan rows, with status B or
            // F, the category JS. Both halves must list their columns in the same order.
            // {pro_code} appears in both halves.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select ''J'' as isykategori, j.objectid as isykode, j.objectid as objectid, j.navn as overskrift, case when j.systemstatus = ''L'' then j.pabegynt_dato else j.plan_dato end as forfdato, s.beskrivelse_lang as status_navn, j.status_k as status_k, j.pro_code as pro_code from t24jobb_historikk j, jtjobbstatusnavn s where j.status_k = s.kode and pro_code = ''{pro_code}''
union 
select ''JS'' as isykategori, j.js_objectid as isykode,j.js_objectid as objectid, j.overskrift as overskrift, j.forfdato as forfdato, s.beskrivelse_lang as status_navn, j.status_k as status_k, j.pro_code as pro_code from t100jobbplan j, jtjobbstatusnavn s where j.status_k = s.kode and j.status_k in (''B'',''F'') and pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'PROHENDELSER' and variant = 'STD' and ds_tabellnavn = 'prohendelser'";
            // Worked example: a history row with systemstatus L gets its pabegynt_dato as
            // forfdato, and any other systemstatus gets plan_dato. UNION also removes duplicate
            // rows within each half. Rows from the two halves never merge, because isykategori is
            // J in one half and JS in the other.
            RunCommand(strSQL);
            // Leases are found through their leasepro links to the property.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where pro_code = ''{pro_code}'')" + "' where kategori = 'PRO' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            // This row and the PROTRANS row below share kategori, child_kategori and variant. Only
            // ds_tabellnavn, protrans or protransrel, tells them apart.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protrans where protrans_id in (select protrans_id from protransrel where pro_code = ''{pro_code}'')" + "' where kategori = 'PRO' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'protrans'";
            RunCommand(strSQL);
            // The defects, job specifications, job plans and transaction links of the property
            // follow, each filtered by the quoted {pro_code}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t119feil where pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t100jobbplan where pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protransrel where pro_code = ''{pro_code}''" + "' where kategori = 'PRO' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'protransrel'";
            RunCommand(strSQL);
            // PRO_, with a trailing underscore, is its own category, separate from PRO.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from prorightofuse where pro_code = ''{pro_code}''" + "' where kategori = 'PRO_' and child_kategori = 'PRORIGHTOFUSE' and variant = 'STD' and ds_tabellnavn = 'prorightofuse'";
            RunCommand(strSQL);
            // As for PRO, the building row is picked by a quoted {objectid} compared with
            // probld_code.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where probld_code = ''{objectid}'' order by name" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLD' and variant = 'STD' and ds_tabellnavn = 'PROBLD'";
            RunCommand(strSQL);
            // The PROBLD children that follow filter by the quoted {probld_code}. The image and
            // document children match kode_1 to the building code alone.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccromservice where probld_code = ''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'CCROMSERVICE' and variant = 'STD' and ds_tabellnavn = 'CCROMSERVICE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccwindow where probld_code = ''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'CCWINDOW' and variant = 'STD' and ds_tabellnavn = 'CCWINDOW'";
            RunCommand(strSQL);
            // Floors of the building are sorted by description. Unlike the CPROPROBLD child, this
            // list has no drawing filter.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldfloor where probld_code = ''{probld_code}'' order by description" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLDFLOOR' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLOOR'";
            RunCommand(strSQL);
            // Flats with delete_flag set are hidden. A null delete_flag is treated as 0, so those
            // flats are kept.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM probldflat WHERE probld_code=''{probld_code}'' and " + NordeNia.gardetoDBC.gardetoNvl("delete_flag", "0") + "=0" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLDFLAT' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLAT'";
            // The PROBLDLOV row with child PROBLDFLATLOV further down stores the same flat list.
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldzone where probld_code=''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLDZONE' and variant = 'STD' and ds_tabellnavn = 'PROBLDZONE'";
            RunCommand(strSQL);
            // These are the usage rights in the building: kategori R at the top level, with
            // parent_objid 0. ANLKOMP below applies the same test with kategori U.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''R'' and probld_code = ''{probld_code}'' and parent_objid = 0" + "' where kategori = 'PROBLD' and child_kategori = 'RETTIGHETERBLD' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''U'' and probld_code = ''{probld_code}'' and parent_objid = 0" + "' where kategori = 'PROBLD' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' and reltype = ''PROBLD_IMAGE''" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLD_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' and reltype = ''PROBLD_DOC''" + "' where kategori = 'PROBLD' and child_kategori = 'PROBLD_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            // These are the damage list entries of the building.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM ftadamlist WHERE probld_code=''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'FTADAMLIST' and variant = 'STD' and ds_tabellnavn = 'ftadamlist'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where probld_code = ''{probld_code}'')" + "' where kategori = 'PROBLD' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t119feil where probld_code = ''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where probld_code = ''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t100jobbplan where probld_code = ''{probld_code}''" + "' where kategori = 'PROBLD' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
            RunCommand(strSQL);
            // PROBLD_, with a trailing underscore, is a separate category from PROBLD.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM probldproground WHERE probld_code=''{probld_code}''" + "' where kategori = 'PROBLD_' and child_kategori = 'PROBLDPROGROUND' and variant = 'STD' and ds_tabellnavn = 'probldproground'";
            RunCommand(strSQL);
            // The flat row is picked by two quoted key tokens, the building first and then the
            // flat.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM probldflat WHERE probld_code=''p_pkfield1_p'' and probldflat_code = ''p_pkfield2_p''" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'PROBLDFLAT' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLAT'";
            RunCommand(strSQL);
            // These are the rooms of one flat, sorted by description. The PROBLDFLATLOV row
            // further down stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''{probld_code}'' and probldflat_code = ''{probldflat_code}'' order by description" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'PROBLDROM' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            // kode_1 for flat attachments is the building code and the flat code joined by a dash.
            // For example, building B1 and flat 02 give B1-02. Attachments saved under any other
            // format will not be found.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldflat_code}'' and reltype = ''PROBLDFLAT_IMAGE''" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldflat_code}'' and reltype = ''PROBLDFLAT_DOC''" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            // Components in the flat must be kategori U with matching building and flat codes.
            // There is no parent_objid test, so components at every level are listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''U'' and probld_code = ''{probld_code}'' and probldflat_code = ''{probldflat_code}''" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}'' and probldflat_code = ''{probldflat_code}''" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            // A lease is listed when one of its leasepro links names both this building and this
            // flat.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where probld_code = ''{probld_code}'' and probldflat_code = ''{probldflat_code}'')" + "' where kategori = 'PROBLDFLAT' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''{probld_code}'' and probldflat_code = ''{probldflat_code}'' order by description" + "' where kategori = 'PROBLDFLATLOV' and child_kategori = 'PROBLDROM' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            // The floor row is picked by two quoted key tokens, the building first and then the
            // floor.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM probldfloor WHERE probld_code=''p_pkfield1_p'' and probldfloor_code = ''p_pkfield2_p''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PROBLDFLOOR' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLOOR'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccwindow where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'CCWINDOW' and variant = 'STD' and ds_tabellnavn = 'CCWINDOW'";
            RunCommand(strSQL);
            // A service is kept when its room belongs to the given floor. Worked example: for
            // building B1 and floor 2, the subquery collects the codes of the rooms on that floor.
            // The ccromservice rows of B1 whose room code is among them are then listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccromservice where probld_code = ''{probld_code}'' and probldrom_code in 
(select probldrom_code from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'')" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'CCROMSERVICE' and variant = 'STD' and ds_tabellnavn = 'CCROMSERVICE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'' order by description" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PROBLDROM' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldzone where probld_code=''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PROBLDZONE' and variant = 'STD' and ds_tabellnavn = 'PROBLDZONE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''U'' and probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            // The CADPLAN child of a floor stores a proorg query by building, with the quoted text
            // null as ds_tabellnavn.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'CADPLAN' and variant = 'STD' and ds_tabellnavn = 'null'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            // Floor attachments use the building code and the floor code joined by a dash. For
            // example, B1 and 2 give B1-2.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldfloor_code}'' and reltype = ''PROBLDFLOOR_IMAGE''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldfloor_code}'' and reltype = ''PROBLDFLOOR_DOC''" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'')" + "' where kategori = 'PROBLDFLOOR' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            // PROBLDFLOORLOV stores the same room and zone lists as the PROBLDFLOOR children.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'' order by description" + "' where kategori = 'PROBLDFLOORLOV' and child_kategori = 'PROBLDROM' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldzone where probld_code=''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''" + "' where kategori = 'PROBLDFLOORLOV' and child_kategori = 'PROBLDZONE' and variant = 'STD' and ds_tabellnavn = 'PROBLDZONE'";
            RunCommand(strSQL);
            // The child here is spelt PROBLDGROUP, while the kategori is PROBLDGRP.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldgrp" + "' where kategori = 'PROBLDGRP' and child_kategori = 'PROBLDGROUP' and variant = 'STD' and ds_tabellnavn = 'PROBLDGRP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldfloor where probld_code = ''{probld_code}'' order by description" + "' where kategori = 'PROBLDLOV' and child_kategori = 'PROBLDFLOORLOV' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLOORLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM probldflat WHERE probld_code=''{probld_code}'' and " + NordeNia.gardetoDBC.gardetoNvl("delete_flag", "0") + "=0" + "' where kategori = 'PROBLDLOV' and child_kategori = 'PROBLDFLATLOV' and variant = 'STD' and ds_tabellnavn = 'PROBLDFLATLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldzone where probld_code=''{probld_code}''" + "' where kategori = 'PROBLDLOV' and child_kategori = 'PROBLDZONELOV' and variant = 'STD' and ds_tabellnavn = 'PROBLDZONELOV'";
            RunCommand(strSQL);
            // The room row is picked by two quoted key tokens, the building first and then the
            // room.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''p_pkfield1_p'' and probldrom_code = ''p_pkfield2_p'' order by description" + "' where kategori = 'PROBLDROM' and child_kategori = 'PROBLDROM' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            // The subquery returns the room's own code when a room with that building and room
            // code exists, so services are listed only for a room that exists.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from ccromservice where probld_code = ''{probld_code}'' and probldrom_code in 
(select probldrom_code from probldrom where probld_code = ''{probld_code}'' and probldrom_code = ''{probldrom_code}'')" + "' where kategori = 'PROBLDROM' and child_kategori = 'CCROMSERVICE' and variant = 'STD' and ds_tabellnavn = 'CCROMSERVICE'";
            RunCommand(strSQL);
            // Components in the room must match building, floor and room, so the floor token has
            // to be filled in as well.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''U'' and probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'' and probldrom_code = ''{probldrom_code}''" + "' where kategori = 'PROBLDROM' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}'' and probldrom_code = ''{probldrom_code}''" + "' where kategori = 'PROBLDROM' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            // Room attachments use a three-part key of building, floor and room, joined by dashes.
            // For example, B1, 2 and 105 give B1-2-105.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldfloor_code}'' ||''-''|| ''{probldrom_code}'' and reltype = ''PROBLDROM_IMAGE''" + "' where kategori = 'PROBLDROM' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proromzone where probld_code=''{probld_code}'' and probldrom_code=''{probldrom_code}''" + "' where kategori = 'PROBLDROM' and child_kategori = 'PROROMZONE' and variant = 'STD' and ds_tabellnavn = 'PROROMZONE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldfloor_code}'' ||''-''|| ''{probldrom_code}'' and reltype = ''PROBLDROM_DOC''" + "' where kategori = 'PROBLDROM' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where probld_code = ''{probld_code}'' and probldrom_code = ''{probldrom_code}'')" + "' where kategori = 'PROBLDROM' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            // PROBLDROMCADIMP lists the rooms of one floor and is stored under ds_tabellnavn
            // PROBLDROM.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}'' order by description" + "' where kategori = 'PROBLDROMCADIMP' and child_kategori = 'PROBLDROMCADIMP' and variant = 'STD' and ds_tabellnavn = 'PROBLDROM'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldromfctype" + "' where kategori = 'PROBLDROMFCTYPE' and child_kategori = 'PROBLDROMFCTYPE' and variant = 'STD' and ds_tabellnavn = 'PROBLDROMFCTYPE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldstatus" + "' where kategori = 'PROBLDSTATUS' and child_kategori = 'PROBLDSTATUS' and variant = 'STD' and ds_tabellnavn = 'PROBLDSTATUS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldtype" + "' where kategori = 'PROBLDTYPE' and child_kategori = 'PROBLDTYPE' and variant = 'STD' and ds_tabellnavn = 'PROBLDTYPE'";
            RunCommand(strSQL);
            // The zone row is picked by two quoted key tokens, the building first and then the
            // zone.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probldzone where probld_code=''p_pkfield1_p'' and probldzone_code = ''p_pkfield2_p''" + "' where kategori = 'PROBLDZONE' and child_kategori = 'PROBLDZONE' and variant = 'STD' and ds_tabellnavn = 'PROBLDZONE'";
            RunCommand(strSQL);
            // These are the room links of one zone, sorted by room code. The PROROMZONE/PROBLDZONE
            // row further down stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proromzone where probld_code = ''{probld_code}'' and probldzone_code = ''{probldzone_code}'' order by probldrom_code" + "' where kategori = 'PROBLDZONE' and child_kategori = 'PROROMZONE' and variant = 'STD' and ds_tabellnavn = 'PROROMZONE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}'' and probldzone_code = ''{probldzone_code}''" + "' where kategori = 'PROBLDZONE' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            // Zone attachments use the building and the zone joined by a dash, the same form used
            // for flats and floors.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldzone_code}'' and reltype = ''PROBLDZONE_IMAGE''" + "' where kategori = 'PROBLDZONE' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{probld_code}'' ||''-''|| ''{probldzone_code}'' and reltype = ''PROBLDZONE_DOC''" + "' where kategori = 'PROBLDZONE' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where probld_code = ''{probld_code}'' and probldzone_code = ''{probldzone_code}'')" + "' where kategori = 'PROBLDZONE' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from procontry order by procontry_code" + "' where kategori = 'PROCONTRY' and child_kategori = 'PROCONTRY' and variant = 'NULL' and ds_tabellnavn = 'PROCONTRY'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proflattype" + "' where kategori = 'PROFLATTYPE' and child_kategori = 'PROFLATTYPE' and variant = 'STD' and ds_tabellnavn = 'PROFLATTYPE'";
            RunCommand(strSQL);
            // Every plot is listed, unfiltered.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proground" + "' where kategori = 'PROGROUND' and child_kategori = 'PROGROUND' and variant = 'STD' and ds_tabellnavn = 'proground'";
            RunCommand(strSQL);
            // A building is listed when its proground_code equals the given plot code and that
            // code appears in proproground. For example, plot G1 with a proproground row lists the
            // buildings whose proground_code is G1. Without such a row the list is empty.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where proground_code in (select proground_code from proproground where proground_code = ''{proground_code}'') order by name" + "' where kategori = 'PROGROUND' and child_kategori = 'PROBLD' and variant = 'STD' and ds_tabellnavn = 'probld'";
            RunCommand(strSQL);
            // Usage rights are found only through t282bruksrett_rel, not through t276bruksrett.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where kategori = ''R'' and objid in (select objid from t282bruksrett_rel where proground_code = ''{proground_code}'')" + "' where kategori = 'PROGROUND' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
            RunCommand(strSQL);
            // The PROGROUND children from here on filter by {pro_code}, not by the plot code, so
            // they show the property's data. These texts match the PRO children of the same names.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE pro_code=''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proorg WHERE probld_code=''{probld_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'CADPLAN_PRO' and variant = 'STD' and ds_tabellnavn = 'null'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{pro_code}'' and reltype = ''PRO_IMAGE''" + "' where kategori = 'PROGROUND' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{pro_code}'' and reltype = ''PRO_DOC''" + "' where kategori = 'PROGROUND' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select ''J'' as isykategori, j.objectid as isykode, j.objectid as objectid, j.navn as overskrift, case when j.systemstatus = ''L'' then j.pabegynt_dato else j.plan_dato end as forfdato, s.beskrivelse_lang as status_navn, j.status_k as status_k, j.pro_code as pro_code from t24jobb_historikk j, jtjobbstatusnavn s where j.status_k = s.kode and pro_code = ''{pro_code}''
union 
select ''JS'' as isykategori, j.js_objectid as isykode,j.js_objectid as objectid, j.overskrift as overskrift, j.forfdato as forfdato, s.beskrivelse_lang as status_navn, j.status_k as status_k, j.pro_code as pro_code from t100jobbplan j, jtjobbstatusnavn s where j.status_k = s.kode and j.status_k in (''B'',''F'') and pro_code = ''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'PROHENDELSER' and variant = 'STD' and ds_tabellnavn = 'prohendelser'";
            RunCommand(strSQL);
            // Leases are the one PROGROUND child matched on the plot itself, through
            // leasepro.proground_code.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select lealease.* from lealease where lealease_id in (select lealease_id from leasepro where proground_code = ''{proground_code}'')" + "' where kategori = 'PROGROUND' and child_kategori = 'LEALEASE' and variant = 'STD' and ds_tabellnavn = 'lealease'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protrans where protrans_id in (select protrans_id from protransrel where pro_code = ''{pro_code}'')" + "' where kategori = 'PROGROUND' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'protrans'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t119feil where pro_code = ''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where pro_code = ''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t100jobbplan where pro_code = ''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protransrel where pro_code = ''{pro_code}''" + "' where kategori = 'PROGROUND' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'protransrel'";
            RunCommand(strSQL);
            // This group list has only the code and name columns. The PROGROUNDGRPROOT row below
            // returns all columns of the same table in the same order.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT progroundgroup_code, group_name FROM progroundgroup order by progroundgroup_code, group_name" + "' where kategori = 'PROGROUNDGRP' and child_kategori = 'PROGROUNDGRP' and variant = 'NULL' and ds_tabellnavn = 'PROGROUNDGRP'";
            RunCommand(strSQL);
            // These are the plots of one group, picked by the quoted code and sorted by name.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proground WHERE progroundgroup_code=''{progroundgroup_code}'' order by name" + "' where kategori = 'PROGROUNDGRP' and child_kategori = 'PROGROUND' and variant = 'NULL' and ds_tabellnavn = 'PROGROUND'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM progroundgroup order by progroundgroup_code, group_name" + "' where kategori = 'PROGROUNDGRPROOT' and child_kategori = 'PROGROUNDGRP' and variant = 'NULL' and ds_tabellnavn = 'PROGROUNDGRP'";
            RunCommand(strSQL);
            // The PROGROUNDROOT rows, with children PROGROUNDROOT and PROGROUND, store the same
            // sorted plot list under variants STD and NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proground order by name" + "' where kategori = 'PROGROUNDROOT' and child_kategori = 'PROGROUNDROOT' and variant = 'STD' and ds_tabellnavn = 'proground'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proground order by name" + "' where kategori = 'PROGROUNDROOT' and child_kategori = 'PROGROUND' and variant = 'NULL' and ds_tabellnavn = 'proground'";
            RunCommand(strSQL);
            // This is the town list for the plot tree. The root row stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT protown_code, name FROM protown order by protown_code, name" + "' where kategori = 'PROGROUNDTOWN' and child_kategori = 'PROGROUNDTOWN' and variant = 'NULL' and ds_tabellnavn = 'PROGROUNDTOWN'";
            RunCommand(strSQL);
            // The plots of a town are sorted by komm, then gnr, then bnr, then snr.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proground WHERE protown_code=''{protown_code}'' order by komm, gnr, bnr, snr" + "' where kategori = 'PROGROUNDTOWN' and child_kategori = 'PROGROUND' and variant = 'NULL' and ds_tabellnavn = 'PROGROUND'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT protown_code, name FROM protown order by protown_code, name" + "' where kategori = 'PROGROUNDTOWNROOT' and child_kategori = 'PROGROUNDTOWN' and variant = 'NULL' and ds_tabellnavn = 'PROGROUNDTOWN'";
            RunCommand(strSQL);
            // PROGROUP returns all columns sorted by code. PROGRP below returns only the code and
            // name.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from progroup order by progroup_code" + "' where kategori = 'PROGROUP' and child_kategori = 'PROGROUP' and variant = 'NULL' and ds_tabellnavn = 'PROGROUP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT progroup_code, group_name FROM progroup order by progroup_code, group_name" + "' where kategori = 'PROGRP' and child_kategori = 'PROGRP' and variant = 'NULL' and ds_tabellnavn = 'PROGRP'";
            RunCommand(strSQL);
            // These are the properties of one group, picked by the quoted code and sorted by name.
            // PROGRPLOV/PROLOV stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM pro WHERE progroup_code=''{progroup_code}'' order by name" + "' where kategori = 'PROGRP' and child_kategori = 'PRO' and variant = 'NULL' and ds_tabellnavn = 'PRO'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM pro WHERE progroup_code=''{progroup_code}'' order by name" + "' where kategori = 'PROGRPLOV' and child_kategori = 'PROLOV' and variant = 'NULL' and ds_tabellnavn = 'PROLOV'";
            RunCommand(strSQL);
            // PROGRPROOT and PROGRPROOTLOV store the same group list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM progroup order by progroup_code, group_name" + "' where kategori = 'PROGRPROOT' and child_kategori = 'PROGRP' and variant = 'NULL' and ds_tabellnavn = 'PROGRP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM progroup order by progroup_code, group_name" + "' where kategori = 'PROGRPROOTLOV' and child_kategori = 'PROGRPLOV' and variant = 'NULL' and ds_tabellnavn = 'PROGRPLOV'";
            RunCommand(strSQL);
            // PROLOV picks the property by the quoted {pro_code}. PROLOV_ below uses the same
            // token without quotes.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro where pro_code = ''{pro_code}'' order by name" + "' where kategori = 'PROLOV' and child_kategori = 'PROLOV' and variant = 'STD' and ds_tabellnavn = 'PROLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from probld where pro_code = ''{pro_code}'' order by name" + "' where kategori = 'PROLOV' and child_kategori = 'PROBLDLOV' and variant = 'STD' and ds_tabellnavn = 'PROBLDLOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro where pro_code={pro_code}" + "' where kategori = 'PROLOV_' and child_kategori = 'PROLOV' and variant = 'STD' and ds_tabellnavn = 'PROLOV'";
            RunCommand(strSQL);
            // Municipalities are sorted by country code first, then by municipality code.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from promunic order by procontry_code, promunic_code" + "' where kategori = 'PROMUNIC' and child_kategori = 'PROMUNIC' and variant = 'NULL' and ds_tabellnavn = 'PROMUNIC'";
            RunCommand(strSQL);
            // PROOL, PROORG, PROOV, PROPS and PROREGION are plain lists. PROORG sorts by its first
            // column.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from prool order by prool_code" + "' where kategori = 'PROOL' and child_kategori = 'PROOL' and variant = 'NULL' and ds_tabellnavn = 'PROOL'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proorg order by 1" + "' where kategori = 'PROORG' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'PROORG'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proov" + "' where kategori = 'PROOV' and child_kategori = 'PROOV' and variant = 'STD' and ds_tabellnavn = 'PROOV'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from props" + "' where kategori = 'PROPS' and child_kategori = 'PROPS' and variant = 'STD' and ds_tabellnavn = 'PROPS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proregion order by proregion_code" + "' where kategori = 'PROREGION' and child_kategori = 'PROREGION' and variant = 'NULL' and ds_tabellnavn = 'PROREGION'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from proromzone where probld_code = ''{probld_code}'' and probldzone_code = ''{probldzone_code}'' order by probldrom_code" + "' where kategori = 'PROROMZONE' and child_kategori = 'PROBLDZONE' and variant = 'STD' and ds_tabellnavn = 'PROROMZONE'";
            RunCommand(strSQL);
            // Three root rows store the same property list sorted by name: PROROOT/PROROOT under
            // STD, and PROROOT/PRO and PROROOT_OLD/PROROOT under NULL.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro order by name" + "' where kategori = 'PROROOT' and child_kategori = 'PROROOT' and variant = 'STD' and ds_tabellnavn = 'pro'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro order by name" + "' where kategori = 'PROROOT' and child_kategori = 'PRO' and variant = 'NULL' and ds_tabellnavn = 'pro'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from pro order by name" + "' where kategori = 'PROROOT_OLD' and child_kategori = 'PROROOT' and variant = 'NULL' and ds_tabellnavn = 'PROROOT'";
            RunCommand(strSQL);
            // {where} is a whole condition filled in later. Both rows share kategori,
            // child_kategori and variant, and differ only in the _i or _d suffix of ds_tabellnavn.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select kode_1, kode_2, reltype
   from objekt_rel_tekst
   where reltype = ''PRO_IMAGE''
   and {where}" + "' where kategori = 'PRO_TMP' and child_kategori = '0' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select kode_1, kode_2, reltype
   from objekt_rel_tekst
   where reltype = ''PRO_IMAGE''
   and {where}" + "' where kategori = 'PRO_TMP' and child_kategori = '0' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            // PROTOWN and PROTOWNROOT store the same town list. PROTOWN/PRO lists the properties
            // of one town.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT protown_code, name FROM protown order by protown_code, name" + "' where kategori = 'PROTOWN' and child_kategori = 'PROTOWN' and variant = 'NULL' and ds_tabellnavn = 'PROTOWN'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM pro WHERE protown_code=''{protown_code}'' order by name" + "' where kategori = 'PROTOWN' and child_kategori = 'PRO' and variant = 'NULL' and ds_tabellnavn = 'PRO'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT protown_code, name FROM protown order by protown_code, name" + "' where kategori = 'PROTOWNROOT' and child_kategori = 'PROTOWN' and variant = 'NULL' and ds_tabellnavn = 'PROTOWN'";
            RunCommand(strSQL);
            // One transaction is read by the bare {protrans_id}. The PROTRANSK and PROTRANSS rows
            // store the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protrans where protrans_id = {protrans_id}" + "' where kategori = 'PROTRANS' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'PROTRANS'";
            RunCommand(strSQL);
            // The first half covers transaction links to a property that has no plot. These rows
            // get null plot numbers. The second half covers links to a plot. Both halves must
            // produce the same columns in the same order, which is why each side pads the other's
            // fields with nulls.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select
protransrel.*,
case when pro.prozip_code is not null then
(select zip_township from prozip where prozip_code = pro.prozip_code)
end as zip_township,
case when pro.promunic_code is not null then
(select municipality from promunic where promunic_code = pro.promunic_code)
end as municipality,
case when protown_code is not null then
(select name from protown where protown_code = pro.protown_code)
end as protown,
null as komm,
null as gnr,
null as bnr,
null as snr,
null as fnr,
pro.name as name
from protransrel, pro where protransrel.pro_code = pro.pro_code and protransrel.proground_code is null and protransrel.protrans_id = {protrans_id}
union
select
protransrel.*,
null as zip_township,
case when proground.promunic_code is not null then
(select municipality from promunic where promunic_code = proground.promunic_code)
end as municipality,
null as protown,
proground.komm,
proground.gnr,
proground.bnr,
proground.snr,
proground.fnr,
proground.name
from protransrel, proground where protransrel.proground_code = proground.proground_code and protransrel.protrans_id = {protrans_id}" + "' where kategori = 'PROTRANS' and child_kategori = 'PROTRANSREL' and variant = 'NULL' and ds_tabellnavn = 'PROTRANSREL'";
            // A link with both a property and a plot set appears only in the second half, because
            // the first half needs proground_code to be null. UNION removes rows that are equal in
            // every column. {protrans_id} appears in both halves and must get the same value in
            // each.
            RunCommand(strSQL);
            // Images are read from objekt_rel, with objectid1 as the transaction id and reltype
            // PROTRANS_IMAGE.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype from objekt_rel r where r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_IMAGE''" + "' where kategori = 'PROTRANS' and child_kategori = 'PROTRANS_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_i'";
            RunCommand(strSQL);
            // Documents are joined to t110dok_dokument on objectid2, so a link whose document row
            // is missing is not listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype, d.doc_id, d.dok_ref, d.rev, d.dok_tittel, d.dok_type, d.dok_filnavn from objekt_rel r, t110dok_dokument d where r.objectid2 = d.objectid and r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_DOC''" + "' where kategori = 'PROTRANS' and child_kategori = 'PROTRANS_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protrans where protrans_id = {protrans_id}" + "' where kategori = 'PROTRANSK' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'PROTRANS'";
            RunCommand(strSQL);
            // The same text as the PROTRANS/PROTRANSREL row. The three PROTRANS* categories are
            // kept in step by hand.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select 
protransrel.*,
case when pro.prozip_code is not null then
(select zip_township from prozip where prozip_code = pro.prozip_code)
end as zip_township,
case when pro.promunic_code is not null then
(select municipality from promunic where promunic_code = pro.promunic_code)
end as municipality,
case when protown_code is not null then 
(select name from protown where protown_code = pro.protown_code)
end as protown,
null as komm,
null as gnr,
null as bnr,
null as snr,
null as fnr,
pro.name as name
 from protransrel, pro where protransrel.pro_code = pro.pro_code and protransrel.proground_code is null and protransrel.protrans_id = {protrans_id}
union
select
protransrel.*,
null as zip_township,
case when proground.promunic_code is not null then
(select municipality from promunic where promunic_code = proground.promunic_code)
end as municipality,
null as protown,
proground.komm,
proground.gnr,
proground.bnr,
proground.snr,
proground.fnr,
proground.name
from protransrel, proground where protransrel.proground_code = proground.proground_code and protransrel.protrans_id = {protrans_id}" + "' where kategori = 'PROTRANSK' and child_kategori = 'PROTRANSREL' and variant = 'NULL' and ds_tabellnavn = 'PROTRANSREL'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype from objekt_rel r where r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_IMAGE''" + "' where kategori = 'PROTRANSK' and child_kategori = 'PROTRANS_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype, d.doc_id, d.dok_ref, d.rev, d.dok_tittel, d.dok_type, d.dok_filnavn from objekt_rel r, t110dok_dokument d where r.objectid2 = d.objectid and r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_DOC''" + "' where kategori = 'PROTRANSK' and child_kategori = 'PROTRANS_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from protrans where protrans_id = {protrans_id}" + "' where kategori = 'PROTRANSS' and child_kategori = 'PROTRANS' and variant = 'STD' and ds_tabellnavn = 'PROTRANS'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select 
protransrel.*,
case when pro.prozip_code is not null then
(select zip_township from prozip where prozip_code = pro.prozip_code)
end as zip_township,
case when pro.promunic_code is not null then
(select municipality from promunic where promunic_code = pro.promunic_code)
end as municipality,
case when protown_code is not null then 
(select name from protown where protown_code = pro.protown_code)
end as protown,
null as komm,
null as gnr,
null as bnr,
null as snr,
null as fnr,
pro.name as name
from protransrel, pro where protransrel.pro_code = pro.pro_code and protransrel.proground_code is null and protransrel.protrans_id = {protrans_id}
union
select
protransrel.*,
null as zip_township,
case when proground.promunic_code is not null then
(select municipality from promunic where promunic_code = proground.promunic_code)
end as municipality,
null as protown,
proground.komm,
proground.gnr,
proground.bnr,
proground.snr,
proground.fnr,
proground.name
from protransrel, proground where protransrel.proground_code = proground.proground_code and protransrel.protrans_id = {protrans_id}" + "' where kategori = 'PROTRANSS' and child_kategori = 'PROTRANSREL' and variant = 'NULL' and ds_tabellnavn = 'PROTRANSREL'";
            // This is the third copy of the transaction link query, stored under PROTRANSS, and it
            // differs from the first only in spacing.
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype from objekt_rel r where r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_IMAGE''" + "' where kategori = 'PROTRANSS' and child_kategori = 'PROTRANS_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_i'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select r.objectid1, r.objectid2, r.reltype, d.doc_id, d.dok_ref, d.rev, d.dok_tittel, d.dok_type, d.dok_filnavn from objekt_rel r, t110dok_dokument d where r.objectid2 = d.objectid and r.objectid1 = {protrans_id} and r.reltype = ''PROTRANS_DOC''" + "' where kategori = 'PROTRANSS' and child_kategori = 'PROTRANS_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_d'";
            RunCommand(strSQL);
            // Postal codes are sorted by code. PROZONETYPE is an unfiltered list.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from prozip order by prozip_code" + "' where kategori = 'PROZIP' and child_kategori = 'PROZIP' and variant = 'NULL' and ds_tabellnavn = 'PROZIP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from prozonetype" + "' where kategori = 'PROZONETYPE' and child_kategori = 'PROZONETYPE' and variant = 'STD' and ds_tabellnavn = 'PROZONETYPE'";
            RunCommand(strSQL);
            // When name is null, the code is shown in its place. The building key is the property
            // code, then ->, then the building code. For example, P1 and B3 give P1->B3.
            // {rent_object} has no quotes, so the value that replaces it must carry its own
            // quotes.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select " + NordeNia.gardetoDBC.gardetoNvl("name", "pro_code") + @" rent_object, pro_code kode, ''Eiendom'' objekttype, ''PRO'' kategori, pro_code obj_key from pro
where name = {rent_object}
union
select " + NordeNia.gardetoDBC.gardetoNvl("name", "probld_code") + @" rent_object, probld_code kode, ''Bygning'' objekttype, ''PROBLD'' kategori, " + NordeNia.gardetoDBC.gardetoNvl("pro_code", "''''") + @" || ''->'' || probld_code obj_key from probld
where name = {rent_object}" + "' where kategori = 'RENTOBJLOV' and child_kategori = 'RENTOBJLOV' and variant = 'STD' and ds_tabellnavn = 'RENTOBJLOV'";
            // Worked example: a building B3 with no pro_code gets the obj_key ->B3, because the
            // fallback turns the missing code into an empty string. A property and a building with
            // the same name both appear, each tagged by its objekttype and kategori.
            RunCommand(strSQL);
            // Address types are sorted by their first column.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from repaddresstype order by 1" + "' where kategori = 'REPADDRESSTYPE' and child_kategori = 'REPADDRESSTYPE' and variant = 'STD' and ds_tabellnavn = 'REPADDRESSTYPE'";
            RunCommand(strSQL);
            // webmap_url uses the outdoor facility's own link when it has one, and otherwise falls
            // back to the municipality's URL. The left join keeps facilities whose municipality is
            // missing.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT 
   proland.*, 
   pro.procontry_code, pro.promunic_code, pro.protown_code, pro.progroup_code, 
   (select name from protown where pro.promunic_code=protown.promunic_code and pro.protown_code=protown.protown_code) as town_name,
   " + NordeNia.gardetoDBC.gardetoNvl("proland.web_map_link", "promunic.webmap_url") + @" as webmap_url
FROM proland
  INNER JOIN pro ON pro.pro_code=proland.pro_code
  LEFT OUTER JOIN promunic ON pro.promunic_code=promunic.promunic_code and pro.procontry_code=promunic.procontry_code
  WHERE proland.prolandgroup_code=''{prolandgroup_code}''
  AND proland.pro_code=pro.pro_code" + "' where kategori = 'REP_UTEANL' and child_kategori = 'REP_UTEANL' and variant = 'NULL' and ds_tabellnavn = 'UTEANL'";
            // The UTEANL/UTEANL row further down stores the same text, so the two must change
            // together. A facility whose property row is missing is dropped by the inner join with
            // pro.
            RunCommand(strSQL);
            // The UTEANL/UTEOBJ row further down stores the same text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}'' and " + NordeNia.gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''" + "' where kategori = 'REP_UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
            RunCommand(strSQL);
            // Species and species types are each sorted by their own code.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * from species order by species_code" + "' where kategori = 'SPECIES' and child_kategori = 'SPECIES' and variant = 'NULL' and ds_tabellnavn = 'SPECIES'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * from speciestypes order by speciestype_code" + "' where kategori = 'SPECIESTYPES' and child_kategori = 'SPECIESTYPES' and variant = 'NULL' and ds_tabellnavn = 'SPECIESTYPES'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc where order by taskproc_code" + "' where kategori = 'STDSKJ' and child_kategori = 'STDSKJ' and variant = 'NULL' and ds_tabellnavn = 'STDSKJ'";
            RunCommand(strSQL);
            // Two STDSKJ rows share kategori, child_kategori and variant, and only ds_tabellnavn,
            // STDSKJ or STDSKJDET, tells them apart. This one lists the detail rows of one
            // procedure.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc_det where taskproc_code =''{taskproc_code}'' order by taskproc_code" + "' where kategori = 'STDSKJ' and child_kategori = 'STDSKJ' and variant = 'NULL' and ds_tabellnavn = 'STDSKJDET'";
            RunCommand(strSQL);
            // The value list is stored without a filter.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc_det_values" + "' where kategori = 'STDSKJVALUES' and child_kategori = 'STDSKJVALUES' and variant = 'NULL' and ds_tabellnavn = 'STDSKJVALUES'";
            RunCommand(strSQL);
            // These are the same texts as the KODER children for task procedures and task types.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_taskproc where parent_code = ''{taskproc_code}''" + "' where kategori = 'STD_TASKPROC' and child_kategori = 'STD_TASKPROC' and variant = 'NULL' and ds_tabellnavn = 'std_taskproc'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from std_tasktype where parent_code = ''{tasktype_code}''" + "' where kategori = 'STD_TASKTYPE' and child_kategori = 'STD_TASKTYPE' and variant = 'NULL' and ds_tabellnavn = 'std_tasktype'";
            RunCommand(strSQL);
            // This is the same alletekster query, sorted by swedish.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from alletekster order by swedish" + "' where kategori = 'SVENSK' and child_kategori = 'SVENSK' and variant = 'NULL' and ds_tabellnavn = 'SVENSK'";
            RunCommand(strSQL);
            // The measure's costs, documents and images follow, all keyed by {objectid}. The cost
            // row uses the token bare, and the attachment rows quote it.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t274tiltak where objectid = {objectid}" + "' where kategori = 'TILTAK' and child_kategori = 'TILTAK' and variant = 'NULL' and ds_tabellnavn = 'TILTAK'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t135ressurser where objectid = {objectid}" + "' where kategori = 'TILTAK' and child_kategori = 'TILT_KOST' and variant = 'NULL' and ds_tabellnavn = 'TILT_KOST'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{objectid}'' and reltype = ''TILTAK_DOC''" + "' where kategori = 'TILTAK' and child_kategori = 'TILT_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{objectid}'' and reltype = ''TILTAK_IMAGE''" + "' where kategori = 'TILTAK' and child_kategori = 'TILT_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            // The three unions cover job history (J), open job plans (JS with status B or F), and
            // specs that have no plan row yet. The text interval is turned into a number, with a
            // null interval counted as 0. A plan row with a null js_objectid becomes 0 in the NOT
            // IN list, which stops that null from making NOT IN reject every row.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select ''J'' isykategori,
 j.objectid isykode,
 {objectid} as tilt_objectid,
 j.objectid as ao_objectid,
 ''AO'' as ao_type,
 0 intervall, '''' interv_enh,
 case when j.systemstatus = ''L'' then pabegynt_dato else plan_dato end dato,
 j.navn, (select beskrivelse_lang from jtjobbstatusnavn where kode = j.status_k) status
 from t24jobb_historikk j
 where j.tiltak_id = {objectid} 
 union
select ''JS'' isykategori,
 j.objectid isykode,
 {objectid} as tilt_objectid,
 j.objectid as ao_objectid,
 ''JS'' as ao_type,
 " + NordeNia.gardetoDBC.gardetoToNum(NordeNia.gardetoDBC.gardetoNvl("j.tidant_forf", "''0''")) + @" intervall,
 j.hvatid_forf interv_enh,
 j.forfdato dato,
 j.overskrift,
  (select beskrivelse_lang from jtjobbstatusnavn where kode = j.status_k) status
from t100jobbplan j
where j.tiltak_id = {objectid}  and j.status_k in (''B'',''F'')
union
select ''JS'' isykategori,
 j.objectid isykode,
 {objectid} as tilt_objectid,
 j.objectid as ao_objectid,
 ''JS'' as ao_type,
 j.tidant_forf intervall,
 j.hvatid_forf interv_enh,
 j.forfdato dato,
 j.ovskrift,
 (select beskrivelse_lang from jtjobbstatusnavn where kode = ''B'') status
 from t29jobb_spesifikasjon j
 where j.tiltak_id = {objectid} and j.objectid not in (select " + NordeNia.gardetoDBC.gardetoNvl("js_objectid", "0") + @" from t100jobbplan)" + "' where kategori = 'TILTAK' and child_kategori = 'TILT_AO' and variant = 'NULL' and ds_tabellnavn = 'tilt_ao'";
            // Worked example: a plan row with the text 12 in tidant_forf gives intervall 12. The
            // first half fills intervall with 0 and interv_enh with an empty string, so the three
            // halves line up column for column. The third half always shows the description of
            // status B.
            RunCommand(strSQL);
            // TILT_AO with variant J reads one history row by {objectid}.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t24jobb_historikk where objectid = {objectid}" + "' where kategori = 'TILT_AO' and child_kategori = 'TILT_AO' and variant = 'J' and ds_tabellnavn = 't24jobb_historikk'";
            RunCommand(strSQL);
            // TRE/TRE lists every equipment row of the facility with no type test, while TREFORANL
            // and UTEANL/TRE keep only utstyr_k TRE.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}''" + "' where kategori = 'TRE' and child_kategori = 'TRE' and variant = 'UTEOBJ' and ds_tabellnavn = 'TRE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}'' and utstyr_k = ''TRE''" + "' where kategori = 'TREFORANL' and child_kategori = 'TREFORANL' and variant = 'UTEOBJ' and ds_tabellnavn = 'TRE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT 
   proland.*, 
   pro.procontry_code, pro.promunic_code, pro.protown_code, pro.progroup_code, 
   (select name from protown where pro.promunic_code=protown.promunic_code and pro.protown_code=protown.protown_code) as town_name,
   " + NordeNia.gardetoDBC.gardetoNvl("proland.web_map_link", "promunic.webmap_url") + @" as webmap_url
FROM proland
  INNER JOIN pro ON pro.pro_code=proland.pro_code
  LEFT OUTER JOIN promunic ON pro.promunic_code=promunic.promunic_code and pro.procontry_code=promunic.procontry_code
  WHERE proland.prolandgroup_code=''{prolandgroup_code}''
  AND proland.pro_code=pro.pro_code" + "' where kategori = 'UTEANL' and child_kategori = 'UTEANL' and variant = 'NULL' and ds_tabellnavn = 'UTEANL'";
            // This is the same text as the REP_UTEANL/REP_UTEANL row.
            RunCommand(strSQL);
            // ALLEUTEOBJ lists every equipment row of the facility. The UTEOBJ and TRE children
            // below split the same rows by type.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}''" + "' where kategori = 'UTEANL' and child_kategori = 'ALLEUTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}'' and " + NordeNia.gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE''" + "' where kategori = 'UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
            // Worked example: take a facility with one TRE row, one row of another type and one
            // untyped row. UTEOBJ gets the last two, TRE gets the first, and ALLEUTEOBJ gets all
            // three.
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where proland_code = ''{proland_code}'' and utstyr_k = ''TRE''" + "' where kategori = 'UTEANL' and child_kategori = 'TRE' and variant = 'NULL' and ds_tabellnavn = 'TRE'";
            RunCommand(strSQL);
            // A history row is kept when it belongs to the facility's own objid or to any
            // equipment in the facility. {objectid} is bare and {proland_code} is quoted.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t24jobb_historikk where objid = {objectid} or objid in (select objid from utstyr where proland_code = ''{proland_code}'')" + "' where kategori = 'UTEANL' and child_kategori = 'HIST_UTEANLOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
            RunCommand(strSQL);
            // objid is also returned as text, with a null objid shown as 0.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select js.*, " + NordeNia.gardetoDBC.gardetoNumberToString(NordeNia.gardetoDBC.gardetoNvl("js.objid", "0")) + ""+@" as objid_tekst from t29jobb_spesifikasjon js where js.objid = {objectid} or js.objid in (select objid from utstyr where proland_code = ''{proland_code}'')" + "' where kategori = 'UTEANL' and child_kategori = 'JS_ANL' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            // Facility attachments are matched on kode_1 equal to the facility code, with reltype
            // UTEANL_DOC or UTEANL_IMAGE.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{proland_code}'' and reltype = ''UTEANL_DOC''" + "' where kategori = 'UTEANL' and child_kategori = 'PRK_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from objekt_rel_tekst where kode_1 = ''{proland_code}'' and reltype = ''UTEANL_IMAGE''" + "' where kategori = 'UTEANL' and child_kategori = 'PRK_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
            RunCommand(strSQL);
            // These are the defects and job plans of the facility, by the quoted code.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t119feil where proland_code = ''{proland_code}''" + "' where kategori = 'UTEANL' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t100jobbplan where proland_code = ''{proland_code}''" + "' where kategori = 'UTEANL' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
            RunCommand(strSQL);
            // UTEANLGRP and UTEANLGRPROOT store the same group list. UTEANLGRPKODE keeps only the
            // groups used by at least one facility.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT prolandgroup_code, group_name_lang FROM prolandgroup order by prolandgroup_code, group_name" + "' where kategori = 'UTEANLGRP' and child_kategori = 'UTEANLGRP' and variant = 'NULL' and ds_tabellnavn = 'UTEANLGRP'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT * FROM proland WHERE prolandgroup_code=''{prolandgroup_code}'' order by description" + "' where kategori = 'UTEANLGRP' and child_kategori = 'UTEANL' and variant = 'NULL' and ds_tabellnavn = 'UTEANL'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT prolandgroup_code, group_name_lang FROM prolandgroup WHERE prolandgroup_code in (select prolandgroup_code from proland) order by prolandgroup_code, group_name" + "' where kategori = 'UTEANLGRPKODE' and child_kategori = 'UTEANLGRPKODE' and variant = 'NULL' and ds_tabellnavn = 'UTEANLGRPKODE'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"SELECT prolandgroup_code, group_name_lang FROM prolandgroup order by prolandgroup_code, group_name" + "' where kategori = 'UTEANLGRPROOT' and child_kategori = 'UTEANLGRP' and variant = 'NULL' and ds_tabellnavn = 'UTEANLGRP'";
            RunCommand(strSQL);
            // One equipment row is read by {objectid}, compared with objid.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from utstyr where objid = {objectid}" + "' where kategori = 'UTEOBJ' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
            RunCommand(strSQL);
            // Documents are entries with no image id, or image id 0, whose registration type is
            // neither BILDE nor BILDESERIE. A null type counts as DOKUMENT. The images row below
            // uses the opposite test, so each entry lands in exactly one of the two lists.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t114dok_utstyr where objid = ''{objid}'' and (dok_ref) in (select dok_ref from t110dok_dokument where "+NordeNia.gardetoDBC.gardetoNvl("image_id","0")+" = 0 and "+NordeNia.gardetoDBC.gardetoNvl("reg_som","''DOKUMENT''")+" not in (''BILDE'', ''BILDESERIE''))" + "' where kategori = 'UTEOBJ' and child_kategori = 'UTS_DOK' and variant = 'NULL' and ds_tabellnavn = 't114dok_utstyr_d'";
            // Worked example: a document with image_id 0 and reg_som DOKUMENT is listed here. One
            // with image_id 7 goes to the image list below, and so does one with reg_som
            // BILDESERIE. The brackets around dok_ref do not change the IN test.
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t114dok_utstyr where objid = ''{objid}'' and dok_ref in (select dok_ref from t110dok_dokument where " + NordeNia.gardetoDBC.gardetoNvl("image_id", "0")+" <> 0 or "+NordeNia.gardetoDBC.gardetoNvl("reg_som","''DOKUMENT''")+" = ''BILDESERIE'')" + "' where kategori = 'UTEOBJ' and child_kategori = 'UTS_IMG' and variant = 'NULL' and ds_tabellnavn = 't114dok_utstyr_i'";
            RunCommand(strSQL);
            // The equipment row's technical values, history and job specifications follow. {objid}
            // is quoted for t137uts_tekn and t29jobb_spesifikasjon but bare for t24jobb_historikk,
            // so the value must fit both forms.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t137uts_tekn where objid = ''{objid}''" + "' where kategori = 'UTEOBJ' and child_kategori = 'TEKN' and variant = 'NULL' and ds_tabellnavn = 't137uts_tekn'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t24jobb_historikk where objid = {objid}" + "' where kategori = 'UTEOBJ' and child_kategori = 'HIST_UTEOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
            RunCommand(strSQL);
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t29jobb_spesifikasjon where objid = ''{objid}''" + "' where kategori = 'UTEOBJ' and child_kategori = 'JS' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            // ISYPARENTCODES is written as literal text. Only floors with a non-zero drawing id
            // are listed, and a null drawing id counts as 0.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
''isye136'' foldericon, 
''PLANTEGN'' isykategori,
f.fm_fsdraw_id isykode, f.probld_code, f.probldfloor_code,
case when b.pro_code is null then
null else
b.pro_code || ''-'' || (select name from pro where pro_code = b.pro_code)
end pro_name,
b.probld_code || ''-'' || b.name probld_name, 
f.probldfloor_code || ''-'' || f.description probldfloor_name
from probldfloor f, probld b
where " + NordeNia.gardetoDBC.gardetoNvl("f.fm_fsdraw_id", "0") + @" <> 0
and b.probld_code = f.probld_code
and b.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_BLD' and child_kategori = 'VIEW_BLD' and variant = 'STD' and ds_tabellnavn = 'VIEW_BLD'";
            // Worked example: building B3 named Main on property P1 named Park gives pro_name
            // P1-Park and probld_name B3-Main. A building with no pro_code gets a null pro_name.
            // VIEW_PLANTEGN further down stores the same query.
            RunCommand(strSQL);
            // Only defects of type F whose pro_code equals the literal ISYPARENTCODES are listed.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select ''DefectSmall'' foldericon,
''F'' isykategori, r.objectid isykode, r.navn, uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7, uts.k8, uts.k9, uts.k10,
(select beskrivelse_lang from jtfeilstatusnavn where kode = r.status) as status_dsp,
r.dato,
(select ledetekst_lang from jtprioritet where kategori = ''F'' and kode = r.prioritet) as prioritet,
r.sign,
(select beskrivelse_lang from t116feilmode where kode = r.feilmodus) as feilmodus,
(select beskrivelse_lang from t117feilaarsak where kode = r.feilaarsak) as feilaarsak,
(select beskrivelse_lang from t118feildeteksjon where kode = r.deteksjon) as feildeteksjon,
(select beskrivelse_lang from t187feilutrykning where kode = r.utrykning) as utrykning,
r.statusdato, r.opprettet_dato, r.komp_fabrikat, r.komp_type_bet, r.komp_serienr
from t119feil r LEFT OUTER JOIN utstyr uts ON (r.objid = uts.objid)
where r.type = ''F'' and r.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_DEFECTS_OLD' and child_kategori = 'VIEW_DEFECTS' and variant = 'STD' and ds_tabellnavn = 'VIEW_DEFECTS'";
            // Defects are left-joined to equipment, so a defect with no equipment row still
            // appears, with null k1 to k10. Each description column is a lookup that gives null
            // when no code row matches.
            RunCommand(strSQL);
            // Each line is joined with +. The leading and trailing spaces in each piece keep the
            // words apart in the final text. order by 4 sorts by the fourth column, dato, newest
            // first.
            strSQL = "update objektklassedefinisjon set select_kommando = '"+
"select ''DefectSmall'' foldericon,  ''F'' isykategori,  "+
"  r.objectid isykode, dato,  "+
"  (select beskrivelse_lang from jtfeilstatusnavn where kode = r.status) as dsp_status,  "+
"  ''L'' dsp_systemstatus,  null dsp_prioritet, uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7,  "+
"  uts.k8, uts.k9, uts.k10, uts.funk_sted, null jobbspes_k,  "+
"   r.navn, null jobbordre, null dsp_styringstype, null dsp_arsak_k, null dsp_jobbkat_k, null ansvarlig, "+
"   null dsp_utf_avd, null ansv_utf, null utfor_id, null altjobb_k, null dsp_personell_est,  "+
"   null dsp_personell, null dsp_omstendig_k1, null dsp_prosjekt_k, null kvittert_tekst, r.komp_fabrikat, r.komp_type_bet, r.komp_serienr  "+
"     from t119feil r LEFT OUTER JOIN v_anlegg_navn_k1_10 uts ON (r.objid = uts.objid)  "+
"  where  "+
"     r.status = ''L''  "+
"     and r.pro_code = ''ISYPARENTCODES''  "+
"  order by 4 desc"+
"' where kategori = 'VIEW_DEFH_OLD' and child_kategori = 'VIEW_DEFH' and variant = 'STD' and ds_tabellnavn = 'VIEW_HISTU'";
            // Many column names here match those of the VIEW_HISTU_OLD text. A null fills each
            // slot a defect has no value for, and dsp_systemstatus is the constant L. Only defects
            // with status L are kept.
            RunCommand(strSQL);
            // The select list is split across two rows. This row ends after k4 with a trailing
            // comma, and the VIEW_EQUIP/ZZ_EXTRASQL row below holds k5 onward and the FROM clause.
            // Each level label is matched on every key up to its own level. Null keys are compared
            // as a dot, so a missing key matches a missing key. min() keeps one value when several
            // rows share the same keys.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select 
case when u.kategori = ''UTEOBJ'' then 
''LegoPieceSmall''
else 
''YellowF''
end
foldericon,
u.kategori isykategori, u.objid isykode, u.objid, u.image_id,
case when u.pro_code is null then null else
(select name from pro where pro_code = u.pro_code)
end as pro_code,
case when u.probld_code is null then null else 
(select name from probld where probld_code = u.probld_code)
end as probld_code,
case when u.probldfloor_code is null then null else
(select description from probldfloor where probld_code = u.probld_code and probldfloor_code = u.probldfloor_code)
end as probldfloor_code,
case when u.probldrom_code is null then null else
(select description from probldrom where probld_code = u.probld_code and probldrom_code = u.probldrom_code)
end as probldrom_code,
case when u.probldflat_code is null then null else
(select name from probldflat where probld_code = u.probld_code and probldflat_code = u.probldflat_code)
end as probldflat_code,
case when u.probldzone_code is null then null else
(select description from probldzone where probld_code = u.probld_code and probldzone_code = u.probldzone_code)
end as probldzone_code,
case when u.proground_code is null then null else
(select name from proground where proground_code = u.proground_code)
end as proground_code,
case when u.proland_code is null then null else
(select description from proland where proland_code = u.proland_code)
end as proland_code,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " = ''.'' then null else" +
" (select min(k1 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 1 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + ")" +
@" end as k1,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " = ''.'' then null else" +
" (select min(k2 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 2 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + ")" +
@" end as k2,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " = ''.'' then null else" +
" (select min(k3 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 3 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + ")" +
@" end as k3,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " = ''.'' then null else" +
" (select min(k4 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 4 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + ")" +
@" end as k4," + "' where kategori = 'VIEW_EQUIP' and child_kategori = 'VIEW_EQUIP' and variant = 'STD' and ds_tabellnavn = 'VIEW_EQUIP'";
            // Worked example for k2: an equipment row with k1 A and k2 B gets the smallest text of
            // the form B - name among kategori U rows at level 2 with k1 A and k2 B. When u.k2 is
            // null it falls back to a dot, equals the dot, and the column is null.
            RunCommand(strSQL);
            // Continues the VIEW_EQUIP text from the row above, from k5 through to the FROM
            // clause. The utstyr_k label uses the first source that applies: the individual's
            // type, then the row's own type, then the object group type, then the object group,
            // and last the hierarchy level label.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"case when " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " = ''.'' then null else" +
" (select min(k5 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 5 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + ")" +
@" end as k5,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + " = ''.'' then null else" +
" (select min(k6 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 6 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k6", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + ")" +
@" end as k6,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k7", "''.''") + " = ''.'' then null else" +
" (select min(k7 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 7 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k6", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k7", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k7", "''.''") + ")" +
@" end as k7,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k8", "''.''") + " = ''.'' then null else" +
" (select min(k8 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 8 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k6", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k7", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k7", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k8", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k8", "''.''") + ")" +
@" end as k8,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k9", "''.''") + " = ''.'' then null else" +
" (select min(k9 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 9 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k6", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k7", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k7", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k8", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k8", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k9", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k9", "''.''") + ")" +
@" end as k9,
case when " + NordeNia.gardetoDBC.gardetoNvl("u.k10", "''.''") + " = ''.'' then null else" +
" (select min(k10 || '' - '' || navn) from utstyr where kategori = ''U'' and nivaa = 10 and " + NordeNia.gardetoDBC.gardetoNvl("k1", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k1", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k2", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k2", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k3", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k3", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k4", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k4", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k5", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k5", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k6", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k6", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k7", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k7", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k8", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k8", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k9", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k9", "''.''") + " and " + NordeNia.gardetoDBC.gardetoNvl("k10", "''.''") + " = " + NordeNia.gardetoDBC.gardetoNvl("u.k10", "''.''") + ")" +
@" end as k10,
u.navn,
u.driftsmerk,
case when exists (select 1 from t243individ where funksjon_objectid = u.objid)
then (select ut1.beskrivelse_lang from t77utstyr_type ut1,t243individ ind1 where ut1.kategori = ''C'' and ut1.utstyr_k = ind1.utstyr_k and ind1.funksjon_objectid = u.objid)
when u.utstyr_k is not null then (select ut1.beskrivelse_lang from t77utstyr_type ut1 where ut1.kategori = u.kategori and ut1.utstyr_k = u.utstyr_k)
when u.objgrp_code is not null and u.objgrp_type is null then (select " + NordeNia.gardetoDBC.gardetoNvl("o.description_lang", "description") + @" from objgrp o where o.objgrp_code = u.objgrp_code)
when u.objgrp_code is not null and u.objgrp_type is not null then (select " + NordeNia.gardetoDBC.gardetoNvl("o.description_lang", "description") + @" from objgrptype o where o.objgrp_code = u.objgrp_code and o.objgrp_type = u.objgrp_type)
else (select h.ledetekst_lang from t200obj_hier h where h.kategori = u.kategori and h.nivaa = u.nivaa)
end as utstyr_k,
u.endret_dato, 
u.endret_av,
i.fabrikat,
i.type_bet,
i.serienr,
i.fabr_aar,
i.inst_aar,
i.levetid,
(select levnavn from t33leverandor where lev_k = u.lev_k) as leverandor,
u.sted,
(select beskrivelse_lang from t259utstyrseier where kode = u.eier) as eier,
u.alt_k
from utstyr u
LEFT OUTER JOIN t243individ i ON (u.objid = i.funksjon_objectid) 
where u.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_EQUIP' and child_kategori = 'ZZ_EXTRASQL' and variant = 'STD' and ds_tabellnavn = 'VIEW_EQUIP'";
            // The left join with t243individ keeps equipment that has no individual row, with null
            // fabrikat, type_bet and serienr. The ISYPARENTCODES filter at the end applies to the
            // whole view built from both rows.
            RunCommand(strSQL);
            // dbo.gardeto_util_getftaconseqtext is a database function that this stored text calls.
            // Here the level keys are compared directly, so a null key on either side never
            // matches and that column comes back null.
            strSQL = "update objektklassedefinisjon set select_kommando = '" +
@"select ''FTADAMLIST'' isykategori, 
r.ftadamlist_id isykode,
case when r.pro_code is null then null else
(select name from pro where pro_code = r.pro_code)
end as pro_code,
case when r.probld_code is null then null else 
(select name from probld where probld_code = r.probld_code)
end as probld_code,
case when r.probldfloor_code is null then null else
(select description from probldfloor where probld_code = r.probld_code and probldfloor_code = r.probldfloor_code)
end as probldfloor_code,
case when r.probldrom_code is null then null else
(select description from probldrom where probld_code = r.probld_code and probldrom_code = r.probldrom_code)
end as probldrom_code,
case when r.probldflat_code is null then null else
(select name from probldflat where probld_code = r.probld_code and probldflat_code = r.probldflat_code)
end as probldflat_code,
case when r.probldzone_code is null then null else
(select description from probldzone where probld_code = r.probld_code and probldzone_code = r.probldzone_code)
end as probldzone_code,
case when uts.k1 is null then null else
(select k1 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 1 and k1 = uts.k1)
end as k1,
case when uts.k2 is null then null else
(select k2 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 2 and  k1 = uts.k1 and k2 = uts.k2)
end as k2,
case when uts.k3 is null then null else
(select k3 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 3 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3)
end as k3,
case when uts.k4 is null then null else
(select k4 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 4 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4)
end as k4,
case when uts.k5 is null then null else
(select k5 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 5 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5)
end as k5,
case when uts.k6 is null then null else
(select k6 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 6 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6)
end as k6,
case when uts.k7 is null then null else
(select k7 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 7 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7)
end as k7,
case when uts.k8 is null then null else
(select k8 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 8 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8)
end as k8,
case when uts.k9 is null then null else
(select k9 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 9 and  k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8 and k9 = uts.k9)
end as k9,
case when uts.k10 is null then null else
(select k10 || '' - '' || navn from utstyr where kategori = ''U'' and nivaa = 10 and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8 and k9 = uts.k9 and k10 = uts.k10)
end as k10,
r.tilst_tekst, r.work_desc,
case when r.ftacond_id is null then null else
(select ftacond_code || '' - '' ||  description from ftacond where ftacond_id = r.ftacond_id)
end as ftacond_desc,
dbo.gardeto_util_getftaconseqtext(r.ftadamlist_id) as ftacons_desc,
case when r.ftastatus_code is null then null else
(select description from ftastatus where ftastatus_code = r.ftastatus_code)
end as ftastatus,
r.reason_desc, r.place_desc, r.est_cost, r.ftadamlist_id
from ftadamlist r LEFT OUTER JOIN utstyr uts ON (r.objid = uts.objid) 
where r.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_FTADAMLIST' and child_kategori = 'VIEW_FTADAMLIST' and variant = 'STD' and ds_tabellnavn = 'VIEW_FTADAMLIST'";
            // These k subqueries have no min(), so each must find at most one utstyr row, because
            // SQL raises an error when a scalar subquery returns more. ftacond_desc joins the
            // condition code and its description with a dash.
            RunCommand(strSQL);
            // The select list is split here as well. This row ends after uts.k10 with a comma, and
            // the VIEW_HISTU_OLD/ZZ_EXTRASQL row below continues it.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
 ''Utført'' foldericon, ''J'' isykategori,
 r.objectid isykode,
 r.pabegynt_dato dato,
 (select beskrivelse_lang from jtjobbstatusnavn where kode = r.status_k) dsp_status,
 (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || r.systemstatus) dsp_systemstatus,
 (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = r.prioritet) dsp_prioritet,
 uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7, uts.k8, uts.k9, uts.k10," + "' where kategori = 'VIEW_HISTU_OLD' and child_kategori = 'VIEW_HISTU' and variant = 'STD' and ds_tabellnavn = 'VIEW_HISTU'";
            // Worked example: a job with systemstatus L looks up the status name stored under the
            // code SYSL, so dsp_systemstatus depends on status rows with the SYS prefix.
            RunCommand(strSQL);
            // The text starts with a line break so it follows on from the fragment above. order by
            // 4 sorts by the date column, newest first.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"
 uts.funk_sted, r.jobbspes_k, r.navn, r.jobbordre,
 dbo.gardeto_util_styring_navn(r.js_objectid, r.status_k, r.jobbspes_k,  null, null, null, null, r.objectid) dsp_styringstype,
 (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = r.arsak_k) dsp_arsak_k,
 (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.jobbkat_k) dsp_jobbkat_k,
 r.ansvarlig,
 (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.utf_avd) dsp_utf_avd,
 r.ansv_utf, r.ansv_utforelse, r.utfor_id, r.altjobb_k,
 (select sum(antall) from noofhoursjob where objectid = r.objectid) dsp_personell_est,
 (select sum(antall) from noofhoursjob_exec where objectid = r.objectid) dsp_personell,
 (select sum(kostnad) from costs_job where objectid = r.objectid) dsp_kostnad,
 (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = r.omstendig_k) dsp_omstendig_k1,
 (select prosj_navn from t112dok_prosjekt where prosj_ref = r.prosjekt_k) dsp_prosjekt_k,
 r.kvittert_tekst, r.komp_fabrikat, r.komp_type_bet, r.komp_serienr
from t24jobb_historikk r LEFT OUTER JOIN v_anlegg_navn_k1_10 uts ON (r.objid = uts.objid)
where r.systemstatus = ''L''
and r.pro_code = ''ISYPARENTCODES''
order by 4 desc" + "' where kategori = 'VIEW_HISTU_OLD' and child_kategori = 'ZZ_EXTRASQL' and variant = 'STD' and ds_tabellnavn = 'VIEW_HISTU'";
            // dsp_personell_est, dsp_personell and dsp_kostnad sum per job and give null, not 0,
            // when no rows exist. For example, hours of 3 and 5 give 8. The left join keeps jobs
            // that have no row in v_anlegg_navn_k1_10.
            RunCommand(strSQL);
            // This fragment and the two below are stored under different kategori values, VIEW_JS
            // and VIEW_JS_OLD. The YY, XX and ZZ child names put them in order. In SQL, a
            // comparison with = null is never true, so each of these CASE expressions always goes
            // to its subquery.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
   case when parkert = ''J'' then ''JSParkert'' else ''Planlagt'' end  foldericon,
   r.parkert,
   ''JS'' isykategori,
   r.objectid isykode, 
   r.ovskrift, 
   case when r.pro_code = null then null else
   (select name from pro where pro_code = r.pro_code) 
   end as pro_code, 
   case when r.probld_code = null then null else 
   (select name from probld where probld_code = r.probld_code) 
   end as probld_code,
   case when r.probldfloor_code = null then null else
   (select description from probldfloor where probld_code = r.probld_code and probldfloor_code = r.probldfloor_code) 
   end as probldfloor_code, 
   case when r.probldrom_code = null then null else
   (select description from probldrom where probld_code = r.probld_code and probldrom_code = r.probldrom_code) 
   end as probldrom_code, 
   case when r.probldflat_code = null then null else
   (select name from probldflat where probld_code = r.probld_code and probldflat_code = r.probldflat_code) 
   end as probldflat_code, 
   case when r.probldzone_code = null then null else
   (select description from probldzone where probld_code = r.probld_code and probldzone_code = r.probldzone_code) 
   end as probldzone_code, 
   case when uts.k1 = null then null else
   (select k1 from utstyr where kategori = ''U'' and k1 = uts.k1 and objid=r.objid) 
   end as k1, 
   case when uts.k2 = null then null else
   (select k2 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and objid=r.objid) 
   end as k2, 
   case when uts.k3 = null then null else
   (select k3 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and objid=r.objid) 
   end as k3, 
   case when uts.k4 = null then null else
   (select k4 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and objid=r.objid) end as k4," + "' where kategori = 'VIEW_JS' and child_kategori = 'YY_VIEW_JS' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            // Every k subquery here also requires objid = r.objid, so it reads the job's own
            // equipment row and returns that row's code at each level.
            RunCommand(strSQL);
            // This fragment starts directly with case and carries on from the trailing comma that
            // ends the YY_VIEW_JS text.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"case when uts.k5 = null then null else
   (select k5 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and objid=r.objid) end as k5, 
   case when uts.k6 = null then null else
   (select k6 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and objid=r.objid) 
   end as k6, 
   case when uts.k7 = null then null else
   (select k7 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and objid=r.objid) 
   end as k7, 
   case when uts.k8 = null then null else
   (select k8 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8 and objid=r.objid) 
   end as k8, 
   case when uts.k9 = null then null else
   (select k9 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8 and k9 = uts.k9 and objid=r.objid) 
   end as k9, 
   case when uts.k10 = null then null else
   (select k10 from utstyr where kategori = ''U'' and k1 = uts.k1 and k2 = uts.k2 and k3 = uts.k3 and k4 = uts.k4 and k5 = uts.k5 and k6 = uts.k6 and k7 = uts.k7 and k8 = uts.k8 and k9 = uts.k9 and k10 = uts.k10 and objid=r.objid) 
   end as k10," + "' where kategori = 'VIEW_JS_OLD' and child_kategori = 'XX_VIEW_JS' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            RunCommand(strSQL);
            // This is the last part of the split view: the remaining columns, the FROM clause and
            // the filter on ISYPARENTCODES.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"gardeto_util.styring_navn(r.objectid, null, r.jobbspes_k, null, null, null, null, null) dsp_styringstype, 
   r.jobbspes_k,
   (select min(jp.forfdato) from t100jobbplan jp where jp.js_objectid = r.objectid) as v_neste_forf, 
   (select max(jh.pabegynt_dato) from t24jobb_historikk jh where jh.systemstatus = ''L'' and jh.status_k <> ''I'' and jh.js_objectid = r.objectid) as v_sist_utf, 
   (select sum(timer) from t186ant_js_ressurser where objectid = r.objectid) as ant_timer, 
   (select sum(kostnad) from costs_job where objectid = r.objectid) as dsp_kostnad, r.ansvarlig_person,
   r.ansv_utf,
   r.ansv_utforelse,
   (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.jobbkat_k) as jobbkat_k, 
   (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.utf_avd) as utf_avd, 
   (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = r.prioritet) as prioritet,
   (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = r.arsak_k) as arsak_k,
   r.altjobb_k, 
   (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = r.omstendig_k1) as omstendig_k1,
   r.kategori, r.styringstype, r.objectid, r.objid, r.forfdato
from t29jobb_spesifikasjon r left join utstyr uts on r.objid = uts.objid
where r.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_JS_OLD' and child_kategori = 'ZZ_VIEW_JS' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
            // v_neste_forf is the spec's earliest planned due date, and v_sist_utf is the latest
            // start among its finished history rows that are not status I. Both are null when no
            // row qualifies.
            RunCommand(strSQL);
            // tid is the number of whole days from the defect date, or from the creation date when
            // there is no defect date, up to the status date for statuses A and L, and up to now
            // for any other status. For example, 3.7 days gives 3. convert(float, …) is SQL Server
            // syntax, while sysdate is Oracle syntax.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select ''AvvikSmall'' foldericon,
''F'' isykategori, r.objectid isykode, r.navn,
case when r.pro_code is null then null else
(select name from pro where pro_code = r.pro_code)
end as pro_code,
case when r.probld_code is null then null else
(select name from probld where probld_code = r.probld_code)
end as probld_code,
case when r.probldfloor_code is null then null else
(select description from probldfloor where probld_code = r.probld_code and probldfloor_code = r.probldfloor_code)
end as probldfloor_code,
case when r.probldrom_code is null then null else
(select description from probldrom where probld_code = r.probld_code and probldrom_code = r.probldrom_code)
end as probldrom_code,
case when r.probldflat_code is null then null else
(select name from probldflat where probld_code = r.probld_code and probldflat_code = r.probldflat_code)
end as probldflat_code,
case when r.probldzone_code is null then null else
(select description from probldzone where probld_code = r.probld_code and probldzone_code = r.probldzone_code)
end as probldzone_code,
uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7, uts.k8, uts.k9, uts.k10,
(select beskrivelse_lang from jtfeilstatusnavn where kode = r.status) as status_dsp,
r.dato, r.ansvarlig, r.avviknr,
(select beskrivelse_lang from t138avvikstype where kode = r.avvikstype) as avvikstype,
(select beskrivelse_lang from t141av_prosedyre where kode = r.prosedyre) as avviksmodus,
(select beskrivelse_lang from t139av_konsekvens where kode = r.konsekvens) as konsekvens,
(select beskrivelse_lang from t140av_komraade where kode = r.komraade) as komraade,
case when r.status = ''A''
then " + NordeNia.gardetoDBC.gardetoNvl("floor(convert(float,(r.statusdato - r.dato)))", "floor(convert(float,(r.statusdato - r.opprettet_dato)))") + @"
when r.status = ''L''
then " + NordeNia.gardetoDBC.gardetoNvl("floor(convert(float,(r.statusdato - r.dato)))", "floor(convert(float,(r.statusdato - r.opprettet_dato)))") + @"
else
" + NordeNia.gardetoDBC.gardetoNvl("floor(convert(float,(sysdate - r.dato)))", "floor(convert(float,(sysdate - r.opprettet_dato)))") + @"
end
as tid, r.statusdato, r.opprettet_dato, r.komp_fabrikat, r.komp_type_bet, r.komp_serienr
from t119feil r LEFT OUTER JOIN utstyr uts ON (r.objid = uts.objid)
where r.type = ''A'' and r.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_NONCONF' and child_kategori = 'VIEW_NONCONF' and variant = 'STD' and ds_tabellnavn = 'VIEW_NONCONF'";
            // Statuses A and L take the same branch, counted up to statusdato. Worked example:
            // dato on day 10 and statusdato on day 15.2 give a tid of 5. When dato is null, the
            // days are counted from opprettet_dato instead.
            RunCommand(strSQL);
            // The same query as VIEW_BLD, except for the indentation.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
  ''isye136'' foldericon, 
  ''PLANTEGN'' isykategori,
  f.fm_fsdraw_id isykode, f.probld_code, f.probldfloor_code,
  case when b.pro_code is null then
     null else
     b.pro_code || ''-'' || (select name from pro where pro_code = b.pro_code)
  end pro_name,
  b.probld_code || ''-'' || b.name probld_name, 
  f.probldfloor_code || ''-'' || f.description probldfloor_name
from probldfloor f, probld b
where " + NordeNia.gardetoDBC.gardetoNvl("f.fm_fsdraw_id", "0") + @" <> 0
  and b.probld_code = f.probld_code
  and b.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_PLANTEGN' and child_kategori = 'VIEW_PLANTEGN' and variant = 'STD' and ds_tabellnavn = 'VIEW_PLANTEGN'";
            // VIEW_BLD and this row must change together, since they return the same columns from
            // the same filter.
            RunCommand(strSQL);
            // total_kost comes from a single-row lookup on tiltakskost. A measure with no cost row
            // gets null.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
''TILTAK'' isykategori,
r.objectid isykode,
case when r.pro_code is null then null else
(select name from pro where pro_code = r.pro_code)
end as pro_code,
case when r.probld_code is null then null else
(select name from probld where probld_code = r.probld_code)
end as probld_code,
case when r.probldfloor_code is null then null else
(select description from probldfloor where probld_code = r.probld_code and probldfloor_code = r.probldfloor_code)
end as probldfloor_code,
case when r.probldrom_code is null then null else
(select description from probldrom where probld_code = r.probld_code and probldrom_code = r.probldrom_code)
end as probldrom_code,
case when r.probldflat_code is null then null else
(select name from probldflat where probld_code = r.probld_code and probldflat_code = r.probldflat_code)
end as probldflat_code,
case when r.probldzone_code is null then null else
(select description from probldzone where probld_code = r.probld_code and probldzone_code = r.probldzone_code)
end as probldzone_code,
case when r.proground_code is null then null else
(select name from proground where proground_code = r.proground_code)
end as proground_code,
case when r.proland_code is null then null else
(select description from proland where proland_code = r.proland_code)
end as proland_code,
uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7, uts.k8, uts.k9, uts.k10,
r.navn, 
r.oko_aar, 
r.oko_periode,
(select total_kost from tiltakskost where objectid = r.objectid) as total_kost,
r.objectid
from t274tiltak r LEFT OUTER JOIN utstyr uts ON (r.objid = uts.objid) 
where r.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_TILTAK' and child_kategori = 'VIEW_TILTAK' and variant = 'STD' and ds_tabellnavn = 'VIEW_TILTAK'";
            // The cost lookup must find at most one tiltakskost row per measure, because SQL
            // raises an error when a scalar subquery returns more.
            RunCommand(strSQL);
            // The text is stored exactly as written, including the CondIncludeLike tokens.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select 
 case when t.siste_verdi is null then ''Tilstand''
  when p.nedre_verdi is not null and t.siste_verdi <CondIncludeLike p.nedre_verdi then ''TilstandRed''
  when p.ovre_verdi is not null and t.siste_verdi >CondIncludeLike p.ovre_verdi then ''TilstandRed''
else ''Tilstand''
end foldericon, ''T'' isykategori,
 t.objectid isykode, uts.k1, uts.k2, uts.k3, uts.k4, uts.k5, uts.k6, uts.k7, uts.k8, uts.k9, uts.k10, t.siste_dato,
 m.beskrivelse_lang tilstandstype, 
 from t160tilstander t LEFT OUTER JOIN v_anlegg_navn_k1_10 uts ON (t.uts_objectid = uts.objid) LEFT OUTER JOIN t159tilstandsparam p ON (t.paramnr = p.paramnr) LEFT OUTER JOIN t157maletype m ON (p.maletype = m.maletype)
where (t.valid_objects_tilst) and t.paramnr > -3 and t.pro_code = ''ISYPARENTCODES''" + "' where kategori = 'VIEW_T160_OLD' and child_kategori = 'VIEW_T160' and variant = 'STD' and ds_tabellnavn = 'VIEW_T160'";
            RunCommand(strSQL);
            // The rows are sorted by id so they come back in a stable order.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t271workflow_setup order by id" + "' where kategori = 'WFSETUP' and child_kategori = 'WFSETUP' and variant = 'NULL' and ds_tabellnavn = 't271workflow_setup'";
            RunCommand(strSQL);
            // Workflow types are sorted by kode. This is the last statement, and the method
            // returns after it.
            strSQL = "update objektklassedefinisjon set select_kommando = '" + @"select * from t273workflow_types order by kode" + "' where kategori = 'WFTYPES' and child_kategori = 'WFTYPES' and variant = 'NULL' and ds_tabellnavn = 't273workflow_types'";
            RunCommand(strSQL);

        }
    }
}
