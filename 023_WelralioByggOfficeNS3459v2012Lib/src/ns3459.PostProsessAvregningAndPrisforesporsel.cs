/*
 * Two classes map XML elements in the ns3459 namespace to objects. Each object holds a string ID
 * and a post number, plus optional child objects for parts, properties, code, extra code, heading,
 * text, comment, internal comment and price info. Constructors set the element name and then call
 * Init to reset every field. String setters collapse whitespace and check the value, and class
 * setters give each child its element name before storing it. Clone rebuilds an instance with the
 * same element name and clones each non-null child. The second class uses a different price info
 * type and makes Postnrdeler mandatory, creating an empty list for it in Init.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	/// <summary>
	/// Marks the class as a sequence of child elements, with element name nstPostProsessAvregning
	/// in the ns3459 namespace; the serializer is driven by these attributes and not by the field
	/// order.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.ClassElement, "nstPostProsessAvregning", "http://www.standard.no/ns3459", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
	public class NstPostProsessAvregning : XmlCommonBase, InstPost, XmlObjectInterface, ICloneable
	{
		/// <summary>
		/// Holds the ID after whitespace collapsing; after Init it is an empty string.
		/// </summary>
		protected string m_ID;
		protected string m_Postnr;
		/// <summary>
		/// In this class the parts list starts out null, so it is left out until a caller assigns
		/// one; the second class creates it in Init instead.
		/// </summary>
		protected NstPostnrdelListe m_Postnrdeler;
		protected NstEgenskapListe m_Egenskaper;
		protected NstKodeProsess m_Kode;
		protected NstTilleggskode m_Tilleggskode;
		protected NstTekst m_Overskrift;
		protected NstTekst m_Tekst;
		protected NstTekst m_Kommentar;
		protected NstTekst m_InternKommentar;
		/// <summary>
		/// The price info field is the only field whose type differs from
		/// NstPostProsessPrisforesporsel, which uses NstPrisinfoPrisforesporsel.
		/// </summary>
		protected NstPrisinfoAvregning m_Prisinfo;

		/// <summary>
		/// The default constructor uses the type's own element name; the element name must be set
		/// before Init runs.
		/// </summary>
		public NstPostProsessAvregning() : base()
		{
			_elementName = "nstPostProsessAvregning";
			Init();
		}
		
		/// <summary>
		/// Lets the same class be read or written under another element name; Clone uses it so that
		/// the copy keeps the source's name.
		/// </summary>
		public NstPostProsessAvregning(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise the elements in the object with default values.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Init writes the fields directly instead of going through the setters, so the empty
			// defaults are neither collapsed nor passed to CheckElementRestriction.
			m_ID = "";
			m_Postnr = "";
			// All children start null here, so a new object has no optional elements until the
			// matching setters are called.
			m_Postnrdeler = null;
			m_Egenskaper = null;
			m_Kode = null;
			m_Tilleggskode = null;
			m_Overskrift = null;
			m_Tekst = null;
			m_Kommentar = null;
			m_InternKommentar = null;
			m_Prisinfo = null;
		}

		/// <summary>
		/// Deep copy the object.
		/// This returns a clone of the XmlObject.
		/// </summary>
		/// <returns>Object</returns>
		public override object Clone()
		{
			// Create a cloned object
			NstPostProsessAvregning objectClone = new NstPostProsessAvregning(_elementName);
			// Strings are immutable in .NET, so sharing the ID and post number between the copy
			// and the source is enough.
			objectClone.m_ID = m_ID;
			objectClone.m_Postnr = m_Postnr;
			// Each child field is set to null first and then replaced by the child's own Clone
			// result only when the source has one. As a result the copy never shares a child
			// object with the source.
			objectClone.m_Postnrdeler = null;
			if (m_Postnrdeler != null)
			{
				objectClone.m_Postnrdeler = (NstPostnrdelListe)m_Postnrdeler.Clone();
			}
			objectClone.m_Egenskaper = null;
			if (m_Egenskaper != null)
			{
				objectClone.m_Egenskaper = (NstEgenskapListe)m_Egenskaper.Clone();
			}
			objectClone.m_Kode = null;
			if (m_Kode != null)
			{
				objectClone.m_Kode = (NstKodeProsess)m_Kode.Clone();
			}
			objectClone.m_Tilleggskode = null;
			if (m_Tilleggskode != null)
			{
				objectClone.m_Tilleggskode = (NstTilleggskode)m_Tilleggskode.Clone();
			}
			objectClone.m_Overskrift = null;
			if (m_Overskrift != null)
			{
				objectClone.m_Overskrift = (NstTekst)m_Overskrift.Clone();
			}
			objectClone.m_Tekst = null;
			if (m_Tekst != null)
			{
				objectClone.m_Tekst = (NstTekst)m_Tekst.Clone();
			}
			objectClone.m_Kommentar = null;
			if (m_Kommentar != null)
			{
				objectClone.m_Kommentar = (NstTekst)m_Kommentar.Clone();
			}
			objectClone.m_InternKommentar = null;
			if (m_InternKommentar != null)
			{
				objectClone.m_InternKommentar = (NstTekst)m_InternKommentar.Clone();
			}
			objectClone.m_Prisinfo = null;
			if (m_Prisinfo != null)
			{
				objectClone.m_Prisinfo = (NstPrisinfoAvregning)m_Prisinfo.Clone();
			}
			// The copy is built from fields, not setters, so no restriction checks or element
			// renaming happen while cloning.
			return objectClone;
		}

		/// <summary>
		/// Gets the target namespace for this class.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.standard.no/ns3459";
			}
		}

		/// <summary>
		/// The pattern in this attribute asks for five groups of 8, 4, 4, 4 and 12 characters drawn
		/// from the listed set, joined by hyphens.
		/// </summary>
		[ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				// Whitespace is collapsed before the check, so the string that is checked is the
				// same string that is stored. Leading or trailing spaces around an otherwise valid
				// ID do not cause a rejection.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
				base.CheckElementRestriction(0, value);
				m_ID = value;
			}
		}

		[ElementInfoSeqPrimMndAttribute("Postnr", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", 1, -1, "", "", "", "", -1)]
		public string Postnr
		{
			get
			{
				return m_Postnr;
			}
			set
			{
				// Works the same way as the ID setter but passes index 1, and this element's
				// attribute gives no pattern.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
				base.CheckElementRestriction(1, value);
				m_Postnr = value;
			}
		}

		/// <summary>
		/// Optional class element: when the field is null, no Postnrdeler element is expected.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Postnrdeler", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstPostnrdelListe))]
		public NstPostnrdelListe Postnrdeler
		{
			get
			{
				return m_Postnrdeler;
			}
			set
			{
				// Assigning null clears the element and skips SetElementName, which is only ever
				// called on a real object.
				if (value == null)
				{
					m_Postnrdeler = null;
				}
				else
				{
					// The child is renamed to this element's name first. A list built under
					// another name is therefore written as Postnrdeler once it is assigned here.
					base.SetElementName(value, "Postnrdeler");
					// The object is stored as given and not copied, so any later change the caller
					// makes to it shows up in this object.
					m_Postnrdeler = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstEgenskapListe))]
		public NstEgenskapListe Egenskaper
		{
			get
			{
				return m_Egenskaper;
			}
			set
			{
				if (value == null)
				{
					m_Egenskaper = null;
				}
				else
				{
					base.SetElementName(value, "Egenskaper");
					m_Egenskaper = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Kode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstKodeProsess))]
		public NstKodeProsess Kode
		{
			get
			{
				return m_Kode;
			}
			set
			{
				if (value == null)
				{
					m_Kode = null;
				}
				else
				{
					base.SetElementName(value, "Kode");
					m_Kode = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Tilleggskode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTilleggskode))]
		public NstTilleggskode Tilleggskode
		{
			get
			{
				return m_Tilleggskode;
			}
			set
			{
				if (value == null)
				{
					m_Tilleggskode = null;
				}
				else
				{
					base.SetElementName(value, "Tilleggskode");
					m_Tilleggskode = value;
				}
			}
		}

		/// <summary>
		/// Overskrift, Tekst, Kommentar and InternKommentar all use NstTekst. Only the name set in
		/// each setter, and the attribute, tells them apart.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Overskrift", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Overskrift
		{
			get
			{
				return m_Overskrift;
			}
			set
			{
				if (value == null)
				{
					m_Overskrift = null;
				}
				else
				{
					base.SetElementName(value, "Overskrift");
					m_Overskrift = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Tekst", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Tekst
		{
			get
			{
				return m_Tekst;
			}
			set
			{
				if (value == null)
				{
					m_Tekst = null;
				}
				else
				{
					base.SetElementName(value, "Tekst");
					m_Tekst = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Kommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Kommentar
		{
			get
			{
				return m_Kommentar;
			}
			set
			{
				if (value == null)
				{
					m_Kommentar = null;
				}
				else
				{
					base.SetElementName(value, "Kommentar");
					m_Kommentar = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("InternKommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst InternKommentar
		{
			get
			{
				return m_InternKommentar;
			}
			set
			{
				if (value == null)
				{
					m_InternKommentar = null;
				}
				else
				{
					base.SetElementName(value, "InternKommentar");
					m_InternKommentar = value;
				}
			}
		}

		/// <summary>
		/// Price info for this class; it follows the same null-clears, otherwise rename-then-store
		/// rule as the other optional children.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Prisinfo", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstPrisinfoAvregning))]
		public NstPrisinfoAvregning Prisinfo
		{
			get
			{
				return m_Prisinfo;
			}
			set
			{
				if (value == null)
				{
					m_Prisinfo = null;
				}
				else
				{
					base.SetElementName(value, "Prisinfo");
					m_Prisinfo = value;
				}
			}
		}

		/// <summary>
		/// Gets the namespace that contains XML schema for the object.
		/// </summary>
		public override string Namespace
		{
			// Returns the same namespace string as TargetNamespace, so the two must be changed
			// together.
			get
			{
				return "http://www.standard.no/ns3459";
			}
		}
		
		/// <summary>
		/// Hands back this object itself as its XmlObjectBase, with no wrapper.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// Same layout and member order as NstPostProsessAvregning. It differs only in its element
	/// name, its price info type, and in treating Postnrdeler as mandatory.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.ClassElement, "nstPostProsessPrisforesporsel", "http://www.standard.no/ns3459", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
	public class NstPostProsessPrisforesporsel : XmlCommonBase, InstPost, XmlObjectInterface, ICloneable
	{
		protected string m_ID;
		protected string m_Postnr;
		protected NstPostnrdelListe m_Postnrdeler;
		protected NstEgenskapListe m_Egenskaper;
		protected NstKodeProsess m_Kode;
		protected NstTilleggskode m_Tilleggskode;
		protected NstTekst m_Overskrift;
		protected NstTekst m_Tekst;
		protected NstTekst m_Kommentar;
		protected NstTekst m_InternKommentar;
		/// <summary>
		/// Uses the price request type instead of the settlement type used by the first class.
		/// </summary>
		protected NstPrisinfoPrisforesporsel m_Prisinfo;

		public NstPostProsessPrisforesporsel() : base()
		{
			_elementName = "nstPostProsessPrisforesporsel";
			Init();
		}
		
		/// <summary>
		/// Init must run after the element name is set, because Init builds the Postnrdeler list
		/// for this object.
		/// </summary>
		public NstPostProsessPrisforesporsel(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise the elements in the object with default values.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ID = "";
			m_Postnr = "";
			// A new object already holds an empty parts list named Postnrdeler, so the mandatory
			// element is present from the start.
			m_Postnrdeler = new NstPostnrdelListe("Postnrdeler");
			m_Egenskaper = null;
			m_Kode = null;
			m_Tilleggskode = null;
			m_Overskrift = null;
			m_Tekst = null;
			m_Kommentar = null;
			m_InternKommentar = null;
			m_Prisinfo = null;
		}

		/// <summary>
		/// Deep copy the object.
		/// This returns a clone of the XmlObject.
		/// </summary>
		/// <returns>Object</returns>
		public override object Clone()
		{
			// Create a cloned object
			NstPostProsessPrisforesporsel objectClone = new NstPostProsessPrisforesporsel(_elementName);
			objectClone.m_ID = m_ID;
			objectClone.m_Postnr = m_Postnr;
			// The copy's constructor has already created an empty list through Init. Setting null
			// here discards that list, so the copy mirrors the source exactly, including a null
			// value.
			objectClone.m_Postnrdeler = null;
			if (m_Postnrdeler != null)
			{
				objectClone.m_Postnrdeler = (NstPostnrdelListe)m_Postnrdeler.Clone();
			}
			objectClone.m_Egenskaper = null;
			if (m_Egenskaper != null)
			{
				objectClone.m_Egenskaper = (NstEgenskapListe)m_Egenskaper.Clone();
			}
			objectClone.m_Kode = null;
			if (m_Kode != null)
			{
				objectClone.m_Kode = (NstKodeProsess)m_Kode.Clone();
			}
			objectClone.m_Tilleggskode = null;
			if (m_Tilleggskode != null)
			{
				objectClone.m_Tilleggskode = (NstTilleggskode)m_Tilleggskode.Clone();
			}
			objectClone.m_Overskrift = null;
			if (m_Overskrift != null)
			{
				objectClone.m_Overskrift = (NstTekst)m_Overskrift.Clone();
			}
			objectClone.m_Tekst = null;
			if (m_Tekst != null)
			{
				objectClone.m_Tekst = (NstTekst)m_Tekst.Clone();
			}
			objectClone.m_Kommentar = null;
			if (m_Kommentar != null)
			{
				objectClone.m_Kommentar = (NstTekst)m_Kommentar.Clone();
			}
			objectClone.m_InternKommentar = null;
			if (m_InternKommentar != null)
			{
				objectClone.m_InternKommentar = (NstTekst)m_InternKommentar.Clone();
			}
			objectClone.m_Prisinfo = null;
			if (m_Prisinfo != null)
			{
				// The price info is cast to NstPrisinfoPrisforesporsel, matching the field type of
				// this class.
				objectClone.m_Prisinfo = (NstPrisinfoPrisforesporsel)m_Prisinfo.Clone();
			}
			return objectClone;
		}

		/// <summary>
		/// Gets the target namespace for this class.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.standard.no/ns3459";
			}
		}

		/// <summary>
		/// The ID rules match those of the first class: the same pattern, whitespace collapsing,
		/// and check index 0.
		/// </summary>
		[ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
				base.CheckElementRestriction(0, value);
				m_ID = value;
			}
		}

		[ElementInfoSeqPrimMndAttribute("Postnr", "http://www.standard.no/ns3459", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.XmlString, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "", 1, -1, "", "", "", "", -1)]
		public string Postnr
		{
			get
			{
				return m_Postnr;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(value);
				base.CheckElementRestriction(1, value);
				m_Postnr = value;
			}
		}

		/// <summary>
		/// Unlike the first class, this attribute marks Postnrdeler as a mandatory class element.
		/// </summary>
		[ElementInfoSeqClsMndAttribute("Postnrdeler", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstPostnrdelListe), true)]
		public NstPostnrdelListe Postnrdeler
		{
			get
			{
				return m_Postnrdeler;
			}
			set
			{
				// The value goes to Throw_IfPropertyIsNull before anything is stored. The element
				// name is set only on a non-null value, and the field is then assigned.
				Throw_IfPropertyIsNull(value, "Postnrdeler");
				if (value != null)
				{
					base.SetElementName(value, "Postnrdeler");
				}
				m_Postnrdeler = value;
			}
		}

		/// <summary>
		/// From here on, the children are optional just as in the first class: null clears the
		/// field, and any other value is renamed and then stored.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstEgenskapListe))]
		public NstEgenskapListe Egenskaper
		{
			get
			{
				return m_Egenskaper;
			}
			set
			{
				if (value == null)
				{
					m_Egenskaper = null;
				}
				else
				{
					base.SetElementName(value, "Egenskaper");
					m_Egenskaper = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Kode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstKodeProsess))]
		public NstKodeProsess Kode
		{
			get
			{
				return m_Kode;
			}
			set
			{
				if (value == null)
				{
					m_Kode = null;
				}
				else
				{
					base.SetElementName(value, "Kode");
					m_Kode = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Tilleggskode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTilleggskode))]
		public NstTilleggskode Tilleggskode
		{
			get
			{
				return m_Tilleggskode;
			}
			set
			{
				if (value == null)
				{
					m_Tilleggskode = null;
				}
				else
				{
					base.SetElementName(value, "Tilleggskode");
					m_Tilleggskode = value;
				}
			}
		}

		/// <summary>
		/// The heading is one of four NstTekst children. Assigning one NstTekst object to two of
		/// them would leave both fields holding that same object.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Overskrift", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Overskrift
		{
			get
			{
				return m_Overskrift;
			}
			set
			{
				if (value == null)
				{
					m_Overskrift = null;
				}
				else
				{
					base.SetElementName(value, "Overskrift");
					m_Overskrift = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Tekst", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Tekst
		{
			get
			{
				return m_Tekst;
			}
			set
			{
				if (value == null)
				{
					m_Tekst = null;
				}
				else
				{
					base.SetElementName(value, "Tekst");
					m_Tekst = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("Kommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst Kommentar
		{
			get
			{
				return m_Kommentar;
			}
			set
			{
				if (value == null)
				{
					m_Kommentar = null;
				}
				else
				{
					base.SetElementName(value, "Kommentar");
					m_Kommentar = value;
				}
			}
		}

		[ElementInfoSeqClsOptAttribute("InternKommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstTekst))]
		public NstTekst InternKommentar
		{
			get
			{
				return m_InternKommentar;
			}
			set
			{
				if (value == null)
				{
					m_InternKommentar = null;
				}
				else
				{
					base.SetElementName(value, "InternKommentar");
					m_InternKommentar = value;
				}
			}
		}

		/// <summary>
		/// A null value removes the price info. Any other value is renamed to Prisinfo and stored
		/// by reference.
		/// </summary>
		[ElementInfoSeqClsOptAttribute("Prisinfo", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.ClassElement, typeof(NstPrisinfoPrisforesporsel))]
		public NstPrisinfoPrisforesporsel Prisinfo
		{
			get
			{
				return m_Prisinfo;
			}
			set
			{
				if (value == null)
				{
					m_Prisinfo = null;
				}
				else
				{
					base.SetElementName(value, "Prisinfo");
					m_Prisinfo = value;
				}
			}
		}

		/// <summary>
		/// Gets the namespace that contains XML schema for the object.
		/// </summary>
		public override string Namespace
		{
			// Keep this string in line with TargetNamespace and with the namespace in the
			// attributes above.
			get
			{
				return "http://www.standard.no/ns3459";
			}
		}
		
		/// <summary>
		/// As in the first class, this object serves as its own base object.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

}
