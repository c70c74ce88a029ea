using DevExpress.XtraTab;

namespace SeldaNex
{
    /// <summary>
    /// One tab page of a detail panel.
    /// </summary>
    public class cJTXtraTabPage : XtraTabPage
    {
    }
}
