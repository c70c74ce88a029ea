/*
 * Opens the FENRIVIO main window and drives its navigator as a user would, clicking links and
 * searching, then checks the resulting list's rows and column captions and the windows opened from
 * a row. Each test deletes and re-inserts its own rows before the window opens, and disposes the
 * window in a finally block so a failed assert leaves nothing open. Captions reads the header
 * texts of the list the window shows, and Defect writes a single defect row for a given id, type
 * and name.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// FENRIVIO's navigator as a new user clicks through it: the defect, executed work order, own
    /// planned work order and deviation lists, a deviation opened from its list, the property
    /// groups' root and the job specification search. Rows use ids 1031000-1031999, codes S20F-.
    /// </summary>
    public class MainWindowTourTests
    {
        private static string[] Captions(Form frm)
        {
            // Header texts of the shown list's columns, so a test can tell a caption such as
            // Påbegynt from a raw column name such as navn.
            return InstalledDatabase.List(frm).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
        }

        internal static void Defect(int i_id, string s_type, string s_name)
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Deleting by id first lets the insert run again on the same database.
            InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", i_id);
            // Status R, the owner's user id as responsible and creator, and today's date from the
            // database clock through sysdate.
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, type, navn, dato, status, ansvarlig, opprettet_av) values (?, ?, ?, sysdate, 'R', 'DRAVORIA', 'DRAVORIA')", i_id, s_type, s_name);
            conn.CloseDB();
        }

        [Fact]
        public void ExecutedWorkOrdersLinkListsWithCaptions()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 1031002);
            // Started today through sysdate, inside the 30 days the link's title names.
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, navn, status_k, systemstatus, pabegynt_dato, rapp_id) values (?, ?, 'U', 'L', sysdate, 'DRAVORIA')", 1031002, "Smøring S20F");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                // The link is found by its group and its text.
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Utførte arbeidsordrer siste 30 dager");
                // Column reads values by the underlying column name, even where the header shows a
                // caption.
                Assert.Contains("Smøring S20F", InstalledDatabase.Column(InstalledDatabase.List(frm), "navn"));
                Assert.Contains("Påbegynt", Captions(frm));
                // The raw name must not appear as a header, so the caption has taken its place.
                Assert.DoesNotContain("navn", Captions(frm));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void WorkOrderOfAKindOpensFromTheOverdueWorkOrders()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 1031006);
            // The program gives every work order its kind (OH, FJ ...) in kategori.
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, jobbordre, navn, status_k, systemstatus, kategori, plan_dato, frist_ferdig_dato) values (?, ?, ?, 'P', 'P', 'OH', sysdate, sysdate)", 1031006, 1031006, "Service S20F");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Ikke avsluttede arbeidsordrer med frist i dag eller tidligere");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                // The cast requires the opened window to be an object window; any other form makes
                // it throw.
                SeldaNex.cObjectWindow window = (SeldaNex.cObjectWindow)InstalledDatabase.OpenRow(list, "navn", "Service S20F");
                // The failure text lists the names the list held and the program's messages, to
                // show why no row had the focus.
                Assert.True(list.MainView.FocusedRowHandle >= 0, string.Join(",", InstalledDatabase.Column(list, "navn")) + " | " + string.Join(" | ", InstalledDatabase.Messages));
                // The list's selected node must carry category J for the work order.
                Assert.Equal("J", list.FirstSelectedRowNode.ObjectCategory);
                // The window's data set must hold the inserted work order, not some other row.
                Assert.Equal("1031006", window.ObjectForm.FormDataSet.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString());
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void DeviationOpensFromItsListInItsWindow()
        {
            // Type A makes the row a deviation rather than a plain defect.
            Defect(1031003, "A", "Skilting S20F");
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                // The link sits in the group named Feil.
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne avvik");
                // The deviation list shows the caption Avviksnummer.
                Assert.Contains("Avviksnummer", Captions(frm));
                Form window = InstalledDatabase.OpenRow(InstalledDatabase.List(frm), "navn", "Skilting S20F");
                // The opened window's NAVN field holds the clicked row's name.
                Assert.Equal("Skilting S20F", InstalledDatabase.Field(window, "NAVN"));
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void MyPlannedWorkOrdersListTheUsersOwnAndNotAnotherUsers()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid in (?, ?)", 1031007, 1031008);
            // The same insert for both rows; only the responsible user in ansv_utf differs.
            string sql = "insert into t24jobb_historikk (objectid, jobbordre, navn, status_k, systemstatus, kategori, plan_dato, ansv_utf) values (?, ?, ?, 'A', 'P', 'OH', sysdate, ?)";
            InstalledDatabase.Exec(conn, sql, 1031007, 1031007, "Egen H25", "DRAVORIA");
            InstalledDatabase.Exec(conn, sql, 1031008, 1031008, "Annens H25", "ANNEN");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Mine planlagte arbeidsordrer");
                string[] names = InstalledDatabase.Column(InstalledDatabase.List(frm), "navn");
                Assert.Contains("Egen H25", names);
                // The other user's row must not be in the list.
                Assert.DoesNotContain("Annens H25", names);
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void JobSpecificationSearchListsWithCaptions()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t29jobb_spesifikasjon where objectid = ?", 1031005);
            // Its code is the search text used below.
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, jobbspes_k, ovskrift) values (?, ?, ?)", 1031005, "S20F-JS", "Smøring S20F-JS");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                // Searches for the code with the Jobbspesifikasjoner category.
                InstalledDatabase.Search(frm, "S20F-JS", "Jobbspesifikasjoner");
                // The result shows as the list VIEW_JS, which had no caption rows.
                Assert.Contains("S20F-JS", InstalledDatabase.Column(InstalledDatabase.List(frm), "jobbspes_k"));
                Assert.Contains("Overskrift", Captions(frm));
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
