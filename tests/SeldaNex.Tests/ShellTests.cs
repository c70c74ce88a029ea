/*
 * Exercises the program's shell and panel classes against a database that the first test instance
 * builds. That instance creates seldanex_shell, points the static active connection and user at
 * it, and fills the tables the tests read. Later instances find conn already set and skip setup,
 * so the starting rows hold only until a test changes them. Tests that alter shared data either
 * restore it (the chart's table rename, the start-page delete) or rebuild the tables they need
 * through Table. Run executes each statement and fails the test unless the connection answers
 * "OK".
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using JTCharts;
using JTDBConn;
using NordeNia;
using SeldaNex;
using WELDEBEX;
using Xunit;

namespace SeldaNex.Tests
{
    /// <summary>
    /// The shell and panel classes: main ribbon, dialog ribbon, rich text field, year field, recurrence
    /// editor, key figure chart, resource calendar and start page, against the test database
    /// seldanex_shell (on the stand-in of db/start-standin.sh).
    /// </summary>
    public class ShellTests
    {
        /// <summary>
        /// Static so that setup runs once per test run, even though xUnit builds a new ShellTests
        /// instance for every test method.
        /// </summary>
        private static cDBConn conn;

        public ShellTests()
        {
            // Once conn is set, later tests see the database as the earlier tests left it.
            if (conn != null)
                return;
            // The database is created through a connection to DRAVORIA, since SELDANEX_SHELL may
            // not exist yet. "if not exists" keeps an existing database on a rerun, while Table
            // below still drops and rebuilds each table.
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists seldanex_shell");
            conn = new cDBConn("dravoria", "SELDANEX_SHELL", "dravoria", "Oracle.NET", "Oracle");
            // Screens read the static active connection and user rather than taking them as
            // arguments, so both must be set before any control is built. KARI is the user the
            // start-page test expects by default.
            cActiveConn.ActiveConn = conn;
            cStartData.JTUser = "KARI";
            // Two menu rows for category U. The ribbon test expects only the first, with menytype
            // POPUPANDTOOLBAR, to reach the node group, and the POPUP-only row to stay out of it.
            Table("jtmenyelementer", "kategori varchar2(20), variant varchar2(20), nivaa number(3), ledetekst_no varchar2(50), hendelse varchar2(50), ikon varchar2(20), "
                + "navn varchar2(20), tilhorer varchar2(20), type varchar2(20), startgruppe varchar2(1), modul varchar2(20), kommando varchar2(50), menytype varchar2(20), brukerid varchar2(10), sortering number(3)",
                "'U', 'STD', 1, 'Nytt avvik', 'New_Defect', 'Defect', 'avvik', null, 'MENYELEMENT', 'J', null, null, 'POPUPANDTOOLBAR', '%', 1",
                "'U', 'STD', 1, 'Bare meny', 'New_Popup', 'Popup', 'popup', null, 'MENYELEMENT', 'J', null, null, 'POPUP', '%', 2");
            // Rows 111 and 112 are common to every user ('%'), and row 113 belongs only to OLA.
            // The start-page test expects OLA to see just 113 and KARI the two common rows.
            Table("brukersporringer", "indeks number(10), brukerid varchar2(20), kategori varchar2(20), sql_tekst varchar2(200), navn varchar2(50), navn_no varchar2(50), "
                + "objtabell varchar2(30), objvariant varchar2(30), apptype varchar2(20)",
                "111, '%', 'HOME', null, 'Oppgaver', 'Oppgaver', 'tasks', null, null",
                "112, '%', 'HOME', null, 'Kalender', 'Kalender', 'calendar', null, null",
                "113, 'OLA', 'HOME', null, 'Snarveier', 'Snarveier', 'shortcutsforhome', null, null");
            // The ANNET row with 99 lets the chart test show that only rows of the chart's own
            // type are read.
            Table("jtmaltall", "mttype varchar2(20), periode varchar2(10), verdi_tall number(10,2)",
                "'AVVIK', '2024-01', 4", "'AVVIK', '2024-02', 7", "'ANNET', '2024-01', 99");
            Table("t146person", "person_k varchar2(10), person_t varchar2(50), firma_k varchar2(10), pers_kat varchar2(10), brukerid varchar2(10)",
                "'OLA', 'Ola Nordmann', 'INTERN', 'EL', 'OLA'", "'KARI', 'Kari Holm', 'INTERN', 'RR', 'KARI'");
            // Object 101 is booked for OLA on 3 and 5 June and object 102 for KARI on 10 June. The
            // scheduler test counts these rows as its view widens and moves.
            Table("t219person_timer", "objectid number(10), firma_k varchar2(10), person_k varchar2(10), startdate date, enddate date, dayofwork date, timer_est number(10,2)",
                "101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-03', 4",
                "101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-05', 3",
                "102, 'INTERN', 'KARI', date '2024-06-10', date '2024-06-10', date '2024-06-10', 2");
        }

        /// <summary>
        /// ExecuteNonQuerySQL reports its result as a string; anything other than "OK" fails the
        /// calling test and shows that string. The affected row count it fills into rows is not
        /// used.
        /// </summary>
        private static void Run(cDBConn db, string sql)
        {
            int rows = 0;
            db.NewNonQueryCommand(sql);
            Assert.Equal("OK", db.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Each row string is one VALUES list, so its values must follow the column order given in
        /// columns. With no rows the table is left empty, as listledetekster is in the drawing
        /// test.
        /// </summary>
        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(conn, "insert into " + name + " values (" + row + ")");
        }

        /// <summary>
        /// After an ActiveNodeChanged event, the node group should hold one item per shown menu row
        /// of the node's category, tagged with its event name. Clicking that item must raise
        /// jt_tabmenuclick with the event name and the very same node object. A fixed item such as
        /// ChangeLogon is sent with no node.
        /// </summary>
        [Fact]
        public void RibbonOffersTheActiveNodesMenuAndSendsItsEventsAsMainMenu()
        {
            cJTRibbonControl ribbon = new cJTRibbonControl("JTEiendom");
            object sender = null;
            cJTEventArgs args = null;
            ribbon.jt_tabmenuclick += (s, e) => { sender = s; args = (cJTEventArgs)e; };
            cNodeType node = new cNodeType { ObjectCategory = "U", ObjectCatType = "PUMPE", NodeLevel = 1, NodeCode = "500" };

            ribbon.UpdateToolbar(this, new cJTEventArgs("ActiveNodeChanged", node));

            BarItem[] nodeitems = ribbon.Pages[0].Groups.Single(g => g.Name == "grp_node").ItemLinks.Select(l => l.Item).ToArray();
            Assert.Equal(new object[] { "New_Defect" }, nodeitems.Select(i => i.Tag).ToArray());
            nodeitems[0].PerformClick();
            // The check accepts any sender whose type name contains RibbonBarManager.
            Assert.Contains("RibbonBarManager", sender.GetType().Name);
            Assert.Equal("New_Defect", args.EventType);
            Assert.Same(node, args.EventNode);

            ribbon.Items.Single(i => "ChangeLogon".Equals(i.Tag)).PerformClick();
            Assert.Equal("ChangeLogon", args.EventType);
            Assert.Null(args.EventNode);
        }

        /// <summary>
        /// The form kind decides the items. An EDITOR form gets a DialogEnter item that raises
        /// jtdialogenter once per click, while a LISTREP form has no such item at all.
        /// </summary>
        [Fact]
        public void DialogRibbonRaisesEnterOnlyForDialogs()
        {
            cJTRibbonFormWindow editor = new cJTRibbonFormWindow();
            editor.InitializeRibbonForm("EDITOR");
            int entered = 0;
            editor.jtdialogenter += (s, e) => entered++;
            editor.Ribbon.Items.Single(i => "DialogEnter".Equals(i.Tag)).PerformClick();
            Assert.Equal(1, entered);

            cJTRibbonFormWindow list = new cJTRibbonFormWindow();
            list.InitializeRibbonForm("LISTREP");
            Assert.DoesNotContain(list.Ribbon.Items, i => "DialogEnter".Equals(i.Tag));
        }

        /// <summary>
        /// Loading text must not count as a user change; only the AppendPlainText afterwards sets
        /// RTFTextChanged. Loading the saved stream into a second control checks that what was
        /// saved is what was shown: "Pumpe" and "skiftes" on separate lines.
        /// </summary>
        [Fact]
        public void RichTextCountsOnlyTheUsersChangesAndSavesWhatItShows()
        {
            // The test expects the given field name to come back as IDFieldName and the field type
            // to be reported as BLOB.
            cJTRichEditControlRibbon rtf = new cJTRichEditControlRibbon(conn, "t29jobb_spesifikasjon", "TEKST", true, false);
            MemoryStream loaded = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(@"{\rtf1\ansi Pumpe}"));
            rtf.LoadFile(loaded, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            Assert.False(rtf.RTFTextChanged);
            Assert.Equal("TEKST", rtf.IDFieldName);
            Assert.Equal("BLOB", rtf.FieldType);

            rtf.AppendPlainText("skiftes");
            Assert.True(rtf.RTFTextChanged);

            MemoryStream saved = new MemoryStream();
            rtf.SaveFile(saved);
            cJTRichEditControlRibbon copy = new cJTRichEditControlRibbon(conn, "t29jobb_spesifikasjon", "TEKST", false, true);
            copy.LoadFile(saved, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            // Carriage returns and trailing newlines are stripped so that only the text and its
            // single line break are compared.
            Assert.Equal("Pumpe\nskiftes", copy.Text.Replace("\r", "").TrimEnd('\n'));
        }

        /// <summary>
        /// built_year is a double, as a database number arrives. The "d" mask with
        /// UseMaskAsDisplayFormat shows 1990.0 as "1990".
        /// </summary>
        [Fact]
        public void YearFieldShowsAndTakesTheDatabasesNumberAsAWholeNumber()
        {
            DataTable probld = new DataTable("probld");
            probld.Columns.Add("built_year", typeof(double));
            probld.Rows.Add(1990.0);
            // A NUMBER_AARSTALL field as the detail panel (cDetPanel) makes it.
            cJTTextEdit year = new cJTTextEdit { BindingContext = new BindingContext() };
            year.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            year.Properties.Mask.EditMask = "d";
            year.Properties.Mask.UseMaskAsDisplayFormat = true;
            year.DataBindings.Add("EditValue", probld, "built_year");
            Assert.Equal("1990", year.Text);

            year.CreateControl(); // as on a shown panel: the text box tells of what is typed in it
            // The decimal separator comes from the mask's culture, so the typed value is 1995.6 in
            // any locale. The test expects it rounded to 1996, both in the bound row (1996.0) and
            // in the display text.
            year.Controls.OfType<TextBox>().Single().Text = "1995" + year.Properties.Mask.Culture.NumberFormat.NumberDecimalSeparator + "6";
            Assert.Equal(1996.0, probld.Rows[0]["built_year"]);
            Assert.Equal("1996", year.Properties.GetDisplayText(probld.Rows[0]["built_year"]));
        }

        /// <summary>
        /// The pattern is ';'-separated, with the type first and the weekdays second. Setting it
        /// must read back unchanged and give J for Monday and Friday and N for the rest, without
        /// raising RecurrenceTypeChanged. Setting a day number turns the weekday part into "None",
        /// and changing the type from M to Y raises the event once.
        /// </summary>
        [Fact]
        public void RecurrenceKeepsItsPatternAndTellsWeekdayFromDayNumber()
        {
            cJTRecurrenceInfo recur = new cJTRecurrenceInfo();
            int changed = 0;
            recur.RecurrenceTypeChanged += (s, e) => changed++;

            string pattern = "M;Monday,Friday;2;3;1;1;2024-06-03;1;2024-12-31;5";
            recur.RecurrenceInfo = pattern;
            Assert.Equal(pattern, recur.RecurrenceInfo);
            Assert.Equal("M", recur.RecurrenceType);
            Assert.Equal(new[] { "J", "N", "N", "N", "J", "N", "N" },
                new[] { recur.OnMonday, recur.OnTuesday, recur.OnWednesday, recur.OnThursday, recur.OnFriday, recur.OnSaturday, recur.OnSunday });
            Assert.Equal(0, changed);

            recur.DayNumber = 15;
            Assert.Equal("None", recur.RecurrenceInfo.Split(';')[1]);
            recur.RecurrenceType = "Y";
            Assert.Equal(1, changed);
        }

        /// <summary>
        /// For AVVIK the chart should hold 4 and 7 with their periods in order, leaving out the
        /// ANNET row. When its table cannot be read, the chart is expected to end up disposed
        /// rather than throw.
        /// </summary>
        [Fact]
        public void KpiChartShowsTheValuesOfItsTypeOrLeavesItselfOut()
        {
            cJTKPIChart chart = new cJTKPIChart(conn, "AVVIK", "kpichart", "Avvik");
            Assert.False(chart.IsDisposed);
            Assert.Equal(new[] { 4.0, 7.0 }, chart.Values);
            Assert.Equal(new[] { "2024-01", "2024-02" }, chart.Labels);

            // Renaming the table makes the chart's read fail. The finally block renames it back,
            // so later tests still find jtmaltall even if the assert fails.
            Run(conn, "rename table jtmaltall to jtmaltall_kept");
            try
            {
                Assert.True(new cJTKPIChart(conn, "AVVIK", null, null).IsDisposed);
            }
            finally
            {
                Run(conn, "rename table jtmaltall_kept to jtmaltall");
            }
        }

        /// <summary>
        /// From Monday 3 June 2024, the default view holds OLA's two rows for 3 and 5 June. The
        /// month view adds KARI's 10 June row, giving 3. The day view keeps only the 3 June row,
        /// and Next moves to 4 June, which has no bookings.
        /// </summary>
        [Fact]
        public void SchedulerShowsTheBookingsOfItsPeriod()
        {
            cJTScheduler sch = new cJTScheduler(conn, "ShowResources", "ALLPERS", new DateTime(2024, 6, 3), null);
            Assert.Equal(2, sch.Data.Rows.Count);
            sch.CurrentView = SchedulerViewType.Month;
            Assert.Equal(3, sch.Data.Rows.Count);
            sch.CurrentView = SchedulerViewType.Day;
            Assert.Single(sch.Data.Rows.Cast<DataRow>());
            sch.PerformEvent(new cJTEventArgs("Next"));
            Assert.Empty(sch.Data.Rows.Cast<DataRow>());
        }

        /// <summary>
        /// KARI has no rows of her own, so she gets the common rows 111 and 112, while OLA gets
        /// only his row 113. Saving KARI's setup must store the checked items as rows with her user
        /// id. The final delete returns the table to its starting rows for later tests.
        /// </summary>
        [Fact]
        public void StartPageIsTheUsersOwnWhenSavedElseTheCommonOne()
        {
            Assert.Equal(new[] { "111", "112" }, cJTHome.ReadHomeItems(conn, "Home").Rows.Cast<DataRow>().Select(r => r["indeks"].ToString()).ToArray());
            cStartData.JTUser = "OLA";
            Assert.Equal(new[] { "113" }, cJTHome.ReadHomeItems(conn, "Home").Rows.Cast<DataRow>().Select(r => r["indeks"].ToString()).ToArray());
            cStartData.JTUser = "KARI";

            MyPageSetup setup = new MyPageSetup(conn);
            // The checked indexes come back joined by ';' in their order.
            Assert.Equal("111;112", setup.CheckedIndexes);
            Assert.Equal("OK", setup.SaveSetup());
            DataTable own = cJTHome.ReadHomeItems(conn, "Home");
            Assert.Equal(new[] { "KARI", "KARI" }, own.Rows.Cast<DataRow>().Select(r => r["brukerid"].ToString()).ToArray());
            Run(conn, "delete from brukersporringer where brukerid = 'KARI'");
        }

        /// <summary>
        /// probldfloor also has an 01 floor for B2, so the floor name must be looked up by building
        /// and floor code together. Each field is expected to show the code, " - " and its
        /// description.
        /// </summary>
        [Fact]
        public void PropertyFieldsShowTheNamesOfTheRowsFloorAndRoom()
        {
            Table("probldfloor", "probld_code varchar2(10), probldfloor_code varchar2(10), description varchar2(50)", "'B1', '01', '1. etasje'", "'B2', '01', 'Kjeller'");
            Table("probldrom", "probld_code varchar2(10), probldrom_code varchar2(10), description varchar2(50)", "'B1', '101', 'Kontor'");
            DataTable rows = new DataTable();
            rows.Columns.Add("probld_code");
            rows.Columns.Add("probldfloor_code");
            rows.Columns.Add("probldrom_code");
            rows.Rows.Add("B1", "01", "101");
            using (PropertyFieldsGroup fields = new PropertyFieldsGroup(1200, 120, rows.Rows[0]))
            {
                Assert.Equal("01 - 1. etasje", ((cJTTextEdit)fields.Controls["probldfloor"]).EditValue);
                Assert.Equal("101 - Kontor", ((cJTTextEdit)fields.Controls["probldrom"]).EditValue);
            }
        }

        /// <summary>
        /// Fills the column dictionary, key fields and floor and room rows that a drawing panel
        /// reads for PROBLDROM. Floor 01 of B1 has fm_fsdraw_id 900, and room 101 carries handle
        /// A1. After the drawing is opened and its content list shown, the room's description is
        /// changed in the list's data set, and Save must write the new value to the database.
        /// </summary>
        [Fact]
        public void DrawingPanelSavesTheContentListItShows()
        {
            Table("isyfdvtabcolumns", "table_name varchar2(30), column_name varchar2(30), data_type varchar2(30), data_scale number, data_length number, column_id number",
                "'PROBLDROM', 'PROBLD_CODE', 'VARCHAR2', null, 10, 1", "'PROBLDROM', 'PROBLDROM_CODE', 'VARCHAR2', null, 10, 2",
                "'PROBLDROM', 'PROBLDFLOOR_CODE', 'VARCHAR2', null, 10, 3", "'PROBLDROM', 'DESCRIPTION', 'VARCHAR2', null, 50, 4", "'PROBLDROM', 'CAD_OBJECT_HANDLE', 'VARCHAR2', null, 20, 5");
            Table("isyfdvtabpkfields", "table_name varchar2(30), column_name varchar2(30), position number", "'PROBLDROM', 'PROBLD_CODE', 1", "'PROBLDROM', 'PROBLDROM_CODE', 2");
            Table("listledetekster", "listtype varchar2(20), listnavn varchar2(30), indeks number(3), overskrift_no varchar2(30), overskrift_en varchar2(30), "
                + "overskrift_se varchar2(30), overskrift_de varchar2(30), overskrift_es varchar2(30), overskrift_fr varchar2(30), kolonne varchar2(1), "
                + "tabellnavn varchar2(30), feltnavn varchar2(30), felttype varchar2(20), bredde number(5), dspsql varchar2(200), listsql varchar2(200), "
                + "akkumulert varchar2(1), sorteringsindeks number(3), sorteringsretning varchar2(4), defaultvalue varchar2(20), obligatorisk varchar2(1), "
                + "validatetype varchar2(20), validatesql varchar2(200), lovtype varchar2(20), lovsql varchar2(200), maxlength number(5), ikonnavn varchar2(20), radindeks number(3)");
            Table("probldfloor", "probld_code varchar2(10), probldfloor_code varchar2(10), fm_fsdraw_id number(10)", "'B1', '01', 900");
            Table("probldrom", "probld_code varchar2(10), probldrom_code varchar2(10), probldfloor_code varchar2(10), description varchar2(50), cad_object_handle varchar2(20)",
                "'B1', '101', '01', 'Kontor', 'A1'");
            using (SeldaNex.Egenskapsbilder.GARDETOCadControl cad = new SeldaNex.Egenskapsbilder.GARDETOCadControl())
            {
                // The node code joins building B1 and floor 01, the floor whose fm_fsdraw_id is
                // the 900 passed as the drawing id.
                cad.OpenDrawing("900", new cNodeType { ObjectCategory = "CADPLAN", NodeCode = "B1->01" });
                cad.ShowCadContent("ShowCadContent", "On", null);
                cJTCadContent list = (cJTCadContent)cad.Controls.OfType<GaldeVik.CadViewer>().Single().CadContentList;
                // The content list keeps its data set in the non-public field _DataModel, reached
                // here by reflection; renaming that field breaks this test.
                DataSet rooms = (DataSet)typeof(cJTCadContent).GetField("_DataModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(list);
                rooms.Tables["probldrom"].Rows[0]["description"] = "Møterom";
                Assert.True(cad.Save());
            }
            Assert.Equal("Møterom", cDBQuery.Text(conn, "select description from probldrom where probldrom_code = '101'"));
        }
    }
}
