using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// Drop-down list of the message screens, filled by the screen from the message code lists.
    /// </summary>
    public class GardetoLookUpEdit : LookUpEdit
    {
    }
}
