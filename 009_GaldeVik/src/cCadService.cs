/*
 * Creates a Teigha Services instance and prepares the host environment when constructed. The
 * constructor loads the plot settings validator module, installs a HostAppServ as the current host
 * services, and sets DDPLOTSTYLEPATHS to the printer style sheet directory it finds. Dispose and
 * the finalizer release the Services object once; afterwards _svcs is null, so repeated calls do
 * nothing.
 */
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;

namespace GaldeVik
{
    public class cCadService : IDisposable
    {
        private Services _svcs;

        public cCadService()
        {
 
            _svcs = new Teigha.Runtime.Services();
            Teigha.Runtime.SystemObjects.DynamicLinker.LoadApp("PlotSettingsValidator", false, false);
            HostApplicationServices.Current = new HostAppServ(_svcs);
            // The host services must already be installed, because FindConfigPath is reached
            // through HostApplicationServices.Current cast to HostAppServ.
            Environment.SetEnvironmentVariable("DDPLOTSTYLEPATHS", ((HostAppServ)HostApplicationServices.Current).FindConfigPath(
                    string.Format("PrinterStyleSheetDir")));
            JTUserMessage.cUserMessage.ShowDebugMessage("Ferdig - new cCadService()");

        }

        ~cCadService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose stops the finalizer from running
            // the cleanup again.
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            if (_svcs != null)
            {
                _svcs.Dispose();
                _svcs = null;
            }
        }


    }
}
