/*
 * A modal logon dialog with fields for user name, password and database, which a caller reads
 * after ShowDialog returns OK. Enter and Escape act as OK and Cancel through AcceptButton and
 * CancelButton, and the password field shows asterisks instead of its characters.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// Pålogging mot en annen database: brukernavn, passord og database, som kalleren leser
    /// etter OK.
    /// </summary>
    public class LogonExternal : XtraForm
    {
        private TextEdit txt_bruker = new TextEdit();
        private TextEdit txt_passord = new TextEdit();
        private TextEdit txt_database = new TextEdit();

        public LogonExternal()
        {
            Text = cJTApplicationText.GetJTText("Logon");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 140);
            // The labels at tops 12, 42 and 72 line up with the text fields placed at 10, 40 and
            // 70.
            Controls.Add(CreateNewObject.NewLabel("Brukernavn:", 12));
            Controls.Add(CreateNewObject.NewLabel("Passord:", 42));
            Controls.Add(CreateNewObject.NewLabel("Database:", 72));
            txt_bruker.SetBounds(100, 10, 250, 22);
            txt_passord.SetBounds(100, 40, 250, 22);
            txt_passord.Properties.PasswordChar = '*';
            txt_database.SetBounds(100, 70, 250, 22);
            SimpleButton btnok = new SimpleButton();
            btnok.Text = "OK";
            btnok.DialogResult = DialogResult.OK;
            btnok.SetBounds(190, 105, 75, 25);
            SimpleButton btncancel = new SimpleButton();
            btncancel.Text = cJTApplicationText.GetJTText("Cancel");
            btncancel.DialogResult = DialogResult.Cancel;
            btncancel.SetBounds(275, 105, 75, 25);
            AcceptButton = btnok;
            CancelButton = btncancel;
            Controls.AddRange(new Control[] { txt_bruker, txt_passord, txt_database, btnok, btncancel });
        }

        /// <summary>
        /// Trimmed of surrounding spaces, like Database.
        /// </summary>
        public string Brukernavn
        {
            get { return txt_bruker.Text.Trim(); }
        }

        public string Passord
        {
            // Returned exactly as typed, without trimming, so leading or trailing spaces in a
            // password are kept.
            get { return txt_passord.Text; }
        }

        public string Database
        {
            get { return txt_database.Text.Trim(); }
        }
    }
}
