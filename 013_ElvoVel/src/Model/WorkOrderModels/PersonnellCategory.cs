/*
 * Plain data holder for a personnel category's name, code and optional price per hour.
 */
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class PersonnellCategory
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public decimal? PricePrHour { get; set; }
    }
}
