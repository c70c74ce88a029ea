/*
 * Data only: a keyword and its text for one matrix choice.
 */
namespace NS3459Export.Model
{
    public class MatriseValg
    {
        public string Stikkord { get; set; }
        public string Tekst { get; set; }
    }
}
