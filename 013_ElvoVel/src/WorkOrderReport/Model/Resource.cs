/*
 * Base class for one resource line on a work order, keyed by Code. Name falls back to Code and
 * EstimatedAmount falls back to UnitAmount. The article, personnel and tool subclasses override
 * Name, and articles and personnel also override EstimatedAmount, with lookups through a database
 * handler.
 */
using ElvoVel.WorkOrderReport.Database;
using System;

namespace ElvoVel.WorkOrderReport.Model
{
    public class Resource
    {
        public WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }
        public WorkOrder ParentWorkOrder { get; set; }
        public int WorkOrderID { get; set; }
        public int ResourceID { get; set; }        
        public virtual string Name 
        { 
            get
            {
                return Code;
            } 
        }

        public string Code { get; set; }
        public string Category { get; set; }
        public string Note { get; set; }
        public virtual decimal UnitAmount { get; set; }
        public virtual decimal UsedAmount { get; set; }
        public DateTime? Date { get; set; }

        public virtual decimal EstimatedAmount
        {
            get
            {
                return UnitAmount;
            }
        }
        public Resource()
        { 
        }
    }
}
