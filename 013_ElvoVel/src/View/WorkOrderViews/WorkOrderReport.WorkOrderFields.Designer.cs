namespace ElvoVel.View.WorkOrderViews {
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.XtraReports.UI;
    using ElvoVel.BaseReport;
    
    public partial class WorkOrderReport : DevExpress.XtraReports.UI.XtraReport, ElvoVel.BaseReport.IReportView {
        
        private void InitializeComponentPart5() {
            this.xrTableCell14.StyleName = "Default";
            this.xrTableCell14.Weight = 1.1606542695650041D;
            // 
            // hideEmptyResponsibleDepartmentRow
            // 
            this.hideEmptyResponsibleDepartmentRow.Condition = "IsNullOrEmpty([ResponsibleDepartment])";
            this.hideEmptyResponsibleDepartmentRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyResponsibleDepartmentRow.Name = "hideEmptyResponsibleDepartmentRow";
            // 
            // executingPersonRow
            // 
            this.executingPersonRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.executingPersonRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_ExecutingPerson,
                        this.xrTableCell16});
            this.executingPersonRow.Dpi = 100F;
            this.executingPersonRow.FormattingRules.Add(this.hideEmptyExecutingPersonRow);
            this.executingPersonRow.Name = "executingPersonRow";
            this.executingPersonRow.StylePriority.UseBorders = false;
            this.executingPersonRow.Weight = 1.2149999687194823D;
            // 
            // WorkOrder_ExecutingPerson
            // 
            this.WorkOrder_ExecutingPerson.Dpi = 100F;
            this.WorkOrder_ExecutingPerson.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_ExecutingPerson.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ExecutingPerson.Name = "WorkOrder_ExecutingPerson";
            this.WorkOrder_ExecutingPerson.StyleName = "TableLabel";
            this.WorkOrder_ExecutingPerson.Text = "Ansvarlig utførende:";
            this.WorkOrder_ExecutingPerson.Weight = 0.85437051644957154D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.CanShrink = true;
            this.xrTableCell16.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutingPerson")});
            this.xrTableCell16.Dpi = 100F;
            this.xrTableCell16.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.StyleName = "Default";
            this.xrTableCell16.Weight = 1.160654269565004D;
            // 
            // hideEmptyExecutingPersonRow
            // 
            this.hideEmptyExecutingPersonRow.Condition = "IsNullOrEmpty([ExecutingPerson])";
            this.hideEmptyExecutingPersonRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyExecutingPersonRow.Name = "hideEmptyExecutingPersonRow";
            // 
            // executingDepartmentRow
            // 
            this.executingDepartmentRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.executingDepartmentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_ExecutingDepartment,
                        this.xrTableCell12});
            this.executingDepartmentRow.Dpi = 100F;
            this.executingDepartmentRow.FormattingRules.Add(this.hideEmptyExecutingDepartmentRow);
            this.executingDepartmentRow.Name = "executingDepartmentRow";
            this.executingDepartmentRow.StylePriority.UseBorders = false;
            this.executingDepartmentRow.Weight = 1.2149999687194823D;
            // 
            // WorkOrder_ExecutingDepartment
            // 
            this.WorkOrder_ExecutingDepartment.Dpi = 100F;
            this.WorkOrder_ExecutingDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_ExecutingDepartment.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ExecutingDepartment.Name = "WorkOrder_ExecutingDepartment";
            this.WorkOrder_ExecutingDepartment.StyleName = "TableLabel";
            this.WorkOrder_ExecutingDepartment.Text = "Uførende avdeling:";
            this.WorkOrder_ExecutingDepartment.Weight = 0.85437051644957154D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.CanShrink = true;
            this.xrTableCell12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutingDepartment")});
            this.xrTableCell12.Dpi = 100F;
            this.xrTableCell12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StyleName = "Default";
            this.xrTableCell12.Weight = 1.160654269565004D;
            // 
            // hideEmptyExecutingDepartmentRow
            // 
            this.hideEmptyExecutingDepartmentRow.Condition = "IsNullOrEmpty([ExecutingDepartment])";
            this.hideEmptyExecutingDepartmentRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyExecutingDepartmentRow.Name = "hideEmptyExecutingDepartmentRow";
            // 
            // responsibleForExecutionRow
            // 
            this.responsibleForExecutionRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.responsibleForExecutionRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_PersonResponsibleForExecution,
                        this.xrTableCell20});
            this.responsibleForExecutionRow.Dpi = 100F;
            this.responsibleForExecutionRow.FormattingRules.Add(this.hideEmptyResponsibleForExecutionRow);
            this.responsibleForExecutionRow.Name = "responsibleForExecutionRow";
            this.responsibleForExecutionRow.StylePriority.UseBorders = false;
            this.responsibleForExecutionRow.Weight = 1.2149999687194826D;
            // 
            // WorkOrder_PersonResponsibleForExecution
            // 
            this.WorkOrder_PersonResponsibleForExecution.Dpi = 100F;
            this.WorkOrder_PersonResponsibleForExecution.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_PersonResponsibleForExecution.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_PersonResponsibleForExecution.Name = "WorkOrder_PersonResponsibleForExecution";
            this.WorkOrder_PersonResponsibleForExecution.StyleName = "TableLabel";
            this.WorkOrder_PersonResponsibleForExecution.Text = "Ansv. for utfør.:";
            this.WorkOrder_PersonResponsibleForExecution.Weight = 0.85437051644957154D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "PersonResponsibleForExecution")});
            this.xrTableCell20.Dpi = 100F;
            this.xrTableCell20.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StyleName = "Default";
            this.xrTableCell20.Weight = 1.160654269565004D;
            // 
            // hideEmptyResponsibleForExecutionRow
            // 
            this.hideEmptyResponsibleForExecutionRow.Condition = "IsNullOrEmpty([PersonResponsibleForExecution])";
            this.hideEmptyResponsibleForExecutionRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyResponsibleForExecutionRow.Name = "hideEmptyResponsibleForExecutionRow";
            // 
            // safetyResponsibleRow
            // 
            this.safetyResponsibleRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_SafetyResponsible,
                        this.xrTableCell22});
            this.safetyResponsibleRow.Dpi = 100F;
            this.safetyResponsibleRow.FormattingRules.Add(this.hideEmptySafetyResponsibleRow);
            this.safetyResponsibleRow.Name = "safetyResponsibleRow";
            this.safetyResponsibleRow.Weight = 1.2149999687194823D;
            // 
            // WorkOrder_SafetyResponsible
            // 
            this.WorkOrder_SafetyResponsible.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_SafetyResponsible.Dpi = 100F;
            this.WorkOrder_SafetyResponsible.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_SafetyResponsible.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_SafetyResponsible.Name = "WorkOrder_SafetyResponsible";
            this.WorkOrder_SafetyResponsible.StyleName = "TableLabel";
            this.WorkOrder_SafetyResponsible.StylePriority.UseBorders = false;
            this.WorkOrder_SafetyResponsible.Text = "LFS/Ansv. for arb.:";
            this.WorkOrder_SafetyResponsible.Weight = 0.85437051644957154D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell22.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "SafetyResponsible")});
            this.xrTableCell22.Dpi = 100F;
            this.xrTableCell22.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StyleName = "Default";
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.Weight = 1.160654269565004D;
            // 
            // hideEmptySafetyResponsibleRow
            // 
            this.hideEmptySafetyResponsibleRow.Condition = "IsNullOrEmpty([SafetyResponsible])";
            this.hideEmptySafetyResponsibleRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptySafetyResponsibleRow.Name = "hideEmptySafetyResponsibleRow";
            // 
            // projectRow
            // 
            this.projectRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.projectRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Project,
                        this.xrTableCell24});
            this.projectRow.Dpi = 100F;
            this.projectRow.FormattingRules.Add(this.hideEmptyProjectRow);
            this.projectRow.Name = "projectRow";
            this.projectRow.StylePriority.UseBorders = false;
            this.projectRow.Weight = 1.2149999687194823D;
            // 
            // WorkOrder_Project
            // 
            this.WorkOrder_Project.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_Project.Dpi = 100F;
            this.WorkOrder_Project.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Project.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Project.Name = "WorkOrder_Project";
            this.WorkOrder_Project.StyleName = "TableLabel";
            this.WorkOrder_Project.StylePriority.UseBorders = false;
            this.WorkOrder_Project.Text = "Prosjekt:";
            this.WorkOrder_Project.Weight = 0.85437051644957154D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell24.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Project")});
            this.xrTableCell24.Dpi = 100F;
            this.xrTableCell24.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StyleName = "Default";
            this.xrTableCell24.StylePriority.UseBorders = false;
            this.xrTableCell24.Weight = 1.160654269565004D;
            // 
            // hideEmptyProjectRow
            // 
            this.hideEmptyProjectRow.Condition = "IsNullOrEmpty([Project])";
            this.hideEmptyProjectRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyProjectRow.Name = "hideEmptyProjectRow";
            // 
            // downTimeRow
            // 
            this.downTimeRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.downTimeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_DownTime,
                        this.xrTableCell96});
            this.downTimeRow.Dpi = 100F;
            this.downTimeRow.FormattingRules.Add(this.hideEmptyDownTimeRow);
            this.downTimeRow.Name = "downTimeRow";
            this.downTimeRow.StylePriority.UseBorders = false;
            this.downTimeRow.Weight = 1.2149999687194821D;
            // 
            // WorkOrder_DownTime
            // 
            this.WorkOrder_DownTime.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_DownTime.Dpi = 100F;
            this.WorkOrder_DownTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_DownTime.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_DownTime.Name = "WorkOrder_DownTime";
            this.WorkOrder_DownTime.StyleName = "TableLabel";
            this.WorkOrder_DownTime.StylePriority.UseBorders = false;
            this.WorkOrder_DownTime.Text = "Nedetid:";
            this.WorkOrder_DownTime.Weight = 0.85437051644957154D;
            // 
            // xrTableCell96
            // 
            this.xrTableCell96.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell96.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "DownTime")});
            this.xrTableCell96.Dpi = 100F;
            this.xrTableCell96.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell96.Name = "xrTableCell96";
            this.xrTableCell96.StyleName = "Default";
            this.xrTableCell96.StylePriority.UseBorders = false;
            this.xrTableCell96.Weight = 1.160654269565004D;
            // 
            // hideEmptyDownTimeRow
            // 
            this.hideEmptyDownTimeRow.Condition = "IsNullOrEmpty([DownTime])";
            this.hideEmptyDownTimeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyDownTimeRow.Name = "hideEmptyDownTimeRow";
            // 
            // repairTimeRow
            // 
            this.repairTimeRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.repairTimeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_RepairTime,
                        this.xrTableCell98});
            this.repairTimeRow.Dpi = 100F;
            this.repairTimeRow.FormattingRules.Add(this.hideEmptyRepairTimeRow);
            this.repairTimeRow.Name = "repairTimeRow";
            this.repairTimeRow.StylePriority.UseBorders = false;
            this.repairTimeRow.Weight = 1.2149999687194826D;
            // 
            // WorkOrder_RepairTime
            // 
            this.WorkOrder_RepairTime.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_RepairTime.Dpi = 100F;
            this.WorkOrder_RepairTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_RepairTime.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_RepairTime.Name = "WorkOrder_RepairTime";
            this.WorkOrder_RepairTime.StyleName = "TableLabel";
            this.WorkOrder_RepairTime.StylePriority.UseBorders = false;
            this.WorkOrder_RepairTime.Text = "Reparasjonstid:";
            this.WorkOrder_RepairTime.Weight = 0.85437051644957154D;
            // 
            // xrTableCell98
            // 
            this.xrTableCell98.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell98.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "RepairTime")});
            this.xrTableCell98.Dpi = 100F;
            this.xrTableCell98.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell98.Name = "xrTableCell98";
            this.xrTableCell98.StyleName = "Default";
            this.xrTableCell98.StylePriority.UseBorders = false;
            this.xrTableCell98.Weight = 1.160654269565004D;
            // 
            // hideEmptyRepairTimeRow
            // 
            this.hideEmptyRepairTimeRow.Condition = "IsNullOrEmpty([RepairTime])";
            this.hideEmptyRepairTimeRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyRepairTimeRow.Name = "hideEmptyRepairTimeRow";
            // 
            // workGroupRow
            // 
            this.workGroupRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.workGroupRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_WorkGroup,
                        this.xrTableCell100});
            this.workGroupRow.Dpi = 100F;
            this.workGroupRow.FormattingRules.Add(this.hideEmptyWorkGroupRow);
            this.workGroupRow.Name = "workGroupRow";
            this.workGroupRow.StylePriority.UseBorders = false;
            this.workGroupRow.Weight = 1.2150000133514407D;
            // 
            // WorkOrder_WorkGroup
            // 
            this.WorkOrder_WorkGroup.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_WorkGroup.Dpi = 100F;
            this.WorkOrder_WorkGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_WorkGroup.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_WorkGroup.Name = "WorkOrder_WorkGroup";
            this.WorkOrder_WorkGroup.StyleName = "TableLabel";
            this.WorkOrder_WorkGroup.StylePriority.UseBorders = false;
            this.WorkOrder_WorkGroup.Text = "Arbeidsgruppe:";
            this.WorkOrder_WorkGroup.Weight = 0.85437051644957154D;
            // 
            // xrTableCell100
            // 
            this.xrTableCell100.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell100.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "WorkGroup")});
            this.xrTableCell100.Dpi = 100F;
            this.xrTableCell100.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell100.Name = "xrTableCell100";
            this.xrTableCell100.StyleName = "Default";
            this.xrTableCell100.StylePriority.UseBorders = false;
            this.xrTableCell100.Weight = 1.160654269565004D;
            // 
            // hideEmptyWorkGroupRow
            // 
            this.hideEmptyWorkGroupRow.Condition = "IsNullOrEmpty([WorkGroup])";
            this.hideEmptyWorkGroupRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyWorkGroupRow.Name = "hideEmptyWorkGroupRow";
            // 
            // supplierRow
            // 
            this.supplierRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.supplierRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Supplier,
                        this.xrTableCell102});
            this.supplierRow.Dpi = 100F;
            this.supplierRow.FormattingRules.Add(this.hideEmptySupplierRow);
            this.supplierRow.Name = "supplierRow";
            this.supplierRow.StylePriority.UseBorders = false;
            this.supplierRow.Weight = 1.215000268173218D;
            // 
            // WorkOrder_Supplier
            // 
            this.WorkOrder_Supplier.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrder_Supplier.Dpi = 100F;
            this.WorkOrder_Supplier.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Supplier.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Supplier.Name = "WorkOrder_Supplier";
            this.WorkOrder_Supplier.StyleName = "TableLabel";
            this.WorkOrder_Supplier.StylePriority.UseBorders = false;
            this.WorkOrder_Supplier.Text = "Leverandør:";
            this.WorkOrder_Supplier.Weight = 0.85437051644957154D;
            // 
            // xrTableCell102
            // 
            this.xrTableCell102.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell102.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Supplier")});
            this.xrTableCell102.Dpi = 100F;
            this.xrTableCell102.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell102.Name = "xrTableCell102";
            this.xrTableCell102.StyleName = "Default";
            this.xrTableCell102.StylePriority.UseBorders = false;
            this.xrTableCell102.Weight = 1.160654269565004D;
            // 
            // hideEmptySupplierRow
            // 
            this.hideEmptySupplierRow.Condition = "IsNullOrEmpty([Supplier])";
            this.hideEmptySupplierRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptySupplierRow.Name = "hideEmptySupplierRow";
            // 
            // xrTable4
            // 
            this.xrTable4.Dpi = 100F;
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 450F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
                        this.estimatedStartDateRow,
                        this.estimatedFinishDateRow,
                        this.plannedStartDateRow,
                        this.plannedFinishDateRow,
                        this.durationRow,
                        this.conditionRow,
                        this.requirementsRow,
                        this.priorityRow,
                        this.causeRow});
            this.xrTable4.SizeF = new System.Drawing.SizeF(312.5F, 225F);
            this.estimatedStartDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_EstimatedStartDate,
                        this.xrTableCell39});
            this.estimatedStartDateRow.Dpi = 100F;
            this.estimatedStartDateRow.FormattingRules.Add(this.hideEmptyEstimatedStartDateRow);
            this.estimatedStartDateRow.Name = "estimatedStartDateRow";
            this.estimatedStartDateRow.Weight = 1D;
            // 
            // WorkOrder_EstimatedStartDate
            // 
            this.WorkOrder_EstimatedStartDate.Dpi = 100F;
            this.WorkOrder_EstimatedStartDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_EstimatedStartDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_EstimatedStartDate.Name = "WorkOrder_EstimatedStartDate";
            this.WorkOrder_EstimatedStartDate.StyleName = "TableLabel";
            this.WorkOrder_EstimatedStartDate.Text = "Ønsket startdato:";
            this.WorkOrder_EstimatedStartDate.Weight = 1.2762123509307689D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "EstimatedStartDate", "{0:d}")});
            this.xrTableCell39.Dpi = 100F;
            this.xrTableCell39.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell39.Name = "xrTableCell39";
            this.xrTableCell39.StyleName = "Default";
            this.xrTableCell39.Weight = 1.7337225109361376D;
            // 
            // hideEmptyEstimatedStartDateRow
            // 
            this.hideEmptyEstimatedStartDateRow.Condition = "IsNullOrEmpty([EstimatedStartDate])";
            this.hideEmptyEstimatedStartDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyEstimatedStartDateRow.Name = "hideEmptyEstimatedStartDateRow";
            // 
            // estimatedFinishDateRow
            // 
            this.estimatedFinishDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_EstimatedFinishDate,
                        this.xrTableCell37});
            this.estimatedFinishDateRow.Dpi = 100F;
            this.estimatedFinishDateRow.FormattingRules.Add(this.hideEmptyEstimatedFinishDateRow);
            this.estimatedFinishDateRow.Name = "estimatedFinishDateRow";
            this.estimatedFinishDateRow.Weight = 1D;
            // 
            // WorkOrder_EstimatedFinishDate
            // 
            this.WorkOrder_EstimatedFinishDate.Dpi = 100F;
            this.WorkOrder_EstimatedFinishDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_EstimatedFinishDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_EstimatedFinishDate.Name = "WorkOrder_EstimatedFinishDate";
            this.WorkOrder_EstimatedFinishDate.StyleName = "TableLabel";
            this.WorkOrder_EstimatedFinishDate.Text = "Frist for ferdigstillelse:";
            this.WorkOrder_EstimatedFinishDate.Weight = 1.2762123509307689D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "EstimatedFinishDate", "{0:d}")});
            this.xrTableCell37.Dpi = 100F;
            this.xrTableCell37.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.StyleName = "Default";
            this.xrTableCell37.Weight = 1.7337225109361376D;
            // 
            // hideEmptyEstimatedFinishDateRow
            // 
            this.hideEmptyEstimatedFinishDateRow.Condition = "IsNullOrEmpty([EstimatedFinishDate])";
            this.hideEmptyEstimatedFinishDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyEstimatedFinishDateRow.Name = "hideEmptyEstimatedFinishDateRow";
            // 
            // plannedStartDateRow
            // 
            this.plannedStartDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_PlannedStartDate,
                        this.xrTableCell35});
            this.plannedStartDateRow.Dpi = 100F;
            this.plannedStartDateRow.FormattingRules.Add(this.hideEmptyPlannedStartDateRow);
            this.plannedStartDateRow.Name = "plannedStartDateRow";
            this.plannedStartDateRow.Weight = 1D;
            // 
            // WorkOrder_PlannedStartDate
            // 
            this.WorkOrder_PlannedStartDate.Dpi = 100F;
            this.WorkOrder_PlannedStartDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_PlannedStartDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_PlannedStartDate.Name = "WorkOrder_PlannedStartDate";
            this.WorkOrder_PlannedStartDate.StyleName = "TableLabel";
            this.WorkOrder_PlannedStartDate.Text = "Planlagt startdato:";
            this.WorkOrder_PlannedStartDate.Weight = 1.2762123509307689D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "PlannedStartDate", "{0:d}")});
            this.xrTableCell35.Dpi = 100F;
            this.xrTableCell35.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell35.Name = "xrTableCell35";
            this.xrTableCell35.StyleName = "Default";
            this.xrTableCell35.Weight = 1.7337225109361376D;
            // 
            // hideEmptyPlannedStartDateRow
            // 
            this.hideEmptyPlannedStartDateRow.Condition = "IsNullOrEmpty([PlannedStartDate])";
            this.hideEmptyPlannedStartDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyPlannedStartDateRow.Name = "hideEmptyPlannedStartDateRow";
            // 
            // plannedFinishDateRow
            // 
            this.plannedFinishDateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_PlannedFinishDate,
                        this.xrTableCell33});
            this.plannedFinishDateRow.Dpi = 100F;
            this.plannedFinishDateRow.FormattingRules.Add(this.hideEmptyPlannedFinishDateRow);
            this.plannedFinishDateRow.Name = "plannedFinishDateRow";
            this.plannedFinishDateRow.Weight = 1D;
            // 
            // WorkOrder_PlannedFinishDate
            // 
            this.WorkOrder_PlannedFinishDate.Dpi = 100F;
            this.WorkOrder_PlannedFinishDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_PlannedFinishDate.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_PlannedFinishDate.Name = "WorkOrder_PlannedFinishDate";
            this.WorkOrder_PlannedFinishDate.StyleName = "TableLabel";
            this.WorkOrder_PlannedFinishDate.Text = "Planlagt ferdigdato:";
            this.WorkOrder_PlannedFinishDate.Weight = 1.2762123509307689D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "PlannedFinishDate", "{0:d}")});
            this.xrTableCell33.Dpi = 100F;
            this.xrTableCell33.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.StyleName = "Default";
            this.xrTableCell33.Weight = 1.7337225109361376D;
            // 
            // hideEmptyPlannedFinishDateRow
            // 
            this.hideEmptyPlannedFinishDateRow.Condition = "IsNullOrEmpty([PlannedFinishDate])";
            this.hideEmptyPlannedFinishDateRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyPlannedFinishDateRow.Name = "hideEmptyPlannedFinishDateRow";
            // 
            // durationRow
            // 
            this.durationRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Duration,
                        this.xrTableCell26});
            this.durationRow.Dpi = 100F;
            this.durationRow.FormattingRules.Add(this.hideEmptyDurationRow);
            this.durationRow.Name = "durationRow";
            this.durationRow.Weight = 1D;
            // 
            // WorkOrder_Duration
            // 
            this.WorkOrder_Duration.Dpi = 100F;
            this.WorkOrder_Duration.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Duration.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Duration.Name = "WorkOrder_Duration";
            this.WorkOrder_Duration.StyleName = "TableLabel";
            this.WorkOrder_Duration.Text = "Ant. arbeidsdager:";
            this.WorkOrder_Duration.Weight = 1.2762123509307689D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Duration")});
            this.xrTableCell26.Dpi = 100F;
            this.xrTableCell26.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StyleName = "Default";
            this.xrTableCell26.Weight = 1.7337225109361376D;
            // 
            // hideEmptyDurationRow
            // 
            this.hideEmptyDurationRow.Condition = "IsNullOrEmpty([Duration])";
            this.hideEmptyDurationRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyDurationRow.Name = "hideEmptyDurationRow";
            // 
            // conditionRow
            // 
            this.conditionRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Condition,
                        this.xrTableCell28});
            this.conditionRow.Dpi = 100F;
            this.conditionRow.FormattingRules.Add(this.hideEmptyConditonRow);
            this.conditionRow.Name = "conditionRow";
            this.conditionRow.Weight = 1D;
            // 
            // WorkOrder_Condition
            // 
            this.WorkOrder_Condition.Dpi = 100F;
            this.WorkOrder_Condition.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Condition.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Condition.Name = "WorkOrder_Condition";
            this.WorkOrder_Condition.StyleName = "TableLabel";
            this.WorkOrder_Condition.Text = "Omstendighet:";
            this.WorkOrder_Condition.Weight = 1.2762123509307689D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Condition")});
            this.xrTableCell28.Dpi = 100F;
            this.xrTableCell28.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.StyleName = "Default";
            this.xrTableCell28.Weight = 1.7337225109361376D;
            // 
            // hideEmptyConditonRow
            // 
            this.hideEmptyConditonRow.Condition = "IsNullOrEmpty([Condition])";
            this.hideEmptyConditonRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyConditonRow.Name = "hideEmptyConditonRow";
            // 
            // requirementsRow
            // 
            this.requirementsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Requirements,
                        this.xrTableCell32});
            this.requirementsRow.Dpi = 100F;
            this.requirementsRow.FormattingRules.Add(this.hideEmptyRequirementsRow);
            this.requirementsRow.Name = "requirementsRow";
            this.requirementsRow.Weight = 1.0000000000000002D;
            // 
            // WorkOrder_Requirements
            // 
            this.WorkOrder_Requirements.Dpi = 100F;
            this.WorkOrder_Requirements.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Requirements.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Requirements.Name = "WorkOrder_Requirements";
            this.WorkOrder_Requirements.StyleName = "TableLabel";
            this.WorkOrder_Requirements.Text = "Krav:";
            this.WorkOrder_Requirements.Weight = 1.2762123509307689D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Requirements")});
            this.xrTableCell32.Dpi = 100F;
            this.xrTableCell32.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.StyleName = "Default";
            this.xrTableCell32.Weight = 1.7337225109361376D;
            // 
            // hideEmptyRequirementsRow
            // 
            this.hideEmptyRequirementsRow.Condition = "IsNullOrEmpty([Requirements])";
            this.hideEmptyRequirementsRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyRequirementsRow.Name = "hideEmptyRequirementsRow";
            // 
            // priorityRow
            // 
            this.priorityRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Priority,
                        this.xrTableCell30});
            this.priorityRow.Dpi = 100F;
            this.priorityRow.FormattingRules.Add(this.hideEmptyPriorityRow);
            this.priorityRow.Name = "priorityRow";
            this.priorityRow.Weight = 1D;
            // 
            // WorkOrder_Priority
            // 
            this.WorkOrder_Priority.Dpi = 100F;
            this.WorkOrder_Priority.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Priority.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Priority.Name = "WorkOrder_Priority";
            this.WorkOrder_Priority.StyleName = "TableLabel";
            this.WorkOrder_Priority.Text = "Prioritet:";
            this.WorkOrder_Priority.Weight = 1.2762123509307689D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Priority")});
            this.xrTableCell30.Dpi = 100F;
            this.xrTableCell30.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.StyleName = "Default";
            this.xrTableCell30.Weight = 1.7337225109361376D;
            // 
            // hideEmptyPriorityRow
            // 
            this.hideEmptyPriorityRow.Condition = "IsNullOrEmpty([Priority])";
            this.hideEmptyPriorityRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyPriorityRow.Name = "hideEmptyPriorityRow";
            // 
            // causeRow
            // 
            this.causeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.WorkOrder_Cause,
                        this.xrTableCell18});
            this.causeRow.Dpi = 100F;
            this.causeRow.FormattingRules.Add(this.hideEmptyCauseRow);
            this.causeRow.Name = "causeRow";
            this.causeRow.Weight = 0.9999999999999998D;
            // 
            // WorkOrder_Cause
            // 
            this.WorkOrder_Cause.Dpi = 100F;
            this.WorkOrder_Cause.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrder_Cause.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_Cause.Name = "WorkOrder_Cause";
            this.WorkOrder_Cause.StyleName = "TableLabel";
            this.WorkOrder_Cause.Text = "Årsak:";
            this.WorkOrder_Cause.Weight = 1.2762123509307689D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Cause")});
            this.xrTableCell18.Dpi = 100F;
            this.xrTableCell18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StyleName = "Default";
            this.xrTableCell18.Weight = 1.7337225109361376D;
            // 
            // hideEmptyCauseRow
            // 
            this.hideEmptyCauseRow.Condition = "IsNullOrEmpty([Cause])";
            this.hideEmptyCauseRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyCauseRow.Name = "hideEmptyCauseRow";
            // 
            // xrTable9
            // 
            this.xrTable9.Dpi = 100F;
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
                        this.level1Row,
                        this.level2Row,
                        this.level3Row,
                        this.level4Row,
                        this.level5Row,
                        this.level6Row,
                        this.level7Row,
                        this.level8Row,
                        this.manufactRow,
                        this.typeRow,
                        this.serialRow});
            this.xrTable9.SizeF = new System.Drawing.SizeF(625F, 273F);
            // 
            // level1Row
            // 
            this.level1Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell53,
                        this.xrTableCell54});
            this.level1Row.Dpi = 100F;
            this.level1Row.Name = "level1Row";
            this.level1Row.Weight = 0.9999997138978234D;
            this.level1Row.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.level1Row_BeforePrint);
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level1Prompt")});
            this.xrTableCell53.Dpi = 100F;
            this.xrTableCell53.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StyleName = "TableLabel";
            this.xrTableCell53.Weight = 0.42399998829813434D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level1Name")});
            this.xrTableCell54.Dpi = 100F;
            this.xrTableCell54.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StyleName = "Default";
            this.xrTableCell54.Weight = 1.576000011701866D;
            // 
            // level2Row
            // 
            this.level2Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell55,
                        this.xrTableCell56});
            this.level2Row.Dpi = 100F;
            this.level2Row.Name = "level2Row";
            this.level2Row.Weight = 0.9999997138978234D;
            this.level2Row.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.level2Row_BeforePrint);
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level2Prompt")});
            this.xrTableCell55.Dpi = 100F;
            this.xrTableCell55.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell55.Name = "xrTableCell55";
            this.xrTableCell55.StyleName = "TableLabel";
            this.xrTableCell55.Weight = 0.4239999935033588D;
            // 
            // xrTableCell56
            // 
            this.xrTableCell56.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level2Name")});
            this.xrTableCell56.Dpi = 100F;
            this.xrTableCell56.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell56.Name = "xrTableCell56";
            this.xrTableCell56.StyleName = "Default";
            this.xrTableCell56.Weight = 1.576000006496641D;
            // 
            // level3Row
            // 
            this.level3Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell57,
                        this.xrTableCell58});
            this.level3Row.Dpi = 100F;
            this.level3Row.Name = "level3Row";
            this.level3Row.Weight = 0.9999997138978234D;
            this.level3Row.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.level3Row_BeforePrint);
            // 
            // xrTableCell57
            // 
            this.xrTableCell57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level3Prompt")});
            this.xrTableCell57.Dpi = 100F;
            this.xrTableCell57.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell57.Name = "xrTableCell57";
            this.xrTableCell57.StyleName = "TableLabel";
            this.xrTableCell57.Weight = 0.42399999553707324D;
            // 
            // xrTableCell58
            // 
            this.xrTableCell58.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level3Name")});
            this.xrTableCell58.Dpi = 100F;
            this.xrTableCell58.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell58.Name = "xrTableCell58";
            this.xrTableCell58.StyleName = "Default";
            this.xrTableCell58.Weight = 1.576000004462927D;
            // 
            // level4Row
            // 
            this.level4Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell59,
                        this.xrTableCell60});
            this.level4Row.Dpi = 100F;
            this.level4Row.Name = "level4Row";
            this.level4Row.Weight = 0.9199994316103035D;
            this.level4Row.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.level4Row_BeforePrint);
            // 
            // xrTableCell59
            // 
            this.xrTableCell59.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level4Prompt")});
            this.xrTableCell59.Dpi = 100F;
            this.xrTableCell59.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell59.Name = "xrTableCell59";
            this.xrTableCell59.StyleName = "TableLabel";
            this.xrTableCell59.Weight = 0.42399999553707324D;
            // 
            // xrTableCell60
            // 
            this.xrTableCell60.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level4Name")});
            this.xrTableCell60.Dpi = 100F;
            this.xrTableCell60.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell60.Name = "xrTableCell60";
            this.xrTableCell60.StyleName = "Default";
            this.xrTableCell60.Weight = 1.576000004462927D;
            // 
            // level5Row
            // 
            this.level5Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell61,
                        this.xrTableCell62});
            this.level5Row.Dpi = 100F;
            this.level5Row.Name = "level5Row";
            this.level5Row.Weight = 0.9999997138978234D;
            this.level5Row.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.level5Row_BeforePrint);
            // 
            // xrTableCell61
            // 
            this.xrTableCell61.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level5Prompt")});
            this.xrTableCell61.Dpi = 100F;
            this.xrTableCell61.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell61.Name = "xrTableCell61";
            this.xrTableCell61.StyleName = "TableLabel";
            this.xrTableCell61.Weight = 0.42399999553707324D;
            // 
            // xrTableCell62
            // 
            this.xrTableCell62.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "Equipment.Level5Name")});
            this.xrTableCell62.Dpi = 100F;
            this.xrTableCell62.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell62.Name = "xrTableCell62";
            this.xrTableCell62.StyleName = "Default";
            this.xrTableCell62.Weight = 1.576000004462927D;
            // 
            // level6Row
            // 
            this.level6Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                        this.xrTableCell63,
                        this.xrTableCell64});
        }
    }
}
