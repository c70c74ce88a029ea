using DevExpress.XtraTab;

namespace SeldaNex
{
    /// <summary>
    /// Tab control of a detail panel; its pages are cJTXtraTabPage.
    /// </summary>
    public class cJTXtraTabControl : XtraTabControl
    {
    }
}
