/*
 * Holds one bidder entry for NS3459 XML: a mandatory ID string plus an optional Person or Firma
 * child. Both constructors set the element name and then run Init to reset the fields. Clone
 * rebuilds the entry through the element-name constructor and deep-copies the children. The ID
 * setter runs the input through WhitespaceUtils.Collapse and a restriction check before storing
 * it.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Anbyder som oppdragsgiver/prosjekterende/byggherre henvender seg til. Kan være en eller flere.Har enten navnet eller organisasjonsnummeret.
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAnbyder", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAnbyder :  XmlCommonBase
{
	protected string m_ID;
	protected NstPerson m_Person;
	protected NstFirma m_Firma;
	public NstAnbyder() 
	{
		_elementName = "nstAnbyder";
		Init();
	}

	/// <summary>
	/// Lets a parent choose the element name. Clone uses this constructor so the copy keeps this
	/// instance's name rather than the default nstAnbyder.
	/// </summary>
	public NstAnbyder(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_ID = "";
		m_Person = null;
		m_Firma = null;
	}

    public override object Clone()
	{
		NstAnbyder oInstance = new NstAnbyder(_elementName);
		oInstance.m_ID = this.m_ID;
		oInstance.m_Person = null;
		// Children are cloned, not shared, so editing the copy's Person or Firma leaves the source
		// untouched. A null child stays null in the copy.
		if (m_Person != null)
		{
			oInstance.m_Person = (NstPerson) m_Person.Clone();
		}
		oInstance.m_Firma = null;
		if (m_Firma != null)
		{
			oInstance.m_Firma = (NstFirma) m_Firma.Clone();
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.STRING, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", 1, -1, "", "", "", "", -1)]
/// <summary>
/// Unik id.
/// </summary>
	public string ID 
	{
		get
		{
			return m_ID;
		} 
		set
		{
			// Collapse runs before CheckElementRestriction(0, ...), so the check and the stored
			// field both see the collapsed string, not the raw input.
			value = WhitespaceUtils.Collapse(value);
			CheckElementRestriction(0, value);
			m_ID = value;
		}
	}
	[ElementInfoSeqClsOpt("Person", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstPerson))]
/// <summary>
/// Informasjon om privatperson.Eksisterer kun hvis Firma ikke er angitt.
/// </summary>
	public NstPerson Person
	{
		get
		{
			return m_Person;
		} 
		set
		{
			// Assigning null clears the child and returns before SetElementName, which is called
			// only for real objects. Setting Person does not change Firma, and the Firma setter
			// below works the same way.
			if (value == null) 
			{
				m_Person = null;
				return;
			}
			SetElementName(value, "Person");
			m_Person = value;
		}
	}
	[ElementInfoSeqClsOpt("Firma", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstFirma))]
/// <summary>
/// Informasjon om foretak/organisasjon.Eksisterer kun hvis Person ikke er angitt.
/// </summary>
	public NstFirma Firma
	{
		get
		{
			return m_Firma;
		} 
		set
		{
			if (value == null) 
			{
				m_Firma = null;
				return;
			}
			SetElementName(value, "Firma");
			m_Firma = value;
		}
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
