/*
 * Builds a fixed-size about dialog with one label, which shows the text from AboutText, and an OK
 * button that closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// About box of the main window: the program and its type, the version of the program's
    /// assembly, and the session (user and database).
    /// </summary>
    public class cJTAbout : XtraForm
    {
        public cJTAbout(string s_apptype)
        {
            this.Text = cJTApplicationText.GetUserMessage("MAbout");
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(360, 170);
            this.Icon = JTImageRes.cJTImageRes.GetJTIcon(cStartData.JTFormIcon);

            cJTLabel lab_info = new cJTLabel();
            lab_info.SetBounds(15, 15, 330, 110);
            lab_info.Text = AboutText(s_apptype);
            this.Controls.Add(lab_info);

            cJTButton btn_ok = new cJTButton();
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.SetBounds(245, 135, 100, 25);
            // The OK button's DialogResult closes the form when it is shown with ShowDialog, and
            // AcceptButton makes Enter do the same.
            btn_ok.DialogResult = DialogResult.OK;
            this.Controls.Add(btn_ok);
            this.AcceptButton = btn_ok;
        }

        /// <summary>The lines the box shows.</summary>
        public static string AboutText(string s_apptype)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Produces three lines and a blank one: the program name with the type in brackets,
            // the version, then the user and database description joined by a backslash.
            return cStartData.JTAppMainName + " (" + s_apptype + ")" + Environment.NewLine
                + "Versjon " + version.ToString() + Environment.NewLine + Environment.NewLine
                + cStartData.JTUser + @"\" + cStartData.JTDBDescription;
        }
    }
}
