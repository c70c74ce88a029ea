/*
 * Seeds a three-level equipment chain, opens object windows through InstalledDatabase.Start with
 * JTAppType arguments, and checks both what the window shows and what a save writes back. Each
 * test that needs rows calls AddEquipment first, then Window, then edits through Type or the
 * editor's own text box. It saves, disposes the window, and only then reads the row back with Read
 * on a connection of its own. Ids 499999 and "H18A-NONE" are inserted by no test, so they drive
 * the paths where Start returns null and leaves a message.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using JTStartup;
using NordeNia;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The object window start types (JTViewObject, JTShowObjectProperties, JTShowEquip,
    /// JTShowAreaForEquip, JTShowGroupForEquip) and the receipt form (NyttKvittSkjema), on rows
    /// with ids 400000-499999.
    /// </summary>
    public class ObjectWindowTests
    {
        // An area (level 1), a group in it (level 2) and an equipment in the group (level 3); the
        // start types find the area and the group by their codes, with "." below the last level.
        private static void AddEquipment()
        {
            // Rows 400001-400003 are deleted before they are inserted, so a rerun does not collide
            // with the previous run's rows and every test starts from the same values.
            cDBConn conn = InstalledDatabase.Connect();
            WELDEBEX.cDBQuery.Execute(conn, "delete from utstyr where objid between ? and ?", 400001, 400003);
            string sql = "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, k2, k3, alt_k, sted, timestamp) values (?, ?, 'U', ?, ?, ?, ?, ?, ?, ?, 1)";
            // The parent_objid chain runs 0 → 400001 → 400002, with nivaa 1, 2 and 3. Each insert
            // must return "OK", so a failed insert stops the test here rather than at a later
            // field check.
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, 400001, 0, 1, "H18A område", "H18A", ".", ".", "H18A-A", "Nord"));
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, 400002, 400001, 2, "H18A gruppe", "H18A", "G1", ".", "H18A-G", "Nord"));
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, 400003, 400002, 3, "H18A pumpe", "H18A", "G1", "E1", "H18A-E", "Bod 1"));
            // The commit makes the rows visible to the connection the started window opens.
            conn.Commit();
            conn.Dispose();
        }

        private static Control Field(Form frm, string name)
        {
            // The search is recursive through nested containers. When several controls share the
            // name, the first match is returned.
            Control[] found = frm.Controls.Find(name, true);
            // The application's messages are joined into the failure text, so a missing field
            // shows why the form did not load.
            Assert.True(found.Length > 0, name + " | " + string.Join(" | ", InstalledDatabase.Messages));
            return found[0];
        }

        // The new value as a user leaves it in the field: the field's binding writes it to the row.
        private static void Type(Control field, object value)
        {
            ((DevExpress.XtraEditors.BaseEdit)field).EditValue = value;
            // WriteValue pushes EditValue into the bound row at once, instead of waiting for the
            // editor to lose focus, so a following Save sees the new value.
            field.DataBindings["EditValue"].WriteValue();
        }

        /// <summary>The window the start opens, shown as the user sees it (bindings live).</summary>
        private static SeldaNex.cObjectWindow Window(params string[] args)
        {
            // Start returns null when the object is not found. That case is covered by the tests
            // that assert null directly.
            Form frm = InstalledDatabase.Start(args);
            Assert.True(frm is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            // Showing the form and pumping messages creates its handles, so the field bindings are
            // active before any field is read or typed into.
            frm.Show();
            Application.DoEvents();
            return (SeldaNex.cObjectWindow)frm;
        }

        private static string Read(string sql, params object[] values)
        {
            // A fresh connection reads what was committed, not what the window still holds in
            // memory.
            cDBConn conn = InstalledDatabase.Connect();
            string s = WELDEBEX.cDBQuery.Text(conn, sql, values);
            conn.Dispose();
            return s;
        }

        [Fact]
        public void ShowEquipShowsTheEquipmentAndSavesAChangedField()
        {
            AddEquipment();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowEquip", "objectid=400003");
            Assert.Equal("H18A pumpe", Field(frm, "NAVN").Text);
            Assert.Equal("Bod 1", Field(frm, "STED").Text);
            // STED goes from "Bod 1" to "Bod 2". The value is read back from utstyr only after
            // Save and Dispose.
            Type(Field(frm, "STED"), "Bod 2");
            Assert.True(frm.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            Assert.Equal("Bod 2", Read("select sted from utstyr where objid = ?", 400003));
        }

        [Fact]
        public void ShowEquipSavesWhatTheUserTypedWhenTheToolbarSaveIsClicked()
        {
            AddEquipment();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowEquip", "objectid=400003");
            // Setting the inner TextBox text, without WriteValue, leaves the change only in the
            // editor. The test checks that the toolbar save picks up text not yet written to the
            // row.
            Field(frm, "STED").Controls.OfType<TextBox>().Single().Text = "Bod 3";
            // The save button is found by its localized MSave text in any nested ToolStrip. Single
            // fails if there is none or more than one.
            Strips(frm).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == cJTApplicationText.GetUserMessage("MSave")).PerformClick();
            frm.Dispose();
            Assert.Equal("Bod 3", Read("select sted from utstyr where objid = ?", 400003));
        }

        private static System.Collections.Generic.IEnumerable<ToolStrip> Strips(Control ctl)
        {
            // Depth-first: a strip is yielded before any strips inside it.
            foreach (Control c in ctl.Controls)
            {
                if (c is ToolStrip) yield return (ToolStrip)c;
                foreach (ToolStrip t in Strips(c)) yield return t;
            }
        }

        [Fact]
        public void WindowShowingAnotherObjectReportsItsCloseOnce()
        {
            AddEquipment();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowEquip", "objectid=400003");
            WELDEBEX.cNodeType group = new WELDEBEX.cNodeType();
            group.NodeCode = "400002";
            group.NodeType = "UTSTYR";
            group.ObjectCategory = "U";
            group.ObjectCatType = "EQUIP";
            // The open window is switched from the equipment 400003 to its group 400002 without
            // opening a new window.
            frm.ChangeForm(group, "Get_Equip", "", false);
            Assert.Equal("H18A gruppe", Field(frm, "NAVN").Text);
            int i_closes = 0;
            // The handler is attached after ChangeForm, so only events raised by Close and Dispose
            // are counted. Dispose after Close must not report a second "Close".
            frm.jtwindowupdated += (sender, e) => { if (((WELDEBEX.cJTEventArgs)e).EventType == "Close") i_closes++; };
            frm.Close();
            frm.Dispose();
            Assert.Equal(1, i_closes);
        }

        [Fact]
        public void ShowEquipFindsTheEquipmentByItsAlternativeCode()
        {
            AddEquipment();
            // altK is matched against alt_k, so "H18A-E" finds row 400003.
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowEquip", "altK=H18A-E");
            Assert.Equal("H18A pumpe", Field(frm, "NAVN").Text);
            frm.Dispose();
        }

        [Fact]
        public void ShowEquipWithAnUnknownAlternativeCodeSaysTheEquipmentDoesNotExist()
        {
            // No rows are added here. The lookup fails, Start returns null, and the message ends
            // with the EQUIPNOTEXISTS text.
            Form frm = InstalledDatabase.Start("JTAppType=JTShowEquip", "altK=H18A-NONE");
            Assert.Null(frm);
            Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS")));
        }

        [Fact]
        public void ShowAreaForEquipShowsTheAreaOfTheEquipment()
        {
            AddEquipment();
            // From 400003 the area is two levels up, 400003 → 400002 → 400001, so NAVN shows the
            // level-1 row.
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowAreaForEquip", "objectid=400003");
            Assert.Equal("H18A område", Field(frm, "NAVN").Text);
            frm.Dispose();
        }

        [Fact]
        public void ShowGroupForEquipShowsTheGroupOfTheEquipment()
        {
            AddEquipment();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowGroupForEquip", "altK=H18A-E");
            Assert.Equal("H18A gruppe", Field(frm, "NAVN").Text);
            frm.Dispose();
        }

        [Fact]
        public void ShowGroupForEquipWithAnUnknownIdSaysTheEquipmentDoesNotExist()
        {
            Form frm = InstalledDatabase.Start("JTAppType=JTShowGroupForEquip", "objectid=499999");
            Assert.Null(frm);
            Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith(cJTApplicationText.GetUserMessage("EQUIPNOTEXISTS")));
        }
    
        [Fact]
        public void ViewObjectShowsTheObjectOfTheIdAndSavesAChangedField()
        {
            AddEquipment();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTViewObject", "objectid=400002");
            Assert.Equal("H18A gruppe", Field(frm, "NAVN").Text);
            Type(Field(frm, "DRIFTSMERK"), "DM-7");
            Assert.True(frm.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            Assert.Equal("DM-7", Read("select driftsmerk from utstyr where objid = ?", 400002));
        }

        [Fact]
        public void ViewObjectWithAnUnknownIdSaysThereIsNoObject()
        {
            Form frm = InstalledDatabase.Start("JTAppType=JTViewObject", "objectid=499999");
            Assert.Null(frm);
            Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith(cJTApplicationText.GetUserMessage("NOOBJECT")));
        }

        [Fact]
        public void ViewObjectWithoutVariantsKeepsTheStatusOfTheWorkOrder()
        {
            AddEquipment();
            cDBConn conn = InstalledDatabase.Connect();
            // Job history row 400010 points at equipment 400003 with status_k "U". The window is
            // expected to carry that status as ObjectCatType2.
            WELDEBEX.cDBQuery.Execute(conn, "delete from t24jobb_historikk where objectid = ?", 400010);
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, "insert into t24jobb_historikk (objectid, objid, navn, status_k) values (?, ?, ?, ?)", 400010, 400003, "H18A kontroll", "U"));
            conn.Commit();
            conn.Dispose();
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTViewObject", "objectid=400010");
            Assert.Equal("U", frm.ObjectForm.FormCallingnode.ObjectCatType2);
            frm.Dispose();
        }

        [Fact]
        public void ShowObjectPropertiesShowsTheEquipmentOfTheCategory()
        {
            AddEquipment();
            // Category "U" matches the kategori every seeded row is inserted with.
            SeldaNex.cObjectWindow frm = Window("JTAppType=JTShowObjectProperties", "objectid=400001", "category=U");
            Assert.Equal("H18A område", Field(frm, "NAVN").Text);
            Assert.Equal("Nord", Field(frm, "STED").Text);
            frm.Dispose();
        }

        [Fact]
        public void NewReceiptFormOnTheEquipmentIsSaved()
        {
            AddEquipment();
            // Both objid and objectid name the equipment 400003. The saved receipt row is found by
            // its ANSVARLIG text and must hold objectid 400003.
            SeldaNex.cObjectWindow frm = Window("JTAppType=NyttKvittSkjema", "skjemakat=STD", "objid=400003", "objectid=400003", "objcat=U");
            Type(Field(frm, "ANSVARLIG"), "H18A ansvarlig");
            Assert.True(frm.ObjectForm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            Assert.Equal("400003", Read("select objectid from t264kvittskjema where ansvarlig = ?", "H18A ansvarlig"));
        }

        [Fact]
        public void NewCustomerFormReportsItsSaveAsSaved()
        {
            AddEquipment();
            Window("JTAppType=JTShowEquip", "objectid=400003").Dispose();
            // The customer form is built directly with a New_ECOREP node. The name is set in the
            // first row of its ecorep table rather than through a field.
            using (SeldaNex.KundeRepUI frm = new SeldaNex.KundeRepUI(new WELDEBEX.cNodeType { NodeEvent = "New_ECOREP", ObjectCategory = "" }, "New_ECOREP", false))
            {
                frm.FormDataSet.Tables["ecorep"].Rows[0]["name"] = "H18A kunde";
                Assert.True(frm.Save(), string.Join(" | ", InstalledDatabase.Messages));
            }
            // A non-empty ecorep_id for that name shows the row reached the database, not only
            // that Save returned true.
            Assert.False(string.IsNullOrEmpty(Read("select ecorep_id from ecorep where name = ?", "H18A kunde")));
        }
    }
}
