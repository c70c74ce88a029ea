using System;
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>Jobbene bemanningsplanleggingen lager og flytter.</summary>
    public partial class cJob
    {
        /// <summary>
        /// "OK" når ingen jobb fra arbeidsordreserien (jobbspesifikasjonen og ukeplanen s_wosname)
        /// med plandato før d_duedate står uten personell; ellers en melding om jobbene som står.
        /// </summary>
        public static string DoesEarlierNotPlannedJobsExistForWOS(DatabaseHandler conn, string s_jsobjectid, string s_wosname, DateTime d_duedate)
        {
            string s_count = cDBQuery.Text(conn, "select count(*) from t24jobb_historikk j where j.js_objectid = ? and j.mwoweekplan_code = ? and j.plan_dato < ? "
                + "and (j.systemstatus is null or j.systemstatus <> 'L') and not exists (select 1 from t219person_timer pt where pt.objectid = j.objectid)",
                Convert.ToInt64(s_jsobjectid), s_wosname, d_duedate);
            return s_count == "0" || s_count.Length == 0 ? "OK" : cJTApplicationText.GetUserMessage("EARLIERJOBSNOTPLANNED") + " (" + s_count + ")";
        }

        /// <summary>
        /// Lagrer arbeidsordrene fra bemanningsplanleggingen (tabellen workorders) med
        /// personellet (resources, koblet med AOID). En arbeidsordre som er en jobb (AOID er en
        /// jobb-id) får nye datoer, ny status og planleggingsstatusen (ALLOCATIONSTATUS); en ny arbeidsordre blir en jobb fra
        /// jobbspesifikasjonen. Personellet til arbeidsordren (t219person_timer, timer per dag) skrives på nytt. SuccessfulWO får
        /// AOID og jobb-id-en for hver arbeidsordre som ble lagret. Gir "OK" eller den første feilen.
        /// </summary>
        public string SaveWorkOrders(DatabaseHandler conn, DataSet resourcemanagement, ref Dictionary<string, string> SuccessfulWO)
        {
            if (SuccessfulWO == null)
                SuccessfulWO = new Dictionary<string, string>();
            try
            {
                foreach (DataRow wo in resourcemanagement.Tables["workorders"].Rows)
                {
                    string s_aoid = wo["AOID"].ToString();
                    long l_job;
                    bool b_exists = long.TryParse(s_aoid, out l_job)
                        && cDBQuery.Text(conn, "select count(*) from t24jobb_historikk where objectid = ?", l_job) != "0";
                    string s_ret;
                    if (b_exists)
                    {
                        s_ret = cDBQuery.Execute(conn, "update t24jobb_historikk set plan_dato = ?, ferdig_dato = ?, status_k = ?, ansv_utforelse = ?, plannedstatus = ? where objectid = ?",
                            wo["PLANNEDSTARTDATE"], wo["PLANNEDENDDATE"], wo["STATUS"], wo["RESPFOREXEC"], wo["ALLOCATIONSTATUS"], l_job);
                    }
                    else
                    {
                        l_job = cDBQuery.NextObjectId(conn);
                        s_ret = cDBQuery.Execute(conn, "insert into t24jobb_historikk (objectid, objid, js_objectid, jobbspes_k, navn, forf_dato, plan_dato, ferdig_dato, status_k, ansv_utforelse, plannedstatus, jobb_unik_id, opprettet_av, opprettet_dato) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                            l_job, wo["EQUIPMENTID"], wo["AOSID"], wo["AOSCODE"], wo["AONAME"], wo["FORFDATO"], wo["PLANNEDSTARTDATE"], wo["PLANNEDENDDATE"],
                            wo["STATUS"], wo["RESPFOREXEC"], wo["ALLOCATIONSTATUS"], wo["UNIQUEJOBPLANID"], cStartData.JTUser, DateTime.Now);
                    }
                    if (s_ret != "OK")
                        throw new JTDBConn.cDBException(s_ret);

                    s_ret = cDBQuery.Execute(conn, "delete from t219person_timer where objectid = ?", l_job);
                    if (s_ret != "OK")
                        throw new JTDBConn.cDBException(s_ret);
                    foreach (DataRow res in resourcemanagement.Tables["resources"].Select("AOID = '" + s_aoid.Replace("'", "''") + "'"))
                    {
                        double d_hours;
                        double.TryParse(res["HOURS"].ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out d_hours);
                        s_ret = cDBQuery.Execute(conn, "insert into t219person_timer (objectid, firma_k, person_k, startdate, enddate, dayofwork, timer_est) values (?, 'INTERN', ?, ?, ?, ?, ?)",
                            l_job, res["PERSON"], res["STARTDATE"], res["ENDDATE"], res["DAYOFWORK"], d_hours);
                        if (s_ret != "OK")
                            throw new JTDBConn.cDBException(s_ret);
                    }
                    SuccessfulWO[s_aoid] = l_job.ToString();
                }
                return "OK";
            }
            catch (JTDBConn.cDBException e)
            {
                return e.JTMessage;
            }
        }
    }
}
