/*
 * Builds one report from a set of tree nodes or from rows of a table, then delivers it to the
 * requested output, all inside the constructor. The nodes are first sorted into work-order ids,
 * defect ids and the rest. When every node is a work order, or every node is a defect, a dedicated
 * controller builds the report. Any other mix, and the table path, fill a generic three-column
 * object/field/value report instead. Each controller type exposes its report through the private
 * IDetailReport interface, so one output step serves all three paths. Every failure ends as text
 * in RepStatus, which is "OK" only when the whole constructor succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraReports.UI;
using ElvoVel.BaseReport.Controller;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace JTReports
{
    /// <summary>
    /// Detaljrapport for valgte objekter (noder) eller for en DET_-tabell med utvalg. Arbeidsordrer
    /// (J) og avvik (F, A) får arbeidsordre- og avviksrapporten, andre objekter en rapport med
    /// feltene og verdiene sine. s_output: "Preview", "PreviewDialog", "Print", "File" + sti,
    /// "MemoryStream" (PDF i MSPdfFile) eller "ReturnReport" (rapporten i DetReport).
    /// </summary>
    public class cJTDetailReportForm
    {
        /// <summary>
        /// Set only on the generic path. For work-order and defect reports it stays null, so
        /// DetReport is null for them even when s_output is "ReturnReport".
        /// </summary>
        private cJTReportTemplet detreport;
        /// <summary>
        /// Created only for s_output "MemoryStream". It is rewound to position 0 after the export
        /// so a caller can read the PDF from the start.
        /// </summary>
        private MemoryStream mspdffile;
        /// <summary>
        /// Always assigned before the constructor returns: "OK" at the end of the try, or the
        /// exception text from one of the two catch blocks.
        /// </summary>
        private string s_repstatus;

        public cJTReportTemplet DetReport { get { return detreport; } }
        public MemoryStream MSPdfFile { get { return mspdffile; } }
        public string RepStatus { get { return s_repstatus; } }

        /// <summary>
        /// The shorter constructors all forward to the full one with b_showmessages true, so by
        /// default a failure is also shown to the user.
        /// </summary>
        public cJTDetailReportForm(cDBConn conn, ArrayList al_nodes, string s_output, bool b_landscape)
            : this(conn, al_nodes, s_output, b_landscape, null, null, null, null, null, true)
        {
        }

        /// <summary>
        /// ht_reportcfg only matters when every node is a work order, because it is read only to
        /// fill the four work-order flags.
        /// </summary>
        public cJTDetailReportForm(cDBConn conn, ArrayList al_nodes, string s_output, bool b_landscape, Hashtable ht_reportcfg)
            : this(conn, al_nodes, s_output, b_landscape, null, null, null, null, ht_reportcfg, true)
        {
        }

        /// <summary>
        /// Table form: with al_nodes null or empty, the rows of s_tablename are listed, and
        /// s_header is the report title.
        /// </summary>
        public cJTDetailReportForm(cDBConn conn, ArrayList al_nodes, string s_output, bool b_landscape, string s_tablename, string s_header)
            : this(conn, al_nodes, s_output, b_landscape, s_tablename, s_header, null, null, null, true)
        {
        }

        /// <summary>
        /// al_where serves twice: as the printed parameter form and as the equality filters in
        /// GetTableRows. al_include decides which columns become lines.
        /// </summary>
        public cJTDetailReportForm(cDBConn conn, ArrayList al_nodes, string s_output, bool b_landscape, string s_tablename, string s_header,
            ArrayList al_where, ArrayList al_include, Hashtable ht_reportcfg)
            : this(conn, al_nodes, s_output, b_landscape, s_tablename, s_header, al_where, al_include, ht_reportcfg, true)
        {
        }

        /// <summary>
        /// b_showmessages false: feil vises ikke, de står bare i RepStatus.
        /// </summary>
        public cJTDetailReportForm(cDBConn conn, ArrayList al_nodes, string s_output, bool b_landscape, string s_tablename, string s_header,
            ArrayList al_where, ArrayList al_include, Hashtable ht_reportcfg, bool b_showmessages)
        {
            // All work sits inside the try so that any failure, including a bad table name or an
            // empty result, becomes RepStatus text instead of escaping the constructor.
            try
            {
                BaseReportController controller = null;
                List<string> woids = new List<string>();
                List<string> defectids = new List<string>();
                ArrayList al_other = new ArrayList();
                // A null al_nodes leaves all three lists empty, which sends control to the generic
                // path.
                if (al_nodes != null)
                {
                    foreach (cNodeType node in al_nodes)
                    {
                        // A "J" node whose NodeType is EBYBEST is not counted as a work order. A
                        // selection containing one therefore never gets the work-order report.
                        if (node.ObjectCategory == "J" && node.NodeType != "EBYBEST")
                            woids.Add(node.NodeCode);
                        else if (node.ObjectCategory == "F" || node.ObjectCategory == "A")
                            defectids.Add(node.NodeCode);
                        else
                            al_other.Add(node);
                    }
                }

                // The counts must match, so only a selection made up entirely of work orders
                // qualifies. For example, 2 "J" nodes and 1 "F" node give 2 ≠ 3 and 1 ≠ 3, and
                // control falls to the generic report. The Count > 0 test also ensures al_nodes is
                // not null before its Count is read.
                if (woids.Count > 0 && woids.Count == al_nodes.Count)
                {
                    Hashtable checkwhat = new Hashtable();
                    foreach (string s_key in new string[] { "RepShowHours", "RepPrintConditionReadings", "RepPrintRelatedDocuments", "RepPrintRelatedWorkOrders" })
                    {
                        // The controller always receives all four keys. Each one takes the
                        // caller's value when ht_reportcfg has that key, and false otherwise.
                        checkwhat[s_key] = (ht_reportcfg != null && ht_reportcfg.ContainsKey(s_key)) ? ht_reportcfg[s_key] : false;
                    }
                    // Handler() hands every controller the same shared DatabaseHandler.
                    controller = new WorkOrderReport(woids, checkwhat, Handler());
                }
                else if (defectids.Count > 0 && defectids.Count == al_nodes.Count)
                {
                    controller = new DefectReport(defectids, Handler());
                }
                else
                {
                    // The title falls back from s_header to s_tablename to an empty string. The
                    // template has to exist before the table path can add its parameter form.
                    detreport = new cJTReportTemplet(s_header ?? s_tablename ?? "", null, null, null, b_landscape);
                    DataSet ds = new DataSet();
                    // The table name "detail" and the three column names below are the binding
                    // paths used in AddDetailBand, so the names must stay in step.
                    DataTable dt = ds.Tables.Add("detail");
                    dt.Columns.Add("objekt");
                    dt.Columns.Add("felt");
                    dt.Columns.Add("verdi");
                    if (al_nodes != null && al_nodes.Count > 0)
                    {
                        foreach (cNodeType node in al_nodes)
                        {
                            DataRow row = null;
                            // row is filled by reference. If it comes back null, AddFields adds
                            // nothing for this node, and a selection of such nodes ends in the
                            // NOOBJECT error.
                            cObject.GetObjectData(conn, node, ref row, true, null, null);
                            // Lines are labelled with the node name, or with the node code when
                            // the name is null.
                            AddFields(dt, node.NodeName ?? node.NodeCode, row, null);
                        }
                    }
                    else if (s_tablename != null)
                    {
                        // Without criteria there is no parameter form, and GetTableRows selects
                        // every row of the table.
                        if (al_where != null)
                        {
                            // A null al_include is replaced by an empty list, so the form always
                            // receives a list.
                            detreport.AddParameterForm(null, al_where, al_include ?? new ArrayList());
                        }
                        // Any error here, a rejected table name or a failed select, is thrown and
                        // ends as RepStatus.
                        DataTable dt_data = GetTableRows(conn, s_tablename, al_where);
                        for (int i = 0; i < dt_data.Rows.Count; i++)
                        {
                            // Table rows have no name, so each is labelled with its 1-based
                            // position: the third row becomes "3".
                            AddFields(dt, (i + 1).ToString(), dt_data.Rows[i], al_include);
                        }
                    }
                    // No lines at all, whether from no input, no rows, or only empty values, is
                    // reported as the NOOBJECT user message rather than as an empty report.
                    if (dt.Rows.Count == 0)
                    {
                        throw new Exception(cJTApplicationText.GetUserMessage("NOOBJECT"));
                    }
                    // The band has to be on detreport before DetailReport wraps it, because the
                    // wrapper only stores the report.
                    AddDetailBand(ds);
                    controller = new DetailReport(detreport);
                }

                // All three controller classes below implement IDetailReport, so this cast holds
                // for every path that reaches it.
                XtraReport report = ((IDetailReport)controller).Report;
                // A controller that produced no report is treated like an empty selection and gets
                // the same message.
                if (report == null)
                {
                    throw new Exception(cJTApplicationText.GetUserMessage("NOOBJECT"));
                }
                if (s_output == "MemoryStream")
                {
                    mspdffile = new MemoryStream();
                    // The PDF is written into the in-memory stream, which is then rewound for the
                    // caller.
                    report.ExportToPdf(mspdffile);
                    mspdffile.Position = 0;
                }
                else if (s_output == "PreviewDialog")
                {
                    // The preview dialog is opened here directly on the report, not through the
                    // controller's output routine.
                    new ReportPrintTool(report).ShowPreviewDialog();
                }
                else if (s_output != "ReturnReport")
                {
                    // Every other value goes to the controller's output routine, with null passed
                    // as an empty string. "ReturnReport" skips output so the caller can use
                    // DetReport.
                    controller.SendToOutputDestination(s_output ?? "");
                }
                // Reached only when no step above has thrown.
                s_repstatus = "OK";
            }
            catch (cDBException e)
            {
                // Database failures carry their own user text in JTMessage, so this catch comes
                // before the general one.
                s_repstatus = e.JTMessage;
            }
            catch (Exception e)
            {
                s_repstatus = e.Message;
            }
            // A message is shown only on failure and only when the caller asked for messages.
            // Otherwise the caller has to read RepStatus.
            if (s_repstatus != "OK" && b_showmessages)
            {
                cUserMessage.ShowMessage(s_repstatus);
            }
        }

        /// <summary>
        /// Creates the shared ActiveDatabase.DatabaseHandler from the cStartData login values on
        /// first use. Later calls, from this or any other report, reuse the same instance.
        /// </summary>
        private static DatabaseHandler Handler()
        {
            if (ActiveDatabase.DatabaseHandler == null)
            {
                ActiveDatabase.DatabaseHandler = new DatabaseHandler(cStartData.JTUser, cStartData.JTDBName, cStartData.JTPwd,
                    cStartData.DBProviderType, cStartData.DBProvider);
            }
            return ActiveDatabase.DatabaseHandler;
        }

        /// <summary>
        /// Én linje per kolonne i raden. En kolonne som står i al_include med en annen verdi enn
        /// "J", tas ikke med.
        /// </summary>
        private static void AddFields(DataTable dt, string s_object, DataRow row, ArrayList al_include)
        {
            // A null row, for instance from a node without data, adds nothing.
            if (row == null)
                return;
            foreach (DataColumn col in row.Table.Columns)
            {
                bool b_include = true;
                if (al_include != null)
                {
                    // Every matching entry is checked, so the last match wins. The names are
                    // compared upper-cased. Example: for column NAVN with entries (navn, "J") then
                    // (NAVN, "N"), the column is left out.
                    foreach (cObject.PanQuery p in al_include)
                    {
                        if (p.fieldname != null && p.fieldname.ToUpper() == col.ColumnName.ToUpper())
                            b_include = p.fieldvalue == "J";
                    }
                }
                // Null and empty values never produce a line, so only filled fields are listed.
                if (b_include && row[col] != DBNull.Value && row[col].ToString().Length > 0)
                {
                    dt.Rows.Add(s_object, col.ColumnName, row[col].ToString());
                }
            }
        }

        /// <summary>
        /// Radene i tabellen/viewet s_tablename; hvert utvalg med verdi blir "kolonne = verdi".
        /// </summary>
        private static DataTable GetTableRows(cDBConn conn, string s_tablename, ArrayList al_where)
        {
            // The table name goes through Identifier before it is concatenated; only the filter
            // values travel as parameters.
            string s_sql = "select * from " + Identifier(s_tablename);
            List<string> values = new List<string>();
            if (al_where != null)
            {
                foreach (cObject.PanQuery p in al_where)
                {
                    // Criteria with no value are skipped. The first kept one opens with " where "
                    // and the rest are joined with " and ". Example: status=A, navn empty, type=F
                    // gives "select * from T where status = ? and type = ?" with values [A, F].
                    if (p.fieldvalue != null && p.fieldvalue.Length > 0)
                    {
                        s_sql += (values.Count == 0 ? " where " : " and ") + Identifier(p.fieldname) + " = ?";
                        values.Add(p.fieldvalue);
                    }
                }
            }
            conn.NewSelectCommand(s_sql);
            for (int i = 0; i < values.Count; i++)
            {
                // Values are bound as p0, p1, … in the same order as the ? marks. Each is typed
                // varchar2 with its own length as size, and at least 1.
                conn.NewParameterValue("Select", "p" + i.ToString(), "varchar2", Math.Max(values[i].Length, 1), values[i]);
            }
            DataSet ds = new DataSet();
            // The result is read into the table "rows". Any status other than "OK" is thrown as
            // cDBException and reaches RepStatus through the constructor's first catch.
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "rows");
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            return ds.Tables["rows"];
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits and underscores. A space, dot,
        /// quote or any other character throws ArgumentException, which the constructor turns into
        /// RepStatus.
        /// </summary>
        private static string Identifier(string s_name)
        {
            if (string.IsNullOrEmpty(s_name))
                throw new ArgumentException("name");
            foreach (char c in s_name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    throw new ArgumentException(s_name);
            }
            return s_name;
        }

        /// <summary>
        /// Adds a nested DetailReportBand bound to the "detail" table, with one growing text
        /// control per column, so every line of the table prints as one row of three cells.
        /// </summary>
        private void AddDetailBand(DataSet ds)
        {
            DetailReportBand detrep = new DetailReportBand();
            detrep.DataSource = ds;
            detrep.DataMember = "detail";
            DetailBand det = new DetailBand();
            det.Height = 18;
            string[] columns = { "objekt", "felt", "verdi" };
            // Each left edge is the sum of the widths before it: 0, 0+150, 150+180. Changing a
            // width means shifting the columns after it, and the three columns together span 650.
            int[] lefts = { 0, 150, 330 };
            int[] widths = { 150, 180, 320 };
            for (int i = 0; i < columns.Length; i++)
            {
                cJTXRText tx = new cJTXRText();
                tx.CanGrow = true;
                tx.Location = new System.Drawing.Point(lefts[i], 0);
                tx.Width = widths[i];
                // Binds by the "detail.<column>" path on the same DataSet that the band uses as
                // its DataSource.
                tx.DataBindings.Add(new XRBinding("Text", ds, "detail." + columns[i]));
                det.Controls.Add(tx);
            }
            detrep.Bands.Add(det);
            detreport.Bands.Add(detrep);
        }

        /// <summary>
        /// Gives the constructor one way to reach the finished report, whichever controller built
        /// it.
        /// </summary>
        private interface IDetailReport
        {
            XtraReport Report { get; }
        }

        /// <summary>
        /// Exposes the ReportView of the inherited work-order controller through IDetailReport.
        /// </summary>
        private class WorkOrderReport : ElvoVel.WorkOrderReport.Controller.DravoRiaWorkOrderReportController, IDetailReport
        {
            public WorkOrderReport(List<string> ids, Hashtable checkwhat, DatabaseHandler handler) : base(ids, checkwhat, handler) { }
            public XtraReport Report { get { return ReportView; } }
        }

        private class DefectReport : ElvoVel.DefectReport.Controller.DefectReportController, IDetailReport
        {
            public DefectReport(List<string> ids, DatabaseHandler handler) : base(ids, handler) { }
            public XtraReport Report { get { return ReportView; } }
        }

        /// <summary>
        /// Wraps a report that is already built: it passes null to the base constructor and sets
        /// ReportView directly to the given report.
        /// </summary>
        private class DetailReport : BaseReportController, IDetailReport
        {
            public DetailReport(XtraReport report) : base(null) { ReportView = report; }
            public XtraReport Report { get { return ReportView; } }
        }
    }
}
