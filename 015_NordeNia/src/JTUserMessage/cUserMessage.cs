using System;
using System.Diagnostics;
using System.Windows.Forms;

using JTDBConn;
using NordeNia;

namespace JTUserMessage
{
    /// <summary>
    /// The program's message boxes. Answers come back as the DialogResult name ("Yes", "No",
    /// "Cancel"). With SuppressMessages set (no one at the screen, e.g. the mobile data service)
    /// the texts only go to the trace, and a question gets the answer of its default button.
    /// </summary>
    public class cUserMessage
    {
        static bool b_suppress;
        static bool b_debugshown;

        public static bool SuppressMessages
        {
            get { return b_suppress; }
            set { b_suppress = value; }
        }

        /// <summary>
        /// Set from cStartData.JTDebugMode ("J"): debug messages are then shown as message boxes.
        /// </summary>
        public static bool DebugMessageShown
        {
            get { return b_debugshown; }
            set { b_debugshown = value; }
        }

        static string Caption(string s_caption)
        {
            if (!String.IsNullOrEmpty(s_caption))
                return s_caption;
            return cStartData.JTAppMainName ?? "";
        }

        static string Ask(string s_message, string s_caption, MessageBoxButtons buttons)
        {
            if (b_suppress)
            {
                Trace.WriteLine(Caption(s_caption) + ": " + s_message);
                return (buttons == MessageBoxButtons.YesNoCancel || buttons == MessageBoxButtons.YesNo) ? DialogResult.Yes.ToString() : DialogResult.OK.ToString();
            }
            // A box shown from a worker thread (the database update's BackgroundWorker, while the
            // window waits in its wait dialog) takes no input under Mono: it is shown on the
            // thread of the window opened last, owned by that window.
            Form owner = LastOpenForm();
            if (owner != null && owner.InvokeRequired)
            {
                return (string)owner.Invoke(new Func<string>(delegate
                {
                    return MessageBox.Show(owner, s_message, Caption(s_caption), buttons, buttons == MessageBoxButtons.OK ? MessageBoxIcon.Information : MessageBoxIcon.Question).ToString();
                }));
            }
            return MessageBox.Show(s_message, Caption(s_caption), buttons, buttons == MessageBoxButtons.OK ? MessageBoxIcon.Information : MessageBoxIcon.Question).ToString();
        }

        static Form LastOpenForm()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form frm = Application.OpenForms[i];
                if (frm.IsHandleCreated && !frm.IsDisposed && frm.Visible)
                    return frm;
            }
            return null;
        }

        public static void ShowMessage(string s_message)
        {
            ShowMessage(s_message, null);
        }

        public static void ShowMessage(string s_message, string s_caption)
        {
            Ask(s_message, s_caption, MessageBoxButtons.OK);
        }

        public static string AskMessageYesNo(string s_message, string s_caption)
        {
            return Ask(s_message, s_caption, MessageBoxButtons.YesNo);
        }

        public static string AskMessageYesNoCancel(string s_message, string s_caption)
        {
            return Ask(s_message, s_caption, MessageBoxButtons.YesNoCancel);
        }

        /// <summary>
        /// Shows the text of a caught exception: a database error by its readable JTMessage.
        /// </summary>
        public static void ExceptionHandling(Exception ex)
        {
            cDBException dbex = ex as cDBException;
            string s_message = dbex != null && !String.IsNullOrEmpty(dbex.JTMessage) ? dbex.JTMessage : ex.Message;
            Trace.WriteLine(ex.ToString());
            ShowMessage(s_message);
        }

        public static void ShowDebugMessage(string s_message)
        {
            Debug.WriteLine(s_message);
            if (b_debugshown && !b_suppress)
                MessageBox.Show(s_message, Caption(null) + " - Debug");
        }

        public static string VBInputBox(string s_prompt)
        {
            return Microsoft.VisualBasic.Interaction.InputBox(s_prompt, Caption(null), "", -1, -1);
        }
    }
}
