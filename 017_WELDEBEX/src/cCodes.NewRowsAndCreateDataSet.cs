/*
 * Manages the in-memory code tables that back each code category, and writes budget revisions to
 * the database. Most InsertNewRow methods build their table on first use and then append one blank
 * row to the caller's DataSet. They never touch the database. The budget revision method is
 * different: it writes to the database inside a transaction on activeconn and then mirrors the
 * change in the DataSet. CreateDataSet rebuilds ds_object from s_category and links parent and
 * child tables with DataRelations. RefreshDataset later reloads two of those categories and relies
 * on ds_object, and for persons on oRelTables, having been set up by CreateDataSet for the same
 * category.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX {
    // Creates a dataset of master codes and column descriptions.
    public partial class cCodes : cObject {

        #region newrow
        #region t245budsjettrevisjon
	    // Oppretter en ny budsjettrevisjon.
	    public string InsertNewRow_t245budsjettrevisjon(ref DataSet ds, string s_aar, string s_periode) {
            // s_msg stays "OK" on success; any failure replaces it with the exception text, which
            // is returned and also shown to the user.
            string s_msg = "OK";
            int ant_rows = -1;
            int aarAsInt = 0;
            int periodeAsInt = 0;
            try {
                // Only a four-character year gets past this check; anything else throws before
                // parsing and lands in the catch below.
                if (s_aar.Length != 4) {
                    throw new Exception("");
                }
                // Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
                // outside -32768..32767, so bad year or period input ends in the catch as well.
                aarAsInt = Convert.ToInt16(s_aar);
                periodeAsInt = Convert.ToInt16(s_periode);
                // A year that parses but falls outside 1900..2050, for example 1850, is rejected
                // with a localized message before the database is queried.
                if (aarAsInt < 1900 || aarAsInt > 2050) {
                    throw new Exception(cJTApplicationText.GetUserMessage("UNVALIDYEAR"));
                }
                //Hent neste budsjettrevisjon i aktuell periode:
                int nextbudgetrev = cFunctions.GetNextBudgetRevision(activeconn, aarAsInt, periodeAsInt);
                // A result of -1 from GetNextBudgetRevision means no revision number could be
                // obtained, so nothing is written.
                if (nextbudgetrev == -1) {
                    throw new Exception(cJTApplicationText.GetUserMessage("CANNOTCREATEBUDGETREV"));
                }
                // Every database write below runs in this transaction; it is committed only after
                // the DataSet has also been updated.
                activeconn.BeginTransaction();

                //Hvis det finnes en forrige budjettrevisjon - sett den til låst:
                if (nextbudgetrev != 1) {
                    // When earlier revisions exist, the new revision is written through
                    // InsertNewBudgetRevision with the lock flag false. Example: nextbudgetrev 3
                    // inserts revision 3 unlocked, and the update below locks revision 2.
                    s_msg = cFunctions.InsertNewBudgetRevision(activeconn, aarAsInt, periodeAsInt, nextbudgetrev, false); //Insert unlocked
                    if (s_msg != "OK") {
                        throw new cDBException(s_msg);
                    }
                    // Only the directly preceding revision (nextbudgetrev - 1) is locked here;
                    // older revisions of the same year and period are not touched by this
                    // statement.
                    string cmd2 = "update t245budsjettrevisjon set laast = 'J' where aar = " + aarAsInt + " and periode = " + periodeAsInt + " and rev = " + (nextbudgetrev - 1);
                    activeconn.NewUpdateCommand(cmd2);
                    s_msg = activeconn.ExecuteUpdateSQL(ref ant_rows);
                    if (s_msg != "OK") {
                        throw new cDBException(s_msg);
                    }
                }

                //Opprett aktuell budsjettrevisjon:
                if (nextbudgetrev == 1) {
                    // For the first revision in a period the row is inserted directly with only
                    // aar, periode and rev. ant_rows is reset so the count reflects this statement
                    // alone.
                    ant_rows = -1;
                    string cmd = "insert into t245budsjettrevisjon (aar, periode, rev) values (" + aarAsInt + ", " + periodeAsInt + ", " + nextbudgetrev + ")";
                    activeconn.NewInsertCommand(cmd);
                    s_msg = activeconn.ExecuteInsertSQL(ref ant_rows);
                    if (s_msg != "OK") {
                        throw new cDBException(s_msg);
                    }
                }

                //Oppdater datasettet:
                if (ds.Tables["t245budsjettrevisjon"] == null) {
                    // The table is loaded on first use so the loop below can mark existing rows.
                    t245budsjettrevisjon_DataSet(ref ds);
                }
                //Hvis det finnes en forrige budjettrevisjon - sett den til låst i datasettet også:
                foreach (DataRow dr in ds.Tables["t245budsjettrevisjon"].Rows) {
                    // The comparison uses string forms, so a year column holding 2020 matches
                    // aarAsInt 2020 whatever numeric type the column has.
                    if (dr["aar"].ToString() == aarAsInt.ToString() && dr["periode"].ToString() == periodeAsInt.ToString()) {
                        dr["laast"] = "J";
                    }
                }

                // The new row gets only year, period and revision; laast is left unset, matching
                // the unlocked state written to the database.
                DataRow new_row = ds.Tables["t245budsjettrevisjon"].NewRow();
                new_row["aar"] = aarAsInt;
                new_row["periode"] = periodeAsInt;
                new_row["rev"] = nextbudgetrev;
                ds.Tables["t245budsjettrevisjon"].Rows.Add(new_row);
                // AcceptChanges marks the locked rows and the new row as Unchanged, because the
                // database already holds these values and a later save must not write them again.
                ds.Tables["t245budsjettrevisjon"].AcceptChanges();

                // Commit comes last, so an exception in any DataSet step above still rolls back
                // the database inserts and update.
                activeconn.Commit();
            } catch (Exception e) {
                // Rollback also runs for validation failures that happen before BeginTransaction.
                activeconn.Rollback();
                cUserMessage.ShowMessage(e.Message);
                s_msg = e.Message;
                return s_msg;
            }
            return s_msg;
        }
	    #endregion t245budsjettrevisjon	
	    #region t248avskrivning
	    // T248avskrivning_add oppretter en ny avskrivningskode.
	    public string InsertNewRow_t248avskrivning(ref DataSet ds){
		    // Returns "OK" after adding an empty row to the local table; saving it to the database
		    // is left to other code.
		    string s_msg = "OK";
		    try{
			    // The table is created in the caller's DataSet on first use, so callers need not
			    // load it first.
			    if(ds.Tables["t248avskrivning"] == null){
				    t248avskrivning_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t248avskrivning"].NewRow();

			    // Rows.Add leaves the row in the Added state with all columns at their defaults,
			    // for the user to fill in.
			    ds.Tables["t248avskrivning"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    // cDBException is caught before the general handler so its JTMessage text is
			    // returned instead of Message.
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t248avskrivning
	    #region t74relasjonskode
	    // T74relasjonskode_add oppretter en ny relasjonskode.
	    public string InsertNewRow_t74relasjonskode(ref DataSet ds){
		    // Same pattern as the other code tables: build the table if it is absent, append one
		    // blank row, return "OK" or the error text.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t74relasjonskode"] == null){
				    t74relasjonskode_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t74relasjonskode"].NewRow();

			    ds.Tables["t74relasjonskode"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t74relasjonskode
        #region t263kvittpunkter
	    // T263kvittpunkter_add oppretter en ny kvitteringspunktkode.
	    public string InsertNewRow_t263kvittpunkter(ref DataSet ds){
		    // Adds one blank row to t263kvittpunkter, creating the table first if the DataSet
		    // lacks it; nothing is written to the database.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t263kvittpunkter"] == null){
				    t263kvittpunkter_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t263kvittpunkter"].NewRow();
			    ds.Tables["t263kvittpunkter"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t263kvittpunkter
	    #region t265kvittskjemaer
	    // T265kvittskjemaer_add oppretter en ny hent kvitteringskjemakode.
	    public string InsertNewRow_t265kvittskjemaer(ref DataSet ds){
		    // Adds one blank row to t265kvittskjemaer, building the table first if needed; errors
		    // are returned as text, not shown.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t265kvittskjemaer"] == null){
				    t265kvittskjemaer_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t265kvittskjemaer"].NewRow();
			    ds.Tables["t265kvittskjemaer"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t265kvittskjemaer
	    #region t113dok_type
	    // T113dok_type_add oppretter en ny dokumenttype.
	    public string InsertNewRow_t113dok_type(ref DataSet ds){
            // Appends a blank row to t113dok_type after making sure the table exists in the
            // DataSet.
            string s_msg = "OK";
            try {
                if (ds.Tables["t113dok_type"] == null) {
				    t113dok_type_DataSet(ref ds);
			    }

                DataRow new_row = ds.Tables["t113dok_type"].NewRow();
                                                                             
                ds.Tables["t113dok_type"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t113dok_type
	    #region t172nedetidkost
	    // T172nedetidkost_add oppretter en ny merknad/årsakskode.
	    public string InsertNewRow_t172nedetidkost(ref DataSet ds){
		    // Unlike the other code tables, the new row is given starting values before it is
		    // added.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t172nedetidkost"] == null){
				    t172nedetidkost_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t172nedetidkost"].NewRow();
			    // Each of the ten columns k1 through k10 starts as "%" rather than empty.
			    new_row["k1"] = "%";
			    new_row["k2"] = "%";
			    new_row["k3"] = "%";
			    new_row["k4"] = "%";
			    new_row["k5"] = "%";
			    new_row["k6"] = "%";
			    new_row["k7"] = "%";
			    new_row["k8"] = "%";
			    new_row["k9"] = "%";
			    new_row["k10"] = "%";
			    ds.Tables["t172nedetidkost"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t172nedetidkost
	    #region t32lagrings_kode
	    // T32lagring_add oppretter en ny lagringskode.
	    public string InsertNewRow_t32lagrings_kode(ref DataSet ds){
		    // Appends a blank row to t32lagrings_kode, loading the table first when the DataSet
		    // lacks it.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t32lagrings_kode"] == null){
				    t32lagrings_kode_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t32lagrings_kode"].NewRow();
			    
			    ds.Tables["t32lagrings_kode"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t32lagrings_kode	
		#region t63vedl_holds_kode
	    // T63vedl_holds_kode_add oppretter en ny vedlikeholdshistorikkode.
	    public string InsertNewRow_t63vedl_holds_kode(ref DataSet ds){
			// Appends a blank row to t63vedl_holds_kode after making sure the table exists.
			string s_msg = "OK";
		    try {
			    if(ds.Tables["t63vedl_holds_kode"] == null){
				    t63vedl_holds_kode_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t63vedl_holds_kode"].NewRow();
			    
			    ds.Tables["t63vedl_holds_kode"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t63vedl_holds_kode
	    #region t18instans
	    // T18instans_add oppretter en ny instanskode.
	    public string InsertNewRow_t18instans(ref DataSet ds){
		    // Appends a blank row to t18instans, building the table on first use.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t18instans"] == null){
				    t18instans_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t18instans"].NewRow();
			    ds.Tables["t18instans"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t18instans
	    #region t228arbeidsordre
	    // T228arbeidsordre oppretter en ny arbeidsordretyppe.
	    private string InsertNewRow_t228arbeidsordre(ref DataSet ds){
		    // Private, unlike its neighbours, so it can only be reached from inside cCodes;
		    // otherwise it follows the same blank-row pattern.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t228arbeidsordre"] == null){
				    t228arbeidsordre_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t228arbeidsordre"].NewRow();

			    ds.Tables["t228arbeidsordre"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }

	    /// <summary>
	    /// Adds a blank row to kobl_arbordr_omr, the table CreateDataSet loads for the KODE_KOBL
	    /// category.
	    /// </summary>
	    public string InsertNewRow_kobl_arbordr_omr(ref DataSet ds){
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["kobl_arbordr_omr"] == null){
				    kobl_arbordr_omr_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["kobl_arbordr_omr"].NewRow();
			    
			    ds.Tables["kobl_arbordr_omr"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t228arbeidsordre
	    #region t149firma
	    // T149firma_add oppretter en ny firmakode.
	    public string InsertNewRow_t149firma(ref DataSet ds){
		    // Appends a blank row to t149firma, building the table first if needed.
		    string s_msg = "OK";
		    try{
			    if(ds.Tables["t149firma"] == null){
				    t149firma_DataSet(ref ds);
			    }

			    DataRow new_row = ds.Tables["t149firma"].NewRow();
			    
			    ds.Tables["t149firma"].Rows.Add(new_row);
		    }catch (cDBException ex){
			    s_msg = ex.JTMessage;
			    return s_msg;
		    }catch (Exception e){
			    s_msg = e.Message;
			    return s_msg;
		    }
		    return s_msg;
	    }
	    #endregion t149firma
        #endregion newrow
        //CreateDataSet
        protected override void CreateDataSet() {
            // Any exception while building leaves ds_object null, and no message is shown, so
            // callers must check for null.
            try {
                // A fresh DataSet is created on each call, so tables and relations from a previous
                // category are discarded.
                ds_object = new DataSet();
                string cat = s_category;
                // Every category beginning with "KODE_UTYP", for example "KODE_UTYPD", is handled
                // as "KODE_UTYPM".
                if(cat.StartsWith("KODE_UTYP")) cat = "KODE_UTYPM";

                switch (cat) {
                    case "KODE_ANSV":
                        t23jobb_kategori_DataSet(ref ds_object);
                        break;
                    case "KODE_SJAKONF":
                        t239sja_konf_DataSet(ref ds_object);
                        break;
                    case "KODE_ARSAK":
                        t124arsak_DataSet(ref ds_object);
                        break;
                    case "KODE_OMS":
                        t123omstendighet_DataSet(ref ds_object);
                        break;
                    case "KODE_JOBSP":
                        t220jobbspes_kode_DataSet(ref ds_object);
                        break;
                    case "KODE_KLASS":
                        t127klassifisering_DataSet(ref ds_object);
                        break;
                    case "KODE_LEV":
                        t33leverandor_DataSet(ref ds_object);
                        break;
                    case "KODE_PERSK":
                        t41personell_kategori_DataSet(ref ds_object);
                        break;
                    case "KODE_T268PERSONSIKKERHET":
                        t268personsikkerhet_DataSet(ref ds_object);
                        break;
                    case "KODE_PERS":
                        t146person_DataSet(ref ds_object);
                        // oRelTables is assigned here; RefreshDataset later reads its
                        // Select_t227person_kurs for this category.
                        oRelTables = new cRelTables(activeconn);
                        oRelTables.t227person_kurs_DataSet(ref ds_object);
                        // Persons and their courses are linked on the composite key firma_k plus
                        // person_k, so both columns must match in the child row.
                        DataColumn[] dcParent = { ds_object.Tables["t146person"].Columns["firma_k"], ds_object.Tables["t146person"].Columns["person_k"] };
                        DataColumn[] dcChild = { ds_object.Tables["t227person_kurs"].Columns["firma_k"], ds_object.Tables["t227person_kurs"].Columns["person_k"] };
                        // This DataRelation constructor also creates a unique constraint on the
                        // parent columns and a foreign key on the child columns.
                        DataRelation dr = new DataRelation("PERSON_QUAL", dcParent, dcChild);
                        ds_object.Relations.Add(dr);
                        // With enforcement off, rows can be loaded or edited without those
                        // constraints being checked, for example course rows whose person is not
                        // in the table.
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_TEMA":
                        t148tema_DataSet(ref ds_object);
                        break;
                    case "KODE_KONTO":
                        t154aktivitetskode_DataSet(ref ds_object);
                        oRelTables = new cRelTables(activeconn);
                        oRelTables.t252person_konto_DataSet(ref ds_object);
                        // Activity codes link to person-account rows through kode in the parent
                        // and konto in the child.
                        DataColumn[] dcParent13 = { ds_object.Tables["t154aktivitetskode"].Columns["kode"] };
                        DataColumn[] dcChild13 = { ds_object.Tables["t252person_konto"].Columns["konto"] };
                        DataRelation dr13 = new DataRelation("KODE_KONTOPERS", dcParent13, dcChild13);
                        ds_object.Relations.Add(dr13);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_OART":
                        t151artskode_DataSet(ref ds_object);
                        t186art_avg_DataSet(ref ds_object);
                        // Both tables are built by this class; art rows in t186art_avg hang under
                        // the matching kode in t151artskode.
                        DataColumn[] dcParentArt = { ds_object.Tables["t151artskode"].Columns["kode"] };
                        DataColumn[] dcChildArt = { ds_object.Tables["t186art_avg"].Columns["art"] };
                        DataRelation drArt = new DataRelation("KODE_AREL", dcParentArt, dcChildArt);
                        ds_object.Relations.Add(drArt);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_OAVG":
                        t152avgiftskode_DataSet(ref ds_object);
                        break;
                    case "KODE_OOBJ":
                        t153objektkode_DataSet(ref ds_object);
                        break;
                    case "KODE_KOSTN":
                        // KODE_KOSTN loads the same table as KODE_OOBJ.
                        t153objektkode_DataSet(ref ds_object);
                        break;
                    case "KODE_OAKT":
                        t154aktivitetskode_DataSet(ref ds_object);
                        break;
                    case "KODE_PROSJ":
                        t112dok_prosjekt_DataSet(ref ds_object);
                        break;
                    case "KODE_BUD":
                        t245budsjettrevisjon_DataSet(ref ds_object);
                        break;
                    case "KODE_AVSKR":
                        t248avskrivning_DataSet(ref ds_object);
                        break;
                    case "KODE_RELKODE":
                        t74relasjonskode_DataSet(ref ds_object);
                        break;
                    case "KODE_KVITT":
                        t263kvittpunkter_DataSet(ref ds_object);
                        break;
                    case "KODE_KVSKJ":
                        t265kvittskjemaer_DataSet(ref ds_object);
                        t263kvittpunkter_DataSet(ref ds_object);
                        // Receipt schemas and receipt points are related on kategori, and both
                        // tables are loaded in this category.
                        DataColumn[] dcParent6 = { ds_object.Tables["t265kvittskjemaer"].Columns["kategori"]};
                        DataColumn[] dcChild6 = { ds_object.Tables["t263kvittpunkter"].Columns["kategori"]};
                        DataRelation dr6 = new DataRelation("KODE_KVITT", dcParent6, dcChild6);
                        ds_object.Relations.Add(dr6);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_DOKTYP":
                        t113dok_type_DataSet(ref ds_object);
                        break;
                    case "KODE_NEDEKOST":
                        t172nedetidkost_DataSet(ref ds_object);
                        break;
                    case "KODE_LAGRING":
                        t32lagrings_kode_DataSet(ref ds_object);
                        break;
                    case "KODE_VEDLHOLDSKODE":
                        t63vedl_holds_kode_DataSet(ref ds_object);
                        break;
                    case "KODE_INSTANS":
                        t18instans_DataSet(ref ds_object);
                        break;
                    case "KODE_UTYPM":
                        t77utstyr_type_DataSet(ref ds_object);
                        oRelTables = new cRelTables(activeconn);
                        oRelTables.t136tekn_type_DataSet(ref ds_object);
                        // Equipment types and their technical types are linked on utstyr_k plus
                        // kategori together.
                        DataColumn[] dcParent8 = { ds_object.Tables["t77utstyr_type"].Columns["utstyr_k"], ds_object.Tables["t77utstyr_type"].Columns["kategori"] };
                        DataColumn[] dcChild8 = { ds_object.Tables["t136tekn_type"].Columns["utstyr_k"], ds_object.Tables["t136tekn_type"].Columns["kategori"] };
                        DataRelation dr8 = new DataRelation("KODE_UTYPD", dcParent8, dcChild8);
                        ds_object.Relations.Add(dr8);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_ARBOR":
                        t228arbeidsordre_DataSet(ref ds_object);
                        break;
                    case "KODE_KOBL":
                        kobl_arbordr_omr_DataSet(ref ds_object);
                        break;
                    case "KODE_FIRMA":
                        t149firma_DataSet(ref ds_object);
                        t146person_DataSet(ref ds_object);
                        // For KODE_FIRMA each company row becomes the parent of the person rows
                        // sharing its firma_k.
                        DataColumn[] dcParent9 = { ds_object.Tables["t149firma"].Columns["firma_k"] };
                        DataColumn[] dcChild9 = { ds_object.Tables["t146person"].Columns["firma_k"] };
                        DataRelation dr9 = new DataRelation("KODE_FIRMAD", dcParent9, dcChild9);
                        ds_object.Relations.Add(dr9);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_FS":
                        // Saved user queries and their fields come from static cUserQuery methods
                        // and are linked on indeks, brukerid and kategori.
                        cUserQuery.CreateUsrQryDataSet(ref ds_object);
                        cUserQuery.AddFieldsTable(ref ds_object);
                        DataColumn[] dcParent10 = { ds_object.Tables["brukersporringer"].Columns["indeks"], ds_object.Tables["brukersporringer"].Columns["brukerid"], ds_object.Tables["brukersporringer"].Columns["kategori"] };
                        DataColumn[] dcChild10 = { ds_object.Tables["fields"].Columns["indeks"], ds_object.Tables["fields"].Columns["brukerid"], ds_object.Tables["fields"].Columns["kategori"] };
                        DataRelation dr10 = new DataRelation("KODE_FSDET", dcParent10, dcChild10);
                        ds_object.Relations.Add(dr10);
                        ds_object.EnforceConstraints = false;
                        break;
                    case "KODE_KPI":
                        // KODE_KPI and KODE_DL leave ds_object as an empty DataSet with no tables.
                        break;
                    case "KODE_DL":
                        break;
                    default:
                        // Any other category beginning with KODE_, in any case, becomes a generic
                        // code table. Example: "KODE_ABC" loads table "abc". A category shorter
                        // than five characters makes Substring throw, which leaves ds_object null.
                        if (cat.Substring(0, 5).ToUpper() == "KODE_") {
                            codetable_DataSet(ref ds_object, cat.Substring(5).ToLower());
                        }
                        break;
                }
            } catch (Exception) {
                ds_object = null;
            }
        }

        //RefreshDataset
        public void RefreshDataset(string s_nodecode) {
            // Only KODE_PERS and KODE_ANSV are refreshed; any other code leaves s_msg "OK" and
            // does nothing.
            string s_msg = "OK";
            try {
                switch (s_nodecode) {
                    case "KODE_PERS":
                        // Existing rows are cleared before reloading, so GetDataSet does not add
                        // duplicates to the old contents.
                        if (ds_object.Tables["t146person"] != null) {
                            ds_object.Tables["t146person"].Clear();
                        }
                        if (ds_object.Tables["t227person_kurs"] != null) {
                            ds_object.Tables["t227person_kurs"].Clear();
                        }
                        // Only persons with firma_k 'INTERN' are reloaded, ordered by the first
                        // two columns.
                        s_msg = activeconn.GetDataSet(ref ds_object, "t146person", "select * from t146person where firma_k = 'INTERN' order by 1, 2");
                        // The person load is checked at once, so a failure skips the course
                        // reload.
                        if (s_msg != "OK") {
                            throw new cDBException(s_msg);
                        }
                        // This relies on oRelTables set by CreateDataSet for KODE_PERS; without it
                        // the call throws and the general handler shows the error. Its result is
                        // checked after the switch.
                        s_msg = activeconn.GetDataSet(ref ds_object, "t227person_kurs", this.oRelTables.Select_t227person_kurs + " order by person_k");
                        break;
                    case "KODE_ANSV":
                        if (ds_object.Tables["t23jobb_kategori"] != null) {
                            ds_object.Tables["t23jobb_kategori"].Clear();
                        }
                        s_msg = activeconn.GetDataSet(ref ds_object, "t23jobb_kategori", "select jobbkat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status, indeks from t23jobb_kategori order by 1");
                        break;
                }
                // A failed load for either category becomes a cDBException, so its JTMessage is
                // what the user sees.
                if (s_msg != "OK") {
                    throw new cDBException(s_msg);
                }
            } catch (cDBException ex) {
                // Errors are only shown to the user; the method returns nothing, so callers cannot
                // tell whether the refresh succeeded.
                cUserMessage.ShowMessage(ex.JTMessage);
            } catch (Exception e) {
                cUserMessage.ShowMessage(e.Message);
            }
        }
    }
}
