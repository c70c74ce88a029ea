/*
 * Rebuilds the rows of t100jobbplan for one job specification, and fans that rebuild out to every
 * specification on an equipment item, to the specification behind a job, or to the whole database.
 * GenerateJobPlanJS does the work: it deletes the old plan rows, fills an empty copy of the plan
 * table through JobPlanRowBuilder up to the horizon, gives each row a new objectid and saves the
 * table. The other entry points only collect specification ids and call it in turn. Every method
 * returns "OK" or the first database error message.
 */
using System;
using System.Data;
using JobPlanGeneration.Builders;
using JTDBConn;
using NordeNia;

namespace JobPlanGeneration.Controller
{
    /// <summary>
    /// Lager jobbplanen (t100jobbplan) på nytt for en jobbspesifikasjon, et utstyr, en jobb
    /// eller hele basen. Planen går fram til horisonten (parameteren JOBPLANMONTHS, ellers 12 måneder).
    /// </summary>
    public class JobPlanGenerationController
    {
        /// <summary>
        /// The plan end date is today plus the JOBPLANMONTHS parameter. For example, "6" gives
        /// today plus six months, while an empty value, "abc" or "0" falls back to 12 months.
        /// </summary>
        private static DateTime Horizon()
        {
            int i_months;
            string s_par = cStartData.GetJTParameter("JOBPLANMONTHS");
            if (!int.TryParse(s_par, out i_months) || i_months < 1)
                i_months = 12;
            return DateTime.Today.AddMonths(i_months);
        }

        /// <summary>Planen for jobbspesifikasjonen med objectid s_jsobjectid. Gir "OK" eller feilmeldingen.</summary>
        public static string GenerateJobPlanJS(cDBConn conn, string s_jsobjectid)
        {
            long l_id;
            // An id that is not numeric is not an error. The method returns "OK" without touching
            // the database.
            if (!long.TryParse(s_jsobjectid, out l_id))
                return "OK";
            try
            {
                // The old plan rows are deleted first, so a rebuild replaces the plan instead of
                // adding to it. This also runs when the specification no longer exists, which
                // leaves that specification with no plan.
                string s_ret = WELDEBEX.cDBQuery.Execute(conn, "delete from t100jobbplan where js_objectid = ?", l_id);
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
                DataTable dt_js = WELDEBEX.cDBQuery.Select(conn, "select * from t29jobb_spesifikasjon where objectid = ?", l_id);
                if (dt_js.Rows.Count == 0)
                    return "OK";
                DataSet ds = new DataSet();
                // The "1 = 0" filter returns no rows. It only yields an empty table with the
                // schema of t100jobbplan, ready for new rows.
                s_ret = conn.GetDataSet(ref ds, "t100jobbplan", "select * from t100jobbplan where 1 = 0");
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
                DataTable dt_plan = ds.Tables["t100jobbplan"];
                // The specification row and the horizon go to JobPlanRowBuilder, which adds the
                // new plan rows to dt_plan.
                new JobPlanRowBuilder(dt_js.Rows[0]).AddRows(dt_plan, Horizon());
                foreach (DataRow dr in dt_plan.Rows)
                {
                    if (dt_plan.Columns.Contains("objectid"))
                    {
                        int i_new = 0;
                        // Each new row takes its key from NextObjectId. A failure aborts before
                        // anything is saved.
                        s_ret = conn.NextObjectId(ref i_new);
                        if (s_ret != "OK")
                            throw new cDBException(s_ret);
                        dr["objectid"] = i_new;
                    }
                }
                // The table is saved with objectid as key column, or with the first column when
                // the table has no objectid.
                return WELDEBEX.cDBQuery.SaveTable(conn, dt_plan, "t100jobbplan", dt_plan.Columns.Contains("objectid") ? "objectid" : dt_plan.Columns[0].ColumnName);
            }
            catch (cDBException e)
            {
                // Only cDBException is turned into a returned message. Other exceptions reach the
                // caller.
                return e.JTMessage;
            }
        }

        /// <summary>Planen for alle jobbspesifikasjonene på utstyret med objid s_objid.</summary>
        public static string GenerateJobPlanEQ(cDBConn conn, string s_objid)
        {
            long l_id;
            if (!long.TryParse(s_objid, out l_id))
                return "OK";
            DataTable dt = WELDEBEX.cDBQuery.Select(conn, "select objectid from t29jobb_spesifikasjon where objid = ?", l_id);
            string s_ret = "OK";
            foreach (DataRow dr in dt.Rows)
            {
                // The loop stops at the first failing specification and returns its message. Plans
                // already rebuilt stay saved.
                s_ret = GenerateJobPlanJS(conn, dr["objectid"].ToString());
                if (s_ret != "OK")
                    break;
            }
            return s_ret;
        }

        /// <summary>Planen for jobbspesifikasjonen jobben med objectid s_jobobjectid ble laget fra.</summary>
        public static string GenerateJobPlanJob(cDBConn conn, string s_jobobjectid)
        {
            long l_id;
            if (!long.TryParse(s_jobobjectid, out l_id))
                return "OK";
            string s_js = WELDEBEX.cDBQuery.Text(conn, "select js_objectid from t24jobb_historikk where objectid = ?", l_id);
            // An empty lookup result, such as an unknown job, is treated as nothing to do and
            // gives "OK".
            return s_js.Length > 0 ? GenerateJobPlanJS(conn, s_js) : "OK";
        }

        /// <summary>Planen for alle jobbspesifikasjonene i basen.</summary>
        public string PerformGeneration()
        {
            // Unlike the static entry points, this method uses the active connection instead of
            // one passed in.
            cDBConn conn = cActiveConn.ActiveConn;
            DataTable dt = WELDEBEX.cDBQuery.Select(conn, "select objectid from t29jobb_spesifikasjon");
            string s_ret = "OK";
            foreach (DataRow dr in dt.Rows)
            {
                s_ret = GenerateJobPlanJS(conn, dr["objectid"].ToString());
                if (s_ret != "OK")
                    break;
            }
            return s_ret;
        }
    }
}
