using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace ElvoVel.View.WorkOrderViews {
    public partial class WorkOrderReport : XtraReport, ElvoVel.BaseReport.IReportView {
        private void InitializeComponentPart4() {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderReport));
            this.Arbeidsordrer.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail22,
            this.ReportHeader9,
            this.GroupHeader3});
            this.Arbeidsordrer.DataMember = "RelatedWorkOrders";
            this.Arbeidsordrer.DataSource = this.objectDataSource1;
            this.Arbeidsordrer.Dpi = 100F;
            this.Arbeidsordrer.Expanded = false;
            this.Arbeidsordrer.Level = 12;
            this.Arbeidsordrer.Name = "Arbeidsordrer";
            this.Arbeidsordrer.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Detail22.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable30});
            this.Detail22.Dpi = 100F;
            this.Detail22.HeightF = 25F;
            this.Detail22.KeepTogether = true;
            this.Detail22.Name = "Detail22";
            this.xrTable30.Dpi = 100F;
            this.xrTable30.EvenStyleName = "EvenTableRow";
            this.xrTable30.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable30.Name = "xrTable30";
            this.xrTable30.OddStyleName = "OddTableRow";
            this.xrTable30.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow49});
            this.xrTable30.SizeF = new System.Drawing.SizeF(624.9352F, 25F);
            this.xrTableRow49.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell215,
            this.xrTableCell217});
            this.xrTableRow49.Dpi = 100F;
            this.xrTableRow49.Name = "xrTableRow49";
            this.xrTableRow49.Weight = 1D;
            this.xrTableCell215.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RelatedWorkOrders.Name")});
            this.xrTableCell215.Dpi = 100F;
            this.xrTableCell215.Name = "xrTableCell215";
            this.xrTableCell215.Text = "xrTableCell215";
            this.xrTableCell215.Weight = 0.99370305787572893D;
            this.xrTableCell217.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RelatedWorkOrders.EquipmentName")});
            this.xrTableCell217.Dpi = 100F;
            this.xrTableCell217.Name = "xrTableCell217";
            this.xrTableCell217.Text = "xrTableCell217";
            this.xrTableCell217.Weight = 1.0062969421242711D;
            this.ReportHeader9.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderRelatedWorkOrders});
            this.ReportHeader9.Dpi = 100F;
            this.ReportHeader9.HeightF = 118F;
            this.ReportHeader9.Name = "ReportHeader9";
            this.WorkOrderRelatedWorkOrders.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (28)))), ((int) (((byte) (43)))), ((int) (((byte) (57)))));
            this.WorkOrderRelatedWorkOrders.BorderColor = System.Drawing.Color.Black;
            this.WorkOrderRelatedWorkOrders.Dpi = 100F;
            this.WorkOrderRelatedWorkOrders.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderRelatedWorkOrders.ForeColor = System.Drawing.Color.White;
            this.WorkOrderRelatedWorkOrders.KeepTogether = true;
            this.WorkOrderRelatedWorkOrders.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderRelatedWorkOrders.Name = "WorkOrderRelatedWorkOrders";
            this.WorkOrderRelatedWorkOrders.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderRelatedWorkOrders.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderRelatedWorkOrders.StyleName = "SubReportHeader";
            this.WorkOrderRelatedWorkOrders.Text = "Relaterte arbeidsordrer";
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable31});
            this.GroupHeader3.Dpi = 100F;
            this.GroupHeader3.HeightF = 25F;
            this.GroupHeader3.KeepTogether = true;
            this.GroupHeader3.Name = "GroupHeader3";
            this.xrTable31.Dpi = 100F;
            this.xrTable31.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable31.Name = "xrTable31";
            this.xrTable31.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow51});
            this.xrTable31.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable31.StyleName = "TableHeader";
            this.xrTableRow51.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderRelatedWorkOrders_WorkOrder,
            this.WorkOrderRelatedWorkOrders_EquipmentName});
            this.xrTableRow51.Dpi = 100F;
            this.xrTableRow51.Name = "xrTableRow51";
            this.xrTableRow51.Weight = 1D;
            this.WorkOrderRelatedWorkOrders_WorkOrder.Dpi = 100F;
            this.WorkOrderRelatedWorkOrders_WorkOrder.Name = "WorkOrderRelatedWorkOrders_WorkOrder";
            this.WorkOrderRelatedWorkOrders_WorkOrder.Text = "Arbeidsordre";
            this.WorkOrderRelatedWorkOrders_WorkOrder.Weight = 1.4999993798434967D;
            this.WorkOrderRelatedWorkOrders_EquipmentName.Dpi = 100F;
            this.WorkOrderRelatedWorkOrders_EquipmentName.Name = "WorkOrderRelatedWorkOrders_EquipmentName";
            this.WorkOrderRelatedWorkOrders_EquipmentName.Text = "Funksjonssted";
            this.WorkOrderRelatedWorkOrders_EquipmentName.Weight = 1.5000005703076589D;
            this.WorkOrderPreviousExtraText.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (28)))), ((int) (((byte) (43)))), ((int) (((byte) (57)))));
            this.WorkOrderPreviousExtraText.BorderColor = System.Drawing.Color.Black;
            this.WorkOrderPreviousExtraText.Dpi = 100F;
            this.WorkOrderPreviousExtraText.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderPreviousExtraText.ForeColor = System.Drawing.Color.White;
            this.WorkOrderPreviousExtraText.KeepTogether = true;
            this.WorkOrderPreviousExtraText.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderPreviousExtraText.Name = "WorkOrderPreviousExtraText";
            this.WorkOrderPreviousExtraText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderPreviousExtraText.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderPreviousExtraText.StyleName = "SubReportHeader";
            this.WorkOrderPreviousExtraText.Text = "Tilleggstekst fra forrige utførelse";
            this.xrRichText4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Rtf", null, "PreviousWorkDescription")});
            this.xrRichText4.Dpi = 100F;
            this.xrRichText4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.xrRichText4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText4.Name = "xrRichText4";
            this.xrRichText4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrRichText4.SerializableRtfString = resources.GetString("xrRichText4.SerializableRtfString");
            this.xrRichText4.SizeF = new System.Drawing.SizeF(625F, 25F);
            this.xrRichText4.StyleName = "Default";
            this.Detail9.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText4});
            this.Detail9.Dpi = 100F;
            this.Detail9.HeightF = 25F;
            this.Detail9.Name = "Detail9";
            this.ForrigeArbeidsbeskrivelse.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail9,
            this.ReportHeader14});
            this.ForrigeArbeidsbeskrivelse.Dpi = 100F;
            this.ForrigeArbeidsbeskrivelse.Expanded = false;
            this.ForrigeArbeidsbeskrivelse.FormattingRules.Add(this.hideEmptyPreviousWorkDescription);
            this.ForrigeArbeidsbeskrivelse.Level = 7;
            this.ForrigeArbeidsbeskrivelse.Name = "ForrigeArbeidsbeskrivelse";
            this.ReportHeader14.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderPreviousExtraText});
            this.ReportHeader14.Dpi = 100F;
            this.ReportHeader14.HeightF = 118F;
            this.ReportHeader14.Name = "ReportHeader14";
            this.hideEmptyPreviousWorkDescription.Condition = "IsNullOrEmpty([PreviousWorkDescription])";
            this.hideEmptyPreviousWorkDescription.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyPreviousWorkDescription.Name = "hideEmptyPreviousWorkDescription";
            this.WorkOrderConditions_PreviousReadings.Dpi = 100F;
            this.WorkOrderConditions_PreviousReadings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_PreviousReadings.LocationFloat = new DevExpress.Utils.PointFloat(0.1781464F, 0F);
            this.WorkOrderConditions_PreviousReadings.Name = "WorkOrderConditions_PreviousReadings";
            this.WorkOrderConditions_PreviousReadings.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderConditions_PreviousReadings.SizeF = new System.Drawing.SizeF(249F, 25F);
            this.WorkOrderConditions_PreviousReadings.StyleName = "TableLabel";
            this.WorkOrderConditions_PreviousReadings.Text = "Tidligere avlesninger:";
            this.ReportHeader6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable37,
            this.WorkOrderConditions_PreviousReadings});
            this.ReportHeader6.Dpi = 100F;
            this.ReportHeader6.HeightF = 50F;
            this.ReportHeader6.KeepTogether = true;
            this.ReportHeader6.Name = "ReportHeader6";
            this.xrTable37.Dpi = 100F;
            this.xrTable37.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrTable37.Name = "xrTable37";
            this.xrTable37.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow56});
            this.xrTable37.SizeF = new System.Drawing.SizeF(625F, 25F);
            this.xrTable37.StyleName = "TableHeader";
            this.xrTableRow56.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_Date,
            this.WorkOrderConditions_Value,
            this.WorkOrderConditions_Description,
            this.WorkOrderConditions_ReadBy});
            this.xrTableRow56.Dpi = 100F;
            this.xrTableRow56.Name = "xrTableRow56";
            this.xrTableRow56.Weight = 1D;
            this.WorkOrderConditions_Date.Dpi = 100F;
            this.WorkOrderConditions_Date.Name = "WorkOrderConditions_Date";
            this.WorkOrderConditions_Date.Text = "Dato";
            this.WorkOrderConditions_Date.Weight = 0.13977598434081756D;
            this.WorkOrderConditions_Value.Dpi = 100F;
            this.WorkOrderConditions_Value.Name = "WorkOrderConditions_Value";
            this.WorkOrderConditions_Value.Text = "Verdi";
            this.WorkOrderConditions_Value.Weight = 0.3974877996739591D;
            this.WorkOrderConditions_Description.Dpi = 100F;
            this.WorkOrderConditions_Description.Name = "WorkOrderConditions_Description";
            this.WorkOrderConditions_Description.Text = "Beskrivelse";
            this.WorkOrderConditions_Description.Weight = 0.3974879329746999D;
            this.WorkOrderConditions_ReadBy.Dpi = 100F;
            this.WorkOrderConditions_ReadBy.Name = "WorkOrderConditions_ReadBy";
            this.WorkOrderConditions_ReadBy.Text = "Registrert av";
            this.WorkOrderConditions_ReadBy.Weight = 0.15724795239075307D;
            this.xrTableCell124.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadings.CondReadBy")});
            this.xrTableCell124.Dpi = 100F;
            this.xrTableCell124.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell124.Name = "xrTableCell124";
            this.xrTableCell124.StylePriority.UseFont = false;
            this.xrTableCell124.Weight = 0.04429581141374085D;
            this.xrTableCell123.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadings.CondReadingDescription")});
            this.xrTableCell123.Dpi = 100F;
            this.xrTableCell123.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell123.Name = "xrTableCell123";
            this.xrTableCell123.StylePriority.UseFont = false;
            this.xrTableCell123.Weight = 0.11196965646882476D;
            this.xrTableCell120.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadings.CondDateOfReading", "{0:d}")});
            this.xrTableCell120.Dpi = 100F;
            this.xrTableCell120.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell120.Name = "xrTableCell120";
            this.xrTableCell120.StylePriority.UseFont = false;
            this.xrTableCell120.Weight = 0.03937394258635937D;
            this.xrTableRow22.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell120,
            this.xrTableCell104,
            this.xrTableCell123,
            this.xrTableCell124});
            this.xrTableRow22.Dpi = 100F;
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.Weight = 11.5D;
            this.xrTableCell104.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadings.CondValueDescription")});
            this.xrTableCell104.Dpi = 100F;
            this.xrTableCell104.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell104.Name = "xrTableCell104";
            this.xrTableCell104.StylePriority.UseFont = false;
            this.xrTableCell104.Weight = 0.11196965297000769D;
            this.xrTable18.Dpi = 100F;
            this.xrTable18.EvenStyleName = "EvenTableRow";
            this.xrTable18.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable18.Name = "xrTable18";
            this.xrTable18.OddStyleName = "OddTableRow";
            this.xrTable18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable18.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow22});
            this.xrTable18.SizeF = new System.Drawing.SizeF(625.0004F, 25F);
            this.xrTable18.StyleName = "Default";
            this.Detail15.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable18});
            this.Detail15.Dpi = 100F;
            this.Detail15.HeightF = 25F;
            this.Detail15.KeepTogether = true;
            this.Detail15.Name = "Detail15";
            this.PreviousConditions.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail15,
            this.ReportHeader6});
            this.PreviousConditions.DataMember = "Conditions.PreviousReadings";
            this.PreviousConditions.DataSource = this.objectDataSource1;
            this.PreviousConditions.Dpi = 100F;
            this.PreviousConditions.Level = 0;
            this.PreviousConditions.Name = "PreviousConditions";
            this.PreviousConditions.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.WorkOrderConditions.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (28)))), ((int) (((byte) (43)))), ((int) (((byte) (57)))));
            this.WorkOrderConditions.Dpi = 100F;
            this.WorkOrderConditions.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions.ForeColor = System.Drawing.Color.White;
            this.WorkOrderConditions.KeepTogether = true;
            this.WorkOrderConditions.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderConditions.Name = "WorkOrderConditions";
            this.WorkOrderConditions.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderConditions.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderConditions.StyleName = "SubReportHeader";
            this.WorkOrderConditions.Text = "Tilstandskontroller";
            this.ReportHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderConditions});
            this.ReportHeader4.Dpi = 100F;
            this.ReportHeader4.HeightF = 105F;
            this.ReportHeader4.Name = "ReportHeader4";
            this.xrTableCell246.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadingDate", "{0:d}")});
            this.xrTableCell246.Dpi = 100F;
            this.xrTableCell246.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell246.Name = "xrTableCell246";
            this.xrTableCell246.StyleName = "Default";
            this.xrTableCell246.Text = "xrTableCell246";
            this.xrTableCell246.Weight = 0.4873846211816027D;
            this.WorkOrderConditions_PreviousReadingDate.Dpi = 100F;
            this.WorkOrderConditions_PreviousReadingDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_PreviousReadingDate.Name = "WorkOrderConditions_PreviousReadingDate";
            this.WorkOrderConditions_PreviousReadingDate.StyleName = "TableLabel";
            this.WorkOrderConditions_PreviousReadingDate.Text = "Siste dato:";
            this.WorkOrderConditions_PreviousReadingDate.Weight = 0.12799999420301292D;
            this.xrTableRow63.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_PreviousReadingDate,
            this.xrTableCell246});
            this.xrTableRow63.Dpi = 100F;
            this.xrTableRow63.Name = "xrTableRow63";
            this.xrTableRow63.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow63.StylePriority.UsePadding = false;
            this.xrTableRow63.Weight = 11.219512195121952D;
            this.xrTableCell244.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.PreviousReadingDescription")});
            this.xrTableCell244.Dpi = 100F;
            this.xrTableCell244.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell244.Name = "xrTableCell244";
            this.xrTableCell244.StyleName = "Default";
            this.xrTableCell244.Text = "xrTableCell244";
            this.xrTableCell244.Weight = 0.4873846211816027D;
            this.WorkOrderConditions_PreviousReadingValue.Dpi = 100F;
            this.WorkOrderConditions_PreviousReadingValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_PreviousReadingValue.Name = "WorkOrderConditions_PreviousReadingValue";
            this.WorkOrderConditions_PreviousReadingValue.StyleName = "TableLabel";
            this.WorkOrderConditions_PreviousReadingValue.Text = "Siste verdi:";
            this.WorkOrderConditions_PreviousReadingValue.Weight = 0.12799999420301292D;
            this.xrTableRow62.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_PreviousReadingValue,
            this.xrTableCell244});
            this.xrTableRow62.Dpi = 100F;
            this.xrTableRow62.Name = "xrTableRow62";
            this.xrTableRow62.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow62.StylePriority.UsePadding = false;
            this.xrTableRow62.Weight = 11.219512195121952D;
            this.xrTableCell134.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.EquipmentName")});
            this.xrTableCell134.Dpi = 100F;
            this.xrTableCell134.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell134.Name = "xrTableCell134";
            this.xrTableCell134.StyleName = "Default";
            this.xrTableCell134.Weight = 0.4873846211816027D;
            this.WorkOrderConditions_EquipmentName.Dpi = 100F;
            this.WorkOrderConditions_EquipmentName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_EquipmentName.Name = "WorkOrderConditions_EquipmentName";
            this.WorkOrderConditions_EquipmentName.StyleName = "TableLabel";
            this.WorkOrderConditions_EquipmentName.Text = "Funksjonssted:";
            this.WorkOrderConditions_EquipmentName.Weight = 0.12799999420301292D;
            this.xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_EquipmentName,
            this.xrTableCell134});
            this.xrTableRow14.Dpi = 100F;
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow14.StylePriority.UsePadding = false;
            this.xrTableRow14.Weight = 11.219512195121952D;
            this.xrTable12.Dpi = 100F;
            this.xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.xrTable12.Name = "xrTable12";
            this.xrTable12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable12.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow61,
            this.xrTableRow24,
            this.xrTableRow25,
            this.xrTableRow14,
            this.xrTableRow39,
            this.xrTableRow62,
            this.xrTableRow63,
            this.xrTableRow17,
            this.xrTableRow42});
            this.xrTable12.SizeF = new System.Drawing.SizeF(625F, 230F);
            this.xrTable12.StylePriority.UsePadding = false;
            this.xrTableRow61.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell239});
            this.xrTableRow61.Dpi = 100F;
            this.xrTableRow61.Name = "xrTableRow61";
            this.xrTableRow61.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow61.StylePriority.UsePadding = false;
            this.xrTableRow61.Weight = 13.463414634146341D;
            this.xrTableCell239.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.Name")});
            this.xrTableCell239.Dpi = 100F;
            this.xrTableCell239.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.xrTableCell239.Name = "xrTableCell239";
            this.xrTableCell239.StyleName = "Header3";
            this.xrTableCell239.Weight = 0.6153846153846156D;
            this.xrTableRow24.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_ConditionDescription});
            this.xrTableRow24.Dpi = 100F;
            this.xrTableRow24.Name = "xrTableRow24";
            this.xrTableRow24.Weight = 11.219512195121952D;
            this.WorkOrderConditions_ConditionDescription.Dpi = 100F;
            this.WorkOrderConditions_ConditionDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_ConditionDescription.Name = "WorkOrderConditions_ConditionDescription";
            this.WorkOrderConditions_ConditionDescription.StyleName = "TableLabel";
            this.WorkOrderConditions_ConditionDescription.Text = "Beskrivelse:";
            this.WorkOrderConditions_ConditionDescription.Weight = 0.6153846153846156D;
            this.xrTableRow25.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell15});
            this.xrTableRow25.Dpi = 100F;
            this.xrTableRow25.FormattingRules.Add(this.hideEmptyConditionDescription);
            this.xrTableRow25.Name = "xrTableRow25";
            this.xrTableRow25.Weight = 11.219512195121952D;
            this.xrTableCell15.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText5});
            this.xrTableCell15.Dpi = 100F;
            this.xrTableCell15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.Weight = 0.6153846153846156D;
            this.xrRichText5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Rtf", null, "Conditions.ConditionDescription")});
            this.xrRichText5.Dpi = 100F;
            this.xrRichText5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrRichText5.FormattingRules.Add(this.hideEmptyConditionDescription);
            this.xrRichText5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText5.Name = "xrRichText5";
            this.xrRichText5.SerializableRtfString = resources.GetString("xrRichText5.SerializableRtfString");
            this.xrRichText5.SizeF = new System.Drawing.SizeF(625F, 25F);
            this.xrRichText5.StyleName = "Default";
            this.hideEmptyConditionDescription.Condition = "IsNullOrEmpty([ConditionDescription])";
            this.hideEmptyConditionDescription.DataMember = "Conditions";
            this.hideEmptyConditionDescription.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyConditionDescription.Name = "hideEmptyConditionDescription";
            this.xrTableRow39.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_CurrentReadingValue,
            this.xrTableCell13});
            this.xrTableRow39.Dpi = 100F;
            this.xrTableRow39.Name = "xrTableRow39";
            this.xrTableRow39.Weight = 11.219512195121952D;
            this.WorkOrderConditions_CurrentReadingValue.Dpi = 100F;
            this.WorkOrderConditions_CurrentReadingValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_CurrentReadingValue.Name = "WorkOrderConditions_CurrentReadingValue";
            this.WorkOrderConditions_CurrentReadingValue.StyleName = "TableLabel";
            this.WorkOrderConditions_CurrentReadingValue.Text = "Avlest verdi:";
            this.WorkOrderConditions_CurrentReadingValue.Weight = 0.12799999420301292D;
            this.xrTableCell13.Dpi = 100F;
            this.xrTableCell13.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.Weight = 0.4873846211816027D;
            this.xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_LowerLimit,
            this.xrTableCell7});
            this.xrTableRow17.Dpi = 100F;
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.Weight = 11.219512195121952D;
            this.WorkOrderConditions_LowerLimit.Dpi = 100F;
            this.WorkOrderConditions_LowerLimit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_LowerLimit.Name = "WorkOrderConditions_LowerLimit";
            this.WorkOrderConditions_LowerLimit.StyleName = "TableLabel";
            this.WorkOrderConditions_LowerLimit.Text = "Nedre grenseverdi:";
            this.WorkOrderConditions_LowerLimit.Weight = 0.12799999420301292D;
            this.xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.LowerLimitDescription")});
            this.xrTableCell7.Dpi = 100F;
            this.xrTableCell7.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.Text = "xrTableCell7";
            this.xrTableCell7.Weight = 0.4873846211816027D;
            this.xrTableRow42.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderConditions_UpperLimit,
            this.xrTableCell17});
            this.xrTableRow42.Dpi = 100F;
            this.xrTableRow42.Name = "xrTableRow42";
            this.xrTableRow42.Weight = 11.219512195121952D;
            this.WorkOrderConditions_UpperLimit.Dpi = 100F;
            this.WorkOrderConditions_UpperLimit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderConditions_UpperLimit.Name = "WorkOrderConditions_UpperLimit";
            this.WorkOrderConditions_UpperLimit.StyleName = "TableLabel";
            this.WorkOrderConditions_UpperLimit.Text = "Øvre grenseverdi:";
            this.WorkOrderConditions_UpperLimit.Weight = 0.12799999420301292D;
            this.xrTableCell17.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conditions.UpperLimitDescription")});
            this.xrTableCell17.Dpi = 100F;
            this.xrTableCell17.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.Text = "xrTableCell17";
            this.xrTableCell17.Weight = 0.4873846211816027D;
            this.TaskCondDetail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable12});
            this.TaskCondDetail.Dpi = 100F;
            this.TaskCondDetail.HeightF = 267.5F;
            this.TaskCondDetail.Name = "TaskCondDetail";
            this.Tilstandskontroller.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TaskCondDetail,
            this.ReportHeader4,
            this.PreviousConditions});
            this.Tilstandskontroller.DataMember = "Conditions";
            this.Tilstandskontroller.DataSource = this.objectDataSource1;
            this.Tilstandskontroller.Dpi = 100F;
            this.Tilstandskontroller.Level = 14;
            this.Tilstandskontroller.Name = "Tilstandskontroller";
            this.Tilstandskontroller.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.ForrigeKvitteringstekst.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail2,
            this.ReportHeader10});
            this.ForrigeKvitteringstekst.Dpi = 100F;
            this.ForrigeKvitteringstekst.Expanded = false;
            this.ForrigeKvitteringstekst.FormattingRules.Add(this.hideEmptyPreviousSigningText);
            this.ForrigeKvitteringstekst.Level = 3;
            this.ForrigeKvitteringstekst.Name = "ForrigeKvitteringstekst";
            this.Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable40});
            this.Detail2.Dpi = 100F;
            this.Detail2.HeightF = 75F;
            this.Detail2.Name = "Detail2";
            this.xrTable40.Dpi = 100F;
            this.xrTable40.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable40.Name = "xrTable40";
            this.xrTable40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable40.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow74,
            this.xrTableRow73,
            this.xrTableRow75});
            this.xrTable40.SizeF = new System.Drawing.SizeF(625.0002F, 75F);
            this.xrTable40.StylePriority.UsePadding = false;
            this.xrTableRow74.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderPreviousExecution_LastExecutedDate,
            this.xrTableCell299,
            this.WorkOrderPreviousExecution_LastExecutedBy,
            this.xrTableCell301});
            this.xrTableRow74.Dpi = 100F;
            this.xrTableRow74.Name = "xrTableRow74";
            this.xrTableRow74.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow74.StylePriority.UsePadding = false;
            this.xrTableRow74.Weight = 1D;
            this.WorkOrderPreviousExecution_LastExecutedDate.Dpi = 100F;
            this.WorkOrderPreviousExecution_LastExecutedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.WorkOrderPreviousExecution_LastExecutedDate.Name = "WorkOrderPreviousExecution_LastExecutedDate";
            this.WorkOrderPreviousExecution_LastExecutedDate.StyleName = "TableLabel";
            this.WorkOrderPreviousExecution_LastExecutedDate.Text = "Sist utført dato:";
            this.WorkOrderPreviousExecution_LastExecutedDate.Weight = 1.3292400042055788D;
            this.xrTableCell299.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastExecutedDate", "{0:d}")});
            this.xrTableCell299.Dpi = 100F;
            this.xrTableCell299.Name = "xrTableCell299";
            this.xrTableCell299.StyleName = "Default";
            this.xrTableCell299.Weight = 1.805759995794421D;
            this.WorkOrderPreviousExecution_LastExecutedBy.Dpi = 100F;
            this.WorkOrderPreviousExecution_LastExecutedBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.WorkOrderPreviousExecution_LastExecutedBy.Name = "WorkOrderPreviousExecution_LastExecutedBy";
            this.WorkOrderPreviousExecution_LastExecutedBy.StyleName = "TableLabel";
            this.WorkOrderPreviousExecution_LastExecutedBy.Text = "Sist utført av:";
            this.WorkOrderPreviousExecution_LastExecutedBy.Weight = 1.3292400475415587D;
            this.xrTableCell301.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LastExecutedBy")});
            this.xrTableCell301.Dpi = 100F;
            this.xrTableCell301.Name = "xrTableCell301";
            this.xrTableCell301.StyleName = "Default";
            this.xrTableCell301.Weight = 1.805761783513129D;
            this.xrTableRow73.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderPreviousExecution_PreviousSigningText});
            this.xrTableRow73.Dpi = 100F;
            this.xrTableRow73.Name = "xrTableRow73";
            this.xrTableRow73.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow73.StylePriority.UsePadding = false;
            this.xrTableRow73.Weight = 1D;
            this.WorkOrderPreviousExecution_PreviousSigningText.Dpi = 100F;
            this.WorkOrderPreviousExecution_PreviousSigningText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.WorkOrderPreviousExecution_PreviousSigningText.Name = "WorkOrderPreviousExecution_PreviousSigningText";
            this.WorkOrderPreviousExecution_PreviousSigningText.StyleName = "TableLabel";
            this.WorkOrderPreviousExecution_PreviousSigningText.Text = "Forrige kvitteringstekst:";
            this.WorkOrderPreviousExecution_PreviousSigningText.Weight = 6.270001831054688D;
            this.xrTableRow75.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell303});
            this.xrTableRow75.Dpi = 100F;
            this.xrTableRow75.Name = "xrTableRow75";
            this.xrTableRow75.Weight = 1D;
            this.xrTableCell303.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PreviousSigningText")});
            this.xrTableCell303.Dpi = 100F;
            this.xrTableCell303.Multiline = true;
            this.xrTableCell303.Name = "xrTableCell303";
            this.xrTableCell303.Weight = 6.270001831054687D;
            this.ReportHeader10.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderPreviousExecution});
            this.ReportHeader10.Dpi = 100F;
            this.ReportHeader10.HeightF = 118F;
            this.ReportHeader10.Name = "ReportHeader10";
            this.WorkOrderPreviousExecution.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (28)))), ((int) (((byte) (43)))), ((int) (((byte) (57)))));
            this.WorkOrderPreviousExecution.BorderColor = System.Drawing.Color.Black;
            this.WorkOrderPreviousExecution.Dpi = 100F;
            this.WorkOrderPreviousExecution.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderPreviousExecution.ForeColor = System.Drawing.Color.White;
            this.WorkOrderPreviousExecution.KeepTogether = true;
            this.WorkOrderPreviousExecution.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderPreviousExecution.Name = "WorkOrderPreviousExecution";
            this.WorkOrderPreviousExecution.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderPreviousExecution.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderPreviousExecution.StyleName = "SubReportHeader";
            this.WorkOrderPreviousExecution.Text = "Forrige utførelse";
            this.hideEmptyPreviousSigningText.Condition = "IsNullOrEmpty([PreviousSigningText])";
            this.hideEmptyPreviousSigningText.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyPreviousSigningText.Name = "hideEmptyPreviousSigningText";
            this.xrRichText8.Dpi = 100F;
            this.xrRichText8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrRichText8.Name = "xrRichText8";
            this.xrRichText8.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.xrTable3.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
                        | DevExpress.XtraPrinting.BorderSide.Right) 
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTable3.Dpi = 100F;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(312.5F, 450F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.responsiblePersonRow,
            this.responsibleDepartmentRow,
            this.executingPersonRow,
            this.executingDepartmentRow,
            this.responsibleForExecutionRow,
            this.safetyResponsibleRow,
            this.projectRow,
            this.downTimeRow,
            this.repairTimeRow,
            this.workGroupRow,
            this.supplierRow});
            this.xrTable3.SizeF = new System.Drawing.SizeF(312.5F, 275F);
            this.xrTable3.StylePriority.UseBorders = false;
            this.responsiblePersonRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.responsiblePersonRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ResponsiblePerson,
            this.xrTableCell10});
            this.responsiblePersonRow.Dpi = 100F;
            this.responsiblePersonRow.FormattingRules.Add(this.hideEmptyResponsiblePersonRow);
            this.responsiblePersonRow.Name = "responsiblePersonRow";
            this.responsiblePersonRow.StylePriority.UseBorders = false;
            this.responsiblePersonRow.Weight = 1.2149999687194823D;
            this.WorkOrder_ResponsiblePerson.Dpi = 100F;
            this.WorkOrder_ResponsiblePerson.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.WorkOrder_ResponsiblePerson.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ResponsiblePerson.Name = "WorkOrder_ResponsiblePerson";
            this.WorkOrder_ResponsiblePerson.StyleName = "TableLabel";
            this.WorkOrder_ResponsiblePerson.Text = "Ansvarlig bestiller:";
            this.WorkOrder_ResponsiblePerson.Weight = 0.8543705185588675D;
            this.xrTableCell10.CanShrink = true;
            this.xrTableCell10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ResponsiblePerson")});
            this.xrTableCell10.Dpi = 100F;
            this.xrTableCell10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StyleName = "Default";
            this.xrTableCell10.Weight = 1.160654267455713D;
            this.hideEmptyResponsiblePersonRow.Condition = "IsNullOrEmpty([ResponsiblePerson])";
            this.hideEmptyResponsiblePersonRow.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideEmptyResponsiblePersonRow.Name = "hideEmptyResponsiblePersonRow";
            this.responsibleDepartmentRow.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.responsibleDepartmentRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrder_ResponsibleDepartment,
            this.xrTableCell14});
            this.responsibleDepartmentRow.Dpi = 100F;
            this.responsibleDepartmentRow.FormattingRules.Add(this.hideEmptyResponsibleDepartmentRow);
            this.responsibleDepartmentRow.Name = "responsibleDepartmentRow";
            this.responsibleDepartmentRow.StylePriority.UseBorders = false;
            this.responsibleDepartmentRow.Weight = 1.2149999687194826D;
            this.WorkOrder_ResponsibleDepartment.Dpi = 100F;
            this.WorkOrder_ResponsibleDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.WorkOrder_ResponsibleDepartment.ForeColor = System.Drawing.Color.Black;
            this.WorkOrder_ResponsibleDepartment.Name = "WorkOrder_ResponsibleDepartment";
            this.WorkOrder_ResponsibleDepartment.StyleName = "TableLabel";
            this.WorkOrder_ResponsibleDepartment.Text = "Ansvarlig avdeling:";
            this.WorkOrder_ResponsibleDepartment.Weight = 0.8543705164495715D;
            this.xrTableCell14.CanShrink = true;
            this.xrTableCell14.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ResponsibleDepartment")});
            this.xrTableCell14.Dpi = 100F;
            this.xrTableCell14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.xrTableCell14.Name = "xrTableCell14";
        }
    }
}
