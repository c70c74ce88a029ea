using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Check box of a detail panel. The column it is bound to holds "J"/"N", or 1/0 when the
    /// field is of a NUMBER type (CHECKBOXN).
    /// </summary>
    public class cJTCheckEdit : CheckEdit
    {
        public cJTCheckEdit() : this(null)
        {
        }

        public cJTCheckEdit(string s_valuetype)
        {
            if (s_valuetype == "NUMBER")
            {
                this.Properties.ValueChecked = 1m;
                this.Properties.ValueUnchecked = 0m;
            }
            else
            {
                this.Properties.ValueChecked = "J";
                this.Properties.ValueUnchecked = "N";
            }
        }

        /// <summary>
        /// Sets the check box's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }
    }
}
