/*
 * Defines the defect status list, sorted by dato by default. The left outer join keeps defects
 * whose objid matches no row in utstyr, and their utstyr column is then null. objid is selected
 * only for the join and is not shown.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Avviksstatus: avvikene (t119feil) med status og utstyret de gjelder.
    /// </summary>
    public class cJTDefectStatus : cJTListReport
    {
        public cJTDefectStatus(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select f.objectid, f.objid, u.navn utstyr, f.navn, f.status, f.dato from t119feil f left outer join utstyr u on u.objid = f.objid",
                "dato",
                new ListColumn[] { 
                    Col("objectid", "Avvik", 70),
                    Col("dato", "Dato", 80),
                    Col("navn", "Navn", 200),
                    Col("utstyr", "Utstyr", 150),
                    Col("status", "Status", 60) })
        {
        }
    }
}
