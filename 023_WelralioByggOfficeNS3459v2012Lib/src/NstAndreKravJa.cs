/*
 * Records that extra space requirements apply, through an enum-valued Tekst attribute plus up to
 * six optional requirement tables, KravA through KravE and KravX. Each table setter either clears
 * its field on null or passes the object to SetElementName with its own element name before
 * storing it. Init resets Tekst to its default and every table to null. Clone builds a new
 * instance and deep-copies whichever tables are set, leaving the others null.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 
{

/// <summary>
/// Sier at Andre Spacekrav KravA-KravX er brukt. Tillegger kan inneholde tekst som ikke er KravA-KravX.Dette fordi det ikke er alle tillegg som skal sendes.I tillegg kan kravene heller replaseres med en ren tekstboks som igjen inneholer kravtabeller.
/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.ELEMENT, XmlObjectBase.XmlElementType.UNKNOWN,"nstAndreKravJa", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.BASE64BINARY, null, false)]
public class NstAndreKravJa :  XmlCommonBase
{
	/// <summary>
	/// Serialized as the attribute Tekst and converted to and from text through the Enumerations
	/// methods named in its AttributeInfoEnum.
	/// </summary>
	protected Enumerations.NstAndreKravJa_Tekst m_Tekst;
	protected NstKravA m_KravA;
	protected NstKravB m_KravB;
	protected NstKravC m_KravC;
	protected NstKravD m_KravD;
	protected NstKravE m_KravE;
	protected NstKravX m_KravX;
	public NstAndreKravJa() 
	{
		_elementName = "nstAndreKravJa";
		Init();
	}

	public NstAndreKravJa(string elementName) 
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		// Tekst never starts unset, because Init picks the AndreSpacekravColon member. All six
		// tables start as null.
		m_Tekst = Enumerations.NstAndreKravJa_Tekst.AndreSpacekravColon;
		m_KravA = null;
		m_KravB = null;
		m_KravC = null;
		m_KravD = null;
		m_KravE = null;
		m_KravX = null;
	}

    public override object Clone()
	{
		// Init runs inside this constructor, so each table field is already null. The null
		// assignments below repeat that state and are replaced only where the source holds a
		// table.
		NstAndreKravJa oInstance = new NstAndreKravJa(_elementName);
		oInstance.m_Tekst = this.m_Tekst;
		oInstance.m_KravA = null;
		if (m_KravA != null)
		{
			// Each table is cloned, not shared, so changing a table on the copy leaves this
			// instance's table untouched.
			oInstance.m_KravA = (NstKravA) m_KravA.Clone();
		}
		oInstance.m_KravB = null;
		if (m_KravB != null)
		{
			oInstance.m_KravB = (NstKravB) m_KravB.Clone();
		}
		oInstance.m_KravC = null;
		if (m_KravC != null)
		{
			oInstance.m_KravC = (NstKravC) m_KravC.Clone();
		}
		oInstance.m_KravD = null;
		if (m_KravD != null)
		{
			oInstance.m_KravD = (NstKravD) m_KravD.Clone();
		}
		oInstance.m_KravE = null;
		if (m_KravE != null)
		{
			oInstance.m_KravE = (NstKravE) m_KravE.Clone();
		}
		oInstance.m_KravX = null;
		if (m_KravX != null)
		{
			oInstance.m_KravX = (NstKravX) m_KravX.Clone();
		}
		return oInstance;
	}

	protected override string TargetNamespace
	{
		get {  return "http://www.standard.no/ns3459"; }
	}

	[AttributeInfoEnum("Tekst", "", typeof(Enumerations), "NstAndreKravJa_TekstFromString", "NstAndreKravJa_TekstToString", null)]
/// <summary>
/// Ren tekst som sier hvilke andre spacekrav som gjelder.
/// </summary>
	public Enumerations.NstAndreKravJa_Tekst Tekst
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
	[ElementInfoSeqClsOpt("KravA", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravA))]
/// <summary>
/// Standard andre kravtabeller KravA.
/// </summary>
	public NstKravA KravA
	{
		get
		{
			return m_KravA;
		} 
		set
		{
			// Null clears KravA and skips SetElementName. Any other value is passed to
			// SetElementName with "KravA" before storing. KravB through KravX below follow the
			// same pattern with their own names.
			if (value == null) 
			{
				m_KravA = null;
				return;
			}
			SetElementName(value, "KravA");
			m_KravA = value;
		}
	}
	[ElementInfoSeqClsOpt("KravB", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravB))]
/// <summary>
/// Standard andre kravtabeller KravB.
/// </summary>
	public NstKravB KravB
	{
		get
		{
			return m_KravB;
		} 
		set
		{
			if (value == null) 
			{
				m_KravB = null;
				return;
			}
			SetElementName(value, "KravB");
			m_KravB = value;
		}
	}
	[ElementInfoSeqClsOpt("KravC", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravC))]
/// <summary>
/// Standard andre kravtabeller KravC.
/// </summary>
	public NstKravC KravC
	{
		get
		{
			return m_KravC;
		} 
		set
		{
			if (value == null) 
			{
				m_KravC = null;
				return;
			}
			SetElementName(value, "KravC");
			m_KravC = value;
		}
	}
	[ElementInfoSeqClsOpt("KravD", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravD))]
/// <summary>
/// Standard andre kravtabeller KravD.
/// </summary>
	public NstKravD KravD
	{
		get
		{
			return m_KravD;
		} 
		set
		{
			if (value == null) 
			{
				m_KravD = null;
				return;
			}
			SetElementName(value, "KravD");
			m_KravD = value;
		}
	}
	[ElementInfoSeqClsOpt("KravE", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravE))]
/// <summary>
/// Standard andre kravtabeller KravE.
/// </summary>
	public NstKravE KravE
	{
		get
		{
			return m_KravE;
		} 
		set
		{
			if (value == null) 
			{
				m_KravE = null;
				return;
			}
			SetElementName(value, "KravE");
			m_KravE = value;
		}
	}
	[ElementInfoSeqClsOpt("KravX", "http://www.standard.no/ns3459", XmlElementType.UNKNOWN, typeof(NstKravX))]
/// <summary>
/// Standard andre kravtabeller quick/"ingen av de over".
/// </summary>
	public NstKravX KravX
	{
		get
		{
			return m_KravX;
		} 
		// KravX gets its own element name like the lettered tables. Nothing here ties it to KravA
		// through KravE, so several tables can be set at once.
		set
		{
			if (value == null) 
			{
				m_KravX = null;
				return;
			}
			SetElementName(value, "KravX");
			m_KravX = value;
		}
	}
    public override string Namespace
    {
        get { return "http://www.standard.no/ns3459"; }
    }

    public override XmlObjectBase GetBase() { return this; }

}
}
