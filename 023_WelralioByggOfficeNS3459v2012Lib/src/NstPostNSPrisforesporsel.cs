/*
 * Holds one NstPostNSPrisforesporsel element as an object on the LiquidTechnologies XML runtime.
 * It has two string values, ID and Postnr, and eight child objects, of which Postnrdeler is
 * mandatory and the other seven are optional. Both constructors run Init, which resets all ten
 * fields and gives Postnrdeler a fresh list, so a new object already has its mandatory child. The
 * string setters collapse whitespace and check the value before storing it. The child setters
 * stamp each non-null child with its element name. Clone goes through the same constructor and
 * Init path, then overwrites every field from the source.
 */
using LiquidTechnologies.Runtime.Net40;
using System;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// Binds the class to the element name nstPostNSPrisforesporsel in the ns3459 namespace, which is
/// the same name the parameterless constructor assigns.
/// </summary>
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.NO_ELEMENT_GROUP,XmlObjectBase.XmlElementType.NO_ELEMENT_TYPE, "nstPostNSPrisforesporsel", @"http://www.standard.no/ns3459", true, true, Conversions.ConversionType.NoConversion, null, false)]
public class NstPostNSPrisforesporsel : XmlCommonBase, InstPost
  {
  
  /// <summary>
  /// Init sets this to an empty string rather than null, so reading ID before it is set returns "".
  /// </summary>
  protected string m_ID;
  protected string m_Postnr;
  /// <summary>
  /// This is the only child that Init creates up front, matching the mandatory attribute on its
  /// property; the seven optional children start as null.
  /// </summary>
  protected NstPostnrdelListe m_Postnrdeler;
  protected NstEgenskapListe m_Egenskaper;
  protected NstKodeNS m_Kode;
  protected NstTilleggskode m_Tilleggskode;
  protected NstTekst m_Tekst;
  /// <summary>
  /// Tekst, Kommentar and InternKommentar all use NstTekst, so only the element name that each
  /// setter passes distinguishes them.
  /// </summary>
  protected NstTekst m_Kommentar;
  protected NstTekst m_InternKommentar;
  protected NstPrisinfoPrisforesporsel m_Prisinfo;
  
  
  /// <summary>
  /// Uses the type's own element name; the overload below is for when the object sits under some
  /// other element name.
  /// </summary>
  public NstPostNSPrisforesporsel()
    {
      _elementName = "nstPostNSPrisforesporsel";
      Init();
    }
    
  public NstPostNSPrisforesporsel(string elementName)
    {
      _elementName = elementName;
      Init();
    }
  
  protected override void Init()
    {
    Registration.iRegistrationIndicator = 0;
    
    
      m_ID = @"";
    
      m_Postnr = @"";
    
      // The list is created under the name Postnrdeler, so the mandatory child exists even if no
      // caller ever assigns one.
      m_Postnrdeler = new NstPostnrdelListe(@"Postnrdeler");
    
      m_Egenskaper = null;
    
      m_Kode = null;
    
      m_Tilleggskode = null;
    
      m_Tekst = null;
    
      m_Kommentar = null;
    
      m_InternKommentar = null;
    
      m_Prisinfo = null;
    
    
    }

  #region ElementInfo Hiding
  #endregion

  public override Object Clone()
    {
    // Passing _elementName keeps a renamed object's name on its copy. This constructor also runs
    // Init, so the copy briefly holds a new empty Postnrdeler list.
    NstPostNSPrisforesporsel cl = new NstPostNSPrisforesporsel(_elementName);
      
    // Strings are immutable, so sharing the references is enough; the child objects below are
    // copied through their own Clone methods.
    cl.m_ID = m_ID;
      
    cl.m_Postnr = m_Postnr;
    
      // Setting the field to null first discards the list Init just created, so a source with a
      // null Postnrdeler yields null here rather than an empty list.
      cl.m_Postnrdeler=null;
      if (m_Postnrdeler!=null) 
      {
      cl.m_Postnrdeler = (NstPostnrdelListe)m_Postnrdeler.Clone();
      }
      // Each optional child follows the same pattern: null stays null, otherwise the copy is a
      // cast clone, so the new object does not share child objects with the source.
      cl.m_Egenskaper=null;
      if (m_Egenskaper!=null) 
      {
      cl.m_Egenskaper = (NstEgenskapListe)m_Egenskaper.Clone();
      }
      cl.m_Kode=null;
      if (m_Kode!=null) 
      {
      cl.m_Kode = (NstKodeNS)m_Kode.Clone();
      }
      cl.m_Tilleggskode=null;
      if (m_Tilleggskode!=null) 
      {
      cl.m_Tilleggskode = (NstTilleggskode)m_Tilleggskode.Clone();
      }
      cl.m_Tekst=null;
      if (m_Tekst!=null) 
      {
      cl.m_Tekst = (NstTekst)m_Tekst.Clone();
      }
      cl.m_Kommentar=null;
      if (m_Kommentar!=null) 
      {
      cl.m_Kommentar = (NstTekst)m_Kommentar.Clone();
      }
      cl.m_InternKommentar=null;
      if (m_InternKommentar!=null) 
      {
      cl.m_InternKommentar = (NstTekst)m_InternKommentar.Clone();
      }
      cl.m_Prisinfo=null;
      if (m_Prisinfo!=null) 
      {
      cl.m_Prisinfo = (NstPrisinfoPrisforesporsel)m_Prisinfo.Clone();
      }
      

      return cl;
    } // End of Clone


  /// <summary>
  /// Returns the same namespace string as Namespace and the class attribute.
  /// </summary>
  protected override string TargetNamespace
    {
    get
      {
      return @"http://www.standard.no/ns3459";
      }
    } // End of TargetNamespace

  #region Effective Children
  #endregion

  #region Attribute Wrappers
  #endregion

  #region Properties that Wrap Child Elements
  
  
  [ElementInfoSeqPrimMndAttribute("ID", @"http://www.standard.no/ns3459", null, Conversions.ConversionType.ToString,null, WhitespaceUtils.WhitespaceRule.Collapse, @"[0-9,A-F,a-f]{8}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{4}-[0-9,A-F,a-f]{12}", -1,-1,@"",@"", @"", @"", -1)]
  public string ID
    {
    get
      {
      return m_ID;
      }
    set
      {
      // Collapsing before validation means a value such as "  12   AB " is both checked and stored
      // as "12 AB".
      value=WhitespaceUtils.Collapse(value);
      // ID passes index 0, and its attribute carries a pattern of five hexadecimal groups of 8, 4,
      // 4, 4 and 12 characters joined by hyphens. The field is assigned only after this call
      // returns.
      CheckElementRestriction(0, value);
      
      m_ID = value;
        
      }
    } // End of ID


  
  
  [ElementInfoSeqPrimMndAttribute("Postnr", @"http://www.standard.no/ns3459", null, Conversions.ConversionType.ToString,null, WhitespaceUtils.WhitespaceRule.Collapse, @"", 1,-1,@"",@"", @"", @"", -1)]
  public string Postnr
    {
    get
      {
      return m_Postnr;
      }
    set
      {
      value=WhitespaceUtils.Collapse(value);
      // Postnr passes index 1; its attribute has no pattern and carries 1 where ID's carries -1.
      CheckElementRestriction(1, value);
      
      m_Postnr = value;
        
      }
    } // End of Postnr


  
  
  [ElementInfoSeqClsMndAttribute("Postnrdeler", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstPostnrdelListe), true)]
  public NstPostnrdelListe Postnrdeler
    {
    get
      {
      return m_Postnrdeler;
      }
    set
      {
      // Unlike the optional setters, which clear their field when given null, this mandatory child
      // hands null to Throw_IfPropertyIsNull.
      Throw_IfPropertyIsNull(value, @"Postnrdeler");
      
        if (value!=null)
        {
        // Renames the incoming list to Postnrdeler, whatever element name it had before.
        SetElementName(value, @"Postnrdeler");
        }
      m_Postnrdeler = value;
      }
    } // End of Postnrdeler


  
  
  [ElementInfoSeqClsOptAttribute("Egenskaper", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstEgenskapListe))]
  public NstEgenskapListe Egenskaper
    {
    get
      {
      return m_Egenskaper;
      }
    set
      {
      // Assigning null clears the optional child and skips SetElementName.
      if (value==null)
        {
        m_Egenskaper = null;
        return;
        }
      SetElementName(value, @"Egenskaper");
      
      m_Egenskaper = value;
      }
    } // End of Egenskaper


  
  
  [ElementInfoSeqClsOptAttribute("Kode", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstKodeNS))]
  public NstKodeNS Kode
    {
    get
      {
      return m_Kode;
      }
    set
      {
      if (value==null)
        {
        m_Kode = null;
        return;
        }
      // The child is renamed before it is stored, so an object moved here from another property
      // carries the name Kode afterwards.
      SetElementName(value, @"Kode");
      
      m_Kode = value;
      }
    } // End of Kode


  
  
  [ElementInfoSeqClsOptAttribute("Tilleggskode", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstTilleggskode))]
  public NstTilleggskode Tilleggskode
    {
    get
      {
      return m_Tilleggskode;
      }
    set
      {
      if (value==null)
        {
        m_Tilleggskode = null;
        return;
        }
      SetElementName(value, @"Tilleggskode");
      
      m_Tilleggskode = value;
      }
    } // End of Tilleggskode


  
  
  [ElementInfoSeqClsOptAttribute("Tekst", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstTekst))]
  public NstTekst Tekst
    {
    get
      {
      return m_Tekst;
      }
    set
      {
      if (value==null)
        {
        m_Tekst = null;
        return;
        }
      SetElementName(value, @"Tekst");
      
      m_Tekst = value;
      }
    } // End of Tekst


  
  
  [ElementInfoSeqClsOptAttribute("Kommentar", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstTekst))]
  public NstTekst Kommentar
    {
    get
      {
      return m_Kommentar;
      }
    set
      {
      if (value==null)
        {
        m_Kommentar = null;
        return;
        }
      // The renaming happens on the object itself, so one NstTekst instance given to both Tekst
      // and Kommentar ends up named after whichever setter ran last.
      SetElementName(value, @"Kommentar");
      
      m_Kommentar = value;
      }
    } // End of Kommentar


  
  
  [ElementInfoSeqClsOptAttribute("InternKommentar", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstTekst))]
  public NstTekst InternKommentar
    {
    get
      {
      return m_InternKommentar;
      }
    set
      {
      if (value==null)
        {
        m_InternKommentar = null;
        return;
        }
      SetElementName(value, @"InternKommentar");
      
      m_InternKommentar = value;
      }
    } // End of InternKommentar


  
  
  [ElementInfoSeqClsOptAttribute("Prisinfo", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstPrisinfoPrisforesporsel))]
  public NstPrisinfoPrisforesporsel Prisinfo
    {
    get
      {
      return m_Prisinfo;
      }
    set
      {
      if (value==null)
        {
        m_Prisinfo = null;
        return;
        }
      // This child's type, NstPrisinfoPrisforesporsel, is where this class differs from
      // NstPostNSPristilbud and NstPostNSProsjektdata.
      SetElementName(value, @"Prisinfo");
      
      m_Prisinfo = value;
      }
    } // End of Prisinfo


  #endregion

  #region HelperProperties
  public override string Namespace
      {
      get
          {
            // Returns the same string as TargetNamespace, so both members and the class attribute
            // stay aligned.
            return @"http://www.standard.no/ns3459";
          } 
      } // End of Namespace
  
  #region Smart Enums
  #endregion
  
  #region Substitution Group Support
  #endregion

  #region XPath Support
  #endregion
  
  #region Typed Choices
  #endregion
  #endregion

  // Begin Optional Methods
  public override XmlObjectBase GetBase() {return this;}
  // End Optional Methods
  } // End of Type Def NstPostNSPrisforesporsel
}
