// Stand-in for DevExpress.XtraPivotGrid (DevExpress WinForms pivot grid): the program imports
// the namespaces only.
namespace DevExpress.XtraPivotGrid
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraPivotGrid.Data
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
