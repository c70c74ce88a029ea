/*
 * Holds the name and contact details of an nstNavnOgAdresse element: one mandatory Navn and nine
 * optional string elements. Each optional element is paired with an IsValid flag that marks
 * whether it is present. Every setter collapses whitespace before storing the value, and only Navn
 * goes through a restriction check. An optional getter throws LtInvalidStateException while its
 * flag is false, setting the value turns the flag on, and changing the flag resets the value to
 * "". Clone copies every value and flag into a new object with the same element name.
 */
using LiquidTechnologies.Runtime.Net40;
using System;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, 
		XmlObjectBase.XmlElementType.Element, "nstNavnOgAdresse", "http://www.standard.no/ns3459", 
		true, true, Conversions.ConversionType.ConversionCode_NotSet, null, false)]
	public class NstNavnOgAdresse : XmlCommonBase, InstNavnOgAdresse, XmlObjectInterface, ICloneable
	{
		#region protected fields
		/// <summary>
		/// Mandatory element with no presence flag; it starts as "" and is always read back
		/// directly.
		/// </summary>
		protected string m_Navn;
		/// <summary>
		/// Each optional value below is paired with the flag declared just before it. The flag, not
		/// the string, decides whether the getter answers, so an empty string with a true flag is
		/// returned as "".
		/// </summary>
		protected bool m_IsValidGateadresse;
		protected string m_Gateadresse;
		protected bool m_IsValidPostadresse;
		protected string m_Postadresse;
		protected bool m_IsValidPostnr;
		protected string m_Postnr;
		protected bool m_IsValidPoststed;
		protected string m_Poststed;
		protected bool m_IsValidLand;
		protected string m_Land;
		protected bool m_IsValidTelefon;
		protected string m_Telefon;
		protected bool m_IsValidTelefax;
		protected string m_Telefax;
		protected bool m_IsValidEpost;
		protected string m_Epost;
		protected bool m_IsValidWeb;
		protected string m_Web;

		#endregion protected fields

		#region public members

		#region constructors

		public  NstNavnOgAdresse() 
		{
            _elementName = "nstNavnOgAdresse";
			Init();
		}
		public  NstNavnOgAdresse(string elementName) 
		{
            _elementName = elementName;
			Init();
		}
		#endregion constructors

		#region properties
		#region nstNavnOgAdresse

		protected override void Init() 
		{ 
          // Every flag starts false, so each optional getter throws on a fresh object until its
          // value or its flag is set; Navn starts empty.
          Registration.iRegistrationIndicator =  0;
			m_Navn = "";
			m_Gateadresse = "";
			m_IsValidGateadresse = false;
			m_Postadresse = "";
			m_IsValidPostadresse = false;
			m_Postnr = "";
			m_IsValidPostnr = false;
			m_Poststed = "";
			m_IsValidPoststed = false;
			m_Land = "";
			m_IsValidLand = false;
			m_Telefon = "";
			m_IsValidTelefon = false;
			m_Telefax = "";
			m_IsValidTelefax = false;
			m_Epost = "";
			m_IsValidEpost = false;
			m_Web = "";
			m_IsValidWeb = false;
		}

		public override object Clone()
		{
			// The constructor runs Init first and then each field is overwritten; strings are
			// immutable, so sharing them with the source gives an independent copy.
			NstNavnOgAdresse NstNavnOgAdresse = new NstNavnOgAdresse(_elementName);
			NstNavnOgAdresse.m_Navn = m_Navn;
			NstNavnOgAdresse.m_Gateadresse = m_Gateadresse;
			NstNavnOgAdresse.m_IsValidGateadresse = m_IsValidGateadresse;
			NstNavnOgAdresse.m_Postadresse = m_Postadresse;
			NstNavnOgAdresse.m_IsValidPostadresse = m_IsValidPostadresse;
			NstNavnOgAdresse.m_Postnr = m_Postnr;
			NstNavnOgAdresse.m_IsValidPostnr = m_IsValidPostnr;
			NstNavnOgAdresse.m_Poststed = m_Poststed;
			NstNavnOgAdresse.m_IsValidPoststed = m_IsValidPoststed;
			NstNavnOgAdresse.m_Land = m_Land;
			NstNavnOgAdresse.m_IsValidLand = m_IsValidLand;
			NstNavnOgAdresse.m_Telefon = m_Telefon;
			NstNavnOgAdresse.m_IsValidTelefon = m_IsValidTelefon;
			NstNavnOgAdresse.m_Telefax = m_Telefax;
			NstNavnOgAdresse.m_IsValidTelefax = m_IsValidTelefax;
			NstNavnOgAdresse.m_Epost = m_Epost;
			NstNavnOgAdresse.m_IsValidEpost = m_IsValidEpost;
			NstNavnOgAdresse.m_Web = m_Web;
			NstNavnOgAdresse.m_IsValidWeb = m_IsValidWeb;
			return NstNavnOgAdresse;
		}
		protected override  string TargetNamespace 
		{ 
			get { 
                return "http://www.standard.no/ns3459";
			} 
		}
		[ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.ConversionCode_String, 
		 null, WhitespaceUtils.WhitespaceRule.WSC_Collapse, "", 1, -1, "", "", "", "", -1)]
		public  string Navn
		{
			set
			{ 
				// The restriction check sees the collapsed value, which is the same string that
				// gets stored.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0,value);
				m_Navn = value;
			}
			get
			{
				return m_Navn;	
			}
		}
		[ElementInfoSeqPrimOpt("Gateadresse", "http://www.standard.no/ns3459", "IsValidGateadresse", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Gateadresse
		{
			set
			{ 
				// Unlike Navn, no restriction check runs here; any collapsed string is accepted,
				// and the assignment marks the element present.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidGateadresse = true;
				m_Gateadresse = value;
			}
			get
			{
				// Reading an absent element is an error rather than a return of the stored "", so
				// callers test IsValidGateadresse first.
				if (! m_IsValidGateadresse)
				{
					throw new LtInvalidStateException("The Property Gateadresse is not valid. Set GateadresseValid = true");
				}
				return m_Gateadresse;	
			}
		}
		public bool IsValidGateadresse
		{
			get {return m_IsValidGateadresse;}
			set {
				// Only a real change has any effect. The value is first reset through the setter,
				// which sets the flag to true, and then the flag takes the requested value. For
				// example, with Gateadresse "Storgata 1" and the flag true, setting false stores
				// "" and leaves the flag false; setting true afterwards gives a present, empty
				// Gateadresse. Setting true while the flag is already true keeps "Storgata 1".
				if (value != this.m_IsValidGateadresse)
				{
					Gateadresse = "";
					this.m_IsValidGateadresse = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Postadresse", "http://www.standard.no/ns3459", "IsValidPostadresse", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Postadresse
		{
			set
			{ 
				// Follows the same pattern as Gateadresse: collapse, mark present, store; no
				// length or pattern check runs.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidPostadresse = true;
				m_Postadresse = value;
			}
			get
			{
				if (! m_IsValidPostadresse)
				{
					throw new LtInvalidStateException("The Property Postadresse is not valid. Set PostadresseValid = true");
				}
				return m_Postadresse;	
			}
		}
		public bool IsValidPostadresse
		{
			get {return m_IsValidPostadresse;}
			set {
				// Any change of the flag discards the old Postadresse, so switching it off and
				// back on does not restore the earlier text.
				if (value != this.m_IsValidPostadresse)
				{
					Postadresse = "";
					this.m_IsValidPostadresse = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Postnr", "http://www.standard.no/ns3459", "IsValidPostnr", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Postnr
		{
			set
			{ 
				// Postnr is stored as a collapsed string with no numeric check here, so " 0150 "
				// becomes "0150" and keeps its leading zero.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidPostnr = true;
				m_Postnr = value;
			}
			get
			{
				// Throws while the element is absent, including right after IsValidPostnr has been
				// switched from true to false.
				if (! m_IsValidPostnr)
				{
					throw new LtInvalidStateException("The Property Postnr is not valid. Set PostnrValid = true");
				}
				return m_Postnr;	
			}
		}
		public bool IsValidPostnr
		{
			get {return m_IsValidPostnr;}
			set {
				// An unchanged value returns without touching the stored text; only a change
				// resets it to "".
				if (value != this.m_IsValidPostnr)
				{
					Postnr = "";
					this.m_IsValidPostnr = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Poststed", "http://www.standard.no/ns3459", "IsValidPoststed", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Poststed
		{
			set
			{ 
				// Collapse also folds inner runs of whitespace, so "Oslo   sentrum" is stored as
				// "Oslo sentrum".
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidPoststed = true;
				m_Poststed = value;
			}
			get
			{
				if (! m_IsValidPoststed)
				{
					throw new LtInvalidStateException("The Property Poststed is not valid. Set PoststedValid = true");
				}
				return m_Poststed;	
			}
		}
		public bool IsValidPoststed
		{
			get {return m_IsValidPoststed;}
			set {
				if (value != this.m_IsValidPoststed)
				{
					// Writing through the property marks the element present for a moment; the
					// next line then sets the flag to the requested value.
					Poststed = "";
					this.m_IsValidPoststed = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Land", "http://www.standard.no/ns3459", "IsValidLand", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Land
		{
			set
			{ 
				// Uses the same collapse-then-store pattern; the value is a free string, and
				// nothing here checks it against a list of codes.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidLand = true;
				m_Land = value;
			}
			get
			{
				if (! m_IsValidLand)
				{
					throw new LtInvalidStateException("The Property Land is not valid. Set LandValid = true");
				}
				return m_Land;	
			}
		}
		public bool IsValidLand
		{
			get {return m_IsValidLand;}
			set {
				if (value != this.m_IsValidLand)
				{
					Land = "";
					this.m_IsValidLand = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Telefon", "http://www.standard.no/ns3459", "IsValidTelefon", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Telefon
		{
			set
			{ 
				// Inner whitespace is folded to single spaces, so "22  33  44  55" is stored as
				// "22 33 44 55".
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidTelefon = true;
				m_Telefon = value;
			}
			get
			{
				if (! m_IsValidTelefon)
				{
					throw new LtInvalidStateException("The Property Telefon is not valid. Set TelefonValid = true");
				}
				return m_Telefon;	
			}
		}
		public bool IsValidTelefon
		{
			get {return m_IsValidTelefon;}
			set {
				if (value != this.m_IsValidTelefon)
				{
					// Resets Telefon to "" before applying the new flag, as the other IsValid
					// setters do.
					Telefon = "";
					this.m_IsValidTelefon = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Telefax", "http://www.standard.no/ns3459", "IsValidTelefax", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Telefax
		{
			set
			{ 
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidTelefax = true;
				m_Telefax = value;
			}
			get
			{
				if (! m_IsValidTelefax)
				{
					throw new LtInvalidStateException("The Property Telefax is not valid. Set TelefaxValid = true");
				}
				return m_Telefax;	
			}
		}
		public bool IsValidTelefax
		{
			get {return m_IsValidTelefax;}
			set {
				if (value != this.m_IsValidTelefax)
				{
					Telefax = "";
					this.m_IsValidTelefax = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Epost", "http://www.standard.no/ns3459", "IsValidEpost", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Epost
		{
			set
			{ 
				// The value is stored as given after collapse; nothing here checks that it is an
				// e-mail address.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidEpost = true;
				m_Epost = value;
			}
			get
			{
				if (! m_IsValidEpost)
				{
					throw new LtInvalidStateException("The Property Epost is not valid. Set EpostValid = true");
				}
				return m_Epost;	
			}
		}
		public bool IsValidEpost
		{
			get {return m_IsValidEpost;}
			set {
				if (value != this.m_IsValidEpost)
				{
					Epost = "";
					this.m_IsValidEpost = value;
				}
				}
		}
		[ElementInfoSeqPrimOpt("Web", "http://www.standard.no/ns3459", "IsValidWeb", null,
		 Conversions.ConversionType.ConversionCode_String, null, WhitespaceUtils.WhitespaceRule.WSC_Collapse,
            "", -1, -1, "", "", "", "", -1)]
		public  string Web
		{
			set
			{ 
				// The web address is stored as a collapsed string with no format check, and
				// setting it marks Web present.
				value = WhitespaceUtils.Collapse(value);
				this.m_IsValidWeb = true;
				m_Web = value;
			}
			get
			{
				if (! m_IsValidWeb)
				{
					throw new LtInvalidStateException("The Property Web is not valid. Set WebValid = true");
				}
				return m_Web;	
			}
		}
		public bool IsValidWeb
		{
			get {return m_IsValidWeb;}
			set {
				// As with the other flag setters, a change clears the stored address, so toggling
				// the flag cannot hide a value and later restore it.
				if (value != this.m_IsValidWeb)
				{
					Web = "";
					this.m_IsValidWeb = value;
				}
				}
		}
		#endregion nstNavnOgAdresse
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
