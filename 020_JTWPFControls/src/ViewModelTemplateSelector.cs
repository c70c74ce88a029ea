/*
 * Picks the cell template for one date column of a DevExpress grid of work orders. The column Tag
 * holds the column's date and the row holds the work order. The selector first decides whether the
 * order covers that date, then picks a template from its status and planned status. Otherwise it
 * falls back to the holiday template on weekends or the available template.
 */
using WELDEBEX.Repository;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JTWPFControls
{
    public class ViewModelTemplateSelector : DataTemplateSelector
    {
        public DataTemplate WorkOrderTemplateAvailable { get; set; }
        public DataTemplate WorkOrderTemplateBusy { get; set; }
        public DataTemplate WorkOrderTemplateReady { get; set; }
        public DataTemplate WorkOrderTemplateWorkStarted { get; set; }
        public DataTemplate WorkOrderTemplateHoliday { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            bool validWorkOrder = false;
            // A null item skips straight to the available template.
            EditGridCellData cellData = (EditGridCellData)item;
            if (cellData != null)
            {
                cJobWorkOrder workOrder = cellData.RowData.Row as cJobWorkOrder;
                DateTime columnDate = Convert.ToDateTime(cellData.Column.Tag);
                if (workOrder != null)
                {
                    // With tasks, coverage comes from the tasks' planned dates; without them, from
                    // the order's own start and end dates.
                    if (workOrder.Tasks != null && workOrder.Tasks.Count > 0)
                    {
                        List<DateTime> daysAssigned = new List<DateTime>();
                        foreach (cJobWorkOrderTask task in workOrder.Tasks)
                            daysAssigned.Add(task.PlannedDate);
                        // A single task covers only its own day.
                        if (daysAssigned.Count == 1)
                        {
                            if (daysAssigned.First().Date == columnDate.Date)
                            {
                                validWorkOrder = true;
                            }
                        }
                        else
                        {
                            // With several tasks the whole span from the earliest to the latest
                            // planned date counts, gaps included: tasks on the 2nd and 5th also
                            // cover the 3rd and 4th.
                            daysAssigned.Sort();
                            if (columnDate.Date <= daysAssigned.Last().Date && columnDate.Date >= daysAssigned.First().Date)
                                validWorkOrder = true;
                        }
                    }
                    else
                    {
                        if (columnDate.Date <= workOrder.EndDateTime.Date && columnDate.Date >= workOrder.StartDateTime.Date)
                            validWorkOrder = true;
                    }
                }

                if (validWorkOrder)
                {
                    if (workOrder != null)
                    {
                        // Any other status falls through to the weekend check below.
                        switch (workOrder.Status)
                        {
                            //Arbeidsordren klar til å planlegges
                            case "A":
                                return GetTemplateForPlannedWorkOrder(workOrder);

                            //Arbeidsordren er påbegynt
                            case "S":
                                return WorkOrderTemplateWorkStarted;

                            //Arbeidsordren er ferdig
                            case "R":
                                return GetTemplateForPlannedWorkOrder(workOrder);
                        }
                    }
                }

                // Only cells not already given an order template reach this, so a covered order
                // still shows its own template on a Saturday.
                if (columnDate.DayOfWeek == DayOfWeek.Saturday || columnDate.DayOfWeek == DayOfWeek.Sunday)
                    return WorkOrderTemplateHoliday;
            }
            return WorkOrderTemplateAvailable;
        }

        /// <summary>
        /// Shared by statuses "A" and "R": planned status "K" gives the ready template, and any
        /// other value gives the busy one.
        /// </summary>
        private DataTemplate GetTemplateForPlannedWorkOrder(cJobWorkOrder workOrder)
        {
            if (workOrder.PlannedStatus == "K")
                return WorkOrderTemplateReady;
            return WorkOrderTemplateBusy;
        }
    }
}
