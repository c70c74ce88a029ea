/*
 * Defines the LiquidTechnologies XML element classes for the ns3459 namespace: a company
 * name-and-address record, a general header with a date, a sender, an optional receiver and
 * program identification, and three content containers that each hold a collection of Post items.
 * Each constructor sets the element name and then calls Init, which gives every field its default.
 * Clone relies on that order: it builds a fresh instance with the same element name and then
 * overwrites the fields. Optional string elements pair a value with an IsValid flag, while
 * mandatory strings are normalized and then passed to CheckElementRestriction.
 */
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Conversions;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
  [XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, @"nstFirma", @"http://www.standard.no/ns3459", true, true, ConversionType.type_none, null, false )]
  public partial class NstFirma : XmlCommonBase, InstNavnOgAdresse
  {
    /// <summary>
    /// The default constructor uses the schema type name as the element name. The overload below
    /// lets a parent embed the object under another name, as NstGenerelt does when it builds
    /// NstAvsender with "Avsender".
    /// </summary>
    public NstFirma()
    {
      _elementName = @"nstFirma";
      Init();
    }
    public NstFirma( string elementName )
    {
      _elementName = elementName;
      Init();
    }
    /// <summary>
    /// Every optional string starts as "" with its flag false, so a new object reports no optional
    /// elements present. Navn has no flag and reads "" until it is assigned.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Navn = @"";
      m_Gateadresse = @"";
      m_IsValidGateadresse = false;
      m_Postadresse = @"";
      m_IsValidPostadresse = false;
      m_Postnr = @"";
      m_IsValidPostnr = false;
      m_Poststed = @"";
      m_IsValidPoststed = false;
      m_Land = @"";
      m_IsValidLand = false;
      m_Telefon = @"";
      m_IsValidTelefon = false;
      m_Telefax = @"";
      m_IsValidTelefax = false;
      m_Epost = @"";
      m_IsValidEpost = false;
      m_Web = @"";
      m_IsValidWeb = false;
      m_Orgnr = @"";
      m_IsValidOrgnr = false;
    }

    /// <summary>
    /// The copy is built through the element-name constructor, so Init runs first and each field is
    /// then overwritten. Strings are immutable, so sharing them between original and copy is
    /// harmless. The flags are copied too, so an unset optional element stays unset in the clone.
    /// </summary>
    public override object Clone()
    {
       NstFirma target = new NstFirma( _elementName );
       target.m_Navn = m_Navn;
       target.m_Gateadresse = m_Gateadresse;
       target.m_IsValidGateadresse = m_IsValidGateadresse;
       target.m_Postadresse = m_Postadresse;
       target.m_IsValidPostadresse = m_IsValidPostadresse;
       target.m_Postnr = m_Postnr;
       target.m_IsValidPostnr = m_IsValidPostnr;
       target.m_Poststed = m_Poststed;
       target.m_IsValidPoststed = m_IsValidPoststed;
       target.m_Land = m_Land;
       target.m_IsValidLand = m_IsValidLand;
       target.m_Telefon = m_Telefon;
       target.m_IsValidTelefon = m_IsValidTelefon;
       target.m_Telefax = m_Telefax;
       target.m_IsValidTelefax = m_IsValidTelefax;
       target.m_Epost = m_Epost;
       target.m_IsValidEpost = m_IsValidEpost;
       target.m_Web = m_Web;
       target.m_IsValidWeb = m_IsValidWeb;
       target.m_Orgnr = m_Orgnr;
       target.m_IsValidOrgnr = m_IsValidOrgnr;
       return target;
    }
    /// <summary>
    /// TargetNamespace and Namespace below return the same URI. Keep the two identical if either
    /// changes.
    /// </summary>
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Navn is mandatory, so it has no IsValid flag and its getter never throws. Before the first
    /// assignment it returns the "" set by Init.
    /// </summary>
    [ ElementInfoSeqPrimMnd( @"Navn", "http://www.standard.no/ns3459", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1  )]
    public string Navn
    {
      get
      {
        return m_Navn;
      }
      set
      {
        // Whitespace is collapsed under the XML Schema collapse rule before the check, so the
        // check sees normalized text. For example, "  Bygg   AS " becomes "Bygg AS".
        value = WhitespaceUtils.Collapse (value);
        // The index 0 matches Navn's position as the first element of this sequence. The field is
        // assigned only after the check, so if the check throws, m_Navn keeps its previous value.
        CheckElementRestriction(0, value );
        m_Navn = value;
      }
    }
    protected string m_Navn;

    /// <summary>
    /// Gateadresse shows the pattern shared by all nine optional strings in this class: a stored
    /// value plus an IsValid flag that says whether the element is present.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Gateadresse", "http://www.standard.no/ns3459", "IsValidGateadresse", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Gateadresse
    {
      get
      {
        // Reading an absent optional element throws LtInvalidStateException instead of returning
        // "". Callers should test IsValidGateadresse before reading.
        if ( !m_IsValidGateadresse )
          throw new LtInvalidStateException( "The Property Gateadresse is not valid. Set GateadresseValid = true" ) ;
        return m_Gateadresse;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        // Any assignment marks the element present, even an empty string. Gateadresse = "" leaves
        // IsValidGateadresse true with an empty value.
        m_IsValidGateadresse = true;
        m_Gateadresse = value;
      }
    }
    /// <summary>
    /// Setting the flag to true creates the element with empty text; setting it to false removes
    /// it. Neither direction keeps or restores an earlier value.
    /// </summary>
    public bool IsValidGateadresse
    {
      get
      {
        return m_IsValidGateadresse;
      }
      set
      {
        // The setter acts only on a change. Setting the flag to its current value leaves the
        // stored text untouched.
        if ( value != m_IsValidGateadresse )
        {
          // Clearing through the property also sets the flag true as a side effect, and the next
          // line then stores the requested flag. Trace: with "Storgata 1" present, setting false
          // leaves "" and false; setting true again leaves "" and true, and the old text is gone.
          Gateadresse = "";
          m_IsValidGateadresse = value;
        }
      }
    }
    /// <summary>
    /// Holds the collapsed text. The value is meaningful only while m_IsValidGateadresse is true.
    /// </summary>
    protected string m_Gateadresse;
    protected bool m_IsValidGateadresse;

    /// <summary>
    /// Same presence pattern as Gateadresse: assigning marks it present, and reading while absent
    /// throws.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Postadresse", "http://www.standard.no/ns3459", "IsValidPostadresse", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Postadresse
    {
      get
      {
        if ( !m_IsValidPostadresse )
          throw new LtInvalidStateException( "The Property Postadresse is not valid. Set PostadresseValid = true" ) ;
        return m_Postadresse;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidPostadresse = true;
        m_Postadresse = value;
      }
    }
    public bool IsValidPostadresse
    {
      get
      {
        return m_IsValidPostadresse;
      }
      set
      {
        // The toggle clears the text in both directions before storing the new flag, exactly as
        // for Gateadresse.
        if ( value != m_IsValidPostadresse )
        {
          Postadresse = "";
          m_IsValidPostadresse = value;
        }
      }
    }
    protected string m_Postadresse;
    protected bool m_IsValidPostadresse;

    /// <summary>
    /// Optional and collapsed like the other address fields. The setter does not call
    /// CheckElementRestriction, so any collapsed string is accepted.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Postnr", "http://www.standard.no/ns3459", "IsValidPostnr", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Postnr
    {
      get
      {
        if ( !m_IsValidPostnr )
          throw new LtInvalidStateException( "The Property Postnr is not valid. Set PostnrValid = true" ) ;
        return m_Postnr;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidPostnr = true;
        m_Postnr = value;
      }
    }
    public bool IsValidPostnr
    {
      get
      {
        return m_IsValidPostnr;
      }
      set
      {
        if ( value != m_IsValidPostnr )
        {
          Postnr = "";
          m_IsValidPostnr = value;
        }
      }
    }
    protected string m_Postnr;
    protected bool m_IsValidPostnr;

    /// <summary>
    /// Same optional-string pattern. Assigning also sets IsValidPoststed to true.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Poststed", "http://www.standard.no/ns3459", "IsValidPoststed", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Poststed
    {
      get
      {
        if ( !m_IsValidPoststed )
          throw new LtInvalidStateException( "The Property Poststed is not valid. Set PoststedValid = true" ) ;
        return m_Poststed;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidPoststed = true;
        m_Poststed = value;
      }
    }
    public bool IsValidPoststed
    {
      get
      {
        return m_IsValidPoststed;
      }
      set
      {
        if ( value != m_IsValidPoststed )
        {
          Poststed = "";
          m_IsValidPoststed = value;
        }
      }
    }
    protected string m_Poststed;
    protected bool m_IsValidPoststed;

    /// <summary>
    /// Same optional-string pattern. Reading before assignment, or after IsValidLand is set false,
    /// throws.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Land", "http://www.standard.no/ns3459", "IsValidLand", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Land
    {
      get
      {
        if ( !m_IsValidLand )
          throw new LtInvalidStateException( "The Property Land is not valid. Set LandValid = true" ) ;
        return m_Land;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidLand = true;
        m_Land = value;
      }
    }
    public bool IsValidLand
    {
      get
      {
        return m_IsValidLand;
      }
      set
      {
        if ( value != m_IsValidLand )
        {
          Land = "";
          m_IsValidLand = value;
        }
      }
    }
    protected string m_Land;
    protected bool m_IsValidLand;

    /// <summary>
    /// Same optional-string pattern. Whitespace inside the value is collapsed, so "22 33  44 55" is
    /// stored as "22 33 44 55".
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Telefon", "http://www.standard.no/ns3459", "IsValidTelefon", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Telefon
    {
      get
      {
        if ( !m_IsValidTelefon )
          throw new LtInvalidStateException( "The Property Telefon is not valid. Set TelefonValid = true" ) ;
        return m_Telefon;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidTelefon = true;
        m_Telefon = value;
      }
    }
    public bool IsValidTelefon
    {
      get
      {
        return m_IsValidTelefon;
      }
      set
      {
        if ( value != m_IsValidTelefon )
        {
          Telefon = "";
          m_IsValidTelefon = value;
        }
      }
    }
    protected string m_Telefon;
    protected bool m_IsValidTelefon;

    /// <summary>
    /// Same optional-string pattern as Telefon, including collapsing of inner spaces.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Telefax", "http://www.standard.no/ns3459", "IsValidTelefax", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Telefax
    {
      get
      {
        if ( !m_IsValidTelefax )
          throw new LtInvalidStateException( "The Property Telefax is not valid. Set TelefaxValid = true" ) ;
        return m_Telefax;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidTelefax = true;
        m_Telefax = value;
      }
    }
    public bool IsValidTelefax
    {
      get
      {
        return m_IsValidTelefax;
      }
      set
      {
        if ( value != m_IsValidTelefax )
        {
          Telefax = "";
          m_IsValidTelefax = value;
        }
      }
    }
    protected string m_Telefax;
    protected bool m_IsValidTelefax;

    /// <summary>
    /// Same optional-string pattern. The value is stored after collapsing, with no format check in
    /// this setter.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Epost", "http://www.standard.no/ns3459", "IsValidEpost", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Epost
    {
      get
      {
        if ( !m_IsValidEpost )
          throw new LtInvalidStateException( "The Property Epost is not valid. Set EpostValid = true" ) ;
        return m_Epost;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidEpost = true;
        m_Epost = value;
      }
    }
    public bool IsValidEpost
    {
      get
      {
        return m_IsValidEpost;
      }
      set
      {
        if ( value != m_IsValidEpost )
        {
          Epost = "";
          m_IsValidEpost = value;
        }
      }
    }
    protected string m_Epost;
    protected bool m_IsValidEpost;

    /// <summary>
    /// Same optional-string pattern. The setter does no format check beyond collapsing whitespace.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Web", "http://www.standard.no/ns3459", "IsValidWeb", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Web
    {
      get
      {
        if ( !m_IsValidWeb )
          throw new LtInvalidStateException( "The Property Web is not valid. Set WebValid = true" ) ;
        return m_Web;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidWeb = true;
        m_Web = value;
      }
    }
    public bool IsValidWeb
    {
      get
      {
        return m_IsValidWeb;
      }
      set
      {
        if ( value != m_IsValidWeb )
        {
          Web = "";
          m_IsValidWeb = value;
        }
      }
    }
    protected string m_Web;
    protected bool m_IsValidWeb;

    /// <summary>
    /// Same optional-string pattern. Spaces inside the number are collapsed to single spaces, not
    /// removed.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Orgnr", "http://www.standard.no/ns3459", "IsValidOrgnr", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
    public string Orgnr
    {
      get
      {
        if ( !m_IsValidOrgnr )
          throw new LtInvalidStateException( "The Property Orgnr is not valid. Set OrgnrValid = true" ) ;
        return m_Orgnr;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        m_IsValidOrgnr = true;
        m_Orgnr = value;
      }
    }
    public bool IsValidOrgnr
    {
      get
      {
        return m_IsValidOrgnr;
      }
      set
      {
        // As with the other flags, a real change clears Orgnr to "" before the new flag is stored.
        if ( value != m_IsValidOrgnr )
        {
          Orgnr = "";
          m_IsValidOrgnr = value;
        }
      }
    }
    protected string m_Orgnr;
    protected bool m_IsValidOrgnr;
    /// <summary>
    /// Must match TargetNamespace above.
    /// </summary>
    public override string Namespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// The object derives from the runtime base type, so it returns itself.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
  [XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, @"nstGenerelt", @"http://www.standard.no/ns3459", true, false, ConversionType.type_none, null, false )]
  public partial class NstGenerelt : XmlCommonBase
  {
    /// <summary>
    /// Defaults the element name to "nstGenerelt". The overload lets a parent give it another name.
    /// </summary>
    public NstGenerelt()
    {
      _elementName = @"nstGenerelt";
      Init();
    }
    public NstGenerelt( string elementName )
    {
      _elementName = elementName;
      Init();
    }
    /// <summary>
    /// Avsender gets a default instance named "Avsender", so the mandatory child is never null on a
    /// new object. Mottaker is optional and starts null. Dato starts as an XmlDateTime of the
    /// DateTime kind, and the two program strings start as "".
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Dato = new XmlDateTime( XmlDateTime.DateType.DateTime );
      m_Informasjon = @"";
      m_IsValidInformasjon = false;
      m_Avsender = new NstAvsender(@"Avsender");
      m_Mottaker = null;
      m_ProgramNavn = @"";
      m_ProgramVersjon = @"";
    }

    /// <summary>
    /// This is a deep copy: the date and both children are cloned rather than shared, so later
    /// changes to the copy do not reach the original.
    /// </summary>
    public override object Clone()
    {
       NstGenerelt target = new NstGenerelt( _elementName );
       target.m_Dato = (XmlDateTime) m_Dato.Clone();
       target.m_Informasjon = m_Informasjon;
       target.m_IsValidInformasjon = m_IsValidInformasjon;
       // This discards the default Avsender that the copy's Init created, so the copy receives a
       // clone of this object's sender instead of an empty one.
       target.m_Avsender = null;
       if (m_Avsender != null)
         target.m_Avsender = (NstAvsender) m_Avsender.Clone();
       // A null Mottaker stays null in the copy, keeping the optional element absent.
       target.m_Mottaker = null;
       if (m_Mottaker != null)
         target.m_Mottaker = (NstMottaker) m_Mottaker.Clone();
       target.m_ProgramNavn = m_ProgramNavn;
       target.m_ProgramVersjon = m_ProgramVersjon;
       return target;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Mandatory date-time element. Its getter returns the live field, so changes made through the
    /// returned object modify this header.
    /// </summary>
    [ ElementInfoSeqPrimMnd( @"Dato", "http://www.standard.no/ns3459", null, ConversionType.type_dateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
     public XmlDateTime Dato
    {
      get
      {
        return m_Dato;
      }
      set
      {
        // The value is copied into the existing m_Dato rather than replacing the reference. The
        // field therefore stays the same instance and keeps its DateTime kind, whatever kind the
        // assigned value has.
        m_Dato.SetDateTime( value, m_Dato.Type );
      }
    }
    protected XmlDateTime m_Dato;

    /// <summary>
    /// Unlike the other strings in this file, Informasjon uses the Preserve rule, so line breaks
    /// and repeated spaces survive assignment.
    /// </summary>
    [ ElementInfoSeqPrimOpt( @"Informasjon", "http://www.standard.no/ns3459", "IsValidInformasjon", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1  )]
    public string Informasjon
    {
      get
      {
        // This follows the same presence rule as the optional strings in NstFirma: reading while
        // IsValidInformasjon is false throws.
        if ( !m_IsValidInformasjon )
          throw new LtInvalidStateException( "The Property Informasjon is not valid. Set InformasjonValid = true" ) ;
        return m_Informasjon;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
        m_IsValidInformasjon = true;
        m_Informasjon = value;
      }
    }
    public bool IsValidInformasjon
    {
      get
      {
        return m_IsValidInformasjon;
      }
      set
      {
        // A real change clears the text and then stores the flag. Setting the flag to its current
        // value keeps the text.
        if ( value != m_IsValidInformasjon )
        {
          Informasjon = "";
          m_IsValidInformasjon = value;
        }
      }
    }
    protected string m_Informasjon;
    protected bool m_IsValidInformasjon;

    /// <summary>
    /// Mandatory child element. It can be replaced but never cleared.
    /// </summary>
    [ ElementInfoSeqClsMnd( @"Avsender", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof( NstAvsender ), true )]
    public NstAvsender Avsender
    {
      get
      {
        return m_Avsender;
      }
      set
      {
        // Null is rejected here, before the element name or the field is touched.
        Throw_IfPropertyIsNull( value, "Avsender");
        if ( value != null ) 
          SetElementName( value, @"Avsender" );
        m_Avsender = value;
      }
    }
    protected NstAvsender m_Avsender;

    /// <summary>
    /// Optional child element. Null means the receiver element is absent.
    /// </summary>
    [ ElementInfoSeqClsOpt( @"Mottaker", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof( NstMottaker ))]
    public NstMottaker Mottaker
    {
      get
      {
        return m_Mottaker;
      }
      set
      {
        // Assigning null removes the receiver. A non-null value is renamed to "Mottaker" and
        // stored by reference.
        if ( value == null )
        {
          m_Mottaker = null;
          return;
        }
        SetElementName( value, @"Mottaker" );
        m_Mottaker = value;
      }
    }
    protected NstMottaker m_Mottaker;

    /// <summary>
    /// Mandatory, so there is no flag, and it reads "" until set.
    /// </summary>
    [ ElementInfoSeqPrimMnd( @"ProgramNavn", "http://www.standard.no/ns3459", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1  )]
    public string ProgramNavn
    {
      get
      {
        return m_ProgramNavn;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        // The index 4 matches ProgramNavn's position in the sequence after Dato, Informasjon,
        // Avsender and Mottaker.
        CheckElementRestriction(4, value );
        m_ProgramNavn = value;
      }
    }
    protected string m_ProgramNavn;

    [ ElementInfoSeqPrimMnd( @"ProgramVersjon", "http://www.standard.no/ns3459", null, ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1  )]
    public string ProgramVersjon
    {
      get
      {
        return m_ProgramVersjon;
      }
      set
      {
        value = WhitespaceUtils.Collapse (value);
        // The index 5 matches ProgramVersjon's position as the sixth and last element.
        CheckElementRestriction(5, value );
        m_ProgramVersjon = value;
      }
    }
    protected string m_ProgramVersjon;
    /// <summary>
    /// Must match TargetNamespace above.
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
  [XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, @"nstInnholdNSAvregning", @"http://www.standard.no/ns3459", true, false, ConversionType.type_none, null, false )]
  public partial class NstInnholdNSAvregning : XmlCommonBase
  {
    /// <summary>
    /// Defaults the element name to "nstInnholdNSAvregning".
    /// </summary>
    public NstInnholdNSAvregning()
    {
      _elementName = @"nstInnholdNSAvregning";
      Init();
    }
    public NstInnholdNSAvregning( string elementName )
    {
      _elementName = elementName;
      Init();
    }
    /// <summary>
    /// The Post collection is created once here. Its property has no setter, so callers add and
    /// remove items on this same instance.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Avregningsdato = new XmlDateTime( XmlDateTime.DateType.DateTime );
      m_Post = new XmlObjectCollection<NstPostNSAvregning>(@"Post", "http://www.standard.no/ns3459", 1, -1, false);
    }

    public override object Clone()
    {
       // The target's Init has already made an empty Post collection, so the loop below only adds
       // to it.
       NstInnholdNSAvregning target = new NstInnholdNSAvregning( _elementName );
       target.m_Avregningsdato = (XmlDateTime) m_Avregningsdato.Clone();
       // Each item is cloned individually, so the copy and the original share no Post objects.
       // Order is kept because items are added in enumeration order.
       foreach ( NstPostNSAvregning item in m_Post )
         target.m_Post.Add((NstPostNSAvregning)item.Clone());
       return target;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Mandatory date-time element, handled like Dato in NstGenerelt.
    /// </summary>
    [ ElementInfoSeqPrimMnd( @"Avregningsdato", "http://www.standard.no/ns3459", null, ConversionType.type_dateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1  )]
     public XmlDateTime Avregningsdato
    {
      get
      {
        return m_Avregningsdato;
      }
      set
      {
        // The value is copied into the existing instance and its DateTime kind is kept. The field
        // reference never changes.
        m_Avregningsdato.SetDateTime( value, m_Avregningsdato.Type );
      }
    }
    protected XmlDateTime m_Avregningsdato;

    /// <summary>
    /// The property is read-only, so the collection cannot be replaced or set to null from outside;
    /// only its contents change.
    /// </summary>
    [ ElementInfoSeqClsCol(@"Post", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<NstPostNSAvregning> Post
    {
      get
      {
        return m_Post;
      }
    }
    protected XmlObjectCollection<NstPostNSAvregning> m_Post;
    /// <summary>
    /// Must match TargetNamespace above.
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
  [XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, @"nstInnholdNSPrisforesporsel", @"http://www.standard.no/ns3459", true, false, ConversionType.type_none, null, false )]
  public partial class NstInnholdNSPrisforesporsel : XmlCommonBase
  {
    /// <summary>
    /// Defaults the element name to "nstInnholdNSPrisforesporsel".
    /// </summary>
    public NstInnholdNSPrisforesporsel()
    {
      _elementName = @"nstInnholdNSPrisforesporsel";
      Init();
    }
    public NstInnholdNSPrisforesporsel( string elementName )
    {
      _elementName = elementName;
      Init();
    }
    /// <summary>
    /// The only state is the Post collection, created here and never replaced.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Post = new XmlObjectCollection<NstPostNSPrisforesporsel>(@"Post", "http://www.standard.no/ns3459", 1, -1, false);
    }

    public override object Clone()
    {
       // The copy starts with the empty collection made by its Init, and the loop below fills it.
       NstInnholdNSPrisforesporsel target = new NstInnholdNSPrisforesporsel( _elementName );
       // Each Post item is deep-cloned into the target's collection, in the same order.
       foreach ( NstPostNSPrisforesporsel item in m_Post )
         target.m_Post.Add((NstPostNSPrisforesporsel)item.Clone());
       return target;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Read-only access to the live collection. Callers modify its contents directly.
    /// </summary>
    [ ElementInfoSeqClsCol(@"Post", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<NstPostNSPrisforesporsel> Post
    {
      get
      {
        return m_Post;
      }
    }
    protected XmlObjectCollection<NstPostNSPrisforesporsel> m_Post;
    public override string Namespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Returns the object itself, as in the other classes of this file.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
  [XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, @"nstInnholdNSPristilbud", @"http://www.standard.no/ns3459", true, false, ConversionType.type_none, null, false )]
  public partial class NstInnholdNSPristilbud : XmlCommonBase
  {
    /// <summary>
    /// Defaults the element name to "nstInnholdNSPristilbud".
    /// </summary>
    public NstInnholdNSPristilbud()
    {
      _elementName = @"nstInnholdNSPristilbud";
      Init();
    }
    public NstInnholdNSPristilbud( string elementName )
    {
      _elementName = elementName;
      Init();
    }
    /// <summary>
    /// Same structure as the price-request container: a single Post collection created once.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Post = new XmlObjectCollection<NstPostNSPristilbud>(@"Post", "http://www.standard.no/ns3459", 1, -1, false);
    }

    public override object Clone()
    {
       // Like the other containers, the copy is filled item by item after its own Init has run.
       NstInnholdNSPristilbud target = new NstInnholdNSPristilbud( _elementName );
       // Items are cloned individually, so editing a Post in the copy leaves the original
       // unchanged.
       foreach ( NstPostNSPristilbud item in m_Post )
         target.m_Post.Add((NstPostNSPristilbud)item.Clone());
       return target;
    }
    protected override string TargetNamespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Read-only property over the live collection. Callers change its contents, not the reference.
    /// </summary>
    [ ElementInfoSeqClsCol(@"Post", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<NstPostNSPristilbud> Post
    {
      get
      {
        return m_Post;
      }
    }
    protected XmlObjectCollection<NstPostNSPristilbud> m_Post;
    public override string Namespace
    {
      get
      {
        return "http://www.standard.no/ns3459";
      }
    }

    /// <summary>
    /// Returns the object itself, as in the other classes of this file.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
