/*
 * Holds a sender's name, addresses, postcode, place, country, phone and e-mail as plain settable
 * strings.
 */
using Welralio.ByggOffice.NS3459.v2012Lib.ns3459;

namespace NS3459Export.Model
{
	public class SenderBase
	{
		public string Navn { get; set; }
		public string Gateadresse { get; set; }
		public string Postadresse { get; set; }
		public string Postnr { get; set; }
		public string Poststed { get; set; }
		public string Land { get; set; }
		public string Telefon { get; set; }
		public string EPost { get; set; }
	}
}
