using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTImageRes;

namespace SeldaNex
{
    /// <summary>
    /// Small window that tells the user what is going on (searching, saving documents ...)
    /// while the work runs. With ShowCancelButton it also offers a button that raises jtcancel;
    /// the caller closes the window by setting DialogResult.
    /// </summary>
    public class cJTWaitScreen : XtraForm
    {
        private readonly LabelControl lab_text;
        private SimpleButton btn_cancel;

        public event EventHandler jtcancel;

        public cJTWaitScreen(string s_text)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Icon = cJTImageRes.GetJTIcon("DravoRia");
            this.ClientSize = new Size(320, 80);
            lab_text = new LabelControl();
            lab_text.Text = s_text;
            lab_text.Location = new Point(20, 20);
            lab_text.AutoSize = true;
            this.Controls.Add(lab_text);
        }

        /// <summary>
        /// Shows a button with the caption given; a click raises jtcancel.
        /// </summary>
        public void ShowCancelButton(string s_caption)
        {
            if (btn_cancel == null)
            {
                btn_cancel = new SimpleButton();
                btn_cancel.Size = new Size(90, 24);
                btn_cancel.Location = new Point(this.ClientSize.Width - btn_cancel.Width - 12, this.ClientSize.Height - btn_cancel.Height - 10);
                btn_cancel.Click += new EventHandler(btn_cancel_Click);
                this.Controls.Add(btn_cancel);
            }
            btn_cancel.Text = s_caption;
            btn_cancel.Visible = true;
        }

        /// <summary>
        /// Paints the window now, so that its text shows while the caller keeps working.
        /// </summary>
        public void RefreshText()
        {
            this.Refresh();
        }

        /// <summary>
        /// Shows s_text as the window's text and paints the window now.
        /// </summary>
        public void RefreshText(string s_text)
        {
            lab_text.Text = s_text;
            this.Refresh();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            if (jtcancel != null)
            {
                jtcancel(this, e);
            }
        }
    }
}
