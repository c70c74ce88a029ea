/*
 * Shows budget messages in a read-only grid with a header label, a row context menu and Excel
 * export, and opens a detail form per chosen message. Selected rows are copied into the shared
 * ChosenMessages list by SetChosenObjects, and the double-click, context menu and duplicate
 * actions all read its first entry. Open forms are kept in ActiveForms, so RefreshData can pass
 * refreshes on to them and closing one can write its edited message back into the grid's list.
 * Events from open forms and duplicate requests leave through gardetoWinFormEvent, and a later
 * EquipmentFound refresh performs the duplication.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DatabaseManager.Models;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using NordeNia;
using SeldaNex.MessageGUI.Interfaces;
using SeldaNex.MessageGUI.UserControls;
using SeldaNex.MessageGUI.Utilities;
using SeldaNex.Properties;
using MessageDataManagement;
using MessageDataManagement.Models;
using Resources = SeldaNex.Properties.Resources;
using Column = DevExpress.XtraGrid.Columns.GridColumn;
using CommonLibraries.DatabaseManager;

namespace SeldaNex.MessageGUI
{
    public partial class BudgetMessageGrid : MessageGridBase, IISYRefreshable
    {
        /// <summary>
        /// Raised for duplicate requests from the context menu and relayed for every event an open
        /// BudgetMessageForm raises; with no subscriber, duplicate requests are dropped.
        /// </summary>
        public event EventHandler gardetoWinFormEvent;

        public void RefreshData(MessageEventArgs returnArgs)
        {
            // An EquipmentFound result carries the chosen equipment id as EventParameters, which
            // must convert to an int; the message duplicated is whatever ChosenMessages[0] holds
            // at that moment.
            if (returnArgs.EventType == "EquipmentFound")
            {
                if (ChosenMessages != null && ChosenMessages.Count > 0)
                {
                    BudgetMessage aggregateObject = (BudgetMessage)ChosenMessages[0];
                    MessageDatabaseHandler.Instance.DuplicateBudgetMessage(aggregateObject, System.Convert.ToInt32(returnArgs.EventParameters));
                }
            }
            else
            {
                // Any other event type refreshes the grid and is forwarded to each open detail
                // form.
                gridControl1.RefreshDataSource();
                foreach (BudgetMessageForm frm in ActiveForms)
                {
                    frm.RefreshData(returnArgs);
                }
            }
        }

        public BudgetMessageGrid()
        {
            InitializeComponent();
            // This constructor attaches no attachment or resource formatters and no Load or
            // DoubleClick handlers; only the lookup editors are set.
            SetRepositoryColumnItems();
        }

        private void SetRepositoryColumnItems()
        {
            // Replaces the designer's default editors so code columns show lookup values; the view
            // is non-editable, so these only affect display and filtering. Both person-code
            // lookups are built with a null argument.
            colCauseCode.ColumnEdit = new repositoryItemLookUpEditCauseCode();
            colToDepartment.ColumnEdit = new repositoryItemLookUpEditDepartment();
            colDepartmentCode.ColumnEdit = new repositoryItemLookUpEditDepartment();
            colPriorityCode.ColumnEdit = new repositoryItemLookUpEditPriorityCode();
            colEvaluationResponsibleCode.ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
            colStatusCode.ColumnEdit = new repositoryItemLookUpEditStatusCode();
            colOptimalCompletionMonth.ColumnEdit = new repositoryItemLookUpEditMonths();
            colOptimalStartMonth.ColumnEdit = new repositoryItemLookUpEditMonths();
            colCaseHandlerCode.ColumnEdit = new repositoryItemLookUpEditPersonCode(null);
            circumstanceCodeColumn.ColumnEdit = new repositoryItemLookUpEditJobConditionCode();
            downTimeUnitCodeColumn.ColumnEdit = new repositoryItemLookUpTimeUnits();
            internalPriorityCodeColumn.ColumnEdit = new repositoryItemLookUpEditBudgetInternalPriorityCode();
            budgetPriorityCodeColumn.ColumnEdit = new repositoryItemLookUpEditBudgetPriorityCode();
        }


        public BudgetMessageGrid(string nameOfGrid)
            : base(nameOfGrid)
        {
            InitializeComponent();
            // The custom formatters back the NoOfAtt and SumResources format strings, and since
            // both editors export display text, Excel output gets the formatted text.
            repositoryItemTextEdit1.DisplayFormat.Format = new CustomAttachmentFormatter();
            repositoryItemTextEdit2.DisplayFormat.Format = new CustomResourceFormatter();
            SetRepositoryColumnItems();
            // Layout loading and double-click opening are wired only when gridName is non-empty.
            if (!string.IsNullOrEmpty(gridName))
            {
                gridControl1.Load += new EventHandler(GridControl1_Load);
                gridControl1.DoubleClick += new EventHandler(GridControl1_DoubleClick);
            }
        }


        void GridControl1_DoubleClick(object sender, EventArgs e)
        {
            ShowChosenObject();
        }

        void GridControl1_Load(object sender, EventArgs e)
        {
            if (gridControl1.MainView != null)
            {
                // Applies the FieldInfosDetail column settings to the main view before
                // initialasing is cleared, so the flag stays set for the whole column setup.
                Localization.FieldInfo.SetGridColumnsForFieldInfoList(
                    (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.MainView, FieldInfosDetail);
            }
            initialasing = false;
        }

        public void SetDataSource(object dataSource)
        {
            // Frm_FormClosed later casts this value to IEnumerable<BudgetMessageWithResources>, so
            // a data source of any other type fails there.
            gridControl1.DataSource = dataSource;
        }

        /// <summary>
        /// Gets or sets the heading text shown in the panel above the grid.
        /// </summary>
        public string Label
        {
            get
            {
                return labelControl1.Text;
            }
            set
            {
                labelControl1.Text = value;
            }
        }

        /// <summary>
        /// Fills ChosenObjects on basis of chosen objects in gridview
        /// </summary>
        public void SetChosenObjects()
        {
            int[] selected = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.MainView).GetSelectedRows();
            // With no rows selected, ChosenMessages is left as it was, so the previous selection
            // is kept instead of being cleared.
            if (selected.Count() > 0)
            {
                ChosenMessages = new List<MessageBase>();
                foreach (int index in selected)
                {
                    object row = ((DevExpress.XtraGrid.Views.Base.BaseView)gridControl1.MainView).GetRow(index);
                    // Rows are cast to BudgetMessage, so the grid's rows must be of that type or
                    // derive from it.
                    if (row != null) ChosenMessages.Add((BudgetMessage)row);
                }
            }
        }

        internal void ShowChosenObject()
        {
            SetChosenObjects();
            if (ChosenMessages.Count > 0)
            {
                // Only the first chosen message is opened; the form is non-modal and is tracked in
                // ActiveForms so RefreshData can reach it.
                BudgetMessageForm frm = new BudgetMessageForm((BudgetMessage)ChosenMessages[0]);
                ActiveForms.Add(frm);
                frm.gardetoWinFormEvent += new EventHandler(Frm_gardetoWinFormEvent);
                frm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(Frm_FormClosed);
                frm.Show();
            }
        }

        void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops RefreshData from forwarding to a form that has closed.
            if (ActiveForms.Contains((BudgetMessageForm)sender))
            {
                ActiveForms.Remove((BudgetMessageForm)sender);
            }

            if (((BudgetMessageForm)sender).BudgetObject != null)
            {
                // Works on a copy of the data source: the entry with the same Id is replaced by
                // the form's object, and the list is then assigned back as the new data source.
                List<BudgetMessageWithResources> gridSource = ((IEnumerable<BudgetMessageWithResources>)gridControl1.DataSource).ToList();
                int index = gridSource.FindIndex(b => b.Id == ((BudgetMessageForm)sender).BudgetObject.Id);
                if (index >= 0)
                {
                    BudgetMessageWithResources message = ((BudgetMessageForm)sender).BudgetObject as BudgetMessageWithResources;
                    gridSource[index] = message;
                    this.gridControl1.DataSource = gridSource;
                    this.gridControl1.RefreshDataSource();

                    //Raises the event that notifies that the list has changed.
                    MessageEventArgs myArgs = new MessageEventArgs()
                    {
                        EventType = "UpdateListWithUpdatedMessage",
                        Message = message
                    };
                    // Goes through the relay, so listeners of gardetoWinFormEvent learn that the
                    // list now holds the updated message.
                    this.Frm_gardetoWinFormEvent(this, myArgs);

                }

                //Focus updated row.
                for (int i = 0; i < gridView1.DataRowCount; i++)
                {
                    // Row handles 0 to DataRowCount-1 follow the view's current sort and filter,
                    // so the row focused is the one shown with the matching Id; this search runs
                    // even when the Id was not found in the source list.
                    object row = ((DevExpress.XtraGrid.Views.Base.BaseView)gridControl1.MainView).GetRow(i);
                    if (row != null && ((BudgetMessage)row).Id == ((BudgetMessageForm)sender).BudgetObject.Id)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }

            }
        }

        void Frm_gardetoWinFormEvent(object sender, EventArgs e)
        {
            // Passes the original sender on unchanged, so listeners see the detail form (or this
            // grid) as the source.
            if (this.gardetoWinFormEvent != null)
            {
                this.gardetoWinFormEvent(sender, e);
            }
        }


        private bool Save(BudgetMessage budgetObject, Boolean statusHasChanges)
        {
            try
            {
                // Check privileges
                if (!cStartData.CheckUpdatePriv("BUDGET_REQUEST"))
                {
                    // Without update rights on BUDGET_REQUEST, the user is told and nothing is
                    // written.
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    return (false);
                }

                //Save budget message to db.
                budgetObject = MessageDataManagement.MessageDatabaseHandler.Instance.UpdateBudgetMessage(budgetObject, statusHasChanges);
                // Makes bound controls re-read the values after the database update.
                budgetMessageBindingSource.ResetBindings(false);
                return true;
            }
            catch (DatabaseException ex) {
                // Database errors show their database message, other errors their exception
                // message, and both make the method return false.
                XtraMessageBox.Show(ex.DatabaseMessage);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }

            return false;

        }

        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                // Suppresses the grid's built-in row menu and shows popupMenu1 at the cursor; the
                // item states are then set from the first selected message.
                e.Allow = false;
                popupMenu1.ShowPopup(Cursor.Position);
                SetChosenObjects();
                if (ChosenMessages.Count > 0)
                {
                    BudgetMessage Object = (BudgetMessage)ChosenMessages[0];
                    UpdatePopupMenu(Object);
                }
                else
                {
                    UpdatePopupMenu(null);
                }
            }
            //Adds option to export to excel in column and group panel menus
            else if (e.MenuType == GridMenuType.Column || e.MenuType == GridMenuType.Group)
            {
                // A new export item is added each time a column or group-panel menu opens, since
                // the grid builds those menus afresh.
                DXMenuItem item = new DXMenuItem();
                item.Caption = cJTApplicationText.GetUserMessage("ExportToExcel");
                item.Click += new EventHandler(SetDefaultGridLayoutMenuItem_Click);
                item.Image = (Image)Properties.Resources.ExcelSmall;
                e.Menu.Items.Add(item);

            }
        }

        private void SetDefaultGridLayoutMenuItem_Click(object sender, EventArgs e)
        {
            ExportGridToExcelFile(gridControl1);
        }

        private void UpdatePopupMenu(BudgetMessage BudgetObject)
        {

            // All five status actions are hidden and disabled whatever message is chosen; only the
            // duplicate item depends on the message.
            this.activatebarButtonItem.Visibility = BarItemVisibility.Never;
            this.parkbarButtonItem.Visibility = BarItemVisibility.Never;
            this.assignbarButtonItem.Visibility = BarItemVisibility.Never;
            this.recommendbarButtonItem.Visibility = BarItemVisibility.Never;
            this.notrecommendbarButtonItem.Visibility = BarItemVisibility.Never;


            this.activatebarButtonItem.Enabled = false;
            this.parkbarButtonItem.Enabled = false;
            this.assignbarButtonItem.Enabled = false;
            this.recommendbarButtonItem.Enabled = false;
            this.notrecommendbarButtonItem.Enabled = false;

            // Duplicate is enabled only for statuses R, PP, IP, REC and BP; for example StatusCode
            // "PP" enables it, while a null message or any other code disables it.
            this.duplicateMessageBtn.Enabled = BudgetObject != null && (BudgetObject.StatusCode == "R" || BudgetObject.StatusCode == "PP" || BudgetObject.StatusCode == "IP" || BudgetObject.StatusCode == "REC" ||  BudgetObject.StatusCode == "BP");
        }

        private void activatebarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void parkbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }

        private void assignbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }

        private void recommendbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        private void notrecommendbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void ExportGridToExcelFile(DevExpress.XtraGrid.GridControl gridControl)
        {
            string filename = "";
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Title = cJTApplicationText.GetUserMessage("ExportReportToFile");
                // An existing file is chosen without an overwrite prompt.
                fileDialog.OverwritePrompt = false;
                fileDialog.AddExtension = true;
                // The cStartData.ExcelExtension setting picks both the dialog filter and the
                // export format below; for any value other than XLS or XLSX the dialog has no
                // filter and neither export branch runs.
                if(cStartData.ExcelExtension == "XLS")
                {
                    fileDialog.DefaultExt = "xls";
                    fileDialog.Filter = "Microsoft Excel Files (*.xls)|*.xls";
                }
                else if (cStartData.ExcelExtension == "XLSX")
                {
                    fileDialog.DefaultExt = "xlsx";
                    fileDialog.Filter = "Microsoft Excel Files (*.xlsx)|*.xlsx";
                }
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    filename = fileDialog.FileName;
                }

            }
            // A cancelled dialog leaves filename empty, so nothing is exported.
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            // Keeps the on-screen column widths and includes the active filter in the export.
            if (gridControl.MainView != null)
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl.MainView).OptionsPrint.AutoWidth = false;
                ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl.MainView).OptionsPrint.PrintFilterInfo = true;
            }
            if (cStartData.ExcelExtension == "XLS")
            {
                DevExpress.XtraPrinting.XlsExportOptionsEx opt = new DevExpress.XtraPrinting.XlsExportOptionsEx();
                // WYSIWYG export writes what the grid shows, including lookup and formatted
                // display text.
                opt.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                gridControl.ExportToXls(filename, opt);
            }
            else if (cStartData.ExcelExtension == "XLSX")
            {
                DevExpress.XtraPrinting.XlsxExportOptionsEx opt = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                opt.ExportType = DevExpress.Export.ExportType.WYSIWYG;
                gridControl.ExportToXlsx(filename, opt);
            }
            // Opens the exported file once it is written.
            cFunctions.StartExportedReport(filename);
        }

        private void excelexport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportGridToExcelFile(gridControl1);
        }

        private void duplicateMessageBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetChosenObjects();
            // Nothing happens unless a subscriber is attached; the listener is sent the first
            // chosen message with ChooseEquipmentObject, and the duplication itself is done later
            // in RefreshData.
            if (ChosenMessages.Count > 0 && gardetoWinFormEvent != null)
            {
                MessageEventArgs myArgs = new MessageEventArgs();
                myArgs.EventType = "ChooseEquipmentObject";
                myArgs.Message = ChosenMessages[0];
                gardetoWinFormEvent(this, myArgs);
            }

        }

      

    }
}
