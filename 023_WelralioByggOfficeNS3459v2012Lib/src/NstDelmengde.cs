namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstDelmengde&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstDelmengde", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
	public class NstDelmengde: XmlCommonBase {

		// Member elements 
		protected string m_ID;
		/// <summary>
		/// Mengde is a non-nullable decimal, so it always has a value and defaults to 0 after Init.
		/// </summary>
		protected decimal m_Mengde;
		/// <summary>
		/// Tekst is optional: m_IsValidTekst tracks whether it is present, separately from the
		/// string itself.
		/// </summary>
		protected bool m_IsValidTekst;
		protected string m_Tekst;
		protected NstEgenskapListe m_Egenskaper;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstDelmengde
		/// </summary>
		public NstDelmengde() {
		   _elementName = "nstDelmengde";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstDelmengde, with a specified element name
		/// </summary>
		public NstDelmengde(string elementName) {
		   _elementName = elementName;
		   Init();
		}
		#endregion

	    #region Init
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_ID = "";
			m_Mengde = 0M;
			m_Tekst = "";
			m_IsValidTekst = false;
			m_Egenskaper = null;
		}
		#endregion // Init

		/// <summary>
		/// Scalar fields are copied by value; Egenskaper is deep-cloned when present.
		/// </summary>
		public override System.Object Clone() {
			NstDelmengde theClone = new NstDelmengde(_elementName);

			theClone.m_ID = this.m_ID;
			theClone.m_Mengde = this.m_Mengde;
			theClone.m_Tekst = this.m_Tekst;
			theClone.m_IsValidTekst = this.m_IsValidTekst;
			theClone.m_Egenskaper = null;
			if (m_Egenskaper != null) {
				theClone.m_Egenskaper = (NstEgenskapListe)((XmlObjectBase)m_Egenskaper).Clone();
			}
			return theClone;
		}

		///<exclude />
		protected override string TargetNamespace {
			get {
				return "http://www.standard.no/ns3459";
			}
		}

		#region ID
		///<summary>
		/// Gets and sets the ID property.
		/// </summary>
		[ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse,@"", 1, -1, @"", @"", @"", @"", -1)]
		public string ID
		{
			get {
				return m_ID;
			}
			set {
				// Whitespace is collapsed before validation, so "  a   b " is stored as "a b".
				// Restriction 0 then checks the collapsed value, including its minimum length of
				// 1.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}
		#endregion	

		#region Mengde
		///<summary>
		/// Gets and sets the Mengde property.
		/// </summary>
		[ElementInfoSeqPrimMnd("Mengde", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_decimal, null, WhitespaceUtils.WhitespaceRule.Collapse,@"", -1, -1, @"", @"", @"", @"", -1)]
		public decimal Mengde
		{
			get {
				return m_Mengde;
			}
			set {
				m_Mengde = value;
			}
		}
		#endregion	

		#region Tekst
		///<summary>
		/// Gets and sets the Tekst property.
		/// </summary>
		[ElementInfoSeqPrimOpt("Tekst", "http://www.standard.no/ns3459", "IsValidTekst", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse,@"", -1, -1, @"", @"", @"", @"", -1)]
		public string Tekst
		{
			get {
				// Reading Tekst while it is flagged absent throws instead of returning the empty
				// placeholder.
				if (m_IsValidTekst != true) {
					throw new LtInvalidStateException("The Property Tekst is not valid. Set TekstValid = true");
				}
				return m_Tekst;
			}
			set {
				value = WhitespaceUtils.Collapse(value);
				// Any assignment, including an empty string, marks Tekst as present.
				m_IsValidTekst = true;
				m_Tekst = value;
			}
		}
	
		///<summary>
		/// Gets and sets whether the Tekst property is defined.
		/// </summary>
		public bool IsValidTekst {
			get {
				return m_IsValidTekst;
			}
			set {
				if (value != m_IsValidTekst) 
				{
					// Clears the text through the setter, which briefly sets the flag true; the
					// next line then applies the requested state.
					Tekst = "";
					m_IsValidTekst = value;
				}
			}
		}
		#endregion	

		#region Egenskaper
		///<summary>
		/// Gets and sets the Egenskaper property.
		/// </summary>
		[ElementInfoSeqClsOpt("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstEgenskapListe))]
		public NstEgenskapListe Egenskaper {
			get {
				return m_Egenskaper;
			}
			set {
				if (value == null) {
					m_Egenskaper = null;
				} else {
					SetElementName(value, "Egenskaper");
					m_Egenskaper = value;
				}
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
