/*
 * Data only: the receiving person and the receiving company.
 */
namespace NS3459Export.Model
{
    public class Mottaker
    {
        public Person MottaksPerson { get; set; }
        public Firma MottaksFirma { get; set; }
    }
}
