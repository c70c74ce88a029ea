using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// Nodes of the property main windows' trees in the detail panel: a right of use (an utstyr row
    /// of kategori 'R' at the top level) is a node of the equipment tree and shows itself there.
    /// Rows use ids 1020000-1029999, codes S20E-.
    /// </summary>
    public class PropertyNodeTests
    {
        [Fact]
        public void RightOfUseNodeOfTheEquipmentTreeShowsItselfInTheDetailPanel()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from utstyr where objid = ?", 1020001);
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, merk) values (?, ?, ?, ?, ?, ?, ?)", 1020001, 0, "R", 1, "Bruksrett S20E", "S20E-R1", "Veirett over tomten");
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            try
            {
                TreeNode root = InstalledDatabase.TreeRoot(frm, "Utstyr", "Anlegg");
                root.TreeView.SelectedNode = InstalledDatabase.Child(root, "Bruksrett S20E");
                Application.DoEvents();
                Control detail = InstalledDatabase.Detail(frm);
                Assert.Equal("S20E-R1", InstalledDatabase.Value(detail, "K1"));
                Assert.Equal("Bruksrett S20E", InstalledDatabase.Value(detail, "NAVN"));
            }
            finally
            {
                frm.Dispose();
                // The row stays out of the other tests' equipment trees.
                conn = InstalledDatabase.Connect();
                InstalledDatabase.Exec(conn, "delete from utstyr where objid = ?", 1020001);
                conn.CloseDB();
            }
        }
    }
}
