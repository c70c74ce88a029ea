/*
 * Builds work-order and purchase-order notification mails on top of the base mail message class.
 * Every public method branches on MailSendingMethod: "AUTOSEND" sets the subject, attachments and
 * body of jtmail, "MAILTO" appends a subject and body query to s_mailtotext, and any other value
 * changes nothing. Mail texts are templates whose #...# placeholders are filled by plain string
 * replacement. Attachments come from a caller-supplied PDF stream and, optionally, from documents
 * linked to the job, each located by FindAttachment through a chain of configuration lookups that
 * picks a project folder, a file path or a database blob. The link placeholder is filled only
 * after the base attachment calls have run, so that order must be kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using EMailManagement.MailBase;
using EMailManagement.HelperFunctions;

using CommonLibraries.DatabaseManager;

namespace EMailManagement.WorkOrderMail
{
    /// <summary>
    /// Work-order flavour of GARDETOMailMessage; jtmail, s_body_html, s_body_text, s_mailtotext and
    /// the attachment helpers used below all come from the base class.
    /// </summary>
    public class GARDETOWorkOrderMailMessage : GARDETOMailMessage
    {
        /// <summary>
        /// Passes the recipient lists unchanged to the base constructor.
        /// </summary>
        public GARDETOWorkOrderMailMessage(List<MailRecipient> a_toaddress, List<MailRecipient> a_ccaddress)
            : base(a_toaddress, a_ccaddress)
        {
        }

        /// <summary>
        /// Single-recipient form, also handed straight to the base constructor.
        /// </summary>
        public GARDETOWorkOrderMailMessage(string s_address, string s_name)
            : base(s_address, s_name)
        {
        }        

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only text that parses as a long and returns its canonical invariant form, so "
        /// -007 " becomes "-7"; null, empty or non-numeric input throws ArgumentException. Every id
        /// concatenated into SQL below goes through this first.
        /// </summary>
        private static string SqlInteger(string value)
        {
            long number;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("Value is not a valid integer.", "value");
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills six case-sensitive placeholders in turn. #WorkOrderExecutionText# does not match
        /// inside #WorkOrderExecutionTextHtml#, because the next character differs, so the HTML
        /// variant survives to its own replacement. A null executionText throws at the newline
        /// step.
        /// </summary>
        private string TranslateMailTextWorkOrderNew(string s_text_in, string s_jobname, string s_altcode, string s_jobdate, string s_funclocation, string s_circumstance, string executionText)
        {
            string s_text = s_text_in;
            s_text = s_text.Replace("#WorkOrderName#", s_jobname);
            s_text = s_text.Replace("#WorkOrderDate#", s_jobdate);
            s_text = s_text.Replace("#WorkOrderCode#", s_altcode);
            s_text = s_text.Replace("#FuncLocation#", s_funclocation);
            s_text = s_text.Replace("#WorkOrderCircumstance#", s_circumstance);
            s_text = s_text.Replace("#WorkOrderExecutionText#", executionText);
            // Only Environment.NewLine sequences become <br>, so on Windows a lone "\n" is left as
            // it is.
            string execText = executionText.Replace(Environment.NewLine, "<br>");
            s_text = s_text.Replace("#WorkOrderExecutionTextHtml#", execText);

            return s_text;
        }

        /// <summary>
        /// Looks up the newest released revision of a document object and copies its content into
        /// ms, setting filename along the way. Returns "OK", "DOCNOTFOUND", or the error text of a
        /// failed query, because ret is assigned before each DatabaseException is thrown and the
        /// catch keeps it. "OK" can come back with nothing written to ms when the file is absent or
        /// the blob is "NotFound".
        /// </summary>
        private string FindAttachment(DatabaseHandler conn, ref MemoryStream ms, ref string filename, string objectId)
        {
            string ret = "OK";
            string fullDocFileName = "";

            // Runs before the try, so a non-integer objectId reaches the caller as
            // ArgumentException.
            string i_docobj = SqlInteger(objectId);
            try
            {
                DataSet ds = new DataSet();
                string reservedByUserString = "1=1";
                int i_advanced = 0, i_indb = 0, i_inpathdb = 0;
                // Three count queries turn configuration rows into flags: the advanced document
                // module is installed, documents are stored in the database, or a document path is
                // configured.
                conn.GetInteger("select count(*) from t131moduler where modul ='DOKUMENT_AVANSERT'", ref i_advanced);
                conn.GetInteger("select count(*) from jtparameters where parametername = 'DocumentInDB' and lower(parametervalue) = 'true'", ref i_indb);
                conn.GetInteger("select count(*) from jtparameters where parametername = 'DocumentDBPath' and length(parametervalue) > 0", ref i_inpathdb);
                bool useDocumentSign = i_advanced > 0;
                bool documentInDB = i_indb > 0;
                bool documentInPathDB = i_inpathdb > 0;
                string documentPath = "";
                conn.GetText("select parametervalue from jtparameters where parametername = 'DocumentDBPath'", ref documentPath);

                // With the advanced module, rows are limited to those the database function
                // dok_priv_les allows for this user and department; rows whose reg_som is not
                // 'Dokument' pass regardless. Otherwise the filter stays "1=1".
                if (useDocumentSign)
                {
                    string brukerId = conn.DBJTUser;
                    string avdeling = "";
                    conn.GetText("select avd from t146person where brukerid = '" + EscapeSql(brukerId) + "'", ref avdeling);
                    reservedByUserString = " (jobt_dbpk.dok_priv_les(d.objectid, '" + EscapeSql(avdeling) + "', '" + EscapeSql(brukerId) + "') = 1 or d.reg_som <> 'Dokument')";
                }
                // Selects the highest revision with status 'O' for the object, joined to its
                // document row.
                string sql = "select r.doc_id, r.dok_filnavn, d.prosj_ref, d.edocs, d.dok_type, d.ekstern_ref, d.utsjekket_til, d.utsjekket_av, d.statuskode from t250dok_revisjon r, t110dok_dokument d where " + reservedByUserString + " and r.dok_objectid = d.objectid and r.dok_objectid = " + i_docobj + " and r.rev in (select max(rev) from t250dok_revisjon where dok_objectid = " + i_docobj + " and status in ('O'))";

                ret = conn.GetDataSet(ref ds, "t250dok_revisjon", sql);

                if (ret != "OK")
                {
                    throw new DatabaseException(ret);
                }

                // No revision found, so the plain document table is queried instead.
                if ((ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0))
                {
                    // Clearing first makes the fallback result land as Tables[0], which the code
                    // below reads.
                    ds.Tables.Clear();
                    // Gjøres polymorft ved å legge inn replace fra revisjonsdokument til normalt dokument, slik at spørringa kjøres på riktig tabell
                    sql = "select doc_id, dok_filnavn, prosj_ref, edocs, dok_type, ekstern_ref, utsjekket_til, utsjekket_av, statuskode from t110dok_dokument where objectid = " + i_docobj + " and " +
                        reservedByUserString.Replace("d.objectid", "objectid").Replace("d.reg_som", "reg_som");
                    ret = conn.GetDataSet(ref ds, "t110dok_dokument", sql);
                    if (ret != "OK")
                    {
                        throw new DatabaseException(ret);
                    }
                }

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    string ln_docfile;

                    object obj = ds.Tables[0].Rows[0]["dok_filnavn"];
                    ln_docfile = obj.ToString();


                    // filename is overwritten only when a stored name exists; otherwise the
                    // caller's value is kept.
                    if (ln_docfile.Length > 0)
                    {
                        filename = Path.GetFileName(ln_docfile);
                    }
                    string doc_id = ds.Tables[0].Rows[0]["doc_id"].ToString();
                    string prosj_ref = ds.Tables[0].Rows[0]["prosj_ref"].ToString();
                    string edocs_flag = ds.Tables[0].Rows[0]["edocs"].ToString();
                    string dok_type = ds.Tables[0].Rows[0]["dok_type"].ToString();
                    string ekstern_ref = ds.Tables[0].Rows[0]["ekstern_ref"].ToString();
                    string utsjekket_til = ds.Tables[0].Rows[0]["utsjekket_til"].ToString();
                    string utsjekket_av = ds.Tables[0].Rows[0]["utsjekket_av"].ToString();
                    string dok_status = ds.Tables[0].Rows[0]["statuskode"].ToString();


                    int i_usepath = 0;
                    conn.GetInteger("select count(*) from jtparameters where parametername = 'UseDocumentPath' and lower(parametervalue) = 'j'", ref i_usepath);
                    // Uses the file system when UseDocumentPath is 'j' or the row has no document
                    // id (empty or "0"); otherwise the document id selects a database or path
                    // store.
                    if (i_usepath > 0 ||
                        ((doc_id == null || doc_id.Length == 0) || (String.Equals(doc_id, "0"))))
                    {
                        // lagret i JT
                        if (prosj_ref != null && prosj_ref.Length > 0)
                        {
                            // lagret på prosjekt, Uris må bestå av prosj_path og x.dok_filename
                            ds = new DataSet();
                            // A project reference means the stored file name is relative to that
                            // project's folder.
                            ret = conn.GetDataSet(ref ds, "t112dok_prosjekt", "select prosj_path from t112dok_prosjekt where prosj_ref = '" + EscapeSql(prosj_ref) + "'");
                            if (ret != "OK")
                            {
                                throw new DatabaseException(ret);
                            }
                            // If no project row matches, ln_docfile stays as stored.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                object obj2 = ds.Tables[0].Rows[0]["prosj_path"];
                                string prosj_path = obj2.ToString();

                                if (prosj_path != null && prosj_path.Length > 0)
                                {
                                    // Adds a backslash only when missing: folder C:\proj with
                                    // a.pdf gives C:\proj\a.pdf, and C:\proj\ gives the same.
                                    if (prosj_path.Substring(prosj_path.Length - 1) == @"\")
                                    {
                                        ln_docfile = prosj_path + ln_docfile;
                                    }
                                    else
                                    {
                                        ln_docfile = prosj_path + @"\" + ln_docfile;
                                    }
                                }
                            }

                        }

                        // A missing file leaves ms untouched while ret stays "OK".
                        if (File.Exists(ln_docfile))
                        {
                            using (FileStream fileStream = new FileStream(ln_docfile, FileMode.Open, FileAccess.Read))
                            {
                                // The whole file is copied into ms and the position reset so the
                                // attachment is read from the start; lengths are cast to int.
                                Byte[] ln_data = new byte[fileStream.Length];
                                fileStream.Read(ln_data, 0, (int)fileStream.Length);
                                ms.Write(ln_data, 0, (int)fileStream.Length);
                                ms.Position = 0;
                            }
                        }
                    }
                    else
                    {
                        // lagret i DB
                        if (documentInDB)
                        {
                            // The document id must be an integer here; otherwise ArgumentException
                            // escapes, since only DatabaseException is caught.
                            string docIdSql = SqlInteger(doc_id);
                            string sqlEx = "select data from documents where document= " + docIdSql;
                            ret = conn.ReadBlob(sqlEx, ref ms);
                            // "NotFound" is tolerated, leaving ms as it was.
                            if (ret != "OK" && ret != "NotFound")
                            {
                                throw new DatabaseException(ret);
                            }
                            ms.Position = 0;
                            // "Reimporterer" filtypen

                            string dbFilename = DatabaseCommands.GetDBText("select filename from documents where document= " + docIdSql).ToString();
                            if (dbFilename.Length > 0)
                            {
                                filename = Path.GetFileName(dbFilename);
                            }


                        }
                        else
                        {
                            // Path store naming is DocumentDBPath + doc_id + the extension of
                            // dok_filnavn, with no separator added: D:\docs\ with id 57 and
                            // report.PDF gives D:\docs\57.PDF, so the parameter must end with one.
                            if (documentInPathDB)
                            {
                                // Søker opp dokumentnavn og ext med dok-id fra denne 
                                fullDocFileName = documentPath + doc_id + Path.GetExtension(ln_docfile);
                            }
                            else
                            {
                                // Without a path store the stored name is used as is.
                                fullDocFileName = ln_docfile;
                            }


                            if (File.Exists(fullDocFileName))
                            {
                                using (FileStream fileStream = new FileStream(fullDocFileName, FileMode.Open, FileAccess.Read))
                                {
                                    Byte[] ln_data = new byte[fileStream.Length];
                                    fileStream.Read(ln_data, 0, (int)fileStream.Length);
                                    ms.Write(ln_data, 0, (int)fileStream.Length);
                                    ms.Position = 0;
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Neither the revision query nor the fallback returned a row.
                    ret = "DOCNOTFOUND";
                }
            }
            catch (DatabaseException)
            {
            }

            // Holds the database error text when a query failed, since ret was set before the
            // throw.
            return ret;
        }

        /// <summary>
        /// Attaches every document linked to the job row with skriv_ut 'J'. Each link's dok_ref and
        /// rev are resolved to a document object id; empty or "0" ids are skipped, and each
        /// document gets its own stream, handed to AddAttachment and not disposed here.
        /// </summary>
        private void AddOtherAttachments(string objectId)
        {
            DataTable dt = DatabaseCommands.GetDataTable("select * from t132dok_jobb where objectid = " + SqlInteger(objectId) + " and skriv_ut = 'J'");
            foreach (DataRow dr in dt.Rows)
            {
                MemoryStream ms = new MemoryStream();
                string fileName = "";

                string docObjectId = DatabaseCommands.GetDBText("select objectid from t110dok_dokument where dok_ref = '" + EscapeSql(dr["dok_ref"].ToString()) + "' and rev = '" + EscapeSql(dr["rev"].ToString()) + "'").ToString();
                if (docObjectId.Length > 0 && docObjectId != "0")
                {
                    // Anything other than "OK", including "DOCNOTFOUND" and query errors, drops
                    // that one document silently.
                    string at = FindAttachment(ActiveDatabase.DatabaseHandler, ref ms, ref fileName, docObjectId);
                    if (at == "OK") AddAttachment(ms, fileName);
                }
            }

        }

        /// <summary>
        /// Caller supplies the subject and body templates; the date is formatted with the current
        /// culture's short date pattern before substitution.
        /// </summary>
        public void CreateWorkOrderEmailNew(MemoryStream ms_pdfrep, bool addOtherAttachments, string s_subject, string s_bodytext,
            string s_jobobj, string s_jobname, string s_functionallocation, string s_jobcode, DateTime d_objectdate, string s_circumstance,
            string executionText)
        {
            string s_subject_ta = TranslateMailTextWorkOrderNew(s_subject, s_jobname, s_jobcode, d_objectdate.ToShortDateString(), s_functionallocation, s_circumstance, executionText);
            string s_bodytext_ta = TranslateMailTextWorkOrderNew(s_bodytext, s_jobname, s_jobcode, d_objectdate.ToShortDateString(), s_functionallocation, s_circumstance, executionText);

            // Both texts are translated before this check, so an unknown method costs only the
            // string work.
            if (MailSendingMethod == "AUTOSEND")
            {
                SetSubject(s_subject_ta);

                //en add attachment fra input mstream
                if (ms_pdfrep != null)
                {
                    // The six letters become two-letter ASCII forms in the PDF name only, e.g.
                    // Bøtte becomes Boette.pdf; the translated texts already hold the original
                    // name.
                    s_jobname = s_jobname.Replace("Å", "Aa");
                    s_jobname = s_jobname.Replace("å", "aa");
                    s_jobname = s_jobname.Replace("Ø", "Oe");
                    s_jobname = s_jobname.Replace("ø", "oe");
                    s_jobname = s_jobname.Replace("Æ", "Ae");
                    s_jobname = s_jobname.Replace("æ", "ae");
                    AddAttachment(ms_pdfrep, s_jobname + ".pdf");
                }

                // Runs before the body is set; the optional documents are added before the object
                // link and execute attachments.
                if (addOtherAttachments) AddOtherAttachments(s_jobobj);

                AddObjectAttatchment(s_jobobj, UserMessages.GetUserMessageFromDatabase("EMAIL_SHOWWO"));
                AddWOExecuteAttatchment(s_jobobj);

                // The test is case-sensitive, so a template starting with "<HTML" takes the
                // plain-text branch.
                if (s_bodytext_ta.StartsWith("<html"))
                {
                    jtmail.IsBodyHtml = true;
                    // The link placeholder takes whatever s_body_html holds after the attachment
                    // calls above.
                    s_bodytext_ta = s_bodytext_ta.Replace("#WorkOrderLinks#", s_body_html);
                    jtmail.Body = s_bodytext_ta;
                }
                else
                {
                    s_bodytext_ta = s_bodytext_ta.Replace("#WorkOrderLinks#", s_body_text);
                    jtmail.Body = s_bodytext_ta;
                }

            }
            else if (MailSendingMethod == "MAILTO")
            {
                // Appends a query to the existing mailto text, so a second call adds a second
                // query. Any CRLF pairs still present after MailtoEscape become %0A.
                s_mailtotext = s_mailtotext + "?subject=" + MailtoEscape(s_subject_ta) + "&body=" + MailtoEscape(s_bodytext_ta).Replace("\r\n", "%0A");
            }        
        }

        /// <summary>
        /// Older three-placeholder form; any other placeholders are left in the text.
        /// </summary>
        private string TranslateMailTextWorkOrder(string s_text_in, string s_jobname, string s_altcode, string s_jobdate)
        {
            string s_text = s_text_in;
            s_text = s_text.Replace("#WorkOrderName#", s_jobname);
            s_text = s_text.Replace("#WorkOrderDate#", s_jobdate);
            s_text = s_text.Replace("#WorkOrderCode#", s_altcode);

            return s_text;
        }

        /// <summary>
        /// Templates come from setup fields named by the current language suffix. Unlike the newer
        /// method, the job name goes into the PDF name unchanged and no linked documents are
        /// attached.
        /// </summary>
        public void CreateWorkOrderEmail( MemoryStream ms_pdfrep, string s_jobobj, string s_jobname, string s_altcode, DateTime d_jobdate)
        {
            string s_subject_ta = TranslateMailTextWorkOrder(GetSetupField("subjecttext_exec_" + UserMessages.LangSuffix), s_jobname, s_altcode, d_jobdate.ToShortDateString());
            string s_bodytext_ta = TranslateMailTextWorkOrder(GetSetupField("bodytext_exec_" + UserMessages.LangSuffix), s_jobname, s_altcode, d_jobdate.ToShortDateString());

            if (MailSendingMethod == "AUTOSEND")
            {
                SetSubject(s_subject_ta);

                //en add attachment fra input mstream
                if (ms_pdfrep != null)
                {
                    AddAttachment(ms_pdfrep, s_jobname + ".pdf");
                }

                AddObjectAttatchment(s_jobobj, UserMessages.GetUserMessageFromDatabase("EMAIL_SHOWWO"));
                AddWOExecuteAttatchment(s_jobobj);

                if (s_bodytext_ta.StartsWith("<html"))
                {
                    jtmail.IsBodyHtml = true;
                    s_bodytext_ta = s_bodytext_ta.Replace("#WorkOrderLinks#", s_body_html);
                    jtmail.Body = s_bodytext_ta;
                }
                else
                {
                    s_bodytext_ta = s_bodytext_ta.Replace("#WorkOrderLinks#", s_body_text);
                    jtmail.Body = s_bodytext_ta;
                }

            }
            else if (MailSendingMethod == "MAILTO")
            {
                s_mailtotext = s_mailtotext + "?subject=" + MailtoEscape(s_subject_ta) + "&body=" + MailtoEscape(s_bodytext_ta).Replace("\r\n", "%0A");
            }
        }

        /// <summary>
        /// Mails a person a table of their open work orders, with view, print and acknowledge links
        /// per order. Every exception is caught and dropped, so a failure midway leaves the message
        /// partly built.
        /// </summary>
        public void SendWorkOrderWarning(string s_pers)
        {
            string ret = "OK";
            try
            {
                // Fixed subject and template; only the #WorkOrderLinks# placeholder is filled.
                string s_subject_ta = "Dine arbeidsordrer";
                string s_bodytext = "<html><body><h3 style=\"font-family:tahoma\">Dine arbeidsordrer</h3><p style=\"font-family:tahoma; font-size:12px;\"><p>Disse arbeidsordrene er du ansvarlig for utførelsen av</p><p></p><p><table border=\"1\"#WorkOrderLinks#</table></p><p>(Dette er en automatisk generert e-post fra GARDETO DravoRia)</p></body></html>";

                if (MailSendingMethod == "AUTOSEND")
                {
                    SetSubject(s_subject_ta);

                    DataSet ds;
                    ds = new DataSet();
                    // Status codes U, I, D and H are excluded; rows are ordered by name.
                    ret = ActiveDatabase.DatabaseHandler.GetDataSet(ref ds, "t24jobb_historikk", "select objectid, objid, status_k, navn, plan_dato, frist_ferdig_dato from t24jobb_historikk where status_k not in ('U','I','D','H') and ansv_utf = '" + EscapeSql(s_pers) + "' order by navn");
                    if (ret != "OK")
                    {
                        throw new DatabaseException(ret);
                    }
                                        
                    // With no rows, no lines are added and the placeholder gets whatever the body
                    // buffer already holds.
                    if (ds.Tables["t24jobb_historikk"] != null && ds.Tables["t24jobb_historikk"].Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in ds.Tables["t24jobb_historikk"].Rows)
                        {
                            string ln_jobname = dr1["navn"].ToString();
                            string ln_jobobj = dr1["objectid"].ToString();
                            // The three query strings differ only in JTAppType, selecting view,
                            // print or execute for the same object id.
                            string ln_jobreplace = "objectid=" + ln_jobobj + "&JTAppType=JTViewObject";
                            string ln_jobprintreplace = "objectid=" + ln_jobobj + "&JTAppType=JTPrintObject";
                            string ln_jobexecreplace = "objectid=" + ln_jobobj + "&JTAppType=JTExecuteWO";

                            // Each order becomes one table row: the name linking to the view page,
                            // then print and acknowledge links, all built on s_maillinkurl.
                            string dynlinkline = "<tr><td width=\"500\"><a href=\"" + GARDETOMailMessage.s_maillinkurl + "?" + ln_jobreplace + "\">" + ln_jobname + "</a></td> <td width=\"70\"><a href=\"" + GARDETOMailMessage.s_maillinkurl + "?" + ln_jobprintreplace + "\">Skriv ut</a></td> <td width=\"70\"><a href=\"" + GARDETOMailMessage.s_maillinkurl + "?" + ln_jobexecreplace + "\">Kvitter</a></td></tr>";

                            AddNewLineToBody(dynlinkline);
                        }
                    }

                    if (s_bodytext.StartsWith("<html"))
                    {
                        jtmail.IsBodyHtml = true;
                        s_bodytext = s_bodytext.Replace("#WorkOrderLinks#" , s_body_html);
                        jtmail.Body = s_bodytext;
                    }
                    else
                    {
                        s_bodytext = s_bodytext.Replace("#WorkOrderLinks#", s_body_text);
                        jtmail.Body = s_bodytext;
                    }
                }
                else if (MailSendingMethod == "MAILTO")
                {
                    // No query runs on this path, so the body is the fixed template with its
                    // placeholder.
                    s_mailtotext = s_mailtotext + "?subject=" + MailtoEscape(s_subject_ta) + "&body=" + MailtoEscape(s_bodytext).Replace("\r\n", "%0A");
                }
            }
            catch (DatabaseException) 
            { 

            }
            catch (System.Exception) 
            { 

            } 


        }
        /// <summary>
        /// Tells the orderer that a purchase order was received; the order reference appears in the
        /// heading and is passed with its name to AddObjectAttatchment. This template uses
        /// #OrderLinks# rather than #WorkOrderLinks#.
        /// </summary>
        public void CreateOrderReminder(string s_bestref, string s_bestname)
        {
            string s_subject_ta = "Melding om mottatt innkjøpsordre";
            string s_bodytext = "<html><body><h3 style=\"font-family:tahoma\">Mottatt innkjøpsordre(" + s_bestref + ")</h3><p style=\"font-family:tahoma; font-size:12px;\"><p>Følgende ordre bestilt av deg er nå mottatt</p><p></p><p>#OrderLinks#</p></body></html>";

            if (MailSendingMethod == "AUTOSEND")
            {
                SetSubject(s_subject_ta);
                // Must precede the body assignment so the link text is in place when #OrderLinks#
                // is replaced.
                AddObjectAttatchment(s_bestref, s_bestname);

                if (s_bodytext.StartsWith("<html"))
                {
                    jtmail.IsBodyHtml = true;
                    s_bodytext = s_bodytext.Replace("#OrderLinks#", s_body_html);
                    jtmail.Body = s_bodytext;
                }
                else
                {
                    s_bodytext = s_bodytext.Replace("#OrderLinks#", s_body_text);
                    jtmail.Body = s_bodytext;
                }

            }
            else if (MailSendingMethod == "MAILTO")
            {
                // Same mailto append as the work-order methods, with the order template.
                s_mailtotext = s_mailtotext + "?subject=" + MailtoEscape(s_subject_ta) + "&body=" + MailtoEscape(s_bodytext).Replace("\r\n", "%0A");
            }
        }
    }
}
