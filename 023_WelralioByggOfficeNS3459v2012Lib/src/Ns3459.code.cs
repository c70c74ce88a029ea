/*
 * Three classes bind a project element of the ns3459 XML schema to objects, one each for the
 * NSPrisforesporsel, NSPristilbud and NSProsjektdata variants. The variants differ only in the
 * type of their Poster content and in whether Postnrplan is required. Each constructor stores the
 * element name and calls Init, which empties the strings, leaves optional children null and
 * creates the required children, so a new object already holds every mandatory child. String
 * setters normalise whitespace before calling CheckElementRestriction, and child setters pass the
 * child to SetElementName before storing it. Clone rebuilds the tree by cloning each non-null
 * child, and Beskrivelse can be read only while its validity flag is set.
 */
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
using System;
using LiquidTechnologies.Runtime.Net40;

/// <summary>
/// The attribute binds the class to element nstProsjektNSPrisforesporsel in the ns3459 namespace,
/// and the parameterless constructor uses the same name as its default element name.
/// </summary>
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.NotGroup, XmlObjectBase.XmlElementType.NotProperty, "nstProsjektNSPrisforesporsel", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.type_none, null, false)]
public class NstProsjektNSPrisforesporsel : XmlCommonBase, InstProsjekt, XmlObjectInterface, ICloneable
{
   /// <summary>
   /// Init writes this field directly, so its empty default never goes through the collapse and
   /// pattern check in the ID setter; only values assigned through the property are checked.
   /// </summary>
   protected string m_ID;
   protected string m_Navn;
   /// <summary>
   /// Tracks whether Beskrivelse has a value. While it is false the getter throws, and Clone copies
   /// it together with the text so the copy keeps the same state.
   /// </summary>
   protected bool m_IsValidBeskrivelse;
   protected string m_Beskrivelse;
   protected string m_Valuta;
   /// <summary>
   /// The optional children (those with Opt attributes) start null and can be set back to null
   /// through their setters.
   /// </summary>
   protected NstProsjektdeltakerListe m_Prosjektdeltakere;
   protected NstAnbyderListe m_Anbydere;
   protected NstPostnrplan m_Postnrplan;
   protected NstEgenskapListe m_Egenskaper;
   /// <summary>
   /// Poster is mandatory here and Init fills it. Its type NstInnholdNSPrisforesporsel is one of
   /// the two things that set this class apart from the two below.
   /// </summary>
   protected NstInnholdNSPrisforesporsel m_Poster;

   /// <summary>
   /// Default constructor
   /// </summary>
   public NstProsjektNSPrisforesporsel()
   {
      _elementName = "nstProsjektNSPrisforesporsel";
      Init();
   }

   /// <summary>
   /// Name supplied constructor
   /// </summary>
   public NstProsjektNSPrisforesporsel(string elementName)
   {
      // Lets a parent give the element its own name, as Init does for its children "Postnrplan"
      // and "Poster". Clone also uses this constructor, so a copy keeps the source's element name.
      _elementName = elementName;
      Init();
   }

   protected override void Init()
   {
      // Sets Registration.iRegistrationIndicator to 0 each time an instance is initialised, which
      // includes every Clone call because Clone constructs a new instance.
      Registration.iRegistrationIndicator = 0;
      m_ID = "";
      m_Navn = "";
      m_Beskrivelse = "";
      // Beskrivelse starts absent: reading it before assigning text or setting IsValidBeskrivelse
      // to true throws.
      m_IsValidBeskrivelse = false;
      m_Valuta = "";
      m_Prosjektdeltakere = null;
      m_Anbydere = null;
      // Postnrplan and Poster are mandatory in this variant, so Init creates empty ones named to
      // match their property setters, while the optional lists stay null.
      m_Postnrplan = new NstPostnrplan("Postnrplan");
      m_Egenskaper = null;
      m_Poster = new NstInnholdNSPrisforesporsel("Poster");
   }

