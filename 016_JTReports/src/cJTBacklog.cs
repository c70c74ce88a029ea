/*
 * Defines the backlog list over t24jobb_historikk, sorted by forf_dato unless the caller sorts
 * otherwise. Rows with a null systemstatus count as open. The "is null" test is needed because in
 * SQL "systemstatus <> 'L'" is not true for null, so those rows would be dropped without it. objid
 * and systemstatus are selected but have no column.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Etterslep: arbeidsordrene (t24jobb_historikk) som ikke er lukket (systemstatus 'L'), etter forfallsdato.
    /// </summary>
    public class cJTBacklog : cJTListReport
    {
        public cJTBacklog(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select objectid, objid, navn, status_k, systemstatus, jobbkat_k, plan_dato, forf_dato " +
                "from t24jobb_historikk where systemstatus is null or systemstatus <> 'L'",
                "forf_dato",
                new ListColumn[] { 
                    Col("objectid", "Arb.ordre", 70),
                    Col("navn", "Navn", 200),
                    Col("status_k", "Status", 60),
                    Col("jobbkat_k", "Avdeling", 70),
                    Col("plan_dato", "Plandato", 80),
                    Col("forf_dato", "Forfall", 80) })
        {
        }
    }
}
