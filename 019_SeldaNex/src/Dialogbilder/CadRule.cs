/*
 * Creates a new CADRULE record under the given drawing and lets the user edit it in a modal
 * dialog. The constructor builds the detail form, saves the new object, fills it with three
 * scan-based generation passes and saves it again, all before the dialog is shown. The form then
 * fills the window above an OK/Cancel panel.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using JTDBConn;
using WELDEBEX;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    public class CadRule : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Detail form for the new CADRULE object; the constructor creates it, OK saves it again,
        /// and CadRuleId reads from its dataset.
        /// </summary>
        private cForm newdetform;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Reads the id from the first row of the "cadrule" table, so that table must hold at least
        /// one row.
        /// </summary>
        public string CadRuleId
        {
            get { return newdetform.DataValObject.DSObject.Tables["cadrule"].Rows[0]["cadrule_id"].ToString(); }
        }
        public CadRule(string drawingid)
        {
            InitializeComponent();

            //Fetch the details object for the current drawing
            // A new one will be created, and the generated results are stored in a bunch of tables

            cNodeType ntp = new cNodeType();
            // The form is built from these node settings: the drawing id as parent, event "New"
            // and category "CADRULE".
            ntp.ParentNodeCode = drawingid;
            ntp.NodeEvent = "New";
            ntp.ObjectCategory = "CADRULE";

            newdetform = new cObjectForm(cActiveConn.ActiveConn, ntp, "CADRULE", "New");
            ((Control)newdetform).Dock = DockStyle.Fill;
            // The button panel is added after this form, so it docks first and takes the bottom
            // strip while this form fills the rest.
            base.Controls.Add((Control)newdetform);

            cObject CurrentObj = newdetform.DataValObject;
            CurrentObj.Save();
            
            // Same value that the CadRuleId property returns.
            string CadRuleId = CurrentObj.DSObject.Tables["cadrule"].Rows[0]["cadrule_id"].ToString();

            // We need to save the new details object before we can generate rules from its keys
            cCadObject.GenerateFromScan(cActiveConn.ActiveConn, ref CurrentObj, drawingid, CadRuleId, "GenerateFromScan_Blocks");
            // Like the call above it, this passes CurrentObj by ref, so the object may be replaced
            // between passes; only the scan name in the last argument differs.
            cCadObject.GenerateFromScan(cActiveConn.ActiveConn, ref CurrentObj, drawingid, CadRuleId, "GenerateFromScan_Layers");
            cCadObject.GenerateFromScan(cActiveConn.ActiveConn, ref CurrentObj, drawingid, CadRuleId, "GenerateFromScan_BlockAttrib");
         
            // The second save stores what the scan passes added.
            CurrentObj.Save();
            
            
            // Button-panel unter dem Detalj-formularet för man kan Cancela
            cJTPanelControl ctr = new cJTPanelControl();
            ctr.BorderStyle = BorderStyles.Flat;
            ((Control)ctr).Dock = DockStyle.Bottom;
            ((Control)ctr).Height = 45;

            // OK sits at x 325 and Cancel at 505, both 10 px down in the 45 px panel.
            SimpleButton sbtn = new SimpleButton();
            ((Control)sbtn).Size = new Size(60, 25);
            ((Control)sbtn).Location = new Point(325, 10);
            ((Control)sbtn).Text = (cJTApplicationText.GetUserMessage("OK"));
            ((Control)sbtn).Click += btnok_Click;
            ((Control)ctr).Controls.Add((Control)sbtn);

            SimpleButton sbtn2 = new SimpleButton();
            ((Control)sbtn2).Size = new Size(60, 25);
            ((Control)sbtn2).Location = new Point(505, 10);
            ((Control)sbtn2).Text = (cJTApplicationText.GetUserMessage("CANCEL"));
            ((Control)sbtn2).Click += btncancel_Click;
            ((Control)ctr).Controls.Add((Control)sbtn2);

            base.Controls.Add((Control)ctr);
        }

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally; the detail form is not
        /// saved again here.
        /// </summary>
        void btncancel_Click(object sender, EventArgs e)
        {
            // close
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The save runs first, so the caller only gets OK after the save has returned.
        /// </summary>
        void btnok_Click(object sender, EventArgs e)
        {
            // Direktsave av detform
            newdetform.Save();
            // close

            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The client area is 900 x 618, scaled by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 618);
            this.Name = "CadRule";
            this.Text = "CadRule";
            this.ResumeLayout(false);
        }

    }
}
