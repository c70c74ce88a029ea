using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Ressursbruk spesifisert pr konto: ressursene (t135ressurser) ført på arbeidsordrene, med kontoen, året og perioden de er ført i, kontonavnet, budsjettrevisjonen og det akkumulerte budsjettet på kontoen.
    /// </summary>
    public class cResourceUseAccountSpecified : cJTListReport
    {
        public cResourceUseAccountSpecified(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select j.konto, extract(year from r.dato) dato_aar, extract(month from r.dato) dato_periode, r.objectid, j.navn, r.restype, r.kode, r.dato, r.antall, r.pris, r.antall * r.pris belop " +
                "from t135ressurser r inner join t24jobb_historikk j on j.objectid = r.objectid",
                "dato",
                new ListColumn[] { 
                    Dsp("konto", "KONTONAVN", "Konto", 180, "", ""),
                    Col("dato", "Dato", 80),
                    Col("objectid", "Arb.ordre", 70),
                    Col("navn", "Navn", 150),
                    Col("restype", "Type", 40),
                    Col("kode", "Kode", 70),
                    Col("antall", "Antall", 50),
                    Col("pris", "Pris", 60),
                    Col("belop", "Beløp", 70),
                    Dsp("dato_periode", "REV", "Rev.", 40, "", ""),
                    Dsp("dato_aar", "BUD_TOT_ACC", "Akk. budsjett", 80, "", "") })
        {
        }
    }
}
