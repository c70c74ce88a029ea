/*
 * Loads work orders through WorkOrderHandler when constructed and, if any come back, opens a modal
 * WorkOrderForm on the first one. Construction blocks until that dialog closes, and the loaded
 * list stays in WorkOrders.
 */
using System.Collections.Generic;
using WorkOrderModule.Model;
using WorkOrderModule.View;
using WorkOrderModule.Database;
using System.Windows.Forms;
using NordeNia;

namespace WorkOrderModule.Controller
{
    public class WorkOrderController
    {
        public List<WorkOrder> WorkOrders { get; set; }

        private bool showdocuments = true;
        private bool showimages = true;
        private bool showreport = true;

        public WorkOrderController()
        {
            WorkOrders = WorkOrderHandler.GetWorkOrders();

            if (WorkOrders.Count > 0)
            {
                WorkOrderForm form = new WorkOrderForm(WorkOrders[0]);
                form.ShowDialog();
            }
        }


        /// <summary>
        /// The id is passed on unparsed; the handler turns it into a numeric literal, so a
        /// non-numeric id throws here.
        /// </summary>
        public WorkOrderController(string objectid)
        {
            WorkOrders = WorkOrderHandler.GetWorkOrders(objectid);

            if (WorkOrders.Count > 0)
            {
                WorkOrderForm form = new WorkOrderForm(WorkOrders[0]);
                form.ShowDialog();
            }
        }
    }
}
