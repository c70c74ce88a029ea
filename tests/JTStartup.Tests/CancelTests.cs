using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// A defect opened from its list and closed unchanged (Avbryt) closes without asking to save.
    /// Rows use ids 1050000-1059999.
    /// </summary>
    public class CancelTests
    {
        [Fact]
        public void UnchangedDefectClosesWithoutTheSaveQuestion()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", 1050001);
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, type, navn, dato, status, ansvarlig, opprettet_av) values (?, 'F', ?, sysdate, 'R', 'DRAVORIA', 'DRAVORIA')", 1050001, "Lekkasje S20H");
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne feilmeldinger");
                Form window = InstalledDatabase.OpenRow(InstalledDatabase.List(frm), "navn", "Lekkasje S20H");
                InstalledDatabase.Messages.Clear();
                // Closing validates every editor; an unchanged value is not written back to the row.
                window.Close();
                Application.DoEvents();
                Assert.True(window.IsDisposed, string.Join(" | ", InstalledDatabase.Messages));
                Assert.Empty(InstalledDatabase.Messages);
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
