/*
 * Holds one project fee entry: a fee type plus Andel and Sats decimals, all three mandatory
 * elements in the ns3459 namespace. Init sets the type to Udefinert and both numbers to 0.00m. The
 * setters store values as given. Clone copies the three value fields into a new instance with the
 * same element name.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Avgift eller andel brukt i prosjektet.Verdier hentes fra programvarens global innstillinger i generelle utnyttelsesgrader og øvrig administrasjon i prosjekthandlingsprogram.
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAvgiftProsjektdata", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAvgiftProsjektdata :  XmlCommonBase
{
	protected Enumerations.NseAvgifttype m_Type;
	/// <summary>
	/// Andel and Sats are independent fields. Nothing here derives one from the other or requires
	/// that only one of them be set.
	/// </summary>
	protected decimal m_Andel;
	protected decimal m_Sats;
	public NstAvgiftProsjektdata() 
	{
		_elementName = "nstAvgiftProsjektdata";
		Init();
	}

	public NstAvgiftProsjektdata(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_Type = Enumerations.NseAvgifttype.Udefinert;
		m_Andel = (decimal) 0.00m;
		m_Sats = (decimal) 0.00m;
	}

    public override object Clone()
	{
		// All three fields are value types, so copying them gives a fully independent copy.
		NstAvgiftProsjektdata oInstance = new NstAvgiftProsjektdata(_elementName);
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
/// Type av avgift.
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

	[ElementInfoSeqPrimMnd("Andel", "http://www.standard.no/ns3459", null, Conversions.ConversionType.DECIMAL, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", -1, -1, "", "", "", "", -1)]
/// <summary>
/// Andel av avgift.
/// </summary>
	public decimal Andel 
	{
		get
		{
			return m_Andel;
		} 
		set
		{
			m_Andel = value;
		}
	}

	[ElementInfoSeqPrimMnd("Sats", "http://www.standard.no/ns3459", null, Conversions.ConversionType.DECIMAL, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", -1, -1, "", "", "", "", -1)]
/// <summary>
/// Satsen av avgift.
/// </summary>
	public decimal Sats 
	{
		get
		{
			return m_Sats;
		} 
		set
		{
			// No restriction check runs here, so any decimal is stored, including negative values.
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
