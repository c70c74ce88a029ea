using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GaldeVik
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Teigha.Runtime.Services _svcs;

        public Form1()
        {
            InitializeComponent();

            // Init Services
            _svcs = new Teigha.Runtime.Services();
            Teigha.DatabaseServices.HostApplicationServices.Current = new HostAppServ(_svcs);
            // DDPLOTSTYLEPATHS is read from the environment of this process, so it only affects
            // plot styles loaded after this line.
            Environment.SetEnvironmentVariable("DDPLOTSTYLEPATHS", ((HostAppServ)(Teigha.DatabaseServices.HostApplicationServices.Current)).FindConfigPath("PrinterStyleSheetDir"));

            CadViewer cadViewer = new CadViewer(null);
            cadViewer.Dock = DockStyle.Fill;
            this.Controls.Add(cadViewer);
            // The drawing path is fixed, so this form only ever shows that one file.
            cadViewer.OpenDrawing(@"c:\welralio\demodata\2Kontorblokken01.dwg", null);
        }

        /// <summary>
        /// The finalizer passes false, so only the Teigha services are released there and the
        /// designer components are left alone.
        /// </summary>
        ~Form1()
        {
            Dispose(false);
        }

        #region Overrides

        /// <summary>
        /// This hides Form.Dispose rather than overriding it, so a caller holding the form as a
        /// Form or IDisposable skips this method.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void
        Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            // The Teigha services are disposed after the base form and its child viewer, so the
            // controls never outlive the services they draw with.
            base.Dispose(disposing);
            if (_svcs != null)
            {
                _svcs.Dispose();
                // Setting the field to null keeps a second Dispose call, from the finalizer or
                // elsewhere, from disposing the services twice.
                _svcs = null;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }

        #endregion
    }
}
