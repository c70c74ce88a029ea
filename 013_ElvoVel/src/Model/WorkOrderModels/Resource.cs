/*
 * Base cost line of a work order that the personnel and article lines override. By default Name is
 * the Code, the estimate equals UnitAmount, and both texts are the amounts formatted as currency
 * in the current culture.
 */
namespace ElvoVel.Model.WorkOrderModels
{
    public class Resource
    {
        private string name = null;

        public WorkOrder ParentWorkOrder { get; set; }

        public int WorkOrderID { get; set; }
        public int ResourceID { get; set; }
        public virtual string Name { get { return Code; } }
        public string Code { get; set; }
        public string Category { get; set; }
        public string Note { get; set; }
        public virtual decimal UnitAmount { get; set; }
        public virtual decimal UsedAmount { get; set; }
        public virtual decimal EstimatedAmount { get { return UnitAmount; } }
        /// <summary>
        /// The "c" format follows the current thread culture, so the symbol and separators change
        /// with the user's settings.
        /// </summary>
        public virtual string EstimatedAmountText { get { return EstimatedAmount.ToString("c"); } }
        public virtual string UsedAmountText { get { return UsedAmount.ToString("c"); } }
    }
}
