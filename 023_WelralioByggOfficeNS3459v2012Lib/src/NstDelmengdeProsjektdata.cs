namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
	using System;
	using LiquidTechnologies.Runtime.Net40;

	///<summary>
	/// <p>Class that represents &lt;nstDelmengdeProsjektdata&gt;.
	/// The XML schema type is unnamed. </p>
	///</summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstDelmengdeProsjektdata", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
	public class NstDelmengdeProsjektdata: XmlCommonBase {

		// Member elements 
		protected string m_ID;
		/// <summary>
		/// Mengde has no restriction or null check, so any decimal, including negative values, is
		/// accepted.
		/// </summary>
		protected decimal m_Mengde;
		/// <summary>
		/// This flag, not the string, decides whether Tekst is present. The string stays "" while
		/// the flag is false.
		/// </summary>
		protected bool m_IsValidTekst;
		protected string m_Tekst;
		protected NstEgenskapListe m_Egenskaper;


		#region constructors
		/// <summary>
		/// Construct an XML object of type NstDelmengdeProsjektdata
		/// </summary>
		public NstDelmengdeProsjektdata() {
		   _elementName = "nstDelmengdeProsjektdata";
		   Init();
		}

		/// <summary>
		/// Construct an XML object of type NstDelmengdeProsjektdata, with a specified element name
		/// </summary>
		public NstDelmengdeProsjektdata(string elementName) {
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
		/// ID, Mengde, Tekst and the flag are copied directly; Egenskaper is cloned only when it is
		/// not null.
		/// </summary>
		public override System.Object Clone() {
			NstDelmengdeProsjektdata theClone = new NstDelmengdeProsjektdata(_elementName);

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
				// Collapse runs before CheckElementRestriction, so a value made only of spaces
				// collapses to empty and fails the minimum length of 1.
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
				// Guards against reading a Tekst value that is absent; check IsValidTekst first.
				if (m_IsValidTekst != true) {
					throw new LtInvalidStateException("The Property Tekst is not valid. Set TekstValid = true");
				}
				return m_Tekst;
			}
			set {
				value = WhitespaceUtils.Collapse(value);
				// Setting any string, including "", marks Tekst as present.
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
					// Routes through the Tekst setter to reset the text to "", then overrides the
					// flag it set with the requested value.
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
				// Egenskaper is optional, and null removes it. A non-null value is renamed
				// "Egenskaper" so it serialises under that element.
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
