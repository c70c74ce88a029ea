using System;
using System.Drawing;
using System.Windows.Forms;

using JTDBConn;

namespace NordeNia
{
    /// <summary>
    /// The program's input dialog: a prompt and one value, entered in a text box, chosen in a
    /// combo box (values separated by ';') or written in a memo (the form with a connection).
    /// InputValue/MemoInputValue hold what was entered, Result how the dialog was closed.
    /// </summary>
    public class cJTInputBox : Form
    {
        private Label lbl_text = new Label();
        private Control ctl_input;
        private Button btn_ok = new Button();
        private Button btn_cancel = new Button();

        public cJTInputBox(string s_label) : this(s_label, "", null, 0, false)
        {
        }

        public cJTInputBox(string s_label, string s_value) : this(s_label, s_value, null, 0, false)
        {
        }

        public cJTInputBox(string s_label, int i_maxlength) : this(s_label, "", null, i_maxlength, false)
        {
        }

        public cJTInputBox(string s_label, string s_value, string s_combovalues) : this(s_label, s_value, s_combovalues, 0, false)
        {
        }

        public cJTInputBox(cDBConn conn, string s_label, string s_value, string s_combovalues, int i_maxlength)
            : this(s_label, s_value, s_combovalues, i_maxlength, true)
        {
        }

        private cJTInputBox(string s_label, string s_value, string s_combovalues, int i_maxlength, bool b_memo)
        {
            Text = cStartData.JTFormTitle ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, b_memo ? 230 : 110);
            lbl_text.SetBounds(10, 10, 340, 20);
            lbl_text.Text = s_label;
            if (!String.IsNullOrEmpty(s_combovalues))
            {
                ComboBox cmb = new ComboBox();
                cmb.Items.AddRange(s_combovalues.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                ctl_input = cmb;
            }
            else
            {
                TextBox txt = new TextBox();
                txt.Multiline = b_memo;
                txt.ScrollBars = b_memo ? ScrollBars.Vertical : ScrollBars.None;
                if (i_maxlength > 0 && !b_memo)
                    txt.MaxLength = i_maxlength;
                ctl_input = txt;
            }
            ctl_input.SetBounds(10, 35, 340, b_memo ? 150 : 22);
            ctl_input.Text = s_value ?? "";
            btn_ok.Text = "OK";
            btn_ok.DialogResult = DialogResult.OK;
            btn_ok.SetBounds(190, ClientSize.Height - 35, 75, 25);
            btn_cancel.Text = cJTApplicationText.GetJTText("Cancel");
            btn_cancel.DialogResult = DialogResult.Cancel;
            btn_cancel.SetBounds(275, ClientSize.Height - 35, 75, 25);
            AcceptButton = b_memo ? null : btn_ok;
            CancelButton = btn_cancel;
            Controls.AddRange(new Control[] { lbl_text, ctl_input, btn_ok, btn_cancel });
        }

        public string TextLabel
        {
            get { return lbl_text.Text; }
            set { lbl_text.Text = value; }
        }

        public string InputValue
        {
            get { return ctl_input.Text; }
            set { ctl_input.Text = value; }
        }

        public string MemoInputValue
        {
            get { return ctl_input.Text; }
        }

        public DialogResult Result
        {
            get { return DialogResult; }
        }

        /// <summary>
        /// The name of the file last chosen with the browse button (without folder and extension),
        /// offered as the document name after the path.
        /// </summary>
        public string TempValue { get; set; } = "";

        private Button btn_browse;

        /// <summary>
        /// Puts a browse button beside the input: the file chosen gives InputValue (its path) and
        /// TempValue (its name).
        /// </summary>
        public void AddBrowseButton()
        {
            if (btn_browse != null)
                return;
            btn_browse = new Button();
            btn_browse.Text = "...";
            ctl_input.Width = 305;
            btn_browse.SetBounds(320, ctl_input.Top, 30, ctl_input.Height);
            btn_browse.Click += (sender, e) =>
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        InputValue = ofd.FileName;
                        TempValue = System.IO.Path.GetFileNameWithoutExtension(ofd.FileName);
                    }
                }
            };
            Controls.Add(btn_browse);
        }

        public void RemoveBrowseButton()
        {
            if (btn_browse == null)
                return;
            Controls.Remove(btn_browse);
            btn_browse.Dispose();
            btn_browse = null;
            ctl_input.Width = 340;
        }

        /// <summary>
        /// Hides the typed characters (for passwords).
        /// </summary>
        public void SetPasswordFormat()
        {
            TextBox txt = ctl_input as TextBox;
            if (txt != null)
                txt.UseSystemPasswordChar = true;
        }
    }
}
