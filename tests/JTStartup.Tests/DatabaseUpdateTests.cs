/*
 * Drives the installed database and the update window that the startup code opens for
 * JTAppType=DortaZaDBUpdate, calling the window's private button handlers and reading its private
 * fields by reflection. Opened returns the window with the owner filled in; Connected also types
 * the password and database name and runs the connect handler, and tests then run compare, default
 * data or create on that connection. The compare writes its differences to isydravoriadbresult.xml
 * under cStartData.JTTempPath, which the tests delete first and read back as a DataSet.
 * CreateRefused makes a new empty database and drops it again whatever the outcome.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The installer's database step and the database update window (JTAppType=DortaZaDBUpdate):
    /// its connect, compare and default-data buttons on the installed database.
    /// </summary>
    public class DatabaseUpdateTests
    {
        private static object Field(Form frm, string name)
        {
            // A wrong name makes GetField return null, so GetValue then fails with a
            // NullReferenceException.
            return frm.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        private static void Click(Form frm, string handler)
        {
            // Runs the handler as a click would, with a null sender and empty EventArgs,
            // synchronously on the test's thread.
            frm.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, System.EventArgs.Empty });
        }

        /// <summary>The update window as it opens: its owner filled in, not connected yet.</summary>
        private static Form Opened()
        {
            Form frm = InstalledDatabase.Start("JTAppType=DortaZaDBUpdate");
            Assert.IsType<SeldaNex.cDortaZaDBUpdateForm>(frm);
            // The user field already holds DRAVORIA when the window opens.
            Assert.Equal("DRAVORIA", ((TextEdit)Field(frm, "dbuser")).EditValue);
            return frm;
        }

        /// <summary>The update window, connected as the owner would connect (password and database typed, Connect clicked).</summary>
        private static Form Connected()
        {
            Form frm = Opened();
            ((TextEdit)Field(frm, "dbpass")).EditValue = "dravoria";
            ((TextEdit)Field(frm, "db")).EditValue = InstalledDatabase.Name;
            Click(frm, "btnconnect_Click");
            // A successful connect leaves upd set, and b_newdb false shows that the database was
            // not taken for a new one.
            Assert.NotNull(Field(frm, "upd"));
            Assert.False((bool)Field(frm, "b_newdb"));
            return frm;
        }

        /// <summary>The compare's result file, read by the name it was written under.</summary>
        private static void ReadResult(DataSet ds, string result)
        {
            using (FileStream fs = File.OpenRead(result))
                ds.ReadXml(fs);
        }

        private static int Count(cDBConn conn, string sql)
        {
            DataSet ds = new DataSet();
            Assert.Equal("OK", conn.GetDataSet(ref ds, "t", sql));
            // The count is the first column of the first row, converted because its type depends
            // on the provider.
            return System.Convert.ToInt32(ds.Tables["t"].Rows[0][0]);
        }

        [Fact]
        public void InstallGivesTheSetupRowsAndTheInstallersCustomerRow()
        {
            cDBConn conn = InstalledDatabase.Connect();
            foreach (string table in new[] { "jtmoduler", "jtrotnoder", "objektklassedefinisjon", "programtekster", "jtparameters" })
            {
                Assert.True(Count(conn, "select count(*) from " + table) > 0, table);
            }
            DataSet ds = new DataSet();
            Assert.Equal("OK", conn.GetDataSet(ref ds, "jt_kunde", "select pos, kundenr, navn from jt_kunde"));
            // Exactly one customer row: position 1, number 5000, name Demo.
            DataRow kunde = Assert.Single(ds.Tables["jt_kunde"].Rows.Cast<DataRow>());
            Assert.Equal("1", kunde["pos"].ToString());
            Assert.Equal("5000", kunde["kundenr"].ToString());
            Assert.Equal("Demo", kunde["navn"].ToString());
        }

        [Fact]
        public void CompareAfterTheInstallFindsNoDifference()
        {
            string result = cStartData.JTTempPath + "\\isydravoriadbresult.xml";
            Form frm = Connected();
            try
            {
                // Deleting first means any file found afterwards came from this compare, and no
                // file at all counts as no differences.
                File.Delete(result);
                Click(frm, "btnchk_Click");
                DataTable diffs = new DataTable();
                if (File.Exists(result))
                {
                    DataSet ds = new DataSet();
                    ReadResult(ds, result);
                    diffs = ds.Tables[0];
                }
                // Setup rows the tests of this run add (in their own id ranges) show as rows the
                // reference lacks; the structure and every row the install wrote match the reference.
                Assert.Empty(diffs.Rows.Cast<DataRow>().Where(r => r["ViewName"].ToString().StartsWith("dba_") || !r["ErrorText"].ToString().EndsWith("in default database"))
                    .Select(r => r["ViewName"] + " " + r["ObjectName"] + " " + r["ErrorText"]));
                // The DBUPDATED text is expected among the messages only when the compare found no
                // difference at all.
                if (diffs.Rows.Count == 0)
                {
                    Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith(cJTApplicationText.GetJTText("DBUPDATED")));
                }
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void CompareListsASetupRowTheReferenceLacks()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Code H16COMPARE with key 100161 is added for this compare and deleted in finally, so
            // later compares do not see it.
            conn.NewInsertCommand("insert into programtekster (nokkel, kode, tekst_no) values (?, ?, ?)");
            conn.NewParameterValue("Insert", "nokkel", "number", 0, 100161);
            conn.NewParameterValue("Insert", "kode", "varchar2", 100, "H16COMPARE");
            conn.NewParameterValue("Insert", "tekst_no", "varchar2", 2000, "H16");
            int n = -1;
            Assert.Equal("OK", conn.ExecuteInsertSQL(ref n));
            string result = cStartData.JTTempPath + "\\isydravoriadbresult.xml";
            Form frm = Connected();
            try
            {
                File.Delete(result);
                Click(frm, "btnchk_Click");
                DataSet ds = new DataSet();
                ReadResult(ds, result);
                // The added row is reported under its nokkel value, with the error text for a row
                // the reference lacks.
                Assert.Contains(ds.Tables[0].Rows.Cast<DataRow>(), r => r["ViewName"].ToString() == "programtekster" && r["ObjectName"].ToString() == "100161"
                    && r["ErrorText"].ToString() == "Object does not exist in default database");
            }
            finally
            {
                frm.Dispose();
                // The cleanup runs even when the compare or the assertion fails.
                conn.NewDeleteCommand("delete from programtekster where kode = ?");
                conn.NewParameterValue("Delete", "kode", "varchar2", 100, "H16COMPARE");
                Assert.Equal("OK", conn.ExecuteDeleteSQL(ref n));
            }
        }

        [Fact]
        public void DefaultDataAddsOnlyTheMissingRows()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Both counts are taken first: tidsenheter loses row U and must get it back, and
            // jtjobbstatusnavn must stay as it is.
            int before = Count(conn, "select count(*) from tidsenheter");
            int jobstatuses = Count(conn, "select count(*) from jtjobbstatusnavn");
            conn.NewDeleteCommand("delete from tidsenheter where kode = ?");
            conn.NewParameterValue("Delete", "kode", "varchar2", 1, "U");
            int n = -1;
            Assert.Equal("OK", conn.ExecuteDeleteSQL(ref n));
            Assert.Equal(before - 1, Count(conn, "select count(*) from tidsenheter"));

            Form frm = Connected();
            Click(frm, "btninsertdefaults_Click");
            frm.Dispose();

            // The original count with exactly one U row shows that the defaults added the missing
            // row without duplicating those already there.
            Assert.Equal(before, Count(conn, "select count(*) from tidsenheter"));
            Assert.Equal(1, Count(conn, "select count(*) from tidsenheter where kode = 'U'"));
            Assert.Equal(jobstatuses, Count(conn, "select count(*) from jtjobbstatusnavn"));
        }

        /// <summary>
        /// The update window shown and connected to an empty database of its own, its licence fields
        /// filled in but the one named empty; create is given the window and its Opprett databasen.
        /// The window stays open and the database empty.
        /// </summary>
        private static void CreateRefused(string empty, System.Action<Form, SimpleButton> create)
        {
            string newdb = InstalledDatabase.Name + "_NEW";
            cDBConn conn = InstalledDatabase.Connect();
            // Dropping first gives an empty database even if an earlier run left one behind.
            InstalledDatabase.Exec(conn, "drop database if exists " + newdb);
            InstalledDatabase.Exec(conn, "create database " + newdb);
            Form frm = Opened();
            // Maps the control's client area to screen coordinates and back into the window's
            // client coordinates, so a control lying outside the visible part of the window fails
            // the check.
            System.Func<Control, bool> inview = c => frm.ClientRectangle.Contains(frm.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)));
            try
            {
                // The window is shown so that its controls get real screen positions for the
                // inview checks.
                frm.Show();
                Assert.True(inview((Control)Field(frm, "btnconnect")), "connect button out of view");
                ((TextEdit)Field(frm, "dbpass")).EditValue = "dravoria";
                ((TextEdit)Field(frm, "db")).EditValue = newdb;
                Click(frm, "btnconnect_Click");
                // b_newdb true shows that the connect took the database for a new one; the
                // collected messages serve as the failure text.
                Assert.True((bool)Field(frm, "b_newdb"), string.Join(" | ", InstalledDatabase.Messages));
                // The create button is found by its application text, among all controls of the
                // window, nested ones included.
                SimpleButton btn = InstalledDatabase.All(frm).OfType<SimpleButton>().Single(b => b.Text == cJTApplicationText.GetJTText("BtnCreateDB"));
                Assert.True(inview(btn), "create button out of view");
                foreach (string field in new[] { "kundenr", "lisensid", "antlis", "kundenavn" })
                    ((TextEdit)Field(frm, field)).EditValue = field == empty ? "" : "1";
                create(frm, btn);
                Assert.False(frm.IsDisposed);
                cDBConn created = new cDBConn("dravoria", newdb, "dravoria", "Oracle.NET", "Oracle");
                // No jt_kunde table in the new database shows that the create did not go ahead.
                Assert.Equal(0, Count(created, "select count(*) from information_schema.tables where table_schema = database() and table_name = 'jt_kunde'"));
                created.CloseDB();
            }
            finally
            {
                frm.Dispose();
                // The new database is dropped even when an assertion fails.
                InstalledDatabase.Exec(conn, "drop database if exists " + newdb);
            }
        }

        [Fact]
        public void WrongLicenceOnANewDatabaseIsRefusedInABoxOnTheWindowsThread()
        {
            // Passing null fills all four licence fields with "1", so none is empty.
            CreateRefused(null, (frm, create) =>
            {
                Form waitform = null;
                bool b_answered = false;
                // A Windows Forms timer ticks on this thread while the message box's modal loop
                // runs, which lets it find and answer the box during PerformClick.
                Timer answer = new Timer { Interval = 200 };
                answer.Tick += delegate
                {
                    // Only a visible form whose type is named MessageBoxForm counts; until one
                    // shows, each tick returns and the timer keeps polling every 200 ms.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null)
                        return;
                    answer.Stop();
                    // The wait form is captured while the box is open, so that its visibility can
                    // be checked after the create returns.
                    waitform = (Form)Field(frm, "waitform");
                    // A box made on the worker thread takes no input here; it is closed on its own thread.
                    b_answered = !box.InvokeRequired;
                    if (b_answered)
                        box.AcceptButton.PerformClick();
                    else
                        box.BeginInvoke(new MethodInvoker(box.Close));
                };
                try
                {
                    // Messages are switched on only around the click so that the box appears, and
                    // switched off again in finally.
                    JTUserMessage.cUserMessage.SuppressMessages = false;
                    answer.Start();
                    create.PerformClick();
                }
                finally
                {
                    JTUserMessage.cUserMessage.SuppressMessages = true;
                    answer.Dispose();
                }
                // The failure text tells a box that never appeared apart from one made on another
                // thread.
                Assert.True(b_answered, waitform == null ? "no message box" : "the message box was made on the worker thread");
                // The wait form is hidden once the refusal has been shown.
                Assert.False(waitform.Visible);
            });
        }

        [Fact]
        public void EmptyLicenceFieldOnANewDatabaseIsNotReportedAsCreated()
        {
            // Only kundenavn is empty, so the create is refused for the missing field.
            CreateRefused("kundenavn", (frm, create) => create.PerformClick());
            // A refused create must not leave the DBUPDATED text among the messages.
            Assert.DoesNotContain(InstalledDatabase.Messages, m => m.EndsWith(cJTApplicationText.GetJTText("DBUPDATED")));
        }

        [Fact]
        public void DefaultDataBeforeConnectShowsTheSetupMessage()
        {
            Form frm = Opened();
            Click(frm, "btninsertdefaults_Click");
            frm.Dispose();
            // Running default data before any connect gives the missing-setup message instead.
            Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith("Mangler oppsett i databasen for dette"));
        }
    }
}
