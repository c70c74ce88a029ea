// Stand-in for DevExpress.XtraPrintingLinks (DevExpress printing links): the program imports the
// namespace only.
namespace DevExpress.XtraPrintingLinks
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
