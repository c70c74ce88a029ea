/*
 * Drives the lease invoice flow, rent regulation, the report builders and some database package
 * calls against the installed database, then checks the rows, files and rendered text they
 * produce. Each test first calls Connect, which sets the global connection and user that the
 * program's classes read. Lease invoicing runs in a fixed order: Generate builds an invoice base
 * in leaout and leaoutdet, the test approves it, and Fakturer moves it to lealog and lealogdet.
 * GenerateFile then writes that batch to a text file. The report tests build the report through
 * the program's own entry points, then search the exported HTML, the PDF bytes or the preview form
 * for the work order's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CommonLibraries.DatabaseManager;
using JTDBConn;
using JTReports;
using NordeNia;
using RaldaFen;
using WELDEBEX;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// Lease invoicing (RaldaFen.Fakturering, as the lease's invoice panel runs it) and the reports,
    /// on the installed database with rows of ids 700000-799999.
    /// </summary>
    public class InvoiceAndReportTests
    {
        /// <summary>
        /// Current year and month, which every Generate call invoices; the leases start in 2020, so
        /// this period always falls inside their rent period.
        /// </summary>
        private static readonly int Y = DateTime.Now.Year, M = DateTime.Now.Month;

        /// <summary>A statement with its values as parameters, on the program's connection.</summary>
        private static void Exec(string sql, params object[] values)
        {
            // Values bind in order to the "?" markers of the statement and run on the global
            // connection that Connect set, so it must be called after Connect.
            InstalledDatabase.Exec(cActiveConn.ActiveConn, sql, values);
        }

        private static DataTable Rows(string sql)
        {
            // Reads through the program's helper, which uses the same global connection, so rows
            // written by Exec in the test are visible here.
            return HelpClasses.GetDataTable(sql);
        }

        private static void Connect()
        {
            // The session must exist before Connect, and the connection goes into
            // cActiveConn.ActiveConn because Fakturering, the reports and the helpers above all
            // read it from there.
            InstalledDatabase.Session();
            cActiveConn.ActiveConn = InstalledDatabase.Connect();
            cStartData.JTUser = "dravoria";
        }

        /// <summary>A lease of 12 000 a year paid monthly from 2020 (leafreq_type null leaves the payment term out).</summary>
        private static void Lease(int id, string leafreq_type)
        {
            // Tenant 700001 pays the whole lease (lserep_pct 100) on one property line of 12000 a
            // year, so a monthly term gives 12000 / 12 = 1000 per invoice. The type, status and
            // invoice type codes must match the rows the first test inserts.
            Exec("insert into lealease (lealease_id, lease_ident, description, lea_type, lea_status, leainv_type, leafreq_type, rent_start_date) values (?, ?, ?, ?, ?, ?, ?, ?)",
                id, "H19A-" + id, "Kontor H19A", "H19A_T", "H19A_AKT", "H19A_F", leafreq_type, new DateTime(2020, 1, 1));
            // The lease's id is reused as its tenant link and property line id, so each lease can
            // be created only once per database.
            Exec("insert into leaserep (leaserep_id, lealease_id, ecorep_id, lserep_pct, pay_flag, contract_flag) values (?, ?, ?, ?, ?, ?)", id, id, 700001, 100, -1, -1);
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, area, cost_year, pay_flag, article) values (?, ?, ?, ?, ?, ?, ?)", id, id, "H19A", 100, 12000, -1, "A100");
        }

        [Fact]
        public void InvoiceBaseIsComputedFromTheLeaseAndInvoicedToTheLogAnInvalidLeaseIsRefused()
        {
            Connect();
            // Code rows that both leases in this test refer to; later tests insert their own
            // statuses (H19A_AKT2, H19A_AKT3, H19A_AKT4) so they do not depend on this test
            // running first.
            Exec("insert into leastatus (lea_status, description, invoice_flag) values (?, ?, ?)", "H19A_AKT", "Aktiv", -1);
            Exec("insert into leatype (lea_type, description) values (?, ?)", "H19A_T", "Kontor");
            Exec("insert into leainvtype (leainv_type, description) values (?, ?)", "H19A_F", "Faktura");
            Exec("insert into ecorep (ecorep_id, rep_ident, name) values (?, ?, ?)", 700001, "H19A1", "Leietaker H19A");
            Lease(700001, "M1");
            // Identical to 700001 except that it has no payment term; Generate refuses it below.
            Lease(700002, null);

            // GenerateInvoice of the lease's invoice panel: the chosen year and period.
            bool generated;
            // The "out generated" flag tells whether a base was made, and res carries the message,
            // which serves as the assert text on failure.
            string res = new Fakturering().Generate(700001, Y, M, true, "P", out generated);
            Assert.True(generated, res);
            DataTable det = Rows("select d.det_amount, o.leaout_id from leaoutdet d, leaout o where d.leaout_id = o.leaout_id and o.lealease_id = 700001");
            Assert.Equal(1, det.Rows.Count);
            // One detail line of 12000 / 12 = 1000, compared to 2 decimals.
            Assert.Equal(1000.0, Convert.ToDouble(det.Rows[0]["det_amount"]), 2);

            res = new Fakturering().Generate(700002, Y, M, true, "P", out generated);
            // Without leafreq_type no base is generated and the returned text names the missing
            // payment term.
            Assert.False(generated);
            Assert.Contains("Betalingstermin er ikke satt", res);

            // Fakturer of the panel: the approved base moves to the log with its lines.
            int leaout_id = Convert.ToInt32(det.Rows[0]["leaout_id"]);
            // The base is approved (check_flag -1), as the panel requires, before Fakturer is
            // called with the batch ident.
            Exec("update leaout set check_flag = ? where leaout_id = ?", -1, leaout_id);
            Assert.Equal("OK", new Fakturering().Fakturer(700001, "79H19A001", leaout_id));
            DataTable log = Rows("select l.batch_ident, d.det_amount from lealog l, lealogdet d where d.leaout_id = l.leaout_id and l.lealease_id = 700001");
            Assert.Equal("79H19A001", log.Rows[0]["batch_ident"].ToString());
            Assert.Equal(1000.0, Convert.ToDouble(log.Rows[0]["det_amount"]), 2);
            // After invoicing, the base is gone from leaout, so the lease has no pending invoice
            // left.
            Assert.Equal(0, Rows("select * from leaout where lealease_id = 700001").Rows.Count);

            // The invoice file of the batch, in the file format of the setup rows.
            Exec("insert into fakt_data values (?, ?, ?)", "H19A", "H", "select leaout_id, lease_ident from lealog where batch_id = v_batch_id order by leaout_id");
            Exec("insert into fakt_data values (?, ?, ?)", "H19A", "A", "select leaout_id, article from lealogdet where leaout_id = {leaout_id} order by leaoutdet_id");
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, verdi, header) values (?, ?, ?, ?, ?, ?, ?, ?)", "H19A", "H", 1, 1, 1, 1, "H", "J");
            // Field 2 of the H line covers columns 2-13 (length 12) and takes lease_ident.
            // "H19A-700001" has 11 characters, so it is padded to "HH19A-700001 " with one
            // trailing space.
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, isyfelt, header) values (?, ?, ?, ?, ?, ?, ?, ?)", "H19A", "H", 2, 2, 13, 12, "lease_ident", "J");
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, verdi, artdet) values (?, ?, ?, ?, ?, ?, ?, ?)", "H19A", "A", 1, 1, 1, 1, "A", "J");
            // Field 2 of the A line covers columns 2-5 (length 4), so article "A100" follows the
            // literal "A" to give "AA100".
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, isyfelt, artdet) values (?, ?, ?, ?, ?, ?, ?, ?)", "H19A", "A", 2, 2, 5, 4, "article", "J");
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jtstartup-tests", "79H19A001.txt");
            new GenererFiler(null).GenerateFile("H19A", "H", 700001, "79H19A001", file);
            Assert.Equal(new[] { "HH19A-700001 ", "AA100" }, System.IO.File.ReadAllLines(file));

            // An approved base without lines is refused by the lease's check and stays.
            Exec("insert into leaout (leaout_id, lealease_id, ecorep_id, date_due, check_flag) values (?, ?, ?, ?, ?)", 700003, 700001, 700001, DateTime.Now.Date, -1);
            Assert.Contains("Fant ikke noe å fakturere", new Fakturering().Fakturer(700002, "79H19A002", 700003));
            // The refused base is still in leaout, so a failed Fakturer removes nothing.
            Assert.Equal(1, Rows("select * from leaout where leaout_id = 700003").Rows.Count);
        }

        [Fact]
        public void InvoicingTheRegulationMonthRegulatesTheRentFirst()
        {
            Connect();
            // Regulation is set to automatic with method "P" and 3 percent, and sch_cpi_month is
            // the current month, so the period Generate invoices is the regulation month.
            Exec("insert into lealease (lealease_id, lea_type, lea_status, leainv_type, leafreq_type, rent_start_date, sch_auto, sch_method, sch_cost_pct, sch_cpi_month) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                700021, "H19A_T", "H19A_AKT3", "H19A_F", "M1", new DateTime(2020, 1, 1), -1, "P", 3, M);
            Exec("insert into leastatus (lea_status, description, invoice_flag) values (?, ?, ?)", "H19A_AKT3", "Aktiv", -1);
            Exec("insert into ecorep (ecorep_id, rep_ident, name) values (?, ?, ?)", 700021, "H19A21", "Leietaker H19A 21");
            Exec("insert into leaserep (leaserep_id, lealease_id, ecorep_id, lserep_pct, pay_flag, contract_flag) values (?, ?, ?, ?, ?, ?)", 700021, 700021, 700021, 100, -1, -1);
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_year, sch_pct, pay_flag) values (?, ?, ?, ?, ?, ?)", 700021, 700021, "H19A", 12000, 100, -1);

            bool generated;
            string res = new Fakturering().Generate(700021, Y, M, true, "P", out generated);
            Assert.True(generated, res);
            // Regulation runs before the base is built and writes back to leasepro: 12000 × 1.03 =
            // 12360.
            Assert.Equal(12360.0, Convert.ToDouble(Rows("select cost_year from leasepro where leasepro_id = 700021").Rows[0][0]), 2);
            // The invoice line uses the regulated rent: 12360 / 12 = 1030.
            Assert.Equal(1030.0, Convert.ToDouble(Rows("select d.det_amount from leaoutdet d, leaout o where d.leaout_id = o.leaout_id and o.lealease_id = 700021").Rows[0][0]), 2);
        }

        [Fact]
        public void WithAnotherInvoiceStandardTheDatabasePackageGeneratesTheBase()
        {
            Connect();
            Exec("insert into lealease (lealease_id, lea_type, lea_status, leainv_type, leafreq_type, rent_start_date) values (?, ?, ?, ?, ?, ?)",
                700031, "H19A_T", "H19A_AKT4", "H19A_F", "M1", new DateTime(2020, 1, 1));
            Exec("insert into leastatus (lea_status, description, invoice_flag) values (?, ?, ?)", "H19A_AKT4", "Aktiv", -1);
            Exec("insert into ecorep (ecorep_id, rep_ident, name) values (?, ?, ?)", 700031, "H19A31", "Leietaker H19A 31");
            Exec("insert into leaserep (leaserep_id, lealease_id, ecorep_id, lserep_pct, pay_flag, contract_flag) values (?, ?, ?, ?, ?, ?)", 700031, 700031, 700031, 100, -1, -1);
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_year, pay_flag) values (?, ?, ?, ?, ?)", 700031, 700031, "H19A", 24000, -1);
            // Key 9700001 identifies this parameter row so the finally block can delete exactly
            // it; its value "2" selects the other invoice standard.
            Exec("insert into jtparameters (parametername, parametervalue, nokkel) values (?, ?, ?)", "InvoiceStandardGen", "2", 9700001);
            // The chosen standard is held in a private static field of Fakturering, so it outlives
            // this test in the process and is read here by reflection.
            System.Reflection.FieldInfo standard = typeof(Fakturering).GetField("standardgen", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            try
            {
                bool generated;
                string res = new Fakturering().Generate(700031, Y, M, true, "P", out generated);
                // Shows that Generate read the parameter into the static field.
                Assert.Equal(2, standard.GetValue(null));
                // The base made on this path still splits 24000 a year into 24000 / 12 = 2000 a
                // month.
                Assert.Equal(2000.0, Convert.ToDouble(Rows("select d.det_amount from leaoutdet d, leaout o where d.leaout_id = o.leaout_id and o.lealease_id = 700031").Rows[0][0]), 2);
            }
            finally
            {
                Exec("delete from jtparameters where nokkel = ?", 9700001);
                // Restores standard 1 and removes the parameter, so later Generate calls in the
                // same run use the default path even when an assert fails.
                standard.SetValue(null, 1);
            }
        }

        [Fact]
        public void SavingALeaseEstimatesTheYearsRentAndMarksItsRoomLet()
        {
            Connect();
            Exec("insert into lealease (lealease_id, lease_ident, lea_type, lea_status, leainv_type, leafreq_type, rent_start_date) values (?, ?, ?, ?, ?, ?, ?)",
                700011, "H19A-700011", "H19A_T", "H19A_AKT2", "H19A_F", "M1", new DateTime(2020, 1, 1));
            Exec("insert into leastatus (lea_status, description, invoice_flag) values (?, ?, ?)", "H19A_AKT2", "Aktiv", -1);
            Exec("insert into leaserep (leaserep_id, lealease_id, ecorep_id, lserep_pct, pay_flag, contract_flag) values (?, ?, ?, ?, ?, ?)", 700011, 700011, 700011, 100, -1, -1);
            // The property line points at room 101 of building H19AB, whose probldrom row is
            // inserted next with no occupied date.
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code, cost_year, pay_flag) values (?, ?, ?, ?, ?, ?)", 700011, 700011, "H19AB", "101", 6000, -1);
            Exec("insert into probldrom (probld_code, probldrom_code) values (?, ?)", "H19AB", "101");

            // The lease's detail form saves its object.
            cNodeType node = new cNodeType();
            node.ObjectCategory = "LEALEASE";
            node.NodeCode = "700011";
            // The "Get" mode loads the lease into DSObject, and the edit goes into that data set's
            // lealease row before Save.
            WELDEBEX.Objektklasser.LeieKontrakt lease = new WELDEBEX.Objektklasser.LeieKontrakt(node, "Get");
            lease.DSObject.Tables["lealease"].Rows[0]["description"] = "Lager H19A";
            Assert.Equal("OK", lease.Save());
            DataRow saved = Rows("select description, current_year_amount from lealease where lealease_id = 700011").Rows[0];
            Assert.Equal("Lager H19A", saved["description"].ToString());
            // Save estimates this year's rent, which for a lease running the whole year equals the
            // line's 6000 cost_year.
            Assert.Equal(6000.0, Convert.ToDouble(saved["current_year_amount"]), 2);
            // Save also marks the linked room as occupied from the lease's rent start date.
            Assert.Equal(new DateTime(2020, 1, 1), Convert.ToDateTime(Rows("select occupied_from_date from probldrom where probld_code = 'H19AB'").Rows[0][0]));
        }

        [Fact]
        public void PackageCallsOfTheCallersRunOnTheInstalledDatabase()
        {
            Connect();
            int standard = 0;
            // Calls a function of the gardeto_fakt package through dual; the default standard is
            // 1, the same value the previous test restores.
            Assert.Equal("OK", cActiveConn.ActiveConn.GetInteger("select gardeto_fakt.InvoiceStandardGen from dual", ref standard));
            Assert.Equal(1, standard);
            int due = -1;
            Exec("insert into leaout (leaout_id, lealease_id, date_due) values (?, ?, ?)", 700901, 700901, DateTime.Now.Date.AddDays(30));
            Exec("insert into leaout (leaout_id, lealease_id, date_due) values (?, ?, ?)", 700902, 700901, DateTime.Now.Date.AddDays(60));
            // Of the bases due in 30 and 60 days, only the first falls before sysdate + 45, so the
            // count is 1.
            Assert.Equal("OK", cActiveConn.ActiveConn.GetInteger("select count(*) from leaout where lealease_id = 700901 and date_due < sysdate + 45", ref due));
            Assert.Equal(1, due);

            // The control type the job lists show (dsp_styringstype), from the job's specification.
            Exec("insert into t29jobb_spesifikasjon (objectid, objid, styringstype, tidant_forf, hvatid_forf) values (?, ?, ?, ?, ?)", 700201, 700100, "1", 3, "M");
            Exec("insert into t24jobb_historikk (objectid, objid, js_objectid, navn) values (?, ?, ?, ?)", 700202, 700100, 700201, "Kontroll H19A");
            // The job spec's styringstype "1", tidant_forf 3 and hvatid_forf "M" are expected to
            // come back as "KALENDER 3 M". The work order is found by its objectid, and its
            // js_objectid leads to the spec.
            Assert.Equal("KALENDER 3 M", cFunctions.WorkOrderControlType(cActiveConn.ActiveConn, "700202"));

            // The CAD import's call for one object handle (ImportCad): the scanned polygon becomes one cadimport row.
            Exec("insert into cadscan (cadscan_id, fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, cad_entity_sequence, cad_entity_xpos, cad_entity_ypos, cad_entity_area, cad_drawing_unit) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", 700301, 700300, "H19A", "POLY", "ROM", 1, 0, 0, 12.5, 1);
            Exec("insert into cadscan (cadscan_id, fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, cad_entity_sequence, cad_entity_xpos, cad_entity_ypos, cad_entity_area, cad_drawing_unit) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", 700302, 700300, "H19A", "POLY", "ROM", 2, 5, 0, 12.5, 1);
            int retcode = 0;
            // A stored procedure call is assembled on the connection: first the command, then each
            // named parameter with its Oracle type and size, then execution.
            cActiveConn.ActiveConn.NewStoredProcedureCommand("cad_util_gardeto.into_cadimport");
            cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, 700300, "In");
            cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_cad_object_handle", "varchar2", 64, "H19A", "In");
            cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "date_run", "date", 70, DateTime.Now, "In");
            cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsuser_code", "varchar2", 30, "dravoria", "In");
            Assert.Equal("OK", cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref retcode));
            DataTable cad = Rows("select cad_entity_type, cad_entity_layer, cad_entity_area from cadimport where fsdraw_id = 700300");
            // Both scan rows of the handle become one cadimport row that keeps the layer and the
            // area of 12.5.
            Assert.Equal(1, cad.Rows.Count);
            Assert.Equal("ROM", cad.Rows[0]["cad_entity_layer"].ToString());
            Assert.Equal(12.5, Convert.ToDouble(cad.Rows[0]["cad_entity_area"]), 4);
        }

        private static cObject.PanQuery Q(string validate, string name, string value)
        {
            // One filter condition as the report wizard passes it: field name, shown text and
            // value, all as TEXT.
            return new cObject.PanQuery { validatetype = validate, fieldtype = "TEXT", fieldname = name, fieldtext = name, fieldvalue = value };
        }

        /// <summary>The RCM analysis report (RAP_RCM_DET of the report worker) with its report in reach.</summary>
        private class Rcm : AnalysisReport
        {
            /// <summary>
            /// Only the analysis chosen through al_where goes to the base report.
            /// </summary>
            public Rcm(ArrayList al_where) : base("RCM H19A", al_where, null) { }
            /// <summary>
            /// Exposes the base class's ReportView so the test can render the report.
            /// </summary>
            public DevExpress.XtraReports.UI.XtraReport View { get { return ReportView; } }
        }

        [Fact]
        public void RcmAnalysisReportShowsTheChosenAnalysis()
        {
            Connect();
            // The report classes read the database through ActiveDatabase rather than cActiveConn,
            // so a handler for the installed database is set first.
            ActiveDatabase.DatabaseHandler = new DatabaseHandler("dravoria", InstalledDatabase.Name, "dravoria", "Oracle.NET", "Oracle");
            Exec("insert into t163rcm_analyse (analyse_id, revisjon, kommentar) values (?, ?, ?)", 700501, "3", "Pumpe H19A analysert");
            // Renders the report for analysis 700501 only and searches its lines for that
            // analysis's comment.
            IList<string> lines = new Rcm(new ArrayList { Q("", "analyse_id", "700501") }).View.CreateDocument();
            Assert.Contains(lines, l => l.Contains("Pumpe H19A analysert"));
        }

        [Fact]
        public void BacklogReportShowsTheOpenWorkOrdersOfTheInstalledDatabase()
        {
            Connect();
            Exec("insert into t24jobb_historikk (objectid, objid, navn, status_k, jobbkat_k, forf_dato) values (?, ?, ?, ?, ?, ?)", 700101, 700100, "Skift filter H19A", "U", "H19AKAT", new DateTime(2026, 1, 10));
            // Same category as the open order but with status "F" and systemstatus "L"; the
            // backlog must leave it out.
            Exec("insert into t24jobb_historikk (objectid, objid, navn, status_k, systemstatus, jobbkat_k, forf_dato) values (?, ?, ?, ?, ?, ?, ?)", 700102, 700100, "Lukket H19A", "F", "L", "H19AKAT", new DateTime(2026, 1, 11));

            // The report wizard's choice, run by cJTEvent's report worker and exported.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jtstartup-tests", "h19a-backlog.html");
            // Removes the output from any earlier run, so the wait below sees only the new file.
            System.IO.File.Delete(path);
            SeldaNex.cJTEvent.StructRepParams choice = new SeldaNex.cJTEvent.StructRepParams
            {
                s_repname = "RAP_BLOG", s_repheader = "Etterslep H19A", s_output = "Export", s_exportformat = "html", s_exportpath = path,
                a_wherepanquery = new ArrayList { Q("", "jobbkat_k", "H19AKAT") }, a_sortincludepanquery = new ArrayList()
            };
            SeldaNex.cJTEvent ev = new SeldaNex.cJTEvent(cActiveConn.ActiveConn);
            ev.EventReportParams = choice;
            // The worker produces the report out of step with this call. Pumping messages and
            // sleeping 100 ms, up to 300 times, gives it up to 30 seconds to write the file.
            ev.PerformEvent("ShowReportFromWizard", (cNodeType)null);
            for (int i = 0; i < 300 && !System.IO.File.Exists(path); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            string html = System.IO.File.ReadAllText(path);
            Assert.Contains("Skift filter H19A", html);
            Assert.DoesNotContain("Lukket H19A", html);

            // The work order report of a chosen work order, as the PDF the mobile data and e-mail send.
            ActiveDatabase.DatabaseHandler = new DatabaseHandler("dravoria", InstalledDatabase.Name, "dravoria", "Oracle.NET", "Oracle");
            cNodeType node = new cNodeType();
            node.ObjectCategory = "J";
            node.NodeCode = "700101";
            cJTDetailReportForm wo = new cJTDetailReportForm(cActiveConn.ActiveConn, new ArrayList { node }, "MemoryStream", false, null, null, null, null, null, false);
            Assert.Equal("OK", wo.RepStatus);
            // Decodes the PDF bytes as Windows-1252 so that a plain text search can find the work
            // order's name.
            Assert.Contains("Skift filter H19A", Encoding.GetEncoding(1252).GetString(wo.MSPdfFile.ToArray()));

            // The defect report of a chosen defect.
            Exec("insert into t119feil (objectid, objid, navn, feiltekst, dato) values (?, ?, ?, ?, ?)", 700111, 700100, "Lekkasje H19A", "Drypper fra pakning", new DateTime(2026, 1, 12));
            node.ObjectCategory = "F";
            node.NodeCode = "700111";
            // The same node, now a defect, gives the defect report through the same form.
            wo = new cJTDetailReportForm(cActiveConn.ActiveConn, new ArrayList { node }, "MemoryStream", false, null, null, null, null, null, false);
            Assert.Equal("OK", wo.RepStatus);
            Assert.Contains("Lekkasje H19A", Encoding.GetEncoding(1252).GetString(wo.MSPdfFile.ToArray()));
        }

        [Fact]
        public void ThePrintButtonOfAWorkOrderWindowPreviewsItsReport()
        {
            // A separate connection inserts and commits the work order so that the window, which
            // uses its own connection, can read it. The connection is then disposed.
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, navn, status_k, forf_dato) values (?, ?, ?, ?, ?)", 840201, 840200, "Skift filter S19A", "A", DateTime.Today);
            conn.Commit();
            conn.Dispose();
            // Start must return a cObjectWindow for this work order, otherwise IsType fails.
            using (SeldaNex.cObjectWindow win = Assert.IsType<SeldaNex.cObjectWindow>(InstalledDatabase.Start("JTAppType=JTViewWO", "objectid=840201")))
            {
                win.Show();
                System.Windows.Forms.Application.DoEvents();
                // The print command appears as a ToolStripItem whose Tag is the ribbon's
                // BarItemLink, and that link's item has the Tag "Print". Single fails if there is
                // none or more than one.
                System.Windows.Forms.ToolStripItem print = InstalledDatabase.All(win).OfType<System.Windows.Forms.ToolStrip>().SelectMany(t => t.Items.Cast<System.Windows.Forms.ToolStripItem>())
                    .Single(i => i.Tag is DevExpress.XtraBars.BarItemLink && "Print".Equals(((DevExpress.XtraBars.BarItemLink)i.Tag).Item.Tag));
                print.PerformClick();
                // The preview is the last open form, other than the work order window, that has a
                // TextBox showing the work order's name.
                System.Windows.Forms.Form preview = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                    .Last(f => InstalledDatabase.All(f).OfType<System.Windows.Forms.TextBox>().Any(b => b.Text.Contains("Skift filter S19A")) && f != win);
                preview.Dispose();
            }
        }
    }
}
