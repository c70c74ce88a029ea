/*
 * Holds an optional block of extra requirements as a flag for whether any exist, a heading and a
 * list of AndreKravValg items.
 */
using System.Collections.Generic;

namespace NS3459Export.Model
{
    public class AndreKrav
    {
        public bool AndreKravFinnes { get; set; }
        public string AndreKravOverskrift { get; set; }
        public List<AndreKravValg> AndreKravTekster { get; set; }
    }

}
