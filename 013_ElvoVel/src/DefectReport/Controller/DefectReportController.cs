using ElvoVel.BaseReport.Controller;
using ElvoVel.DefectReport.Database;
using ElvoVel.Model.DefectModels;
using ElvoVel.View.DefectViews;
using System.Collections.Generic;
using System.IO;
using CommonLibraries.DatabaseManager;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using ElvoVel.BaseReport;
using ElvoVel.BaseReport.Model;
using DevExpress.XtraReports.UI;

namespace ElvoVel.DefectReport.Controller
{
    /// <summary>
    /// Builds the defect report over the defects of the given ids; PdfStream returns null when no
    /// defect was found.
    /// </summary>
    public class DefectReportController : BaseReportController
    {
        private ElvoVel.View.DefectViews.DefectReport defectReport;

        public List<Defect> Defects { get; set; }

        public MemoryStream PdfStream
        {
            get
            {
                if (defectReport != null)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    defectReport.ExportToPdf(memoryStream);
                    memoryStream.Position = 0;
                    return memoryStream;
                }
                else
                    return null;
            }
        }

        public DefectReportController(DatabaseHandler databaseHandler)
            : base(databaseHandler)
        { }

        /// <summary>
        /// Loads the defects for each id in the given order. When none is found, no report is
        /// built.
        /// </summary>
        public DefectReportController(List<string> defectIds, DatabaseHandler databaseHandler)
            : base(databaseHandler)
        {
            Defects = new List<Defect>();
            foreach (var defectId in defectIds)
                Defects.AddRange(DefectHandler.GetDefects(defectId));

            if (Defects.Count > 0)
            {
                WorkOrderReportDatabaseHandler dbHandler = new WorkOrderReportDatabaseHandler(databaseHandler);
                defectReport = new ElvoVel.View.DefectViews.DefectReport(Defects, dbHandler.CompanyLogo);
                ReportView = defectReport;
                LocalizeReport(dbHandler.GetLocalizedTexts(defectReport.ReportName));
            }
        }

        /// <summary>
        /// Does nothing when no report has been assigned.
        /// </summary>
        public void ShowPreview()
        {
            if (defectReport != null)
                defectReport.ShowPreview();
        }
    }
}
