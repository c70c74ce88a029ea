namespace ElvoVel.View.WorkOrderViews {
    public partial class WorkOrderReport : DevExpress.XtraReports.UI.XtraReport, ElvoVel.BaseReport.IReportView {
        private void InitializeComponentPart6() {
            // 
            // level6Row
            // 
            this.level6Row.Dpi = 100F;
            this.level6Row.Name = "level6Row";
            this.level6Row.Weight = 0.99999971389782345D;
            this.level6Row.BeforePrint += this.level6Row_BeforePrint;
            // 
            // xrTableCell63
            // 
            this.xrTableCell63.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level6Prompt")});
            this.xrTableCell63.Dpi = 100F;
            this.xrTableCell63.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell63.Name = "xrTableCell63";
            this.xrTableCell63.StyleName = "TableLabel";
            this.xrTableCell63.Weight = 0.42399999553707324D;
            // 
            // xrTableCell64
            // 
            this.xrTableCell64.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level6Name")});
            this.xrTableCell64.Dpi = 100F;
            this.xrTableCell64.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell64.Name = "xrTableCell64";
            this.xrTableCell64.StyleName = "Default";
            this.xrTableCell64.Weight = 1.576000004462927D;
            // 
            // level7Row
            // 
            this.level7Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell65,
            this.xrTableCell66});
            this.level7Row.Dpi = 100F;
            this.level7Row.Name = "level7Row";
            this.level7Row.Weight = 0.99999971389782345D;
            this.level7Row.BeforePrint += this.level7Row_BeforePrint;
            // 
            // xrTableCell65
            // 
            this.xrTableCell65.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level7Prompt")});
            this.xrTableCell65.Dpi = 100F;
            this.xrTableCell65.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell65.Name = "xrTableCell65";
            this.xrTableCell65.StyleName = "TableLabel";
            this.xrTableCell65.Weight = 0.42399999553707324D;
            // 
            // xrTableCell66
            // 
            this.xrTableCell66.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level7Name")});
            this.xrTableCell66.Dpi = 100F;
            this.xrTableCell66.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell66.Name = "xrTableCell66";
            this.xrTableCell66.StyleName = "Default";
            this.xrTableCell66.Weight = 1.576000004462927D;
            // 
            // level8Row
            // 
            this.level8Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell67,
            this.xrTableCell68});
            this.level8Row.Dpi = 100F;
            this.level8Row.Name = "level8Row";
            this.level8Row.Weight = 1.0000000190735172D;
            this.level8Row.BeforePrint += this.level8Row_BeforePrint;
            // 
            // xrTableCell67
            // 
            this.xrTableCell67.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level8Prompt")});
            this.xrTableCell67.Dpi = 100F;
            this.xrTableCell67.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell67.Name = "xrTableCell67";
            this.xrTableCell67.StyleName = "TableLabel";
            this.xrTableCell67.Weight = 0.42400000860511538D;
            // 
            // xrTableCell68
            // 
            this.xrTableCell68.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level8Name")});
            this.xrTableCell68.Dpi = 100F;
            this.xrTableCell68.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell68.Name = "xrTableCell68";
            this.xrTableCell68.StyleName = "Default";
            this.xrTableCell68.Weight = 1.5759999913948846D;
            // 
            // manufactRow
            // 
            this.manufactRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ComponentManufacturer,
            this.xrTableCell128});
            this.manufactRow.Dpi = 100F;
            this.manufactRow.FormattingRules.Add(this.hideEmptyComponentManufacturerRow);
            this.manufactRow.Name = "manufactRow";
            this.manufactRow.Weight = 1.0000000190735172D;
            // 
            // WorkOrder_ComponentManufacturer
            // 
            this.WorkOrder_ComponentManufacturer.Dpi = 100F;
            this.WorkOrder_ComponentManufacturer.Font = new System.Drawing.Font("Arial", 9F);
            this.WorkOrder_ComponentManufacturer.Name = "WorkOrder_ComponentManufacturer";
            this.WorkOrder_ComponentManufacturer.StyleName = "TableLabel";
            this.WorkOrder_ComponentManufacturer.StylePriority.UseFont = false;
            this.WorkOrder_ComponentManufacturer.Text = "Fabrikat:";
            this.WorkOrder_ComponentManufacturer.Weight = 0.42400000860511538D;
            // 
            // xrTableCell128
            // 
            this.xrTableCell128.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentManufacturer")});
            this.xrTableCell128.Dpi = 100F;
            this.xrTableCell128.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell128.Name = "xrTableCell128";
            this.xrTableCell128.StyleName = "Default";
            this.xrTableCell128.StylePriority.UseFont = false;
            this.xrTableCell128.Text = "xrTableCell128";
            this.xrTableCell128.Weight = 1.5759999913948846D;
            // 
            // hideEmptyComponentManufacturerRow
            // 
            this.hideEmptyComponentManufacturerRow.Condition = "IsNullOrEmpty([ComponentManufacturer])";
            this.hideEmptyComponentManufacturerRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyComponentManufacturerRow.Name = "hideEmptyComponentManufacturerRow";
            // 
            // typeRow
            // 
            this.typeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ComponentType,
            this.xrTableCell130});
            this.typeRow.Dpi = 100F;
            this.typeRow.FormattingRules.Add(this.hideEmptyComponentTypeRow);
            this.typeRow.Name = "typeRow";
            this.typeRow.Weight = 1.0000000190735172D;
            // 
            // WorkOrder_ComponentType
            // 
            this.WorkOrder_ComponentType.Dpi = 100F;
            this.WorkOrder_ComponentType.Font = new System.Drawing.Font("Arial", 9F);
            this.WorkOrder_ComponentType.Name = "WorkOrder_ComponentType";
            this.WorkOrder_ComponentType.StyleName = "TableLabel";
            this.WorkOrder_ComponentType.StylePriority.UseFont = false;
            this.WorkOrder_ComponentType.Text = "Typebetegnelse:";
            this.WorkOrder_ComponentType.Weight = 0.42400000860511538D;
            // 
            // xrTableCell130
            // 
            this.xrTableCell130.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentType")});
            this.xrTableCell130.Dpi = 100F;
            this.xrTableCell130.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell130.Name = "xrTableCell130";
            this.xrTableCell130.StyleName = "Default";
            this.xrTableCell130.StylePriority.UseFont = false;
            this.xrTableCell130.Text = "xrTableCell130";
            this.xrTableCell130.Weight = 1.5759999913948846D;
            // 
            // hideEmptyComponentTypeRow
            // 
            this.hideEmptyComponentTypeRow.Condition = "IsNullOrEmpty([ComponentType])";
            this.hideEmptyComponentTypeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyComponentTypeRow.Name = "hideEmptyComponentTypeRow";
            // 
            // serialRow
            // 
            this.serialRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ComponentSerialNumber,
            this.xrTableCell236});
            this.serialRow.Dpi = 100F;
            this.serialRow.FormattingRules.Add(this.hideEmptyComponentSerialNumberRow);
            this.serialRow.Name = "serialRow";
            this.serialRow.Weight = 1.0000000190735172D;
            // 
            // WorkOrder_ComponentSerialNumber
            // 
            this.WorkOrder_ComponentSerialNumber.Dpi = 100F;
            this.WorkOrder_ComponentSerialNumber.Font = new System.Drawing.Font("Arial", 9F);
            this.WorkOrder_ComponentSerialNumber.Name = "WorkOrder_ComponentSerialNumber";
            this.WorkOrder_ComponentSerialNumber.StyleName = "TableLabel";
            this.WorkOrder_ComponentSerialNumber.StylePriority.UseFont = false;
            this.WorkOrder_ComponentSerialNumber.Text = "Serienummer:";
            this.WorkOrder_ComponentSerialNumber.Weight = 0.42400000860511538D;
            // 
            // xrTableCell236
            // 
            this.xrTableCell236.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentSerialNumber")});
            this.xrTableCell236.Dpi = 100F;
            this.xrTableCell236.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell236.Name = "xrTableCell236";
            this.xrTableCell236.StyleName = "Default";
            this.xrTableCell236.StylePriority.UseFont = false;
            this.xrTableCell236.Text = "xrTableCell236";
            this.xrTableCell236.Weight = 1.5759999913948846D;
            // 
            // hideEmptyComponentSerialNumberRow
            // 
            this.hideEmptyComponentSerialNumberRow.Condition = "IsNullOrEmpty([ComponentSerialNumber])";
            this.hideEmptyComponentSerialNumberRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyComponentSerialNumberRow.Name = "hideEmptyComponentSerialNumberRow";
            // 
            // hideEmptyJobCodeRow
            // 
            this.hideEmptyJobCodeRow.Condition = "IsNullOrEmpty([JobCode])";
            this.hideEmptyJobCodeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyJobCodeRow.Name = "hideEmptyJobCodeRow";
            // 
            // hideEmptyJobNumberRow
            // 
            this.hideEmptyJobNumberRow.Condition = "IsNullOrEmpty([JobNumber])";
            this.hideEmptyJobNumberRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyJobNumberRow.Name = "hideEmptyJobNumberRow";
            // 
            // xrTable13
            // 
            this.xrTable13.BackColor = System.Drawing.Color.Transparent;
            this.xrTable13.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable13.BorderWidth = 1F;
            this.xrTable13.Dpi = 100F;
            this.xrTable13.LocationFloat = new DevExpress.Utils.PointFloat(312.5F, 312.5F);
            this.xrTable13.Name = "xrTable13";
            this.xrTable13.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.createdByRow,
            this.createdDateRow,
            this.changedByRow,
            this.changedDateRow});
            this.xrTable13.SizeF = new System.Drawing.SizeF(312.5F, 100F);
            this.xrTable13.StylePriority.UseBackColor = false;
            this.xrTable13.StylePriority.UseBorders = false;
            this.xrTable13.StylePriority.UseBorderWidth = false;
            // 
            // createdByRow
            // 
            this.createdByRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_CreatedBy,
            this.xrTableCell80});
            this.createdByRow.Dpi = 100F;
            this.createdByRow.FormattingRules.Add(this.hideEmptyCreatedByRow);
            this.createdByRow.Name = "createdByRow";
            this.createdByRow.Weight = 1.0000003814698721D;
            // 
            // WorkOrder_CreatedBy
            // 
            this.WorkOrder_CreatedBy.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_CreatedBy.Dpi = 100F;
            this.WorkOrder_CreatedBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_CreatedBy.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_CreatedBy.Name = "WorkOrder_CreatedBy";
            this.WorkOrder_CreatedBy.StyleName = "TableLabel";
            this.WorkOrder_CreatedBy.Text = "Opprettet av:";
            this.WorkOrder_CreatedBy.Weight = 0.85437019280748816D;
            // 
            // xrTableCell80
            // 
            this.xrTableCell80.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell80.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CreatedBy")});
            this.xrTableCell80.Dpi = 100F;
            this.xrTableCell80.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell80.Name = "xrTableCell80";
            this.xrTableCell80.StyleName = "Default";
            this.xrTableCell80.StylePriority.UseBorders = false;
            this.xrTableCell80.Weight = 1.1606538319698803D;
            // 
            // hideEmptyCreatedByRow
            // 
            this.hideEmptyCreatedByRow.Condition = "IsNullOrEmpty([CreatedBy])";
            this.hideEmptyCreatedByRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyCreatedByRow.Name = "hideEmptyCreatedByRow";
            // 
            // createdDateRow
            // 
            this.createdDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_CreatedDate,
            this.xrTableCell82});
            this.createdDateRow.Dpi = 100F;
            this.createdDateRow.FormattingRules.Add(this.hideEmptyCreatedDateRow);
            this.createdDateRow.Name = "createdDateRow";
            this.createdDateRow.Weight = 1.0000003814698721D;
            // 
            // WorkOrder_CreatedDate
            // 
            this.WorkOrder_CreatedDate.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_CreatedDate.Dpi = 100F;
            this.WorkOrder_CreatedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_CreatedDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_CreatedDate.Name = "WorkOrder_CreatedDate";
            this.WorkOrder_CreatedDate.StyleName = "TableLabel";
            this.WorkOrder_CreatedDate.Text = "Opprettet dato:";
            this.WorkOrder_CreatedDate.Weight = 0.85437019280748816D;
            // 
            // xrTableCell82
            // 
            this.xrTableCell82.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell82.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CreatedDate", "{0:d}")});
            this.xrTableCell82.Dpi = 100F;
            this.xrTableCell82.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell82.Name = "xrTableCell82";
            this.xrTableCell82.StyleName = "Default";
            this.xrTableCell82.StylePriority.UseBorders = false;
            this.xrTableCell82.Weight = 1.1606538319698803D;
            // 
            // hideEmptyCreatedDateRow
            // 
            this.hideEmptyCreatedDateRow.Condition = "IsNull([CreatedDate])";
            this.hideEmptyCreatedDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyCreatedDateRow.Name = "hideEmptyCreatedDateRow";
            // 
            // changedByRow
            // 
            this.changedByRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ChangedBy,
            this.xrTableCell84});
            this.changedByRow.Dpi = 100F;
            this.changedByRow.FormattingRules.Add(this.hideEmptyChangedByRow);
            this.changedByRow.Name = "changedByRow";
            this.changedByRow.Weight = 1.0000003814698721D;
            // 
            // WorkOrder_ChangedBy
            // 
            this.WorkOrder_ChangedBy.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_ChangedBy.Dpi = 100F;
            this.WorkOrder_ChangedBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_ChangedBy.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ChangedBy.Name = "WorkOrder_ChangedBy";
            this.WorkOrder_ChangedBy.StyleName = "TableLabel";
            this.WorkOrder_ChangedBy.Text = "Endret av:";
            this.WorkOrder_ChangedBy.Weight = 0.85437019280748816D;
            // 
            // xrTableCell84
            // 
            this.xrTableCell84.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell84.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ChangedBy")});
            this.xrTableCell84.Dpi = 100F;
            this.xrTableCell84.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell84.Name = "xrTableCell84";
            this.xrTableCell84.StyleName = "Default";
            this.xrTableCell84.StylePriority.UseBorders = false;
            this.xrTableCell84.Weight = 1.1606538319698803D;
            // 
            // hideEmptyChangedByRow
            // 
            this.hideEmptyChangedByRow.Condition = "IsNullOrEmpty([ChangedBy])";
            this.hideEmptyChangedByRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyChangedByRow.Name = "hideEmptyChangedByRow";
            // 
            // changedDateRow
            // 
            this.changedDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ChangedDate,
            this.xrTableCell86});
            this.changedDateRow.Dpi = 100F;
            this.changedDateRow.FormattingRules.Add(this.hideEmptyChangedDateRow);
            this.changedDateRow.Name = "changedDateRow";
            this.changedDateRow.Weight = 1.0000003814698721D;
            // 
            // WorkOrder_ChangedDate
            // 
            this.WorkOrder_ChangedDate.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_ChangedDate.Dpi = 100F;
            this.WorkOrder_ChangedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_ChangedDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ChangedDate.Name = "WorkOrder_ChangedDate";
            this.WorkOrder_ChangedDate.StyleName = "TableLabel";
            this.WorkOrder_ChangedDate.Text = "Endret dato:";
            this.WorkOrder_ChangedDate.Weight = 0.8543702031796154D;
            // 
            // xrTableCell86
            // 
            this.xrTableCell86.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell86.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ChangedDate", "{0:d}")});
            this.xrTableCell86.Dpi = 100F;
            this.xrTableCell86.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell86.Name = "xrTableCell86";
            this.xrTableCell86.StyleName = "Default";
            this.xrTableCell86.StylePriority.UseBorders = false;
            this.xrTableCell86.Weight = 1.1606538215977529D;
            // 
            // hideEmptyChangedDateRow
            // 
            this.hideEmptyChangedDateRow.Condition = "IsNull([ChangedDate])";
            this.hideEmptyChangedDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyChangedDateRow.Name = "hideEmptyChangedDateRow";
            // 
            // xrTable14
            // 
            this.xrTable14.BackColor = System.Drawing.Color.Transparent;
            this.xrTable14.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable14.BorderWidth = 1F;
            this.xrTable14.Dpi = 100F;
            this.xrTable14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 312.5F);
            this.xrTable14.Name = "xrTable14";
            this.xrTable14.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.statusRow,
            this.systemStatusRow,
            this.workOrderTypeRow,
            this.altJobCodeRow});
            this.xrTable14.SizeF = new System.Drawing.SizeF(312.5F, 100F);
            this.xrTable14.StylePriority.UseBackColor = false;
            this.xrTable14.StylePriority.UseBorders = false;
            this.xrTable14.StylePriority.UseBorderWidth = false;
            // 
            // statusRow
            // 
            this.statusRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_Status,
            this.xrTableCell88});
            this.statusRow.Dpi = 100F;
            this.statusRow.FormattingRules.Add(this.hideEmptyStatusRow);
            this.statusRow.Name = "statusRow";
            this.statusRow.Weight = 1D;
            // 
            // WorkOrder_Status
            // 
            this.WorkOrder_Status.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_Status.Dpi = 100F;
            this.WorkOrder_Status.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Status.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Status.Name = "WorkOrder_Status";
            this.WorkOrder_Status.StyleName = "TableLabel";
            this.WorkOrder_Status.Text = "Status:";
            this.WorkOrder_Status.Weight = 0.8391533255192783D;
            // 
            // xrTableCell88
            // 
            this.xrTableCell88.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell88.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "StatusText")});
            this.xrTableCell88.Dpi = 100F;
            this.xrTableCell88.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell88.Name = "xrTableCell88";
            this.xrTableCell88.StyleName = "Default";
            this.xrTableCell88.StylePriority.UseBorders = false;
            this.xrTableCell88.Weight = 1.1399818930242154D;
            // 
            // hideEmptyStatusRow
            // 
            this.hideEmptyStatusRow.Condition = "IsNullOrEmpty([StatusText])";
            this.hideEmptyStatusRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyStatusRow.Name = "hideEmptyStatusRow";
            // 
            // systemStatusRow
            // 
            this.systemStatusRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_SystemStatus,
            this.xrTableCell90});
            this.systemStatusRow.Dpi = 100F;
            this.systemStatusRow.FormattingRules.Add(this.hideEmptySystemStatusRow);
            this.systemStatusRow.Name = "systemStatusRow";
            this.systemStatusRow.Weight = 1D;
            // 
            // WorkOrder_SystemStatus
            // 
            this.WorkOrder_SystemStatus.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_SystemStatus.Dpi = 100F;
            this.WorkOrder_SystemStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_SystemStatus.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_SystemStatus.Name = "WorkOrder_SystemStatus";
            this.WorkOrder_SystemStatus.StyleName = "TableLabel";
            this.WorkOrder_SystemStatus.Text = "Godkjenning:";
            this.WorkOrder_SystemStatus.Weight = 0.8391533255192783D;
            // 
            // xrTableCell90
            // 
            this.xrTableCell90.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell90.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SystemStatusText")});
            this.xrTableCell90.Dpi = 100F;
            this.xrTableCell90.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell90.Name = "xrTableCell90";
            this.xrTableCell90.StyleName = "Default";
            this.xrTableCell90.StylePriority.UseBorders = false;
            this.xrTableCell90.Weight = 1.1399818930242154D;
            // 
            // hideEmptySystemStatusRow
            // 
            this.hideEmptySystemStatusRow.Condition = "IsNullOrEmpty([SystemStatusText])";
            this.hideEmptySystemStatusRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptySystemStatusRow.Name = "hideEmptySystemStatusRow";
            // 
            // workOrderTypeRow
            // 
            this.workOrderTypeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_WorkOrderType,
            this.xrTableCell92});
            this.workOrderTypeRow.Dpi = 100F;
            this.workOrderTypeRow.FormattingRules.Add(this.hideEmptyWorkOrderTypeRow);
            this.workOrderTypeRow.Name = "workOrderTypeRow";
            this.workOrderTypeRow.Weight = 1D;
            // 
            // WorkOrder_WorkOrderType
            // 
            this.WorkOrder_WorkOrderType.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_WorkOrderType.Dpi = 100F;
            this.WorkOrder_WorkOrderType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_WorkOrderType.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_WorkOrderType.Name = "WorkOrder_WorkOrderType";
            this.WorkOrder_WorkOrderType.StyleName = "TableLabel";
            this.WorkOrder_WorkOrderType.Text = "Type:";
            this.WorkOrder_WorkOrderType.Weight = 0.8391533255192783D;
            // 
            // xrTableCell92
            // 
            this.xrTableCell92.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell92.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "WorkOrderType")});
            this.xrTableCell92.Dpi = 100F;
            this.xrTableCell92.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell92.Name = "xrTableCell92";
            this.xrTableCell92.StyleName = "Default";
            this.xrTableCell92.StylePriority.UseBorders = false;
            this.xrTableCell92.Weight = 1.1399818930242152D;
            // 
            // hideEmptyWorkOrderTypeRow
            // 
            this.hideEmptyWorkOrderTypeRow.Condition = "IsNullOrEmpty([WorkOrderType])";
            this.hideEmptyWorkOrderTypeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyWorkOrderTypeRow.Name = "hideEmptyWorkOrderTypeRow";
            // 
            // altJobCodeRow
            // 
            this.altJobCodeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_AlternativeJobCode,
            this.xrTableCell94});
            this.altJobCodeRow.Dpi = 100F;
            this.altJobCodeRow.FormattingRules.Add(this.hideEmptyAlternativeJobCodeRow);
            this.altJobCodeRow.Name = "altJobCodeRow";
            this.altJobCodeRow.Weight = 1D;
            // 
            // WorkOrder_AlternativeJobCode
            // 
            this.WorkOrder_AlternativeJobCode.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_AlternativeJobCode.Dpi = 100F;
            this.WorkOrder_AlternativeJobCode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_AlternativeJobCode.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_AlternativeJobCode.Name = "WorkOrder_AlternativeJobCode";
            this.WorkOrder_AlternativeJobCode.StyleName = "TableLabel";
            this.WorkOrder_AlternativeJobCode.Text = "Alt. arb. ordr. kode:";
            this.WorkOrder_AlternativeJobCode.Weight = 0.8391533288839009D;
            // 
            // xrTableCell94
            // 
            this.xrTableCell94.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell94.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "AlternativeJobCode")});
            this.xrTableCell94.Dpi = 100F;
            this.xrTableCell94.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell94.Name = "xrTableCell94";
            this.xrTableCell94.StyleName = "Default";
            this.xrTableCell94.StylePriority.UseBorders = false;
            this.xrTableCell94.Weight = 1.1399818896595928D;
            // 
            // hideEmptyAlternativeJobCodeRow
            // 
            this.hideEmptyAlternativeJobCodeRow.Condition = "IsNullOrEmpty([AlternativeJobCode])";
            this.hideEmptyAlternativeJobCodeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyAlternativeJobCodeRow.Name = "hideEmptyAlternativeJobCodeRow";
            // 
            // xrLabel15
            // 
            this.xrLabel15.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Name")});
            this.xrLabel15.Dpi = 100F;
            this.xrLabel15.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel15.SizeF = new System.Drawing.SizeF(625F, 50F);
            this.xrLabel15.StyleName = "Header1";
            this.xrLabel15.Text = "xrLabel25";
            // 
            // Ressurser
            // 
            this.Ressurser.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail13,
            this.PersonnellEstimated,
            this.ArticlesEstimated,
            this.PersonnellUsed,
            this.ArticlesUsed,
            this.Tools,
            this.OtherCostsEstimated,
            this.OtherCostsUsed,
            this.ReportHeader17});
            this.Ressurser.DataMember = "Resources";
            this.Ressurser.DataSource = this.objectDataSource1;
            this.Ressurser.Dpi = 100F;
            this.Ressurser.Expanded = false;
            this.Ressurser.FormattingRules.Add(this.hideEmptyResources);
            this.Ressurser.Level = 10;
            this.Ressurser.Name = "Ressurser";
            this.Ressurser.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail13
            // 
            this.Detail13.Dpi = 100F;
            this.Detail13.HeightF = 0F;
            this.Detail13.KeepTogether = true;
            this.Detail13.Name = "Detail13";
            // 
            // PersonnellEstimated
            // 
            this.PersonnellEstimated.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.GroupHeader7});
            this.PersonnellEstimated.DataMember = "Resources.Personnell";
            this.PersonnellEstimated.DataSource = this.objectDataSource1;
            this.PersonnellEstimated.Dpi = 100F;
            this.PersonnellEstimated.FormattingRules.Add(this.hideWhenExecuted);
            this.PersonnellEstimated.FormattingRules.Add(this.showWhenNotExecuted);
            this.PersonnellEstimated.Level = 0;
            this.PersonnellEstimated.Name = "PersonnellEstimated";
            this.PersonnellEstimated.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable8});
            this.Detail1.Dpi = 100F;
            this.Detail1.HeightF = 100F;
            this.Detail1.Name = "Detail1";
            // 
            // xrTable8
            // 
            this.xrTable8.Dpi = 100F;
            this.xrTable8.EvenStyleName = "EvenTableRow";
            this.xrTable8.KeepTogether = true;
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.OddStyleName = "OddTableRow";
            this.xrTable8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13,
            this.xrTableRow18,
            this.xrTableRow19,
            this.xrTableRow20});
            this.xrTable8.SizeF = new System.Drawing.SizeF(625F, 100F);
            this.xrTable8.StyleName = "Default";
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell163,
            this.xrTableCell164,
            this.xrTableCell165,
            this.xrTableCell166});
            this.xrTableRow13.Dpi = 100F;
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.StylePriority.UsePadding = false;
            this.xrTableRow13.Weight = 0.99999999999999989D;
            // 
            // xrTableCell163
            // 
            this.xrTableCell163.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Name")});
            this.xrTableCell163.Dpi = 100F;
            this.xrTableCell163.Name = "xrTableCell163";
            this.xrTableCell163.Weight = 1.9999999059788844D;
            // 
            // xrTableCell164
            // 
            this.xrTableCell164.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Date", "{0:d}")});
            this.xrTableCell164.Dpi = 100F;
            this.xrTableCell164.Name = "xrTableCell164";
            this.xrTableCell164.Weight = 0.5119999843119948D;
            // 
            // xrTableCell165
            // 
            this.xrTableCell165.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.NoOfPersonsEstimatedText")});
            this.xrTableCell165.Dpi = 100F;
            this.xrTableCell165.Name = "xrTableCell165";
            this.xrTableCell165.Text = "[]";
            this.xrTableCell165.Weight = 0.744000000781572D;
            // 
            // xrTableCell166
            // 
            this.xrTableCell166.Dpi = 100F;
            this.xrTableCell166.Name = "xrTableCell166";
            this.xrTableCell166.Weight = 0.7440001089275488D;
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell167,
            this.xrTableCell168,
            this.xrTableCell169,
            this.xrTableCell170});
            this.xrTableRow18.Dpi = 100F;
            this.xrTableRow18.Name = "xrTableRow18";
            this.xrTableRow18.StylePriority.UsePadding = false;
            this.xrTableRow18.Weight = 1D;
            // 
            // xrTableCell167
            // 
            this.xrTableCell167.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Note")});
            this.xrTableCell167.Dpi = 100F;
            this.xrTableCell167.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell167.Name = "xrTableCell167";
            this.xrTableCell167.StyleName = "TableNote";
            this.xrTableCell167.Text = "xrTableCell165";
            this.xrTableCell167.Weight = 1.9999999977165739D;
            // 
            // xrTableCell168
            // 
            this.xrTableCell168.Dpi = 100F;
            this.xrTableCell168.Name = "xrTableCell168";
            this.xrTableCell168.Weight = 0.5119999899190523D;
            // 
            // xrTableCell169
            // 
            this.xrTableCell169.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.HoursEstimatedText")});
            this.xrTableCell169.Dpi = 100F;
            this.xrTableCell169.Name = "xrTableCell169";
            this.xrTableCell169.Weight = 0.7440000032735978D;
            // 
            // xrTableCell170
            // 
            this.xrTableCell170.Dpi = 100F;
            this.xrTableCell170.Name = "xrTableCell170";
            this.xrTableCell170.Weight = 0.7440000090907762D;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell171,
            this.xrTableCell172,
            this.xrTableCell173,
            this.xrTableCell183});
            this.xrTableRow19.Dpi = 100F;
            this.xrTableRow19.Name = "xrTableRow19";
            this.xrTableRow19.Weight = 0.99999999999999978D;
            // 
            // xrTableCell171
            // 
            this.xrTableCell171.Dpi = 100F;
            this.xrTableCell171.Name = "xrTableCell171";
            this.xrTableCell171.Weight = 2.000000058493663D;
            // 
            // xrTableCell172
            // 
            this.xrTableCell172.Dpi = 100F;
            this.xrTableCell172.Name = "xrTableCell172";
            this.xrTableCell172.Weight = 0.5119999789045976D;
            // 
            // xrTableCell173
            // 
            this.xrTableCell173.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.UnitPriceEstimatedText")});
            this.xrTableCell173.Dpi = 100F;
            this.xrTableCell173.Name = "xrTableCell173";
            this.xrTableCell173.Weight = 0.7440000020275847D;
            // 
            // xrTableCell183
            // 
            this.xrTableCell183.Dpi = 100F;
            this.xrTableCell183.Name = "xrTableCell183";
            this.xrTableCell183.Weight = 0.7439999605741547D;
            // 
            // xrTableRow20
            // 
            this.xrTableRow20.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell184,
            this.xrTableCell185,
            this.xrTableCell195,
            this.xrTableCell196});
            this.xrTableRow20.Dpi = 100F;
            this.xrTableRow20.Name = "xrTableRow20";
            this.xrTableRow20.Weight = 1D;
            // 
            // xrTableCell184
            // 
            this.xrTableCell184.Dpi = 100F;
            this.xrTableCell184.Name = "xrTableCell184";
            this.xrTableCell184.Weight = 2.000000058493663D;
            // 
            // xrTableCell185
            // 
            this.xrTableCell185.Dpi = 100F;
            this.xrTableCell185.Name = "xrTableCell185";
            this.xrTableCell185.Weight = 0.5119999789045976D;
            // 
            // xrTableCell195
            // 
            this.xrTableCell195.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.EstimatedAmountText")});
            this.xrTableCell195.Dpi = 100F;
            this.xrTableCell195.Name = "xrTableCell195";
            this.xrTableCell195.Weight = 0.7440000020275847D;
            // 
            // xrTableCell196
            // 
            this.xrTableCell196.Dpi = 100F;
            this.xrTableCell196.Name = "xrTableCell196";
            this.xrTableCell196.Weight = 0.7439999605741547D;
            // 
            // GroupHeader7
            // 
            this.GroupHeader7.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable10,
            this.WorkOrderResources_PersonnellEstimated});
            this.GroupHeader7.Dpi = 100F;
            this.GroupHeader7.HeightF = 93F;
            this.GroupHeader7.KeepTogether = true;
            this.GroupHeader7.Name = "GroupHeader7";
            // 
            // xrTable10
            // 
            this.xrTable10.Dpi = 100F;
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49999F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow26});
            this.xrTable10.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable10.StyleName = "TableHeader";
            // 
            // xrTableRow26
            // 
            this.xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_PersonnellEstimated_Description,
            this.WorkOrderResources_PersonnellEstimated_Date,
            this.WorkOrderResources_PersonnellEstimated_EstimatedAmount,
            this.WorkOrderResources_PersonnellEstimated_UsedAmount});
            this.xrTableRow26.Dpi = 100F;
            this.xrTableRow26.Name = "xrTableRow26";
            this.xrTableRow26.Weight = 1D;
            // 
            // WorkOrderResources_PersonnellEstimated_Description
            // 
            this.WorkOrderResources_PersonnellEstimated_Description.Dpi = 100F;
            this.WorkOrderResources_PersonnellEstimated_Description.Name = "WorkOrderResources_PersonnellEstimated_Description";
            this.WorkOrderResources_PersonnellEstimated_Description.Text = "Beskrivelse";
            this.WorkOrderResources_PersonnellEstimated_Description.Weight = 1.4999995263138446D;
            // 
            // WorkOrderResources_PersonnellEstimated_Date
            // 
            this.WorkOrderResources_PersonnellEstimated_Date.Dpi = 100F;
            this.WorkOrderResources_PersonnellEstimated_Date.Name = "WorkOrderResources_PersonnellEstimated_Date";
            this.WorkOrderResources_PersonnellEstimated_Date.Text = "Dato";
            this.WorkOrderResources_PersonnellEstimated_Date.Weight = 0.38400013077692396D;
            // 
            // WorkOrderResources_PersonnellEstimated_EstimatedAmount
            // 
            this.WorkOrderResources_PersonnellEstimated_EstimatedAmount.Dpi = 100F;
            this.WorkOrderResources_PersonnellEstimated_EstimatedAmount.Name = "WorkOrderResources_PersonnellEstimated_EstimatedAmount";
            this.WorkOrderResources_PersonnellEstimated_EstimatedAmount.Text = "Estimert pris";
            this.WorkOrderResources_PersonnellEstimated_EstimatedAmount.Weight = 0.5579993284285238D;
            // 
            // WorkOrderResources_PersonnellEstimated_UsedAmount
            // 
            this.WorkOrderResources_PersonnellEstimated_UsedAmount.Dpi = 100F;
            this.WorkOrderResources_PersonnellEstimated_UsedAmount.Name = "WorkOrderResources_PersonnellEstimated_UsedAmount";
            this.WorkOrderResources_PersonnellEstimated_UsedAmount.Text = "Brukt mengde";
            this.WorkOrderResources_PersonnellEstimated_UsedAmount.Weight = 0.5580009397559683D;
            // 
            // WorkOrderResources_PersonnellEstimated
            // 
            this.WorkOrderResources_PersonnellEstimated.Dpi = 100F;
            this.WorkOrderResources_PersonnellEstimated.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_PersonnellEstimated.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_PersonnellEstimated.Name = "WorkOrderResources_PersonnellEstimated";
            this.WorkOrderResources_PersonnellEstimated.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_PersonnellEstimated.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_PersonnellEstimated.StyleName = "Header3";
            this.WorkOrderResources_PersonnellEstimated.Text = "Personell";
            // 
            // showWhenNotExecuted
            // 
            this.showWhenNotExecuted.Condition = "![IsExecuted]";
            this.showWhenNotExecuted.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.showWhenNotExecuted.Name = "showWhenNotExecuted";
            // 
            // ArticlesEstimated
            // 
            this.ArticlesEstimated.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail14,
            this.GroupHeader8});
            this.ArticlesEstimated.DataMember = "Resources.Articles";
            this.ArticlesEstimated.DataSource = this.objectDataSource1;
            this.ArticlesEstimated.Dpi = 100F;
            this.ArticlesEstimated.FormattingRules.Add(this.hideWhenExecuted);
            this.ArticlesEstimated.FormattingRules.Add(this.showWhenNotExecuted);
            this.ArticlesEstimated.Level = 2;
            this.ArticlesEstimated.Name = "ArticlesEstimated";
            this.ArticlesEstimated.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail14
            // 
            this.Detail14.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable23});
            this.Detail14.Dpi = 100F;
            this.Detail14.HeightF = 75F;
            this.Detail14.Name = "Detail14";
            // 
            // xrTable23
            // 
            this.xrTable23.Dpi = 100F;
            this.xrTable23.EvenStyleName = "EvenTableRow";
            this.xrTable23.KeepTogether = true;
            this.xrTable23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable23.Name = "xrTable23";
            this.xrTable23.OddStyleName = "OddTableRow";
            this.xrTable23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable23.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow36,
            this.xrTableRow37,
            this.xrTableRow38});
            this.xrTable23.SizeF = new System.Drawing.SizeF(625F, 75F);
            this.xrTable23.StyleName = "Default";
            // 
            // xrTableRow36
            // 
            this.xrTableRow36.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell202,
            this.xrTableCell240,
            this.xrTableCell242,
            this.xrTableCell243,
            this.xrTableCell247});
            this.xrTableRow36.Dpi = 100F;
            this.xrTableRow36.Name = "xrTableRow36";
            this.xrTableRow36.Weight = 1D;
            // 
            // xrTableCell202
            // 
            this.xrTableCell202.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Name")});
            this.xrTableCell202.Dpi = 100F;
            this.xrTableCell202.Name = "xrTableCell202";
            this.xrTableCell202.Weight = 1.0000002437115472D;
            // 
            // xrTableCell240
            // 
            this.xrTableCell240.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.StoreCode")});
            this.xrTableCell240.Dpi = 100F;
            this.xrTableCell240.Name = "xrTableCell240";
            this.xrTableCell240.Weight = 1.0000001709043047D;
        }
    }
}
