/*
 * Wraps a collection of NstAnbyder entries, serialized under the element name Anbyder in the
 * ns3459 namespace. Init creates the collection, and the read-only Anbyder property hands out that
 * same collection for callers to add to or remove from. Clone deep-copies each entry into a new
 * list.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// En liste med anbyder(e)for konkurransegrunnlaget. 
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAnbyderListe", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAnbyderListe :  XmlCommonBase
{
	protected XmlObjectCollection<NstAnbyder> m_Anbyder;
	public NstAnbyderListe() 
	{
		_elementName = "nstAnbyderListe";
		Init();
	}

	public NstAnbyderListe(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_Anbyder = new XmlObjectCollection<NstAnbyder>("Anbyder", "http://www.standard.no/ns3459", 1, -1, false);
	}

    public override object Clone()
	{
		NstAnbyderListe oInstance = new NstAnbyderListe(_elementName);
		// The new instance's Init has already made an empty collection, so each source item is
		// cloned and appended in enumeration order.
		foreach (NstAnbyder item in m_Anbyder)
		{
			oInstance.m_Anbyder.Add((NstAnbyder) item.Clone());
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqClsCol("Anbyder", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN)]
	public XmlObjectCollection<NstAnbyder> Anbyder
	{
		get { return m_Anbyder; } 
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
