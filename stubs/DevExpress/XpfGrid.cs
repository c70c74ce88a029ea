// Stand-in for the DevExpress WPF grid (DevExpress.Xpf.Grid): the cell data a cell template
// selector is handed (020_JTWPFControls' ViewModelTemplateSelector), holding the row object and
// the column, whose Tag carries what the column was made for.
namespace DevExpress.Xpf.Grid
{
    /// <summary>The row a cell belongs to.</summary>
    public class RowData
    {
        public object Row { get; set; }
    }

    /// <summary>A grid column; Tag holds what the code that made the column put there.</summary>
    public class GridColumn
    {
        public object Tag { get; set; }
    }

    /// <summary>One cell of the grid: its row and its column.</summary>
    public class EditGridCellData
    {
        public RowData RowData { get; set; }
        public GridColumn Column { get; set; }
    }
}
