using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Simulert budsjett: budsjettpostene (t85budsjett) pr konto, år og periode, med revisjonen som gjelder, det akkumulerte budsjettet på kontoen og det forbrukte.
    /// </summary>
    public class cJTBudgetSimulated : cJTListReport
    {
        public cJTBudgetSimulated(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select konto, aar dato_aar, periode dato_periode, rev, kostnadssted, prosj_ref, bsum, forbrukt, bsum - nvl(forbrukt, 0) rest from t85budsjett",
                null,
                new ListColumn[] { 
                    Dsp("konto", "KONTONAVN", "Konto", 180, "", ""),
                    Col("dato_aar", "År", 50),
                    Col("dato_periode", "Periode", 50),
                    Col("rev", "Rev.", 40),
                    Col("kostnadssted", "Kostnadssted", 80),
                    Col("bsum", "Budsjett", 80),
                    Col("forbrukt", "Forbrukt", 80),
                    Col("rest", "Rest", 80),
                    Dsp("dato_aar", "BUD_TOT_ACC", "Akk. budsjett", 90, "", "") })
        {
        }
    }
}
