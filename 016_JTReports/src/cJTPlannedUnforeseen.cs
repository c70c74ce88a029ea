/*
 * Gives cJTListReport a history query whose computed planlagt column holds one of two labels
 * depending on whether js_objectid is null, together with the columns to show. The base class
 * handles criteria, sorting and layout.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Planlagt og uforutsett: arbeidsordrene (t24jobb_historikk) delt i planlagte (laget fra en jobbspesifikasjon, js_objectid satt) og uforutsette.
    /// </summary>
    public class cJTPlannedUnforeseen : cJTListReport
    {
        /// <summary>
        /// planlagt is computed inside the subquery the base wraps, so criteria and grouping on it
        /// compare against the label text. A criterion value "planlagt" matches the 'Planlagt'
        /// rows, because text criteria are compared upper-cased.
        /// </summary>
        public cJTPlannedUnforeseen(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select case when js_objectid is null then 'Uforutsett' else 'Planlagt' end planlagt, objectid, objid, navn, jobbkat_k, status_k, pabegynt_dato, varighet " +
                "from t24jobb_historikk",
                "pabegynt_dato",
                new ListColumn[] { 
                    Col("planlagt", "Planlagt/uforutsett", 100),
                    Col("objectid", "Arb.ordre", 70),
                    Col("navn", "Navn", 200),
                    Col("jobbkat_k", "Avdeling", 70),
                    Col("status_k", "Status", 60),
                    Col("pabegynt_dato", "Påbegynt", 80),
                    Col("varighet", "Varighet", 60) })
        {
        }
    }
}
