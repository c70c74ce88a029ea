/*
 * Generates cleaning task rows (ccromservice) for the rooms of one building, optionally narrowed
 * to one room. The constructor stores the codes, builds a shared room filter and records the
 * starting row count. GenererRenholdsdata walks the building's probldrom rooms in sorted order and
 * caches rate and QA-profile lookups between neighbouring rooms. For each task rate it computes
 * minutes and weekly and yearly hours, then updates or adds rows in an in-memory table that is
 * written back at the end. SlettEksisterende uses the same filter to remove rows that are not
 * marked as manually edited.
 */
#region Setup
using System;
using System.Data;
using System.Linq;
using NordeNia;
using JTDBConn;
#endregion
namespace WELDEBEX.Renhold
{
    public class Renholdsberegninger
    {
        /// <summary>
        /// Building code that scopes every query in the class. It is always passed through SqlText
        /// before being placed in SQL.
        /// </summary>
        private string v_probld_code;
        private string v_probldfloor_code;
        private string v_probldrom_code;
        /// <summary>
        /// Number of ccromservice rows added by GenererRenholdsdata, alongside i_tasksupdated for
        /// rows reused. Neither is reset, so repeated calls on one instance add to the earlier
        /// totals.
        /// </summary>
        private int i_tasksinserted;
        private int i_tasksupdated;
        /// <summary>
        /// tasksbefore is set once in the constructor. tasksafter stays 0 until GenererRenholdsdata
        /// reaches its final count, and stays 0 if that method throws before the count.
        /// </summary>
        private int tasksbefore;
        private int tasksafter;

        /// <summary>
        /// Returns the ccromservice row count taken in the constructor within the building and room
        /// scope, not a count of distinct rooms.
        /// </summary>
        public int ExistingRoomsBefore
        {
            get
            {
                return tasksbefore;
            }
        }
        public int ExistingRoomsAfter
        {
            get
            {
                return tasksafter;
            }
        }
        public int InsertedTasks
        {
            get
            {
                return i_tasksinserted;
            }
        }
        string cur_count = "";
        string cur_counttask = "";
        /// <summary>
        /// Filter fragment that refers to alias r and is appended to the count, delete and select
        /// queries. When empty, those queries cover the whole building, and GenererRenholdsdata
        /// also writes the building summary.
        /// </summary>
        string s_where = "";

