/*
 * Shows a long text in a multiline box with a button bar docked beneath it. After ShowDialog
 * returns OK, the caller reads NewValue. In read-only mode only the close button exists, so the
 * dialog can end only with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Dialog for editing the long text of a field in a larger box; NewValue holds the text after
    /// OK. A read-only field is shown without OK; i_maxlength above 0 limits the text.
    /// </summary>
    public class cJTMemoEditEditor : Form
    {
        private TextBox txb_text;

        public cJTMemoEditEditor(string s_text, string s_caption, bool b_readonly, int i_maxlength)
        {
            txb_text = new TextBox();
            txb_text.Multiline = true;
            txb_text.ScrollBars = ScrollBars.Vertical;
            txb_text.Dock = DockStyle.Fill;
            txb_text.Text = s_text;
            txb_text.ReadOnly = b_readonly;
            // A limit of 0 or less leaves the TextBox's own default MaxLength in place.
            if (i_maxlength > 0)
            {
                txb_text.MaxLength = i_maxlength;
            }

            Panel pan_buttons = new Panel();
            pan_buttons.Dock = DockStyle.Bottom;
            pan_buttons.Height = 40;
            Button btn_cancel = new Button();
            btn_cancel.Text = cJTApplicationText.GetUserMessage(b_readonly ? "CLOSE" : "CANCEL");
            btn_cancel.DialogResult = DialogResult.Cancel;
            btn_cancel.SetBounds(100, 8, 85, 25);
            pan_buttons.Controls.Add(btn_cancel);
            if (!b_readonly)
            {
                Button btn_ok = new Button();
                btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
                btn_ok.DialogResult = DialogResult.OK;
                btn_ok.SetBounds(8, 8, 85, 25);
                pan_buttons.Controls.Add(btn_ok);
            }
            // Escape maps to this button, which exists in both modes.
            this.CancelButton = btn_cancel;

            // The text box is added before the panel, and docking lays out the last added control
            // first, so the panel takes the bottom 40 pixels and the text fills the rest.
            this.Controls.Add(txb_text);
            this.Controls.Add(pan_buttons);
            this.Text = s_caption;
            this.ClientSize = new Size(500, 350);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public string NewValue
        {
            // Reads the box directly, so it holds the typed text whichever button closed the
            // dialog; callers must check the DialogResult.
            get { return txb_text.Text; }
        }
    }
}
