/*
 * Checks main windows that depend on the install's setup rows: the analysis window's
 * latest-analyses link, the district lists of two main windows, and the start page setup. Each
 * test seeds the rows it reads, opens a main window through InstalledDatabase.OpenMain and
 * disposes it in finally. District holds the steps the two district lists share. It selects the
 * root, checks the headers and focuses the seeded district. It then reads the detail panel and
 * opens the district in its own window through the list's Get item.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// Main windows on the install's setup rows (zz_s17f): the analysis window's "Sist utførte
    /// analyser", the district lists of the property and park windows, and the start page setup.
    /// Rows use ids 910000-919999.
    /// </summary>
    public class SetupRowTests
    {
        [Fact]
        public void LatestAnalysesListsTheAnalysesOfRevisionZeroNewestFirst()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t163rcm_analyse where analyse_id between ? and ?", 910001, 910003);
            string sql = "insert into t163rcm_analyse (analyse_id, kategori, revisjon, analyseobjekt_tekst, utfort_dato) values (?, ?, ?, ?, ?)";
            // Two analyses of revision 0, two days and one day old, and a newer one of revision 1.
            // The list must keep the first two, newest first, and leave out 910003 although it is
            // the newest.
            InstalledDatabase.Exec(conn, sql, 910001, "RCM", 0, "Pumpe S17F", System.DateTime.Today.AddDays(-2));
            InstalledDatabase.Exec(conn, sql, 910002, "GROV", 0, "Vifte S17F", System.DateTime.Today.AddDays(-1));
            InstalledDatabase.Exec(conn, sql, 910003, "RCM", 1, "Pumpe S17F rev", System.DateTime.Today);
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("JTRCM");
            try
            {
                InstalledDatabase.ClickLink(frm, "RCM", "Sist utførte analyser");
                // The link's query must run without a duplicate-column error from the database.
                Assert.DoesNotContain(InstalledDatabase.Messages, m => m.Contains("Duplicate column"));
                // Only ids starting with 91000 are kept, which covers 910001 to 910009, so other
                // analyses in the install do not change the order being checked.
                string[] ids = InstalledDatabase.Column(InstalledDatabase.List(frm), "objectid").Where(s => s.StartsWith("91000")).ToArray();
                Assert.Equal(new[] { "910002", "910001" }, ids);
                Assert.Contains("Vifte S17F", InstalledDatabase.Column(InstalledDatabase.List(frm), "analyseobjekt_tekst"));
                // The captions must appear in exactly this order.
                Assert.Equal(new[] { "Analyse", "Analyseobjekt", "Kategori", "Utført av", "Utført", "Risiko" }, InstalledDatabase.Captions(InstalledDatabase.List(frm)));
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>A module's "Bydeler" root: the districts with captions, the focused one in the detail panel, opened in its own window.</summary>
        private static void District(Form frm, string s_module)
        {
            TreeNode root = InstalledDatabase.TreeRoot(frm, s_module, "Bydeler");
            root.TreeView.SelectedNode = root;
            Application.DoEvents();
            SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
            // Header texts are compared directly here and must be exactly Bydel, then Navn.
            Assert.Equal(new[] { "Bydel", "Navn" }, list.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
            // The seeded district's index in the protown_code column is used as the focused row
            // handle. Focusing it is expected to fill the detail panel named pan_detformpanel.
            list.MainView.FocusedRowHandle = System.Array.IndexOf(InstalledDatabase.Column(list, "protown_code"), "S17F");
            Application.DoEvents();
            Assert.Equal("Bydel S17F", InstalledDatabase.Field(frm.Controls.Find("pan_detformpanel", true).Single(), "NAME"));
            ((SeldaNex.IJTHasPopUp)list).ViewJTItem("Get");
            Application.DoEvents();
            // Get is expected to leave the window it opened in cJTEvent.FormWindow. The window is
            // read after messages are pumped and then disposed here.
            Form window = SeldaNex.cJTEvent.FormWindow;
            Assert.Equal("Bydel S17F", InstalledDatabase.Field(window, "NAME"));
            window.Dispose();
        }

        [Fact]
        public void DistrictListsShowCaptionsTheFocusedDistrictAndOpenIt()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from protown where objid = ?", 910010);
            InstalledDatabase.Exec(conn, "insert into protown (protown_code, name, objid) values (?, ?, ?)", "S17F", "Bydel S17F", 910010);
            conn.CloseDB();
            // District reads the opened window only after Get returns and disposes it itself. It
            // therefore expects windows not to be shown as dialogs, so this setting must not be J.
            Assert.NotEqual("J", NordeNia.cStartData.ShowAllWindowsAsDialog);
            // Each entry is a main window name followed by the modules to check in it. JTEiendom
            // is checked for Eiendommer and Grunneiendommer, and FentaFen for Parkanlegg.
            foreach (string[] start in new[] { new[] { "JTEiendom", "Eiendommer", "Grunneiendommer" }, new[] { "FentaFen", "Parkanlegg" } })
            {
                Form frm = InstalledDatabase.OpenMain(start[0]);
                try
                {
                    foreach (string s_module in start.Skip(1))
                        District(frm, s_module);
                }
                finally
                {
                    frm.Dispose();
                }
            }
        }

        [Fact]
        public void MyPageSetupOffersTheStartPageQueryAndShowsItsPanel()
        {
            Form frm = InstalledDatabase.OpenMain("JTMyPageSetup");
            try
            {
                SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm);
                CheckedListBox items = InstalledDatabase.Find<CheckedListBox>(nav.Groups["MyPageSetup"].ControlContainer);
                // Exactly one item, "Mine snarveier", is expected to be checked in the setup list.
                Assert.Equal(new[] { "Mine snarveier" }, items.CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray());
                SeldaNex.cJTHome home = InstalledDatabase.Find<SeldaNex.cJTHome>(frm);
                // The home panel shows the item's name with a leading space, so the text is
                // matched with that space.
                Assert.Contains(InstalledDatabase.All(home), c => c.Text == " Mine snarveier");
                // The start page query must run without an unknown-column error.
                Assert.DoesNotContain(InstalledDatabase.Messages, m => m.Contains("Unknown column"));
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
