using System;
using WorkOrderModule.Database;

namespace WorkOrderModule.Model
{
    /// <summary>
    /// An inspection task of a work order (t161tilstander_verdi joined to t160tilstander) with the
    /// value read for it.
    /// </summary>
    public class WorkOrderTasks
    {
        private string _TaskText;

        public int ID { get; set; }
        public int ValueNumber { get; set; }
        public int WorkOrderID { get; set; }
        public int Parameter { get; set; }
        public string Description { get; set; }
        public DateTime? DateOfReading { get; set; }
        public string ReadBy { get; set; }
        public decimal? Value { get; set; }

        /// <summary>
        /// The action text, keyed by task id and value number, read on first use.
        /// </summary>
        public string TaskText
        {
            get
            {
                if (_TaskText == null)
                    _TaskText = WorkOrderHandler.GetTaskText(ID.ToString(), ValueNumber.ToString());
                return _TaskText;
            }
        }
    }
}
