using System;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
// 
// Generated from the following XML Schema type: 
//    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":1267:9:24
//
[XmlObjectInfoAttribute(XmlElementGroupType.Sequence, XmlElementType.Element, "nstKravC", "http://www.standard.no/ns3459", true, false, Conversions.ConversionType.None, null, false)]
 public class NstKravC : XmlCommonBase
{
 public NstKravC()
 {
   _elementName = "nstKravC";
   Init();
 }
 public NstKravC(string elementName)
 {
   _elementName = elementName;
   Init();
 }
 protected override void Init()
 {
   Registration.iRegistrationIndicator= 0;
   // These enum defaults are written out unless a caller assigns other values.
   m_Gruppe = Enumerations.NstKravC_Gruppe.CRBracket;
   m_Overskrift = Enumerations.NstKravC_Overskrift.Utførelse;
   // Tekst is mandatory, so a new instance holds an empty NstTekst rather than null.
   m_Tekst = new NstTekst("Tekst");
 }
  public override System.Object Clone()
  {
        // The clone keeps the element name, copies the enums and deep-copies Tekst, leaving it
        // null if this one is null.
        NstKravC n = new NstKravC(_elementName);
        n.m_Gruppe = m_Gruppe;
        n.m_Overskrift = m_Overskrift;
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
  // This item was generated from the XML Schema attribute "http://www.standard.no/ns3459:Gruppe" of type "NstKravC_Gruppe" (http://www.w3.org/2001/XMLSchema) 
  //
 [AttributeInfoEnumAttribute("Gruppe", "", typeof(Enumerations), "NstKravC_GruppeFromString", "NstKravC_GruppeToString", null)]
 public Enumerations.NstKravC_Gruppe Gruppe 
 {
    get {  return m_Gruppe; }
    set {  m_Gruppe= value; }
 }
 protected Enumerations.NstKravC_Gruppe m_Gruppe = Enumerations.NstKravC_Gruppe.CRBracket;
  // 
  // This item was generated from the XML Schema attribute "http://www.standard.no/ns3459:Overskrift" of type "NstKravC_Overskrift" (http://www.w3.org/2001/XMLSchema) 
  //
 [AttributeInfoEnumAttribute("Overskrift", "", typeof(Enumerations), "NstKravC_OverskriftFromString", "NstKravC_OverskriftToString", null)]
 public Enumerations.NstKravC_Overskrift Overskrift 
 {
    get {  return m_Overskrift; }
    set {  m_Overskrift= value; }
 }
 protected Enumerations.NstKravC_Overskrift m_Overskrift = Enumerations.NstKravC_Overskrift.Utførelse;
  // 
  // This item was generated from the following XML Schema element or attribute : 
  //    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":1269:13:24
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
       // The assigned text is renamed to "Tekst" so that it serializes under this element.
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
