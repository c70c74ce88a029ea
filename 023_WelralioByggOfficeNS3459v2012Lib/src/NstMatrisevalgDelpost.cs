using System;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
// 
// This type was generated from the following XML Schema component(s):
//    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":2459:1:22
//
[XmlObjectInfoAttribute(XmlElementGroupType.Sequence, XmlElementType.Element, "nstMatrisevalgDelpost", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.None, null, false)]
 public class NstMatrisevalgDelpost : XmlCommonBase, InstMatrisevalg
{
 public NstMatrisevalgDelpost()
 {
   _elementName = "nstMatrisevalgDelpost";
   Init();
 }
 public NstMatrisevalgDelpost(string elementName)
 {
   _elementName = elementName;
   Init();
 }
 protected override void Init()
 {
   Registration.iRegistrationIndicator= 0;
   // Both strings start empty, below their minimum length of 1, so each must be assigned before
   // the object passes validation.
   m_Stikkord = "";
   m_Tekst = "";
 }
  public override System.Object Clone()
  {
        NstMatrisevalgDelpost n = new NstMatrisevalgDelpost(_elementName);
        n.m_Stikkord = m_Stikkord;
        n.m_Tekst = m_Tekst;
    return n;
  }
 protected override string TargetNamespace
 {
   get {  return  "http://www.standard.no/ns3459";  }
 }
  // 
  // This item was generated from the XML Schema attribute "http://www.standard.no/ns3459:Stikkord" of type "http://www.w3.org/2001/XMLSchema:string" (http://www.w3.org/2001/XMLSchema) 
  //
 [AttributeInfoPrimitiveAttribute("Stikkord", "", Conversions.ConversionType.Chars, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", 1, -1, "", "", "", "", -1)]
 public string Stikkord 
 {
    get { return m_Stikkord; }
    set 
    {
      // Whitespace is collapsed first, so runs of spaces become one and a value of only spaces
      // becomes "", which fails the minimum length of 1.
      value = WhitespaceUtils.Collapse(value);
      CheckAttributeRestriction(0, value); 
      m_Stikkord= value;
    }
 }
 protected string m_Stikkord = "";
  // 
  // This item was generated from the following XML Schema element or attribute : 
  //    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":2479:13:24
  //
 [ElementInfoSeqPrimMnd("Tekst", "http://www.standard.no/ns3459" , null, Conversions.ConversionType.Chars, null, WhitespaceUtils.WhitespaceRule.Collapse, "", 1, -1, "", "", "", "", -1)]
 public string Tekst 
 { 
   get 
   {
     return m_Tekst;     
   }
   set 
   {
     // Tekst gets the same collapse-then-check handling as Stikkord, so the stored text never has
     // leading, trailing or repeated whitespace.
     value = WhitespaceUtils.Collapse(value);
     CheckElementRestriction(0, value);
     m_Tekst = value;
   }
 }
 protected string m_Tekst = "";
  /// Namespace property used to access the namespace of this type 
  public override string Namespace 
 { 
     get {  return  "http://www.standard.no/ns3459";  } 
 } 
 public override XmlObjectBase GetBase() { return this; }
 }
// End Of Type
}
