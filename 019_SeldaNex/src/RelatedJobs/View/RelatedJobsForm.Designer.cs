using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace SeldaNex.RelatedJobs.View
{
    public partial class RelatedJobsForm
    {
        /// <summary>
        /// The superior work order above (its fields bound to relatedJobBindingSourceForm, the
        /// resource totals and the buttons for the superior), the related jobs below in
        /// gridControl1 (masterView on relatedJobBindingSourceGrid).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.relatedJobBindingSourceGrid = new BindingSource(this.components);
            this.relatedJobBindingSourceForm = new BindingSource(this.components);
            this.personBindingSource = new BindingSource(this.components);
            this.personnellResourceBindingSource = new BindingSource(this.components);
            this.resourceBindingSource = new BindingSource(this.components);
            this.codeBindingSource = new BindingSource(this.components);
            this.splitContainerControl1 = new SplitContainerControl();
            this.panelControl1 = new PanelControl();
            this.groupRelatedJobs = new GroupControl();
            this.groupExecutedForRelatedJob = new GroupControl();
            this.groupControlResourceView = new GroupControl();
            this.groupRelatedJobsList = new GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.masterView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.detailView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.layoutViewField_colPromptText1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colDescription1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.repositoryItemRichTextEdit1 = new RepositoryItemRichTextEdit();
            this.repositoryItemRichTextEdit2 = new RepositoryItemRichTextEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new RepositoryItemCheckEdit();
            this.repositoryItemMemoEditSigningText = new RepositoryItemMemoEdit();
            this.repositoryItemCheckedComboBoxEditExecutedBy = new RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemLookUpEdit1 = PersonLookUp("repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit2 = PersonLookUp("repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit3 = PersonLookUp("repositoryItemLookUpEdit3");
            this.repositoryItemLookUpEdit4 = PersonLookUp("repositoryItemLookUpEdit4");
            this.repositoryItemLookUpEdit5 = DepartmentLookUp("repositoryItemLookUpEdit5");
            this.repositoryItemLookUpEdit6 = DepartmentLookUp("repositoryItemLookUpEdit6");

            // Grid columns: the related jobs (masterView), their instances (detailView) and the
            // descriptions (cardView1, layoutView1).
            this.colChosenInstance1 = NewColumn("colChosenInstance1", "ChosenInstance", "Valgt", this.repositoryItemCheckEdit1);
            this.colNameAndCode = NewColumn("colNameAndCode", "NameAndCodeAndNumber", "Jobb", null);
            this.colEquipmentName = NewColumn("colEquipmentName", "EquipmentName", "Utstyr", null);
            this.colStatusText1 = NewColumn("colStatusText1", "StatusText", "Status", null);
            this.colSystemStatusText = NewColumn("colSystemStatusText", "SystemStatusText", "Systemstatus", null);
            this.colEstimatedStartDate = NewColumn("colEstimatedStartDate", "EstimatedStartDate", "Forfall", null);
            this.colEstimatedFinishDate = NewColumn("colEstimatedFinishDate", "EstimatedFinishDate", "Frist ferdig", null);
            this.colPlannedStartDate = NewColumn("colPlannedStartDate", "PlannedStartDate", "Planlagt start", null);
            this.colPlannedFinishDate = NewColumn("colPlannedFinishDate", "PlannedFinishDate", "Planlagt ferdig", null);
            this.colResponsiblePerson = NewColumn("colResponsiblePerson", "ResponsiblePerson", "Ansvarlig", this.repositoryItemLookUpEdit1);
            this.colPersonResponsibleForExecution = NewColumn("colPersonResponsibleForExecution", "PersonResponsibleForExecution", "Ansvarlig utførelse", this.repositoryItemLookUpEdit2);
            this.colExecutingPerson = NewColumn("colExecutingPerson", "ExecutingPerson", "Utføres av", this.repositoryItemLookUpEdit3);
            this.colSafetyResponsible = NewColumn("colSafetyResponsible", "SafetyResponsible", "LFS", this.repositoryItemLookUpEdit4);
            this.colResponsibleDepartment = NewColumn("colResponsibleDepartment", "ResponsibleDepartment", "Ansvarlig avdeling", this.repositoryItemLookUpEdit5);
            this.colExecutingDepartment = NewColumn("colExecutingDepartment", "ExecutingDepartment", "Utførende avdeling", this.repositoryItemLookUpEdit6);
            this.colNextEventText = NewColumn("colNextEventText", "NextEventText", "Neste hendelse", this.repositoryItemButtonEdit1);
            this.colSigningText = NewColumn("colSigningText", "SigningText", "Kvitteringstekst", this.repositoryItemMemoEditSigningText);
            this.colExecutedBy = NewColumn("colExecutedBy", "ExecutedBy", "Utført av", this.repositoryItemCheckedComboBoxEditExecutedBy);
            this.colExecutedDate = NewColumn("colExecutedDate", "ExecutedDate", "Utført dato", null);
            this.colUserMessage = NewColumn("colUserMessage", "UserMessage", "Melding", null);
            this.colChosenInstance = NewColumn("colChosenInstance", "ChosenInstance", "Valgt", this.repositoryItemCheckEdit3);
            this.colEstimatedStartDate1 = NewColumn("colEstimatedStartDate1", "EstimatedStartDate", "Forfall", null);
            this.colPlannedStartDate1 = NewColumn("colPlannedStartDate1", "PlannedStartDate", "Planlagt start", null);
            this.colStatusText = NewColumn("colStatusText", "StatusText", "Status", null);
            this.colPromptText = NewColumn("colPromptText", "PromptText", "", null);
            this.colDescription = NewColumn("colDescription", "Description", "", this.repositoryItemRichTextEdit1);
            this.colPromptText1 = new LayoutViewColumn();
            this.colDescription1 = new LayoutViewColumn();
            SetColumn(this.colPromptText1, "colPromptText1", "PromptText", "", null);
            SetColumn(this.colDescription1, "colDescription1", "Description", "", this.repositoryItemRichTextEdit2);
            this.colPromptText1.LayoutViewField = this.layoutViewField_colPromptText1;
            this.colDescription1.LayoutViewField = this.layoutViewField_colDescription1;
            this.colEstimatedFinishDate.Visible = false;
            this.colPlannedFinishDate.Visible = false;
            this.colUserMessage.Visible = false;

            this.repositoryItemCheckEdit1.CheckedChanged += new EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            this.repositoryItemCheckEdit3.CheckedChanged += new EventHandler(this.repositoryItemCheckEdit3_CheckedChanged);
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            this.repositoryItemLookUpEdit1.EditValueChanged += new EventHandler(this.repositoryItemLookUpEdit1_EditValueChanged);
            this.repositoryItemLookUpEdit2.EditValueChanged += new EventHandler(this.repositoryItemLookUpEdit2_EditValueChanged);
            this.repositoryItemCheckedComboBoxEditExecutedBy.DataSource = this.personBindingSource;
            this.repositoryItemCheckedComboBoxEditExecutedBy.DisplayMember = "Name";
            this.repositoryItemCheckedComboBoxEditExecutedBy.ValueMember = "Name";

            this.masterView.Columns.AddRange(new GridColumn[] {
                this.colChosenInstance1, this.colNameAndCode, this.colEquipmentName, this.colStatusText1, this.colSystemStatusText,
                this.colEstimatedStartDate, this.colEstimatedFinishDate, this.colPlannedStartDate, this.colPlannedFinishDate,
                this.colResponsiblePerson, this.colPersonResponsibleForExecution, this.colExecutingPerson, this.colSafetyResponsible,
                this.colResponsibleDepartment, this.colExecutingDepartment, this.colNextEventText, this.colSigningText,
                this.colExecutedBy, this.colExecutedDate, this.colUserMessage });
            this.masterView.Name = "masterView";
            this.masterView.OptionsView.ShowGroupPanel = false;
            this.masterView.OptionsView.ShowDetailButtons = false;
            this.masterView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.masterView_CellValueChanged);
            this.masterView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.masterView_RowUpdated);
            this.masterView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.masterView_ShowingEditor);
            this.masterView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.masterView_RowStyle);
            this.masterView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.masterView_CustomRowCellEdit);
            this.detailView.Columns.AddRange(new GridColumn[] { this.colChosenInstance, this.colStatusText, this.colEstimatedStartDate1, this.colPlannedStartDate1 });
            this.detailView.Name = "detailView";
            this.cardView1.Columns.AddRange(new GridColumn[] { this.colPromptText, this.colDescription });
            this.cardView1.Name = "cardView1";
            this.layoutView1.Columns.AddRange(new GridColumn[] { this.colPromptText1, this.colDescription1 });
            this.layoutView1.Name = "layoutView1";
            this.gridView1.Name = "gridView1";
            this.gridView2.Name = "gridView2";
            this.gridView4.Name = "gridView4";
            this.gridView5.Name = "gridView5";

            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.masterView;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.detailView, this.cardView1, this.layoutView1, this.gridView1, this.gridView2, this.gridView4, this.gridView5 });
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemRichTextEdit1, this.repositoryItemRichTextEdit2, this.repositoryItemCheckEdit1, this.repositoryItemCheckEdit3,
                this.repositoryItemMemoEditSigningText, this.repositoryItemCheckedComboBoxEditExecutedBy, this.repositoryItemButtonEdit1,
                this.repositoryItemLookUpEdit1, this.repositoryItemLookUpEdit2, this.repositoryItemLookUpEdit3, this.repositoryItemLookUpEdit4,
                this.repositoryItemLookUpEdit5, this.repositoryItemLookUpEdit6 });
            this.gridControl1.DataSource = this.relatedJobBindingSourceGrid;
            this.gridControl1.DoubleClick += new EventHandler(this.gridControl1_DoubleClick);
            this.gridControl1.Click += new EventHandler(this.gridControl1_Click);

            // The superior work order: names and people (left), dates (middle).
            this.labelWorkOrderName = NewLabel("labelWorkOrderName", "Arbeidsordre", 10, 28);
            this.textEdit1 = NewText("textEdit1", "NameAndCodeAndNumber", 130, 25, true);
            this.labelEquipmentName = NewLabel("labelEquipmentName", "Utstyr", 10, 54);
            this.textEdit3 = NewText("textEdit3", "EquipmentName", 130, 51, true);
            this.labelType = NewLabel("labelType", "Type", 10, 80);
            this.textEdit2 = NewText("textEdit2", "WorkOrderType", 130, 77, true);
            this.labelStatus = NewLabel("labelStatus", "Status", 10, 106);
            this.textEdit4 = NewText("textEdit4", "StatusText", 130, 103, true);
            this.labelSystemStatus = NewLabel("labelSystemStatus", "Systemstatus", 10, 132);
            this.textEditSystemStatus = NewText("textEditSystemStatus", "SystemStatusText", 130, 129, true);
            this.labelResponsiblePerson = NewLabel("labelResponsiblePerson", "Ansvarlig", 10, 158);
            this.lookUpEditResponsiblePersonMainJob = NewLookUp("lookUpEditResponsiblePersonMainJob", "ResponsiblePerson", 130, 155, false);
            this.labelPersonResponsibleForExecution = NewLabel("labelPersonResponsibleForExecution", "Ansvarlig utførelse", 10, 184);
            this.lookUpEditRespExecutionMainJob = NewLookUp("lookUpEditRespExecutionMainJob", "PersonResponsibleForExecution", 130, 181, false);
            this.labelExecutingPerson = NewLabel("labelExecutingPerson", "Utføres av", 10, 210);
            this.lookUpEditRespForExecutionMainJob = NewLookUp("lookUpEditRespForExecutionMainJob", "ExecutingPerson", 130, 207, false);
            this.labelLFS = NewLabel("labelLFS", "LFS", 10, 236);
            this.lookUpEditLFSMainJob = NewLookUp("lookUpEditLFSMainJob", "SafetyResponsible", 130, 233, false);
            this.labelResponsibleDept = NewLabel("labelResponsibleDept", "Ansvarlig avdeling", 380, 28);
            this.lookUpEditResponsibleDept = NewLookUp("lookUpEditResponsibleDept", "ResponsibleDepartment", 500, 25, true);
            this.labelExecutingDept = NewLabel("labelExecutingDept", "Utførende avdeling", 380, 54);
            this.lookUpEditExecutableDept = NewLookUp("lookUpEditExecutableDept", "ExecutingDepartment", 500, 51, true);
            this.labelEstimatedDate = NewLabel("labelEstimatedDate", "Forfall", 380, 80);
            this.dateEditEstimatedStartDate = NewDate("dateEditEstimatedStartDate", "EstimatedStartDate", 500, 77);
            this.labelEstimatedFinDate = NewLabel("labelEstimatedFinDate", "Frist ferdig", 380, 106);
            this.dateEditEstimatedFinishedDate = NewDate("dateEditEstimatedFinishedDate", "EstimatedFinishDate", 500, 103);
            this.labelPlannedDate = NewLabel("labelPlannedDate", "Planlagt start", 380, 132);
            this.dateEditPlannedStartMainJob = NewDate("dateEditPlannedStartMainJob", "PlannedStartDate", 500, 129);
            this.labelPlannedFinishedDate = NewLabel("labelPlannedFinishedDate", "Planlagt ferdig", 380, 158);
            this.dateEditPlannedFinishedDate = NewDate("dateEditPlannedFinishedDate", "PlannedFinishDate", 500, 155);
            this.dateEditEstimatedStartDate.Properties.ReadOnly = true;
            this.dateEditEstimatedFinishedDate.Properties.ReadOnly = true;
            this.lookUpEditResponsibleDept.Properties.DataSource = this.codeBindingSource;
            this.lookUpEditExecutableDept.Properties.DataSource = this.codeBindingSource;
            this.lookUpEditResponsiblePersonMainJob.EditValueChanged += new EventHandler(this.lookUpEditResponsiblePersonMainJob_EditValueChanged);
            this.lookUpEditRespExecutionMainJob.EditValueChanged += new EventHandler(this.lookUpEditRespExecutionMainJob_EditValueChanged);
            this.dateEditPlannedStartMainJob.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.dateEditPlannedStartMainJob_EditValueChanging);
            this.dateEditPlannedStartMainJob.EditValueChanged += new EventHandler(this.dateEditPlannedStartMainJob_EditValueChanged);

            // Execution of the superior, shown only when the form executes the jobs.
            this.labelExecutedBy = NewLabel("labelExecutedBy", "Utført av", 10, 28);
            this.executedBySuperiorEdit = new CheckedComboBoxEdit();
            this.executedBySuperiorEdit.Name = "executedBySuperiorEdit";
            this.executedBySuperiorEdit.Location = new Point(110, 25);
            this.executedBySuperiorEdit.Size = new Size(200, 20);
            this.executedBySuperiorEdit.Properties.DataSource = this.personBindingSource;
            this.executedBySuperiorEdit.Properties.DisplayMember = "Name";
            this.executedBySuperiorEdit.Properties.ValueMember = "Name";
            this.executedBySuperiorEdit.DataBindings.Add(new Binding("EditValue", this.relatedJobBindingSourceForm, "ExecutedBy", true));
            this.labelExecutedDate = NewLabel("labelExecutedDate", "Utført dato", 10, 54);
            this.executedDateSuperiorEdit = NewDate("executedDateSuperiorEdit", "ExecutedDate", 110, 51);
            this.labelSignedText = NewLabel("labelSignedText", "Kvitteringstekst", 10, 80);
            this.memoEdit1 = new MemoEdit();
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Location = new Point(110, 77);
            this.memoEdit1.Size = new Size(200, 60);
            this.memoEdit1.DataBindings.Add(new Binding("EditValue", this.relatedJobBindingSourceForm, "SigningText", true));
            this.groupExecutedForRelatedJob.Name = "groupExecutedForRelatedJob";
            this.groupExecutedForRelatedJob.Text = "Utført";
            this.groupExecutedForRelatedJob.Location = new Point(10, 262);
            this.groupExecutedForRelatedJob.Size = new Size(330, 145);
            this.groupExecutedForRelatedJob.Visible = false;
            this.groupExecutedForRelatedJob.Controls.AddRange(new Control[] {
                this.labelExecutedBy, this.executedBySuperiorEdit, this.labelExecutedDate, this.executedDateSuperiorEdit,
                this.labelSignedText, this.memoEdit1 });

            // Resource totals of the superior and its related jobs. With UseSuperiorAsBudget the
            // constructor binds the planned and remaining fields to the sub-job sums.
            this.labelTotalHoursPlanned = NewLabel("labelTotalHoursPlanned", "Timer planlagt", 10, 28);
            this.totalHoursPlannedEdit = NewText("totalHoursPlannedEdit", "PackageHoursPlanned", 150, 25, true);
            this.labelRemainingHoursPlanned = NewLabel("labelRemainingHoursPlanned", "Timer gjenstår", 10, 54);
            this.remainingHoursPlannedEdit = NewText("remainingHoursPlannedEdit", "PackageHoursRemaining", 150, 51, true);
            this.labelHoursSigned = NewLabel("labelHoursSigned", "Timer kvittert", 10, 80);
            this.totalHoursSignedEdit = NewText("totalHoursSignedEdit", "PackageHoursUsed", 150, 77, true);
            this.labelTotalHoursRemainingPlanned = NewLabel("labelTotalHoursRemainingPlanned", "Timer planlagt igjen", 10, 106);
            this.totalHoursPlannedRemaingEdit = NewText("totalHoursPlannedRemaingEdit", "SubPlannedHoursRemaining", 150, 103, true);
            this.labelBudget = NewLabel("labelBudget", "Timer budsjett", 10, 132);
            this.totalHoursBudgetedEdit = NewText("totalHoursBudgetedEdit", "SuperiorHoursPlanned", 150, 129, true);
            this.labelTotalCostsPlanned = NewLabel("labelTotalCostsPlanned", "Kostnad planlagt", 270, 28);
            this.totalCostsPlannedEdit = NewText("totalCostsPlannedEdit", "PackageCostsPlanned", 410, 25, true);
            this.labeltotalCostsSignedRemaing = NewLabel("labeltotalCostsSignedRemaing", "Kostnad gjenstår", 270, 54);
            this.totalRemainingCostsEdit = NewText("totalRemainingCostsEdit", "PackageCostsRemaining", 410, 51, true);
            this.labelTotalExecutedCosts = NewLabel("labelTotalExecutedCosts", "Kostnad kvittert", 270, 80);
            this.totalCostsExecutedEdit = NewText("totalCostsExecutedEdit", "PackageCostsUsed", 410, 77, true);
            this.labeltotalCostsPlannedRemaing = NewLabel("labeltotalCostsPlannedRemaing", "Kostnad planlagt igjen", 270, 106);
            this.totalCostsPlannedRemaingEdit = NewText("totalCostsPlannedRemaingEdit", "SubPlannedCostsRemaining", 410, 103, true);
            this.labelBudgetCosts = NewLabel("labelBudgetCosts", "Kostnad budsjett", 270, 132);
            this.totalCostsBudgetedEdit = NewText("totalCostsBudgetedEdit", "SuperiorCostsPlanned", 410, 129, true);
            this.groupControlResourceView.Name = "groupControlResourceView";
            this.groupControlResourceView.Text = "Ressurser";
            this.groupControlResourceView.Location = new Point(740, 20);
            this.groupControlResourceView.Size = new Size(540, 160);
            this.groupControlResourceView.Controls.AddRange(new Control[] {
                this.labelTotalHoursPlanned, this.totalHoursPlannedEdit, this.labelRemainingHoursPlanned, this.remainingHoursPlannedEdit,
                this.labelHoursSigned, this.totalHoursSignedEdit, this.labelTotalHoursRemainingPlanned, this.totalHoursPlannedRemaingEdit,
                this.labelBudget, this.totalHoursBudgetedEdit, this.labelTotalCostsPlanned, this.totalCostsPlannedEdit,
                this.labeltotalCostsSignedRemaing, this.totalRemainingCostsEdit, this.labelTotalExecutedCosts, this.totalCostsExecutedEdit,
                this.labeltotalCostsPlannedRemaing, this.totalCostsPlannedRemaingEdit, this.labelBudgetCosts, this.totalCostsBudgetedEdit });

            // Commands for the superior alone.
            this.btnShowPropWindow = NewButton("btnShowPropWindow", "Egenskaper", 380, 190, this.btnShowPropWindow_Click);
            this.btnPlanOnlySuperior = NewButton("btnPlanOnlySuperior", "Planlegg overordnet", 380, 220, this.btnPlanOnlySuperior_Click);
            this.btnExecuteSuperior = NewButton("btnExecuteSuperior", "Utfør overordnet", 520, 190, this.btnExecuteSuperior_Click);
            this.btnExecuteAndEditSuperior = NewButton("btnExecuteAndEditSuperior", "Utfør og rediger", 520, 220, this.btnExecuteAndEditSuperior_Click);
            this.saveFormBtn = NewButton("saveFormBtn", "Lagre", 380, 250, this.saveFormBtn_Click);

            this.groupRelatedJobs.Name = "groupRelatedJobs";
            this.groupRelatedJobs.Text = "Overordnet jobb";
            this.groupRelatedJobs.Dock = DockStyle.Fill;
            this.groupRelatedJobs.Controls.AddRange(new Control[] {
                this.labelWorkOrderName, this.textEdit1, this.labelEquipmentName, this.textEdit3, this.labelType, this.textEdit2,
                this.labelStatus, this.textEdit4, this.labelSystemStatus, this.textEditSystemStatus,
                this.labelResponsiblePerson, this.lookUpEditResponsiblePersonMainJob,
                this.labelPersonResponsibleForExecution, this.lookUpEditRespExecutionMainJob,
                this.labelExecutingPerson, this.lookUpEditRespForExecutionMainJob, this.labelLFS, this.lookUpEditLFSMainJob,
                this.labelResponsibleDept, this.lookUpEditResponsibleDept, this.labelExecutingDept, this.lookUpEditExecutableDept,
                this.labelEstimatedDate, this.dateEditEstimatedStartDate, this.labelEstimatedFinDate, this.dateEditEstimatedFinishedDate,
                this.labelPlannedDate, this.dateEditPlannedStartMainJob, this.labelPlannedFinishedDate, this.dateEditPlannedFinishedDate,
                this.groupExecutedForRelatedJob, this.groupControlResourceView,
                this.btnShowPropWindow, this.btnPlanOnlySuperior, this.btnExecuteSuperior, this.btnExecuteAndEditSuperior, this.saveFormBtn });
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Controls.Add(this.groupRelatedJobs);

            // The related jobs, with their commands under the grid.
            this.btnChangeRelatedJobs = NewButton("btnChangeRelatedJobs", "Planlegg relaterte jobber", 0, 0, this.btnPlan_Click);
            this.btnChangeRelatedJobs.Dock = DockStyle.Right;
            this.btnChangeRelatedJobs.Width = 220;
            this.btnToggleDetails = NewButton("btnToggleDetails", "Vis detaljer", 0, 0, this.toggleDetails_Click);
            this.btnToggleDetails.Dock = DockStyle.Left;
            Panel pan_buttons = new Panel();
            pan_buttons.Dock = DockStyle.Bottom;
            pan_buttons.Height = 30;
            pan_buttons.Controls.Add(this.btnChangeRelatedJobs);
            pan_buttons.Controls.Add(this.btnToggleDetails);
            this.groupRelatedJobsList.Name = "groupRelatedJobsList";
            this.groupRelatedJobsList.Text = "Relaterte jobber";
            this.groupRelatedJobsList.Dock = DockStyle.Fill;
            this.groupRelatedJobsList.Controls.Add(this.gridControl1);
            this.groupRelatedJobsList.Controls.Add(pan_buttons);

            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl1);
            this.splitContainerControl1.Panel2.Controls.Add(this.groupRelatedJobsList);

            this.Name = "RelatedJobsForm";
            this.ClientSize = new Size(1300, 820);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl1.SplitterPosition = 420;
            this.Load += new EventHandler(this.RelatedJobsForm_Load);
        }

        private GridColumn NewColumn(string s_name, string s_field, string s_caption, RepositoryItem edit)
        {
            GridColumn col = new GridColumn();
            SetColumn(col, s_name, s_field, s_caption, edit);
            return col;
        }

        private static void SetColumn(GridColumn col, string s_name, string s_field, string s_caption, RepositoryItem edit)
        {
            col.Name = s_name;
            col.FieldName = s_field;
            col.Caption = s_caption;
            col.ColumnEdit = edit;
            col.Visible = true;
        }

        private RepositoryItemLookUpEdit PersonLookUp(string s_name)
        {
            RepositoryItemLookUpEdit edit = new RepositoryItemLookUpEdit();
            edit.Name = s_name;
            edit.DataSource = this.personBindingSource;
            edit.DisplayMember = "Name";
            edit.ValueMember = "Name";
            edit.NullText = "";
            return edit;
        }

        private RepositoryItemLookUpEdit DepartmentLookUp(string s_name)
        {
            RepositoryItemLookUpEdit edit = new RepositoryItemLookUpEdit();
            edit.Name = s_name;
            edit.DataSource = this.codeBindingSource;
            edit.DisplayMember = "Description";
            edit.ValueMember = "CodeValue";
            edit.NullText = "";
            return edit;
        }

        private static LabelControl NewLabel(string s_name, string s_text, int x, int y)
        {
            LabelControl lab = new LabelControl();
            lab.Name = s_name;
            lab.Text = s_text;
            lab.Location = new Point(x, y);
            lab.AutoSize = true;
            return lab;
        }

        private TextEdit NewText(string s_name, string s_member, int x, int y, bool b_readonly)
        {
            TextEdit edit = new TextEdit();
            edit.Name = s_name;
            edit.Location = new Point(x, y);
            edit.Size = new Size(110, 20);
            edit.Properties.ReadOnly = b_readonly;
            edit.DataBindings.Add(new Binding("EditValue", this.relatedJobBindingSourceForm, s_member, true));
            if (x < 300)
                edit.Width = 240;
            return edit;
        }

        private LookUpEdit NewLookUp(string s_name, string s_member, int x, int y, bool b_department)
        {
            LookUpEdit edit = new LookUpEdit();
            edit.Name = s_name;
            edit.Location = new Point(x, y);
            edit.Size = new Size(b_department ? 200 : 240, 20);
            edit.Properties.DisplayMember = b_department ? "Description" : "Name";
            edit.Properties.ValueMember = b_department ? "CodeValue" : "Name";
            edit.Properties.NullText = "";
            edit.KeyDown += new KeyEventHandler(this.DeleteControlContent);
            edit.DataBindings.Add(new Binding("EditValue", this.relatedJobBindingSourceForm, s_member, true));
            return edit;
        }

        private DateEdit NewDate(string s_name, string s_member, int x, int y)
        {
            DateEdit edit = new DateEdit();
            edit.Name = s_name;
            edit.Location = new Point(x, y);
            edit.Size = new Size(200, 20);
            edit.DataBindings.Add(new Binding("EditValue", this.relatedJobBindingSourceForm, s_member, true));
            return edit;
        }

        private static SimpleButton NewButton(string s_name, string s_text, int x, int y, EventHandler click)
        {
            SimpleButton btn = new SimpleButton();
            btn.Name = s_name;
            btn.Text = s_text;
            btn.Location = new Point(x, y);
            btn.Size = new Size(130, 24);
            btn.Click += click;
            return btn;
        }
    }
}
