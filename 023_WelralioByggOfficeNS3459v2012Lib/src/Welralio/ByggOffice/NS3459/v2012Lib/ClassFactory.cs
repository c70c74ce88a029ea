/*
 * Turns NS3459 XML into an object tree. String, file and stream inputs are parsed into an
 * XmlDocument, and the root element is passed to FromXmlElement. FromXmlElement chooses a class
 * for the element, creates it, and lets that object read the element. Each entry point has an
 * overload without a context that passes XmlSerializationContext.Default. The class is picked from
 * the element's reported type, or from its own local name and namespace when no type is reported.
 * Only names in the ns3459 namespace are accepted; anything else throws, and parse errors from
 * XmlDocument reach the caller unchanged because nothing here catches them.
 */
using System.Xml;
using System.IO;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib
{
    /// <summary>
    /// Unlike the per-family factory in the ns3459 sub-namespace, which only constructs empty
    /// instances, this class resolves any listed NS3459 name and also fills the new object from the
    /// element.
    /// </summary>
    public class ClassFactory : ClassFactoryBase
    {              
        /// <summary>
        /// Same as calling the two-argument overload with the default serialization context.
        /// </summary>
        public static XmlObjectBase FromXml(string xmlIn)
        {
            // Passing XmlSerializationContext.Default here keeps string loading consistent with
            // the other context-free overloads, which pass the same default.
            return ClassFactory.FromXml(xmlIn, XmlSerializationContext.Default);  										   			 
        }

        /// <summary>
        /// The whole string is parsed into a DOM before any object is built. Malformed XML
        /// therefore fails inside LoadXml, and no partially built object is ever returned.
        /// </summary>
        public static XmlObjectBase FromXml(string xmlIn, XmlSerializationContext context)
        {
              //load backing DOM
              System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

              // Keeps whitespace-only text nodes that XmlDocument would otherwise discard, so
              // loaded text values see the content exactly as written.
              xmlDoc.PreserveWhitespace = true;
              // With no resolver set, parsing does not fetch external resources, such as DTDs or
              // external entities, that the document may refer to.
              xmlDoc.XmlResolver = null;

              // Text that is not well-formed XML throws XmlException here, before any class is
              // chosen.
              xmlDoc.LoadXml(xmlIn);

              //and try to load the root element of the given XML document
              return FromXmlElement(xmlDoc.DocumentElement, context);
        }

        /// <summary>
        /// Loads from a file path using the default serialization context.
        /// </summary>
        public static XmlObjectBase FromXmlFile(string FileName)
        {
            // Delegates so that all file loading goes through the context-aware overload and then
            // the stream loader.
            return ClassFactory.FromXmlFile(FileName, XmlSerializationContext.Default);
        }

        /// <summary>
        /// Opens the file read-only and allows other readers, but not writers, while it is parsed.
        /// A missing file throws from the FileStream constructor.
        /// </summary>
        public static XmlObjectBase FromXmlFile(string FileName, XmlSerializationContext context)
        {
            //open the file as a stream and then use it to load the class
            using (System.IO.Stream myStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {       
              // Returning from inside the using block is fine. FromXmlStream has loaded the entire
              // document into a DOM before it returns, so disposing the file stream afterwards
              // does not affect the returned object.
              return FromXmlStream(myStream, context);   
            }                        
        }
        
        /// <summary>
        /// Loads from a stream using the default serialization context.
        /// </summary>
        public static XmlObjectBase FromXmlStream(System.IO.Stream stream)
        {
            // Passes through to the context-aware overload below.
            return FromXmlStream(stream, XmlSerializationContext.Default);
        }

        /// <summary>
        /// Reads from the stream's current position. The caller keeps ownership of the stream, and
        /// it is neither closed nor rewound here.
        /// </summary>
        public static XmlObjectBase FromXmlStream(System.IO.Stream stream, XmlSerializationContext context)
        {
            //load backing DOM
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            // Uses the same whitespace and resolver settings as FromXml, so string, file and
            // stream inputs parse the same way.
            xmlDoc.PreserveWhitespace = true;
            // No external resources are resolved during Load, just as in FromXml.
            xmlDoc.XmlResolver = null;

            // Load reads the complete document from the stream into memory. Malformed content
            // throws here.
            xmlDoc.Load(stream);

            //and try to load the root element of the given XML document				
            return ClassFactory.FromXmlElement(xmlDoc.DocumentElement, context);      
        }

        //looks at a particular XML element and tries to load it to a class
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent)
        {
            // Loads a single element, which need not be a document root, using the default
            // serialization context.
            return FromXmlElement(xmlParent, XmlSerializationContext.Default);
        }

        /// <summary>
        /// Core of every loader above, in three steps. First it decides the name and namespace
        /// pair. Then it maps that pair to a new empty instance through the if/else chain. Last, it
        /// calls that instance's own FromXmlElement with the same element and context, so the
        /// element's content is read into it.
        /// </summary>
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent, XmlSerializationContext context)
        {   
          //our class reference
          XmlObjectBase objXml = null;

          //We cannot determine dynamically if it is an embeddedAll custom type or
          // a embeddedAll restriction on a base type as both are anonymous, instead
          // we must be given the type from the XML document
          string strElementName;
          // Both values are taken either from the element or from its reported type, never one
          // from each, so the chain always compares a matching pair.
          string strElementNameSpace;
          if (ClassFactoryBase.GetElementType(xmlParent) == "")
          {
             // LocalName has no prefix, so "x:nstPost" and "nstPost" resolve to the same class
             // when their namespace URIs are equal.
             strElementName = xmlParent.LocalName; 
             // An element in no namespace has an empty NamespaceURI. That matches no branch below,
             // so such an element always ends in the LtException.
             strElementNameSpace = xmlParent.NamespaceURI;
          }
          else
          {
             // A reported type overrides the element name. An element named nstAvsender whose type
             // reads "nstFirma" in the ns3459 namespace becomes an NstFirma. A null result from
             // GetElementType is not equal to "", so it also lands here.
             strElementName = ClassFactoryBase.GetElementType(xmlParent);  
             // The namespace comes from the type, not the element. The element itself may sit in
             // another namespace as long as its reported type is in ns3459.
             strElementNameSpace = ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent); 
          }       
         
          
          // Guards the chain below against a missing name. A null reported type, taken in the else
          // branch above, ends up here.
          if (strElementName == null || strElementName == string.Empty)
          {
            // LtInvalidParamException marks a name that is absent. This differs from the
            // LtException thrown further down when a name is present but unknown.
            throw new LtInvalidParamException("The element to load has no name");
          }          

          // Every branch tests both the name and the namespace with case-sensitive string
          // equality. Each name occurs once, so branch order changes only how many comparisons
          // run, not the class chosen. The chain covers the NS3459 root and the nst* types,
          // including the _Choice and _Type classes.
          if (strElementName == "NS3459" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NS3459();}

          else if (strElementName == "nstAnbyder" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAnbyder();}

          else if (strElementName == "nstAnbyderListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAnbyderListe();}

          else if (strElementName == "nstAnbyderpris" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAnbyderpris();}

          else if (strElementName == "nstAnbyderprisListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAnbyderprisListe();}

          else if (strElementName == "nstAndreKravJa" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravJa();}

          else if (strElementName == "nstAndreKravNei" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravNei();}

          else if (strElementName == "nstAvgift" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgift();}

          else if (strElementName == "nstAvgiftListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListe();}

          else if (strElementName == "nstAvgiftListeProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftListeProsjektdata();}

          else if (strElementName == "nstAvgiftProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvgiftProsjektdata();}

          else if (strElementName == "nstAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvregning();}

          else if (strElementName == "nstAvregning_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvregning_Choice();}

          else if (strElementName == "nstAvsender" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvsender();}

          else if (strElementName == "nstDelmengde" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengde();}

          else if (strElementName == "nstDelmengdeListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListe();}

          else if (strElementName == "nstDelmengdeListeProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeListeProsjektdata();}

          else if (strElementName == "nstDelmengdeProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelmengdeProsjektdata();}

          else if (strElementName == "nstDelpost" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelpost();}

          else if (strElementName == "nstDelpost_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstDelpost_Choice();}

          else if (strElementName == "nstEgenskap" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskap();}

          else if (strElementName == "nstEgenskapListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe();}

          else if (strElementName == "nstFirma" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstFirma();}

          else if (strElementName == "nstGenerelt" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstGenerelt();}

          else if (strElementName == "nstInnholdNSAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdNSAvregning();}

          else if (strElementName == "nstInnholdNSPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdNSPrisforesporsel();}

          else if (strElementName == "nstInnholdNSPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdNSPristilbud();}

          else if (strElementName == "nstInnholdNSProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdNSProsjektdata();}

          else if (strElementName == "nstInnholdProsessAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdProsessAvregning();}

          else if (strElementName == "nstInnholdProsessPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdProsessPrisforesporsel();}

          else if (strElementName == "nstInnholdProsessPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdProsessPristilbud();}

          else if (strElementName == "nstInnholdProsessProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstInnholdProsessProsjektdata();}

          else if (strElementName == "nstKodeNS" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS();}

          else if (strElementName == "nstKodeNS_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS_Choice();}

          else if (strElementName == "nstKodeProsess" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeProsess();}

          else if (strElementName == "nstKodetekst" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodetekst();}

          else if (strElementName == "nstKodetekst_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodetekst_Choice();}

          else if (strElementName == "nstKravA" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravA();}

          else if (strElementName == "nstKravB" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravB();}

          else if (strElementName == "nstKravC" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravC();}

          else if (strElementName == "nstKravD" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravD();}

          else if (strElementName == "nstKravE" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravE();}

          else if (strElementName == "nstKravX" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravX();}

          else if (strElementName == "nstMatrisevalg" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalg();}

          else if (strElementName == "nstMatrisevalgDelpost" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgDelpost();}

          else if (strElementName == "nstMatrisevalgPost" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost();}

          else if (strElementName == "nstMatrisevalgPost_Type" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost_Type();}

          else if (strElementName == "nstMottaker" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMottaker();}

          else if (strElementName == "nstNavnOgAdresse" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstNavnOgAdresse();}

          else if (strElementName == "nstPerson" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPerson();}

          else if (strElementName == "nstPost" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPost();}

          else if (strElementName == "nstPostnrdel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel();}

          else if (strElementName == "nstPostnrdelKode" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKode();}

          else if (strElementName == "nstPostnrdelKodeListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelKodeListe();}

          else if (strElementName == "nstPostnrdelListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe();}

          else if (strElementName == "nstPostnrdelType" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelType();}

          else if (strElementName == "nstPostnrdelTypeListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelTypeListe();}

          else if (strElementName == "nstPostnrplan" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrplan();}

          else if (strElementName == "nstPostNSAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSAvregning();}

          else if (strElementName == "nstPostNSPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSPrisforesporsel();}

          else if (strElementName == "nstPostNSPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSPristilbud();}

          else if (strElementName == "nstPostNSProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSProsjektdata();}

          else if (strElementName == "nstPostProsessAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostProsessAvregning();}

          else if (strElementName == "nstPostProsessPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostProsessPrisforesporsel();}

          else if (strElementName == "nstPostProsessPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostProsessPristilbud();}

          else if (strElementName == "nstPostProsessProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostProsessProsjektdata();}

          else if (strElementName == "nstPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisforesporsel();}

          else if (strElementName == "nstPrisforesporsel_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisforesporsel_Choice();}

          else if (strElementName == "nstPrisinfo" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfo();}

          else if (strElementName == "nstPrisinfoAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoAvregning();}

          else if (strElementName == "nstPrisinfoPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPrisforesporsel();}

          else if (strElementName == "nstPrisinfoPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPristilbud();}

          else if (strElementName == "nstPrisinfoProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoProsjektdata();}

          else if (strElementName == "nstPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPristilbud();}

          else if (strElementName == "nstPristilbud_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPristilbud_Choice();}

          else if (strElementName == "nstProsjekt" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjekt();}

          else if (strElementName == "nstProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektdata();}

          else if (strElementName == "nstProsjektdata_Choice" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektdata_Choice();}

          else if (strElementName == "nstProsjektdeltaker" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektdeltaker();}

          else if (strElementName == "nstProsjektdeltakerListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektdeltakerListe();}

          else if (strElementName == "nstProsjektNSAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektNSAvregning();}

          else if (strElementName == "nstProsjektNSPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektNSPrisforesporsel();}

          else if (strElementName == "nstProsjektNSPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektNSPristilbud();}

          else if (strElementName == "nstProsjektNSProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektNSProsjektdata();}

          else if (strElementName == "nstProsjektProsessAvregning" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektProsessAvregning();}

          else if (strElementName == "nstProsjektProsessPrisforesporsel" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektProsessPrisforesporsel();}

          else if (strElementName == "nstProsjektProsessPristilbud" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektProsessPristilbud();}

          else if (strElementName == "nstProsjektProsessProsjektdata" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstProsjektProsessProsjektdata();}

          else if (strElementName == "nstRolle" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstRolle();}

          else if (strElementName == "nstRolleListe" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstRolleListe();}

          else if (strElementName == "nstStikkordvalg" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstStikkordvalg();}

          else if (strElementName == "nstTekst" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();}

          else if (strElementName == "nstTilleggskode" && strElementNameSpace == "http://www.standard.no/ns3459")
          {objXml = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTilleggskode();}

          else
          {
            // Reached for any name that is not listed or any namespace other than ns3459. The
            // message uses the element's qualified Name and NamespaceURI, so when a type was
            // reported it shows the element, not the type that found no match.
            throw new LtException(string.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", xmlParent.Name, xmlParent.NamespaceURI)); 
          }  
          
          //load the element into the new object
          objXml.FromXmlElement(xmlParent, context);
        
          // At this point objXml has been filled from xmlParent with the same context. Its runtime
          // type is the class chosen above, but it is returned as XmlObjectBase, so callers need a
          // cast to reach members specific to that type.
          return objXml;	           
        }      			
    }     
}
