/*
 * Data only: a person that adds a Stilling string to SenderBase.
 */
namespace NS3459Export.Model
{
    public class Person : SenderBase
    {
        public string Stilling { get; set; }
    }
}
