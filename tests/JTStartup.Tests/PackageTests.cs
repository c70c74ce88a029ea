/*
 * Checks two routines of the package through the code that calls them. Each test first deletes and
 * then inserts its own rows in t160tilstander or t24jobb_historikk. The list test opens the main
 * JTMaledata window, clicks the stored query's link in the navigation bar and reads the objectid
 * column of the list shown. The number test calls HelpClasses.GetAutoNumber on the shared active
 * connection.
 */
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The program's own database package jobt_dbpk (jt_pkhd, jt_pkbd) through the jobs that call
    /// it: JTMaledata's stored query "Tilstander utenfor grenseverdiene" (checkcondlimit) and the
    /// running numbers of HelpClasses (is_number). Rows use ids 990000-999999.
    /// </summary>
    public class PackageTests
    {
        [Fact]
        public void ConditionsOutsideTheLimitsListsOnlyThoseOutside()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t160tilstander where objectid between ? and ?", 990101, 990104);
            string sql = "insert into t160tilstander (objectid, objid, paramnr, beskrivelse, nedre_verdi, ovre_verdi, siste_verdi, siste_dato) values (?, ?, ?, ?, ?, ?, ?, ?)";
            // The four rows are 61.5 above the range 10-60, 2.4 below the range 2.5-8, 5 exactly
            // on the upper limit 5, and 99 with no limits. Only the first two are expected in the
            // list, so a value equal to a limit counts as inside, and a row without limits is left
            // out.
            InstalledDatabase.Exec(conn, sql, 990101, 0, 1, "Temperatur over S17L", 10, 60, 61.5, System.DateTime.Now);
            InstalledDatabase.Exec(conn, sql, 990102, 0, 1, "Trykk under S17L", 2.5, 8, 2.4, System.DateTime.Now.AddMinutes(-1));
            InstalledDatabase.Exec(conn, sql, 990103, 0, 1, "Vibrasjon på grensen S17L", 1, 5, 5, System.DateTime.Now);
            InstalledDatabase.Exec(conn, sql, 990104, 0, 1, "Nivå uten grenser S17L", null, null, 99, System.DateTime.Now);
            // Closed before the main window opens, since that window works on its own connections.
            conn.CloseDB();
            Form frm = InstalledDatabase.OpenMain("JTMaledata");
            try
            {
                SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(frm);
                nav.Groups["Maledata"].Expanded = true;
                Application.DoEvents();
                Control link = InstalledDatabase.All(nav.Groups["Maledata"].ControlContainer).First(c => c is SeldaNex.cJTLinkLabel && c.Text == "Tilstander utenfor grenseverdiene");
                // OnClick is protected, so it is invoked by reflection to raise Click on the link
                // the way a user's click would.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(link, new object[] { System.EventArgs.Empty });
                Application.DoEvents();
                string[] ids = InstalledDatabase.Column(InstalledDatabase.List(frm), "objectid");
                // Only ids starting with 99 are compared, because the list also shows other rows
                // of the table. The comparison is order sensitive.
                Assert.Equal(new[] { "990101", "990102" }, ids.Where(s => s.StartsWith("99")).ToArray());
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void RunningNumberCountsOnlyCodesWithANumberInTheirDigits()
        {
            InstalledDatabase.Session();
            // GetAutoNumber takes no connection, so the shared active connection is set before it
            // runs.
            cActiveConn.ActiveConn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(cActiveConn.ActiveConn, "delete from t24jobb_historikk where objectid between ? and ?", 990201, 990203);
            // Between the prefix S17L and the suffix /26, the first code holds the 4-digit number
            // 0041, the second holds 99-1, which is not a number, and the third holds the 5-digit
            // 00500.
            foreach (object[] job in new[] { new object[] { 990201, "S17L0041/26" }, new object[] { 990202, "S17L99-1/26" }, new object[] { 990203, "S17L00500/26" } })
                InstalledDatabase.Exec(cActiveConn.ActiveConn, "insert into t24jobb_historikk (objectid, altjobb_k) values (?, ?)", job);
            // The arguments are table, column, digit count 4, prefix and suffix. The expected 0042
            // follows from 41 alone: counting 00500 would give 0501, so codes whose middle is not
            // exactly a 4-digit number are ignored.
            Assert.Equal("S17L0042/26", NordeNia.HelpClasses.GetAutoNumber("t24jobb_historikk", "altjobb_k", "4", "S17L", "/26"));
        }
    }
}
