/*
 * Runs the work order and defect start types on equipment and work orders the tests insert
 * themselves, then edits and saves the window each returns and reads the result back with SQL.
 * Insert and Read each open, use and dispose their own connection, and Insert commits, so the rows
 * are in place before the start type runs. Shown displays the form so its field bindings are live,
 * and Enter writes a value through those bindings the way leaving a field would. A start with no
 * equipment, or with an id that no row has, must return no window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using SeldaNex;
using WELDEBEX;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The work order and defect start types (JTNewWO, JTViewWO, JTExecuteWO, JTNewDefect) on
    /// equipment and work orders of their own (ids 500000-599999).
    /// </summary>
    public class WorkOrderStartTests
    {
        private static void Insert(string sql, params object[] values)
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Execute returns OK on success; any other text fails the assert before the commit.
            Assert.Equal("OK", cDBQuery.Execute(conn, sql, values));
            // Commits so a later connection, such as the start type's, sees the rows.
            conn.Commit();
            conn.Dispose();
        }

        private static void AddEquipment(int objid)
        {
            // Level 3 equipment under parent 1; alt_k is ALT followed by the objid, which the altK
            // start argument looks up.
            Insert("insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, k2, k3, alt_k) values (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                objid, 1, "U", 3, "Pumpe " + objid, "ANDREBYDELER", "ANDREANLEGG", "P" + objid, "ALT" + objid);
        }

        private static void AddWorkOrder(int objectid, int objid)
        {
            // Status A with plan and due dates of today, tied to the equipment through objid.
            Insert("insert into t24jobb_historikk (objectid, objid, navn, status_k, jobbspes_k, kategori, plan_dato, forf_dato) values (?, ?, ?, ?, ?, ?, ?, ?)",
                objectid, objid, "Skift lager " + objectid, "A", "++", "OH", DateTime.Today, DateTime.Today);
        }

        private static string Read(string sql, params object[] values)
        {
            cDBConn conn = InstalledDatabase.Connect();
            string s = cDBQuery.Text(conn, sql, values);
            conn.Dispose();
            return s;
        }

        /// <summary>The window shown, as the user sees it (bindings live).</summary>
        private static cObjectWindow Shown(Form frm)
        {
            // Fails with the collected messages when the start returned null or another form type.
            Assert.True(frm is cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            // Shows the form so its bindings are live as on the user's screen; DoEvents lets it
            // finish loading.
            frm.Show();
            Application.DoEvents();
            return (cObjectWindow)frm;
        }

        private static DevExpress.XtraEditors.BaseEdit Field(cObjectWindow win, string name)
        {
            // The control is cast to the editor base type; a control of another type throws
            // InvalidCastException.
            return (DevExpress.XtraEditors.BaseEdit)win.ObjectForm.GetControl(name);
        }

        /// <summary>Types a value in a field and leaves it (the binding writes it to the row).</summary>
        private static void Enter(cObjectWindow win, string name, object value)
        {
            DevExpress.XtraEditors.BaseEdit edit = Field(win, name);
            edit.EditValue = value;
            // Setting EditValue alone leaves the row unchanged; WriteValue pushes each binding's
            // value into the row, as leaving the field would.
            foreach (Binding b in edit.DataBindings)
                b.WriteValue();
        }

        [Fact]
        public void NewWorkOrderIsSavedOnTheEquipment()
        {
            AddEquipment(500101);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTNewWO", "objectid=500101")))
            {
                Enter(win, "NAVN", "Skift pakning");
                Assert.True(win.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            // Saving sets status A and fills ordre_id with the logged-on user.
            Assert.Equal("Skift pakning|A|DRAVORIA", Read("select navn || '|' || status_k || '|' || ordre_id from t24jobb_historikk where objid = ?", 500101));
        }

        [Fact]
        public void NewWorkOrderSavedAsCancelledLeavesOutTheResourceAddedToIt()
        {
            AddEquipment(500107);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTNewWO", "objectid=500107")))
            {
                Enter(win, "NAVN", "Avlyst ettersyn");
                Enter(win, "STATUS_K", "I");
                System.Data.DataTable res = win.ObjectForm.FormDataSet.Tables["t135ressurser_p"];
                // The resource row is added straight to the form's table, without going through
                // any editor.
                System.Data.DataRow row = res.NewRow();
                row["restype"] = "P";
                row["timer"] = 2;
                res.Rows.Add(row);
                Assert.True(win.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            Assert.Equal("Avlyst ettersyn|I", Read("select navn || '|' || status_k from t24jobb_historikk where objid = ?", 500107));
            Assert.Equal("0", Read("select count(*) from t135ressurser where objectid in (select objectid from t24jobb_historikk where objid = ?)", 500107));
        }

        [Fact]
        public void NewWorkOrderFindsTheEquipmentByItsAlternativeKey()
        {
            AddEquipment(500102);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTNewWO", "altK=ALT500102")))
            {
                // The alternative key was resolved to the equipment's objid in the new work order
                // row.
                Assert.Equal("500102", win.ObjectForm.FormDataSet.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
            }
        }

        [Fact]
        public void ViewWorkOrderShowsIt()
        {
            AddEquipment(500103);
            AddWorkOrder(500203, 500103);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTViewWO", "objectid=500203")))
            {
                Assert.Equal("Skift lager 500203", Field(win, "NAVN").EditValue);
                Assert.Equal("A", Field(win, "STATUS_K").EditValue);
            }
        }

        [Fact]
        public void ExecuteWorkOrderRecordsItsExecution()
        {
            AddEquipment(500104);
            AddWorkOrder(500204, 500104);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTExecuteWO", "objectid=500204")))
            {
                // The execute type opens with status U already set, before anything is saved.
                Assert.Equal("U", Field(win, "STATUS_K").EditValue);
                Assert.True(win.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            Assert.Equal("U|DRAVORIA", Read("select status_k || '|' || rapp_id from t24jobb_historikk where objectid = ?", 500204));
            // Saving records a start date as well as the status and rapp_id.
            Assert.NotEqual("", Read("select pabegynt_dato from t24jobb_historikk where objectid = ?", 500204));
        }

        [Fact]
        public void NewDefectIsSavedOnTheEquipment()
        {
            AddEquipment(500105);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTNewDefect", "objectid=500105")))
            {
                Enter(win, "DATO", DateTime.Today);
                Enter(win, "NAVN", "Lekkasje");
                Enter(win, "FEILTEKST", "Drypper fra pakningen");
                Assert.True(win.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            // The user entered only name and text; kategori, type and status come out as F, F and
            // R.
            Assert.Equal("Lekkasje|Drypper fra pakningen|F|F|R", Read("select navn || '|' || feiltekst || '|' || kategori || '|' || type || '|' || status from t119feil where objid = ?", 500105));
            // .Date drops any time of day stored in dato.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Read("select dato from t119feil where objid = ?", 500105)).Date);
            // An open defect (type F, status not L): FENRIVIO's "Åpne feilmeldinger" (stored query 863) lists it.
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            InstalledDatabase.ClickLink(frm, "Feil", "Åpne feilmeldinger");
            Assert.Contains(Read("select objectid from t119feil where objid = ?", 500105), InstalledDatabase.Column(InstalledDatabase.List(frm), "objectid"));
            frm.Dispose();
        }

        [Fact]
        public void NewDefectTakesTheDateTheUserTicks()
        {
            AddEquipment(500106);
            using (cObjectWindow win = Shown(InstalledDatabase.Start("JTAppType=JTNewDefect", "objectid=500106")))
            {
                // Single fails the test unless the DATO editor holds exactly one DateTimePicker.
                DateTimePicker picker = Field(win, "DATO").Controls.OfType<DateTimePicker>().Single();
                picker.Checked = true;
                // OnMouseUp is protected, so reflection raises the click on the ticked box; the
                // date then comes from the picker, not from Enter.
                typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(picker, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Enter(win, "NAVN", "Lekkasje");
                Assert.True(win.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Read("select dato from t119feil where objid = ?", 500106)).Date);
        }

        [Theory]
        [InlineData("JTAppType=JTNewWO")]
        [InlineData("JTAppType=JTNewDefect")]
        public void NoEquipmentGivesInvalidEquipmentId(string apptype)
        {
            // No objectid and no altK: the start returns no window and reports the INVALIDEQUIPID
            // user message.
            Assert.Null(InstalledDatabase.Start(apptype));
            Assert.Contains(InstalledDatabase.Messages, m => m.Contains(cJTApplicationText.GetUserMessage("INVALIDEQUIPID")));
        }

        [Fact]
        public void UnknownWorkOrderOpensNoWindow()
        {
            // No test inserts 599999, so neither start type finds a work order for it.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTViewWO", "objectid=599999"));
            Assert.Null(InstalledDatabase.Start("JTAppType=JTExecuteWO", "objectid=599999"));
        }
    }
}
