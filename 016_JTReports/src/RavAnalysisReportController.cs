/*
 * Gathers RavAnalysis objects for a RavAnalysisReport. The constructor creates an empty list and
 * assigns that same list as the view's DataSource, and AddReportObject appends to it.
 */
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using WELDEBEX;

namespace JTReports
{
    public class RavAnalysisReportController : ReportController
    {
        private List<RavAnalysis> ReportModel { get; set; }

        public RavAnalysisReportController(string reportName)
        {
            ReportName = reportName;
            ReportModel = new List<RavAnalysis>();

            ReportView = new RavAnalysisReport();
            ReportView.DataSource = ReportModel;
        }

        public void AddReportObject(RavAnalysis reportObject)
        {
            // Null objects are ignored, so the list never holds null entries.
            if (reportObject == null)
            {
                return;
            }
            ReportModel.Add(reportObject);
        }
    }
}
