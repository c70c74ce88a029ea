using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// A lease (LEALEASE) of the lease tree and list in the generic object form (zz_s17k: its objektledetekster
    /// and the grid of its rental objects), and the tree's status node above it. Rows use ids 980000-989999.
    /// </summary>
    public class LeaseWindowTests
    {
        [Fact]
        public void LeaseShowsInTheDetailPanelAndOpensFromTheListInItsWindowWithItsRentalObjects()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from leasepro where leasepro_id = ?", 980011);
            InstalledDatabase.Exec(conn, "delete from lealease where lealease_id = ?", 980010);
            InstalledDatabase.Exec(conn, "insert into lealease (lealease_id, lease_ident, description, lea_type, lea_status, leainv_type, rep_name, date_created) values (?, ?, ?, ?, ?, ?, ?, ?)",
                980010, "S17K-L1", "Leie Bygg A S17K", "LEIE", "AKTIV", "F", "Leietaker S17K", System.DateTime.Today);
            InstalledDatabase.Exec(conn, "insert into leasepro (leasepro_id, lealease_id, pro_code, probld_code, area) values (?, ?, ?, ?, ?)", 980011, 980010, "S17K-P1", "S17K-B1", 250);
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            try
            {
                TreeNode root = InstalledDatabase.TreeRoot(frm, "Leiekontrakter", "Leiekontrakter etter status");
                // The status node above the leases shows its status (zz_s20a: its layout).
                root.TreeView.SelectedNode = InstalledDatabase.Child(root, "Aktiv");
                Application.DoEvents();
                SeldaNex.cObjectForm detail = InstalledDatabase.Detail(frm);
                Assert.Equal("AKTIV", InstalledDatabase.Value(detail, "LEA_STATUS"));
                root.TreeView.SelectedNode = InstalledDatabase.Child(InstalledDatabase.Child(InstalledDatabase.Child(InstalledDatabase.Child(root, "Aktiv"), "Leiekontrakt"), "Faktura"), "Leie Bygg A S17K");
                Application.DoEvents();
                detail = InstalledDatabase.Detail(frm);
                Assert.Equal("Leie Bygg A S17K", InstalledDatabase.Value(detail, "DESCRIPTION"));
                // The module's link lists the new leases; a double-click on a row runs Get.
                InstalledDatabase.ClickLink(frm, "Leiekontrakter", "Nye kontrakter siste 30 dager");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                Form window = InstalledDatabase.OpenRow(list, "lealease_id", "980010");
                Assert.Equal("Aktiv", InstalledDatabase.Column(list, "dsp_status")[list.MainView.FocusedRowHandle]);
                Assert.Equal("S17K-L1", InstalledDatabase.Value(window, "LEASE_IDENT"));
                Assert.Equal("Leietaker S17K", InstalledDatabase.Value(window, "REP_NAME"));
                SeldaNex.cJTDetailGridControl grid = (SeldaNex.cJTDetailGridControl)window.Controls.Find("LEALEASE_LEASEPRO", true).Single();
                Assert.Equal("S17K-B1", grid.MainView.GetDataRow(0)["probld_code"].ToString());
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
