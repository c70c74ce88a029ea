using System;
using System.Collections.Generic;

namespace SeldaNex.MessageGUI.Utilities
{
    /// <summary>
    /// Copies the value of the cell where a drag started into the other cells of the dragged range
    /// (SelectedCellsBorderHelper), and reports the changed row handles through
    /// isydragandcopyfinished (MessageEventArgs, EventParameters = List&lt;int&gt;).
    /// </summary>
    public class DragCellsValuesHelper
    {
        private readonly SelectedCellsBorderHelper selectedCellsHelper;

        public event EventHandler isydragandcopyfinished;

        public DragCellsValuesHelper(SelectedCellsBorderHelper selectedCellsBorderHelper)
        {
            selectedCellsHelper = selectedCellsBorderHelper;
            selectedCellsHelper.DragFinished += SelectedCellsHelper_DragFinished;
        }

        private void SelectedCellsHelper_DragFinished(object sender, EventArgs e)
        {
            var view = selectedCellsHelper.View;
            var column = selectedCellsHelper.Column;
            if (column == null || column.ReadOnly)
            {
                return;
            }

            int start = selectedCellsHelper.StartRowHandle;
            int end = selectedCellsHelper.EndRowHandle;
            object value = view.GetRowCellValue(start, column);
            var changedRows = new List<int>();
            int step = end > start ? 1 : -1;
            for (int row = start + step; row != end + step; row += step)
            {
                view.SetRowCellValue(row, column, value);
                changedRows.Add(row);
            }

            isydragandcopyfinished?.Invoke(this, new MessageEventArgs { EventParameters = changedRows });
        }
    }
}
