/*
 * Marks that no extra space requirements apply and carries only an enum-valued Tekst attribute.
 * Init sets Tekst to AndreSpacekravColonSpaceNei on construction. Clone copies that value into a
 * new instance with the same element name.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Indikerer at ingen Andre spacetkrav skal brukes. 
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAndreKravNei", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAndreKravNei :  XmlCommonBase
{
	protected Enumerations.NstAndreKravNei_Tekst m_Tekst;
	public NstAndreKravNei() 
	{
		_elementName = "nstAndreKravNei";
		Init();
	}

	public NstAndreKravNei(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_Tekst = Enumerations.NstAndreKravNei_Tekst.AndreSpacekravColonSpaceNei;
	}

    public override object Clone()
	{
		NstAndreKravNei oInstance = new NstAndreKravNei(_elementName);
		oInstance.m_Tekst = this.m_Tekst;
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	/// <summary>
	/// Tekst is written as an attribute and converted through the NstAndreKravNei_Tekst string
	/// methods in Enumerations. The setter stores any member without checks.
	/// </summary>
	[AttributeInfoEnum("Tekst", "", typeof(Enumerations), "NstAndreKravNei_TekstFromString", "NstAndreKravNei_TekstToString", null)]
/// <summary>
/// Ren tekst som sier at ingen Andre spacekrav skal brukes.
/// </summary>
	public Enumerations.NstAndreKravNei_Tekst Tekst
	{
		get
		{
			return m_Tekst;
		} 
		set
		{
			m_Tekst = value;
		}
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
