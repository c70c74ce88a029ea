namespace ElvoVel.View.WorkOrderViews {
    partial class WorkOrderReport {

        #region InitializeComponent 7
        void InitializeComponentPart7() {
            
            // xrTableCell242
            this.xrTableCell242.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Date", "{0:d}")});
            this.xrTableCell242.Dpi = 100F;
            this.xrTableCell242.Name = "xrTableCell242";
            this.xrTableCell242.Text = "xrTableCell171";
            this.xrTableCell242.Weight = 0.51200010727423467D;

            // xrTableCell243
            this.xrTableCell243.Dpi = 100F;
            this.xrTableCell243.Name = "xrTableCell243";
            this.xrTableCell243.Text = "[NoOfArticlesEstimatedText]";
            this.xrTableCell243.Weight = 0.74400016164062416D;

            // xrTableCell247
            this.xrTableCell247.Dpi = 100F;
            this.xrTableCell247.Name = "xrTableCell247";
            this.xrTableCell247.Weight = 0.74400009771944157D;

            // xrTableRow37
            this.xrTableRow37.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell248,
            this.xrTableCell249,
            this.xrTableCell250,
            this.xrTableCell252,
            this.xrTableCell253});
            this.xrTableRow37.Dpi = 100F;
            this.xrTableRow37.Name = "xrTableRow37";
            this.xrTableRow37.Weight = 0.99999999999999989D;
            
            // xrTableCell248
            this.xrTableCell248.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Note")});
            this.xrTableCell248.Dpi = 100F;
            this.xrTableCell248.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell248.Name = "xrTableCell248";
            this.xrTableCell248.StyleName = "TableNote";
            this.xrTableCell248.Text = "xrTableCell207";
            this.xrTableCell248.Weight = 1.0000002437115472D;
            
            // xrTableCell249
            this.xrTableCell249.Dpi = 100F;
            this.xrTableCell249.Name = "xrTableCell249";
            this.xrTableCell249.Weight = 1.0000001709043047D;

            // xrTableCell250
            this.xrTableCell250.Dpi = 100F;
            this.xrTableCell250.Name = "xrTableCell250";
            this.xrTableCell250.Weight = 0.51200010727423467D;

            // xrTableCell252
            this.xrTableCell252.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.UnitPriceEstimatedText")});
            this.xrTableCell252.Dpi = 100F;
            this.xrTableCell252.Name = "xrTableCell252";
            this.xrTableCell252.Weight = 0.74400016164062416D;
            
            // xrTableCell253
            this.xrTableCell253.Dpi = 100F;
            this.xrTableCell253.Name = "xrTableCell253";
            this.xrTableCell253.Weight = 0.74400009771944157D;
            
            // xrTableRow38
            this.xrTableRow38.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell254,
            this.xrTableCell256,
            this.xrTableCell274,
            this.xrTableCell304,
            this.xrTableCell305});
            this.xrTableRow38.Dpi = 100F;
            this.xrTableRow38.Name = "xrTableRow38";
            this.xrTableRow38.Weight = 0.99999999999999989D;

            // xrTableCell254
            this.xrTableCell254.Dpi = 100F;
            this.xrTableCell254.Name = "xrTableCell254";
            this.xrTableCell254.Weight = 1.0000002416448388D;

            // xrTableCell256
            this.xrTableCell256.Dpi = 100F;
            this.xrTableCell256.Name = "xrTableCell256";
            this.xrTableCell256.Weight = 1.0000001901373625D;

            // xrTableCell274
            this.xrTableCell274.Dpi = 100F;
            this.xrTableCell274.Name = "xrTableCell274";
            this.xrTableCell274.Weight = 0.51200011444407733D;

            // xrTableCell304
            this.xrTableCell304.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.EstimatedAmountText")});
            this.xrTableCell304.Dpi = 100F;
            this.xrTableCell304.Name = "xrTableCell304";
            this.xrTableCell304.Weight = 0.74400013730443265D;

            // xrTableCell305
            this.xrTableCell305.Dpi = 100F;
            this.xrTableCell305.Name = "xrTableCell305";
            this.xrTableCell305.Weight = 0.74400009771944157D;

            // GroupHeader8
            this.GroupHeader8.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable22,
            this.WorkOrderResources_ArticlesEstimated});
            this.GroupHeader8.Dpi = 100F;
            this.GroupHeader8.HeightF = 93F;
            this.GroupHeader8.KeepTogether = true;
            this.GroupHeader8.Name = "GroupHeader8";

            // xrTable22
            this.xrTable22.Dpi = 100F;
            this.xrTable22.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable22.Name = "xrTable22";
            this.xrTable22.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow34});
            this.xrTable22.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable22.StyleName = "TableHeader";

            // xrTableRow34
            this.xrTableRow34.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_ArticlesEstimated_Description,
            this.WorkOrderResources_ArticlesEstimated_Store,
            this.WorkOrderResources_ArticlesEstimated_Date,
            this.WorkOrderResources_ArticlesEstimated_EstimatedAmount,
            this.WorkOrderResources_ArticlesEstimated_UsedAmount});
            this.xrTableRow34.Dpi = 100F;
            this.xrTableRow34.Name = "xrTableRow34";
            this.xrTableRow34.Weight = 1D;
            
            // WorkOrderResources_ArticlesEstimated_Description
            this.WorkOrderResources_ArticlesEstimated_Description.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated_Description.Name = "WorkOrderResources_ArticlesEstimated_Description";
            this.WorkOrderResources_ArticlesEstimated_Description.Text = "Beskrivelse";
            this.WorkOrderResources_ArticlesEstimated_Description.Weight = 0.74999968992239687D;

            // WorkOrderResources_ArticlesEstimated_Store
            this.WorkOrderResources_ArticlesEstimated_Store.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated_Store.Name = "WorkOrderResources_ArticlesEstimated_Store";
            this.WorkOrderResources_ArticlesEstimated_Store.Text = "Lager";
            this.WorkOrderResources_ArticlesEstimated_Store.Weight = 0.74039954742720046D;

            // WorkOrderResources_ArticlesEstimated_Date
            this.WorkOrderResources_ArticlesEstimated_Date.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated_Date.Name = "WorkOrderResources_ArticlesEstimated_Date";
            this.WorkOrderResources_ArticlesEstimated_Date.Text = "Dato";
            this.WorkOrderResources_ArticlesEstimated_Date.Weight = 0.39360041974117107D;

            // WorkOrderResources_ArticlesEstimated_EstimatedAmount
            this.WorkOrderResources_ArticlesEstimated_EstimatedAmount.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated_EstimatedAmount.Name = "WorkOrderResources_ArticlesEstimated_EstimatedAmount";
            this.WorkOrderResources_ArticlesEstimated_EstimatedAmount.Text = "Estimert pris";
            this.WorkOrderResources_ArticlesEstimated_EstimatedAmount.Weight = 0.55799932842852382D;

            // WorkOrderResources_ArticlesEstimated_UsedAmount
            this.WorkOrderResources_ArticlesEstimated_UsedAmount.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated_UsedAmount.Name = "WorkOrderResources_ArticlesEstimated_UsedAmount";
            this.WorkOrderResources_ArticlesEstimated_UsedAmount.Text = "Brukt mengde";
            this.WorkOrderResources_ArticlesEstimated_UsedAmount.Weight = 0.55800093975596826D;

            // WorkOrderResources_ArticlesEstimated
            this.WorkOrderResources_ArticlesEstimated.Dpi = 100F;
            this.WorkOrderResources_ArticlesEstimated.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_ArticlesEstimated.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_ArticlesEstimated.Name = "WorkOrderResources_ArticlesEstimated";
            this.WorkOrderResources_ArticlesEstimated.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_ArticlesEstimated.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_ArticlesEstimated.StyleName = "Header3";
            this.WorkOrderResources_ArticlesEstimated.Text = "Artikkel";

            // PersonnellUsed
            this.PersonnellUsed.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail17,
            this.GroupHeader9,
            this.GroupFooter1});
            this.PersonnellUsed.DataMember = "Resources.Personnell";
            this.PersonnellUsed.DataSource = this.objectDataSource1;
            this.PersonnellUsed.Dpi = 100F;
            this.PersonnellUsed.FormattingRules.Add(this.showWhenExecuted);
            this.PersonnellUsed.FormattingRules.Add(this.hideWhenNotExecuted);
            this.PersonnellUsed.Level = 1;
            this.PersonnellUsed.Name = "PersonnellUsed";
            this.PersonnellUsed.ReportPrintOptions.PrintOnEmptyDataSource = false;
            
            // Detail17
            this.Detail17.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable42});
            this.Detail17.Dpi = 100F;
            this.Detail17.HeightF = 75F;
            this.Detail17.Name = "Detail17";

            // xrTable42
            this.xrTable42.Dpi = 100F;
            this.xrTable42.EvenStyleName = "EvenTableRow";
            this.xrTable42.KeepTogether = true;
            this.xrTable42.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable42.Name = "xrTable42";
            this.xrTable42.OddStyleName = "OddTableRow";
            this.xrTable42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable42.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow87,
            this.xrTableRow88,
            this.xrTableRow89});
            this.xrTable42.SizeF = new System.Drawing.SizeF(625F, 75F);
            this.xrTable42.StyleName = "Default";
    
            // xrTableRow87
            this.xrTableRow87.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell343,
            this.xrTableCell344,
            this.xrTableCell345,
            this.xrTableCell346});
            this.xrTableRow87.Dpi = 100F;
            this.xrTableRow87.Name = "xrTableRow87";
            this.xrTableRow87.StylePriority.UsePadding = false;
            this.xrTableRow87.Weight = 1F;

            // xrTableCell343
            this.xrTableCell343.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Name")});
            this.xrTableCell343.Dpi = 100F;
            this.xrTableCell343.Name = "xrTableCell343";
            this.xrTableCell343.Weight = 2.000000256899761D;

            // xrTableCell344
            this.xrTableCell344.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Date", "{0:d}")});
            this.xrTableCell344.Dpi = 100F;
            this.xrTableCell344.Name = "xrTableCell344";
            this.xrTableCell344.Weight = 0.51200002267074752D;
            
            // xrTableCell345
            this.xrTableCell345.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.NoOfPersonsUsedText")});
            this.xrTableCell345.Dpi = 100F;
            this.xrTableCell345.Name = "xrTableCell345";
            this.xrTableCell345.Weight = 0.74400008486613265D;

            // xrTableCell346
            this.xrTableCell346.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.UsedAmount", "{0:n}")});
            this.xrTableCell346.Dpi = 100F;
            this.xrTableCell346.Name = "xrTableCell346";
            this.xrTableCell346.StylePriority.UseTextAlignment = false;
            this.xrTableCell346.Text = "[UsedAmount]";
            this.xrTableCell346.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell346.Weight = 0.74399996274021317D;
            
            // xrTableRow88
            this.xrTableRow88.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell347,
            this.xrTableCell348,
            this.xrTableCell349,
            this.xrTableCell350});
            this.xrTableRow88.Dpi = 100F;
            this.xrTableRow88.Name = "xrTableRow88";
            this.xrTableRow88.StylePriority.UsePadding = false;
            this.xrTableRow88.Weight = 0.99999999999999989D;
            
            // xrTableCell347
            this.xrTableCell347.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.Note")});
            this.xrTableCell347.Dpi = 100F;
            this.xrTableCell347.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell347.Name = "xrTableCell347";
            this.xrTableCell347.StyleName = "TableNote";
            this.xrTableCell347.Text = "xrTableCell165";
            this.xrTableCell347.Weight = 2.000000256899761D;

            // xrTableCell348
            this.xrTableCell348.Dpi = 100F;
            this.xrTableCell348.Name = "xrTableCell348";
            this.xrTableCell348.Weight = 0.51200002267074752D;

            // xrTableCell349
            this.xrTableCell349.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.HoursUsedText")});
            this.xrTableCell349.Dpi = 100F;
            this.xrTableCell349.Name = "xrTableCell349";
            this.xrTableCell349.Weight = 0.74400008486613265D;

            // xrTableCell350
            this.xrTableCell350.Dpi = 100F;
            this.xrTableCell350.Name = "xrTableCell350";
            this.xrTableCell350.Weight = 0.74399996274021317D;
            
            // xrTableRow89
            this.xrTableRow89.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell351,
            this.xrTableCell352,
            this.xrTableCell353,
            this.xrTableCell354});
            this.xrTableRow89.Dpi = 100F;
            this.xrTableRow89.Name = "xrTableRow89";
            this.xrTableRow89.Weight = 0.99999999999999989D;
            
            // xrTableCell351
            this.xrTableCell351.Dpi = 100F;
            this.xrTableCell351.Name = "xrTableCell351";
            this.xrTableCell351.Weight = 2.0000002197091367D;

            // xrTableCell352
            this.xrTableCell352.Dpi = 100F;
            this.xrTableCell352.Name = "xrTableCell352";
            this.xrTableCell352.Weight = 0.51200006110740349D;
            
            // xrTableCell353
            this.xrTableCell353.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Personnell.UnitPriceEstimatedText")});
            this.xrTableCell353.Dpi = 100F;
            this.xrTableCell353.Name = "xrTableCell353";
            this.xrTableCell353.Weight = 0.74400008362010098D;

            // xrTableCell354
            this.xrTableCell354.Dpi = 100F;
            this.xrTableCell354.Name = "xrTableCell354";
            this.xrTableCell354.Weight = 0.74399996274021317D;

            // GroupHeader9
            this.GroupHeader9.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable6,
            this.WorkOrderResources_PersonnellUsed});
            this.GroupHeader9.Dpi = 100F;
            this.GroupHeader9.HeightF = 93F;
            this.GroupHeader9.KeepTogether = true;
            this.GroupHeader9.Name = "GroupHeader9";

            // xrTable6
            this.xrTable6.Dpi = 100F;
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow12});
            this.xrTable6.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable6.StyleName = "TableHeader";
            
            // xrTableRow12
            this.xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_PersonnellUsed_Description,
            this.WorkOrderResources_PersonnellUsed_Date,
            this.WorkOrderResources_PersonnellUsed_UsedAmount,
            this.WorkOrderResources_PersonnellUsed_Price});
            this.xrTableRow12.Dpi = 100F;
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.Weight = 1D;
            
            // WorkOrderResources_PersonnellUsed_Description
            this.WorkOrderResources_PersonnellUsed_Description.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed_Description.Name = "WorkOrderResources_PersonnellUsed_Description";
            this.WorkOrderResources_PersonnellUsed_Description.Text = "Beskrivelse";
            this.WorkOrderResources_PersonnellUsed_Description.Weight = 1.5001558250922857D;

            // WorkOrderResources_PersonnellUsed_Date
            this.WorkOrderResources_PersonnellUsed_Date.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed_Date.Name = "WorkOrderResources_PersonnellUsed_Date";
            this.WorkOrderResources_PersonnellUsed_Date.Text = "Dato";
            this.WorkOrderResources_PersonnellUsed_Date.Weight = 0.38384383199848277D;

            // WorkOrderResources_PersonnellUsed_UsedAmount
            this.WorkOrderResources_PersonnellUsed_UsedAmount.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed_UsedAmount.Name = "WorkOrderResources_PersonnellUsed_UsedAmount";
            this.WorkOrderResources_PersonnellUsed_UsedAmount.Text = "Brukt mengde";
            this.WorkOrderResources_PersonnellUsed_UsedAmount.Weight = 0.55799932842852382D;

            // WorkOrderResources_PersonnellUsed_Price
            this.WorkOrderResources_PersonnellUsed_Price.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed_Price.Name = "WorkOrderResources_PersonnellUsed_Price";
            this.WorkOrderResources_PersonnellUsed_Price.Text = "Totalpris";
            this.WorkOrderResources_PersonnellUsed_Price.Weight = 0.55800093975596826D;

            // WorkOrderResources_PersonnellUsed
            this.WorkOrderResources_PersonnellUsed.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_PersonnellUsed.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_PersonnellUsed.Name = "WorkOrderResources_PersonnellUsed";
            this.WorkOrderResources_PersonnellUsed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_PersonnellUsed.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_PersonnellUsed.StyleName = "Header3";
            this.WorkOrderResources_PersonnellUsed.Text = "Personell";
            
            // GroupFooter1
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable21});
            this.GroupFooter1.Dpi = 100F;
            this.GroupFooter1.HeightF = 25F;
            this.GroupFooter1.Name = "GroupFooter1";
            
            // xrTable21
            this.xrTable21.Dpi = 100F;
            this.xrTable21.LocationFloat = new DevExpress.Utils.PointFloat(0.1781146F, 0F);
            this.xrTable21.Name = "xrTable21";
            this.xrTable21.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow15});
            this.xrTable21.SizeF = new System.Drawing.SizeF(624.8182F, 25F);
            this.xrTable21.StyleName = "TableFooter";
            
            // xrTableRow15
            this.xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_PersonnellUsed_Sum,
            this.xrTableCell156});
            this.xrTableRow15.Dpi = 100F;
            this.xrTableRow15.Name = "xrTableRow15";
            this.xrTableRow15.StylePriority.UseBackColor = false;
            this.xrTableRow15.StylePriority.UseForeColor = false;
            this.xrTableRow15.Weight = 0.9999999237060603D;
            
            // WorkOrderResources_PersonnellUsed_Sum
            this.WorkOrderResources_PersonnellUsed_Sum.Dpi = 100F;
            this.WorkOrderResources_PersonnellUsed_Sum.Name = "WorkOrderResources_PersonnellUsed_Sum";
            this.WorkOrderResources_PersonnellUsed_Sum.StylePriority.UseFont = false;
            this.WorkOrderResources_PersonnellUsed_Sum.Text = "Sum:";
            this.WorkOrderResources_PersonnellUsed_Sum.Weight = 2.5310854469673796D;
            
            // xrTableCell156
            this.xrTableCell156.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.TotalPricePersonnell", "{0:n}")});
            this.xrTableCell156.Dpi = 100F;
            this.xrTableCell156.Name = "xrTableCell156";
            this.xrTableCell156.StylePriority.UseFont = false;
            this.xrTableCell156.StylePriority.UseTextAlignment = false;
            this.xrTableCell156.Text = "xrTableCell156";
            this.xrTableCell156.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell156.Weight = 1.499962705134633D;
            
            // showWhenExecuted
            this.showWhenExecuted.Condition = "[IsExecuted]";
            this.showWhenExecuted.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.showWhenExecuted.Name = "showWhenExecuted";

            // ArticlesUsed
            this.ArticlesUsed.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail18,
            this.GroupHeader10,
            this.GroupFooter2});
            this.ArticlesUsed.DataMember = "Resources.Articles";
            this.ArticlesUsed.DataSource = this.objectDataSource1;
            this.ArticlesUsed.Dpi = 100F;
            this.ArticlesUsed.FormattingRules.Add(this.showWhenExecuted);
            this.ArticlesUsed.FormattingRules.Add(this.hideWhenNotExecuted);
            this.ArticlesUsed.Level = 3;
            this.ArticlesUsed.Name = "ArticlesUsed";
            this.ArticlesUsed.ReportPrintOptions.PrintOnEmptyDataSource = false;
            
            // Detail18
            this.Detail18.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable48});
            this.Detail18.Dpi = 100F;
            this.Detail18.HeightF = 50F;
            this.Detail18.Name = "Detail18";

            // xrTable48
            this.xrTable48.Dpi = 100F;
            this.xrTable48.EvenStyleName = "EvenTableRow";
            this.xrTable48.KeepTogether = true;
            this.xrTable48.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable48.Name = "xrTable48";
            this.xrTable48.OddStyleName = "OddTableRow";
            this.xrTable48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable48.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow92,
            this.xrTableRow93});
            this.xrTable48.SizeF = new System.Drawing.SizeF(625F, 50F);
            this.xrTable48.StyleName = "Default";
            
            // xrTableRow92
            this.xrTableRow92.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell362,
            this.xrTableCell363,
            this.xrTableCell364,
            this.xrTableCell365,
            this.xrTableCell366});
            this.xrTableRow92.Dpi = 100F;
            this.xrTableRow92.Name = "xrTableRow92";
            this.xrTableRow92.Weight = 0.99999999999999989D;
            
            // xrTableCell362
            this.xrTableCell362.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Name")});
            this.xrTableCell362.Dpi = 100F;
            this.xrTableCell362.Name = "xrTableCell362";
            this.xrTableCell362.Weight = 1.0000002437115472D;
            
            // xrTableCell363
            this.xrTableCell363.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.StoreCode")});
            this.xrTableCell363.Dpi = 100F;
            this.xrTableCell363.Name = "xrTableCell363";
            this.xrTableCell363.Weight = 1.000000155329139D;

            // xrTableCell364
            this.xrTableCell364.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Date", "{0:d}")});
            this.xrTableCell364.Dpi = 100F;
            this.xrTableCell364.Name = "xrTableCell364";
            this.xrTableCell364.Text = "xrTableCell171";
            this.xrTableCell364.Weight = 0.5120001228494003D;
            
            // xrTableCell365
            this.xrTableCell365.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.NoOfArticlesUsedText")});
            this.xrTableCell365.Dpi = 100F;
            this.xrTableCell365.Name = "xrTableCell365";
            this.xrTableCell365.Text = "xrTableCell282";
            this.xrTableCell365.Weight = 0.7440001682285582D;
            
            // xrTableCell366
            this.xrTableCell366.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.UsedAmount", "{0:n}")});
            this.xrTableCell366.Dpi = 100F;
            this.xrTableCell366.Name = "xrTableCell366";
            this.xrTableCell366.StylePriority.UseTextAlignment = false;
            this.xrTableCell366.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell366.Weight = 0.7440000911315077D;
            
            // xrTableRow93
            this.xrTableRow93.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell367,
            this.xrTableCell368,
            this.xrTableCell369,
            this.xrTableCell370,
            this.xrTableCell371});
            this.xrTableRow93.Dpi = 100F;
            this.xrTableRow93.Name = "xrTableRow93";
            this.xrTableRow93.Weight = 1D;

            // xrTableCell367
            this.xrTableCell367.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.Note")});
            this.xrTableCell367.Dpi = 100F;
            this.xrTableCell367.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell367.Name = "xrTableCell367";
            this.xrTableCell367.StyleName = "TableNote";
            this.xrTableCell367.Text = "xrTableCell207";
            this.xrTableCell367.Weight = 1.0000002437115472D;

            // xrTableCell368
            this.xrTableCell368.Dpi = 100F;
            this.xrTableCell368.Name = "xrTableCell368";
            this.xrTableCell368.Weight = 1.000000155329139D;

            // xrTableCell369
            this.xrTableCell369.Dpi = 100F;
            this.xrTableCell369.Name = "xrTableCell369";
            this.xrTableCell369.Weight = 0.5120001228494003D;
            
            // xrTableCell370
            this.xrTableCell370.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Articles.UnitPriceEstimatedText")});
            this.xrTableCell370.Dpi = 100F;
            this.xrTableCell370.Name = "xrTableCell370";
            this.xrTableCell370.Weight = 0.7440001682285582D;

            // xrTableCell371
            this.xrTableCell371.Dpi = 100F;
            this.xrTableCell371.Name = "xrTableCell371";
            this.xrTableCell371.Weight = 0.7440000911315077D;

            // GroupHeader10
            this.GroupHeader10.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable15,
            this.WorkOrderResources_ArticlesUsed});
            this.GroupHeader10.Dpi = 100F;
            this.GroupHeader10.HeightF = 93F;
            this.GroupHeader10.KeepTogether = true;
            this.GroupHeader10.Name = "GroupHeader10";
            
            // xrTable15
            this.xrTable15.Dpi = 100F;
            this.xrTable15.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable15.Name = "xrTable15";
            this.xrTable15.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow21});
            this.xrTable15.SizeF = new System.Drawing.SizeF(625.0002F, 25F);
            this.xrTable15.StyleName = "TableHeader";
            
            // xrTableRow21
            this.xrTableRow21.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_ArticlesUsed_Description,
            this.WorkOrderResources_ArticlesUsed_Store,
            this.WorkOrderResources_ArticlesUsed_Date,
            this.WorkOrderResources_ArticlesUsed_UsedAmount,
            this.WorkOrderResources_ArticlesUsed_Price});
            this.xrTableRow21.Dpi = 100F;
            this.xrTableRow21.Name = "xrTableRow21";
            this.xrTableRow21.Weight = 1D;

            // WorkOrderResources_ArticlesUsed_Description
            this.WorkOrderResources_ArticlesUsed_Description.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_Description.Name = "WorkOrderResources_ArticlesUsed_Description";
            this.WorkOrderResources_ArticlesUsed_Description.Text = "Beskrivelse";
            this.WorkOrderResources_ArticlesUsed_Description.Weight = 0.74999968992239687D;

            // WorkOrderResources_ArticlesUsed_Store
            this.WorkOrderResources_ArticlesUsed_Store.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_Store.Name = "WorkOrderResources_ArticlesUsed_Store";
            this.WorkOrderResources_ArticlesUsed_Store.Text = "Lager";
            this.WorkOrderResources_ArticlesUsed_Store.Weight = 0.74039954742720046D;

            // WorkOrderResources_ArticlesUsed_Date
            this.WorkOrderResources_ArticlesUsed_Date.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_Date.Name = "WorkOrderResources_ArticlesUsed_Date";
            this.WorkOrderResources_ArticlesUsed_Date.Text = "Dato";
            this.WorkOrderResources_ArticlesUsed_Date.Weight = 0.39360041974117107D;

            // WorkOrderResources_ArticlesUsed_UsedAmount
            this.WorkOrderResources_ArticlesUsed_UsedAmount.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_UsedAmount.Name = "WorkOrderResources_ArticlesUsed_UsedAmount";
            this.WorkOrderResources_ArticlesUsed_UsedAmount.Text = "Brukt mengde";
            this.WorkOrderResources_ArticlesUsed_UsedAmount.Weight = 0.55799932842852382D;

            // WorkOrderResources_ArticlesUsed_Price
            this.WorkOrderResources_ArticlesUsed_Price.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_Price.Name = "WorkOrderResources_ArticlesUsed_Price";
            this.WorkOrderResources_ArticlesUsed_Price.Text = "Totalpris";
            this.WorkOrderResources_ArticlesUsed_Price.Weight = 0.55800093975596826D;

            // WorkOrderResources_ArticlesUsed
            this.WorkOrderResources_ArticlesUsed.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_ArticlesUsed.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_ArticlesUsed.Name = "WorkOrderResources_ArticlesUsed";
            this.WorkOrderResources_ArticlesUsed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_ArticlesUsed.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_ArticlesUsed.StyleName = "Header3";
            this.WorkOrderResources_ArticlesUsed.Text = "Artikkel";
            
            // GroupFooter2
            this.GroupFooter2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable25});
            this.GroupFooter2.Dpi = 100F;
            this.GroupFooter2.HeightF = 25F;
            this.GroupFooter2.Name = "GroupFooter2";
            
            // xrTable25
            this.xrTable25.Dpi = 100F;
            this.xrTable25.LocationFloat = new DevExpress.Utils.PointFloat(0.1781146F, 0F);
            this.xrTable25.Name = "xrTable25";
            this.xrTable25.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow33});
            this.xrTable25.SizeF = new System.Drawing.SizeF(624.8182F, 25F);
            this.xrTable25.StyleName = "TableFooter";
            
            // xrTableRow33
            this.xrTableRow33.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_ArticlesUsed_Sum,
            this.xrTableCell182});
            this.xrTableRow33.Dpi = 100F;
            this.xrTableRow33.Name = "xrTableRow33";
            this.xrTableRow33.Weight = 0.9999999237060603D;

            // WorkOrderResources_ArticlesUsed_Sum
            this.WorkOrderResources_ArticlesUsed_Sum.Dpi = 100F;
            this.WorkOrderResources_ArticlesUsed_Sum.Name = "WorkOrderResources_ArticlesUsed_Sum";
            this.WorkOrderResources_ArticlesUsed_Sum.StylePriority.UseFont = false;
            this.WorkOrderResources_ArticlesUsed_Sum.Text = "Sum:";
            this.WorkOrderResources_ArticlesUsed_Sum.Weight = 2.5310725684358983D;

            // xrTableCell182
            this.xrTableCell182.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.TotalPriceArticle", "{0:n}")});
            this.xrTableCell182.Dpi = 100F;
            this.xrTableCell182.Name = "xrTableCell182";
            this.xrTableCell182.StylePriority.UseFont = false;
            this.xrTableCell182.StylePriority.UseTextAlignment = false;
            this.xrTableCell182.Text = "xrTableCell156";
            this.xrTableCell182.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.xrTableCell182.Weight = 1.499954952890267D;

            // Tools
            this.Tools.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail19,
            this.GroupHeader11});
            this.Tools.DataMember = "Resources.Tools";
            this.Tools.DataSource = this.objectDataSource1;
            this.Tools.Dpi = 100F;
            this.Tools.Expanded = false;
            this.Tools.FormattingRules.Add(this.hideWhenExecuted);
            this.Tools.FormattingRules.Add(this.showWhenNotExecuted);
            this.Tools.Level = 4;
            this.Tools.Name = "Tools";
            this.Tools.ReportPrintOptions.PrintOnEmptyDataSource = false;
            
            // Detail19
            this.Detail19.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable52});
            this.Detail19.Dpi = 100F;
            this.Detail19.HeightF = 50F;
            this.Detail19.Name = "Detail19";

            // xrTable52
            this.xrTable52.Dpi = 100F;
            this.xrTable52.EvenStyleName = "EvenTableRow";
            this.xrTable52.KeepTogether = true;
            this.xrTable52.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable52.Name = "xrTable52";
            this.xrTable52.OddStyleName = "OddTableRow";
            this.xrTable52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable52.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow96,
            this.xrTableRow97});
            this.xrTable52.SizeF = new System.Drawing.SizeF(624.9999F, 50F);
            this.xrTable52.StyleName = "Default";

            // xrTableRow96
            this.xrTableRow96.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell381,
            this.xrTableCell382,
            this.xrTableCell383,
            this.xrTableCell384});
            this.xrTableRow96.Dpi = 100F;
            this.xrTableRow96.Name = "xrTableRow96";
            this.xrTableRow96.Weight = 1D;
            
            // xrTableCell381
            this.xrTableCell381.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.Name")});
            this.xrTableCell381.Dpi = 100F;
            this.xrTableCell381.Name = "xrTableCell381";
            this.xrTableCell381.Text = "xrTableCell170";
            this.xrTableCell381.Weight = 0.99999942243175874D;

            // xrTableCell382
            this.xrTableCell382.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.StoreCode")});
            this.xrTableCell382.Dpi = 100F;
            this.xrTableCell382.Name = "xrTableCell382";
            this.xrTableCell382.Weight = 0.99999948897714313D;

            // xrTableCell383
            this.xrTableCell383.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.Date", "{0:d}")});
            this.xrTableCell383.Dpi = 100F;
            this.xrTableCell383.Name = "xrTableCell383";
            this.xrTableCell383.Text = "xrTableCell171";
            this.xrTableCell383.Weight = 0.51199970185287277D;

            // xrTableCell384
            this.xrTableCell384.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.Booked")});
            this.xrTableCell384.Dpi = 100F;
            this.xrTableCell384.Name = "xrTableCell384";
            this.xrTableCell384.Weight = 1.4879984243687554D;
            
            // xrTableRow97
            this.xrTableRow97.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell385,
            this.xrTableCell386,
            this.xrTableCell387,
            this.xrTableCell388});
            this.xrTableRow97.Dpi = 100F;
            this.xrTableRow97.Name = "xrTableRow97";
            this.xrTableRow97.Weight = 0.99999999999999989D;
            
            // xrTableCell385
            this.xrTableCell385.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.Note")});
            this.xrTableCell385.Dpi = 100F;
            this.xrTableCell385.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrTableCell385.Name = "xrTableCell385";
            this.xrTableCell385.StyleName = "TableNote";
            this.xrTableCell385.Text = "xrTableCell207";
            this.xrTableCell385.Weight = 0.99999942243175874D;

            // xrTableCell386
            this.xrTableCell386.Dpi = 100F;
            this.xrTableCell386.Name = "xrTableCell386";
            this.xrTableCell386.Weight = 0.99999948897714313D;

            // xrTableCell387
            this.xrTableCell387.Dpi = 100F;
            this.xrTableCell387.Name = "xrTableCell387";
            this.xrTableCell387.Weight = 0.51199970185287277D;

            // xrTableCell388
            this.xrTableCell388.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.Tools.BookedDate")});
            this.xrTableCell388.Dpi = 100F;
            this.xrTableCell388.Name = "xrTableCell388";
            this.xrTableCell388.Weight = 1.4879984243687554D;

            // GroupHeader11
            this.GroupHeader11.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable29,
            this.WorkOrderResources_Tools});
            this.GroupHeader11.Dpi = 100F;
            this.GroupHeader11.HeightF = 93F;
            this.GroupHeader11.KeepTogether = true;
            this.GroupHeader11.Name = "GroupHeader11";

            // xrTable29
            this.xrTable29.Dpi = 100F;
            this.xrTable29.LocationFloat = new DevExpress.Utils.PointFloat(0F, 67.49997F);
            this.xrTable29.Name = "xrTable29";
            this.xrTable29.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow35});
            this.xrTable29.SizeF = new System.Drawing.SizeF(625.0001F, 25F);
            this.xrTable29.StyleName = "TableHeader";
            
            // xrTableRow35
            this.xrTableRow35.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.WorkOrderResources_Tools_Description,
            this.WorkOrderResources_Tools_Store,
            this.WorkOrderResources_Tools_Date,
            this.WorkOrderResources_Tools_Booked});
            this.xrTableRow35.Dpi = 100F;
            this.xrTableRow35.Name = "xrTableRow35";
            this.xrTableRow35.Weight = 1D;

            // WorkOrderResources_Tools_Description
            this.WorkOrderResources_Tools_Description.Dpi = 100F;
            this.WorkOrderResources_Tools_Description.Name = "WorkOrderResources_Tools_Description";
            this.WorkOrderResources_Tools_Description.Text = "Beskrivelse";
            this.WorkOrderResources_Tools_Description.Weight = 0.74999968992239687D;

            // WorkOrderResources_Tools_Store
            this.WorkOrderResources_Tools_Store.Dpi = 100F;
            this.WorkOrderResources_Tools_Store.Name = "WorkOrderResources_Tools_Store";
            this.WorkOrderResources_Tools_Store.Text = "Lager";
            this.WorkOrderResources_Tools_Store.Weight = 0.74039954742720046D;

            // WorkOrderResources_Tools_Date
            this.WorkOrderResources_Tools_Date.Dpi = 100F;
            this.WorkOrderResources_Tools_Date.Name = "WorkOrderResources_Tools_Date";
            this.WorkOrderResources_Tools_Date.Text = "Dato";
            this.WorkOrderResources_Tools_Date.Weight = 0.39360041974117107D;

            // WorkOrderResources_Tools_Booked
            this.WorkOrderResources_Tools_Booked.Dpi = 100F;
            this.WorkOrderResources_Tools_Booked.Name = "WorkOrderResources_Tools_Booked";
            this.WorkOrderResources_Tools_Booked.Text = "Reservert";
            this.WorkOrderResources_Tools_Booked.Weight = 1.1159995360713781D;

            // WorkOrderResources_Tools
            this.WorkOrderResources_Tools.Dpi = 100F;
            this.WorkOrderResources_Tools.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WorkOrderResources_Tools.LocationFloat = new DevExpress.Utils.PointFloat(0F, 37.5F);
            this.WorkOrderResources_Tools.Name = "WorkOrderResources_Tools";
            this.WorkOrderResources_Tools.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.WorkOrderResources_Tools.SizeF = new System.Drawing.SizeF(200F, 29.99999F);
            this.WorkOrderResources_Tools.StyleName = "Header3";
            this.WorkOrderResources_Tools.Text = "Verktøy";

            // OtherCostsEstimated
            this.OtherCostsEstimated.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail20,
            this.GroupHeader14});
            this.OtherCostsEstimated.DataMember = "Resources.OtherCosts";
            this.OtherCostsEstimated.DataSource = this.objectDataSource1;
            this.OtherCostsEstimated.Dpi = 100F;
            this.OtherCostsEstimated.Expanded = false;
            this.OtherCostsEstimated.FormattingRules.Add(this.hideWhenExecuted);
            this.OtherCostsEstimated.FormattingRules.Add(this.showWhenNotExecuted);
            this.OtherCostsEstimated.Level = 5;
            this.OtherCostsEstimated.Name = "OtherCostsEstimated";
            this.OtherCostsEstimated.ReportPrintOptions.PrintOnEmptyDataSource = false;
            
            // Detail20
            this.Detail20.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable54});
            this.Detail20.Dpi = 100F;
            this.Detail20.HeightF = 50F;
            this.Detail20.Name = "Detail20";

            // xrTable54
            this.xrTable54.Dpi = 100F;
            this.xrTable54.EvenStyleName = "EvenTableRow";
            this.xrTable54.KeepTogether = true;
            this.xrTable54.LocationFloat = new DevExpress.Utils.PointFloat(0.0001271566F, 0F);
            this.xrTable54.Name = "xrTable54";
            this.xrTable54.OddStyleName = "OddTableRow";
            this.xrTable54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTable54.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow100,
            this.xrTableRow101});
            this.xrTable54.SizeF = new System.Drawing.SizeF(625F, 50F);
            this.xrTable54.StyleName = "Default";
            
            // xrTableRow100
            this.xrTableRow100.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell397,
            this.xrTableCell398,
            this.xrTableCell399,
            this.xrTableCell400});
            this.xrTableRow100.Dpi = 100F;
            this.xrTableRow100.Name = "xrTableRow100";
            this.xrTableRow100.Weight = 1D;
            
            // xrTableCell397
            this.xrTableCell397.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Name")});
            this.xrTableCell397.Dpi = 100F;
            this.xrTableCell397.Name = "xrTableCell397";
            this.xrTableCell397.Text = "xrTableCell189";
            this.xrTableCell397.Weight = 1.5000002755345943D;

            // xrTableCell398
            this.xrTableCell398.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Resources.OtherCosts.Date", "{0:d}")});
            this.xrTableCell398.Dpi = 100F;
            this.xrTableCell398.Name = "xrTableCell398";
            this.xrTableCell398.Text = "xrTableCell190";
        }
        #endregion
    }
}
