/*
 * Pairs a bidder ID with that bidder's unit price for one price alternative. Init resets the ID
 * and sets the price to 0.00m. Clone copies both values into a new instance with the same element
 * name.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Anbyderpris for valgt prisalternativ. 
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAnbyderpris", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAnbyderpris :  XmlCommonBase
{
	protected string m_AnbyderID;
	protected decimal m_Enhetspris;
	public NstAnbyderpris() 
	{
		_elementName = "nstAnbyderpris";
		Init();
	}

	public NstAnbyderpris(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_AnbyderID = "";
		m_Enhetspris = (decimal) 0.00m;
	}

    public override object Clone()
	{
		NstAnbyderpris oInstance = new NstAnbyderpris(_elementName);
		oInstance.m_AnbyderID = this.m_AnbyderID;
		// Both fields are copied directly. The string is immutable and decimal is a value type, so
		// the copy shares no mutable state with the source.
		oInstance.m_Enhetspris = this.m_Enhetspris;
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqPrimMnd("AnbyderID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.STRING, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", 1, -1, "", "", "", "", -1)]
/// <summary>
/// Anbyderid som prisen tilhører.
/// </summary>
	public string AnbyderID 
	{
		get
		{
			return m_AnbyderID;
		} 
		set
		{
			// The ID is collapsed first and then passed to CheckElementRestriction(0, ...), so the
			// collapsed string is what gets both checked and stored.
			value = WhitespaceUtils.Collapse(value);
			CheckElementRestriction(0, value);
			m_AnbyderID = value;
		}
	}

	[ElementInfoSeqPrimMnd("Enhetspris", "http://www.standard.no/ns3459", null, Conversions.ConversionType.DECIMAL, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", -1, -1, "", "", "", "", -1)]
/// <summary>
/// Anbyders enhetspris for denne mengden.Enhetspris = 0 er ikke lov.
/// </summary>
	public decimal Enhetspris 
	{
		get
		{
			return m_Enhetspris;
		} 
		set
		{
			// The price is stored as given. Unlike AnbyderID, this setter makes no restriction
			// call, so any decimal value is accepted here.
			m_Enhetspris = value;
		}
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
