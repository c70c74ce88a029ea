/*
 * Personnel line of a work order. The category name and hourly price are looked up by Code through
 * the inherited handler. The text properties format persons, hours and totals in English or
 * Norwegian according to the handler's language suffix. Estimated totals are hours times price;
 * the person counts are shown but do not enter any sum.
 */
using ElvoVel.BaseReport.Database;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using System;

namespace ElvoVel.WorkOrderReport.Model
{
    public class ResourcePersonnell : Resource
    {
        public ResourcePersonnell ObjectInDb { get; set; }
        public override string Name
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetPersonCategoryName(Code);
            }
        }
        public decimal HoursEstimated { get; set; }
        public decimal HoursUsed { get; set; }
        public decimal NoOfPersonsEstimated { get; set; }
        public decimal NoOfPersonsUsed { get; set; }

        public DateTime? DateOfStart { get; set; }

        private string PersonText
        {
            get
            {
                if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                    return "{0} person(s)";
                else
                    return "{0} person(er)";
            }
        }
        /// <summary>
        /// The hour template already carries the Total/Totalt prefix, so HoursEstimatedText reads,
        /// for example, "Total 7.5 hour(s)" for 7.5 hours.
        /// </summary>
        private string HourText
        {
            get
            {
                if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                    return "Total {0} hour(s)";
                else
                    return "Totalt {0} time(r)";
            }
        }
        public string NoOfPersonsEstimatedText
        {
            get
            {
                return string.Format(PersonText, NoOfPersonsEstimated);
            }
        }
        public string NoOfPersonsUsedText
        {
            get
            {
                return string.Format(PersonText, NoOfPersonsUsed);
            }
        }
        public string HoursEstimatedText
        {
            get
            {
                return string.Format(HourText, HoursEstimated);
            }
        }
        public string HoursUsedText
        {
            get
            {
                return string.Format(HourText, HoursUsed);
            }
        }
        public string UnitPriceEstimatedText
        {
            get
            {
                return "à " + string.Format("{0:n}", UnitAmount);
            }
        }
        /// <summary>
        /// Multiplies hours, not persons, by UnitAmount. For example, 7.5 hours at 800 gives "Total
        /// 6,000.00" under an English culture, whatever NoOfPersonsEstimated is.
        /// </summary>
        public string EstimatedAmountText
        {
            get
            {
                var value = HoursEstimated * UnitAmount;
                if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                    return "Total " + string.Format("{0:n}", value);
                else
                    return "Totalt " + string.Format("{0:n}", value);
            }
        }

        /// <summary>
        /// Unlike EstimatedAmountText, this uses the category price looked up for Code rather than
        /// UnitAmount.
        /// </summary>
        public override decimal EstimatedAmount
        { 
            get
            {
                return WorkOrderReportDatabaseHandler.GetPersonCategoryPrice(Code) * HoursEstimated;
            }
        }
        
        public ResourcePersonnell()
        { 
        }
    }
}
