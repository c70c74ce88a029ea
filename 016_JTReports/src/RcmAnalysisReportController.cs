/*
 * Collects RcmAnalysis objects into one list, which is set as the DataSource of an
 * RcmAnalysisReport when the controller is built; callers then add analyses one at a time.
 */
using System.Collections.Generic;

namespace JTReports
{
    public class RcmAnalysisReportController : ReportController
    {
        List<RcmAnalysis> ReportModel { get; set; }

        public RcmAnalysisReportController(string reportName)
        {
            this.ReportName = reportName;
            this.ReportModel = new List<RcmAnalysis>();
            this.ReportView = new RcmAnalysisReport();
            this.ReportView.DataSource = ReportModel;
        }

        public void AddReportObject(RcmAnalysis reportObject)
        {
            // Null analyses are skipped silently, so the list never holds null entries.
            if (reportObject == null)
            {
                return;
            }

            this.ReportModel.Add(reportObject);
        }
    }
}
