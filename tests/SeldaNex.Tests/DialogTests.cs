/*
 * Integration tests that build a test database, fill it with small tables through plain SQL, then
 * drive the application's dialogs, forms and event handlers against it and check the rows they
 * write or the values they show. xUnit makes a new instance for every test, but the constructor
 * creates the database and the shared tables only while the static connection is still null, so
 * later tests reuse the first instance's setup. Tests that need more tables drop and recreate them
 * with Table at their start. Several tests swap the process-wide active connection or message
 * suppression and put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using SeldaNex;
using WELDEBEX;
using Xunit;

namespace SeldaNex.Tests
{
    /// <summary>
    /// The list windows and dialogs the events open, against the test database seldanex_dialogs.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Static, so every instance of this class shares one connection; it is also the flag the
        /// constructor checks to build the database only once.
        /// </summary>
        private static cDBConn conn;

        public DialogTests()
        {
            // Without this return each test would rerun the setup and reset the shared tables
            // other tests may have written to.
            if (conn != null)
                return;
            // A connection to the server schema creates the test database; the connection on the
            // next line then opens that database by name.
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists seldanex_dialogs");
            conn = new cDBConn("dravoria", "SELDANEX_DIALOGS", "dravoria", "Oracle.NET", "Oracle");
            // One stored query row; the pivot test finds its SQL through the variant in the second
            // value.
            Table("brukersporringer", "kategori varchar2(10), objvariant varchar2(20), sql_tekst varchar2(200)",
                "'USRREP', 'PRAP_TIMER', 'select person_k, kode, timer from t135ressurser'");
            // The first person has two EL rows (2 and 1.5 hours) and one of another code, and the
            // second person one EL row, so the pivot test can check a sum within a filter.
            Table("t135ressurser", "objectid number(10), person_k varchar2(10), kode varchar2(10), timer number(6,2)",
                "1, 'OLA', 'EL', 2", "2, 'OLA', 'RØR', 3", "3, 'OLA', 'EL', 1.5", "4, 'KARI', 'EL', 4");
            // Empty tables that the job specification test writes into: the header row here and
            // its detail rows below.
            Table("t29jobb_spesifikasjon", "objectid number(10), objid number(10), taskproc_code varchar2(20), ovskrift varchar2(50), "
                + "aktivitetstype varchar2(10), opprettet_av varchar2(30), opprettet_dato date, tekst blob, tekst_format varchar2(10)");
            Table("t270jobb_det", "objid number(10), tek_nr varchar2(10), tekn_verdi varchar2(50)");
            Run(conn, "create sequence if not exists objid_seq");
            // Code that reads the process-wide connection instead of taking one as a parameter now
            // works on the test database.
            cActiveConn.ActiveConn = conn;
        }

        /// <summary>
        /// Runs one statement and fails the test unless the status string is "OK"; the affected-row
        /// count is ignored.
        /// </summary>
        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Every call leaves the table empty apart from the given rows, which are complete SQL
        /// values lists inserted in order; names and values go into the SQL unchanged.
        /// </summary>
        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string r in rows)
                Run(conn, "insert into " + name + " values (" + r + ")");
        }

        [Fact]
        public void PivotReportSumsTheThirdColumnByFirstAndSecondWithinThePanelCriteria()
        {
            // The criterion keeps only code EL, so the other code's 3 hours must not show up in
            // the result.
            cObject.PanQuery kode = new cObject.PanQuery { fieldname = "kode", fieldvalue = "EL" };
            // The panel criterion goes in as the sixth element of the argument array, inside an
            // ArrayList; the stored-query variant is the first element.
            using (cJTPivotGridReports rep = new cJTPivotGridReports(conn, new object[] { "PRAP_TIMER", "Timer", "Preview", "", "", new ArrayList { kode }, new ArrayList() }))
            {
                DataTable dt = rep.Rows;
                // Two columns means the person column plus one column for the single code left
                // after filtering.
                Assert.Equal(new[] { "OLA", "KARI" }, new[] { dt.Rows[0][0], dt.Rows[1][0] });
                Assert.Equal(2, dt.Columns.Count);
                // 2 + 1.5 = 3.5 for the first person's EL rows; the value compares as decimal.
                Assert.Equal(3.5m, dt.Rows[0]["EL"]);
                Assert.Equal(4m, dt.Rows[1]["EL"]);
            }
        }

        [Fact]
        public void JobSpecificationFromStandardGetsTheStandardsDetailRows()
        {
            // Detail rows are handed over as DataRows with an index and a default value; the
            // second row's null default checks what a missing value turns into.
            DataTable dets = new DataTable();
            dets.Columns.Add("isyindex");
            dets.Columns.Add("defaultvalue");
            dets.Rows.Add("1", "Ukentlig");
            dets.Rows.Add("2", null);
            cStdMaintForm.GenerateJSFromStd(conn, "77", "ZJ4.1", "Gressklipp", "ZK1", dets.Select());
            // The new specification is found by the objid, task code and heading that were passed
            // in; its objectid is what the detail rows point at.
            string s_js = cDBQuery.Text(conn, "select objectid from t29jobb_spesifikasjon where objid = 77 and taskproc_code = 'ZJ4.1' and ovskrift = 'Gressklipp'");
            // The ? placeholder is bound to the parsed objectid, and ordering by tek_nr lines the
            // rows up with the standard's index order.
            DataTable rows = cDBQuery.Select(conn, "select tek_nr, tekn_verdi from t270jobb_det where objid = ? order by tek_nr", long.Parse(s_js));
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("Ukentlig", rows.Rows[0]["tekn_verdi"]);
            // A null default is stored as database null, not as an empty string.
            Assert.Equal(System.DBNull.Value, rows.Rows[1]["tekn_verdi"]);
        }

        [Fact]
        public void JobSpecificationsPlainTextConvertedToRichTextShowsThatText()
        {
            // The blob column gets plain text, and the format column marks it as text rather than
            // RTF.
            Run(conn, "insert into t29jobb_spesifikasjon (objectid, tekst, tekst_format) values (901, 'Klipp gresset', 'text')");
            DataSet ds = new DataSet();
            Assert.Equal("OK", conn.GetDataSet(ref ds, "t29jobb_spesifikasjon", "select objectid, tekst_format from t29jobb_spesifikasjon where objectid = 901"));
            // The cleanup runs on a data set holding the row's format column, before the text is
            // read back as RTF below.
            cForm.CleanBlobTexts(conn, "t29jobb_spesifikasjon", ds);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            string[] s_id = { "901" };
            // The blob is read into the memory stream; the id array is passed by reference
            // together with the same id as a string.
            Assert.Equal("OK", RTFFunctions.GetRTFFromDataBase(conn, ref ms, ref s_id, null, "t29jobb_spesifikasjon", "tekst", "901"));
            cJTRichEditControlRibbon rtf = new cJTRichEditControlRibbon(conn, "t29jobb_spesifikasjon", "tekst", false, true);
            rtf.LoadFile(ms, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            // Loading the result as RTF must give back the original words; TrimEnd removes the
            // paragraph end the editor may add.
            Assert.Equal("Klipp gresset", rtf.Text.TrimEnd('\r', '\n'));
        }

        [Fact]
        public void SpecialArticleLinesGetTheAmountEntered()
        {
            // One varchar2(12) column for each name in cJob.JobFields, so the table matches the
            // field list the job code selects.
            Table("t24jobb_historikk", string.Join(", ", cJob.JobFields.Split(',').Select(c => c.Trim() + " varchar2(12)")));
            // The job the dialog is opened for.
            Run(conn, "insert into t24jobb_historikk (objectid, navn, status_k) values (300, 'Pumpe', 'P')");
            // The tables a job's data set is built from.
            foreach (string t in new[] { "t132dok_jobb", "t161tilstander_verdi", "t260vedlkonsepter", "t247varsel", "t121feiljob", "t231jobb_rel",
                "t219person_timer", "t238sja_jobb", "t09bestilling", "t156konteringselement", "t264kvittskjema", "objekt_rel" })
                Table(t, "objectid number(10), job_objectid number(10)");
            // Adds to the shared resource table the columns article lines are written to,
            // including the timestamp column whose name comes from cStartData.
            Run(conn, "alter table t135ressurser add (ressnr number(10), restype varchar2(1), dato date, antall number(10,2), antall_est number(10,2), pris number(10,2), "
                + "reg_dato date, reg_av varchar2(30), basval_pris number(10,2), firma_k varchar2(10), status varchar2(1), " + cStartData.timestampfieldname + " varchar2(30))");
            // A to_date in the test database that forwards to the server schema's, so SQL built
            // with to_date resolves here.
            Run(conn, "create or replace function to_date(s varchar2, fmt varchar2) return datetime as begin return DRAVORIA.to_date(s, fmt); end;");
            Table("objektledetekster", "kategori varchar2(20), feltnavn varchar2(30), vis varchar2(1), tabpage varchar2(30), sortering number(3)");
            Table("t45reserve_del", "resdel_k varchar2(20), navn varchar2(50), pris number(10,2)", "'FILTER', 'Filter', 120");
            Table("t146person", "person_k varchar2(10), person_t varchar2(50)", "'OLA', 'Ola Nordmann'", "'KARI', 'Kari Holm'");
            cDBConn before = cActiveConn.ActiveConn;
            cActiveConn.ActiveConn = conn;
            // Suppressed so a message box cannot stop the test; both this flag and the active
            // connection are restored in finally.
            JTUserMessage.cUserMessage.SuppressMessages = true;
            try
            {
                using (SeldaNex.Dialogbilder.AddSpecialArticle dialog = new SeldaNex.Dialogbilder.AddSpecialArticle("300"))
                {
                    // The fields the dialog's panel gives: article, persons and amount, as entered.
                    System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    cJTLookUpEdit article = new cJTLookUpEdit(conn, "select resdel_k, navn from t45reserve_del");
                    article.EditValue = "FILTER";
                    cJTCheckedComboBoxEdit persons = new cJTCheckedComboBoxEdit(conn, null, null, "select person_t from t146person", null, null);
                    persons.EditValue = "Ola Nordmann, Kari Holm";
                    cJTTextEdit amount = new cJTTextEdit();
                    amount.EditValue = "3";
                    // The dialog's private edit fields are replaced by reflection, so btnok_Click
                    // reads these values instead of ones entered through the UI.
                    typeof(SeldaNex.Dialogbilder.AddSpecialArticle).GetField("com_art", field).SetValue(dialog, article);
                    typeof(SeldaNex.Dialogbilder.AddSpecialArticle).GetField("chb_pers", field).SetValue(dialog, persons);
                    typeof(SeldaNex.Dialogbilder.AddSpecialArticle).GetField("txb_ant", field).SetValue(dialog, amount);
                    // Called with a null sender, as nothing reads it here.
                    typeof(SeldaNex.Dialogbilder.AddSpecialArticle).GetMethod("btnok_Click", field).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                // One line is expected for each checked person, in the order they were listed,
                // with ordering by ressnr.
                DataTable lines = cDBQuery.Select(conn, "select person_k, antall, antall_est from t135ressurser where objectid = 300 and kode = 'FILTER' order by ressnr");
                Assert.Equal(new[] { "OLA", "KARI" }, lines.Rows.Cast<DataRow>().Select(r => r["person_k"].ToString()).ToArray());
                // The amount typed, 3, must be stored both as the amount and as the estimate on
                // every line.
                Assert.All(lines.Rows.Cast<DataRow>(), r => Assert.Equal(3m, Convert.ToDecimal(r["antall"])));
                Assert.All(lines.Rows.Cast<DataRow>(), r => Assert.Equal(3m, Convert.ToDecimal(r["antall_est"])));
            }
            finally
            {
                JTUserMessage.cUserMessage.SuppressMessages = false;
                cActiveConn.ActiveConn = before;
                // Removes the lines for job 300 from the shared resource table even when an
                // assertion failed.
                Run(conn, "delete from t135ressurser where objectid = 300");
            }
        }

        [Fact]
        public void NewMasterBuildingFollowsTheHighestNumberNotTheLastInTextOrder()
        {
            Table("utstyr", "objid number(10), parent_objid number(10), nivaa number(3), kategori varchar2(20), k1 varchar2(20), navn varchar2(50)");
            // Inserts MB1 to MB10 under parent 57; as text, MB9 sorts after MB10, so the last code
            // in text order is MB9.
            for (int i = 1; i <= 10; i++)
                Run(conn, "insert into utstyr values (" + (100 + i) + ", 57, 1, 'MASTERB', 'MB" + i + "', 'Bygg " + i + "')");
            cNodeType node = new cNodeType();
            node.NodeCode = "57";
            cNodeType ret_node;
            // The event runs on the parent node and must ask for a tree refresh.
            Assert.Equal("RefreshTree", new cJTEvent(conn).DecodeJTEvent("NewFolder_Masterbygg", node, out ret_node));
            // The highest number is 10, so the new code is MB11; following text order would give
            // MB10, which already exists.
            Assert.Equal("MB11", cDBQuery.Text(conn, "select k1 from utstyr where navn = 'New masterbuilding'"));
        }

        [Fact]
        public void MobileReadingIsStoredAfterAnEarlierReadingWasRefused()
        {
            // Condition 5 starts with no limits and no last value.
            Table("t160tilstander", "objectid number(10), nedre_verdi number, ovre_verdi number, siste_verdi number, siste_verdinr number(10), siste_dato date",
                "5, null, null, null, null, null");
            // The database refuses a reading of 1000 or more.
            Table("t161tilstander_verdi", "tilst_objectid number(10), verdinr number(10), avlest_dato date, avlest_av varchar2(30), verdi number check (verdi < 1000), "
                + "verdi_tekst varchar2(4000), avvik_tekst varchar2(4000), nyfeil_objectid number(10), nyjobb_objectid number(10), mobile_id varchar2(60)",
                "5, 1, null, null, null, null, null, null, null, null", "5, 2, null, null, null, null, null, null, null, null");
            Table("t267mobilsynkstatus", "brukerid varchar2(30), dato date, objectid number(10), kategori varchar2(1), feilmelding varchar2(255), tekst varchar2(4000), status varchar2(1)");
            DataSet ds = new DataSet();
            // The import reads readings from the table with this name in the data set.
            DataTable readings = ds.Tables.Add("wo_cond_ex");
            foreach (string c in new[] { "mobile_id", "tilst_objectid", "verdinr", "verdi", "verdi_tekst", "avvik_tekst", "avlest_dato", "avlest_av", "nyfeil_objectid", "nyjobb_objectid" })
                readings.Columns.Add(c, c == "avlest_dato" ? typeof(System.DateTime) : typeof(string));
            // Reading 1 carries 5000, which the check constraint refuses; reading 2 carries 7,
            // which is allowed.
            readings.Rows.Add("M1", "5", "1", "5000", "", "", new System.DateTime(2024, 3, 1, 8, 0, 0), "OLA", "", "");
            readings.Rows.Add("M2", "5", "2", "7", "", "", new System.DateTime(2024, 3, 1, 9, 0, 0), "OLA", "", "");
            bool b_finished = false;
            cJTMobileData.ExecuteWorkOrders(conn, ref ds, "", ref b_finished);
            // The refused reading stays without a value, and the next reading in the same run is
            // still stored.
            Assert.Equal("", cDBQuery.Text(conn, "select verdi from t161tilstander_verdi where verdinr = 1"));
            Assert.Equal("7", cDBQuery.Text(conn, "select verdi from t161tilstander_verdi where verdinr = 2"));
        }

        [Fact]
        public void DateMovedWithTheArrowKeysIsTheDateChosen()
        {
            using (cPickDate picker = new cPickDate())
            {
                // The form is shown so the calendar has a handle and can take focus.
                picker.Show();
                MonthCalendar calendar = picker.Controls.OfType<MonthCalendar>().Single();
                calendar.Focus();
                // OnKeyDown is protected on Control, so it is called by reflection; the Right key
                // moves the selection one day on from today.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(calendar, new object[] { new KeyEventArgs(Keys.Right) });
                Assert.Equal(DateTime.Today.AddDays(1), calendar.SelectionStart);
                // The picker's chosen date must follow the selection moved by the key, not only a
                // mouse choice.
                Assert.Equal(DateTime.Today.AddDays(1), picker.Datechosen);
            }
        }

        [Fact]
        public void ConvertingAllStandardTextsTwiceLeavesOneDetailRowALine()
        {
            // One standard text of two lines joined by chr(10), each a label and a value split by
            // a colon.
            Table("std_taskproc", "taskproc_code varchar2(50), stdtekst varchar2(2000), created_from_ns varchar2(1)",
                "'ZZ7', 'Areal: 120 m2' || chr(10) || 'Frekvens: Ukentlig', null");
            // An old detail row that the conversion must replace.
            Table("std_taskproc_det", "taskproc_code varchar2(50), isyindex number, fieldtype varchar2(20), description_no varchar2(500), def_value varchar2(2000), created_from_ns varchar2(1)",
                "'ZZ7', 1, 'Tekst', 'Gammel', null, null");
            using (cKonvStdSkjotselsbeskrivelser frm = new cKonvStdSkjotselsbeskrivelser())
            {
                frm.Show();
                // The convert-all button is found by its designer name.
                Button convertall = frm.Controls.OfType<Button>().Single(b => b.Name == "simpleButton4");
                convertall.PerformClick();
                // A second click checks that running the conversion again adds no more rows.
                convertall.PerformClick();
            }
            DataTable rows = cDBQuery.Select(conn, "select isyindex, description_no, def_value from std_taskproc_det where taskproc_code = 'ZZ7' order by isyindex");
            // Two rows, one per line of the text: the label before the colon becomes the
            // description, the part after it the default value.
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("Areal", rows.Rows[0]["description_no"]);
            Assert.Equal("Ukentlig", rows.Rows[1]["def_value"]);
        }
    }
}
