namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstAvsender&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstAvsender", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
	public class NstAvsender: XmlCommonBase {

		// Member elements 
		protected NstPerson m_Person;
		/// <summary>
		/// Person is optional and starts as null; Firma is mandatory and is created in Init so the
		/// sender always has a firm element.
		/// </summary>
		protected NstFirma m_Firma;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstAvsender
		/// </summary>
		public NstAvsender() {
		   _elementName = "nstAvsender";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstAvsender, with a specified element name
		/// </summary>
		public NstAvsender(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_Person = null;
			m_Firma = new NstFirma("Firma");
		}
		#endregion // Init

		/// <summary>
		/// Deep copy of both children. A null Person stays null in the clone.
		/// </summary>
		public override System.Object Clone() {
			NstAvsender theClone = new NstAvsender(_elementName);

			theClone.m_Person = null;
			if (m_Person != null) {
				theClone.m_Person = (NstPerson)((XmlObjectBase)m_Person).Clone();
			}
			theClone.m_Firma = null;
			if (m_Firma != null) {
				theClone.m_Firma = (NstFirma)((XmlObjectBase)m_Firma).Clone();
			}
			return theClone;
		}

		///<exclude />
		protected override string TargetNamespace {
			get {
				return "http://www.standard.no/ns3459";
			}
		}


		#region Person
		///<summary>
		/// Gets and sets the Person property.
		/// </summary>
		[ElementInfoSeqClsOpt("Person", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstPerson))]
		public NstPerson Person {
			get {
				return m_Person;
			}
			set {
				// Null is allowed because Person is optional, and a null Person is simply left
				// out.
				if (value == null) {
					m_Person = null;
				} else {
					SetElementName(value, "Person");
					m_Person = value;
				}
			}
		}
		#endregion	

		#region Firma
		///<summary>
		/// Gets and sets the Firma property.
		/// </summary>
		[ElementInfoSeqClsMnd("Firma", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstFirma), true)]
		public NstFirma Firma {
			get {
				return m_Firma;
			}
			set {
				// Firma is mandatory, so null throws; the element name is forced to "Firma" before
				// the value is stored.
				Throw_IfPropertyIsNull(value, "Firma");
				if (value != null) {
					SetElementName(value, "Firma");
				}
				m_Firma = value;
			}
		}
		#endregion		


		///<exclude />
		public override string Namespace
		{
			get {
				return "http://www.standard.no/ns3459";
			}
		}


		#region IXmlObject
		///<exclude / >//</Excluded because its helper method and not a property or method>//
		public override XmlObjectBase GetBase() {
			return this;
		}
		#endregion

	}
}
