using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// GRIDLOOKUPEDIT field of a detail panel: a drop-down whose list shows every column of the
    /// field's select (ControlLOV) as a grid, the first column being the value stored.
    /// </summary>
    public class cJTGridLookUpEditor : cJTLookUpEdit
    {
        public cJTGridLookUpEditor(cDBConn conn, cControl controltags)
            : base(conn, controltags, controltags.FieldCaption, null)
        {
        }
    }
}
