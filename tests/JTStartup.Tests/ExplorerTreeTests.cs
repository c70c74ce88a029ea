/*
 * Checks the main window's navigator by selecting tree nodes and reading the detail panel, and by
 * reading the navigator splitter. Each test first removes and re-adds its own rows over a
 * short-lived connection that is closed before OpenMain. It then finds nodes by their text path
 * from a named root. Selecting a node and pumping messages loads the detail panel, which the
 * InstalledDatabase helpers read by field name. The last test changes a stored user setting and a
 * static layout value and restores both in finally.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The main window's navigator as a user works in it: an object node of the tree shows that
    /// object in the detail panel (a building is also saved from there), and the navigator pane
    /// takes the width saved for the user.
    /// Rows use ids 920000-929999 (the room's 960000-969999), codes S17G-/S20B-.
    /// </summary>
    public class ExplorerTreeTests
    {
        [Fact]
        public void BuildingNodeOfThePropertyTreeShowsTheBuildingInTheDetailPanelAndSavesItsYear()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Buildings are deleted before their property, children first.
            InstalledDatabase.Exec(conn, "delete from probld where pro_code = ?", "S17G-P1");
            InstalledDatabase.Exec(conn, "delete from pro where pro_code = ?", "S17G-P1");
            InstalledDatabase.Exec(conn, "insert into pro (pro_code, name, objid) values (?, ?, ?)", "S17G-P1", "Eiendom S17G", 920001);
            InstalledDatabase.Exec(conn, "insert into probld (probld_code, pro_code, name, built_year, objid) values (?, ?, ?, ?, ?)", "S17G-B1", "S17G-P1", "Bygg A S17G", 1990, 920002);
            // The connection is closed before the window opens; a new one is made later to check
            // the saved year.
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            TreeNode root = InstalledDatabase.TreeRoot(frm, "Eiendommer", "Alle eiendommer");
            // Selecting the building under its property, followed by DoEvents, lets the selection
            // load the detail panel.
            root.TreeView.SelectedNode = InstalledDatabase.Child(InstalledDatabase.Child(root, "Eiendom S17G"), "Bygg A S17G");
            Application.DoEvents();
            SeldaNex.cObjectForm detail = InstalledDatabase.Detail(frm);
            Assert.Equal("S17G-B1", InstalledDatabase.Value(detail, "PROBLD_CODE"));
            Assert.Equal("Bygg A S17G", InstalledDatabase.Value(detail, "NAME"));
            // Field reads the displayed text, here the number 1990 as the string 1990.
            Assert.Equal("1990", InstalledDatabase.Field(detail, "BUILT_YEAR"));
            // Controls.Find searches all descendants for the field named BUILT_YEAR, and the text
            // box inside it takes the new year as typed input.
            InstalledDatabase.Find<TextBox>(detail.Controls.Find("BUILT_YEAR", true).Single()).Text = "1995";
            // Save returns false on failure, and the collected messages then explain why.
            Assert.True(detail.Save(), string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            conn = InstalledDatabase.Connect();
            // The year is read over a new connection after the window is gone, so it comes from
            // the database and not from the form.
            Assert.Equal("1995", WELDEBEX.cDBQuery.Text(conn, "select built_year from probld where probld_code = ?", "S17G-B1"));
            conn.CloseDB();
        }

        [Fact]
        public void GroundPropertyNodeShowsTheGroundPropertyInTheDetailPanel()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from proground where proground_code = ?", "S20B-G1");
            // The ground property hangs directly under the root of its own tree, so it needs no
            // parent row.
            InstalledDatabase.Exec(conn, "insert into proground (proground_code, name, komm, gnr, bnr) values (?, ?, ?, ?, ?)", "S20B-G1", "Tomt S20B", "0301", 12, 34);
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            TreeNode root = InstalledDatabase.TreeRoot(frm, "Grunneiendommer", "Alle registrerte grunneiendommer");
            root.TreeView.SelectedNode = InstalledDatabase.Child(root, "Tomt S20B");
            Application.DoEvents();
            Control detail = InstalledDatabase.Detail(frm);
            Assert.Equal("S20B-G1", InstalledDatabase.Value(detail, "PROGROUND_CODE"));
            Assert.Equal("Tomt S20B", InstalledDatabase.Value(detail, "NAME"));
            frm.Dispose();
        }

        [Fact]
        public void RoomNodeOfThePropertyTreeShowsTheRoomInTheDetailPanelAndOpensIt()
        {
            cDBConn conn = InstalledDatabase.Connect();
            foreach (string s_table in new[] { "probldrom", "probldfloor", "probld" })
                InstalledDatabase.Exec(conn, "delete from " + s_table + " where probld_code = ?", "S17I-B1");
            InstalledDatabase.Exec(conn, "delete from pro where pro_code = ?", "S17I-P1");
            InstalledDatabase.Exec(conn, "insert into pro (pro_code, name, objid) values (?, ?, ?)", "S17I-P1", "Eiendom S17I", 960001);
            InstalledDatabase.Exec(conn, "insert into probld (probld_code, pro_code, name, objid) values (?, ?, ?, ?)", "S17I-B1", "S17I-P1", "Bygg S17I", 960002);
            InstalledDatabase.Exec(conn, "insert into probldfloor (probld_code, probldfloor_code, description, objid) values (?, ?, ?, ?)", "S17I-B1", "01", "1. etasje S17I", 960003);
            // There are two floors and the room is on 02 only, so the opened window must carry the
            // second floor's code.
            InstalledDatabase.Exec(conn, "insert into probldfloor (probld_code, probldfloor_code, description, objid) values (?, ?, ?, ?)", "S17I-B1", "02", "2. etasje S17I", 960004);
            InstalledDatabase.Exec(conn, "insert into probldrom (probld_code, probldrom_code, probldfloor_code, description, objid) values (?, ?, ?, ?, ?)", "S17I-B1", "201", "02", "Kontor 201 S17I", 960005);
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            TreeNode root = InstalledDatabase.TreeRoot(frm, "Eiendommer", "Alle eiendommer");
            // The room under the second floor: the floor's and the room's keys are the building's code and their own.
            root.TreeView.SelectedNode = InstalledDatabase.Child(InstalledDatabase.Child(InstalledDatabase.Child(InstalledDatabase.Child(root, "Eiendom S17I"), "Bygg S17I"), "2. etasje S17I"), "Kontor 201 S17I");
            Application.DoEvents();
            Control detail = InstalledDatabase.Detail(frm);
            Assert.Equal("201", InstalledDatabase.Value(detail, "PROBLDROM_CODE"));
            Assert.Equal("Kontor 201 S17I", InstalledDatabase.Value(detail, "DESCRIPTION"));
            ((SeldaNex.cJTTreeView)root.TreeView).ViewJTItem("Get");
            Form window = Application.OpenForms.OfType<SeldaNex.cObjectWindow>().Single();
            Assert.Equal("02", InstalledDatabase.Value(window, "PROBLDFLOOR_CODE"));
            window.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void NavigatorPaneTakesTheWidthSavedForTheUser()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Stores 320 as the saved navigator width; upper on the column makes the match ignore
            // how the user id is stored.
            InstalledDatabase.Exec(conn, "update t11bruker set splittree = ? where upper(brukerid) = ?", 320, "DRAVORIA");
            try
            {
                Form frm = InstalledDatabase.OpenMain("FENRIVIO");
                // The navigator container's split control must open at the stored 320.
                Assert.Equal(320, ((SplitContainer)InstalledDatabase.Find<SeldaNex.cJTNavBarContainer>(frm).ctl_main_splitcontainer).SplitterDistance);
                frm.Dispose();
            }
            finally
            {
                // Both the stored width and the static SplitPosTree are reset, so later tests
                // start with neither.
                InstalledDatabase.Exec(conn, "update t11bruker set splittree = null where upper(brukerid) = ?", "DRAVORIA");
                SeldaNex.cJTWinLayout.SplitPosTree = 0;
                conn.CloseDB();
            }
        }
    }
}
