using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Framed group of fields on a detail panel.
    /// </summary>
    public class cJTGroupControl : GroupControl
    {
    }
}
