using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using System.Security.Principal;
using NordeNia;

namespace JTReports
{
    public partial class cJTReportTemplet : XtraReport
    {
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLabel lbTitle;

        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        internal DevExpress.XtraReports.UI.XRPictureBox xrPictureBox4;

        protected DevExpress.XtraReports.UI.DetailBand Detail;
        protected DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        protected DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        protected DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRControlStyle EvenReportTableRow;
        private DevExpress.XtraReports.UI.XRControlStyle OddReportTableRow;
        private DevExpress.XtraReports.UI.XRControlStyle OddReportLayoutRow;
        private DevExpress.XtraReports.UI.XRControlStyle EvenReportLayoutRow;

        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private System.ComponentModel.IContainer components;

        private void JTInitializeComponent(DetailBand det)
        {
            System.ComponentModel.ComponentResourceManager resources

                = new System.ComponentModel.ComponentResourceManager(typeof(cJTReportTemplet));

            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            lbTitle = new DevExpress.XtraReports.UI.XRLabel();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrPictureBox4 = new DevExpress.XtraReports.UI.XRPictureBox();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            if (det != null)
            {
                Detail = det;
            }
            else
            {
                Detail = new DevExpress.XtraReports.UI.DetailBand();
                this.Detail.Font = new System.Drawing.Font("Arial", 9F);
                this.Detail.Name = "Detail";
                this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
                this.Detail.StylePriority.UseFont = false;
                this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
                // 

            }
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[]
            {
                xrLine3,
                lbTitle
            });
            ReportHeader.Height = 40;
            ReportHeader.Name = "ReportHeader";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new System.Drawing.Font("Arial", 9F);
            xrPageInfo2.Format = "{0:d}";
            xrPageInfo2.Location = new System.Drawing.Point(0, 8);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.Size = new System.Drawing.Size(96, 16);
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLine3
            // 
            xrLine3.ForeColor = Color.FromArgb(150, 181, 211, 82);
            xrLine3.LineWidth = 6;
            xrLine3.Location = new System.Drawing.Point(5, 55);
            xrLine3.Name = "xrLine3";
            xrLine3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            if (b_landscape)
                xrLine3.Size = new System.Drawing.Size(1000, 9);
            else
                xrLine3.Size = new System.Drawing.Size(650, 9);
            xrLine3.Visible = false;
            // 
            // lbTitle
            // 
            lbTitle.BackColor = Color.FromArgb(255, 181, 211, 82);
            lbTitle.Font = new System.Drawing.Font("Arial", 20F);
            lbTitle.Location = new System.Drawing.Point(0, 15);
            lbTitle.Name = "lbTitle";
            lbTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            if (b_landscape)
                lbTitle.Size = new System.Drawing.Size(1000, 40);
            else
                lbTitle.Size = new System.Drawing.Size(650, 40);
            lbTitle.Text = "Headline";
            lbTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // BottomMargin
            // 
            BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[]
            {
                xrPageInfo2,
                xrPageInfo1,
                this.xrPictureBox4
            });
            BottomMargin.Height = 92;
            BottomMargin.Name = "BottomMargin";
            // 
            // TopMargin
            // 
            TopMargin.Height = 30;
            TopMargin.Name = "TopMargin";
            //
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new System.Drawing.Font("Arial", 9F);
            this.xrPageInfo1.Format = cJTApplicationText.GetUserMessage("REPPAGE") + ": {0 } / {1}";
            if (b_landscape)
                xrPageInfo1.Location = new System.Drawing.Point(900, 8);
            else
                xrPageInfo1.Location = new System.Drawing.Point(550, 8);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.Size = new System.Drawing.Size(96, 17);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPictureBox4
            // 
            this.xrPictureBox4.Image = JTImageRes.cJTImageRes.GetJTImage("gardetoJTSmall");
            if (b_landscape)
                this.xrPictureBox4.Location = new System.Drawing.Point(450, 25);
            else
                this.xrPictureBox4.Location = new System.Drawing.Point(275, 25);
            this.xrPictureBox4.Name = "xrPictureBox4";
            this.xrPictureBox4.NavigateUrl = "http://www.vendor.example";
            this.xrPictureBox4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrPictureBox4.Size = new System.Drawing.Size(119, 42);
            this.xrPictureBox4.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
            //
            if (b_landscape)
            {
                Landscape = true;
            }

            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, TopMargin, ReportHeader, BottomMargin });
            Margins = new System.Drawing.Printing.Margins(90, 60, 100, 92);
            Version = "9.1";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.HeightF = 100F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // detailBand1
            // 
            this.Detail.HeightF = 100F;
            this.Detail.Name = "detailBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.HeightF = 100F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // cJTReportTemplet
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            topMarginBand1,
            Detail,
            bottomMarginBand1});
            this.Version = "9.3";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
