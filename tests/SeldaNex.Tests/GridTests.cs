/*
 * Integration tests for the grid controls. Definition rows in listledetekster decide which columns
 * a grid shows, with their captions, lookups, required flags and defaults, and small data tables
 * hold what the grids read. As in the dialog tests, the constructor builds the database only for
 * the first instance, Table recreates tables and Run checks every statement for "OK". Tests build
 * a grid, list, lookup or form, drive it directly or through private members reached by
 * reflection, and check columns, rows, raised events and validation results. Two helper subclasses
 * reach protected members of the grid and form classes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;
using SeldaNex;
using WELDEBEX;
using Xunit;

namespace SeldaNex.Tests
{
    /// <summary>
    /// The grid classes: detail grid, list grid and grid lookup, with their columns from
    /// listledetekster, against the test database seldanex_grid.
    /// </summary>
    public class GridTests
    {
        /// <summary>
        /// Shared by every instance; it is null only until the first constructor has built the
        /// database.
        /// </summary>
        private static cDBConn conn;

        public GridTests()
        {
            // Returns early so later tests keep the tables instead of rebuilding them.
            if (conn != null)
                return;
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists seldanex_grid");
            conn = new cDBConn("dravoria", "SELDANEX_GRID", "dravoria", "Oracle.NET", "Oracle");
            Table("listledetekster", "listtype varchar2(20), listnavn varchar2(30), indeks number(3), overskrift_no varchar2(30), overskrift_en varchar2(30), "
                + "overskrift_se varchar2(30), overskrift_de varchar2(30), overskrift_es varchar2(30), overskrift_fr varchar2(30), kolonne varchar2(1), "
                + "tabellnavn varchar2(30), feltnavn varchar2(30), felttype varchar2(20), bredde number(5), dspsql varchar2(200), listsql varchar2(200), "
                + "akkumulert varchar2(1), sorteringsindeks number(3), sorteringsretning varchar2(4), defaultvalue varchar2(20), obligatorisk varchar2(1), "
                + "validatetype varchar2(20), validatesql varchar2(200), lovtype varchar2(20), lovsql varchar2(200), maxlength number(5), ikonnavn varchar2(20), radindeks number(3), "
                + "vis varchar2(1), calculate varchar2(50)");
            // Values follow the column list in Columns: type, list, index, caption, shown flag,
            // table, field, field type, display SQL, list SQL, required flag, default. This row
            // holds the detail query with {objectid} and is required.
            Columns("'DETAIL', 'ROM', 1, 'Romnr', 'J', 'rom', 'romnr', 'TEKST', null, 'select objectid, romnr, areal, merknad from rom where objectid = {objectid}', 'J', null");
            // The default 10 is what the new-row test expects in the area column.
            Columns("'DETAIL', 'ROM', 2, 'Areal', 'J', 'rom', 'areal', 'TEKST', null, null, 'N', '10'");
            // Not shown as a column, so the detail grid has only the room number and the area.
            Columns("'DETAIL', 'ROM', 3, 'Merknad', 'N', 'rom', 'merknad', 'TEKST', null, null, 'N', null");
            Columns("'FOLDER', 'ROM', 1, 'Rom', 'J', 'rom', 'romnr', 'TEKST', null, null, 'N', null");
            // The owner is a display column: its display SQL turns the code in {eier} into the
            // person's name, with doubled quotes around the code.
            Columns("'FOLDER', 'ROM', 2, 'Eier', 'J', 'rom', 'eier', 'DSP', 'select person_t from person where person_k = ''{eier}''', null, 'N', null");
            // The vertical grid's checkbox row; its field type decides the value a checked box
            // stores.
            Run(conn, "insert into listledetekster (listtype, listnavn, indeks, overskrift_no, tabellnavn, feltnavn, felttype, vis) values ('VGRID', 'ROM', 1, 'Aktiv', 'rom', 'aktiv', 'CHECKBOXN2', 'J')");
            // Two rooms for object 7 and one for object 8, so a reload for another object can be
            // seen.
            Table("rom", "objectid number(10), romnr varchar2(10), areal number(10), merknad varchar2(50), eier varchar2(10)",
                "7, '101', 20, 'a', 'OLA'", "7, '102', 30, 'b', 'KARI'", "8, '201', 40, 'c', 'OLA'");
            Table("person", "person_k varchar2(10), person_t varchar2(50)", "'OLA', 'Ola Nordmann'", "'KARI', 'Kari Holm'");
            Table("jtmenyelementer", "kategori varchar2(20), variant varchar2(20), menytype varchar2(20), brukerid varchar2(10), hendelse varchar2(50), "
                + "ikon varchar2(20), ledetekst_no varchar2(50), sortering number(3)", "'ROM', 'STD', 'TOOLBAR', '%', 'MoveUp', 'Up', 'Flytt opp', 1");
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Inserts one definition row with twelve values in the fixed column order above; every
        /// other column of the row stays null.
        /// </summary>
        private static void Columns(string values)
        {
            Run(conn, "insert into listledetekster (listtype, listnavn, indeks, overskrift_no, kolonne, tabellnavn, feltnavn, felttype, dspsql, listsql, "
                + "obligatorisk, defaultvalue) values (" + values + ")");
        }

        /// <summary>
        /// Every call leaves the table empty apart from the given rows, which go into the SQL as
        /// written.
        /// </summary>
        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string r in rows)
                Run(conn, "insert into " + name + " values (" + r + ")");
        }

        [Fact]
        public void DetailGridReadsTheObjectsRowsAddsChecksAndFollowsAnotherObject()
        {
            DataSet ds = new DataSet();
            // The host is passed by reference, and the form is shown so the controls get handles
            // before their columns are checked.
            XtraUserControl host = new XtraUserControl();
            using (Form form = new Form())
            {
                form.Controls.Add(host);
                cJTDetailGridControl grid = new cJTDetailGridControl(conn, ref ds, "7", "PRO", "STD", "ROM", false, 400, false, ref host);
                form.Show();
                // Only definition rows with the shown flag become columns, in index order.
                Assert.Equal(new[] { "romnr", "areal" }, grid.MainView.Columns.Select(c => c.FieldName).ToArray());
                Assert.Equal("Romnr", grid.MainView.Columns["romnr"].Caption);
                // The grid fills a table named after the definition's table with the two rows of
                // object 7.
                Assert.Equal(2, ds.Tables["rom"].Rows.Count);
                Assert.Equal("OK", grid.Validate("Save"));

                List<string> events = new List<string>();
                // Both handlers record into one list, so the order of the clicked and after events
                // can be checked.
                grid.jttoolbarclicked += (s, e) => events.Add("clicked " + ((cJTEventArgs)e).EventType);
                grid.jtaftertoolbarevent += (s, e) => events.Add("after " + ((cJTEventArgs)e).EventType);
                grid.PerformToolbarEvent("NewRel");
                // NewRel raises the click first, then the after event reports that a row was
                // added.
                Assert.Equal(new[] { "clicked NewRel", "after NewRowAdded" }, events);
                DataRow added = ds.Tables["rom"].Rows[2];
                // The new row takes the current object id and the definition's default of 10.
                Assert.Equal("7", added["objectid"].ToString());
                Assert.Equal("10", added["areal"].ToString());
                // Validation fails while the required room number is empty, and passes once it is
                // set.
                Assert.NotEqual("OK", grid.Validate("Save"));
                added["romnr"] = "103";
                Assert.Equal("OK", grid.Validate("Save"));

                // With the flag off the grid leaves the toolbar event alone, so the row count
                // stays at 3.
                grid.HandleToolbarEvent = false;
                grid.PerformToolbarEvent("NewRel");
                Assert.Equal(3, ds.Tables["rom"].Rows.Count);

                // Reloading for object 8 replaces the rows with its single room, and the focused
                // row follows.
                grid.UpdateData("8");
                Assert.Equal("201", ds.Tables["rom"].Rows.Cast<DataRow>().Single()["romnr"]);
                Assert.Equal("201", grid.FocusedRowNode.NodeRow["romnr"]);
            }
        }

        [Fact]
        public void ListGridShowsItsListColumnsAndReportsTheSelectedObject()
        {
            DataSet ds = new DataSet();
            DataTable rom = ds.Tables.Add("rom");
            rom.Columns.Add("objectid");
            rom.Columns.Add("romnr");
            rom.Columns.Add("eier");
            rom.Rows.Add("7", "101", "KARI");
            using (Form form = new Form())
            {
                cJTListGrid list = new cJTListGrid(conn);
                form.Controls.Add(list);
                form.Show();
                cNodeType selected = null;
                list.jtlistgridupdated += (s, e) => selected = ((cJTEventArgs)e).EventNode;
                // The folder definitions give the list two columns, both with the shown flag.
                list.PopulateList("ROM", ds);
                Assert.Equal(new[] { "romnr", "eier" }, list.MainView.Columns.Select(c => c.FieldName).ToArray());
                Assert.Equal("ROM", cJTListGrid.LastShownListType);
                Assert.Equal(1, list.RowsCount);
                Assert.NotNull(selected);
                // The reported node carries the data row itself, not a copy.
                Assert.Same(rom.Rows[0], selected.NodeRow);

                cJTGridSupport support = new cJTGridSupport(list, conn, ds, "ROM");
                // The owner code in the row is turned into the person's name through the column's
                // display SQL, with the code put in place of {eier}.
                Assert.Equal("Kari Holm", support.Formdatacell_BeforePrint((cControl)list.MainView.Columns["eier"].Tag, rom.Rows[0]).ToString());
            }
        }

        /// <summary>
        /// Subclass that calls the protected checkbox handler. Stored hands it a CheckEdit whose
        /// Properties.Tag holds a field type and returns the value the handler gives for the
        /// Checked state.
        /// </summary>
        private class CheckGrid : SeldaNex.GARDETOControls.GARDETOVerticalGrid
        {
            public CheckGrid() : base("ROM") { }

            public object Stored(object felttype)
            {
                CheckEdit box = new CheckEdit();
                box.Properties.Tag = felttype;
                var e = new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs(CheckState.Checked);
                reCheckBox_QueryValueByCheckState(box, e);
                return e.Value;
            }
        }

        [Fact]
        public void VerticalGridCheckboxStoresAndShowsTheValueOfItsFieldType()
        {
            cDBConn before = cActiveConn.ActiveConn;
            // The grid's constructor takes no connection, so the shared one is made active and
            // restored in finally.
            cActiveConn.ActiveConn = conn;
            try
            {
                CheckGrid grid = new CheckGrid();
                var check = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grid.VerticalGridControl.Rows["r_aktiv"].Properties.RowEdit;
                // The r_aktiv editor's tag comes from the vertical grid definition row and gives
                // 1, while the other two field types give -1 and "J".
                Assert.Equal(1, grid.Stored(check.Tag));
                Assert.Equal(-1, grid.Stored("CHECKBOXN"));
                Assert.Equal("J", grid.Stored("CHECKBOX"));
                // A stored 1 is shown as true.
                Assert.Equal("True", check.GetDisplayText(1m));
            }
            finally
            {
                cActiveConn.ActiveConn = before;
            }
        }

        /// <summary>
        /// Subclass that sets the form's protected detail panel and object, so a form can be tested
        /// without loading them from definitions.
        /// </summary>
        private class ObjectForm : cForm
        {
            public ObjectForm(cDBConn db, cDetPanel panel, cObject obj) : base(db)
            {
                pan_detpanel = panel;
                dbval_object = obj;
            }
        }

        [Fact]
        public void DetailGridTakesNewRowsAfterItsFormFailedToLoadTheObject()
        {
            DataSet ds = new DataSet();
            XtraUserControl host = new XtraUserControl();
            cJTDetailGridControl grid = new cJTDetailGridControl(conn, ref ds, "7", "PRO", "STD", "ROM", false, 400, false, ref host);
            cDetPanel panel = new cDetPanel(conn);
            ((System.Collections.ArrayList)typeof(cDetPanel).GetField("a_detgrids", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel)).Add(grid);
            // The object's table is missing, so its load fails with a database error.
            cObject obj = new cObject(conn) { DSObject = ds, ObjectTableName = "romtabell", ObjectFieldName = "objectid" };
            using (ObjectForm form = new ObjectForm(conn, panel, obj))
            {
                Assert.False(form.GetData("7"));
                // After the failed load the grid must still take a new data source and show all
                // three rooms.
                grid.DataSource = cDBQuery.Select(conn, "select objectid, romnr, areal from rom");
                Assert.Equal(3, grid.MainView.RowCount);
            }
        }

        [Fact]
        public void RowTextThatCouldNotBeWrittenWhenTheGridMovedOnIsReported()
        {
            Table("t161tilstander_verdi", "tilst_objectid number(10), verdinr number(10), tekst blob", @"5, 2, '{\\rtf1\\ansi Andre}'");
            DataSet ds = new DataSet();
            // Row 2 is marked unchanged by AcceptChanges; row 1 is then inserted at index 0 and
            // stays added, so it exists in the grid but not in the database.
            DataTable readings = ds.Tables.Add("t161tilstander_verdi");
            foreach (string c in new[] { "tilst_objectid", "verdinr", "tekst_FORMAT" })
                readings.Columns.Add(c);
            readings.Rows.Add("5", "2", "rtf");
            readings.AcceptChanges();
            readings.Rows.InsertAt(readings.NewRow(), 0);
            readings.Rows[0].ItemArray = new object[] { "5", "1", "rtf" }; // added in the grid, not yet in the database
            XtraUserControl host = new XtraUserControl();
            cJTDetailGridControl grid = new cJTDetailGridControl(conn, ref ds, "5", "TILST", "STD", "ROM", false, 400, false, ref host);
            grid.GridControlDetPanel = new cDetPanel(conn);
            cJTRichEditControlRibbon rtf = new cJTRichEditControlRibbon(conn, "t161tilstander_verdi", "tekst", false, false);
            grid.GridControlDetPanel.RTFEditRibbonFields.Add(rtf);
            // The editor counts as loaded and holds newly typed text, so leaving the row must try
            // to write that text.
            rtf.RTFStatus = "Loaded";
            rtf.AppendPlainText("Ny måling");
            cObject obj = new cObject(conn) { DSObject = ds, ObjectTableName = "t161tilstander_verdi", ObjectFieldName = "tilst_objectid" };
            System.IO.StringWriter shown = new System.IO.StringWriter();
            // Messages are suppressed, so what the form reports is caught through a trace listener
            // instead.
            System.Diagnostics.TextWriterTraceListener listener = new System.Diagnostics.TextWriterTraceListener(shown);
            System.Diagnostics.Trace.Listeners.Add(listener);
            JTUserMessage.cUserMessage.SuppressMessages = true;
            try
            {
                using (ObjectForm form = new ObjectForm(conn, new cDetPanel(conn), obj))
                {
                    cJTEventArgs moved = new cJTEventArgs("RowChanged") { EventParameter = "1", EventParameter2 = "0" };
                    // The private handler is called with the grid as sender, as if the focused
                    // detail row had changed.
                    typeof(cForm).GetMethod("pan_detpanel_jtpanelfocuseddetailchanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { grid, moved });
                    listener.Flush();
                    Assert.Equal("Andre", rtf.Text.TrimEnd('\r', '\n'));
                    // The editor shows the stored text of the row moved to, and writing the typed
                    // text for the row not yet in the database is reported as NotFound.
                    Assert.Contains("NotFound", shown.ToString());
                    // Undoes anything written during the row change, since the test database is
                    // shared.
                    conn.Rollback();
                }
            }
            finally
            {
                JTUserMessage.cUserMessage.SuppressMessages = false;
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void ExportedSubtreeHoldsTheObjectIdsOfTheSelectedNodeAndItsChildren()
        {
            // The table starts with one old id; only the three ids below are expected afterwards,
            // so the export must replace it.
            Table("temp_extobjects", "objid number(10)", "4711");
            cDBConn before = cActiveConn.ActiveConn;
            cActiveConn.ActiveConn = conn;
            try
            {
                cJTTreeList tree = new cJTTreeList("UTSTYR");
                // The private list type is set by reflection to the same value the constructor was
                // given.
                typeof(cJTTreeList).GetField("s_treelisttype", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(tree, "UTSTYR");
                tree.AddNodeToJTTreeList(null, new cNodeType { NodeCode = "5001" }, null, false, false);
                DevExpress.XtraTreeList.Nodes.TreeListNode root = tree.Nodes[0];
                tree.AddNodeToJTTreeList(root, new cNodeType { NodeCode = "5002" }, null, false, false);
                tree.AddNodeToJTTreeList(root, new cNodeType { NodeCode = "5003" }, null, false, false);
                root.Selected = true;
                // Called on the selected root, it must write the root's id and the ids of both
                // children.
                typeof(cJTTreeList).GetMethod("SaveChildIds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tree, null);
                DataTable ids = cDBQuery.Select(conn, "select objid from temp_extobjects order by objid");
                Assert.Equal(new[] { "5001", "5002", "5003" }, ids.Rows.Cast<DataRow>().Select(r => r["objid"].ToString()).ToArray());
            }
            finally
            {
                cActiveConn.ActiveConn = before;
            }
        }

        [Fact]
        public void SaveWithTheBusinessOptionTakesATextEditorWithoutIdTable()
        {
            cDetPanel panel = new cDetPanel(conn);
            cJTRichEditControlRibbon rtf = new cJTRichEditControlRibbon(conn, "rom", "merknad", false, false);
            // An editor with no id table; saving must not fail on it while the option flag below
            // is on.
            rtf.IDTableName = null;
            panel.RTFEditRibbonFields.Add(rtf);
            DataSet ds = new DataSet();
            cObject obj = new cObject(conn) { DSObject = ds, ObjectTableName = "rom", ObjectFieldName = "objectid", ObjectCategory = "ROM" };
            JTUserMessage.cUserMessage.SuppressMessages = true;
            // A static flag shared by the whole process, so it is switched off again in finally.
            cStartData.NORLALIXAgresso = true;
            try
            {
                using (ObjectForm form = new ObjectForm(conn, panel, obj))
                {
                    Assert.True(form.Save(false, false));
                }
            }
            finally
            {
                cStartData.NORLALIXAgresso = false;
                JTUserMessage.cUserMessage.SuppressMessages = false;
            }
        }

        [Fact]
        public void PrintOnAFormWithoutCallingNodeRaisesNoError()
        {
            cObject obj = new cObject(conn) { DSObject = new DataSet(), ObjectTableName = "rom", ObjectFieldName = "objectid" };
            using (ObjectForm form = new ObjectForm(conn, new cDetPanel(conn), obj))
            {
                // Record.Exception returns null when the call throws nothing.
                Assert.Null(Record.Exception(() => form.Print("Print")));
            }
        }

        [Fact]
        public void LookupKeepsItsListUntilDynamicAsksAgain()
        {
            // The lookup's list comes from the person table: code in the first column, name in the
            // second.
            cControl ctl = new cControl("rom", "eier", true, "COMBOBOX", "STDLOV_PERSON", "select person_k, person_t from person", "", "", "N", null);
            cJTRepositoryItemLookUpEditor lookup = new cJTRepositoryItemLookUpEditor(conn, "ROMTEST", "Eier", 100, ctl);
            Assert.Equal(2, ((DataTable)lookup.DataSource).Rows.Count);
            // The second column of the list SQL is the one shown.
            Assert.Equal("person_t", lookup.DisplayMember);

            Run(conn, "insert into person values ('PER', 'Per Hansen')");
            try
            {
                // Without Dynamic the lookup keeps the list it already has and ignores the new
                // person.
                lookup.PopulateCombo("STDLOV_PERSON");
                Assert.Equal(2, ((DataTable)lookup.DataSource).Rows.Count);
                lookup.Dynamic = true;
                // With Dynamic on, the list is read again and includes the third person.
                lookup.PopulateCombo("STDLOV_PERSON");
                Assert.Equal(3, ((DataTable)lookup.DataSource).Rows.Count);
            }
            finally
            {
                // Removes the added person so the person table is back to two rows for the other
                // tests.
                Run(conn, "delete from person where person_k = 'PER'");
            }
        }
    }
}
