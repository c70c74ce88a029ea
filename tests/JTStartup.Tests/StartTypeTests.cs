using System.Linq;
using System.Windows.Forms;
using JTStartup;
using NordeNia;
using Xunit;

// The start types share the program's static session (cStartData, cActiveConn), so the tests of
// this part run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JTStartup.Tests
{
    /// <summary>
    /// The start types of JTStart, started as the program's Main starts them.
    /// </summary>
    public class StartTypeTests
    {
        // As at a process start: no connection.
        private static void NoConnection()
        {
            if (JTDBConn.cActiveConn.ActiveConn != null)
                JTDBConn.cActiveConn.ActiveConn.CloseDB();
            JTDBConn.cActiveConn.ActiveConn = null;
        }

        /// <summary>
        /// When the logon dialog shows, look runs on it once, and then the dialog logs on as
        /// dravoria. The caller disposes the timer.
        /// </summary>
        private static Timer AnswerLogon(System.Action<SeldaNex.cLogOn> look)
        {
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                SeldaNex.cLogOn dlg = Application.OpenForms.OfType<SeldaNex.cLogOn>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                    return;
                answer.Stop();
                look(dlg);
                dlg.Username = "dravoria";
                dlg.Password = "dravoria";
                dlg.AcceptButton.PerformClick();
            };
            answer.Start();
            return answer;
        }

        [Fact]
        public void InstallerStartsBeforeAnyLogon()
        {
            InstalledDatabase.Session();
            cStartData.JTArgs = null;
            JTDBConn.cActiveConn.ActiveConn = null;
            Form frm = JTStart.StartDravoRia(new[] { "JTAppType=DortaZaInstall" }, Application.StartupPath);
            Assert.IsType<SeldaNex.DortaZaInstall>(frm);
            Assert.Null(JTDBConn.cActiveConn.ActiveConn);
            frm.Dispose();
        }
    
        [Fact]
        public void MainWindowStartsThroughLogonAndLicenceOnTheInstalledDatabase()
        {
            Form frm = InstalledDatabase.Start("JTAppType=FENRIVIO");
            Assert.True(frm is SeldaNex.GARDETOMain, string.Join(" | ", InstalledDatabase.Messages));
            Assert.Equal("5000", cStartData.CustomerID);
            frm.Dispose();
        }

        [Fact]
        public void LogonDialogAtTheStartShowsItsTextsBeforeAnyConnection()
        {
            // As at a process start: no connection, no window title yet.
            NoConnection();
            cStartData.JTFormTitle = null;
            string[] texts = null;
            string message = null;
            Timer answer = AnswerLogon(dlg =>
            {
                texts = new[] { dlg.Text }.Concat(InstalledDatabase.All(dlg).Select(c => c.Text)).ToArray();
                dlg.Username = "";
                dlg.AcceptButton.PerformClick();
                message = InstalledDatabase.All(dlg).OfType<SeldaNex.cJTLabel>().Single(l => l.ForeColor == System.Drawing.Color.Red).Text;
            });
            Form frm = InstalledDatabase.Start("JTAppType=FENRIVIO", "Logon=Yes");
            answer.Dispose();
            Assert.Equal(new[] { "Pålogging", "Brukernavn", "Passord", "Database", "OK", "Avbryt" }, texts.Intersect(new[] { "Pålogging", "Brukernavn", "Passord", "Database", "OK", "Avbryt" }));
            Assert.Equal("Brukernavn", message);
            Assert.IsType<SeldaNex.GARDETOMain>(frm);
            frm.Dispose();
        }

        [Fact]
        public void LogonDialogOpensWithTheDatabaseAliasWhenNoUsernameIsGiven()
        {
            Assert.NotNull(InstalledDatabase.Errors);
            InstalledDatabase.ForgetLogon();
            NoConnection();
            string database = null;
            Timer answer = AnswerLogon(dlg => database = dlg.Database);
            // A host without the program's default arguments (JTStart.DravoRia) passes only these.
            cStartData.JTArgs = null;
            Form frm = JTStart.StartDravoRia(new[] { "JTAppType=FENRIVIO", "Logon=Yes", "DatabaseAlias=" + InstalledDatabase.Name, "DBProviderType=Oracle.NET", "DBProvider=Oracle" }, Application.StartupPath);
            answer.Dispose();
            Assert.Equal(InstalledDatabase.Name, database);
            Assert.IsType<SeldaNex.GARDETOMain>(frm);
            frm.Dispose();
        }
    }
}
