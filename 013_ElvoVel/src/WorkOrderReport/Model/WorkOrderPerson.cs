/*
 * A person assigned to a work order, with estimated and used hours, dates and an all-day flag. The
 * flag is kept as a string and turned into localized text by the handler.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.BaseReport.EquipmentModels;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using System;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrderPerson
    {
        public WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }

        public int WorkOrderID { get; set; }

        public string UserID { get; set; }
        public string Name { get; set; }
        public int? HoursEstimated { get; set; }
        public int? HoursUsed { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string AllDay { get; set; }
        
        public string AllDayText
        {
            get
            {
                // Matches the exact strings "True" and "False", as bool.ToString produces.
                // Lower-case "true" or null give an empty string.
                if (AllDay == "True")
                    return WorkOrderReportDatabaseHandler.WorkingAllDay(true);
                else if (AllDay == "False")
                    return WorkOrderReportDatabaseHandler.WorkingAllDay(false);
                else
                    return "";
            }
        }

        public WorkOrderPerson()
        {
        }
    }
}
