using System;
using System.Text;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The formatted description of a budget message (RichTextDescription, RTF bytes). HasChanges
    /// is set when the user edits the text; SaveData writes the text back into the message.
    /// </summary>
    public class MessageRichTextEditor : XtraUserControl
    {
        private readonly RichTextBox richTextBox;
        private bool loading;

        public MessageRichTextEditor()
        {
            richTextBox = new RichTextBox();
            richTextBox.Dock = DockStyle.Fill;
            richTextBox.TextChanged += RichTextBox_TextChanged;
            Controls.Add(richTextBox);
        }

        public bool HasChanges { get; set; }

        public void SetData(BudgetMessage message)
        {
            loading = true;
            try
            {
                string text = message.RichTextDescription == null ? "" : Encoding.Default.GetString(message.RichTextDescription);
                if (text.StartsWith(@"{\rtf", StringComparison.Ordinal))
                {
                    richTextBox.Rtf = text;
                }
                else
                {
                    // A message without formatted text starts from its plain description.
                    richTextBox.Text = text.Length > 0 ? text : (message.Description ?? "");
                }
            }
            finally
            {
                loading = false;
            }
            HasChanges = false;
        }

        /// <summary>
        /// Writes the edited text into the message; an unchanged text leaves it as it was.
        /// </summary>
        public void SaveData(BudgetMessage message)
        {
            if (HasChanges)
            {
                message.RichTextDescription = Encoding.Default.GetBytes(richTextBox.Rtf);
            }
        }

        private void RichTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                HasChanges = true;
            }
        }
    }
}
