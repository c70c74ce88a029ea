/*
 * Plain data holder for one article: name, code, unit, optional price per unit and store name,
 * with no behaviour of its own.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;

namespace ElvoVel.WorkOrderReport.Model
{
    public class Article
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Unit { get; set; }
        public decimal? PricePrUnit { get; set; }
        public string StoreName { get; set; }

        public Article()
        { 
        }
    }
}
