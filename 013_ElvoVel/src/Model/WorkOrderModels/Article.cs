/*
 * Plain data holder for an article's name, code, unit and optional price per unit.
 */
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class Article
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Unit { get; set; }
        public decimal? PricePrUnit { get; set; }

    }
}
