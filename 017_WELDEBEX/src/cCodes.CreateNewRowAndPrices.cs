/*
 * Creates new rows in code-table datasets by category, fills category defaults on added rows
 * before ending their edits, keeps a dated price history per person and firm, locks budget
 * revisions, and keeps the art–avgift relation table in step with edited artskode rows.
 * CreateNewRow hands each category to its own inserter, while EndRowEdit reads the class fields
 * s_category and i_ind, so its result depends on state set outside these methods. The price
 * methods are static and take the connection as a parameter. The writing methods run their SQL
 * inside a transaction and return "OK" or an error message instead of throwing.
 */
using JTDBConn;
using System;
using System.Data;
using System.Data.SqlClient;
using NordeNia;
using System.Windows.Forms;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cCodes : cObject
    {
        /// <summary>
        /// Returns "OK" on success or the error text; every exception, including one from a null or
        /// short category, is caught and turned into the returned message. Only s_cat, ds_obj and
        /// currentMaster are read here.
        /// </summary>
        public string CreateNewRow(ref DataSet ds_obj, string s_obj, string s_table, string s_cat, string s_var, string s_list_type, string s_event, DataRowView currentMaster)
        {
            string s_errmsg = "OK";
            try
            {
                // Every category beginning with KODE_UTYP is rewritten to KODE_UTYPM before the
                // switch, so each of these variants is dispatched to the t77utstyr_type inserter.
                if (s_cat.StartsWith("KODE_UTYP"))
                {
                    s_cat = "KODE_UTYPM";
                }
                switch (s_cat)
                {
                    case "KODE_ANSV":
                        s_errmsg = InsertNewRow_t23jobb_kategori(ref ds_obj);
                        break;
                    case "KODE_ARSAK":
                        s_errmsg = InsertNewRow_t124arsak(ref ds_obj);
                        break;
                    case "KODE_ARBOR":
                        s_errmsg = InsertNewRow_t228arbeidsordre(ref ds_obj);
                        break;
                    case "KODE_AVSKR":
                        s_errmsg = InsertNewRow_t248avskrivning(ref ds_obj);
                        break;
                    // Categories whose case only breaks insert nothing, and the caller gets "OK"
                    // with the dataset unchanged.
                    case "KODE_BESL":
                        break;
                    case "KODE_DL":
                        break;
                    case "KODE_DOKTYP":
                        s_errmsg = InsertNewRow_t113dok_type(ref ds_obj);
                        break;
                    case "KODE_FIRMA":
                        s_errmsg = InsertNewRow_t149firma(ref ds_obj);
                        break;
                    case "KODE_FS":
                        break;
                    case "KODE_INSTANS":
                        s_errmsg = InsertNewRow_t18instans(ref ds_obj);
                        break;
                    case "KODE_JOBSP":
                        s_errmsg = InsertNewRow_t220jobbspes_kode(ref ds_obj);
                        break;
                    case "KODE_KLASS":
                        s_errmsg = InsertNewRow_t127klassifisering(ref ds_obj);
                        break;
                    case "KODE_NEDEKOST":
                        s_errmsg = InsertNewRow_t172nedetidkost(ref ds_obj);
                        break;
                    case "KODE_OMS":
                        s_errmsg = InsertNewRow_t123omstendighet(ref ds_obj);
                        break;
                    case "KODE_PERS":
                        s_errmsg = InsertNewRow_t146person(ref ds_obj);
                        break;
                    case "KODE_PERSK":
                        s_errmsg = InsertNewRow_t41personell_kategori(ref ds_obj);
                        break;
                    case "KODE_KPI":
                        break;
                    case "KODE_RISK":
                        break;
                    case "KODE_RKAR":
                        break;
                    case "KODE_RKAT":
                        break;
                    case "KODE_RKON":
                        break;
                    case "KODE_RSAN":
                        break;
                    case "KODE_SJAKONF":
                        s_errmsg = InsertNewRow_t239sja_konf(ref ds_obj);
                        break;
                    case "KODE_TEMA":
                        s_errmsg = InsertNewRow_t148tema(ref ds_obj);
                        break;
                    case "KODE_UTYPM":
                        s_errmsg = InsertNewRow_t77utstyr_type(ref ds_obj);
                        break;
                    case "KODE_UTYPD":
                        oRelTables = new cRelTables(this.activeconn);
                        s_errmsg = oRelTables.InsertNewRow_t136tekn_type(ref ds_obj, currentMaster);
                        break;
                    // KODE_KOSTN and KODE_OOBJ share the t153objektkode inserter, just as
                    // KODE_KONTO and KODE_OAKT share the t154aktivitetskode inserter.
                    case "KODE_KOSTN":
                        s_errmsg = InsertNewRow_t153objektkode(ref ds_obj);
                        break;
                    case "KODE_KOBL":
                        s_errmsg = InsertNewRow_kobl_arbordr_omr(ref ds_obj);
                        break;
                    case "KODE_KONTO":
                        s_errmsg = InsertNewRow_t154aktivitetskode(ref ds_obj);
                        break;
                    case "KODE_OART":
                        s_errmsg = InsertNewRow_t151artskode(ref ds_obj);
                        break;
                    case "KODE_OAVG":
                        s_errmsg = InsertNewRow_t152avgiftskode(ref ds_obj);
                        break;
                    case "KODE_OOBJ":
                        s_errmsg = InsertNewRow_t153objektkode(ref ds_obj);
                        break;
                    case "KODE_OAKT":
                        s_errmsg = InsertNewRow_t154aktivitetskode(ref ds_obj);
                        break;
                    case "KODE_RELKODE":
                        s_errmsg = InsertNewRow_t74relasjonskode(ref ds_obj);
                        break;
                    case "KODE_KVITT":
                        s_errmsg = InsertNewRow_t263kvittpunkter(ref ds_obj);
                        break;
                    case "KODE_KVSKJ":
                        s_errmsg = InsertNewRow_t265kvittskjemaer(ref ds_obj);
                        break;
                    case "KODE_LAGRING":
                        s_errmsg = InsertNewRow_t32lagrings_kode(ref ds_obj);
                        break;
                    case "KODE_VEDLHOLDSKODE":
                        s_errmsg = InsertNewRow_t63vedl_holds_kode(ref ds_obj);
                        break;
                    case "KODE_LEV":
                        s_errmsg = InsertNewRow_t33leverandor(ref ds_obj);
                        break;
                    default:
                        // Generic fallback: a category such as "KODE_FARGE" goes to
                        // InsertNewRow_codetable with "farge". A category of fewer than five
                        // characters makes Substring throw, and that error comes back as the
                        // message. Any other category is left alone and returns "OK".
                        if (s_cat.Substring(0, 5).ToUpper() == "KODE_")
                        {
                            s_errmsg = InsertNewRow_codetable(ref ds_obj, s_cat.Substring(5).ToLower());
                        }
                        break;
                }
            }

            catch (JTDBConn.cDBException jtdbEx)
            {
                // Database errors carry their text in JTMessage, which is preferred over Message.
                s_errmsg = jtdbEx.JTMessage;
            }
            catch (System.Exception ex)
            {
                s_errmsg = ex.Message;
            }
            return s_errmsg;
        }

        /// <summary>
        /// Ends the edit on every row whose state equals dr_state. When that state is Added, each
        /// row first gets defaults chosen by the field s_category. A cDBException thrown partway
        /// leaves the rows already handled changed and ended, and the rest untouched.
        /// </summary>
        private void EndRowEdit(ref DataTable dt, DataRowState dr_state)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == dr_state)
                {
                    if (dr_state == DataRowState.Added)
                    {
                        if (s_category == "KODE_PERS")
                        {
                            // A new person row is tied to the INTERN firm and gets a fresh
                            // objectid from the connection. A failure to get an id is raised as
                            // cDBException.
                            row["firma_k"] = "INTERN";
                            int i_objid = 0;
                            string s_errmsg = this.activeconn.NextObjectId(ref i_objid);
                            if (s_errmsg != "OK")
                            {
                                throw new cDBException(s_errmsg);
                            }
                            row["objectid"] = i_objid;
                        }
                        else if (s_category == "KODE_ANSV")
                        {
                            // i_ind set to -1 means "not yet loaded". The first added row loads
                            // max(indeks) from t23jobb_kategori, or 0 for an empty table, and
                            // every added row then takes the next number. For example, with a
                            // maximum of 7, two new rows get 8 and 9, and later calls continue
                            // from 9 without querying again while i_ind stays above -1.
                            if (i_ind == -1)
                            {
                                i_ind = 0;
                                string s_errmsg = this.activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("max(indeks)","0") + " from t23jobb_kategori", ref i_ind);
                                if (s_errmsg != "OK")
                                {
                                    throw new cDBException(s_errmsg);
                                }
                            }
                            i_ind++;
                            row["indeks"] = i_ind;
                        }
                        else if (s_category == "KODE_UTYPM")
                        {
                            // Each equipment-type category stamps its own kategori value on new
                            // rows. Categories without a branch get no defaults and are only
                            // ended.
                            row["kategori"] = "C";
                        }
                        else if (s_category == "KODE_UTYPF")
                        {
                            row["kategori"] = "U";
                        }
                        else if (s_category == "KODE_UTYPH")
                        {
                            row["kategori"] = "R";
                        }
                        else if (s_category == "KODE_UTYPK")
                        {
                            row["kategori"] = "K";
                        }
                        else if (s_category == "KODE_UTYPP")
                        {
                            row["kategori"] = "UTEOBJ";
                        }
                        else if (s_category == "KODE_LEV")
                        {
                            // New supplier rows get a fresh objectid the same way as new person
                            // rows, but no firma value.
                            int i_objid = 0;
                            string s_errmsg = this.activeconn.NextObjectId(ref i_objid);
                            if (s_errmsg != "OK")
                            {
                                throw new cDBException(s_errmsg);
                            }
                            row["objectid"] = i_objid;
                        }
                    }
                    // Reached for every row in the requested state, not only Added rows, so
                    // Modified or other rows also have their edits ended.
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and concatenating null into the query yields an empty
        /// literal.
        /// </summary>
        private static string QuoteSql(string s_value)
        {
            return s_value == null ? null : s_value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the price rows for one person and firm, newest first by seq, with dates cut to
        /// the day. A database error is shown to the user in a message box, and other errors are
        /// dropped silently. The DataSet is returned in every case, so it may be empty or only
        /// partly converted.
        /// </summary>
        public static DataSet GetPriceHistory(cDBConn activeconn, string s_person_k, string s_firma_k)
        {
            string s_errmsg = "OK";

            DataSet ds_pris_hist = new DataSet();

            try
            {
                s_errmsg = activeconn.GetDataSet(ref ds_pris_hist, "t218pers_pris_hist", "select pris, fra_dato, til_dato from t218pers_pris_hist where person_k = '"+ QuoteSql(s_person_k) +"' and firma_k = '"+ QuoteSql(s_firma_k) +"' order by seq desc");

                if (s_errmsg != "OK")
                {
                    throw new cDBException(s_errmsg);
                }

                DateTime dtFra;
                foreach (DataRow dr in ds_pris_hist.Tables[0].Rows)
                {
                    // The cast expects a date value; a DBNull fra_dato throws, and the swallowed
                    // error leaves the remaining rows with their time parts.
                    dtFra = (DateTime)dr["fra_dato"];
                    dr["fra_dato"] = dtFra.Date;
                    // An open period has a DBNull til_dato, whose ToString is empty, so only
                    // closed periods are truncated.
                    if (dr["til_dato"] != null && dr["til_dato"].ToString() != string.Empty)
                    {
                        dtFra = (DateTime)dr["til_dato"];
                        dr["til_dato"] = dtFra.Date;
                    }
                }
            }
            catch (JTDBConn.cDBException jtdbEx)
            {
                cUserMessage.ShowMessage(jtdbEx.JTMessage);
            }
            catch (System.Exception)
            {
            }

            return ds_pris_hist;
        }

        /// <summary>
        /// Closes the currently open price period as of today, then inserts the new price starting
        /// today, both in one transaction so that neither change survives a failure. Returns "OK"
        /// or the error text.
        /// </summary>
        public static string RegisterNewPrice(cDBConn activeconn, string s_pers_k, string s_firm_k, int i_newprice)
        {
            string s_errmsg = "OK";

            try
            {
                DateTime dtFra = DateTime.Now.Date;
                string s_pers_sql = QuoteSql(s_pers_k);
                string s_firm_sql = QuoteSql(s_firm_k);
                activeconn.BeginTransaction();
                // The date is written as dd.MM.yyyy to match the to_date format mask; '.' is a
                // literal in .NET custom formats, so the culture does not change it.
                activeconn.NewUpdateCommand("update t218pers_pris_hist set til_dato = to_date('" + dtFra.ToString("dd.MM.yyyy") + "', 'dd.mm.yyyy') " +
                                            "where person_k = '" + s_pers_sql + "' and firma_k = '" + s_firm_sql + "' and til_dato is null");
                int i_ret = 0;
                // Zero updated rows is not an error; that is the case for the first price, when no
                // open period exists.
                s_errmsg = activeconn.ExecuteUpdateSQL(ref i_ret);
                if (s_errmsg != "OK")
                {
                    throw new cDBException(s_errmsg);
                }

                //henter max seq plus 1
                int i_seq = 0;
                // The row count serves as the next seq. With seqs 0, 1 and 2 the count is 3 and
                // the new row gets seq 3. This equals max+1 only while the seqs run from 0 without
                // gaps.
                s_errmsg = activeconn.GetInteger("select count(*) from t218pers_pris_hist where person_k = '" + s_pers_sql + "' and firma_k = '" + s_firm_sql + "'", ref i_seq);
                if (s_errmsg != "OK")
                {
                    throw new cDBException(s_errmsg);
                }

                activeconn.NewInsertCommand("insert into t218pers_pris_hist (person_k, firma_k, seq, pris, fra_dato) values " +
                                            "('" + s_pers_sql + "', '" + s_firm_sql + "', " + i_seq + ", " + i_newprice + ", to_date('" + dtFra.ToString("dd.MM.yyyy") + "', 'dd.mm.yyyy'))");
                i_ret = 0;
                s_errmsg = activeconn.ExecuteInsertSQL(ref i_ret);
                if (s_errmsg != "OK")
                {
                    throw new cDBException(s_errmsg);
                }
                activeconn.Commit();
            }
            catch (JTDBConn.cDBException jtdbEx)
            {
                s_errmsg = jtdbEx.JTMessage;
                // Rolling back also undoes the closing of the old period, so the history keeps one
                // open row.
                activeconn.Rollback();
            }
            catch (System.Exception ex)
            {
                s_errmsg = ex.Message;
                activeconn.Rollback();
            }


            return s_errmsg;
        }

        /// <summary>
        /// Sets laast = 'J' for one aar/periode/rev key in the database and mirrors it in the
        /// DataSet. The transaction starts before the key is parsed, so a non-numeric key still
        /// leads to a rollback and returns the ArgumentException text.
        /// </summary>
        public string LockRowt245budsjettrevisjon(ref DataSet ds, string s_aar, string s_periode, string s_rev)
        {
            string s_errmsg = "OK";

            try
            {
                activeconn.BeginTransaction();
                int i_ret = -1;
                int i_aar, i_periode, i_rev;
                if (!int.TryParse(s_aar, out i_aar) || !int.TryParse(s_periode, out i_periode) || !int.TryParse(s_rev, out i_rev))
                {
                    throw new ArgumentException("Invalid budget revision key");
                }
                // The parsed integers are put into the SQL instead of the raw strings, so only
                // numeric keys reach the statement.
                string s_sql = "update t245budsjettrevisjon set laast = 'J' where aar = " + i_aar + " and periode = " + i_periode + " and rev = " + i_rev;
                activeconn.NewUpdateCommand(s_sql);
                s_errmsg = activeconn.ExecuteUpdateSQL(ref i_ret);
                if (s_errmsg != "OK")
                {
                    throw new cDBException(s_errmsg);
                }
                for (int i = 0; i < ds.Tables["t245budsjettrevisjon"].Rows.Count; i++)
                {
                    DataRow row = ds.Tables["t245budsjettrevisjon"].Rows[i];
                    // The local match compares strings, not numbers. A key of "007" parses to 7
                    // and locks the database row, but it does not equal the row's "7", so the
                    // DataSet row stays unlocked.
                    if (row["aar"].ToString() == s_aar && row["periode"].ToString() == s_periode && row["rev"].ToString() == s_rev)
                    {
                        row["laast"] = "J"   ;
                    }
                }
                // AcceptChanges applies to the whole table, so any other pending edits in
                // t245budsjettrevisjon also become Unchanged and will not be saved later.
                ds.Tables["t245budsjettrevisjon"].AcceptChanges();
                activeconn.Commit();
            }
            catch (JTDBConn.cDBException jtdbEx)
            {
                activeconn.Rollback();
                s_errmsg = jtdbEx.JTMessage;
            }
            catch (System.Exception ex)
            {
                activeconn.Rollback();
                s_errmsg = ex.Message;
            }

            return s_errmsg;
        }


        /// <summary>
        /// Walks the artskode rows of ds and brings the relation rows in the ds_object field's
        /// t186art_avg table into line with them. Nothing is written to the database here, and
        /// errors go only to debug output.
        /// </summary>
        public void UpdateAvgiftArtRelation(string s_event, DataSet ds)
        {
            try
            {
                DataTable dt_art = ds.Tables["t151artskode"];

                if (dt_art != null && dt_art.Rows.Count > 0)
                {
                    foreach (DataRow row0 in dt_art.Rows)
                    {
                        if (row0.RowState == DataRowState.Deleted)
                        {
                            // A deleted row's current values cannot be read, so the Original
                            // version of kode is used. Every relation row for that art is deleted.
                            DataRow[] rows = ds_object.Tables["t186art_avg"].Select("art='" + row0["kode", DataRowVersion.Original].ToString() + "'");
                            if (rows.Length > 0)
                            {
                                for (int i = rows.Length - 1; i > -1; i--)
                                {
                                    rows[i].Delete();
                                }
                            }
                        }
                        else if (row0.RowState == DataRowState.Modified)
                        {
                        /*
                         * TABELL         : art_avg
                         * FUNKSJON       : Relasjonstabell mellom avgiftskode og artskode
                         * GRENSESNITT    : Artstabell (holder relasjon til avgiftskoder via denne kodetabellen)
                         * 
                         * Relasjonene mellom riktige avgiftskoder og artene updateres her (innlesning)
                         * Sletter avgiftskoder som ev. ikke finnes i koden artskode.art_rel
                         */
                            string s_art_rel = row0["arts_rel"].ToString();
                            // arts_rel holds avgift codes separated by ", ", for example "A1, B2".
                            DataRow[] rows = ds_object.Tables["t186art_avg"].Select("art='" + row0["kode"].ToString() + "'");
                            if (rows.Length > 0)
                            {
                                for (int i = rows.Length - 1; i > -1; i--)
                                {
                                    string s_avgift = rows[i]["avgift"].ToString();
                                    // The test is on the text: a relation row stays when the list
                                    // starts with its code or contains it after ", ". For "A1,
                                    // B2", the codes A1 and B2 stay and C3 is deleted. Rows are
                                    // walked backwards over the selected array.
                                    if (s_art_rel.Length < s_avgift.Length || !(s_art_rel.Substring(0, s_avgift.Length) == s_avgift))
                                    {
                                        if (!s_art_rel.Contains(", " + s_avgift))
                                        {
                                           rows[i].Delete();
                                        }
                                    }
                                }
                            }
                            string s_get = s_art_rel;
                            bool b_found = true;
                            // Splits the list one token at a time. For "A1, B2", the first pass
                            // takes A1 and leaves "B2", and the second finds no separator, takes
                            // B2 and stops. An empty token, from an empty list or a trailing ", ",
                            // also ends the loop.
                            while (b_found)
                            {
                                int i_pos = s_art_rel.IndexOf(", ");

                                if (i_pos > -1)
                                {
                                    s_get = s_art_rel.Substring(0, i_pos);
                                    if (s_art_rel.Length > i_pos + 2)
                                    {
                                        s_art_rel = s_art_rel.Substring(i_pos + 2);
                                    }
                                    else
                                    {
                                        s_art_rel = string.Empty;
                                    }
                                }
                                else
                                {
                                    s_get = s_art_rel;
                                    b_found = false;
                                }

                                if (s_get.Length > 0)
                                {
                                    bool b_rel_exists = false;
                                    //sjekker om relasjonen finnes først
                                    for (int i = rows.Length - 1; i > -1; i--)
                                    {
                                        // rows is the selection made before this loop, so rows
                                        // added here are not checked against. A list that names
                                        // the same code twice therefore adds it twice.
                                        if (rows[i].RowState != DataRowState.Deleted)
                                        {
                                            if (rows[i]["avgift"].ToString() == s_get)
                                            {
                                                b_rel_exists = true;
                                            }
                                        }
                                    }

                                    if (!b_rel_exists)
                                    {
                                        DataRow new_row = ds_object.Tables["t186art_avg"].NewRow();
                                        new_row["art"] = row0["kode"];
                                        new_row["avgift"] = s_get;
                                        ds_object.Tables["t186art_avg"].Rows.Add(new_row);
                                    }
                                }
                                else
                                {
                                    b_found = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (JTDBConn.cDBException jtdbEx)
            {
                // Errors are only traced, so t186art_avg can be left partly synchronised while the
                // caller sees no failure.
                System.Diagnostics.Debug.WriteLine("RELASJONSPROBLEM art-avg:" + jtdbEx.JTMessage);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("RELASJONSPROBLEM art-avg:" + ex.Message);
            }
        }
    }
}
