using System;
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Oppslagene bemanningsplanleggingen (cStaffScheduler) gjør: jobber og planlagte jobber for
    /// en avdeling (utførende avdeling utf_avd) eller en arbeidsgruppe (personene på jobben hører
    /// til gruppen), og timene hver person har per dag. Alle gir "OK" eller feilmeldingen.
    /// </summary>
    public partial class cJobPlan
    {
        private const string s_jobselect = "select j.* from t24jobb_historikk j where (j.systemstatus is null or j.systemstatus <> 'L')";
        private const string s_groupjobs = " and exists (select 1 from t135ressurser r inner join t146person p on p.person_k = r.person_k and p.firma_k = r.firma_k where r.objectid = j.objectid and r.restype = 'P' and p.arbeidsgruppe = ?)";
        private const string s_planselect = "select jp.* from t100jobbplan jp where 1 = 1";
        private const string s_groupplan = " and exists (select 1 from t146person p where p.arbeidsgruppe = ? and p.avd = jp.utf_avd)";
        private const string s_hoursselect = "select r.person_k, r.dato, sum(r.timer_est) as timer from t135ressurser r inner join t24jobb_historikk j on j.objectid = r.objectid inner join t146person p on p.person_k = r.person_k and p.firma_k = r.firma_k where r.restype = 'P'";
        private const string s_hoursgroup = " group by r.person_k, r.dato order by r.person_k, r.dato";

        private static string Fill(DatabaseHandler conn, ref DataTable dt, string s_sql, params object[] values)
        {
            try
            {
                dt = cDBQuery.Select(conn, s_sql, values);
                return "OK";
            }
            catch (Exception e)
            {
                return e is JTDBConn.cDBException ? ((JTDBConn.cDBException)e).JTMessage : e.Message;
            }
        }

        public static string GetJobsForDepartment(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + " and j.utf_avd = ? order by j.plan_dato", s_unit);
        }

        public static string GetJobsForDepartmentTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + " and j.utf_avd = ? and j.plan_dato >= ? and j.plan_dato <= ? order by j.plan_dato", s_unit, d_from, d_to);
        }

        public static string GetJobsForWorkgroup(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + s_groupjobs + " order by j.plan_dato", s_unit);
        }

        public static string GetJobsForWorkgroupTimeSpand(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_jobselect + s_groupjobs + " and j.plan_dato >= ? and j.plan_dato <= ? order by j.plan_dato", s_unit, d_from, d_to);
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
            if (workOrderUniqueIds == null || workOrderUniqueIds.Count == 0)
            {
                dt = new DataTable("result");
                return "OK";
            }
            List<object> values = new List<object> { d_from, d_to };
            string s_in = "";
            foreach (string s_id in workOrderUniqueIds)
            {
                s_in += (s_in.Length > 0 ? ", " : "") + "?";
                values.Add(s_id);
            }
            return Fill(conn, ref dt, "select r.*, j.jobb_unik_id from t135ressurser r inner join t24jobb_historikk j on j.objectid = r.objectid where r.restype = 'P' and r.dato >= ? and r.dato <= ? and j.jobb_unik_id in (" + s_in + ")", values.ToArray());
        }

        public static string GetHoursEachDayForEachPersonWorkDep(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.avd = ?" + s_hoursgroup, s_unit);
        }

        public static string GetHoursEachDayForEachPersonWorkDep(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.avd = ? and r.dato >= ? and r.dato <= ?" + s_hoursgroup, s_unit, d_from, d_to);
        }

        public static string GetHoursEachDayForEachPersonWorkGroup(DatabaseHandler conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.arbeidsgruppe = ?" + s_hoursgroup, s_unit);
        }

        public static string GetHoursEachDayForEachPersonWorkGroup(DatabaseHandler conn, string s_unit, DateTime d_from, DateTime d_to, ref DataTable dt)
        {
            return Fill(conn, ref dt, s_hoursselect + " and p.arbeidsgruppe = ? and r.dato >= ? and r.dato <= ?" + s_hoursgroup, s_unit, d_from, d_to);
        }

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
            if (personCodes == null || personCodes.Count == 0)
            {
                dt = new DataTable("result");
                return "OK";
            }
            List<object> values = new List<object> { d_from, d_to };
            string s_in = PersonList(personCodes, values);
            return Fill(conn, ref dt, s_hoursselect + " and r.dato >= ? and r.dato <= ? and r.person_k in (" + s_in + ")" + s_hoursgroup, values.ToArray());
        }

        /// <summary>
        /// Ledige timer per person og dag i perioden: arbeidstiden per dag (cStartData.WorkingHours;
        /// lørdag og søndag 0) minus timene personen er satt opp med.
        /// Kolonnene er person_k, dato og timer.
        /// </summary>
        public static void GetAvailableHoursEachDayForEachPersonInList(DatabaseHandler conn, DateTime d_from, DateTime d_to, ref DataTable dt, List<string> personCodes)
        {
            DataTable dt_booked = null;
            string s_ret = GetHoursEachDayForEachPersonInList(conn, d_from, d_to, ref dt_booked, personCodes);
            if (s_ret != "OK")
                throw new JTDBConn.cDBException(s_ret);
            dt = AvailableHours(dt_booked, d_from, d_to, personCodes, cStartData.WorkingHours);
        }

        /// <summary>Ledige timer per person og dag fra de oppsatte timene (person_k, dato, timer).</summary>
        public static DataTable AvailableHours(DataTable dt_booked, DateTime d_from, DateTime d_to, List<string> personCodes, double d_hoursperday)
        {
            DataTable dt = new DataTable("availablehours");
            dt.Columns.Add("person_k", typeof(string));
            dt.Columns.Add("dato", typeof(DateTime));
            dt.Columns.Add("timer", typeof(double));
            if (personCodes == null)
                return dt;
            foreach (string s_person in personCodes)
            {
                for (DateTime d = d_from.Date; d <= d_to.Date; d = d.AddDays(1))
                {
                    double d_avail = d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday ? 0 : d_hoursperday;
                    if (dt_booked != null)
                    {
                        foreach (DataRow dr in dt_booked.Rows)
                        {
                            if (dr["person_k"].ToString() == s_person && dr["dato"] != DBNull.Value && Convert.ToDateTime(dr["dato"]).Date == d
                                && dr["timer"] != DBNull.Value)
                                d_avail -= Convert.ToDouble(dr["timer"]);
                        }
                    }
                    dt.Rows.Add(s_person, d, Math.Max(d_avail, 0));
                }
            }
            return dt;
        }
    }
}
