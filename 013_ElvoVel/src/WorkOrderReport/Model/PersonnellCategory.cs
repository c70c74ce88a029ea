/*
 * Plain data holder for a personnel category: name, code and an optional hourly price.
 */
namespace ElvoVel.WorkOrderReport.Model
{    
    public class PersonnellCategory
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public decimal? PricePrHour { get; set; }

        public PersonnellCategory()
        { 
        }
    }
}
