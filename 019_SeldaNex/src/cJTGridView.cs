using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex
{
    /// <summary>
    /// The view of the program's grids (cJTDetailGridControl, cJTListGrid): a grid view whose
    /// columns come from listledetekster. Forms pick it out by its exact type to add handlers
    /// that only suit the plain table view.
    /// </summary>
    public class cJTGridView : GridView
    {
        public cJTGridView()
        {
            this.OptionsView.ShowGroupPanel = true;
            this.OptionsBehavior.Editable = true;
        }

        public cJTGridView(GridControl grid) : this()
        {
            grid.MainView = this;
        }
    }
}
