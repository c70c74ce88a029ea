using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// FENRIVIO's navigator links as a new user clicks them: the defect, executed work order and
    /// deviation lists, and a deviation opened from its list. Rows use ids 1031000-1031999.
    /// </summary>
    public class MainWindowTourTests
    {
        private static string[] Captions(Form frm)
        {
            return InstalledDatabase.List(frm).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
        }

        private static void Defect(int i_id, string s_type, string s_name)
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", i_id);
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, type, navn, dato, status, ansvarlig, opprettet_av) values (?, ?, ?, sysdate, 'R', 'DRAVORIA', 'DRAVORIA')", i_id, s_type, s_name);
            conn.CloseDB();
        }

        [Fact]
        public void OpenDefectsLinkListsTheOpenDefects()
        {
            Defect(1031001, "F", "Lekkasje S20F");
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                // The defect queries' field list was "r.*" on an unaliased t119feil: "Unknown table 'r'".
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne feilmeldinger");
                Assert.Contains("Lekkasje S20F", InstalledDatabase.Column(InstalledDatabase.List(frm), "navn"));
                Assert.DoesNotContain(InstalledDatabase.Messages, m => m.Contains("Unknown table"));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void ExecutedWorkOrdersLinkListsWithCaptions()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 1031002);
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, navn, status_k, systemstatus, pabegynt_dato, rapp_id) values (?, ?, 'U', 'L', sysdate, 'DRAVORIA')", 1031002, "Smøring S20F");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Utførte arbeidsordrer siste 30 dager");
                Assert.Contains("Smøring S20F", InstalledDatabase.Column(InstalledDatabase.List(frm), "navn"));
                Assert.Contains("Påbegynt", Captions(frm));
                Assert.DoesNotContain("navn", Captions(frm));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void DeviationOpensFromItsListInItsWindow()
        {
            Defect(1031003, "A", "Skilting S20F");
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne avvik");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                Assert.Contains("Avviksnummer", Captions(frm));
                list.MainView.FocusedRowHandle = System.Array.IndexOf(InstalledDatabase.Column(list, "navn"), "Skilting S20F");
                ((SeldaNex.IJTHasPopUp)list).ViewJTItem("Get");
                Application.DoEvents();
                Form window = SeldaNex.cJTEvent.FormWindow;
                Assert.True(window is SeldaNex.cObjectWindow && !window.IsDisposed, string.Join(" | ", InstalledDatabase.Messages));
                Assert.Equal("Skilting S20F", InstalledDatabase.Field(window, "NAVN"));
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
