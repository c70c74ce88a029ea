using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

namespace GaldeVik.Import
{
    public partial class DeleteCad : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextEdit skannet_av;
        private LabelControl labelControl4;
        private TextEdit sist_skannet;
        private LabelControl labelControl3;
        private LabelControl lab_name;
        private TextEdit drawing_name;
        private LabelControl labelControl1;
        private TextEdit floorname;
        private TextEdit antscan;
        private LabelControl labelControl2;
        private TextEdit antimp;
        private LabelControl labelControl5;
        private TextEdit antrom;
        private LabelControl labelControl6;
        private CheckEdit slettscan;
        private CheckEdit slettimp;
        private CheckEdit slettrom;
        private SimpleButton btndelete;
        private SimpleButton simpleButton1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.skannet_av = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.sist_skannet = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lab_name = new DevExpress.XtraEditors.LabelControl();
            this.drawing_name = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.floorname = new DevExpress.XtraEditors.TextEdit();
            this.antscan = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.antimp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.antrom = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.slettscan = new DevExpress.XtraEditors.CheckEdit();
            this.slettimp = new DevExpress.XtraEditors.CheckEdit();
            this.slettrom = new DevExpress.XtraEditors.CheckEdit();
            this.btndelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.skannet_av.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sist_skannet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawing_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.floorname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.antscan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.antimp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.antrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettscan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettimp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettrom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // skannet_av
            // 
            this.skannet_av.Location = new System.Drawing.Point(595, 54);
            this.skannet_av.Name = "skannet_av";
            this.skannet_av.Properties.ReadOnly = true;
            this.skannet_av.Size = new System.Drawing.Size(150, 22);
            this.skannet_av.TabIndex = 11;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(447, 55);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(68, 16);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Skannet av:";
            // 
            // sist_skannet
            // 
            this.sist_skannet.Location = new System.Drawing.Point(245, 54);
            this.sist_skannet.Name = "sist_skannet";
            this.sist_skannet.Properties.ReadOnly = true;
            this.sist_skannet.Size = new System.Drawing.Size(150, 22);
            this.sist_skannet.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(74, 16);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Sist skannet:";
            // 
            // lab_name
            // 
            this.lab_name.Location = new System.Drawing.Point(24, 27);
            this.lab_name.Name = "lab_name";
            this.lab_name.Size = new System.Drawing.Size(97, 16);
            this.lab_name.TabIndex = 7;
            this.lab_name.Text = "Navn på tegning:";
            // 
            // drawing_name
            // 
            this.drawing_name.Location = new System.Drawing.Point(245, 24);
            this.drawing_name.Name = "drawing_name";
            this.drawing_name.Properties.ReadOnly = true;
            this.drawing_name.Size = new System.Drawing.Size(500, 22);
            this.drawing_name.TabIndex = 6;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 85);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(106, 16);
            this.labelControl1.TabIndex = 15;
            this.labelControl1.Text = "Bygning og etasje:";
            // 
            // floorname
            // 
            this.floorname.Location = new System.Drawing.Point(245, 82);
            this.floorname.Name = "floorname";
            this.floorname.Properties.ReadOnly = true;
            this.floorname.Size = new System.Drawing.Size(500, 22);
            this.floorname.TabIndex = 17;
            // 
            // antscan
            // 
            this.antscan.Location = new System.Drawing.Point(245, 110);
            this.antscan.Name = "antscan";
            this.antscan.Properties.ReadOnly = true;
            this.antscan.Size = new System.Drawing.Size(150, 22);
            this.antscan.TabIndex = 19;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(24, 113);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(213, 16);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Antall skannede tegningselementer:";
            // 
            // antimp
            // 
            this.antimp.Location = new System.Drawing.Point(245, 138);
            this.antimp.Name = "antimp";
            this.antimp.Properties.ReadOnly = true;
            this.antimp.Size = new System.Drawing.Size(150, 22);
            this.antimp.TabIndex = 21;
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(24, 141);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(250, 16);
            this.labelControl5.TabIndex = 20;
            this.labelControl5.Text = "Antall importerte tegningselementer:";
            // 
            // antrom
            // 
            this.antrom.Location = new System.Drawing.Point(245, 166);
            this.antrom.Name = "antrom";
            this.antrom.Properties.ReadOnly = true;
            this.antrom.Size = new System.Drawing.Size(150, 22);
            this.antrom.TabIndex = 23;
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(24, 169);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(213, 16);
            this.labelControl6.TabIndex = 22;
            this.labelControl6.Text = "Antall rom";
            // 
            // slettscan
            // 
            this.slettscan.Location = new System.Drawing.Point(418, 111);
            this.slettscan.Name = "slettscan";
            this.slettscan.Properties.Caption = "Slett";
            this.slettscan.Size = new System.Drawing.Size(75, 21);
            this.slettscan.TabIndex = 24;
            // 
            // slettimp
            // 
            this.slettimp.Location = new System.Drawing.Point(418, 139);
            this.slettimp.Name = "slettimp";
            this.slettimp.Properties.Caption = "Slett";
            this.slettimp.Size = new System.Drawing.Size(75, 21);
            this.slettimp.TabIndex = 25;
            // 
            // slettrom
            // 
            this.slettrom.Location = new System.Drawing.Point(418, 167);
            this.slettrom.Name = "slettrom";
            this.slettrom.Properties.Caption = "Slett";
            this.slettrom.Size = new System.Drawing.Size(75, 21);
            this.slettrom.TabIndex = 26;
            // 
            // btndelete
            // 
            this.btndelete.Location = new System.Drawing.Point(245, 206);
            this.btndelete.Name = "btndelete";
            this.btndelete.Size = new System.Drawing.Size(150, 37);
            this.btndelete.TabIndex = 27;
            this.btndelete.Text = "Slett tegning";
            this.btndelete.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(420, 205);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(150, 37);
            this.simpleButton1.TabIndex = 28;
            this.simpleButton1.Text = "Avbryt";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click_1);
            // 
            // DeleteCad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 254);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btndelete);
            this.Controls.Add(this.slettrom);
            this.Controls.Add(this.slettimp);
            this.Controls.Add(this.slettscan);
            this.Controls.Add(this.antrom);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.antimp);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.antscan);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.floorname);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.skannet_av);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.sist_skannet);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.lab_name);
            this.Controls.Add(this.drawing_name);
            this.Name = "DeleteCad";
            this.Text = "DeleteCad";
            ((System.ComponentModel.ISupportInitialize)(this.skannet_av.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sist_skannet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawing_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.floorname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.antscan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.antimp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.antrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettscan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettimp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slettrom.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
