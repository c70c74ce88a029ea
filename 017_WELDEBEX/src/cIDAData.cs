/*
 * Links the local document table t110dok_dokument with an IDA document service reached through
 * IClient. The constructor can connect, load document-type and personnel lookups from the
 * service's support data, and log in. The connection flag it sets decides whether later methods
 * contact IDA at all. PerformSearch turns up to three search fields into criterion strings and
 * fills a shared result list through CreateJTIDAList, and CreateOneJTDocObject stores a chosen
 * result as a local reference row. GetExternalDocData refreshes stale local rows from IDA through
 * UpdateOneDocObject, then returns a title or type read from the local table.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using JTUserMessage;
using NordeNia;
using bkk.ida.client;
using JTDBConn;

using System.Windows.Forms;

namespace WELDEBEX
{
    public class cIDAData
    {
        #region variabler og konstruktør

        /// <summary>
        /// IDA client, assigned only when the constructor is asked to connect; it stays null
        /// otherwise, so it may only be used where b_connected_ida is true.
        /// </summary>
        private IClient impl;
        private cDBConn activeconn;
        private supportData sd;
        /// <summary>
        /// Maps IDA document-type ids to their descriptions, built from the support data in the
        /// constructor.
        /// </summary>
        private Dictionary<int, string> dok_types;
        /// <summary>
        /// Maps employee numbers to names, used to show a search result's responsible person.
        /// </summary>
        private Dictionary<int, string> dok_ansvarlig;
        /// <summary>
        /// Results of the latest PerformSearch; the same list instance is cleared and refilled by
        /// each search, so a list returned earlier changes with it.
        /// </summary>
        private List<cJTIDADocument> idadocs;
        /// <summary>
        /// Set only after the lookups are loaded and login succeeds; it stays false when b_connect
        /// is false or any connection step throws.
        /// </summary>
        private bool b_connected_ida;


        /// <summary>
        /// With b_connect false, only the database connection is kept: impl, the lookups and the
        /// result list stay null and every method works from the local table alone.
        /// </summary>
        public cIDAData(cDBConn conn, Boolean b_connect)
        {
            // Read before the try block so the error message below can name the server that
            // failed.
            string s_idaserver = cStartData.GetJTParameter("IDAServer");
            try
            {
                activeconn = conn;
                if (b_connect)
                {
                    impl = ClientImpl.Instance;
                    impl.SettServerURL(s_idaserver);

                    sd = impl.HentSupportData();

                    // ToDictionary throws on a duplicate id, which the catch turns into a
                    // disconnected state rather than a failed construction.
                    dok_types = sd.dokumenttyper.ToDictionary(p => p.dokumenttypeId, p => p.beskrivelse);

                    dok_ansvarlig = sd.personell.ToDictionary(p => p.ansattnr, p => p.navn);

                    // Login comes after the lookups, so a failure in either leaves b_connected_ida
                    // false and later calls skip IDA.
                    impl.LoggInn(Environment.UserName);

                    b_connected_ida = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, not rethrown, so the caller always gets an object
                // and must rely on the flag.
                cUserMessage.ShowMessage(ex.Message + " - " + s_idaserver);
                b_connected_ida = false;
            }
        }
        #endregion variabler og konstruktør

        #region raktdokument

        /// <summary>
        /// Returns the local objectid for an IDA document, creating the reference row on first use,
        /// or "0" if lookup, creation or saving throws.
        /// </summary>
        public string CreateOneJTDocObject(cJTIDADocument idadoc)
        {
            string s_objectid = "0";
            try
            {
                // A result of "0" means no local row carries this IDA id as its external reference
                // yet.
                string s_objid= cDocument.CheckExistingExternalDocument(activeconn, idadoc.IDADocID.ToString());

                cDocument doc = new cDocument(activeconn);

                if (s_objid == "0")
                {
                    doc.NewObject("0", "D", null);
                    // For example IDA id 12345 gives dok_ref "IDA-12345" and ekstern_ref "12345";
                    // ekstern_ref is the key UpdateOneDocObject later matches on.
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_ref"] = "IDA-" + idadoc.IDADocID.ToString();
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["ekstern_ref"] = idadoc.IDADocID.ToString();
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_type"] = "IDA_REF";
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_tittel"] = idadoc.DocTitle;
                    // meta2 holds the type description; GetExternalDocData returns it for DOK_TYPE
                    // requests.
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["meta2"] = idadoc.DocType;
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_dato"] = idadoc.DocDate;

                    // A new reference row always starts at revision "0".
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["rev"] = "0";

                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["deling"] = "S";
                    doc.DSObject.Tables["t110dok_dokument"].Rows[0]["reg_som"] = "Dokument";
                    doc.Save();

                    // The objectid is read back from the saved row, so it depends on Save filling
                    // it in.
                    s_objectid = doc.DSObject.Tables["t110dok_dokument"].Rows[0]["objectid"].ToString();
                }
                else
                {
                    s_objectid = s_objid;
                }
                
            }
            catch (cDBException cDBex)
            {
                cUserMessage.ShowMessage(cDBex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            // An existing row's id is returned unchanged; no fields are refreshed here.
            return s_objectid;
        }

        /// <summary>
        /// Henter informasjon fra IDA
        /// </summary>
        /// <param name="s_sqlname">Kolonne som skal ha informasjon</param>
        /// <param name="drow">Dette er raden de skal lagres paa for aa kunne lage kolonna<br/>
        /// Kolonnen vil bli laget etter denne kolonna</param>
        /// <returns></returns>
        public string GetExternalDocData(string s_sqlname, DataRow drow)
        {
            // Stays empty when the column name matches neither title nor type, when no local row
            // is found, or when an error is shown.
            string s_result = "";
            string s_return = "OK";

            try
            {
                //fiksing av innlesing av ida-dok. Ett slag saa blir rader med ida_fetched='N'
                // og ett slag blir rader med ida_fetched='J'
                // hvis nye rader legges til, saa maa de sjekkes mot IDA
                bool b_fetchida=true;
                // A row already marked "J" skips the IDA refresh, so only the first row of a batch
                // triggers the round trip.
                if (drow.Table.Columns.Contains("ida_fetched") && drow["ida_fetched"].ToString()=="J")
                {
                    b_fetchida = false;
                }
                
                // If not connected, the refresh is skipped and the value falls back to what the
                // local table already holds.
                if (b_connected_ida)
                {
                    if (b_fetchida)
                    {
                        // MULTVAL-Oppepaa-IDA      vi lager LISTE med saa mange dokumenter vi trenger og henter i hooop
                        ArrayList aloid = new ArrayList();
                        // Walks every row of the caller's table, not just drow, so one call
                        // collects all stale documents into a single IDA query.
                        foreach (DataRow dr in drow.Table.Rows)
                        {
                            string s_where = "";
                            // Document link tables identify a document by dok_ref and rev; other
                            // tables point to it through objectid2.
                            if (dr.Table.TableName.ToLower().StartsWith("t114dok_utstyr") || dr.Table.TableName.ToLower().StartsWith("t132dok_jobb"))
                            {
                                string s_dok_ref = dr["dok_ref"].ToString();
                                string s_rev = dr["rev"].ToString();
                                // Both values are quoted with SqlQuote so a quote inside dok_ref
                                // or rev does not end the SQL string.
                                s_where = "dok_ref = '" + SqlQuote(s_dok_ref) + "' and rev = '" + SqlQuote(s_rev) + "'";
                            }
                            else
                            {
                                string s_objectid = dr["objectid2"].ToString();
                                s_where = "objectid = " + s_objectid; 
                            }

                            DataSet myDS = new DataSet();
                            string s_sql = "select ekstern_ref, meta1, meta2, meta3, meta4, meta5, endret_dato from t110dok_dokument where " + s_where;
                            // Only the first matching row is used, and a row without ekstern_ref
                            // is not an IDA document and is skipped.
                            s_return = activeconn.GetDataSet(ref myDS, "t110dok_dokument", s_sql);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            if (myDS.Tables["t110dok_dokument"].Rows.Count > 0 && myDS.Tables["t110dok_dokument"].Rows[0]["ekstern_ref"].ToString().Length > 0)
                            {
                                //sjekke endret dato. Hvis Data sjekket i dag i innlesing fra database, saa gaar det heller ikke
                                bool b_fetch = true;
                                // A document refreshed today (endret_dato is today's date) is not
                                // fetched again; the row is only marked "J".
                                if (myDS.Tables["t110dok_dokument"].Rows[0]["endret_dato"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        DateTime t_dato = Convert.ToDateTime(myDS.Tables["t110dok_dokument"].Rows[0]["endret_dato"]);
                                        // if i dag fetchida=J
                                        if (t_dato.Date == DateTime.Now.Date && dr.Table.Columns.Contains("ida_fetched"))
                                        {
                                            // Rows that were unchanged are accepted again after
                                            // the mark, so setting ida_fetched does not make them
                                            // look edited to a later save.
                                            bool b_acc = false;
                                            if (dr.RowState == DataRowState.Unchanged)
                                            {
                                                b_acc = true;
                                            }
                                            dr["ida_fetched"] = "J";
                                            if (b_acc)
                                            {
                                                dr.AcceptChanges();
                                            }
                                            b_fetch = false;
                                        }
                                    }
                                    catch { }
                                }
                                // hvis denne raden IKKE er fetchida, saa fetch den
                                if (b_fetch)
                                {
                                    // The IDA id is queued for the batch query and the row is
                                    // marked "J" at once, even though the fetch runs after the
                                    // loop.
                                    aloid.Add(myDS.Tables["t110dok_dokument"].Rows[0]["ekstern_ref"].ToString());

                                    bool b_a = false;
                                    if (dr.RowState == DataRowState.Unchanged)
                                    {
                                        b_a = true;
                                    }
                                    if (dr.Table.Columns.Contains("ida_fetched"))
                                    {
                                        dr["ida_fetched"] = "J";
                                    }
                                    if (b_a)
                                    {
                                        dr.AcceptChanges();
                                    }
                                }

                            }

                        }
                        //  Sjekk av objekter som trengs å hente
                        if (aloid.Count > 0)
                        {
                            // Builds OR-joined criteria, e.g. ids 7 and 9 give "Dokument ID er lik
                            // 7" and "eller Dokument ID er lik 9".
                            string[] asom = new string[aloid.Count];
                            for (int i = 0; i < aloid.Count; i++)
                            {
                                if (i == 0)
                                {
                                    asom[i] = "Dokument ID er lik " + aloid[i].ToString();
                                }
                                else
                                {
                                    asom[i] = "eller Dokument ID er lik " + aloid[i].ToString();
                                }
                            }
                            List<dokumenter> ldok = impl.FinnDokumenter(asom);
                            // Each returned document updates its local row by ekstern_ref; ids IDA
                            // does not return stay as they are.
                            ldok.ForEach(UpdateOneDocObject);
                        }
                    }
                }


                {
                    // Without a connection the row is still marked "J", keeping its state as it
                    // was, so later calls do not try again.
                    if (!b_connected_ida && drow.Table.Columns.Contains("ida_fetched") && drow["ida_fetched"].ToString()!="J")
                    {
                        bool b_ac = false;
                        if (drow.RowState == DataRowState.Unchanged)
                        {
                            b_ac = true;
                        }
                        drow["ida_fetched"] = "J";
                        if (b_ac)
                        {
                            drow.AcceptChanges();
                        }
                    }

                    string s_where = "";
                    if (drow.Table.TableName.ToLower().StartsWith("t114dok_utstyr") || drow.Table.TableName.ToLower().StartsWith("t132dok_jobb"))
                    {
                        string s_dok_ref = drow["dok_ref"].ToString();
                        string s_rev = drow["rev"].ToString();
                        s_where = "dok_ref = '" + SqlQuote(s_dok_ref) + "' and rev = '" + SqlQuote(s_rev) + "'";
                    }
                    else
                    {
                        string s_objectid = drow["objectid2"].ToString();
                        s_where = "objectid = " + s_objectid;
                    }

                    DataSet myDS = new DataSet();
                    // Re-reads the row after the refresh, adding dok_tittel and dok_type for the
                    // fallback texts below.
                    string s_sql = "select ekstern_ref, meta1, meta2, meta3, meta4, meta5, endret_dato,dok_tittel,dok_type from t110dok_dokument where " + s_where;
                    s_return = activeconn.GetDataSet(ref myDS, "t110dok_dokument", s_sql);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    if (myDS.Tables["t110dok_dokument"].Rows.Count > 0)
                    {
                        // Prefix match: "DOK_TITTEL_REL" also starts with "DOK_TITTEL", so the
                        // first test already covers both names.
                        if (s_sqlname.IndexOf("DOK_TITTEL") == 0 || s_sqlname.IndexOf("DOK_TITTEL_REL") == 0)
                        {
                            s_result = myDS.Tables["t110dok_dokument"].Rows[0]["dok_tittel"].ToString();
                            if (s_result.Length == 0)
                            {
                                // An empty title is returned as the fixed "Mistet kontakten med
                                // IDA " text followed by the stored title.
                                s_result = "Mistet kontakten med IDA " + myDS.Tables["t110dok_dokument"].Rows[0]["dok_tittel"].ToString();
                            }
                           
                        }
                        else if (s_sqlname.IndexOf("DOK_TYPE") == 0)
                        {
                            // The type comes from meta2, the IDA description; when empty, the
                            // local dok_type code follows the same fixed text.
                            s_result = myDS.Tables["t110dok_dokument"].Rows[0]["meta2"].ToString();
                            if (s_result.Length == 0)
                            {
                                s_result = "Mistet kontakten med IDA " + myDS.Tables["t110dok_dokument"].Rows[0]["dok_type"].ToString();
                            }
                        }
                       
                    }
                    
                }

            }
            catch (cDBException cDBex)
            {
                cUserMessage.ShowMessage(cDBex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            return s_result;
        }

        /// <summary>
        /// Doubles single quotes for embedding in an SQL string literal, e.g. a'b becomes a''b;
        /// null becomes an empty string.
        /// </summary>
        private static string SqlQuote(string s_value)
        {
            return s_value == null ? "" : s_value.Replace("'", "''");
        }

        /// <summary>
        /// Oppdater den etterspurte raden med informasjon
        /// </summary>
        /// <param name="doc">Dokumenten som ble funnet.<br/> obs Summen av det som koms inn her må passe med array-lengden på den som sendes til metoden</param>
        private void UpdateOneDocObject(dokumenter doc)
        {
            string s_return = "OK";
            try
            {
                int i_doktypeida = doc.dokumentType;
                // An id missing from dok_types throws KeyNotFoundException, which is shown to the
                // user and leaves that row not updated.
                string s_doktype = dok_types[i_doktypeida].ToString();
                // oppdatere denne raden
                string s_sql = "update t110dok_dokument set dok_tittel = ?, meta2 = ?, endret_dato = ?, dok_dato = ? where ekstern_ref = ?";
                activeconn.NewUpdateCommand(s_sql);
                activeconn.NewParameterValue("Update", "dok_tittel", "varchar2", 4000, doc.tittel);
                activeconn.NewParameterValue("Update", "meta2", "varchar2", 255, s_doktype);
                // endret_dato is set to now, which is the date GetExternalDocData checks to skip
                // refetching the same day.
                activeconn.NewParameterValue("Update", "endret_dato", "date", 70, DateTime.Now);
                activeconn.NewParameterValue("Update", "dok_dato", "date", 70, doc.dokumentDato);
                // Every local row with this ekstern_ref is updated; the affected-row count in
                // i_upd is not checked.
                activeconn.NewParameterValue("Update", "ekstern_ref", "varchar2", 60, doc.dokumentId.ToString());
                int i_upd = 0;
                s_return = activeconn.ExecuteUpdateSQL(ref i_upd);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
            }
            catch (cDBException cDBex)
            {
                cUserMessage.ShowMessage(cDBex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Lag liste over hva som kom fra IDA.<br/>
        /// Denne brukes av metoden FinnDokumenter
        /// </summary>
        /// <param name="doc"></param>
        private void CreateJTIDAList(dokumenter doc)
        {
            string s_doktype = "";
            if (dok_types.ContainsKey(doc.dokumentType))
            {
                s_doktype = dok_types[doc.dokumentType].ToString();
            }
            string s_ansvarlig = "";
            if (dok_ansvarlig.ContainsKey(doc.ansvarlig))
            {
                s_ansvarlig = dok_ansvarlig[doc.ansvarlig].ToString();
            }
            cJTIDADocument idadoc = new cJTIDADocument(doc.dokumentId, doc.tittel, s_doktype, doc.dokumentDato, s_ansvarlig);
            idadocs.Add(idadoc);

        }

        /// <summary>
        /// Hent data for sok fra IDA
        /// </summary>
        /// <param name="s_docid">DokumentID i IDA</param>
        /// <param name="s_doctitletext">Et sokeuttrykk for dokumenttittelen</param>
        /// <param name="s_doctext">Et sokeuttrykk for innholdet i filen</param>
        /// <returns></returns>
        public List<cJTIDADocument> PerformSearch(string s_docid, string s_doctitletext, string s_doctext)
        {
            try
            {

                // Counts the non-empty fields so the criteria array has no empty slots; a null
                // argument throws and is shown as a message.
                int i_searchparam = 0;
                if (s_docid.Length > 0)
                {
                    i_searchparam = i_searchparam + 1;
                }
                if (s_doctitletext.Length > 0)
                {
                    i_searchparam = i_searchparam + 1;
                }
                if (s_doctext.Length > 0)
                {
                    i_searchparam = i_searchparam + 1;
                }
                string[] s_param = new string[i_searchparam];

            
                if (s_docid.Length > 0)
                {
                    // Filled in fixed order id, title, content; each later criterion gets the "og"
                    // prefix and goes in the next free slot.
                    s_param[0]="Dokument ID er lik " + s_docid;
                }
                if (s_doctitletext.Length > 0)
                {
                    if (s_docid.Length > 0)
                    {
                        s_param[1] = "og Dokumenttittel inneholder teksten " + s_doctitletext;
                    }
                    else
                    {
                        s_param[0] = "Dokumenttittel inneholder teksten " + s_doctitletext;
                    }
                }
                if (s_doctext.Length > 0)
                {

                    if (s_docid.Length > 0)
                    {
                        if (s_doctitletext.Length > 0)
                        {
                            s_param[2] = "og Dokument inneholder teksten " + s_doctext;
                        }
                        else
                        {
                            s_param[1] = "og Dokument inneholder teksten " + s_doctext;
                        }
                    }
                    else if (s_doctitletext.Length > 0)
                    {
                        // E.g. empty id, title "pipe" and text "weld" give "Dokumenttittel
                        // inneholder teksten pipe" in slot 0 and "og Dokument inneholder teksten
                        // weld" in slot 1.
                        s_param[1] = "og Dokument inneholder teksten " + s_doctext;
                    }
                    else
                    {
                        s_param[0] = "Dokument inneholder teksten " + s_doctext;
                    }
                }
                
                // With all three fields empty, a zero-length array is still sent to IDA.
                if (b_connected_ida)
                {
                    // hent data OBS SQL!!! array til hjelp!
                    List<dokumenter> filteredDocs = impl.FinnDokumenter(s_param);
                    if (idadocs != null)
                    {
                        idadocs.Clear();
                    }
                    else
                    {
                        idadocs = new List<cJTIDADocument>();
                    }
                    // Rebuilds the shared list from this search's results through CreateJTIDAList.
                    filteredDocs.ForEach(CreateJTIDAList);
                }
                else
                {
                    // Not connected: earlier results are cleared, but the list stays null if no
                    // search has ever been run.
                    if (idadocs != null)
                    {
                        idadocs.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            // Returns the shared list, or null if it was never created, including when an
            // exception occurs before the first search fills it.
            return idadocs;
        }
        #endregion raktdokument

    }
}
