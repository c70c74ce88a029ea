using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Logon dialog of the program start (JTStart) and of ChangeLogon in the main window: user,
    /// password and database (alias), filled with the last ones used. OK closes it with OK once a
    /// user and a database are given; the caller opens the connection.
    /// </summary>
    public class cLogOn : XtraForm
    {
        private cJTTextEdit txb_user;
        private cJTTextEdit txb_password;
        private cJTTextEdit txb_database;
        private cJTLabel lab_message;

        public cLogOn()
        {
            this.Text = String.IsNullOrEmpty(cStartData.JTFormTitle) ? cJTApplicationText.GetJTText("Logon") : cStartData.JTFormTitle;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(330, 170);

            txb_user = AddField("USERNAME", "LabelUserName", 15, cStartData.JTUser);
            txb_password = AddField("PASSWORD", "LabelPassword", 45, "");
            txb_password.Properties.PasswordChar = '*';
            txb_database = AddField("DATABASE", "LabelDatabase", 75, cStartData.JTDBName);

            lab_message = new cJTLabel();
            lab_message.SetBounds(10, 105, 310, 20);
            lab_message.ForeColor = Color.Red;
            this.Controls.Add(lab_message);

            cJTButton btn_ok = new cJTButton();
            btn_ok.Text = GetText("OK", "OK");
            btn_ok.SetBounds(110, 135, 100, 25);
            btn_ok.Click += new EventHandler(btn_ok_Click);
            cJTButton btn_cancel = new cJTButton();
            btn_cancel.Text = GetText("CANCEL", "Cancel");
            btn_cancel.SetBounds(220, 135, 100, 25);
            btn_cancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btn_ok);
            this.Controls.Add(btn_cancel);
            this.AcceptButton = btn_ok;
            this.CancelButton = btn_cancel;
        }

        /// <summary>
        /// The text s_code of programtekster; before the logon no connection is open to read it,
        /// and the bundled text s_reskey stands in, as in the program's other windows of that time.
        /// </summary>
        private static string GetText(string s_code, string s_reskey)
        {
            string s_text = cJTApplicationText.GetUserMessage(s_code);
            return String.IsNullOrEmpty(s_text) ? cJTApplicationText.GetJTText(s_reskey) : s_text;
        }

        private cJTTextEdit AddField(string s_text, string s_reskey, int i_top, string s_value)
        {
            cJTLabel lab = new cJTLabel();
            lab.Text = GetText(s_text, s_reskey);
            lab.SetBounds(10, i_top + 3, 100, 20);
            cJTTextEdit txb = new cJTTextEdit();
            txb.SetBounds(120, i_top, 200, 21);
            txb.Text = s_value ?? "";
            this.Controls.Add(lab);
            this.Controls.Add(txb);
            return txb;
        }

        public string Username
        {
            get { return txb_user.Text.Trim(); }
            set { txb_user.Text = value ?? ""; }
        }

        public string Password
        {
            get { return txb_password.Text; }
            set { txb_password.Text = value ?? ""; }
        }

        public string Database
        {
            get { return txb_database.Text.Trim(); }
            set { txb_database.Text = value ?? ""; }
        }

        /// <summary>"OK" when a user and a database are given, else the message to show.</summary>
        public string CheckInput()
        {
            if (Username.Length == 0)
            {
                return GetText("USERNAME", "LabelUserName");
            }
            if (Database.Length == 0)
            {
                return GetText("DATABASE", "LabelDatabase");
            }
            return "OK";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            string s_check = CheckInput();
            if (s_check == "OK")
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                lab_message.Text = s_check;
            }
        }
    }
}
