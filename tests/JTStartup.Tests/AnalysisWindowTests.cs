/*
 * Opens an object from a stored query list in the installed program's main window and checks that
 * it appears in an object window of its own. Each case first replaces its fixed-id row: an RCM
 * analysis in t163rcm_analyse or a measuring point in t160tilstander. It then closes its
 * connection and opens the application's main window. From there it follows the module link,
 * focuses the row whose objectid matches, opens it with "Get", and compares one field of the
 * window to the inserted value.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// An object opened from a stored query list of the analysis and measurement main windows
    /// (zz_s17j: the analysis category RCM and the measuring point MALEPKT in
    /// objektklassedefinisjon and objektledetekster). Rows use ids 970000-979999.
    /// </summary>
    public class AnalysisWindowTests
    {
        [Theory]
        [InlineData("JTRCM", "RCM", "Sist utførte analyser", "970001", "ANALYSEOBJEKT_TEKST", "Pumpe S17J")]
        [InlineData("JTMaledata", "Maledata", "Siste måleverdier", "970101", "BESKRIVELSE", "Lagertemperatur S17J")]
        public void ListRowOpensInItsOwnWindow(string s_app, string s_module, string s_link, string s_id, string s_field, string s_value)
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Both ids are deleted in each case, so reruns start from the same rows whichever case
            // ran before.
            InstalledDatabase.Exec(conn, "delete from t163rcm_analyse where analyse_id = ?", 970001);
            InstalledDatabase.Exec(conn, "delete from t160tilstander where objectid = ?", 970101);
            InstalledDatabase.Exec(conn, "insert into t163rcm_analyse (analyse_id, kategori, revisjon, analyseobjekt_tekst, utfort_dato) values (?, ?, ?, ?, ?)", 970001, "RCM", 0, "Pumpe S17J", System.DateTime.Now);
            InstalledDatabase.Exec(conn, "insert into t160tilstander (objectid, objid, paramnr, beskrivelse, siste_verdi, siste_dato) values (?, ?, ?, ?, ?, ?)", 970101, 0, -4, "Lagertemperatur S17J", 61.5, System.DateTime.Now);
            // The connection is closed before the main window opens, leaving the program its own
            // connections.
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain(s_app);
            try
            {
                InstalledDatabase.ClickLink(frm, s_module, s_link);
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                // Focuses the list row at the position of s_id in the objectid column's values.
                list.MainView.FocusedRowHandle = System.Array.IndexOf(InstalledDatabase.Column(list, "objectid"), s_id);
                Application.DoEvents();
                // A stored query's list is the explorer's list-only view: no detail panel beside it.
                Assert.DoesNotContain(InstalledDatabase.All(frm), c => c.Name == "pan_detformpanel" && c.Visible);
                list.ViewJTItem("Get");
                Application.DoEvents();
                // The opened window is read from cJTEvent.FormWindow; if the check fails, its
                // message lists the program messages collected so far.
                Form window = SeldaNex.cJTEvent.FormWindow;
                Assert.True(window is SeldaNex.cObjectWindow && !window.IsDisposed, string.Join(" | ", InstalledDatabase.Messages));
                Assert.Equal(s_value, InstalledDatabase.Value(window, s_field));
                window.Dispose();
            }
            finally
            {
                // The main window is disposed even when an assertion above fails.
                frm.Dispose();
            }
        }
    }
}
