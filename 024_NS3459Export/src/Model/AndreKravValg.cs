/*
 * Extends StikkordValg with a Gruppe string and serves as the item type of AndreKrav's list.
 */
namespace NS3459Export.Model
{
    public class AndreKravValg : StikkordValg
    {
        public string Gruppe { get; set; }

    }
}
