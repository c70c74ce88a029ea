/*
 * Defines two XML-bound data classes for the NS 3459 namespace: a text value with optional RTF and
 * HTML forms, and an additional code that can carry such a text. It also defines interfaces for
 * further element types and two tables that map qualified element names to class ids. Each class
 * keeps its data in protected fields that Init resets, and its properties are tagged with
 * attributes giving element name, type and whitespace rule. Setters normalize whitespace and, for
 * codes, run restriction checks before storing. Optional values pair a field with an IsValid flag,
 * and Clone builds a new instance under the same element name that copies each field the class
 * declares.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 // tns: http://www.standard.no/ns3459
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using LiquidTechnologies.Runtime.Net40;

	#region Class Definitions.
	/// <summary>
	/// Text holder. Uformatert has no validity flag and starts empty, RTF and HTML are optional,
	/// and OriginalFormat is an attribute that defaults to Uformatert.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Undefined, // GroupType
		XmlObjectBase.XmlElementType.Undefined, // ElementType
		"nstTekst", // ElementName
		"http://www.standard.no/ns3459", // ElementNamespace
		true, // Derived
		false, // SimpleContent
		Conversions.ConversionType.None, // PrimitiveType
		null, // ValidationPattern
		false ) ] // Abstract
	public class NstTekst : XmlCommonBase
	{
		// Attributes:
		protected Enumerations.NseTekstformat m_OriginalFormat;
		/// <summary>
		/// Init sets this flag true, so OriginalFormat can be read on a fresh object without
		/// throwing.
		/// </summary>
		protected bool m_IsValidOriginalFormat;

		// Simple Members:
		protected string m_Uformatert;
		/// <summary>
		/// RTF and HTML each pair with a flag that starts false; their getters throw until a value
		/// is assigned or the flag is set true.
		/// </summary>
		protected bool m_IsValidRTF;
		protected string m_RTF;
		protected bool m_IsValidHTML;
		protected string m_HTML;

		// Constructors:
		public NstTekst()
		{
			_elementName = "nstTekst";
			Init();
		}

		/// <summary>
		/// Clone uses this overload so the copy keeps the source's element name.
		/// </summary>
		public NstTekst( string elementName )
		{
			_elementName = elementName;
			Init();
		}

		// Methods:
		protected override void Init()
		{
			// Both constructors call Init, so every new instance starts with empty text, the
			// Uformatert format marked valid, and both optional bodies empty and marked absent.
			Registration.iRegistrationIndicator = 0;
			m_OriginalFormat = Enumerations.NseTekstformat.Uformatert;
			m_IsValidOriginalFormat = true;
			m_Uformatert = "";
			m_RTF = "";
			m_IsValidRTF = false;
			m_HTML = "";
			m_IsValidHTML = false;
		}

		public override object Clone()
		{
			// This constructor runs Init, after which each field below is overwritten. Strings are
			// immutable, so the copy and the original can share them without an edit to one
			// showing in the other.
			NstTekst newCopy = new NstTekst(_elementName);

			// Attributes:
			newCopy.m_OriginalFormat = m_OriginalFormat;
			newCopy.m_IsValidOriginalFormat = m_IsValidOriginalFormat;

			// Simple Members:
			newCopy.m_Uformatert  = m_Uformatert;
			newCopy.m_RTF = m_RTF;
			newCopy.m_IsValidRTF  = m_IsValidRTF;
			newCopy.m_HTML = m_HTML;
			newCopy.m_IsValidHTML  = m_IsValidHTML;

			return newCopy;
		}

		protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; } }

		#region Attribute Properties.
		[AttributeInfoEnum("OriginalFormat", "", "IsValidOriginalFormat", typeof(Enumerations), "NseTekstformatFromString", "NseTekstformatToString", "Uformatert" )]
		public Enumerations.NseTekstformat OriginalFormat
		{
			get
			{
				if (!m_IsValidOriginalFormat)
				{
					throw new LtInvalidStateException("The Property OriginalFormat is not valid. Set OriginalFormatValid = true");
				}
				return m_OriginalFormat;
			}
			set
			{
				m_OriginalFormat = value;
				m_IsValidOriginalFormat = true;
			}
		}
		
		/// <summary>
		/// Changing the flag first resets the value to Uformatert, and the OriginalFormat setter
		/// sets the flag true, so the final assignment decides the flag. Setting false when it was
		/// true leaves format Uformatert with the flag false, while setting the current value
		/// changes nothing and keeps the stored format.
		/// </summary>
		public bool IsValidOriginalFormat { get { return m_IsValidOriginalFormat; } set { if (value != m_IsValidOriginalFormat) { OriginalFormat = Enumerations.NseTekstformat.Uformatert; m_IsValidOriginalFormat = value; } } }

		#endregion

		#region Element Properties.
		[ElementInfoSeqPrimMnd("Uformatert", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			null, // Type
			Conversions.ConversionType.String, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Preserve, // WhitespaceRule
			"", // DefaultValue
			-1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public string Uformatert 
		{ 
			get 
			{ 
				return m_Uformatert; 
			} 
			set 
			{ 
				// Applies the same Preserve rule that the attribute above declares for this
				// element.
				value = WhitespaceUtils.Preserve(value);
				m_Uformatert = value; 
			} 
		} 

		[ElementInfoSeqPrimOpt("RTF", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			"IsValidRTF", // InvalidName
			null, // Type
			Conversions.ConversionType.String, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Preserve, // WhitespaceRule
			"", // DefaultValue
			-1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public string RTF 
		{ 
			get 
			{ 
				// Reading while absent throws rather than returning the stored empty string.
				if (!m_IsValidRTF)
				{
					throw new LtInvalidStateException("The Property RTF is not valid. Set RTFValid = true");
				}
				return m_RTF; 
			} 
			set 
			{ 
				value = WhitespaceUtils.Preserve(value);
				// Assigning any value, including an empty string, marks RTF present.
				m_IsValidRTF = true;
				m_RTF = value; 
			} 
		}
		 
		/// <summary>
		/// Toggling the flag first clears RTF through its setter, which sets the flag true, and the
		/// next step stores the requested value. Turning the flag on therefore yields an empty but
		/// present RTF, and turning it off discards the old text.
		/// </summary>
		public bool IsValidRTF { get { return m_IsValidRTF; } set { if (value != m_IsValidRTF) { RTF = ""; m_IsValidRTF = value; } } }

		[ElementInfoSeqPrimOpt("HTML", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			"IsValidHTML", // InvalidName
			null, // Type
			Conversions.ConversionType.String, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Preserve, // WhitespaceRule
			"", // DefaultValue
			-1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public string HTML 
		{ 
			get 
			{ 
				if (!m_IsValidHTML)
				{
					throw new LtInvalidStateException("The Property HTML is not valid. Set HTMLValid = true");
				}
				return m_HTML; 
			} 
			set 
			{ 
				value = WhitespaceUtils.Preserve(value);
				m_IsValidHTML = true;
				m_HTML = value; 
			} 
		}
		 
		/// <summary>
		/// Same toggle rule as IsValidRTF: any change empties HTML before the flag takes the
		/// requested value.
		/// </summary>
		public bool IsValidHTML { get { return m_IsValidHTML; } set { if (value != m_IsValidHTML) { HTML = ""; m_IsValidHTML = value; } } }

		#endregion

		#region XmlObject Implementation.
		public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
		/// <summary>
		/// No separate base object is kept, so the instance returns itself.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion

	}

	/// <summary>
	/// Additional code with ID and Type strings, a LeggesTil boolean, and an optional nested
	/// NstTekst held by reference.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Undefined, // GroupType
		XmlObjectBase.XmlElementType.Undefined, // ElementType
		"nstTilleggskode", // ElementName
		"http://www.standard.no/ns3459", // ElementNamespace
		true, // Derived
		false, // SimpleContent
		Conversions.ConversionType.None, // PrimitiveType
		null, // ValidationPattern
		false ) ] // Abstract
	public class NstTilleggskode : XmlCommonBase
	{
		// Simple Members:
		protected string m_ID;
		protected string m_Type;
		/// <summary>
		/// Init fills this from the fixed default "0", which XML Schema reads as false.
		/// </summary>
		protected bool m_LeggesTil; // DefaultFixed("0")

		// Complex Members:
		protected NstTekst m_Tekst;

		// Constructors:
		public NstTilleggskode()
		{
			_elementName = "nstTilleggskode";
			Init();
		}

		public NstTilleggskode( string elementName )
		{
			_elementName = elementName;
			Init();
		}

		// Methods:
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_ID = "";
			m_Type = "";
			m_LeggesTil = Conversions.booleanFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			// A null Tekst means the element is absent, and both Clone and the Tekst setter treat
			// null that way.
			m_Tekst = null;
		}

		public override object Clone()
		{
			NstTilleggskode newCopy = new NstTilleggskode(_elementName);

			// Simple Members:
			newCopy.m_ID = m_ID;
			newCopy.m_Type = m_Type;
			newCopy.m_LeggesTil = m_LeggesTil;

			// Complex Members:
			newCopy.m_Tekst = null;
			// The nested text is cloned, not shared, so editing the copy's Tekst leaves the
			// original's untouched; a null Tekst stays null.
			if (m_Tekst != null)
			{
				newCopy.m_Tekst = (NstTekst)m_Tekst.Clone();
			}

			return newCopy;
		}

		protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; } }

		#region Element Properties.
		[ElementInfoSeqPrimMnd("ID", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			null, // Type
			Conversions.ConversionType.String, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Collapse, // WhitespaceRule
			"", // DefaultValue
			1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public string ID 
		{ 
			get 
			{ 
				return m_ID; 
			} 
			set 
			{ 
				// Whitespace is collapsed before the restriction check, so the check sees the
				// normalized value, and m_ID is assigned only after CheckElementRestriction
				// returns.
				value = WhitespaceUtils.Collapse(value);
				// Restriction 0:
				CheckElementRestriction(0, value);
				m_ID = value; 
			} 
		} 

		[ElementInfoSeqPrimMnd("Type", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			null, // Type
			Conversions.ConversionType.String, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Collapse, // WhitespaceRule
			"", // DefaultValue
			1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public string Type 
		{ 
			get 
			{ 
				return m_Type; 
			} 
			set 
			{ 
				// Same order as ID, but checked against restriction index 1.
				value = WhitespaceUtils.Collapse(value);
				// Restriction 1:
				CheckElementRestriction(1, value);
				m_Type = value; 
			} 
		} 

		[ElementInfoSeqPrimMnd("LeggesTil", // ElementName
			"http://www.standard.no/ns3459", // ElementNamespace
			null, // Type
			Conversions.ConversionType.Boolean, // PrimitiveType
			null, // Pattern
			WhitespaceUtils.WhitespaceRule.Collapse, // WhitespaceRule
			"", // DefaultValue
			-1, // Min
			-1, // Max
			"", // ComplexMemberName
			"", // ComplexMemberType
			"", // Balance
			"", // Dimensions
			-1 ) ] // Restriction Index
		public bool LeggesTil 
		{ 
			get 
			{ 
				return m_LeggesTil; 
			} 
			set 
			{ 
				// The value is already a bool, so no whitespace or restriction step runs here.
				m_LeggesTil = value; 
			} 
		} 

		#endregion

		#region Complex Element Properties.
		[ElementInfoSeqClsOpt("Tekst", "http://www.standard.no/ns3459", // ElementName - Namespace
			XmlElementType.Undefined, // ElementType
			typeof(NstTekst) )] 
		public NstTekst Tekst 
		{ 
			get 
			{ 
				return m_Tekst; 
			} 
			set 
			{ 
				// A null clears the element and returns before SetElementName could receive it.
				if (value == null)
				{
					m_Tekst = null;
					return;
				}
				// The caller's object is passed to SetElementName with "Tekst" and then stored
				// itself, not a copy, so later edits to that object show up here.
				this.SetElementName(value, "Tekst");
				m_Tekst = value; 
			} 
		} 

		#endregion

		#region XmlObject Implementation.
		public override string Namespace { get { return "http://www.standard.no/ns3459"; } }
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion

	}
	#endregion
}
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 // tns: http://www.standard.no/ns3459
{
	#region IXmlObject Interface Definitions.
	/// <summary>
	/// Interfaces for further element types; each extends the runtime's XML object interface and
	/// ICloneable, so implementers must supply Clone.
	/// </summary>
	public interface InstMatrisevalg : LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
	{
		// Simple Elements:
		string Stikkord { get; set; } 
	}

	/// <summary>
	/// Optional members follow the pattern of the classes above and are each paired with an IsValid
	/// flag; Navn has no flag.
	/// </summary>
	public interface InstNavnOgAdresse : LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
	{
		// Simple Elements:
		string Navn { get; set; } 
		string Gateadresse { get; set; } 
		bool IsValidGateadresse { get; set; }
		string Postadresse { get; set; } 
		bool IsValidPostadresse { get; set; }
		string Postnr { get; set; } 
		bool IsValidPostnr { get; set; }
		string Poststed { get; set; } 
		bool IsValidPoststed { get; set; }
		string Land { get; set; } 
		bool IsValidLand { get; set; }
		string Telefon { get; set; } 
		bool IsValidTelefon { get; set; }
		string Telefax { get; set; } 
		bool IsValidTelefax { get; set; }
		string Epost { get; set; } 
		bool IsValidEpost { get; set; }
		string Web { get; set; } 
		bool IsValidWeb { get; set; }
	}

	public interface InstPost : LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
	{
		// Simple Elements:
		string ID { get; set; } 
	}

	/// <summary>
	/// Each of the three members has its own validity flag.
	/// </summary>
	public interface InstPrisinfo : LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
	{
		// Simple Elements:
		string AlternativID { get; set; } 
		bool IsValidAlternativID { get; set; }
		string Valuta { get; set; } 
		bool IsValidValuta { get; set; }
		string Mengderegel { get; set; } 
		bool IsValidMengderegel { get; set; }
	}

	public interface InstProsjekt : LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
	{
		// Simple Elements:
		string ID { get; set; } 
	}



	#endregion
}
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
	using LiquidTechnologies.Runtime.Net40;

	#region Declarations
	/// <summary>
	/// Holds two tables whose keys join the namespace and the local element name with a colon and
	/// whose values are class ids from NamespacesList.GetInternalClassId. Both tables are static
	/// and filled once with entries for nstTekst and nstTilleggskode.
	/// </summary>
	internal class REGISTRATION
	{
		#region XmlElement Mapping
		// Mapping from all fullypathed elementnames to element class
		internal static System.Collections.Generic.Dictionary<string, int> s_DeserializationMapping = new System.Collections.Generic.Dictionary<string, int> 
		{
			{ "http://www.standard.no/ns3459:nstTekst", NamespacesList.GetInternalClassId("Welralio.ByggOffice.NS3459.v2012", "ns3459", "nstTekst")},
			{ "http://www.standard.no/ns3459:nstTilleggskode", NamespacesList.GetInternalClassId("Welralio.ByggOffice.NS3459.v2012", "ns3459", "nstTilleggskode")}
		};
		/// <summary>
		/// Built with the same keys and lookups as s_DeserializationMapping but as a separate
		/// dictionary, so adding an entry to one leaves the other unchanged.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, int> s_SerializationMapping = new System.Collections.Generic.Dictionary<string, int> 
		{
			{ "http://www.standard.no/ns3459:nstTekst", NamespacesList.GetInternalClassId("Welralio.ByggOffice.NS3459.v2012", "ns3459", "nstTekst")},
			{ "http://www.standard.no/ns3459:nstTilleggskode", NamespacesList.GetInternalClassId("Welralio.ByggOffice.NS3459.v2012", "ns3459", "nstTilleggskode")}
		};
		#endregion


	}
	#endregion
}
