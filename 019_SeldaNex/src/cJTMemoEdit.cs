using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Multi-line text field of a detail panel.
    /// </summary>
    public class cJTMemoEdit : MemoEdit
    {
        /// <summary>
        /// A field the user must fill in.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// "OK", or the message that the mandatory field is empty.
        /// </summary>
        public string Validate()
        {
            return cJTButtonEdit.CheckMandatory(this, Mandatory);
        }

        /// <summary>
        /// In a search form the field takes the search text as typed and nothing is mandatory.
        /// </summary>
        public void SetSearchMode()
        {
            this.Mandatory = false;
        }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }
    }
}
