/*
 * Builds an empty instance of the right concrete class for an element whose schema type belongs to
 * one of five families: matrix choice, name-and-address, post, price info and project, with one
 * static method per family. Each method reads the type name that ClassFactoryBase.GetElementType
 * reports for the element. If no type is reported, it returns the family's plain class. Otherwise
 * it maps the name to a derived class, but only when GetElementTypeNamespaceUri gives exactly the
 * ns3459 URI. The result is only constructed, not filled from the element, and an unlisted name or
 * a listed name in another namespace gives null.
 */
using System.Xml;
using LiquidTechnologies.Runtime.Net40;

namespace Welralio.ByggOffice.NS3459.v2012Lib.ns3459
{
    /// <summary>
    /// Inherits GetElementType and GetElementTypeNamespaceUri from ClassFactoryBase. Every member
    /// here is static, so no code in this class needs an instance.
    /// </summary>
    public class ClassFactory : ClassFactoryBase
    {
        /// <summary>
        /// Maps the element's reported type to an InstMatrisevalg implementation. No type gives
        /// NstMatrisevalg, and "nstMatrisevalgPost" or "nstMatrisevalgDelpost" in the ns3459
        /// namespace gives the class of the same name. The element is only inspected and none of
        /// its content is read into the result.
        /// </summary>
        public static InstMatrisevalg InstMatrisevalgCreateObject(System.Xml.XmlElement xmlParent)
        {
          // Stays null, and is returned as null, unless a case below matches the type name and
          // also passes the namespace test.
          InstMatrisevalg objInst = null;
          // The cases use exact, case-sensitive string equality, so a reported type
          // "NstMatrisevalgPost" with a capital N matches nothing and the method returns null.
          switch (ClassFactoryBase.GetElementType(xmlParent))
          {
            // An empty type name means the element stated no type. The family's base class is
            // returned at once, and no namespace is checked on this path.
            case "":
                {
                    return new NstMatrisevalg();
                }
 
            case "nstMatrisevalg":
                {
                    // The name alone is not enough: the type's namespace URI must equal the ns3459
                    // string exactly. A "nstMatrisevalg" type from any other namespace leaves
                    // objInst null.
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstMatrisevalg();                         

                    // Leaving the switch with objInst still null is how a namespace mismatch
                    // reaches the caller, as a null result rather than an exception.
                    break;
                }

            case "nstMatrisevalgPost":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstMatrisevalgPost();                         

                    break;
                }

            case "nstMatrisevalgDelpost":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstMatrisevalgDelpost();                         

                    break;
                }
          }
          
