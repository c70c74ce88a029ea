/*
 * Represents a personnel line on a work order as a Resource whose name and hourly price are looked
 * up through CodeDatabaseHandler by the category Code. The estimated cost is the price times the
 * estimated hours. The text properties show a person count and total hours, in English or
 * Norwegian depending on cStartData.LangSuffix.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class PersonnellResource : Resource
    {
        public PersonnellResource ObjectInDb { get; set; }

        public override string Name
        {
            get
            {
                return CodeDatabaseHandler.GetPersonCategoryName(Code);
            }
        }

        public string Department { get; set; }
        public decimal HoursEstimated { get; set; }
        public decimal HoursUsed { get; set; }
        public decimal NoOfPersonsEstimated { get; set; }
        public decimal NoOfPersonsUsed { get; set; }
        public DateTime? DateOfStart { get; set; }

        public override decimal EstimatedAmount
        {
            get
            {
                // Only the hours count, not the number of persons: a price of 800 and 6 estimated
                // hours gives 4800 whether NoOfPersonsEstimated is 1 or 3.
                return CodeDatabaseHandler.GetPersonCategoryPrice(Code) * HoursEstimated;
            }
        }
        public override string EstimatedAmountText
        {
            get
            {
                return string.Format(EstimatedText, NoOfPersonsEstimated, HoursEstimated);
            }
        }
        public override string UsedAmountText
        {
            get
            {
                return string.Format(EstimatedText, NoOfPersonsUsed, HoursUsed);
            }
        }
        private string EstimatedText
        {
            get
            {
                // Any suffix other than "en", including null, gets the Norwegian text, e.g. 2
                // persons and 16 hours give "2 person(er), totalt 16 time(r)".
                if (NordeNia.cStartData.LangSuffix == "en")
                    return "{0} person(s), total {1} hour(s)";
                else
                    return "{0} person(er), totalt {1} time(r)";
            }
        }
    }
}
