/*
 * Models an nstMottaker element that has an optional Person child and a mandatory Firma child.
 * Init starts with no Person and a freshly built Firma. Each setter gives a stored child its
 * element name, Person or Firma, through SetElementName. Clone deep-copies whichever children are
 * present.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, 
		XmlObjectBase.XmlElementType.Element, "nstMottaker", "http://www.standard.no/ns3459", 
		true, false, Conversions.ConversionType.ConversionCode_NotSet, null, false)]
	public class NstMottaker : XmlCommonBase
	{
		#region protected fields
		protected NstPerson m_Person;
		protected NstFirma m_Firma;

		#endregion protected fields

		#region public members

		#region constructors

		public  NstMottaker() 
		{
            _elementName = "nstMottaker";
			Init();
		}
		public  NstMottaker(string elementName) 
		{
            _elementName = elementName;
			Init();
		}
		#endregion constructors

		#region properties
		#region nstMottaker

		protected override void Init() 
		{ 
          Registration.iRegistrationIndicator =  0;
			// Person is optional, so null here means the element is absent; Firma is built now
			// because it is mandatory.
			m_Person = null;
			m_Firma = new NstFirma("Firma");
		}

		public override object Clone()
		{
			NstMottaker NstMottaker = new NstMottaker(_elementName);
                // Each child is first reset to null and then cloned only if the source has it, so
                // a missing Person stays missing in the copy.
                NstMottaker.m_Person = null;
                if ( m_Person != null )
                {
				NstMottaker.m_Person = (NstPerson) m_Person.Clone();
			}
                NstMottaker.m_Firma = null;
                if ( m_Firma != null )
                {
				NstMottaker.m_Firma = (NstFirma) m_Firma.Clone();
			}
			return NstMottaker;
		}
		protected override  string TargetNamespace 
		{ 
			get { 
                return "http://www.standard.no/ns3459";
			} 
		}
		[ElementInfoSeqClsOpt("Person", "http://www.standard.no/ns3459", 
		 XmlObjectBase.XmlElementType.Element,  typeof(NstPerson))]
		public  NstPerson Person
		{
			set
			{ 
                // Null is accepted and clears the optional child, and the rename below is skipped.
                if (value == null)
                {
				    m_Person = null;
				    return;
                }
				SetElementName(value,"Person");
				m_Person = value;
			}
			get
			{
                return m_Person;
			}
		}
		[ElementInfoSeqClsMnd("Firma", "http://www.standard.no/ns3459",XmlObjectBase.XmlElementType.Element, typeof(NstFirma), true)]
		public  NstFirma Firma
		{
			set
			{ 
				// Firma is mandatory, so the value goes to Throw_IfPropertyIsNull before anything
				// is renamed or stored.
				Throw_IfPropertyIsNull(value,"Firma");
				if (value != null)
				{
					SetElementName(value,"Firma");
				}
				m_Firma = value;
			}
			get
			{
                return m_Firma;
			}
		}
		#endregion nstMottaker
		#endregion properties

		#region XmlObjectInterface Implementation

		public override string Namespace
		{
			get {
                return "http://www.standard.no/ns3459";
			}
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion XmlObjectInterface Implementation

		#endregion public members
	}

}
