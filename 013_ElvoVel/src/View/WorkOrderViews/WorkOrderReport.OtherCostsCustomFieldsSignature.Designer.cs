namespace ElvoVel.View.WorkOrderViews
{
    partial class WorkOrderReport
    {
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderReport));
            this.xrTableCell398.Weight = 0.384000068170215D;
            this.xrTableCell399.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.EstimatedAmount", "{0:n}")});
            this.xrTableCell399.Dpi = 100F;
            this.xrTableCell399.Name = "xrTableCell399";
            this.xrTableCell399.Weight = 0.5580000950961451D;
            this.xrTableCell400.Dpi = 100F;
            this.xrTableCell400.Name = "xrTableCell400";
            this.xrTableCell400.Weight = 0.55800014713666D;
            this.xrTableRow101.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell401,
            this.xrTableCell402,
            this.xrTableCell403,
            this.xrTableCell404});
            this.xrTableRow101.Dpi = 100F;
            this.xrTableRow101.FormattingRules.Add(this.IfOtherCostsNoteIsEmpty);
            this.xrTableRow101.Name = "xrTableRow101";
            this.xrTableRow101.Weight = 0.9999999999999998D;
            this.xrTableCell401.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Note")});
            this.xrTableCell401.Dpi = 100F;
            this.xrTableCell401.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell401.Name = "xrTableCell401";
            this.xrTableCell401.StyleName = "TableNote";
            this.xrTableCell401.Text = "xrTableCell192";
            this.xrTableCell401.Weight = 1.5000002755345943D;
            this.xrTableCell402.Dpi = 100F;
            this.xrTableCell402.Name = "xrTableCell402";
            this.xrTableCell402.Weight = 0.384000068170215D;
            this.xrTableCell403.Dpi = 100F;
            this.xrTableCell403.Name = "xrTableCell403";
            this.xrTableCell403.Weight = 0.5580000950961451D;
            this.xrTableCell404.Dpi = 100F;
            this.xrTableCell404.Name = "xrTableCell404";
            this.xrTableCell404.Weight = 0.55800014713666D;
            this.IfOtherCostsNoteIsEmpty.Condition = "IsNullOrEmpty([Note])";
            this.IfOtherCostsNoteIsEmpty.DataMember = "Resources.OtherCosts";
            this.IfOtherCostsNoteIsEmpty.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.IfOtherCostsNoteIsEmpty.Name = "IfOtherCostsNoteIsEmpty";
            this.GroupHeader14.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable32,
            this.WorkOrderResources_OtherCostsEstimated});
            this.GroupHeader14.Dpi = 100F;
            this.GroupHeader14.HeightF = 93F;
            this.GroupHeader14.KeepTogether = true;
            this.GroupHeader14.Name = "GroupHeader14";
            this.xrTable32.Dpi = 100F;
            this.xrTable32.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable32.Name = "xrTable32";
            this.xrTable32.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow45});
            this.xrTable32.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable32.StyleName = "TableHeader";
            this.xrTableRow45.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_OtherCostsEstimated_Description,
            this.WorkOrderResources_OtherCostsEstimated_Date,
            this.WorkOrderResources_OtherCostsEstimated_EstimatedAmount,
            this.WorkOrderResources_OtherCostsEstimated_UsedAmount});
            this.xrTableRow45.Dpi = 100F;
            this.xrTableRow45.Name = "xrTableRow45";
            this.xrTableRow45.Weight = 1D;
            this.WorkOrderResources_OtherCostsEstimated_Description.Dpi = 100F;
            this.WorkOrderResources_OtherCostsEstimated_Description.Name = "WorkOrderResources_OtherCostsEstimated_Description";
            this.WorkOrderResources_OtherCostsEstimated_Description.Text = "Beskrivelse";
            this.WorkOrderResources_OtherCostsEstimated_Description.Weight = 1.5001558250922857D;
            this.WorkOrderResources_OtherCostsEstimated_Date.Dpi = 100F;
            this.WorkOrderResources_OtherCostsEstimated_Date.Name = "WorkOrderResources_OtherCostsEstimated_Date";
            this.WorkOrderResources_OtherCostsEstimated_Date.Text = "Dato";
            this.WorkOrderResources_OtherCostsEstimated_Date.Weight = 0.38384383199848277D;
            this.WorkOrderResources_OtherCostsEstimated_EstimatedAmount.Dpi = 100F;
            this.WorkOrderResources_OtherCostsEstimated_EstimatedAmount.Name = "WorkOrderResources_OtherCostsEstimated_EstimatedAmount";
            this.WorkOrderResources_OtherCostsEstimated_EstimatedAmount.Text = "Estimert pris";
            this.WorkOrderResources_OtherCostsEstimated_EstimatedAmount.Weight = 0.5579993284285238D;
            this.WorkOrderResources_OtherCostsEstimated_UsedAmount.Dpi = 100F;
            this.WorkOrderResources_OtherCostsEstimated_UsedAmount.Name = "WorkOrderResources_OtherCostsEstimated_UsedAmount";
            this.WorkOrderResources_OtherCostsEstimated_UsedAmount.Text = "Brukt mengde";
            this.WorkOrderResources_OtherCostsEstimated_UsedAmount.Weight = 0.5580009397559683D;
            this.WorkOrderResources_OtherCostsEstimated.Dpi = 100F;
            this.WorkOrderResources_OtherCostsEstimated.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_OtherCostsEstimated.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_OtherCostsEstimated.Name = "WorkOrderResources_OtherCostsEstimated";
            this.WorkOrderResources_OtherCostsEstimated.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_OtherCostsEstimated.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_OtherCostsEstimated.StyleName = "Header3";
            this.WorkOrderResources_OtherCostsEstimated.Text = "Diverse kostnader";
            this.OtherCostsUsed.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail21,
            this.GroupHeader15,
            this.GroupFooter3});
            this.OtherCostsUsed.DataMember = "Resources.OtherCosts";
            this.OtherCostsUsed.DataSource = this.objectDataSource1;
            this.OtherCostsUsed.Dpi = 100F;
            this.OtherCostsUsed.Expanded = false;
            this.OtherCostsUsed.FormattingRules.Add(this.showWhenExecuted);
            this.OtherCostsUsed.FormattingRules.Add(this.hideWhenNotExecuted);
            this.OtherCostsUsed.Level = 6;
            this.OtherCostsUsed.Name = "OtherCostsUsed";
            this.OtherCostsUsed.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Detail21.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable56});
            this.Detail21.Dpi = 100F;
            this.Detail21.HeightF = 50F;
            this.Detail21.Name = "Detail21";
            this.xrTable56.Dpi = 100F;
            this.xrTable56.EvenStyleName = "EvenTableRow";
            this.xrTable56.KeepTogether = true;
            this.xrTable56.LocationFloat = new DevExpress.Utils.PointFloat(0.0001271566F, 0F);
            this.xrTable56.Name = "xrTable56";
            this.xrTable56.OddStyleName = "OddTableRow";
            this.xrTable56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable56.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow103,
            this.xrTableRow104});
            this.xrTable56.SizeF = new System.Drawing.SizeF(624.9999F, 50F);
            this.xrTable56.StyleName = "Default";
            this.xrTableRow103.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell408,
            this.xrTableCell409,
            this.xrTableCell410});
            this.xrTableRow103.Dpi = 100F;
            this.xrTableRow103.Name = "xrTableRow103";
            this.xrTableRow103.Weight = 1D;
            this.xrTableCell408.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Name")});
            this.xrTableCell408.Dpi = 100F;
            this.xrTableCell408.Name = "xrTableCell408";
            this.xrTableCell408.Text = "xrTableCell189";
            this.xrTableCell408.Weight = 1.5000002755345943D;
            this.xrTableCell409.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Date", "{0:d}")});
            this.xrTableCell409.Dpi = 100F;
            this.xrTableCell409.Name = "xrTableCell409";
            this.xrTableCell409.Text = "xrTableCell190";
            this.xrTableCell409.Weight = 0.384000068170215D;
            this.xrTableCell410.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.UsedAmount", "{0:n}")});
            this.xrTableCell410.Dpi = 100F;
            this.xrTableCell410.Name = "xrTableCell410";
            this.xrTableCell410.StylePriority.UseTextAlignment = false;
            this.xrTableCell410.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell410.Weight = 1.1159996562951908D;
            this.xrTableRow104.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell411,
            this.xrTableCell412,
            this.xrTableCell413});
            this.xrTableRow104.Dpi = 100F;
            this.xrTableRow104.FormattingRules.Add(this.IfOtherCostsNoteIsEmpty);
            this.xrTableRow104.Name = "xrTableRow104";
            this.xrTableRow104.Weight = 0.9999999999999998D;
            this.xrTableCell411.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Note")});
            this.xrTableCell411.Dpi = 100F;
            this.xrTableCell411.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell411.Name = "xrTableCell411";
            this.xrTableCell411.StyleName = "TableNote";
            this.xrTableCell411.Text = "xrTableCell192";
            this.xrTableCell411.Weight = 1.5000002755345943D;
            this.xrTableCell412.Dpi = 100F;
            this.xrTableCell412.Name = "xrTableCell412";
            this.xrTableCell412.Weight = 0.384000068170215D;
            this.xrTableCell413.Dpi = 100F;
            this.xrTableCell413.Name = "xrTableCell413";
            this.xrTableCell413.Weight = 1.1159996562951908D;
            this.GroupHeader15.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable36,
            this.WorkOrderResources_OtherCostsUsed});
            this.GroupHeader15.Dpi = 100F;
            this.GroupHeader15.HeightF = 93F;
            this.GroupHeader15.KeepTogether = true;
            this.GroupHeader15.Name = "GroupHeader15";
            this.xrTable36.Dpi = 100F;
            this.xrTable36.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable36.Name = "xrTable36";
            this.xrTable36.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow50});
            this.xrTable36.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable36.StyleName = "TableHeader";
            this.xrTableRow50.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_OtherCostsUsed_Description,
            this.WorkOrderResources_OtherCostsUsed_Date,
            this.WorkOrderResources_OtherCostsUsed_Price});
            this.xrTableRow50.Dpi = 100F;
            this.xrTableRow50.Name = "xrTableRow50";
            this.xrTableRow50.Weight = 1D;
            this.WorkOrderResources_OtherCostsUsed_Description.Dpi = 100F;
            this.WorkOrderResources_OtherCostsUsed_Description.Name = "WorkOrderResources_OtherCostsUsed_Description";
            this.WorkOrderResources_OtherCostsUsed_Description.Text = "Beskrivelse";
            this.WorkOrderResources_OtherCostsUsed_Description.Weight = 1.5001558250922857D;
            this.WorkOrderResources_OtherCostsUsed_Date.Dpi = 100F;
            this.WorkOrderResources_OtherCostsUsed_Date.Name = "WorkOrderResources_OtherCostsUsed_Date";
            this.WorkOrderResources_OtherCostsUsed_Date.Text = "Dato";
            this.WorkOrderResources_OtherCostsUsed_Date.Weight = 0.38384383199848277D;
            this.WorkOrderResources_OtherCostsUsed_Price.Dpi = 100F;
            this.WorkOrderResources_OtherCostsUsed_Price.Name = "WorkOrderResources_OtherCostsUsed_Price";
            this.WorkOrderResources_OtherCostsUsed_Price.Text = "Pris";
            this.WorkOrderResources_OtherCostsUsed_Price.Weight = 1.1160002684929353D;
            this.WorkOrderResources_OtherCostsUsed.Dpi = 100F;
            this.WorkOrderResources_OtherCostsUsed.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_OtherCostsUsed.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_OtherCostsUsed.Name = "WorkOrderResources_OtherCostsUsed";
            this.WorkOrderResources_OtherCostsUsed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_OtherCostsUsed.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_OtherCostsUsed.StyleName = "Header3";
            this.WorkOrderResources_OtherCostsUsed.Text = "Diverse kostnader";
            this.GroupFooter3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable26});
            this.GroupFooter3.Dpi = 100F;
            this.GroupFooter3.HeightF = 25F;
            this.GroupFooter3.Name = "GroupFooter3";
            this.xrTable26.Dpi = 100F;
            this.xrTable26.LocationFloat = new DevExpress.Utils.PointFloat(0.1781146F, 0F);
            this.xrTable26.Name = "xrTable26";
            this.xrTable26.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow40});
            this.xrTable26.SizeF = new System.Drawing.SizeF(624.8182F, 25F);
            this.xrTable26.StyleName = "TableFooter";
            this.xrTableRow40.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_OtherCostsUsed_Sum,
            this.xrTableCell187});
            this.xrTableRow40.Dpi = 100F;
            this.xrTableRow40.Name = "xrTableRow40";
            this.xrTableRow40.Weight = 0.9999999237060603D;
            this.WorkOrderResources_OtherCostsUsed_Sum.Dpi = 100F;
            this.WorkOrderResources_OtherCostsUsed_Sum.Name = "WorkOrderResources_OtherCostsUsed_Sum";
            this.WorkOrderResources_OtherCostsUsed_Sum.StylePriority.UseFont = false;
            this.WorkOrderResources_OtherCostsUsed_Sum.Text = "Sum:";
            this.WorkOrderResources_OtherCostsUsed_Sum.Weight = 2.5310725684358983D;
            this.xrTableCell187.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.TotalPriceOtherCosts", "{0:n}")});
            this.xrTableCell187.Dpi = 100F;
            this.xrTableCell187.Name = "xrTableCell187";
            this.xrTableCell187.StylePriority.UseFont = false;
            this.xrTableCell187.StylePriority.UseTextAlignment = false;
            this.xrTableCell187.Text = "xrTableCell156";
            this.xrTableCell187.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell187.Weight = 1.499954952890267D;
            this.ReportHeader17.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderResources});
            this.ReportHeader17.Dpi = 100F;
            this.ReportHeader17.HeightF = 105F;
            this.ReportHeader17.Name = "ReportHeader17";
            this.WorkOrderResources.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderResources.BorderColor = System.Drawing.Color.Black;
            this.WorkOrderResources.Dpi = 100F;
            this.WorkOrderResources.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderResources.ForeColor = System.Drawing.Color.White;
            this.WorkOrderResources.KeepTogether = true;
            this.WorkOrderResources.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderResources.Name = "WorkOrderResources";
            this.WorkOrderResources.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderResources.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderResources.StyleName = "SubReportHeader";
            this.WorkOrderResources.Text = "Ressurser";
            this.hideEmptyResources.Condition = "[Personnell].Count() == 0 && [Articles].Count() == 0 && \n[Tools].Count() == 0 &&" +
                " [OtherCosts].Count() == 0";
            this.hideEmptyResources.DataMember = "Resources";
            this.hideEmptyResources.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.hideEmptyResources.Name = "hideEmptyResources";
            this.KundespesifikkeFelter.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail23,
            this.ReportHeader5});
            this.KundespesifikkeFelter.Dpi = 100F;
            this.KundespesifikkeFelter.Expanded = false;
            this.KundespesifikkeFelter.Level = 1;
            this.KundespesifikkeFelter.Name = "KundespesifikkeFelter";
            this.KundespesifikkeFelter.Visible = false;
            this.Detail23.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable17,
            this.xrTable16});
            this.Detail23.Dpi = 100F;
            this.Detail23.HeightF = 50F;
            this.Detail23.Name = "Detail23";
            this.xrTable17.BackColor = System.Drawing.Color.Transparent;
            this.xrTable17.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable17.BorderWidth = 1F;
            this.xrTable17.Dpi = 100F;
            this.xrTable17.LocationFloat = new DevExpress.Utils.PointFloat(312.5F, 0F);
            this.xrTable17.Name = "xrTable17";
            this.xrTable17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable17.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.customisedProperty2Row,
            this.safetyResponsibleHVRow});
            this.xrTable17.SizeF = new System.Drawing.SizeF(312.5F, 50F);
            this.xrTable17.StylePriority.UseBackColor = false;
            this.xrTable17.StylePriority.UseBorders = false;
            this.xrTable17.StylePriority.UseBorderWidth = false;
            this.xrTable17.StylePriority.UsePadding = false;
            this.customisedProperty2Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderCustomised_Property2,
            this.xrTableCell175});
            this.customisedProperty2Row.Dpi = 100F;
            this.customisedProperty2Row.FormattingRules.Add(this.hideEmptyCustomisedProperty2Row);
            this.customisedProperty2Row.Name = "customisedProperty2Row";
            this.customisedProperty2Row.Weight = 1.0000003814698721D;
            this.WorkOrderCustomised_Property2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrderCustomised_Property2.Dpi = 100F;
            this.WorkOrderCustomised_Property2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderCustomised_Property2.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderCustomised_Property2.Name = "WorkOrderCustomised_Property2";
            this.WorkOrderCustomised_Property2.StyleName = "TableLabel";
            this.WorkOrderCustomised_Property2.Text = "Egenskap 2:";
            this.WorkOrderCustomised_Property2.Weight = 1.063901411288557D;
            this.xrTableCell175.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell175.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CustomisedProperty2")});
            this.xrTableCell175.Dpi = 100F;
            this.xrTableCell175.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell175.Name = "xrTableCell175";
            this.xrTableCell175.StyleName = "Default";
            this.xrTableCell175.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell175.Weight = 0.9510633898986243D;
            this.hideEmptyCustomisedProperty2Row.Condition = "IsNullOrEmpty([CustomisedProperty2])";
            this.hideEmptyCustomisedProperty2Row.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.hideEmptyCustomisedProperty2Row.Name = "hideEmptyCustomisedProperty2Row";
            this.safetyResponsibleHVRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderCustomised_SafetyResponsibleHV,
            this.xrTableCell9});
            this.safetyResponsibleHVRow.Dpi = 100F;
            this.safetyResponsibleHVRow.FormattingRules.Add(this.hideEmptySafetyResponsibleRow);
            this.safetyResponsibleHVRow.Name = "safetyResponsibleHVRow";
            this.safetyResponsibleHVRow.Visible = false;
            this.safetyResponsibleHVRow.Weight = 1.0000003814698721D;
            this.WorkOrderCustomised_SafetyResponsibleHV.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrderCustomised_SafetyResponsibleHV.Dpi = 100F;
            this.WorkOrderCustomised_SafetyResponsibleHV.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderCustomised_SafetyResponsibleHV.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderCustomised_SafetyResponsibleHV.Name = "WorkOrderCustomised_SafetyResponsibleHV";
            this.WorkOrderCustomised_SafetyResponsibleHV.StyleName = "TableLabel";
            this.WorkOrderCustomised_SafetyResponsibleHV.StylePriority.UseBorders = false;
            this.WorkOrderCustomised_SafetyResponsibleHV.StylePriority.UseForeColor = false;
            this.WorkOrderCustomised_SafetyResponsibleHV.Text = "Leder for sikkerhet, høyspent:";
            this.WorkOrderCustomised_SafetyResponsibleHV.Weight = 1.063901411288557D;
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SafetyResponsible")});
            this.xrTableCell9.Dpi = 100F;
            this.xrTableCell9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.StyleName = "Default";
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            this.xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell9.Weight = 0.9510633898986243D;
            this.xrTable16.BackColor = System.Drawing.Color.Transparent;
            this.xrTable16.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable16.BorderWidth = 1F;
            this.xrTable16.Dpi = 100F;
            this.xrTable16.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable16.Name = "xrTable16";
            this.xrTable16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable16.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.customisedProperty1Row,
            this.customisedProperty3Row});
            this.xrTable16.SizeF = new System.Drawing.SizeF(312.5F, 50F);
            this.xrTable16.StylePriority.UseBackColor = false;
            this.xrTable16.StylePriority.UseBorders = false;
            this.xrTable16.StylePriority.UseBorderWidth = false;
            this.xrTable16.StylePriority.UsePadding = false;
            this.customisedProperty1Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderCustomised_Property1,
            this.xrTableCell108});
            this.customisedProperty1Row.Dpi = 100F;
            this.customisedProperty1Row.FormattingRules.Add(this.hideEmptyCustomisedProperty1Row);
            this.customisedProperty1Row.Name = "customisedProperty1Row";
            this.customisedProperty1Row.Weight = 1D;
            this.WorkOrderCustomised_Property1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrderCustomised_Property1.Dpi = 100F;
            this.WorkOrderCustomised_Property1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderCustomised_Property1.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderCustomised_Property1.Name = "WorkOrderCustomised_Property1";
            this.WorkOrderCustomised_Property1.StyleName = "TableLabel";
            this.WorkOrderCustomised_Property1.Text = "Egenskap 1:";
            this.WorkOrderCustomised_Property1.Weight = 1.044983388247802D;
            this.xrTableCell108.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell108.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CustomisedProperty1")});
            this.xrTableCell108.Dpi = 100F;
            this.xrTableCell108.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell108.Name = "xrTableCell108";
            this.xrTableCell108.StyleName = "Default";
            this.xrTableCell108.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell108.Weight = 0.9341518302956923D;
            this.hideEmptyCustomisedProperty1Row.Condition = "IsNullOrEmpty([CustomisedProperty1])";
            this.hideEmptyCustomisedProperty1Row.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.hideEmptyCustomisedProperty1Row.Name = "hideEmptyCustomisedProperty1Row";
            this.customisedProperty3Row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderCustomised_Property3,
            this.xrTableCell2});
            this.customisedProperty3Row.Dpi = 100F;
            this.customisedProperty3Row.FormattingRules.Add(this.hideEmptyCustomisedProperty3Row);
            this.customisedProperty3Row.Name = "customisedProperty3Row";
            this.customisedProperty3Row.Weight = 1D;
            this.WorkOrderCustomised_Property3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.WorkOrderCustomised_Property3.Dpi = 100F;
            this.WorkOrderCustomised_Property3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderCustomised_Property3.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderCustomised_Property3.Name = "WorkOrderCustomised_Property3";
            this.WorkOrderCustomised_Property3.StyleName = "TableLabel";
            this.WorkOrderCustomised_Property3.StylePriority.UseBorders = false;
            this.WorkOrderCustomised_Property3.StylePriority.UseForeColor = false;
            this.WorkOrderCustomised_Property3.Text = "Egenskap 3:";
            this.WorkOrderCustomised_Property3.Weight = 1.044983388247802D;
            this.xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrTableCell2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CustomisedProperty3")});
            this.xrTableCell2.Dpi = 100F;
            this.xrTableCell2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StyleName = "Default";
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseFont = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell2.Weight = 0.9341518302956923D;
            this.hideEmptyCustomisedProperty3Row.Condition = "IsNullOrEmpty([CustomisedProperty3])";
            this.hideEmptyCustomisedProperty3Row.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.hideEmptyCustomisedProperty3Row.Name = "hideEmptyCustomisedProperty3Row";
            this.ReportHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderCustomised});
            this.ReportHeader5.Dpi = 100F;
            this.ReportHeader5.HeightF = 118F;
            this.ReportHeader5.Name = "ReportHeader5";
            this.WorkOrderCustomised.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderCustomised.BorderColor = System.Drawing.Color.Black;
            this.WorkOrderCustomised.Dpi = 100F;
            this.WorkOrderCustomised.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderCustomised.ForeColor = System.Drawing.Color.White;
            this.WorkOrderCustomised.KeepTogether = true;
            this.WorkOrderCustomised.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderCustomised.Name = "WorkOrderCustomised";
            this.WorkOrderCustomised.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderCustomised.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderCustomised.StyleName = "SubReportHeader";
            this.WorkOrderCustomised.Text = "Kundespesifikke felter";
            this.Signatur.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail25,
            this.ReportHeader18});
            this.Signatur.Dpi = 100F;
            this.Signatur.FormattingRules.Add(this.hideWhenExecuted);
            this.Signatur.Level = 17;
            this.Signatur.Name = "Signatur";
            this.Detail25.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine3,
            this.WorkOrderExecuted_Signature,
            this.xrLine1,
            this.WorkOrderExecuted_Date,
            this.dynfootnote});
            this.Detail25.Dpi = 100F;
            this.Detail25.HeightF = 48F;
            this.Detail25.KeepTogether = true;
            this.Detail25.Name = "Detail25";
            this.dynfootnote.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Rtf", null, "SignatureText")});
            this.dynfootnote.Dpi = 100F;
            this.dynfootnote.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dynfootnote.FormattingRules.Add(this.hideIfFootnoteNotExists);
            this.dynfootnote.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.dynfootnote.Name = "dynfootnote";
            this.dynfootnote.SerializableRtfString = resources.GetString("dynfootnote.SerializableRtfString");
            this.dynfootnote.SizeF = new System.Drawing.SizeF(625.0003F, 23F);
            this.hideIfFootnoteNotExists.Condition = "IsNullOrEmpty([SignatureText])";
            this.hideIfFootnoteNotExists.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.hideIfFootnoteNotExists.Name = "hideIfFootnoteNotExists";
            this.ReportHeader18.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderExecuted});
            this.ReportHeader18.Dpi = 100F;
            this.ReportHeader18.HeightF = 105F;
            this.ReportHeader18.Name = "ReportHeader18";
            this.WorkOrderExecuted.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderExecuted.Dpi = 100F;
            this.WorkOrderExecuted.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecuted.ForeColor = System.Drawing.Color.White;
            this.WorkOrderExecuted.KeepTogether = true;
            this.WorkOrderExecuted.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderExecuted.Name = "WorkOrderExecuted";
            this.WorkOrderExecuted.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderExecuted.SizeF = new System.Drawing.SizeF(624.9352F, 30.00001F);
            this.WorkOrderExecuted.StyleName = "SubReportHeader";
            this.WorkOrderExecuted.Text = "Utført";
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail10,
            this.ReportHeader19});
            this.DetailReport.Dpi = 100F;
            this.DetailReport.Expanded = false;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
}
    }
}
