/*
 * Hands cJTListReport one of two queries and column sets, chosen by the report name. The same name
 * is also used as the header.
 */
using System;
using System.Collections;

namespace JTReports
{
    /// <summary>
    /// Anleggsoversikt: anleggene (proland) med sted og anleggsgruppe (RAP_ANLLIST); som
    /// skjøtselsliste (RAP_SKJLIST) med skjøtselsoppgavene (t29jobb_spesifikasjon) på hvert anlegg.
    /// </summary>
    public class cRepAnleggsoversikt : cJTListReport
    {
        /// <summary>
        /// Any name other than RAP_SKJLIST gives the plain list. The date field is null, so FraDato
        /// and TilDato criteria are ignored. In the RAP_SKJLIST query the inner join lists an
        /// anlegg once per t29jobb_spesifikasjon row and leaves out anlegg that have none. The left
        /// join to protown keeps anlegg without a match and shows an empty sted.
        /// </summary>
        public cRepAnleggsoversikt(string s_repname, ArrayList a_where, ArrayList a_sort)
            : base(s_repname, a_where, a_sort,
                s_repname == "RAP_SKJLIST"
                    ? "select p.proland_code, p.description, p.address_1, pt.name protown_name, p.prolandgroup_code, js.ovskrift, js.taskproc_code, js.kommentar " +
                      "from proland p inner join t29jobb_spesifikasjon js on p.objectid = js.objid left outer join protown pt on p.protown_code = pt.protown_code"
                    : "select p.proland_code, p.description, p.address_1, pt.name protown_name, p.prolandgroup_code " +
                      "from proland p left outer join protown pt on p.protown_code = pt.protown_code",
                null,
                s_repname == "RAP_SKJLIST"
                    ? new ListColumn[] { Col("proland_code", "Anlegg", 70), Col("description", "Beskrivelse", 160), Col("protown_name", "Sted", 90),
                        Col("taskproc_code", "Oppgave", 70), Col("ovskrift", "Overskrift", 160), Col("kommentar", "Kommentar", 150) }
                    : new ListColumn[] { Col("proland_code", "Anlegg", 80), Col("description", "Beskrivelse", 200), Col("address_1", "Adresse", 160),
                        Col("protown_name", "Sted", 100), Col("prolandgroup_code", "Gruppe", 80) })
        {
        }
    }
}
