/*
 * Builds a WorkOrderReport over DravoRia work orders loaded in one of three ways: all orders,
 * orders for one object id, or orders for a list of ids. Each constructor works out whether any
 * order has images or documents and lets the base controller settle showreport, showimages and
 * showdocuments. It then creates the report only when showreport is true, copying the two show
 * flags onto it. PdfStream and ShowPreview both depend on that report having been created.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoVel.Controller.BaseControllers;
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.WorkOrderHandlers;
using ElvoVel.Model.WorkOrderModels;
using ElvoVel.View.WorkOrderViews;
using DevExpress.XtraReports.UI;

namespace ElvoVel.Controller.WorkOrderControllers
{
    public class DravoRiaWorkOrderReportController : BaseReportController
    {
        /// <summary>
        /// Stays null when no report was built, in which case PdfStream returns null and
        /// ShowPreview does nothing.
        /// </summary>
        private WorkOrderReport woReport;
        public List<DravoRiaWorkOrder> WorkOrders { get; set; }
        public MemoryStream PdfStream
        {
            get
            {
                if(woReport!=null)
                {
                    var stream = new MemoryStream();
                    woReport.ExportToPdf(stream);
                    // Reset to the start so consumers read the PDF from its first byte; each get
                    // renders into a new stream.
                    stream.Position = 0;

                    return stream;
                }
                return null;
            }
        }

        public DravoRiaWorkOrderReportController()
        {
            WorkOrders=DravoRiaWorkOrderHandler.GetWorkOrders();
            // Any one order with a non-empty image list makes this true; orders whose list is null
            // count as having none.
            var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if(showreport)
            {
                woReport = new WorkOrderReport(WorkOrders,CodeDatabaseHandler.CompanyLogo);
                woReport.ShowImages = showimages;
                woReport.ShowDocuments = showdocuments;
            }
        }

        public DravoRiaWorkOrderReportController(string objectid, bool checkWhat)
        {
            WorkOrders = DravoRiaWorkOrderHandler.GetWorkOrders(objectid, true);
            // With no orders nothing else runs, so woReport stays null and PdfStream returns null.
            if(WorkOrders.Count > 0)
            {
                var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
                var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;
                // When checkWhat is true the base controller decides the flags from hasImage and
                // hasDocuments; otherwise images and documents are both switched on regardless of
                // content.
                if(checkWhat)
                    CheckWhatToShow(hasImage, hasDocuments);
                else
                {

                    showdocuments = true;
                    showimages = true;
                }

                // showreport is not set on the checkWhat false path, so the report is built there
                // only if showreport is already true from the base class.
                if (showreport)
                {
                    woReport = new WorkOrderReport(WorkOrders, CodeDatabaseHandler.CompanyLogo);
                    woReport.ShowImages = showimages;
                    woReport.ShowDocuments = showdocuments;
                }

            }
        }
        public DravoRiaWorkOrderReportController(List<string> workorderIds)
        {
            WorkOrders = new List<DravoRiaWorkOrder>();
            // Orders from each id are appended in list order without removing duplicates; unlike
            // the single-id constructor, an empty result still goes through CheckWhatToShow.
            foreach (var id in workorderIds)
                WorkOrders.AddRange(DravoRiaWorkOrderHandler.GetWorkOrders(id, true));
            var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
                woReport = new WorkOrderReport(WorkOrders, CodeDatabaseHandler.CompanyLogo);
                woReport.ShowImages = showimages;
                woReport.ShowDocuments = showdocuments;
            }
        }

        public void ShowPreview() { if (woReport != null) woReport.ShowPreview(); }
    }
}
