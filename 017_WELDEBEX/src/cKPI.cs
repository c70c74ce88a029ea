/*
 * Produces KPI values as strings, either by running a stored procedure named after the KPI and
 * reading its sResult output, or by handling a small set of named cases in code. Both methods
 * catch database and other errors and then return "0", so callers cannot tell a failure from a
 * real zero.
 */
using System;
using System.Linq;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    public class cKPI
    {
        public static string GetDBKPI(JTDBConn.cDBConn conn, string s_kpiname)
        {
            string s_Return = "OK";
            string s_Result = "0";
            try
            {
                int iRes = 0;

                // The KPI name itself is the procedure name, so each database KPI needs a
                // procedure of that name with one varchar2 output parameter called sResult.
                conn.NewStoredProcedureCommand(s_kpiname);

                conn.NewParameterValueStoredProc(
                  "StoredProc",
                  "sResult",
                  "varchar2",
                  500,
                  null,
                  "Out");

                s_Return = conn.ExecuteStoredProcedureSQL(ref iRes);

                if (s_Return != "OK")
                {
                    throw new JTDBConn.cDBException(s_Return);
                }

                string s_Out = (string)conn.GetOutParameter("sResult");
                // Output containing "ERROR" anywhere leaves the result at "0"; for example,
                // "ERROR: no data" gives "0", while "42" gives "42".
                if (s_Out.IndexOf("ERROR") == -1)
                {
                    s_Result = s_Out;
                }
            }
            catch (JTDBConn.cDBException ex)
            {
                s_Return = ex.JTMessage;
            }
            catch (Exception ex)
            {
                s_Return = ex.Message;
            }

            return s_Result;
		}

        public static string GetKPI(JTDBConn.cDBConn conn, string s_kpiname)
        {
            string s_Return = "OK";
            string s_Result = "0";
            try
            {
                // A name that matches no branch returns "0" without touching the database.
                if (s_kpiname == "AntallFeilHittilIAar")
                {
                    int iRes = 0;
                    // Counts rows of type 'F' whose year of dato equals the current year, using
                    // year expressions built by gardetoDBC.
                    s_Return = conn.GetInteger(
                        "select count(*) from t119feil where type = 'F' and " + gardetoDBC.gardetoYearToInt("dato") + " = " + gardetoDBC.gardetoYearToIntNow(),
                        ref iRes);
                    if (s_Return != "OK")
                    {
                        throw new JTDBConn.cDBException(s_Return);
                    }

                    s_Result = iRes.ToString();
                }
                else if (s_kpiname == "BackloggHighLow")
                {
                    // This case and RestWorkWeek return fixed text without any database call.
                    s_Result = "Høyeste backlogg: WELRALIO - xxx; Laveste backlogg: NO - yyy";
                }
                else if (s_kpiname == "RestWorkWeek")
                {
                    s_Result = "14,5 timer";
                }
            }
            catch (JTDBConn.cDBException ex)
            {
                s_Return = ex.JTMessage;
            }
            catch (Exception ex)
            {
                s_Return = ex.Message;
            }

            return s_Result;
        }
    }
}
