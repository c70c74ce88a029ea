/*
 * Lists work-order history rows that have a positive nedetid, each with its equipment name, by
 * handing a fixed query and column set to cJTListReport, which applies the criteria, sorting,
 * grouping and layout.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Nedetid: arbeidsordrene (t24jobb_historikk) med nedetid, pr utstyr.
    /// </summary>
    public class cJTDownTime : cJTListReport
    {
        /// <summary>
        /// FraDato and TilDato criteria apply to pabegynt_dato. The left join keeps rows whose
        /// objid has no utstyr row, and those rows show an empty utstyr.
        /// </summary>
        public cJTDownTime(string s_header, ArrayList a_where, ArrayList a_sort)
            : base(s_header, a_where, a_sort,
                "select j.objid, u.navn utstyr, j.objectid, j.navn, j.pabegynt_dato, j.nedetid, j.ned_enh " +
                "from t24jobb_historikk j left outer join utstyr u on u.objid = j.objid where j.nedetid > 0",
                "pabegynt_dato",
                new ListColumn[] { 
                    Col("utstyr", "Utstyr", 150),
                    Col("objectid", "Arb.ordre", 70),
                    Col("navn", "Navn", 200),
                    Col("pabegynt_dato", "Påbegynt", 80),
                    Col("nedetid", "Nedetid", 60),
                    Col("ned_enh", "Enhet", 50) })
        {
        }
    }
}
