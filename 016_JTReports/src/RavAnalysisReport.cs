/*
 * Defines a printable DevExpress XtraReport that also serves as an IReportView, built from a main
 * detail band, six nested detail report bands with their own headers, and labels, tables,
 * formatting rules and parameters held as private fields. The constructor runs
 * InitializeComponent, and every other member relies on the fields being set up by then. After
 * construction, callers can pass in a logo image through SetCompanyLogo or call LocalizeReport,
 * whose body is empty. Dispose releases the components container before handing off to the
 * XtraReport base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using JTReports.LocalizationControl;

namespace JTReports
{
    /// <summary>
    /// RavAnalysisReport
    /// </summary>
    public partial class RavAnalysisReport : DevExpress.XtraReports.UI.XtraReport, IReportView
    {
        #region Fields
        /// <summary>
        /// Container whose contents are released in Dispose; it may be null, which is why Dispose
        /// checks it before use.
        /// </summary>
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Windows Forms BindingSource held by the report; nothing in this class reads or assigns
        /// it.
        /// </summary>
        private BindingSource bindingSource1;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel2;
        private XRLabel xrLabel6;
        /// <summary>
        /// Labels whose names start with RavAnalysis_ belong to the main Detail band's fields,
        /// apart from the headers and captions named xrLabel with a number.
        /// </summary>
        private XRLabel RavAnalysis;
        private XRLabel RavAnalysis_FunctionalLocation;
        private XRLabel RavAnalysis_Revision;
        private XRLabel RavAnalysis_AnalysisId;
        private XRLabel RavAnalysis_HighestRiskDescription;
        private XRLabel RavAnalysis_Comment;
        private XRLabel RavAnalysis_EventInterval;
        private XRLabel RavAnalysis_Followup;
        private XRLabel RavAnalysis_Dirigibility;
        private XRLabel RavAnalysis_Cause;
        private XRLabel RavAnalysis_CauseGroup;
        private XRLabel RavAnalysis_Event;
        private XRLabel RavAnalysis_ExperienceText;
        private XRLabel RavAnalysis_MeasuresText;
        private XRLabel RavAnalysis_ConsequenceText;
        private XRLabel RavAnalysis_EventText;
        private XRLabel RavAnalysisRisk;
        /// <summary>
        /// A DetailReportBand holds its own DetailBand and a ReportHeaderBand declared further
        /// down, and XtraReports prints it as a nested section under the master report's rows;
        /// Detail1 and ReportHeader1 go with this band.
        /// </summary>
        private DetailReportBand DetailReport1;
        private DetailBand Detail1;
        private XRTable xrTableHeader1;
        private XRTableRow xrTableRow1;
        private XRTableCell RavAnalysisRisk_RiskParameterName;
        private XRTableCell RavAnalysisRisk_Consequency;
        private XRTableCell RavAnalysis_Risk;
        private XRTableCell RavAnalysisRisk_Probability;
        private XRTableCell RavAnalysisRisk_RiskParameterDescription;
        private XRTableCell RavAnalysisRisk_Comment;
        /// <summary>
        /// Second nested band, paired with Detail2 and ReportHeader2.
        /// </summary>
        private DetailReportBand DetailReport2;
        private DetailBand Detail2;
        private XRLabel RavAnalysisWos;
        /// <summary>
        /// Nested bands are numbered 1 to 6, and the fields for band 3 are declared later, among
        /// the XRTable fields.
        /// </summary>
        private DetailReportBand DetailReport4;
        private DetailBand Detail4;
        private XRLabel RavAnalysisHistory;
        /// <summary>
        /// Fifth nested band, paired with Detail5 and ReportHeader5.
        /// </summary>
        private DetailReportBand DetailReport5;
        private DetailBand Detail5;
        private XRLabel RavAnalysisComment;
        /// <summary>
        /// Sixth nested band, paired with Detail6 and ReportHeader6.
        /// </summary>
        private DetailReportBand DetailReport6;
        private DetailBand Detail6;
        private XRLabel RavAnalysisEquipmentComment;
        private XRLabel xrLabel32;
        private XRLabel xrLabelHighestRiskDescription;
        private XRLabel xrLabel42;
        private XRLabel xrLabel41;
        private XRLabel xrLabel40;
        private XRLabel xrLabel38;
        private XRLabel xrLabel37;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLabel xrLabel34;
        private XRLabel xrLabel33;
        private FormattingRule formatHighestRiskIsLowRisk;
        private FormattingRule formatHighestRiskIsHighRisk;
        private FormattingRule formatHighestRiskIsMediumRisk;
        /// <summary>
        /// The header table and the detail table for the first nested band have six cells each, so
        /// they can line up column by column.
        /// </summary>
        private XRTable xrTableDetail1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCellRisk;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private ReportHeaderBand ReportHeader1;
        private FormattingRule formatRiskIsLowRisk;
        private FormattingRule formatRiskIsMediumRisk;
        private FormattingRule formatRiskIsHighRisk;
        private ReportHeaderBand ReportHeader2;
        private ReportHeaderBand ReportHeader4;
        private ReportHeaderBand ReportHeader5;
        private ReportHeaderBand ReportHeader6;
        /// <summary>
        /// A named XRControlStyle that controls can take on through their style properties; this
        /// class never assigns it.
        /// </summary>
        private XRControlStyle xrControlEvenStyle;
        private XRTable xrTable3;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell42;
        private XRTable xrTable4;
        private XRTableRow xrTableRow8;
        private XRTableCell RavAnalysisHistory_CommentDate;
        private XRTableCell RavAnalysisHistory_RegisteredBy;
        private XRTableCell RavAnalysisHistory_Participants;
        private XRTableCell RavAnalysisHistory_CommentText;
        private XRLabel xrLabel45;
        private XRLabel RavAnalysisComment_AnalysisQuestions;
        private XRLabel xrLabel43;
        private XRLabel RavAnalysisComment_ExecutedDesignChanges;
        private XRLabel xrLabel23;
        private XRLabel RavAnalysisComment_RecommendedDesignChanges;
        private XRLabel RavAnalysisEquipmentComment_AnalysisQuestions;
        private XRLabel RavAnalysisEquipmentComment_ExecutedDesignChanges;
        private XRLabel RavAnalysisEquipmentComment_RecommendedDesignChanges;
        private XRLabel xrLabel48;
        private XRLabel xrLabel47;
        private XRLabel xrLabel46;
        /// <summary>
        /// XRPageInfo controls print page-related information such as page numbers when the report
        /// is generated, rather than bound field values.
        /// </summary>
        private XRPageInfo xrPageInfo1;
        private XRLabel Page;
        private XRPageInfo xrPageInfo2;
        private DetailReportBand DetailReport3;
        private DetailBand Detail3;
        private ReportHeaderBand ReportHeader3;
        private XRLabel RavAnalysisWo;
        private XRTable xrTable5;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRTable xrTable6;
        private XRTableRow xrTableRow10;
        private XRTableCell RavAnalysisWo_FunctionalLocation;
        private XRTableCell RavAnalysisWo_WoName;
        private XRTableCell RavAnalysisWo_DownTime;
        private XRTableCell RavAnalysisWo_ResponsibleDepartment;
        private XRTableCell RavAnalysisWo_ExecutingDepartment;
        private XRTableCell RavAnalysisWo_Status;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTable xrTable1;
        private XRTableRow xrTableRow4;
        private XRTableCell RavAnalysisWos_FunctionalLocation;
        private XRTableCell RavAnalysisWos_WosCode;
        private XRTableCell RavAnalysisWos_WosName;
        private XRTableCell RavAnalysisWos_ControlType;
        private XRTableCell RavAnalysisWos_Interval;
        private XRTableCell RavAnalysisWos_DownTime;
        private XRTableCell RavAnalysisWos_ResponsibleDepartment;
        private XRTableCell RavAnalysisWos_ExecutingDepartment;
        private XRLabel xrLabel56;
        private XRLabel xrLabel55;
        private XRLabel xrLabel54;
        private XRLabel xrLabel53;
        private XRLabel RavAnalysis_Modified;
        private XRLabel RavAnalysis_Executed;
        /// <summary>
        /// Picture box whose image is set at runtime by SetCompanyLogo.
        /// </summary>
        private XRPictureBox CompanyLogo;
        /// <summary>
        /// There are six ViewDetailReport parameters, numbered 1 to 6 like the nested bands;
        /// XtraReports parameters hold values the report can read when it is generated.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport1;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport2;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport3;
        /// <summary>
        /// Six hideDetailReport rules, numbered like the nested bands; their conditions and targets
        /// are not set in this class.
        /// </summary>
        private FormattingRule hideDetailReport1;
        private FormattingRule hideDetailReport2;
        private FormattingRule hideDetailReport4;
        private FormattingRule hideDetailReport5;
        private FormattingRule hideDetailReport6;
        private FormattingRule hideDetailReport3;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport4;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport5;
        private DevExpress.XtraReports.Parameters.Parameter ViewDetailReport6;
        private XRLabel xrLabel3;
        private XRLabel xrLabel1;
        private XRLabel RavAnalysis_Project;
        private XRLabel RavAnalysis_ResponsiblePerson;
        #endregion

        /// <summary>
        /// RavAnalysisReport
        /// </summary>
        public RavAnalysisReport()
        {
            // Must run before any other member is used, because SetCompanyLogo and Dispose work on
            // fields that are only declared here.
            InitializeComponent();
        }

        #region Methods - Localize Reports
        /// <summary>
        /// Set all the relevant report texts to the correct translation
        /// </summary>
        /// <param name="localizedTexts">A list of LocalizedTexts (LocalizedText)</param>
        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
        }
        #endregion

        /// <summary>
        /// Assigns the caller's image straight to the CompanyLogo picture box without checking it,
        /// so it depends on that field having been assigned during construction.
        /// </summary>
        public void SetCompanyLogo (Image companyLogo)
        {
            CompanyLogo.Image = companyLogo;
        }

        #region Cleanup
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so the managed container is
            // released then and never from a finalizer path; the null check covers a container
            // that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on every call, whatever the value of disposing, so the XtraReport base class
            // can always release its own resources after this class's container has been handled.
            base.Dispose(disposing);
        }
        #endregion
    }
}
