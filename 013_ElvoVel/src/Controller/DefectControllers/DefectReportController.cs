/*
 * Loads defects (all of them, those for one object id, or those for a list of ids) and checks
 * whether any carry images or documents. It passes those two flags to the base controller's
 * CheckWhatToShow, then builds a DefectReport only if showreport is true afterwards. The report
 * takes showimages and showdocuments as they stand after that call, so the order load, check,
 * build matters. PdfStream and ShowPreview both work on that single report field and do nothing
 * useful while it is null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoVel.Controller.BaseControllers;
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.DefectHandlers;
using ElvoVel.Model.DefectModels;
using ElvoVel.View.DefectViews;
using DevExpress.XtraReports.UI;

namespace ElvoVel.Controller.DefectControllers
{
    public class DefectReportController : BaseReportController
    {

        /// <summary>
        /// Null until a constructor sees showreport true; PdfStream then returns null and
        /// ShowPreview does nothing.
        /// </summary>
        private DefectReport defectReport;
        public List<Defect> Defects { get; set; }
        public MemoryStream PdfStream
        {
            get
            {
                if (defectReport != null)
                {
                    // Each get exports afresh into a new stream, so every read costs a full PDF
                    // render and hands the caller a separate stream.
                    var stream = new MemoryStream();
                    defectReport.ExportToPdf(stream);
                    // Rewind after the export so a reader starts at the first byte rather than at
                    // the end.
                    stream.Position = 0;

                    return stream;
                }
                return null;
            }
        }
        public DefectReportController()
        {
            Defects = DefectHandler.GetDefects();
            // True when at least one defect has a non-null, non-empty RelatedImages; e.g. three
            // defects where only one has two images gives true. The handler's result must be
            // non-null for Where to run.
            var hasImage = Defects.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = Defects.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
                defectReport = new DefectReport(Defects, CodeDatabaseHandler.CompanyLogo);
                defectReport.ShowImages = showimages;
                defectReport.ShowDocuments = showdocuments;
            }
        }

        public DefectReportController(string objectid)
        {
            Defects = DefectHandler.GetDefects(objectid);
            var hasImage = Defects.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = Defects.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
                defectReport = new DefectReport(Defects, CodeDatabaseHandler.CompanyLogo);
                defectReport.ShowImages = showimages;
                defectReport.ShowDocuments = showdocuments;
            }
        }
        public DefectReportController(List<string> workorderIds)
        {
            Defects = new List<Defect>();
            // Results per id are appended in list order with no removal of duplicates; an empty id
            // list leaves Defects empty and both flags false.
            foreach (var id in workorderIds)
                Defects.AddRange(DefectHandler.GetDefects(id));
            var hasImage = Defects.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = Defects.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
                defectReport = new DefectReport(Defects, CodeDatabaseHandler.CompanyLogo);
                defectReport.ShowImages = showimages;
                defectReport.ShowDocuments = showdocuments;
            }
        }

        public void ShowPreview() { defectReport?.ShowPreview(); }
    }
}
