/*
 * Tool line of a work order. Its name, store and yes/no text come from the handler in its own
 * workOrderReportDatabaseHandler property, not the inherited one, so that property must be set
 * before those reads. The booking period is shown as two short dates.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Model;
using System;
using ElvoVel.WorkOrderReport.Database;

namespace ElvoVel.WorkOrderReport.Model
{
    public class ResourceTools : Resource
    {
        public WorkOrderReportDatabaseHandler workOrderReportDatabaseHandler { get; set; }
        public override string Name 
        { 
            get
            {
                return workOrderReportDatabaseHandler.GetToolName(Code);
            } 
        }
        public string StoreCode 
        { 
            get
            {
                return workOrderReportDatabaseHandler.GetToolStoreName(Code);
            } 
        }
        private string _Booked;
        
        /// <summary>
        /// Only the exact code "J" counts as booked; null, "N" or any other value shows as no.
        /// </summary>
        public string Booked 
        { 
            get
            {
                bool boolValue = false;
                if (_Booked == "J")
                    boolValue = true;
                return workOrderReportDatabaseHandler.BoolToYesNo(boolValue);
            }
            set
            {
                _Booked = value;
            }
        }
        public DateTime? BookedFromDate { get; set; }
        public DateTime? BookedToDate { get; set; }
        public string BookedDate
        { 
            get
            {
                // A null date formats as an empty string, so with no end date only the start date
                // and " - " remain, and with neither date the result is just " - ".
                return string.Format("{0:d}", BookedFromDate) + " - " + string.Format("{0:d}", BookedToDate);
            } 
        }

        public ResourceTools()
        {
        }
    }
}
