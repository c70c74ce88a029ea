/*
 * Loads rows of t156konteringselement (kost) whose t155konteringsbilag header (bilag) has status
 * 'GOD' into the 'bilag' table of DSData, one row per kost line, together with utstyr fields. One
 * filter string is built from the report parameters and shared by two queries. The first joins
 * kost.jobt_objectid directly to an utstyr row. The second resolves it through a work-order
 * history row to that order's utstyr row and fills the work-order columns. Both queries return the
 * same column list in the same order. Database errors are shown to the user and swallowed, so
 * DSData may be empty or only partly loaded.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;

using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    public class cInvoiceLines
    {
        #region Beskyttede felter og egenskaper
        private cDBConn activeconn;

        private DataSet ds;
        public DataSet DSData
        {
            get { return ds; }
        }
        #endregion

        #region Offentlige Metoder

        /// <summary>
        /// Create cInvoiceLines object
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="a_w"></param>
        /// <param name="a_s"></param>
        public cInvoiceLines(cDBConn conn, ArrayList a_w, ArrayList a_s)
        {
            string message = "OK";
            try
            {
                cReportParams p = new cReportParams(a_w, a_s);
                // This filter starts empty, so it is prefixed with ' and ' further down only when
                // at least one condition was added.
                string wherestr = "";

                if (p.FraDatoExist)
                {
                    // Both date bounds are inclusive and apply to bilag.bilagsdato.
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("bilag.bilagsdato", p.FraDato, ">=") + " ");
                }
                if (p.TilDatoExist)
                {
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("bilag.bilagsdato", p.TilDato, "<=") + " ");
                }
                if (p.Leverandor.Length > 0 && p.Leverandor != "%")
                {
                    string operand = p.Leverandor;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    // For each coded filter, GetWhereOperator chooses the comparison operator and
                    // may rewrite the operand through ref. The value is then quoted with its
                    // single quotes doubled. An empty value or '%' adds no filter.
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " bilag.lev_k " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.Arsak.Length > 0 && p.Arsak != "%")
                {
                    string operand = p.Arsak;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.arsak_k " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.Prosjekt.Length > 0 && p.Prosjekt != "%")
                {
                    string operand = p.Prosjekt;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.prosj_ref " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.Avd.Length > 0 && p.Avd != "%")
                {
                    // The Avd value is placed as one literal inside in (...) without operator
                    // handling. It matches kost lines whose person_k belongs to a t146person row
                    // with firma_k 'INTERN' and that avd.
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.person_k in (select person_k from t146person where firma_k = 'INTERN' and avd in ('" + p.Avd.Replace("'", "''") + "')) ");
                }
                if (p.SKAktvKode.Length > 0 && p.SKAktvKode != "%")
                {
                    string operand = p.SKAktvKode;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.aktivitets_kode " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.SKArtKode.Length > 0 && p.SKArtKode != "%")
                {
                    string operand = p.SKArtKode;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.arts_kode " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.SKAnsvKode.Length > 0 && p.SKAnsvKode != "%")
                {
                    string operand = p.SKAnsvKode;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    // SKAnsvKode also filters through the person on the line, via
                    // t146person.ansv_kode, and not through a column of kost.
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " kost.person_k in (select person_k from t146person where firma_k = 'INTERN' and ansv_kode " + whop + " '" + operand.Replace("'", "''") + "')");
                }
                string uwherestr = "";
                if (p.Objectid.Length > 0 && p.Objectid != "%")
                {
                    cNodeType anode = new cNodeType();
                    anode.NodeCode = p.Objectid;
                    string sstr = cJTGetDataLists.GetEquipCode(conn, anode);
                    // sstr is the condition on alias u that GetEquipCode builds for the chosen
                    // node. The fragment already begins with ' and ', so it is appended straight
                    // after wherestr.
                    uwherestr = NordeNia.cFunctions.AddAnd(uwherestr, " and kost.jobt_objectid in (select objid from utstyr u where " + sstr + ")");
                }
                ds = new DataSet();
                DataSet ds1 = new DataSet();
                // Only headers with status 'GOD' are included, in both queries.
                string mwhere = "in ('GOD')";

                if (wherestr.Length > 0)
                {
                    wherestr = " and " + wherestr;
                }
                // Lines with kost.jobt_objectid pointing directly at an utstyr row. The work-order
                // columns are empty strings so the column list matches the second query. A null
                // firma_k shows as 'INTERN' and a null bilag.kategori as 'FAKTURA'. okoperiode
                // comes from the database function finnokoperiode and okoaar from the year of
                // bilagsdato. key is 'BILAG1-' followed by the header objectid and seq_nr as text.
                string query = "select 'BILAG1-' ||  " + gardetoDBC.gardetoNumberToString("bilag.objectid") + " || " + gardetoDBC.gardetoNumberToString("kost.seq_nr") + " key, bilag.objectid objectid, bilag.status status_k, uts.k1 k1, uts.k2 k2, uts.k3 k3, uts.k4 k4, uts.k5 k5, uts.k6 k6, uts.k7 k7, uts.k8 k8, uts.k9 k9, uts.k10 k10, uts.navn uts_navn, uts.kategori uts_kategori, '' jobbnavn, '' jobb_arsak_k, '' jobbspes_k, bilag.bilagsnummer bilagsnummer, bilag.lev_k lev_k, kost.aktivitets_kode aktivitets_kode, kost.arsak_k bilag_arsak_k, kost.arts_kode arts_kode, kost.person_k person_k, " + gardetoDBC.gardetoNvl("kost.firma_k", "'INTERN'") + " firma_k, kost.prosj_ref prosj_ref, bilag.bilagsdato bilagsdato, jobt_dbpk.finnokoperiode(bilag.bilagsdato) okoperiode, " + gardetoDBC.gardetoYearToInt("bilag.bilagsdato") + " okoaar, kost.netto_belop pris, kost.tekst merknad,  kost.objekt_kode objekt_kode, kost.jobt_objectid res_objectid, " + gardetoDBC.gardetoNvl("bilag.kategori", "'FAKTURA'") + " restype, kost.objectid bilag_objectid, kost.seq_nr bilag_seq from t156konteringselement kost, t155konteringsbilag bilag, utstyr uts where kost.objectid = bilag.objectid and bilag.status " + mwhere + " and uts.objid = kost.jobt_objectid" + wherestr +
                    uwherestr;

                message = conn.GetDataSet(ref ds, "bilag", query + " order by bilagsnummer, bilag_seq");
                if (message != "OK")
                {
                    throw new cDBException(message);
                }

                string uwherestr1 = "";
                if (p.Objectid.Length > 0 && p.Objectid != "%")
                {
                    cNodeType anode = new cNodeType();
                    anode.NodeCode = p.Objectid;
                    string sstr = cJTGetDataLists.GetEquipCode(conn, anode);
                    // For lines booked on a work order, the utstyr condition is tested against the
                    // order's utstyr row (j.objid = u.objid), so the subquery returns work-order
                    // objectids.
                    uwherestr1 = NordeNia.cFunctions.AddAnd(uwherestr1, " and kost.jobt_objectid in (select j.objectid from t24jobb_historikk j, utstyr u where j.objid = u.objid and " + sstr + ")");
                }
                // Lines with kost.jobt_objectid matching a work-order history row. The order's
                // navn, arsak_k and jobbspes_k fill the columns that the first query leaves empty.
                query =
                    "select 'BILAG1-' ||  " + gardetoDBC.gardetoNumberToString("bilag.objectid") + " || " + gardetoDBC.gardetoNumberToString("kost.seq_nr") + " key, bilag.objectid objectid, bilag.status status_k, uts.k1 k1, uts.k2 k2, uts.k3 k3, uts.k4 k4, uts.k5 k5, uts.k6 k6, uts.k7 k7, uts.k8 k8, uts.k9 k9, uts.k10 k10, uts.navn uts_navn, uts.kategori uts_kategori, job.navn jobbnavn, job.arsak_k jobb_arsak_k, job.jobbspes_k jobbspes_k, bilag.bilagsnummer bilagsnummer, bilag.lev_k lev_k, kost.aktivitets_kode aktivitets_kode, kost.arsak_k bilag_arsak_k, kost.arts_kode arts_kode, kost.person_k person_k, " + gardetoDBC.gardetoNvl("kost.firma_k", "'INTERN'") + " firma_k, kost.prosj_ref prosj_ref, bilag.bilagsdato bilagsdato, jobt_dbpk.finnokoperiode(bilag.bilagsdato) okoperiode, " + gardetoDBC.gardetoYearToInt("bilag.bilagsdato") + " okoaar, kost.netto_belop pris, kost.tekst merknad,  kost.objekt_kode objekt_kode, kost.jobt_objectid res_objectid, " + gardetoDBC.gardetoNvl("bilag.kategori", "'FAKTURA'") + " restype, kost.objectid bilag_objectid, kost.seq_nr bilag_seq from t156konteringselement kost, t155konteringsbilag bilag, t24jobb_historikk job, utstyr uts where kost.objectid = bilag.objectid and bilag.status " + mwhere + " and job.objectid = kost.jobt_objectid and job.objid = uts.objid" + wherestr +
                    uwherestr1;

                // This second result is loaded under the same table name in the same DataSet, and
                // each query is sorted by bilagsnummer and then bilag_seq.
                message = conn.GetDataSet(ref ds, "bilag", query + " order by bilagsnummer, bilag_seq");
                if (message != "OK")
                {
                    throw new cDBException(message);
                }

            }
            catch (cDBException e)
            {
                // cDBException carries the failed call's message in JTMessage; no exception leaves
                // the constructor.
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        #endregion

    }
}
