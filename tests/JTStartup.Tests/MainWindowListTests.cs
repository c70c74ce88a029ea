using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The main window (FENRIVIO) as a user works in it: the list of a navigator node with its
    /// captions, the focused row's detail panel, the row opened in an object window, and the
    /// search. Rows use ids 810000-819999.
    /// </summary>
    public class MainWindowListTests
    {
        /// <summary>Two plants at the top of the equipment tree, then the FENRIVIO window shown.</summary>
        private static Form Open()
        {
            cDBConn conn = InstalledDatabase.Connect();
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, "delete from utstyr where objid between ? and ?", 810001, 810002));
            string sql = "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, sted, timestamp) values (?, 0, 'U', 1, ?, ?, ?, 1)";
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, 810001, "Pumpestasjon S17A", "PS17A", "Sør"));
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, 810002, "Renseanlegg S17A", "RA17A", "Nord"));
            conn.CloseDB();
            return InstalledDatabase.OpenMain("FENRIVIO");
        }

        private static System.Collections.Generic.IEnumerable<T> AllOf<T>(Control c) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is T) yield return (T)k;
                foreach (T t in AllOf<T>(k)) yield return t;
            }
        }

        [Fact]
        public void FenrivioListsANodesRowsShowsTheFocusedOneAndOpensIt()
        {
            Form frm = Open();
            try
            {
                SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm);
                nav.Groups["Utstyr"].Expanded = true;
                TreeView tree = InstalledDatabase.Find<TreeView>(nav.Groups["Utstyr"].ControlContainer);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Anlegg");
                Application.DoEvents();

                // The list: the node's rows, with the captions of the equipment list (listledetekster).
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                Assert.Contains("Navn", list.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Contains("Pumpestasjon S17A", InstalledDatabase.Column(list, "navn"));
                // Each captioned column is one the node's query selects, so it shows the row's value.
                DataTable rows = (DataTable)list.DataSource;
                Assert.All(list.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible), c => Assert.True(rows.Columns.Contains(c.DataPropertyName), c.HeaderText));
                Assert.Contains("PS17A", InstalledDatabase.Column(list, "k1"));
                Assert.Contains("Renseanlegg S17A", InstalledDatabase.Column(list, "navn"));

                // The detail panel follows the focused row.
                list.MainView.FocusedRowHandle = System.Array.IndexOf(InstalledDatabase.Column(list, "navn"), "Renseanlegg S17A");
                Application.DoEvents();
                Control detail = frm.Controls.Find("pan_detformpanel", true).Single();
                Assert.Equal("Renseanlegg S17A", InstalledDatabase.Field(detail, "NAVN"));
                Assert.Equal("Nord", InstalledDatabase.Field(detail, "STED"));

                // The list's open command shows the row's object in its own window.
                Assert.NotEqual("J", NordeNia.cStartData.ShowAllWindowsAsDialog);
                ((SeldaNex.IJTHasPopUp)list).ViewJTItem("Get");
                Application.DoEvents();
                Form window = SeldaNex.cJTEvent.FormWindow;
                Assert.IsType<SeldaNex.cObjectWindow>(window);
                Assert.Equal("Renseanlegg S17A", InstalledDatabase.Field(window, "NAVN"));
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void FenrivioSearchListsTheMatchingObjectsAndNoneWithoutAMatch()
        {
            Form frm = Open();
            try
            {
                InstalledDatabase.Search(frm, "s17a", "Anlegg og utstyr");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                Assert.Equal(new[] { "Pumpestasjon S17A", "Renseanlegg S17A" }, InstalledDatabase.Column(list, "navn").OrderBy(s => s).ToArray());
                Assert.Contains("Sted", list.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                InstalledDatabase.Search(frm, "s17a-ingen", "Anlegg og utstyr");
                Assert.Equal(0, InstalledDatabase.List(frm).RowsCount);
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
