using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Label in front of a field. PromptText is the field's prompt from the configuration
    /// (objektledetekster); it is what the label shows.
    /// </summary>
    public class cJTLabel : LabelControl
    {
        public string PromptText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
