/*
 * Checks that the SQL editor saves a stored report's text whatever its length, and reads the text
 * back the way it is stored. StoredText reads merk; when merk points to BRUKER_XML, it loads that
 * document and turns its bytes back into text. EditAndSave types each text into the editor and
 * clicks the save button, so several saves can happen in one editor session.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The SQL editor (cJTRunSQL) on a stored report: a text longer than objekter.merk's 4000
    /// characters is kept in BRUKER_XML, and merk names its row. Rows use ids 1060000-1060999.
    /// </summary>
    public class SqlEditorTests
    {
        private static string StoredText(int i_id)
        {
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                string s_merk = WELDEBEX.cDBQuery.Text(conn, "select merk from objekter where objectid = ?", i_id);
                // A short text is kept in merk itself. A long one leaves a marker there, and the
                // part after the marker's 17 characters is the id passed on; for example,
                // "SavedInBrukerXML:42" gives 42.
                if (!s_merk.StartsWith("SavedInBrukerXML:"))
                    return s_merk;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                Assert.Equal("OK", NordeNia.cDBDoc.GetTextFromDB(conn, ref ms, int.Parse(s_merk.Substring(17)), "BRUKER_XML"));
                byte[] b_text = ms.ToArray();
                // The stored bytes are read as two bytes per char, the in-memory layout of a .NET
                // string, so 10 bytes give 5 chars.
                char[] c_text = new char[b_text.Length / 2];
                Buffer.BlockCopy(b_text, 0, c_text, 0, b_text.Length);
                return new string(c_text);
            }
        }

        /// <summary>The editor opened on the report; each text typed in and saved with the report's button.</summary>
        private static void EditAndSave(SeldaNex.cJTRunSQL frm, params string[] texts)
        {
            frm.Show();
            Application.DoEvents();
            foreach (string s_text in texts)
            {
                ((DevExpress.XtraEditors.MemoEdit)InstalledDatabase.All(frm).Single(c => c.Name == "memoEdit1")).EditValue = s_text;
                ((Button)InstalledDatabase.All(frm).Single(c => c.Name == "savereport")).PerformClick();
            }
            frm.Dispose();
        }

        [Fact]
        public void LongReportSavedShortAndThenLongAgainKeepsTheLastText()
        {
            InstalledDatabase.Session();
            cActiveConn.ActiveConn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(cActiveConn.ActiveConn, "delete from objekter where objectid = ?", 1060001);
            InstalledDatabase.Exec(cActiveConn.ActiveConn, "insert into objekter (objectid, kategori, parent_objectid, kode, merk, navn, timestamp) values (?, 'RAPPORTER', 60000, 'LRAP_S21A', 'select 1 from dual', 'S21A rapport', 0)", 1060001);
            WELDEBEX.cNodeType report = new WELDEBEX.cNodeType();
            report.NodeCode = "1060001";
            report.ObjectCategory = "RAPPORTER";
            // The 500 quoted codes S21A0 to S21A499 make a text of 5434 characters, over merk's
            // 4000.
            string s_long = "select objectid from objekter where kode in (" + string.Join(", ", Enumerable.Range(0, 500).Select(i => "'S21A" + i + "'")) + ")";
            EditAndSave(new SeldaNex.cJTRunSQL(report), s_long);
            Assert.Equal(s_long, StoredText(1060001));

            // The text keeps the same length, since navn and kode both have four letters, but
            // differs, so the text read back shows that the last save won.
            string s_longer = s_long.Replace("kode in", "navn in");
            // The short save in between puts the text back into merk, and the long save that
            // follows must move it out again.
            EditAndSave(new SeldaNex.cJTRunSQL(report), "select kode from objekter", s_longer);
            Assert.Equal(s_longer, StoredText(1060001));
        }
    }
}
