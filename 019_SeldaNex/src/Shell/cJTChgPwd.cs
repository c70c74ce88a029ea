/*
 * Shows a dialog with three masked fields built by AddField. OK calls ChangePassword on the active
 * connection and closes the dialog with DialogResult OK only when the result is "OK". Otherwise
 * the dialog stays open and shows the message in red. ChangePassword checks that the two new
 * entries match before any database call, and only on success stores the new password in
 * cStartData.JTPwd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Change of the user's own password (ChangePWD in the main window): old password, new password
    /// twice. The new one is set on the database user (cUser.ChangePassword) and kept as the
    /// session's password.
    /// </summary>
    public class cJTChgPwd : XtraForm
    {
        private cJTTextEdit txb_old;
        private cJTTextEdit txb_new;
        private cJTTextEdit txb_repeat;
        private cJTLabel lab_message;

        public cJTChgPwd()
        {
            this.Text = cJTApplicationText.GetUserMessage("CHANGEPWD");
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(330, 170);

            txb_old = AddField("OLDPWD", 15);
            txb_new = AddField("NEWPWD", 45);
            txb_repeat = AddField("REPEATPWD", 75);

            lab_message = new cJTLabel();
            lab_message.SetBounds(10, 105, 310, 20);
            lab_message.ForeColor = Color.Red;
            this.Controls.Add(lab_message);

            cJTButton btn_ok = new cJTButton();
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.SetBounds(110, 135, 100, 25);
            btn_ok.Click += new EventHandler(btn_ok_Click);
            cJTButton btn_cancel = new cJTButton();
            btn_cancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btn_cancel.SetBounds(220, 135, 100, 25);
            btn_cancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btn_ok);
            this.Controls.Add(btn_cancel);
            this.AcceptButton = btn_ok;
            this.CancelButton = btn_cancel;
        }

        /// <summary>
        /// Places a label and a masked text box at the given top; the label sits 3 pixels lower to
        /// line up with the text in the box.
        /// </summary>
        private cJTTextEdit AddField(string s_text, int i_top)
        {
            cJTLabel lab = new cJTLabel();
            lab.Text = cJTApplicationText.GetUserMessage(s_text);
            lab.SetBounds(10, i_top + 3, 100, 20);
            cJTTextEdit txb = new cJTTextEdit();
            txb.SetBounds(120, i_top, 200, 21);
            txb.Properties.PasswordChar = '*';
            this.Controls.Add(lab);
            this.Controls.Add(txb);
            return txb;
        }

        /// <summary>
        /// Sets the new password: "OK", NOTSAMEPWD when the two new ones differ, or the database's
        /// message.
        /// </summary>
        public string ChangePassword(cDBConn conn, string s_old, string s_new, string s_repeat)
        {
            // The match check runs first, so a mismatch never reaches the database; matching
            // entries, even empty ones, are passed on to it.
            if (s_new != s_repeat)
            {
                return cJTApplicationText.GetUserMessage("NOTSAMEPWD");
            }
            // The arguments are passed in the order new password, old password, user.
            string s_ret = cUser.ChangePassword(conn, s_new, s_old, cStartData.JTUser);
            if (s_ret == "OK")
            {
                // Only a successful change replaces the session password; a failed attempt leaves
                // cStartData.JTPwd unchanged.
                cStartData.JTPwd = s_new;
            }
            return s_ret;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult of its own, so the dialog closes only when this
            // handler sets one.
            string s_ret = ChangePassword(cActiveConn.ActiveConn, txb_old.Text, txb_new.Text, txb_repeat.Text);
            if (s_ret == "OK")
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Any failure text, from the mismatch check or from the database, is shown in the
                // red label.
                lab_message.Text = s_ret;
            }
        }
    }
}
