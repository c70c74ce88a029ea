/*
 * Builds the work-order report as a PDF source. The constructor loads the orders for each id,
 * optionally adds their related orders, creates the report view with the option flags and collects
 * printable related document ids. It then localizes the report and sets the company logo. When no
 * order is found nothing else happens, checkWhat is not read and PdfStream returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Drawing;

using CommonLibraries.DatabaseManager;

using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using ElvoVel.View.WorkOrderViews;
using ElvoVel.BaseReport.Controller;
using ElvoVel.BaseReport.Model;

namespace ElvoVel.WorkOrderReport.Controller
{
    public class DravoRiaWorkOrderReportController : BaseReportController
    {
        private ElvoVel.View.WorkOrderViews.WorkOrderReport woReport;
        public List<DravoRiaWorkOrder> WorkOrders { get; set; }

        /// <summary>
        /// Each read exports the report again into a new stream. The stream is rewound to 0 so the
        /// caller can read the PDF from its start.
        /// </summary>
        public MemoryStream PdfStream
        {
            get
            {
                if (woReport != null)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    woReport.ExportToPdf(memoryStream);
                    memoryStream.Position = 0;
                    return memoryStream;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Whenever an order is found, checkWhat must hold RepPrintRelatedWorkOrders, RepShowHours,
        /// RepPrintConditionReadings and RepPrintRelatedDocuments. A missing key gives null and
        /// ToString throws. A value counts as set only when its text is "true" in any letter case.
        /// </summary>
        public DravoRiaWorkOrderReportController(List<string> workorderIds, Hashtable checkWhat, DatabaseHandler databaseHandler)
            : base(databaseHandler)
        {
            WorkOrderReportDatabaseHandler dbHandler = new WorkOrderReportDatabaseHandler(databaseHandler);

            WorkOrders = new List<DravoRiaWorkOrder>();
            foreach(var workorderId in workorderIds)
                WorkOrders.AddRange(dbHandler.GetWorkOrders(workorderId));
            
            if (WorkOrders.Count > 0)
            {
                if (checkWhat["RepPrintRelatedWorkOrders"].ToString().ToLower() == "true")
                {
                    // WorkOrders.Count is read again on every pass, so related orders inserted
                    // here are visited later and their own related orders are expanded too. An
                    // order is not inserted under itself again (reachedThrough holds the ids of
                    // each order and the orders it was reached from), so orders that list each
                    // other end the loop. Each related order is inserted after its parent and the
                    // orders inserted before it.
                    List<List<int>> reachedThrough = new List<List<int>>();
                    foreach (DravoRiaWorkOrder wo in WorkOrders)
                        reachedThrough.Add(new List<int> { wo.ID });
                    // Example: the orders are [A], A relates to B, and B relates to A. At j=0, B
                    // is inserted at 1 with path {A,B}. At j=1, A is in that path and is skipped,
                    // so the list ends as [A,B]. Paths are kept per position, so an order related
                    // to two top orders is inserted under each of them.
                    for (int j = 0; j < WorkOrders.Count; j++)
                    {
                        int insertAt = j + 1;
                        for (int i = 0; i < WorkOrders[j].RelatedWorkOrders.Count; i++)
                        {
                            if (reachedThrough[j].Contains(WorkOrders[j].RelatedWorkOrders[i].ID))
                                continue;
                            List<DravoRiaWorkOrder> related = dbHandler.GetWorkOrders(WorkOrders[j].RelatedWorkOrders[i].ID.ToString());
                            WorkOrders.InsertRange(insertAt, related);
                            foreach (DravoRiaWorkOrder wo in related)
                                reachedThrough.Insert(insertAt++, new List<int>(reachedThrough[j]) { wo.ID });
                        }
                    }

                }
                woReport = new ElvoVel.View.WorkOrderViews.WorkOrderReport(WorkOrders, dbHandler);
                woReport.ShowEstimatedHours = checkWhat["RepShowHours"].ToString().ToLower() == "true";
                woReport.ShowPreviousConditions = checkWhat["RepPrintConditionReadings"].ToString().ToLower() == "true";
                if (checkWhat["RepPrintRelatedDocuments"].ToString().ToLower() == "true")
                {
                    // The list is replaced only when this option is on. Only documents whose
                    // PrintDocument is exactly "J" are collected, from every order including the
                    // inserted related ones.
                    RelatedDocumentsToBePrinted = new List<string>();
                    foreach (var wo in WorkOrders)
                    {
                        foreach (var doc in wo.RelatedDocuments)
                        {
                            if (doc.PrintDocument == "J")
                                RelatedDocumentsToBePrinted.Add(doc.DocumentID.ToString());
                        }
                    }
                }
                ReportView = woReport;
                List<LocalizedText> localizedTexts = dbHandler.GetLocalizedTexts(woReport.ReportName);               
                LocalizeReport(localizedTexts);                
                Image imgMap = dbHandler.CompanyLogo;
                SetCompanyLogo(imgMap);
            }
        }
    }
}
