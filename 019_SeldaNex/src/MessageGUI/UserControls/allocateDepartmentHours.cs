/*
 * Keeps the caller's estimate list in Resources and shows a filtered copy of it in the grid.
 * SetDataSource must run first, since the buttons act on that list and ShowRows rebuilds the grid
 * from it. Cell edits go straight into the estimate objects, because the filtered copy holds the
 * same references. Ny, Fjern and each cell edit then raise the change event, so the owner can read
 * Resources again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The popup of a department hours cell in the budget message list: the department's hour
    /// estimates of one message (per personnel category and person). Rows added here have Id 0 and
    /// no StateText until the list takes them over; "Fjern" marks a row "Deleted". Every change
    /// raises isydepartmentresourcesChanged.
    /// </summary>
    public class allocateDepartmentHours : XtraUserControl
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;
        /// <summary>
        /// Set by SetDataSource and copied into each row that Ny creates.
        /// </summary>
        private string departmentCode;

        public event EventHandler isydepartmentresourcesChanged;

        public allocateDepartmentHours()
        {
            Name = "allocateDepartmentHours";
            Dock = DockStyle.Fill;

            gridControl = new GridControl();
            gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridView.Columns.AddVisible("PersonelCategoryCode", "Personellkategori").ColumnEdit = new repositoryItemLookUpEditPersonelCategory();
            gridView.Columns.AddVisible("PersonCode", "Person").ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
            gridView.Columns.AddVisible("EstimatedHours", "Timer");
            gridView.CellValueChanged += (s, e) => OnChanged();
            Controls.Add(gridControl);

            var buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 34;
            var addButton = new SimpleButton();
            addButton.Text = "Ny";
            addButton.Click += AddButton_Click;
            var removeButton = new SimpleButton();
            removeButton.Text = "Fjern";
            removeButton.Click += RemoveButton_Click;
            buttons.Controls.Add(addButton);
            buttons.Controls.Add(removeButton);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The estimates shown, with those added here.
        /// </summary>
        public List<DepartmentResourceEstimate> Resources { get; private set; }

        public void SetDataSource(List<DepartmentResourceEstimate> resources, string department)
        {
            departmentCode = department;
            // A null list is replaced by an empty one of this control's own, which the owner can
            // still read through Resources.
            Resources = resources ?? new List<DepartmentResourceEstimate>();
            ShowRows();
        }

        private void ShowRows()
        {
            // A new list is built on every call, so the grid only sees additions and removals
            // after ShowRows runs. For example, three estimates with one marked "Deleted" show as
            // two rows. A null StateText counts as "", so such a row is shown.
            gridControl.DataSource = Resources.Where(r => (r.StateText ?? "") != "Deleted").ToList();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Before SetDataSource there is no list to add to.
            if (Resources == null)
            {
                return;
            }
            Resources.Add(new DepartmentResourceEstimate { DepartmentCode = departmentCode });
            ShowRows();
            OnChanged();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            var resource = gridView.GetFocusedRow() as DepartmentResourceEstimate;
            if (resource == null)
            {
                return;
            }
            // An unsaved row (Id 0, empty StateText) leaves the list entirely. A row with an Id or
            // a StateText stays in Resources and is only hidden.
            if (resource.Id == 0 && string.IsNullOrEmpty(resource.StateText))
            {
                // Not yet taken over by the list: it is simply dropped.
                Resources.Remove(resource);
            }
            else
            {
                resource.StateText = "Deleted";
            }
            ShowRows();
            OnChanged();
        }

        private void OnChanged()
        {
            isydepartmentresourcesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
