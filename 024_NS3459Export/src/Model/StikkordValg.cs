/*
 * Pairs a keyword with its text as two settable strings.
 */
namespace NS3459Export.Model
{
	public class StikkordValg
	{
		public string Stikkord { get; set; }
		public string Tekst { get; set; }
	}
}
