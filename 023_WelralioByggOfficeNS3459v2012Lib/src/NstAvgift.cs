using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Informasjon om avgiftssatser eller andeler for entreprisen.
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAvgift", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAvgift :  XmlCommonBase
{
	protected Enumerations.NseAvgifttype m_Type;
	protected decimal m_Andel;
	protected decimal m_Sats;
	public NstAvgift() 
	{
		_elementName = "nstAvgift";
		Init();
	}

	public NstAvgift(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		// Type starts as Udefinert and both numbers start at zero until a caller sets them.
		m_Type = Enumerations.NseAvgifttype.Udefinert;
		m_Andel = (decimal) 0.00m;
		m_Sats = (decimal) 0.00m;
	}

    public override object Clone()
	{
		NstAvgift oInstance = new NstAvgift(_elementName);
		oInstance.m_Type = this.m_Type;
		oInstance.m_Andel = this.m_Andel;
		oInstance.m_Sats = this.m_Sats;
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqEnumMnd("Type", "http://www.standard.no/ns3459", null, typeof(Enumerations), "NseAvgifttypeFromString", "NseAvgifttypeToString")]
/// <summary>
/// Hvilken type avgift.Lovfestet arbeidsgiveravgift settes av OPPDRAGSGIVER MEN kan være prosent mens andre egen regning avgifter, og bruk av NS3400 satser, settes av ANBYDERE som egne tekstfelt.Andre andeler som byggherreomkostninger kan være en FRI tekstboks
/// </summary>
	public Enumerations.NseAvgifttype Type
	{
		get
		{
			return m_Type;
		} 
		set
		{
			m_Type = value;
		}
	}
	[ElementInfoSeqPrimMndAttribute("Andel", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_decimal, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
	public decimal Andel
	{
		get
		{
			return m_Andel;
		} 
		set
		{
			// Andel is checked against restriction 1 and Sats against restriction 2 before
			// storing.
			CheckElementRestriction(1, value);
			m_Andel = value;
		}
	}
	[ElementInfoSeqPrimMndAttribute("Sats", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_decimal, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
	public decimal Sats
	{
		get
		{
			return m_Sats;
		} 
		set
		{
			// If the restriction check throws, the earlier value of Sats is kept.
			CheckElementRestriction(2, value);
			m_Sats = value;
		}
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
