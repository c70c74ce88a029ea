using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// The forms of one message (budget, maintenance and operation messages). A message grid
    /// keeps the forms it opened as MessageFormBase to refresh them and to merge their changes
    /// back when they close.
    /// </summary>
    public partial class MessageFormBase : XtraForm
    {
    }
}
