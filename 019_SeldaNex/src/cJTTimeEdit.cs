using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Time field of a detail panel (TIME).
    /// </summary>
    public class cJTTimeEdit : TimeEdit
    {
    }
}
