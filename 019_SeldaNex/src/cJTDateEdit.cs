using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Date field of a detail panel.
    /// </summary>
    public class cJTDateEdit : DateEdit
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
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }
    }
}
