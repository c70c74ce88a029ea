using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Inneholder liste med avgifter for bruk i prosjektet.Kontraktdokument.Denne kommer fra EVT ulike steder i programvaren basert på hva typen "målsetning" er for konkurensegrunnlaget 1.vanlig prosjekt settes lovbestemte avgifter og andre avgifter.2.byggstart er byggherreandel og prefab andel
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAvgiftListe", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAvgiftListe :  XmlCommonBase
{
	protected XmlObjectCollection<NstAvgift> m_Avgift;
	public NstAvgiftListe() 
	{
		_elementName = "nstAvgiftListe";
		Init();
	}

	public NstAvgiftListe(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		// The fee collection is created with a minimum of one entry and no upper bound.
		m_Avgift = new XmlObjectCollection<NstAvgift>("Avgift", "http://www.standard.no/ns3459", 1, -1, false);
	}

    public override object Clone()
	{
		// Each fee is cloned into the new list, so the copy shares no NstAvgift objects with the
		// source.
		NstAvgiftListe oInstance = new NstAvgiftListe(_elementName);
		foreach (NstAvgift item in m_Avgift)
		{
			oInstance.m_Avgift.Add((NstAvgift) item.Clone());
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqClsCol("Avgift", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN)]
	public XmlObjectCollection<NstAvgift> Avgift
	{
		// There is no setter, so the collection created in Init stays attached to this object.
		get { return m_Avgift; } 
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
