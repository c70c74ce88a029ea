using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The navigator's equipment tree (FENRIVIO, Anlegg og utstyr) as a user works in it with the
    /// mouse: a right-click selects a node and opens its menu, whose items run on that node; a node
    /// dropped on another opens the drop menu there. The report wizard's tree (a list of values)
    /// opens no menu. Rows use ids 2400001-2400999.
    /// </summary>
    public class NavigatorTreeMenuTests
    {
        private static void Raise(Control c, string s_method, EventArgs e)
        {
            c.GetType().GetMethod(s_method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Whether the menu's Opening cancels it.</summary>
        private static bool OpeningCancelled(ContextMenuStrip menu)
        {
            CancelEventArgs ce = new CancelEventArgs();
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { ce });
            return ce.Cancel;
        }

        /// <summary>The tree's right-click on the node, and the menu as it then opens.</summary>
        private static ToolStripItem[] RightClick(TreeNode node)
        {
            Raise(node.TreeView, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            Assert.Same(node, node.TreeView.SelectedNode);
            Assert.False(OpeningCancelled(node.TreeView.ContextMenuStrip));
            return node.TreeView.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
        }

        /// <summary>The node dropped on the target node of its tree, and the drop menu's item taken.</summary>
        private static void Drop(TreeNode node, TreeNode target, string s_item)
        {
            TreeView tree = node.TreeView;
            Point drop = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            Raise(tree, "OnDragDrop", new DragEventArgs(new DataObject(node), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            ContextMenuStrip dropmenu = (ContextMenuStrip)tree.GetType().GetField("mnu_drop", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
            Take(dropmenu.Items.Cast<ToolStripItem>().ToArray(), s_item);
        }

        private static void Take(ToolStripItem[] menu, string s_text)
        {
            menu.Single(i => i.Text == s_text).PerformClick();
            Application.DoEvents();
        }

        private static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        private static string Parent(int i_objid)
        {
            cDBConn conn = InstalledDatabase.Connect();
            string s = WELDEBEX.cDBQuery.Text(conn, "select parent_objid from utstyr where objid = ?", i_objid);
            conn.Dispose();
            return s;
        }

        [Fact]
        public void AnEquipmentNodesMenuRunsOnItADropOrAPasteMovesItAndAListOfValuesHasNoMenu()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from utstyr where objid between ? and ? or navn like ?", 2400001, 2400999, "% S35A");
            string sql = "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, k2, timestamp) values (?, ?, 'U', ?, ?, ?, ?, 1)";
            InstalledDatabase.Exec(conn, sql, 2400001, 0, 1, "Stasjon S35A", "S35A", ".");
            InstalledDatabase.Exec(conn, sql, 2400002, 2400001, 2, "Pumpe S35A", "S35A", "P1");
            InstalledDatabase.Exec(conn, sql, 2400003, 0, 1, "Stasjon S35B", "S35B", ".");
            conn.CloseDB();

            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            TreeNode root = InstalledDatabase.TreeRoot(frm, "Utstyr", "Anlegg");
            TreeNode pump = InstalledDatabase.Child(InstalledDatabase.Child(root, "Stasjon S35A"), "Pumpe S35A");

            // The pump's menu: its rows, the clipboard block and Egenskaper, which opens the pump.
            ToolStripItem[] menu = RightClick(pump);
            Assert.Subset(menu.Select(i => i.Text).ToHashSet(), new[] { "Ny feilmelding", "Klipp ut", "Lim inn", "Egenskaper" }.ToHashSet());
            Take(menu, "Egenskaper");
            Form window = SeldaNex.cJTEvent.FormWindow;
            Assert.True(window is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            Assert.Equal("Pumpe S35A", InstalledDatabase.Value(window, "NAVN"));
            window.Dispose();

            // Dropped on station B, Flytt: the pump is under B in the database and in the tree.
            Drop(pump, InstalledDatabase.Child(root, "Stasjon S35B"), "Flytt");
            Assert.Equal("2400003", Parent(2400002));
            Assert.Empty(Texts(InstalledDatabase.Child(root, "Stasjon S35A")));
            Assert.Equal(new[] { "Pumpe S35A" }, Texts(InstalledDatabase.Child(root, "Stasjon S35B")));

            // Klipp ut on the pump, Lim inn on station A: back under A, and no longer under B.
            Take(RightClick(InstalledDatabase.Child(InstalledDatabase.Child(root, "Stasjon S35B"), "Pumpe S35A")), "Klipp ut");
            Take(RightClick(InstalledDatabase.Child(root, "Stasjon S35A")), "Lim inn");
            Assert.Equal("2400001", Parent(2400002));
            Assert.Empty(Texts(InstalledDatabase.Child(root, "Stasjon S35B")));
            Assert.Equal(new[] { "Pumpe S35A" }, Texts(InstalledDatabase.Child(root, "Stasjon S35A")));

            // Dropped on station B again, Kopier: a copy under B, the pump stays under A.
            Drop(InstalledDatabase.Child(InstalledDatabase.Child(root, "Stasjon S35A"), "Pumpe S35A"), InstalledDatabase.Child(root, "Stasjon S35B"), "Kopier");
            Assert.Equal(new[] { "Pumpe S35A" }, Texts(InstalledDatabase.Child(root, "Stasjon S35B")));
            Assert.Equal(new[] { "Pumpe S35A" }, Texts(InstalledDatabase.Child(root, "Stasjon S35A")));
            Assert.Equal("2400001", Parent(2400002));

            // The report wizard's tree, a list of values, opens no menu.
            using (SeldaNex.cJTSpecialReportWizard wizard = new SeldaNex.cJTSpecialReportWizard())
            {
                Assert.True(OpeningCancelled(InstalledDatabase.Find<TreeView>(wizard).ContextMenuStrip));
            }
            frm.Dispose();
        }
    }
}
