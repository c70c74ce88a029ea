/*
 * Shows a read-only grid of a message's status changes, with the date, user, old status, new
 * status and note.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// The status history of a message, newest change first.
    /// </summary>
    public class StatusLogForm : XtraForm
    {
        public StatusLogForm(List<MessageStatusLog> statusHistory)
        {
            Text = "Statuslogg";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(800, 400);

            var gridControl = new GridControl();
            var gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            // Editing is turned off, so the log can only be read here.
            gridView.OptionsBehavior.Editable = false;
            gridView.Columns.AddVisible("ModifiedDate", "Endret");
            gridView.Columns.AddVisible("ModifiedBy", "Endret av");
            gridView.Columns.AddVisible("OldStatusCode", "Fra status");
            gridView.Columns.AddVisible("NewStatusCode", "Til status");
            gridView.Columns.AddVisible("Note", "Merknad");
            // A null history shows an empty grid. Sorting by ModifiedDate descending puts the
            // latest change on the first row, and ToList gives the grid a fixed list.
            gridControl.DataSource = (statusHistory ?? new List<MessageStatusLog>()).OrderByDescending(s => s.ModifiedDate).ToList();
            Controls.Add(gridControl);
        }
    }
}
