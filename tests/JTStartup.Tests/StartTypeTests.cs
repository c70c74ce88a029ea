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
    }
}
