/*
 * Runs a full sync on a connection that cannot open and checks the progress window.
 * UpdateAllObjects opens a SyncProgressWindow, writes its stages into the window's single label
 * and closes it when the run ends. A Windows Forms synchronization context is installed first, so
 * updates posted back from the run reach the window while the test pumps messages. The previous
 * context is restored afterward.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JTDBConn;
using ModuleSynchronization.Controller;
using ModuleSynchronization.View;
using NordeNia;
using Xunit;

namespace ModuleSynchronization.Tests
{
    public class SyncControllerTests
    {
        [Fact]
        public void FullSyncReportsItsStagesInTheWindowAndClosesIt()
        {
            // A connection that cannot open: every statement of the sync fails quietly, so the run
            // goes through all its stages without a server.
            cActiveConn.ActiveConn = new cDBConn("", "SQLServer", "SQLServer");
            cStartData.ProTownLevel = 1;
            cStartData.ProLandGroupLevel = 2;
            cStartData.ProLandLevel = 3;
            SynchronizationContext before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                // The window is still open when this call returns, so the run finishes and closes
                // the window later.
                new EquipmentSyncController().UpdateAllObjects();
                SyncProgressWindow window = Application.OpenForms.OfType<SyncProgressWindow>().Single();
                Label stage = window.Controls.OfType<Label>().Single();
                // Pumps messages for up to 30 seconds; DoEvents delivers the posted stage texts
                // and the close.
                DateTime end = DateTime.Now.AddSeconds(30);
                while (!window.IsDisposed && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
                Assert.True(window.IsDisposed);
                // The label keeps the last stage text set before the window closed.
                Assert.Equal("Oppdaterer anleggsobjekter", stage.Text);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(before);
            }
        }
    }
}
