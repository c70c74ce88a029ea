/*
 * Builds a fixed-size confirmation dialog from the caller's message, button texts and image. The
 * caller reads the ShowDialog result: OK for the first button, and Cancel for the second button,
 * Escape or closing the window.
 */
using System.Drawing;
using System.Windows.Forms;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Warning dialog with an image, a message and two buttons: the first closes it with OK, the
    /// second with Cancel.
    /// </summary>
    public class cJTWarning : Form
    {
        public cJTWarning(string s_message, string s_oktext, string s_canceltext, Image img_warning)
        {
            PictureBox pic = new PictureBox();
            pic.Image = img_warning;
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            // Zoom fits any image into the 48 by 48 box while keeping its proportions.
            pic.SetBounds(10, 10, 48, 48);

            Label lab = new Label();
            lab.Text = s_message;
            // The message wraps inside a fixed 330 by 90 pixel area to the right of the image and
            // above the buttons.
            lab.SetBounds(70, 10, 330, 90);

            Button btn_ok = new Button();
            btn_ok.Text = s_oktext;
            btn_ok.DialogResult = DialogResult.OK;
            btn_ok.SetBounds(220, 110, 85, 25);

            Button btn_cancel = new Button();
            btn_cancel.Text = s_canceltext;
            btn_cancel.DialogResult = DialogResult.Cancel;
            btn_cancel.SetBounds(315, 110, 85, 25);

            this.Controls.AddRange(new Control[] { pic, lab, btn_ok, btn_cancel });
            // Enter picks the OK button and Escape the Cancel button.
            this.AcceptButton = btn_ok;
            this.CancelButton = btn_cancel;
            this.ClientSize = new Size(410, 145);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // The title is always the application's form title, whatever the message.
            this.Text = cStartData.JTFormTitle;
        }
    }
}
