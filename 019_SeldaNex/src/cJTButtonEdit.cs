using System;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Text field with a button in a detail panel (TEKST_BUTTON), and the base of the code field
    /// cJTCodeTextEdit. Validate checks that a mandatory field is filled in; the field's cControl
    /// (Tag) can also mark it mandatory and gives its caption.
    /// </summary>
    public class cJTButtonEdit : ButtonEdit
    {
        /// <summary>
        /// A field the user must fill in.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }

        /// <summary>
        /// "OK", or the message that the mandatory field is empty.
        /// </summary>
        public string Validate()
        {
            return CheckMandatory(this, Mandatory);
        }

        /// <summary>
        /// The check every field of a detail panel makes: "OK", or the message that the field is
        /// mandatory (b_mandatory, or MandatoryField "J" in its cControl) and empty. The message
        /// is also shown at the field (ErrorText).
        /// </summary>
        internal static string CheckMandatory(BaseEdit edit, bool b_mandatory)
        {
            cControl tags = edit.Tag as cControl;
            b_mandatory = b_mandatory || (tags != null && tags.MandatoryField == "J");
            object o_value = edit.EditValue;
            if (b_mandatory && (o_value == null || o_value == DBNull.Value || o_value.ToString().Trim().Length == 0))
            {
                string s_caption = tags != null && !string.IsNullOrEmpty(tags.FieldCaption) ? tags.FieldCaption : edit.Name;
                edit.ErrorText = cJTApplicationText.GetUserMessage("NOVALUEINFIELD");
                return edit.ErrorText + " " + s_caption;
            }
            edit.ErrorText = "";
            return "OK";
        }
    }
}
