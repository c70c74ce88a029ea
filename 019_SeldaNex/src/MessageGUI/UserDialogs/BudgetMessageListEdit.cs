/*
 * Shows budget messages with status BP or S in an editable grid, tracks which rows were changed,
 * and writes those rows back through the message database handler on Save. The cell, popup,
 * equipment and hour-dispersal handlers each record the row once by Id in changedItems and set
 * messageHasChanges. Save, ResetData and the closing prompt read and clear that shared state.
 * Unbound columns are computed on demand from each message's two resource-estimate lists and
 * personnel category prices. A separate postback path checks the selected S rows against a
 * department lookup table, splits costs over months into charge and counter-posting lines, and
 * writes them to an xlsx file.
 */
namespace SeldaNex.MessageGUI.UserDialogs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CommonLibraries.DatabaseManager;
    using DatabaseManager.Models;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using ZendeRo;
    using ZendeRo.Models;
    using NordeNia;
    using SeldaNex.Localization;
    using SeldaNex.MessageGUI.UserControls;
    using SeldaNex.MessageGUI.Utilities;
    using MessageDataManagement.Models;

    /// <summary>
    /// Owns the grid, the bound message list and the change tracking. The constructor adds
    /// department columns to FieldInfosDetail, so it must finish before Load lays out the columns
    /// from that list.
    /// </summary>
    public class BudgetMessageListEdit : XtraForm
    {
        /// <summary>
        /// FieldName prefix of the read-only per-department hour columns.
        /// gridView1_CustomUnboundColumnData finds those columns by this prefix, so one value sets
        /// both the column names and how their values are looked up.
        /// </summary>
        private const string OperationsDeparment = "Operations-";

        /// <summary>
        /// Lowered only while Save resets the binding source, then raised again afterwards or when
        /// a database error is caught.
        /// </summary>
        private bool currencyManagerItemChangedIsEnabled = true;

        /// <summary>
        /// Detail forms opened by ShowChosenObject that are still open. RefreshFromEvent passes
        /// event data to each of them, and Frm_FormClosed removes a form when it closes. Entries
        /// are cast to BudgetMessageForm when used.
        /// </summary>
        protected List<MessageFormBase> ActiveForms;

        /// <summary>
        /// Dirty flag behind HasChanges. Edits set it, and Save and ResetData clear it. While it is
        /// true, opening a detail form is refused and closing the form asks whether to save.
        /// </summary>
        private bool messageHasChanges;
        /// <summary>
        /// Rows edited since the last save or reset, kept unique by Id. Save writes these rows, and
        /// ResetData restores them.
        /// </summary>
        private List<BudgetMessageWithResources> changedItems;
        /// <summary>
        /// The list the grid is bound to, loaded once in the constructor. Save, ResetData and
        /// Frm_FormClosed replace its entries in place with new objects, so a row reference taken
        /// earlier may no longer be in the list.
        /// </summary>
        private List<BudgetMessageWithResources> BudgetMessages;

        /// <summary>
        /// Per-row editors created by gridView1_CustomRowCellEdit. Each key is the column name, an
        /// underscore and the message Id, for example colMaturityCode_57, so a row gets the same
        /// editor instance every time.
        /// </summary>
        protected Hashtable CustomRepositoryItems;

        /// <summary>
        /// Background colour for cells the user cannot edit. The constructor applies it to the
        /// computed total columns and to any column or editor flagged read-only.
        /// </summary>
        private Color readOnlyColor = Color.LightYellow;

        /// <summary>
        /// Cache behind FieldInfosDetail. AddHoursForDepartmentColumns appends to it, so the first
        /// read loads from the store and later reads also see the added columns.
        /// </summary>
        private List<FieldInfo> fieldInfosDetail;

        /// <summary>
        /// Department lookup rows with code, responsible and object, loaded on each postback click.
        /// It is a deferred query over a DataTable, so every FirstOrDefault on it enumerates the
        /// rows again and builds new objects.
        /// </summary>
        private EnumerableRowCollection<DepmartmentCodesForExport> departments;

        /// <summary>
        /// Counter-posting account, read on each postback click. It is null when the parameter text
        /// is not an integer, and CanExportMessage then rejects any message that has hour
        /// estimates.
        /// </summary>
        private int? offSetAccount;

        /// <summary>
        /// Activity value that CreateExportLinesForHours puts on every counter-posting line.
        /// </summary>
        private string OffSetActivity { get; } = "3";

        /// <summary>
        /// Set just before the equipment lookup event is raised and cleared by RefreshEquipment. An
        /// equipment reload in RefreshFromEvent therefore happens only after this grid's own button
        /// started the lookup.
        /// </summary>
        private bool updateEquipment;

        /// <summary>
        /// Null until the drag-to-copy switch is first toggled, then created once and reused.
        /// </summary>
        private SelectedCellsBorderHelper selectedCellsHelper;
        private IContainer components;
        private RibbonControl ribbonControl1;
        private BarButtonItem saveButtonItem;
        private BarButtonItem parkButtonItem;
        private BarButtonItem undobarButtonItem;
        private BarButtonItem activateButtonItem;
        private BarButtonItem recommendbarButtonItem;
        private BarButtonItem dontrecommendbarButtonItem;
        private BarButtonItem assignbarButtonItem;
        private BarButtonItem budgetbarButtonItem;
        private BarButtonItem operationButtonItem;
        private BarButtonItem park2barButtonItem;
        private BarButtonItem approveButtonItem;
        private BarButtonItem nominatebarButtonItem;
        private BarButtonItem finishbarButtonItem;
        private BarButtonItem park3barButtonItem;
        private BarButtonItem reBudgetedbarButtonItem;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroupSave;
        private RibbonPageGroup ribbonPageGroup3;
        private GridControl gridControl1;
        private GridView gridView1;
        private BindingSource budgetMessageBindingSource;
        private GridColumn colToDepartment;
        private GridColumn colCauseCode;
        private GridColumn colPriorityCode;
        private GridColumn colPriorityCategory;
        private GridColumn colObjectDescription;
        private GridColumn colObjectCode;
        private GridColumn colObjectMissing;
        private GridColumn colExternalServiceDescription;
        private GridColumn colMaterialDescription;
        private GridColumn colEstimatedCost;
        private GridColumn colOptimalStartMonth;
        private GridColumn colOptimalCompletionMonth;
        private GridColumn colOptimalCompletionYear;
        private GridColumn colResourceEstimates;
        private GridColumn colMessageTypeCode;
        private GridColumn colStatusCode;
        private GridColumn colLevel1Code;
        private GridColumn colLevel2Code;
        private GridColumn colLevel3Code;
        private GridColumn colLevel4Code;
        private GridColumn colLevel5Code;
        private GridColumn colLevel6Code;
        private GridColumn colLevel7Code;
        private GridColumn colLevel8Code;
        private GridColumn colName;
        private GridColumn colDepartmentCode;
        private GridColumn colEquipmentId;
        private GridColumn colMessageStatus;
        private GridColumn colEquipment;
        private GridColumn colAttachments;
        private GridColumn colEquipmentCode;
        private GridColumn colId;
        private GridColumn colCreatedBy;
        private GridColumn colCreatedDate;
        private GridColumn colModifiedBy;
        private GridColumn colModifiedDate;
        private GridColumn colEvaluationResponsibleCode;
        private GridColumn colEquipmentName;
        private RepositoryItemButtonEdit repositoryItemButtonEditEquipmentCode;
        private GridColumn colInternalPriorityCode;
        private GridColumn colBudgetPriorityCode;
        private GridColumn colNeedsCoordination;
        private RepositoryItemCheckEdit repositoryItemCheckEditCoordination;
        private GridColumn colRiskFactor;
        private GridColumn colNeedsDownTime;
        private RepositoryItemCheckEdit repositoryItemCheckEditNeedsDownTime;
        private GridColumn colCircumstanceCode;
        private GridColumn colMaturityCode;
        private GridColumn colSHACoordinatorNeeded;
        private GridColumn colActivityCode;
        private GridColumn colHoursJanuary;
        private GridColumn colHoursFebruary;
        private GridColumn colHoursMarch;
        private GridColumn colHoursApril;
        private GridColumn colHoursMay;
        private GridColumn colHoursJune;
        private GridColumn colHoursJuly;
        private GridColumn colHoursAugust;
        private GridColumn colHoursSeptember;
        private GridColumn colHoursOctober;
        private GridColumn colHoursNovember;
        private GridColumn colHoursDecember;
        private GridColumn colSumInternalHours;
        private BarButtonItem barButtonItem1;
        private RibbonPageGroup ribbonPageGroup1;
        private RepositoryItemButtonEdit repositoryItemButtonEditInternalHours;
        private BarButtonItem barButtonItem2;
        private RibbonPageGroup ribbonPageGroup2;
        private GridColumn colCaseHandlerCode;
        private GridColumn colReportToRevision;
        private GridColumn colExpectedDowntime;
        private GridColumn colDowntimeUnitCode;
        private GridColumn colWorkOrderId;
        private GridColumn colAccountForHours;
        private GridColumn colAccountForMaterials;
        private GridColumn colMessageCategoryCode;
        private GridColumn colProjectNumber;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn totalCostsColumn;
        private GridColumn totalHourCosts;
        private BarButtonItem agressoPostbackBarButtonItem;
        private RibbonPageGroup agressoPostbackPageGroup;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private BarToggleSwitchItem barToggleSwitchItem1;
        private RibbonPageGroup ribbonPageGroup4;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;

        /// <summary>
        /// Messages picked by SetChosenObjects from the current selection; only the first one is
        /// opened or dispersed. The list keeps its old contents when nothing is selected.
        /// </summary>
        public List<MessageBase> ChosenMessages { get; set; }

        /// <summary>
        /// Raised with the current row when the equipment button is clicked, and raised again for
        /// events coming from open detail forms. Nothing is raised when no handler is attached.
        /// </summary>
        public event EventHandler gardetoWinFormEvent;

        /// <summary>
        /// Column layout for this grid, loaded from the BUDGETMESSAGEEDITLIST category on first
        /// access and cached. The department columns are later appended to this same list instance.
        /// </summary>
        public List<FieldInfo> FieldInfosDetail
        {
            get
            {
                if (this.fieldInfosDetail == null)
                {
                    this.fieldInfosDetail = FieldInfo.GetFieldInfosForCategory("BUDGETMESSAGEEDITLIST");
                }

                return this.fieldInfosDetail;
            }
        }

        /// <summary>
        /// Constructor for xtraform G-budget.
        /// Fills all repository items used in grid editing for popups.
        /// </summary>
        public BudgetMessageListEdit()
        {
            // Created outside the try block so the finally block can close it whether or not
            // loading succeeds.
            var dataWaitForm = new DataWaitForm(cJTApplicationText.GetUserMessage("LOADINGDATA"));

            try
            {
                dataWaitForm.Show();
                // Refresh paints the wait form now, before the database load keeps the UI thread
                // busy.
                dataWaitForm.Refresh();
                this.InitializeComponent();
                this.CustomRepositoryItems = new Hashtable();
                this.changedItems = new List<BudgetMessageWithResources>();
                // Loads every budget message, keeps those with status BP or S, and sorts them by
                // CreatedDate with the newest first. The result is the list the grid binds to and
                // the list Save updates by index.
                this.BudgetMessages = MessageDataManagement.MessageDatabaseHandler.Instance.GetAllBudgetMessagesWithResources()
                    .Where(m => m.StatusCode == "BP" || m.StatusCode == "S")
                    .ToList()
                    .OrderByDescending(m => m.CreatedDate)
                    .ToList();
                // Binding has to wait until the list exists. The grid reaches the list through
                // budgetMessageBindingSource, which is set up in InitializeComponent.
                this.SetDataSource();

                //// Fill repositoryItems with data
                this.colCauseCode.ColumnEdit = new UserControls.repositoryItemLookUpEditCauseCode();
                this.colCircumstanceCode.ColumnEdit = new repositoryItemLookUpEditJobConditionCode();
                this.colToDepartment.ColumnEdit = new UserControls.repositoryItemLookUpEditDepartment();
                this.colDepartmentCode.ColumnEdit = new UserControls.repositoryItemLookUpEditDepartment();
                this.colActivityCode.ColumnEdit = new UserControls.repositoryItemLookUpEditActivityCode();
                this.colPriorityCode.ColumnEdit = new UserControls.repositoryItemLookUpEditPriorityCode();
                this.colInternalPriorityCode.ColumnEdit = new UserControls.repositoryItemLookUpEditBudgetInternalPriorityCode();
                this.colBudgetPriorityCode.ColumnEdit = new UserControls.repositoryItemLookUpEditBudgetPriorityCode();
                this.colOptimalCompletionMonth.ColumnEdit = new UserControls.repositoryItemLookUpEditMonths();
                this.colOptimalStartMonth.ColumnEdit = new UserControls.repositoryItemLookUpEditMonths();
                // Both person columns start with a lookup built with null. Rows whose stored
                // person is not active get their own editor in gridView1_CustomRowCellEdit.
                this.colEvaluationResponsibleCode.ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
                this.colCaseHandlerCode.ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
                this.colMaturityCode.ColumnEdit = new repositoryItemLookUpEditMaturityCode(null);
                this.colDowntimeUnitCode.ColumnEdit = new repositoryItemLookUpTimeUnits();
                this.colStatusCode.ColumnEdit = new repositoryItemLookUpEditStatusCode();
                // The status editor is flagged read-only before the colouring loop below runs, so
                // that loop paints the status column too.
                this.colStatusCode.ColumnEdit.ReadOnly = true;
                this.colMessageCategoryCode.ColumnEdit = new repositoryItemLookUpEditMessageCategoryCode(null);
                // Changing the category fills ProjectNumber from the category's project code; see
                // ColumnEdit_EditValueChanged.
                this.colMessageCategoryCode.ColumnEdit.EditValueChanged += this.ColumnEdit_EditValueChanged;
                // Adds the department columns at this point so that both the colouring loop below
                // and the Load handler include them.
                this.AddHoursForDepartmentColumns();
                this.ActiveForms = new List<MessageFormBase>();
                // One masked editor is shared by both account columns, and its mask of five zeros
                // also sets how the value is displayed.
                var editMaskRepositoryItemTextEdit = CreateRepositoryItemTextEditWithEditMask("00000");
                this.colAccountForHours.ColumnEdit = editMaskRepositoryItemTextEdit;
                this.colAccountForMaterials.ColumnEdit = editMaskRepositoryItemTextEdit;

                // The two total columns are computed values, so they are given the read-only
                // background directly.
                this.totalCostsColumn.AppearanceCell.BackColor = this.readOnlyColor;
                this.totalHourCosts.AppearanceCell.BackColor = this.readOnlyColor;

                // Paints every column that is read-only or has a read-only editor, including the
                // Operations- department columns added above.
                foreach (GridColumn gridColumn in this.gridView1.Columns)
                {
                    if (gridColumn.ReadOnly || (gridColumn.ColumnEdit?.ReadOnly ?? false))
                    {
                        gridColumn.AppearanceCell.BackColor = this.readOnlyColor;
                    }
                }

                // The initial state depends only on the selection count;
                // GridView1_SelectionChanged adds the status check on later selection changes.
                this.agressoPostbackBarButtonItem.Enabled = this.gridView1.SelectedRowsCount > 0;
                this.gridView1.SelectionChanged += this.GridView1_SelectionChanged;
            }
            catch (DatabaseException)
            {
            }
            finally
            {
                // Runs after success and after a swallowed database error alike. After such an
                // error the form opens with whatever had been set up before the failure.
                dataWaitForm.Close();
            }
        }

        /// <summary>
        /// Builds a text editor with a numeric mask that also formats the displayed value. It is
        /// used with five zeros for account columns and with n0 for department sums.
        /// </summary>
        private static RepositoryItemTextEdit CreateRepositoryItemTextEditWithEditMask(string editMask)
        {
            return new RepositoryItemTextEdit
            {
                Mask = { MaskType = MaskType.Numeric, EditMask = editMask, UseMaskAsDisplayFormat = true }
            };
        }

        /// <summary>
        /// Enables the postback button only when at least one selected data row has status S.
        /// Negative handles are skipped because they are not data rows. Example: selected rows with
        /// statuses S, BP and S count 2, so the button is enabled; two BP rows disable it.
        /// </summary>
        private void GridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var noOfWorkOrders = 0;
            for (var i = 0; i < this.gridView1.SelectedRowsCount; i++)
            {
                if (this.gridView1.GetSelectedRows()[i] >= 0)
                {
                    noOfWorkOrders = (this.gridView1.GetRow(this.gridView1.GetSelectedRows()[i]) as BudgetMessageWithResources)
                                     .StatusCode == "S"
                                         ? noOfWorkOrders + 1
                                         : noOfWorkOrders;
                }
            }

            this.agressoPostbackBarButtonItem.Enabled = noOfWorkOrders > 0;
        }

        /// <summary>
        /// Commits the open editor first so the new category is on the row object before it is
        /// read. Only if the row passes validation is the category's ProjectCode parsed into
        /// ProjectNumber. Example: 123456 gives 123456, while a code Convert.ToInt32 rejects leaves
        /// ProjectNumber unchanged. An empty or null category does nothing.
        /// </summary>
        private void ColumnEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.gridControl1.FocusedView.CloseEditor();
            if (this.gridControl1.FocusedView.UpdateCurrentRow())
            {
                var budgetMessageWithResources = this.FindCurrentObject();
                var newcode = budgetMessageWithResources.MessageCategoryCode;
                if (newcode != null && newcode.ToString().Length > 0)
                {
                    var projectCode = MessageDataManagement.MessageDatabaseHandler.Instance
                        .MessageCategories.Where(c => c.Code == newcode.ToString()).FirstOrDefault().ProjectCode;

                    if (!string.IsNullOrEmpty(projectCode))
                    {
                        try
                        {
                            budgetMessageWithResources.ProjectNumber = Convert.ToInt32(projectCode);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the grid to BudgetMessages; it is called after the list has been loaded.
        /// </summary>
        public void SetDataSource()
        {
            this.budgetMessageBindingSource.DataSource = this.BudgetMessages;
        }

        /// <summary>
        /// Reports only the dirty flag, not whether changedItems has any entries.
        /// </summary>
        private bool HasChanges()
        {
            return this.messageHasChanges;
        }

        /// <summary>
        /// Find current BudgetMessage object from gridview.
        /// </summary>
        /// <returns>BudgetMessage object from row in GridView</returns>
        public BudgetMessageWithResources FindCurrentObject()
        {
            // With cell multi-selection, returns the row of the first selected handle that maps to
            // a row object, in the order GetSelectedRows gives them. It returns null when nothing
            // is selected or no handle yields a row.
            var selectedRows = ((GridView)this.gridControl1.MainView).GetSelectedRows();
            if (selectedRows.Count() > 0)
            {
                foreach (var i in selectedRows)
                {
                    var row = ((GridView)this.gridControl1.MainView).GetRow(i);
                    if (row != null)
                    {
                        return (BudgetMessageWithResources)row;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Connect BudgetMessage object from grid and put in list which need to be saved.
        /// This method use FindCurrentObject to get selected BudgetMessage from grid.
        /// </summary>
        public void AddChosenObjectToChangedItems()
        {
            // Adds the current row unless a row with the same Id is already listed, so several
            // edits to one message lead to a single write.
            var currentObject = this.FindCurrentObject();
            if (!this.changedItems.Any(m => m.Id == currentObject.Id))
            {
                this.changedItems.Add(currentObject);
            }
        }

        /// <summary>
        /// Save all changed objects.
        /// </summary>
        /// <returns>Boolean, true if save sucsess</returns>
        private bool Save()
        {
            // The wait form is shown only after the privilege check passes, but finally closes it
            // on every path.
            var dataWaitForm = new DataWaitForm(cJTApplicationText.GetUserMessage("SAVINGDATA"));

            try
            {
                // With no pending changes nothing is written, and the method falls through to
                // return false.
                if (this.HasChanges())
                {
                    // Writing requires update privilege on BUDGET_REQUEST. Without it nothing is
                    // saved and the changes stay pending.
                    if (!cStartData.CheckUpdatePriv("BUDGET_REQUEST"))
                    {
                        XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                        return false;
                    }

                    dataWaitForm.Show();
                    dataWaitForm.Refresh();

                    foreach (var itm in this.changedItems)
                    {
                        // The handler returns the stored message, which replaces the edited object
                        // in BudgetMessages, matched by Id, so the grid shows the saved state.
                        var newMessage = MessageDataManagement.MessageDatabaseHandler.Instance.UpdateBudgetMessageWithResources(itm);

                        var i = this.BudgetMessages.FindIndex(m => m.Id == itm.Id);
                        if (i >= 0)
                        {
                            this.BudgetMessages[i] = newMessage;
                        }

                        this.currencyManagerItemChangedIsEnabled = false;
                        // ResetBindings(false) tells the grid that the list contents changed
                        // without a change to its schema.
                        this.budgetMessageBindingSource.ResetBindings(false);
                        this.currencyManagerItemChangedIsEnabled = true;
                        this.messageHasChanges = false;
                    }

                    // Cleared only when every listed row was written; an exception skips this line
                    // and leaves the list as it was.
                    this.changedItems.Clear();
                    // Removes the column error marks that gridView1_ValidateRow set.
                    this.gridView1.ClearColumnErrors();
                    return true;
                }
            }
            catch (DatabaseException exc)
            {
                // Raises the flag again in case the exception came while it was lowered.
                this.currencyManagerItemChangedIsEnabled = true;
                XtraMessageBox.Show(exc.DatabaseMessage, cStartData.JTAppMainName);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, cStartData.JTAppMainName);
            }
            finally
            {
                dataWaitForm.Close();
            }

            return false;
        }

        /// <summary>
        /// Event method for save button.
        /// </summary>
        /// <param name="sender">Object which raised event.</param>
        /// <param name="e">Event informatioin</param>
        private void saveButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Committing the editor and the current row runs gridView1_ValidateRow. A row with an
            // invalid hour allocation makes UpdateCurrentRow return false, and the save is refused
            // with a message instead.
            this.gridControl1.FocusedView.CloseEditor();
            if (this.gridControl1.FocusedView.UpdateCurrentRow())
            {
                // Redraws the grid from the bound objects, including the recalculated unbound
                // totals, before the rows are written.
                this.gridControl1.RefreshDataSource();

                this.Save();
                return;
            }

            XtraMessageBox.Show(
                cJTApplicationText.GetUserMessage("NOTVALIDSAVE"));
        }

        private void BudgetMessageListEdit_Load(object sender, EventArgs e)
        {
            if (this.gridControl1.MainView != null)
            {
                // Lays out the grid columns from FieldInfosDetail, which by this point includes
                // the department columns appended in the constructor.
                FieldInfo.SetGridColumnsForFieldInfoList((ColumnView)this.gridControl1.MainView, this.FieldInfosDetail);
            }
        }

        /// <summary>
        /// Every committed cell edit marks the form dirty and records its row once by Id. Values
        /// copied with SetRowCellValue by the F3 handler also arrive here.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.messageHasChanges = true;
            var changedObject = (BudgetMessageWithResources)this.gridView1.GetRow(e.RowHandle);
            if (!this.changedItems.Any(m => m.Id == changedObject.Id))
            {
                this.changedItems.Add(changedObject);
            }
        }

        /// <summary>
        /// Does anything only when something subscribes to gardetoWinFormEvent; otherwise the click
        /// is ignored and updateEquipment stays false. The event carries the current row and the
        /// event type FindAndUpdateEquipment.
        /// </summary>
        private void repositoryItemButtonEditEquipmentCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (this.gardetoWinFormEvent != null)
            {
                this.updateEquipment = true;
                var args = new Utilities.MessageEventArgs
                {
                    Message = this.FindCurrentObject(),
                    EventType = "FindAndUpdateEquipment"
                };
                this.gardetoWinFormEvent.Invoke(sender, args);
            }
        }

        /// <summary>
        /// Refresh data from given event.
        /// </summary>
        /// <param name="returnArgs">Messageeventargs from isybudjetpage</param>
        public void RefreshFromEvent(Utilities.MessageEventArgs returnArgs)
        {
            // Redraws from the bound objects; RefreshEquipment then reloads equipment for the
            // current row only if this form's button started the lookup.
            this.gridControl1.RefreshDataSource();
            this.RefreshEquipment(this.FindCurrentObject());
            // Commits any open editor so the row is in its final state before the detail forms are
            // refreshed.
            this.gridControl1.FocusedView.CloseEditor();
            this.gridControl1.FocusedView.UpdateCurrentRow();

            // refresh form with given event data.
            foreach (var form in this.ActiveForms)
            {
                ((BudgetMessageForm)form).RefreshData(returnArgs);
            }
        }

        /// <summary>
        /// Reloads Equipment when it is missing or its Id differs from EquipmentId. Example:
        /// EquipmentId 42 with Equipment.Id 17 loads equipment 42 and records the current row as
        /// changed. EquipmentId 0 with no Equipment compares 0 with 0 and does nothing. The flag is
        /// cleared in both cases, so a later refresh not started here does nothing.
        /// </summary>
        protected void RefreshEquipment(BudgetMessageWithResources BudgetObject)
        {
            if (this.updateEquipment)
            {
                if (((BudgetObject.Equipment == null) && (BudgetObject.EquipmentId != 0))
                    || (BudgetObject.EquipmentId != (BudgetObject.Equipment != null ? BudgetObject.Equipment.Id : 0)))
                {
                    this.messageHasChanges = true;
                    BudgetObject.Equipment = MessageDataManagement.MessageDatabaseHandler.Instance
                        .GetEquipmentWithId(BudgetObject.EquipmentId);
                    // Records the row that FindCurrentObject returns; when called from
                    // RefreshFromEvent this is the same row that was passed in.
                    this.AddChosenObjectToChangedItems();
                }

                this.updateEquipment = false;
            }
        }

        /// <summary>
        /// Reset object to original values and clear changes list.
        /// </summary>
        private void ResetData()
        {
            // Each changed row is replaced by the handler's original-values object. Rows are found
            // with Contains and IndexOf, not by Id, so a row that has already been swapped out of
            // BudgetMessages is skipped.
            foreach (var itm in this.changedItems)
            {
                var oCurMessage = MessageDataManagement.MessageDatabaseHandler.Instance.ResetToOriginalValues(itm);
                if (this.BudgetMessages.Contains(itm))
                {
                    var i = this.BudgetMessages.IndexOf(itm);
                    this.BudgetMessages[i] = oCurMessage;
                }

                this.messageHasChanges = false;
            }

            // The list is cleared even for rows that were not found, so nothing stays pending
            // after an undo.
            this.changedItems.Clear();
        }

        /// <summary>
        /// Commits any open edit first so a value still in the editor counts as a change. Yes
        /// saves, and if the save fails the changes are discarded and the form still closes. No
        /// discards the changes, and Cancel keeps the form open. With no pending changes the form
        /// closes without asking.
        /// </summary>
        private void BudgetMessageListEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.gridControl1.FocusedView.CloseEditor();
            this.gridControl1.FocusedView.UpdateCurrentRow();
            var usrMsg = cJTApplicationText.GetUserMessage("ASKSAVE");
            if (this.HasChanges())
            {
                var diaRes = XtraMessageBox.Show(
                    usrMsg,
                    cStartData.JTAppMainName,
                    MessageBoxButtons.YesNoCancel);
                if (diaRes == DialogResult.Yes)
                {
                    if (!this.Save())
                    {
                        this.ResetData();
                    }
                }
                else if (diaRes == DialogResult.No)
                {
                    this.ResetData();
                }
                else if (diaRes == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Adds one unbound decimal column per department in two groups and registers each column
        /// as a FieldInfo, with positions counting up from 100. Example: three departments in the
        /// first group take positions 100 to 102, so the second group starts at 103.
        /// </summary>
        private void AddHoursForDepartmentColumns()
        {
            var columnPosition = 100;
            // First group: departments with status A whose owner is not J get read-only sums of
            // ResourceEstimates, with a FieldName made of Operations- plus the code.
            foreach (var department in MessageDataManagement.MessageDatabaseHandler.Instance.DepartmentCodes.Where(d => d.Status == "A" && d.OwnerDepartment != "J").ToList())
            {
                // Tag holds the department code, which the unbound data handler and the popup read
                // to pick the matching estimates.
                var departmentColumn = new GridColumn
                {
                    Name = "colDepartment-" + department.Code,
                    UnboundType = UnboundColumnType.Decimal,
                    Caption = "Sum - avdeling " + department.Code,
                    FieldName = OperationsDeparment + department.Code,
                    Tag = department.Code,
                    Visible = true,
                    Width = 120
                };

                var repositoryItemTextEdit = CreateRepositoryItemTextEditWithEditMask("n0");
                repositoryItemTextEdit.ReadOnly = true;
                departmentColumn.ColumnEdit = repositoryItemTextEdit;

                // AllowEdit false together with a read-only editor stops the sum from being typed
                // over, and the constructor's loop paints these columns as read-only.
                departmentColumn.OptionsColumn.AllowEdit = false;
                this.gridView1.Columns.Add(departmentColumn);

                this.CreateFieldInfoFromGridColumn(columnPosition, departmentColumn);
                columnPosition = columnPosition + 1;
            }

            // J-budsjet
            foreach (var department in
                MessageDataManagement.MessageDatabaseHandler.Instance.DepartmentCodes.Where(a => a.OwnerDepartment == "J").ToList())
            {
                // Second group: departments owned by J, with no status filter, get editable popup
                // columns named Department- plus the code, whose values are summed from
                // DepartmentResourceEstimates.
                var departmentColumn = new GridColumn();
                departmentColumn.Name = "colDepartment-" + department.Code;
                departmentColumn.UnboundType = UnboundColumnType.Decimal;
                departmentColumn.Caption = "Sum - avdeling " + department.Code;
                departmentColumn.FieldName = "Department-" + department.Code;
                departmentColumn.Tag = department.Code;
                departmentColumn.Visible = true;
                departmentColumn.Width = 120;
                // Each column gets its own popup editor and its own allocateDepartmentHours
                // control, so the popups of different departments do not share state.
                var popupEdit = new RepositoryItemPopupContainerEdit();
                var popupControl = new PopupContainerControl();
                popupControl.Height = 250;
                popupControl.Width = 400;
                popupEdit.PopupControl = popupControl;

                var edit = new UserControls.allocateDepartmentHours();
                // Edits inside the popup control mark the form dirty and record the current row.
                edit.isydepartmentresourcesChanged += this.Allocate_isydepartmentresourcesChanged;
                popupEdit.PopupControl.Controls.Add(edit);
                departmentColumn.ColumnEdit = popupEdit;

                ((RepositoryItemPopupContainerEdit)departmentColumn.ColumnEdit).Popup += this.BudgetMessageListEdit_Popup;
                ((RepositoryItemPopupContainerEdit)departmentColumn.ColumnEdit).QueryResultValue +=
                    this.BudgetMessageListEdit_QueryResultValue;
                this.gridView1.Columns.Add(departmentColumn);

                this.CreateFieldInfoFromGridColumn(columnPosition, departmentColumn);
                columnPosition = columnPosition + 1;
            }

            // Registered once, after both loops, so that Enter opens a popup editor.
            this.gridView1.KeyDown += this.GridView1_KeyDown;
        }

        /// <summary>
        /// Builds a visible FieldInfo from the column's field name, caption and width at the given
        /// position, and appends it to FieldInfosDetail so Load lays it out together with the
        /// stored columns.
        /// </summary>
        private void CreateFieldInfoFromGridColumn(int pos, GridColumn depColumn)
        {
            var info = new FieldInfo();
            info.FieldName = depColumn.FieldName;
            info.Label = depColumn.Caption;
            info.Visible = true;
            info.Width = depColumn.Width;
            info.PositionIndex = pos;
            info.FormDesignLabel = depColumn.Caption;

            this.FieldInfosDetail.Add(info);
        }

        /// <summary>
        /// When Enter is pressed while a popup editor is active, the popup opens and HideException
        /// stops the grid from handling the key any further.
        /// </summary>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = sender as GridView;
                if (view.ActiveEditor is PopupContainerEdit)
                {
                    ((PopupContainerEdit)view.ActiveEditor).ShowPopup();
                    throw new HideException();
                }
            }
        }

        /// <summary>
        /// Handles the popup control's change event by marking the form dirty and recording the
        /// current row.
        /// </summary>
        private void Allocate_isydepartmentresourcesChanged(object sender, EventArgs e)
        {
            this.messageHasChanges = true;
            this.AddChosenObjectToChangedItems();
        }

        /// <summary>
        /// When a department popup closes, new resources from its control (Id 0 and no StateText)
        /// are tagged Added and appended to the current message's DepartmentResourceEstimates. The
        /// tag stops a later close from appending them again. The control is found by its Name, and
        /// only an editor whose exact type is PopupContainerEdit is handled.
        /// </summary>
        private void BudgetMessageListEdit_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            if (sender.GetType() == typeof(PopupContainerEdit))
            {
                foreach (Control control in ((PopupContainerEdit)sender).Properties.PopupControl.Controls)
                {
                    if (control.Name == "allocateDepartmentHours")
                    {
                        var messageObject = this.FindCurrentObject();
                        var resources =
                            ((UserControls.allocateDepartmentHours)control)
                                .Resources;
                        if ((resources != null) && (resources.Count > 0))
                        {
                            foreach (var resource in resources)
                            {
                                if ((resource.Id == 0) && string.IsNullOrEmpty(resource.StateText))
                                {
                                    resource.StateText = "Added";
                                    messageObject.DepartmentResourceEstimates.Add(resource);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the popup opens, gives the control the current message's estimates for the focused
        /// column's department, read from its Tag. Estimates with StateText Deleted are left out,
        /// and a null StateText counts as not deleted. Example: two estimates for that department,
        /// one of them Deleted, give the control one estimate.
        /// </summary>
        private void BudgetMessageListEdit_Popup(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(PopupContainerEdit))
            {
                foreach (Control control in ((PopupContainerEdit)sender).Properties.PopupControl.Controls)
                {
                    if (control.Name == "allocateDepartmentHours")
                    {
                        var currentMessage = this.FindCurrentObject();
                        var departmentCode = this.gridView1.FocusedColumn.Tag.ToString();
                        var resources =
                            currentMessage.DepartmentResourceEstimates.Where(
                                    r => r.DepartmentCode == departmentCode && (r.StateText ?? "") != "Deleted")
                                .ToList();
                        ((UserControls.allocateDepartmentHours)control).SetDataSource(resources, departmentCode);
                    }
                }
            }
        }

        /// <summary>
        /// Supplies values for unbound columns when the grid reads them; writes are ignored. A row
        /// that is not a message shows 0.
        /// </summary>
        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var budgetMessageWithHourResources = e.Row as BudgetMessageWithResources;
            if (budgetMessageWithHourResources == null)
            {
                e.Value = 0;
                return;
            }

            // Department- columns sum the DepartmentResourceEstimates hours for the column's Tag.
            // When no estimate matches, Value is not set, and any exception shows 0.
            if (e.Column.FieldName.StartsWith("Department-") && (e.IsGetData))
            {
                try
                {
                    if (budgetMessageWithHourResources.DepartmentResourceEstimates.Any(
                        dr => dr.DepartmentCode == e.Column.Tag.ToString()))
                    {
                        e.Value = budgetMessageWithHourResources.DepartmentResourceEstimates.Where(
                            dr => dr.DepartmentCode == e.Column.Tag.ToString()).Sum(dr => dr.EstimatedHours);
                    }
                }
                catch
                {
                    e.Value = 0;
                }
            }
            else if (e.Column.FieldName.StartsWith(OperationsDeparment) && e.IsGetData)
            {
                // Operations- columns sum the ResourceEstimates hours for the Tag's department;
                // when nothing matches, the sum is 0.
                e.Value = budgetMessageWithHourResources.ResourceEstimates.Where(d => d.DepartmentCode == e.Column.Tag.ToString()).Sum(d => d.EstimatedHours);
            }
            else if (e.Column.FieldName == this.totalCostsColumn.FieldName && e.IsGetData)
            {
                // Total cost is the estimated cost plus the hour cost. Example: EstimatedCost
                // 20000 plus an hour cost of 7400 shows 27400.
                e.Value = budgetMessageWithHourResources.EstimatedCost
                          + this.GetTotalHourCost(budgetMessageWithHourResources);
            }
            else if (e.Column.FieldName == this.totalHourCosts.FieldName && e.IsGetData)
            {
                e.Value = this.GetTotalHourCost(budgetMessageWithHourResources);
            }
        }

        /// <summary>
        /// Returns the price of the first personnel category with this code, or zero when no
        /// category has it.
        /// </summary>
        private decimal GetPriceForPersonellCategory(string personelCategoryCode)
        {
            if (MessageDataManagement.MessageDatabaseHandler.Instance.PersonelCategoryCodes.Any(p => p.Code == personelCategoryCode))
            {
                return MessageDataManagement.MessageDatabaseHandler.Instance.PersonelCategoryCodes
                    .Where(p => p.Code == personelCategoryCode).First()
                    .Price;
            }
            else
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Multiplies hours by category price over ResourceEstimates and
        /// DepartmentResourceEstimates; a blank category code counts as price zero. When
        /// ResourceEstimates is null the whole result is zero, because the conditional covers both
        /// sums. Example: 10 hours at 500 plus 4 department hours at 600 gives 5000 + 2400 = 7400.
        /// </summary>
        private decimal GetTotalHourCost(BudgetMessageWithResources message)
        {
            return message.ResourceEstimates == null
                ? decimal.Zero
                : message.ResourceEstimates
                      .Sum(r => Convert.ToDecimal(r.EstimatedHours) * (string.IsNullOrWhiteSpace(r.PersonelCategoryCode) ? decimal.Zero : GetPriceForPersonellCategory(r.PersonelCategoryCode)))
                  + message.DepartmentResourceEstimates.Sum(r =>
                      Convert.ToDecimal(r.EstimatedHours) * (string.IsNullOrWhiteSpace(r.PersonelCategoryCode) ? decimal.Zero : GetPriceForPersonellCategory(r.PersonelCategoryCode)));
        }

        /// <summary>
        /// Undo discards every pending change through ResetData.
        /// </summary>
        private void undobarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ResetData();
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The properties button follows the same path as a double-click on the grid.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowChosenObject();
        }

        /// <summary>
        /// Rebuilds ChosenMessages from the rows of the selected cells, cast to BudgetMessage. With
        /// no selection the previous list is left unchanged.
        /// </summary>
        public void SetChosenObjects()
        {
            var selectedRows = ((GridView)this.gridControl1.MainView).GetSelectedRows();
            if (selectedRows.Count() > 0)
            {
                this.ChosenMessages = new List<MessageBase>();
                foreach (var i in selectedRows)
                {
                    var row = ((GridView)this.gridControl1.MainView).GetRow(i);
                    if (row != null)
                    {
                        this.ChosenMessages.Add((BudgetMessage)row);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a detail form for the first chosen message. It refuses while changes are pending,
        /// because closing a detail form replaces its row with a new copy from the database (see
        /// Frm_FormClosed), and unsaved edits to that row would be lost. The form is shown modeless
        /// and tracked in ActiveForms.
        /// </summary>
        private void ShowChosenObject()
        {
            if (this.HasChanges())
            {
                XtraMessageBox.Show(
                    cJTApplicationText.GetUserMessage("SAVEBEFORENEWFORM"));
                return;
            }

            this.SetChosenObjects();
            if (this.ChosenMessages?.Count > 0)
            {
                var frm = new BudgetMessageForm((BudgetMessage)this.ChosenMessages[0]);
                this.ActiveForms.Add(frm);
                frm.gardetoWinFormEvent += this.Frm_gardetoWinFormEvent;
                frm.FormClosed += this.Frm_FormClosed;
                frm.Show();
            }
        }

        /// <summary>
        /// Removes the closed form from ActiveForms, reloads its message from the database by Id
        /// into BudgetMessages, redraws, and focuses the first data row handle with that Id. A form
        /// whose BudgetObject is null, or whose message is no longer listed, leaves the grid
        /// unchanged.
        /// </summary>
        private void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.ActiveForms.Contains((BudgetMessageForm)sender))
            {
                this.ActiveForms.Remove((BudgetMessageForm)sender);
            }

            if (((BudgetMessageForm)sender).BudgetObject != null)
            {
                var i = this.BudgetMessages.FindIndex(b => b.Id == ((BudgetMessageForm)sender).BudgetObject.Id);
                if (i >= 0)
                {
                    this.BudgetMessages[i] =
                        MessageDataManagement.MessageDatabaseHandler.Instance
                            .GetMessageWithResources(((BudgetMessageForm)sender).BudgetObject.Id);
                    this.gridControl1.RefreshDataSource();
                    for (var j = 0; j < this.gridView1.DataRowCount; j++)
                    {
                        var row = ((GridView)this.gridControl1.MainView).GetRow(j);
                        if ((row != null)
                            && (((BudgetMessageWithResources)row).Id == ((BudgetMessageForm)sender).BudgetObject.Id))
                        {
                            this.gridView1.FocusedRowHandle = j;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises a detail form's event again for this form's subscribers, keeping the detail form
        /// as the sender.
        /// </summary>
        private void Frm_gardetoWinFormEvent(object sender, EventArgs e)
        {
            if (this.gardetoWinFormEvent != null)
            {
                this.gardetoWinFormEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// A double-click opens the same detail form as the properties button.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            this.ShowChosenObject();
        }

        /// <summary>
        /// After a Yes, spreads the first chosen message's SumInternalHours over months with
        /// DisperseHoursToMonths, records the message and commits the row. A sum of zero does
        /// nothing, and the dirty flag is set only when hours were spread.
        /// </summary>
        private void repositoryItemButtonEditInternalHours_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKDISPERSEHOURS"), cStartData.JTAppMainName, MessageBoxButtons.YesNo)
                == DialogResult.Yes)
            {
                this.SetChosenObjects();
                if (this.ChosenMessages.Count > 0)
                {
                    var message = (BudgetMessageWithResources)this.ChosenMessages[0];
                    if (message.SumInternalHours != 0)
                    {
                        message.DisperseHoursToMonths();
                        this.AddChosenObjectToChangedItems();
                        this.gridControl1.FocusedView.CloseEditor();
                        this.gridControl1.FocusedView.UpdateCurrentRow();
                        this.messageHasChanges = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a message row whose HoursAllocationValid is false and marks both the
        /// SumInternalHours column and the row itself with the same text. The check compares the
        /// exact type, so rows of other types pass.
        /// </summary>
        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            if ((e.Row.GetType() == typeof(BudgetMessageWithResources))
                && (((BudgetMessageWithResources)e.Row).HoursAllocationValid == false))
            {
                var viw = (sender as GridView);

                //// validation is for HourAllocationValid
                var column = viw.Columns["SumInternalHours"];
                e.ErrorText = cJTApplicationText.GetUserMessage("SUMHOURSEDRWARNING");
                e.Valid = false;
                viw.SetColumnError(column, e.ErrorText);
                viw.SetColumnError(null, e.ErrorText);
            }
        }

        /// <summary>
        /// NoAction suppresses the grid's default error dialog. The user stays on the invalid row
        /// with the marks set by ValidateRow, and Save shows its own NOTVALIDSAVE message instead.
        /// </summary>
        private void gridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Asks for a file name, writes the grid as it appears on screen in the format that
        /// cStartData.ExcelExtension names (XLS or XLSX), then hands the file to
        /// cFunctions.StartExportedReport. Cancelling the dialog returns before anything is
        /// written.
        /// </summary>
        private void ExportGridToExcelFile(GridControl gridControl)
        {
            var pathAndFileName = "";

            using (var exportDialog = new SaveFileDialog())
            {
                exportDialog.Title = cJTApplicationText.GetUserMessage("ExportReportToFile");
                exportDialog.OverwritePrompt = false;
                exportDialog.AddExtension = true;
                if (cStartData.ExcelExtension == "XLS")
                {
                    exportDialog.DefaultExt = "xls";
                    exportDialog.Filter = "Microsoft Excel Files (*.xls)|*.xls";
                }
                else if (cStartData.ExcelExtension == "XLSX")
                {
                    exportDialog.DefaultExt = "xlsx";
                    exportDialog.Filter = "Microsoft Excel Files (*.xlsx)|*.xlsx";
                }

                if (exportDialog.ShowDialog() == DialogResult.OK)
                {
                    pathAndFileName = exportDialog.FileName;
                }
            }

            if (string.IsNullOrEmpty(pathAndFileName))
            {
                return;
            }

            // These print options are set on the live view and stay set after the export.
            if (gridControl.MainView != null)
            {
                ((GridView)gridControl.MainView).OptionsPrint.AutoWidth = false;
                ((GridView)gridControl.MainView).OptionsPrint.PrintFilterInfo = true;
            }

            if (cStartData.ExcelExtension == "XLS")
            {
                var exportOptions = new DevExpress.XtraPrinting.XlsExportOptionsEx
                {
                    ExportType = DevExpress.Export.ExportType.WYSIWYG
                };
                gridControl.ExportToXls(pathAndFileName, exportOptions);
            }
            else if (cStartData.ExcelExtension == "XLSX")
            {
                var exportOptions = new DevExpress.XtraPrinting.XlsxExportOptionsEx
                {
                    ExportType = DevExpress.Export.ExportType.WYSIWYG
                };
                gridControl.ExportToXlsx(pathAndFileName, exportOptions);
            }

            cFunctions.StartExportedReport(pathAndFileName);
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExportGridToExcelFile(this.gridControl1);
        }

        /// <summary>
        /// Gives a row its own lookup editor when its stored maturity code is not among the
        /// activated codes, or its evaluation person is not among the active persons. Rows with an
        /// empty or current value keep the column editor. The row's editor is built with the row's
        /// value and cached per column and Id, so later calls reuse it.
        /// </summary>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var row = this.gridView1.GetRow(e.RowHandle);
            if (row != null)
            {
                var selectedMessage = (BudgetMessageWithResources)row;
                if (e.Column.Name == "colMaturityCode")
                {
                    if (this.CustomRepositoryItems.ContainsKey("colMaturityCode_" + selectedMessage.Id.ToString()))
                    {
                        e.RepositoryItem = (RepositoryItem)this.CustomRepositoryItems["colMaturityCode_" + selectedMessage.Id.ToString()];
                    }
                    else if (!string.IsNullOrEmpty(selectedMessage.MaturityCode)
                             && !MessageDataManagement.MessageDatabaseHandler.Instance
                                 .MaturityCodes.Where(c => c.Activated == true).ToList()
                                 .Any(c => c.Code == selectedMessage.MaturityCode))
                    {
                        var lookUpEdit = new repositoryItemLookUpEditMaturityCode(selectedMessage.MaturityCode);
                        e.RepositoryItem = lookUpEdit;
                        this.CustomRepositoryItems.Add("colMaturityCode_" + selectedMessage.Id.ToString(), lookUpEdit);
                    }
                }
                else if (e.Column.Name == "colEvaluationResponsibleCode")
                {
                    if (this.CustomRepositoryItems.ContainsKey("colEvaluationResponsibleCode_" + selectedMessage.Id.ToString()))
                    {
                        e.RepositoryItem = (RepositoryItem)this.CustomRepositoryItems["colEvaluationResponsibleCode_" + selectedMessage.Id.ToString()];
                    }
                    else if (!string.IsNullOrEmpty(selectedMessage.EvaluationResponsibleCode)
                             && !MessageDataManagement.MessageDatabaseHandler.Instance
                                 .ActivePersons.Any(c => c.UserId == selectedMessage.EvaluationResponsibleCode))
                    {
                        var lookUpEdit = new repositoryItemLookUpEditPersonCode(selectedMessage.EvaluationResponsibleCode);
                        e.RepositoryItem = lookUpEdit;
                        if (!this.CustomRepositoryItems.ContainsKey("colEvaluationResponsibleCode_" + selectedMessage.Id.ToString()))
                        {
                            this.CustomRepositoryItems.Add("colEvaluationResponsibleCode_" + selectedMessage.Id.ToString(), lookUpEdit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the selection-border helper and a drag-copy helper on top of it; when copying
        /// finishes, the drag-copy helper's event lists the affected row handles.
        /// </summary>
        private void AddDragCellToCopy()
        {
            this.selectedCellsHelper = new SelectedCellsBorderHelper(this.gridView1);
            var dragCellValuesHelper = new DragCellsValuesHelper(this.selectedCellsHelper);
            dragCellValuesHelper.isydragandcopyfinished += this.DragCellsValuesHelper_isydragandcopyfinished;
        }

        /// <summary>
        /// Records the message of each listed row handle in changedItems, once per Id. Event
        /// arguments of any other type are ignored.
        /// </summary>
        private void DragCellsValuesHelper_isydragandcopyfinished(object sender, EventArgs e)
        {
            if (e.GetType() == typeof(Utilities.MessageEventArgs))
            {
                foreach (int r in (List<int>)((Utilities.MessageEventArgs)e).EventParameters)
                {
                    var row = ((GridView)this.gridControl1.MainView).GetRow(r);
                    if (row != null)
                    {
                        var currentObject = (BudgetMessageWithResources)row;
                        if (!this.changedItems.Any(m => m.Id == currentObject.Id))
                        {
                            this.changedItems.Add(currentObject);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The helper is built on first use, and the switch then turns it on or off.
        /// </summary>
        private void barToggleSwitchItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.selectedCellsHelper == null)
            {
                this.AddDragCellToCopy();
            }

            if (((BarToggleSwitchItem)e.Item).Checked)
            {
                this.selectedCellsHelper.Activate();
            }
            else
            {
                this.selectedCellsHelper.DeActivate();
            }
        }

        /// <summary>
        /// F3, or Ctrl+Shift+OemQuotes, copies the focused column's value from the row with the
        /// next lower handle into the focused row. Example: focused handle 5 takes the value from
        /// handle 4, and handle 0 has no row above it and is skipped. SetRowCellValue raises
        /// CellValueChanged, so the copied value is tracked as an edit.
        /// </summary>
        private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (!((sender as GridControl).FocusedView is ColumnView))
            {
                return;
            }

            if (e.KeyCode == Keys.F3 || (e.Control && e.Shift && e.KeyCode == Keys.OemQuotes))
            {
                if (this.gridView1.FocusedRowHandle > 0 && this.gridView1.FocusedColumn != null)
                {
                    var value = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle - 1, this.gridView1.FocusedColumn);
                    this.gridView1.SetRowCellValue(this.gridView1.FocusedRowHandle, this.gridView1.FocusedColumn, value);
                }
            }
        }

        /// <summary>
        /// Builds the postback file from selected S rows: it picks the target file, loads the
        /// department lookup and the offset account, turns messages that pass validation into
        /// lines, and writes them. It returns without a message when no S row is selected, the
        /// dialog is cancelled, or no lines result.
        /// </summary>
        private void agressoPostbackBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var chosenBudgetMessages = new List<BudgetMessageWithResources>();
            for (var i = 0; i < this.gridView1.SelectedRowsCount; i++)
            {
                if (this.gridView1.GetSelectedRows()[i] >= 0)
                {
                    chosenBudgetMessages.Add(
                        this.gridView1.GetRow(this.gridView1.GetSelectedRows()[i]) as BudgetMessageWithResources);
                }
            }

            // Only rows with status S are exported, even when other rows are selected.
            chosenBudgetMessages =
                chosenBudgetMessages.Where(m => m.StatusCode == "S").ToList();
            if (chosenBudgetMessages.Count < 1)
            {
                return;
            }

            // This dialog offers xlsx only, whatever ExcelExtension is set to.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Excel filer (*.xlsx)|*.xlsx",
                RestoreDirectory = true
            };

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The chosen file name, passed to the exporter and shown in the completion message.
            var directory = saveFileDialog.FileName;
            // Reloaded on every click; each row maps a category code to its responsible and object
            // codes.
            this.departments = HelpClasses.GetDataTable("select jobbkat_k,OBJECT_CODE, RESPONSIBLE_CODE from t23jobb_kategori").AsEnumerable()
                    .Select(r => new DepmartmentCodesForExport()
                    {
                        Department = r["jobbkat_k"].ToString(),
                        Responsible = r["RESPONSIBLE_CODE"].ToString(),
                        Object = r["OBJECT_CODE"].ToString()
                    });

            // Reads the offset account from the OffsetAccountHours parameter; text that is not an
            // integer leaves it null.
            if (int.TryParse(
                HelpClasses.GetDBText("select parametervalue from jtparameters where parametername = 'OffsetAccountHours'").ToString(),
                out var resultOffsetAccountHours))
            {
                this.offSetAccount = resultOffsetAccountHours;
            }
            else
            {
                this.offSetAccount = null;
            }

            var exportLines = this.CreateExportLinesFromBudgetMessages(chosenBudgetMessages);
            if (exportLines.Count < 1)
            {
                return;
            }

            // Any exception from the exporter is reported with one fixed message and no details.
            try
            {
                AgressoExcelExporter.ExportToExcel(exportLines, directory);
                XtraMessageBox.Show($"Eksport er ferdig. Data eksportert til {directory}", "Eksport ferdig");
            }
            catch (Exception)
            {
                XtraMessageBox.Show("Kunne ikke eksportere. Sjekk at du har tilgang til lagringssted og at fil ikke er åpen i andre programmer.", "Feil ved eksport til postback");
            }
        }

        /// <summary>
        /// Messages that fail CanExportMessage are skipped and their reasons collected. Every other
        /// message gives one external-cost line followed by its hour lines. All reasons are shown
        /// together after the loop, so one failing message does not stop the others from being
        /// exported.
        /// </summary>
        private List<BudgetMessageExportLine> CreateExportLinesFromBudgetMessages(List<BudgetMessageWithResources> messageList)
        {
            var exportLineDtos = new List<BudgetMessageExportLine>();

            var errorList = new List<string>();

            foreach (var budgetMessageWithResources in messageList)
            {
                if (this.CanExportMessage(budgetMessageWithResources, errorList))
                {
                    exportLineDtos.Add(CreateExportLineForExternalCost(budgetMessageWithResources));
                    exportLineDtos.AddRange(this.CreateExportLinesForHours(budgetMessageWithResources));
                }
            }

            this.ShowErrorList(errorList);

            return exportLineDtos;
        }

        /// <summary>
        /// Joins the reasons one per line into a single message box; an empty list shows nothing.
        /// </summary>
        private void ShowErrorList(List<string> errorList)
        {
            if (errorList?.Count == 0)
            {
                return;
            }

            var errorMessage = string.Empty;
            foreach (var error in errorList)
            {
                errorMessage = $"{errorMessage}{error}{Environment.NewLine}";
            }

            errorMessage.TrimEnd(Environment.NewLine.ToCharArray());
            XtraMessageBox.Show(errorMessage, "Feil ved eksport til postback");
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, adding one reason: a work order
        /// must be present; the object code must be exactly four characters (1234 passes, 123
        /// fails); ToDepartment needs a responsible code; an offset account is needed when any hour
        /// estimates exist; and each estimate's department in both lists needs responsible and
        /// object codes.
        /// </summary>
        private bool CanExportMessage(BudgetMessageWithResources budgetMessageWithResources, List<string> errorList)
        {
            var canExport = true;
            if (string.IsNullOrWhiteSpace(budgetMessageWithResources.WorkOrderId))
            {
                errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-arbeidsordrekode.");
                canExport = false;
            }
            else if (string.IsNullOrWhiteSpace(budgetMessageWithResources.ObjectCode)
                     || budgetMessageWithResources.ObjectCode?.Length != 4)
            {
                errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler eller ugyldig Agresso-objektkode.");
                canExport = false;
            }
            else if (string.IsNullOrWhiteSpace(this.departments.FirstOrDefault(d => d.Department == budgetMessageWithResources.ToDepartment)?.Responsible))
            {
                errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-kode for ansvar i kodeverk for avdeling angitt i 'Meldt til'.");
                canExport = false;
            }
            else
            {
                // Hour estimates produce counter-postings on the offset account, so a message with
                // hours cannot be exported without one.
                if ((budgetMessageWithResources.ResourceEstimates?.Count > 0
                     || budgetMessageWithResources.DepartmentResourceEstimates?.Count > 0)
                    && !this.offSetAccount.HasValue)
                {
                    errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Det er angitt estimerte timer på melding, men det finnes ikke noen verdi for motkonto i parameter 'OffsetAccountHours' i kodeverket.");
                    return false;
                }

                if (canExport)
                {
                    foreach (var resource in budgetMessageWithResources.ResourceEstimates)
                    {
                        if (string.IsNullOrWhiteSpace(
                            this.departments.FirstOrDefault(
                                d => d.Department == resource.DepartmentCode)?.Responsible))
                        {
                            errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-kode for ansvar i kodeverk for avdeling angitt i 'Estimerte ressurser drift'.");
                            return false;
                        }

                        if (string.IsNullOrWhiteSpace(
                            this.departments.FirstOrDefault(
                                d => d.Department == resource.DepartmentCode)?.Object))
                        {
                            errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-kode for objekt i kodeverk for avdeling angitt i 'Estimerte ressurser drift'.");
                            return false;
                        }
                    }
                }

                if (canExport)
                {
                    foreach (var resource in budgetMessageWithResources.DepartmentResourceEstimates)
                    {
                        if (string.IsNullOrWhiteSpace(
                            this.departments.FirstOrDefault(
                                d => d.Department == resource.DepartmentCode)?.Responsible))
                        {
                            errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-kode for ansvar i kodeverk for avdeling angitt i 'Estimerte ressurser andre avdelinger'.");
                            return false;
                        }

                        if (string.IsNullOrWhiteSpace(
                            this.departments.FirstOrDefault(
                                d => d.Department == resource.DepartmentCode)?.Object))
                        {
                            errorList.Add($"Kan ikke eksporterte melding {budgetMessageWithResources.Id}. Mangler Agresso-kode for objekt i kodeverk for avdeling angitt i 'Estimerte ressurser andre avdelinger'.");
                            return false;
                        }
                    }
                }
            }

            return canExport;
        }

        /// <summary>
        /// Builds one line for the estimated cost, using the materials account, ToDepartment's
        /// responsible, the message's object, project, work order and activity, with the amount
        /// spread over the valid months.
        /// </summary>
        private BudgetMessageExportLine CreateExportLineForExternalCost(
            BudgetMessageWithResources budgetMessageWithResources)
        {
            var dto = new BudgetMessageExportLine
            {
                Account = budgetMessageWithResources.AccountForMaterials,
                ResponsibleDepartment = this.departments
                    .FirstOrDefault(d => d.Department == budgetMessageWithResources.ToDepartment)
                    ?.Responsible,
                Object = budgetMessageWithResources.ObjectCode,
                Project = budgetMessageWithResources.ProjectNumber,
                WorkOrderCode = budgetMessageWithResources.WorkOrderId,
                Activity = budgetMessageWithResources.ActivityCode
            };

            CalculateMonthlyCosts(budgetMessageWithResources, dto, budgetMessageWithResources.EstimatedCost);

            return dto;
        }

        /// <summary>
        /// Splits totalCost evenly over the message's valid months, truncating toward zero, and
        /// adds the remainder to the earliest month. Month numbers index MonthCosts from one, so
        /// month 3 is MonthCosts[2]. Example: 1000 over months 3, 4 and 5 gives 333 each with 334
        /// in month 3, and -1000 gives -333 each with -334 in month 3. With no valid months the
        /// line is left unchanged.
        /// </summary>
        private static void CalculateMonthlyCosts(BudgetMessageWithResources budgetMessageWithResources, BudgetMessageExportLine exportLine, decimal totalCost)
        {
            if (budgetMessageWithResources.ValidMonths().Count == 0)
            {
                return;
            }

            var divideByMonthResult = Math.Truncate(
                totalCost / budgetMessageWithResources.ValidMonths().Count);

            var remainingDivisionResult = totalCost
                                          - (divideByMonthResult * budgetMessageWithResources.ValidMonths().Count);

            var firstCostMonth = int.MaxValue;
            foreach (var month in budgetMessageWithResources.ValidMonths())
            {
                exportLine.MonthCosts[month - 1] = divideByMonthResult;
                if (month < firstCostMonth)
                {
                    firstCostMonth = month;
                }
            }

            // The remainder goes to the lowest month number, not to the first month enumerated, so
            // the order of ValidMonths does not matter.
            exportLine.MonthCosts[firstCostMonth - 1] += remainingDivisionResult;
        }

        /// <summary>
        /// For each department with hour cost, creates a charge line on the message (hours account,
        /// ToDepartment's responsible, message object) and a counter-posting with the negated
        /// amount on the offset account, with that department's responsible and object and activity
        /// OffSetActivity. All charge lines come first, then all counter-postings. Example: A 7400
        /// and B 2000 give +7400, +2000, then -7400 for A and -2000 for B.
        /// </summary>
        private IEnumerable<BudgetMessageExportLine> CreateExportLinesForHours(BudgetMessageWithResources budgetMessageWithResources)
        {
            var departmentDictionary = new Dictionary<string, decimal>();

            FillDepartmentCostsForHours(budgetMessageWithResources, departmentDictionary);

            var retValue = new List<BudgetMessageExportLine>();
            var counterPostingDtos = new List<BudgetMessageExportLine>();
            foreach (var key in departmentDictionary.Keys)
            {
                var dto = new BudgetMessageExportLine
                {
                    Account = budgetMessageWithResources.AccountForHours,
                    ResponsibleDepartment = this.departments
                        .FirstOrDefault(d => d.Department == budgetMessageWithResources.ToDepartment)
                        ?.Responsible,
                    Object = budgetMessageWithResources.ObjectCode,
                    Project = budgetMessageWithResources.ProjectNumber,
                    WorkOrderCode = budgetMessageWithResources.WorkOrderId,
                    Activity = budgetMessageWithResources.ActivityCode
                };

                CalculateMonthlyCosts(budgetMessageWithResources, dto, departmentDictionary[key]);
                retValue.Add(dto);

                var counterPosting = new BudgetMessageExportLine
                {
                    Account = this.offSetAccount,
                    ResponsibleDepartment = this.departments
                        .FirstOrDefault(d => d.Department == key)
                        ?.Responsible,
                    Object = this.departments
                        .FirstOrDefault(d => d.Department == key)
                        ?.Object,
                    Project = budgetMessageWithResources.ProjectNumber,
                    WorkOrderCode = budgetMessageWithResources.WorkOrderId,
                    Activity = this.OffSetActivity
                };
                // Negating the same amount makes each counter-posting cancel its charge line month
                // by month, because both lines use the same valid months and truncation is
                // symmetric around zero.
                CalculateMonthlyCosts(budgetMessageWithResources, counterPosting, departmentDictionary[key] * -1);
                counterPostingDtos.Add(counterPosting);
            }

            retValue.AddRange(counterPostingDtos);
            return retValue;
        }

        /// <summary>
        /// Adds up hour cost (hours times personnel category price) per department across both
        /// resource lists into the dictionary the caller passes in. An estimate with no department
        /// code is charged to the message's own DepartmentCode. The price is looked up by the
        /// category code, as in the grid total, so a blank or unknown code counts as price zero.
        /// </summary>
        private void FillDepartmentCostsForHours(BudgetMessageWithResources budgetMessageWithResources, Dictionary<string,decimal> departmentDictionary)
        {
            foreach (var resourceEstimate in budgetMessageWithResources.ResourceEstimates)
            {
                var department = resourceEstimate.DepartmentCode;
                if (string.IsNullOrWhiteSpace(resourceEstimate.DepartmentCode))
                {
                    department = budgetMessageWithResources.DepartmentCode;
                }

                var cost = (decimal)resourceEstimate.EstimatedHours * (string.IsNullOrWhiteSpace(resourceEstimate.PersonelCategoryCode) ? decimal.Zero : GetPriceForPersonellCategory(resourceEstimate.PersonelCategoryCode));

                // A department that appears in both lists is merged into one entry; for example,
                // 7400 and 2000 for the same code give 9400.
                if (departmentDictionary.ContainsKey(department))
                {
                    departmentDictionary[department] += cost;
                }
                else
                {
                    departmentDictionary.Add(department, cost);
                }
            }

            // Unlike the loop above, these estimates keep their own department code even when it
            // is blank; the fallback to the message's DepartmentCode applies only to
            // ResourceEstimates.
            foreach (var departmentResourceEstimate in budgetMessageWithResources.DepartmentResourceEstimates)
            {
                var department = departmentResourceEstimate.DepartmentCode;
                var cost = (decimal)departmentResourceEstimate.EstimatedHours *
                           (string.IsNullOrWhiteSpace(departmentResourceEstimate.PersonelCategoryCode) ? decimal.Zero : GetPriceForPersonellCategory(departmentResourceEstimate.PersonelCategoryCode));

                if (departmentDictionary.ContainsKey(department))
                {
                    departmentDictionary[department] += cost;
                }
                else
                {
                    departmentDictionary.Add(department, cost);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container before the base form disposes itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetMessageListEdit));
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            this.saveButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.parkButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.undobarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.activateButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.dontrecommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.assignbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.budgetbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.operationButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.park2barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.approveButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.nominatebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.finishbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.park3barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.reBudgetedbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.agressoPostbackBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupSave = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.agressoPostbackPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.budgetMessageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLevel1Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel2Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel3Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel4Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel5Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel6Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel7Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel8Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipmentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCauseCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageCategoryCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectMissing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExternalServiceDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaterialDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalStartMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalCompletionMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalCompletionYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaseHandlerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceEstimates = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportToRevision = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpectedDowntime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDowntimeUnitCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipmentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttachments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternalPriorityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditEquipmentCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRiskFactor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEvaluationResponsibleCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBudgetPriorityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNeedsCoordination = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditCoordination = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNeedsDownTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditNeedsDownTime = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCircumstanceCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaturityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSHACoordinatorNeeded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActivityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSumInternalHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditInternalHours = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colHoursJanuary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursFebruary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursMarch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursApril = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursMay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursJune = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursJuly = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursAugust = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursSeptember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursOctober = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursNovember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHoursDecember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWorkOrderId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountForHours = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountForMaterials = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.totalCostsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.totalHourCosts = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditEquipmentCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCoordination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditNeedsDownTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditInternalHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // saveButtonItem
            // 
            this.saveButtonItem.Caption = "Lagre";
            this.saveButtonItem.Id = 0;
            this.saveButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("saveButtonItem.ImageOptions.Image")));
            this.saveButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.SaveLarge;
            this.saveButtonItem.Name = "saveButtonItem";
            this.saveButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveButtonItem_ItemClick);
            // 
            // parkButtonItem
            // 
            this.parkButtonItem.Caption = "Parker";
            this.parkButtonItem.Id = 1;
            this.parkButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("parkButtonItem.ImageOptions.Image")));
            this.parkButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("parkButtonItem.ImageOptions.LargeImage")));
            this.parkButtonItem.Name = "parkButtonItem";
            this.parkButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // undobarButtonItem
            // 
            this.undobarButtonItem.Caption = "Angre";
            this.undobarButtonItem.Id = 1;
            this.undobarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("undobarButtonItem.ImageOptions.Image")));
            this.undobarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("undobarButtonItem.ImageOptions.LargeImage")));
            this.undobarButtonItem.Name = "undobarButtonItem";
            this.undobarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undobarButtonItem_ItemClick);
            // 
            // activateButtonItem
            // 
            this.activateButtonItem.Caption = "Til behandling";
            this.activateButtonItem.Id = 2;
            this.activateButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("activateButtonItem.ImageOptions.Image")));
            this.activateButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("activateButtonItem.ImageOptions.LargeImage")));
            this.activateButtonItem.Name = "activateButtonItem";
            // 
            // recommendbarButtonItem
            // 
            this.recommendbarButtonItem.Caption = "Anbefalt";
            this.recommendbarButtonItem.Id = 3;
            this.recommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("recommendbarButtonItem.ImageOptions.Image")));
            this.recommendbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("recommendbarButtonItem.ImageOptions.LargeImage")));
            this.recommendbarButtonItem.Name = "recommendbarButtonItem";
            // 
            // dontrecommendbarButtonItem
            // 
            this.dontrecommendbarButtonItem.Caption = "Ikke anbefalt";
            this.dontrecommendbarButtonItem.Id = 4;
            this.dontrecommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dontrecommendbarButtonItem.ImageOptions.Image")));
            this.dontrecommendbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("dontrecommendbarButtonItem.ImageOptions.LargeImage")));
            this.dontrecommendbarButtonItem.Name = "dontrecommendbarButtonItem";
            // 
            // assignbarButtonItem
            // 
            this.assignbarButtonItem.Caption = "Tildel utredningsansvarlig";
            this.assignbarButtonItem.Id = 1;
            this.assignbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("assignbarButtonItem.ImageOptions.Image")));
            this.assignbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("assignbarButtonItem.ImageOptions.LargeImage")));
            this.assignbarButtonItem.Name = "assignbarButtonItem";
            // 
            // budgetbarButtonItem
            // 
            this.budgetbarButtonItem.Caption = "Budsjettforslag";
            this.budgetbarButtonItem.Id = 2;
            this.budgetbarButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.CoinLarge;
            this.budgetbarButtonItem.Name = "budgetbarButtonItem";
            // 
            // operationButtonItem
            // 
            this.operationButtonItem.Caption = "Driftssak";
            this.operationButtonItem.Id = 4;
            this.operationButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources._675;
            this.operationButtonItem.Name = "operationButtonItem";
            // 
            // park2barButtonItem
            // 
            this.park2barButtonItem.Caption = "Parker";
            this.park2barButtonItem.Id = 5;
            this.park2barButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("park2barButtonItem.ImageOptions.Image")));
            this.park2barButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("park2barButtonItem.ImageOptions.LargeImage")));
            this.park2barButtonItem.Name = "park2barButtonItem";
            // 
            // approveButtonItem
            // 
            this.approveButtonItem.Caption = "Budsjettforslag vedtatt";
            this.approveButtonItem.Id = 6;
            this.approveButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("approveButtonItem.ImageOptions.Image")));
            this.approveButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("approveButtonItem.ImageOptions.LargeImage")));
            this.approveButtonItem.Name = "approveButtonItem";
            // 
            // nominatebarButtonItem
            // 
            this.nominatebarButtonItem.Caption = "Innstill budsjettforslag";
            this.nominatebarButtonItem.Id = 7;
            this.nominatebarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("nominatebarButtonItem.ImageOptions.Image")));
            this.nominatebarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("nominatebarButtonItem.ImageOptions.LargeImage")));
            this.nominatebarButtonItem.Name = "nominatebarButtonItem";
            // 
            // finishbarButtonItem
            // 
            this.finishbarButtonItem.Caption = "Sett som utført";
            this.finishbarButtonItem.Id = 8;
            this.finishbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("finishbarButtonItem.ImageOptions.Image")));
            this.finishbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("finishbarButtonItem.ImageOptions.LargeImage")));
            this.finishbarButtonItem.Name = "finishbarButtonItem";
            // 
            // park3barButtonItem
            // 
            this.park3barButtonItem.Caption = "Parker";
            this.park3barButtonItem.Id = 9;
            this.park3barButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("park3barButtonItem.ImageOptions.Image")));
            this.park3barButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("park3barButtonItem.ImageOptions.LargeImage")));
            this.park3barButtonItem.Name = "park3barButtonItem";
            // 
            // reBudgetedbarButtonItem
            // 
            this.reBudgetedbarButtonItem.Caption = "Rebudsjettert";
            this.reBudgetedbarButtonItem.Id = 10;
            this.reBudgetedbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("reBudgetedbarButtonItem.ImageOptions.Image")));
            this.reBudgetedbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("reBudgetedbarButtonItem.ImageOptions.LargeImage")));
            this.reBudgetedbarButtonItem.Name = "reBudgetedbarButtonItem";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Egenskaper";
            this.barButtonItem1.Id = 11;
            this.barButtonItem1.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.PropLarge;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Excel";
            this.barButtonItem2.Id = 12;
            this.barButtonItem2.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.ExcelLarge;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "DragToCopy";
            this.barToggleSwitchItem1.Id = 15;
            this.barToggleSwitchItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barToggleSwitchItem1.ImageOptions.Image")));
            this.barToggleSwitchItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barToggleSwitchItem1.ImageOptions.LargeImage")));
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            this.barToggleSwitchItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barToggleSwitchItem1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barToggleSwitchItem1_CheckedChanged);
            // 
            // agressoPostbackBarButtonItem
            // 
            this.agressoPostbackBarButtonItem.Caption = "Eksport for Agresso";
            this.agressoPostbackBarButtonItem.Id = 16;
            this.agressoPostbackBarButtonItem.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.ExcelLarge;
            this.agressoPostbackBarButtonItem.Name = "agressoPostbackBarButtonItem";
            this.agressoPostbackBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.agressoPostbackBarButtonItem_ItemClick);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AutoHideEmptyItems = true;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.saveButtonItem,
            this.parkButtonItem,
            this.undobarButtonItem,
            this.activateButtonItem,
            this.recommendbarButtonItem,
            this.dontrecommendbarButtonItem,
            this.assignbarButtonItem,
            this.budgetbarButtonItem,
            this.operationButtonItem,
            this.park2barButtonItem,
            this.approveButtonItem,
            this.nominatebarButtonItem,
            this.finishbarButtonItem,
            this.park3barButtonItem,
            this.reBudgetedbarButtonItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barToggleSwitchItem1,
            this.agressoPostbackBarButtonItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 17;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1248, 95);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupSave,
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup2,
            this.agressoPostbackPageGroup,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Budsjettmelding";
            // 
            // ribbonPageGroupSave
            // 
            this.ribbonPageGroupSave.ItemLinks.Add(this.saveButtonItem);
            this.ribbonPageGroupSave.Name = "ribbonPageGroupSave";
            this.ribbonPageGroupSave.Text = "Lagre";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Egenskaper";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.undobarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Angre";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Eksporter";
            // 
            // agressoPostbackPageGroup
            // 
            this.agressoPostbackPageGroup.ItemLinks.Add(this.agressoPostbackBarButtonItem);
            this.agressoPostbackPageGroup.Name = "agressoPostbackPageGroup";
            this.agressoPostbackPageGroup.Text = "Agresso postback";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barToggleSwitchItem1);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "ribbonPageGroup4";
            this.ribbonPageGroup4.Visible = false;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.budgetMessageBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 95);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.ribbonControl1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditEquipmentCode,
            this.repositoryItemCheckEditCoordination,
            this.repositoryItemCheckEditNeedsDownTime,
            this.repositoryItemButtonEditInternalHours,
            this.repositoryItemTextEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1248, 487);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl1_ProcessGridKey);
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // budgetMessageBindingSource
            // 
            this.budgetMessageBindingSource.DataSource = typeof(MessageDataManagement.Models.BudgetMessageWithResources);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLevel1Code,
            this.colLevel2Code,
            this.colLevel3Code,
            this.colLevel4Code,
            this.colLevel5Code,
            this.colLevel6Code,
            this.colLevel7Code,
            this.colLevel8Code,
            this.colEquipmentName,
            this.colToDepartment,
            this.colCauseCode,
            this.colPriorityCode,
            this.colPriorityCategory,
            this.colObjectDescription,
            this.colObjectCode,
            this.colMessageCategoryCode,
            this.colObjectMissing,
            this.colExternalServiceDescription,
            this.colMaterialDescription,
            this.colEstimatedCost,
            this.colOptimalStartMonth,
            this.colOptimalCompletionMonth,
            this.colOptimalCompletionYear,
            this.colCaseHandlerCode,
            this.colResourceEstimates,
            this.colMessageTypeCode,
            this.colStatusCode,
            this.colReportToRevision,
            this.colExpectedDowntime,
            this.colDowntimeUnitCode,
            this.colName,
            this.colDepartmentCode,
            this.colEquipmentId,
            this.colMessageStatus,
            this.colEquipment,
            this.colAttachments,
            this.colInternalPriorityCode,
            this.colEquipmentCode,
            this.colId,
            this.colCreatedBy,
            this.colCreatedDate,
            this.colModifiedBy,
            this.colRiskFactor,
            this.colModifiedDate,
            this.colEvaluationResponsibleCode,
            this.colBudgetPriorityCode,
            this.colNeedsCoordination,
            this.colNeedsDownTime,
            this.colCircumstanceCode,
            this.colMaturityCode,
            this.colSHACoordinatorNeeded,
            this.colActivityCode,
            this.colSumInternalHours,
            this.colHoursJanuary,
            this.colHoursFebruary,
            this.colHoursMarch,
            this.colHoursApril,
            this.colHoursMay,
            this.colHoursJune,
            this.colHoursJuly,
            this.colHoursAugust,
            this.colHoursSeptember,
            this.colHoursOctober,
            this.colHoursNovember,
            this.colHoursDecember,
            this.colWorkOrderId,
            this.colAccountForHours,
            this.colAccountForMaterials,
            this.colProjectNumber,
            this.totalCostsColumn,
            this.totalHourCosts});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView1.OptionsMenu.ShowConditionalFormattingItem = true;
            this.gridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView1_InvalidRowException);
            this.gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView1_ValidateRow);
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
            // 
            // colLevel1Code
            // 
            this.colLevel1Code.Caption = "Driftsområde";
            this.colLevel1Code.FieldName = "Level1Code";
            this.colLevel1Code.Name = "colLevel1Code";
            this.colLevel1Code.OptionsColumn.ReadOnly = true;
            this.colLevel1Code.Visible = true;
            this.colLevel1Code.VisibleIndex = 1;
            // 
            // colLevel2Code
            // 
            this.colLevel2Code.Caption = "Stasjonsgruppe";
            this.colLevel2Code.FieldName = "Level2Code";
            this.colLevel2Code.Name = "colLevel2Code";
            this.colLevel2Code.OptionsColumn.ReadOnly = true;
            this.colLevel2Code.Visible = true;
            this.colLevel2Code.VisibleIndex = 0;
            // 
            // colLevel3Code
            // 
            this.colLevel3Code.Caption = "Område";
            this.colLevel3Code.FieldName = "Level3Code";
            this.colLevel3Code.Name = "colLevel3Code";
            this.colLevel3Code.OptionsColumn.ReadOnly = true;
            this.colLevel3Code.Visible = true;
            this.colLevel3Code.VisibleIndex = 2;
            // 
            // colLevel4Code
            // 
            this.colLevel4Code.Caption = "Gruppe";
            this.colLevel4Code.FieldName = "Level4Code";
            this.colLevel4Code.Name = "colLevel4Code";
            this.colLevel4Code.OptionsColumn.ReadOnly = true;
            this.colLevel4Code.Visible = true;
            this.colLevel4Code.VisibleIndex = 3;
            // 
            // colLevel5Code
            // 
            this.colLevel5Code.Caption = "Enhet";
            this.colLevel5Code.FieldName = "Level5Code";
            this.colLevel5Code.Name = "colLevel5Code";
            this.colLevel5Code.OptionsColumn.ReadOnly = true;
            this.colLevel5Code.Visible = true;
            this.colLevel5Code.VisibleIndex = 4;
            // 
            // colLevel6Code
            // 
            this.colLevel6Code.Caption = "Komponent";
            this.colLevel6Code.FieldName = "Level6Code";
            this.colLevel6Code.Name = "colLevel6Code";
            this.colLevel6Code.OptionsColumn.ReadOnly = true;
            this.colLevel6Code.Visible = true;
            this.colLevel6Code.VisibleIndex = 5;
            // 
            // colLevel7Code
            // 
            this.colLevel7Code.Caption = "Delkomponent";
            this.colLevel7Code.FieldName = "Level7Code";
            this.colLevel7Code.Name = "colLevel7Code";
            this.colLevel7Code.OptionsColumn.ReadOnly = true;
            this.colLevel7Code.Visible = true;
            this.colLevel7Code.VisibleIndex = 6;
            // 
            // colLevel8Code
            // 
            this.colLevel8Code.Caption = "Del";
            this.colLevel8Code.FieldName = "Level8Code";
            this.colLevel8Code.Name = "colLevel8Code";
            this.colLevel8Code.OptionsColumn.ReadOnly = true;
            this.colLevel8Code.Visible = true;
            this.colLevel8Code.VisibleIndex = 8;
            // 
            // colEquipmentName
            // 
            this.colEquipmentName.FieldName = "EquipmentName";
            this.colEquipmentName.Name = "colEquipmentName";
            this.colEquipmentName.OptionsColumn.ReadOnly = true;
            this.colEquipmentName.Visible = true;
            this.colEquipmentName.VisibleIndex = 7;
            // 
            // colToDepartment
            // 
            this.colToDepartment.FieldName = "ToDepartment";
            this.colToDepartment.Name = "colToDepartment";
            this.colToDepartment.Visible = true;
            this.colToDepartment.VisibleIndex = 10;
            // 
            // colCauseCode
            // 
            this.colCauseCode.FieldName = "CauseCode";
            this.colCauseCode.Name = "colCauseCode";
            this.colCauseCode.Visible = true;
            this.colCauseCode.VisibleIndex = 11;
            // 
            // colPriorityCode
            // 
            this.colPriorityCode.FieldName = "PriorityCode";
            this.colPriorityCode.Name = "colPriorityCode";
            this.colPriorityCode.Visible = true;
            this.colPriorityCode.VisibleIndex = 12;
            // 
            // colPriorityCategory
            // 
            this.colPriorityCategory.FieldName = "PriorityCategory";
            this.colPriorityCategory.Name = "colPriorityCategory";
            this.colPriorityCategory.Visible = true;
            this.colPriorityCategory.VisibleIndex = 13;
            this.colPriorityCategory.Width = 164;
            // 
            // colObjectDescription
            // 
            this.colObjectDescription.FieldName = "ObjectDescription";
            this.colObjectDescription.Name = "colObjectDescription";
            this.colObjectDescription.OptionsColumn.ReadOnly = true;
            this.colObjectDescription.Visible = true;
            this.colObjectDescription.VisibleIndex = 14;
            // 
            // colObjectCode
            // 
            this.colObjectCode.FieldName = "ObjectCode";
            this.colObjectCode.Name = "colObjectCode";
            this.colObjectCode.Visible = true;
            this.colObjectCode.VisibleIndex = 16;
            // 
            // colMessageCategoryCode
            // 
            this.colMessageCategoryCode.FieldName = "MessageCategoryCode";
            this.colMessageCategoryCode.Name = "colMessageCategoryCode";
            this.colMessageCategoryCode.Visible = true;
            this.colMessageCategoryCode.VisibleIndex = 15;
            // 
            // colObjectMissing
            // 
            this.colObjectMissing.FieldName = "ObjectMissing";
            this.colObjectMissing.Name = "colObjectMissing";
            this.colObjectMissing.OptionsColumn.ReadOnly = true;
            this.colObjectMissing.Visible = true;
            this.colObjectMissing.VisibleIndex = 17;
            // 
            // colExternalServiceDescription
            // 
            this.colExternalServiceDescription.FieldName = "ExternalServiceDescription";
            this.colExternalServiceDescription.Name = "colExternalServiceDescription";
            this.colExternalServiceDescription.Visible = true;
            this.colExternalServiceDescription.VisibleIndex = 18;
            // 
            // colMaterialDescription
            // 
            this.colMaterialDescription.FieldName = "MaterialDescription";
            this.colMaterialDescription.Name = "colMaterialDescription";
            this.colMaterialDescription.Visible = true;
            this.colMaterialDescription.VisibleIndex = 19;
            // 
            // colEstimatedCost
            // 
            this.colEstimatedCost.DisplayFormat.FormatString = "N0";
            this.colEstimatedCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEstimatedCost.FieldName = "EstimatedCost";
            this.colEstimatedCost.Name = "colEstimatedCost";
            this.colEstimatedCost.Visible = true;
            this.colEstimatedCost.VisibleIndex = 20;
            // 
            // colOptimalStartMonth
            // 
            this.colOptimalStartMonth.FieldName = "OptimalStartMonth";
            this.colOptimalStartMonth.Name = "colOptimalStartMonth";
            this.colOptimalStartMonth.Visible = true;
            this.colOptimalStartMonth.VisibleIndex = 21;
            this.colOptimalStartMonth.Width = 168;
            // 
            // colOptimalCompletionMonth
            // 
            this.colOptimalCompletionMonth.FieldName = "OptimalCompletionMonth";
            this.colOptimalCompletionMonth.Name = "colOptimalCompletionMonth";
            this.colOptimalCompletionMonth.Visible = true;
            this.colOptimalCompletionMonth.VisibleIndex = 22;
            // 
            // colOptimalCompletionYear
            // 
            this.colOptimalCompletionYear.FieldName = "OptimalCompletionYear";
            this.colOptimalCompletionYear.Name = "colOptimalCompletionYear";
            this.colOptimalCompletionYear.Visible = true;
            this.colOptimalCompletionYear.VisibleIndex = 9;
            this.colOptimalCompletionYear.Width = 82;
            // 
            // colCaseHandlerCode
            // 
            this.colCaseHandlerCode.FieldName = "CaseHandlerCode";
            this.colCaseHandlerCode.Name = "colCaseHandlerCode";
            this.colCaseHandlerCode.Visible = true;
            this.colCaseHandlerCode.VisibleIndex = 23;
            // 
            // colResourceEstimates
            // 
            this.colResourceEstimates.FieldName = "ResourceEstimates";
            this.colResourceEstimates.Name = "colResourceEstimates";
            this.colResourceEstimates.Visible = true;
            this.colResourceEstimates.VisibleIndex = 24;
            // 
            // colMessageTypeCode
            // 
            this.colMessageTypeCode.FieldName = "MessageTypeCode";
            this.colMessageTypeCode.Name = "colMessageTypeCode";
            this.colMessageTypeCode.Visible = true;
            this.colMessageTypeCode.VisibleIndex = 25;
            // 
            // colStatusCode
            // 
            this.colStatusCode.FieldName = "StatusCode";
            this.colStatusCode.Name = "colStatusCode";
            this.colStatusCode.Visible = true;
            this.colStatusCode.VisibleIndex = 26;
            // 
            // colReportToRevision
            // 
            this.colReportToRevision.FieldName = "ReportToRevision";
            this.colReportToRevision.Name = "colReportToRevision";
            this.colReportToRevision.Visible = true;
            this.colReportToRevision.VisibleIndex = 27;
            // 
            // colExpectedDowntime
            // 
            this.colExpectedDowntime.FieldName = "ExpectedDowntime";
            this.colExpectedDowntime.Name = "colExpectedDowntime";
            this.colExpectedDowntime.Visible = true;
            this.colExpectedDowntime.VisibleIndex = 28;
            // 
            // colDowntimeUnitCode
            // 
            this.colDowntimeUnitCode.FieldName = "DowntimeUnitCode";
            this.colDowntimeUnitCode.Name = "colDowntimeUnitCode";
            this.colDowntimeUnitCode.Visible = true;
            this.colDowntimeUnitCode.VisibleIndex = 29;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 30;
            // 
            // colDepartmentCode
            // 
            this.colDepartmentCode.FieldName = "DepartmentCode";
            this.colDepartmentCode.Name = "colDepartmentCode";
            this.colDepartmentCode.Visible = true;
            this.colDepartmentCode.VisibleIndex = 31;
            // 
            // colEquipmentId
            // 
            this.colEquipmentId.FieldName = "EquipmentId";
            this.colEquipmentId.Name = "colEquipmentId";
            this.colEquipmentId.Visible = true;
            this.colEquipmentId.VisibleIndex = 32;
            // 
            // colMessageStatus
            // 
            this.colMessageStatus.FieldName = "MessageStatus";
            this.colMessageStatus.Name = "colMessageStatus";
            this.colMessageStatus.Visible = true;
            this.colMessageStatus.VisibleIndex = 33;
            // 
            // colEquipment
            // 
            this.colEquipment.FieldName = "Equipment";
            this.colEquipment.Name = "colEquipment";
            this.colEquipment.Visible = true;
            this.colEquipment.VisibleIndex = 34;
            // 
            // colAttachments
            // 
            this.colAttachments.FieldName = "Attachments";
            this.colAttachments.Name = "colAttachments";
            this.colAttachments.Visible = true;
            this.colAttachments.VisibleIndex = 35;
            // 
            // colInternalPriorityCode
            // 
            this.colInternalPriorityCode.FieldName = "InternalPriorityCode";
            this.colInternalPriorityCode.Name = "colInternalPriorityCode";
            this.colInternalPriorityCode.Visible = true;
            this.colInternalPriorityCode.VisibleIndex = 36;
            // 
            // colEquipmentCode
            // 
            this.colEquipmentCode.ColumnEdit = this.repositoryItemButtonEditEquipmentCode;
            this.colEquipmentCode.FieldName = "EquipmentCode";
            this.colEquipmentCode.Name = "colEquipmentCode";
            this.colEquipmentCode.OptionsColumn.ReadOnly = true;
            this.colEquipmentCode.Visible = true;
            this.colEquipmentCode.VisibleIndex = 37;
            // 
            // repositoryItemButtonEditEquipmentCode
            // 
            this.repositoryItemButtonEditEquipmentCode.AutoHeight = false;
            this.repositoryItemButtonEditEquipmentCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::SeldaNex.Properties.Resources._666, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.repositoryItemButtonEditEquipmentCode.Name = "repositoryItemButtonEditEquipmentCode";
            this.repositoryItemButtonEditEquipmentCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditEquipmentCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditEquipmentCode_ButtonClick);
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.ReadOnly = true;
            this.colId.Visible = true;
            this.colId.VisibleIndex = 38;
            // 
            // colCreatedBy
            // 
            this.colCreatedBy.FieldName = "CreatedBy";
            this.colCreatedBy.Name = "colCreatedBy";
            this.colCreatedBy.Visible = true;
            this.colCreatedBy.VisibleIndex = 39;
            // 
            // colCreatedDate
            // 
            this.colCreatedDate.FieldName = "CreatedDate";
            this.colCreatedDate.Name = "colCreatedDate";
            this.colCreatedDate.Visible = true;
            this.colCreatedDate.VisibleIndex = 40;
            // 
            // colModifiedBy
            // 
            this.colModifiedBy.FieldName = "ModifiedBy";
            this.colModifiedBy.Name = "colModifiedBy";
            this.colModifiedBy.Visible = true;
            this.colModifiedBy.VisibleIndex = 41;
            // 
            // colRiskFactor
            // 
            this.colRiskFactor.FieldName = "RiskFactor";
            this.colRiskFactor.Name = "colRiskFactor";
            this.colRiskFactor.Visible = true;
            this.colRiskFactor.VisibleIndex = 42;
            // 
            // colModifiedDate
            // 
            this.colModifiedDate.FieldName = "ModifiedDate";
            this.colModifiedDate.Name = "colModifiedDate";
            this.colModifiedDate.Visible = true;
            this.colModifiedDate.VisibleIndex = 43;
            // 
            // colEvaluationResponsibleCode
            // 
            this.colEvaluationResponsibleCode.FieldName = "EvaluationResponsibleCode";
            this.colEvaluationResponsibleCode.Name = "colEvaluationResponsibleCode";
            this.colEvaluationResponsibleCode.Visible = true;
            this.colEvaluationResponsibleCode.VisibleIndex = 44;
            // 
            // colBudgetPriorityCode
            // 
            this.colBudgetPriorityCode.FieldName = "BudgetPriorityCode";
            this.colBudgetPriorityCode.Name = "colBudgetPriorityCode";
            this.colBudgetPriorityCode.Visible = true;
            this.colBudgetPriorityCode.VisibleIndex = 45;
            // 
            // colNeedsCoordination
            // 
            this.colNeedsCoordination.ColumnEdit = this.repositoryItemCheckEditCoordination;
            this.colNeedsCoordination.FieldName = "NeedsCoordination";
            this.colNeedsCoordination.Name = "colNeedsCoordination";
            this.colNeedsCoordination.Visible = true;
            this.colNeedsCoordination.VisibleIndex = 46;
            // 
            // repositoryItemCheckEditCoordination
            // 
            this.repositoryItemCheckEditCoordination.AutoHeight = false;
            this.repositoryItemCheckEditCoordination.Name = "repositoryItemCheckEditCoordination";
            // 
            // colNeedsDownTime
            // 
            this.colNeedsDownTime.ColumnEdit = this.repositoryItemCheckEditNeedsDownTime;
            this.colNeedsDownTime.FieldName = "NeedsDownTime";
            this.colNeedsDownTime.Name = "colNeedsDownTime";
            this.colNeedsDownTime.Visible = true;
            this.colNeedsDownTime.VisibleIndex = 47;
            // 
            // repositoryItemCheckEditNeedsDownTime
            // 
            this.repositoryItemCheckEditNeedsDownTime.AutoHeight = false;
            this.repositoryItemCheckEditNeedsDownTime.Name = "repositoryItemCheckEditNeedsDownTime";
            // 
            // colCircumstanceCode
            // 
            this.colCircumstanceCode.FieldName = "CircumstanceCode";
            this.colCircumstanceCode.Name = "colCircumstanceCode";
            this.colCircumstanceCode.Visible = true;
            this.colCircumstanceCode.VisibleIndex = 48;
            // 
            // colMaturityCode
            // 
            this.colMaturityCode.FieldName = "MaturityCode";
            this.colMaturityCode.Name = "colMaturityCode";
            this.colMaturityCode.Visible = true;
            this.colMaturityCode.VisibleIndex = 49;
            // 
            // colSHACoordinatorNeeded
            // 
            this.colSHACoordinatorNeeded.FieldName = "SHACoordinatorNeeded";
            this.colSHACoordinatorNeeded.Name = "colSHACoordinatorNeeded";
            this.colSHACoordinatorNeeded.Visible = true;
            this.colSHACoordinatorNeeded.VisibleIndex = 50;
            // 
            // colActivityCode
            // 
            this.colActivityCode.FieldName = "ActivityCode";
            this.colActivityCode.Name = "colActivityCode";
            this.colActivityCode.Visible = true;
            this.colActivityCode.VisibleIndex = 51;
            // 
            // colSumInternalHours
            // 
            this.colSumInternalHours.Caption = "Sum - timer (EDR)";
            this.colSumInternalHours.ColumnEdit = this.repositoryItemButtonEditInternalHours;
            this.colSumInternalHours.FieldName = "SumInternalHours";
            this.colSumInternalHours.Name = "colSumInternalHours";
            this.colSumInternalHours.Visible = true;
            this.colSumInternalHours.VisibleIndex = 52;
            // 
            // repositoryItemButtonEditInternalHours
            // 
            this.repositoryItemButtonEditInternalHours.AllowFocused = false;
            this.repositoryItemButtonEditInternalHours.AutoHeight = false;
            this.repositoryItemButtonEditInternalHours.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::SeldaNex.Properties.Resources.NEXT, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.repositoryItemButtonEditInternalHours.Name = "repositoryItemButtonEditInternalHours";
            this.repositoryItemButtonEditInternalHours.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditInternalHours.Click += new System.EventHandler(this.repositoryItemButtonEditInternalHours_Click);
            // 
            // colHoursJanuary
            // 
            this.colHoursJanuary.Caption = "T-Januar";
            this.colHoursJanuary.FieldName = "HoursJanuary";
            this.colHoursJanuary.Name = "colHoursJanuary";
            this.colHoursJanuary.Visible = true;
            this.colHoursJanuary.VisibleIndex = 53;
            // 
            // colHoursFebruary
            // 
            this.colHoursFebruary.Caption = "T-Februar";
            this.colHoursFebruary.FieldName = "HoursFebruary";
            this.colHoursFebruary.Name = "colHoursFebruary";
            this.colHoursFebruary.Visible = true;
            this.colHoursFebruary.VisibleIndex = 54;
            // 
            // colHoursMarch
            // 
            this.colHoursMarch.Caption = "T-Mars";
            this.colHoursMarch.FieldName = "HoursMarch";
            this.colHoursMarch.Name = "colHoursMarch";
            this.colHoursMarch.Visible = true;
            this.colHoursMarch.VisibleIndex = 55;
            // 
            // colHoursApril
            // 
            this.colHoursApril.Caption = "T-April";
            this.colHoursApril.FieldName = "HoursApril";
            this.colHoursApril.Name = "colHoursApril";
            this.colHoursApril.Visible = true;
            this.colHoursApril.VisibleIndex = 56;
            // 
            // colHoursMay
            // 
            this.colHoursMay.Caption = "T-Mai";
            this.colHoursMay.FieldName = "HoursMay";
            this.colHoursMay.Name = "colHoursMay";
            this.colHoursMay.Visible = true;
            this.colHoursMay.VisibleIndex = 57;
            // 
            // colHoursJune
            // 
            this.colHoursJune.Caption = "T-Juni";
            this.colHoursJune.FieldName = "HoursJune";
            this.colHoursJune.Name = "colHoursJune";
            this.colHoursJune.Visible = true;
            this.colHoursJune.VisibleIndex = 58;
            // 
            // colHoursJuly
            // 
            this.colHoursJuly.Caption = "T-Juli";
            this.colHoursJuly.FieldName = "HoursJuly";
            this.colHoursJuly.Name = "colHoursJuly";
            this.colHoursJuly.Visible = true;
            this.colHoursJuly.VisibleIndex = 59;
            // 
            // colHoursAugust
            // 
            this.colHoursAugust.Caption = "T-August";
            this.colHoursAugust.FieldName = "HoursAugust";
            this.colHoursAugust.Name = "colHoursAugust";
            this.colHoursAugust.Visible = true;
            this.colHoursAugust.VisibleIndex = 60;
            // 
            // colHoursSeptember
            // 
            this.colHoursSeptember.Caption = "T-September";
            this.colHoursSeptember.FieldName = "HoursSeptember";
            this.colHoursSeptember.Name = "colHoursSeptember";
            this.colHoursSeptember.Visible = true;
            this.colHoursSeptember.VisibleIndex = 61;
            // 
            // colHoursOctober
            // 
            this.colHoursOctober.Caption = "T-Oktober";
            this.colHoursOctober.FieldName = "HoursOctober";
            this.colHoursOctober.Name = "colHoursOctober";
            this.colHoursOctober.Visible = true;
            this.colHoursOctober.VisibleIndex = 62;
            // 
            // colHoursNovember
            // 
            this.colHoursNovember.Caption = "T-November";
            this.colHoursNovember.FieldName = "HoursNovember";
            this.colHoursNovember.Name = "colHoursNovember";
            this.colHoursNovember.Visible = true;
            this.colHoursNovember.VisibleIndex = 63;
            // 
            // colHoursDecember
            // 
            this.colHoursDecember.Caption = "T-Desember";
            this.colHoursDecember.FieldName = "HoursDecember";
            this.colHoursDecember.Name = "colHoursDecember";
            this.colHoursDecember.Visible = true;
            this.colHoursDecember.VisibleIndex = 64;
            // 
            // colWorkOrderId
            // 
            this.colWorkOrderId.FieldName = "WorkOrderId";
            this.colWorkOrderId.Name = "colWorkOrderId";
            this.colWorkOrderId.Visible = true;
            this.colWorkOrderId.VisibleIndex = 65;
            // 
            // colAccountForHours
            // 
            this.colAccountForHours.FieldName = "AccountForHours";
            this.colAccountForHours.Name = "colAccountForHours";
            this.colAccountForHours.Visible = true;
            this.colAccountForHours.VisibleIndex = 66;
            // 
            // colAccountForMaterials
            // 
            this.colAccountForMaterials.FieldName = "AccountForMaterials";
            this.colAccountForMaterials.Name = "colAccountForMaterials";
            this.colAccountForMaterials.Visible = true;
            this.colAccountForMaterials.VisibleIndex = 67;
            // 
            // colProjectNumber
            // 
            this.colProjectNumber.ColumnEdit = this.repositoryItemTextEdit1;
            this.colProjectNumber.FieldName = "ProjectNumber";
            this.colProjectNumber.Name = "colProjectNumber";
            this.colProjectNumber.Visible = true;
            this.colProjectNumber.VisibleIndex = 68;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Mask.EditMask = "d6";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // totalCostsColumn
            // 
            this.totalCostsColumn.Caption = "Totale kostnader";
            this.totalCostsColumn.DisplayFormat.FormatString = "n0";
            this.totalCostsColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.totalCostsColumn.FieldName = "TotalCostsColumn";
            this.totalCostsColumn.Name = "totalCostsColumn";
            this.totalCostsColumn.OptionsColumn.AllowEdit = false;
            this.totalCostsColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.totalCostsColumn.Visible = true;
            this.totalCostsColumn.VisibleIndex = 69;
            // 
            // totalHourCosts
            // 
            this.totalHourCosts.Caption = "Totale timekostnader";
            this.totalHourCosts.DisplayFormat.FormatString = "n0";
            this.totalHourCosts.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.totalHourCosts.FieldName = "TotalHourCosts";
            this.totalHourCosts.Name = "totalHourCosts";
            this.totalHourCosts.OptionsColumn.AllowEdit = false;
            this.totalHourCosts.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.totalHourCosts.Visible = true;
            this.totalHourCosts.VisibleIndex = 70;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "DragToCopy";
            this.barButtonItem4.Id = 13;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "DragToCopy";
            this.barButtonItem5.Id = 13;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // BudgetMessageListEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1248, 582);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BudgetMessageListEdit";
            this.Text = "Budsjettforslag til behandling";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BudgetMessageListEdit_FormClosing);
            this.Load += new System.EventHandler(this.BudgetMessageListEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditEquipmentCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCoordination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditNeedsDownTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditInternalHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
