using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Link on a detail panel, search panel or the navigation bar. Its Tag holds the event the
    /// click hands on.
    /// </summary>
    public class cJTLinkLabel : HyperLinkEdit
    {
    }
}
