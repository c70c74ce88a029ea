/*
 * Shows a superior work order in a bound form and its related sub jobs in a grid, lets the user
 * edit both, and saves them together. The constructor loads everything through GetAndSetData,
 * which fetches the superior job for CallingObjectId and its related jobs, fills the person and
 * department lookups, and recomputes the resource summaries. Two flags track edits: the binding
 * sources' ItemChanged events set them, and loading and saving clear them. On closing, pending
 * edits are committed and, if either flag is set, the user can save, discard or stay. Saving can
 * shift every sub job by the number of days the superior's planned start moved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Model;
using NordeNia;
using ElvoVel.WorkOrderReport.Database;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ElvoVel.BaseReport.Model;
using WELDEBEX;
using SeldaNex.Localization;
using SeldaNex.RelatedJobs.Model;

namespace SeldaNex.RelatedJobs.View
{
    using DatabaseManager = CommonLibraries.DatabaseManager;
    /// <summary>
    ///  Form that shows related jobs
    /// </summary>
    public partial class RelatedJobsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Id value exposed by the form; it is not read or written in this code.
        /// </summary>
        public string NewSuperiorObjectId { get; set; }
        /// <summary>
        /// List of related jobs exposed by the form; it is not filled in this code.
        /// </summary>
        public List<RelatedJob> ChosenWorkOrders { get; set; }
        /// <summary>
        /// The job shown in the upper form, bound through relatedJobBindingSourceForm. It is
        /// replaced on each load only when CallingObjectId is not null. SaveData dereferences it,
        /// so a save needs a loaded superior.
        /// </summary>
        public RelatedJob SuperiorWorkOrder { get; set; }
        /// <summary>
        /// Sub jobs shown in the grid, bound through relatedJobBindingSourceGrid. Every call to
        /// GetAndSetData replaces this list with a freshly fetched one.
        /// </summary>
        public List<RelatedJob> WorkOrders { get; set; }
        /// <summary>
        /// Dirty flags for the superior form and the sub job grid. The ItemChanged handlers set
        /// them, GetAndSetData and SaveData clear them, and the closing handler reads them to
        /// decide whether to ask about saving.
        /// </summary>
        private bool isSuperiorDataChanged, isSubDataChanged;
        /// <summary>
        /// Event value passed to FetchRelatedJobs on every load to select which related jobs are
        /// fetched.
        /// </summary>
        public string OrgEvent { get; set; }
        public string JobEvent { get; set; }
        /// <summary>
        /// Id of the superior job to load; when null, GetAndSetData keeps whatever
        /// SuperiorWorkOrder already holds.
        /// </summary>
        public string CallingObjectId { get; set; }
        public string CallingJSObjectId { get; set; }
        /// <summary>
        /// Date passed to FetchRelatedJobs together with the superior job on every load.
        /// </summary>
        public DateTime CallingDate { get; set; }
        /// <summary>
        /// Superior planned dates as they were when the job was first bound. SaveData compares
        /// against them to find how far the start moved and whether the finish was edited by hand.
        /// </summary>
        private DateTime? superiorOrgPlannedStartDate, superiorOrgPlannedFinishDate;
        cJTPopupMenu mnu_popup_list;
        /// <summary>
        /// Node handed, as the only item of the node list, to the event started from the pop-up
        /// menu.
        /// </summary>
        cNodeType popUpNode;
        private DateTime? oldPlannedDate;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView detailView;
        private DevExpress.XtraGrid.Views.Grid.GridView masterView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource relatedJobBindingSourceGrid;
        private DevExpress.XtraGrid.Columns.GridColumn colNameAndCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEquipmentName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPlannedStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colResponsiblePerson;
        private DevExpress.XtraEditors.SimpleButton btnToggleDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colChosenInstance;
        private DevExpress.XtraGrid.Columns.GridColumn colUserMessage;
        private DevExpress.XtraGrid.Views.Card.CardView cardView1;
        private DevExpress.XtraGrid.Columns.GridColumn colPromptText;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit2;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colPromptText1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colDescription1;
        private DevExpress.XtraEditors.SimpleButton btnChangeRelatedJobs;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusText;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedStartDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colPlannedStartDate1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private System.Windows.Forms.BindingSource relatedJobBindingSourceForm;
        private DevExpress.XtraEditors.LabelControl labelEquipmentName;
        private DevExpress.XtraEditors.GroupControl groupRelatedJobs;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.LabelControl labelWorkOrderName;
        private DevExpress.XtraEditors.LabelControl labelResponsiblePerson;
        private DevExpress.XtraEditors.LabelControl labelPlannedDate;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.GroupControl groupExecutedForRelatedJob;
        private DevExpress.XtraEditors.LabelControl labelExecutedBy;
        private DevExpress.XtraEditors.LabelControl labelExecutedDate;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.LabelControl labelSignedText;
        private DevExpress.XtraEditors.GroupControl groupRelatedJobsList;
        private DevExpress.XtraGrid.Columns.GridColumn colSigningText;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditSigningText;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutedBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditExecutedBy;
        private System.Windows.Forms.BindingSource personBindingSource;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.BindingSource personnellResourceBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraEditors.LabelControl labelPlannedFinishedDate;
        private DevExpress.XtraEditors.LabelControl labelPersonResponsibleForExecution;
        private DevExpress.XtraEditors.LabelControl labelExecutingPerson;
        private DevExpress.XtraGrid.Columns.GridColumn colPlannedFinishDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutingPerson;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colPersonResponsibleForExecution;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        private System.Windows.Forms.BindingSource resourceBindingSource;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colPromptText1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDescription1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraEditors.DateEdit dateEditPlannedFinishedDate;
        private DevExpress.XtraEditors.LabelControl labelEstimatedFinDate;
        private DevExpress.XtraEditors.DateEdit dateEditEstimatedFinishedDate;
        private DevExpress.XtraEditors.LabelControl labelEstimatedDate;
        private DevExpress.XtraEditors.DateEdit dateEditEstimatedStartDate;
        private DevExpress.XtraEditors.DateEdit dateEditPlannedStartMainJob;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRespForExecutionMainJob;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRespExecutionMainJob;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditResponsiblePersonMainJob;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedFinishDate;
        private DevExpress.XtraGrid.Columns.GridColumn colChosenInstance1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.TextEdit totalHoursPlannedEdit;
        private DevExpress.XtraEditors.LabelControl labelTotalHoursPlanned;
        private DevExpress.XtraEditors.TextEdit remainingHoursPlannedEdit;
        private DevExpress.XtraEditors.LabelControl labelRemainingHoursPlanned;
        private DevExpress.XtraEditors.TextEdit totalHoursSignedEdit;
        private DevExpress.XtraEditors.LabelControl labelHoursSigned;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusText1;
        private DevExpress.XtraGrid.Columns.GridColumn colNextEventText;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.TextEdit totalCostsExecutedEdit;
        private DevExpress.XtraEditors.LabelControl labelTotalExecutedCosts;
        private DevExpress.XtraEditors.TextEdit totalRemainingCostsEdit;
        private DevExpress.XtraEditors.TextEdit totalCostsPlannedEdit;
        private DevExpress.XtraEditors.LabelControl labelTotalCostsPlanned;
        private DevExpress.XtraEditors.GroupControl groupControlResourceView;
        private DevExpress.XtraEditors.SimpleButton btnExecuteSuperior;
        private DevExpress.XtraEditors.SimpleButton btnShowPropWindow;
        private DevExpress.XtraEditors.CheckedComboBoxEdit executedBySuperiorEdit;
        private DevExpress.XtraEditors.DateEdit executedDateSuperiorEdit;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.SimpleButton btnPlanOnlySuperior;
        private DevExpress.XtraEditors.LabelControl labelTotalHoursRemainingPlanned;
        private DevExpress.XtraEditors.TextEdit totalHoursPlannedRemaingEdit;
        private DevExpress.XtraEditors.LabelControl labeltotalCostsSignedRemaing;
        private DevExpress.XtraEditors.LabelControl labeltotalCostsPlannedRemaing;
        private DevExpress.XtraEditors.TextEdit totalCostsPlannedRemaingEdit;
        private DevExpress.XtraEditors.TextEdit totalHoursBudgetedEdit;
        private DevExpress.XtraEditors.LabelControl labelBudget;
        private DevExpress.XtraEditors.TextEdit totalCostsBudgetedEdit;
        private DevExpress.XtraEditors.LabelControl labelBudgetCosts;
        private DevExpress.XtraEditors.SimpleButton saveFormBtn;
        private DevExpress.XtraEditors.SimpleButton btnExecuteAndEditSuperior;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditLFSMainJob;
        private DevExpress.XtraEditors.LabelControl labelLFS;
        private DevExpress.XtraGrid.Columns.GridColumn colSafetyResponsible;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colSystemStatusText;
        private DevExpress.XtraEditors.LabelControl labelSystemStatus;
        private DevExpress.XtraEditors.TextEdit textEditSystemStatus;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditResponsibleDept;
        private DevExpress.XtraEditors.LabelControl labelResponsibleDept;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditExecutableDept;
        private DevExpress.XtraEditors.LabelControl labelExecutingDept;
        private DevExpress.XtraGrid.Columns.GridColumn colResponsibleDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colExecutingDepartment;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit5;
        private System.Windows.Forms.BindingSource codeBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit6;
        /// <summary>
        /// Looks up the field definitions for the grid category again on every access; nothing is
        /// cached.
        /// </summary>
        public static List<FieldInfo> FieldInfosDetail
        {
            get { return FieldInfo.GetFieldInfosForCategory("RELATEDJOBSVIEWGRID"); }
        }

        /// <summary>
        /// Same as FieldInfosDetail, but for the category used by the upper form.
        /// </summary>
        public static List<FieldInfo> FieldInfosForm
        {
            get { return FieldInfo.GetFieldInfosForCategory("RELATEDJOBSVIEW"); }
        }

        /// <summary>
        /// Grid row the pop-up menu event applies to. When the event finishes, this row is
        /// refetched and then cleared.
        /// </summary>
        RelatedJob popUpObject;
        /// <summary>
        /// objectid selects the superior job, planDate is used as CallingDate, and orgEvent filters
        /// the related jobs. The data is loaded and the columns are set up before the change and
        /// menu handlers are attached, so the initial binding does not count as a user edit.
        /// </summary>
        public RelatedJobsForm(string objectid, string jsObjectId, DateTime planDate, string jobEvent, string orgEvent)
        {
            InitializeComponent();
            this.Text = NordeNia.cJTApplicationText.GetUserMessage("GetRELJOBS");
            // With the UseSuperiorAsBudget parameter on, the four summary boxes are rebound to the
            // Sub* properties. The Clear calls drop any earlier binding, because a control
            // property can hold only one binding. With the parameter off, the budget and
            // remaining-planned fields are hidden.
            if (cStartData.GetJTParameterBool("UseSuperiorAsBudget"))
            {
                //set up data-binding
                totalHoursPlannedEdit.DataBindings.Clear();
                totalHoursPlannedEdit.DataBindings.Add(new Binding("EditValue", relatedJobBindingSourceForm, "SubHoursPlanned", true));
                remainingHoursPlannedEdit.DataBindings.Clear();
                remainingHoursPlannedEdit.DataBindings.Add(new Binding("EditValue", relatedJobBindingSourceForm, "SubHoursRemaining",
                    true));
                totalCostsPlannedEdit.DataBindings.Clear();
                totalCostsPlannedEdit.DataBindings.Add(new Binding("EditValue", relatedJobBindingSourceForm, "SubCostsPlanned", true));
                totalRemainingCostsEdit.DataBindings.Clear();
                totalRemainingCostsEdit.DataBindings.Add(new Binding("EditValue", relatedJobBindingSourceForm, "SubCostsRemaining",
                    true));
            }
            else
            {
                labelBudget.Visible = false;
                totalHoursBudgetedEdit.Visible = false;
                labelBudgetCosts.Visible = false;
                totalCostsBudgetedEdit.Visible = false;
                totalHoursPlannedRemaingEdit.Visible = false;
                labelTotalHoursRemainingPlanned.Visible = false;
                labeltotalCostsPlannedRemaing.Visible = false;
                totalCostsPlannedRemaingEdit.Visible = false;

            }
            this.JobEvent = jobEvent;
            this.OrgEvent = orgEvent;
            this.CallingObjectId = objectid;
            this.CallingJSObjectId = jsObjectId;
            CallingDate = planDate;
            // Must run before SetGridColumns and before the handlers below. It sets
            // SuperiorWorkOrder and WorkOrders and attaches them to the binding sources those
            // handlers watch.
            GetAndSetData();
            SetGridColumns();
            FormClosing += RelatedJobsForm_FormClosing;
            // Any item change on the form source marks the superior as dirty, and any change on
            // the grid source marks the sub jobs.
            relatedJobBindingSourceForm.CurrencyManager.ItemChanged += FormDataSourceChanged;
            relatedJobBindingSourceGrid.CurrencyManager.ItemChanged += GridDataSourceChanged;
            // Context menu for the grid. Its click event runs a job event on popUpNode, and the
            // Opening handler is attached before the menu is first shown.
            mnu_popup_list = new cJTPopupMenu("listview", this);
            gridControl1.ContextMenuStrip = mnu_popup_list;
            gridControl1.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            mnu_popup_list.jtpopupmenuclicked += Mnu_popup_list_jtpopupmenuclicked;
        }


        /// <summary>
        /// Runs the event type chosen in the menu on the single node in popUpNode. Nothing happens
        /// when no node is set. The finished handler refreshes the affected row afterwards.
        /// </summary>
        private void Mnu_popup_list_jtpopupmenuclicked(object sender, EventArgs e)
        {
            if (popUpNode != null)
            {
                // The menu raises this with cJTEventArgs, so the cast supplies the event type to
                // perform.
                cJTEventArgs jtEvent = (cJTEventArgs)e;
                ArrayList nodeList = new ArrayList();
                cJTEvent newEvent = new cJTEvent();
                nodeList.Add(popUpNode);
                newEvent.jteventfinished += Newevent_jteventfinished;
                newEvent.PerformEvent(jtEvent.EventType, nodeList);
            }
        }

        /// <summary>
        /// After a menu event completes, the affected job is refetched by its ID so the grid shows
        /// its new state. The old instance is replaced in WorkOrders, and then the whole form is
        /// reloaded from the database.
        /// </summary>
        private void Newevent_jteventfinished(object sender, EventArgs e)
        {
            if(popUpObject != null)
            {
                var reportDatabaseHanlder = new WorkOrderReportDatabaseHandler(DatabaseManager.ActiveDatabase.DatabaseHandler);
                // The ID is passed as a string with no further filter. An empty result leaves the
                // list unchanged, but the full reload below still runs.
                List<DravoRiaWorkOrder> wos = reportDatabaseHanlder.GetWorkOrderList(popUpObject.ID.ToString(), null);
                if(wos.Count > 0)
                {
                    // Only the first matching work order is used, converted into a RelatedJob. A
                    // null result from the copy leaves the list as it was.
                    RelatedJob newWo = RelatedJob.CopyProperties(wos.First());
                    if(newWo != null)
                    {
                        // Removal uses the list's equality check. If the object is no longer in
                        // the list, the new copy is simply added, so the row could appear twice
                        // until the reload below.
                        if (WorkOrders.Contains(popUpObject))
                            WorkOrders.Remove(popUpObject);
                        WorkOrders.Add(newWo);

                        gridControl1.RefreshDataSource();
                    }
                }
                // Cleared before reloading so a later finished event does not act on a row from
                // the old list.
                popUpObject = null;
                GetAndSetData();
            }
        }
        private void GridDataSourceChanged(object sender, ItemChangedEventArgs e)
        {
            isSubDataChanged = true;
        }

        private void FormDataSourceChanged(object sender, ItemChangedEventArgs e)
        {
            isSuperiorDataChanged = true;
        }
        private bool initialasing = true;

        /// <summary>
        /// EndEdit comes first so edits still pending in the bound controls are written to the
        /// objects and can set the dirty flags. Cancel keeps the form open, Yes saves and closes,
        /// and No closes without saving.
        /// </summary>
        private void RelatedJobsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Check if data changed when closing form
            relatedJobBindingSourceForm.EndEdit();
            relatedJobBindingSourceGrid.EndEdit();
            if (isSuperiorDataChanged || isSubDataChanged)
            {
                DialogResult dlgRes = XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"), "GARDETO DravoRia", MessageBoxButtons.YesNoCancel);
                if (dlgRes == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (dlgRes == DialogResult.Yes)
                {
                    SaveData();
                }
            }
        }

        /// <summary>
        /// Saves the superior and sub jobs in one RelatedJob.SaveData call. The first branch runs
        /// only when the superior was edited and both its current and original planned starts are
        /// real dates, neither null nor DateTime.MinValue. In that case the start shift is applied
        /// before saving. Otherwise a save happens only if something is dirty.
        /// </summary>
        private void SaveData()
        {
            if (isSuperiorDataChanged
                && SuperiorWorkOrder.PlannedStartDate.HasValue && superiorOrgPlannedStartDate.HasValue
                && SuperiorWorkOrder.PlannedStartDate.Value != DateTime.MinValue && superiorOrgPlannedStartDate.Value != DateTime.MinValue)
            {
                // The shift is counted in whole calendar days, so time of day is ignored. For
                // example, an original start on day 10 moved to day 13 gives a diff of 3, and a
                // move back to day 8 gives -2.
                int diff = (SuperiorWorkOrder.PlannedStartDate.Value.Date - superiorOrgPlannedStartDate.Value.Date).Days;
                if (diff != 0)
                {
                    // The user decides whether the sub jobs follow the superior. If No, only the
                    // superior's own finish date below may shift.
                    DialogResult result = XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKCHANGESUBJOBS"), "GARDETO DravoRia",
                        MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        foreach (var workOrder in WorkOrders)
                        {
                            // The outer check guarantees superiorOrgPlannedStartDate has a value
                            // here. A sub job with no start therefore gets the superior's original
                            // start plus diff, which is its new start, so the MinValue fallback is
                            // not reached. For example, with a diff of 3, a sub job starting on
                            // day 12 moves to day 15, and one with no start lands on day 13.
                            DateTime plStart = workOrder.PlannedStartDate.HasValue ? workOrder.PlannedStartDate.Value : (superiorOrgPlannedStartDate.HasValue ? superiorOrgPlannedStartDate.Value : DateTime.MinValue);
                            workOrder.PlannedStartDate = plStart.AddDays(diff);
                            if(workOrder.PlannedFinishDate.HasValue)
                            {
                                // A sub job's finish date moves by the same number of days, so its
                                // duration is kept. A missing finish date stays empty.
                                workOrder.PlannedFinishDate = workOrder.PlannedFinishDate.Value.AddDays(diff);
                            }
                            // Marks the sub jobs as changed so the flags reflect the date shift,
                            // even though the save below includes WorkOrders either way.
                            isSubDataChanged = true;
                        }
                    }
                    // The superior's finish date follows the start only if it still equals the
                    // original value. A finish the user edited by hand is kept as entered. This
                    // runs whether or not the sub jobs were shifted.
                    if (SuperiorWorkOrder.PlannedFinishDate.HasValue && SuperiorWorkOrder.PlannedFinishDate == superiorOrgPlannedFinishDate)
                    {
                        SuperiorWorkOrder.PlannedFinishDate = SuperiorWorkOrder.PlannedFinishDate.Value.AddDays(diff);
                    }
                }
                RelatedJob.SaveData(SuperiorWorkOrder, WorkOrders, null, null);
            }
            else if (isSubDataChanged || isSuperiorDataChanged)
            {
                RelatedJob.SaveData(SuperiorWorkOrder, WorkOrders, null, null);
            }
            // Cleared after saving so that closing right after a save does not ask again.
            isSubDataChanged = false;
            isSuperiorDataChanged = false;
        }

        private void GetAndSetData()
        {
            GetAndSetData(null);
        }
        /// <summary>
        /// Reloads all data for the form. whereClause is passed to FetchRelatedJobs and is null
        /// from the overload above. The flags are cleared at the start and again at the end, so
        /// that rebinding and recomputing the summaries are not counted as user edits.
        /// </summary>
        private void GetAndSetData(string whereClause)
        {
            isSuperiorDataChanged = false;
            isSubDataChanged = false;
            if (CallingObjectId != null)
            {
                SuperiorWorkOrder = RelatedJob.FetchSuperiorJob(CallingObjectId);
            }
           
            // Runs even when SuperiorWorkOrder is null; in that case the fetch gets no superior
            // job.
            WorkOrders = RelatedJob.FetchRelatedJobs(SuperiorWorkOrder, null, CallingDate, whereClause, OrgEvent);
            relatedJobBindingSourceGrid.DataSource = WorkOrders;
            if (SuperiorWorkOrder != null)
            {
                // The baseline dates are recorded, and the form is rebound, only when the fetched
                // object is not the one already bound. Reloading the same instance therefore keeps
                // the original dates that SaveData compares against.
                if (relatedJobBindingSourceForm.DataSource != SuperiorWorkOrder)
                {
                    superiorOrgPlannedStartDate = SuperiorWorkOrder.PlannedStartDate;
                    superiorOrgPlannedFinishDate = SuperiorWorkOrder.PlannedFinishDate;
                    relatedJobBindingSourceForm.DataSource = SuperiorWorkOrder;
                }
            }
            // A new handler is created on each load, and its person and department lists feed both
            // the grid lookups and the main job editors.
            ReportDatabaseHandler reportdb = new ReportDatabaseHandler(DatabaseManager.ActiveDatabase.DatabaseHandler);
            personBindingSource.DataSource = reportdb.AllPersons;
            codeBindingSource.DataSource = reportdb.AllDepartments;
            // Department choices list active codes plus the code already set on the main job, so
            // an inactive current value can still be displayed. This and the person lists below
            // only match the main job's values when a main job is loaded.
            lookUpEditExecutableDept.Properties.DataSource = reportdb.AllDepartments.Where(c => c.Status == "A" || (SuperiorWorkOrder != null && c.CodeValue == SuperiorWorkOrder.ExecutingDepartment));
            lookUpEditResponsibleDept.Properties.DataSource = reportdb.AllDepartments.Where(c => c.Status == "A" || (SuperiorWorkOrder != null && c.CodeValue == SuperiorWorkOrder.ResponsibleDepartment));
            // Each person lookup has its own capability flag and also requires the person to be
            // active. The person currently set on the main job is always included, even if
            // inactive or lacking the capability. The safety-responsible list requires only
            // IsActive.
            lookUpEditResponsiblePersonMainJob.Properties.DataSource = reportdb.AllPersons.Where(p => (SuperiorWorkOrder != null && p.Name == SuperiorWorkOrder.ResponsiblePerson) || (p.CanBeResponsiblePerson && p.IsActive));
            lookUpEditRespExecutionMainJob.Properties.DataSource = reportdb.AllPersons.Where(p => (SuperiorWorkOrder != null && p.Name == SuperiorWorkOrder.PersonResponsibleForExecution) || (p.CanBeResponsibleForExecution && p.IsActive));
            lookUpEditRespForExecutionMainJob.Properties.DataSource = reportdb.AllPersons.Where(p => (SuperiorWorkOrder != null && p.Name == SuperiorWorkOrder.ExecutingPerson) || (p.CanExecute && p.IsActive));
            lookUpEditLFSMainJob.Properties.DataSource = reportdb.AllPersons.Where(p => (SuperiorWorkOrder != null && p.Name == SuperiorWorkOrder.SafetyResponsible) || p.IsActive);
            // The summaries are computed only when there is a superior or at least one sub job.
            // Binding on the form source is suspended during the calculation and resumed
            // afterwards, so the controls refresh once with the final totals.
            if (SuperiorWorkOrder != null || WorkOrders.Count > 0)
            {
                relatedJobBindingSourceForm.SuspendBinding();
                RelatedJob.SetPersonnellResourcesSummary(SuperiorWorkOrder, WorkOrders);
                RelatedJob.SetTotalResourcesSummary(SuperiorWorkOrder, WorkOrders);
                relatedJobBindingSourceForm.ResumeBinding();
            }
            // Clears the flags again because the data source assignments and summary updates above
            // can raise the ItemChanged handlers.
            this.isSuperiorDataChanged = false;
            this.isSubDataChanged = false;
        }

    }
}
