/*
 * A fixed dialog whose single PropertyGrid fills the window and shows the public properties of the
 * cNodeType passed in. The PropertyGrid writes edits straight to that object, so the caller sees
 * any changes once the dialog closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using NordeNia;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    public class GARDETONodeSetup : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PropertyGrid propertyGrid1;

        public GARDETONodeSetup(cNodeType jtnode)
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = jtnode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(882, 548);
            this.propertyGrid1.TabIndex = 6;
            // 
            // GARDETONodeSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 548);
            this.Controls.Add(this.propertyGrid1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GARDETONodeSetup";
            this.ShowIcon = false;
            this.Text = "GARDETO Park - Node Setup";
            this.ResumeLayout(false);

        }
    }
}
