/*
 * Holds a quantity rule, a unit and a decimal quantity as settable properties.
 */
namespace NS3459Export.Model
{
	public class PrisInfo
	{
		public string MengdeRegel { get; set; }
		public string Enhet { get; set; }
		public decimal Mengde { get; set; }
	}
}
