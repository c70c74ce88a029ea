namespace SeldaNex.MessageGUI
{
    partial class BudgetMessageGrid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetMessageGrid));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.budgetMessageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatusCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalCompletionYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.budgetPriorityCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.internalPriorityCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCauseCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel1Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel2Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel3Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel4Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel5Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel6Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel7Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel8Code = new DevExpress.XtraGrid.Columns.GridColumn();
            this.equipmentNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObjectMissing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExternalServiceDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaterialDesription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.reportToRevisionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.needsDownTiimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.expectedDownTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.downTimeUnitCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.circumstanceCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalStartMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptimalCompletionMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.activityCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sumInternalHoursColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaseHandlerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResourceEstimates = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colMessageTypeCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipmentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEquipment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttachments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colEquipmentCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEvaluationResponsibleCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.shaCoordinatorNeededColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.parkbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.activatebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.assignbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.recommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.notrecommendbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.excelexport = new DevExpress.XtraBars.BarButtonItem();
            this.duplicateMessageBtn = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.colWorkOrderId = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1589, 41);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(6, 6);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(81, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Overskrift";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.budgetMessageBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl1.Location = new System.Drawing.Point(0, 41);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControl1.MenuManager = this.barManager1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.gridControl1.Size = new System.Drawing.Size(1589, 489);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // budgetMessageBindingSource
            // 
            this.budgetMessageBindingSource.DataSource = typeof(MessageDataManagement.Models.BudgetMessageWithResources);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatusCode,
            this.colOptimalCompletionYear,
            this.colDepartmentCode,
            this.budgetPriorityCodeColumn,
            this.internalPriorityCodeColumn,
            this.colToDepartment,
            this.colCauseCode,
            this.colPriorityCode,
            this.colLevel1Code,
            this.colLevel2Code,
            this.colLevel3Code,
            this.colLevel4Code,
            this.colLevel5Code,
            this.colLevel6Code,
            this.colLevel7Code,
            this.colLevel8Code,
            this.equipmentNameColumn,
            this.colPriorityCategory,
            this.colObjectDescription,
            this.colObjectCode,
            this.colObjectMissing,
            this.colExternalServiceDescription,
            this.colMaterialDesription,
            this.colEstimatedCost,
            this.reportToRevisionColumn,
            this.needsDownTiimeColumn,
            this.expectedDownTimeColumn,
            this.downTimeUnitCodeColumn,
            this.circumstanceCodeColumn,
            this.colOptimalStartMonth,
            this.colOptimalCompletionMonth,
            this.activityCodeColumn,
            this.sumInternalHoursColumn,
            this.colCaseHandlerCode,
            this.colResourceEstimates,
            this.colMessageTypeCode,
            this.colName,
            this.colDescription,
            this.colEquipmentId,
            this.colEquipment,
            this.colAttachments,
            this.colEquipmentCode,
            this.colId,
            this.colCreatedBy,
            this.colCreatedDate,
            this.colModifiedBy,
            this.colModifiedDate,
            this.colEvaluationResponsibleCode,
            this.shaCoordinatorNeededColumn,
            this.colWorkOrderId});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsMenu.ShowConditionalFormattingItem = true;
            this.gridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            // 
            // colStatusCode
            // 
            this.colStatusCode.FieldName = "StatusCode";
            this.colStatusCode.Name = "colStatusCode";
            this.colStatusCode.Visible = true;
            this.colStatusCode.VisibleIndex = 0;
            // 
            // colOptimalCompletionYear
            // 
            this.colOptimalCompletionYear.FieldName = "OptimalCompletionYear";
            this.colOptimalCompletionYear.Name = "colOptimalCompletionYear";
            this.colOptimalCompletionYear.Visible = true;
            this.colOptimalCompletionYear.VisibleIndex = 1;
            // 
            // colDepartmentCode
            // 
            this.colDepartmentCode.FieldName = "DepartmentCode";
            this.colDepartmentCode.Name = "colDepartmentCode";
            this.colDepartmentCode.Visible = true;
            this.colDepartmentCode.VisibleIndex = 37;
            // 
            // budgetPriorityCodeColumn
            // 
            this.budgetPriorityCodeColumn.Caption = "Budsjettprioritet";
            this.budgetPriorityCodeColumn.FieldName = "BudgetPriorityCode";
            this.budgetPriorityCodeColumn.Name = "budgetPriorityCodeColumn";
            this.budgetPriorityCodeColumn.Visible = true;
            this.budgetPriorityCodeColumn.VisibleIndex = 3;
            // 
            // internalPriorityCodeColumn
            // 
            this.internalPriorityCodeColumn.Caption = "Intern prioritet";
            this.internalPriorityCodeColumn.FieldName = "InternalPriorityCode";
            this.internalPriorityCodeColumn.Name = "internalPriorityCodeColumn";
            this.internalPriorityCodeColumn.Visible = true;
            this.internalPriorityCodeColumn.VisibleIndex = 4;
            // 
            // colToDepartment
            // 
            this.colToDepartment.FieldName = "ToDepartment";
            this.colToDepartment.Name = "colToDepartment";
            this.colToDepartment.Visible = true;
            this.colToDepartment.VisibleIndex = 13;
            // 
            // colCauseCode
            // 
            this.colCauseCode.FieldName = "CauseCode";
            this.colCauseCode.Name = "colCauseCode";
            this.colCauseCode.Visible = true;
            this.colCauseCode.VisibleIndex = 14;
            // 
            // colPriorityCode
            // 
            this.colPriorityCode.FieldName = "PriorityCode";
            this.colPriorityCode.Name = "colPriorityCode";
            this.colPriorityCode.Visible = true;
            this.colPriorityCode.VisibleIndex = 15;
            // 
            // colLevel1Code
            // 
            this.colLevel1Code.Caption = "Driftsområde";
            this.colLevel1Code.FieldName = "Level1Code";
            this.colLevel1Code.Name = "colLevel1Code";
            this.colLevel1Code.Visible = true;
            this.colLevel1Code.VisibleIndex = 2;
            // 
            // colLevel2Code
            // 
            this.colLevel2Code.Caption = "Stasjonsgruppe";
            this.colLevel2Code.FieldName = "Level2Code";
            this.colLevel2Code.Name = "colLevel2Code";
            this.colLevel2Code.Visible = true;
            this.colLevel2Code.VisibleIndex = 5;
            // 
            // colLevel3Code
            // 
            this.colLevel3Code.Caption = "Område";
            this.colLevel3Code.FieldName = "Level3Code";
            this.colLevel3Code.Name = "colLevel3Code";
            this.colLevel3Code.Visible = true;
            this.colLevel3Code.VisibleIndex = 6;
            // 
            // colLevel4Code
            // 
            this.colLevel4Code.Caption = "Gruppe";
            this.colLevel4Code.FieldName = "Level4Code";
            this.colLevel4Code.Name = "colLevel4Code";
            this.colLevel4Code.Visible = true;
            this.colLevel4Code.VisibleIndex = 7;
            // 
            // colLevel5Code
            // 
            this.colLevel5Code.Caption = "Enhet";
            this.colLevel5Code.FieldName = "Level5Code";
            this.colLevel5Code.Name = "colLevel5Code";
            this.colLevel5Code.Visible = true;
            this.colLevel5Code.VisibleIndex = 8;
            // 
            // colLevel6Code
            // 
            this.colLevel6Code.Caption = "Komponent";
            this.colLevel6Code.FieldName = "Level6Code";
            this.colLevel6Code.Name = "colLevel6Code";
            this.colLevel6Code.Visible = true;
            this.colLevel6Code.VisibleIndex = 9;
            // 
            // colLevel7Code
            // 
            this.colLevel7Code.Caption = "Delkomponent";
            this.colLevel7Code.FieldName = "Level7Code";
            this.colLevel7Code.Name = "colLevel7Code";
            this.colLevel7Code.Visible = true;
            this.colLevel7Code.VisibleIndex = 10;
            // 
            // colLevel8Code
            // 
            this.colLevel8Code.Caption = "Del";
            this.colLevel8Code.FieldName = "Level8Code";
            this.colLevel8Code.Name = "colLevel8Code";
            this.colLevel8Code.Visible = true;
            this.colLevel8Code.VisibleIndex = 11;
            // 
            // equipmentNameColumn
            // 
            this.equipmentNameColumn.Caption = "Navn";
            this.equipmentNameColumn.FieldName = "EquipmentName";
            this.equipmentNameColumn.Name = "equipmentNameColumn";
            this.equipmentNameColumn.Visible = true;
            this.equipmentNameColumn.VisibleIndex = 12;
            // 
            // colPriorityCategory
            // 
            this.colPriorityCategory.FieldName = "PriorityCategory";
            this.colPriorityCategory.Name = "colPriorityCategory";
            this.colPriorityCategory.Visible = true;
            this.colPriorityCategory.VisibleIndex = 16;
            // 
            // colObjectDescription
            // 
            this.colObjectDescription.FieldName = "ObjectDescription";
            this.colObjectDescription.Name = "colObjectDescription";
            this.colObjectDescription.Visible = true;
            this.colObjectDescription.VisibleIndex = 17;
            // 
            // colObjectCode
            // 
            this.colObjectCode.FieldName = "ObjectCode";
            this.colObjectCode.Name = "colObjectCode";
            this.colObjectCode.Visible = true;
            this.colObjectCode.VisibleIndex = 18;
            // 
            // colObjectMissing
            // 
            this.colObjectMissing.FieldName = "ObjectMissing";
            this.colObjectMissing.Name = "colObjectMissing";
            this.colObjectMissing.Visible = true;
            this.colObjectMissing.VisibleIndex = 19;
            // 
            // colExternalServiceDescription
            // 
            this.colExternalServiceDescription.FieldName = "ExternalServiceDescription";
            this.colExternalServiceDescription.Name = "colExternalServiceDescription";
            this.colExternalServiceDescription.Visible = true;
            this.colExternalServiceDescription.VisibleIndex = 20;
            // 
            // colMaterialDesription
            // 
            this.colMaterialDesription.FieldName = "MaterialDesription";
            this.colMaterialDesription.Name = "colMaterialDesription";
            this.colMaterialDesription.Visible = true;
            this.colMaterialDesription.VisibleIndex = 21;
            // 
            // colEstimatedCost
            // 
            this.colEstimatedCost.DisplayFormat.FormatString = "n0";
            this.colEstimatedCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEstimatedCost.FieldName = "EstimatedCost";
            this.colEstimatedCost.Name = "colEstimatedCost";
            this.colEstimatedCost.Visible = true;
            this.colEstimatedCost.VisibleIndex = 22;
            // 
            // reportToRevisionColumn
            // 
            this.reportToRevisionColumn.Caption = "Meldes revisjonsportal";
            this.reportToRevisionColumn.FieldName = "ReportToRevision";
            this.reportToRevisionColumn.Name = "reportToRevisionColumn";
            this.reportToRevisionColumn.Visible = true;
            this.reportToRevisionColumn.VisibleIndex = 24;
            // 
            // needsDownTiimeColumn
            // 
            this.needsDownTiimeColumn.Caption = "Ute";
            this.needsDownTiimeColumn.FieldName = "NeedsDownTime";
            this.needsDownTiimeColumn.Name = "needsDownTiimeColumn";
            this.needsDownTiimeColumn.Visible = true;
            this.needsDownTiimeColumn.VisibleIndex = 25;
            // 
            // expectedDownTimeColumn
            // 
            this.expectedDownTimeColumn.Caption = "Nedetid";
            this.expectedDownTimeColumn.FieldName = "ExpectedDowntime";
            this.expectedDownTimeColumn.Name = "expectedDownTimeColumn";
            this.expectedDownTimeColumn.Visible = true;
            this.expectedDownTimeColumn.VisibleIndex = 26;
            // 
            // downTimeUnitCodeColumn
            // 
            this.downTimeUnitCodeColumn.Caption = "Nedetid - enhet";
            this.downTimeUnitCodeColumn.FieldName = "DowntimeUnitCode";
            this.downTimeUnitCodeColumn.Name = "downTimeUnitCodeColumn";
            this.downTimeUnitCodeColumn.Visible = true;
            this.downTimeUnitCodeColumn.VisibleIndex = 27;
            // 
            // circumstanceCodeColumn
            // 
            this.circumstanceCodeColumn.Caption = "Omstendighet";
            this.circumstanceCodeColumn.FieldName = "CircumstanceCode";
            this.circumstanceCodeColumn.Name = "circumstanceCodeColumn";
            this.circumstanceCodeColumn.Visible = true;
            this.circumstanceCodeColumn.VisibleIndex = 28;
            // 
            // colOptimalStartMonth
            // 
            this.colOptimalStartMonth.FieldName = "OptimalStartMonth";
            this.colOptimalStartMonth.Name = "colOptimalStartMonth";
            this.colOptimalStartMonth.Visible = true;
            this.colOptimalStartMonth.VisibleIndex = 23;
            // 
            // colOptimalCompletionMonth
            // 
            this.colOptimalCompletionMonth.FieldName = "OptimalCompletionMonth";
            this.colOptimalCompletionMonth.Name = "colOptimalCompletionMonth";
            this.colOptimalCompletionMonth.Visible = true;
            this.colOptimalCompletionMonth.VisibleIndex = 29;
            // 
            // activityCodeColumn
            // 
            this.activityCodeColumn.Caption = "Aktivitet";
            this.activityCodeColumn.FieldName = "ActivityCode";
            this.activityCodeColumn.Name = "activityCodeColumn";
            this.activityCodeColumn.Visible = true;
            this.activityCodeColumn.VisibleIndex = 31;
            // 
            // sumInternalHoursColumn
            // 
            this.sumInternalHoursColumn.Caption = "Sum - timer (EDR)";
            this.sumInternalHoursColumn.DisplayFormat.FormatString = "n0";
            this.sumInternalHoursColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sumInternalHoursColumn.FieldName = "SumInternalHours";
            this.sumInternalHoursColumn.Name = "sumInternalHoursColumn";
            this.sumInternalHoursColumn.Visible = true;
            this.sumInternalHoursColumn.VisibleIndex = 32;
            // 
            // colCaseHandlerCode
            // 
            this.colCaseHandlerCode.FieldName = "CaseHandlerCode";
            this.colCaseHandlerCode.Name = "colCaseHandlerCode";
            this.colCaseHandlerCode.Visible = true;
            this.colCaseHandlerCode.VisibleIndex = 30;
            // 
            // colResourceEstimates
            // 
            this.colResourceEstimates.ColumnEdit = this.repositoryItemTextEdit2;
            this.colResourceEstimates.FieldName = "ResourceEstimates";
            this.colResourceEstimates.Name = "colResourceEstimates";
            this.colResourceEstimates.Visible = true;
            this.colResourceEstimates.VisibleIndex = 33;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.DisplayFormat.FormatString = "SumResources";
            this.repositoryItemTextEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit2.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // colMessageTypeCode
            // 
            this.colMessageTypeCode.FieldName = "MessageTypeCode";
            this.colMessageTypeCode.Name = "colMessageTypeCode";
            this.colMessageTypeCode.Visible = true;
            this.colMessageTypeCode.VisibleIndex = 34;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 35;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 36;
            // 
            // colEquipmentId
            // 
            this.colEquipmentId.FieldName = "EquipmentId";
            this.colEquipmentId.Name = "colEquipmentId";
            this.colEquipmentId.Visible = true;
            this.colEquipmentId.VisibleIndex = 38;
            // 
            // colEquipment
            // 
            this.colEquipment.FieldName = "Equipment";
            this.colEquipment.Name = "colEquipment";
            this.colEquipment.Visible = true;
            this.colEquipment.VisibleIndex = 39;
            // 
            // colAttachments
            // 
            this.colAttachments.ColumnEdit = this.repositoryItemTextEdit1;
            this.colAttachments.FieldName = "Attachments";
            this.colAttachments.Name = "colAttachments";
            this.colAttachments.Visible = true;
            this.colAttachments.VisibleIndex = 40;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.DisplayFormat.FormatString = "NoOfAtt";
            this.repositoryItemTextEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit1.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
            // 
            // colEquipmentCode
            // 
            this.colEquipmentCode.FieldName = "EquipmentCode";
            this.colEquipmentCode.Name = "colEquipmentCode";
            this.colEquipmentCode.OptionsColumn.ReadOnly = true;
            this.colEquipmentCode.Visible = true;
            this.colEquipmentCode.VisibleIndex = 41;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 47;
            // 
            // colCreatedBy
            // 
            this.colCreatedBy.FieldName = "CreatedBy";
            this.colCreatedBy.Name = "colCreatedBy";
            this.colCreatedBy.Visible = true;
            this.colCreatedBy.VisibleIndex = 42;
            // 
            // colCreatedDate
            // 
            this.colCreatedDate.FieldName = "CreatedDate";
            this.colCreatedDate.Name = "colCreatedDate";
            this.colCreatedDate.Visible = true;
            this.colCreatedDate.VisibleIndex = 43;
            // 
            // colModifiedBy
            // 
            this.colModifiedBy.FieldName = "ModifiedBy";
            this.colModifiedBy.Name = "colModifiedBy";
            this.colModifiedBy.Visible = true;
            this.colModifiedBy.VisibleIndex = 44;
            // 
            // colModifiedDate
            // 
            this.colModifiedDate.FieldName = "ModifiedDate";
            this.colModifiedDate.Name = "colModifiedDate";
            this.colModifiedDate.Visible = true;
            this.colModifiedDate.VisibleIndex = 45;
            // 
            // colEvaluationResponsibleCode
            // 
            this.colEvaluationResponsibleCode.Caption = "Utredningsansvarlig";
            this.colEvaluationResponsibleCode.FieldName = "EvaluationResponsibleCode";
            this.colEvaluationResponsibleCode.Name = "colEvaluationResponsibleCode";
            this.colEvaluationResponsibleCode.Visible = true;
            this.colEvaluationResponsibleCode.VisibleIndex = 46;
            // 
            // shaCoordinatorNeededColumn
            // 
            this.shaCoordinatorNeededColumn.Caption = "Krever SHA-koordinator";
            this.shaCoordinatorNeededColumn.FieldName = "SHACoordinatorNeeded";
            this.shaCoordinatorNeededColumn.Name = "shaCoordinatorNeededColumn";
            this.shaCoordinatorNeededColumn.Visible = true;
            this.shaCoordinatorNeededColumn.VisibleIndex = 48;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.parkbarButtonItem,
            this.activatebarButtonItem,
            this.barButtonItem3,
            this.assignbarButtonItem,
            this.recommendbarButtonItem,
            this.notrecommendbarButtonItem,
            this.barButtonItem1,
            this.excelexport,
            this.duplicateMessageBtn});
            this.barManager1.MaxItemId = 9;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1589, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 530);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1589, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 530);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1589, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 530);
            // 
            // parkbarButtonItem
            // 
            this.parkbarButtonItem.Caption = "Parker";
            this.parkbarButtonItem.Id = 0;
            this.parkbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("parkbarButtonItem.ImageOptions.Image")));
            this.parkbarButtonItem.Name = "parkbarButtonItem";
            this.parkbarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.parkbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.parkbarButtonItem_ItemClick);
            // 
            // activatebarButtonItem
            // 
            this.activatebarButtonItem.Caption = "Til behandling";
            this.activatebarButtonItem.Id = 1;
            this.activatebarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("activatebarButtonItem.ImageOptions.Image")));
            this.activatebarButtonItem.Name = "activatebarButtonItem";
            this.activatebarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.activatebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.activatebarButtonItem_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "-";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // assignbarButtonItem
            // 
            this.assignbarButtonItem.Caption = "Tildel utredningsansvarlig";
            this.assignbarButtonItem.Id = 3;
            this.assignbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("assignbarButtonItem.ImageOptions.Image")));
            this.assignbarButtonItem.Name = "assignbarButtonItem";
            this.assignbarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.assignbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.assignbarButtonItem_ItemClick);
            // 
            // recommendbarButtonItem
            // 
            this.recommendbarButtonItem.Caption = "Anbefalt";
            this.recommendbarButtonItem.Id = 4;
            this.recommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("recommendbarButtonItem.ImageOptions.Image")));
            this.recommendbarButtonItem.Name = "recommendbarButtonItem";
            this.recommendbarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.recommendbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.recommendbarButtonItem_ItemClick);
            // 
            // notrecommendbarButtonItem
            // 
            this.notrecommendbarButtonItem.Caption = "Ikke anbefalt";
            this.notrecommendbarButtonItem.Id = 5;
            this.notrecommendbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("notrecommendbarButtonItem.ImageOptions.Image")));
            this.notrecommendbarButtonItem.Name = "notrecommendbarButtonItem";
            this.notrecommendbarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.notrecommendbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.notrecommendbarButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Eksporter til excel";
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.ImageOptions.Image = global::SeldaNex.Properties.Resources.ExcelSmall;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // excelexport
            // 
            this.excelexport.Caption = "Eksporter til excel";
            this.excelexport.Id = 7;
            this.excelexport.ImageOptions.Image = global::SeldaNex.Properties.Resources.ExcelSmall;
            this.excelexport.Name = "excelexport";
            this.excelexport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excelexport_ItemClick);
            // 
            // duplicateMessageBtn
            // 
            this.duplicateMessageBtn.Caption = "Dupliser sak";
            this.duplicateMessageBtn.Id = 8;
            this.duplicateMessageBtn.ImageOptions.Image = global::SeldaNex.Properties.Resources.COPY;
            this.duplicateMessageBtn.Name = "duplicateMessageBtn";
            this.duplicateMessageBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.duplicateMessageBtn_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.activatebarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.parkbarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.assignbarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.recommendbarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.notrecommendbarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.excelexport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.duplicateMessageBtn, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // colWorkOrderId
            // 
            this.colWorkOrderId.Caption = "Agresso AO";
            this.colWorkOrderId.FieldName = "WorkOrderId";
            this.colWorkOrderId.Name = "colWorkOrderId";
            this.colWorkOrderId.Visible = true;
            this.colWorkOrderId.VisibleIndex = 49;
            // 
            // BudgetMessageGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "BudgetMessageGrid";
            this.Size = new System.Drawing.Size(1589, 553);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.budgetMessageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource budgetMessageBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colToDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colCauseCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPriorityCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPriorityCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectCode;
        private DevExpress.XtraGrid.Columns.GridColumn colObjectMissing;
        private DevExpress.XtraGrid.Columns.GridColumn colExternalServiceDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colMaterialDesription;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedCost;
        private DevExpress.XtraGrid.Columns.GridColumn colOptimalStartMonth;
        private DevExpress.XtraGrid.Columns.GridColumn colOptimalCompletionMonth;
        private DevExpress.XtraGrid.Columns.GridColumn colOptimalCompletionYear;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceEstimates;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageTypeCode;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusCode;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartmentCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEquipmentId;
        private DevExpress.XtraGrid.Columns.GridColumn colEquipment;
        private DevExpress.XtraGrid.Columns.GridColumn colAttachments;
        private DevExpress.XtraGrid.Columns.GridColumn colEquipmentCode;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEvaluationResponsibleCode;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem parkbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem activatebarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem assignbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem recommendbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem notrecommendbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem excelexport;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colCaseHandlerCode;
        private DevExpress.XtraBars.BarButtonItem duplicateMessageBtn;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel1Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel2Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel3Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel4Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel5Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel6Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel7Code;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel8Code;
        private DevExpress.XtraGrid.Columns.GridColumn equipmentNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn reportToRevisionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn budgetPriorityCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn internalPriorityCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn needsDownTiimeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn expectedDownTimeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn downTimeUnitCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn circumstanceCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn activityCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sumInternalHoursColumn;
        private DevExpress.XtraGrid.Columns.GridColumn shaCoordinatorNeededColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkOrderId;
    }
}