   /// <summary>
   /// Deep Copies this NstProsjektNSPrisforesporsel
   /// </summary>
   public override object Clone()
   {
      // The copy is built through the name-supplied constructor, so its Init first creates a fresh
      // Postnrplan and Poster, which the lines below then replace.
      NstProsjektNSPrisforesporsel copyInstance = new NstProsjektNSPrisforesporsel(_elementName);
      // Strings are immutable in .NET, so sharing these references is enough for a deep copy.
      copyInstance.m_ID = m_ID;
      copyInstance.m_Navn = m_Navn;
      copyInstance.m_Beskrivelse = m_Beskrivelse;
      copyInstance.m_IsValidBeskrivelse = m_IsValidBeskrivelse;
      copyInstance.m_Valuta = m_Valuta;
      // Each child field is set to null and then cloned only when the source has one. A null
      // optional child therefore stays null, and each present child is copied with its own Clone
      // rather than shared.
      copyInstance.m_Prosjektdeltakere = null;
      if (m_Prosjektdeltakere != null)
      {
         copyInstance.m_Prosjektdeltakere = (NstProsjektdeltakerListe)((XmlObjectBase)m_Prosjektdeltakere).Clone();
      }
      copyInstance.m_Anbydere = null;
      if (m_Anbydere != null)
      {
         copyInstance.m_Anbydere = (NstAnbyderListe)((XmlObjectBase)m_Anbydere).Clone();
      }
      // If this instance's m_Postnrplan is null, the Postnrplan that Init created in the copy is
      // dropped here, so the copy mirrors the source.
      copyInstance.m_Postnrplan = null;
      if (m_Postnrplan != null)
      {
         copyInstance.m_Postnrplan = (NstPostnrplan)((XmlObjectBase)m_Postnrplan).Clone();
      }
      copyInstance.m_Egenskaper = null;
      if (m_Egenskaper != null)
      {
         copyInstance.m_Egenskaper = (NstEgenskapListe)((XmlObjectBase)m_Egenskaper).Clone();
      }
      copyInstance.m_Poster = null;
      if (m_Poster != null)
      {
         copyInstance.m_Poster = (NstInnholdNSPrisforesporsel)((XmlObjectBase)m_Poster).Clone();
      }
      return copyInstance;
   }

