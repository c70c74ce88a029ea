/*
 * Wraps one NS3459 document. The constructor builds it with version 2012 and a price request whose
 * general section and choice come from the given Prisforesporsel. ExportToXML then writes that
 * document to a file.
 */
using NordeNia;

namespace NS3459Export.Model
{
    using Welralio.ByggOffice.NS3459.v2012Lib.ns3459;


    public class BuildNS3459Objects
    {
        /// <summary>
        /// Created in the constructor and only read afterwards by ExportToXML.
        /// </summary>
        NS3459 ns3459xml;
        /// <summary>
        /// Eksporter XML-filen til disk
        /// </summary>
        public void ExportToXML(string filename)
        {
            ns3459xml.ToXmlFile(filename);
        }

        /// <summary>
        /// Konstruktør for utfyllingen av objektene
        /// </summary>
        public BuildNS3459Objects(Prisforesporsel foresporsel)
        {
            ns3459xml = new NS3459();
            ns3459xml.Versjon = Enumerations.NseVersjonFromString("2012");
            NstPrisforesporsel foresporselXML = new NstPrisforesporsel();
            // Reads through Oversikt, so a Prisforesporsel with a null Oversikt throws here.
            foresporselXML.Generelt = foresporsel.Oversikt.NSGenerelt;
            
            foresporselXML.NstPrisforesporsel_Choice = foresporsel.NSPrisChoice;
            ns3459xml.Prisforesporsel = foresporselXML;

        }


        
    }
}
