/*
 * Writes a stored folder query into the samlemapper column of objektklassedefinisjon, one UPDATE
 * per parent and child category pair, and sends each statement through RunCommand from the same
 * partial class. Each stored query selects one constant row from dual, aliased ObjFolders. The row
 * describes a folder: Norwegian and English names, type, code, parent name, category, parent
 * category and icon. It is returned only when an exists test finds child data for the object in
 * p_objectid_p, and yields no row otherwise. Each update writes a different key, so the order of
 * the statements does not change the final table content.
 */
using JTDBConn;
using System.Data.SqlTypes;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Windows.Forms;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX.Installasjon
{
  public partial class gardetoConfigSQL
  {
    /// <summary>
    /// Every update picks its target row by four columns: kategori (the parent class),
    /// child_kategori, variant and ds_tabellnavn. A row that differs in any of them is left alone.
    /// A key that matches no row makes that update affect no rows. Inside each stored query, text
    /// values are written with doubled single quotes, the SQL escape for a quote inside the outer
    /// string literal.
    /// </summary>
    public void UpdateObjektklassedefinisjon_Samlemapper()
    {
      // sSql is reused for every statement. Each later assignment replaces the whole text, so this
      // empty start value is never sent to RunCommand.
      string sSql = "";
      //Leieobjekter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Leieobjekter'' as MappeNavn_no, ''Rental Objects'' as MappeNavn_en,  ''Leieobjekter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''LEASEPRO'' as MappeKategori, ''LEALEASE'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists (select 1 from leasepro where lealease_id = ''p_objectid_p'')'"
        + " where kategori = 'LEALEASE' and child_kategori = 'LEASEPRO' and variant = 'STD' and ds_tabellnavn = 'LEASEPRO'";
      // The tokens p_objectid_p and p_nodename_p are stored as literal text in MappeKode,
      // ParentNavn and the exists test; this method puts no value in their place. Because exists
      // stops at the first match, a lease with two leasepro rows still yields one folder row.
      RunCommand(sSql);

      //Arbeidsordrespesifikasjon
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrespesifikasjon'' as MappeNavn_no, ''Tasks'' as MappeNavn_en,  ''Arbeidsordrespesifikasjon'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JS_MASTERB'' as MappeKategori, ''MASTERB'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t29jobb_spesifikasjon where objid in (select objid from utstyr where objid = ''p_objectid_p''))'"
      + " where kategori = 'MASTERB' and child_kategori = 'JS_MASTERB' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
      // The nested subquery keeps t29jobb_spesifikasjon rows only when their objid equals the
      // token and also exists in utstyr, so a specification pointing at an id missing from utstyr
      // does not count. variant is compared with the four-letter text 'NULL', not with SQL NULL.
      RunCommand(sSql);

      //Grunneiendom
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Grunneiendommer'' as MappeNavn_no, ''Ground properties'' as MappeNavn_en,  ''Grunneiendommer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROPROGROUND'' as MappeKategori, ''PRO'' as ParentKategori, ''AutodromeSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proproground where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'PROPROGROUND' and variant = 'STD' and ds_tabellnavn = 'proground'";
      // The ground-property folder under PRO appears when proproground has any row whose pro_code
      // equals the object id. AutodromeSmall is an icon name stored as plain text in MappeIkon.
      RunCommand(sSql);

      //Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Utstyr'' as MappeNavn_no, ''Equipment'' as MappeNavn_en,  ''Utstyr'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''ANLKOMP'' as MappeKategori, ''PRO'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Property-level equipment counts every utstyr row with this pro_code, whatever its
      // probld_code. Equipment that sits in a building on the property therefore also makes this
      // folder appear.
      RunCommand(sSql);

      //Avtaler
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Avtaler'' as MappeNavn_no, ''Agreements'' as MappeNavn_en,  ''Avtaler'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''AVTALER'' as MappeKategori, ''PRO'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from mvndcontsbld where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'AVTALER' and variant = 'STD' and ds_tabellnavn = 'mvndcontsbld'";
      // The agreements folder uses MappeKategori AVTALER, the same value as the key's
      // child_kategori, and its exists test reads mvndcontsbld by pro_code.
      RunCommand(sSql);

      //Brukerrettigheter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bruksrettigheter'' as MappeNavn_no, ''Privilegies of use'' as MappeNavn_en,  ''Bruksrettigheter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''RETTIGHETER'' as MappeKategori, ''PRO'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where kategori = ''R'' and pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'bruksrett'";
      // Rights of use are read from utstyr filtered by kategori 'R'. In the outer WHERE, kategori
      // is the objektklassedefinisjon column; inside the stored query it is the utstyr column, so
      // the two 'kategori' tests are unrelated.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PRO'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // The responsibility folder tests proorg by pro_code alone. proorg rows that also carry a
      // probld_code still count at property level.
      RunCommand(sSql);

      //Eiendomtegning
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Eiendomtegning'' as MappeNavn_no, ''Property drawing'' as MappeNavn_en,  ''Eiendomtegning'' as MappeNavn, ''CADPLAN_PRO'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''CADPLAN_PRO'' as MappeKategori, ''PRO'' as ParentKategori, ''SquareSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from pro where pro_code = ''p_objectid_p'' and fm_fsdraw_id is not null)'"
      + " where kategori = 'PRO' and child_kategori = 'CADPLAN_PRO' and variant = 'STD' and ds_tabellnavn = 'null'";
      // Drawing folders differ from most entries in two ways. MappeType is CADPLAN_PRO rather than
      // OBJFOLDERS, and the test reads the object's own pro row, showing the folder only when
      // fm_fsdraw_id is set. ds_tabellnavn is compared with the text 'null'.
      RunCommand(sSql);

      //Bilder
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bilder'' as MappeNavn_no, ''Images'' as MappeNavn_en,  ''Bilder'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PRO_IMG'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PRO_IMAGE'' and rel.kode_2 = dok.objectid and dok.reg_som <> ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
      // Images and documents both join objekt_rel_tekst to t110dok_dokument on kode_2 = objectid
      // and are split by reg_som. This entry, through reltype PRO_IMAGE, keeps links whose reg_som
      // is not 'Dokument'. A linked row with null reg_som fails both the <> test here and the =
      // test below, so it shows in neither folder.
      RunCommand(sSql);

      //Dokumenter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Dokumenter'' as MappeNavn_no, ''Documents'' as MappeNavn_en,  ''Dokumenter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PRO_DOK'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PRO_DOC'' and rel.kode_2 = dok.objectid and dok.reg_som = ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PRO' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
      // Documents use reltype PRO_DOC and keep only reg_som equal to 'Dokument'. kode_1 holds the
      // property id being tested.
      RunCommand(sSql);

      //Feil
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Feil'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Feil'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''F'' as MappeKategori, ''PRO'' as ParentKategori, ''RedF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t119feil where type = ''F'' and pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PRO' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
      // Property-level defects need type 'F', this pro_code, and both probld_code and objid null.
      // A defect tied to a building or to an object is therefore not counted here.
      RunCommand(sSql);

      //Arbeidsordrespesifikasjoner
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrespesifikasjoner'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Arbeidsordrespesifikasjoner'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JS'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t29jobb_spesifikasjon where pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PRO' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
      // Work order specifications use the same level filter as the defects. For example, a spec
      // with pro_code P1 and probld_code B1 does not make this folder appear for P1. It can count
      // for B1 in the PROBLD entry if its floor, flat, zone, room and objid columns are null.
      RunCommand(sSql);

      //Arbeidsordrer
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrer'' as MappeNavn_no, ''Workorders'' as MappeNavn_en,  ''Arbeidsordrer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN'' as MappeKategori, ''PRO'' as ParentKategori, ''Ordre'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t100jobbplan where pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PRO' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
      // Work orders from t100jobbplan follow the same property-level filter. Only the Ordre icon
      // and the JOBPLAN category set them apart from the specification folder.
      RunCommand(sSql);

      //Bruksrettigheter - PRORIGHTOFUSE
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bruksrettigheter'' as MappeNavn_no, ''Privilegies of use'' as MappeNavn_en,  ''Bruksrettigheter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PRORIGHTOFUSE'' as MappeKategori, ''PRO'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from prorightofuse where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PRO_' and child_kategori = 'PRORIGHTOFUSE' and variant = 'STD' and ds_tabellnavn = 'prorightofuse'";
      // A second rights-of-use folder is read from prorightofuse by pro_code. It is stored under
      // MappeKategori PRORIGHTOFUSE, separate from the RETTIGHETER folder built from utstyr rows.
      RunCommand(sSql);

      //Tekniskbygning Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Utstyr'' as MappeNavn_no, ''Equipment'' as MappeNavn_en,  ''Utstyr'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''ANLKOMP'' as MappeKategori, ''PROBLD'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Building-level equipment switches the join column to probld_code and ParentKategori to
      // PROBLD, so the token is compared with a building code instead of a property code.
      RunCommand(sSql);

      //Brukerrettigheter - Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bruksrettigheter'' as MappeNavn_no, ''Privilegies of use'' as MappeNavn_en,  ''Bruksrettigheter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''RETTIGHETERBLD'' as MappeKategori, ''PROBLD'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where kategori = ''R'' and probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'RETTIGHETERBLD' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Building rights of use are utstyr rows with kategori 'R' and this probld_code.
      // MappeKategori RETTIGHETERBLD keeps them apart from the property-level RETTIGHETER folder.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // proorg rows are matched on probld_code only. No floor or room column is checked, so
      // responsibilities set at lower levels of the building still count here.
      RunCommand(sSql);

      //Bilder
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bilder'' as MappeNavn_no, ''Images'' as MappeNavn_en,  ''Bilder'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROBLD_IMG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PROBLD_IMAGE'' and rel.kode_2 = dok.objectid and dok.reg_som <> ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'PROBLD_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
      // Images use the same split as at property level, but with reltype PROBLD_IMAGE. Links made
      // to a building therefore do not show on its property, and the reverse also holds.
      RunCommand(sSql);

      //Dokumenter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Dokumenter'' as MappeNavn_no, ''Documents'' as MappeNavn_en,  ''Dokumenter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROBLD_DOK'' as MappeKategori, ''PROBLD'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PROBLD_DOC'' and rel.kode_2 = dok.objectid and dok.reg_som = ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'PROBLD_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
      // Building documents: reltype PROBLD_DOC with reg_som equal to 'Dokument', kode_1 matched
      // against the building id.
      RunCommand(sSql);

      //BIM-model
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''BIM-modell'' as MappeNavn_no, ''BIM model'' as MappeNavn_en,  ''BIM-modell'' as MappeNavn, ''BIM_PROBLD'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''BIM_PROBLD'' as MappeKategori, ''PROBLD'' as ParentKategori, ''SquareSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from probld where probld_code = ''p_objectid_p'' and bim_model_id is not null)'"
      + " where kategori = 'PROBLD' and child_kategori = 'BIM_PROBLD' and variant = 'STD' and ds_tabellnavn = 'null'";
      // The BIM folder appears when the probld row has bim_model_id set. Like the drawing folders,
      // it has its own MappeType, BIM_PROBLD, and ds_tabellnavn 'null'.
      RunCommand(sSql);

      //Bygningstilstand
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bygningstilstand'' as MappeNavn_no, ''Building condition'' as MappeNavn_en,  ''Bygningstilstand'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''FTADAMLIST'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye66'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from ftadamlist where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD' and child_kategori = 'FTADAMLIST' and variant = 'STD' and ds_tabellnavn = 'ftadamlist'";
      // Building condition reads ftadamlist by probld_code; isye66 is an icon name stored as text.
      RunCommand(sSql);

      //Feil
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Feil'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Feil'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''F'' as MappeKategori, ''PROBLD'' as ParentKategori, ''RedF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t119feil where type = ''F'' and probld_code = ''p_objectid_p'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null)'"
      + " where kategori = 'PROBLD' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
      // Building-level defects need type 'F' and require probldfloor_code, probldflat_code,
      // probldzone_code, probldrom_code and objid all null. A defect with only probld_code B1 set
      // counts for B1; one that also has probldrom_code set does not.
      RunCommand(sSql);

      //Arbeidsordrespesifikasjoner
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrespesifikasjoner'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Arbeidsordrespesifikasjoner'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JS'' as MappeKategori, ''PROBLD'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t29jobb_spesifikasjon where probld_code = ''p_objectid_p'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null)'"
      + " where kategori = 'PROBLD' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
      // Specifications at building level use the same five null tests as the defects above, so
      // only rows attached to the building itself count.
      RunCommand(sSql);

      //Arbeidsordrer
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrer'' as MappeNavn_no, ''Workorders'' as MappeNavn_en,  ''Arbeidsordrer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN'' as MappeKategori, ''PROBLD'' as ParentKategori, ''Ordre'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t100jobbplan where probld_code = ''p_objectid_p'' and probldfloor_code is null and probldflat_code is null and probldzone_code is null and probldrom_code is null and objid is null)'"
      + " where kategori = 'PROBLD' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
      // Work orders at building level apply the same five null tests against t100jobbplan.
      RunCommand(sSql);

      //Grunneiendom
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Grunneiendommer'' as MappeNavn_no, ''Ground properties'' as MappeNavn_en,  ''Grunneiendommer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROBLDPROGROUND'' as MappeKategori, ''PROBLD'' as ParentKategori, ''AutodromeSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from probldproground where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLD_' and child_kategori = 'PROBLDPROGROUND' and variant = 'STD' and ds_tabellnavn = 'probldproground'";
      // Ground properties linked to a building come from probldproground by probld_code, with
      // ParentKategori PROBLD and MappeKategori PROBLDPROGROUND.
      RunCommand(sSql);

      //Leilighet Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Utstyr'' as MappeNavn_no, ''Equipment'' as MappeNavn_en,  ''Utstyr'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''ANLKOMP'' as MappeKategori, ''PROBLD'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDFLAT' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Flat-level equipment: the stored query text is the same as the building-level equipment
      // query; only the key's kategori, PROBLDFLAT, differs.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDFLAT' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // Flat responsibility: the stored query text is identical to the building-level proorg
      // entry, written under a PROBLDFLAT key.
      RunCommand(sSql);

      //Etasje Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Utstyr'' as MappeNavn_no, ''Equipment'' as MappeNavn_en,  ''Utstyr'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''ANLKOMP'' as MappeKategori, ''PROBLD'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDFLOOR' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Floor equipment: the same stored query text as the building-level equipment, under
      // kategori PROBLDFLOOR.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDFLOOR' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // Floor responsibility: the same stored proorg query text, under kategori PROBLDFLOOR.
      RunCommand(sSql);

      //Etasje Plantegning
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Etasjeplantegning'' as MappeNavn_no, ''Floor drawing'' as MappeNavn_en,  ''Etasjeplantegning'' as MappeNavn, ''CADPLAN'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''CADPLAN'' as MappeKategori, ''PROBLDFLOOR'' as ParentKategori, ''isye136'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from probldfloor where probld_code = ''p_pkfield1_p'' and probldfloor_code = ''p_pkfield2_p'' and fm_fsdraw_id is not null)'"
      + " where kategori = 'PROBLDFLOOR' and child_kategori = 'CADPLAN' and variant = 'STD' and ds_tabellnavn = 'null'";
      // The floor drawing tests a different token from every other entry. It matches the floor by
      // its two-part key, probld_code equal to p_pkfield1_p and probldfloor_code equal to
      // p_pkfield2_p, and requires fm_fsdraw_id set. MappeKode still carries p_objectid_p.
      RunCommand(sSql);

      //Rom Utstyr
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Utstyr'' as MappeNavn_no, ''Equipment'' as MappeNavn_en,  ''Utstyr'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''ANLKOMP'' as MappeKategori, ''PROBLD'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDROM' and child_kategori = 'ANLKOMP' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Room equipment: the same stored query text as the building-level equipment, under kategori
      // PROBLDROM.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDROM' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // Room responsibility: the same stored proorg query text, under kategori PROBLDROM.
      RunCommand(sSql);

      //Bygning Soner Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PROBLD'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where probld_code = ''p_objectid_p'')'"
      + " where kategori = 'PROBLDZONE' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // Zones get only a responsibility folder in this method, using the shared building-level
      // proorg query under kategori PROBLDZONE.
      RunCommand(sSql);

      //Brukerrettigheter - Utstyr Grunn
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bruksrettigheter'' as MappeNavn_no, ''Privilegies of use'' as MappeNavn_en,  ''Bruksrettigheter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''RETTIGHETER'' as MappeKategori, ''PRO'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where kategori = ''R'' and pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PROGROUND' and child_kategori = 'RETTIGHETER' and variant = 'STD' and ds_tabellnavn = 'utstyr'";
      // Rows keyed on kategori PROGROUND reuse the property folders: the same stored queries,
      // matched on pro_code with ParentKategori PRO. They start with rights of use from utstyr
      // rows of kategori 'R'.
      RunCommand(sSql);

      //Ansvar
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Ansvar'' as MappeNavn_no, ''Responsibility'' as MappeNavn_en,  ''Ansvar'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PROORG'' as MappeKategori, ''PRO'' as ParentKategori, ''isye13'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proorg where pro_code = ''p_objectid_p'')'"
      + " where kategori = 'PROGROUND' and child_kategori = 'PROORG' and variant = 'STD' and ds_tabellnavn = 'proorg'";
      // Ground-property responsibility: the proorg query matched on pro_code, as for PRO.
      RunCommand(sSql);

      //Eiendomtegning
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Eiendomtegning'' as MappeNavn_no, ''Property drawing'' as MappeNavn_en,  ''Eiendomtegning'' as MappeNavn, ''CADPLAN_PRO'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''CADPLAN_PRO'' as MappeKategori, ''PRO'' as ParentKategori, ''SquareSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from pro where pro_code = ''p_objectid_p'' and fm_fsdraw_id is not null)'"
      + " where kategori = 'PROGROUND' and child_kategori = 'CADPLAN_PRO' and variant = 'STD' and ds_tabellnavn = 'null'";
      // The ground-property drawing uses the same stored query as the PRO drawing: it shows only
      // when the pro row with that pro_code has fm_fsdraw_id set.
      RunCommand(sSql);

      //Bilder
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Bilder'' as MappeNavn_no, ''Images'' as MappeNavn_en,  ''Bilder'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PRO_IMG'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PRO_IMAGE'' and rel.kode_2 = dok.objectid and dok.reg_som <> ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PROGROUND' and child_kategori = 'PRO_IMG' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_i'";
      // Ground-property images use reltype PRO_IMAGE, so they share links with the PRO entry for
      // the same id.
      RunCommand(sSql);

      //Dokumenter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Dokumenter'' as MappeNavn_no, ''Documents'' as MappeNavn_en,  ''Dokumenter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''PRO_DOK'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from objekt_rel_tekst rel, t110dok_dokument dok where rel.reltype = ''PRO_DOC'' and rel.kode_2 = dok.objectid and dok.reg_som = ''Dokument'' and rel.kode_1 = ''p_objectid_p'')'"
      + " where kategori = 'PROGROUND' and child_kategori = 'PRO_DOK' and variant = 'NULL' and ds_tabellnavn = 'objekt_rel_tekst_d'";
      // Ground-property documents use reltype PRO_DOC and reg_som 'Dokument', as at property
      // level.
      RunCommand(sSql);

      //Feil
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Feil'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Feil'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''F'' as MappeKategori, ''PRO'' as ParentKategori, ''RedF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t119feil where type = ''F'' and pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PROGROUND' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
      // Ground-property defects apply the property-level filter: type 'F', this pro_code, and
      // probld_code and objid null.
      RunCommand(sSql);

      //Arbeidsordrespesifikasjoner
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrespesifikasjoner'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Arbeidsordrespesifikasjoner'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JS'' as MappeKategori, ''PRO'' as ParentKategori, ''BlueF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t29jobb_spesifikasjon where pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PROGROUND' and child_kategori = 'JS' and variant = 'STD' and ds_tabellnavn = 't29jobb_spesifikasjon'";
      // Ground-property specifications use the same property-level filter as the PRO entry.
      RunCommand(sSql);

      //Arbeidsordrer
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrer'' as MappeNavn_no, ''Workorders'' as MappeNavn_en,  ''Arbeidsordrer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN'' as MappeKategori, ''PRO'' as ParentKategori, ''Ordre'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t100jobbplan where pro_code = ''p_objectid_p'' and probld_code is null and objid is null)'"
      + " where kategori = 'PROGROUND' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
      // Ground-property work orders use the same property-level filter on t100jobbplan.
      RunCommand(sSql);

      //Tekniskanlegg - Objekter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Objekter'' as MappeNavn_no, ''Objects'' as MappeNavn_en,  ''Objekter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''UTEOBJ'' as MappeKategori, ''UTEANL'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where proland_code = ''p_objectid_p'' and " + gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE'')'"
      + " where kategori = 'REP_UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
      // Objects under REP_UTEANL are utstyr rows with this proland_code whose utstyr_k expression
      // is not TRE. The expression text comes from gardetoDBC.gardetoNvl applied to utstyr_k and
      // 'N'. It is built in C# when this method runs and stored fixed inside the query. Compare
      // the Trær entry, which tests utstyr_k directly.
      RunCommand(sSql);
      //Ute Anlegg - Objekter
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Objekter'' as MappeNavn_no, ''Objects'' as MappeNavn_en,  ''Objekter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''UTEOBJ'' as MappeKategori, ''UTEANL'' as ParentKategori, ''LegoPieceSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where proland_code = ''p_objectid_p'' and " + gardetoDBC.gardetoNvl("utstyr_k", "''N''") + " <> ''TRE'')'"
      + " where kategori = 'UTEANL' and child_kategori = 'UTEOBJ' and variant = 'NULL' and ds_tabellnavn = 'UTEOBJ'";
      // Outdoor facility objects: the same stored query text as the REP_UTEANL entry, written
      // under kategori UTEANL.
      RunCommand(sSql);
      //Ute Anlegg - Trær
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Trær'' as MappeNavn_no, ''Trees'' as MappeNavn_en,  ''Objekter'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''TRE'' as MappeKategori, ''UTEANL'' as ParentKategori, ''TreeSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from utstyr where proland_code = ''p_objectid_p'' and utstyr_k = ''TRE'')'"
      + " where kategori = 'UTEANL' and child_kategori = 'TRE' and variant = 'NULL' and ds_tabellnavn = 'TRE'";
      // Trees are the other side of the object split: utstyr_k is compared directly with TRE. A
      // row with null utstyr_k never counts here.
      RunCommand(sSql);
      //Ute Anlegg - Historikk
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Historikk'' as MappeNavn_no, ''History'' as MappeNavn_en,  ''Historikk'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''HIST_UTEANLOBJREL'' as MappeKategori, ''UTEANL'' as ParentKategori, ''Utført'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t24jobb_historikk where objid in (select objectid from proland where proland_code = ''p_objectid_p'' union select objid from utstyr where proland_code = ''p_objectid_p''))'"
      + " where kategori = 'UTEANL' and child_kategori = 'HIST_UTEANLOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
      // The history folder counts t24jobb_historikk rows whose objid is either the facility's own
      // objectid in proland or the objid of any utstyr row with the same proland_code. The UNION
      // merges both id lists before the IN test.
      RunCommand(sSql);
      //Ute Anlegg - Oppgaver
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Oppgaver'' as MappeNavn_no, ''Tasks'' as MappeNavn_en,  ''Oppgaver'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JS_ANL'' as MappeKategori, ''UTEANL'' as ParentKategori, ''CalendarSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t29jobb_spesifikasjon where objid in (select objectid from proland where proland_code = ''p_objectid_p'' union select objid from utstyr where proland_code = ''p_objectid_p''))'"
      + " where kategori = 'UTEANL' and child_kategori = 'JS_ANL' and variant = 'NULL' and ds_tabellnavn = 't29jobb_spesifikasjon'";
      // Tasks use the same merged id set as the history entry, tested against
      // t29jobb_spesifikasjon, with the CalendarSmall icon.
      RunCommand(sSql);
      //Ute Anlegg - Anleggstegning
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Anleggstegning'' as MappeNavn_no, ''Property drawing'' as MappeNavn_en,  ''Anleggstegning'' as MappeNavn, ''CADPLAN_PRK'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''CADPLAN_PRK'' as MappeKategori, ''UTEANL'' as ParentKategori, ''SquareSmall'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from proland where proland_code = ''p_objectid_p'' and prk_fsdraw_id is not null)'"
      + " where kategori = 'UTEANL' and child_kategori = 'CADPLAN_PRK' and variant = 'STD' and ds_tabellnavn = 'null'";
      // The facility drawing reads proland.prk_fsdraw_id rather than fm_fsdraw_id and uses its own
      // MappeType, CADPLAN_PRK.
      RunCommand(sSql);
      //Ute Anlegg - Feil
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Feil'' as MappeNavn_no, ''Defects'' as MappeNavn_en,  ''Feil'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''F'' as MappeKategori, ''UTEANL'' as ParentKategori, ''RedF'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t119feil where type = ''F'' and proland_code = ''p_objectid_p'' and (objid is null or objid in (select objectid from proland where proland_code = ''p_objectid_p'')))'"
      + " where kategori = 'UTEANL' and child_kategori = 'F' and variant = 'STD' and ds_tabellnavn = 't119feil'";
      // Outdoor defects count type 'F' rows with this proland_code whose objid is null or is the
      // facility's own objectid. Defects attached to equipment under the facility are not counted.
      RunCommand(sSql);
      //Ute Anlegg - Arbeidsordrer
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Arbeidsordrer'' as MappeNavn_no, ''Workorders'' as MappeNavn_en,  ''Arbeidsordrer'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''JOBPLAN'' as MappeKategori, ''PROLAND'' as ParentKategori, ''Ordre'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t100jobbplan where proland_code = ''p_objectid_p'' and (objid is null or objid in (select objectid from proland where proland_code = ''p_objectid_p'')))'"
      + " where kategori = 'UTEANL' and child_kategori = 'JOBPLAN' and variant = 'STD' and ds_tabellnavn = 't100jobbplan'";
      // Work orders use the same objid rule as the defects above. ParentKategori is written as
      // PROLAND here, while the other UTEANL entries write UTEANL.
      RunCommand(sSql);
      //Ute Objekt - Historikk
      sSql = "update objektklassedefinisjon set samlemapper = ''select ''Historikk'' as MappeNavn_no, ''History'' as MappeNavn_en,  ''Historikk'' as MappeNavn, ''OBJFOLDERS'' as MappeType, ''p_objectid_p'' as MappeKode, ''p_nodename_p'' as ParentNavn, ''HIST_UTEANLOBJREL'' as MappeKategori, ''UTEANL'' as ParentKategori, ''Utført'' as MappeIkon from dual ObjFolders where exists " +
"(select 1 from t24jobb_historikk where objid in (select objectid from proland where proland_code = ''p_objectid_p'' union select objid from utstyr where proland_code = ''p_objectid_p''))'"
      + " where kategori = 'UTEOBJ' and child_kategori = 'HIST_UTEOBJREL' and variant = 'NULL' and ds_tabellnavn = 't24jobb_historikk'";
      // The last entry is history under the UTEOBJ key with child HIST_UTEOBJREL. Its stored query
      // text is the same as the UTEANL history query, so the token is looked up as a proland_code.
      RunCommand(sSql);

    }
  }
}
