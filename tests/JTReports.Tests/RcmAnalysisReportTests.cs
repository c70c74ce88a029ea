/*
 * Renders the RCM analysis report through RcmAnalysisReportController with an RcmAnalysis built in
 * code, so no database is needed. The nested Controller passes the report code "RCMANALYSIS" and
 * exposes ReportView, which lets the tests render lines, set report parameters and open the
 * preview. Every list of the analysis is set, and it is empty where a section has no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using Xunit;

namespace JTReports.Tests
{
    public class RcmAnalysisReportTests
    {
        /// <summary>The controller as the program uses it, with its report in reach.</summary>
        private class Controller : RcmAnalysisReportController
        {
            public Controller() : base("RCMANALYSIS") { }
            public XtraReport View { get { return ReportView; } }
        }

        /// <summary>
        /// One risk row and one maintenance action; 4711, the location and the risk description are
        /// the values the tests look for in the output.
        /// </summary>
        private static RcmAnalysis Analysis()
        {
            return new RcmAnalysis
            {
                AnalysisId = 4711,
                Revision = "2",
                FunctionalLocation = "A.B.PUMPE1 Pumpe 1",
                HighestRisk = 6,
                HighestRiskDescription = "6 - Personskade",
                RcmAnalysisRiskList = new List<RcmAnalysisRisk>
                {
                    new RcmAnalysisRisk { RiskParameterName = "Personskade", Consequency = "3", Probability = "2", Risk = 6 }
                },
                RcmAnalysisMaintenanceActionList = new List<RcmAnalysisMaintenanceAction>
                {
                    new RcmAnalysisMaintenanceAction { MaintenanceType = "FV - Forebyggende", Interval = "12 Måned" }
                },
                RcmAnalysisWosList = new List<RcmAnalysisWos>(),
                RcmAnalysisWoList = new List<RcmAnalysisWo>(),
                RcmAnalysisHistoryList = new List<RcmAnalysisHistory>(),
                RcmAnalysisCommentList = new List<RcmAnalysisComment>(),
                RcmAnalysisEquipmentCommentList = new List<RcmAnalysisEquipmentComment>()
            };
        }

        [Fact]
        public void ReportPrintsTheAnalysisAndItsLists()
        {
            Controller controller = new Controller();
            controller.AddReportObject(Analysis());
            // Adding null after the analysis must not stop the analysis from printing.
            controller.AddReportObject(null);

            IList<string> lines = controller.View.CreateDocument();
            Assert.Contains(lines, l => l.Contains("4711"));
            Assert.Contains(lines, l => l.Contains("A.B.PUMPE1 Pumpe 1"));
            Assert.Contains(lines, l => l.Contains("6 - Personskade"));
            // The risk row is matched as one line holding the parameter name, the consequence and
            // the risk.
            Assert.Contains(lines, l => l.Contains("Personskade") && l.Contains("3") && l.Contains("6"));
            Assert.Contains(lines, l => l.Contains("FV - Forebyggende"));
        }
    
        [Fact]
        public void TranslatedCaptionsShowAndAHiddenSectionIsLeftOut()
        {
            Controller controller = new Controller();
            controller.AddReportObject(Analysis());
            // The text code RcmAnalysisRisk replaces the risk section's default caption,
            // Risikoanalyse.
            controller.LocalizeReport(new List<LocalizedText> { new LocalizedText { TextCode = "RcmAnalysisRisk", Text = "Risk analysis" } });

            Assert.Contains("Risk analysis", controller.View.CreateDocument());
            Assert.DoesNotContain("Risikoanalyse", controller.View.CreateDocument());

            // The preview's parameter "Vis Risikoanalyse" switched off.
            controller.View.Parameters["ViewDetailReport1"].Value = false;
            // With ViewDetailReport1 false, both the risk section's caption and its rows are gone,
            // while the maintenance action section still prints.
            IList<string> lines = controller.View.CreateDocument();
            Assert.DoesNotContain("Risk analysis", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("Personskade |"));
            Assert.Contains("Vedlikeholdstiltak", lines);
        }

        [Fact]
        public void PreviewWindowKeepsItsParametersPanelOpenWithPlainCheckBoxes()
        {
            Controller controller = new Controller();
            controller.AddReportObject(Analysis());
            // This opens a preview form, and the last open PrintPreviewFormEx is taken to be that
            // form.
            controller.ShowReportInPreviewWindow();
            PrintPreviewFormEx form = Application.OpenForms.OfType<PrintPreviewFormEx>().Last();
            // Pumping the message loop lets the form finish loading its parameters panel and
            // document before they are inspected.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();

            // The preview has exactly one dock panel, the parameters panel, 300 wide and with no
            // close button.
            DockPanel panel = form.PrintControl.DockManager.Panels.Single();
            Assert.Equal(300, panel.Width);
            Assert.False(panel.Options.ShowCloseButton);
            List<CheckEdit> boxes = panel.Controls[0].Controls.OfType<CheckEdit>().ToList();
            // Seven check boxes, one per section switch, none with a caption of its own.
            Assert.Equal(7, boxes.Count);
            Assert.All(boxes, b => Assert.Equal("", b.Text));
            Assert.Contains("4711", form.PrintControl.Lines);
            // The form is closed so that it does not stay open in Application.OpenForms for later
            // tests.
            form.Close();
        }
    }
}
