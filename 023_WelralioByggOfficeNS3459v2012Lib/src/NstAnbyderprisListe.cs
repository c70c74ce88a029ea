/*
 * Holds the collection of NstAnbyderpris entries, serialized under the element name Anbyderpris.
 * Init creates the collection, and the read-only property hands out that same collection for
 * callers to fill. Clone deep-copies each price into a fresh list.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// En liste med ende prisene for anbydere. 
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAnbyderprisListe", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAnbyderprisListe :  XmlCommonBase
{
	protected XmlObjectCollection<NstAnbyderpris> m_Anbyderpris;
	public NstAnbyderprisListe() 
	{
		_elementName = "nstAnbyderprisListe";
		Init();
	}

	public NstAnbyderprisListe(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_Anbyderpris = new XmlObjectCollection<NstAnbyderpris>("Anbyderpris", "http://www.standard.no/ns3459", 1, -1, false);
	}

    public override object Clone()
	{
		NstAnbyderprisListe oInstance = new NstAnbyderprisListe(_elementName);
		// Each price is cloned before it is added, so later edits to the copy's entries do not
		// reach the source list. Order follows the source enumeration.
		foreach (NstAnbyderpris item in m_Anbyderpris)
		{
			oInstance.m_Anbyderpris.Add((NstAnbyderpris) item.Clone());
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqClsCol("Anbyderpris", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN)]
	public XmlObjectCollection<NstAnbyderpris> Anbyderpris
	{
		get { return m_Anbyderpris; } 
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
