/*
 * One checklist item of a work order's JSA, with risk and action text. The stored answer code is
 * shown as localized yes/no text through the handler.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Database;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrderJSAItem
    {
        public WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }
        public int WorkOrderId { get; set; }
        public int JSAId { get; set; }
        public int JSAItemId { get; set; }
        public string JSAItemName { get; set; }
        public string JSAItemDescription { get; set; }
        private string _JSAAnswer;
        public string JSAAnswer 
        {
            get
            {
                // Codes are case-sensitive: "J" maps to yes and "N" to no. Null or anything else
                // gives an empty string without touching the handler.
                if (_JSAAnswer == "J")
                    return WorkOrderReportDatabaseHandler.BoolToYesNo(true);
                else if (_JSAAnswer == "N")
                    return WorkOrderReportDatabaseHandler.BoolToYesNo(false);
                else
                    return "";
            }
            set
            {
                _JSAAnswer = value;
            }

        }
        public string JSARiskDescription { get; set; }
        public string JSAActionDescription { get; set; }

        public WorkOrderJSAItem()
        {
        }
    }
}
