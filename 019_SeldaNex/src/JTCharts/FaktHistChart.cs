/*
 * Builds a twelve-month bar chart of net amounts from voucher elements joined to their vouchers by
 * objectid. The constructor reads the rows dated from the start of the month eleven months back
 * and sums netto_belop into twelve "yyyy-MM" buckets. It passes the bucket table to the base
 * chart's SetData, which uses periode as the label column. A database error shows only a debug
 * message and leaves the chart empty.
 */
using System;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using SeldaNex;

namespace JTCharts
{
    /// <summary>
    /// Invoice history of the navigator's invoicing group: the net amounts of the posted vouchers
    /// (t156konteringselement of t155konteringsbilag) per month of the voucher date, for the last
    /// twelve months, as bars.
    /// </summary>
    public class FaktHistChart : cJTKPIChart
    {
        /// <summary>
        /// Uses the active connection and today's date; the other constructor takes both, so a
        /// chart can be built for any reference day.
        /// </summary>
        public FaktHistChart() : this(cActiveConn.ActiveConn, DateTime.Today)
        {
        }

        public FaktHistChart(cDBConn conn, DateTime d_today) : base("kpichart", cJTApplicationText.GetUserMessage("FAKTHIST"))
        {
            this.Name = "fakthistchart";
            this.Height = 200;
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Moves to the first of the reference day's month and goes back eleven months, so the
            // range covers that month and the eleven before it.
            DateTime d_from = new DateTime(d_today.Year, d_today.Month, 1).AddMonths(-11);
            try
            {
                DataTable dt = WELDEBEX.cDBQuery.Select(conn,
                    "select bilag.bilagsdato, kost.netto_belop from t155konteringsbilag bilag, t156konteringselement kost where kost.objectid = bilag.objectid and bilag.bilagsdato >= ?",
                    d_from);
                DataTable dt_month = new DataTable("months");
                dt_month.Columns.Add("periode", typeof(string));
                dt_month.Columns.Add("verdi_tall", typeof(double));
                for (int i = 0; i < 12; i++)
                {
                    // Every month gets a zero row first, so a month without vouchers still has its
                    // place and label on the chart.
                    dt_month.Rows.Add(d_from.AddMonths(i).ToString("yyyy-MM"), 0.0);
                }
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["bilagsdato"] == DBNull.Value || dr["netto_belop"] == DBNull.Value)
                    {
                        continue;
                    }
                    DataRow[] dr_month = dt_month.Select("periode = '" + Convert.ToDateTime(dr["bilagsdato"]).ToString("yyyy-MM") + "'");
                    // A voucher dated after the reference month has no bucket and is skipped.
                    if (dr_month.Length > 0)
                    {
                        dr_month[0]["verdi_tall"] = (double)dr_month[0]["verdi_tall"] + Convert.ToDouble(dr["netto_belop"]);
                    }
                }
                SetData(dt_month);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowDebugMessage(dbe.JTMessage);
            }
        }
    }
}
