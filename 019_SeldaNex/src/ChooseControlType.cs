/*
 * Modal picker that preselects one of six check buttons from a control type code and a category,
 * then closes with OK as soon as the user changes any button, and exposes that button's Tag
 * through ControlType. The handlers are attached only after the preselection, so setting Checked
 * in the constructor does not fire them and close the dialog early. Cancel closes without touching
 * the code.
 */
namespace SeldaNex
{
    using System;

    public class ChooseControlType : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as the code passed in and is replaced only by a button's Tag, so after Cancel
        /// ControlType returns the original value.
        /// </summary>
        private string controltype;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckButton tilstand;
        private DevExpress.XtraEditors.CheckButton calendar;
        private DevExpress.XtraEditors.CheckButton teller;
        private DevExpress.XtraEditors.CheckButton feil;
        private DevExpress.XtraEditors.CheckButton annet;
        private DevExpress.XtraEditors.CheckButton avansert;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;

        public string ControlType
        {
            get
            {
                return this.controltype;
            }
        }

        public ChooseControlType(string ctl, string cat)
        {
            this.controltype = ctl;
            this.InitializeComponent();
            this.Text = NordeNia.cJTApplicationText.GetUserMessage("ChooseControlType");
            this.simpleButton1.Text = NordeNia.cJTApplicationText.GetUserMessage("MCancel");
            // Category wins over the code: cat "ADVANCED" with ctl "1" checks avansert, not
            // calendar.
            if (cat == "ADVANCED")
            {
                this.avansert.Checked = true;
            }
            else if (this.controltype == "1")
            {
                this.calendar.Checked = true;
            }
            else if (this.controltype == "2")
            {
                this.teller.Checked = true;
            }
            else if (this.controltype == "7")
            {
                this.tilstand.Checked = true;
            }
            else if (this.controltype == "8")
            {
                this.feil.Checked = true;
            }
            else if (this.controltype == "5")
            {
                this.annet.Checked = true;
            }
            else
            {
                // An unknown code such as "9" checks avansert but leaves controltype as "9" until
                // a button changes.
                this.avansert.Checked = true;
            }
            this.calendar.CheckedChanged += new EventHandler(this.control_CheckedChanged);
            this.teller.CheckedChanged += new EventHandler(this.control_CheckedChanged);
            this.tilstand.CheckedChanged += new EventHandler(this.control_CheckedChanged);
            this.feil.CheckedChanged += new EventHandler(this.control_CheckedChanged);
            this.annet.CheckedChanged += new EventHandler(this.control_CheckedChanged);
            this.avansert.CheckedChanged += new EventHandler(this.control_CheckedChanged);
        }

        private void control_CheckedChanged(object sender, EventArgs e)
        {
            // Any change of checked state counts, including unchecking the preselected button, so
            // clicking that button again returns its own Tag; for avansert that is the letter "A".
            this.controltype = ((DevExpress.XtraEditors.CheckButton) sender).Tag.ToString();
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.calendar = new DevExpress.XtraEditors.CheckButton();
            this.teller = new DevExpress.XtraEditors.CheckButton();
            this.tilstand = new DevExpress.XtraEditors.CheckButton();
            this.feil = new DevExpress.XtraEditors.CheckButton();
            this.annet = new DevExpress.XtraEditors.CheckButton();
            this.avansert = new DevExpress.XtraEditors.CheckButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            base.SuspendLayout();
            this.calendar.AllowFocus = false;
            this.calendar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.calendar.Appearance.Options.UseFont = true;
            this.calendar.Location = new System.Drawing.Point(12, 12);
            this.calendar.Name = "calendar";
            this.calendar.Size = new System.Drawing.Size(132, 0x2b);
            this.calendar.TabIndex = 0;
            this.calendar.TabStop = false;
            this.calendar.Tag = "1";
            this.calendar.Text = NordeNia.cJTApplicationText.GetUserMessage("PERIODIC");
            this.teller.AllowFocus = false;
            this.teller.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.teller.Appearance.Options.UseFont = true;
            this.teller.Location = new System.Drawing.Point(12, 70);
            this.teller.Name = "teller";
            this.teller.Size = new System.Drawing.Size(132, 0x2b);
            this.teller.TabIndex = 1;
            this.teller.TabStop = false;
            this.teller.Tag = "2";
            this.teller.Text = NordeNia.cJTApplicationText.GetUserMessage("COUNTERTRIG");
            this.tilstand.AllowFocus = false;
            this.tilstand.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.tilstand.Appearance.Options.UseFont = true;
            this.tilstand.Location = new System.Drawing.Point(12, 0x80);
            this.tilstand.Name = "tilstand";
            this.tilstand.Size = new System.Drawing.Size(132, 0x2b);
            this.tilstand.TabIndex = 2;
            this.tilstand.TabStop = false;
            this.tilstand.Tag = "7";
            this.tilstand.Text = NordeNia.cJTApplicationText.GetUserMessage("CONDITIONTRIG");
            this.feil.AllowFocus = false;
            this.feil.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.feil.Appearance.Options.UseFont = true;
            this.feil.Location = new System.Drawing.Point(12, 0xbc);
            this.feil.Name = "feil";
            this.feil.Size = new System.Drawing.Size(132, 0x2b);
            this.feil.TabIndex = 3;
            this.feil.TabStop = false;
            this.feil.Tag = "8";
            this.feil.Text = NordeNia.cJTApplicationText.GetUserMessage("REPAIRACT");
            this.annet.AllowFocus = false;
            this.annet.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.annet.Appearance.Options.UseFont = true;
            this.annet.Location = new System.Drawing.Point(12, 0xf8);
            this.annet.Name = "annet";
            this.annet.Size = new System.Drawing.Size(132, 0x2b);
            this.annet.TabIndex = 4;
            this.annet.TabStop = false;
            this.annet.Tag = "5";
            this.annet.Text = NordeNia.cJTApplicationText.GetUserMessage("OTHERWORK");
            this.avansert.AllowFocus = false;
            this.avansert.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.avansert.Appearance.Options.UseFont = true;
            this.avansert.Location = new System.Drawing.Point(12, 0x135);
            this.avansert.Name = "avansert";
            this.avansert.Size = new System.Drawing.Size(132, 0x2b);
            this.avansert.TabIndex = 5;
            this.avansert.TabStop = false;
            this.avansert.Tag = "A";
            this.avansert.Text = NordeNia.cJTApplicationText.GetUserMessage("ADVANCEDWO");
            this.simpleButton1.AllowFocus = false;
            this.simpleButton1.Location = new System.Drawing.Point(0x23, 0x174);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(0x55, 0x22);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.TabStop = false;
            this.simpleButton1.Text = "simpleButton1";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x9c, 0x1aa);
            base.ControlBox = false;
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.avansert);
            base.Controls.Add(this.annet);
            base.Controls.Add(this.feil);
            base.Controls.Add(this.tilstand);
            base.Controls.Add(this.teller);
            base.Controls.Add(this.calendar);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ChooseControlType";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChooseControlType";
            base.ResumeLayout(false);
        }
    }
}
