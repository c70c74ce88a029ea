using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Split container of the explorer and the dialogs (tree or list beside details).
    /// </summary>
    public class cJTSplitContainerControl : SplitContainerControl
    {
    }
}
