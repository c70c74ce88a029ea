using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// The program's push button.
    /// </summary>
    public class cJTButton : SimpleButton
    {
        /// <summary>
        /// Sets the button's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }
    }
}
