/*
 * Converts the model's post-number part type into the NS3459 library's enumeration. The class
 * keeps no state and holds only a static helper.
 */
namespace NS3459Export.Model
{
    public class HelpFunctions
    {
        /// <summary>
        /// Maps the local part type to the library member of the same name, and any
        /// unlisted value falls back to Type1.
        /// </summary>
        public static Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype TranslateType(PostNrDelTypes type)
        {
            // The checks run in order and the first match returns. Each of the sixteen listed
            // members maps to the library member with the same name.
            if (type == PostNrDelTypes.Bygningsdel) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Bygningsdel;
            if (type == PostNrDelTypes.Hovedgruppe) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Hovedgruppe;
            if (type == PostNrDelTypes.Hovedlopenr) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Hovedlopenr;
            if (type == PostNrDelTypes.Element) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Element;
            if (type == PostNrDelTypes.Fagkapittel) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Fagkapittel;
            if (type == PostNrDelTypes.Prosess) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Prosess;
            if (type == PostNrDelTypes.RekvID) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.RekvID;
            if (type == PostNrDelTypes.Sted) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Sted;
            if (type == PostNrDelTypes.Type1) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type1;
            if (type == PostNrDelTypes.Type2) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type2;
            if (type == PostNrDelTypes.Type3) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type3;
            if (type == PostNrDelTypes.Type4) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type4;
            if (type == PostNrDelTypes.Type5) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type5;
            if (type == PostNrDelTypes.Type6) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type6;
            if (type == PostNrDelTypes.Undergruppe) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Undergruppe;
            if (type == PostNrDelTypes.Underlopenr) return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Underlopenr;
            // Reached by any value not among the sixteen checks, such as an integer cast to
            // PostNrDelTypes that the enum does not define. Type1 is both a listed case and the
            // fallback, so a Type1 result does not show which of the two happened.
            return Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NsePostnrdeltype.Type1;
        }
    }
}
