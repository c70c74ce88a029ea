/*
 * Sets up a fixed, centered dialog with Cancel and OK in a bottom panel. Subclasses add their own
 * controls and read their results after the dialog closes.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// A small dialog of the message forms with OK and Cancel buttons at the bottom.
    /// </summary>
    public class MessageDialogBase : XtraForm
    {
        protected readonly SimpleButton okButton;
        protected readonly SimpleButton cancelButton;

        public MessageDialogBase()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;

            var buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Bottom;
            // With right-to-left flow, the first button added (Cancel) sits at the right edge and
            // OK sits to its left.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Height = 40;

            cancelButton = new SimpleButton();
            cancelButton.Text = "Avbryt";
            cancelButton.DialogResult = DialogResult.Cancel;
            okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            Controls.Add(buttonPanel);

            // Enter presses OK and Escape presses Cancel. The DialogResult values set on the
            // buttons close the dialog with that result.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
