/*
 * Groups a work order's resource lists and sums the used amounts of personnel, articles and other
 * costs; tools have no total.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrderResources
    {
        public WorkOrderResources(string objectid)
        {
            // int.Parse throws on a null, non-numeric or out-of-range id.
            ID = int.Parse(objectid);
        }
        public int ID { get; set; }
        public List<ResourcePersonnell> Personnell { get; set; }
        public List<ResourceArticles> Articles { get; set; }
        public List<ResourceTools> Tools { get; set; }
        public List<Resource> OtherCosts { get; set; }

        public decimal TotalPricePersonnell
        {
            get
            {
                // Sums UsedAmount, not EstimatedAmount. An empty list gives 0, but the list must
                // be assigned first, since Sum on null throws.
                return Personnell.Sum(person => person.UsedAmount);
            }
        }
        public decimal TotalPriceArticle
        {
            get
            {
                return Articles.Sum(article => article.UsedAmount);
            }
        }
        public decimal TotalPriceOtherCosts
        {
            get
            {
                return OtherCosts.Sum(article => article.UsedAmount);
            }
        }
    }
}
