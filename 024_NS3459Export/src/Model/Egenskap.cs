/*
 * A name and value pair, both stored as strings.
 */
namespace NS3459Export.Model
{
    public class Egenskap
    {
        public string Navn { get; set; }
        public string Verdi { get; set; }
    }
}
