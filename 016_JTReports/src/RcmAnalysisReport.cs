/*
 * Declares an XtraReport for an RCM analysis. It has a main Detail band of labels and seven nested
 * DetailReportBand groups, numbered 1 to 7. Each group has its own DetailBand and
 * ReportHeaderBand. Groups 1 to 5 also each have a header table and a detail table, while groups 6
 * and 7 hold only labels. The fields below hold every band, control, style, formatting rule and
 * parameter, and they stay null until the constructor calls InitializeComponent. There are also
 * seven ViewDetailReport parameters and seven hideDetailReport formatting rules, numbered like the
 * nested groups. The class also implements IReportView.
 */
namespace JTReports
{
    using System.ComponentModel;
    using System.Data.SqlTypes;
    using System.Windows.Forms;
    using CommonLibraries.DatabaseManager;

    using WELDEBEX;

    using DevExpress.XtraReports.UI;

    /// <summary>
    /// Summary description for RcmAnalysisReport.
    /// </summary>
    public partial class RcmAnalysisReport : XtraReport, IReportView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These are the top-level bands. In DevExpress the Detail band prints once for each record
        /// of the report's data source, while the margin bands repeat on every page.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// This is a WinForms BindingSource field. It only feeds data into the report if it is
        /// assigned as the report's DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// The labels from here to RcmAnalysisRisk carry names with the RcmAnalysis prefix. The
        /// xrLabelN fields are unnamed labels placed alongside them.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_FunctionalLocation;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_Revision;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_AnalysisId;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_HighestRiskDescription;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_Comment;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_DownTimeAppliesTo;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_Mtbf;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_HiddenFunctionalFailure;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_FailureMode;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_FunctionFailure;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysis_Function;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysisRisk;
        /// <summary>
        /// This group follows the pattern shared by all seven nested groups. DetailReportN repeats
        /// DetailN once for each row it is bound to, and ReportHeaderN prints once at the start of
        /// that group.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRTable xrTableHeader1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowHeader1;
        /// <summary>
        /// This header row has six cells and xrTableRowDetail1 also has six. Adding or removing a
        /// column means changing both rows, or the headings and values will no longer sit in the
        /// same positions.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_RiskParameterName;
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_Consequency;
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_Risk;
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_Probability;
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_RiskParameterDescription;
        private DevExpress.XtraReports.UI.XRTableCell RcmAnalysisRisk_Comment;
        /// <summary>
        /// Groups 3 to 7 are declared here. Group 3 has a label plus tables of eight header and
        /// eight detail cells. Groups 6 and 7 hold only labels, with no header or detail table.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysisWos;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysisHistory;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport6;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysisComment;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport7;
        private DevExpress.XtraReports.UI.DetailBand Detail7;
        private DevExpress.XtraReports.UI.XRLabel RcmAnalysisEquipmentComment;
        private DevExpress.XtraReports.UI.XRLabel xrLabelHighestRiskDescription;
        private XRLabel xrLabel38;
        private XRLabel xrLabel37;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        /// <summary>
        /// These three rules are numbered by risk level for the highest-risk field. A
        /// FormattingRule changes a control's appearance only if the control lists the rule and the
        /// rule's condition evaluates true.
        /// </summary>
        private FormattingRule formatHighestRiskIsLowRisk;
        private FormattingRule formatHighestRiskIsHighRisk;
        private FormattingRule formatHighestRiskIsMediumRisk;
        private XRTable xrTableDetail1;
        private XRTableRow xrTableRowDetail1;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        /// <summary>
        /// Unlike its neighbours, this detail cell has a descriptive name. It is the cell that the
        /// formatRiskIs rules below would target.
        /// </summary>
        private XRTableCell xrTableCellRisk;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private ReportHeaderBand ReportHeader1;
        /// <summary>
        /// These are the per-row risk rules, matching the highest-risk rules above but kept as
        /// separate objects.
        /// </summary>
        private FormattingRule formatRiskIsLowRisk;
        private FormattingRule formatRiskIsMediumRisk;
        private FormattingRule formatRiskIsHighRisk;
        private ReportHeaderBand ReportHeader3;
        private ReportHeaderBand ReportHeader5;
        private ReportHeaderBand ReportHeader6;
        private ReportHeaderBand ReportHeader7;
        /// <summary>
        /// This is a named control style. It has an effect only on controls or rows that reference
        /// it, for example through an even-row style setting.
        /// </summary>
        private XRControlStyle xrControlEvenStyle;
        private XRTable xrTableDetail5;
        private XRTableRow xrTableRowDetail5;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell42;
        private XRTable xrTableHeader5;
        private XRTableRow xrTableRowHeader5;
        /// <summary>
        /// The history table has four header cells and four detail cells (xrTableCell39 to 42), so
        /// its columns must be kept in step in the same way.
        /// </summary>
        private XRTableCell RcmAnalysisHistory_CommentDate;
        private XRTableCell RcmAnalysisHistory_RegisteredBy;
        private XRTableCell RcmAnalysisHistory_Participants;
        private XRTableCell RcmAnalysisHistory_CommentText;
        private XRLabel xrLabel45;
        /// <summary>
        /// Groups 6 and 7 hold these comment labels. Each text label sits next to an xrLabelN
        /// field, and the same three label names repeat for both groups.
        /// </summary>
        private XRLabel RcmAnalysisComment_AnalysisQuestions;
        private XRLabel xrLabel43;
        private XRLabel RcmAnalysisComment_ExecutedDesignChanges;
        private XRLabel xrLabel23;
        private XRLabel RcmAnalysisComment_RecommendedDesignChanges;
        private XRLabel RcmAnalysisEquipmentComment_AnalysisQuestions;
        private XRLabel RcmAnalysisEquipmentComment_ExecutedDesignChanges;
        private XRLabel RcmAnalysisEquipmentComment_RecommendedDesignChanges;
        private XRLabel xrLabel48;
        private XRLabel xrLabel47;
        private XRLabel xrLabel46;
        /// <summary>
        /// XRPageInfo controls print page numbers or the current date, depending on their PageInfo
        /// setting. Page is a plain label placed beside them.
        /// </summary>
        private XRPageInfo NumberOfTotal;
        private XRLabel Page;
        private XRPageInfo Date;
        /// <summary>
        /// Group 4 uses six header cells (RcmAnalysisWo_) and six detail cells (xrTableCell47 to
        /// 54). The gap in that numbering is only in the names.
        /// </summary>
        private DetailReportBand DetailReport4;
        private DetailBand Detail4;
        private ReportHeaderBand ReportHeader4;
        private XRLabel RcmAnalysisWo;
        private XRTable xrTableDetail4;
        private XRTableRow xrTableRowDetail4;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTable xrTableHeader4;
        private XRTableRow xrTableRowHeader4;
        private XRTableCell RcmAnalysisWo_FunctionalLocation;
        private XRTableCell RcmAnalysisWo_WoName;
        private XRTableCell RcmAnalysisWo_DownTime;
        private XRTableCell RcmAnalysisWo_ResponsibleDepartment;
        private XRTableCell RcmAnalysisWo_ExecutingDepartment;
        private XRTableCell RcmAnalysisWo_Status;
        private XRTable xrTableDetail3;
        private XRTableRow xrTableRowDetail3;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTable xrTableHeader3;
        private XRTableRow xrTableRowHeader3;
        /// <summary>
        /// Group 3's header has eight cells, matching the eight detail cells xrTableCell7 to 35
        /// declared just above.
        /// </summary>
        private XRTableCell RcmAnalysisWos_FunctionalLocation;
        private XRTableCell RcmAnalysisWos_WosCode;
        private XRTableCell RcmAnalysisWos_WosName;
        private XRTableCell RcmAnalysisWos_ControlType;
        private XRTableCell RcmAnalysisWos_Interval;
        private XRTableCell RcmAnalysisWos_DownTime;
        private XRTableCell RcmAnalysisWos_ResponsibleDepartment;
        private XRTableCell RcmAnalysisWos_ExecutingDepartment;
        private XRLabel xrLabel56;
        private XRLabel xrLabel55;
        private XRLabel xrLabel54;
        private XRLabel xrLabel53;
        private XRLabel RcmAnalysis_Modified;
        private XRLabel RcmAnalysis_Executed;
        /// <summary>
        /// This is a picture box for an image. Whether it shows anything depends on the image it is
        /// given.
        /// </summary>
        private XRPictureBox CompanyLogo;
        /// <summary>
        /// There are seven ViewDetailReport parameters (1 to 7) and seven hideDetailReport rules (1
        /// to 7), with one of each per nested group number. A parameter's value can be set by the
        /// caller before the report is built, and a rule affects only the bands it is attached to.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport1;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport3;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport4;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport1;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport3;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport5;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport6;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport7;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport4;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport5;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport6;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport7;
        private XRLabel xrLabel57;
        /// <summary>
        /// These component, failure and timing labels belong to the main Detail band's set of
        /// RcmAnalysis_ labels. Each is paired with an xrLabelN field declared just before it.
        /// </summary>
        private XRLabel RcmAnalysis_ComponentManufacturer;
        private XRLabel xrLabel59;
        private XRLabel RcmAnalysis_ComponentType;
        private XRLabel xrLabel63;
        private XRLabel RcmAnalysis_ComponentLifeTime;
        private XRLabel xrLabel61;
        private XRLabel RcmAnalysis_ComponentSerialNo;
        private XRLabel xrLabel65;
        private XRLabel RcmAnalysis_FailureCause;
        private XRLabel xrLabel67;
        private XRLabel RcmAnalysis_LifeCycle;
        private XRLabel xrLabel71;
        private XRLabel RcmAnalysis_Mdt;
        private XRLabel xrLabel69;
        private XRLabel RcmAnalysis_FailureDetection;
        private XRLabel xrLabel73;
        private XRLabel RcmAnalysis_UpTime;
        private XRLabel xrLabel75;
        private XRLabel RcmAnalysis_FailureConsequency;
        /// <summary>
        /// Group 2 follows the same table pattern as the others, with seven header cells and seven
        /// detail cells (xrTableCell33 to 55).
        /// </summary>
        private DetailReportBand DetailReport2;
        private DetailBand Detail2;
        private ReportHeaderBand ReportHeader2;
        private XRLabel RcmAnalysisMaintenanceAction;
        private XRTable xrTableHeader2;
        private XRTableRow xrTableRowHeader2;
        private XRTableCell RcmAnalysisMaintenanceAction_MaintenanceActionSource;
        private XRTableCell RcmAnalysisMaintenanceAction_MaintenanceType;
        private XRTableCell RcmAnalysisMaintenanceAction_Interval;
        private XRTableCell RcmAnalysisMaintenanceAction_DownTime;
        private XRTableCell RcmAnalysisMaintenanceAction_ExecutingDepartment;
        private XRTableCell RcmAnalysisMaintenanceAction_Circumstance;
        private XRTableCell RcmAnalysisMaintenanceAction_Comment;
        private XRTable xrTableDetail2;
        private XRTableRow xrTableRowDetail2;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell55;
        /// <summary>
        /// ViewDetailReport2 and hideDetailReport2 complete the numbered pairs, so every nested
        /// group from 1 to 7 has both a parameter and a rule.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport2;
        private DevExpress.XtraReports.UI.FormattingRule hideDetailReport2;




        /// <summary>
        /// InitializeComponent must stay the first statement. Until it runs, every band, control,
        /// rule and parameter field above is null, so any code added after it in this constructor
        /// depends on that order.
        /// </summary>
        public RcmAnalysisReport()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

      
    }
}
