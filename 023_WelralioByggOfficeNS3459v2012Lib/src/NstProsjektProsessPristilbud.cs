/*
 * Holds one price-offer project record from the ns3459 namespace, and its attributes map each
 * property to a child element of an XML sequence. Both constructors set the element name and then
 * call Init, which puts every field into its empty state. Mandatory text properties collapse
 * whitespace and check schema restrictions when set. Optional values pair a field with an IsValid
 * flag that their getters check first, and child objects get their element name on assignment.
 * Clone copies the primitive fields and clones the dates and every non-null child.
 */
using LiquidTechnologies.Runtime.Net40;
using System;


namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	#region NstProsjektProsessPristilbud

	/// <summary>
	/// The class maps to element nstProsjektProsessPristilbud, and its children are read and
	/// written as an ordered sequence in the ns3459 namespace.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektProsessPristilbud", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.type_none, null, false)]
	public class NstProsjektProsessPristilbud : XmlCommonBase, InstProsjekt
	{
		
		#region Constructors
		public NstProsjektProsessPristilbud()
		{
			_elementName = "nstProsjektProsessPristilbud";
			Init();
		}

		/// <summary>
		/// Takes an element name from the caller, so the same type can appear under a tag other
		/// than its default; Clone uses this to keep the source's name.
		/// </summary>
		public NstProsjektProsessPristilbud(String elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Optional text fields start empty with their IsValid flag false, so their getters throw
		/// until a value is set. The dates start as date-typed XmlDateTime instances, because their
		/// setters write into these instances and never replace them. The mandatory Poster child is
		/// created at once under its element name, while the optional children start null.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ID = "";
			m_Navn = "";
			m_Beskrivelse = "";
			m_IsValidBeskrivelse = false;
			m_Valuta = "";
			m_Prosjektdeltakere = null;
			m_Anbydere = null;
			m_Postnrplan = null;
			m_Egenskaper = null;
			m_Byggesakspart = "";
			m_IsValidByggesakspart = false;
			m_Kontraktsnr = "";
			m_IsValidKontraktsnr = false;
			m_Prosjektnr = "";
			m_IsValidProsjektnr = false;
			m_PeriodeStart = new XmlDateTime(XmlDateTime.DateType.date);
			m_IsValidPeriodeStart = false;
			m_PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.date);
			m_IsValidPeriodeSlutt = false;
			m_Poster = new NstInnholdProsessPristilbud("Poster");
		}

		/// <summary>
		/// Builds the copy through the element-name constructor, so Init runs first and every field
		/// below then overwrites its default.
		/// </summary>
		public override object Clone()
		{
			NstProsjektProsessPristilbud newObjectInfo = new NstProsjektProsessPristilbud(_elementName);
			newObjectInfo.m_ID = this.m_ID;
			newObjectInfo.m_Navn = this.m_Navn;
			newObjectInfo.m_Beskrivelse = this.m_Beskrivelse;
			newObjectInfo.m_IsValidBeskrivelse = this.m_IsValidBeskrivelse;
			newObjectInfo.m_Valuta = this.m_Valuta;
			// A null child stays null in the copy; a non-null one is cloned through
			// XmlObjectBase.Clone and cast back to its own type.
			newObjectInfo.m_Prosjektdeltakere = null;

			if (this.m_Prosjektdeltakere != null) 
			{
				newObjectInfo.m_Prosjektdeltakere = (NstProsjektdeltakerListe)(((XmlObjectBase)this.m_Prosjektdeltakere).Clone());
			}

			newObjectInfo.m_Anbydere = null;

			if (this.m_Anbydere != null) 
			{
				newObjectInfo.m_Anbydere = (NstAnbyderListe)(((XmlObjectBase)this.m_Anbydere).Clone());
			}

			newObjectInfo.m_Postnrplan = null;

			if (this.m_Postnrplan != null) 
			{
				newObjectInfo.m_Postnrplan = (NstPostnrplan)(((XmlObjectBase)this.m_Postnrplan).Clone());
			}

			newObjectInfo.m_Egenskaper = null;

			if (this.m_Egenskaper != null) 
			{
				newObjectInfo.m_Egenskaper = (NstEgenskapListe)(((XmlObjectBase)this.m_Egenskaper).Clone());
			}

			newObjectInfo.m_Byggesakspart = this.m_Byggesakspart;
			newObjectInfo.m_IsValidByggesakspart = this.m_IsValidByggesakspart;
			newObjectInfo.m_Kontraktsnr = this.m_Kontraktsnr;
			newObjectInfo.m_IsValidKontraktsnr = this.m_IsValidKontraktsnr;
			newObjectInfo.m_Prosjektnr = this.m_Prosjektnr;
			newObjectInfo.m_IsValidProsjektnr = this.m_IsValidProsjektnr;
			// The dates are cloned rather than assigned because the date setters change the held
			// instance in place, so a shared instance would let a set on one object change the
			// other.
			newObjectInfo.m_PeriodeStart = (XmlDateTime)(this.m_PeriodeStart.Clone());
			newObjectInfo.m_IsValidPeriodeStart = this.m_IsValidPeriodeStart;
			newObjectInfo.m_PeriodeSlutt = (XmlDateTime)(this.m_PeriodeSlutt.Clone());
			newObjectInfo.m_IsValidPeriodeSlutt = this.m_IsValidPeriodeSlutt;
			newObjectInfo.m_Poster = null;

			if (this.m_Poster != null) 
			{
				newObjectInfo.m_Poster = (NstInnholdProsessPristilbud)(((XmlObjectBase)this.m_Poster).Clone());
			}

			return(newObjectInfo);
		}
		#endregion //Constructors

		#region Properties
		#region TargetNamespace
		protected override string TargetNamespace 
		{
			get
			{
				return("http://www.standard.no/ns3459");
			}
		}
		#endregion //TargetNamespace

		#region ID
		/// <summary>
		/// The restriction pattern asks for five hyphen-separated groups of 8, 4, 4, 4 and 12
		/// characters from the listed digit and letter ranges.
		/// </summary>
		[ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
		public String ID 
		{
			get
			{
				return(m_ID);
			}
			
			set
			{
				// Whitespace is collapsed before the restriction check, so the value is tested in
				// the form it will be stored.
				value = WhitespaceUtils.Collapse(value);
				// The first argument follows the property's place in the declared order (ID 0,
				// Navn 1, Valuta 3); a value that fails the check is never stored.
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}

		protected string m_ID;
		#endregion //ID

		#region Navn
		[ElementInfoSeqPrimMndAttribute("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
		public String Navn 
		{
			get
			{
				return(m_Navn);
			}
			
			set
			{
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(1, value);
				m_Navn = value;
			}
		}

		protected string m_Navn;
		#endregion //Navn

		#region Beskrivelse
		[ElementInfoSeqPrimOptAttribute("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public String Beskrivelse 
		{
			get
			{
				// Reading an optional value before it is set throws, so callers test
				// IsValidBeskrivelse first.
				if (!IsValidBeskrivelse)
				{
					throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
				}

				return(m_Beskrivelse);
			}
			
			set
			{
				// Unlike the other text properties, this one keeps its whitespace as given.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidBeskrivelse = true;
				m_Beskrivelse = value;
			}
		}

		public bool IsValidBeskrivelse
		{
			get
			{
				return(m_IsValidBeskrivelse);
			}
			
			set
			{
				// Acts only when the flag changes. Assigning "" through the setter clears the
				// text, and then the requested flag is stored. Example: with text "abc", setting
				// false leaves "" and false; setting true again leaves "" and true; setting the
				// flag it already has keeps "abc".
				if (value != m_IsValidBeskrivelse)
				{
					Beskrivelse = "";
					m_IsValidBeskrivelse = value;
				}
			}
		}

		protected string m_Beskrivelse;
		protected bool m_IsValidBeskrivelse;
		#endregion //Beskrivelse

		#region Valuta
		/// <summary>
		/// The pattern takes exactly three uppercase letters, so "NOK" passes and "nok" or "NO" is
		/// rejected.
		/// </summary>
		[ElementInfoSeqPrimMndAttribute("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
		public String Valuta 
		{
			get
			{
				return(m_Valuta);
			}
			
			set
			{
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(3, value);
				m_Valuta = value;
			}
		}

		protected string m_Valuta;
		#endregion //Valuta

		#region Prosjektdeltakere
		[ElementInfoSeqClsOptAttribute("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektdeltakerListe))]
		public NstProsjektdeltakerListe Prosjektdeltakere 
		{
			get
			{
				return(m_Prosjektdeltakere);
			}
			
			// Null removes this optional child. Otherwise SetElementName receives the tag this
			// property is declared under before the object is stored.
			set
			{
				if (value == null)
				{
					m_Prosjektdeltakere = null;
					return;
				}

				SetElementName(value, "Prosjektdeltakere");
				m_Prosjektdeltakere = value;
			}
		}

		protected NstProsjektdeltakerListe m_Prosjektdeltakere;
		#endregion //Prosjektdeltakere

		#region Anbydere
		[ElementInfoSeqClsOptAttribute("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstAnbyderListe))]
		public NstAnbyderListe Anbydere 
		{
			get
			{
				return(m_Anbydere);
			}
			
			set
			{
				if (value == null)
				{
					m_Anbydere = null;
					return;
				}

				SetElementName(value, "Anbydere");
				m_Anbydere = value;
			}
		}

		protected NstAnbyderListe m_Anbydere;
		#endregion //Anbydere

		#region Postnrplan
		[ElementInfoSeqClsOptAttribute("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstPostnrplan))]
		public NstPostnrplan Postnrplan 
		{
			get
			{
				return(m_Postnrplan);
			}
			
			set
			{
				if (value == null)
				{
					m_Postnrplan = null;
					return;
				}

				SetElementName(value, "Postnrplan");
				m_Postnrplan = value;
			}
		}

		protected NstPostnrplan m_Postnrplan;
		#endregion //Postnrplan

		#region Egenskaper
		[ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstEgenskapListe))]
		public NstEgenskapListe Egenskaper 
		{
			get
			{
				return(m_Egenskaper);
			}
			
			set
			{
				if (value == null)
				{
					m_Egenskaper = null;
					return;
				}

				SetElementName(value, "Egenskaper");
				m_Egenskaper = value;
			}
		}

		protected NstEgenskapListe m_Egenskaper;
		#endregion //Egenskaper

		#region Byggesakspart
		/// <summary>
		/// Follows the same valid-flag pattern as Beskrivelse but collapses whitespace. There is no
		/// restriction check on set, so any string is accepted.
		/// </summary>
		[ElementInfoSeqPrimOptAttribute("Byggesakspart", "http://www.standard.no/ns3459", "IsValidByggesakspart", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public String Byggesakspart 
		{
			get
			{
				if (!IsValidByggesakspart)
				{
					throw new LtInvalidStateException("The Property Byggesakspart is not valid. Set ByggesakspartValid = true");
				}

				return(m_Byggesakspart);
			}
			
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidByggesakspart = true;
				m_Byggesakspart = value;
			}
		}

		public bool IsValidByggesakspart
		{
			get
			{
				return(m_IsValidByggesakspart);
			}
			
			set
			{
				if (value != m_IsValidByggesakspart)
				{
					Byggesakspart = "";
					m_IsValidByggesakspart = value;
				}
			}
		}

		protected string m_Byggesakspart;
		protected bool m_IsValidByggesakspart;
		#endregion //Byggesakspart

		#region Kontraktsnr
		/// <summary>
		/// Works like Byggesakspart: setting any string makes it valid, and clearing the flag
		/// resets it to "".
		/// </summary>
		[ElementInfoSeqPrimOptAttribute("Kontraktsnr", "http://www.standard.no/ns3459", "IsValidKontraktsnr", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public String Kontraktsnr 
		{
			get
			{
				if (!IsValidKontraktsnr)
				{
					throw new LtInvalidStateException("The Property Kontraktsnr is not valid. Set KontraktsnrValid = true");
				}

				return(m_Kontraktsnr);
			}
			
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidKontraktsnr = true;
				m_Kontraktsnr = value;
			}
		}

		public bool IsValidKontraktsnr
		{
			get
			{
				return(m_IsValidKontraktsnr);
			}
			
			set
			{
				if (value != m_IsValidKontraktsnr)
				{
					Kontraktsnr = "";
					m_IsValidKontraktsnr = value;
				}
			}
		}

		protected string m_Kontraktsnr;
		protected bool m_IsValidKontraktsnr;
		#endregion //Kontraktsnr

		#region Prosjektnr
		/// <summary>
		/// Works like Kontraktsnr, with the same throw-on-read rule while IsValidProsjektnr is
		/// false.
		/// </summary>
		[ElementInfoSeqPrimOptAttribute("Prosjektnr", "http://www.standard.no/ns3459", "IsValidProsjektnr", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public String Prosjektnr 
		{
			get
			{
				if (!IsValidProsjektnr)
				{
					throw new LtInvalidStateException("The Property Prosjektnr is not valid. Set ProsjektnrValid = true");
				}

				return(m_Prosjektnr);
			}
			
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidProsjektnr = true;
				m_Prosjektnr = value;
			}
		}

		public bool IsValidProsjektnr
		{
			get
			{
				return(m_IsValidProsjektnr);
			}
			
			set
			{
				if (value != m_IsValidProsjektnr)
				{
					Prosjektnr = "";
					m_IsValidProsjektnr = value;
				}
			}
		}

		protected string m_Prosjektnr;
		protected bool m_IsValidProsjektnr;
		#endregion //Prosjektnr

		#region PeriodeStart
		[ElementInfoSeqPrimOptAttribute("PeriodeStart", "http://www.standard.no/ns3459", "IsValidPeriodeStart", null, Conversions.ConversionType.type_date, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime PeriodeStart 
		{
			get
			{
				if (!IsValidPeriodeStart)
				{
					throw new LtInvalidStateException("The Property PeriodeStart is not valid. Set PeriodeStartValid = true");
				}

				return(m_PeriodeStart);
			}
			
			// The value is written into the held instance with that instance's own Type, so it is
			// stored as a date even if the argument carries another type. The caller's object is
			// never kept as the field.
			set
			{
				m_IsValidPeriodeStart = true;
				m_PeriodeStart.SetDateTime(value, m_PeriodeStart.Type);
			}
		}

		public bool IsValidPeriodeStart
		{
			get
			{
				return(m_IsValidPeriodeStart);
			}
			
			set
			{
				// On a change, a fresh date is assigned through the setter, which briefly marks
				// the value valid, and then the requested flag is stored. Turning the flag off
				// therefore also resets the stored date.
				if (value != m_IsValidPeriodeStart)
				{
					PeriodeStart = new XmlDateTime(XmlDateTime.DateType.date);
					m_IsValidPeriodeStart = value;
				}
			}
		}

		protected XmlDateTime m_PeriodeStart;
		protected bool m_IsValidPeriodeStart;
		#endregion //PeriodeStart

		#region PeriodeSlutt
		[ElementInfoSeqPrimOptAttribute("PeriodeSlutt", "http://www.standard.no/ns3459", "IsValidPeriodeSlutt", null, Conversions.ConversionType.type_date, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime PeriodeSlutt 
		{
			get
			{
				if (!IsValidPeriodeSlutt)
				{
					throw new LtInvalidStateException("The Property PeriodeSlutt is not valid. Set PeriodeSluttValid = true");
				}

				return(m_PeriodeSlutt);
			}
			
			// Behaves like PeriodeStart: the held date-typed instance is updated in place and
			// becomes valid.
			set
			{
				m_IsValidPeriodeSlutt = true;
				m_PeriodeSlutt.SetDateTime(value, m_PeriodeSlutt.Type);
			}
		}

		public bool IsValidPeriodeSlutt
		{
			get
			{
				return(m_IsValidPeriodeSlutt);
			}
			
			set
			{
				// Mirrors IsValidPeriodeStart: toggling resets the date before storing the new
				// flag.
				if (value != m_IsValidPeriodeSlutt)
				{
					PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.date);
					m_IsValidPeriodeSlutt = value;
				}
			}
		}

		protected XmlDateTime m_PeriodeSlutt;
		protected bool m_IsValidPeriodeSlutt;
		#endregion //PeriodeSlutt

		#region Poster
		/// <summary>
		/// Poster is the only mandatory child element. Init creates it, so a new object never holds
		/// null here.
		/// </summary>
		[ElementInfoSeqClsMndAttribute("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstInnholdProsessPristilbud), true)]
		public NstInnholdProsessPristilbud Poster 
		{
			get
			{
				return(m_Poster);
			}
			
			set
			{
				// Rejects null, so a mandatory Poster cannot be removed, only replaced.
				Throw_IfPropertyIsNull(value, "Poster");
				if (value != null)
					SetElementName(value, "Poster");
				m_Poster = value;
			}
		}

		protected NstInnholdProsessPristilbud m_Poster;
		#endregion //Poster

		#region Namespace
		/// <summary>
		/// Returns the same namespace as TargetNamespace, so the element and the type report one
		/// namespace.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.standard.no/ns3459";
			}
		}
		#endregion //Namespace
		#endregion //Properties

		#region Methods
		#region GetBase
		/// <summary>
		/// The object is its own XmlObjectBase, so GetBase returns this and never a wrapped
		/// instance.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return(this);
		}
		#endregion //GetBase
		#endregion //Methods


	}
	#endregion //NstProsjektProsessPristilbud
}
