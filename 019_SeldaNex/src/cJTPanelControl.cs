using DevExpress.XtraEditors;

namespace SeldaNex
{
    /// <summary>
    /// The program's panel: the base of the detail panels, search panels and dialog panels that
    /// lay out the configured fields.
    /// </summary>
    public class cJTPanelControl : PanelControl
    {
    }
}
