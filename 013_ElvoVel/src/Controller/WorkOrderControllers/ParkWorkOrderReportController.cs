/*
 * Loads park work orders (all of them, those for one object id, or those for a list of ids) and
 * exposes them through WorkOrders. Each constructor works out whether any order carries images or
 * documents and hands those two flags to the base controller's CheckWhatToShow. No report object
 * is held by this class.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoVel.Controller.BaseControllers;
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.WorkOrderHandlers;
using ElvoVel.Model.WorkOrderModels;

namespace ElvoVel.Controller.WorkOrderControllers
{
    public class ParkWorkOrderReportController : BaseReportController
    {
        public List<ParkWorkOrder> WorkOrders { get; set; }

        public ParkWorkOrderReportController()
        {
            WorkOrders = ParkWorkOrderHandler.GetWorkOrders();
            // True when at least one order has a non-null, non-empty RelatedImages; the handler's
            // result must be non-null for Where to run.
            var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
            }
        }
        public ParkWorkOrderReportController(string objectid)
        {
            WorkOrders = ParkWorkOrderHandler.GetWorkOrders(objectid);
            var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;
            
                CheckWhatToShow(hasImage, hasDocuments);

            if (showreport)
            {
            }
        }
        public ParkWorkOrderReportController(List<string> workorderIds)
        {
            WorkOrders = new List<ParkWorkOrder>();
            // Results for each id are concatenated in list order, duplicates included; an empty id
            // list gives an empty WorkOrders and both flags false.
            foreach (var id in workorderIds)
                WorkOrders.AddRange(ParkWorkOrderHandler.GetWorkOrders(id));
            var hasImage = WorkOrders.Where(w => w.RelatedImages != null && w.RelatedImages.Count > 0).ToList().Count > 0;
            var hasDocuments = WorkOrders.Where(w => w.RelatedDocuments != null && w.RelatedDocuments.Count > 0).ToList().Count > 0;

            CheckWhatToShow(hasImage, hasDocuments);


            if (showreport)
            {
            }
        }
    }
}
