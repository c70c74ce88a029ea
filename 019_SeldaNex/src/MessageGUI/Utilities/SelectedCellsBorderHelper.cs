/*
 * Tracks a drag over one grid column and frames the cells between the press row and the current
 * row. Activate hooks the mouse and painting events and DeActivate unhooks them; both ignore a
 * repeated call. Listeners of DragFinished read Column, StartRowHandle and EndRowHandle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex.MessageGUI.Utilities
{
    /// <summary>
    /// While active, a drag with the left mouse button down one column of the grid marks the
    /// cells from the start cell to the cell under the mouse with a border. When the button is
    /// released, DragFinished reports the marked range.
    /// </summary>
    public class SelectedCellsBorderHelper
    {
        private readonly GridView view;
        /// <summary>
        /// This is true only between a left press in a cell and the next release, so mouse moves
        /// without a press are ignored.
        /// </summary>
        private bool dragging;

        public event EventHandler DragFinished;

        public SelectedCellsBorderHelper(GridView gridView)
        {
            view = gridView;
        }

        public bool IsActive { get; private set; }

        public GridColumn Column { get; private set; }

        public int StartRowHandle { get; private set; }

        public int EndRowHandle { get; private set; }

        public GridView View
        {
            get { return view; }
        }

        public void Activate()
        {
            if (IsActive)
            {
                return;
            }
            IsActive = true;
            view.MouseDown += View_MouseDown;
            view.MouseMove += View_MouseMove;
            view.MouseUp += View_MouseUp;
            if (view.GridControl != null)
            {
                view.GridControl.CellPainting += GridControl_CellPainting;
            }
        }

        public void DeActivate()
        {
            if (!IsActive)
            {
                return;
            }
            IsActive = false;
            // Clearing Column makes IsMarked false for every cell, so the repaint removes the
            // frame.
            dragging = false;
            Column = null;
            view.MouseDown -= View_MouseDown;
            view.MouseMove -= View_MouseMove;
            view.MouseUp -= View_MouseUp;
            if (view.GridControl != null)
            {
                view.GridControl.CellPainting -= GridControl_CellPainting;
                view.GridControl.Invalidate();
            }
        }

        /// <summary>
        /// True when the cell lies in the marked range.
        /// </summary>
        public bool IsMarked(int rowHandle, GridColumn column)
        {
            // Start and end are ordered with Min and Max, so dragging upward also works. For
            // example, start 5 and end 2 mark rows 2 through 5.
            return Column != null && column == Column
                && rowHandle >= Math.Min(StartRowHandle, EndRowHandle)
                && rowHandle <= Math.Max(StartRowHandle, EndRowHandle);
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            var hit = view.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hit.InRowCell)
            {
                dragging = true;
                // The column is fixed at the press. Later moves change only the row, even when the
                // mouse is over another column.
                Column = hit.Column;
                StartRowHandle = hit.RowHandle;
                EndRowHandle = hit.RowHandle;
                view.Invalidate();
            }
        }

        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                return;
            }
            var hit = view.CalcHitInfo(e.Location);
            // Moves outside any cell keep the last end row, and a repaint happens only when the
            // row actually changes.
            if (hit.InRowCell && hit.RowHandle != EndRowHandle)
            {
                EndRowHandle = hit.RowHandle;
                view.Invalidate();
            }
        }

        private void View_MouseUp(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                return;
            }
            dragging = false;
            // A press and release on the same row raises no event, but that single cell stays
            // marked until the next press or deactivation.
            if (StartRowHandle != EndRowHandle)
            {
                DragFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        private void GridControl_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            var column = ((DataGridView)sender).Columns[e.ColumnIndex].Tag as GridColumn;
            if (IsMarked(e.RowIndex, column))
            {
                // The cell is drawn normally first and the frame on top. Width and height are
                // reduced by one so the right and bottom edges fall inside the cell. Setting
                // Handled stops the default painting from drawing over the frame.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                var bounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                e.Graphics.DrawRectangle(Pens.Blue, bounds);
                e.Handled = true;
            }
        }
    }
}
