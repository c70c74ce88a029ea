using System;

namespace SeldaNex.MessageGUI.Models
{
    /// <summary>
    /// The order data a message hands on to the create events (New_Order, New_WorkOrder,
    /// New_JobSpec, New_Defect) as the event node's NodesObject: the work order code, title,
    /// description and cause code of the message, and the wanted start and end dates.
    /// </summary>
    public class BudgetOrder
    {
        public string WorkOrderCode { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// The message's rich text description (RTF bytes).
        /// </summary>
        public byte[] Description { get; set; }

        public string CauseCode { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