   protected override string TargetNamespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   /// <summary>
   /// The attribute marks ID as a mandatory string with the collapse whitespace rule and a pattern
   /// of five hyphen-separated hexadecimal groups of 8, 4, 4, 4 and 12 characters.
   /// </summary>
   [ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
   public string ID
   {
      get
      {
         return m_ID;
      }
      set
      {
         // Collapse follows the XML Schema rule: tabs and line breaks become spaces, runs of
         // spaces shrink to one and the ends are trimmed. Padding around an ID is therefore gone
         // before the pattern check.
         value = WhitespaceUtils.Collapse(value);
         // Index 0 selects ID's restriction. The field is written only after the check returns, so
         // if the check throws, m_ID keeps its previous value.
         CheckElementRestriction(0, value);
         m_ID = value;
      }
   }

   [ElementInfoSeqPrimMndAttribute("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
   public string Navn
   {
      get
      {
         return m_Navn;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         // Navn is checked at index 1 after collapsing. For example, "  Ny   skole " is checked
         // and stored as "Ny skole".
         CheckElementRestriction(1, value);
         m_Navn = value;
      }
   }

   [ElementInfoSeqPrimOptAttribute("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
   public string Beskrivelse
   {
      get
      {
         // Reading requires the flag. A description set to "" still reads back as "", because
         // assigning any text sets the flag.
         if (m_IsValidBeskrivelse)
         {
            return m_Beskrivelse;
         }
         else
         {
            throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
         }
      }
      set
      {
         // Preserve keeps the text as given, matching the Preserve rule in the attribute, so line
         // breaks in a description survive, unlike in Navn.
         value = WhitespaceUtils.Preserve(value);
         // Assigning text, even an empty string, is what makes the optional element present.
         m_IsValidBeskrivelse = true;
         m_Beskrivelse = value;
      }
   }
   // For access to the valid state of the property Beskrivelse
   public bool IsValidBeskrivelse
   {
      get
      {
         return m_IsValidBeskrivelse;
      }
      set
      {
         // Only a change of state does anything, so setting true on an already valid description
         // keeps its text.
         if (value != m_IsValidBeskrivelse)
         {
            // Going through the Beskrivelse setter empties the text and briefly sets the flag to
            // true, which the next line overwrites. Turning the flag on therefore yields "", and
            // turning it off discards the old text.
            Beskrivelse = ""; // Sets type to default value if invalid
            m_IsValidBeskrivelse = value; // overrides the valid state
         }
      }
   }

   /// <summary>
   /// Valuta must be three uppercase letters. For example, " NOK " collapses to "NOK" and fits the
   /// pattern, while "nok" does not.
   /// </summary>
   [ElementInfoSeqPrimMndAttribute("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
   public string Valuta
   {
      get
      {
         return m_Valuta;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         // Index 3 is passed here. Beskrivelse, which sits between Navn and Valuta, calls no check
         // in its setter.
         CheckElementRestriction(3, value);
         m_Valuta = value;
      }
   }

   /// <summary>
   /// This is an optional child: assigning null removes it, and any other value goes through
   /// SetElementName first.
   /// </summary>
   [ElementInfoSeqClsOptAttribute("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstProsjektdeltakerListe))]
   public NstProsjektdeltakerListe Prosjektdeltakere
   {
      get
      {
         return m_Prosjektdeltakere;
      }
      set
      {
         if (value != null)
         {
            // The child is passed to SetElementName with "Prosjektdeltakere" before the field is
            // stored, whatever name the list was constructed with.
            SetElementName(value, "Prosjektdeltakere");
         }
         else
         {
            // The early return skips SetElementName, which is only called for a real object.
            m_Prosjektdeltakere = null;
            return;
         }
         m_Prosjektdeltakere = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstAnbyderListe))]
   public NstAnbyderListe Anbydere
   {
      get
      {
         return m_Anbydere;
      }
      set
      {
         if (value != null)
         {
            // Same pattern as Prosjektdeltakere, using the element name "Anbydere".
            SetElementName(value, "Anbydere");
         }
         else
         {
            m_Anbydere = null;
            return;
         }
         m_Anbydere = value;
      }
   }

   /// <summary>
   /// The Mnd attribute marks Postnrplan as required in this class. In NstProsjektNSPristilbud the
   /// same property carries an Opt attribute instead.
   /// </summary>
   [ElementInfoSeqClsMndAttribute("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstPostnrplan), true)]
   public NstPostnrplan Postnrplan
   {
      get
      {
         return m_Postnrplan;
      } // Setter ensures that the data to which Postnrplan refers is not "null"
      set
      {
         // Throw_IfPropertyIsNull runs before the field changes, so a null argument leaves the
         // current plan in place. The child can be replaced but not removed.
         Throw_IfPropertyIsNull(value, "Postnrplan");
         if (value != null)
         {
            SetElementName(value, "Postnrplan");
         }
         m_Postnrplan = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstEgenskapListe))]
   public NstEgenskapListe Egenskaper
   {
      get
      {
         return m_Egenskaper;
      }
      set
      {
         if (value != null)
         {
            // Egenskaper follows the optional-child pattern: null clears the field, and other
            // values are passed to SetElementName with "Egenskaper".
            SetElementName(value, "Egenskaper");
         }
         else
         {
            m_Egenskaper = null;
            return;
         }
         m_Egenskaper = value;
      }
   }

   [ElementInfoSeqClsMndAttribute("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstInnholdNSPrisforesporsel), true)]
   public NstInnholdNSPrisforesporsel Poster
   {
      get
      {
         return m_Poster;
      } // Setter ensures that the data to which Poster refers is not "null"
      set
      {
         // Poster is mandatory in all three classes. Assigning a new object replaces the whole
         // content, and this element no longer refers to the old one.
         Throw_IfPropertyIsNull(value, "Poster");
         if (value != null)
         {
            SetElementName(value, "Poster");
         }
         m_Poster = value;
      }
   }

   /// <summary>
   /// Returns the Xml element's namespace. This is an internal routine
   /// used by the API
   /// </summary>
   public override string Namespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   /// <summary>
   /// Returns the instance itself as its XmlObjectBase, so callers working through the implemented
   /// interfaces reach the base object without a cast.
   /// </summary>
   public override XmlObjectBase GetBase()
   {
      return this;
   }
}

/// <summary>
/// Same shape as NstProsjektNSPrisforesporsel, except that Postnrplan is optional and Poster holds
/// NstInnholdNSPristilbud content.
/// </summary>
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.NotGroup, XmlObjectBase.XmlElementType.NotProperty, "nstProsjektNSPristilbud", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.type_none, null, false)]
public class NstProsjektNSPristilbud : XmlCommonBase, InstProsjekt, XmlObjectInterface, ICloneable
{
   protected string m_ID;
   protected string m_Navn;
   protected bool m_IsValidBeskrivelse;
   protected string m_Beskrivelse;
   protected string m_Valuta;
   protected NstProsjektdeltakerListe m_Prosjektdeltakere;
   protected NstAnbyderListe m_Anbydere;
   protected NstPostnrplan m_Postnrplan;
   protected NstEgenskapListe m_Egenskaper;
   /// <summary>
   /// The Poster content type for this variant; the Poster setter and Clone both use it.
   /// </summary>
   protected NstInnholdNSPristilbud m_Poster;

   /// <summary>
   /// Default constructor
   /// </summary>
   public NstProsjektNSPristilbud()
   {
      _elementName = "nstProsjektNSPristilbud";
      Init();
   }

   /// <summary>
   /// Name supplied constructor
   /// </summary>
   public NstProsjektNSPristilbud(string elementName)
   {
      _elementName = elementName;
      Init();
   }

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
      // Unlike in the other two classes, Postnrplan starts null here because it is optional, and
      // only Poster is created up front.
      m_Postnrplan = null;
      m_Egenskaper = null;
      m_Poster = new NstInnholdNSPristilbud("Poster");
   }

   /// <summary>
   /// Deep Copies this NstProsjektNSPristilbud
   /// </summary>
   public override object Clone()
   {
      // In this variant the new instance's Init creates only a fresh Poster, which the copy below
      // replaces.
      NstProsjektNSPristilbud copyInstance = new NstProsjektNSPristilbud(_elementName);
      copyInstance.m_ID = m_ID;
      copyInstance.m_Navn = m_Navn;
      copyInstance.m_Beskrivelse = m_Beskrivelse;
      copyInstance.m_IsValidBeskrivelse = m_IsValidBeskrivelse;
      copyInstance.m_Valuta = m_Valuta;
      copyInstance.m_Prosjektdeltakere = null;
      if (m_Prosjektdeltakere != null)
      {
         copyInstance.m_Prosjektdeltakere = (NstProsjektdeltakerListe)((XmlObjectBase)m_Prosjektdeltakere).Clone();
      }
      copyInstance.m_Anbydere = null;
      if (m_Anbydere != null)
      {
         copyInstance.m_Anbydere = (NstAnbyderListe)((XmlObjectBase)m_Anbydere).Clone();
      }
      // A null Postnrplan is a normal state here, so the copy simply keeps it null.
      copyInstance.m_Postnrplan = null;
      if (m_Postnrplan != null)
      {
         copyInstance.m_Postnrplan = (NstPostnrplan)((XmlObjectBase)m_Postnrplan).Clone();
      }
      copyInstance.m_Egenskaper = null;
      if (m_Egenskaper != null)
      {
         copyInstance.m_Egenskaper = (NstEgenskapListe)((XmlObjectBase)m_Egenskaper).Clone();
      }
      copyInstance.m_Poster = null;
      if (m_Poster != null)
      {
         copyInstance.m_Poster = (NstInnholdNSPristilbud)((XmlObjectBase)m_Poster).Clone();
      }
      return copyInstance;
   }

   protected override string TargetNamespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   [ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
   public string ID
   {
      get
      {
         return m_ID;
      }
      set
      {
         // Same collapse-then-check order as in the first class. Because the check runs on the
         // collapsed value, surrounding spaces alone never make an ID fail.
         value = WhitespaceUtils.Collapse(value);
         CheckElementRestriction(0, value);
         m_ID = value;
      }
   }

   [ElementInfoSeqPrimMndAttribute("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
   public string Navn
   {
      get
      {
         return m_Navn;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         CheckElementRestriction(1, value);
         m_Navn = value;
      }
   }

   [ElementInfoSeqPrimOptAttribute("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
   public string Beskrivelse
   {
      get
      {
         // Throws LtInvalidStateException until a description has been assigned or
         // IsValidBeskrivelse has been set to true.
         if (m_IsValidBeskrivelse)
         {
            return m_Beskrivelse;
         }
         else
         {
            throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
         }
      }
      set
      {
         value = WhitespaceUtils.Preserve(value);
         m_IsValidBeskrivelse = true;
         m_Beskrivelse = value;
      }
   }
   // For access to the valid state of the property Beskrivelse
   public bool IsValidBeskrivelse
   {
      get
      {
         return m_IsValidBeskrivelse;
      }
      set
      {
         // Setting false on an instance that was never given a description does nothing. Setting
         // false after assigning text clears that text.
         if (value != m_IsValidBeskrivelse)
         {
            Beskrivelse = ""; // Sets type to default value if invalid
            m_IsValidBeskrivelse = value; // overrides the valid state
         }
      }
   }

   [ElementInfoSeqPrimMndAttribute("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
   public string Valuta
   {
      get
      {
         return m_Valuta;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         // Valuta is checked at index 3, as in the other classes, while Init's empty default is
         // never checked.
         CheckElementRestriction(3, value);
         m_Valuta = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstProsjektdeltakerListe))]
   public NstProsjektdeltakerListe Prosjektdeltakere
   {
      get
      {
         return m_Prosjektdeltakere;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Prosjektdeltakere");
         }
         else
         {
            m_Prosjektdeltakere = null;
            return;
         }
         m_Prosjektdeltakere = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstAnbyderListe))]
   public NstAnbyderListe Anbydere
   {
      get
      {
         return m_Anbydere;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Anbydere");
         }
         else
         {
            m_Anbydere = null;
            return;
         }
         m_Anbydere = value;
      }
   }

   /// <summary>
   /// An Opt attribute here, in contrast to the Mnd attribute on Postnrplan in the other two
   /// classes.
   /// </summary>
   [ElementInfoSeqClsOptAttribute("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstPostnrplan))]
   public NstPostnrplan Postnrplan
   {
      get
      {
         return m_Postnrplan;
      }
      set
      {
         // This setter has no null guard, so null is accepted and clears the plan.
         if (value != null)
         {
            SetElementName(value, "Postnrplan");
         }
         else
         {
            m_Postnrplan = null;
            return;
         }
         m_Postnrplan = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstEgenskapListe))]
   public NstEgenskapListe Egenskaper
   {
      get
      {
         return m_Egenskaper;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Egenskaper");
         }
         else
         {
            m_Egenskaper = null;
            return;
         }
         m_Egenskaper = value;
      }
   }

   /// <summary>
   /// Poster stays mandatory in this variant even though Postnrplan does not.
   /// </summary>
   [ElementInfoSeqClsMndAttribute("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstInnholdNSPristilbud), true)]
   public NstInnholdNSPristilbud Poster
   {
      get
      {
         return m_Poster;
      } // Setter ensures that the data to which Poster refers is not "null"
      set
      {
         // Null is refused before the field changes, so the current Poster stays in place.
         Throw_IfPropertyIsNull(value, "Poster");
         if (value != null)
         {
            SetElementName(value, "Poster");
         }
         m_Poster = value;
      }
   }

   /// <summary>
   /// Returns the Xml element's namespace. This is an internal routine
   /// used by the API
   /// </summary>
   public override string Namespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   public override XmlObjectBase GetBase()
   {
      return this;
   }
}

/// <summary>
/// A third variant, matching NstProsjektNSPrisforesporsel except that Poster holds
/// NstInnholdNSProsjektdata. Postnrplan is mandatory again.
/// </summary>
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.NotGroup, XmlObjectBase.XmlElementType.NotProperty, "nstProsjektNSProsjektdata", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.type_none, null, false)]
public class NstProsjektNSProsjektdata : XmlCommonBase, InstProsjekt, XmlObjectInterface, ICloneable
{
   protected string m_ID;
   protected string m_Navn;
   protected bool m_IsValidBeskrivelse;
   protected string m_Beskrivelse;
   protected string m_Valuta;
   protected NstProsjektdeltakerListe m_Prosjektdeltakere;
   protected NstAnbyderListe m_Anbydere;
   protected NstPostnrplan m_Postnrplan;
   protected NstEgenskapListe m_Egenskaper;
   protected NstInnholdNSProsjektdata m_Poster;

   /// <summary>
   /// Default constructor
   /// </summary>
   public NstProsjektNSProsjektdata()
   {
      _elementName = "nstProsjektNSProsjektdata";
      Init();
   }

   /// <summary>
   /// Name supplied constructor
   /// </summary>
   public NstProsjektNSProsjektdata(string elementName)
   {
      _elementName = elementName;
      Init();
   }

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
      // Both mandatory children are created here, and their setters refuse null, so Postnrplan and
      // Poster are never null through this class's own members.
      m_Postnrplan = new NstPostnrplan("Postnrplan");
      m_Egenskaper = null;
      m_Poster = new NstInnholdNSProsjektdata("Poster");
   }

   /// <summary>
   /// Deep Copies this NstProsjektNSProsjektdata
   /// </summary>
   public override object Clone()
   {
      // The copy follows the same pattern: the children Init creates are replaced by clones of
      // this instance's children, or by null.
      NstProsjektNSProsjektdata copyInstance = new NstProsjektNSProsjektdata(_elementName);
      copyInstance.m_ID = m_ID;
      copyInstance.m_Navn = m_Navn;
      copyInstance.m_Beskrivelse = m_Beskrivelse;
      copyInstance.m_IsValidBeskrivelse = m_IsValidBeskrivelse;
      copyInstance.m_Valuta = m_Valuta;
      copyInstance.m_Prosjektdeltakere = null;
      if (m_Prosjektdeltakere != null)
      {
         copyInstance.m_Prosjektdeltakere = (NstProsjektdeltakerListe)((XmlObjectBase)m_Prosjektdeltakere).Clone();
      }
      copyInstance.m_Anbydere = null;
      if (m_Anbydere != null)
      {
         copyInstance.m_Anbydere = (NstAnbyderListe)((XmlObjectBase)m_Anbydere).Clone();
      }
      copyInstance.m_Postnrplan = null;
      if (m_Postnrplan != null)
      {
         copyInstance.m_Postnrplan = (NstPostnrplan)((XmlObjectBase)m_Postnrplan).Clone();
      }
      copyInstance.m_Egenskaper = null;
      if (m_Egenskaper != null)
      {
         copyInstance.m_Egenskaper = (NstEgenskapListe)((XmlObjectBase)m_Egenskaper).Clone();
      }
      copyInstance.m_Poster = null;
      if (m_Poster != null)
      {
         // The clone is cast back to NstInnholdNSProsjektdata, the only type the Poster setter of
         // this class accepts.
         copyInstance.m_Poster = (NstInnholdNSProsjektdata)((XmlObjectBase)m_Poster).Clone();
      }
      return copyInstance;
   }

   protected override string TargetNamespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   [ElementInfoSeqPrimMndAttribute("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
   public string ID
   {
      get
      {
         return m_ID;
      }
      set
      {
         // Collapse runs first, then the check. For example, an ID with a trailing newline is
         // trimmed before the pattern test.
         value = WhitespaceUtils.Collapse(value);
         CheckElementRestriction(0, value);
         m_ID = value;
      }
   }

   [ElementInfoSeqPrimMndAttribute("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
   public string Navn
   {
      get
      {
         return m_Navn;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         CheckElementRestriction(1, value);
         m_Navn = value;
      }
   }

   [ElementInfoSeqPrimOptAttribute("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
   public string Beskrivelse
   {
      get
      {
         if (m_IsValidBeskrivelse)
         {
            return m_Beskrivelse;
         }
         else
         {
            throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
         }
      }
      set
      {
         value = WhitespaceUtils.Preserve(value);
         m_IsValidBeskrivelse = true;
         m_Beskrivelse = value;
      }
   }
   // For access to the valid state of the property Beskrivelse
   public bool IsValidBeskrivelse
   {
      get
      {
         return m_IsValidBeskrivelse;
      }
      set
      {
         if (value != m_IsValidBeskrivelse)
         {
            // Empties the text through the setter, which briefly sets the flag to true before the
            // next line sets the requested state.
            Beskrivelse = ""; // Sets type to default value if invalid
            m_IsValidBeskrivelse = value; // overrides the valid state
         }
      }
   }

   [ElementInfoSeqPrimMndAttribute("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
   public string Valuta
   {
      get
      {
         return m_Valuta;
      }
      set
      {
         value = WhitespaceUtils.Collapse(value);
         // The restriction is checked at index 3, the same index the other two classes use for
         // Valuta.
         CheckElementRestriction(3, value);
         m_Valuta = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstProsjektdeltakerListe))]
   public NstProsjektdeltakerListe Prosjektdeltakere
   {
      get
      {
         return m_Prosjektdeltakere;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Prosjektdeltakere");
         }
         else
         {
            m_Prosjektdeltakere = null;
            return;
         }
         m_Prosjektdeltakere = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstAnbyderListe))]
   public NstAnbyderListe Anbydere
   {
      get
      {
         return m_Anbydere;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Anbydere");
         }
         else
         {
            m_Anbydere = null;
            return;
         }
         m_Anbydere = value;
      }
   }

   [ElementInfoSeqClsMndAttribute("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstPostnrplan), true)]
   public NstPostnrplan Postnrplan
   {
      get
      {
         return m_Postnrplan;
      } // Setter ensures that the data to which Postnrplan refers is not "null"
      set
      {
         // Postnrplan cannot be set to null in this variant, unlike in NstProsjektNSPristilbud.
         Throw_IfPropertyIsNull(value, "Postnrplan");
         if (value != null)
         {
            SetElementName(value, "Postnrplan");
         }
         m_Postnrplan = value;
      }
   }

   [ElementInfoSeqClsOptAttribute("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstEgenskapListe))]
   public NstEgenskapListe Egenskaper
   {
      get
      {
         return m_Egenskaper;
      }
      set
      {
         if (value != null)
         {
            SetElementName(value, "Egenskaper");
         }
         else
         {
            m_Egenskaper = null;
            return;
         }
         m_Egenskaper = value;
      }
   }

   [ElementInfoSeqClsMndAttribute("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.NotProperty, typeof(NstInnholdNSProsjektdata), true)]
   public NstInnholdNSProsjektdata Poster
   {
      get
      {
         return m_Poster;
      } // Setter ensures that the data to which Poster refers is not "null"
      set
      {
         // The null guard runs before SetElementName, so a refused value leaves both the field and
         // the old child untouched.
         Throw_IfPropertyIsNull(value, "Poster");
         if (value != null)
         {
            SetElementName(value, "Poster");
         }
         m_Poster = value;
      }
   }

   /// <summary>
   /// Returns the Xml element's namespace. This is an internal routine
   /// used by the API
   /// </summary>
   public override string Namespace
   {
      get
      {
         return "http://www.standard.no/ns3459";
      }
   }

   /// <summary>
   /// Returns this instance as its XmlObjectBase, as the other two classes do.
   /// </summary>
   public override XmlObjectBase GetBase()
   {
      return this;
   }
}
}
