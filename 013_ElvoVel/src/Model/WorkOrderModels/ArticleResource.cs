/*
 * Represents an article line on a work order as a Resource whose name, unit and price are looked
 * up through CodeDatabaseHandler by Code. The estimated amount is the unit price times the
 * estimated count. The text properties show a count followed by the unit. Unit is cached after its
 * first lookup, while Name and price are looked up on every read.
 */
using System.ComponentModel.DataAnnotations;
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class ArticleResource : Resource
    {
        private string _Unit;

        public override string Name
        {
            get
            {
                return CodeDatabaseHandler.GetArticleName(Code);
            }
        }
        public string Unit
        {
            get
            {
                // A unit assigned through the setter wins, and the lookup runs only while the
                // field is null.
                if (_Unit == null)
                    _Unit = CodeDatabaseHandler.GetArticleUnit(Code);
                return _Unit;
            }
            set
            {
                _Unit = value;
            }
        }

        public string StoreCode { get; set; }
        public decimal NoOfArticleEstimated { get; set; }
        public decimal NoOfArticleUsed { get; set; }
        public override decimal EstimatedAmount
        {
            get
            {
                // E.g. price 12.50 and 4 estimated gives 50.00; the price is fetched again on
                // every read.
                return CodeDatabaseHandler.GetArticlePrice(Code)*NoOfArticleEstimated;
            }
        }
        public override string EstimatedAmountText
        {
            get
            {
                return string.Format(EstimatedText, NoOfArticleEstimated, Unit);
            }
        }
        public override string UsedAmountText
        {
            get
            {
                // Uses the same pattern as the estimate text, filled with the used count instead.
                return string.Format(EstimatedText, NoOfArticleUsed, Unit);
            }
        }
        private string EstimatedText
        {
            get
            {
                // The pattern puts the count before the unit, e.g. 3 and "m" give "3 m".
                if (NordeNia.cStartData.LangSuffix == "en")
                    return "{0} {1}";
                else
                    return "{0} {1}";
            }
        }
    }
}