        public Renholdsberegninger(string in_v_probld_code, string in_v_probldfloor_code, string in_v_probldrom_code)
        {
            v_probld_code = in_v_probld_code;
            v_probldfloor_code = in_v_probldfloor_code;
            v_probldrom_code = in_v_probldrom_code;
            // Only null leaves the scope at building level. An empty string still adds a filter
            // probldrom_code = ''.
            if (v_probldrom_code != null)
            {
                s_where = " and r.probldrom_code = '" + SqlText(v_probldrom_code) + "' ";
            }
            // Runs at construction, so ExistingRoomsBefore reflects the state before any delete or
            // generate call made through this instance.
            tasksbefore = HelpClasses.GetDBInt("select count(*) from ccromservice r where r.probld_code = '" + SqlText(v_probld_code) + "'" + s_where);
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL or filter literal
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value comes back as null, which string concatenation turns into nothing, so
            // the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the average number of cleanings per week for a process plan and a week plan. A
        /// non-zero v_avg_week_frequency is returned unchanged. Otherwise the value is derived from
        /// the year frequency, the number of plan weeks and the week plan's day values.
        /// </summary>
        private double FindRoomFrequency(string v_mwoprocplan_code, string v_mwoweekplan_code, double v_avg_week_frequency)
        {
            double n = 0;
            try
            {
                // yearturns is the count of mwoweek_id rows in mwoplanper for the plan divided by
                // year_freq, computed inside the query. For example, 52 rows and year_freq 2 give
                // 26.
                string s_sql = "select " + gardetoDBC.gardetoNvl("c.year_freq", "1") + ", (select distinct count(mwoweek_id) from mwoplanper where mwoprocplan_code=c.mwoprocplan_code) / " + gardetoDBC.gardetoNvl("c.year_freq", "1") + " as yearturns from mwoprocplan c where c.mwoprocplan_code = '" + SqlText(v_mwoprocplan_code) + "'";
                // Adds the seven weekday columns of the week plan into a single value; each column
                // is wrapped with gardetoNvl and "0".
                string s_sql2 = "select (" + gardetoDBC.gardetoNvl("t_monday", "0") + "+" + gardetoDBC.gardetoNvl("t_tuesday", "0") + "+"
                    + gardetoDBC.gardetoNvl("t_wednesday", "0") + "+" + gardetoDBC.gardetoNvl("t_thursday", "0") + "+"
                    + gardetoDBC.gardetoNvl("t_friday", "0") + "+" + gardetoDBC.gardetoNvl("t_saturday", "0") + "+"
                    + gardetoDBC.gardetoNvl("t_sunday", "0") + ") from mwoweekplan where mwoweekplan_code = '" + SqlText(v_mwoweekplan_code) + "'";

                // The only call in this class passes 0, so from there the database path is always
                // taken.
                if (v_avg_week_frequency != 0)
                {
                    n = v_avg_week_frequency;
                }
                else
                {
                    DataTable dt = HelpClasses.GetDataTable(s_sql);
                    if (dt.Rows.Count > 0)
                    {
                        // An empty value counts as 0. A zero year frequency leaves n at 0, which
                        // keeps the division at the formula line from dividing by zero.
                        double d_year_frequency = (dt.Rows[0][0].ToString().Length > 0 ? Convert.ToDouble(dt.Rows[0][0]) : 0);
                        if (d_year_frequency != 0)
                        {
                            double d_yearturns = (dt.Rows[0][1].ToString().Length > 0 ? Convert.ToDouble(dt.Rows[0][1]) : 0);
                            DataTable dt1 = HelpClasses.GetDataTable(s_sql2);
                            if (dt1.Rows.Count > 0)
                            {
                                double d_week_time = (dt1.Rows[0][0].ToString().Length > 0 ? Convert.ToDouble(dt1.Rows[0][0]) : 0);
                                // Worked example: weekday sum 5, yearturns 26 and year_freq 2 give
                                // 5 * 26 / (2 * 52) = 1.25 cleanings per week.
                                n = (d_week_time * d_yearturns) / (d_year_frequency * 52);
                            }
                        }
                    }
                }

            }
            catch
            {
                // Any query or conversion error is swallowed. Since n is only assigned in the last
                // step, the method returns 0 in that case.
                ;
            }
            return n;
        }
        /// <summary>
        /// Deletes in-scope ccromservice rows except those whose manual_edit_flag (wrapped with
        /// gardetoNvl and "0") is -1. Returns "OK", or the error text, taking JTMessage for
        /// cDBException and Message for other exceptions.
        /// </summary>
        public string SlettEksisterende()
        {
            string s_return = "OK";
            try
            {
                string sql = "delete from ccromservice r where " + gardetoDBC.gardetoNvl("r.manual_edit_flag", "0") + " <> -1 and r.probld_code = '" + SqlText(v_probld_code) + "'" + s_where;
                HelpClasses.RunDeleteCommand(sql);
            }
            catch (cDBException Ex)
            {
                s_return = Ex.JTMessage;
            }
            catch (Exception Ex)
            {
                s_return = Ex.Message;
            }
            return s_return;
        }
        /// <summary>
        /// Finds rate matching astcls, astclstype, roomfunc and size
        /// </summary>
        private DataTable FindRate(string astcls_code, string astclstype_code, string probldromfc_type, string ccromsize_code)
        {
            DataTable dt = null;
            // Example: FindRate("A", "", "F", "") yields astcls_code = 'A' and (astclstype_code is
            // null or astclstype_code = '') and probldromfc_type = 'F' and (ccromsize_code is null
            // or ccromsize_code = '').
            string s_whereclause = "astcls_code = '" + SqlText(astcls_code) + "'";
            if (astclstype_code.Length > 0)
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "astclstype_code = '" + SqlText(astclstype_code) + "'";
            }
            else
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "(astclstype_code is null or astclstype_code = '')";
            }
            if (probldromfc_type.Length > 0)
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "probldromfc_type = '" + SqlText(probldromfc_type) + "'";
            }
            else
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "(probldromfc_type is null or probldromfc_type = '')";
            }
            if (ccromsize_code.Length > 0)
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "ccromsize_code = '" + SqlText(ccromsize_code) + "'";
            }
            else
            {
                if (s_whereclause.Length > 0)
                {
                    s_whereclause += " and ";
                }
                s_whereclause += "(ccromsize_code is null or ccromsize_code = '')";
            }
            // ccratebld is tried first with the same clause, and ccrate is queried only when
            // ccratebld returns no rows.
            dt = HelpClasses.GetDataTable("select * from ccratebld where " + s_whereclause);
            if (dt.Rows.Count == 0)
            {
                dt = HelpClasses.GetDataTable("select * from ccrate where " + s_whereclause);
            }
            return dt;
        }
        /// <summary>
        /// Finds room area size code matching sqm found in parameter
        /// </summary>
        private string GetRoomSizeCode(object area)
        {
            if (area != null && area.ToString().Length > 0)
            {
                string s_sizecode = "";
                System.Data.DataSet ds_sizecode = new System.Data.DataSet();
                string sql = "select ccromsize_code from ccromsize where from_area <= ? and to_area >= ?";
                cDBConn activeconn = cActiveConn.ActiveConn;
                activeconn.NewSelectCommand(sql);
                // The same area value is bound to both placeholders as a double, so an area of 25
                // matches a band from 20 to 30 and also a band from 25 to 25.
                activeconn.NewParameterValue("select", "from_area", "double", 0, (object)area);
                activeconn.NewParameterValue("select", "to_area", "double", 0, (object)area);
                string rettxt = activeconn.GetDataSetForSelectCommand(ref ds_sizecode, "betaparameter");
                if (rettxt == "OK")
                {
                    if (ds_sizecode.Tables[0].Rows.Count > 0)
                    {
                        s_sizecode = ds_sizecode.Tables[0].Rows[0][0].ToString();
                    }
                }
                ds_sizecode.Dispose();
                ds_sizecode = null;
                return s_sizecode;
            }
            return "";

        }
        /// <summary>
        /// Reads the building's update option. With "1", existing non-manual rows are refreshed;
        /// with "2", missing task rows are also added. Any other option changes nothing but still
        /// recounts. Returns "OK", a result text, the building summary or an error text.
        /// </summary>
        public string GenererRenholdsdata()
        {
            string s_return = "OK";
            try
            {
                string s_option = HelpClasses.GetDBText("select ccupdateoption_id from ccprobldpar where probld_code = '" + SqlText(v_probld_code) + "'").ToString();
                if (s_option == "1" || s_option == "2")
                {
                    DataSet ds = new System.Data.DataSet();
                    DataTable dt = HelpClasses.CreateDataTable("ccromservice");
                    ds.Tables.Add(dt);
                    // dt holds the rows already in scope, serves as the lookup for matching tasks
                    // and is written back at the end. This call's result stays the return value
                    // when a room filter is set, because only the whole-building branch replaces
                    // it.
                    s_return = HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dt, "select * from ccromservice r where r.probld_code = '" + SqlText(v_probld_code) + "'" + s_where + "");
                    // Sorting by class, type and function type keeps rooms with equal lookup keys
                    // next to each other, so the cached rate and QA tables are often reused. QA
                    // profile and size code are not in the sort, so they can still force reloads.
                    string sql = "select * from probldrom r where r.probld_code = '" + SqlText(v_probld_code) + "'" + s_where + " order by r.astcls_code, r.astclstype_code, r.probldromfc_type";
                    DataTable dt_probldrom = HelpClasses.GetDataTable(sql);
                    // The previous-key values start empty, so the first room with any non-empty
                    // key triggers both lookups.
                    string s_astcls_code_prev = "";
                    string s_astclstype_code_prev = "";
                    string s_probldromfc_type_prev = "";
                    string s_room_qaprofile_code_prev = "";
                    string s_room_size_code_prev = "";
                    DataTable dt_ccrate = null;
                    DataTable dt_ccastclsqa = null;
                    foreach (DataRow dr_probldrom in dt_probldrom.Rows)
                    {
                        // A flag value of -1 removes all of the room's ccromservice rows directly
                        // in the database, including manually edited ones. The cache keys are not
                        // updated for such rooms.
                        if (dr_probldrom["delete_flag"].ToString() == "-1" || dr_probldrom["cc_nocleaning_flag"].ToString() == "-1")
                        {
                            if (s_option == "1" || s_option == "2")
                            {
                                HelpClasses.RunDeleteCommand("delete from ccromservice where probld_code = '" + SqlText(v_probld_code) + "' and probldrom_code = '" + SqlText(dr_probldrom["probldrom_code"].ToString()) + "'");
                            }
                        }
                        else
                        {
                            string s_astcls_code_cur = dr_probldrom["astcls_code"].ToString();
                            string s_astclstype_code_cur = dr_probldrom["astclstype_code"].ToString();
                            string s_probldromfc_type_cur = dr_probldrom["probldromfc_type"].ToString();
                            string s_room_qaprofile_code_cur = dr_probldrom["ccqaprofile_code"].ToString();
                            // One size query runs per room because the size code comes from the
                            // room's own nta.
                            string s_room_size_code_cur = GetRoomSizeCode(dr_probldrom["nta"]);

                            // The QA override table is reloaded only when class, type or QA
                            // profile differs from the previous processed room.
                            if (s_astcls_code_cur != s_astcls_code_prev || s_astclstype_code_cur != s_astclstype_code_prev || s_room_qaprofile_code_cur != s_room_qaprofile_code_prev)
                            {
                                if (dt_ccastclsqa != null)
                                {
                                    dt_ccastclsqa.Clear();
                                    dt_ccastclsqa.Dispose();
                                    dt_ccastclsqa = null;
                                }
                                dt_ccastclsqa = HelpClasses.GetDataTable("select * from ccastclsqa where astcls_code = '" + SqlText(s_astcls_code_cur) + "' and astclstype_code = '" + SqlText(s_astclstype_code_cur) + "' and ccqaprofile_code = '" + SqlText(s_room_qaprofile_code_cur) + "'");
                            }
                            // The rate is reloaded when class, type, function type or size code
                            // changes. If none is found, criteria are dropped in order: size, then
                            // function type, then type. For example, no rate for (A, T, F, S) but
                            // one for (A, T, F, "") uses the latter.
                            if (s_astcls_code_cur != s_astcls_code_prev || s_astclstype_code_cur != s_astclstype_code_prev || s_probldromfc_type_cur != s_probldromfc_type_prev || s_room_size_code_cur != s_room_size_code_prev)
                            {
                                if (dt_ccrate != null)
                                {
                                    dt_ccrate.Clear();
                                    dt_ccrate.Dispose();
                                    dt_ccrate = null;
                                }
                                dt_ccrate = FindRate(s_astcls_code_cur, s_astclstype_code_cur, s_probldromfc_type_cur, s_room_size_code_cur);
                                if (dt_ccrate.Rows.Count == 0)
                                {
                                    // Try to find a match without size
                                    dt_ccrate = FindRate(s_astcls_code_cur, s_astclstype_code_cur, s_probldromfc_type_cur, "");
                                    if (dt_ccrate.Rows.Count == 0)
                                    {
                                        // Then without the roomfunction
                                        dt_ccrate = FindRate(s_astcls_code_cur, s_astclstype_code_cur, "", "");
                                        if (dt_ccrate.Rows.Count == 0)
                                        {
                                            // Finally no subcat code
                                            dt_ccrate = FindRate(s_astcls_code_cur, "", "", "");
                                        }
                                    }

                                }
                            }
                            // Updating the keys after both checks makes the next room compare
                            // against this one.
                            s_astcls_code_prev = s_astcls_code_cur;
                            s_astclstype_code_prev = s_astclstype_code_cur;
                            s_probldromfc_type_prev = s_probldromfc_type_cur;
                            s_room_size_code_prev = s_room_size_code_cur;
                            s_room_qaprofile_code_prev = s_room_qaprofile_code_cur;
                            // Each rate row stands for one task, and it produces at most one
                            // ccromservice row for the room.
                            if (dt_ccrate != null && dt_ccrate.Rows.Count > 0)
                            {
                                foreach (DataRow dr_ccrate in dt_ccrate.Rows)
                                {
                                    string s_mwoprocplan_code = dr_ccrate["mwoprocplan_code"].ToString();
                                    string s_mwoweekplan_code = dr_ccrate["mwoweekplan_code"].ToString();
                                    bool b_overridden = false;
                                    // Only the first ccastclsqa row is used. Each non-empty plan
                                    // code in it replaces the rate's code independently, and
                                    // either replacement sets b_overridden.
                                    if (dt_ccastclsqa != null && dt_ccastclsqa.Rows.Count > 0)
                                    {
                                        if (dt_ccastclsqa.Rows[0]["mwoprocplan_code"].ToString().Length > 0)
                                        {
                                            s_mwoprocplan_code = dt_ccastclsqa.Rows[0]["mwoprocplan_code"].ToString();
                                            b_overridden = true;
                                        }
                                        if (dt_ccastclsqa.Rows[0]["mwoweekplan_code"].ToString().Length > 0)
                                        {
                                            s_mwoweekplan_code = dt_ccastclsqa.Rows[0]["mwoweekplan_code"].ToString();
                                            b_overridden = true;
                                        }

                                    }
                                    string s_mwotask_code = dr_ccrate["mwotask_code"].ToString();
                                    // The area is nta, or that percentage of nta when
                                    // ccmod_factor_pct is above 0. For example, nta 40 with 50
                                    // gives 20.
                                    double d_area = (dr_probldrom["nta"].ToString().Length > 0 ? Convert.ToDouble(dr_probldrom["nta"]) : 0);
                                    // Hvis rommet har en korreksjonsfaktor i rnh_area finner er målet den vi skal bruke:
                                    double d_area_corr = (dr_probldrom["ccmod_factor_pct"].ToString().Length > 0 ? Convert.ToDouble(dr_probldrom["ccmod_factor_pct"]) : 0);
                                    if (d_area_corr > 0) // angitt i prosent av målet arealet, justerer faktor med det
                                    {
                                        d_area = (d_area_corr / 100) * d_area;
                                    }
                                    double d_std_min_prservice = (dr_ccrate["std_min_pr_service"].ToString().Length > 0 ? Convert.ToDouble(dr_ccrate["std_min_pr_service"]) : 0);
                                    double d_std_service_count = (dr_ccrate["std_service_count"].ToString().Length > 0 ? Convert.ToDouble(dr_ccrate["std_service_count"]) : 0);
                                    double d_std_sqm_pr_hour = (dr_ccrate["std_sqm_pr_hour"].ToString().Length > 0 ? Convert.ToDouble(dr_ccrate["std_sqm_pr_hour"]) : 0);
                                    // Both add-on percentages are queried once per rate row.
                                    double d_add_qp_time_pct = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("add_time_pct", "0") + " from ccqaprofile where ccqaprofile_code = '" + SqlText(s_room_qaprofile_code_cur) + "'");
                                    double d_add_frtype_time_pct = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("add_time_pct", "0") + " from probldromfctype where probldromfc_type = '" + SqlText(s_probldromfc_type_cur) + "'");
                                    double d_calcminutes = 0;
                                    // Example: area 20 at 120 m2 per hour gives 10 minutes. With
                                    // 10% and 5% add-ons this becomes 11.5, and 2 minutes per
                                    // service times 3 services adds 6, for 17.5 minutes. With a
                                    // norm of 0, only the fixed per-service part remains.
                                    if (d_std_sqm_pr_hour != 0)
                                    {
                                        d_calcminutes = ((d_area * 60) / d_std_sqm_pr_hour) * (1.0 + d_add_qp_time_pct / 100.0 + d_add_frtype_time_pct / 100.0) + (d_std_min_prservice * d_std_service_count);
                                    }
                                    else
                                    {
                                        d_calcminutes = d_std_min_prservice * d_std_service_count;
                                    }
                                    string s_msgupdated = " Oppdatert: ";
                                    DataRow dr_ccromservice = null;
                                    // Matches the in-memory rows on building, room and task. The
                                    // values are quote-doubled for the filter expression.
                                    DataRow[] drs = dt.Select("probld_code = '" + SqlText(dr_probldrom["probld_code"].ToString()) + "' and probldrom_code = '" + SqlText(dr_probldrom["probldrom_code"].ToString()) + "' and mwotask_code = '" + SqlText(s_mwotask_code) + "'");
                                    if (drs.Length > 0)
                                    {
                                        // A row whose manual_edit_flag is -1 is left as is and not
                                        // counted. dr_ccromservice stays null, so nothing below
                                        // touches it.
                                        if (drs[0]["manual_edit_flag"].ToString() != "-1")
                                        {
                                            dr_ccromservice = drs[0];
                                            i_tasksupdated++;
                                        }
                                    }
                                    else
                                    {
                                        // Only option "2" adds rows for tasks with no existing
                                        // row. Under option "1" such tasks are skipped.
                                        if (s_option == "2")
                                        {
                                            dr_ccromservice = dt.NewRow();
                                            dt.Rows.Add(dr_ccromservice);
                                            s_msgupdated = " Ny: ";
                                            i_tasksinserted++;
                                        }
                                    }
                                    if (dr_ccromservice != null)
                                    {
                                        // pro_code is read from probld for every written row.
                                        dr_ccromservice["pro_code"] = HelpClasses.GetDBText("select pro_code from probld where probld_code = '" + SqlText(dr_probldrom["probld_code"].ToString()) + "'").ToString();
                                        dr_ccromservice["probld_code"] = dr_probldrom["probld_code"];
                                        dr_ccromservice["probldfloor_code"] = dr_probldrom["probldfloor_code"];
                                        dr_ccromservice["probldrom_code"] = dr_probldrom["probldrom_code"];
                                        dr_ccromservice["ccqaprofile_code"] = dr_probldrom["ccqaprofile_code"];
                                        dr_ccromservice["mwotask_code"] = s_mwotask_code;
                                        dr_ccromservice["mwoprocplan_code"] = s_mwoprocplan_code;
                                        dr_ccromservice["mwoweekplan_code"] = s_mwoweekplan_code;
                                        dr_ccromservice["area"] = d_area;
                                        double d_avg_week_frequency = FindRoomFrequency(s_mwoprocplan_code, s_mwoweekplan_code, 0);
                                        dr_ccromservice["avg_week_frequency"] = d_avg_week_frequency;
                                        dr_ccromservice["cleaning_time_min"] = d_calcminutes;
                                        // Weekly hours are minutes times weekly frequency divided
                                        // by 60, and yearly hours are 52 times that. For example,
                                        // 17.5 minutes at 1.25 per week gives about 0.365 hours
                                        // per week and 18.96 hours per year.
                                        dr_ccromservice["avg_week_cls_time_hrs"] = (d_calcminutes * d_avg_week_frequency) / 60;
                                        dr_ccromservice["avg_year_cls_time_hrs"] = 52 * (d_calcminutes * d_avg_week_frequency) / 60;
                                        // The audit text records the current user, the time and
                                        // every input and result used in the calculation.
                                        string s_msg = NordeNia.cStartData.JTUser + " den " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString();
                                        s_msg += " Renholdsareal = " + d_area.ToString() + " m2, ";
                                        s_msg += " min. pr. oppgave = " + d_std_min_prservice.ToString() + " min, ";
                                        s_msg += " repetisjoner pr. oppgave = " + d_std_service_count.ToString() + " stk, ";
                                        s_msg += " normtall = " + d_std_sqm_pr_hour.ToString() + " m2/time, ";
                                        s_msg += " => Rengjøringstid = " + d_calcminutes.ToString() + " min, ";
                                        s_msg += " Kvalitetsprofil = " + (s_room_qaprofile_code_cur.Length > 0 ? s_room_qaprofile_code_cur : "Udefinert") + ", ";
                                        if (b_overridden)
                                        {
                                            s_msg += " Frekvens og ukeplan (fra normtall) = " + s_mwoprocplan_code + " - " + s_mwoweekplan_code + ", ";
                                        }
                                        else
                                        {
                                            s_msg += " Frekvens og ukeplan (basert på kvalitetsprofil) = " + s_mwoprocplan_code + " - " + s_mwoweekplan_code + ", ";
                                        }
                                        s_msg += " Gj.snittlig ukefrekvens = " + d_avg_week_frequency.ToString() + " ganger/uke, ";
                                        s_msg += " Renholdstid uke = " + dr_ccromservice["avg_week_cls_time_hrs"].ToString() + " timer/uke, ";
                                        s_msg += " Renholdstid år (52 uker) = " + dr_ccromservice["avg_year_cls_time_hrs"].ToString() + " timer/år, ";

                                        // message_txt starts with the option, " Ny: " for added
                                        // rows or " Oppdatert: " for reused ones, then building,
                                        // room and task codes, followed by the details.
                                        dr_ccromservice["message_txt"] = "Beregningsmetode " + s_option + s_msgupdated + v_probld_code + " - " + dr_probldrom["probldrom_code"].ToString() + " - " + s_mwotask_code + "." + s_msg;
                                    }

                                }
                            }
                        }
                    }

                    // New rows go through InsertIntoTable before changed rows go through
                    // UpdateTable; both receive the dataset holding dt.
                    HelpClasses.InsertIntoTable(ds, "ccromservice");
                    HelpClasses.UpdateTable(ds, "ccromservice");
                    // The summary is written only for whole-building runs, since a room-filtered
                    // run would not cover all of the building's rows.
                    if (s_where.Length == 0)
                    {
                        // The FROM dual ... NOT IN form inserts a ccprobldpar row only when none
                        // exists for the building.
                        string s_sql = "INSERT INTO ccprobldpar (probld_code) SELECT '" + SqlText(v_probld_code) + "' FROM dual WHERE '" + SqlText(v_probld_code) + "' NOT IN (select probld_code from ccprobldpar)";
                        HelpClasses.RunInsertCommand(s_sql);
                        string s_hoursweek = cStartData.GetJTParameter("WorkingHoursPrWeek");
                        string s_weekyear = cStartData.GetJTParameter("WorkingWeeksPrYear");
                        // Working hours per year are hours per week times weeks per year; a
                        // missing parameter counts as 0. For example, 37.5 * 46 = 1725, and 3450
                        // needed hours give 2 årsverk.
                        double d_houryear = (s_hoursweek.Length > 0 ? Convert.ToDouble(s_hoursweek) : 0) * (s_weekyear.Length > 0 ? Convert.ToDouble(s_weekyear) : 0);
                        string s_message = "";
                        if (d_houryear != 0)
                        {
                            // Sums yearly hours over every row of the building, including manually
                            // edited rows and rows not touched in this run.
                            double d_needed_hours = HelpClasses.GetDBDouble("select sum(avg_year_cls_time_hrs) from ccromservice where probld_code = '" + SqlText(v_probld_code) + "'");
                            s_message = "Beregnet renholdsbehov er " + (d_needed_hours / d_houryear).ToString() + " årsverk for bygningen. Renholdsdata for " + i_tasksupdated.ToString() + " rom ble oppdatert, og det ble opprettet nye renholdsdata for " + i_tasksinserted.ToString() + " rom";
                        }
                        else
                        {
                            s_message = "Arbeidsuker per år eller timer i normal arbeidsuke er ikke definert i systemoppsettet. Dette må defineres for å få beregnet årsverk for bygningen";
                        }
                        // Stores the current database time and the message, with the message
                        // quote-doubled because it is placed in a literal.
                        string s_sql2 = "UPDATE ccprobldpar SET romservice_updated_date = sysdate, update_message = '" + SqlText(s_message) + "' WHERE probld_code = '" + SqlText(v_probld_code) + "'";
                        HelpClasses.RunUpdateCommand(s_sql2);

                        s_return = s_message;
                    }
                }
                // Recounts rows for any option value. It is skipped when an earlier step throws,
                // leaving tasksafter unchanged.
                tasksafter = HelpClasses.GetDBInt("select count(*) from ccromservice r where r.probld_code = '" + SqlText(v_probld_code) + "'" + s_where);

            }
            catch (cDBException Ex)
            {
                // Database and other errors are returned as text rather than thrown. Deletes and
                // writes already issued are not undone here.
                s_return = Ex.JTMessage;
            }
            catch (Exception Ex)
            {
                s_return = Ex.Message;
            }
            return s_return;
        }
    }

}
