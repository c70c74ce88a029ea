using LiquidTechnologies.Runtime.Net40;
using System;
using System.Runtime.CompilerServices;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	/// <summary>
	/// Choice group holding either a ProsjektNS or a ProsjektProsess child, never both;
	/// ChoiceSelectedElement reports which one is set, or "" when neither is.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Group, "nstPristilbud_Choice", "http://www.standard.no/ns3459", false, false)]
	public class NstPristilbud_Choice : XmlCommonBase
	{
		protected NstProsjektNSPristilbud m_ProsjektNS;
		protected NstProsjektProsessPristilbud m_ProsjektProsess;
		/// <summary>
		/// Holds "" when nothing is selected, otherwise "ProsjektNS" or "ProsjektProsess"; it only
		/// stays in step with the two fields because every setter goes through ClearChoice.
		/// </summary>
		protected string _validElement;

		public NstPristilbud_Choice()
		{
			_elementName = "nstPristilbud_Choice";
			Init();
		}

		/// <summary>
		/// Lets a parent or Clone give the object the name it appears under, e.g.
		/// NstProsjektdata.Init passes "nstProsjektdata_Choice".
		/// </summary>
		public NstPristilbud_Choice(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Called from both constructors after _elementName is set, so a new choice starts empty
		/// with no selection.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			_validElement = "";
		}

		/// <summary>
		/// Dropping both alternatives before one is stored is what keeps at most one non-null; the
		/// name passed in becomes ChoiceSelectedElement.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// The constructor's Init already leaves the copy empty; each present alternative is then
		/// replaced by its own Clone, and the selection name is copied so the copy reports the same
		/// choice.
		/// </summary>
		public override object Clone()
		{
			NstPristilbud_Choice nstPristilbud_Choice = new NstPristilbud_Choice(_elementName);
			nstPristilbud_Choice.m_ProsjektNS = null;
			if (m_ProsjektNS != null)
			{
				nstPristilbud_Choice.m_ProsjektNS = (NstProsjektNSPristilbud)m_ProsjektNS.Clone();
			}
			nstPristilbud_Choice.m_ProsjektProsess = null;
			if (m_ProsjektProsess != null)
			{
				nstPristilbud_Choice.m_ProsjektProsess = (NstProsjektProsessPristilbud)m_ProsjektProsess.Clone();
			}
			nstPristilbud_Choice._validElement = _validElement;
			return nstPristilbud_Choice;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoChoiceClsOpt("ProsjektNS", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektNSPristilbud))]
		public NstProsjektNSPristilbud ProsjektNS
		{
			get
			{
				return m_ProsjektNS;
			}
			set
			{
				// ClearChoice runs even for null, so assigning null here also discards a stored
				// ProsjektProsess. Example: after ProsjektProsess = p, setting ProsjektNS = x
				// leaves ProsjektProsess null and ChoiceSelectedElement "ProsjektNS".
				ClearChoice((value == null) ? "" : "ProsjektNS");
				if (value == null)
				{
					m_ProsjektNS = null;
					return;
				}
				// The caller's own object is renamed and stored by reference, so later changes the
				// caller makes to it show up in this choice.
				SetElementName(value, "ProsjektNS");
				m_ProsjektNS = value;
			}
		}

		[ElementInfoChoiceClsOpt("ProsjektProsess", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektProsessPristilbud))]
		public NstProsjektProsessPristilbud ProsjektProsess
		{
			get
			{
				return m_ProsjektProsess;
			}
			set
			{
				// Mirrors the ProsjektNS setter: a non-null value evicts ProsjektNS, and null
				// empties the whole choice.
				ClearChoice((value == null) ? "" : "ProsjektProsess");
				if (value == null)
				{
					m_ProsjektProsess = null;
					return;
				}
				SetElementName(value, "ProsjektProsess");
				m_ProsjektProsess = value;
			}
		}

		public string ChoiceSelectedElement => _validElement;

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// Element with a single ID value; like NstProsjektNSAvregning it implements InstProsjekt, so
	/// either can stand where that interface is expected.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjekt", "http://www.standard.no/ns3459", true, true)]
	public class NstProsjekt : XmlCommonBase, InstProsjekt, XmlObjectInterface, ICloneable
	{
		protected string m_ID;

		public NstProsjekt()
		{
			_elementName = "nstProsjekt";
			Init();
		}

		public NstProsjekt(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The initial "" never passes through the setter, so it is not checked against the ID
			// pattern.
			m_ID = "";
		}

		public override object Clone()
		{
			NstProsjekt nstProsjekt = new NstProsjekt(_elementName);
			nstProsjekt.m_ID = m_ID;
			return nstProsjekt;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.m_String, null, WhitespaceUtils.WhitespaceRule.m_Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}")]
		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				// Collapsing first means the pattern check and the stored value both see the
				// normalized text. The pattern asks for hex groups of 8-4-4-4-12, e.g.
				// "0a1b2c3d-0000-4fff-8aaa-0123456789ab"; index 0 is ID's position in this class's
				// element order.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// Sequence of a mandatory Generelt element followed by the nstProsjektdata_Choice group.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektdata", "http://www.standard.no/ns3459", false, false)]
	public class NstProsjektdata : XmlCommonBase
	{
		protected NstGenerelt m_Generelt;

		protected NstProsjektdata_Choice m_NstProsjektdata_Choice;

		public NstProsjektdata()
		{
			_elementName = "nstProsjektdata";
			Init();
		}

		public NstProsjektdata(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Both children exist from construction, so a fresh instance never returns null from
			// either getter.
			m_Generelt = new NstGenerelt("Generelt");
			m_NstProsjektdata_Choice = new NstProsjektdata_Choice("nstProsjektdata_Choice");
		}

		/// <summary>
		/// Each child is deep-copied when present; since Init fills both, they are null here only
		/// if a setter let null through.
		/// </summary>
		public override object Clone()
		{
			NstProsjektdata nstProsjektdata = new NstProsjektdata(_elementName);
			nstProsjektdata.m_Generelt = null;
			if (m_Generelt != null)
			{
				nstProsjektdata.m_Generelt = (NstGenerelt)m_Generelt.Clone();
			}
			nstProsjektdata.m_NstProsjektdata_Choice = null;
			if (m_NstProsjektdata_Choice != null)
			{
				nstProsjektdata.m_NstProsjektdata_Choice = (NstProsjektdata_Choice)m_NstProsjektdata_Choice.Clone();
			}
			return nstProsjektdata;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoSeqClsMnd("Generelt", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstGenerelt), true)]
		public NstGenerelt Generelt
		{
			get
			{
				return m_Generelt;
			}
			set
			{
				// The null check comes before storing, and only a non-null value is renamed to
				// "Generelt".
				Throw_IfPropertyIsNull(value, "Generelt");
				if (value != null)
				{
					SetElementName(value, "Generelt");
				}
				m_Generelt = value;
			}
		}

		/// <summary>
		/// The group has an empty namespace in its attribute, and unlike the element properties its
		/// setter does not rename the value, so a passed choice keeps its own element name.
		/// </summary>
		[ElementInfoSeqClsMnd("nstProsjektdata_Choice", "", XmlObjectBase.XmlElementType.Group, typeof(NstProsjektdata_Choice), false)]
		public NstProsjektdata_Choice NstProsjektdata_Choice
		{
			get
			{
				return m_NstProsjektdata_Choice;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "nstProsjektdata_Choice");
				m_NstProsjektdata_Choice = value;
			}
		}

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// Same one-of-two logic as NstPristilbud_Choice, but over the Prosjektdata variants of
	/// ProsjektNS and ProsjektProsess.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Group, "nstProsjektdata_Choice", "http://www.standard.no/ns3459", false, false)]
	public class NstProsjektdata_Choice : XmlCommonBase
	{
		protected NstProsjektNSProsjektdata m_ProsjektNS;
		protected NstProsjektProsessProsjektdata m_ProsjektProsess;
		protected string _validElement;

		public NstProsjektdata_Choice()
		{
			_elementName = "nstProsjektdata_Choice";
			Init();
		}

		public NstProsjektdata_Choice(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			_validElement = "";
		}

		/// <summary>
		/// Clears both alternatives and records the new selection; every setter in this class
		/// relies on it to keep at most one alternative set.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_ProsjektNS = null;
			m_ProsjektProsess = null;
			_validElement = selectedElement;
		}

		/// <summary>
		/// Deep copy: each present alternative is cloned and _validElement is carried over, so
		/// ChoiceSelectedElement matches on the copy.
		/// </summary>
		public override object Clone()
		{
			NstProsjektdata_Choice nstProsjektdata_Choice = new NstProsjektdata_Choice(_elementName);
			nstProsjektdata_Choice.m_ProsjektNS = null;
			if (m_ProsjektNS != null)
			{
				nstProsjektdata_Choice.m_ProsjektNS = (NstProsjektNSProsjektdata)m_ProsjektNS.Clone();
			}
			nstProsjektdata_Choice.m_ProsjektProsess = null;
			if (m_ProsjektProsess != null)
			{
				nstProsjektdata_Choice.m_ProsjektProsess = (NstProsjektProsessProsjektdata)m_ProsjektProsess.Clone();
			}
			nstProsjektdata_Choice._validElement = _validElement;
			return nstProsjektdata_Choice;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoChoiceClsOpt("ProsjektNS", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektNSProsjektdata))]
		public NstProsjektNSProsjektdata ProsjektNS
		{
			get
			{
				return m_ProsjektNS;
			}
			set
			{
				// Setting ProsjektNS, even to null, first drops any ProsjektProsess; null leaves
				// the choice empty with selection "".
				ClearChoice((value == null) ? "" : "ProsjektNS");
				if (value == null)
				{
					m_ProsjektNS = null;
					return;
				}
				SetElementName(value, "ProsjektNS");
				m_ProsjektNS = value;
			}
		}

		[ElementInfoChoiceClsOpt("ProsjektProsess", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektProsessProsjektdata))]
		public NstProsjektProsessProsjektdata ProsjektProsess
		{
			get
			{
				return m_ProsjektProsess;
			}
			set
			{
				// Setting ProsjektProsess to a value evicts ProsjektNS; null empties both
				// alternatives.
				ClearChoice((value == null) ? "" : "ProsjektProsess");
				if (value == null)
				{
					m_ProsjektProsess = null;
					return;
				}
				SetElementName(value, "ProsjektProsess");
				m_ProsjektProsess = value;
			}
		}

		public string ChoiceSelectedElement => _validElement;

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// Participant with optional Person, Firma and Roller children, all null until set.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektdeltaker", "http://www.standard.no/ns3459", true, false)]
	public class NstProsjektdeltaker : XmlCommonBase
	{
		protected NstPerson m_Person;

		protected NstFirma m_Firma;

		protected NstRolleListe m_Roller;

		public NstProsjektdeltaker()
		{
			_elementName = "nstProsjektdeltaker";
			Init();
		}

		public NstProsjektdeltaker(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Person = null;
			m_Firma = null;
			m_Roller = null;
		}

		/// <summary>
		/// Null children stay null in the copy; each present child is replaced by its own Clone.
		/// </summary>
		public override object Clone()
		{
			NstProsjektdeltaker nstProsjektdeltaker = new NstProsjektdeltaker(_elementName);
			nstProsjektdeltaker.m_Person = null;
			if (m_Person != null)
			{
				nstProsjektdeltaker.m_Person = (NstPerson)m_Person.Clone();
			}
			nstProsjektdeltaker.m_Firma = null;
			if (m_Firma != null)
			{
				nstProsjektdeltaker.m_Firma = (NstFirma)m_Firma.Clone();
			}
			nstProsjektdeltaker.m_Roller = null;
			if (m_Roller != null)
			{
				nstProsjektdeltaker.m_Roller = (NstRolleListe)m_Roller.Clone();
			}
			return nstProsjektdeltaker;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoSeqClsOpt("Person", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstPerson))]
		public NstPerson Person
		{
			get
			{
				return m_Person;
			}
			set
			{
				// Unlike the choice classes, clearing one optional field leaves the other two
				// untouched.
				if (value == null)
				{
					m_Person = null;
					return;
				}
				SetElementName(value, "Person");
				m_Person = value;
			}
		}

		[ElementInfoSeqClsOpt("Firma", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstFirma))]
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

		[ElementInfoSeqClsOpt("Roller", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstRolleListe))]
		public NstRolleListe Roller
		{
			get
			{
				return m_Roller;
			}
			set
			{
				if (value == null)
				{
					m_Roller = null;
					return;
				}
				SetElementName(value, "Roller");
				m_Roller = value;
			}
		}

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// List wrapper whose only content is the Prosjektdeltaker collection.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektdeltakerListe", "http://www.standard.no/ns3459", true, false)]
	public class NstProsjektdeltakerListe : XmlCommonBase
	{
		protected XmlObjectCollection<NstProsjektdeltaker> m_Prosjektdeltaker;

		public NstProsjektdeltakerListe()
		{
			_elementName = "nstProsjektdeltakerListe";
			Init();
		}

		public NstProsjektdeltakerListe(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The collection is created once here; the Prosjektdeltaker property has no setter, so
			// callers add and remove items on this instance.
			m_Prosjektdeltaker = new XmlObjectCollection<NstProsjektdeltaker>("Prosjektdeltaker", "http://www.standard.no/ns3459", 1, -1, false);
		}

		public override object Clone()
		{
			NstProsjektdeltakerListe nstProsjektdeltakerListe = new NstProsjektdeltakerListe(_elementName);
			// The copy's collection comes fresh from Init, and each item is cloned and added in
			// source order; an empty source gives an empty copy.
			foreach (NstProsjektdeltaker item in m_Prosjektdeltaker)
			{
				nstProsjektdeltakerListe.m_Prosjektdeltaker.Add((NstProsjektdeltaker)item.Clone());
			}
			return nstProsjektdeltakerListe;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoSeqClsCol("Prosjektdeltaker", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<NstProsjektdeltaker> Prosjektdeltaker => m_Prosjektdeltaker;

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	/// <summary>
	/// Project element carrying ID, Navn, optional Beskrivelse, Valuta, optional lists and the
	/// mandatory Poster content.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstProsjektNSAvregning", "http://www.standard.no/ns3459", true, true)]
	public class NstProsjektNSAvregning : XmlCommonBase, InstProsjekt, XmlObjectInterface, ICloneable
	{
		protected string m_ID;

		protected string m_Navn;

		/// <summary>
		/// Records whether the optional Beskrivelse is present, kept apart from the text because ""
		/// is also a storable description.
		/// </summary>
		protected bool m_IsValidBeskrivelse;

		protected string m_Beskrivelse;

		protected string m_Valuta;

		protected NstProsjektdeltakerListe m_Prosjektdeltakere;

		protected NstAnbyderListe m_Anbydere;

		protected NstPostnrplan m_Postnrplan;

		protected NstEgenskapListe m_Egenskaper;

		protected NstInnholdNSAvregning m_Poster;

		public NstProsjektNSAvregning()
		{
			_elementName = "nstProsjektNSAvregning";
			Init();
		}

		public NstProsjektNSAvregning(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// The strings start as "", the optional children as null, and Poster is the only child
		/// created, as it is mandatory.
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
			m_Poster = new NstInnholdNSAvregning("Poster");
		}

		/// <summary>
		/// The strings are shared with the source since .NET strings are immutable; child objects
		/// are deep-copied when non-null.
		/// </summary>
		public override object Clone()
		{
			NstProsjektNSAvregning nstProsjektNSAvregning = new NstProsjektNSAvregning(_elementName);
			nstProsjektNSAvregning.m_ID = m_ID;
			nstProsjektNSAvregning.m_Navn = m_Navn;
			nstProsjektNSAvregning.m_Beskrivelse = m_Beskrivelse;
			nstProsjektNSAvregning.m_IsValidBeskrivelse = m_IsValidBeskrivelse;
			nstProsjektNSAvregning.m_Valuta = m_Valuta;
			nstProsjektNSAvregning.m_Prosjektdeltakere = null;
			if (m_Prosjektdeltakere != null)
			{
				nstProsjektNSAvregning.m_Prosjektdeltakere = (NstProsjektdeltakerListe)m_Prosjektdeltakere.Clone();
			}
			nstProsjektNSAvregning.m_Anbydere = null;
			if (m_Anbydere != null)
			{
				nstProsjektNSAvregning.m_Anbydere = (NstAnbyderListe)m_Anbydere.Clone();
			}
			nstProsjektNSAvregning.m_Postnrplan = null;
			if (m_Postnrplan != null)
			{
				nstProsjektNSAvregning.m_Postnrplan = (NstPostnrplan)m_Postnrplan.Clone();
			}
			nstProsjektNSAvregning.m_Egenskaper = null;
			if (m_Egenskaper != null)
			{
				nstProsjektNSAvregning.m_Egenskaper = (NstEgenskapListe)m_Egenskaper.Clone();
			}
			nstProsjektNSAvregning.m_Poster = null;
			if (m_Poster != null)
			{
				nstProsjektNSAvregning.m_Poster = (NstInnholdNSAvregning)m_Poster.Clone();
			}
			return nstProsjektNSAvregning;
		}

		protected override string TargetNamespace => "http://www.standard.no/ns3459";

		[ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.m_String, null, WhitespaceUtils.WhitespaceRule.m_Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}")]
		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				// Same collapse-then-check order as NstProsjekt.ID, with restriction index 0.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(0, value);
				m_ID = value;
			}
		}

		[ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.m_String, null, WhitespaceUtils.WhitespaceRule.m_Collapse, "", 1, -1, "", "", "", "", -1)]
		public string Navn
		{
			get
			{
				return m_Navn;
			}
			set
			{
				// Index 1 follows Navn's position after ID in this class's element order.
				value = WhitespaceUtils.Collapse(value);
				CheckElementRestriction(1, value);
				m_Navn = value;
			}
		}

		[ElementInfoSeqPrimOpt("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.m_String, null, WhitespaceUtils.WhitespaceRule.m_Preserve)]
		public string Beskrivelse
		{
			// Reading while the flag is false throws LtInvalidStateException, so callers check
			// IsValidBeskrivelse first.
			get
			{
				if (m_IsValidBeskrivelse)
				{
					return m_Beskrivelse;
				}
				throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
			}
			set
			{
				// Whitespace is preserved rather than collapsed, and any assignment, including "",
				// marks the description present.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidBeskrivelse = true;
				m_Beskrivelse = value;
			}
		}

		public bool IsValidBeskrivelse
		{
			get
			{
				return m_IsValidBeskrivelse;
			}
			set
			{
				// Only an actual change resets the text. Turning the flag on from off stores ""
				// and sets it true; turning it off also stores "" through the setter, then forces
				// the flag back to false. Setting the same value keeps the existing text.
				if (value != m_IsValidBeskrivelse)
				{
					Beskrivelse = "";
					m_IsValidBeskrivelse = value;
				}
			}
		}

		/// <summary>
		/// The pattern asks for exactly three uppercase letters, e.g. "EUR"; collapsing does not
		/// change case, so "eur" fails the check.
		/// </summary>
		[ElementInfoSeqPrimMnd("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.m_String, null, WhitespaceUtils.WhitespaceRule.m_Collapse, "\\p{Lu}{3}")]
		public string Valuta
		{
			get
			{
				return m_Valuta;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				// Index 3 matches Valuta's position after ID 0, Navn 1 and Beskrivelse 2.
				CheckElementRestriction(3, value);
				m_Valuta = value;
			}
		}

		[ElementInfoSeqClsOpt("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstProsjektdeltakerListe))]
		public NstProsjektdeltakerListe Prosjektdeltakere
		{
			get
			{
				return m_Prosjektdeltakere;
			}
			set
			{
				// Null removes the optional list; a non-null list is renamed "Prosjektdeltakere"
				// and stored by reference.
				if (value == null)
				{
					m_Prosjektdeltakere = null;
					return;
				}
				SetElementName(value, "Prosjektdeltakere");
				m_Prosjektdeltakere = value;
			}
		}

		[ElementInfoSeqClsOpt("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstAnbyderListe))]
		public NstAnbyderListe Anbydere
		{
			get
			{
				return m_Anbydere;
			}
			set
			{
				// Same optional-child pattern: null clears the field, and any other value is
				// renamed "Anbydere" first.
				if (value == null)
				{
					m_Anbydere = null;
					return;
				}
				SetElementName(value, "Anbydere");
				m_Anbydere = value;
			}
		}

		[ElementInfoSeqClsOpt("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstPostnrplan))]
		public NstPostnrplan Postnrplan
		{
			get
			{
				return m_Postnrplan;
			}
			set
			{
				// Null clears the optional plan; a value is renamed "Postnrplan" before being
				// stored.
				if (value == null)
				{
					m_Postnrplan = null;
					return;
				}
				SetElementName(value, "Postnrplan");
				m_Postnrplan = value;
			}
		}

		[ElementInfoSeqClsOpt("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstEgenskapListe))]
		public NstEgenskapListe Egenskaper
		{
			get
			{
				return m_Egenskaper;
			}
			set
			{
				// Null clears the optional list; a value is renamed "Egenskaper" before being
				// stored.
				if (value == null)
				{
					m_Egenskaper = null;
					return;
				}
				SetElementName(value, "Egenskaper");
				m_Egenskaper = value;
			}
		}

		[ElementInfoSeqClsMnd("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(NstInnholdNSAvregning), true)]
		public NstInnholdNSAvregning Poster
		{
			get
			{
				return m_Poster;
			}
			set
			{
				// Poster is mandatory, so the null check runs before storing and only a non-null
				// value is renamed "Poster".
				Throw_IfPropertyIsNull(value, "Poster");
				if (value != null)
				{
					SetElementName(value, "Poster");
				}
				m_Poster = value;
			}
		}

		public override string Namespace => "http://www.standard.no/ns3459";

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
