/*
 * Starts the program's main window for several app types and checks the navigator's modules, the
 * trees opened from root nodes, and window titles and layouts. Open starts an app type, insists on
 * a main window and handles queued messages so the navigator is built; Modules reads the
 * navigator's group captions in order; OpenRoot finds a module's root node, checks that module
 * became active, then expands and selects the node. Tests that need their own rows delete and
 * insert them first, so they can run again on the same database. The last test builds navigators
 * straight from jtmoduler and jtrotnoder rows to check the empty and unknown cases.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using JTDBConn;
using NordeNia;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The main windows (GARDETOMain) of JTStart's start types: the navigator's modules from
    /// jtmoduler, a root node opened to its children, a list filled from a node. Rows use ids
    /// 200000-299999.
    /// </summary>
    public class MainWindowTests
    {
        private static Form Open(string apptype)
        {
            // Every start type is passed as JTAppType with no other argument.
            Form frm = InstalledDatabase.Start("JTAppType=" + apptype);
            // Anything but a main window, null included when the start failed, fails with the app
            // type and the program's collected messages.
            Assert.True(frm is SeldaNex.GARDETOMain, apptype + ": " + string.Join(" | ", InstalledDatabase.Messages));
            frm.CreateControl();
            // The navigator is read only after the window's controls are created and its queued
            // messages are handled.
            Application.DoEvents();
            return frm;
        }

        private static string[] Modules(Form frm)
        {
            // Captions in navigator order; the tests compare whole arrays, so both order and count
            // matter.
            return InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm).Groups.Select(g => g.Caption).ToArray();
        }

        /// <summary>The module's tree, its root node named s_root opened.</summary>
        private static TreeNode OpenRoot(Form frm, string s_module, string s_root)
        {
            // The caller names the module and the root node; the module is then expected to be the
            // active one.
            TreeNode root = InstalledDatabase.TreeRoot(frm, s_module, s_root);
            Assert.Equal(s_module, InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm).ActiveModule);
            // Expanded and selected as a click would do, so the root's children are there for the
            // caller.
            root.Expand();
            root.TreeView.SelectedNode = root;
            Application.DoEvents();
            return root;
        }

        [Fact]
        public void FenrivioShowsItsModulesAndTheEquipmentTree()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Clears ids 200001-200003 first, so the inserts succeed on a database an earlier run
            // left rows in.
            InstalledDatabase.Exec(conn, "delete from utstyr where objid between ? and ?", 200001, 200003);
            // parent_objid 0 puts the station at the top of the tree, where the Anlegg root shows
            // it; both pumps point to 200001 at level 2.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn) values (?, ?, ?, ?, ?)", 200001, 0, "U", 1, "Pumpestasjon H17A");
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn) values (?, ?, ?, ?, ?)", 200002, 200001, "U", 2, "Pumpe P1");
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn) values (?, ?, ?, ?, ?)", 200003, 200001, "U", 2, "Pumpe P2");
            // The connection is closed before the start, which works on its own.
            conn.CloseDB();

            // FENRIVIO's twelve groups, in this order.
            Form frm = Open("FENRIVIO");
            Assert.Equal(new[] { "Mine sider", "Søk", "Snarveier", "Anlegg og utstyr", "Eiendommer og bygg", "Arbeidsordrer", "Jobbplan",
                "Jobbspesifikasjoner", "Feil og avvik", "Dokumenter og bilder", "Meldinger", "Rapporter" }, Modules(frm));
            // ActiveModule reports the module name Utstyr, not a group caption.
            TreeNode root = OpenRoot(frm, "Utstyr", "Anlegg");
            TreeNode station = root.Nodes.Cast<TreeNode>().First(n => n.Text == "Pumpestasjon H17A");
            // Expanding the station fills in its children, which must be exactly the two pumps in
            // this order.
            station.Expand();
            Assert.Equal(new[] { "Pumpe P1", "Pumpe P2" }, station.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            frm.Dispose();
        }

        [Fact]
        public void DashboardHidesTheNavigator()
        {
            Form frm = Open("JTDashboard");
            // The dashboard's window title.
            Assert.Equal("Nøkkeltall", frm.Text);
            // Only Panel2 of the main split container is visible, so the navigator's panel is
            // hidden.
            Assert.Equal(DevExpress.XtraEditors.SplitPanelVisibility.Panel2, InstalledDatabase.Find<SeldaNex.cJTNavBarContainer>(frm).ctl_main_splitcontainer.PanelVisibility);
            frm.Dispose();
        }

        [Theory]
        [InlineData("JTEiendom")]
        [InlineData("GARDETOEiendom")]
        public void PropertyWindowsShowGroundPropertiesAndLeases(string apptype)
        {
            Form frm = Open(apptype);
            // Both app types must give the same groups in the same order.
            Assert.Equal(new[] { "Mine sider", "Søk", "Snarveier", "Eiendommer og bygg", "Grunneiendommer", "Leiekontrakter", "Anlegg og utstyr",
                "Arbeidsordrer", "Jobbplan", "Jobbspesifikasjoner", "Feil og avvik", "Dokumenter og bilder", "Meldinger" }, Modules(frm));
            TreeNode root = OpenRoot(frm, "Grunneiendommer", "Alle registrerte grunneiendommer");
            Assert.Equal("Grunneiendommer", InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm).ActiveModule);
            frm.Dispose();
        }

        [Fact]
        public void ParkWindowShowsParkModules()
        {
            Form frm = Open("FentaFen");
            // The park window's title.
            Assert.Equal("GARDETO Park", frm.Text);
            Assert.Equal(new[] { "Mine sider", "Søk", "Snarveier", "Parkanlegg", "Arbeidsordrer", "Skjøtselsoppgaver", "Feil og avvik",
                "Dokumenter og bilder", "Meldinger" }, Modules(frm));
            frm.Dispose();
        }

        /// <summary>
        /// Each row gives an app type, its window title and its navigator groups in order.
        /// </summary>
        [Theory]
        [InlineData("JTRCM", "Analyse", new[] { "Mine sider", "Søk", "Analyser", "Jobber fra analyser", "Anlegg og utstyr" })]
        [InlineData("JTMaledata", "Måledata", new[] { "Mine sider", "Søk", "Måledata", "Anlegg og utstyr" })]
        [InlineData("JTMyPageSetup", "Min side", new[] { "Min side" })]
        public void TitledWindowsShowTheirModules(string apptype, string title, string[] modules)
        {
            Form frm = Open(apptype);
            Assert.Equal(title, frm.Text);
            Assert.Equal(modules, Modules(frm));
            frm.Dispose();
        }

        [Theory]
        [InlineData("JTMedia")]
        [InlineData("JTMediaS")]
        public void MediaWindowsOpenOnImages(string apptype)
        {
            Form frm = Open(apptype);
            // Both media app types give the same three groups.
            Assert.Equal(new[] { "Bilder", "Dokumenter og bilder", "Søk" }, Modules(frm));
            // Bilder is active as soon as the window opens, without a click.
            Assert.Equal("Bilder", InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm).ActiveModule);
            frm.Dispose();
        }

        [Fact]
        public void MyPageSetupHoldsTheSetupControl()
        {
            Form frm = Open("JTMyPageSetup");
            // Groups can be indexed by module name; the setup control must sit somewhere in that
            // group's control container.
            Assert.NotNull(InstalledDatabase.Find<SeldaNex.MyPageSetup>(InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm).Groups["MyPageSetup"].ControlContainer));
            frm.Dispose();
        }

        [Fact]
        public void NavigatorLeavesOutWhatHasNoRows()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Removes the rows this test inserted on an earlier run, so the inserts below do not
            // collide.
            InstalledDatabase.Exec(conn, "delete from jtmoduler where nokkel between ? and ?", 200001, 200002);
            InstalledDatabase.Exec(conn, "delete from jtrotnoder where nokkel = ?", 200001);
            // Two modules of start type Tree for an app type only this test uses, at indeks 1 and
            // 2.
            InstalledDatabase.Exec(conn, "insert into jtmoduler (nokkel, apptype, indeks, modul, modulnavn_no, starttype) values (?, ?, ?, ?, ?, ?)", 200001, "H17ATEST", 1, "H17AEmpty", "Tom", "Tree");
            InstalledDatabase.Exec(conn, "insert into jtmoduler (nokkel, apptype, indeks, modul, modulnavn_no, starttype) values (?, ?, ?, ?, ?, ?)", 200002, "H17ATEST", 2, "H17ATree", "Tre", "Tree");
            // One root node, for the second module only, so the first module has no root nodes.
            InstalledDatabase.Exec(conn, "insert into jtrotnoder (nokkel, modul, indeks, rotnodekategori, rotnodenivaa, rotnodetype, rotnodevariant, rotnodekode, rotnodenavn_no, canexpand) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                200001, "H17ATree", 10, "U", 0, "UTSTYR", "Node", "0", "Anlegg H17A", "J");
            conn.CloseDB();

            // A start first; the navigators below are built apart from this window on
            // cActiveConn.ActiveConn.
            Form frm = Open("JTMaledata");
            // An app type without module rows gets no groups; a tree module without root nodes
            // gets an empty group; an unknown module name leaves the open group.
            using (SeldaNex.cJTNavBarControl none = new SeldaNex.cJTNavBarControl(cActiveConn.ActiveConn, "H17ANONE"))
            {
                // An app type with no module rows gives no groups, and ActiveModule is an empty
                // string.
                Assert.Empty(none.Groups);
                Assert.Equal("", none.ActiveModule);
            }
            using (SeldaNex.cJTNavBarControl nav = new SeldaNex.cJTNavBarControl(cActiveConn.ActiveConn, "H17ATEST"))
            {
                // The group captions come from modulnavn_no.
                Assert.Equal(new[] { "Tom", "Tre" }, nav.Groups.Select(g => g.Caption).ToArray());
                // H17AEmpty has no root nodes, so its container holds no controls at all, not even
                // an empty tree.
                Assert.Empty(nav.Groups["H17AEmpty"].ControlContainer.Controls);
                // H17ATree's container holds a tree whose only top node is the inserted root.
                TreeView tree = InstalledDatabase.Find<TreeView>(nav.Groups["H17ATree"].ControlContainer);
                Assert.Equal(new[] { "Anlegg H17A" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                nav.SetActiveModule("H17ATree");
                // An unknown module name is ignored, so the module set before stays active.
                nav.SetActiveModule("NoSuchModule");
                Assert.Equal("H17ATree", nav.ActiveModule);
            }
            frm.Dispose();
        }
    }
}
