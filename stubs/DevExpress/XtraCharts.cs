// Stand-in for DevExpress.XtraCharts (DevExpress WinForms charts): the program imports the
// namespace only.
namespace DevExpress.XtraCharts
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
