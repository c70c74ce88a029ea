namespace JTReports
{
    public partial class RcmAnalysisReport : DevExpress.XtraReports.UI.XtraReport, IReportView
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RcmAnalysisReport));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelHighestRiskDescription = new DevExpress.XtraReports.UI.XRLabel();
            this.formatHighestRiskIsLowRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.formatHighestRiskIsMediumRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.formatHighestRiskIsHighRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.RcmAnalysis_DownTimeAppliesTo = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Mtbf = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_HiddenFunctionalFailure = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FailureMode = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FunctionFailure = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Function = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_HighestRiskDescription = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Comment = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Revision = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_AnalysisId = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FunctionalLocation = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Executed = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Modified = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_ComponentManufacturer = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_ComponentType = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_ComponentSerialNo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_ComponentLifeTime = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FailureCause = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_LifeCycle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel67 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FailureDetection = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_Mdt = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_UpTime = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel73 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis_FailureConsequency = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel75 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysis = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.CompanyLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Date = new DevExpress.XtraReports.UI.XRPageInfo();
            this.NumberOfTotal = new DevExpress.XtraReports.UI.XRPageInfo();
            this.Page = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisRisk = new DevExpress.XtraReports.UI.XRLabel();
            this.DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableDetail1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCellRisk = new DevExpress.XtraReports.UI.XRTableCell();
            this.formatRiskIsLowRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.formatRiskIsMediumRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.formatRiskIsHighRisk = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader1 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrTableHeader1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.RcmAnalysisRisk_RiskParameterName = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisRisk_Consequency = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisRisk_Probability = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisRisk_Risk = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisRisk_RiskParameterDescription = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisRisk_Comment = new DevExpress.XtraReports.UI.XRTableCell();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.hideDetailReport1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.DetailReport3 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableDetail3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell29 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell35 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader3 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisWos = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableHeader3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.RcmAnalysisWos_FunctionalLocation = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_WosCode = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_WosName = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_ControlType = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_Interval = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_DownTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_ResponsibleDepartment = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWos_ExecutingDepartment = new DevExpress.XtraReports.UI.XRTableCell();
            this.hideDetailReport3 = new DevExpress.XtraReports.UI.FormattingRule();
            this.DetailReport5 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail5 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableDetail5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader5 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisHistory = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableHeader5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.RcmAnalysisHistory_CommentDate = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisHistory_RegisteredBy = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisHistory_Participants = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisHistory_CommentText = new DevExpress.XtraReports.UI.XRTableCell();
            this.hideDetailReport5 = new DevExpress.XtraReports.UI.FormattingRule();
            this.DetailReport6 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail6 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisComment_RecommendedDesignChanges = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisComment_ExecutedDesignChanges = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisComment_AnalysisQuestions = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeader6 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisComment = new DevExpress.XtraReports.UI.XRLabel();
            this.hideDetailReport6 = new DevExpress.XtraReports.UI.FormattingRule();
            this.DetailReport7 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail7 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisEquipmentComment_AnalysisQuestions = new DevExpress.XtraReports.UI.XRLabel();
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeader7 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisEquipmentComment = new DevExpress.XtraReports.UI.XRLabel();
            this.hideDetailReport7 = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrControlEvenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.DetailReport4 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail4 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableDetail4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell53 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader4 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisWo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableHeader4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.RcmAnalysisWo_FunctionalLocation = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWo_WoName = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWo_DownTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWo_ResponsibleDepartment = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWo_ExecutingDepartment = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisWo_Status = new DevExpress.XtraReports.UI.XRTableCell();
            this.hideDetailReport4 = new DevExpress.XtraReports.UI.FormattingRule();
            this.ViewDetailReport1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.ViewDetailReport3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.ViewDetailReport4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.ViewDetailReport5 = new DevExpress.XtraReports.Parameters.Parameter();
            this.ViewDetailReport6 = new DevExpress.XtraReports.Parameters.Parameter();
            this.ViewDetailReport7 = new DevExpress.XtraReports.Parameters.Parameter();
            this.DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableDetail2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowDetail2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell33 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader2 = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.RcmAnalysisMaintenanceAction = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableHeader2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRowHeader2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_MaintenanceType = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_Interval = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_DownTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_Circumstance = new DevExpress.XtraReports.UI.XRTableCell();
            this.RcmAnalysisMaintenanceAction_Comment = new DevExpress.XtraReports.UI.XRTableCell();
            this.hideDetailReport2 = new DevExpress.XtraReports.UI.FormattingRule();
            this.ViewDetailReport2 = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.xrLabel37,
            this.xrLabel36,
            this.xrLabel35,
            this.xrLabel34,
            this.xrLabel33,
            this.xrLabelHighestRiskDescription,
            this.RcmAnalysis_DownTimeAppliesTo,
            this.RcmAnalysis_Mtbf,
            this.RcmAnalysis_HiddenFunctionalFailure,
            this.RcmAnalysis_FailureMode,
            this.RcmAnalysis_FunctionFailure,
            this.RcmAnalysis_Function,
            this.RcmAnalysis_HighestRiskDescription,
            this.RcmAnalysis_Comment,
            this.RcmAnalysis_Revision,
            this.RcmAnalysis_AnalysisId,
            this.xrLabel4,
            this.xrLabel5,
            this.xrLabel38,
            this.xrLabel2,
            this.RcmAnalysis_FunctionalLocation,
            this.RcmAnalysis_Executed,
            this.RcmAnalysis_Modified,
            this.xrLabel53,
            this.xrLabel54,
            this.xrLabel55,
            this.xrLabel56,
            this.RcmAnalysis_ComponentManufacturer,
            this.xrLabel57,
            this.RcmAnalysis_ComponentType,
            this.xrLabel59,
            this.RcmAnalysis_ComponentSerialNo,
            this.xrLabel61,
            this.RcmAnalysis_ComponentLifeTime,
            this.xrLabel63,
            this.RcmAnalysis_FailureCause,
            this.xrLabel65,
            this.RcmAnalysis_LifeCycle,
            this.xrLabel67,
            this.RcmAnalysis_FailureDetection,
            this.xrLabel69,
            this.RcmAnalysis_Mdt,
            this.xrLabel71,
            this.RcmAnalysis_UpTime,
            this.xrLabel73,
            this.RcmAnalysis_FailureConsequency,
            this.xrLabel75,
            this.RcmAnalysis});
            this.Detail.HeightF = 410.8332F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "AnalysisId")});
            this.xrLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 49.37499F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = "xrLabel1";
            // 
            // xrLabel37
            // 
            this.xrLabel37.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Mtbf")});
            this.xrLabel37.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(717.2065F, 256.5002F);
            this.xrLabel37.Name = "xrLabel37";
            this.xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel37.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel37.StylePriority.UseFont = false;
            this.xrLabel37.Text = "xrLabel37";
            // 
            // xrLabel36
            // 
            this.xrLabel36.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "HiddenFunctionalFailure")});
            this.xrLabel36.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(717.7505F, 210.5001F);
            this.xrLabel36.Name = "xrLabel36";
            this.xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel36.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel36.StylePriority.UseFont = false;
            this.xrLabel36.Text = "xrLabel36";
            // 
            // xrLabel35
            // 
            this.xrLabel35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FailureMode")});
            this.xrLabel35.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(100.0008F, 256.5002F);
            this.xrLabel35.Name = "xrLabel35";
            this.xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel35.SizeF = new System.Drawing.SizeF(425F, 23F);
            this.xrLabel35.StylePriority.UseFont = false;
            this.xrLabel35.Text = "xrLabel35";
            // 
            // xrLabel34
            // 
            this.xrLabel34.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FunctionFailure")});
            this.xrLabel34.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(100.0008F, 233.5002F);
            this.xrLabel34.Name = "xrLabel34";
            this.xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel34.SizeF = new System.Drawing.SizeF(425.5794F, 23F);
            this.xrLabel34.StylePriority.UseFont = false;
            this.xrLabel34.Text = "xrLabel34";
            // 
            // xrLabel33
            // 
            this.xrLabel33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Function")});
            this.xrLabel33.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(100.0008F, 210.5002F);
            this.xrLabel33.Name = "xrLabel33";
            this.xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel33.SizeF = new System.Drawing.SizeF(425F, 23F);
            this.xrLabel33.StylePriority.UseFont = false;
            this.xrLabel33.Text = "xrLabel33";
            // 
            // xrLabelHighestRiskDescription
            // 
            this.xrLabelHighestRiskDescription.AutoWidth = true;
            this.xrLabelHighestRiskDescription.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "HighestRiskDescription")});
            this.xrLabelHighestRiskDescription.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabelHighestRiskDescription.FormattingRules.Add(this.formatHighestRiskIsLowRisk);
            this.xrLabelHighestRiskDescription.FormattingRules.Add(this.formatHighestRiskIsMediumRisk);
            this.xrLabelHighestRiskDescription.FormattingRules.Add(this.formatHighestRiskIsHighRisk);
            this.xrLabelHighestRiskDescription.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 118.375F);
            this.xrLabelHighestRiskDescription.Name = "xrLabelHighestRiskDescription";
            this.xrLabelHighestRiskDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelHighestRiskDescription.SizeF = new System.Drawing.SizeF(967.9998F, 23F);
            this.xrLabelHighestRiskDescription.StylePriority.UseFont = false;
            // 
            // formatHighestRiskIsLowRisk
            // 
            this.formatHighestRiskIsLowRisk.Condition = "!IsNull([HighestRisk]) And !IsNull([AcceptableRiskThresholdValue]) And ([HighestRis" +
    "k] <= [AcceptableRiskThresholdValue])";
            this.formatHighestRiskIsLowRisk.Formatting.BackColor = System.Drawing.Color.LightGreen;
            this.formatHighestRiskIsLowRisk.Name = "formatHighestRiskIsLowRisk";
            // 
            // formatHighestRiskIsMediumRisk
            // 
            this.formatHighestRiskIsMediumRisk.Condition = resources.GetString("formatHighestRiskIsMediumRisk.Condition");
            this.formatHighestRiskIsMediumRisk.Formatting.BackColor = System.Drawing.Color.Yellow;
            this.formatHighestRiskIsMediumRisk.Name = "formatHighestRiskIsMediumRisk";
            // 
            // formatHighestRiskIsHighRisk
            // 
            this.formatHighestRiskIsHighRisk.Condition = "!IsNull([HighestRisk]) And !IsNull([UnacceptableRiskThresholdValue]) And ([Highes" +
    "tRisk] >= [UnacceptableRiskThresholdValue])";
            this.formatHighestRiskIsHighRisk.Formatting.BackColor = System.Drawing.Color.Red;
            this.formatHighestRiskIsHighRisk.Name = "formatHighestRiskIsHighRisk";
            // 
            // RcmAnalysis_DownTimeAppliesTo
            // 
            this.RcmAnalysis_DownTimeAppliesTo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_DownTimeAppliesTo.LocationFloat = new DevExpress.Utils.PointFloat(541.6218F, 302.5002F);
            this.RcmAnalysis_DownTimeAppliesTo.Name = "RcmAnalysis_DownTimeAppliesTo";
            this.RcmAnalysis_DownTimeAppliesTo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_DownTimeAppliesTo.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_DownTimeAppliesTo.StylePriority.UseFont = false;
            this.RcmAnalysis_DownTimeAppliesTo.Text = "Nedetid gjelder for:";
            // 
            // RcmAnalysis_Mtbf
            // 
            this.RcmAnalysis_Mtbf.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Mtbf.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 256.5002F);
            this.RcmAnalysis_Mtbf.Name = "RcmAnalysis_Mtbf";
            this.RcmAnalysis_Mtbf.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Mtbf.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_Mtbf.StylePriority.UseFont = false;
            this.RcmAnalysis_Mtbf.Text = "MTBF:";
            // 
            // RcmAnalysis_HiddenFunctionalFailure
            // 
            this.RcmAnalysis_HiddenFunctionalFailure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_HiddenFunctionalFailure.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 210.5002F);
            this.RcmAnalysis_HiddenFunctionalFailure.Name = "RcmAnalysis_HiddenFunctionalFailure";
            this.RcmAnalysis_HiddenFunctionalFailure.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_HiddenFunctionalFailure.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_HiddenFunctionalFailure.StylePriority.UseFont = false;
            this.RcmAnalysis_HiddenFunctionalFailure.Text = "Skjult funksjonsfeil:";
            // 
            // RcmAnalysis_FailureMode
            // 
            this.RcmAnalysis_FailureMode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FailureMode.LocationFloat = new DevExpress.Utils.PointFloat(0F, 256.5002F);
            this.RcmAnalysis_FailureMode.Name = "RcmAnalysis_FailureMode";
            this.RcmAnalysis_FailureMode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FailureMode.SizeF = new System.Drawing.SizeF(99.99999F, 23F);
            this.RcmAnalysis_FailureMode.StylePriority.UseFont = false;
            this.RcmAnalysis_FailureMode.Text = "Feilmode:";
            // 
            // RcmAnalysis_FunctionFailure
            // 
            this.RcmAnalysis_FunctionFailure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FunctionFailure.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 233.5002F);
            this.RcmAnalysis_FunctionFailure.Name = "RcmAnalysis_FunctionFailure";
            this.RcmAnalysis_FunctionFailure.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FunctionFailure.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_FunctionFailure.StylePriority.UseFont = false;
            this.RcmAnalysis_FunctionFailure.Text = "Funksjonsfeil:";
            // 
            // RcmAnalysis_Function
            // 
            this.RcmAnalysis_Function.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Function.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 210.5001F);
            this.RcmAnalysis_Function.Name = "RcmAnalysis_Function";
            this.RcmAnalysis_Function.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Function.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_Function.StylePriority.UseFont = false;
            this.RcmAnalysis_Function.Text = "Funksjon:";
            // 
            // RcmAnalysis_HighestRiskDescription
            // 
            this.RcmAnalysis_HighestRiskDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_HighestRiskDescription.LocationFloat = new DevExpress.Utils.PointFloat(0F, 118.375F);
            this.RcmAnalysis_HighestRiskDescription.Name = "RcmAnalysis_HighestRiskDescription";
            this.RcmAnalysis_HighestRiskDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_HighestRiskDescription.SizeF = new System.Drawing.SizeF(99.99999F, 23.00001F);
            this.RcmAnalysis_HighestRiskDescription.StylePriority.UseFont = false;
            this.RcmAnalysis_HighestRiskDescription.Text = "Høyeste risiko:";
            // 
            // RcmAnalysis_Comment
            // 
            this.RcmAnalysis_Comment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Comment.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95.37497F);
            this.RcmAnalysis_Comment.Name = "RcmAnalysis_Comment";
            this.RcmAnalysis_Comment.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Comment.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_Comment.StylePriority.UseFont = false;
            this.RcmAnalysis_Comment.Text = "Kommentarer:";
            // 
            // RcmAnalysis_Revision
            // 
            this.RcmAnalysis_Revision.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Revision.LocationFloat = new DevExpress.Utils.PointFloat(0F, 72.37498F);
            this.RcmAnalysis_Revision.Name = "RcmAnalysis_Revision";
            this.RcmAnalysis_Revision.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Revision.SizeF = new System.Drawing.SizeF(100F, 22.99999F);
            this.RcmAnalysis_Revision.StylePriority.UseFont = false;
            this.RcmAnalysis_Revision.Text = "Revisjon:";
            // 
            // RcmAnalysis_AnalysisId
            // 
            this.RcmAnalysis_AnalysisId.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_AnalysisId.LocationFloat = new DevExpress.Utils.PointFloat(0F, 49.37499F);
            this.RcmAnalysis_AnalysisId.Name = "RcmAnalysis_AnalysisId";
            this.RcmAnalysis_AnalysisId.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_AnalysisId.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_AnalysisId.StylePriority.UseFont = false;
            this.RcmAnalysis_AnalysisId.Text = "Analyse Id:";
            // 
            // xrLabel4
            // 
            this.xrLabel4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Comment")});
            this.xrLabel4.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(100.0005F, 95.37497F);
            this.xrLabel4.Multiline = true;
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(967.9998F, 23F);
            this.xrLabel4.StylePriority.UseFont = false;
            // 
            // xrLabel5
            // 
            this.xrLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FunctionalLocation")});
            this.xrLabel5.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(100.0008F, 141.375F);
            this.xrLabel5.Multiline = true;
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.SizeF = new System.Drawing.SizeF(967.9998F, 23F);
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.Text = "xrLabel5";
            // 
            // xrLabel38
            // 
            this.xrLabel38.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Mdt")});
            this.xrLabel38.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(717.2063F, 279.5002F);
            this.xrLabel38.Name = "xrLabel38";
            this.xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel38.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel38.StylePriority.UseFont = false;
            this.xrLabel38.Text = "xrLabel38";
            // 
            // xrLabel2
            // 
            this.xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Revision")});
            this.xrLabel2.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 72.37498F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.Text = "xrLabel2";
            // 
            // RcmAnalysis_FunctionalLocation
            // 
            this.RcmAnalysis_FunctionalLocation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FunctionalLocation.LocationFloat = new DevExpress.Utils.PointFloat(0F, 141.375F);
            this.RcmAnalysis_FunctionalLocation.Name = "RcmAnalysis_FunctionalLocation";
            this.RcmAnalysis_FunctionalLocation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FunctionalLocation.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_FunctionalLocation.StylePriority.UseFont = false;
            this.RcmAnalysis_FunctionalLocation.Text = "Tilhørighet:";
            // 
            // RcmAnalysis_Executed
            // 
            this.RcmAnalysis_Executed.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Executed.LocationFloat = new DevExpress.Utils.PointFloat(541.7067F, 49.37499F);
            this.RcmAnalysis_Executed.Name = "RcmAnalysis_Executed";
            this.RcmAnalysis_Executed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Executed.SizeF = new System.Drawing.SizeF(170F, 22.99999F);
            this.RcmAnalysis_Executed.StylePriority.UseFont = false;
            this.RcmAnalysis_Executed.Text = "Utført:";
            // 
            // RcmAnalysis_Modified
            // 
            this.RcmAnalysis_Modified.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Modified.LocationFloat = new DevExpress.Utils.PointFloat(541.7067F, 72.37495F);
            this.RcmAnalysis_Modified.Name = "RcmAnalysis_Modified";
            this.RcmAnalysis_Modified.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Modified.SizeF = new System.Drawing.SizeF(170F, 23F);
            this.RcmAnalysis_Modified.StylePriority.UseFont = false;
            this.RcmAnalysis_Modified.Text = "Endret:";
            // 
            // xrLabel53
            // 
            this.xrLabel53.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutedBy")});
            this.xrLabel53.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(716.7534F, 49.37499F);
            this.xrLabel53.Name = "xrLabel53";
            this.xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel53.SizeF = new System.Drawing.SizeF(90F, 23F);
            this.xrLabel53.StylePriority.UseFont = false;
            this.xrLabel53.Text = "xrLabel53";
            // 
            // xrLabel54
            // 
            this.xrLabel54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ExecutedDate")});
            this.xrLabel54.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(809.227F, 49.37499F);
            this.xrLabel54.Name = "xrLabel54";
            this.xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel54.SizeF = new System.Drawing.SizeF(130F, 23F);
            this.xrLabel54.StylePriority.UseFont = false;
            this.xrLabel54.Text = "xrLabel54";
            // 
            // xrLabel55
            // 
            this.xrLabel55.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ModifiedBy")});
            this.xrLabel55.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(716.7534F, 72.37498F);
            this.xrLabel55.Name = "xrLabel55";
            this.xrLabel55.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel55.SizeF = new System.Drawing.SizeF(90F, 23F);
            this.xrLabel55.StylePriority.UseFont = false;
            this.xrLabel55.Text = "xrLabel55";
            // 
            // xrLabel56
            // 
            this.xrLabel56.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ModifiedDate")});
            this.xrLabel56.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(809.227F, 72.37498F);
            this.xrLabel56.Name = "xrLabel56";
            this.xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel56.SizeF = new System.Drawing.SizeF(130F, 22.99998F);
            this.xrLabel56.StylePriority.UseFont = false;
            this.xrLabel56.Text = "xrLabel56";
            // 
            // RcmAnalysis_ComponentManufacturer
            // 
            this.RcmAnalysis_ComponentManufacturer.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_ComponentManufacturer.LocationFloat = new DevExpress.Utils.PointFloat(0F, 164.5002F);
            this.RcmAnalysis_ComponentManufacturer.Name = "RcmAnalysis_ComponentManufacturer";
            this.RcmAnalysis_ComponentManufacturer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_ComponentManufacturer.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_ComponentManufacturer.StylePriority.UseFont = false;
            this.RcmAnalysis_ComponentManufacturer.Text = "Fabrikat:";
            // 
            // xrLabel57
            // 
            this.xrLabel57.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentManufacturer")});
            this.xrLabel57.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 164.5002F);
            this.xrLabel57.Name = "xrLabel57";
            this.xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel57.SizeF = new System.Drawing.SizeF(425F, 23F);
            this.xrLabel57.StylePriority.UseFont = false;
            this.xrLabel57.Text = "xrLabel1";
            // 
            // RcmAnalysis_ComponentType
            // 
            this.RcmAnalysis_ComponentType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_ComponentType.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 164.5002F);
            this.RcmAnalysis_ComponentType.Name = "RcmAnalysis_ComponentType";
            this.RcmAnalysis_ComponentType.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_ComponentType.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_ComponentType.StylePriority.UseFont = false;
            this.RcmAnalysis_ComponentType.Text = "Typebetegnelse:";
            // 
            // xrLabel59
            // 
            this.xrLabel59.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentType")});
            this.xrLabel59.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel59.LocationFloat = new DevExpress.Utils.PointFloat(717.7491F, 164.5002F);
            this.xrLabel59.Name = "xrLabel59";
            this.xrLabel59.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel59.SizeF = new System.Drawing.SizeF(350.25F, 23F);
            this.xrLabel59.StylePriority.UseFont = false;
            this.xrLabel59.Text = "xrLabel1";
            // 
            // RcmAnalysis_ComponentSerialNo
            // 
            this.RcmAnalysis_ComponentSerialNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_ComponentSerialNo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 187.5003F);
            this.RcmAnalysis_ComponentSerialNo.Name = "RcmAnalysis_ComponentSerialNo";
            this.RcmAnalysis_ComponentSerialNo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_ComponentSerialNo.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.RcmAnalysis_ComponentSerialNo.StylePriority.UseFont = false;
            this.RcmAnalysis_ComponentSerialNo.Text = "Serienummer:";
            // 
            // xrLabel61
            // 
            this.xrLabel61.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentSerialNo")});
            this.xrLabel61.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel61.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 187.5003F);
            this.xrLabel61.Name = "xrLabel61";
            this.xrLabel61.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel61.SizeF = new System.Drawing.SizeF(425F, 23F);
            this.xrLabel61.StylePriority.UseFont = false;
            this.xrLabel61.Text = "xrLabel1";
            // 
            // RcmAnalysis_ComponentLifeTime
            // 
            this.RcmAnalysis_ComponentLifeTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_ComponentLifeTime.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 187.5003F);
            this.RcmAnalysis_ComponentLifeTime.Name = "RcmAnalysis_ComponentLifeTime";
            this.RcmAnalysis_ComponentLifeTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_ComponentLifeTime.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_ComponentLifeTime.StylePriority.UseFont = false;
            this.RcmAnalysis_ComponentLifeTime.Text = "Levetid (år):";
            // 
            // xrLabel63
            // 
            this.xrLabel63.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ComponentLifeTime")});
            this.xrLabel63.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel63.LocationFloat = new DevExpress.Utils.PointFloat(717.7501F, 187.5003F);
            this.xrLabel63.Name = "xrLabel63";
            this.xrLabel63.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel63.SizeF = new System.Drawing.SizeF(350.2502F, 23F);
            this.xrLabel63.StylePriority.UseFont = false;
            this.xrLabel63.Text = "xrLabel1";
            // 
            // RcmAnalysis_FailureCause
            // 
            this.RcmAnalysis_FailureCause.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FailureCause.LocationFloat = new DevExpress.Utils.PointFloat(0F, 279.5002F);
            this.RcmAnalysis_FailureCause.Name = "RcmAnalysis_FailureCause";
            this.RcmAnalysis_FailureCause.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FailureCause.SizeF = new System.Drawing.SizeF(99.99999F, 23F);
            this.RcmAnalysis_FailureCause.StylePriority.UseFont = false;
            this.RcmAnalysis_FailureCause.Text = "Feilårsak:";
            // 
            // xrLabel65
            // 
            this.xrLabel65.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FailureCause")});
            this.xrLabel65.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel65.LocationFloat = new DevExpress.Utils.PointFloat(99.99975F, 279.5002F);
            this.xrLabel65.Name = "xrLabel65";
            this.xrLabel65.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel65.SizeF = new System.Drawing.SizeF(425F, 23F);
            this.xrLabel65.StylePriority.UseFont = false;
            this.xrLabel65.Text = "xrLabel35";
            // 
            // RcmAnalysis_LifeCycle
            // 
            this.RcmAnalysis_LifeCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_LifeCycle.LocationFloat = new DevExpress.Utils.PointFloat(541.7067F, 348.5002F);
            this.RcmAnalysis_LifeCycle.Name = "RcmAnalysis_LifeCycle";
            this.RcmAnalysis_LifeCycle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_LifeCycle.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_LifeCycle.StylePriority.UseFont = false;
            this.RcmAnalysis_LifeCycle.Text = "Levetidsforløp:";
            // 
            // xrLabel67
            // 
            this.xrLabel67.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "LifeCycle")});
            this.xrLabel67.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel67.LocationFloat = new DevExpress.Utils.PointFloat(717.751F, 348.5002F);
            this.xrLabel67.Name = "xrLabel67";
            this.xrLabel67.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel67.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel67.StylePriority.UseFont = false;
            this.xrLabel67.Text = "xrLabel38";
            // 
            // RcmAnalysis_FailureDetection
            // 
            this.RcmAnalysis_FailureDetection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FailureDetection.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 233.5002F);
            this.RcmAnalysis_FailureDetection.Name = "RcmAnalysis_FailureDetection";
            this.RcmAnalysis_FailureDetection.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FailureDetection.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_FailureDetection.StylePriority.UseFont = false;
            this.RcmAnalysis_FailureDetection.Text = "Deteksjon:";
            // 
            // xrLabel69
            // 
            this.xrLabel69.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FailureDetection")});
            this.xrLabel69.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel69.LocationFloat = new DevExpress.Utils.PointFloat(717.7505F, 233.5002F);
            this.xrLabel69.Name = "xrLabel69";
            this.xrLabel69.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel69.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel69.StylePriority.UseFont = false;
            this.xrLabel69.Text = "xrLabel36";
            // 
            // RcmAnalysis_Mdt
            // 
            this.RcmAnalysis_Mdt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_Mdt.LocationFloat = new DevExpress.Utils.PointFloat(542.1649F, 279.5002F);
            this.RcmAnalysis_Mdt.Name = "RcmAnalysis_Mdt";
            this.RcmAnalysis_Mdt.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_Mdt.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_Mdt.StylePriority.UseFont = false;
            this.RcmAnalysis_Mdt.Text = "MDT:";
            // 
            // xrLabel71
            // 
            this.xrLabel71.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DownTimeAppliesTo")});
            this.xrLabel71.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel71.LocationFloat = new DevExpress.Utils.PointFloat(716.7534F, 302.5003F);
            this.xrLabel71.Name = "xrLabel71";
            this.xrLabel71.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel71.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel71.StylePriority.UseFont = false;
            this.xrLabel71.Text = "xrLabel37";
            // 
            // RcmAnalysis_UpTime
            // 
            this.RcmAnalysis_UpTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_UpTime.LocationFloat = new DevExpress.Utils.PointFloat(541.6218F, 325.5002F);
            this.RcmAnalysis_UpTime.Name = "RcmAnalysis_UpTime";
            this.RcmAnalysis_UpTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_UpTime.SizeF = new System.Drawing.SizeF(173F, 23F);
            this.RcmAnalysis_UpTime.StylePriority.UseFont = false;
            this.RcmAnalysis_UpTime.Text = "Driftstid:";
            // 
            // xrLabel73
            // 
            this.xrLabel73.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "UpTime")});
            this.xrLabel73.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel73.LocationFloat = new DevExpress.Utils.PointFloat(717.751F, 325.5002F);
            this.xrLabel73.Name = "xrLabel73";
            this.xrLabel73.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel73.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.xrLabel73.StylePriority.UseFont = false;
            this.xrLabel73.Text = "xrLabel37";
            // 
            // RcmAnalysis_FailureConsequency
            // 
            this.RcmAnalysis_FailureConsequency.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis_FailureConsequency.LocationFloat = new DevExpress.Utils.PointFloat(0F, 371.5003F);
            this.RcmAnalysis_FailureConsequency.Name = "RcmAnalysis_FailureConsequency";
            this.RcmAnalysis_FailureConsequency.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis_FailureConsequency.SizeF = new System.Drawing.SizeF(100F, 32F);
            this.RcmAnalysis_FailureConsequency.StylePriority.UseFont = false;
            this.RcmAnalysis_FailureConsequency.Text = "Konsekvens av feilen:";
            // 
            // xrLabel75
            // 
            this.xrLabel75.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FailureConsequency")});
            this.xrLabel75.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel75.LocationFloat = new DevExpress.Utils.PointFloat(100.0008F, 371.5003F);
            this.xrLabel75.Multiline = true;
            this.xrLabel75.Name = "xrLabel75";
            this.xrLabel75.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel75.SizeF = new System.Drawing.SizeF(967.9998F, 23F);
            this.xrLabel75.StylePriority.UseFont = false;
            // 
            // RcmAnalysis
            // 
            this.RcmAnalysis.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysis.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysis.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysis.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysis.LocationFloat = new DevExpress.Utils.PointFloat(0.001017253F, 0F);
            this.RcmAnalysis.Name = "RcmAnalysis";
            this.RcmAnalysis.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysis.SizeF = new System.Drawing.SizeF(1067F, 37.91667F);
            this.RcmAnalysis.StylePriority.UseBackColor = false;
            this.RcmAnalysis.StylePriority.UseBorderColor = false;
            this.RcmAnalysis.StylePriority.UseBorders = false;
            this.RcmAnalysis.StylePriority.UseFont = false;
            this.RcmAnalysis.StylePriority.UseForeColor = false;
            this.RcmAnalysis.StylePriority.UseTextAlignment = false;
            this.RcmAnalysis.Text = "RCM Analyse";
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.CompanyLogo});
            this.TopMargin.HeightF = 60.00001F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // CompanyLogo
            // 
            this.CompanyLogo.LocationFloat = new DevExpress.Utils.PointFloat(992.9999F, 10.00001F);
            this.CompanyLogo.Name = "CompanyLogo";
            this.CompanyLogo.SizeF = new System.Drawing.SizeF(75F, 50F);
            this.CompanyLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Date,
            this.NumberOfTotal,
            this.Page});
            this.BottomMargin.HeightF = 50F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Date
            // 
            this.Date.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Date.Format = "{0:yyyy-MM-dd}";
            this.Date.LocationFloat = new DevExpress.Utils.PointFloat(0.0002543131F, 0F);
            this.Date.Name = "Date";
            this.Date.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Date.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.Date.SizeF = new System.Drawing.SizeF(99.99976F, 23F);
            this.Date.StylePriority.UseFont = false;
            // 
            // NumberOfTotal
            // 
            this.NumberOfTotal.Font = new System.Drawing.Font("Arial", 9.75F);
            this.NumberOfTotal.LocationFloat = new DevExpress.Utils.PointFloat(1029.458F, 0F);
            this.NumberOfTotal.Name = "NumberOfTotal";
            this.NumberOfTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.NumberOfTotal.SizeF = new System.Drawing.SizeF(38.54169F, 23F);
            this.NumberOfTotal.StylePriority.UseFont = false;
            this.NumberOfTotal.StylePriority.UseTextAlignment = false;
            this.NumberOfTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Page
            // 
            this.Page.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Page.LocationFloat = new DevExpress.Utils.PointFloat(950.2912F, 0F);
            this.Page.Name = "Page";
            this.Page.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.Page.SizeF = new System.Drawing.SizeF(79.16669F, 23F);
            this.Page.StylePriority.UseFont = false;
            this.Page.StylePriority.UseTextAlignment = false;
            this.Page.Text = "Side:";
            this.Page.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // RcmAnalysisRisk
            // 
            this.RcmAnalysisRisk.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisRisk.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisRisk.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisRisk.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisRisk.Name = "RcmAnalysisRisk";
            this.RcmAnalysisRisk.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisRisk.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisRisk.StylePriority.UseBorderColor = false;
            this.RcmAnalysisRisk.StylePriority.UseBorders = false;
            this.RcmAnalysisRisk.StylePriority.UseFont = false;
            this.RcmAnalysisRisk.StylePriority.UseForeColor = false;
            this.RcmAnalysisRisk.Text = "Risikoanalyse";
            // 
            // DetailReport1
            // 
            this.DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.ReportHeader1});
            this.DetailReport1.DataMember = "RcmAnalysisRiskList";
            this.DetailReport1.DataSource = this.bindingSource1;
            this.DetailReport1.FormattingRules.Add(this.hideDetailReport1);
            this.DetailReport1.Level = 0;
            this.DetailReport1.Name = "DetailReport1";
            // 
            // Detail1
            // 
            this.Detail1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail1});
            this.Detail1.HeightF = 25F;
            this.Detail1.Name = "Detail1";
            this.Detail1.StylePriority.UseBorders = false;
            // 
            // xrTableDetail1
            // 
            this.xrTableDetail1.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDetail1.EvenStyleName = "xrControlEvenStyle";
            this.xrTableDetail1.LocationFloat = new DevExpress.Utils.PointFloat(0.0001831055F, 0F);
            this.xrTableDetail1.Name = "xrTableDetail1";
            this.xrTableDetail1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableDetail1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail1});
            this.xrTableDetail1.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableDetail1.SnapLineMargin = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 1, 100F);
            this.xrTableDetail1.StylePriority.UseBorders = false;
            this.xrTableDetail1.StylePriority.UsePadding = false;
            // 
            // xrTableRowDetail1
            // 
            this.xrTableRowDetail1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell21,
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCellRisk,
            this.xrTableCell25,
            this.xrTableCell26});
            this.xrTableRowDetail1.Name = "xrTableRowDetail1";
            this.xrTableRowDetail1.Weight = 11.5D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.BackColor = System.Drawing.Color.LightGray;
            this.xrTableCell21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.RiskParameterName")});
            this.xrTableCell21.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.xrTableCell21.Multiline = true;
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StylePriority.UseBackColor = false;
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.Weight = 0.727143926298578D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.Consequency")});
            this.xrTableCell22.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StylePriority.UseFont = false;
            this.xrTableCell22.Weight = 0.480729730620196D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.Probability")});
            this.xrTableCell23.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.Weight = 0.535389239997563D;
            // 
            // xrTableCellRisk
            // 
            this.xrTableCellRisk.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.Risk")});
            this.xrTableCellRisk.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCellRisk.FormattingRules.Add(this.formatRiskIsLowRisk);
            this.xrTableCellRisk.FormattingRules.Add(this.formatRiskIsMediumRisk);
            this.xrTableCellRisk.FormattingRules.Add(this.formatRiskIsHighRisk);
            this.xrTableCellRisk.Name = "xrTableCellRisk";
            this.xrTableCellRisk.StylePriority.UseFont = false;
            this.xrTableCellRisk.Weight = 0.267918689201639D;
            // 
            // formatRiskIsLowRisk
            // 
            this.formatRiskIsLowRisk.Condition = "!IsNull([Risk]) And !IsNull([AcceptableRiskThresholdValue]) And ([Risk] <= [Accep" +
    "tableRiskThresholdValue])";
            this.formatRiskIsLowRisk.DataMember = "RcmAnalysisRiskList";
            this.formatRiskIsLowRisk.Formatting.BackColor = System.Drawing.Color.LightGreen;
            this.formatRiskIsLowRisk.Name = "formatRiskIsLowRisk";
            // 
            // formatRiskIsMediumRisk
            // 
            this.formatRiskIsMediumRisk.Condition = "!IsNull([Risk]) And !IsNull([AcceptableRiskThresholdValue]) And !IsNull([Unaccept" +
    "ableRiskThresholdValue]) And ([Risk] > [AcceptableRiskThresholdValue]) And ([Ris" +
    "k] < [UnacceptableRiskThresholdValue])";
            this.formatRiskIsMediumRisk.DataMember = "RcmAnalysisRiskList";
            this.formatRiskIsMediumRisk.Formatting.BackColor = System.Drawing.Color.Yellow;
            this.formatRiskIsMediumRisk.Name = "formatRiskIsMediumRisk";
            // 
            // formatRiskIsHighRisk
            // 
            this.formatRiskIsHighRisk.Condition = "!IsNull([Risk]) And !IsNull([UnacceptableRiskThresholdValue]) And ([Risk] >= [Un" +
    "acceptableRiskThresholdValue])";
            this.formatRiskIsHighRisk.DataMember = "RcmAnalysisRiskList";
            this.formatRiskIsHighRisk.Formatting.BackColor = System.Drawing.Color.Red;
            this.formatRiskIsHighRisk.Name = "formatRiskIsHighRisk";
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.RiskParameterDescription")});
            this.xrTableCell25.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell25.Multiline = true;
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.StylePriority.UseFont = false;
            this.xrTableCell25.Weight = 1.8476499371031D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisRiskList.Comment")});
            this.xrTableCell26.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell26.Multiline = true;
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StylePriority.UseFont = false;
            this.xrTableCell26.Weight = 1.88305021307469D;
            // 
            // ReportHeader1
            // 
            this.ReportHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisRisk,
            this.xrTableHeader1});
            this.ReportHeader1.HeightF = 80F;
            this.ReportHeader1.Name = "ReportHeader1";
            // 
            // xrTableHeader1
            // 
            this.xrTableHeader1.BackColor = System.Drawing.Color.LightGray;
            this.xrTableHeader1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableHeader1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.xrTableHeader1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55F);
            this.xrTableHeader1.Name = "xrTableHeader1";
            this.xrTableHeader1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader1});
            this.xrTableHeader1.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableHeader1.StylePriority.UseBackColor = false;
            this.xrTableHeader1.StylePriority.UseBorders = false;
            this.xrTableHeader1.StylePriority.UseFont = false;
            // 
            // xrTableRowHeader1
            // 
            this.xrTableRowHeader1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.RcmAnalysisRisk_RiskParameterName,
            this.RcmAnalysisRisk_Consequency,
            this.RcmAnalysisRisk_Probability,
            this.RcmAnalysisRisk_Risk,
            this.RcmAnalysisRisk_RiskParameterDescription,
            this.RcmAnalysisRisk_Comment});
            this.xrTableRowHeader1.Name = "xrTableRowHeader1";
            this.xrTableRowHeader1.Weight = 1D;
            // 
            // RcmAnalysisRisk_RiskParameterName
            // 
            this.RcmAnalysisRisk_RiskParameterName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_RiskParameterName.Name = "RcmAnalysisRisk_RiskParameterName";
            this.RcmAnalysisRisk_RiskParameterName.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_RiskParameterName.StylePriority.UseBorders = false;
            this.RcmAnalysisRisk_RiskParameterName.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_RiskParameterName.Text = "Risikoparameter";
            this.RcmAnalysisRisk_RiskParameterName.Weight = 1.08344572003465D;
            // 
            // RcmAnalysisRisk_Consequency
            // 
            this.RcmAnalysisRisk_Consequency.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_Consequency.Multiline = true;
            this.RcmAnalysisRisk_Consequency.Name = "RcmAnalysisRisk_Consequency";
            this.RcmAnalysisRisk_Consequency.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_Consequency.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_Consequency.Text = "Konsekvens";
            this.RcmAnalysisRisk_Consequency.Weight = 0.716287231720142D;
            // 
            // RcmAnalysisRisk_Probability
            // 
            this.RcmAnalysisRisk_Probability.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_Probability.Name = "RcmAnalysisRisk_Probability";
            this.RcmAnalysisRisk_Probability.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_Probability.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_Probability.Text = "Sannsynlighet";
            this.RcmAnalysisRisk_Probability.Weight = 0.797730137987687D;
            // 
            // RcmAnalysisRisk_Risk
            // 
            this.RcmAnalysisRisk_Risk.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_Risk.Name = "RcmAnalysisRisk_Risk";
            this.RcmAnalysisRisk_Risk.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_Risk.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_Risk.Text = "Risiko";
            this.RcmAnalysisRisk_Risk.Weight = 0.399198587698545D;
            // 
            // RcmAnalysisRisk_RiskParameterDescription
            // 
            this.RcmAnalysisRisk_RiskParameterDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_RiskParameterDescription.Name = "RcmAnalysisRisk_RiskParameterDescription";
            this.RcmAnalysisRisk_RiskParameterDescription.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_RiskParameterDescription.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_RiskParameterDescription.Text = "Beskrivelse";
            this.RcmAnalysisRisk_RiskParameterDescription.Weight = 2.75299875274587D;
            // 
            // RcmAnalysisRisk_Comment
            // 
            this.RcmAnalysisRisk_Comment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisRisk_Comment.Name = "RcmAnalysisRisk_Comment";
            this.RcmAnalysisRisk_Comment.StylePriority.UseBackColor = false;
            this.RcmAnalysisRisk_Comment.StylePriority.UseFont = false;
            this.RcmAnalysisRisk_Comment.Text = "Kommentar";
            this.RcmAnalysisRisk_Comment.Weight = 2.80574294041998D;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(JTReports.RcmAnalysis);
            // 
            // hideDetailReport1
            // 
            this.hideDetailReport1.Condition = "[Parameters.ViewDetailReport1] == False";
            this.hideDetailReport1.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport1.Name = "hideDetailReport1";
            // 
            // DetailReport3
            // 
            this.DetailReport3.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3,
            this.ReportHeader3});
            this.DetailReport3.DataMember = "RcmAnalysisWosList";
            this.DetailReport3.DataSource = this.bindingSource1;
            this.DetailReport3.FormattingRules.Add(this.hideDetailReport3);
            this.DetailReport3.Level = 2;
            this.DetailReport3.Name = "DetailReport3";
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail3});
            this.Detail3.HeightF = 25F;
            this.Detail3.Name = "Detail3";
            // 
            // xrTableDetail3
            // 
            this.xrTableDetail3.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDetail3.EvenStyleName = "xrControlEvenStyle";
            this.xrTableDetail3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail3.Name = "xrTableDetail3";
            this.xrTableDetail3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableDetail3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail3});
            this.xrTableDetail3.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableDetail3.StylePriority.UseBorders = false;
            this.xrTableDetail3.StylePriority.UsePadding = false;
            // 
            // xrTableRowDetail3
            // 
            this.xrTableRowDetail3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell7,
            this.xrTableCell8,
            this.xrTableCell9,
            this.xrTableCell10,
            this.xrTableCell29,
            this.xrTableCell32,
            this.xrTableCell34,
            this.xrTableCell35});
            this.xrTableRowDetail3.Name = "xrTableRowDetail3";
            this.xrTableRowDetail3.Weight = 11.5D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.FunctionalLocation")});
            this.xrTableCell7.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.Text = "xrTableCell7";
            this.xrTableCell7.Weight = 0.343611877772056D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.WosCode")});
            this.xrTableCell8.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.Text = "xrTableCell8";
            this.xrTableCell8.Weight = 0.0939628293917233D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.WosName")});
            this.xrTableCell9.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.Text = "xrTableCell9";
            this.xrTableCell9.Weight = 0.20142348893749D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.ControlType")});
            this.xrTableCell10.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StylePriority.UseFont = false;
            this.xrTableCell10.Text = "xrTableCell10";
            this.xrTableCell10.Weight = 0.10273874630755D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.Interval")});
            this.xrTableCell29.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.StylePriority.UseFont = false;
            this.xrTableCell29.Text = "xrTableCell29";
            this.xrTableCell29.Weight = 0.0736929622711353D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.DownTime")});
            this.xrTableCell32.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.Text = "xrTableCell32";
            this.xrTableCell32.Weight = 0.0744158122414885D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.ResponsibleDepartment")});
            this.xrTableCell34.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.StylePriority.UseFont = false;
            this.xrTableCell34.Text = "xrTableCell34";
            this.xrTableCell34.Weight = 0.144466196464972D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWosList.ExecutingDepartment")});
            this.xrTableCell35.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell35.Name = "xrTableCell35";
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.Text = "xrTableCell35";
            this.xrTableCell35.Weight = 0.142841213425748D;
            // 
            // ReportHeader3
            // 
            this.ReportHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisWos,
            this.xrTableHeader3});
            this.ReportHeader3.HeightF = 80.20834F;
            this.ReportHeader3.Name = "ReportHeader3";
            // 
            // RcmAnalysisWos
            // 
            this.RcmAnalysisWos.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisWos.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisWos.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisWos.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisWos.Name = "RcmAnalysisWos";
            this.RcmAnalysisWos.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisWos.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisWos.StylePriority.UseBorderColor = false;
            this.RcmAnalysisWos.StylePriority.UseBorders = false;
            this.RcmAnalysisWos.StylePriority.UseBorderWidth = false;
            this.RcmAnalysisWos.StylePriority.UseFont = false;
            this.RcmAnalysisWos.StylePriority.UseForeColor = false;
            this.RcmAnalysisWos.Text = "Arbeidsordrespesifikasjoner";
            // 
            // xrTableHeader3
            // 
            this.xrTableHeader3.BackColor = System.Drawing.Color.LightGray;
            this.xrTableHeader3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableHeader3.EvenStyleName = "xrControlEvenStyle";
            this.xrTableHeader3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55F);
            this.xrTableHeader3.Name = "xrTableHeader3";
            this.xrTableHeader3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader3});
            this.xrTableHeader3.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableHeader3.StylePriority.UseBackColor = false;
            this.xrTableHeader3.StylePriority.UseBorders = false;
            // 
            // xrTableRowHeader3
            // 
            this.xrTableRowHeader3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.RcmAnalysisWos_FunctionalLocation,
            this.RcmAnalysisWos_WosCode,
            this.RcmAnalysisWos_WosName,
            this.RcmAnalysisWos_ControlType,
            this.RcmAnalysisWos_Interval,
            this.RcmAnalysisWos_DownTime,
            this.RcmAnalysisWos_ResponsibleDepartment,
            this.RcmAnalysisWos_ExecutingDepartment});
            this.xrTableRowHeader3.Name = "xrTableRowHeader3";
            this.xrTableRowHeader3.Weight = 11.5D;
            // 
            // RcmAnalysisWos_FunctionalLocation
            // 
            this.RcmAnalysisWos_FunctionalLocation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_FunctionalLocation.Name = "RcmAnalysisWos_FunctionalLocation";
            this.RcmAnalysisWos_FunctionalLocation.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_FunctionalLocation.StylePriority.UseBorders = false;
            this.RcmAnalysisWos_FunctionalLocation.StylePriority.UseFont = false;
            this.RcmAnalysisWos_FunctionalLocation.Text = "Funksjonssted";
            this.RcmAnalysisWos_FunctionalLocation.Weight = 0.343611911408632D;
            // 
            // RcmAnalysisWos_WosCode
            // 
            this.RcmAnalysisWos_WosCode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_WosCode.Name = "RcmAnalysisWos_WosCode";
            this.RcmAnalysisWos_WosCode.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_WosCode.StylePriority.UseFont = false;
            this.RcmAnalysisWos_WosCode.Text = "Kode";
            this.RcmAnalysisWos_WosCode.Weight = 0.0939627957551479D;
            // 
            // RcmAnalysisWos_WosName
            // 
            this.RcmAnalysisWos_WosName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_WosName.Name = "RcmAnalysisWos_WosName";
            this.RcmAnalysisWos_WosName.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_WosName.StylePriority.UseFont = false;
            this.RcmAnalysisWos_WosName.Text = "Navn";
            this.RcmAnalysisWos_WosName.Weight = 0.20142348893749D;
            // 
            // RcmAnalysisWos_ControlType
            // 
            this.RcmAnalysisWos_ControlType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_ControlType.Name = "RcmAnalysisWos_ControlType";
            this.RcmAnalysisWos_ControlType.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_ControlType.StylePriority.UseFont = false;
            this.RcmAnalysisWos_ControlType.Text = "Styringstype";
            this.RcmAnalysisWos_ControlType.Weight = 0.10273874630755D;
            // 
            // RcmAnalysisWos_Interval
            // 
            this.RcmAnalysisWos_Interval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_Interval.Name = "RcmAnalysisWos_Interval";
            this.RcmAnalysisWos_Interval.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_Interval.StylePriority.UseFont = false;
            this.RcmAnalysisWos_Interval.Text = "Intervall";
            this.RcmAnalysisWos_Interval.Weight = 0.0736929622711353D;
            // 
            // RcmAnalysisWos_DownTime
            // 
            this.RcmAnalysisWos_DownTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_DownTime.Name = "RcmAnalysisWos_DownTime";
            this.RcmAnalysisWos_DownTime.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_DownTime.StylePriority.UseFont = false;
            this.RcmAnalysisWos_DownTime.Text = "Nedetid";
            this.RcmAnalysisWos_DownTime.Weight = 0.0744158122414888D;
            // 
            // RcmAnalysisWos_ResponsibleDepartment
            // 
            this.RcmAnalysisWos_ResponsibleDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_ResponsibleDepartment.Name = "RcmAnalysisWos_ResponsibleDepartment";
            this.RcmAnalysisWos_ResponsibleDepartment.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_ResponsibleDepartment.StylePriority.UseFont = false;
            this.RcmAnalysisWos_ResponsibleDepartment.Text = "Ansvarlig avdeling";
            this.RcmAnalysisWos_ResponsibleDepartment.Weight = 0.144466196464972D;
            // 
            // RcmAnalysisWos_ExecutingDepartment
            // 
            this.RcmAnalysisWos_ExecutingDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWos_ExecutingDepartment.Name = "RcmAnalysisWos_ExecutingDepartment";
            this.RcmAnalysisWos_ExecutingDepartment.StylePriority.UseBackColor = false;
            this.RcmAnalysisWos_ExecutingDepartment.StylePriority.UseFont = false;
            this.RcmAnalysisWos_ExecutingDepartment.Text = "Utførende avdeling";
            this.RcmAnalysisWos_ExecutingDepartment.Weight = 0.142841078879447D;
            // 
            // hideDetailReport3
            // 
            this.hideDetailReport3.Condition = "[Parameters.ViewDetailReport3] == False";
            this.hideDetailReport3.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport3.Name = "hideDetailReport3";
            // 
            // DetailReport5
            // 
            this.DetailReport5.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail5,
            this.ReportHeader5});
            this.DetailReport5.DataMember = "RcmAnalysisHistoryList";
            this.DetailReport5.DataSource = this.bindingSource1;
            this.DetailReport5.FormattingRules.Add(this.hideDetailReport5);
            this.DetailReport5.Level = 4;
            this.DetailReport5.Name = "DetailReport5";
            // 
            // Detail5
            // 
            this.Detail5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail5});
            this.Detail5.HeightF = 25F;
            this.Detail5.Name = "Detail5";
            // 
            // xrTableDetail5
            // 
            this.xrTableDetail5.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDetail5.EvenStyleName = "xrControlEvenStyle";
            this.xrTableDetail5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail5.Name = "xrTableDetail5";
            this.xrTableDetail5.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableDetail5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail5});
            this.xrTableDetail5.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableDetail5.StylePriority.UseBorders = false;
            this.xrTableDetail5.StylePriority.UsePadding = false;
            // 
            // xrTableRowDetail5
            // 
            this.xrTableRowDetail5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell39,
            this.xrTableCell40,
            this.xrTableCell41,
            this.xrTableCell42});
            this.xrTableRowDetail5.Name = "xrTableRowDetail5";
            this.xrTableRowDetail5.Weight = 11.5D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisHistoryList.CommentDate", "{0:d}")});
            this.xrTableCell39.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell39.Name = "xrTableCell39";
            this.xrTableCell39.StylePriority.UseFont = false;
            this.xrTableCell39.Text = "xrTableCell39";
            this.xrTableCell39.Weight = 0.115977619249406D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisHistoryList.RegisteredBy")});
            this.xrTableCell40.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell40.Name = "xrTableCell40";
            this.xrTableCell40.StylePriority.UseFont = false;
            this.xrTableCell40.Text = "xrTableCell40";
            this.xrTableCell40.Weight = 0.136895436061208D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisHistoryList.Participants")});
            this.xrTableCell41.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell41.Multiline = true;
            this.xrTableCell41.Name = "xrTableCell41";
            this.xrTableCell41.StylePriority.UseFont = false;
            this.xrTableCell41.Text = "xrTableCell41";
            this.xrTableCell41.Weight = 0.208232103466035D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisHistoryList.CommentText")});
            this.xrTableCell42.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell42.Multiline = true;
            this.xrTableCell42.Name = "xrTableCell42";
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.Text = "xrTableCell42";
            this.xrTableCell42.Weight = 1.17316518580409D;
            // 
            // ReportHeader5
            // 
            this.ReportHeader5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisHistory,
            this.xrTableHeader5});
            this.ReportHeader5.HeightF = 80F;
            this.ReportHeader5.Name = "ReportHeader5";
            // 
            // RcmAnalysisHistory
            // 
            this.RcmAnalysisHistory.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisHistory.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisHistory.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisHistory.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisHistory.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisHistory.Name = "RcmAnalysisHistory";
            this.RcmAnalysisHistory.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisHistory.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisHistory.StylePriority.UseBorderColor = false;
            this.RcmAnalysisHistory.StylePriority.UseBorders = false;
            this.RcmAnalysisHistory.StylePriority.UseFont = false;
            this.RcmAnalysisHistory.StylePriority.UseForeColor = false;
            this.RcmAnalysisHistory.Text = "Analyselogg";
            // 
            // xrTableHeader5
            // 
            this.xrTableHeader5.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableHeader5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55F);
            this.xrTableHeader5.Name = "xrTableHeader5";
            this.xrTableHeader5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader5});
            this.xrTableHeader5.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableHeader5.StylePriority.UseBorders = false;
            // 
            // xrTableRowHeader5
            // 
            this.xrTableRowHeader5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.RcmAnalysisHistory_CommentDate,
            this.RcmAnalysisHistory_RegisteredBy,
            this.RcmAnalysisHistory_Participants,
            this.RcmAnalysisHistory_CommentText});
            this.xrTableRowHeader5.Name = "xrTableRowHeader5";
            this.xrTableRowHeader5.Weight = 11.5D;
            // 
            // RcmAnalysisHistory_CommentDate
            // 
            this.RcmAnalysisHistory_CommentDate.BackColor = System.Drawing.Color.LightGray;
            this.RcmAnalysisHistory_CommentDate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisHistory_CommentDate.Name = "RcmAnalysisHistory_CommentDate";
            this.RcmAnalysisHistory_CommentDate.StylePriority.UseBackColor = false;
            this.RcmAnalysisHistory_CommentDate.StylePriority.UseFont = false;
            this.RcmAnalysisHistory_CommentDate.Text = "Dato";
            this.RcmAnalysisHistory_CommentDate.Weight = 0.115977619249406D;
            // 
            // RcmAnalysisHistory_RegisteredBy
            // 
            this.RcmAnalysisHistory_RegisteredBy.BackColor = System.Drawing.Color.LightGray;
            this.RcmAnalysisHistory_RegisteredBy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisHistory_RegisteredBy.Name = "RcmAnalysisHistory_RegisteredBy";
            this.RcmAnalysisHistory_RegisteredBy.StylePriority.UseBackColor = false;
            this.RcmAnalysisHistory_RegisteredBy.StylePriority.UseFont = false;
            this.RcmAnalysisHistory_RegisteredBy.Text = "Bruker";
            this.RcmAnalysisHistory_RegisteredBy.Weight = 0.136895459410452D;
            // 
            // RcmAnalysisHistory_Participants
            // 
            this.RcmAnalysisHistory_Participants.BackColor = System.Drawing.Color.LightGray;
            this.RcmAnalysisHistory_Participants.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisHistory_Participants.Name = "RcmAnalysisHistory_Participants";
            this.RcmAnalysisHistory_Participants.StylePriority.UseBackColor = false;
            this.RcmAnalysisHistory_Participants.StylePriority.UseFont = false;
            this.RcmAnalysisHistory_Participants.Text = "Deltakere";
            this.RcmAnalysisHistory_Participants.Weight = 0.208232080116791D;
            // 
            // RcmAnalysisHistory_CommentText
            // 
            this.RcmAnalysisHistory_CommentText.BackColor = System.Drawing.Color.LightGray;
            this.RcmAnalysisHistory_CommentText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisHistory_CommentText.Name = "RcmAnalysisHistory_CommentText";
            this.RcmAnalysisHistory_CommentText.StylePriority.UseBackColor = false;
            this.RcmAnalysisHistory_CommentText.StylePriority.UseFont = false;
            this.RcmAnalysisHistory_CommentText.Text = "Kommentar";
            this.RcmAnalysisHistory_CommentText.Weight = 1.17316518580409D;
            // 
            // hideDetailReport5
            // 
            this.hideDetailReport5.Condition = "[Parameters.ViewDetailReport5] == False";
            this.hideDetailReport5.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport5.Name = "hideDetailReport5";
            // 
            // DetailReport6
            // 
            this.DetailReport6.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail6,
            this.ReportHeader6});
            this.DetailReport6.DataMember = "RcmAnalysisCommentList";
            this.DetailReport6.DataSource = this.bindingSource1;
            this.DetailReport6.FormattingRules.Add(this.hideDetailReport6);
            this.DetailReport6.Level = 5;
            this.DetailReport6.Name = "DetailReport6";
            // 
            // Detail6
            // 
            this.Detail6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel23,
            this.RcmAnalysisComment_RecommendedDesignChanges,
            this.RcmAnalysisComment_ExecutedDesignChanges,
            this.xrLabel43,
            this.RcmAnalysisComment_AnalysisQuestions,
            this.xrLabel45});
            this.Detail6.HeightF = 167.7083F;
            this.Detail6.Name = "Detail6";
            // 
            // xrLabel23
            // 
            this.xrLabel23.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisCommentList.RecommendedDesignChanges")});
            this.xrLabel23.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 23.00008F);
            this.xrLabel23.Multiline = true;
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel23.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.xrLabel23.StylePriority.UseBorders = false;
            this.xrLabel23.StylePriority.UseFont = false;
            this.xrLabel23.Text = "xrLabel23";
            // 
            // RcmAnalysisComment_RecommendedDesignChanges
            // 
            this.RcmAnalysisComment_RecommendedDesignChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisComment_RecommendedDesignChanges.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 0F);
            this.RcmAnalysisComment_RecommendedDesignChanges.Name = "RcmAnalysisComment_RecommendedDesignChanges";
            this.RcmAnalysisComment_RecommendedDesignChanges.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisComment_RecommendedDesignChanges.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisComment_RecommendedDesignChanges.StylePriority.UseFont = false;
            this.RcmAnalysisComment_RecommendedDesignChanges.Text = "Anbefaling til tiltak/designendringer:";
            // 
            // RcmAnalysisComment_ExecutedDesignChanges
            // 
            this.RcmAnalysisComment_ExecutedDesignChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisComment_ExecutedDesignChanges.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 62.66683F);
            this.RcmAnalysisComment_ExecutedDesignChanges.Name = "RcmAnalysisComment_ExecutedDesignChanges";
            this.RcmAnalysisComment_ExecutedDesignChanges.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisComment_ExecutedDesignChanges.SizeF = new System.Drawing.SizeF(1068F, 23.00001F);
            this.RcmAnalysisComment_ExecutedDesignChanges.StylePriority.UseFont = false;
            this.RcmAnalysisComment_ExecutedDesignChanges.Text = "Innførte tiltak/designendringer:";
            // 
            // xrLabel43
            // 
            this.xrLabel43.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel43.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisCommentList.ExecutedDesignChanges")});
            this.xrLabel43.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 85.66691F);
            this.xrLabel43.Multiline = true;
            this.xrLabel43.Name = "xrLabel43";
            this.xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel43.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.xrLabel43.StylePriority.UseBorders = false;
            this.xrLabel43.StylePriority.UseFont = false;
            this.xrLabel43.Text = "xrLabel43";
            // 
            // RcmAnalysisComment_AnalysisQuestions
            // 
            this.RcmAnalysisComment_AnalysisQuestions.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisComment_AnalysisQuestions.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 119F);
            this.RcmAnalysisComment_AnalysisQuestions.Name = "RcmAnalysisComment_AnalysisQuestions";
            this.RcmAnalysisComment_AnalysisQuestions.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisComment_AnalysisQuestions.SizeF = new System.Drawing.SizeF(1068F, 23.00001F);
            this.RcmAnalysisComment_AnalysisQuestions.StylePriority.UseFont = false;
            this.RcmAnalysisComment_AnalysisQuestions.Text = "Spørsmål/usikkerhet i analysen:";
            // 
            // xrLabel45
            // 
            this.xrLabel45.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisCommentList.AnalysisQuestions")});
            this.xrLabel45.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 142.0001F);
            this.xrLabel45.Multiline = true;
            this.xrLabel45.Name = "xrLabel45";
            this.xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel45.SizeF = new System.Drawing.SizeF(1068F, 22.99998F);
            this.xrLabel45.StylePriority.UseBorders = false;
            this.xrLabel45.StylePriority.UseFont = false;
            this.xrLabel45.Text = "xrLabel45";
            // 
            // ReportHeader6
            // 
            this.ReportHeader6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisComment});
            this.ReportHeader6.HeightF = 50F;
            this.ReportHeader6.Name = "ReportHeader6";
            // 
            // RcmAnalysisComment
            // 
            this.RcmAnalysisComment.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisComment.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisComment.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisComment.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisComment.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisComment.Name = "RcmAnalysisComment";
            this.RcmAnalysisComment.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisComment.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisComment.StylePriority.UseBorderColor = false;
            this.RcmAnalysisComment.StylePriority.UseBorders = false;
            this.RcmAnalysisComment.StylePriority.UseFont = false;
            this.RcmAnalysisComment.StylePriority.UseForeColor = false;
            this.RcmAnalysisComment.Text = "Kommentarer for analyse";
            // 
            // hideDetailReport6
            // 
            this.hideDetailReport6.Condition = "[Parameters.ViewDetailReport6] == False";
            this.hideDetailReport6.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport6.Name = "hideDetailReport6";
            // 
            // DetailReport7
            // 
            this.DetailReport7.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail7,
            this.ReportHeader7});
            this.DetailReport7.DataMember = "RcmAnalysisEquipmentCommentList";
            this.DetailReport7.DataSource = this.bindingSource1;
            this.DetailReport7.FormattingRules.Add(this.hideDetailReport7);
            this.DetailReport7.Level = 6;
            this.DetailReport7.Name = "DetailReport7";
            // 
            // Detail7
            // 
            this.Detail7.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel46,
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges,
            this.RcmAnalysisEquipmentComment_AnalysisQuestions,
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges,
            this.xrLabel47,
            this.xrLabel48});
            this.Detail7.HeightF = 171.9584F;
            this.Detail7.Name = "Detail7";
            // 
            // xrLabel46
            // 
            this.xrLabel46.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisEquipmentCommentList.RecommendedDesignChanges")});
            this.xrLabel46.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(0.0007629395F, 23.00008F);
            this.xrLabel46.Multiline = true;
            this.xrLabel46.Name = "xrLabel46";
            this.xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel46.SizeF = new System.Drawing.SizeF(1066.753F, 23F);
            this.xrLabel46.StylePriority.UseFont = false;
            this.xrLabel46.Text = "xrLabel46";
            // 
            // RcmAnalysisEquipmentComment_ExecutedDesignChanges
            // 
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.LocationFloat = new DevExpress.Utils.PointFloat(0F, 62.37F);
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.Name = "RcmAnalysisEquipmentComment_ExecutedDesignChanges";
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.StylePriority.UseFont = false;
            this.RcmAnalysisEquipmentComment_ExecutedDesignChanges.Text = "Innførte tiltak/designendringer:";
            // 
            // RcmAnalysisEquipmentComment_AnalysisQuestions
            // 
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.LocationFloat = new DevExpress.Utils.PointFloat(0F, 119F);
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.Name = "RcmAnalysisEquipmentComment_AnalysisQuestions";
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.StylePriority.UseFont = false;
            this.RcmAnalysisEquipmentComment_AnalysisQuestions.Text = "Spørsmål/usikkerhet i analysen:";
            // 
            // RcmAnalysisEquipmentComment_RecommendedDesignChanges
            // 
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.LocationFloat = new DevExpress.Utils.PointFloat(0.001017253F, 0F);
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.Name = "RcmAnalysisEquipmentComment_RecommendedDesignChanges";
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.SizeF = new System.Drawing.SizeF(1067F, 23F);
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.StylePriority.UseFont = false;
            this.RcmAnalysisEquipmentComment_RecommendedDesignChanges.Text = "Anbefaling til tiltak/designendringer:";
            // 
            // xrLabel47
            // 
            this.xrLabel47.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisEquipmentCommentList.ExecutedDesignChanges")});
            this.xrLabel47.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0F, 85.67F);
            this.xrLabel47.Multiline = true;
            this.xrLabel47.Name = "xrLabel47";
            this.xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel47.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.xrLabel47.StylePriority.UseFont = false;
            this.xrLabel47.Text = "xrLabel47";
            // 
            // xrLabel48
            // 
            this.xrLabel48.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisEquipmentCommentList.AnalysisQuestions")});
            this.xrLabel48.Font = new System.Drawing.Font("Arial", 9F);
            this.xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(0F, 142F);
            this.xrLabel48.Multiline = true;
            this.xrLabel48.Name = "xrLabel48";
            this.xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel48.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.xrLabel48.StylePriority.UseFont = false;
            this.xrLabel48.Text = "xrLabel48";
            // 
            // ReportHeader7
            // 
            this.ReportHeader7.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisEquipmentComment});
            this.ReportHeader7.HeightF = 50F;
            this.ReportHeader7.Name = "ReportHeader7";
            // 
            // RcmAnalysisEquipmentComment
            // 
            this.RcmAnalysisEquipmentComment.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisEquipmentComment.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisEquipmentComment.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisEquipmentComment.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisEquipmentComment.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisEquipmentComment.Name = "RcmAnalysisEquipmentComment";
            this.RcmAnalysisEquipmentComment.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisEquipmentComment.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisEquipmentComment.StylePriority.UseBorderColor = false;
            this.RcmAnalysisEquipmentComment.StylePriority.UseBorders = false;
            this.RcmAnalysisEquipmentComment.StylePriority.UseFont = false;
            this.RcmAnalysisEquipmentComment.StylePriority.UseForeColor = false;
            this.RcmAnalysisEquipmentComment.Text = "Kommentarer for tilknyttet utstyr";
            // 
            // hideDetailReport7
            // 
            this.hideDetailReport7.Condition = "[Parameters.ViewDetailReport7] == False";
            this.hideDetailReport7.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport7.Name = "hideDetailReport7";
            // 
            // xrControlEvenStyle
            // 
            this.xrControlEvenStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.xrControlEvenStyle.Name = "xrControlEvenStyle";
            this.xrControlEvenStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // DetailReport4
            // 
            this.DetailReport4.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail4,
            this.ReportHeader4});
            this.DetailReport4.DataMember = "RcmAnalysisWoList";
            this.DetailReport4.DataSource = this.bindingSource1;
            this.DetailReport4.FormattingRules.Add(this.hideDetailReport4);
            this.DetailReport4.Level = 3;
            this.DetailReport4.Name = "DetailReport4";
            // 
            // Detail4
            // 
            this.Detail4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail4});
            this.Detail4.HeightF = 25F;
            this.Detail4.Name = "Detail4";
            // 
            // xrTableDetail4
            // 
            this.xrTableDetail4.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDetail4.EvenStyleName = "xrControlEvenStyle";
            this.xrTableDetail4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail4.Name = "xrTableDetail4";
            this.xrTableDetail4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableDetail4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail4});
            this.xrTableDetail4.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableDetail4.StylePriority.UseBorders = false;
            this.xrTableDetail4.StylePriority.UsePadding = false;
            // 
            // xrTableRowDetail4
            // 
            this.xrTableRowDetail4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell47,
            this.xrTableCell49,
            this.xrTableCell50,
            this.xrTableCell52,
            this.xrTableCell53,
            this.xrTableCell54});
            this.xrTableRowDetail4.Name = "xrTableRowDetail4";
            this.xrTableRowDetail4.Weight = 11.5D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.FunctionalLocation")});
            this.xrTableCell47.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.StylePriority.UseBorders = false;
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.Text = "xrTableCell47";
            this.xrTableCell47.Weight = 3.61270344365098D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.WoName")});
            this.xrTableCell49.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.StylePriority.UseBorders = false;
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.Text = "xrTableCell49";
            this.xrTableCell49.Weight = 2.38799477444295D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.DownTime")});
            this.xrTableCell50.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseBorders = false;
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.Text = "xrTableCell50";
            this.xrTableCell50.Weight = 0.635106651601616D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.ResponsibleDepartment")});
            this.xrTableCell52.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StylePriority.UseBorders = false;
            this.xrTableCell52.StylePriority.UseFont = false;
            this.xrTableCell52.Text = "xrTableCell52";
            this.xrTableCell52.Weight = 1.19690946746457D;
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.ExecutingDepartment")});
            this.xrTableCell53.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StylePriority.UseBorders = false;
            this.xrTableCell53.StylePriority.UseFont = false;
            this.xrTableCell53.Text = "xrTableCell53";
            this.xrTableCell53.Weight = 1.20359339735034D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisWoList.Status")});
            this.xrTableCell54.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StylePriority.UseBorders = false;
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.Text = "xrTableCell54";
            this.xrTableCell54.Weight = 0.682498462133205D;
            // 
            // ReportHeader4
            // 
            this.ReportHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisWo,
            this.xrTableHeader4});
            this.ReportHeader4.HeightF = 80F;
            this.ReportHeader4.Name = "ReportHeader4";
            // 
            // RcmAnalysisWo
            // 
            this.RcmAnalysisWo.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisWo.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisWo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisWo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            this.RcmAnalysisWo.Name = "RcmAnalysisWo";
            this.RcmAnalysisWo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisWo.SizeF = new System.Drawing.SizeF(1068F, 23F);
            this.RcmAnalysisWo.StylePriority.UseBorderColor = false;
            this.RcmAnalysisWo.StylePriority.UseBorders = false;
            this.RcmAnalysisWo.StylePriority.UseBorderWidth = false;
            this.RcmAnalysisWo.StylePriority.UseFont = false;
            this.RcmAnalysisWo.StylePriority.UseForeColor = false;
            this.RcmAnalysisWo.Text = "Arbeidsordrer";
            // 
            // xrTableHeader4
            // 
            this.xrTableHeader4.BackColor = System.Drawing.Color.LightGray;
            this.xrTableHeader4.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableHeader4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55F);
            this.xrTableHeader4.Name = "xrTableHeader4";
            this.xrTableHeader4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader4});
            this.xrTableHeader4.SizeF = new System.Drawing.SizeF(1068F, 25F);
            this.xrTableHeader4.StylePriority.UseBackColor = false;
            this.xrTableHeader4.StylePriority.UseBorders = false;
            // 
            // xrTableRowHeader4
            // 
            this.xrTableRowHeader4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.RcmAnalysisWo_FunctionalLocation,
            this.RcmAnalysisWo_WoName,
            this.RcmAnalysisWo_DownTime,
            this.RcmAnalysisWo_ResponsibleDepartment,
            this.RcmAnalysisWo_ExecutingDepartment,
            this.RcmAnalysisWo_Status});
            this.xrTableRowHeader4.Name = "xrTableRowHeader4";
            this.xrTableRowHeader4.Weight = 11.5D;
            // 
            // RcmAnalysisWo_FunctionalLocation
            // 
            this.RcmAnalysisWo_FunctionalLocation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_FunctionalLocation.Name = "RcmAnalysisWo_FunctionalLocation";
            this.RcmAnalysisWo_FunctionalLocation.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_FunctionalLocation.StylePriority.UseFont = false;
            this.RcmAnalysisWo_FunctionalLocation.Text = "Funksjonssted";
            this.RcmAnalysisWo_FunctionalLocation.Weight = 3.61270391424981D;
            // 
            // RcmAnalysisWo_WoName
            // 
            this.RcmAnalysisWo_WoName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_WoName.Name = "RcmAnalysisWo_WoName";
            this.RcmAnalysisWo_WoName.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_WoName.StylePriority.UseFont = false;
            this.RcmAnalysisWo_WoName.Text = "Navn";
            this.RcmAnalysisWo_WoName.Weight = 2.38799493786853D;
            // 
            // RcmAnalysisWo_DownTime
            // 
            this.RcmAnalysisWo_DownTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_DownTime.Name = "RcmAnalysisWo_DownTime";
            this.RcmAnalysisWo_DownTime.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_DownTime.StylePriority.UseFont = false;
            this.RcmAnalysisWo_DownTime.Text = "Nedetid";
            this.RcmAnalysisWo_DownTime.Weight = 0.635106654798395D;
            // 
            // RcmAnalysisWo_ResponsibleDepartment
            // 
            this.RcmAnalysisWo_ResponsibleDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_ResponsibleDepartment.Name = "RcmAnalysisWo_ResponsibleDepartment";
            this.RcmAnalysisWo_ResponsibleDepartment.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_ResponsibleDepartment.StylePriority.UseFont = false;
            this.RcmAnalysisWo_ResponsibleDepartment.Text = "Ansvarlig avdeling";
            this.RcmAnalysisWo_ResponsibleDepartment.Weight = 1.19690954039264D;
            // 
            // RcmAnalysisWo_ExecutingDepartment
            // 
            this.RcmAnalysisWo_ExecutingDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_ExecutingDepartment.Name = "RcmAnalysisWo_ExecutingDepartment";
            this.RcmAnalysisWo_ExecutingDepartment.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_ExecutingDepartment.StylePriority.UseFont = false;
            this.RcmAnalysisWo_ExecutingDepartment.Text = "Utførende avdeling";
            this.RcmAnalysisWo_ExecutingDepartment.Weight = 1.20359346847296D;
            // 
            // RcmAnalysisWo_Status
            // 
            this.RcmAnalysisWo_Status.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisWo_Status.Name = "RcmAnalysisWo_Status";
            this.RcmAnalysisWo_Status.StylePriority.UseBackColor = false;
            this.RcmAnalysisWo_Status.StylePriority.UseFont = false;
            this.RcmAnalysisWo_Status.Text = "Status";
            this.RcmAnalysisWo_Status.Weight = 0.682499536765965D;
            // 
            // hideDetailReport4
            // 
            this.hideDetailReport4.Condition = "[Parameters.ViewDetailReport4] == False";
            this.hideDetailReport4.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport4.Name = "hideDetailReport4";
            // 
            // ViewDetailReport1
            // 
            this.ViewDetailReport1.Description = "Vis \"Risikoanalyse\":";
            this.ViewDetailReport1.Name = "ViewDetailReport1";
            this.ViewDetailReport1.Type = typeof(bool);
            this.ViewDetailReport1.ValueInfo = "True";
            // 
            // ViewDetailReport3
            // 
            this.ViewDetailReport3.Description = "Vis \"Arbeidsordrespesifikasjoner\":";
            this.ViewDetailReport3.Name = "ViewDetailReport3";
            this.ViewDetailReport3.Type = typeof(bool);
            this.ViewDetailReport3.ValueInfo = "True";
            // 
            // ViewDetailReport4
            // 
            this.ViewDetailReport4.Description = "Vis \"Arbeidsordrer\":";
            this.ViewDetailReport4.Name = "ViewDetailReport4";
            this.ViewDetailReport4.Type = typeof(bool);
            this.ViewDetailReport4.ValueInfo = "True";
            // 
            // ViewDetailReport5
            // 
            this.ViewDetailReport5.Description = "Vis \"Analyselogg\":";
            this.ViewDetailReport5.Name = "ViewDetailReport5";
            this.ViewDetailReport5.Type = typeof(bool);
            this.ViewDetailReport5.ValueInfo = "True";
            // 
            // ViewDetailReport6
            // 
            this.ViewDetailReport6.Description = "Vis \"Kommentarer for analyse\":";
            this.ViewDetailReport6.Name = "ViewDetailReport6";
            this.ViewDetailReport6.Type = typeof(bool);
            this.ViewDetailReport6.ValueInfo = "True";
            // 
            // ViewDetailReport7
            // 
            this.ViewDetailReport7.Description = "Vis \"Kommentarer for tilknyttet utstyr\":";
            this.ViewDetailReport7.Name = "ViewDetailReport7";
            this.ViewDetailReport7.Type = typeof(bool);
            this.ViewDetailReport7.ValueInfo = "True";
            // 
            // DetailReport2
            // 
            this.DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail2,
            this.ReportHeader2});
            this.DetailReport2.DataMember = "RcmAnalysisMaintenanceActionList";
            this.DetailReport2.DataSource = this.bindingSource1;
            this.DetailReport2.FormattingRules.Add(this.hideDetailReport2);
            this.DetailReport2.Level = 1;
            this.DetailReport2.Name = "DetailReport2";
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableDetail2});
            this.Detail2.HeightF = 25F;
            this.Detail2.Name = "Detail2";
            // 
            // xrTableDetail2
            // 
            this.xrTableDetail2.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDetail2.EvenStyleName = "xrControlEvenStyle";
            this.xrTableDetail2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail2.Name = "xrTableDetail2";
            this.xrTableDetail2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableDetail2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowDetail2});
            this.xrTableDetail2.SizeF = new System.Drawing.SizeF(1066.754F, 25F);
            this.xrTableDetail2.StylePriority.UseBorders = false;
            this.xrTableDetail2.StylePriority.UsePadding = false;
            // 
            // xrTableRowDetail2
            // 
            this.xrTableRowDetail2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell33,
            this.xrTableCell36,
            this.xrTableCell37,
            this.xrTableCell38,
            this.xrTableCell48,
            this.xrTableCell51,
            this.xrTableCell55});
            this.xrTableRowDetail2.Name = "xrTableRowDetail2";
            this.xrTableRowDetail2.Weight = 11.5D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.MaintenanceActionSource")});
            this.xrTableCell33.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.StylePriority.UseFont = false;
            this.xrTableCell33.Weight = 0.169513203096633D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.MaintenanceType")});
            this.xrTableCell36.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell36.Name = "xrTableCell36";
            this.xrTableCell36.StylePriority.UseFont = false;
            this.xrTableCell36.Text = "xrTableCell8";
            this.xrTableCell36.Weight = 0.187876264982681D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.Interval")});
            this.xrTableCell37.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.StylePriority.UseFont = false;
            this.xrTableCell37.Text = "xrTableCell9";
            this.xrTableCell37.Weight = 0.0801853387964513D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.DownTime")});
            this.xrTableCell38.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell38.Name = "xrTableCell38";
            this.xrTableCell38.StylePriority.UseFont = false;
            this.xrTableCell38.Text = "xrTableCell10";
            this.xrTableCell38.Weight = 0.0820180260224498D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.ExecutingDepartment")});
            this.xrTableCell48.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell48.Name = "xrTableCell48";
            this.xrTableCell48.StylePriority.UseFont = false;
            this.xrTableCell48.Text = "xrTableCell29";
            this.xrTableCell48.Weight = 0.142973310388238D;
            // 
            // xrTableCell51
            // 
            this.xrTableCell51.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.Circumstance")});
            this.xrTableCell51.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell51.Name = "xrTableCell51";
            this.xrTableCell51.StylePriority.UseFont = false;
            this.xrTableCell51.Text = "xrTableCell32";
            this.xrTableCell51.Weight = 0.128541567909434D;
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RcmAnalysisMaintenanceActionList.Comment")});
            this.xrTableCell55.Font = new System.Drawing.Font("Arial", 9F);
            this.xrTableCell55.Multiline = true;
            this.xrTableCell55.Name = "xrTableCell55";
            this.xrTableCell55.StylePriority.UseFont = false;
            this.xrTableCell55.Text = "xrTableCell34";
            this.xrTableCell55.Weight = 0.384671767601599D;
            // 
            // ReportHeader2
            // 
            this.ReportHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.RcmAnalysisMaintenanceAction,
            this.xrTableHeader2});
            this.ReportHeader2.HeightF = 80F;
            this.ReportHeader2.Name = "ReportHeader2";
            // 
            // RcmAnalysisMaintenanceAction
            // 
            this.RcmAnalysisMaintenanceAction.BorderColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisMaintenanceAction.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.RcmAnalysisMaintenanceAction.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction.ForeColor = System.Drawing.Color.DodgerBlue;
            this.RcmAnalysisMaintenanceAction.LocationFloat = new DevExpress.Utils.PointFloat(0.001017253F, 20F);
            this.RcmAnalysisMaintenanceAction.Name = "RcmAnalysisMaintenanceAction";
            this.RcmAnalysisMaintenanceAction.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.RcmAnalysisMaintenanceAction.SizeF = new System.Drawing.SizeF(1067F, 23F);
            this.RcmAnalysisMaintenanceAction.StylePriority.UseBorderColor = false;
            this.RcmAnalysisMaintenanceAction.StylePriority.UseBorders = false;
            this.RcmAnalysisMaintenanceAction.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction.StylePriority.UseForeColor = false;
            this.RcmAnalysisMaintenanceAction.Text = "Vedlikeholdstiltak";
            // 
            // xrTableHeader2
            // 
            this.xrTableHeader2.BackColor = System.Drawing.Color.LightGray;
            this.xrTableHeader2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableHeader2.EvenStyleName = "xrControlEvenStyle";
            this.xrTableHeader2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 55F);
            this.xrTableHeader2.Name = "xrTableHeader2";
            this.xrTableHeader2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRowHeader2});
            this.xrTableHeader2.SizeF = new System.Drawing.SizeF(1066.754F, 25F);
            this.xrTableHeader2.StylePriority.UseBackColor = false;
            this.xrTableHeader2.StylePriority.UseBorders = false;
            // 
            // xrTableRowHeader2
            // 
            this.xrTableRowHeader2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource,
            this.RcmAnalysisMaintenanceAction_MaintenanceType,
            this.RcmAnalysisMaintenanceAction_Interval,
            this.RcmAnalysisMaintenanceAction_DownTime,
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment,
            this.RcmAnalysisMaintenanceAction_Circumstance,
            this.RcmAnalysisMaintenanceAction_Comment});
            this.xrTableRowHeader2.Name = "xrTableRowHeader2";
            this.xrTableRowHeader2.Weight = 11.5D;
            // 
            // RcmAnalysisMaintenanceAction_MaintenanceActionSource
            // 
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.Name = "RcmAnalysisMaintenanceAction_MaintenanceActionSource";
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.StylePriority.UseBorders = false;
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.Text = "Kilde";
            this.RcmAnalysisMaintenanceAction_MaintenanceActionSource.Weight = 0.169513221955898D;
            // 
            // RcmAnalysisMaintenanceAction_MaintenanceType
            // 
            this.RcmAnalysisMaintenanceAction_MaintenanceType.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_MaintenanceType.Name = "RcmAnalysisMaintenanceAction_MaintenanceType";
            this.RcmAnalysisMaintenanceAction_MaintenanceType.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_MaintenanceType.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_MaintenanceType.Text = "Vedlikeholdstype";
            this.RcmAnalysisMaintenanceAction_MaintenanceType.Weight = 0.187876237290013D;
            // 
            // RcmAnalysisMaintenanceAction_Interval
            // 
            this.RcmAnalysisMaintenanceAction_Interval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_Interval.Name = "RcmAnalysisMaintenanceAction_Interval";
            this.RcmAnalysisMaintenanceAction_Interval.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_Interval.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_Interval.Text = "Intervall";
            this.RcmAnalysisMaintenanceAction_Interval.Weight = 0.0801852995414982D;
            // 
            // RcmAnalysisMaintenanceAction_DownTime
            // 
            this.RcmAnalysisMaintenanceAction_DownTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_DownTime.Name = "RcmAnalysisMaintenanceAction_DownTime";
            this.RcmAnalysisMaintenanceAction_DownTime.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_DownTime.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_DownTime.Text = "Nedetid";
            this.RcmAnalysisMaintenanceAction_DownTime.Weight = 0.0820180520652446D;
            // 
            // RcmAnalysisMaintenanceAction_ExecutingDepartment
            // 
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.Name = "RcmAnalysisMaintenanceAction_ExecutingDepartment";
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.Text = "Utførende avdeling";
            this.RcmAnalysisMaintenanceAction_ExecutingDepartment.Weight = 0.142973273183772D;
            // 
            // RcmAnalysisMaintenanceAction_Circumstance
            // 
            this.RcmAnalysisMaintenanceAction_Circumstance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_Circumstance.Name = "RcmAnalysisMaintenanceAction_Circumstance";
            this.RcmAnalysisMaintenanceAction_Circumstance.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_Circumstance.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_Circumstance.Text = "Omstendighet";
            this.RcmAnalysisMaintenanceAction_Circumstance.Weight = 0.128541624795574D;
            // 
            // RcmAnalysisMaintenanceAction_Comment
            // 
            this.RcmAnalysisMaintenanceAction_Comment.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.RcmAnalysisMaintenanceAction_Comment.Name = "RcmAnalysisMaintenanceAction_Comment";
            this.RcmAnalysisMaintenanceAction_Comment.StylePriority.UseBackColor = false;
            this.RcmAnalysisMaintenanceAction_Comment.StylePriority.UseFont = false;
            this.RcmAnalysisMaintenanceAction_Comment.Text = "Beskrivelse";
            this.RcmAnalysisMaintenanceAction_Comment.Weight = 0.384671760764231D;
            // 
            // hideDetailReport2
            // 
            this.hideDetailReport2.Condition = "[Parameters.ViewDetailReport2] == False";
            this.hideDetailReport2.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            this.hideDetailReport2.Name = "hideDetailReport2";
            // 
            // ViewDetailReport2
            // 
            this.ViewDetailReport2.Description = "Vis \"Vedlikeholdstiltak\":";
            this.ViewDetailReport2.Name = "ViewDetailReport2";
            this.ViewDetailReport2.Type = typeof(bool);
            this.ViewDetailReport2.ValueInfo = "True";
            // 
            // RcmAnalysisReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.DetailReport1,
            this.DetailReport3,
            this.DetailReport5,
            this.DetailReport6,
            this.DetailReport7,
            this.DetailReport4,
            this.DetailReport2});
            this.DataSource = this.bindingSource1;
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formatHighestRiskIsLowRisk,
            this.formatHighestRiskIsMediumRisk,
            this.formatHighestRiskIsHighRisk,
            this.formatRiskIsLowRisk,
            this.formatRiskIsMediumRisk,
            this.formatRiskIsHighRisk,
            this.hideDetailReport1,
            this.hideDetailReport3,
            this.hideDetailReport4,
            this.hideDetailReport5,
            this.hideDetailReport6,
            this.hideDetailReport7,
            this.hideDetailReport2});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(49, 52, 60, 50);
            this.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.PageHeight = 827;
            this.PageWidth = 1169;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ViewDetailReport1,
            this.ViewDetailReport2,
            this.ViewDetailReport3,
            this.ViewDetailReport4,
            this.ViewDetailReport5,
            this.ViewDetailReport6,
            this.ViewDetailReport7});
            this.RequestParameters = false;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlEvenStyle});
            this.Version = "17.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableDetail2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeader2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
