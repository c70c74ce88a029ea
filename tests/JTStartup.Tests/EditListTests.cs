/*
 * Drives the receipt edit list of the AddToJTDiary main window as a user would and checks what
 * reaches t142mottak. Open resets the receipts to two known rows and opens the window; Type edits
 * one cell through the grid's editor; Click fires a ribbon button by its event tag. Saved reads
 * the stored notes back, sorted, for comparison. Each test disposes its window and connection in
 * finally, so a failed assertion still closes the window.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using SeldaNex;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// AddToJTDiary's edit list of receipts (GARDETOMain "ListEdit" on the event ShowEditList_MOTTAK),
    /// edited as a user does: cells typed, the new item row, the ribbon's Slett and Lagre; on receipts
    /// of ids 240000-249999.
    /// </summary>
    public class EditListTests
    {
        private static Form Open(cDBConn conn)
        {
            // The delete also matches notes starting with I24, because a receipt added through the
            // new item row may get an id outside 240000-249999.
            InstalledDatabase.Exec(conn, "delete from t142mottak where melding_id between 240000 and 249999 or merknad like 'I24%'");
            InstalledDatabase.Exec(conn, "insert into t142mottak (melding_id, status, mottatt_av, merknad) values (?, ?, ?, ?)", 240001, "N", "I24", "I24 Brev mottatt");
            InstalledDatabase.Exec(conn, "insert into t142mottak (melding_id, status, mottatt_av, merknad) values (?, ?, ?, ?)", 240002, "N", "I24", "I24 Faktura mottatt");
            // The window is opened after the inserts so the list loads both receipts.
            return InstalledDatabase.OpenMain("AddToJTDiary");
        }

        /// <summary>The cell of the row's field typed into and left, as a user does.</summary>
        private static void Type(cJTListGrid grid, int row, string field, string text)
        {
            // The column is found by its bound field, not its caption; First throws if the grid
            // has no such field.
            DataGridViewColumn col = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == field);
            grid.CurrentCell = grid.Rows[row].Cells[col.Index];
            // BeginEdit(true) selects the cell's whole text, setting the editor's text replaces
            // it, and EndEdit commits the value to the row.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>The ribbon's item of the event s_event clicked (Save; Delete of the focused row's group).</summary>
        private static void Click(Form frm, string s_event)
        {
            cJTRibbonControl ribbon = InstalledDatabase.Find<cJTRibbonControl>(frm);
            // Searches only the first ribbon page, across all its groups, and clicks the first
            // button whose tag text equals the event name.
            ribbon.Pages[0].Groups.SelectMany(g => g.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>()).Select(l => l.Item)
                .OfType<DevExpress.XtraBars.BarButtonItem>().First(i => i.Tag.ToString() == s_event).PerformClick();
            Application.DoEvents();
        }

        private static string[] Saved(cDBConn conn)
        {
            // Matches by mottatt_av as well as by note, so a written row with an empty note still
            // shows up; sorting by note makes the arrays comparable.
            return WELDEBEX.cDBQuery.Select(conn, "select merknad from t142mottak where mottatt_av = 'I24' or merknad like 'I24%' order by merknad")
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void AChangedAddedAndDeletedReceiptAreWrittenByLagre()
        {
            cDBConn conn = InstalledDatabase.Connect();
            Form frm = Open(conn);
            try
            {
                cJTListGrid grid = InstalledDatabase.All(frm).OfType<cJTListGrid>().First();
                // The list must be editable before any typing; otherwise the edits below would not
                // reach the rows.
                Assert.True(grid.MainView.OptionsBehavior.Editable, string.Join(" | ", InstalledDatabase.Messages));
                // Row positions are looked up by note, so the test does not rely on the grid's row
                // order.
                string[] notes = InstalledDatabase.Column(grid, "merknad");
                Type(grid, System.Array.IndexOf(notes, "I24 Brev mottatt"), "merknad", "I24 Brev lest");
                // The last row is the new item row, and typing into it adds a receipt.
                Assert.True(grid.MainView.IsNewItemRow(grid.MainView.RowCount - 1));
                Type(grid, grid.MainView.RowCount - 1, "merknad", "I24 Pakke mottatt");
                // The index is read again from the grid's current rows after the edits, before the
                // receipt to delete is focused.
                grid.MainView.FocusedRowHandle = System.Array.IndexOf(InstalledDatabase.Column(grid, "merknad"), "I24 Faktura mottatt");
                Click(frm, "Delete");
                Click(frm, "Save");
                // The expected notes are the edited one and the added one, with no Faktura row, so
                // one save wrote all three changes.
                Assert.Equal(new[] { "I24 Brev lest", "I24 Pakke mottatt" }, Saved(conn));
            }
            finally
            {
                frm.Dispose();
                conn.Dispose();
            }
        }

        [Fact]
        public void AReceiptWithoutItsMandatoryNoteGivesTheMessageAndIsNotWritten()
        {
            cDBConn conn = InstalledDatabase.Connect();
            Form frm = Open(conn);
            try
            {
                cJTListGrid grid = InstalledDatabase.All(frm).OfType<cJTListGrid>().First();
                // Only mottatt_av is filled in the new row, which leaves its mandatory merknad
                // empty.
                Type(grid, grid.MainView.RowCount - 1, "mottatt_av", "I24");
                Click(frm, "Save");
                Assert.Contains(InstalledDatabase.Messages, m => m.Contains("Merknad"));
                // The notes are still the two originals: the new receipt was not written, and
                // since Saved also matches mottatt_av I24, a written empty-note row would have
                // shown up.
                Assert.Equal(new[] { "I24 Brev mottatt", "I24 Faktura mottatt" }, Saved(conn));
            }
            finally
            {
                frm.Dispose();
                conn.Dispose();
            }
        }

        /// <summary>Lagre shows the status bar's saved icon; the window's own thread hides it again, not the timer's.</summary>
        [Fact]
        public void LagreShowsTheSavedIconAndTheWindowsOwnThreadHidesItAgain()
        {
            cDBConn conn = InstalledDatabase.Connect();
            Form frm = Open(conn);
            try
            {
                // The status bar item is found through its tag, a link to the ribbon item named
                // confirmSave; Single requires exactly one such item.
                ToolStripItem icon = InstalledDatabase.All(frm).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
                    .Single(i => i.Tag is DevExpress.XtraBars.BarItemLink && ((DevExpress.XtraBars.BarItemLink)i.Tag).Item.Name == "confirmSave");
                System.Collections.Generic.List<int> threads = new System.Collections.Generic.List<int>();
                // Records the thread of every visibility change, both the show on save and the
                // later hide.
                icon.VisibleChanged += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
                cJTListGrid grid = InstalledDatabase.All(frm).OfType<cJTListGrid>().First();
                Type(grid, System.Array.IndexOf(InstalledDatabase.Column(grid, "merknad"), "I24 Brev mottatt"), "merknad", "I24 Brev lest");
                Click(frm, "Save");
                Assert.True(icon.Available, string.Join(" | ", InstalledDatabase.Messages));
                // The icon goes 1250 ms after the save.
                System.DateTime until = System.DateTime.Now.AddSeconds(3);
                // Pumps messages in 20 ms steps for at most 3 s, because the hide only happens
                // while the window's messages are processed.
                while (icon.Available && System.DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.False(icon.Available);
                // Comparing with a one-element array proves at least one change was recorded and
                // that every change ran on the test's own thread, which owns the window.
                Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads.Distinct().ToArray());
            }
            finally
            {
                frm.Dispose();
                conn.Dispose();
            }
        }
    }
}
