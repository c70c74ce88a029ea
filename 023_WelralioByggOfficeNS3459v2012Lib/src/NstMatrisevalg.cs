using System;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
// 
// This type was generated from the following XML Schema component(s):
//    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":587:1:22
//
[XmlObjectInfoAttribute(XmlElementGroupType.Sequence, XmlElementType.Element, "nstMatrisevalg", "http://www.standard.no/ns3459", true, true, Conversions.ConversionType.None, null, false)]
 public class NstMatrisevalg : XmlCommonBase, InstMatrisevalg
{
 public NstMatrisevalg()
 {
   _elementName = "nstMatrisevalg";
   Init();
 }
 public NstMatrisevalg(string elementName)
 {
   _elementName = elementName;
   Init();
 }
 protected override void Init()
 {
   Registration.iRegistrationIndicator= 0;
   // The initial "" is below the attribute's minimum length of 1, so Stikkord must be set before
   // the object passes validation.
   m_Stikkord = "";
 }
  public override System.Object Clone()
  {
        NstMatrisevalg n = new NstMatrisevalg(_elementName);
        // Strings are immutable, so copying the reference is enough for an independent clone.
        n.m_Stikkord = m_Stikkord;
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
      // Whitespace is collapsed before the length check, so "  a   b " is stored as "a b" and a
      // value of only spaces collapses to "" and fails the minimum length of 1.
      value = WhitespaceUtils.Collapse(value);
      // The restriction is checked after collapsing, so it applies to the stored form of the
      // value.
      CheckAttributeRestriction(0, value); 
      m_Stikkord= value;
    }
 }
 protected string m_Stikkord = "";
  /// Namespace property used to access the namespace of this type 
  public override string Namespace 
 { 
     get {  return  "http://www.standard.no/ns3459";  } 
 } 
 public override XmlObjectBase GetBase() { return this; }
 }
// End Of Type
}
