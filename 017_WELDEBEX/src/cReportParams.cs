/*
 * Turns the report form's criteria and option lists into typed values looked up by field name. The
 * constructor reads the where list and then the settings list into one table keyed by lower-case
 * field name, so a settings entry overrides a criterion with the same name. Every property reads
 * its key again on each access through Value. Flag, DateExists, DateValue and OmradeNivaa convert
 * that text and fall back to false, DateTime.MinValue or 1 when it does not parse.
 */
using System;
using System.Collections;
using System.Globalization;

namespace WELDEBEX
{
    /// <summary>
    /// Parametrene til en rapport, lest fra søkekriteriene i rapportskjemaet (a_where) og
    /// valgene (a_settings), begge lister av cObject.PanQuery. Hver egenskap er verdien til
    /// kriteriet med samme feltnavn (uten hensyn til store og små bokstaver); et kriterium som
    /// ikke er fylt ut gir "" (datoer: ...Exist er false, tall: 0).
    /// </summary>
    public class cReportParams
    {
        /// <summary>
        /// Keyed by lower-case field name; values are never null, because Read stores "" for a null
        /// value.
        /// </summary>
        private readonly Hashtable ht_values = new Hashtable();

        public cReportParams(ArrayList a_where, ArrayList a_settings)
        {
            Read(a_where);
            // Read runs after the where list, so a setting with the same field name replaces the
            // criterion's value.
            Read(a_settings);
        }

        private void Read(ArrayList al)
        {
            if (al == null)
                return;
            foreach (object o in al)
            {
                // Every element must be a cObject.PanQuery, or the cast throws.
                cObject.PanQuery pq = (cObject.PanQuery)o;
                // Entries without a field name are skipped, and a later duplicate name overwrites
                // the earlier value.
                if (!string.IsNullOrEmpty(pq.fieldname))
                    ht_values[pq.fieldname.ToLower()] = pq.fieldvalue ?? "";
            }
        }

        private string Value(string s_name)
        {
            object o = ht_values[s_name.ToLower()];
            return o == null ? "" : o.ToString();
        }

        private bool Flag(string s_name)
        {
            // The comparison ignores case, so "j", "y", "1" and "true" count as set; anything
            // else, including "", gives false.
            string s = Value(s_name).ToUpper();
            return s == "J" || s == "Y" || s == "1" || s == "TRUE";
        }

        private bool DateExists(string s_name)
        {
            DateTime d;
            // Parses with the current culture, so the same text can give a different result under
            // another culture.
            return DateTime.TryParse(Value(s_name), out d);
        }

        private DateTime DateValue(string s_name)
        {
            DateTime d;
            // Gives DateTime.MinValue when the text does not parse, so read FraDato or TilDato
            // only after checking the matching ...Exist property.
            return DateTime.TryParse(Value(s_name), out d) ? d : DateTime.MinValue;
        }

        /// <summary>Teksten kriteriet vises med i rapporten: visningsverdien når den finnes, ellers verdien.</summary>
        public static string GetDisplayValue(cObject.PanQuery p)
        {
            if (!string.IsNullOrEmpty(p.fielddisplayvalue))
                return p.fielddisplayvalue;
            // For a CheckEdit field only "J" gives "Ja"; any other value, including null, gives
            // "Nei".
            if (p.fieldtype == "CheckEdit")
                return p.fieldvalue == "J" ? "Ja" : "Nei";
            return p.fieldvalue ?? "";
        }

        public bool InklPlanAO { get { return Flag("InklPlanAO"); } }
        public bool InklUtfAO { get { return Flag("InklUtfAO"); } }
        public bool InklUtstyr { get { return Flag("InklUtstyr"); } }
        public bool FraDatoExist { get { return DateExists("FraDato"); } }
        public DateTime FraDato { get { return DateValue("FraDato"); } }
        public bool TilDatoExist { get { return DateExists("TilDato"); } }
        public DateTime TilDato { get { return DateValue("TilDato"); } }
        public string PerskatFlere { get { return Value("PerskatFlere"); } }
        public string Prosjekt { get { return Value("Prosjekt"); } }
        public string Objectid { get { return Value("Objectid"); } }
        public string Avd { get { return Value("Avd"); } }
        public string AnsvAvd { get { return Value("AnsvAvd"); } }
        public string UtfAvd { get { return Value("UtfAvd"); } }
        public string Arsak { get { return Value("Arsak"); } }
        public string Leverandor { get { return Value("Leverandor"); } }
        public string SKAktvKode { get { return Value("SKAktvKode"); } }
        public string SKAnsvKode { get { return Value("SKAnsvKode"); } }
        public string SKArtKode { get { return Value("SKArtKode"); } }
        public string Utstyrseier { get { return Value("Utstyrseier"); } }
        public string Fabrikat { get { return Value("Fabrikat"); } }
        public string Type_bet { get { return Value("Type_bet"); } }
        public string UtstyrType { get { return Value("UtstyrType"); } }
        public string OmradeFra { get { return Value("OmradeFra"); } }
        public string OmradeTil { get { return Value("OmradeTil"); } }
        /// <summary>
        /// An empty value becomes "%", which lets every area through.
        /// </summary>
        public string OmradeListe { get { return Value("OmradeListe").Length > 0 ? Value("OmradeListe") : "%"; } }
        public string K1 { get { return Value("K1"); } }
        public string K2 { get { return Value("K2"); } }
        public string Gruppe { get { return Value("Gruppe"); } }
        public string Enhet { get { return Value("Enhet"); } }
        public string Komponent { get { return Value("Komponent"); } }
        public string DelKomponent { get { return Value("DelKomponent"); } }
        public string Del { get { return Value("Del"); } }

        /// <summary>Nivået områdekoden står på (k-nummeret), fra kriteriet OmradeNivaa, ellers 1.</summary>
        public int OmradeNivaa
        {
            get
            {
                int i;
                // A value that is not a positive integer falls back to 1: "3" gives 3, while "0",
                // "-2" or "abc" give 1.
                return int.TryParse(Value("OmradeNivaa"), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) && i > 0 ? i : 1;
            }
        }
    }
}