          //return the new instance
          return objInst;
        }

        /// <summary>
        /// Same pattern for InstNavnOgAdresse. It returns NstNavnOgAdresse when no type is given,
        /// and NstFirma or NstPerson when the type names one of them in the ns3459 namespace.
        /// </summary>
        public static InstNavnOgAdresse InstNavnOgAdresseCreateObject(System.Xml.XmlElement xmlParent)
        {
          InstNavnOgAdresse objInst = null;
          switch (ClassFactoryBase.GetElementType(xmlParent))
          {
            case "":
                {
                    // Because the untyped path always returns the plain class, only an element
                    // that states its type can produce NstFirma or NstPerson.
                    return new NstNavnOgAdresse();
                }
 
            case "nstNavnOgAdresse":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstNavnOgAdresse();                         

                    break;
                }

            case "nstFirma":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstFirma();                         

                    break;
                }

            case "nstPerson":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPerson();                         

                    break;
                }
          }
          
          //return the new instance
          return objInst;
        }

        /// <summary>
        /// InstPost factory covering nine type names: plain nstPost, four NS variants (Avregning,
        /// Prisforesporsel, Pristilbud, Prosjektdata) and four Prosess variants of the same four
        /// kinds.
        /// </summary>
        public static InstPost InstPostCreateObject(System.Xml.XmlElement xmlParent)
        {
          InstPost objInst = null;
          switch (ClassFactoryBase.GetElementType(xmlParent))
          {
            case "":
                {
                    // Of all paths in this method, only this untyped one is sure to give a
                    // non-null result. Every typed path depends on both the name and the namespace
                    // matching.
                    return new NstPost();
                }
 
            case "nstPost":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPost();                         

                    break;
                }

            case "nstPostProsessProsjektdata":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostProsessProsjektdata();                         

                    break;
                }

            case "nstPostNSAvregning":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostNSAvregning();                         

                    break;
                }

            case "nstPostProsessPristilbud":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostProsessPristilbud();                         

                    break;
                }

            case "nstPostNSPrisforesporsel":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostNSPrisforesporsel();                         

                    break;
                }

            case "nstPostProsessAvregning":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostProsessAvregning();                         

                    break;
                }

            case "nstPostProsessPrisforesporsel":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostProsessPrisforesporsel();                         

                    break;
                }

            case "nstPostNSPristilbud":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostNSPristilbud();                         

                    break;
                }

            case "nstPostNSProsjektdata":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPostNSProsjektdata();                         

                    break;
                }
          }
          
          //return the new instance
          return objInst;
        }

        /// <summary>
        /// InstPrisinfo factory. It returns NstPrisinfo by default, or one of four variants
        /// (Prosjektdata, Avregning, Prisforesporsel, Pristilbud) when the reported type names it.
        /// </summary>
        public static InstPrisinfo InstPrisinfoCreateObject(System.Xml.XmlElement xmlParent)
        {
          // There are no NS or Prosess cases in this family. A reported type such as
          // "nstPrisinfoNSAvregning" matches nothing and gives null, even in the ns3459 namespace.
          InstPrisinfo objInst = null;
          switch (ClassFactoryBase.GetElementType(xmlParent))
          {
            case "":
                {
                    return new NstPrisinfo();
                }
 
            case "nstPrisinfo":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPrisinfo();                         

                    break;
                }

            case "nstPrisinfoProsjektdata":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPrisinfoProsjektdata();                         

                    break;
                }

            case "nstPrisinfoAvregning":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPrisinfoAvregning();                         

                    break;
                }

            case "nstPrisinfoPrisforesporsel":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPrisinfoPrisforesporsel();                         

                    break;
                }

            case "nstPrisinfoPristilbud":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstPrisinfoPristilbud();                         

                    break;
                }
          }
          
          //return the new instance
          return objInst;
        }

        /// <summary>
        /// InstProsjekt factory with nine type names, laid out like the post family: plain
        /// nstProsjekt plus NS and Prosess variants of Avregning, Prisforesporsel, Pristilbud and
        /// Prosjektdata.
        /// </summary>
        public static InstProsjekt InstProsjektCreateObject(System.Xml.XmlElement xmlParent)
        {
          InstProsjekt objInst = null;
          switch (ClassFactoryBase.GetElementType(xmlParent))
          {
            case "":
                {
                    // As in the other four methods, this default skips the namespace check that
                    // every typed case applies.
                    return new NstProsjekt();
                }
 
            case "nstProsjekt":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjekt();                         

                    break;
                }

            // Each type name appears in only one case, so the order of the cases has no effect on
            // which class is built.
            case "nstProsjektNSPristilbud":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektNSPristilbud();                         

                    break;
                }

            case "nstProsjektProsessPrisforesporsel":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektProsessPrisforesporsel();                         

                    break;
                }

            case "nstProsjektProsessPristilbud":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektProsessPristilbud();                         

                    break;
                }

            case "nstProsjektProsessAvregning":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektProsessAvregning();                         

                    break;
                }

            case "nstProsjektNSPrisforesporsel":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektNSPrisforesporsel();                         

                    break;
                }

            case "nstProsjektNSProsjektdata":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektNSProsjektdata();                         

                    break;
                }

            case "nstProsjektNSAvregning":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektNSAvregning();                         

                    break;
                }

            case "nstProsjektProsessProsjektdata":
                {
                    if (objInst == null && ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent) == "http://www.standard.no/ns3459") 
                      objInst = new NstProsjektProsessProsjektdata();                         

                    break;
                }
          }
          
          //return the new instance
          return objInst;
        }
    }
}
