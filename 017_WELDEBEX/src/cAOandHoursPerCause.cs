/*
 * Builds a per-cause summary of work orders with systemstatus 'L'. For each active cause code it
 * counts the matching work-order history rows and sums the actual and estimated hours of their 'P'
 * resource lines, then appends one grand-total row. Every query shares one filter string built
 * from the report parameters: a date range on j.pabegynt_dato and the AnsvAvd and UtfAvd codes.
 * All the work runs in the constructor, and ds is assigned only after every query has succeeded,
 * so after any error DSData stays null.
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
    public class cAOandHoursPerCause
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
        /// Create cAOandHoursPerCause object
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="a_w"></param>
        /// <param name="a_s"></param>
        public cAOandHoursPerCause(cDBConn conn, ArrayList a_w, ArrayList a_s)
        {
            string message = "OK";
            try
            {
                cReportParams p = new cReportParams(a_w, a_s);
                // Starting from an always-true term keeps wherestr non-empty, so the per-cause
                // queries can append it after a literal ' and ' whether or not any filter was
                // given.
                string wherestr = "(1 = 1)";

                if (p.FraDatoExist)
                {
                    // Both date bounds test j.pabegynt_dato and are inclusive; the SQL text for
                    // each comes from gardetoDateCompare.
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("j.pabegynt_dato", p.FraDato, ">=") + " ");
                }
                if (p.TilDatoExist)
                {
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " " + NordeNia.gardetoDBC.gardetoDateCompare("j.pabegynt_dato", p.TilDato, "<=") + " ");
                }
                if (p.AnsvAvd.Length > 0 && p.AnsvAvd != "%")
                {
                    // GetWhereOperator takes the operand by ref and returns the operator to use,
                    // so the value quoted below is whatever it leaves in operand, with its single
                    // quotes doubled. An empty value or '%' adds no filter.
                    string operand = p.AnsvAvd;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " j.jobbkat_k " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                if (p.UtfAvd.Length > 0 && p.UtfAvd != "%")
                {
                    string operand = p.UtfAvd;
                    string whop = NordeNia.cFunctions.GetWhereOperator(ref operand);
                    wherestr = NordeNia.cFunctions.AddAnd(wherestr, " j.utf_avd " + whop + " '" + operand.Replace("'", "''") + "'");
                }
                DataSet ds1 = new DataSet();
                // Causes with status_k 'I' are skipped. order by 1 sorts by arsak_k, which fixes
                // the order of the report rows; the total row always comes last.
                string query = "select arsak_k, beskrivelse_" + cStartData.LangSuffix + " from t124arsak where status_k <> 'I' order by 1";
                message = conn.GetDataSet(ref ds1, "t124arsak", query);
                if (message != "OK")
                {
                    throw new cDBException(message);
                }

                DataTable table = new DataTable("percause");
                table.Columns.Add("arsak_k");
                table.Columns.Add(new DataColumn("no_of_wo", typeof(int)));
                table.Columns.Add(new DataColumn("est_hours", typeof(double)));
                table.Columns.Add(new DataColumn("act_hours", typeof(double)));

                foreach (DataRow tDr in ds1.Tables["t124arsak"].Rows)
                {
                    DataRow IDr = table.NewRow();

                    System.String tArsak_k = tDr["arsak_k"].ToString();
                    IDr["arsak_k"] = tArsak_k;

                    // Only work orders with systemstatus 'L' are counted. The cause code is put in
                    // the query with its quotes doubled.
                    string anotherquery = "select count(*) from t24jobb_historikk j where j.systemstatus = 'L' and j.arsak_k = '" + tArsak_k.Replace("'", "''") + "' and " + wherestr;
                    string num_of_wo = "0";
                    message = conn.GetText(anotherquery, ref num_of_wo);
                    if (message != "OK")
                    {
                        throw new cDBException(message);
                    }
                    // The count arrives as text and is stored in the int column, so the column
                    // does the conversion.
                    IDr["no_of_wo"] = num_of_wo;

                    DataTable hourtable = new DataTable();
                    // An aggregate without group by always yields exactly one row, and nvl turns a
                    // sum over no matching resource lines into 0, so Rows[0] below is always
                    // present.
                    string anotherquery1 = "select " + gardetoDBC.gardetoNvl("sum(timer)", "0") + " timer, " + gardetoDBC.gardetoNvl("sum(timer_est)", "0") + " timer_est from t135ressurser r, t24jobb_historikk j where r.objectid = j.objectid and r.restype in ('P') and j.systemstatus = 'L' and j.arsak_k = '" + tArsak_k.Replace("'", "''") + "' and " + wherestr;
                    message = conn.GetDataTable(ref hourtable, anotherquery1);
                    if (message != "OK")
                    {
                        throw new cDBException(message);
                    }
                    // As with the count, both sums are passed as text into double columns.
                    IDr["est_hours"] = hourtable.Rows[0]["timer_est"].ToString();
                    IDr["act_hours"] = hourtable.Rows[0]["timer"].ToString();

                    table.Rows.Add(IDr);
                }

                // The total row has an empty cause code. Its queries drop the cause condition, so
                // they also count work orders whose cause is inactive or null, and its figures can
                // exceed the sum of the per-cause rows.
                DataRow IDr1 = table.NewRow();

                IDr1["arsak_k"] = "";

                string anotherquery2 = "select count(*) from t24jobb_historikk j where j.systemstatus = 'L' and " + wherestr;
                string num_of_wo1 = "0";
                message = conn.GetText(anotherquery2, ref num_of_wo1);
                if (message != "OK")
                {
                    throw new cDBException(message);
                }
                IDr1["no_of_wo"] = Convert.ToInt32(num_of_wo1);

                DataTable hourtable1 = new DataTable();
                string anotherquery3 = "select " + gardetoDBC.gardetoNvl("sum(timer)", "0") + " timer, " + gardetoDBC.gardetoNvl("sum(timer_est)", "0") + " timer_est from t135ressurser r, t24jobb_historikk j where r.objectid = j.objectid and r.restype in ('P') and j.systemstatus = 'L' and " + wherestr;
                message = conn.GetDataTable(ref hourtable1, anotherquery3);
                if (message != "OK")
                {
                    throw new cDBException(message);
                }
                IDr1["est_hours"] = hourtable1.Rows[0]["timer_est"].ToString();
                IDr1["act_hours"] = hourtable1.Rows[0]["timer"].ToString();

                table.Rows.Add(IDr1);

                ds = new DataSet();
                ds.Tables.Add(table);


            }
            catch (cDBException e)
            {
                // cDBException carries the failed call's message in JTMessage; other exceptions
                // show their own Message, and nothing leaves the constructor.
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
