/*
 * Reads job plans, staffed jobs and each person's booked hours for staff scheduling, and computes
 * the hours each person has free per day. Every query joins the shared column and join pieces
 * below with a department or workgroup filter and an optional due-date range. Each one then runs
 * through Fill, which puts the rows into the caller's table and returns an error message rather
 * than throwing. The ? placeholders are positional, so the value arguments must follow their order
 * in the built SQL. AvailableHours works only in memory and never queries the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Oppslagene bemanningsplanleggingen (cStaffScheduler) gjør: jobber og planlagte jobber for
    /// en avdeling (utførende avdeling utf_avd) eller en arbeidsgruppe (avdelingene personene i
    /// gruppen hører til), og timene hver person har per dag. Alle gir "OK" eller feilmeldingen.
    /// </summary>
    public partial class cJobPlan
    {
        // Kolonnene bemanningsplanleggingen (ResourceManagementController) leser: arbeidsordren fra
        // jobbplanen, personellbehovet (t135ressurser, kode er personellkategorien), og for planlagte
        // jobber personene som er satt på jobben, med timer per dag (t219person_timer). Én rad per
        // behov og person; rader med samme jobb_unik_id slås sammen av leseren.
        private const string s_jobcolumns = "select jp.overskrift, jp.objectid, jp.forfdato, jp.ferdig_dato, jp.k1_n, jp.k2_n, jp.k3_n, jp.k4_n, jp.k5_n, jp.k6_n, jp.k7_n, jp.k8_n, "
            + "jp.prioritet, jp.omstendig_k1, jp.altjobb_k, jp.varighet, jp.status_k, jp.utstyr_n, jp.js_objectid, jp.jobbspes_k, jp.jobb_unik_id, jp.objid, jp.ansv_utforelse, "
            + "(select j.plannedstatus from t24jobb_historikk j where j.objectid = jp.objectid) as plannedstatus, "
            + "r.kode as perskat, r.timer_est as perskat_timer_est, r.antall_est as perskat_antall_est";
        /// <summary>
        /// The left join keeps jobs that have no personnel need (restype 'P'), with null perskat
        /// columns; a job with two needs gives two rows.
        /// </summary>
        private const string s_needjoin = " left join t135ressurser r on r.objectid = jp.objectid and r.restype = 'P'";
        /// <summary>
        /// Jobs whose systemstatus is 'L' are left out, and a null systemstatus is kept; the where
        /// clause is complete, so callers append further conditions starting with " and".
        /// </summary>
        private const string s_jobselect = s_jobcolumns + " from t100jobbplan jp" + s_needjoin + " where (jp.systemstatus is null or jp.systemstatus <> 'L')";
        /// <summary>
        /// Uses exists rather than a join on t146person, so a job appears once however many group
        /// members belong to its utf_avd; its ? takes the workgroup and must get the first value.
        /// </summary>
        private const string s_groupjobs = " and exists (select 1 from t146person p where p.arbeidsgruppe = ? and p.avd = jp.utf_avd)";
        /// <summary>
        /// The inner join on t219person_timer drops jobs nobody is booked on; rows multiply by need
        /// times person-day row, so 2 needs and 3 booked rows give 6 rows for one job.
        /// </summary>
        private const string s_planselect = s_jobcolumns + ", pt.person_k as person, pt.timer_est as person_timer_est, pt.dayofwork, pt.startdate "
            + "from t100jobbplan jp inner join t219person_timer pt on pt.objectid = jp.objectid" + s_needjoin + " where 1 = 1";
        /// <summary>
        /// The same condition as s_groupjobs, applied to the planned-jobs select.
        /// </summary>
        private const string s_groupplan = " and exists (select 1 from t146person p where p.arbeidsgruppe = ? and p.avd = jp.utf_avd)";
        // Timene hver person er satt opp med per dag; kolonnene er person_k, dayofwork og sum(timer_est).
        private const string s_hoursselect = "select t.person_k, t.dayofwork, sum(timer_est) from t219person_timer t inner join t146person p on p.person_k = t.person_k and p.firma_k = t.firma_k where 1 = 1";
        /// <summary>
        /// Grouping sums timer_est across every job a person is booked on that day; "where 1 = 1"
        /// in s_hoursselect lets every filter be appended with " and" before this suffix.
        /// </summary>
        private const string s_hoursgroup = " group by t.person_k, t.dayofwork order by t.person_k, t.dayofwork";

        /// <summary>
        /// On success dt is replaced with the query result and "OK" is returned; on any exception
        /// dt stays as the caller passed it and the error text comes back, so callers must check
        /// the return value instead of catching.
        /// </summary>
        private static string Fill(DatabaseHandler conn, ref DataTable dt, string s_sql, params object[] values)
        {
            try
            {
                dt = cDBQuery.Select(conn, s_sql, values);
                return "OK";
            }
            catch (Exception e)
            {
                // A cDBException carries its own JTMessage, which is used in preference to the
                // general Exception message.
                return e is JTDBConn.cDBException ? ((JTDBConn.cDBException)e).JTMessage : e.Message;
            }
        }

        public static string GetJobsForDepartment(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + " and jp.utf_avd = ? order by jp.forfdato", s_unit);
        }

        public static string GetJobsForDepartmentTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            // Both ends of the forfdato range are inclusive; the values go unit, from, to to match
            // the three placeholders in order.
            return Fill(conn, ref dt, s_jobselect + " and jp.utf_avd = ? and jp.forfdato >= ? and jp.forfdato <= ? order by jp.forfdato", s_unit, d_from, d_to);
        }

        public static string GetJobsForWorkgroup(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            // Only one value is passed because s_groupjobs holds the only placeholder before the
            // order by.
            return Fill(conn, ref dt, s_jobselect + s_groupjobs + " order by jp.forfdato", s_unit);
        }

        public static string GetJobsForWorkgroupTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + s_groupjobs + " and jp.forfdato >= ? and jp.forfdato <= ? order by jp.forfdato", s_unit, d_from, d_to);
        }

        public static string GetPlanedJobsForDepartment(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_planselect + " and jp.utf_avd = ? order by jp.forfdato", s_unit);
        }

        public static string GetPlanedJobsForDepartmentTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_planselect + " and jp.utf_avd = ? and jp.forfdato >= ? and jp.forfdato <= ? order by jp.forfdato", s_unit, d_from, d_to);
        }

        public static string GetPlanedJobsForWorkGroup(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_planselect + s_groupplan + " order by jp.forfdato", s_unit);
        }

        public static string GetPlanedJobsForWorkGroupTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_planselect + s_groupplan + " and jp.forfdato >= ? and jp.forfdato <= ? order by jp.forfdato", s_unit, d_from, d_to);
        }

        /// <summary>Personellressursene på arbeidsordrene (jobb_unik_id i listen) i perioden.</summary>
        public static string GetWorkOrderTasksForWorkOrders(DatabaseHandler conn, DateTime d_from, DateTime d_to, ref DataTable dt, List<string> workOrderUniqueIds)
        {
            // An empty list would produce "in ()", which is not valid SQL, so an empty table named
            // "result" is returned without querying.
            if (workOrderUniqueIds == null || workOrderUniqueIds.Count == 0)
            {
                dt = new DataTable("result");
                return "OK";
            }
            // The two dates come first because their placeholders come before the in-list; for ids
            // A, B, C the SQL ends "in (?, ?, ?)" and values are [d_from, d_to, A, B, C].
            List<object> values = new List<object> { d_from, d_to };
            string s_in = "";
            foreach (string s_id in workOrderUniqueIds)
            {
                s_in += (s_in.Length > 0 ? ", " : "") + "?";
                values.Add(s_id);
            }
            // Resources are matched to work orders by jobb_unik_id through t24jobb_historikk, and
            // the r.dato range is inclusive.
            return Fill(conn, ref dt, "select r.*, j.jobb_unik_id from t135ressurser r inner join t24jobb_historikk j on j.objectid = r.objectid where r.restype = 'P' and r.dato >= ? and r.dato <= ? and j.jobb_unik_id in (" + s_in + ")", values.ToArray());
        }

        public static string GetHoursEachDayForEachPersonWorkDep(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.avd = ?" + s_hoursgroup, s_unit);
        }

        public static string GetHoursEachDayForEachPersonWorkDep(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            // The day filter applies to dayofwork before grouping, so each sum only covers
            // bookings inside the range.
            return Fill(conn, ref dt, s_hoursselect + " and p.avd = ? and t.dayofwork >= ? and t.dayofwork <= ?" + s_hoursgroup, s_unit, d_from, d_to);
        }

        public static string GetHoursEachDayForEachPersonWorkGroup(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.arbeidsgruppe = ?" + s_hoursgroup, s_unit);
        }

        public static string GetHoursEachDayForEachPersonWorkGroup(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.arbeidsgruppe = ? and t.dayofwork >= ? and t.dayofwork <= ?" + s_hoursgroup, s_unit, d_from, d_to);
        }

        /// <summary>
        /// Appends each code to values in place and returns the matching "?, ?" list, so values
        /// must already hold the value of every earlier placeholder; an empty list returns "".
        /// </summary>
        private static string PersonList(List<string> personCodes, List<object> values)
        {
            string s_in = "";
            foreach (string s_p in personCodes)
            {
                s_in += (s_in.Length > 0 ? ", " : "") + "?";
                values.Add(s_p);
            }
            return s_in;
        }

        public static string GetHoursEachDayForEachPersonInList(DatabaseHandler conn, DateTime d_from, DateTime d_to, ref DataTable dt, List<string> personCodes)
        {
            // The same guard as for work orders: an empty in-list is avoided by returning an empty
            // table.
            if (personCodes == null || personCodes.Count == 0)
            {
                dt = new DataTable("result");
                return "OK";
            }
            List<object> values = new List<object> { d_from, d_to };
            string s_in = PersonList(personCodes, values);
            return Fill(conn, ref dt, s_hoursselect + " and t.dayofwork >= ? and t.dayofwork <= ? and t.person_k in (" + s_in + ")" + s_hoursgroup, values.ToArray());
        }

        /// <summary>
        /// Arbeidstiden hver person har per dag i perioden (cStartData.WorkingHours; lørdag og
        /// søndag 0), i kolonnene Person, Day og Hours. Timene personen er satt opp med trekker
        /// bemanningsplanleggingen fra selv (GetHoursEachDayForEachPersonInList).
        /// </summary>
        public static void GetAvailableHoursEachDayForEachPersonInList(DatabaseHandler conn, DateTime d_from, DateTime d_to, ref DataTable dt, List<string> personCodes)
        {
            // No booked table is passed, so every weekday gets the full cStartData.WorkingHours
            // and weekends get 0; the renames below give the column names the caller reads.
            dt = AvailableHours(null, d_from, d_to, personCodes, cStartData.WorkingHours);
            dt.Columns["person_k"].ColumnName = "Person";
            dt.Columns["dato"].ColumnName = "Day";
            dt.Columns["timer"].ColumnName = "Hours";
        }

        /// <summary>Ledige timer per person og dag fra de oppsatte timene (person_k, dato, timer).</summary>
        public static DataTable AvailableHours(DataTable dt_booked, DateTime d_from, DateTime d_to, List<string> personCodes, double d_hoursperday)
        {
            // Builds one row per person per calendar day from d_from to d_to inclusive; the
            // time-of-day parts of both bounds are dropped.
            DataTable dt = new DataTable("availablehours");
            dt.Columns.Add("person_k", typeof(string));
            dt.Columns.Add("dato", typeof(DateTime));
            dt.Columns.Add("timer", typeof(double));
            // A null person list gives the empty table with its three columns.
            if (personCodes == null)
                return dt;
            foreach (string s_person in personCodes)
            {
                // Example: a Monday-to-Sunday range gives 7 rows per person, 5 of them starting at
                // d_hoursperday and 2 at 0.
                for (DateTime d = d_from.Date; d <= d_to.Date; d = d.AddDays(1))
                {
                    double d_avail = d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday ? 0 : d_hoursperday;
                    if (dt_booked != null)
                    {
                        // Every booked row is scanned for each person-day, so all bookings for the
                        // same person and date are subtracted; rows with a null dato or timer are
                        // skipped.
                        foreach (DataRow dr in dt_booked.Rows)
                        {
                            if (dr["person_k"].ToString() == s_person && dr["dato"] != DBNull.Value && Convert.ToDateTime(dr["dato"]).Date == d
                                && dr["timer"] != DBNull.Value)
                                d_avail -= Convert.ToDouble(dr["timer"]);
                        }
                    }
                    // Overbooking is clamped at zero: 7.5 hours with 9 booked gives 0, not -1.5.
                    dt.Rows.Add(s_person, d, Math.Max(d_avail, 0));
                }
            }
            return dt;
        }
    }
}
