/*
 * Defines the list of order lines together with their orders, and hands the query, the default
 * sort column dato and the column layout to cJTListReport. belop is computed per line in the query
 * as antall × pris, so 3 at 12.50 gives 37.50. The inner join leaves out orders that have no
 * lines.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Innkjøp pr leverandør: bestillingslinjene (t10bestillings_linje) på bestillingene (t09bestilling), med leverandørens navn og merknad, avtalen og personen bestillingen gikk til.
    /// </summary>
    public class PurchasesPerSupplier : cJTListReport
    {
        /// <summary>
        /// a_where and a_sort go to the base unchanged. The two Dsp columns both read lev_k and
        /// differ only in their display code.
        /// </summary>
        public PurchasesPerSupplier(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select b.lev_k, b.bestref_k, b.dato, b.avtale_objectid, b.person_k_ga_til, b.firma_k_ga_til, l.resdel_k, l.beskrivelse, l.antall, l.pris, l.antall * l.pris belop " +
                "from t09bestilling b inner join t10bestillings_linje l on l.bestref_k = b.bestref_k",
                "dato",
                new ListColumn[] { 
                    Dsp("lev_k", "LEVNAVN", "Leverandør", 160, "", ""),
                    Dsp("lev_k", "LEVMERK", "Merknad", 100, "", ""),
                    Col("bestref_k", "Bestilling", 70),
                    Col("dato", "Dato", 70),
                    Col("resdel_k", "Art.nr", 70),
                    Col("beskrivelse", "Beskrivelse", 140),
                    Col("antall", "Antall", 50),
                    Col("pris", "Pris", 60),
                    Col("belop", "Beløp", 70),
                    Dsp("avtale_objectid", "AVTALENAVN", "Avtale", 100, "", ""),
                    Dsp("person_k_ga_til", "PERSON_K_GA_TIL", "Gått til", 100, "", "") })
        {
        }
    }
}
