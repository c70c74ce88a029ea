/*
 * Maps NS3459 XML elements to C# objects: a part-type description, a list of those, a plan holding
 * the type and code lists, and an entry with mandatory strings and optional child elements. Each
 * class stores its element name in the constructor, then Init fills the defaults. Property setters
 * normalise whitespace and run restriction checks before storing. Clone builds a new instance
 * under the same element name and clones the child objects. Optional strings pair with an IsValid
 * flag that their getter enforces, while optional child objects use null to mean absent.
 */
using LiquidTechnologies.Runtime.Net40; // Defines XML base classes
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
  /// <summary>
  /// Sequence element holding one part type: its Type, Navn, whether it is Numerisk, two length
  /// values and three optional strings, each string paired with an IsValid flag.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstPostnrdelType", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
  public class NstPostnrdelType: XmlCommonBase
  {
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype m_Type;
    protected string m_Navn;
    protected bool m_Numerisk;
    protected LiquidTechnologies.Runtime.Net40.BigInteger m_MinLengde;
    protected LiquidTechnologies.Runtime.Net40.BigInteger m_MaksLengde;
    /// <summary>
    /// Becomes true once UlovligeTegn is assigned; while it is false the UlovligeTegn getter throws
    /// instead of returning m_UlovligeTegn.
    /// </summary>
    protected bool m_IsValidUlovligeTegn;
    protected string m_UlovligeTegn;
    /// <summary>
    /// Presence flag for SkilletegnForan, kept the same way as m_IsValidUlovligeTegn.
    /// </summary>
    protected bool m_IsValidSkilletegnForan;
    protected string m_SkilletegnForan;
    /// <summary>
    /// Presence flag for SkilletegnBak, kept the same way as m_IsValidUlovligeTegn.
    /// </summary>
    protected bool m_IsValidSkilletegnBak;
    protected string m_SkilletegnBak;
    /// <summary>
    /// The parameterless constructor uses the type's own element name; the other lets a parent give
    /// the element a member name, as NstPostnrplan does for its lists.
    /// </summary>
    public NstPostnrdelType (): base()
    {
      _elementName = "nstPostnrdelType";
      Init ();
    }
    public NstPostnrdelType (string elementName): base()
    {
      _elementName = elementName;
      Init ();
    }
    /// <summary>
    /// Writes fields directly rather than through the setters, so the defaults skip whitespace
    /// collapse and CheckElementRestriction; the empty Navn is stored without being checked.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_Type = Enumerations.NsePostnrdeltype.Fagkapittel;
      this.m_Navn = "";
      // The default is parsed from text; "0" as an XML boolean is false, and the two integer
      // parses below give zero.
      this.m_Numerisk = Conversions.booleanFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_MinLengde = Conversions.integerFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_MaksLengde = Conversions.integerFromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_UlovligeTegn = "";
      this.m_IsValidUlovligeTegn = false;
      this.m_SkilletegnForan = "";
      this.m_IsValidSkilletegnForan = false;
      this.m_SkilletegnBak = "";
      this.m_IsValidSkilletegnBak = false;
    }
    /// <summary>
    /// Copies every field, presence flags included, so an optional string that is absent in the
    /// original stays absent in the copy.
    /// </summary>
    public override object Clone()
    {
      NstPostnrdelType t_Copy = new NstPostnrdelType(this._elementName);
      t_Copy.m_Type = m_Type;
      t_Copy.m_Navn = m_Navn;
      t_Copy.m_Numerisk = m_Numerisk;
      t_Copy.m_MinLengde = m_MinLengde;
      t_Copy.m_MaksLengde = m_MaksLengde;
      t_Copy.m_UlovligeTegn = m_UlovligeTegn;
      t_Copy.m_IsValidUlovligeTegn = m_IsValidUlovligeTegn;
      t_Copy.m_SkilletegnForan = m_SkilletegnForan;
      t_Copy.m_IsValidSkilletegnForan = m_IsValidSkilletegnForan;
      t_Copy.m_SkilletegnBak = m_SkilletegnBak;
      t_Copy.m_IsValidSkilletegnBak = m_IsValidSkilletegnBak;
      return t_Copy;
    }
    protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; }}
    /// <summary>
    /// The attribute names the Enumerations methods used to turn Type to and from text; the setter
    /// stores any enum value without a check.
    /// </summary>
    [ElementInfoSeqEnumMnd("Type", "http://www.standard.no/ns3459", null, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations), "NsePostnrdeltypeFromString", "NsePostnrdeltypeToString")]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype Type
    {
      get { return m_Type; }
      set { m_Type = value; }
    }
    [ElementInfoSeqPrimMnd("Navn", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
    public string Navn
    {
      get { return m_Navn; }
      set 
      { 
        // Collapse applies XML whitespace collapse before the check, so "  A   B " is stored as "A
        // B".
        value = WhitespaceUtils.Collapse(value);
        // The index matches Navn's position in the element sequence (Type 0, Navn 1, Numerisk 2,
        // MinLengde 3, MaksLengde 4); if the check throws, m_Navn keeps its old value.
        CheckElementRestriction(1, value);
        m_Navn = value;
      }
    } 
    [ElementInfoSeqPrimMnd("Numerisk", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public bool Numerisk
    {
      get { return m_Numerisk; }
      set { m_Numerisk = value; }
    }
    [ElementInfoSeqPrimMnd("MinLengde", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_integer, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0", "", "", "", -1)]
    public LiquidTechnologies.Runtime.Net40.BigInteger MinLengde
    {
      get { return m_MinLengde; }
      set 
      { 
        // An integer needs no whitespace handling, so the value goes straight to the check at
        // index 3 and is stored only if the check returns.
        CheckElementRestriction(3, value);
        m_MinLengde = value;
      }
    } 
    [ElementInfoSeqPrimMnd("MaksLengde", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_integer, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0", "", "", "", -1)]
    public LiquidTechnologies.Runtime.Net40.BigInteger MaksLengde
    {
      get { return m_MaksLengde; }
      set 
      { 
        // Checked at index 4; the setters do not compare MinLengde with MaksLengde, so neither one
        // limits the other here.
        CheckElementRestriction(4, value);
        m_MaksLengde = value;
      }
    } 
    [ElementInfoSeqPrimOpt("UlovligeTegn", "http://www.standard.no/ns3459", "IsValidUlovligeTegn", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public string UlovligeTegn 
    { 
      get 
      {
        // Reading an unset optional value throws LtInvalidStateException rather than returning the
        // empty default, so callers test IsValidUlovligeTegn first.
        if (m_IsValidUlovligeTegn == false)
          throw new LtInvalidStateException("The Property UlovligeTegn is not valid. Set UlovligeTegnValid = true");
        return m_UlovligeTegn;
      } 
      set 
      { 
        // Any assigned value, even an empty string, marks the member present; no restriction check
        // runs for this optional string.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidUlovligeTegn = true;
        m_UlovligeTegn = value;
      }
    }
    public bool IsValidUlovligeTegn 
    {
      get { return m_IsValidUlovligeTegn; }
      set 
      { 
        // Clear the attribute if the flag is modified
        if (value != m_IsValidUlovligeTegn) {
          UlovligeTegn = "";
          m_IsValidUlovligeTegn = value; 
        }
      }
    }
    [ElementInfoSeqPrimOpt("SkilletegnForan", "http://www.standard.no/ns3459", "IsValidSkilletegnForan", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public string SkilletegnForan 
    { 
      get 
      {
        // Same guard as UlovligeTegn: unset reads throw.
        if (m_IsValidSkilletegnForan == false)
          throw new LtInvalidStateException("The Property SkilletegnForan is not valid. Set SkilletegnForanValid = true");
        return m_SkilletegnForan;
      } 
      set 
      { 
        // Collapsed, then marked present and stored without a restriction check.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidSkilletegnForan = true;
        m_SkilletegnForan = value;
      }
    }
    public bool IsValidSkilletegnForan 
    {
      get { return m_IsValidSkilletegnForan; }
      set 
      { 
        // Clear the attribute if the flag is modified
        if (value != m_IsValidSkilletegnForan) {
          // Same reset as IsValidUlovligeTegn: any change of the flag empties the stored string.
          SkilletegnForan = "";
          m_IsValidSkilletegnForan = value; 
        }
      }
    }
    [ElementInfoSeqPrimOpt("SkilletegnBak", "http://www.standard.no/ns3459", "IsValidSkilletegnBak", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1)]
    public string SkilletegnBak 
    { 
      get 
      {
        // Same guard as UlovligeTegn: unset reads throw.
        if (m_IsValidSkilletegnBak == false)
          throw new LtInvalidStateException("The Property SkilletegnBak is not valid. Set SkilletegnBakValid = true");
        return m_SkilletegnBak;
      } 
      set 
      { 
        // Collapsed, then marked present and stored without a restriction check.
        value = WhitespaceUtils.Collapse(value);
        m_IsValidSkilletegnBak = true;
        m_SkilletegnBak = value;
      }
    }
    public bool IsValidSkilletegnBak 
    {
      get { return m_IsValidSkilletegnBak; }
      set 
      { 
        // Clear the attribute if the flag is modified
        if (value != m_IsValidSkilletegnBak) {
          // Same reset as IsValidUlovligeTegn: any change of the flag empties the stored string.
          SkilletegnBak = "";
          m_IsValidSkilletegnBak = value; 
        }
      }
    }
    /// <summary>
    /// Returns the same namespace string as TargetNamespace.
    /// </summary>
    public override string Namespace { get { return "http://www.standard.no/ns3459";}}
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Sequence element wrapping a collection whose items are NstPostnrdelType objects written as
  /// PostnrdelType elements.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstPostnrdelTypeListe", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
  public class NstPostnrdelTypeListe: XmlCommonBase
  {
    /// <summary>
    /// Created in Init and exposed only through a get-only property, so callers add and remove
    /// items on this instance and cannot replace it.
    /// </summary>
    protected LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelType> m_PostnrdelType;
    public NstPostnrdelTypeListe (): base()
    {
      _elementName = "nstPostnrdelTypeListe";
      Init ();
    }
    public NstPostnrdelTypeListe (string elementName): base()
    {
      _elementName = elementName;
      Init ();
    }
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_PostnrdelType = new LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelType>("PostnrdelType", "http://www.standard.no/ns3459",1, -1, false);
    }
    public override object Clone()
    {
      NstPostnrdelTypeListe t_Copy = new NstPostnrdelTypeListe(this._elementName);
      // Each item is cloned, so the copy and the original share no NstPostnrdelType objects; the
      // copy's collection comes fresh from its own Init, and items are appended in the original
      // order.
      foreach(NstPostnrdelType x in m_PostnrdelType) t_Copy.m_PostnrdelType.Add((NstPostnrdelType)x.Clone());
      return t_Copy;
    }
    protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; }}
    [ElementInfoSeqClsCol("PostnrdelType", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element)]
    public LiquidTechnologies.Runtime.Net40.XmlObjectCollection<Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelType> PostnrdelType
    {
      get { return m_PostnrdelType; }
    }
    public override string Namespace { get { return "http://www.standard.no/ns3459";}}
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Sequence element joining a Struktur value with a list of part types and a list of part codes,
  /// both mandatory.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstPostnrplan", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.type_none, null, false)]
  public class NstPostnrplan: XmlCommonBase
  {
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseStruktur m_Struktur;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe m_PostnrdelTyper;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe m_PostnrdelKoder;
    public NstPostnrplan (): base()
    {
      _elementName = "nstPostnrplan";
      Init ();
    }
    public NstPostnrplan (string elementName): base()
    {
      _elementName = elementName;
      Init ();
    }
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Struktur defaults to Flat.
      this.m_Struktur = Enumerations.NseStruktur.Flat;
      // Both children are created under their member names, so a new plan already holds both
      // mandatory lists, empty.
      this.m_PostnrdelTyper = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe("PostnrdelTyper");
      this.m_PostnrdelKoder = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe("PostnrdelKoder");
    }
    public override object Clone()
    {
      NstPostnrplan t_Copy = new NstPostnrplan(this._elementName);
      t_Copy.m_Struktur = m_Struktur;
      // Nulls the list the copy's own Init created, then replaces it with a clone only when the
      // source list is non-null.
      t_Copy.m_PostnrdelTyper = null;
      if (m_PostnrdelTyper != null)
        t_Copy.m_PostnrdelTyper = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe)this.m_PostnrdelTyper.Clone();
      t_Copy.m_PostnrdelKoder = null;
      if (m_PostnrdelKoder != null)
        t_Copy.m_PostnrdelKoder = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe)this.m_PostnrdelKoder.Clone();
      return t_Copy;
    }
    protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; }}
    [ElementInfoSeqEnumMnd("Struktur", "http://www.standard.no/ns3459", null, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations), "NseStrukturFromString", "NseStrukturToString")]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseStruktur Struktur
    {
      get { return m_Struktur; }
      set { m_Struktur = value; }
    }
    [ElementInfoSeqClsMnd("PostnrdelTyper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe), true)]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe PostnrdelTyper 
    { 
      get 
      {
        return m_PostnrdelTyper;
      } 
      set 
      { 
        // Mandatory member: a null value goes to Throw_IfPropertyIsNull before anything is stored;
        // a non-null list is renamed PostnrdelTyper, whatever name it was built with, and stored
        // by reference rather than copied.
        Throw_IfPropertyIsNull(value, "PostnrdelTyper");
        if (value != null) SetElementName(value, "PostnrdelTyper");
        m_PostnrdelTyper = value;
      }
    }
    [ElementInfoSeqClsMnd("PostnrdelKoder", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe), true)]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe PostnrdelKoder 
    { 
      get 
      {
        return m_PostnrdelKoder;
      } 
      set 
      { 
        // Same rule as PostnrdelTyper: null goes to Throw_IfPropertyIsNull, and a non-null list is
        // renamed PostnrdelKoder and stored by reference.
        Throw_IfPropertyIsNull(value, "PostnrdelKoder");
        if (value != null) SetElementName(value, "PostnrdelKoder");
        m_PostnrdelKoder = value;
      }
    }
    public override string Namespace { get { return "http://www.standard.no/ns3459";}}
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Sequence element for one entry with mandatory ID and Postnr strings and eight optional child
  /// objects; it implements InstPost, so it can stand wherever that interface is expected.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "nstPostNSAvregning", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.type_none, null, false)]
  public class NstPostNSAvregning: XmlCommonBase, Welralio.ByggOffice.NS3459.v2012Lib.ns3459.InstPost, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
  {
    protected string m_ID;
    protected string m_Postnr;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe m_Postnrdeler;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe m_Egenskaper;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS m_Kode;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTilleggskode m_Tilleggskode;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst m_Tekst;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst m_Kommentar;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst m_InternKommentar;
    protected Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning m_Prisinfo;
    public NstPostNSAvregning (): base()
    {
      _elementName = "nstPostNSAvregning";
      Init ();
    }
    public NstPostNSAvregning (string elementName): base()
    {
      _elementName = elementName;
      Init ();
    }
    /// <summary>
    /// Both mandatory strings start empty and all eight children start null, meaning absent; unlike
    /// NstPostnrplan, no child objects are created here.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      this.m_ID = "";
      this.m_Postnr = "";
      this.m_Postnrdeler = null;
      this.m_Egenskaper = null;
      this.m_Kode = null;
      this.m_Tilleggskode = null;
      this.m_Tekst = null;
      this.m_Kommentar = null;
      this.m_InternKommentar = null;
      this.m_Prisinfo = null;
    }
    /// <summary>
    /// Strings are assigned and each non-null child is cloned, so editing a child of the copy
    /// leaves the original untouched.
    /// </summary>
    public override object Clone()
    {
      NstPostNSAvregning t_Copy = new NstPostNSAvregning(this._elementName);
      t_Copy.m_ID = m_ID;
      t_Copy.m_Postnr = m_Postnr;
      t_Copy.m_Postnrdeler = null;
      if (m_Postnrdeler != null)
        t_Copy.m_Postnrdeler = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe)this.m_Postnrdeler.Clone();
      t_Copy.m_Egenskaper = null;
      if (m_Egenskaper != null)
        t_Copy.m_Egenskaper = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe)this.m_Egenskaper.Clone();
      t_Copy.m_Kode = null;
      if (m_Kode != null)
        t_Copy.m_Kode = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS)this.m_Kode.Clone();
      t_Copy.m_Tilleggskode = null;
      if (m_Tilleggskode != null)
        t_Copy.m_Tilleggskode = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTilleggskode)this.m_Tilleggskode.Clone();
      t_Copy.m_Tekst = null;
      if (m_Tekst != null)
        t_Copy.m_Tekst = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst)this.m_Tekst.Clone();
      t_Copy.m_Kommentar = null;
      if (m_Kommentar != null)
        t_Copy.m_Kommentar = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst)this.m_Kommentar.Clone();
      t_Copy.m_InternKommentar = null;
      if (m_InternKommentar != null)
        t_Copy.m_InternKommentar = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst)this.m_InternKommentar.Clone();
      t_Copy.m_Prisinfo = null;
      if (m_Prisinfo != null)
        t_Copy.m_Prisinfo = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning)this.m_Prisinfo.Clone();
      return t_Copy;
    }
    protected override string TargetNamespace { get { return "http://www.standard.no/ns3459"; }}
    /// <summary>
    /// The attribute's pattern asks for five hexadecimal groups of 8, 4, 4, 4 and 12 characters
    /// joined by hyphens.
    /// </summary>
    [ElementInfoSeqPrimMnd("ID", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1, -1, "", "", "", "", -1)]
    public string ID
    {
      get { return m_ID; }
      set 
      { 
        // Collapsed before the check at index 0; the empty ID set by Init is never checked against
        // the pattern.
        value = WhitespaceUtils.Collapse(value);
        CheckElementRestriction(0, value);
        m_ID = value;
      }
    } 
    [ElementInfoSeqPrimMnd("Postnr", "http://www.standard.no/ns3459", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
    public string Postnr
    {
      get { return m_Postnr; }
      set 
      { 
        value = WhitespaceUtils.Collapse(value);
        // Checked at index 1, its position after ID in the sequence; a value that fails leaves
        // m_Postnr unchanged.
        CheckElementRestriction(1, value);
        m_Postnr = value;
      }
    } 
    [ElementInfoSeqClsOpt("Postnrdeler", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe Postnrdeler 
    { 
      get 
      {
        return m_Postnrdeler;
      } 
      set 
      { 
        // Optional child: null clears the member and returns before SetElementName, so only a
        // non-null list is renamed Postnrdeler and stored.
        if (value == null) { m_Postnrdeler = null; return; }
        SetElementName(value, "Postnrdeler");
        m_Postnrdeler = value;
      }
    }
    [ElementInfoSeqClsOpt("Egenskaper", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe Egenskaper 
    { 
      get 
      {
        return m_Egenskaper;
      } 
      set 
      { 
        // Null clears the member; a non-null list is renamed Egenskaper and stored by reference.
        if (value == null) { m_Egenskaper = null; return; }
        SetElementName(value, "Egenskaper");
        m_Egenskaper = value;
      }
    }
    [ElementInfoSeqClsOpt("Kode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS Kode 
    { 
      get 
      {
        return m_Kode;
      } 
      set 
      { 
        // Null clears the member; a non-null value is renamed Kode and stored.
        if (value == null) { m_Kode = null; return; }
        SetElementName(value, "Kode");
        m_Kode = value;
      }
    }
    [ElementInfoSeqClsOpt("Tilleggskode", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTilleggskode))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTilleggskode Tilleggskode 
    { 
      get 
      {
        return m_Tilleggskode;
      } 
      set 
      { 
        // Null clears the member; a non-null value is renamed Tilleggskode and stored.
        if (value == null) { m_Tilleggskode = null; return; }
        SetElementName(value, "Tilleggskode");
        m_Tilleggskode = value;
      }
    }
    [ElementInfoSeqClsOpt("Tekst", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst Tekst 
    { 
      get 
      {
        return m_Tekst;
      } 
      set 
      { 
        // Tekst, Kommentar and InternKommentar share the NstTekst type, and the element name set
        // here is what tells them apart.
        if (value == null) { m_Tekst = null; return; }
        SetElementName(value, "Tekst");
        m_Tekst = value;
      }
    }
    [ElementInfoSeqClsOpt("Kommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst Kommentar 
    { 
      get 
      {
        return m_Kommentar;
      } 
      set 
      { 
        // Null clears the member; a non-null NstTekst is renamed Kommentar and stored.
        if (value == null) { m_Kommentar = null; return; }
        SetElementName(value, "Kommentar");
        m_Kommentar = value;
      }
    }
    [ElementInfoSeqClsOpt("InternKommentar", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst InternKommentar 
    { 
      get 
      {
        return m_InternKommentar;
      } 
      set 
      { 
        // Null clears the member; a non-null NstTekst is renamed InternKommentar and stored.
        if (value == null) { m_InternKommentar = null; return; }
        SetElementName(value, "InternKommentar");
        m_InternKommentar = value;
      }
    }
    [ElementInfoSeqClsOpt("Prisinfo", "http://www.standard.no/ns3459", XmlObjectBase.XmlElementType.Element, typeof(Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning))]
    public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning Prisinfo 
    { 
      get 
      {
        return m_Prisinfo;
      } 
      set 
      { 
        // Null clears the member; a non-null value is renamed Prisinfo and stored.
        if (value == null) { m_Prisinfo = null; return; }
        SetElementName(value, "Prisinfo");
        m_Prisinfo = value;
      }
    }
    /// <summary>
    /// Returns the same namespace string as TargetNamespace.
    /// </summary>
    public override string Namespace { get { return "http://www.standard.no/ns3459";}}
    public override XmlObjectBase GetBase() { return this; }
  }
}
