/*
 * A modal choice of two report options, read after the dialog closes through ShowImages and
 * ShowDocuments. The OK and Avbryt buttons set DialogResult themselves, so either one closes the
 * dialog without a click handler. The check box values stay readable whatever the result, so the
 * caller has to check DialogResult to tell a cancel apart.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace WorkOrderModule.View
{
    /// <summary>
    /// Dialog for choosing whether images and documents are included in a report. Both boxes start
    /// unchecked, so closing it as shown leaves both out.
    /// </summary>
    public class ChooseReportItems : XtraForm
    {
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit showdocuments;
        private DevExpress.XtraEditors.CheckEdit showimages;
        /// <summary>
        /// simpleButton1 is OK and simpleButton2 is Avbryt (cancel), as InitializeComponent sets
        /// them.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;

        private System.ComponentModel.IContainer components = null;

        public ChooseReportItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the check box directly, so the value is only meaningful after InitializeComponent
        /// has run and before the form is disposed.
        /// </summary>
        public bool ShowImages { get { return showimages.Checked; } }
        public bool ShowDocuments { get { return showdocuments.Checked; } }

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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.showdocuments = new DevExpress.XtraEditors.CheckEdit();
            this.showimages = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showdocuments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showimages.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.showdocuments);
            this.groupControl1.Controls.Add(this.showimages);
            this.groupControl1.Location = new System.Drawing.Point(10, 10);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(250, 100);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Velg hva som skal tas med i rapporten";
            // 
            // showdocuments
            // 
            this.showdocuments.Location = new System.Drawing.Point(25, 60);
            this.showdocuments.Name = "showdocuments";
            this.showdocuments.Properties.Caption = "Relaterte dokumenter";
            this.showdocuments.Size = new System.Drawing.Size(142, 19);
            this.showdocuments.TabIndex = 3;
            // 
            // showimages
            // 
            this.showimages.Location = new System.Drawing.Point(25, 30);
            this.showimages.Name = "showimages";
            this.showimages.Properties.Caption = "Relaterte bilder";
            this.showimages.Size = new System.Drawing.Size(142, 19);
            this.showimages.TabIndex = 2;
            // 
            // simpleButton1
            // 
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(24, 126);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "OK";
            // 
            // simpleButton2
            // 
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Location = new System.Drawing.Point(142, 126);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 4;
            this.simpleButton2.Text = "Avbryt";
            // 
            // ChooseReportItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 169);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl1);
            this.Name = "ChooseReportItems";
            this.Text = "ChooseReportItems";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showdocuments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showimages.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
