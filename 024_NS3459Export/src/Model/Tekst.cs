/*
 * Holds one unformatted text string as a settable property.
 */
namespace NS3459Export.Model
{
	public class Tekst
	{
		public string Uformatert { get; set; }
	}
}
