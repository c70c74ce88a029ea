/*
 * Offers three database tools as buttons in one column, plus a close button, each running on the
 * active connection through RunUpdate. RunUpdate makes a new cJTDBUpdate for every click and shows
 * the wait cursor during the call. It turns any exception into a message, so a failed action
 * leaves the form open. The script button reads the script name from the text box beside it.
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
    /// Test and debug tool of the database: compares the database with the bundled reference,
    /// writes its definition to a file, and runs one bundled script by name, on the active
    /// connection.
    /// </summary>
    public class cDortaZaTestAndDebugTool : XtraForm
    {
        private TextEdit txt_script = new TextEdit();

        public cDortaZaTestAndDebugTool()
        {
            Text = cJTApplicationText.GetJTText("ShowDBTestTool");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 150);
            // The buttons sit at x 205 with tops 10, 45, 80 and 115; the script box at top 82
            // lines up with the button at 80.
            Controls.Add(NewButton(cJTApplicationText.GetJTText("CompareDatabases"), 10, delegate { RunUpdate(upd => upd.CompareDatabases()); }));
            Controls.Add(NewButton(cJTApplicationText.GetJTText("CheckDBDef"), 45, delegate { WriteDBDef(); }));
            txt_script.SetBounds(10, 82, 185, 22);
            Controls.Add(txt_script);
            Controls.Add(NewButton(cJTApplicationText.GetJTText("RunScript"), 80, delegate
            {
                // A blank or whitespace-only name does nothing, and the name is trimmed before it
                // is passed on.
                if (txt_script.Text.Trim().Length > 0)
                {
                    RunUpdate(upd => upd.ExecuteTextFile(txt_script.Text.Trim()));
                }
            }));
            SimpleButton btnclose = NewButton(cJTApplicationText.GetJTText("Close"), 115, delegate { Close(); });
            CancelButton = btnclose;
            Controls.Add(btnclose);
        }

        private SimpleButton NewButton(string s_text, int i_top, EventHandler click)
        {
            SimpleButton btn = new SimpleButton();
            btn.Text = s_text;
            btn.SetBounds(205, i_top, 185, 25);
            btn.Click += click;
            return btn;
        }

        private void RunUpdate(Action<cJTDBUpdate> action)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                action(new cJTDBUpdate(cActiveConn.ActiveConn));
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void WriteDBDef()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // Nothing runs if the save dialog is cancelled. The file name is read inside the
                // using block, before the dialog is disposed.
                sfd.Filter = "XML|*.xml";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    RunUpdate(upd => upd.CheckDBDef(sfd.FileName));
                }
            }
        }
    }
}
