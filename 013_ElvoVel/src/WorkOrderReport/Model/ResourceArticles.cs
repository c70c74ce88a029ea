/*
 * Article line of a work order. Name, StoreCode and the price behind EstimatedAmount are looked up
 * by Code through the inherited handler on each read. The text properties build English or
 * Norwegian strings depending on the handler's language suffix.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;

namespace ElvoVel.WorkOrderReport.Model
{
    public class ResourceArticles : Resource
    {
        public override string Name 
        { 
            get
            {
                return WorkOrderReportDatabaseHandler.GetArticleName(Code);
            } 
        }
        public string StoreCode 
        { 
            get
            {
                return WorkOrderReportDatabaseHandler.GetArticleStoreName(Code);
            } 
        }
        public decimal NoOfArticlesEstimated { get; set; }
        public decimal NoOfArticlesUsed {get; set; }
        /// <summary>
        /// Any suffix other than "en" selects the Norwegian text.
        /// </summary>
        private string ArticleText
        {
            get
            {
                if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                    return "{0} piece(s)";
                else
                    return "{0} stk";
            }
        } 
        public string NoOfArticlesEstimatedText
        {
            get
            {
                return string.Format(ArticleText, NoOfArticlesEstimated);
            }
        }
        public string NoOfArticlesUsedText
        {
            get
            {
                return string.Format(ArticleText, NoOfArticlesUsed);
            }
        }

        public string UnitPriceEstimatedText
        {
            get
            {
                return "à "+string.Format("{0:n}", UnitAmount);
            }
        }
        /// <summary>
        /// Uses UnitAmount, while EstimatedAmount uses the price looked up for Code, so the two
        /// agree only when UnitAmount holds that price. For example, 4 articles at 12.5 gives
        /// "Total 50.00" under an English culture with two decimals.
        /// </summary>
        public string EstimatedAmountText
        {
            get
            {
                var value = NoOfArticlesEstimated * UnitAmount;
                if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                    return "Total " + string.Format("{0:n}", value);
                else
                    return "Totalt " + string.Format("{0:n}", value);
            }
        }
        public override decimal EstimatedAmount
        { 
            get
            {
                return WorkOrderReportDatabaseHandler.GetArticlePrice(Code) * NoOfArticlesEstimated;
            }
        }

        public ResourceArticles()
        { 
        }
    }
}
