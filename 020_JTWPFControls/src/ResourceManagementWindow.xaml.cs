/*
 * Drives a WPF resource-planning window for one organisational unit at a time. It loads planned
 * work orders, a free work-order list and per-date resource availability through view models, and
 * builds grid columns for each date of a one- or two-week view. Dragging work orders between the
 * list grid and the calendar grid changes their status and allocations. Editing hours in the
 * resource grid creates, changes or removes tasks on the work order last clicked in the calendar.
 * CurrentTimeInterval is the range shown, while CollectionInterval tracks the range already
 * loaded, so moving the start date fetches only the uncovered part. Edited work orders are flagged
 * IsUpdatedByUser, and that flag gates saving, the save prompt before switching unit or closing,
 * and opening their properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;
using CommonLibraries.DatabaseManager;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using WELDEBEX.Repository;
using ResourceManagement;
using System.Windows;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.XtraGrid;
using DevExpress.Xpf.Core;

namespace JTWPFControls
{
    public partial class ResourceManagementWindow : DXWindow
    {
        /// <summary>
        /// Six days added to a Monday reaches the Sunday of the same week, so a one-week view runs
        /// Monday to Sunday.
        /// </summary>
        private static TimeSpan OneWeekTimeSpan = new TimeSpan(6, 0, 0, 0);
        /// <summary>
        /// Thirteen days added to a Monday reaches the Sunday of the following week, which gives
        /// the two-week view.
        /// </summary>
        private static TimeSpan TwoWeekTimeSpan = new TimeSpan(13, 0, 0, 0);

        private ResourceAvailabilityViewModel resourceAvailabilityViewModel;
        private WorkOrderViewModel workOrderViewModel;
        /// <summary>
        /// Replaced by a new instance each time a resource overview dialog is opened.
        /// </summary>
        private ResourceOverviewViewModel resourceOverviewViewModel;

        /// <summary>
        /// Number of days before the initial interval's start that the start-date picker accepts.
        /// </summary>
        private const int availableDaysBeforeInterval = 30;
        /// <summary>
        /// Number of days after the initial interval's end that the start-date picker accepts.
        /// </summary>
        private const int availableDaysAfterInterval = 45;

        /// <summary>
        /// Starts false, so the constructor always builds a one-week interval; the one-week and
        /// two-week buttons switch it.
        /// </summary>
        private bool isTwoWeek = false;
        /// <summary>
        ///     A dictionary between workorder type ID and the user friendly name for the resource planning
        /// </summary>
        public Dictionary<string, string> Units { get; set; }
        /// <summary>
        /// Key into Units for the unit whose data is loaded; every fetch on the view models is made
        /// for this id.
        /// </summary>
        public string CurrentUnitID { get; set; }
        /// <summary>
        /// Work order whose tasks are shown in the resource grid. It is set when a calendar row is
        /// clicked, and hour edits and the responsible-person choice are applied to it.
        /// </summary>
        public cJobWorkOrder LastSelectedWorkOrder { get; set; }
        /// <summary>
        /// Range of dates shown as columns in both calendar grids.
        /// </summary>
        public cJobTimeInterval CurrentTimeInterval { get; set; }
        public WeekNumberAndDateManager WeekNumberAndDateManager { get; set; }      
        /// <summary>
        /// Range already loaded into the view models. CheckTimeInterval and the two-week button
        /// widen it so that only dates not yet covered are fetched.
        /// </summary>
        private  cJobTimeInterval CollectionInterval { get; set; }
      
        /// <summary>
        /// Raised with a work order to show its properties; ShowWorkOrderProperties catches any
        /// exception thrown by handlers and shows it.
        /// </summary>
        public event Action<cJobWorkOrder> ShowWorkOrderPropertiesAction;

        public ResourceManagementWindow(DatabaseHandler connection)
        {
            InitializeComponent();
            IsAeroMode = true;

            WeekNumberAndDateManager = new WeekNumberAndDateManager();

            // The controller singleton is set up first, because the unit lookup and the
            // header-name call below both go through it.
            ResourceManagementController.Instance.InitializeResourceManagementController(connection);
            
            // When no unit is available, the view models stay null and no grid is filled, but the
            // Utilities setup below still runs.
            var canStart = InitializeUnit();
            Utilities.Instance.InitializeColumnWidthForMaintenanceObjects();
            Utilities.Instance.InitializeBindingForMaintenenceObjectsDictionary();
            Utilities.Instance.HeaderNamesForMaintenanceObjects = ResourceManagementController.Instance.GetHeaderNamesForMaintenanceObjects();

            if (canStart)
            {
                workOrderViewModel = WorkOrderViewModel.Create();
                resourceAvailabilityViewModel = new ResourceAvailabilityViewModel();

                var todaysDate = DateTime.Today;
                // Moves today back to Monday. On a Wednesday, DayOfWeek is 3 and diff is -2. On a
                // Sunday, DayOfWeek is 0 and diff is +1, so the week starts the next day.
                var diff = 1 - (int)todaysDate.DayOfWeek;
                var todaysWeeksMonday = todaysDate.AddDays(diff);

                if (isTwoWeek)
                    CurrentTimeInterval = new cJobTimeInterval(todaysWeeksMonday, todaysWeeksMonday + TwoWeekTimeSpan);
                else
                    CurrentTimeInterval = new cJobTimeInterval(todaysWeeksMonday, todaysWeeksMonday + OneWeekTimeSpan);

                // Picker bounds are derived from this initial interval only and are not
                // recalculated when the view moves.
                InitializeDateEdit();
                // The list date range must be set before RefetchAllCollectionsFromDatabase,
                // because its GetAllWorkOrders call reads these two editors.
                fromDateEditWorkOrderList.EditValue = CurrentTimeInterval.StartTime;
                toDateEditWorkOrderList.EditValue = CurrentTimeInterval.EndTime;

                // At this point the loaded range is exactly the shown interval.
                CollectionInterval = CurrentTimeInterval;
                
                RefetchAllCollectionsFromDatabase(CurrentTimeInterval);
                // All three grids are rebuilt from scratch; the two calendar grids get one column
                // per date of CurrentTimeInterval.
                AddWorkOrderColumnsDynamicallyToGrid();
                AddResourceColumnsDynamicallyToGrid();
                AddWorkOrderListColumnsDynamicallyToGrid();         

                startDateEdit.EditValue = todaysWeeksMonday;
                WeekNumberTextBlock.DataContext = WeekNumberAndDateManager;
                DateTextBlock.DataContext = WeekNumberAndDateManager;
                WeekNumberAndDateManager.MakeWeekNumberHeading(CurrentTimeInterval);
                // Flags every order, computes start and finish dates from its tasks, then clears
                // the flags again. This is needed because UpdateWorkOrderAllocatedDates only
                // touches flagged orders, and freshly loaded data must not count as unsaved.
                InitializeAllWorkOrdersIsUpdatedByUser(true);
                UpdateWorkOrderAllocatedDates();
                InitializeAllWorkOrdersIsUpdatedByUser(false);
            }
        }

        /// <summary>
        /// Limits the start-date picker to a window around the initial interval. With the first
        /// Monday as day D and a one-week view ending at D+6, the picker accepts D-30 through D+51.
        /// </summary>
        private void InitializeDateEdit()
        {
            startDateEdit.MinValue = CurrentTimeInterval.StartTime - new TimeSpan(availableDaysBeforeInterval, 0, 0, 0);
            startDateEdit.MaxValue = CurrentTimeInterval.EndTime + new TimeSpan(availableDaysAfterInterval, 0, 0, 0);
        }
        
        /// <summary>
        /// Moves the shown interval to start on newStartDate and compares it with
        /// CollectionInterval so that only dates not loaded yet are fetched, then rebuilds both
        /// calendar grids. extendedTimeInterval stays the current interval when nothing new is
        /// needed, and that interval is still passed to the extend calls.
        /// </summary>
        private void CheckTimeInterval(DateTime newStartDate)
        {
            var weekTimeSpan = OneWeekTimeSpan;
            if (isTwoWeek) weekTimeSpan = TwoWeekTimeSpan;
            var extendedTimeInterval = CurrentTimeInterval;
            var endDate = newStartDate + weekTimeSpan;
            // The new start lies before the loaded data. The fetch runs from the new start up to
            // the old loaded start, and CollectionInterval's start moves back; the end is not
            // widened in this branch.
            if (CollectionInterval.StartTime.Date > newStartDate.Date)
            {
                extendedTimeInterval = new cJobTimeInterval(newStartDate.Date, CollectionInterval.StartTime.Date);
                CollectionInterval.StartTime = newStartDate.Date;
            }
            else
            {
                // The new start lies inside the loaded range, so only the end can fall outside it.
                if (newStartDate.Date >= CollectionInterval.StartTime.Date && newStartDate.Date <= CollectionInterval.EndTime.Date)
                {
                    if (endDate.Date >= CollectionInterval.StartTime.Date && endDate.Date <= CollectionInterval.EndTime.Date)
                    {
                        //ingen ekstra collection må hentes, tiden ligger i intervallet vi har alt
                    }
                    else
                    {
                        // Example: loaded Monday to Sunday, new start on Thursday, end the
                        // following Wednesday. The fetch covers Sunday to Wednesday, and the
                        // loaded end becomes Wednesday.
                        extendedTimeInterval = new cJobTimeInterval(CollectionInterval.EndTime.Date, endDate.Date);
                        CollectionInterval.EndTime = endDate.Date;
                    }
                }
                else
                {
                    // The new start lies past the loaded end. The fetch runs from the loaded end
                    // to the new end, so any gap between them is loaded too and the loaded range
                    // stays contiguous.
                    if (newStartDate.Date > CollectionInterval.StartTime.Date)
                    {
                        extendedTimeInterval = new cJobTimeInterval(CollectionInterval.EndTime.Date, endDate.Date);
                        CollectionInterval.EndTime = endDate.Date;
                    }
                }
            }
            workOrderViewModel.ExtendPlannedWorkOrderCollection(CurrentUnitID, extendedTimeInterval);
            workOrderViewModel.RemovePlannedWorkOrdersFromWorkOrderCollection();
            resourceAvailabilityViewModel.ExtendExistingResourceCollection(CurrentUnitID, extendedTimeInterval);

            // The end keeps newStartDate's time of day, while the start is cut to the date.
            CurrentTimeInterval = new cJobTimeInterval(newStartDate.Date, endDate);

            UpdateViewAfterChangeInTimeInterval();
      
            WeekNumberAndDateManager.MakeWeekNumberHeading(CurrentTimeInterval);
            plannedWorkOrderDataGrid.RefreshData();
            resourceDataGrid.RefreshData();
        }

        /// <summary>
        /// Reloads resources, planned work orders, availabilities and the free list for the current
        /// unit, and binds each grid to its view model collection. Resources are initialized before
        /// their availabilities.
        /// </summary>
        private void RefetchAllCollectionsFromDatabase(cJobTimeInterval interval)
        {
            resourceAvailabilityViewModel.InitializeResources(CurrentUnitID);
            workOrderViewModel.InitializePlannedWorkOrders(CurrentUnitID, interval);
            plannedWorkOrderDataGrid.ItemsSource = workOrderViewModel.PlannedWorkOrders;
            resourceAvailabilityViewModel.InitializeResourceAvailabilities(CurrentUnitID, interval);
            resourceDataGrid.ItemsSource = resourceAvailabilityViewModel.ResourceAvailabilities;
            GetAllWorkOrders();
            workOrderlistDataGrid.ItemsSource = workOrderViewModel.WorkOrders;
        }

        #region Dynamically Add Columns

        /// <summary>
        /// Fills the unit combo box and selects the unit linked to the user, falling back to the
        /// first unit in dictionary order. When there are no units it shows a message and returns
        /// false, which stops the constructor from loading data.
        /// </summary>
        private bool InitializeUnit()
        {

            Units = ResourceManagementController.Instance.GetAllActiveUnits();
        

            if (Units.Count > 0)
            {
                UnitsComboBox.ItemsSource = Units;
                CurrentUnitID = ResourceManagementController.Instance.GetUnitFromUserID();

                if (!string.IsNullOrEmpty(CurrentUnitID))
                    UnitsComboBox.SelectedItem = Units[CurrentUnitID];
                else
                {
                    if (Units.Count > 0)
                    {
                        var firstUnit = Units.First();
                        UnitsComboBox.SelectedItem = firstUnit.Value;
                        CurrentUnitID = firstUnit.Key;
                    }
                    else
                    {
                        MessageBox.Show("Det finnes ingen tilgjengelige avdelinger eller arbeidsgrupper for brukeren");
                        return false;
                    }
                }
            }
            else
            {
                MessageBox.Show("Det finnes ingen tilgjengelige avdelinger eller arbeidsgrupper for brukeren");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the work-order list grid with five fixed columns, then one column per
        /// maintenance-object header, then dependencies and priority. The header columns therefore
        /// sit between status and the last two columns.
        /// </summary>
        private void AddWorkOrderListColumnsDynamicallyToGrid()
        {
            workOrderlistDataGrid.Columns.Clear();

            var orderIdColumn = new GridColumn { Header = "Arbeidsordre nummer", Binding = new Binding("Number"), Width = 70d};
            workOrderlistDataGrid.Columns.Add(orderIdColumn);

            var workOrderName = new GridColumn { Header = "Overskrift", Binding = new Binding("Name"), Width = 200d};
            workOrderlistDataGrid.Columns.Add(workOrderName);

            var startDateTimeColumn = new GridColumn { Header = "Start dato", Binding = new Binding("StartDateTime"), Width = 75d};
            workOrderlistDataGrid.Columns.Add(startDateTimeColumn);

            var endDateTimeColumn = new GridColumn { Header = "Ferdig dato", Binding = new Binding("EndDateTime"), Width = 75d};
            workOrderlistDataGrid.Columns.Add(endDateTimeColumn);

            var statusColumn = new GridColumn { Header = "Status", Binding = new Binding("StatusName"), Width = 75d };
            workOrderlistDataGrid.Columns.Add(statusColumn);

            MakeWorkOrderListHeaderNames();

            var dependenciesColumn = new GridColumn { Header = "Omstendighet", Binding = new Binding("Dependencies"), Width = 100d };
            workOrderlistDataGrid.Columns.Add(dependenciesColumn);

            var priorityColumn = new GridColumn { Header = "Prioritet", Binding = new Binding("Priority"), Width = 70d };
            workOrderlistDataGrid.Columns.Add(priorityColumn);
        }

        /// <summary>
        /// Adds one column per entry of HeaderNamesForMaintenanceObjects. Each key must also exist
        /// in the binding-name and width dictionaries, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void MakeWorkOrderListHeaderNames()
        {
            foreach (var item in Utilities.Instance.HeaderNamesForMaintenanceObjects)
            {
                var headerColumn = new GridColumn { Header = item.Value, Binding = new Binding(Utilities.Instance.BindingNamesForMaintenanceObjects[item.Key]), Width = Utilities.Instance.ColumnWidthForMaintenanceObjects[item.Key]};
                workOrderlistDataGrid.Columns.Add(headerColumn);
            }
        }

        /// <summary>
        /// Rebuilds the resource grid with name, personnel category and responsible columns, then
        /// one editable hours column per date of CurrentTimeInterval. The personnel category column
        /// is sorted ascending and can be grouped.
        /// </summary>
        private void AddResourceColumnsDynamicallyToGrid()
        {
            resourceDataGrid.Columns.Clear();

            var fixedNameColumn = new GridColumn
            {
                Header = "Navn",
                Binding = new Binding("Resource"),
                CellTemplate = (DataTemplate)FindResource("ResourceNameTemplate")
            }; resourceDataGrid.Columns.Add(fixedNameColumn);

            var fixedPersonellCategoryColumn = new GridColumn { Header = "Personellkategori", FieldName = "Resource.PersonellCategory.Name", AllowSorting = DefaultBoolean.True, SortMode = ColumnSortMode.DisplayText, SortOrder = ColumnSortOrder.Ascending,
                AllowGrouping = DefaultBoolean.True, Width = 120d, CellTemplate = (DataTemplate)FindResource("PersonellCategoryColorTemplateResources"),
            }; resourceDataGrid.Columns.Add(fixedPersonellCategoryColumn);

            var isResponsibleColumn = new GridColumn
            {
                Header = "Ansvarlig",
                Binding = new Binding { Path = new PropertyPath("RowData.Row.Resource.IsResponsible"), Mode = BindingMode.TwoWay },
                FixedWidth = true,
                Width = 70d,
                CellTemplate = (DataTemplate)FindResource("IsResponsibleTemplate")
            };
            resourceDataGrid.Columns.Add(isResponsibleColumn);
            
            var dates = CurrentTimeInterval.DatesInTimeInterval;
            foreach (var date in dates)
            {
                var dynamicColumn = MakeGridColumn(date);
                resourceDataGrid.Columns.Add(dynamicColumn);
            }
        }

        /// <summary>
        /// Binds the cell to the CurrentTime of the availability entry keyed by
        /// date.Date.ToString(), the same key that ResourceTableView_OnCellValueChanged looks up.
        /// Tag keeps the date so the change handler can read it back from the column.
        /// </summary>
        private GridColumn MakeGridColumn(DateTime date)
        {
            return new GridColumn
            {
                Header = date.Date.ToString("ddd dd"),
                FixedWidth = true,
                Width = 70d,
                Binding = new Binding { Path = new PropertyPath( string.Format("RowData.Row.AvailabilityForDates[{0}].CurrentTime", date.Date.ToString())), Mode = BindingMode.TwoWay },
                CellTemplate = Resources["ResourceTemplate"] as DataTemplate,
                CellStyle = (Style)FindResource("ResourceCellStyle"),
                Tag = date.Date
                        
            };
        }

        /// <summary>
        /// Rebuilds the calendar grid: a read-only title column, the first maintenance-object
        /// column when any exist, the staffing-status column, then one column per date. For each
        /// date column, ViewModelTemplateSelector picks a cell template from the five templates set
        /// here.
        /// </summary>
        private void AddWorkOrderColumnsDynamicallyToGrid()
        {
            plannedWorkOrderDataGrid.Columns.Clear();

            var fixedNameColumn = new GridColumn { Header = "Overskrift", Binding = new Binding("Name"), AllowEditing = DefaultBoolean.False };
            plannedWorkOrderDataGrid.Columns.Add(fixedNameColumn);

            if (Utilities.Instance.HeaderNamesForMaintenanceObjects.Count > 0)
            {
                var firstKey = Utilities.Instance.HeaderNamesForMaintenanceObjects.Keys.First();

                var maintenanceColumn = new GridColumn
                {
                    Header = Utilities.Instance.HeaderNamesForMaintenanceObjects[firstKey],
                    Binding = new Binding(Utilities.Instance.BindingNamesForMaintenanceObjects[firstKey]),
                    Width = Utilities.Instance.ColumnWidthForMaintenanceObjects[firstKey],
                    AllowEditing = DefaultBoolean.False
                };

                plannedWorkOrderDataGrid.Columns.Add(maintenanceColumn);
            }
     
            var plannedStatusColumn = new GridColumn
            {
                Header = "Bemannet",
                FixedWidth = true,
                Width = 70d,
                CellTemplate = Resources["PlannedStatusTemplate"] as DataTemplate,
            };
            plannedWorkOrderDataGrid.Columns.Add(plannedStatusColumn);

            var viewModelTemplateSelector = new ViewModelTemplateSelector();
            viewModelTemplateSelector.WorkOrderTemplateAvailable = (DataTemplate)FindResource("WorkOrderTemplateAvailable");
            viewModelTemplateSelector.WorkOrderTemplateBusy = (DataTemplate)FindResource("WorkOrderTemplateBusy");
            viewModelTemplateSelector.WorkOrderTemplateReady = (DataTemplate)FindResource("WorkOrderTemplateReady");
            viewModelTemplateSelector.WorkOrderTemplateWorkStarted = (DataTemplate)FindResource("WorkOrderTemplateWorkStarted");
            viewModelTemplateSelector.WorkOrderTemplateHoliday = (DataTemplate)FindResource("WorkOrderTemplateHoliday");
            
            var dates = CurrentTimeInterval.DatesInTimeInterval;
            foreach (var date in dates)
            {
                var dynamicColumn = new GridColumn
                {
                    Header = date.Date.ToString("ddd dd"), 
                    FixedWidth = true,
                    Width = 70d,     
                    CellTemplateSelector = viewModelTemplateSelector,
                    Tag = date.Date
                };
                plannedWorkOrderDataGrid.Columns.Add(dynamicColumn);
            }
        }
        #endregion
        #region EventHandlers

        private void UnitsComboBox_OnSelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            var comboboxEdit = (ComboBoxEdit)sender;
            // Gets the unit id from the selected item's text. A dictionary item prints as [key,
            // value], so splitting on the comma and dropping the first character of the first part
            // leaves the key; for example, [7, Name] gives 7.
            var idAndNameForUnit = (comboboxEdit.SelectedItem.ToString()).Split(',');
            CurrentUnitID = idAndNameForUnit[0].Remove(0, 1);
            try
            {
                // Offers to save flagged orders before the reload below replaces the collections.
                PerformSaveCheck();
                var extendedTimeInterval = CurrentTimeInterval;
                // The loaded range resets to the shown interval because everything is reloaded for
                // the new unit.
                CollectionInterval = extendedTimeInterval;
                RefetchAllCollectionsFromDatabase(extendedTimeInterval);

                // Hour editing stays off until a calendar row is clicked again, because
                // LastSelectedWorkOrder still points to an order of the previous unit.
                ResourceCalenderIsEditable(false);
                resourceDataGrid.ExpandAllGroups();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void ResourceManagementWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Asks whether to save pending changes; answering No closes without saving, and
            // closing is not cancelled in either case.
            PerformSaveCheck();
        }

        /// <summary>
        /// Shrinks the view to the first week of the current start. No fetch is needed because the
        /// loaded range already covers these dates.
        /// </summary>
        private void OneWeekButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (isTwoWeek)
            {
                Cursor = Cursors.Wait;
                try
                {
                    var newStartDate = CurrentTimeInterval.StartTime;
                    CurrentTimeInterval = new cJobTimeInterval(newStartDate, newStartDate + new TimeSpan(6, 0, 0, 0));
                    isTwoWeek = false;

                    UpdateViewAfterChangeInTimeInterval();
                    WeekNumberAndDateManager.MakeWeekNumberHeading(CurrentTimeInterval);
                }
                finally {  Cursor = Cursors.Arrow;  }
            }
        }

        /// <summary>
        /// Widens the view to 13 days after the start. When the loaded range stops short, it
        /// fetches from the old end to the new end, then adds rows for resources that planned
        /// orders refer to but the resource grid lacks.
        /// </summary>
        private void TwoWeekButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!isTwoWeek)
            {
                Cursor = Cursors.Wait;
                try
                {
                    var newStartDate = CurrentTimeInterval.StartTime;
                    var oldEndTime = CurrentTimeInterval.EndTime;
                    CurrentTimeInterval = new cJobTimeInterval(newStartDate, newStartDate + new TimeSpan(13, 0, 0, 0));
                    isTwoWeek = true;

                    if (CollectionInterval.EndTime < CurrentTimeInterval.EndTime.Date)
                    {
                        workOrderViewModel.ExtendPlannedWorkOrderCollection(CurrentUnitID, new cJobTimeInterval(oldEndTime, CurrentTimeInterval.EndTime));
                        CollectionInterval.EndTime = CurrentTimeInterval.EndTime;
                        resourceAvailabilityViewModel.ExtendExistingResourceCollection(CurrentUnitID, new cJobTimeInterval(oldEndTime, CurrentTimeInterval.EndTime));
                    }
                    // Runs over all planned orders, not only the newly fetched ones;
                    // GetNewResourcesForNewPlannedWorkOrders keeps only resources missing from the
                    // grid.
                    UpdateResourceAvailabilitiesWithNewResources(workOrderViewModel.PlannedWorkOrders.ToList());
                    UpdateViewAfterChangeInTimeInterval();
                    WeekNumberAndDateManager.MakeWeekNumberHeading(CurrentTimeInterval);
                }
                finally { Cursor = Cursors.Arrow; }
            }
        }

        private void Editor_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            Cursor = Cursors.Wait;
            try
            {
                var newDate = (DateTime)e.NewValue;
                // Each new start date picked moves the view through CheckTimeInterval.
                CheckTimeInterval(newDate);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Dropped rows get status A unless their previous status was R. Rows are added for any
        /// responsible or task resource not yet shown, start and finish dates are recomputed from
        /// the tasks, and each dropped order is flagged for saving.
        /// </summary>
        private void WorkOrderCalenderGridDragDropManager_OnDrop(object sender, DevExpress.Xpf.Grid.DragDrop.GridDropEventArgs e)
        {
            if (e.DraggedRows.Count > 0)
            {
                var modifiedWorkOrders = new List<cJobWorkOrder>();
                foreach (cJobWorkOrder workOrder in e.DraggedRows)
                {
                    if (workOrder.OldStatus != "R") workOrder.Status = "A";
                    modifiedWorkOrders.Add(workOrder);
                }
                if (modifiedWorkOrders.Count > 0)
                {
                    UpdateResourceAvailabilitiesWithNewResources(modifiedWorkOrders);
                    foreach (var workOrder in modifiedWorkOrders)
                    {
                        UpdateWorkOrderAllocatedDates(workOrder);
                        workOrder.IsUpdatedByUser = true;
                    }
                }
            }
        }
        /// <summary>
        /// Undoes planning for rows dropped back on the list. A changed status, or status R, is
        /// reset to OldStatus and the flag is cleared. UpdateStatusForWorkOrder then makes
        /// OldStatus equal Status and refreshes the display name, and allocated hours are removed
        /// unless the restored status is A or R.
        /// </summary>
        private void WorkOrderListGridDragDropManager_OnDrop(object sender, DevExpress.Xpf.Grid.DragDrop.GridDropEventArgs e)
        {
            if (e.DraggedRows.Count > 0)
            {
                foreach (cJobWorkOrder workOrder in e.DraggedRows)
                {
                    // Example: a row that was dragged into the calendar as A, with an OldStatus
                    // other than A or R, gets its old status back here, and its tasks are then
                    // cleared below.
                    if (workOrder.Status != workOrder.OldStatus || workOrder.Status == "R")
                    {
                        workOrder.Status = workOrder.OldStatus;
                        workOrder.IsUpdatedByUser = false;
                        UpdateStatusForWorkOrder(workOrder);
                        if (workOrder.Status != "A" && workOrder.Status != "R")
                        {
                            RemoveAllResourcesAllocated(workOrder);
                        }
                    }
                }
            }
        }

        private void PlannedWorkOrderDataGrid_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only clicks that land on a row count.
            var hi = plannedWorkOrderTableView.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (hi.RowHandle != GridControl.InvalidRowHandle)
            {
                // The three actions are queued on the dispatcher, so each reads CurrentItem only
                // when it runs, after the current mouse event has been handled. They run in the
                // order posted, so editing is switched on and LastSelectedWorkOrder is set before
                // the responsible flags are refreshed.
                Dispatcher.BeginInvoke(new Action(() => ResourceCalenderIsEditable(true)));
                Dispatcher.BeginInvoke(new Action(() => UpdateResourceCurrentTime((cJobWorkOrder)plannedWorkOrderDataGrid.CurrentItem)));
                Dispatcher.BeginInvoke(new Action(() => UpdateResourceIsResponsible((cJobWorkOrder)plannedWorkOrderDataGrid.CurrentItem)));
            }
        }

        private void PlannedWorkOrderDataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens properties only for an unflagged order; see ShowWorkOrderProperties.
            if (plannedWorkOrderDataGrid.SelectedItem != null)
            {
                var selectedWorkOrder = (cJobWorkOrder)plannedWorkOrderDataGrid.SelectedItem;
                ShowWorkOrderProperties(selectedWorkOrder);
            }
        }

        /// <summary>
        /// Toggles K back to A. Any other status becomes K directly when the order has tasks, or
        /// after a Yes in the confirmation when it has none. The order is flagged even when the
        /// user answers No.
        /// </summary>
        private void PlannedStatusButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (plannedWorkOrderDataGrid.SelectedItem != null)
            {
                var selectedWorkOrder = (cJobWorkOrder)plannedWorkOrderDataGrid.SelectedItem;
                if (selectedWorkOrder.PlannedStatus == "K")
                    selectedWorkOrder.PlannedStatus = "A";
                else
                {
                    if (selectedWorkOrder.Tasks != null && selectedWorkOrder.Tasks.Count > 0)
                        selectedWorkOrder.PlannedStatus = "K";
                    else
                    {
                        var mbr = MessageBox.Show("Det er ikke allokert noen ressurser for denne arbeidsordren. Vil du virkelig sette den til klar?", "Planlagt status", MessageBoxButton.YesNo);
                        if (mbr == MessageBoxResult.Yes)
                            selectedWorkOrder.PlannedStatus = "K";
                    }
                }
                selectedWorkOrder.IsUpdatedByUser = true;
                plannedWorkOrderDataGrid.RefreshData();
            }
        }

        /// <summary>
        /// Applies an hour edit in the resource grid to LastSelectedWorkOrder; editing is only
        /// switched on by a calendar row click, which also sets that work order. Example: changing
        /// 0 to 4 on a date with no task for that resource adds a 4-hour task, and changing 4 back
        /// to 0 removes it.
        /// </summary>
        private void ResourceTableView_OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var newWorkTime = ConvertValueTodecimal(e.Value);
            var oldWorkTime = ConvertValueTodecimal(e.OldValue);
            if (newWorkTime != oldWorkTime)
            {
                var resourceAvailability = (cJobResourceAvailability)e.Cell.Row;
                // The date comes from the column Tag set in MakeGridColumn.
                var date = Convert.ToDateTime(e.Column.Tag);
                // Uses the same key format as the column's binding path.
                var dateString = date.Date.ToString();
                
                if (resourceAvailability.AvailabilityForDates.ContainsKey(dateString))
                {
                    // UpdateAvailableTime is called with the old and new hours before CurrentTime
                    // takes the new value.
                    resourceAvailability.AvailabilityForDates[dateString].UpdateAvailableTime(oldWorkTime, newWorkTime);
                    resourceAvailability.AvailabilityForDates[dateString].CurrentTime = newWorkTime;
                }
                var existingWorkOrderTask = GetExistingWorkOrderTask(date, resourceAvailability.Resource);
                if (existingWorkOrderTask == null)
                {
                    // Entering zero where there is no task leaves the task list unchanged.
                    if (newWorkTime > 0)
                    {
                        existingWorkOrderTask = new cJobWorkOrderTask();
                        existingWorkOrderTask.PlannedDate = date;
                        existingWorkOrderTask.Resource = resourceAvailability.Resource;
                        existingWorkOrderTask.WorkTime = newWorkTime;
                        if (LastSelectedWorkOrder.Tasks == null) LastSelectedWorkOrder.Tasks = new List<cJobWorkOrderTask>();
                        LastSelectedWorkOrder.Tasks.Add(existingWorkOrderTask);
                    }
                }
                else
                {
                    // Setting hours to zero removes the task instead of keeping a zero-hour task.
                    if (newWorkTime > 0) existingWorkOrderTask.WorkTime = newWorkTime;
                    else
                    {
                        if (LastSelectedWorkOrder.Tasks.Contains(existingWorkOrderTask)) LastSelectedWorkOrder.Tasks.Remove(existingWorkOrderTask);
                    }
                }
                // Any change to the staffing sends a ready (K) order back to A, so it has to be
                // marked ready again.
                if (LastSelectedWorkOrder.PlannedStatus == "K") LastSelectedWorkOrder.PlannedStatus = "A";
                LastSelectedWorkOrder.IsUpdatedByUser = true;
                // Start and finish dates follow the changed tasks, and the controller then updates
                // allocated hours from the new task list.
                UpdateWorkOrderAllocatedDates(LastSelectedWorkOrder);
                ResourceManagementController.Instance.UpdateAllocatedWorkHours(LastSelectedWorkOrder);
                plannedWorkOrderDataGrid.RefreshData();
            }
        }

        /// <summary>
        /// Makes the selected resource the only responsible one in the grid and records it as the
        /// responsible person of the last clicked work order.
        /// </summary>
        private void IsResponsibleRadioButton_OnChecked(object sender, RoutedEventArgs e)
        {

            if (resourceDataGrid.SelectedItem != null)
            {
                var selectedResource = (cJobResourceAvailability)resourceDataGrid.SelectedItem;
                foreach (var item in resourceAvailabilityViewModel.ResourceAvailabilities)
                {
                    if (!item.Resource.Id.Equals(selectedResource.Resource.Id))
                        item.Resource.IsResponsible = false;
                }
                if (LastSelectedWorkOrder != null)
                {
                    LastSelectedWorkOrder.ResponsibleForWorkDone = selectedResource.Resource;
                    LastSelectedWorkOrder.IsUpdatedByUser = true;
                }
            }
        }

        /// <summary>
        /// An empty value is accepted. Otherwise the value must convert to decimal and pass
        /// IsValidDecimalValue; if it does not, the editor shows an information-type error with the
        /// same message in both failure cases.
        /// </summary>
        private void PART_Editor_OnValidate(object sender, ValidationEventArgs e)
        {
            if (e.Value == null) return;
            decimal currentTime;
            try
            {
                currentTime = Convert.ToDecimal(e.Value);
            }
            catch (FormatException)
            {
                e.IsValid = false;
                e.ErrorType = ErrorType.Information;
                e.ErrorContent = "Dette er ikke en gyldig verdi. Gyldig timeantall er hele og halve timer mellom 0 og 24.";
                return;
            }
            if (IsValidDecimalValue(currentTime))
                return;
            e.IsValid = false;
            e.ErrorType = ErrorType.Information;
            e.ErrorContent = "Dette er ikke en gyldig verdi. Gyldig timeantall er hele og halve timer mellom 0 og 24.";
        }

        private void ResourceDataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (resourceDataGrid.SelectedItem != null)
            {
                // Opens the modal overview for the double-clicked resource row.
                var selectedItem = (cJobResourceAvailability)resourceDataGrid.SelectedItem;
                ShowResourceOverview(selectedItem);
            }
        }

        private void SaveButton_OnClick(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            try { SavePlannedWorkOrdersAndAllocatedResources(); }
            finally { Cursor = Cursors.Arrow; }
        }

        /// <summary>
        /// Recomputes dates for flagged orders, sends only the flagged ones to the controller, and
        /// updates those whose UniqueId appears in the returned dictionary. Orders missing from
        /// that dictionary stay flagged.
        /// </summary>
        private void SavePlannedWorkOrdersAndAllocatedResources()
        {
            UpdateWorkOrderAllocatedDates();
            var workOrdersUpdatedByUser = new List<cJobWorkOrder>();
            foreach (var workOrder in workOrderViewModel.PlannedWorkOrders)
            {
                if (workOrder.IsUpdatedByUser)
                    workOrdersUpdatedByUser.Add(workOrder);
            }

            if (workOrdersUpdatedByUser.Count > 0)
            {
                // The result maps each saved order's UniqueId to its id after saving.
                var successfullyUpdatedWorkOrders = ResourceManagementController.Instance.SaveAllWorkOrdersAndResources(new ObservableCollection<cJobWorkOrder>(workOrdersUpdatedByUser));
                if (successfullyUpdatedWorkOrders.Count > 0)
                {
                    UpdateWorkOrdersAfterSaving(successfullyUpdatedWorkOrders);
                }    
            }
        }

        private void SearchButton_OnClickButton_OnClick(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            try
            {
                // Reloads the work-order list for the range in the two list date editors.
                GetAllWorkOrders();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void LagButton_OnClickButton_OnClick(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            try
            {
                // Loads past orders into the list; see GetAllLagWorkOrders.
                GetAllLagWorkOrders();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        private void FutureWorkOrdersButton_OnClickWorkOrdersButton_OnClickButton_OnClick(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            try
            {
                // Loads upcoming orders into the list; see GetAllFutureWorkOrders.
                GetAllFutureWorkOrders();
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        private void WorkOrderlistDataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (workOrderlistDataGrid.SelectedItem != null)
            {
                var selectedItem = (cJobWorkOrder)workOrderlistDataGrid.SelectedItem;
                ShowWorkOrderProperties(selectedItem);
            }
        }
        #endregion

        #region HelpMethodes
        /// <summary>
        /// Accepts whole and half hours from 0 up to, but not including, 24. For example, 7.5
        /// passes, 7.25 fails with a remainder of 0.25, and 24 fails the range check.
        /// </summary>
        private bool IsValidDecimalValue(decimal currentTime)
        {
            var doubleValue = (double)currentTime;
            if (currentTime >= 0 && currentTime < 24)
            {
                if (doubleValue % 0.5 == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the task of LastSelectedWorkOrder for this resource on this calendar day,
        /// comparing dates without their time. Returns null when there is no matching task or no
        /// task list.
        /// </summary>
        private cJobWorkOrderTask GetExistingWorkOrderTask(DateTime date, cJobResource resource)
        {
            if (LastSelectedWorkOrder.Tasks != null)
            {
                var taskItem = LastSelectedWorkOrder.Tasks.Find(x => x.PlannedDate.Date == date.Date && x.Resource.Id == resource.Id);
                return taskItem;
            }
            return null;
        }

        /// <summary>
        /// Null, as for an empty cell, counts as 0 hours; any other value must be a boxed decimal,
        /// or the cast throws InvalidCastException.
        /// </summary>
        private decimal ConvertValueTodecimal(object value)
        {
            if (value == null)
                return 0;
            else
                return (decimal)value;
        }

        /// <summary>
        /// Prompts only when at least one planned order is flagged. Yes saves all flagged orders;
        /// No leaves them flagged in memory.
        /// </summary>
        private void PerformSaveCheck()
        {
            var hasChanged = false;
            foreach (var workOrder in workOrderViewModel.PlannedWorkOrders)
            {
                if (workOrder.IsUpdatedByUser)
                {
                    hasChanged = true;
                    break;
                }
            }
            if (hasChanged)
            {
                var message =
                    MessageBox.Show("Du burde lagre dine data før du går videre. Vil du lagre nå?", "Lagre",
                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (message == MessageBoxResult.Yes)
                    SavePlannedWorkOrdersAndAllocatedResources();
            }
        }
        
        /// <summary>
        /// Recomputes dates only for flagged planned orders.
        /// </summary>
        private void UpdateWorkOrderAllocatedDates()
        {
            foreach (var plannedWorkOrder in workOrderViewModel.PlannedWorkOrders)
            {
                if (plannedWorkOrder.IsUpdatedByUser)
                    UpdateWorkOrderAllocatedDates(plannedWorkOrder);
            }
        }

        /// <summary>
        /// Sets the flag on both the planned collection and the list collection.
        /// </summary>
        private void InitializeAllWorkOrdersIsUpdatedByUser(bool isUpdated)
        {
            foreach (var plannedWorkOrder in workOrderViewModel.PlannedWorkOrders)
            {
                plannedWorkOrder.IsUpdatedByUser = isUpdated;
            }

            foreach (var workOrder in workOrderViewModel.WorkOrders)
            {
                workOrder.IsUpdatedByUser = isUpdated;
            }
        }

        /// <summary>
        /// Sets the start and finish work dates to the earliest and latest task date, without time;
        /// orders with no tasks keep their values. Example: tasks on Tuesday, Monday and Thursday
        /// give Monday to Thursday.
        /// </summary>
        private void UpdateWorkOrderAllocatedDates(cJobWorkOrder workOrder) {
            if (workOrder.Tasks != null)
            {
                var dates = new List<DateTime>();
                foreach (var task in workOrder.Tasks) dates.Add(task.PlannedDate);
                if (dates.Count > 0)
                {
                    dates.Sort();
                    workOrder.StartWorkDateTime = dates.First().Date;
                    workOrder.FinishedWorkDateTime = dates.Last().Date;
                }        
            }
                
        }

        /// <summary>
        /// For each saved order, refreshes the status name and OldStatus, replaces the id when the
        /// save returned a new one, copies the work dates into the displayed start and end, and
        /// clears the flag.
        /// </summary>
        private void UpdateWorkOrdersAfterSaving(Dictionary<string, string> successfullyUpdatedWorkOrders)
        {
            foreach (var workOrder in workOrderViewModel.PlannedWorkOrders)
            {
                if (successfullyUpdatedWorkOrders.Keys.Contains(workOrder.UniqueId))
                {
                    UpdateStatusForWorkOrder(workOrder);
                    UpdateWorkOrderId(workOrder, successfullyUpdatedWorkOrders);
                    workOrder.StartDateTime = workOrder.StartWorkDateTime;
                    workOrder.EndDateTime = workOrder.FinishedWorkDateTime;
                    workOrder.IsUpdatedByUser = false;
                }
            }
        }

        /// <summary>
        /// Makes the current status the baseline that later list drops compare against, and looks
        /// up its display name in StatusDictionary.
        /// </summary>
        private void UpdateStatusForWorkOrder(cJobWorkOrder workOrder) {
            workOrder.OldStatus = workOrder.Status;
            workOrder.StatusName = ResourceManagementController.Instance.StatusDictionary[workOrder.Status];
        }

        /// <summary>
        /// Replaces Id and UniqueId only when the returned value differs from the key; a pair that
        /// maps an id to itself leaves the order unchanged.
        /// </summary>
        private void UpdateWorkOrderId(cJobWorkOrder workOrder, Dictionary<string, string> successfullyUpdatedWorkOrders) {
            foreach (var keyValuePair in successfullyUpdatedWorkOrders) {
                if (keyValuePair.Key == workOrder.UniqueId && keyValuePair.Key != keyValuePair.Value) {
                    workOrder.Id = keyValuePair.Value;
                    workOrder.UniqueId = keyValuePair.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Asks the view model to load rows for resources missing from the grid over the whole
        /// CollectionInterval, so the new rows cover every loaded date.
        /// </summary>
        private void UpdateResourceAvailabilitiesWithNewResources(List<cJobWorkOrder> newPlannedWorkOrders)
        {
            var newResourcesToBeFetched = GetNewResourcesForNewPlannedWorkOrders(newPlannedWorkOrders);
            if (newResourcesToBeFetched.Count > 0)
            {
                resourceAvailabilityViewModel.UpdateResourceAvailabilitiesWithNewResources(CollectionInterval, newResourcesToBeFetched);
            }
        }

        private void GetAllWorkOrders()
        {
            // Uses the dates of the two list editors as the query range.
            var timeInterval = new cJobTimeInterval(fromDateEditWorkOrderList.DateTime, toDateEditWorkOrderList.DateTime);
            workOrderViewModel.GetAllWorkOrdersFromDatabase(CurrentUnitID, timeInterval);
        }
        private void GetAllLagWorkOrders()
        {
            // Past orders: from twenty years back through yesterday, relative to the current time.
            var timeInterval = new cJobTimeInterval(DateTime.Now.AddYears(-20), DateTime.Now.AddDays(-1));
            workOrderViewModel.GetAllWorkOrdersFromDatabase(CurrentUnitID, timeInterval);
        }

        private void GetAllFutureWorkOrders()
        {
            // Upcoming orders: from now to 200 days ahead.
            var timeInterval = new cJobTimeInterval(DateTime.Now, DateTime.Now.AddDays(200));
            workOrderViewModel.GetAllWorkOrdersFromDatabase(CurrentUnitID, timeInterval);
        }
        /// <summary>
        /// Collects, without duplicates, the ids of responsible persons and task resources that
        /// have no row in ResourceAvailabilities. Orders without tasks contribute only their
        /// responsible person.
        /// </summary>
        private List<string> GetNewResourcesForNewPlannedWorkOrders(List<cJobWorkOrder> newPlannedWorkOrders)
        {
            
            var newResourcesToBeFetched = new List<string>();
            foreach (var newPlannedWorkOrder in newPlannedWorkOrders)
            {
                if (newPlannedWorkOrder.ResponsibleForWorkDone != null)
                {
                    if (resourceAvailabilityViewModel.ResourceAvailabilities.All(
                            x => x.Resource.Id != newPlannedWorkOrder.ResponsibleForWorkDone.Id))
                    {
                        if (newResourcesToBeFetched.All(x => x != newPlannedWorkOrder.ResponsibleForWorkDone.Id))
                        {
                            newResourcesToBeFetched.Add(newPlannedWorkOrder.ResponsibleForWorkDone.Id);
                        }
                    }
                }
                if (newPlannedWorkOrder.Tasks == null) continue;
                foreach (var task in newPlannedWorkOrder.Tasks)
                {
                    if (resourceAvailabilityViewModel.ResourceAvailabilities.All(x => x.Resource.Id != task.Resource.Id))
                    {
                        if (newResourcesToBeFetched.All(x => x != task.Resource.Id))
                        {
                            newResourcesToBeFetched.Add(task.Resource.Id);
                        }
                    }
                }
            }
            return newResourcesToBeFetched;
        }

        /// <summary>
        /// Gathers the personnel categories referenced by resource needs in both work-order
        /// collections, then adds categories of shown resources with a non-empty ObjectId. Need
        /// categories are de-duplicated by ObjectId, while resource categories are checked with
        /// List.Contains, which uses the type's own equality.
        /// </summary>
        private List<cJobPersonellCategory> GetUsedPersonellCategories()
        {
            var usedPersonellCategories = new List<cJobPersonellCategory>();
            GetUsedPersonellCategoriesFromCollection(ref usedPersonellCategories, workOrderViewModel.WorkOrders);
            GetUsedPersonellCategoriesFromCollection(ref usedPersonellCategories, workOrderViewModel.PlannedWorkOrders);

            foreach (var resourceAvailability in resourceAvailabilityViewModel.ResourceAvailabilities)
            {
                if (!string.IsNullOrEmpty(resourceAvailability.Resource.PersonellCategory.ObjectId))
                {
                    if (!usedPersonellCategories.Contains(resourceAvailability.Resource.PersonellCategory))
                        usedPersonellCategories.Add(resourceAvailability.Resource.PersonellCategory);
                }
            }
            return usedPersonellCategories;
        }
        /// <summary>
        /// Appends each needed category with a non-empty ObjectId that is not already present by
        /// ObjectId; null needs lists and null categories are skipped.
        /// </summary>
        private void GetUsedPersonellCategoriesFromCollection(ref List<cJobPersonellCategory> personellCategories, IEnumerable<cJobWorkOrder> collection)
        {
            foreach (var workOrder in collection)
            {
                if (workOrder.ResourcesNeeded != null)
                {
                    foreach (var resourceNeed in workOrder.ResourcesNeeded)
                    {
                        if (resourceNeed.PersonellCategory != null)
                        {
                            if (!string.IsNullOrEmpty(resourceNeed.PersonellCategory.ObjectId))
                            {
                                if (!personellCategories.Exists(perskat => perskat.ObjectId == resourceNeed.PersonellCategory.ObjectId)) 
                                    personellCategories.Add(resourceNeed.PersonellCategory);
                            }
                        }         
                    }
                }
            }
        }

        /// <summary>
        /// Turns editing of the hour cells on or off; a calendar row click turns it on and a unit
        /// change turns it off.
        /// </summary>
        private void ResourceCalenderIsEditable(bool isEditable)
        {
            resourceTableView.AllowEditing = isEditable;
        }

        /// <summary>
        /// Zeroes resource cells that currently show exactly this task's hours, then clears the
        /// order's task list and refreshes the grid. Cells showing different hours, as when another
        /// order is selected, are left alone.
        /// </summary>
        private void RemoveAllResourcesAllocated(cJobWorkOrder workOrder)
        {
            if (workOrder.Tasks != null && workOrder.Tasks.Count > 0)
            {
                foreach (var task in workOrder.Tasks)
                {
                    if (resourceAvailabilityViewModel.ResourceAvailabilities.Any(x => x.Resource.Id == task.Resource.Id))
                    {
                        var resourceAvailability = resourceAvailabilityViewModel.ResourceAvailabilities.First(x => x.Resource.Id == task.Resource.Id);

                        if (resourceAvailability.AvailabilityForDates.ContainsKey(task.PlannedDate.ToString()) && resourceAvailability.AvailabilityForDates[task.PlannedDate.ToString()].CurrentTime == task.WorkTime)
                        {
                            var oldWorkTime = task.WorkTime;
                            var newWorkTime = 0;
                            resourceAvailability.AvailabilityForDates[task.PlannedDate.ToString()].UpdateAvailableTime(oldWorkTime, newWorkTime);
                            resourceAvailability.AvailabilityForDates[task.PlannedDate.ToString()].CurrentTime = 0;
                        }
                    }
                }
                workOrder.Tasks.Clear();
                resourceDataGrid.RefreshData();
            }
        }

        /// <summary>
        /// Clears every responsible flag, then sets it on the row of the order's responsible person
        /// when that person has a row. The grid selection is cleared before the flag is set.
        /// </summary>
        private void UpdateResourceIsResponsible(cJobWorkOrder selectedWorkOrder)
        {

            foreach (var resourceAvailability in resourceAvailabilityViewModel.ResourceAvailabilities)
            {
                resourceAvailability.Resource.IsResponsible = false;
            }

            if (selectedWorkOrder.ResponsibleForWorkDone != null)
            {
                var selectedResource = resourceAvailabilityViewModel.ResourceAvailabilities.FirstOrDefault(item => item.Resource.Id == selectedWorkOrder.ResponsibleForWorkDone.Id);
                if (selectedResource != null)
                {
                    resourceDataGrid.SelectedItem = null;
                    selectedResource.Resource.IsResponsible = true;
                }
            }
            resourceDataGrid.RefreshData();
        }
        
        /// <summary>
        /// Swaps the hours shown in the resource grid from the previous LastSelectedWorkOrder to
        /// selectedWorkOrder: cells of the old tasks go to 0, and cells of the new tasks take their
        /// hours. Only CurrentTime changes here; UpdateAvailableTime is not called, unlike in the
        /// cell-edit path.
        /// </summary>
        private void UpdateResourceCurrentTime(cJobWorkOrder selectedWorkOrder)
        {
            if (LastSelectedWorkOrder != null && LastSelectedWorkOrder.Tasks != null)
            {
                foreach (var workOrderTask in LastSelectedWorkOrder.Tasks)
                {
                    var resourceAvailability = resourceAvailabilityViewModel.ResourceAvailabilities.FirstOrDefault(item => item.Resource.Id == workOrderTask.Resource.Id);
                    if (resourceAvailability != null)
                    {
                        if (resourceAvailability.AvailabilityForDates.ContainsKey(workOrderTask.PlannedDate.Date.ToString()))
                        {
                            resourceAvailability.AvailabilityForDates[workOrderTask.PlannedDate.Date.ToString()].CurrentTime = 0;
                        }
                    }
                }
            }

            // Set between the two loops, so the first loop clears the old order's cells and the
            // second fills in the new order's cells.
            LastSelectedWorkOrder = selectedWorkOrder;

            if (selectedWorkOrder.Tasks != null)
            {
                foreach (var workOrderTask in selectedWorkOrder.Tasks)
                {
                    var resourceAvailability = resourceAvailabilityViewModel.ResourceAvailabilities.FirstOrDefault(
                        item => item.Resource.Id == workOrderTask.Resource.Id);
                    if (resourceAvailability != null)
                    {
                        if (resourceAvailability.AvailabilityForDates.ContainsKey(workOrderTask.PlannedDate.Date.ToString()))
                        {
                            resourceAvailability.AvailabilityForDates[workOrderTask.PlannedDate.Date.ToString()].CurrentTime = workOrderTask.WorkTime;
                        }    
                    }    
                }    
            }  
        }

        /// <summary>
        /// Refuses flagged orders, whose edits have not been saved yet. Otherwise it passes the
        /// order to ShowWorkOrderPropertiesAction and reports any exception in a message box.
        /// </summary>
        private void ShowWorkOrderProperties(cJobWorkOrder workOrder)
        {
            if (workOrder.IsUpdatedByUser)
            {
                MessageBox.Show("Du må lagre arbeidsordren før du kan se på den.", "Vis arbeidsordre", MessageBoxButton.OK);
            }
            else
            {
                if (ShowWorkOrderPropertiesAction != null)
                {
                    try
                    {
                        ShowWorkOrderPropertiesAction.Invoke(workOrder);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Får ikke vist arbeidsordre. Beskjed fra programmet: " + e.Message, "Vis arbeidsordre", MessageBoxButton.OK);
                    }
                }    
            }
        }

        /// <summary>
        /// Opens a modal overview of one resource against all planned orders and the shown
        /// interval; the data context is set before InitializeResourceOverview runs.
        /// </summary>
        private void ShowResourceOverview(cJobResourceAvailability resourceAvailability)
        {
            var resourceOverviewDialog = new ResourceOverviewWindow();
            resourceOverviewViewModel = ResourceOverviewViewModel.Create();          
            resourceOverviewViewModel.InitializeModel(resourceAvailability.Resource, workOrderViewModel.PlannedWorkOrders);
            resourceOverviewDialog.DataContext = resourceOverviewViewModel;
            resourceOverviewDialog.InitializeResourceOverview(CurrentTimeInterval);
            resourceOverviewDialog.ShowDialog();
        }

        /// <summary>
        /// Rebuilds both calendar grids so their date columns match CurrentTimeInterval.
        /// </summary>
        private void UpdateViewAfterChangeInTimeInterval()
        {
            AddWorkOrderColumnsDynamicallyToGrid();
            AddResourceColumnsDynamicallyToGrid();
        }

        #endregion
    }
}
