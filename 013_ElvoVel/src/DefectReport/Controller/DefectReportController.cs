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
    /// defectReport is never assigned in this class, so PdfStream returns null unless something
    /// else sets the report.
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
        /// This throws NullReferenceException when no report has been assigned.
        /// </summary>
        public void ShowPreview()
        {
            defectReport.ShowPreview();
        }
    }
}
