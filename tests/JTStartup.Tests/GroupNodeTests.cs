using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The group nodes of the main window's navigator (property groups, ground property categories,
    /// park groups) show the group's name, which their rows hold in group_name, and are keyed by the group's code.
    /// Rows use ids 1010000-1019999, codes S20D-.
    /// </summary>
    public class GroupNodeTests
    {
        [Fact]
        public void PropertyGroupNodeShowsTheGroupNameAndTheGroupInTheDetailPanel()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from progroup where progroup_code = ?", "S20D-G1");
            InstalledDatabase.Exec(conn, "insert into progroup (progroup_code, group_name, objid) values (?, ?, ?)", "S20D-G1", "Eiendomsgruppe S20D", 1010001);
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            TreeNode root = InstalledDatabase.TreeRoot(frm, "Eiendommer", "Eiendomsgrupper");
            root.Expand();
            Assert.Contains("Eiendomsgruppe S20D", root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The node's key is the group's code (its category's pk_felt), not its objid: the detail panel shows the group.
            root.TreeView.SelectedNode = InstalledDatabase.Child(root, "Eiendomsgruppe S20D");
            Application.DoEvents();
            SeldaNex.cObjectForm detail = InstalledDatabase.Detail(frm);
            Assert.Equal("S20D-G1", InstalledDatabase.Value(detail, "PROGROUP_CODE"));
            frm.Dispose();
        }
    }
}
