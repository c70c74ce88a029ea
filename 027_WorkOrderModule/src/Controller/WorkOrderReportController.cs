/*
 * Loads work orders in one of three ways (all of them, those for one object id, or those for a
 * list of ids) and opens a report preview. Each constructor loads WorkOrders first, then calls
 * CheckWhatToShow, which asks about images and documents only when some work order has them, then
 * previews unless that dialog was cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using NordeNia;
using WorkOrderModule.Model;
using WorkOrderModule.View;
using WorkOrderModule.Database;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;

namespace WorkOrderModule.Controller
{
    public class WorkOrderReportController
    {
        public List<WorkOrder> WorkOrders { get; set; }

        /// <summary>
        /// All three default to true, so if no work order has images or documents the dialog is
        /// skipped and the full report is previewed.
        /// </summary>
        bool showdocuments = true;
        bool showimages = true;
        bool showreport = true;
        

        public WorkOrderReportController()
        {
            WorkOrders = WorkOrderHandler.GetWorkOrders();
        
            // Must come after loading, because CheckWhatToShow reads WorkOrders.
            CheckWhatToShow();

            if (showreport)
            {
                new WorkOrderReport(WorkOrders, WorkOrderHandler.CompanyLogo) { ShowImages = showimages, ShowDocuments = showdocuments}.ShowPreview();
            }
        }

        public WorkOrderReportController(string objectid)
        {
            WorkOrders = WorkOrderHandler.GetWorkOrders(objectid);

            CheckWhatToShow();

            if (showreport)
            {
                new WorkOrderReport(WorkOrders, WorkOrderHandler.CompanyLogo) { ShowImages = showimages, ShowDocuments = showdocuments }.ShowPreview();
            } 
        }

        private void CheckWhatToShow()
        {
            // A null list counts the same as an empty one.
            bool haveImages = WorkOrders.Where(w => (w.RelatedImages != null && w.RelatedImages.Count > 0)).ToList().Count > 0;
            bool haveDocuments = WorkOrders.Where(w => (w.RelatedDocuments != null && w.RelatedDocuments.Count > 0)).ToList().Count > 0;

            if (haveImages || haveDocuments)
            {
                ChooseReportItems win = new ChooseReportItems();

                // Cancel only stops the preview; the dialog's flags are still copied below.
                if (win.ShowDialog() == DialogResult.Cancel)
                {
                    showreport = false;
                }

                showdocuments = win.ShowDocuments;
                showimages = win.ShowImages;
            }
        }

        public WorkOrderReportController(List<string> workorderIds)
        {
            WorkOrders = new List<WorkOrder>();

            foreach (string id in workorderIds)
            {
                // Results are appended in list order, so a repeated id adds its work orders twice.
                WorkOrders.AddRange(WorkOrderHandler.GetWorkOrders(id));
            }

            CheckWhatToShow();

            if (showreport)
            {
                new WorkOrderReport(WorkOrders, WorkOrderHandler.CompanyLogo) { ShowImages = showimages, ShowDocuments = showdocuments }.ShowPreview();
            }
        }
    }
}
