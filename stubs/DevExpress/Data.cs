// Stand-in for DevExpress.Data (DevExpress WinForms suite): sort orders, summary and unbound
// column kinds the grids use.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
