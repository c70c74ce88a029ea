/*
 * Collects 'P' resource lines from t135ressurser into the 'timer' table of DSData, together with
 * utstyr fields and, for lines on work orders, work-order fields. The report parameters supply a
 * work-order systemstatus filter, an optional date range and code list on the resource line, and
 * an optional Prosjekt. When InklUtstyr is set, a first query loads lines attached directly to
 * utstyr rows. A second query, which always runs, loads lines attached to work orders with the
 * same column list. QuoteList turns the free-text code list into a quoted SQL list, and database
 * errors are shown to the user and swallowed.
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
    public class cManHours
    {
        #region Beskyttede felter og egenskaper
        private cDBConn activeconn;

        private DataSet ds;
        public DataSet DSData
        {
            get { return ds; }
        }
        #endregion



        #region Konstruktører

        /// <summary>
        /// Create cManHours object.
        /// </summary>
        public cManHours(cDBConn conn, ArrayList a_w, ArrayList a_s)
        {
            string message = "OK";
            try
            {
                cReportParams p = new cReportParams(a_w, a_s);
                string wherestr = "";

                // Both flags set selects every work order with a systemstatus. InklPlanAO alone
                // selects orders not in 'L', and InklUtfAO alone selects orders in 'L'.
                if (p.InklPlanAO)
                {
                    if (p.InklUtfAO)
                    {
                        wherestr = "j.systemstatus is not null";
                    }
                    else
                    {
                        wherestr = "j.systemstatus not in ('L')";
                    }
                }
                else
                {
                    if (p.InklUtfAO)
                    {
                        wherestr = "j.systemstatus in ('L')";
                    }
                    else
                    {
                        // With neither flag set, the filter compares against an empty string,
                        // which Oracle treats as null, so the work-order query returns no rows.
                        wherestr = "j.systemstatus in ('')";
                    }
                }

                string tidswherestr = "";
                if (p.FraDatoExist)
                {
                    tidswherestr = NordeNia.cFunctions.AddAnd(tidswherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("r.dato", p.FraDato, ">=") + " ");
                }
                if (p.TilDatoExist)
                {
                    tidswherestr = NordeNia.cFunctions.AddAnd(tidswherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("r.dato", p.TilDato, "<=") + " ");
                }
                if (p.PerskatFlere.Length > 0 && p.PerskatFlere != "%")
                {
                    // The code list goes through QuoteList so that each entry becomes its own
                    // literal; for example, A, 'B C' becomes 'A','B C'.
                    tidswherestr = NordeNia.cFunctions.AddAnd(tidswherestr, " r.kode in (" + QuoteList(p.PerskatFlere) + ") ");
                }

                string uwherestr = "";
                string jwherestr = "";
                if (p.Prosjekt.Length > 0 && p.Prosjekt != "%")
                {
                    // The Prosjekt code is escaped once and reused in both fragments. utstyr-level
                    // lines match through t112dok_prosjekt links on the utstyr row. Work-order
                    // lines match either the order's own prosjekt_k or a link on the order's
                    // objid.
                    string prosjekt = p.Prosjekt.Replace("'", "''");
                    uwherestr = " and u.objid in (select objid from t112dok_prosjekt where prosj_ref = '" + prosjekt + "')";
                    jwherestr = " and (j.prosjekt_k = '" + prosjekt + "' or j.objid in (select objid from t112dok_prosjekt where prosj_ref = '" + prosjekt + "'))";
                }

                ds = new DataSet();
                DataSet ds1 = new DataSet();

                // All four status branches set wherestr, so only the time filter needs the ' and '
                // prefix added here.
                if (tidswherestr.Length > 0)
                {
                    tidswherestr = " and " + tidswherestr;
                }

                string theqwhere = "restype in ('P')";

                string query = "";

                if (p.InklUtstyr)
                {
                    // utstyr-level lines join r.objectid to the utstyr row itself, and the
                    // work-order columns are empty strings. Null hours show as '0'. When the row
                    // has several project links, min() picks a single prosjektnavn.
                    query = "Select u.k1 k1,u.k2 k2, u.k3 k3, u.k4 k4, u.k5 k5, u.k6 k6, u.k7 k7, u.k8 k8, u.k9 k9, u.k10 k10, u.navn uts_navn, '' jobbnavn, '' utfort_dato, '' jobb_arsak_k, r.arsak_k ressurs_arsak_k, '' jobbspes_k, '' styringstype, '' status_k, '' objectid, '' jobbkat_k, '' utf_avd, "
                    + gardetoDBC.gardetoYearToInt("r.dato") + " okoaar, jobt_dbpk.finnokoperiode(r.dato) okoperiode, r.antall antall, r.antall_est antall_est, " + gardetoDBC.gardetoNvl("r.timer", "'0'") + " timer, " +
                    gardetoDBC.gardetoNvl("r.timer_est", "'0'") + " timer_est, r.pris stk_pris, r.basval_pris total_pris, r.merknad merknad, r.restype restype, r.kode kode, r.dato dato"
                    + ", r.lager lager, '' systemstatus, (select min(prosj_ref || ' - ' || prosj_navn) from t112dok_prosjekt where objid = u.objid) prosjektnavn from t135ressurser r, utstyr u where r.objectid = u.objid and " + theqwhere + tidswherestr + uwherestr;

                    message = conn.GetDataSet(ref ds, "timer", query + " order by dato");
                    if (message != "OK")
                    {
                        throw new cDBException(message);
                    }
                }

                // Work-order lines join r.objectid to the order and the order to its utstyr row.
                // prosjektnavn uses the order's own prosjekt_k when it is set and otherwise falls
                // back to a link on the utstyr row.
                query = "Select u.k1 k1,u.k2 k2, u.k3 k3, u.k4 k4, u.k5 k5, u.k6 k6, u.k7 k7, u.k8 k8, u.k9 k9, u.k10 k10, u.navn uts_navn, j.navn jobbnavn, j.pabegynt_dato utfort_dato, j.arsak_k jobb_arsak_k, r.arsak_k ressurs_arsak_k, j.jobbspes_k jobbspes_k, '' styringstype, j.status_k status_k, j.objectid objectid, j.jobbkat_k jobbkat_k, j.utf_avd utf_avd, "
                + gardetoDBC.gardetoYearToInt("r.dato") + " okoaar, jobt_dbpk.finnokoperiode(r.dato) okoperiode, r.antall antall, r.antall_est antall_est, " + gardetoDBC.gardetoNvl("r.timer", "'0'") + " timer, " +
                gardetoDBC.gardetoNvl("r.timer_est", "'0'") + " timer_est, r.pris stk_pris, r.basval_pris total_pris, r.merknad merknad, r.restype restype, r.kode kode, r.dato dato"
                + ", r.lager lager, j.systemstatus systemstatus, case when j.prosjekt_k is not null then (select prosj_ref || ' - ' || prosj_navn from t112dok_prosjekt where prosj_ref = j.prosjekt_k) when j.objid is not null then (select min(prosj_ref || ' - ' || prosj_navn) from t112dok_prosjekt where objid = u.objid) end prosjektnavn from t135ressurser r, utstyr u, t24jobb_historikk j where r.objectid = j.objectid and j.objid = u.objid and " + theqwhere + " and " + wherestr + tidswherestr + jwherestr;

                // This result is loaded under the same table name 'timer' as the utstyr query, and
                // each query is sorted by dato.
                message = conn.GetDataSet(ref ds, "timer", query + " order by dato");
                if (message != "OK")
                {
                    throw new cDBException(message);
                }

            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        #endregion

        /// <summary>
        /// Splits a comma-separated list and quotes each entry for SQL. Inside single quotes,
        /// commas and spaces are kept and a doubled quote stands for one quote. Outside quotes,
        /// whitespace is dropped and a lone quote opens or closes a quoted part. Each entry is then
        /// wrapped in quotes with its inner quotes doubled, so 'O''Neil', X gives 'O''Neil','X'.
        /// </summary>
        private static string QuoteList(string list)
        {
            ArrayList items = new ArrayList();
            System.Text.StringBuilder cur = new System.Text.StringBuilder();
            bool inQuote = false;
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (c == '\'')
                {
                    if (inQuote && i + 1 < list.Length && list[i + 1] == '\'')
                    {
                        cur.Append('\'');
                        i++;
                    }
                    else
                    {
                        inQuote = !inQuote;
                    }
                }
                else if (!inQuote && c == ',')
                {
                    items.Add(cur.ToString());
                    cur.Length = 0;
                }
                else if (inQuote || !char.IsWhiteSpace(c))
                {
                    cur.Append(c);
                }
            }
            // The last entry is added after the loop, so an empty input gives the single literal
            // '' and a trailing comma adds an empty entry.
            items.Add(cur.ToString());

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (string item in items)
            {
                if (result.Length > 0)
                {
                    result.Append(",");
                }
                result.Append("'").Append(item.Replace("'", "''")).Append("'");
            }
            return result.ToString();
        }
    }
}
