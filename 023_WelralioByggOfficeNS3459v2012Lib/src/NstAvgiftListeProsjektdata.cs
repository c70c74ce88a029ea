using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Andeler eller sats for ulike avgifter i prosjektet. 
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAvgiftListeProsjektdata", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAvgiftListeProsjektdata :  XmlCommonBase
{
	protected XmlObjectCollection<NstAvgiftProsjektdata> m_Avgift;
	public NstAvgiftListeProsjektdata() 
	{
		_elementName = "nstAvgiftListeProsjektdata";
		Init();
	}

	public NstAvgiftListeProsjektdata(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		// The collection uses the element name Avgift, like NstAvgiftListe, but holds
		// NstAvgiftProsjektdata items; it is created with a minimum of 1 and no upper bound.
		m_Avgift = new XmlObjectCollection<NstAvgiftProsjektdata>("Avgift", "http://www.standard.no/ns3459", 1, -1, false);
	}

    public override object Clone()
	{
		// Each project fee is cloned, so editing the copy never changes the project data it came
		// from.
		NstAvgiftListeProsjektdata oInstance = new NstAvgiftListeProsjektdata(_elementName);
		foreach (NstAvgiftProsjektdata item in m_Avgift)
		{
			oInstance.m_Avgift.Add((NstAvgiftProsjektdata) item.Clone());
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqClsCol("Avgift", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN)]
/// <summary>
/// Alle avgifter eller andeler for prosjektet.Denne gir verdier for hver avgift eller andel.Noen av de er sammenlagt og brukt i øverste avsnitt.Dette er for eksamepl minsteandel i arbeidsgiveravgift, merverdiavgift, byggherreomkostninger, byggherrens risiko, med mere.
/// </summary>
	public XmlObjectCollection<NstAvgiftProsjektdata> Avgift
	{
		// The property is read-only; callers add fees to the returned collection.
		get { return m_Avgift; } 
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
