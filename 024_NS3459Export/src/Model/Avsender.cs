/*
 * Pairs a Person and a Firma as the two parts of a sender.
 */
namespace NS3459Export.Model
{
    public class Avsender
    {
        public Person AvsenderPerson { get; set; }
        public Firma AvsenderFirma { get; set; }

    }
}
