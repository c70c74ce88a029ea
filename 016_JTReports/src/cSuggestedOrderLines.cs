/*
 * Gives cJTListReport a query over order lines of orders with a null status or status 'F', with
 * dato as the date field and the supplier shown through a display code.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Foreslåtte bestillingslinjer: linjene (t10bestillings_linje) på bestillingsforslag, bestillinger som ennå ikke er sendt (status tom eller 'F'), med leverandørens navn.
    /// </summary>
    public class cSuggestedOrderLines : cJTListReport
    {
        /// <summary>
        /// belop is computed as antall * pris inside the wrapped subquery, so criteria and sorting
        /// can use it like a stored column; a null antall or pris makes it null. The LEVNAVN
        /// display code on lev_k makes the base fill dsp_levnavn through GetDSPValue, and the
        /// layout binds that column instead of lev_k.
        /// </summary>
        public cSuggestedOrderLines(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select b.lev_k, b.bestref_k, b.dato, b.status, l.resdel_k, l.beskrivelse, l.antall, l.pris, l.antall * l.pris belop " +
                "from t09bestilling b inner join t10bestillings_linje l on l.bestref_k = b.bestref_k where b.status is null or b.status = 'F'",
                "dato",
                new ListColumn[] { 
                    Dsp("lev_k", "LEVNAVN", "Leverandør", 160, "", ""),
                    Col("bestref_k", "Bestilling", 70),
                    Col("dato", "Dato", 70),
                    Col("resdel_k", "Art.nr", 80),
                    Col("beskrivelse", "Beskrivelse", 180),
                    Col("antall", "Antall", 50),
                    Col("pris", "Pris", 60),
                    Col("belop", "Beløp", 70) })
        {
        }
    }
}
