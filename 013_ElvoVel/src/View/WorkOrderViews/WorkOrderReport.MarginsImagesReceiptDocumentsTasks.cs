/*
 * Lays out the report's page margins and its image, receipt, document and task sub-reports,
 * binding cells to work-order fields and hiding sections through formatting rules.
 */
namespace ElvoVel.View.WorkOrderViews
{
    using DevExpress.XtraReports.UI;
    using System.Drawing;
    using DevExpress.XtraPrinting;
    using System.Windows.Forms;
    using ElvoVel.WorkOrderReport.Controller;
    using ElvoVel.WorkOrderReport;
    using System;
    using NordeNia;
    using ElvoVel.WorkOrderReport.Model;
    using System.Collections.Generic;
    using ElvoVel.BaseReport;
    using DevExpress.DataAccess.ObjectBinding;

    public partial class WorkOrderReport : DevExpress.XtraReports.UI.XtraReport, IReportView
    {
        /// <summary>
        /// List sub-reports print nothing when their collection is empty, and the receipt
        /// sub-report is hidden unless IsExecuted is true.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderReport));
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            CompanyLogo,
            xrTable11});
            this.TopMargin.Dpi = 100F;
            this.TopMargin.HeightF = 125F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.StyleName = "HeaderFooter";
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // CompanyLogo
            // 
            this.CompanyLogo.Dpi = 100F;
            this.CompanyLogo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            this.CompanyLogo.Name = "CompanyLogo";
            this.CompanyLogo.SizeF = new System.Drawing.SizeF(154.3384F, 47.99998F);
            this.CompanyLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // xrTable11
            // 
            this.xrTable11.Dpi = 100F;
            this.xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(325F, 50F);
            this.xrTable11.Name = "xrTable11";
            this.xrTable11.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow5});
            this.xrTable11.SizeF = new System.Drawing.SizeF(300F, 50F);
            this.xrTable11.StylePriority.UseTextAlignment = false;
            this.xrTable11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.ReportType});
            this.xrTableRow4.Dpi = 100F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // ReportType
            // 
            this.ReportType.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReportType")});
            this.ReportType.Dpi = 100F;
            this.ReportType.Name = "ReportType";
            this.ReportType.Weight = 2.5D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell71});
            this.xrTableRow5.Dpi = 100F;
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell71
            // 
            this.xrTableCell71.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "NameAndCodeAndNumber")});
            this.xrTableCell71.Dpi = 100F;
            this.xrTableCell71.Name = "xrTableCell71";
            this.xrTableCell71.Text = "xrTableCell71";
            this.xrTableCell71.Weight = 2.5D;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Page,
            this.xrPageInfo2,
            this.xrPictureBox1,
            this.xrPageInfo1});
            this.BottomMargin.Dpi = 100F;
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.StyleName = "HeaderFooter";
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Page
            // 
            this.Page.Dpi = 100F;
            this.Page.LocationFloat = new DevExpress.Utils.PointFloat(388.94F, 25F);
            this.Page.Name = "Page";
            this.Page.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Page.SizeF = new System.Drawing.SizeF(190F, 23F);
            this.Page.StyleName = "HeaderFooter";
            this.Page.StylePriority.UseTextAlignment = false;
            this.Page.Text = "Side:";
            this.Page.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Dpi = 100F;
            this.xrPageInfo2.Font = new System.Drawing.Font("Arial", 9F);
            this.xrPageInfo2.Format = " {0} / {1}";
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(578.94F, 25F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(45.99524F, 23F);
            this.xrPageInfo2.StyleName = "HeaderFooter";
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Dpi = 100F;
            this.xrPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureBox1.Image")));
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(236F, 25F);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.SizeF = new System.Drawing.SizeF(152.9353F, 22.99998F);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Dpi = 100F;
            this.xrPageInfo1.Font = new System.Drawing.Font("Arial", 9F);
            this.xrPageInfo1.Format = "{0:g}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(236F, 23F);
            this.xrPageInfo1.StyleName = "HeaderFooter";
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(ElvoVel.WorkOrderReport.Model.DravoRiaWorkOrder);
            this.objectDataSource1.Name = "objectDataSource1";            
            // 
            // Bilder
            // 
            this.Bilder.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3,
            this.ReportHeader2});
            this.Bilder.DataMember = "RelatedImages";
            this.Bilder.DataSource = this.objectDataSource1;
            this.Bilder.Dpi = 100F;
            this.Bilder.Expanded = false;
            this.Bilder.Level = 16;
            this.Bilder.Name = "Bilder";
            this.Bilder.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            this.Detail3.Dpi = 100F;
            this.Detail3.HeightF = 225F;
            this.Detail3.KeepTogether = true;
            this.Detail3.MultiColumn.ColumnCount = 2;
            this.Detail3.MultiColumn.Layout = DevExpress.XtraPrinting.ColumnLayout.AcrossThenDown;
            this.Detail3.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            this.Detail3.Name = "Detail3";
            // 
            // xrTable2
            // 
            this.xrTable2.Dpi = 100F;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0.1781464F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow8,
            this.xrTableRow41});
            this.xrTable2.SizeF = new System.Drawing.SizeF(300F, 225F);
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.imageThumbnailCell});
            this.xrTableRow8.Dpi = 100F;
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 91.99999999999999D;
            // 
            // imageThumbnailCell
            // 
            this.imageThumbnailCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.imagePictureBox});
            this.imageThumbnailCell.Dpi = 100F;
            this.imageThumbnailCell.Font = new System.Drawing.Font("Arial", 9F);
            this.imageThumbnailCell.Name = "imageThumbnailCell";
            this.imageThumbnailCell.StylePriority.UseFont = false;
            this.imageThumbnailCell.Weight = 0.0490400001072097D;
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "RelatedImages.ThumbnailImage")});
            this.imagePictureBox.Dpi = 100F;
            this.imagePictureBox.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.SizeF = new System.Drawing.SizeF(300F, 200F);
            this.imagePictureBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // xrTableRow41
            // 
            this.xrTableRow41.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell188});
            this.xrTableRow41.Dpi = 100F;
            this.xrTableRow41.Name = "xrTableRow41";
            this.xrTableRow41.StyleName = "Default";
            this.xrTableRow41.Weight = 11.500000000000004D;
            // 
            // xrTableCell188
            // 
            this.xrTableCell188.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RelatedImages.Name")});
            this.xrTableCell188.Dpi = 100F;
            this.xrTableCell188.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell188.Name = "xrTableCell188";
            this.xrTableCell188.StylePriority.UseFont = false;
            this.xrTableCell188.StylePriority.UseTextAlignment = false;
            this.xrTableCell188.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell188.Weight = 0.0490400001072097D;
            // 
            // ReportHeader2
            // 
            this.ReportHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderImages});
            this.ReportHeader2.Dpi = 100F;
            this.ReportHeader2.HeightF = 118F;
            this.ReportHeader2.Name = "ReportHeader2";
            // 
            // WorkOrderImages
            // 
            this.WorkOrderImages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderImages.Dpi = 100F;
            this.WorkOrderImages.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderImages.ForeColor = System.Drawing.Color.White;
            this.WorkOrderImages.KeepTogether = true;
            this.WorkOrderImages.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderImages.Name = "WorkOrderImages";
            this.WorkOrderImages.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderImages.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderImages.StyleName = "SubReportHeader";
            this.WorkOrderImages.Text = "Bilder";
            // 
            // objectDataSource2
            // 
            this.objectDataSource2.DataSource = typeof(ElvoVel.WorkOrderReport.Controller.DravoRiaWorkOrderReportController);
            this.objectDataSource2.Name = "objectDataSource2";            
            // 
            // Kvittering
            // 
            this.Kvittering.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail26,
            this.ReportHeader1});
            this.Kvittering.Dpi = 100F;
            this.Kvittering.Expanded = false;
            this.Kvittering.FormattingRules.Add(this.hideWhenNotExecuted);
            this.Kvittering.Level = 2;
            this.Kvittering.Name = "Kvittering";
            
            // 
            // Detail26
            // 
            this.Detail26.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable7});
            this.Detail26.Dpi = 100F;
            this.Detail26.HeightF = 150F;
            this.Detail26.KeepTogether = true;
            this.Detail26.Name = "Detail26";
            // 
            // xrTable7
            // 
            this.xrTable7.Dpi = 100F;
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow46,
            this.xrTableRow64,
            this.xrTableRow72,
            this.xrTableRow70,
            this.xrTableRow71,
            this.xrTableRow78});
            this.xrTable7.SizeF = new System.Drawing.SizeF(625F, 150F);
            this.xrTable7.StylePriority.UsePadding = false;
            // 
            // xrTableRow46
            // 
            this.xrTableRow46.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderExecution_StartedDate,
            this.xrTableCell40,
            this.xrTableCell42,
            this.xrTableCell43});
            this.xrTableRow46.Dpi = 100F;
            this.xrTableRow46.Name = "xrTableRow46";
            this.xrTableRow46.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow46.StylePriority.UsePadding = false;
            this.xrTableRow46.Weight = 1D;
            // 
            // WorkOrderExecution_StartedDate
            // 
            this.WorkOrderExecution_StartedDate.Dpi = 100F;
            this.WorkOrderExecution_StartedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_StartedDate.Name = "WorkOrderExecution_StartedDate";
            this.WorkOrderExecution_StartedDate.StyleName = "TableLabel";
            this.WorkOrderExecution_StartedDate.Text = "Startet dato:";
            this.WorkOrderExecution_StartedDate.Weight = 1.3292400585550181D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "StartedDate", "{0:d}")});
            this.xrTableCell40.Dpi = 100F;
            this.xrTableCell40.Name = "xrTableCell40";
            this.xrTableCell40.StyleName = "Default";
            this.xrTableCell40.Text = "xrTableCell291";
            this.xrTableCell40.Weight = 1.8057596352926681D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.Dpi = 100F;
            this.xrTableCell42.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell42.Name = "xrTableCell42";
            this.xrTableCell42.StyleName = "TableLabel";
            this.xrTableCell42.Weight = 1.3292400585549884D;
            // 
            // xrTableCell43
            // 
            this.xrTableCell43.Dpi = 100F;
            this.xrTableCell43.Name = "xrTableCell43";
            this.xrTableCell43.StyleName = "Default";
            this.xrTableCell43.Weight = 1.8057602417381466D;
            // 
            // xrTableRow64
            // 
            this.xrTableRow64.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderExecution_ExecutedDate,
            this.xrTableCell46,
            this.WorkOrderExecution_ExecutedBy,
            this.xrTableCell52});
            this.xrTableRow64.Dpi = 100F;
            this.xrTableRow64.Name = "xrTableRow64";
            this.xrTableRow64.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow64.StylePriority.UsePadding = false;
            this.xrTableRow64.Weight = 1D;
            // 
            // WorkOrderExecution_ExecutedDate
            // 
            this.WorkOrderExecution_ExecutedDate.Dpi = 100F;
            this.WorkOrderExecution_ExecutedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_ExecutedDate.Name = "WorkOrderExecution_ExecutedDate";
            this.WorkOrderExecution_ExecutedDate.StyleName = "TableLabel";
            this.WorkOrderExecution_ExecutedDate.Text = "Utført dato:";
            this.WorkOrderExecution_ExecutedDate.Weight = 1.3292400585550181D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutedDate", "{0:d}")});
            this.xrTableCell46.Dpi = 100F;
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.StyleName = "Default";
            this.xrTableCell46.Text = "xrTableCell299";
            this.xrTableCell46.Weight = 1.8057596352926681D;
            // 
            // WorkOrderExecution_ExecutedBy
            // 
            this.WorkOrderExecution_ExecutedBy.Dpi = 100F;
            this.WorkOrderExecution_ExecutedBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_ExecutedBy.Name = "WorkOrderExecution_ExecutedBy";
            this.WorkOrderExecution_ExecutedBy.StyleName = "TableLabel";
            this.WorkOrderExecution_ExecutedBy.Text = "Utført av:";
            this.WorkOrderExecution_ExecutedBy.Weight = 1.3292400585549884D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutedBy")});
            this.xrTableCell52.Dpi = 100F;
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StyleName = "Default";
            this.xrTableCell52.Text = "xrTableCell301";
            this.xrTableCell52.Weight = 1.8057602417381466D;
            // 
            // xrTableRow72
            // 
            this.xrTableRow72.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderExecution_FinishedDate,
            this.xrTableCell291,
            this.WorkOrderExecution_SignedBy,
            this.xrTableCell293});
            this.xrTableRow72.Dpi = 100F;
            this.xrTableRow72.Name = "xrTableRow72";
            this.xrTableRow72.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow72.StylePriority.UsePadding = false;
            this.xrTableRow72.Weight = 1D;
            // 
            // WorkOrderExecution_FinishedDate
            // 
            this.WorkOrderExecution_FinishedDate.Dpi = 100F;
            this.WorkOrderExecution_FinishedDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_FinishedDate.Name = "WorkOrderExecution_FinishedDate";
            this.WorkOrderExecution_FinishedDate.StyleName = "TableLabel";
            this.WorkOrderExecution_FinishedDate.Text = "Kvittert dato:";
            this.WorkOrderExecution_FinishedDate.Weight = 1.3292400585550181D;
            // 
            // xrTableCell291
            // 
            this.xrTableCell291.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DateOfFinishedStatus", "{0:d}")});
            this.xrTableCell291.Dpi = 100F;
            this.xrTableCell291.Name = "xrTableCell291";
            this.xrTableCell291.StyleName = "Default";
            this.xrTableCell291.Weight = 1.8057596352926681D;
            // 
            // WorkOrderExecution_SignedBy
            // 
            this.WorkOrderExecution_SignedBy.Dpi = 100F;
            this.WorkOrderExecution_SignedBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_SignedBy.Name = "WorkOrderExecution_SignedBy";
            this.WorkOrderExecution_SignedBy.StyleName = "TableLabel";
            this.WorkOrderExecution_SignedBy.Text = "Kvittert av:";
            this.WorkOrderExecution_SignedBy.Weight = 1.3292400585549884D;
            // 
            // xrTableCell293
            // 
            this.xrTableCell293.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SignedBy")});
            this.xrTableCell293.Dpi = 100F;
            this.xrTableCell293.Name = "xrTableCell293";
            this.xrTableCell293.StyleName = "Default";
            this.xrTableCell293.Weight = 1.8057602417381466D;
            // 
            // xrTableRow70
            // 
            this.xrTableRow70.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderExecution_FollowUp,
            this.xrTableCell269,
            this.xrTableCell270,
            this.xrTableCell272});
            this.xrTableRow70.Dpi = 100F;
            this.xrTableRow70.Name = "xrTableRow70";
            this.xrTableRow70.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow70.StylePriority.UsePadding = false;
            this.xrTableRow70.Weight = 1D;
            // 
            // WorkOrderExecution_FollowUp
            // 
            this.WorkOrderExecution_FollowUp.Dpi = 100F;
            this.WorkOrderExecution_FollowUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_FollowUp.Name = "WorkOrderExecution_FollowUp";
            this.WorkOrderExecution_FollowUp.StyleName = "TableLabel";
            this.WorkOrderExecution_FollowUp.Text = "Krever oppfølging:";
            this.WorkOrderExecution_FollowUp.Weight = 1.3292400585550181D;
            // 
            // xrTableCell269
            // 
            this.xrTableCell269.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FollowUp")});
            this.xrTableCell269.Dpi = 100F;
            this.xrTableCell269.Name = "xrTableCell269";
            this.xrTableCell269.StyleName = "Default";
            this.xrTableCell269.Text = "xrTableCell295";
            this.xrTableCell269.Weight = 1.8057596352926681D;
            // 
            // xrTableCell270
            // 
            this.xrTableCell270.Dpi = 100F;
            this.xrTableCell270.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell270.Name = "xrTableCell270";
            this.xrTableCell270.StyleName = "TableLabel";
            this.xrTableCell270.Weight = 1.3292400585549884D;
            // 
            // xrTableCell272
            // 
            this.xrTableCell272.Dpi = 100F;
            this.xrTableCell272.Name = "xrTableCell272";
            this.xrTableCell272.StyleName = "Default";
            this.xrTableCell272.Weight = 1.8057602417381466D;
            // 
            // xrTableRow71
            // 
            this.xrTableRow71.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderExecution_SigningText,
            this.xrTableCell288,
            this.xrTableCell289,
            this.xrTableCell307});
            this.xrTableRow71.Dpi = 100F;
            this.xrTableRow71.Name = "xrTableRow71";
            this.xrTableRow71.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow71.StylePriority.UsePadding = false;
            this.xrTableRow71.Weight = 1D;
            // 
            // WorkOrderExecution_SigningText
            // 
            this.WorkOrderExecution_SigningText.Dpi = 100F;
            this.WorkOrderExecution_SigningText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution_SigningText.Name = "WorkOrderExecution_SigningText";
            this.WorkOrderExecution_SigningText.StyleName = "TableLabel";
            this.WorkOrderExecution_SigningText.Text = "Kvitteringstekst:";
            this.WorkOrderExecution_SigningText.Weight = 1.3292400585550181D;
            // 
            // xrTableCell288
            // 
            this.xrTableCell288.Dpi = 100F;
            this.xrTableCell288.Name = "xrTableCell288";
            this.xrTableCell288.StyleName = "Default";
            this.xrTableCell288.Weight = 1.8057596352926681D;
            // 
            // xrTableCell289
            // 
            this.xrTableCell289.Dpi = 100F;
            this.xrTableCell289.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell289.Name = "xrTableCell289";
            this.xrTableCell289.StyleName = "TableLabel";
            this.xrTableCell289.Weight = 1.3292400585549884D;
            // 
            // xrTableCell307
            // 
            this.xrTableCell307.Dpi = 100F;
            this.xrTableCell307.Name = "xrTableCell307";
            this.xrTableCell307.StyleName = "Default";
            this.xrTableCell307.Weight = 1.8057602417381466D;
            // 
            // xrTableRow78
            // 
            this.xrTableRow78.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell308});
            this.xrTableRow78.Dpi = 100F;
            this.xrTableRow78.Name = "xrTableRow78";
            this.xrTableRow78.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableRow78.StylePriority.UsePadding = false;
            this.xrTableRow78.Weight = 1D;
            // 
            // xrTableCell308
            // 
            this.xrTableCell308.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "SigningText")});
            this.xrTableCell308.Dpi = 100F;
            this.xrTableCell308.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell308.Multiline = true;
            this.xrTableCell308.Name = "xrTableCell308";
            this.xrTableCell308.StyleName = "Default";
            this.xrTableCell308.StylePriority.UseFont = false;
            this.xrTableCell308.Text = "xrTableCell306";
            this.xrTableCell308.Weight = 6.2699999941408215D;
            // 
            // ReportHeader1
            // 
            this.ReportHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderExecution});
            this.ReportHeader1.Dpi = 100F;
            this.ReportHeader1.HeightF = 118F;
            this.ReportHeader1.Name = "ReportHeader1";
            // 
            // WorkOrderExecution
            // 
            this.WorkOrderExecution.BackColor = System.Drawing.Color.Empty;
            this.WorkOrderExecution.Dpi = 100F;
            this.WorkOrderExecution.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecution.ForeColor = System.Drawing.Color.Empty;
            this.WorkOrderExecution.KeepTogether = true;
            this.WorkOrderExecution.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderExecution.Name = "WorkOrderExecution";
            this.WorkOrderExecution.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderExecution.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderExecution.StyleName = "SubReportHeader";
            this.WorkOrderExecution.Text = "Utførelse";
            // 
            // hideWhenNotExecuted
            // 
            this.hideWhenNotExecuted.Condition = "![IsExecuted]";
            this.hideWhenNotExecuted.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideWhenNotExecuted.Name = "hideWhenNotExecuted";
            // 
            // xrLine3
            // 
            this.xrLine3.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            this.xrLine3.Dpi = 100F;
            this.xrLine3.FormattingRules.Add(this.hideIfFootnoteExists);
            this.xrLine3.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(331.2232F, 45.91663F);
            this.xrLine3.Name = "xrLine3";
            this.xrLine3.SizeF = new System.Drawing.SizeF(293.7772F, 2.083336F);
            this.xrLine3.StylePriority.UseBorderDashStyle = false;
            // 
            // hideIfFootnoteExists
            // 
            this.hideIfFootnoteExists.Condition = "!IsNullOrEmpty([SignatureText])";
            this.hideIfFootnoteExists.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideIfFootnoteExists.Name = "hideIfFootnoteExists";
            // 
            // WorkOrderExecuted_Signature
            // 
            this.WorkOrderExecuted_Signature.Dpi = 100F;
            this.WorkOrderExecuted_Signature.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecuted_Signature.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderExecuted_Signature.FormattingRules.Add(this.hideIfFootnoteExists);
            this.WorkOrderExecuted_Signature.LocationFloat = new DevExpress.Utils.PointFloat(241.2192F, 23F);
            this.WorkOrderExecuted_Signature.Name = "WorkOrderExecuted_Signature";
            this.WorkOrderExecuted_Signature.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderExecuted_Signature.SizeF = new System.Drawing.SizeF(89.99997F, 25F);
            this.WorkOrderExecuted_Signature.StyleName = "TableLabel";
            this.WorkOrderExecuted_Signature.StylePriority.UseTextAlignment = false;
            this.WorkOrderExecuted_Signature.Text = "Signatur:";
            this.WorkOrderExecuted_Signature.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine1
            // 
            this.xrLine1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            this.xrLine1.Dpi = 100F;
            this.xrLine1.FormattingRules.Add(this.hideIfFootnoteExists);
            this.xrLine1.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(59.99998F, 45.99998F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(180F, 2F);
            this.xrLine1.StylePriority.UseBorderDashStyle = false;
            // 
            // WorkOrderExecuted_Date
            // 
            this.WorkOrderExecuted_Date.Dpi = 100F;
            this.WorkOrderExecuted_Date.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.WorkOrderExecuted_Date.ForeColor = System.Drawing.Color.Black;
            this.WorkOrderExecuted_Date.FormattingRules.Add(this.hideIfFootnoteExists);
            this.WorkOrderExecuted_Date.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23F);
            this.WorkOrderExecuted_Date.Name = "WorkOrderExecuted_Date";
            this.WorkOrderExecuted_Date.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderExecuted_Date.SizeF = new System.Drawing.SizeF(60F, 25F);
            this.WorkOrderExecuted_Date.StyleName = "TableLabel";
            this.WorkOrderExecuted_Date.StylePriority.UseTextAlignment = false;
            this.WorkOrderExecuted_Date.Text = "Dato:";
            this.WorkOrderExecuted_Date.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // hideWhenExecuted
            // 
            this.hideWhenExecuted.Condition = "[IsExecuted]";
            this.hideWhenExecuted.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideWhenExecuted.Name = "hideWhenExecuted";
            // 
            // Dokumenter
            // 
            this.Dokumenter.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail4,
            this.ReportHeader,
            this.GroupHeader6});
            this.Dokumenter.DataMember = "RelatedDocuments";
            this.Dokumenter.DataSource = this.objectDataSource1;
            this.Dokumenter.Dpi = 100F;
            this.Dokumenter.Expanded = false;            
            this.Dokumenter.Level = 15;
            this.Dokumenter.Name = "Dokumenter";
            this.Dokumenter.ReportPrintOptions.PrintOnEmptyDataSource = false;
            // 
            // Detail4
            // 
            this.Detail4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable27});
            this.Detail4.Dpi = 100F;
            this.Detail4.HeightF = 25F;
            this.Detail4.KeepTogether = true;
            this.Detail4.Name = "Detail4";
            // 
            // xrTable27
            // 
            this.xrTable27.Dpi = 100F;
            this.xrTable27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable27.Name = "xrTable27";
            this.xrTable27.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable27.SizeF = new System.Drawing.SizeF(625F, 25F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell8});
            this.xrTableRow2.Dpi = 100F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RelatedDocuments.FileCodeAndName")});
            this.xrTableCell8.Dpi = 100F;
            this.xrTableCell8.EvenStyleName = "EvenTableRow";
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.OddStyleName = "OddTableRow";
            this.xrTableCell8.Text = "xrTableCell8";
            this.xrTableCell8.Weight = 6.25D;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderDocuments});
            this.ReportHeader.Dpi = 100F;
            this.ReportHeader.HeightF = 118F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // WorkOrderDocuments
            // 
            this.WorkOrderDocuments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderDocuments.Dpi = 100F;
            this.WorkOrderDocuments.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderDocuments.ForeColor = System.Drawing.Color.White;
            this.WorkOrderDocuments.KeepTogether = true;
            this.WorkOrderDocuments.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderDocuments.Name = "WorkOrderDocuments";
            this.WorkOrderDocuments.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderDocuments.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderDocuments.StyleName = "SubReportHeader";
            this.WorkOrderDocuments.Text = "Dokumenter";
            // 
            // GroupHeader6
            // 
            this.GroupHeader6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable34});
            this.GroupHeader6.Dpi = 100F;
            this.GroupHeader6.HeightF = 25F;
            this.GroupHeader6.Name = "GroupHeader6";
            // 
            // xrTable34
            // 
            this.xrTable34.Dpi = 100F;
            this.xrTable34.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable34.Name = "xrTable34";
            this.xrTable34.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow55});
            this.xrTable34.SizeF = new System.Drawing.SizeF(625F, 25F);
            this.xrTable34.StyleName = "TableHeader";
            // 
            // xrTableRow55
            // 
            this.xrTableRow55.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderDocuments_Name});
            this.xrTableRow55.Dpi = 100F;
            this.xrTableRow55.Name = "xrTableRow55";
            this.xrTableRow55.Weight = 1D;
            // 
            // WorkOrderDocuments_Name
            // 
            this.WorkOrderDocuments_Name.Dpi = 100F;
            this.WorkOrderDocuments_Name.Name = "WorkOrderDocuments_Name";
            this.WorkOrderDocuments_Name.Text = "Dokumentnavn";
            this.WorkOrderDocuments_Name.Weight = 1.0919996693802296D;
            // 
            // Oppgaveliste
            // 
            this.Oppgaveliste.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail5,
            this.ReportHeader3,
            this.GroupHeader4});
            this.Oppgaveliste.DataMember = "Tasks";
            this.Oppgaveliste.DataSource = this.objectDataSource1;
            this.Oppgaveliste.Dpi = 100F;
            this.Oppgaveliste.Level = 13;
            this.Oppgaveliste.Name = "Oppgaveliste";
            this.Oppgaveliste.ReportPrintOptions.PrintOnEmptyDataSource = false;
            
            // 
            // Detail5
            // 
            this.Detail5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.Detail5.Dpi = 100F;
            this.Detail5.HeightF = 50F;
            this.Detail5.KeepTogether = true;
            this.Detail5.Name = "Detail5";
            // 
            // xrTable1
            // 
            this.xrTable1.Dpi = 100F;
            this.xrTable1.EvenStyleName = "EvenTableRow";
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.OddStyleName = "OddTableRow";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow10,
            this.xrTableRow16});
            this.xrTable1.SizeF = new System.Drawing.SizeF(625F, 50F);
            this.xrTable1.StyleName = "Default";
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell23,
            this.xrTableCell3,
            this.xrTableCell45});
            this.xrTableRow10.Dpi = 100F;
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 1D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.Name")});
            this.xrTableCell5.Dpi = 100F;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Weight = 0.8880002045142557D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.EquipmentName")});
            this.xrTableCell6.Dpi = 100F;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Weight = 0.8880001379329754D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.TaskDate", "{0:d}")});
            this.xrTableCell3.Dpi = 100F;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Weight = 0.40800007525274506D;
            // 
            // xrTableCell45
            // 
            this.xrTableCell45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.CondReadBy")});
            this.xrTableCell45.Dpi = 100F;
            this.xrTableCell45.Name = "xrTableCell45";
            this.xrTableCell45.Weight = 0.40800009298489354D;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell47,
            this.xrTableCell48,
            this.xrTableCell25,
            this.xrTableCell4,
            this.xrTableCell49});
            this.xrTableRow16.Dpi = 100F;
            this.xrTableRow16.FormattingRules.Add(this.IfTaskDescriptionIsEmpty);
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.Weight = 1D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Tasks.TaskDescription")});
            this.xrTableCell47.Dpi = 100F;
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StyleName = "TableNote";
            this.xrTableCell47.Weight = 0.8880002045142557D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.Dpi = 100F;
            this.xrTableCell48.Name = "xrTableCell48";
            this.xrTableCell48.Weight = 0.8880001379329754D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Dpi = 100F;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Weight = 0.40800007525274506D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.Dpi = 100F;
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.Weight = 0.40800009298489354D;
            // 
            // IfTaskDescriptionIsEmpty
            // 
            this.IfTaskDescriptionIsEmpty.Condition = "IsNullOrEmpty([TaskDescription])";
            this.IfTaskDescriptionIsEmpty.DataMember = "Tasks";
            this.IfTaskDescriptionIsEmpty.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.IfTaskDescriptionIsEmpty.Name = "IfTaskDescriptionIsEmpty";
            // 
            // ReportHeader3
            // 
            this.ReportHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.WorkOrderTasks});
            this.ReportHeader3.Dpi = 100F;
            this.ReportHeader3.HeightF = 118F;
            this.ReportHeader3.Name = "ReportHeader3";
            // 
            // WorkOrderTasks
            // 
            this.WorkOrderTasks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(43)))), ((int)(((byte)(57)))));
            this.WorkOrderTasks.Dpi = 100F;
            this.WorkOrderTasks.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.WorkOrderTasks.ForeColor = System.Drawing.Color.White;
            this.WorkOrderTasks.KeepTogether = true;
            this.WorkOrderTasks.LocationFloat = new DevExpress.Utils.PointFloat(0F, 75F);
            this.WorkOrderTasks.Name = "WorkOrderTasks";
            this.WorkOrderTasks.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 2, 0, 100F);
            this.WorkOrderTasks.SizeF = new System.Drawing.SizeF(625F, 30.00001F);
            this.WorkOrderTasks.StyleName = "SubReportHeader";
            this.WorkOrderTasks.Text = "Oppgaver";
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable33});
            this.GroupHeader4.Dpi = 100F;
            this.GroupHeader4.HeightF = 25F;
            this.GroupHeader4.KeepTogether = true;
            this.GroupHeader4.Name = "GroupHeader4";
            // 
            // xrTable33
            // 
            this.xrTable33.Dpi = 100F;
            this.xrTable33.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable33.Name = "xrTable33";
            this.xrTable33.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow52});
            this.xrTable33.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable33.StyleName = "TableHeader";
            // 
            // xrTableRow52
            // 
            this.xrTableRow52.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderTasks_WorkOrder,
            this.WorkOrderTasks_EquipmentName,
            this.WorkOrderTasks_ExecutedStatus,
            this.WorkOrderTasks_ExecutedDate,
            this.WorkOrderTasks_ExecutedBy});
            this.xrTableRow52.Dpi = 100F;
            this.xrTableRow52.Name = "xrTableRow52";
            this.xrTableRow52.Weight = 1D;
            // 
            // WorkOrderTasks_WorkOrder
            // 
            this.WorkOrderTasks_WorkOrder.Dpi = 100F;
            this.WorkOrderTasks_WorkOrder.Name = "WorkOrderTasks_WorkOrder";
            this.WorkOrderTasks_WorkOrder.Text = "Arbeidsordre";
            this.WorkOrderTasks_WorkOrder.Weight = 0.887999794226741D;
            // 
            // WorkOrderTasks_EquipmentName
            // 
            this.WorkOrderTasks_EquipmentName.Dpi = 100F;
            this.WorkOrderTasks_EquipmentName.Name = "WorkOrderTasks_EquipmentName";
            this.WorkOrderTasks_EquipmentName.Text = "Funksjonssted";
            this.WorkOrderTasks_EquipmentName.Weight = 0.8879998078042497D;
            // 
            // WorkOrderTasks_ExecutedDate
            // 
            this.WorkOrderTasks_ExecutedDate.Dpi = 100F;
            this.WorkOrderTasks_ExecutedDate.Name = "WorkOrderTasks_ExecutedDate";
            this.WorkOrderTasks_ExecutedDate.Text = "Utført dato";
            this.WorkOrderTasks_ExecutedDate.Weight = 0.4079998926474228D;
            // 
            // WorkOrderTasks_ExecutedBy
            // 
            this.WorkOrderTasks_ExecutedBy.Dpi = 100F;
            this.WorkOrderTasks_ExecutedBy.Name = "WorkOrderTasks_ExecutedBy";
            this.WorkOrderTasks_ExecutedBy.Text = "Utført av";
        }
    }
}
