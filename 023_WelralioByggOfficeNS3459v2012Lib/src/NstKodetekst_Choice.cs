using System;
using LiquidTechnologies.Runtime.Net40;
using System.Runtime.CompilerServices;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
// 
// This type was generated from the following XML Schema component(s):
//    "d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd":182:1:22
//
[XmlObjectInfoAttribute(XmlElementGroupType.Choice, XmlElementType.ElementAnon, "nstKodetekst_Choice", "http://www.standard.no/ns3459", false, false, Conversions.ConversionType.None, null, false)]
 public class NstKodetekst_Choice : XmlCommonBase
{
 /// <summary>
 /// The no-argument form takes the schema's element name; the other form lets a parent bind this
 /// choice under a different element name.
 /// </summary>
 public NstKodetekst_Choice()
 {
   _elementName = "nstKodetekst_Choice";
   Init();
 }
 public NstKodetekst_Choice(string elementName)
 {
   _elementName = elementName;
   Init();
 }
 /// <summary>
 /// Both branches start unset and _validElement empty, so a fresh choice reports no selection until
 /// one property is assigned.
 /// </summary>
 protected override void Init()
 {
   Registration.iRegistrationIndicator= 0;
   m_AndreKravNei = null;
   m_AndreKravJa = null;
   _validElement = "";
 }
 //
 // Clear all fields of the selected element of the Choice
 // but, do not clear the field of the chosen element
 //
 protected void ClearChoice(string selectedElement)
 {
   m_AndreKravNei = null;
   m_AndreKravJa = null;
   _validElement = selectedElement;
 }
  public override System.Object Clone()
  {
        // The clone keeps this instance's element name and copies the selected-branch marker, so
        // the copy serializes under the same name and branch.
        NstKodetekst_Choice n = new NstKodetekst_Choice(_elementName);
        n.m_AndreKravNei = null;
      if (m_AndreKravNei != null) // Clone it if is set
      {
        // The branch value is cloned rather than shared, so editing the copy's branch leaves the
        // source untouched.
        n.m_AndreKravNei = (NstAndreKravNei)m_AndreKravNei.Clone();
      }
        n.m_AndreKravJa = null;
      if (m_AndreKravJa != null) // Clone it if is set
      {
        n.m_AndreKravJa = (NstAndreKravJa)m_AndreKravJa.Clone();
      }
      n._validElement = _validElement;
    return n;
  }
 protected override string TargetNamespace
 {
   get {  return  "http://www.standard.no/ns3459";  }
 }
  // 
  // This item was generated from a local element or attribute
  //    d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd:182:1:22
  //
 [ElementInfoChoiceClsOpt("AndreKravNei","http://www.standard.no/ns3459", XmlElementType.Element,typeof( NstAndreKravNei)   )]
 public  NstAndreKravNei AndreKravNei 
 {
    get {  return  m_AndreKravNei; }
    set 
    {
      //
      // Exactly one property of this choice can be set
      // so, clear the type of all properties in the choice
      // except for the selected Property
      //
      ClearChoice(value == null ? "" : "AndreKravNei");
      //
      // Reset the type of this Choice if value == nil
      //
      if (value == null)
      {
        // Assigning null clears both branches, not just this one, because ClearChoice has already
        // run with an empty selection.
        m_AndreKravNei = null;
        return;
      }
      // The value is registered under "AndreKravNei" before it is stored, so it writes under the
      // branch name whatever element name it carried before.
      SetElementName(value,"AndreKravNei");
      m_AndreKravNei= value;
    }
 }
 protected NstAndreKravNei m_AndreKravNei;
  // 
  // This item was generated from a local element or attribute
  //    d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd:182:1:22
  //
 [ElementInfoChoiceClsOpt("AndreKravJa","http://www.standard.no/ns3459", XmlElementType.Element,typeof( NstAndreKravJa)   )]
 public  NstAndreKravJa AndreKravJa 
 {
    get {  return  m_AndreKravJa; }
    set 
    {
      //
      // Exactly one property of this choice can be set
      // so, clear the type of all properties in the choice
      // except for the selected Property
      //
      ClearChoice(value == null ? "" : "AndreKravJa");
      //
      // Reset the type of this Choice if value == nil
      //
      if (value == null)
      {
        m_AndreKravJa = null;
        return;
      }
      // The value is registered under "AndreKravJa" so that it serializes as this branch.
      SetElementName(value,"AndreKravJa");
      m_AndreKravJa= value;
    }
 }
 protected NstAndreKravJa m_AndreKravJa;
 protected string _validElement;
  // 
  // This item was generated from a local element or attribute
  //    d:/automationData/bo/ns3459_2012/schemas/NS3459_2011-05-24.xsd:182:1:22
  //
public string ChoiceSelectedElement 
{
  // The value is "AndreKravNei", "AndreKravJa", or "" when no branch is set; readers can branch on
  // it without checking both properties.
  get {  return _validElement; }
} 
  /// Namespace property used to access the namespace of this type 
  public override string Namespace 
 { 
     get {  return  "http://www.standard.no/ns3459";  } 
 } 
 public override XmlObjectBase GetBase() { return this; }
 }
// End Of Type
}
