/*
 * Shows a small dialog that names a bundled script and runs it on the given connection when OK is
 * clicked. The public constructor fixes the title text and the script Maltallsgenerering. The
 * protected one takes both values, so a subclass can run another script with the same dialog.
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
    /// Generates the key figures (jtmaltall) by running the bundled script Maltallsgenerering
    /// against the database, as the database update does.
    /// </summary>
    public class cDortaZaGenKPI : XtraForm
    {
        private cDBConn activeconn;

        public cDortaZaGenKPI(cDBConn conn)
            : this(conn, cJTApplicationText.GetJTText("GenerateKPI"), "Maltallsgenerering")
        {
        }

        protected cDortaZaGenKPI(cDBConn conn, string s_title, string s_script)
        {
            activeconn = conn;
            Text = s_title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            LabelControl lbl = new LabelControl();
            lbl.SetBounds(10, 15, 340, 40);
            // The label reads as the title, a colon and the script name, e.g. the KPI title
            // followed by ": Maltallsgenerering".
            lbl.Text = s_title + ": " + s_script;
            SimpleButton btnrun = new SimpleButton();
            btnrun.Text = "OK";
            btnrun.SetBounds(190, 70, 75, 25);
            // OK has no DialogResult of its own; the form closes only when RunScript sets OK after
            // a successful run.
            btnrun.Click += delegate { RunScript(s_script); };
            SimpleButton btnclose = new SimpleButton();
            btnclose.Text = cJTApplicationText.GetJTText("Cancel");
            btnclose.DialogResult = DialogResult.Cancel;
            btnclose.SetBounds(275, 70, 75, 25);
            CancelButton = btnclose;
            Controls.AddRange(new Control[] { lbl, btnrun, btnclose });
        }

        /// <summary>Runs the script statement by statement; a failing statement is logged by the update and the rest still run.</summary>
        public void RunScript(string s_script)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                cJTDBUpdate upd = new cJTDBUpdate(activeconn);
                upd.ExecuteTextFile(s_script);
                // If ExecuteTextFile throws, Commit is skipped, the message is shown and the form
                // stays open.
                activeconn.Commit();
                DialogResult = DialogResult.OK;
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            finally
            {
                // The cursor is restored whether the run succeeded or failed.
                Cursor = Cursors.Default;
            }
        }
    }
}
