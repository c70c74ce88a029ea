/*
 * Defines four XML-bound data classes in the ns3459 namespace: a project record, a role, a list of
 * roles and a keyword choice. Each property is read and written through the attribute metadata
 * placed on it. Each class sets its element name in a constructor and then runs Init to reset its
 * fields, so both constructors give the same defaults apart from the name. Mandatory children
 * start as new objects and optional children start null. Each optional primitive pairs a value
 * with an IsValid flag that its getter checks before returning. Clone builds a new instance with
 * the same element name, copies strings and flags, and clones children, dates and list items
 * instead of sharing them.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
  ///<summary>
  ///<para>XmlObject nstProsjektProsessProsjektdata</para>
  ///<para>files: nstProsjektProsessProsjektdata.cs</para>
  ///</summary>
  [XmlObjectInfo(XmlElementGroupType.Element, XmlElementType.Basic, "nstProsjektProsessProsjektdata", "http://www.standard.no/ns3459", true, true)]
  public class NstProsjektProsessProsjektdata : XmlCommonBase, InstProsjekt
  {
    #region Inner Class Fields

    /// <summary>
    /// Holds the ID text after whitespace collapse; Init starts it empty, and the setter runs
    /// element restriction 0 on every new value before storing it.
    /// </summary>
    protected String m_ID;
    protected String m_Navn;
    /// <summary>
    /// Presence flag for the optional Beskrivelse element; while it is false the Beskrivelse getter
    /// throws LtInvalidStateException instead of returning m_Beskrivelse.
    /// </summary>
    protected Boolean m_IsValidBeskrivelse;
    protected String m_Beskrivelse;
    protected String m_Valuta;
    /// <summary>
    /// Optional child lists start null in Init and stay null until assigned, so callers must check
    /// for null before using them.
    /// </summary>
    protected NstProsjektdeltakerListe m_Prosjektdeltakere;
    protected NstAnbyderListe m_Anbydere;
    /// <summary>
    /// Mandatory child: Init creates it with element name Postnrplan, and its setter passes null
    /// values to Throw_IfPropertyIsNull.
    /// </summary>
    protected NstPostnrplan m_Postnrplan;
    protected NstEgenskapListe m_Egenskaper;
    protected Boolean m_IsValidByggesakspart;
    protected String m_Byggesakspart;
    protected Boolean m_IsValidKontraktsnr;
    protected String m_Kontraktsnr;
    protected Boolean m_IsValidProsjektnr;
    protected String m_Prosjektnr;
    /// <summary>
    /// The two period flags work like the string flags: the getters throw while they are false, and
    /// the setters set them to true.
    /// </summary>
    protected Boolean m_IsValidPeriodeStart;
    /// <summary>
    /// The same XmlDateTime object is used for the whole life of this instance, apart from Clone;
    /// the PeriodeStart setter writes into it through SetDateTime instead of storing the reference
    /// it was passed.
    /// </summary>
    protected XmlDateTime m_PeriodeStart;
    protected Boolean m_IsValidPeriodeSlutt;
    protected XmlDateTime m_PeriodeSlutt;
    /// <summary>
    /// Mandatory content child, created in Init with element name Poster and cloned along with the
    /// rest of the object.
    /// </summary>
    protected NstInnholdProsessProsjektdata m_Poster;

    #endregion

    #region Constructors
    /// <summary>
    /// Uses the type name nstProsjektProsessProsjektdata as the element name, then resets all
    /// fields through Init.
    /// </summary>
    public NstProsjektProsessProsjektdata()
    {
      _elementName = "nstProsjektProsessProsjektdata";
      Init();
    }

    /// <summary>
    /// Used when this type appears under a parent element with another name; Clone also uses this
    /// constructor so the copy keeps the source's element name.
    /// </summary>
    public NstProsjektProsessProsjektdata(String elementName)
    {
      _elementName = elementName;
      Init();
    }
    #endregion //Constructors

    #region Inner Class Methods
    /// <summary>
    /// Resets every field to its default: strings become empty and IsValid flags become false.
    /// Optional lists become null, and mandatory children and both dates become new objects, so a
    /// fresh instance has no optional element present.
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
      m_Postnrplan = new NstPostnrplan("Postnrplan");
      m_Egenskaper = null;
      m_Byggesakspart = "";
      m_IsValidByggesakspart = false;
      m_Kontraktsnr = "";
      m_IsValidKontraktsnr = false;
      m_Prosjektnr = "";
      m_IsValidProsjektnr = false;
      // Both period dates use the date-and-time type, and the setters pass the existing Type back
      // to SetDateTime, so later values keep that type.
      m_PeriodeStart = new XmlDateTime(XmlDateTime.DateType.XdDateTime);
      m_IsValidPeriodeStart = false;
      m_PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.XdDateTime);
      m_IsValidPeriodeSlutt = false;
      m_Poster = new NstInnholdProsessProsjektdata("Poster");
    }

    /// <summary>
    /// Clone method
    /// </summary>
    override public System.Object Clone()
    {
      // The copy is built through the element-name constructor, so its Init runs first and its
      // defaults are then overwritten member by member.
      NstProsjektProsessProsjektdata result = new NstProsjektProsessProsjektdata(_elementName);

      //Clone the members
      result.m_ID = m_ID;
      result.m_Navn = m_Navn;
      result.m_Beskrivelse = m_Beskrivelse;
      result.m_IsValidBeskrivelse = m_IsValidBeskrivelse;
      result.m_Valuta = m_Valuta;

      // Each child is first set to null and cloned only when the source has one. A missing child
      // in the source therefore stays missing in the copy. For example, a source with a null
      // Postnrplan gives a copy with null, not the new object Init created.
      result.m_Prosjektdeltakere = null;
      if (m_Prosjektdeltakere != null)
      {
        result.m_Prosjektdeltakere = (NstProsjektdeltakerListe)m_Prosjektdeltakere.Clone();
      }

      result.m_Anbydere = null;
      if (m_Anbydere != null)
      {
        result.m_Anbydere = (NstAnbyderListe)m_Anbydere.Clone();
      }

      result.m_Postnrplan = null;
      if (m_Postnrplan != null)
      {
        result.m_Postnrplan = (NstPostnrplan)m_Postnrplan.Clone();
      }

      result.m_Egenskaper = null;
      if (m_Egenskaper != null)
      {
        result.m_Egenskaper = (NstEgenskapListe)m_Egenskaper.Clone();
      }
      result.m_Byggesakspart = m_Byggesakspart;
      result.m_IsValidByggesakspart = m_IsValidByggesakspart;
      result.m_Kontraktsnr = m_Kontraktsnr;
      result.m_IsValidKontraktsnr = m_IsValidKontraktsnr;
      result.m_Prosjektnr = m_Prosjektnr;
      result.m_IsValidProsjektnr = m_IsValidProsjektnr;
      // The dates are cloned without a null check because Init creates them and nothing else in
      // this class assigns these fields.
      result.m_PeriodeStart = (XmlDateTime)m_PeriodeStart.Clone();
      result.m_IsValidPeriodeStart = m_IsValidPeriodeStart;
      result.m_PeriodeSlutt = (XmlDateTime)m_PeriodeSlutt.Clone();
      result.m_IsValidPeriodeSlutt = m_IsValidPeriodeSlutt;

      result.m_Poster = null;
      if (m_Poster != null)
      {
        result.m_Poster = (NstInnholdProsessProsjektdata)m_Poster.Clone();
      }

      return result;
    }

    /// <summary>
    /// Namespace URI for this type's elements; the public Namespace property below returns the same
    /// text.
    /// </summary>
    protected override String TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }
    #endregion //Inner Class Methods

    #region Inner Class Properties

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveMandatory</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = [0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}</para>
    ///</summary>
    [ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
    public String ID
    {
      get
      {
        return m_ID;
      }
      set
      {
        // Whitespace is collapsed before the check, so leading, trailing or repeated spaces around
        // an otherwise matching value do not cause a failure.
        value = WhitespaceUtils.Collapse(value);
        // Restriction 0 is the ID pattern: hex groups of 8, 4, 4, 4 and 12 characters joined by
        // hyphens, the same layout as a GUID string.
        CheckElementRestriction(0, value);
        m_ID = value;
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveMandatory</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
    public String Navn
    {
      get
      {
        return m_Navn;
      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        // Navn is checked against element restriction 1 after collapsing whitespace, in the same
        // way ID uses restriction 0.
        CheckElementRestriction(1, value);
        m_Navn = value;
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
    public String Beskrivelse
    {
      get
      {
        if (!m_IsValidBeskrivelse)
        {
          throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
        }
        return m_Beskrivelse;
      }
      set
      {
        // Unlike the other strings in these classes, Beskrivelse preserves whitespace, so line
        // breaks and runs of spaces are kept exactly as given.
        value = WhitespaceUtils.Preserve(value);
        // Assigning any text marks the element present, so setting Beskrivelse alone is enough; no
        // separate IsValidBeskrivelse = true call is needed.
        m_IsValidBeskrivelse = true;
        m_Beskrivelse = value;
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidBeskrivelse
    {
      get
      {
        return m_IsValidBeskrivelse;
      }
      set
      {
        // Nothing happens unless the state changes. On a change either way, the Beskrivelse setter
        // first stores empty text and sets the flag true, and then the requested flag is written.
        // For example, true to false leaves empty text and the flag false, and false to true gives
        // an empty element that is present.
        if (value != m_IsValidBeskrivelse)
        {
          Beskrivelse = "";
          m_IsValidBeskrivelse = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveMandatory</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = \p{Lu}{3}</para>
    ///</summary>
    [ElementInfoSeqPrimMnd("Valuta", "http://www.standard.no/ns3459", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "\\p{Lu}{3}", -1, -1, "", "", "", "", -1)]
    public String Valuta
    {
      get
      {
        return m_Valuta;
      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        // Restriction 3 applies the pattern of three uppercase letters, so EUR matches but eur
        // does not; collapsing runs first, so surrounding spaces are removed before the check.
        CheckElementRestriction(3, value);
        m_Valuta = value;
      }
    }

    ///<summary>
    ///<para>Required,   NstProsjektdeltakerListe,   ElementInfoClassOptional</para>
    ///</summary>
    [ElementInfoSeqClsOpt("Prosjektdeltakere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic, typeof(NstProsjektdeltakerListe))]
    public NstProsjektdeltakerListe Prosjektdeltakere
    {
      get
      {
        return m_Prosjektdeltakere;
      }
      set
      {
        // Null clears the optional list so it is left out. A non-null list goes through
        // SetElementName with Prosjektdeltakere before it is stored, whatever name it had before.
        if (value == null)
        {
          m_Prosjektdeltakere = null;
          return;
        }
        this.SetElementName(value, "Prosjektdeltakere");
        m_Prosjektdeltakere = value;
      }
    }

    ///<summary>
    ///<para>Required,   NstAnbyderListe,   ElementInfoClassOptional</para>
    ///</summary>
    [ElementInfoSeqClsOpt("Anbydere", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic, typeof(NstAnbyderListe))]
    public NstAnbyderListe Anbydere
    {
      get
      {
        return m_Anbydere;
      }
      set
      {
        // Same rule as Prosjektdeltakere: null removes the optional element, and any other value
        // is stored after SetElementName with Anbydere.
        if (value == null)
        {
          m_Anbydere = null;
          return;
        }
        this.SetElementName(value, "Anbydere");
        m_Anbydere = value;
      }
    }

    ///<summary>
    ///<para>Required,   NstPostnrplan,   ElementInfoClassMandatory</para>
    ///</summary>
    [ElementInfoSeqClsMnd("Postnrplan", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic, typeof(NstPostnrplan), true)]
    public NstPostnrplan Postnrplan
    {
      get
      {
        return m_Postnrplan;
      }
      set
      {
        // This element is mandatory, so null goes to Throw_IfPropertyIsNull first; the null check
        // that follows only guards the SetElementName call.
        Throw_IfPropertyIsNull(value, "Postnrplan");
        if (value != null)
        {
          this.SetElementName(value, "Postnrplan");
        }
        m_Postnrplan = value;
      }
    }

    ///<summary>
    ///<para>Required,   NstEgenskapListe,   ElementInfoClassOptional</para>
    ///</summary>
    [ElementInfoSeqClsOpt("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic, typeof(NstEgenskapListe))]
    public NstEgenskapListe Egenskaper
    {
      get
      {
        return m_Egenskaper;
      }
      set
      {
        // Null removes the optional Egenskaper list; any other value is stored after
        // SetElementName with Egenskaper.
        if (value == null)
        {
          m_Egenskaper = null;
          return;
        }
        this.SetElementName(value, "Egenskaper");
        m_Egenskaper = value;
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("Byggesakspart", "http://www.standard.no/ns3459", "IsValidByggesakspart", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public String Byggesakspart
    {
      get
      {
        if (!m_IsValidByggesakspart)
        {
          throw new LtInvalidStateException("The Property Byggesakspart is not valid. Set ByggesakspartValid = true");
        }
        return m_Byggesakspart;
      }
      set
      {
        // Byggesakspart collapses whitespace and has no restriction check, so any text is accepted
        // and marks the element present.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidByggesakspart = true;
        m_Byggesakspart = value;
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidByggesakspart
    {
      get
      {
        return m_IsValidByggesakspart;
      }
      set
      {
        // On a change of state, the setter stores empty text through Byggesakspart, which sets the
        // flag true, and then writes the requested flag.
        if (value != m_IsValidByggesakspart)
        {
          Byggesakspart = "";
          m_IsValidByggesakspart = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("Kontraktsnr", "http://www.standard.no/ns3459", "IsValidKontraktsnr", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public String Kontraktsnr
    {
      get
      {
        if (!m_IsValidKontraktsnr)
        {
          throw new LtInvalidStateException("The Property Kontraktsnr is not valid. Set KontraktsnrValid = true");
        }
        return m_Kontraktsnr;
      }
      set
      {
        // Same pattern as Byggesakspart: collapse whitespace, mark present, store with no
        // restriction check.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidKontraktsnr = true;
        m_Kontraktsnr = value;
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidKontraktsnr
    {
      get
      {
        return m_IsValidKontraktsnr;
      }
      set
      {
        // Turning the flag on or off clears the text to empty first, so a later true never brings
        // back an earlier number.
        if (value != m_IsValidKontraktsnr)
        {
          Kontraktsnr = "";
          m_IsValidKontraktsnr = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("Prosjektnr", "http://www.standard.no/ns3459", "IsValidProsjektnr", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public String Prosjektnr
    {
      get
      {
        if (!m_IsValidProsjektnr)
        {
          throw new LtInvalidStateException("The Property Prosjektnr is not valid. Set ProsjektnrValid = true");
        }
        return m_Prosjektnr;
      }
      set
      {
        // Collapse, mark present and store; like Kontraktsnr, there is no pattern check.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidProsjektnr = true;
        m_Prosjektnr = value;
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidProsjektnr
    {
      get
      {
        return m_IsValidProsjektnr;
      }
      set
      {
        // Any change of state resets Prosjektnr to empty text before the requested flag is
        // written.
        if (value != m_IsValidProsjektnr)
        {
          Prosjektnr = "";
          m_IsValidProsjektnr = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   XmlDateTime,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("PeriodeStart", "http://www.standard.no/ns3459", "IsValidPeriodeStart", null, Conversions.ConversionType.XmlDateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public XmlDateTime PeriodeStart
    {
      get
      {
        if (!m_IsValidPeriodeStart)
        {
          throw new LtInvalidStateException("The Property PeriodeStart is not valid. Set PeriodeStartValid = true");
        }
        return m_PeriodeStart;
      }
      set
      {
        // Marks the date present and passes the value to SetDateTime on the existing field,
        // together with the field's current date type.
        m_IsValidPeriodeStart = true;
        m_PeriodeStart.SetDateTime(value, m_PeriodeStart.Type);
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidPeriodeStart
    {
      get
      {
        return m_IsValidPeriodeStart;
      }
      set
      {
        if (value != m_IsValidPeriodeStart)
        {
          // On a change either way, the setter writes a new empty date-time, which sets the flag
          // true, and then the requested flag is written. Turning the flag off and on again
          // therefore gives an empty date.
          PeriodeStart = new XmlDateTime(XmlDateTime.DateType.XdDateTime);
          m_IsValidPeriodeStart = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   XmlDateTime,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("PeriodeSlutt", "http://www.standard.no/ns3459", "IsValidPeriodeSlutt", null, Conversions.ConversionType.XmlDateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public XmlDateTime PeriodeSlutt
    {
      get
      {
        if (!m_IsValidPeriodeSlutt)
        {
          throw new LtInvalidStateException("The Property PeriodeSlutt is not valid. Set PeriodeSluttValid = true");
        }
        return m_PeriodeSlutt;
      }
      set
      {
        // Same as PeriodeStart: mark present and write into the existing date object, keeping its
        // type.
        m_IsValidPeriodeSlutt = true;
        m_PeriodeSlutt.SetDateTime(value, m_PeriodeSlutt.Type);
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidPeriodeSlutt
    {
      get
      {
        return m_IsValidPeriodeSlutt;
      }
      set
      {
        if (value != m_IsValidPeriodeSlutt)
        {
          // Any change of state resets the end date to an empty date-time before writing the
          // requested flag.
          PeriodeSlutt = new XmlDateTime(XmlDateTime.DateType.XdDateTime);
          m_IsValidPeriodeSlutt = value;
        }
      }
    }

    ///<summary>
    ///<para>Required,   NstInnholdProsessProsjektdata,   ElementInfoClassMandatory</para>
    ///</summary>
    [ElementInfoSeqClsMnd("Poster", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic, typeof(NstInnholdProsessProsjektdata), true)]
    public NstInnholdProsessProsjektdata Poster
    {
      get
      {
        return m_Poster;
      }
      set
      {
        // Poster is mandatory, so null goes to Throw_IfPropertyIsNull; the null check that follows
        // only guards SetElementName.
        Throw_IfPropertyIsNull(value, "Poster");
        if (value != null)
        {
          this.SetElementName(value, "Poster");
        }
        m_Poster = value;
      }
    }

    /// <summary>
    /// Returns the same URI as TargetNamespace, so both properties must be changed together.
    /// </summary>
    override public string Namespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// The class is its own base object, so GetBase returns this instance.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }

    #endregion //Inner Class Properties

  }
  ///<summary>
  ///<para>XmlObject nstRolle</para>
  ///<para>files: nstRolle.cs</para>
  ///</summary>
  [XmlObjectInfo(XmlElementGroupType.Element, XmlElementType.Basic, "nstRolle", "http://www.standard.no/ns3459", true, false)]
  public class NstRolle : XmlCommonBase
  {
    #region Inner Class Fields

    /// <summary>
    /// Mandatory role type; Init sets it to Udefinert, so a new role carries that value until Type
    /// is assigned.
    /// </summary>
    protected Enumerations.NseRolletype m_Type;
    protected Boolean m_IsValidBeskrivelse;
    protected String m_Beskrivelse;

    #endregion

    #region Constructors
    public NstRolle()
    {
      _elementName = "nstRolle";
      Init();
    }

    public NstRolle(String elementName)
    {
      _elementName = elementName;
      Init();
    }
    #endregion //Constructors

    #region Inner Class Methods
    /// <summary>
    /// Resets the type to Udefinert and leaves the optional Beskrivelse empty and not present.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Type = Enumerations.NseRolletype.Udefinert;
      m_Beskrivelse = "";
      m_IsValidBeskrivelse = false;
    }

    /// <summary>
    /// Clone method
    /// </summary>
    override public System.Object Clone()
    {
      // The enum, string and flag are value types or immutable strings, so direct assignment gives
      // an independent copy without deeper cloning.
      NstRolle result = new NstRolle(_elementName);

      //Clone the members
      result.m_Type = m_Type;
      result.m_Beskrivelse = m_Beskrivelse;
      result.m_IsValidBeskrivelse = m_IsValidBeskrivelse;

      return result;
    }

    protected override String TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }
    #endregion //Inner Class Methods

    #region Inner Class Properties

    ///<summary>
    ///<para>Required,   Enumerations.NseRolletype,   ElementInfoEnumMandatory</para>
    ///</summary>
    [ElementInfoSeqEnumMnd("Type", "http://www.standard.no/ns3459", null, typeof(Enumerations), "NseRolletypeFromString", "NseRolletypeToString")]
    public Enumerations.NseRolletype Type
    {
      get
      {
        return m_Type;
      }
      set
      {
        // Any enum value is stored as is. Conversion to and from text uses the
        // NseRolletypeFromString and NseRolletypeToString names given in the attribute above.
        m_Type = value;
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveOptional</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimOpt("Beskrivelse", "http://www.standard.no/ns3459", "IsValidBeskrivelse", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public String Beskrivelse
    {
      get
      {
        if (!m_IsValidBeskrivelse)
        {
          throw new LtInvalidStateException("The Property Beskrivelse is not valid. Set BeskrivelseValid = true");
        }
        return m_Beskrivelse;
      }
      set
      {
        // The role's Beskrivelse collapses whitespace, unlike the project's Beskrivelse, which
        // preserves it.
        value = WhitespaceUtils.Collapse(value);
        // Assigning text marks the element present, which is why the IsValidBeskrivelse setter can
        // clear it by assigning empty text.
        m_IsValidBeskrivelse = true;
        m_Beskrivelse = value;
      }
    }

    /// <summary> Gets and sets if the related element is valid.   Setting to true also sets it to a default value.</summary>
    public Boolean IsValidBeskrivelse
    {
      get
      {
        return m_IsValidBeskrivelse;
      }
      set
      {
        // On a change of state, the text is emptied through the setter, which sets the flag true,
        // and then the requested flag is written.
        if (value != m_IsValidBeskrivelse)
        {
          Beskrivelse = "";
          m_IsValidBeskrivelse = value;
        }
      }
    }

    override public string Namespace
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

    #endregion //Inner Class Properties

  }
  ///<summary>
  ///<para>XmlObject nstRolleListe</para>
  ///<para>files: nstRolleListe.cs</para>
  ///</summary>
  [XmlObjectInfo(XmlElementGroupType.Element, XmlElementType.Basic, "nstRolleListe", "http://www.standard.no/ns3459", true, false)]
  public class NstRolleListe : XmlCommonBase
  {
    #region Inner Class Fields

    /// <summary>
    /// Repeated Rolle child elements; the field is created once in Init and has no setter, so the
    /// list is always changed in place.
    /// </summary>
    protected XmlObjectCollection<NstRolle> m_Rolle;

    #endregion

    #region Constructors
    public NstRolleListe()
    {
      _elementName = "nstRolleListe";
      Init();
    }

    public NstRolleListe(String elementName)
    {
      _elementName = elementName;
      Init();
    }
    #endregion //Constructors

    #region Inner Class Methods
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Builds the collection with item name Rolle, this namespace and the arguments 1, -1 and
      // false; it is never replaced after this.
      m_Rolle = new XmlObjectCollection<NstRolle>("Rolle", "http://www.standard.no/ns3459", 1, -1, false);
    }

    /// <summary>
    /// Clone method
    /// </summary>
    override public System.Object Clone()
    {
      // The copy gets its own empty collection from Init, and the loop below fills it.
      NstRolleListe result = new NstRolleListe(_elementName);

      //Clone the members
      foreach (NstRolle item in m_Rolle)
      {
        // Each role is cloned and added to the copy's own collection, so changes to either list do
        // not affect the other; an empty source gives an empty copy.
        result.m_Rolle.Add((NstRolle)item.Clone());
      }

      return result;
    }

    protected override String TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }
    #endregion //Inner Class Methods

    #region Inner Class Properties

    ///<summary>
    ///<para>Required,   NstRolle,   ElementInfoClassCollection</para>
    ///</summary>
    [ElementInfoSeqClsCol("Rolle", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Basic)]
    public XmlObjectCollection<NstRolle> Rolle
    {
      // Read-only access to the collection; callers add or remove roles on the returned object
      // instead of assigning a new one.
      get
      {
        return m_Rolle;
      }
    }

    override public string Namespace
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

    #endregion //Inner Class Properties

  }
  ///<summary>
  ///<para>XmlObject nstStikkordvalg</para>
  ///<para>files: nstStikkordvalg.cs</para>
  ///</summary>
  [XmlObjectInfo(XmlElementGroupType.Element, XmlElementType.Basic, "nstStikkordvalg", "http://www.standard.no/ns3459", true, false)]
  public class NstStikkordvalg : XmlCommonBase
  {
    #region Inner Class Fields

    /// <summary>
    /// Stikkord is written as an XML attribute and Tekst as a child element, as their property
    /// attributes show.
    /// </summary>
    protected String m_Stikkord;
    protected String m_Tekst;

    #endregion

    #region Constructors
    public NstStikkordvalg()
    {
      _elementName = "nstStikkordvalg";
      Init();
    }

    public NstStikkordvalg(String elementName)
    {
      _elementName = elementName;
      Init();
    }
    #endregion //Constructors

    #region Inner Class Methods
    protected override void Init()
    {
      // Both strings start empty; there are no optional parts, so there are no IsValid flags to
      // reset.
      Registration.iRegistrationIndicator = 0;
      m_Stikkord = "";
      m_Tekst = "";
    }

    /// <summary>
    /// Clone method
    /// </summary>
    override public System.Object Clone()
    {
      // Both members are strings, so direct assignment is enough to copy them.
      NstStikkordvalg result = new NstStikkordvalg(_elementName);

      //Clone the members
      result.m_Stikkord = m_Stikkord;
      result.m_Tekst = m_Tekst;

      return result;
    }

    protected override String TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }
    #endregion //Inner Class Methods

    #region Inner Class Properties

    ///<summary>
    ///<para>Required,   IXsdString,   AttributeInfoPrimitive</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [AttributeInfoPrimitive("Stikkord", "", Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", 1, -1, "", "", "", "", -1)]
    public String Stikkord
    {
      get
      {
        return m_Stikkord;
      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        // Attribute restrictions are numbered separately from element restrictions, so Stikkord
        // and Tekst can each use index 0 in their own check.
        CheckAttributeRestriction(0, value);
        m_Stikkord = value;
      }
    }

    ///<summary>
    ///<para>Required,   IXsdString,   ElementInfoPrimitiveMandatory</para>
    ///<para>Min length = None,  Max Length = None,  Pattern = </para>
    ///</summary>
    [ElementInfoSeqPrimMnd("Tekst", "http://www.standard.no/ns3459", null, Conversions.ConversionType.IXsdString, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
    public String Tekst
    {
      get
      {
        return m_Tekst;
      }
      set
      {
        value = WhitespaceUtils.Collapse(value);
        // Tekst is checked against element restriction 0 after collapsing whitespace, the first
        // element restriction of this class.
        CheckElementRestriction(0, value);
        m_Tekst = value;
      }
    }

    /// <summary>
    /// Same URI as TargetNamespace; keep the two properties in step.
    /// </summary>
    override public string Namespace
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

    #endregion //Inner Class Properties

  }
}
