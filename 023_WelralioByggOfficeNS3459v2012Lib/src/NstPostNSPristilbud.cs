/*
 * Holds one NstPostNSPristilbud element as an object on the LiquidTechnologies XML runtime. It has
 * the same ID and Postnr strings and eight child objects as the other post classes, but all eight
 * children here are optional. Because Postnrdeler is optional, Init leaves it null, unlike
 * NstPostNSPrisforesporsel and NstPostNSProsjektdata. The string setters collapse whitespace and
 * validate before storing. The child setters clear the field on null and otherwise stamp the child
 * with its element name. Clone builds a fresh instance through Init and then copies each field
 * from the source.
 */
using LiquidTechnologies.Runtime.Net40;
using System;
namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459 {
/// <summary>
/// Binds the class to the element name nstPostNSPristilbud in the ns3459 namespace, matching the
/// parameterless constructor.
/// </summary>
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.NO_ELEMENT_GROUP,XmlObjectBase.XmlElementType.NO_ELEMENT_TYPE, "nstPostNSPristilbud", @"http://www.standard.no/ns3459", true, true, Conversions.ConversionType.NoConversion, null, false)]
public class NstPostNSPristilbud : XmlCommonBase, InstPost
  {
  
  /// <summary>
  /// This starts as an empty string from Init, so the getter returns "" rather than null on a new
  /// object.
  /// </summary>
  protected string m_ID;
  protected string m_Postnr;
  /// <summary>
  /// This list is optional here and starts null, so callers must check it before use; the sibling
  /// post classes create it eagerly.
  /// </summary>
  protected NstPostnrdelListe m_Postnrdeler;
  protected NstEgenskapListe m_Egenskaper;
  protected NstKodeNS m_Kode;
  protected NstTilleggskode m_Tilleggskode;
  protected NstTekst m_Tekst;
  protected NstTekst m_Kommentar;
  protected NstTekst m_InternKommentar;
  /// <summary>
  /// This is the one field whose type is specific to this class, NstPrisinfoPristilbud.
  /// </summary>
  protected NstPrisinfoPristilbud m_Prisinfo;
  
  
  public NstPostNSPristilbud()
    {
      _elementName = "nstPostNSPristilbud";
      Init();
    }
    
  /// <summary>
  /// Lets a parent give the object a different element name; Clone uses this overload to carry over
  /// _elementName.
  /// </summary>
  public NstPostNSPristilbud(string elementName)
    {
      _elementName = elementName;
      Init();
    }
  
  protected override void Init()
    {
    Registration.iRegistrationIndicator = 0;
    
    
      m_ID = @"";
    
      m_Postnr = @"";
    
      // Init creates no children at all here, so a fresh object has only the two empty strings.
      m_Postnrdeler = null;
    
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
    // The new object is reset by Init before the copies below overwrite its fields.
    NstPostNSPristilbud cl = new NstPostNSPristilbud(_elementName);
      
    // Sharing the immutable strings is enough; the child objects are cloned instead.
    cl.m_ID = m_ID;
      
    cl.m_Postnr = m_Postnr;
    
      // Init already left this null, so setting it here only matters for the structure of the
      // copy; a null source field stays null in the clone.
      cl.m_Postnrdeler=null;
      if (m_Postnrdeler!=null) 
      {
      cl.m_Postnrdeler = (NstPostnrdelListe)m_Postnrdeler.Clone();
      }
      // Each non-null child is copied through its own Clone and cast back, so the clone and the
      // source hold separate child objects.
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
      cl.m_Prisinfo = (NstPrisinfoPristilbud)m_Prisinfo.Clone();
      }
      

      return cl;
    } // End of Clone


  /// <summary>
  /// Returns the namespace string also used by Namespace and the class attribute.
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
      // Whitespace is collapsed first, so "  AB  12 " is validated and stored as "AB 12".
      value=WhitespaceUtils.Collapse(value);
      // Index 0 refers to ID, whose attribute pattern is five hexadecimal groups of 8, 4, 4, 4 and
      // 12 characters separated by hyphens. Assignment happens only after the check returns.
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
      // Postnr is checked with index 1; its attribute has no pattern and carries 1 in place of
      // ID's -1.
      CheckElementRestriction(1, value);
      
      m_Postnr = value;
        
      }
    } // End of Postnr


  
  
  [ElementInfoSeqClsOptAttribute("Postnrdeler", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstPostnrdelListe))]
  public NstPostnrdelListe Postnrdeler
    {
    get
      {
      return m_Postnrdeler;
      }
    set
      {
      // Being optional here, Postnrdeler accepts null and simply clears the field, where the
      // sibling classes pass null to Throw_IfPropertyIsNull.
      if (value==null)
        {
        m_Postnrdeler = null;
        return;
        }
      // The list is stamped with the name Postnrdeler before being stored, whatever name it was
      // built with.
      SetElementName(value, @"Postnrdeler");
      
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
      // Renaming happens before the store, so a child taken from another property now carries the
      // name Kode.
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
      // Tekst, Kommentar and InternKommentar share the NstTekst type and are told apart only by
      // this renaming. Giving one instance to two of them leaves it named by the last setter that
      // ran.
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


  
  
  [ElementInfoSeqClsOptAttribute("Prisinfo", @"http://www.standard.no/ns3459", XmlElementType.NO_ELEMENT_TYPE, typeof(NstPrisinfoPristilbud))]
  public NstPrisinfoPristilbud Prisinfo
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
      // Only a non-null NstPrisinfoPristilbud reaches this point; a null value has already cleared
      // the field.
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
            // Matches TargetNamespace, so both return the same string.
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
  } // End of Type Def NstPostNSPristilbud
}
