/*
 * A multi-line editor fills the dialog under a caption that names the message by its id and name.
 */
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// Asks why a message is parked; the comment goes into the status log (CommentToAdd).
    /// </summary>
    public class ParkMessageForm : MessageDialogBase
    {
        private readonly MemoEdit commentEdit;

        public ParkMessageForm(MessageBase message)
        {
            Text = "Parker melding " + message.Id + " - " + message.Name;
            Size = new System.Drawing.Size(500, 260);

            var label = new LabelControl();
            label.Text = "Begrunnelse for parkering:";
            label.Dock = DockStyle.Top;

            commentEdit = new MemoEdit();
            commentEdit.Dock = DockStyle.Fill;
            // The editor is added before the label and then brought to the front, so it is docked
            // last. That way the Fill-docked editor takes the space left under the Top-docked
            // label.
            Controls.Add(commentEdit);
            Controls.Add(label);
            commentEdit.BringToFront();
        }

        public string CommentToAdd
        {
            // Falls back to Text when EditValue is not a string.
            get { return commentEdit.EditValue as string ?? commentEdit.Text; }
        }
    }
}
