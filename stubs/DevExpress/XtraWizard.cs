// Stand-in for DevExpress.XtraWizard (DevExpress WinForms wizard control): the program imports
// the namespace only.
namespace DevExpress.XtraWizard
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
