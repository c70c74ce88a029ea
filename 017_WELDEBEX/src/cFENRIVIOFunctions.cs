/*
 * Finds the rows of table tiltak_arbordr linked to a given job object id and counts them. The id
 * is checked as an integer before it is put into the query text. A non-OK reply from the
 * connection is thrown as cDBException, and that or any other exception is caught, with its
 * message stored in a local status string.
 */
using System;
using JTDBConn;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Globalization;
using DBscripts;

namespace WELDEBEX
{
    public class cFENRIVIOFunctions
    {
        public static void UpdateMaintenanceActions(cDBConn conn, string s_jobobj, string s_systemstatus)
        {
            string s_retval = "OK";
            
            try
            {
                // An empty job id skips the lookup, so the status stays "OK".
                if (s_jobobj.Length > 0)
                {
                    long l_jobobj;
                    // Invariant parsing lets only an integer such as "1042" reach the SQL text,
                    // while "12a" throws before any query runs.
                    if (!long.TryParse(s_jobobj, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_jobobj))
                        throw new cDBException("Invalid job object id");

                    // check for maintenance tasks of the job
                    DataSet ds_active_maint_task = new DataSet();
                    string x_base_select = @"select tilt_objectid from tiltak_arbordr where ao_objectid = " + l_jobobj.ToString(CultureInfo.InvariantCulture);
                    // GetDataSet fills the named table and returns "OK" on success; any other
                    // string is taken as the error message.
                    s_retval = conn.GetDataSet(ref ds_active_maint_task, "tiltak_arbordr", x_base_select);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    else
                    {
                        int n = ds_active_maint_task.Tables["tiltak_arbordr"].Rows.Count;
                    }
                }
            }
            catch (cDBException ex)
            {
                // The exception's message replaces the status, and nothing is rethrown.
                s_retval = ex.JTMessage;
            }
            catch (Exception x)
            {
                s_retval = x.Message;
            }
        }

    }

}
