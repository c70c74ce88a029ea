/*
 * Seeds properties, equipment, a lease and analyses directly in the installed database, then opens
 * the property, measurement and analysis main windows to check what their trees and lists show.
 * Each Add method deletes the rows it inserts before it inserts them, so the tests can run in any
 * order and can run again. Root selects a module's root node and pumps messages, so the node's
 * list and detail panel are filled before the tests read them. Texts and Rows flatten tree
 * children and grid cells into string arrays for comparison.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The property, analysis and measurement main windows (GARDETOMain) as a user works in them:
    /// the property tree opened down to the rooms, the list of a node, and what is saved. Rows use
    /// ids 820000-829999 (the lease tree's 870000-879999, the analyses 860000-869999).
    /// </summary>
    public class PropertyWindowTests
    {
        /// <summary>A property with two buildings, two floors in the first and two rooms on its first floor, and a lease of the first building.</summary>
        private static void AddProperty()
        {
            // Rows are removed leaf first, the reverse of the inserts below: the lease link before
            // the lease, rooms and floors before the buildings, and the buildings before the
            // property.
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from leasepro where leasepro_id = ?", 820011);
            InstalledDatabase.Exec(conn, "delete from lealease where lealease_id = ?", 820010);
            InstalledDatabase.Exec(conn, "delete from probldrom where probld_code = ?", "S17B-B1");
            InstalledDatabase.Exec(conn, "delete from probldfloor where probld_code = ?", "S17B-B1");
            // Deleting by pro_code removes both buildings, S17B-B1 and S17B-B2.
            InstalledDatabase.Exec(conn, "delete from probld where pro_code = ?", "S17B-P1");
            InstalledDatabase.Exec(conn, "delete from pro where pro_code = ?", "S17B-P1");
            InstalledDatabase.Exec(conn, "insert into pro (pro_code, name, address_1, objid) values (?, ?, ?, ?)", "S17B-P1", "Eiendom S17B", "Storgata 17", 820001);
            InstalledDatabase.Exec(conn, "insert into probld (probld_code, pro_code, name, objid) values (?, ?, ?, ?)", "S17B-B1", "S17B-P1", "Bygg A S17B", 820002);
            InstalledDatabase.Exec(conn, "insert into probld (probld_code, pro_code, name, objid) values (?, ?, ?, ?)", "S17B-B2", "S17B-P1", "Bygg B S17B", 820003);
            InstalledDatabase.Exec(conn, "insert into probldfloor (probld_code, probldfloor_code, description, objid) values (?, ?, ?, ?)", "S17B-B1", "01", "1. etasje S17B", 820004);
            InstalledDatabase.Exec(conn, "insert into probldfloor (probld_code, probldfloor_code, description, objid) values (?, ?, ?, ?)", "S17B-B1", "02", "2. etasje S17B", 820005);
            // Both rooms lie on floor 01 of building B1. Floor 02 and building B2 stay empty, so
            // the tree test can tell the levels apart.
            InstalledDatabase.Exec(conn, "insert into probldrom (probld_code, probldrom_code, probldfloor_code, description, objid) values (?, ?, ?, ?, ?)", "S17B-B1", "101", "01", "Kontor 101 S17B", 820006);
            InstalledDatabase.Exec(conn, "insert into probldrom (probld_code, probldrom_code, probldfloor_code, description, objid) values (?, ?, ?, ?, ?)", "S17B-B1", "102", "01", "Møterom 102 S17B", 820007);
            InstalledDatabase.Exec(conn, "insert into lealease (lealease_id, lease_ident, description) values (?, ?, ?)", 820010, "S17B-L1", "Leie Bygg A S17B");
            // The lease is tied to the property and to building B1. Its name is therefore expected
            // among the children of both the property node and the building A node.
            InstalledDatabase.Exec(conn, "insert into leasepro (leasepro_id, lealease_id, pro_code, probld_code) values (?, ?, ?, ?)", 820011, 820010, "S17B-P1", "S17B-B1");
            conn.CloseDB();
        }

        /// <summary>The module's tree, its root node named s_root selected.</summary>
        private static TreeNode Root(Form frm, string s_module, string s_root)
        {
            TreeNode root = InstalledDatabase.TreeRoot(frm, s_module, s_root);
            // Pumping messages after the selection lets the window load the node's list and detail
            // panel before the caller reads them.
            root.TreeView.SelectedNode = root;
            Application.DoEvents();
            return root;
        }

        private static string[] Texts(TreeNode node)
        {
            // Only the direct children are taken, in tree order, so comparing the array with Equal
            // also checks their order.
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void PropertyTreeOpensDownToTheRooms()
        {
            AddProperty();
            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            TreeNode pro = InstalledDatabase.Child(Root(frm, "Eiendommer", "Alle eiendommer"), "Eiendom S17B");
            TreeNode bld = InstalledDatabase.Child(pro, "Bygg A S17B");
            // At both levels the lease node is expected before the buildings or floors.
            Assert.Equal(new[] { "Leie Bygg A S17B", "Bygg A S17B", "Bygg B S17B" }, Texts(pro));
            TreeNode flr = InstalledDatabase.Child(bld, "1. etasje S17B");
            Assert.Equal(new[] { "Leie Bygg A S17B", "1. etasje S17B", "2. etasje S17B" }, Texts(bld));
            // The floor is expanded before its children are read. Only the two rooms on floor 01
            // are expected, and floor 02 carries none.
            flr.Expand();
            Assert.Equal(new[] { "Kontor 101 S17B", "Møterom 102 S17B" }, Texts(flr));
            frm.Dispose();
        }

        [Fact]
        public void PropertyRootListsThePropertiesUnderTheirCaptions()
        {
            AddProperty();
            Form frm = InstalledDatabase.OpenMain("GARDETOEiendom");
            Root(frm, "Eiendommer", "Alle eiendommer");
            SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
            Assert.Equal(new[] { "Eiendomskode", "Navn", "Adresse", "Postnummer", "Kommune", "Areal" },
                InstalledDatabase.Captions(list));
            // Only cells of visible columns are compared, and "" + Value turns a null into "".
            // Postnummer, kommune and areal were never inserted, so the last three cells are
            // expected to be empty.
            Assert.Contains(new[] { "S17B-P1", "Eiendom S17B", "Storgata 17", "", "", "" }, list.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => "" + c.Value).ToArray()));
            frm.Dispose();
        }

        [Fact]
        public void FocusedPropertyShowsInTheDetailPanelAndOpensInItsWindow()
        {
            AddProperty();
            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            Root(frm, "Eiendommer", "Alle eiendommer");
            SeldaNex.cObjectForm detail = InstalledDatabase.Detail(frm);
            // No row has been clicked yet, so the detail panel shows the property only if
            // selecting the root focuses its row in the list.
            Assert.Equal("Eiendom S17B", InstalledDatabase.Value(detail, "NAME"));
            Assert.Equal("Storgata 17", InstalledDatabase.Value(detail, "ADDRESS_1"));
            InstalledDatabase.List(frm).ViewJTItem("Get");
            // The "Get" item of the list opens the focused row. Single fails if no object window
            // is open, or more than one.
            Form window = Application.OpenForms.OfType<SeldaNex.cObjectWindow>().Single();
            Assert.Equal("S17B-P1", InstalledDatabase.Value(window, "PRO_CODE"));
            Assert.Equal("Eiendom S17B", InstalledDatabase.Value(window, "NAME"));
            window.Dispose();
            frm.Dispose();
        }

        /// <summary>A pumping station with one pump, and a measure on the pump.</summary>
        private static void AddEquipment()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t160tilstander where objectid = ?", 820101);
            InstalledDatabase.Exec(conn, "delete from utstyr where objid between ? and ?", 820100, 820102);
            // The station is a top-level object (parent 0, level 1) and the pump is its child at
            // level 2. The pump is therefore the only node expected under the station.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn) values (?, ?, ?, ?, ?)", 820100, 0, "U", 1, "Pumpestasjon S17B");
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn) values (?, ?, ?, ?, ?)", 820102, 820100, "U", 2, "Pumpe S17B");
            // The measure belongs to the pump through objid 820102. Its own objectid, 820101,
            // falls inside the utstyr delete range above, but no utstyr row uses it.
            InstalledDatabase.Exec(conn, "insert into t160tilstander (objectid, objid, paramnr, parameter, beskrivelse, siste_verdi, siste_dato) values (?, ?, ?, ?, ?, ?, ?)",
                820101, 820102, -4, "TEMP", "Lagertemperatur S17B", 61.5, System.DateTime.Today);
            conn.CloseDB();
        }

        private static string[][] Rows(Form frm)
        {
            // Every cell is taken, hidden columns included, so positions follow the grid's full
            // column order and a value can be matched in any column.
            return InstalledDatabase.List(frm).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value).ToArray()).ToArray();
        }

        [Fact]
        public void MeasurementWindowListsTheLatestMeasuresAndOpensTheEquipmentTree()
        {
            AddEquipment();
            Form frm = InstalledDatabase.OpenMain("JTMaledata");
            InstalledDatabase.ClickLink(frm, "Maledata", "Siste måleverdier");
            // The measure must appear, with its last value 61.5, somewhere in one row of the list.
            Assert.Contains(Rows(frm), r => r.Contains("Lagertemperatur S17B") && r.Contains("61.5"));
            // The captions come from InstalledDatabase.Captions, while the cells from Rows include
            // every column, so the two can differ in count.
            Assert.Equal(new[] { "Beskrivelse", "Enhet", "Siste verdi", "Siste dato" }, InstalledDatabase.Captions(InstalledDatabase.List(frm)));
            // After the list, the same window's equipment tree is checked: under the "Anlegg" root
            // the station must open to its single pump.
            TreeNode station = InstalledDatabase.Child(Root(frm, "Utstyr", "Anlegg"), "Pumpestasjon S17B");
            station.Expand();
            Assert.Equal(new[] { "Pumpe S17B" }, Texts(station));
            frm.Dispose();
        }

        [Fact]
        public void AnalysisWindowOpensTheEquipmentTree()
        {
            AddEquipment();
            // The analysis window must show the same equipment tree: the same station, with the
            // pump as its only child.
            Form frm = InstalledDatabase.OpenMain("JTRCM");
            TreeNode station = InstalledDatabase.Child(Root(frm, "Utstyr", "Anlegg"), "Pumpestasjon S17B");
            station.Expand();
            Assert.Equal(new[] { "Pumpe S17B" }, Texts(station));
            frm.Dispose();
        }

        /// <summary>A lease under the install's standard codes (status AKTIV, type LEIE, invoice type F), made today.</summary>
        private static void AddLease()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from lealease where lealease_id = ?", 870001);
            // Status AKTIV, type LEIE and invoice type F fix the path the lease tree test walks
            // down. leafreq_type and date_created complete the row.
            InstalledDatabase.Exec(conn, "insert into lealease (lealease_id, lease_ident, description, lea_type, lea_status, leainv_type, leafreq_type, date_created) values (?, ?, ?, ?, ?, ?, ?, ?)",
                870001, "S17D-L1", "Leie kontor S17D", "LEIE", "AKTIV", "F", "M1", System.DateTime.Today);
            conn.CloseDB();
        }

        [Fact]
        public void LeaseTreeOpensByStatusTypeAndInvoiceTypeDownToTheLease()
        {
            AddLease();
            Form frm = InstalledDatabase.OpenMain("JTEiendom");
            // Each Child call goes one level down from the "Leiekontrakter etter status" root:
            // status, then type, then invoice type.
            TreeNode inv = InstalledDatabase.Child(InstalledDatabase.Child(InstalledDatabase.Child(Root(frm, "Leiekontrakter", "Leiekontrakter etter status"), "Aktiv"), "Leiekontrakt"), "Faktura");
            inv.Expand();
            // Contains is used rather than Equal, because other leases of the install may fall
            // into the same branch.
            Assert.Contains("Leie kontor S17D", Texts(inv));
            frm.Dispose();
        }

        [Fact]
        public void AnalysisQueryLinkListsTheAnalysisWithItsRiskAndLatestRevision()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // The revision and risk rows are deleted before the analyses they refer to.
            InstalledDatabase.Exec(conn, "delete from rcm_revisjoner where analyse_id = ?", 860200);
            InstalledDatabase.Exec(conn, "delete from t166rcm_risiko where analyse_id = ?", 860200);
            InstalledDatabase.Exec(conn, "delete from t163rcm_analyse where analyse_id between ? and ?", 860200, 860201);
            InstalledDatabase.Exec(conn, "insert into t163rcm_analyse (analyse_id, kategori, revisjon, analyseobjekt_tekst) values (?, ?, ?, ?)", 860200, "RCM", 0, "Pumpe S17C");
            InstalledDatabase.Exec(conn, "insert into t163rcm_analyse (analyse_id, kategori, revisjon, analyseobjekt_tekst) values (?, ?, ?, ?)", 860201, "RCM", 2, "Pumpe S17C");
            // This row links analysis 860200 to its revision 2, which is stored as analysis
            // 860201. The list is expected to show 2 as siste_revisjon.
            InstalledDatabase.Exec(conn, "insert into rcm_revisjoner (analyse_id, revisjon, rev_analyse_id) values (?, ?, ?)", 860200, 2, 860201);
            // Two risk rows, M with 8 and S with 5; the row checked below carries 8.
            InstalledDatabase.Exec(conn, "insert into t166rcm_risiko (analyse_id, risikopar, risiko) values (?, ?, ?)", 860200, "M", "8");
            InstalledDatabase.Exec(conn, "insert into t166rcm_risiko (analyse_id, risikopar, risiko) values (?, ?, ?)", 860200, "S", "5");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("JTRCM");
            InstalledDatabase.ClickLink(frm, "RCM", "RCM-analyser med høy risiko");
            // HeaderText is compared directly, because this list shows the query's raw column
            // names rather than captions.
            Assert.Equal(new[] { "objectid", "risiko", "siste_revisjon" }, InstalledDatabase.List(frm).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
            // Positions 1 and 2 are risiko and siste_revisjon, in the header order checked just
            // above.
            Assert.Contains(Rows(frm), r => r[1] == "8" && r[2] == "2");
            frm.Dispose();
        }
    }
}
