using JTDBConn;
using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Text field of a detail panel.
    /// </summary>
    public class cJTTextEdit : TextEdit
    {
        /// <summary>
        /// A field the user must fill in.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// "OK", or the message that the mandatory field is empty. The field is checked the same
        /// way for every event and object.
        /// </summary>
        public string Validate(cDBConn conn, string s_event, string s_objid)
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
