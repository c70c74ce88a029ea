/*
 * Six fields in a top panel are bound, through the field name in their Tag, to a message binding
 * source, and two grids below edit the message's estimate lists in place. The call order matters:
 * the constructor builds the fields, AddGrids builds the grids, and SetData or UpdateBinding must
 * set the message before the grids' Ny and Fjern buttons are used, since both act on it. Removed
 * rows are remembered in two lists until SaveDeletedResources deletes those that have an Id and
 * clears both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MessageDataManagement;
using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The time and resources tab of a budget message: when the work should be done and down time,
    /// the estimated hours per personnel category (BudgetResources) and per department
    /// (DepartmentBudgetResources). The fields are bound to the message like the form's own; every
    /// change in the grids raises gardetoBudgetresourcesChanged; the
    /// "Ressursfordeling" button raises it with EventType "ShowResourceAllocation". Rows removed
    /// here are deleted from the database by SaveDeletedResources when the message is saved.
    /// </summary>
    public class TabPageImplemetationTime : XtraUserControl
    {
        /// <summary>
        /// The binding source last given to UpdateBinding; every field edit is bound to it.
        /// </summary>
        private BindingSource messageBindingSource;
        /// <summary>
        /// The message whose lists the grids edit. It is null until SetData or UpdateBinding runs,
        /// and the add and remove actions need it set.
        /// </summary>
        private BudgetMessage message;
        private GridControl resourceGrid;
        private GridView resourceView;
        private GridControl departmentGrid;
        private GridView departmentView;
        /// <summary>
        /// Rows removed since the last SaveDeletedResources, kept so their database rows can be
        /// deleted then; UpdateBinding does not clear them.
        /// </summary>
        private readonly List<ResourceEstimate> deletedResources = new List<ResourceEstimate>();
        private readonly List<DepartmentResourceEstimate> deletedDepartmentResources = new List<DepartmentResourceEstimate>();
        private readonly Panel fieldPanel;
        /// <summary>
        /// Every edit made by AddField, each carrying its bound field name in Tag.
        /// </summary>
        private readonly List<BaseEdit> boundEdits = new List<BaseEdit>();

        /// <summary>
        /// Raised with EventArgs.Empty on grid changes, and with MessageEventArgs by the allocation
        /// button.
        /// </summary>
        public event EventHandler gardetoBudgetresourcesChanged;

        public TabPageImplemetationTime()
        {
            fieldPanel = new Panel();
            fieldPanel.Dock = DockStyle.Top;
            fieldPanel.Height = 120;
            Controls.Add(fieldPanel);

            // Fields form two columns of three rows at tops 10, 40 and 70; the second column
            // starts at left 420.
            AddField("Optimal startmåned:", "OptimalStartMonth", 10, new TextEdit());
            AddField("Optimal ferdigmåned:", "OptimalCompletionMonth", 40, new TextEdit());
            AddField("Optimalt ferdigår:", "OptimalCompletionYear", 70, new TextEdit());
            AddField("Forventet nedetid:", "ExpectedDowntime", 10, new TextEdit(), 420);
            AddField("Enhet:", "DowntimeUnitCode", 40, new LookUpEdit(), 420);
            AddField("Krever nedetid:", "NeedsDownTime", 70, new CheckEdit(), 420);
        }

        public ICollection<ResourceEstimate> BudgetResources
        {
            // Null until AddGrids has run. After that it is the grid's list, which after
            // UpdateBinding is the message's ResourceEstimates list itself.
            get { return resourceGrid == null ? null : resourceGrid.DataSource as List<ResourceEstimate>; }
        }

        public ICollection<DepartmentResourceEstimate> DepartmentBudgetResources
        {
            get { return departmentGrid == null ? null : departmentGrid.DataSource as List<DepartmentResourceEstimate>; }
        }

        /// <summary>
        /// Creates the two resource grids with their buttons.
        /// </summary>
        public void AddGrids()
        {
            var splitContainer = new SplitContainerControl();
            splitContainer.Dock = DockStyle.Fill;
            Controls.Add(splitContainer);
            // Windows Forms docks controls in reverse z-order, so bringing the fill container to
            // the front makes it take only the space left below the top field panel.
            splitContainer.BringToFront();

            // The add action reads message when clicked, so each new row gets the Id of the
            // message bound at that moment.
            resourceGrid = CreateGrid(splitContainer.Panel1, "Ressurser per personellkategori", out resourceView,
                () => message.ResourceEstimates.Add(new ResourceEstimate { MessageId = message.Id }),
                RemoveResource);
            resourceView.Columns.AddVisible("PersonelCategoryCode", "Personellkategori").ColumnEdit = new repositoryItemLookUpEditPersonelCategory();
            resourceView.Columns.AddVisible("DepartmentCode", "Avdeling").ColumnEdit = new repositoryItemLookUpEditDepartment();
            resourceView.Columns.AddVisible("EstimatedHours", "Timer");

            departmentGrid = CreateGrid(splitContainer.Panel2, "Timer per avdeling", out departmentView,
                () => message.DepartmentResourceEstimates.Add(new DepartmentResourceEstimate { MessageId = message.Id }),
                RemoveDepartmentResource);
            departmentView.Columns.AddVisible("DepartmentCode", "Avdeling").ColumnEdit = new repositoryItemLookUpEditDepartment();
            departmentView.Columns.AddVisible("PersonelCategoryCode", "Personellkategori").ColumnEdit = new repositoryItemLookUpEditPersonelCategory();
            departmentView.Columns.AddVisible("PersonCode", "Person").ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
            departmentView.Columns.AddVisible("EstimatedHours", "Timer");

            var allocationButton = new SimpleButton();
            allocationButton.Text = "Ressursfordeling";
            allocationButton.Dock = DockStyle.Bottom;
            // Handlers tell a click on this button from a grid edit by the MessageEventArgs and
            // its EventType.
            allocationButton.Click += (s, e) => gardetoBudgetresourcesChanged?.Invoke(this, new MessageEventArgs { EventType = "ShowResourceAllocation" });
            splitContainer.Panel2.Controls.Add(allocationButton);
        }

        public void SetData(BindingSource bindingSource, BudgetMessage budgetMessage)
        {
            UpdateBinding(bindingSource, budgetMessage);
            // Only the DowntimeUnitCode field is a LookUpEdit, so it alone gets the time units,
            // shown by Description and stored by Code.
            foreach (var edit in boundEdits.OfType<LookUpEdit>())
            {
                edit.Properties.DataSource = MessageDatabaseHandler.Instance.TimeUnits;
                edit.Properties.DisplayMember = "Description";
                edit.Properties.ValueMember = "Code";
            }
        }

        /// <summary>
        /// Binds the fields and grids to the (saved) message.
        /// </summary>
        public void UpdateBinding(BindingSource bindingSource, BudgetMessage budgetMessage)
        {
            messageBindingSource = bindingSource;
            message = budgetMessage;
            foreach (var edit in boundEdits)
            {
                // Bindings are cleared first because a control cannot have two bindings for
                // EditValue; a repeated UpdateBinding would otherwise throw.
                edit.DataBindings.Clear();
                // Tag holds the field name set by AddField; formatting is enabled so values are
                // converted between the edit and the message property.
                edit.DataBindings.Add(new Binding("EditValue", messageBindingSource, (string)edit.Tag, true));
            }

            // The grids edit the message's own lists.
            message.ResourceEstimates = (message.ResourceEstimates ?? new List<ResourceEstimate>()).ToList();
            // Both lists are copied with ToList, so a null list or another collection type becomes
            // a List, which the grids edit and the BudgetResources getters can cast.
            message.DepartmentResourceEstimates = (message.DepartmentResourceEstimates ?? new List<DepartmentResourceEstimate>()).ToList();
            // The grids get their data only here, so AddGrids must run before this call for them
            // to show the lists.
            if (resourceGrid != null)
            {
                resourceGrid.DataSource = message.ResourceEstimates;
                departmentGrid.DataSource = message.DepartmentResourceEstimates;
            }
        }

        /// <summary>
        /// Deletes the resource rows removed since the last save.
        /// </summary>
        public void SaveDeletedResources(BudgetMessage budgetMessage)
        {
            // Only rows with a nonzero Id are deleted; rows whose Id is 0, such as ones added and
            // removed before saving, are skipped.
            foreach (var resource in deletedResources.Where(r => r.Id != 0))
            {
                MessageDatabaseHandler.Instance.DeleteResourceEstimate(resource.Id);
            }
            foreach (var resource in deletedDepartmentResources.Where(r => r.Id != 0))
            {
                MessageDatabaseHandler.Instance.DeleteDepartmentResourceEstimate(resource.Id);
            }
            // Both lists are emptied, skipped rows included, so each removal is deleted at most
            // once.
            deletedResources.Clear();
            deletedDepartmentResources.Clear();
        }

        private void AddField(string caption, string fieldName, int top, BaseEdit edit, int left = 10)
        {
            var label = new LabelControl();
            label.Text = caption;
            // The label sits 3 pixels lower than its edit, and the edit 150 pixels to the right.
            // At left 420 the edit starts at 570 and is 200 wide.
            label.Location = new System.Drawing.Point(left, top + 3);
            fieldPanel.Controls.Add(label);

            edit.Tag = fieldName;
            edit.Location = new System.Drawing.Point(left + 150, top);
            edit.Width = 200;
            fieldPanel.Controls.Add(edit);
            boundEdits.Add(edit);
        }

        /// <summary>
        /// Builds a captioned group holding a grid with Ny and Fjern buttons. addRow and removeRow
        /// change the underlying list, and the grid is refreshed after each because a List raises
        /// no change notice.
        /// </summary>
        private GridControl CreateGrid(Control parent, string caption, out GridView view, Action addRow, Action<object> removeRow)
        {
            var group = new GroupControl();
            group.Text = caption;
            group.Dock = DockStyle.Fill;
            parent.Controls.Add(group);

            var grid = new GridControl();
            var gridView = new GridView();
            grid.MainView = gridView;
            grid.Dock = DockStyle.Fill;
            gridView.CellValueChanged += (s, e) => OnResourcesChanged();
            group.Controls.Add(grid);

            var buttons = new FlowLayoutPanel();
            // The buttons are added after the grid, so they are docked first and the grid fills
            // what remains below them.
            buttons.Dock = DockStyle.Top;
            buttons.Height = 34;
            var addButton = new SimpleButton();
            addButton.Text = "Ny";
            addButton.Click += (s, e) =>
            {
                addRow();
                grid.RefreshDataSource();
                OnResourcesChanged();
            };
            var removeButton = new SimpleButton();
            removeButton.Text = "Fjern";
            removeButton.Click += (s, e) =>
            {
                var row = gridView.GetFocusedRow();
                // Fjern does nothing when no row is focused.
                if (row != null)
                {
                    removeRow(row);
                    grid.RefreshDataSource();
                    OnResourcesChanged();
                }
            };
            buttons.Controls.Add(addButton);
            buttons.Controls.Add(removeButton);
            group.Controls.Add(buttons);

            view = gridView;
            return grid;
        }

        private void RemoveResource(object row)
        {
            // The removed row is kept so SaveDeletedResources can delete it from the database.
            var resource = (ResourceEstimate)row;
            message.ResourceEstimates.Remove(resource);
            deletedResources.Add(resource);
        }

        private void RemoveDepartmentResource(object row)
        {
            var resource = (DepartmentResourceEstimate)row;
            message.DepartmentResourceEstimates.Remove(resource);
            deletedDepartmentResources.Add(resource);
        }

        private void OnResourcesChanged()
        {
            gardetoBudgetresourcesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
