/*
 * One answered item of a JSA checklist on a work order, holding its name, description, answer,
 * risk text and action text.
 */
using ElvoVel.Database.CodeHandlers;

namespace ElvoVel.Model.WorkOrderModels
{
    public class JSAItem
    {
        public int WorkOrderId { get; set; }
        public int JSAId { get; set; }
        public int JSAItemId { get; set; }
        public string JSAItemName { get; set; }
        public string JSAItemDescription { get; set; }
        private string _JSAAnswer;
        public string JSAAnswer 
        { 
            get
            {
                // Only the exact stored value "J" reads as "Ja", and anything else, including
                // null, reads as "Nei", so a value read and written back is display text rather
                // than the raw code.
                if (_JSAAnswer == "J")
                    return "Ja";
                else
                    return "Nei";
            }
            set
            {
                _JSAAnswer = value;
            }
        }
        public string JSARiskDescription { get; set; }
        public string JSAActionDescription { get; set; }
    }
}
