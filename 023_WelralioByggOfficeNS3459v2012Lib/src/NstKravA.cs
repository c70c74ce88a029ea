using System;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
// 
// Generated from the following XML Schema type: 
//    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":1257:9:24
//
[XmlObjectInfoAttribute(XmlElementGroupType.Sequence, XmlElementType.Element, "nstKravA", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.None, null, false)]
 public class NstKravA : XmlCommonBase
{
 public NstKravA()
 {
   _elementName = "nstKravA";
   Init();
 }
 public NstKravA(string elementName)
 {
   _elementName = elementName;
   Init();
 }
 protected override void Init()
 {
   Registration.iRegistrationIndicator= 0;
   // Gruppe and Overskrift are value-type enums and always hold some member; these defaults are
   // what gets written unless a caller assigns others.
   m_Gruppe = Enumerations.NstKravA_Gruppe.ARBracket;
   m_Overskrift = Enumerations.NstKravA_Overskrift.OmfangSpaceogSpaceprisgrunnlag;
   // Tekst is mandatory (exactly one), so a fresh instance already holds an empty NstTekst instead
   // of null.
   m_Tekst = new NstTekst("Tekst");
 }
  public override System.Object Clone()
  {
        // The clone keeps this instance's element name, copies both enums by value and deep-copies
        // Tekst.
        NstKravA n = new NstKravA(_elementName);
        n.m_Gruppe = m_Gruppe;
        n.m_Overskrift = m_Overskrift;
        // Tekst can be null only if a caller assigned null while strict checking is off; in that
        // case the clone keeps null too.
        n.m_Tekst = null;
      if (m_Tekst != null) // Clone it if is set
      {
        n.m_Tekst = (NstTekst)m_Tekst.Clone();
      }
    return n;
  }
 protected override string TargetNamespace
 {
   get {  return  "http://www.standard.no/ns3459";  }
 }
  // 
  // This item was generated from the XML Schema attribute "http://www.standard.no/ns3459:Gruppe" of type "NstKravA_Gruppe" (http://www.w3.org/2001/XMLSchema) 
  //
 [AttributeInfoEnumAttribute("Gruppe", "", typeof(Enumerations), "NstKravA_GruppeFromString", "NstKravA_GruppeToString", null)]
 public Enumerations.NstKravA_Gruppe Gruppe 
 {
    get {  return m_Gruppe; }
    set {  m_Gruppe= value; }
 }
 protected Enumerations.NstKravA_Gruppe m_Gruppe = Enumerations.NstKravA_Gruppe.ARBracket;
  // 
  // This item was generated from the XML Schema attribute "http://www.standard.no/ns3459:Overskrift" of type "NstKravA_Overskrift" (http://www.w3.org/2001/XMLSchema) 
  //
 [AttributeInfoEnumAttribute("Overskrift", "", typeof(Enumerations), "NstKravA_OverskriftFromString", "NstKravA_OverskriftToString", null)]
 public Enumerations.NstKravA_Overskrift Overskrift 
 {
    get {  return m_Overskrift; }
    set {  m_Overskrift= value; }
 }
 protected Enumerations.NstKravA_Overskrift m_Overskrift = Enumerations.NstKravA_Overskrift.OmfangSpaceogSpaceprisgrunnlag;
  // 
  // This item was generated from the following XML Schema element or attribute : 
  //    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":1259:13:24
  //
 [ElementInfoSeqClsMnd("Tekst", "http://www.standard.no/ns3459", XmlElementType.Element, typeof(NstTekst), true)]
 public NstTekst Tekst 
 { 
   get 
   {
     return m_Tekst;     
   }
   set 
   {
     // If strict Schema compliance is requested fire a warning
     // if this value is set (minOccurs = "1" maxOccurs = "1") 
     Throw_IfPropertyIsNull(value, "Tekst");
     // If Element then Register the instance with its name
     if (value != null)
     {
       // Registration renames the assigned NstTekst to "Tekst", so a text built under another
       // element name is written under this one.
       SetElementName(value, "Tekst");
     }
     m_Tekst = value;
   }
 }
 protected NstTekst m_Tekst;
  /// Namespace property used to access the namespace of this type 
  public override string Namespace 
 { 
     get {  return  "http://www.standard.no/ns3459";  } 
 } 
 public override XmlObjectBase GetBase() { return this; }
 }
// End Of Type
}
