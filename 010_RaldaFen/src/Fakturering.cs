/*
 * Builds, books and credits invoice bases for lease contracts. Generate turns one contract's
 * detail rows from leasepro, leaseadd and leasesub into a leaout header with leaoutdet lines for
 * one year and term. Fakturer moves a finished base into the lealog and lealogdet log, and
 * CreateCredit copies a logged invoice back as a new base with negated amounts. GetEstimatedCosts
 * and UpdateYearPriceOneContract price a whole year without writing lines. Generate and
 * GetEstimatedCosts first set instance fields (term dates, payer share, season limits);
 * AddForLeasePro and AddForLeaseAdd then pass each detail row to InsertDetailOut, which reads
 * those fields to clamp dates and prorate amounts. Two static flags, read in the constructor,
 * decide whether Generate and Fakturer run this code or hand the work to stored procedures, and
 * errors reach callers as message strings, "OK" meaning success.
 */
using System;
using System.Data;
using JTDBConn;
using NordeNia;

namespace RaldaFen
{
    /// <summary>
    /// Instance fields carry state from one step of a run to the next. Some of them (i_partly,
    /// b_wholeyear and the two season limits) are only ever narrowed and never reset, so values
    /// left by an earlier call on the same instance carry into the next call.
    /// </summary>
    public class Fakturering
    {
        /// <summary>
        /// Set from Generate's in_period. With period type "M" it is a calendar month from 1 to 12;
        /// with "P" it is a term number. CheckRegulation compares it with the regulation month in
        /// either case.
        /// </summary>
        private int invoicemonth;
        private int invoiceyear;
        /// <summary>
        /// Contract key that is concatenated into nearly every query, so it must be set before
        /// FetchLealeaseData, GetDetailData and OurRef run.
        /// </summary>
        private int v_lealease_id;
        /// <summary>
        /// Number of the term within the year, from InvoicePeriod: 3 for the third quarter, for
        /// example. Together with the contract and the year it is the key used for leaout, lealog
        /// and the already-invoiced checks.
        /// </summary>
        private int i_periodno;
        /// <summary>
        /// Stays 0 unless SetInvoiceDates finds the rent starting after the term begins or ending
        /// before the term ends; it is then set to -1. The value is copied to the header's
        /// partly_invoiced.
        /// </summary>
        private int i_partly;
        /// <summary>
        /// Inclusive bounds of the invoiced term, or of the whole year in GetEstimatedCosts.
        /// InsertDetailOut prorates each detail against the number of days between them.
        /// </summary>
        private DateTime v_date_from;
        private DateTime v_date_to;
        /// <summary>
        /// The term bounds narrowed to the contract's rent dates. The start is never before
        /// v_date_from and the end never after v_date_to. InsertDetailOut clamps each detail's
        /// dates to them.
        /// </summary>
        private DateTime d_rent_start_date;
        private DateTime d_rent_end_date;
        /// <summary>
        /// True only for a contract whose seasoncontract is "-1", and only when at least one season
        /// limit was found among its details.
        /// </summary>
        private bool b_season;
        /// <summary>
        /// Earliest season start and latest season end over all detail rows. They are kept as
        /// object so that null can mean no limit was found; detail rows without their own season
        /// fall back to them.
        /// </summary>
        private Object dt_min_season_from;
        private Object dt_max_season_to;
        /// <summary>
        /// Months per payment term as returned by MonthsInPeriod, or 12 during a year estimate.
        /// Most amount formulas in InsertDetailOut scale by this value.
        /// </summary>
        private int months_in_period;
        /// <summary>
        /// The payer's share in percent, 100 when it is unset. The amounts InsertDetailOut computes
        /// are scaled by lserep_pct / 100.
        /// </summary>
        private double lserep_pct;
        /// <summary>
        /// Due date chosen by SetInvoiceDates; it is copied to the header and to every line.
        /// </summary>
        private DateTime f_date_due;

        /// <summary>
        /// Holds the leaout and leaoutdet tables of the base being built. Generate fills them from
        /// the database, InsertDetailOut changes their rows, and the helper calls at the end of
        /// Generate write those changes back.
        /// </summary>
        DataSet ds_lea;
        DataTable dt_lealease;
        DataTable dt_leasepro;
        DataTable dt_leaseadd;
        DataTable dt_leasesub;
        DataTable dtleaout;
        DataTable dtleaoutdet;
        /// <summary>
        /// Id of the header being built, either taken from an existing base or drawn from the
        /// leaout sequence. Every new line gets this id.
        /// </summary>
        int v_leaout_id;

        /// <summary>
        /// Static, so the value is shared by all instances. A value of 1 makes Generate and
        /// Fakturer run the code in this class; any other value sends them to stored procedures.
        /// The constructor queries a flag only while it is 1, so once another value has been read
        /// it is not read again in the process.
        /// </summary>
        static int standardgen = 1;
        static int standardfakt = 1;

        /// <summary>
        /// Cleared by GetEstimatedCosts when the rent starts or ends inside the year. It decides
        /// between the whole-year blend and the day count in the estimate branch of
        /// InsertDetailOut.
        /// </summary>
        bool b_wholeyear = true;

        public int InvoiceID
        {
            get
            {
                return this.v_leaout_id; 
            }
        }

        /// <summary>
        /// Reads both flags through database functions; the call syntax depends on whether the
        /// provider is "SQLServer". GetInteger writes the result straight into the static field by
        /// ref.
        /// </summary>
        public Fakturering()
        {
            if (standardgen == 1)
            {
                string sSQLStomer;
                if (cStartData.DBProvider == "SQLServer")
                {
                    sSQLStomer = "select dbo.gardeto_fakt_InvoiceStandardGen()";
                }
                else
                { 
                    sSQLStomer = "select gardeto_fakt.InvoiceStandardGen from dual"; 
                }
                // Any result other than "OK" puts the flag back to 1, so a failed read falls back
                // to the code in this class rather than to the stored procedure.
                string sVal = cActiveConn.ActiveConn.GetInteger(sSQLStomer, ref standardgen);
                if (sVal != "OK")
                {
                    standardgen = 1;
                }
            }
            if (standardfakt == 1)
            {
                string sSQLStomer;
                if (cStartData.DBProvider == "SQLServer")
                {
                    sSQLStomer = "select dbo.gardeto_fakt_InvoiceStandardInv()";
                }
                else
                { 
                    sSQLStomer = "select gardeto_fakt.InvoiceStandardInv from dual"; 
                }
                string sVal = cActiveConn.ActiveConn.GetInteger(sSQLStomer, ref standardfakt);
                if (sVal != "OK")
                {
                    standardfakt = 1;
                }
            }
        }

        /// <summary>
        /// Picks the due date for term i_period from a list of fixed-width entries. Each step of
        /// the loop drops six characters, and the last step reads the day from the first two
        /// characters and the month from the fourth and fifth, in invoiceyear. For term 3, two
        /// entries are skipped. Dropping stops once six or fewer characters remain, so when the
        /// list is short the last entry is reused. An empty list, term 0, a remainder of four
        /// characters or fewer, or a day and month that form no date all give null.
        /// </summary>
        private Object FindPayDate(string pay_dates, int i_period)
        {
            Object dtReturnDate = null;
            string s_dates = pay_dates;
            if (s_dates.Length > 0)
            {
                for (int i = 0; i < i_period; i++)
                {
                    if ((i == i_period - 1) && (s_dates.Length > 4))
                    {
                        string s_day = s_dates.Substring(0, 2);
                        string s_mon = s_dates.Substring(3, 2);

                        try
                        {
                            // The catch turns an impossible date, such as day 31 in month 4, or
                            // digits that do not parse, into null, so the caller falls back to
                            // day_due and month_due.
                            dtReturnDate = new System.DateTime(invoiceyear, System.Convert.ToInt32(s_mon), System.Convert.ToInt32(s_day));
                        }
                        catch
                        {
                            dtReturnDate = null;
                        }
                        break;
                    }
                    if (s_dates.Length > 6)
                    {
                        s_dates = s_dates.Substring(6);
                    }
                }
            }
            return dtReturnDate;
        }

        /// <summary>
        /// Maps a frequency code and a term number to the text printed on the invoice. Only M1, M3,
        /// M4, M6 and M12 are known; any other code, or a term outside the code's range, gives an
        /// empty string.
        /// </summary>
        private string PeriodName(string s_freqtype, int i_period)
        {
            string s_return = "";
            if (s_freqtype == "M1")
            {
                switch (i_period)
                {
                    case 1: s_return = "Januar"; break;
                    case 2: s_return = "Februar"; break;
                    case 3: s_return = "Mars"; break;
                    case 4: s_return = "April"; break;
                    case 5: s_return = "Mai"; break;
                    case 6: s_return = "Juni"; break;
                    case 7: s_return = "Juli"; break;
                    case 8: s_return = "August"; break;
                    case 9: s_return = "September"; break;
                    case 10: s_return = "Oktober"; break;
                    case 11: s_return = "November"; break;
                    case 12: s_return = "Desember"; break;
                }
            }
            if (s_freqtype == "M3")
            {
                switch (i_period)
                {
                    case 1: s_return = "Første kvartal"; break;
                    case 2: s_return = "Andre kvartal"; break;
                    case 3: s_return = "Tredje kvartal"; break;
                    case 4: s_return = "Fjerde kvartal"; break;
                }
            }
            if (s_freqtype == "M4")
            {
                switch (i_period)
                {
                    case 1: s_return = "Første tertial"; break;
                    case 2: s_return = "Andre tertial"; break;
                    case 3: s_return = "Tredje tertial"; break;
                }
            }
            if (s_freqtype == "M6")
            {
                switch (i_period)
                {
                    case 1: s_return = "Første halvår"; break;
                    case 2: s_return = "Andre halvår"; break;
                }
            }
            if (s_freqtype == "M12")
            {
                switch (i_period)
                {
                    case 1: s_return = "Årlig"; break;
                }
            }
            return s_return;
        }

        /// <summary>
        /// Accepts either the code or its Norwegian or English label. W1 gives -1, and an unknown
        /// value gives 0, which SetInvoiceDates rejects with an error.
        /// </summary>
        private int MonthsInPeriod(string periodcode)
        {
            if (periodcode == "M1" || periodcode == "Månedlig" || periodcode == "Monthly")
            {
                return 1;
            }
            if (periodcode == "M2" || periodcode == "Annenhver mnd." || periodcode == "Bimonthly")
            {
                return 2;
            }
            if (periodcode == "M3" || periodcode == "Kvartalsvis" || periodcode == "Quarterly")
            {
                return 3;
            }
            if (periodcode == "M4" || periodcode == "Tertial" || periodcode == "Tertial")
            {
                return 4;
            }
            if (periodcode == "M6" || periodcode == "Halvårlig" || periodcode == "Semiannually")
            {
                return 6;
            }
            // S12 and the lump-sum labels count as a yearly term, just like M12.
            if (periodcode == "M12" || periodcode == "S12" || periodcode == "Årlig" || periodcode == "Samlet Sum" || periodcode == "Annually" || periodcode == "Lump Sum")
            {
                return 12;
            }
            if (periodcode == "W1")
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Walks the term ends (3, 6, 9 and 12 for a quarter) and returns the start of the first
        /// term whose end is at or past the month. For month 5 the end 3 is passed and the start
        /// becomes 4; end 6 reaches 5, so 4 is returned. On a monthly term the month itself comes
        /// back. A zero term length, or a month past 12, returns 1.
        /// </summary>
        private int FirstMonthInPeriod(int i_leasemonth)
        {
            // Returnerer måned som perioden starter
            int inx;

            if (months_in_period == 0)
            {
                return 1;
            }
            int period_start = 1;
            for (inx = months_in_period; inx <= 12; inx += months_in_period)
            {
                if (inx >= i_leasemonth)
                {
                    return period_start;
                }
                period_start = period_start + months_in_period;
                if (inx > 12) { return 1; }
            }
            return 1;
        }

        /// <summary>
        /// Numbers the term that starts at a given month. j counts up until months_in_period * j +
        /// 1 reaches the month, so on a quarterly term start month 7 gives 3, and on a half-year
        /// term start month 7 gives 2. A monthly term returns the month itself, a zero length gives
        /// 1 and a negative length gives 0.
        /// </summary>
        private int InvoicePeriod(int invmonth)
        {
            // Returnerer periode (1, 2, ...., 12)

            if (months_in_period == 0)
            {
                return 1;
            }
            if (months_in_period == 1)
            {
                return invmonth;
            }
            if (months_in_period > 0)
            {
                for (int j = 0; j < (12 / months_in_period); j++)
                {
                    if (((months_in_period * j) + 1) >= invmonth)
                    {
                        return j + 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Counts logged lines of the same detail type and id for this contract, year and term. An
        /// id that does not parse as a number gives false without running a query, and single
        /// quotes in the type are doubled before it goes into the SQL.
        /// </summary>
        private bool CheckExistingDetailRow(string s_leasedet_type, string s_leasedet_id)
        {
            long l_leasedet_id;
            if (!long.TryParse(s_leasedet_id, out l_leasedet_id))
            {
                return false;
            }
            string sSQL = "select count(*) from lealogdet, lealog where lealog.leaout_id = lealogdet.leaout_id and lealog.lealease_id = " +
                v_lealease_id.ToString() + " and lealog.year = " + invoiceyear.ToString() + " and lealog.period = " + i_periodno.ToString() +
                " and lealogdet.leasedet_type = '" + (s_leasedet_type ?? "").Replace("'", "''") + "' and lealogdet.leasedet_id = " + l_leasedet_id.ToString();
            int inx = NordeNia.HelpClasses.GetDBInt(sSQL);
            return (inx > 0);
        }

        /// <summary>
        /// Prices one detail row for the current term. Outside estimate mode it also keeps the
        /// row's leaoutdet line in step: a nonzero amount adds or updates the line, and a zero
        /// amount deletes it. Lines are matched by the source table's name (leasepro, leaseadd or
        /// leasesub) and that table's "&lt;name&gt;_id" column. The detail row's date_from and
        /// date_to are overwritten in memory with the clamped dates, so later readers of the same
        /// DataTable see the clamped values. Returns the amount, which is 0 for a detail outside
        /// the term.
        /// </summary>
        private double InsertDetailOut(DataRow rec_leasedet, double cost_invoice, string s_detfreqtype, bool b_estimated)
        {
            DataRow dtrinv = null;
            DataRow[] deteksist;
            double det_amount = 0;

            // Looks for a line that this run or the loaded base already holds for the same detail.
            // Exactly one match is reused; any other count is treated as no match.
            deteksist = ds_lea.Tables["leaoutdet"].Select("leasedet_type='" + rec_leasedet.Table.TableName.ToLower() + "' and leasedet_id=" + rec_leasedet[rec_leasedet.Table.TableName.ToLower() + "_id"].ToString());
            if (deteksist.Length == 1)
            {
                dtrinv = deteksist[0];
            }
            #region Innhold - legge inn ny detaljlinje i leaoutdet, korrigere linjen eller slette linjen. Pris korrigeres også.

            // Legger inn ny fakturalinje i leaoutdet, korrigerer eller sletter en eksisterende linje
            if (rec_leasedet["date_from"].ToString().Length == 0)
            {
                // An empty start means the detail runs from the rent start, and a start before the
                // rent start is raised to it. Because d_rent_start_date is never before
                // v_date_from, any start before the term is pulled into the term.
                rec_leasedet["date_from"] = d_rent_start_date;
            }
            else
            {
                if (System.Convert.ToDateTime(rec_leasedet["date_from"]).Date < d_rent_start_date.Date)
                {
                    rec_leasedet["date_from"] = d_rent_start_date;
                }
            }
            // The same rule applies at the end: an empty end or one past the rent end becomes
            // d_rent_end_date, which is never after v_date_to.
            if (rec_leasedet["date_to"].ToString().Length == 0)
            {
                rec_leasedet["date_to"] = d_rent_end_date;
            }
            else
            {
                if (System.Convert.ToDateTime(rec_leasedet["date_to"]).Date > d_rent_end_date.Date)
                {
                    rec_leasedet["date_to"] = d_rent_end_date;
                }
            }
            // Oppdatere utfra sesong
            Object dt_season_from = null;
            Object dt_season_to = null;
            // Season days and months are placed in invoiceyear. A season from day 1 of month 5 to
            // day 30 of month 9 becomes 1 May to 30 September of that year and narrows the
            // detail's dates. A row without its own season uses the limits found by
            // SetSeasonLimits.
            if (b_season)
            {
                if (rec_leasedet["season_start_day"].ToString().Length > 0 & rec_leasedet["season_start_month"].ToString().Length > 0)
                {
                    dt_season_from = new System.DateTime(invoiceyear, System.Convert.ToInt32(rec_leasedet["season_start_month"]), System.Convert.ToInt32(rec_leasedet["season_start_day"]));
                }
                else
                {
                    dt_season_from = dt_min_season_from;
                }
                if (rec_leasedet["season_end_day"].ToString().Length > 0 & rec_leasedet["season_end_month"].ToString().Length > 0)
                {
                    dt_season_to = new System.DateTime(invoiceyear, System.Convert.ToInt32(rec_leasedet["season_end_month"]), System.Convert.ToInt32(rec_leasedet["season_end_day"]));
                }
                else
                {
                    dt_season_to = dt_max_season_to;
                }
                if (dt_season_from != null)
                {
                    if (System.Convert.ToDateTime(rec_leasedet["date_from"]).Date < System.Convert.ToDateTime(dt_season_from).Date)
                    {
                        rec_leasedet["date_from"] = dt_season_from;
                    }
                }
                if (dt_season_to != null)
                {
                    if (System.Convert.ToDateTime(rec_leasedet["date_to"]).Date > System.Convert.ToDateTime(dt_season_to).Date)
                    {
                        rec_leasedet["date_to"] = dt_season_to;
                    }
                }
            }

            // Beregne beløp dersom detaljen ligger innenfor perioden
            if (System.Convert.ToDateTime(rec_leasedet["date_from"]) >= v_date_from && 
                System.Convert.ToDateTime(rec_leasedet["date_from"]) <= v_date_to &&
                System.Convert.ToDateTime(rec_leasedet["date_to"]) >= v_date_from &&
                System.Convert.ToDateTime(rec_leasedet["date_to"]) <= v_date_to)
            {
                // Day counts are inclusive: 1 to 31 January is 31 days. Because the dates were
                // clamped above, the range test passes exactly when the detail's remaining range
                // lies inside the term; a detail that ended before the term or starts after it
                // keeps amount 0.
                int det_days_period = (System.Convert.ToDateTime(rec_leasedet["date_to"]) - System.Convert.ToDateTime(rec_leasedet["date_from"])).Days + 1;
                // b_lastdate is true when the next day falls in another month, so 28 February in a
                // non-leap year counts as a month end. Together the two flags mark a detail that
                // covers whole calendar months.
                bool b_firstdate = System.Convert.ToDateTime(rec_leasedet["date_from"]).Day == 1;
                bool b_lastdate = System.Convert.ToDateTime(rec_leasedet["date_to"]).Month != System.Convert.ToDateTime(rec_leasedet["date_to"]).AddDays(1).Month;
                int i_from_month = System.Convert.ToDateTime(rec_leasedet["date_from"]).Month;
                int i_to_month = System.Convert.ToDateTime(rec_leasedet["date_to"]).Month;

                // A quarter from 1 January to 31 March has 90 days, or 91 in a leap year. b_differ
                // marks any detail that covers less than the whole term.
                int invoice_days_period = (v_date_to - v_date_from).Days + 1;
                bool b_differ = false;
                if (det_days_period != invoice_days_period)
                {
                    b_differ = true;
                }
                // Summere inn rader i detaljen
                if (det_days_period >= 1)
                {   // Besker bare detaljene med antall dager > 0
                    if (b_differ)
                    {
                        // Only "M" (a monthly cost) is priced per month. "Y", "A", "U" and an
                        // empty type are all treated as yearly amounts.
                        if (s_detfreqtype == "M")
                        {
                            // Monthly cost, part period: the period's amount is spread over days.
                            // Example: quarterly, cost 1000 for 46 of 92 days at 100 % gives 1500.
                            det_amount = months_in_period * cost_invoice * ((double)det_days_period / (double)invoice_days_period) * (this.lserep_pct / 100);
                        }
                        else
                        {
                            // Estimate mode with whole calendar months charges the yearly cost by
                            // the months covered: 12000 a year for 1 March to 31 August, which is
                            // 6 months, gives 6000 at 100 %.
                            if (b_estimated && b_firstdate && b_lastdate)
                            {
                                det_amount = cost_invoice * (double)((i_to_month - i_from_month + 1) / 12.0) * (this.lserep_pct / 100);
                            }
                            else
                            {
                                // In a normal run, whole months reduce to the yearly cost times
                                // covered months / 12. A quarterly term with 12000 a year and a
                                // detail from 1 April to 31 May gives 0.25 * 12000 * 2/3 = 2000.
                                if (b_firstdate && b_lastdate)
                                {
                                    det_amount = (months_in_period / 12.0) * cost_invoice * ((i_to_month - i_from_month + 1) / (double)months_in_period) * (this.lserep_pct / 100);
                                }
                                else
                                {
                                    // Other partial terms are prorated by days. For a quarter from
                                    // 1 January to 31 March (90 days), 12000 a year and a detail
                                    // from 16 January (75 days), the amount is 0.25 * 12000 *
                                    // 75/90 = 2500.
                                    det_amount = (months_in_period / 12.0) * cost_invoice * ((double)det_days_period / (double)invoice_days_period) * (this.lserep_pct / 100);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A detail covering the whole term pays one full term: a monthly 1000 on a
                        // quarterly term gives 3000, and a yearly 12000 on a quarterly term also
                        // gives 3000.
                        if (s_detfreqtype == "M")
                        {
                            det_amount = months_in_period * cost_invoice * (this.lserep_pct / 100);
                        }
                        else
                        {
                            det_amount = (months_in_period / 12.0) * cost_invoice * (this.lserep_pct / 100);
                        }
                    }
                    // In estimate mode no line is written; the amount is only returned to the
                    // caller, which adds it to its sum.
                    if (!b_estimated)
                    {
                        // A zero amount removes the detail's existing line from the base, so a
                        // detail whose price is gone or has become zero drops out when the base is
                        // generated again.
                        if (det_amount != 0)
                        {
                            if (dtrinv == null)
                            {
                                // A new line gets its id from the leaoutdet sequence and is tied
                                // to the current header through v_leaout_id; its type and id are
                                // what the Select above matches on later calls.
                                dtrinv = dtleaoutdet.NewRow();
                                dtrinv["leaoutdet_id"] = HelpClasses.NextSequenceId("leaoutdet__leaoutdet_id");
                                dtrinv["leaout_id"] = v_leaout_id;
                                dtrinv["leasedet_type"] = rec_leasedet.Table.TableName.ToLower();
                                dtrinv["leasedet_id"] = rec_leasedet[rec_leasedet.Table.TableName.ToLower() + "_id"];
                                dtleaoutdet.Rows.Add(dtrinv);
                            }
                            // The fields below are rewritten on every run, for new and reused
                            // lines alike. Columns that only some source tables have (pro_code and
                            // the other object codes, area, cost_sq, cost_unit, objinf_id) are
                            // copied when the table has them and set to DBNull otherwise.
                            dtrinv["description"] = rec_leasedet["add_description"].ToString() + " - " + System.Convert.ToDateTime(rec_leasedet["date_from"]).ToShortDateString() + " - " + System.Convert.ToDateTime(rec_leasedet["date_to"]).ToShortDateString();
                            dtrinv["leaconcept_code"] = Convert.DBNull;
                            dtrinv["pro_code"] = rec_leasedet.Table.Columns.Contains("pro_code") ? rec_leasedet["pro_code"] : Convert.DBNull;
                            dtrinv["probld_code"] = rec_leasedet.Table.Columns.Contains("probld_code") ? rec_leasedet["probld_code"] : Convert.DBNull;
                            dtrinv["proland_code"] = rec_leasedet.Table.Columns.Contains("proland_code") ? rec_leasedet["proland_code"] : Convert.DBNull;
                            dtrinv["proground_code"] = rec_leasedet.Table.Columns.Contains("proground_code") ? rec_leasedet["proground_code"] : Convert.DBNull;
                            dtrinv["probldfloor_code"] = rec_leasedet.Table.Columns.Contains("probldfloor_code") ? rec_leasedet["probldfloor_code"] : Convert.DBNull;
                            dtrinv["probldflat_code"] = rec_leasedet.Table.Columns.Contains("probldflat_code") ? rec_leasedet["probldflat_code"] : Convert.DBNull;
                            dtrinv["probldzone_code"] = rec_leasedet.Table.Columns.Contains("probldzone_code") ? rec_leasedet["probldzone_code"] : Convert.DBNull;
                            dtrinv["probldrom_code"] = rec_leasedet.Table.Columns.Contains("probldrom_code") ? rec_leasedet["probldrom_code"] : Convert.DBNull;
                            dtrinv["objinf_id"] = rec_leasedet.Table.Columns.Contains("objinf_id") ? rec_leasedet["objinf_id"] : Convert.DBNull;
                            dtrinv["leaadd_id"] = rec_leasedet["leaadd_id"];
                            // The line text prefers the detail's own description, then
                            // rent_object_name (only leasepro rows have it), then the add type's
                            // description.
                            dtrinv["detaildescription"] = rec_leasedet["description"].ToString().Length > 0 ? rec_leasedet["description"] : rec_leasedet.Table.Columns.Contains("rent_object_name") ? rec_leasedet["rent_object_name"] : rec_leasedet["add_description"];
                            dtrinv["add_description"] = rec_leasedet["add_description"];
                            dtrinv["date_from"] = rec_leasedet["date_from"];
                            dtrinv["date_to"] = rec_leasedet["date_to"];
                            dtrinv["date_due"] = this.f_date_due;
                            // area falls back to num_units for leaseadd and leasesub rows, which
                            // have no area column.
                            dtrinv["area"] = rec_leasedet.Table.Columns.Contains("area") ? rec_leasedet["area"] : rec_leasedet.Table.Columns.Contains("num_units") ? rec_leasedet["num_units"] : Convert.DBNull;
                            dtrinv["cost_sq"] = rec_leasedet.Table.Columns.Contains("cost_sq") ? rec_leasedet["cost_sq"] : Convert.DBNull;
                            dtrinv["cost_unit"] = rec_leasedet.Table.Columns.Contains("cost_unit") ? rec_leasedet["cost_unit"] : Convert.DBNull;
                            dtrinv["cost_month"] = rec_leasedet["cost_month"];
                            dtrinv["cost_year"] = rec_leasedet["cost_year"];
                            // The correction, its description and the note are cleared here;
                            // Generate sets the correction again when it compares the base with a
                            // logged invoice.
                            dtrinv["det_amount"] = det_amount;
                            dtrinv["det_amount_correction"] = Convert.DBNull;
                            dtrinv["det_corr_description"] = Convert.DBNull;
                            dtrinv["note"] = Convert.DBNull;
                            dtrinv["ecocost_code"] = rec_leasedet["ecocost_code"];
                            dtrinv["prosj_ref"] = rec_leasedet["prosj_ref"];
                            // The detail's accounting codes go to the credit side, and the debit
                            // side is left empty.
                            dtrinv["credit_ecoorg_code"] = rec_leasedet["ecoorg_code"];
                            dtrinv["credit_ecoact_code"] = rec_leasedet["credit_ecoact_code"];
                            dtrinv["credit_invvat_code"] = rec_leasedet["credit_invvat_code"];
                            dtrinv["credit_invvat_pct"] = rec_leasedet["invvat_pct"];
                            dtrinv["credit_ecoserv_code"] = rec_leasedet["ecoserv_code"];
                            dtrinv["kostnadssted"] = rec_leasedet["kostnadssted"];
                            dtrinv["debet_ecoorg_code"] = Convert.DBNull;
                            dtrinv["debet_ecoact_code"] = Convert.DBNull;
                            dtrinv["debet_invvat_code"] = Convert.DBNull;
                            dtrinv["debet_invvat_pct"] = Convert.DBNull;
                            dtrinv["debet_ecoserv_code"] = Convert.DBNull;
                            dtrinv["article"] = rec_leasedet["article"];
                            dtrinv["incl_article"] = rec_leasedet["incl_article"];
                        }
                        else
                        {
                            if (dtrinv != null)
                            {
                                dtrinv.Delete();
                            }
                        }
                    }
                    else
                    {
                        // A zero cost gives 0. Otherwise the estimate is worked out from a yearly
                        // figure that allows for price regulation in the month given by
                        // sch_cpi_month, which counts as month 1 when empty.
                        if (cost_invoice == 0)
                        {
                            det_amount = 0;
                        }
                        else
                        {   // Anslag for året, med hensyn til regulering i reguleringsmåneden
                            // Reads the first contract row, so dt_lealease must already be loaded
                            // by FetchLealeaseData before any estimate runs.
                            DataRow rec_lealease = dt_lealease.Rows[0];
                            int i_regmonth = 1;
                            if (rec_lealease["sch_cpi_month"].ToString().Length > 0)
                            {
                                i_regmonth = System.Convert.ToInt32(rec_lealease["sch_cpi_month"].ToString());
                            }
                            double d_regpart = 0;
                            // Share of the year at the regulated price: regulation in month 7
                            // gives (12 - 6) / 12 = 0.5. Month 1, or any value outside 2 to 12,
                            // gives 1.
                            if (i_regmonth > 1 && i_regmonth < 13)
                            {
                                d_regpart = (12 - (i_regmonth - 1)) / 12.0;
                            }
                            else
                            {
                                d_regpart = 1;
                            }
                            double d_regyearcost = 0;
                            double d_yearcost = 0;
                            // A monthly cost is first turned into a yearly one: 1000 a month gives
                            // 12000.
                            if (s_detfreqtype == "M")
                            {
                                d_yearcost = cost_invoice * 12;
                            }
                            else
                            {
                                d_yearcost = cost_invoice;
                            }
                            // When the rent starts on or after the first day of the regulation
                            // month in invoiceyear, no blend is computed here and det_amount keeps
                            // the value from the term formula above.
                            if (d_rent_start_date.Date >= new System.DateTime(invoiceyear, i_regmonth, 1).Date)
                            {
                                d_regyearcost = d_yearcost;
                            }
                            else
                            {
                                // Regulering gives the regulated yearly cost for this detail; the
                                // branches below then mix the old and the regulated price.
                                Regulering reg = new Regulering(rec_lealease, invoiceyear, 0);
                                reg.GetEstimatedYearCosts(rec_leasedet, d_yearcost, out d_regyearcost);
                                if (b_wholeyear)
                                {
                                    // Whole-year blend: 12000 before and 12600 after a regulation
                                    // in month 7 gives 12000 * 0.5 + 12600 * 0.5 = 12300.
                                    det_amount = d_yearcost * (1 - d_regpart) + d_regyearcost * d_regpart;
                                }
                                else
                                {
                                    // Without a valid regulation month the yearly cost is spread
                                    // by day. The day counts are differences of day-of-year
                                    // numbers, and the divisor is the length of invoiceyear, 365
                                    // or 366.
                                    if (i_regmonth < 1 || i_regmonth > 12)
                                    {
                                        int i_days = v_date_to.DayOfYear - v_date_from.DayOfYear;
                                        double d_dayprice = d_yearcost / new System.DateTime(invoiceyear, 12, 31).DayOfYear;
                                        det_amount = d_dayprice * i_days;
                                    }
                                    else
                                    {
                                        // Days before and after the first day of the regulation
                                        // month. With v_date_from on 1 January and v_date_to on 31
                                        // December of a non-leap year and regulation in month 7
                                        // (day 182), this gives 181 days before and 183 after:
                                        // 12000 * 181/365 + 12600 * 183/365, about 12267.95.
                                        int i_daysbefore = new System.DateTime(invoiceyear, i_regmonth, 1).DayOfYear - v_date_from.DayOfYear;
                                        int i_daysafter = v_date_to.DayOfYear - new System.DateTime(invoiceyear, i_regmonth, 1).DayOfYear;
                                        // A regulation date before the start of the range prices
                                        // all days at the regulated rate; a regulation date after
                                        // its end prices all days at the old rate.
                                        if (i_daysbefore < 0)
                                        {
                                            i_daysafter = v_date_to.DayOfYear - v_date_from.DayOfYear;
                                        }
                                        if (i_daysafter < 0)
                                        {
                                            i_daysbefore = v_date_to.DayOfYear - v_date_from.DayOfYear;
                                        }
                                        double d_dayprice = d_yearcost / new System.DateTime(invoiceyear, 12, 31).DayOfYear;
                                        double d_regdayprice = d_regyearcost / new System.DateTime(invoiceyear, 12, 31).DayOfYear;
                                        det_amount = d_dayprice * i_daysbefore + d_regdayprice * i_daysafter;
                                    }
                                }
                            }
                            det_amount = det_amount * (this.lserep_pct / 100);
                        }
                    }
                }
            }
            #endregion

            // Return the total amount invoiced
            return det_amount;
        }

        /// <summary>
        /// Prices each leasepro row that passes CheckValidDetailData, taking the first cost form
        /// present: cost_year (type "Y"), cost_month ("M"), or cost_sq times area ("A"). A row with
        /// none of these is still passed on with cost 0, which removes its existing line in a
        /// normal run. Returns the sum of the amounts.
        /// </summary>
        private double AddForLeasePro(bool b_estimated)
        {
            double return_amount = 0;
            string IsCorrectData;
            double detail_cost = 0;
            string detail_type = "";

            foreach (DataRow dr in dt_leasepro.Rows)
            {
                IsCorrectData = CheckValidDetailData(dr);
                if (IsCorrectData == "OK")
                {
                    detail_cost = 0;
                    detail_type = "";
                    if (dr["cost_year"].ToString().Length > 0)
                    {
                        detail_cost = System.Convert.ToDouble(dr["cost_year"]);
                        detail_type = "Y";
                    }
                    else
                    {
                        if (dr["cost_month"].ToString().Length > 0)
                        {
                            detail_cost = System.Convert.ToDouble(dr["cost_month"]);
                            detail_type = "M";
                        }
                        else
                        {
                            if (dr["cost_sq"].ToString().Length > 0 && dr["area"].ToString().Length > 0)
                            {
                                detail_cost = System.Convert.ToDouble(dr["cost_sq"]) * System.Convert.ToDouble(dr["area"]);
                                detail_type = "A";
                            }
                            else
                            {
                                detail_cost = 0;
                            }
                        }
                    }
                    return_amount += InsertDetailOut(dr, detail_cost, detail_type, b_estimated);
                }
            }
            return return_amount;
        }

        /// <summary>
        /// Works like AddForLeasePro for leaseadd or leasesub rows, with cost_unit times num_units
        /// as the third cost form ("U"). The loop around each row serves one case: a unit of "M2"
        /// with no unit count, where the row is priced once for each area group of the contract's
        /// paying leasepro rows.
        /// </summary>
        private double AddForLeaseAdd(DataTable dt, bool b_estimated)
        {
            double return_amount = 0;
            bool bDetailDone;
            DataTable dtArea;
            int inxArea;
            string IsCorrectData;
            double detail_cost = 0;
            string detail_type = "";
            string sSQL;
            DataRow drArea;

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                bDetailDone = false;
                dtArea = null;
                inxArea = 0;
                IsCorrectData = CheckValidDetailData(dr);
                if (IsCorrectData == "OK")
                {
                    // In every case except the area case, the flags set below end the loop after
                    // one pass. In the area case, dtArea is filled on the first pass and each
                    // later pass takes the next area row.
                    while (!bDetailDone)
                    {
                        detail_cost = 0;
                        detail_type = "";
                        if (dtArea == null)
                        {
                            if (dr["cost_year"].ToString().Length > 0)
                            {
                                detail_cost = System.Convert.ToDouble(dr["cost_year"]);
                                detail_type = "Y";
                                bDetailDone = true;
                            }
                            else
                            {
                                if (dr["cost_month"].ToString().Length > 0)
                                {
                                    detail_cost = System.Convert.ToDouble(dr["cost_month"]);
                                    detail_type = "M";
                                    bDetailDone = true;
                                }
                                else
                                {
                                    if (dr["cost_unit"].ToString().Length > 0 && dr["num_units"].ToString().Length > 0)
                                    {
                                        detail_cost = System.Convert.ToDouble(dr["cost_unit"]) * System.Convert.ToDouble(dr["num_units"]);
                                        detail_type = "U";
                                        bDetailDone = true;
                                    }
                                    else
                                    {
                                        if (dr["unit_description"].ToString() == "M2" && dr["num_units"].ToString().Length == 0)
                                        {
                                            // Sums the area of the contract's paying leasepro rows
                                            // for each date range and adds each row's common
                                            // share: area 200 with common_pct 10 counts as 220.
                                            // Missing dates fall back to the contract's rent start
                                            // and expiration date.
                                            sSQL = "select " + gardetoDBC.gardetoNvl("leasepro.date_from", "lealease.rent_start_date") + " as date_from, " +
                                                gardetoDBC.gardetoNvl("leasepro.date_to", "lealease.expiration_date") + " as date_to, " +
                                                gardetoDBC.gardetoNvl("sum(area + (area * (" + gardetoDBC.gardetoNvl("common_pct", "0") + "/100)))", "0") + " as area " +
                                                "from leasepro, lealease where leasepro.lealease_id = " + v_lealease_id.ToString() + " and " +
                                                "leasepro.lealease_id = lealease.lealease_id and " + gardetoDBC.gardetoNvl("leasepro.pay_flag", "0") + " <> 0";
                                            sSQL = sSQL + " group by " + gardetoDBC.gardetoNvl("leasepro.date_from", "lealease.rent_start_date") + ", " +
                                                gardetoDBC.gardetoNvl("leasepro.date_to", "lealease.expiration_date");
                                            dtArea = new DataTable("area");
                                            cActiveConn.ActiveConn.GetDataTable(ref dtArea, sSQL);
                                            // With no area rows there is nothing to price, so the
                                            // loop ends without calling InsertDetailOut for this
                                            // row.
                                            if (dtArea.Rows.Count == 0)
                                            {
                                                bDetailDone = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // A row with no usable cost form is passed on with
                                            // cost 0.
                                            detail_cost = 0;
                                            bDetailDone = true;
                                        }
                                    }
                                }
                            }
                        }
                        // Each area group overwrites the detail row's dates and num_units, so
                        // InsertDetailOut prices that range. With cost_unit 150 and area 220 the
                        // yearly cost is 33000, since type "A" counts as yearly.
                        if (dtArea != null && inxArea < dtArea.Rows.Count)
                        {
                            drArea = dtArea.Rows[inxArea];
                            dr["date_from"] = drArea["date_from"];
                            dr["date_to"] = drArea["date_to"];
                            dr["num_units"] = drArea["area"];
                            detail_type = "A";
                            detail_cost = System.Convert.ToDouble(dr["cost_unit"]) * System.Convert.ToDouble(dr["num_units"]);
                            inxArea++;
                            if (inxArea >= dtArea.Rows.Count) { bDetailDone = true; }
                        }
                        return_amount += InsertDetailOut(dr, detail_cost, detail_type, b_estimated);
                    }
                }
            }
            // leasesub amounts reduce the contract total: a positive sum is returned negated,
            // while a zero or negative sum is returned as it is.
            if (dt.TableName.ToLower() == "leasesub" && return_amount > 0)
            {
                return 0 - return_amount;
            }
            else
            {
                return return_amount;
            }
        }

        /// <summary>
        /// Returns the first and last name of the user set as contr_fsuser_code on the contract,
        /// joined with a space by the SQL || operator.
        /// </summary>
        private string OurRef()
        {
            string sSQL = "select first_name||' '||last_name as name from fsuser, lealease where lealease.lealease_id = " + v_lealease_id.ToString() +
                " and lealease.contr_fsuser_code = fsuser.fsuser_code";
            return NordeNia.HelpClasses.GetDBText(sSQL).ToString();
        }

        /// <summary>
        /// When the address id is empty, the lookup order is the customer's only address, then the
        /// first address typed "Fakturaadresse", then the first address returned.
        /// </summary>
        private string FindAddressID(string s_address, string s_cust)
        {
            // Without an address id the customer's address is used; with none found, "0" is stored.
            string s_return = s_address;
            if (s_return.Length == 0)
            {
                DataTable dtt = NordeNia.HelpClasses.GetDataTable("select * from repaddress where ecorep_id = " + s_cust);
                if (dtt.Rows.Count == 1)
                {
                    s_return = dtt.Rows[0]["repaddress_id"].ToString();
                }
                else
                {
                    if (dtt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtt.Rows)
                        {
                            if (dr["repaddress_type"].ToString() == "Fakturaadresse")
                            {
                                s_return = dr["repaddress_id"].ToString();
                                break;
                            }
                        }
                        if (s_return.Length == 0)
                        {
                            s_return = dtt.Rows[0]["repaddress_id"].ToString();
                        }
                    }
                }
            }
            return s_return.Length == 0 ? "0" : s_return;
        }

        /// <summary>
        /// Widens dt_min_season_from and dt_max_season_to over the rows of one detail table, with
        /// all dates placed in invoiceyear. A row without its own start or end takes the current
        /// limit, which leaves that limit unchanged. Callers run it for all three tables so that
        /// the limits span every detail.
        /// </summary>
        private void SetSeasonLimits(DataTable dt)
        {
            Object dt_season_from = null;
            Object dt_season_to = null;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["season_start_day"].ToString().Length > 0 & dr["season_start_month"].ToString().Length > 0)
                {
                    dt_season_from = new System.DateTime(invoiceyear, System.Convert.ToInt32(dr["season_start_month"]), System.Convert.ToInt32(dr["season_start_day"]));
                }
                else
                {
                    dt_season_from = dt_min_season_from;
                }
                if (dr["season_end_day"].ToString().Length > 0 & dr["season_end_month"].ToString().Length > 0)
                {
                    dt_season_to = new System.DateTime(invoiceyear, System.Convert.ToInt32(dr["season_end_month"]), System.Convert.ToInt32(dr["season_end_day"]));
                }
                else
                {
                    dt_season_to = dt_max_season_to;
                }
                // The first start or end found seeds its limit, so the comparisons below always
                // compare against a date.
                if (dt_min_season_from == null && dt_season_from != null)
                {
                    dt_min_season_from = dt_season_from;
                }
                if (dt_max_season_to == null && dt_season_to != null)
                {
                    dt_max_season_to = dt_season_to;
                }
                if (dt_season_from != null)
                {
                    if (System.Convert.ToDateTime(dt_season_from).Date < System.Convert.ToDateTime(dt_min_season_from).Date)
                    {
                        dt_min_season_from = dt_season_from;
                    }
                }
                if (dt_season_to != null)
                {
                    if (System.Convert.ToDateTime(dt_season_to).Date > System.Convert.ToDateTime(dt_max_season_to).Date)
                    {
                        dt_max_season_to = dt_season_to;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the term (v_date_from to v_date_to), the rent-limited dates, i_partly, i_periodno
        /// and f_date_due from the contract row; everything Generate does afterwards depends on
        /// these fields. It throws cDBException when the term code is unknown, the rent start is
        /// missing, the rent ended before the term, or the due date is more than 45 days away.
        /// </summary>
        private void SetInvoiceDates(DataRow rec_lealease, bool b_adjustduedate, string s_periodtype)
        {
            // Finner perioden med utgangspunkt i år og angitt periodetype

            Object dt_payday;

            // Omregnet månedsverdi fra betalingsterminkoden
            months_in_period = MonthsInPeriod(rec_lealease["leafreq_type"].ToString());
            if (months_in_period == 0)
            {
                throw new cDBException("Betalingstermin må angis for kontrakten");
            }

            // Finne startmåned og sluttdato for dato-, termins- og periodefakturering

            int startmonth = 0;
            // Period type "M" treats invoicemonth as a calendar month and invoices the term that
            // contains it: on a quarterly term, month 5 starts the term in month 4. Type "P"
            // treats it as a term number: quarterly term 3 starts in month (3 - 1) * 3 + 1 = 7.
            // Any other type leaves startmonth 0, which the DateTime constructor rejects.
            if (s_periodtype == "M")
            {   // Dato- eller terminfakturering
                startmonth = FirstMonthInPeriod(invoicemonth);
            }
            else if (s_periodtype == "P")
            {   // Periodefakturering
                startmonth = (invoicemonth - 1) * months_in_period + 1;
            }
            // Fakturering for hele perioden som angitt med betalingstermin
            this.v_date_from = new System.DateTime(invoiceyear, startmonth, 1);
            // The end is the day before the next term starts: a quarter from 1 July ends on 30
            // September.
            this.v_date_to = this.v_date_from.AddMonths(months_in_period).AddDays(-1);
            this.d_rent_start_date = this.v_date_from;

            if (rec_lealease["rent_start_date"].ToString().Length == 0)
            {
                throw new cDBException("Denne kontrakten har ingen dato for leieforholdets start");
            }

            if (rec_lealease["rent_start_date"].ToString().Length > 0)
            {   // Bruk startdato for leieforhold istdf startdato for perioden før leieforholdet starter (fakturering med bakvirkende kraft, korrigere starten)
                // A rent start inside the term moves the start used for clamping details forward;
                // v_date_from itself stays at the start of the term.
                if (System.Convert.ToDateTime(rec_lealease["rent_start_date"]).Date > this.v_date_from)
                {
                    this.d_rent_start_date = System.Convert.ToDateTime(rec_lealease["rent_start_date"]);
                }
            }

            this.d_rent_end_date = v_date_to;
            if (rec_lealease["rent_end_date"].ToString().Length > 0)
            {   // Bruk sluttdato leieforhold istdf sluttdato periode for etter leieforhold sluttdato (ta siste betalinger til og med leieforholds sluttdato)
                // Likewise, a rent end inside the term pulls the clamping end back, so the last
                // payment runs up to the rent end.
                if (System.Convert.ToDateTime(rec_lealease["rent_end_date"]).Date < v_date_to)
                {
                    this.d_rent_end_date = System.Convert.ToDateTime(rec_lealease["rent_end_date"]);
                }
            }

            // Kontroller om kontrakten starter eller slutter i midten av perioden, indikere i fakturaen at den er delvis fakturert

            if (this.v_date_from.Date < this.d_rent_start_date.Date)
            {
                this.i_partly = -1;
            }
            if (this.v_date_to.Date > this.d_rent_end_date.Date)
            {
                this.i_partly = -1;
            }

            // A rent that ended before the term leaves nothing to invoice, so the run stops here.
            if (this.v_date_from.Date > this.d_rent_end_date.Date)
            {
                throw new cDBException("Denne kontraktens leieforhold er utløpt før angitt periode");
            }

            // InvoicePeriod gets the term's start month, so the number it returns is the term's
            // position in the year.
            this.i_periodno = InvoicePeriod(startmonth);
            // The due date comes from the pay_dates entry for this term, else from day_due and
            // month_due in invoiceyear, else from the term's end or start depending on the
            // INVOICEDUEAFTER parameter. A day_due that does not exist in month_due (31 in month
            // 4, for example) makes the DateTime constructor throw.
            dt_payday = FindPayDate(rec_lealease["pay_dates"].ToString(), i_periodno);
            if (dt_payday == null)
            {
                int i_dueday = rec_lealease["day_due"].ToString().Length == 0 ? 0 : System.Convert.ToInt32(rec_lealease["day_due"]);
                if (i_dueday >= 1 && i_dueday <= 31 && rec_lealease["month_due"].ToString().Length != 0)
                {
                    dt_payday = new System.DateTime(invoiceyear, System.Convert.ToInt32(rec_lealease["month_due"]), i_dueday);
                }
            }
            if (dt_payday != null)
            {
                this.f_date_due = System.Convert.ToDateTime(dt_payday).Date;
            }
            else
            {
                if (cStartData.GetJTParameterBool("INVOICEDUEAFTER"))
                {
                    this.f_date_due = this.v_date_to;
                }
                else
                {
                    this.f_date_due = this.v_date_from;
                }
            }
            // With b_adjustduedate, a due date that has already passed is moved to today.
            if (b_adjustduedate)
            {
                if (this.f_date_due.Date < System.DateTime.Now.Date)
                {
                    this.f_date_due = System.DateTime.Now.Date;
                }
            }

            // A base cannot be made more than 45 days before it falls due; Fakturer applies the
            // same 45-day window when it books a base.
            if (this.f_date_due.Date > System.DateTime.Now.Date.AddDays(45))
            {
                throw new cDBException("Forfallsdato for denne kontrakten er ikke nådd for denne perioden");
            }
        }

        /// <summary>
        /// When the contract has automatic regulation and invoicemonth is its regulation month,
        /// Regulering adjusts the contract's costs, but only for the current year or later.
        /// Generate calls this before GetDetailData, so the detail query runs after any adjustment.
        /// </summary>
        private void CheckRegulation(DataRow rec_lealease)
        {
            if (rec_lealease["sch_auto"].ToString() != "0")
            {
                if (rec_lealease["sch_cpi_month"].ToString().Length > 0 && System.Convert.ToInt32(rec_lealease["sch_cpi_month"]) == invoicemonth)
                {   // Hvis tilknyttet auto-regulering, regulere pris ihht reguleringskalender
                    if (invoiceyear >= System.DateTime.Now.Year)
                    {
                        Regulering reg = new Regulering(rec_lealease, invoiceyear, invoicemonth);
                        reg.RegulateContractCosts();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the contract's three detail tables into dt_leasepro, dt_leaseadd and dt_leasesub.
        /// Missing dates default to the contract's rent start and end; article, ecocost_code,
        /// credit_ecoact_code, ecoorg_code and credit_invvat_code fall back from the row to the add
        /// type and then to the contract. Errors come back as a message instead of an exception,
        /// and any table loaded before a failure keeps its new content.
        /// </summary>
        private string GetDetailData()
        {
            string return_value = "OK";

            try
            {
                // The two CASE columns pick the most specific object code set on the row, from
                // probldrom_code first to pro_code last, and build a path key and a display name.
                // rent_object_name becomes the line text when leasepro.address is empty. Only rows
                // with a nonzero pay_flag are read.
                string strSQL = "select " +
                                "case " +
                                "when leasepro.probldrom_code is not null then 'PROBLDROM->' || leasepro.probld_code || '->' || leasepro.probldrom_code " +
                                "when leasepro.probldfloor_code is not null then 'PROBLDFLOOR->' || leasepro.probld_code || '->' || leasepro.probldfloor_code " +
                                "when leasepro.probldflat_code is not null then 'PROBLDFLAT->' || leasepro.probld_code || '->' || leasepro.probldflat_code " +
                                "when leasepro.proland_code is not null then 'PROLAND->' || leasepro.proland_code " +
                                "when leasepro.probld_code is not null then 'PROBLD->' || leasepro.probld_code " +
                                "when leasepro.proground_code is not null then 'PROGROUND->' || leasepro.proground_code " +
                                "when leasepro.pro_code is not null then 'PRO->' || leasepro.pro_code " +
                                "end rent_object, " +
                                "case " +
                                " when leasepro.probldrom_code is not null then probld.name||' - '||leasepro.probldrom_code||' '||(select astclstype_code from probldrom where probld_code=leasepro.probld_code and probldrom_code = leasepro.probldrom_code) " +
                                " when leasepro.probldfloor_code is not null then leasepro.probldfloor_code||' - '||probldfloor.description " +
                                " when leasepro.probldflat_code is not null then (select flat_ident from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) " +
                                " when leasepro.proland_code is not null then " + gardetoDBC.gardetoNvl("proland.description", "proland.proland_code") +
                                " when leasepro.probld_code is not null then " + gardetoDBC.gardetoNvl("probld.name", "probld.probld_code") +
                                " when leasepro.proground_code is not null then " + gardetoDBC.gardetoNvl("proground.name", "proground.proground_code") +
                                " when leasepro.pro_code is not null then " + gardetoDBC.gardetoNvl("pro.name", "pro.pro_code") +
                                " end rent_object_name, " +
                                "leasepro.leasepro_id, " +
                                gardetoDBC.gardetoNvl("leasepro.date_from", "lealease.rent_start_date") + " as date_from, " +
                                gardetoDBC.gardetoNvl("leasepro.date_to", "lealease.rent_end_date") + " as date_to, " +
                                gardetoDBC.gardetoNvl("leasepro.article", "leaaddtype.article") + " as article, " +
                                "leasepro.incl_article, " +
                                "leasepro.pro_code, leasepro.probld_code, leasepro.proland_code, leasepro.proground_code, leasepro.probldflat_code, leasepro.probldfloor_code, leasepro.probldzone_code, leasepro.probldrom_code, " +
                                "leasepro.objinf_id, " +
                                "leasepro.season_start_day, leasepro.season_start_month, leasepro.season_end_day, leasepro.season_end_month, " +
                                gardetoDBC.gardetoNvl("leasepro.ecocost_code", "leaaddtype.ecocost_code") + " as ecocost_code, leasepro.prosj_ref, " +
                                gardetoDBC.gardetoNvl("leasepro.credit_ecoact_code", gardetoDBC.gardetoNvl("leaaddtype.ecoact_code", "lealease.credit_ecoact_code")) + " as credit_ecoact_code, " +
								"leaaddtype.ecoorg_code, " + 
                                gardetoDBC.gardetoNvl("leaaddtype.invvat_code", "lealease.credit_invvat_code") + " as credit_invvat_code, " +
                                "(select invvat_pct from invvat where invvat_code= " + gardetoDBC.gardetoNvl("leaaddtype.invvat_code", "lealease.credit_invvat_code") + ") as invvat_pct, " +
                                "leaaddtype.ecoserv_code, leaaddtype.kostnadssted, " +
                                "leasepro.leaadd_id, leaaddtype.description as add_description, leasepro.address as description, leasepro.area, leasepro.cost_sq, leasepro.cost_month, leasepro.cost_year, leasepro.sch_pct, leasepro.sch_cost_pct, leasepro.leacpi_type " +
                                "from leasepro inner join lealease on leasepro.lealease_id = lealease.lealease_id left outer join leaaddtype on leasepro.leaadd_id = leaaddtype.leaadd_id " +
                                "left outer join pro on leasepro.pro_code = pro.pro_code left outer join proground on leasepro.proground_code = proground.proground_code left outer join probld on leasepro.probld_code = probld.probld_code " +
                                "left outer join proland on leasepro.proland_code = proland.proland_code left outer join probldfloor on leasepro.probld_code = probldfloor.probld_code and leasepro.probldfloor_code = probldfloor.probldfloor_code left outer join prozip on pro.prozip_code = prozip.prozip_code " +
                                "where leasepro.lealease_id = " + v_lealease_id.ToString() + " and " + gardetoDBC.gardetoNvl("leasepro.pay_flag", "0") + " <> 0 " +
                                "order by 5,6,7";
                // The DataTable names must match the source tables, because InsertDetailOut
                // derives leasedet_type and the id column from them.
                dt_leasepro = new DataTable("leasepro");
                return_value = cActiveConn.ActiveConn.GetDataTable(ref dt_leasepro, strSQL);
                if (return_value != "OK")
                {
                    throw new cDBException(return_value);
                }

                // leaseadd rows are read regardless of any pay flag; missing codes fall back from
                // the row to the add type and then to the contract.
                strSQL = "select leaseadd.leaseadd_id, " +
                        gardetoDBC.gardetoNvl("leaseadd.date_from", "lealease.rent_start_date") + " as date_from, " +
                        gardetoDBC.gardetoNvl("leaseadd.date_to", "lealease.rent_end_date") + " as date_to, " +
                        gardetoDBC.gardetoNvl("leaseadd.article", "leaaddtype.article") + " as article, " +
                        "leaseadd.incl_article, " + 
                        "leaseadd.season_start_day, leaseadd.season_start_month, leaseadd.season_end_day, leaseadd.season_end_month, " +
                        gardetoDBC.gardetoNvl("leaseadd.ecocost_code", "leaaddtype.ecocost_code") + " as ecocost_code, leaseadd.prosj_ref, " +
                        gardetoDBC.gardetoNvl("leaseadd.credit_ecoact_code", gardetoDBC.gardetoNvl("leaaddtype.ecoact_code", "lealease.credit_ecoact_code")) + " as credit_ecoact_code, " +
                        gardetoDBC.gardetoNvl("leaseadd.ecoorg_code", "leaaddtype.ecoorg_code") + " as ecoorg_code, " +
                        gardetoDBC.gardetoNvl(gardetoDBC.gardetoNvl("leaseadd.credit_invvat_code", "leaaddtype.invvat_code"), "lealease.credit_invvat_code") + " as credit_invvat_code, " +
                        "(select invvat_pct from invvat where invvat_code=" + gardetoDBC.gardetoNvl("leaseadd.credit_invvat_code", "lealease.credit_invvat_code") + ") as invvat_pct, " +
                        "leaaddtype.ecoserv_code, leaaddtype.kostnadssted, " +
                        "leaseadd.leaadd_id, leaaddtype.description as add_description, leaseadd.description, leaseadd.num_units, leaseadd.unit_description, leaseadd.cost_unit, leaseadd.cost_month, leaseadd.cost_year, leaseadd.sch_pct, leaseadd.sch_cost_pct, leaseadd.leacpi_type " +
                        "from leaseadd inner join lealease on leaseadd.lealease_id = lealease.lealease_id left outer join leaaddtype on leaseadd.leaadd_id = leaaddtype.leaadd_id " +
                        "where leaseadd.lealease_id = " + v_lealease_id.ToString() + "order by 12";
                dt_leaseadd = new DataTable("leaseadd");
                return_value = cActiveConn.ActiveConn.GetDataTable(ref dt_leaseadd, strSQL);
                if (return_value != "OK")
                {
                    throw new cDBException(return_value);
                }

                // leasesub rows are read the same way, but ecocost_code is taken from the row
                // only, and these rows carry no regulation columns.
                strSQL = "select leasesub.leasesub_id, " +
                        gardetoDBC.gardetoNvl("leasesub.date_from", "lealease.rent_start_date") + " as date_from, " +
                        gardetoDBC.gardetoNvl("leasesub.date_to", "lealease.rent_end_date") + " as date_to, " +
                        gardetoDBC.gardetoNvl("leasesub.article", "leaaddtype.article") + " as article, " +
                        "leasesub.incl_article, " +
                        "leasesub.season_start_day, leasesub.season_start_month, leasesub.season_end_day, leasesub.season_end_month, " +
                        "leasesub.ecocost_code, leasesub.prosj_ref, " +
                        gardetoDBC.gardetoNvl("leasesub.credit_ecoact_code", gardetoDBC.gardetoNvl("leaaddtype.ecoact_code", "lealease.credit_ecoact_code")) + " as credit_ecoact_code, " +
                        gardetoDBC.gardetoNvl("leasesub.ecoorg_code", "leaaddtype.ecoorg_code") + " as ecoorg_code, " +
                        gardetoDBC.gardetoNvl(gardetoDBC.gardetoNvl("leasesub.credit_invvat_code", "leaaddtype.invvat_code"), "lealease.credit_invvat_code") + " as credit_invvat_code, " +
                        "(select invvat_pct from invvat where invvat_code= " + gardetoDBC.gardetoNvl("leasesub.credit_invvat_code", "lealease.credit_invvat_code") + ") as invvat_pct, " +
                        "leaaddtype.ecoserv_code, leaaddtype.kostnadssted, " +
                        "leasesub.leaadd_id, leaaddtype.description as add_description, leasesub.description, leasesub.num_units, leasesub.unit_description, leasesub.cost_unit, leasesub.cost_month, leasesub.cost_year " +
                        "from leasesub inner join lealease on leasesub.lealease_id = lealease.lealease_id left outer join leaaddtype on leasesub.leaadd_id = leaaddtype.leaadd_id " +
                        "where leasesub.lealease_id = " + v_lealease_id.ToString() + "order by 12";
                dt_leasesub = new DataTable("leasesub");
                return_value = cActiveConn.ActiveConn.GetDataTable(ref dt_leasesub, strSQL);
                if (return_value != "OK")
                {
                    throw new cDBException(return_value);
                }

            }
            catch (cDBException e)
            {
                return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                return_value = e.Message;
            }

            return return_value;
        }

        /// <summary>
        /// Creates empty leaout and leaoutdet tables with primary keys on leaout_id and
        /// leaoutdet_id and puts them in a new ds_lea. Generate later fills the same tables by name
        /// from the database.
        /// </summary>
        private string CreateDataSet()
        {
            string return_value = "OK";

            try
            {
                ds_lea = new DataSet();

                dtleaout = NordeNia.HelpClasses.CreateDataTable("leaout");
                dtleaout.PrimaryKey = new System.Data.DataColumn[] { dtleaout.Columns["leaout_id"] };
                dtleaoutdet = NordeNia.HelpClasses.CreateDataTable("leaoutdet");
                dtleaoutdet.PrimaryKey = new System.Data.DataColumn[] { dtleaoutdet.Columns["leaoutdet_id"] };
                ds_lea.Tables.Add(dtleaout);
                ds_lea.Tables.Add(dtleaoutdet);
            }
            catch (cDBException e)
            {
                return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                return_value = e.Message;
            }
            return return_value;
        }

        /// <summary>
        /// Loads the contract together with its payer into dt_lealease, but only when the status
        /// has a nonzero invoice_flag and the payer a nonzero pay_flag; otherwise the table is
        /// empty and callers refuse to invoice. A contract with several payers gives several rows,
        /// of which callers use only the first. The query defaults lserep_pct to 100 and sch_auto
        /// to 0.
        /// </summary>
        private string FetchLealeaseData()
        {
            string return_value = "OK";
            try
            {
                string strSQL = "select lealease.lealease_id, lealease.fsmodule, lealease.ecocompany_code, lealease.lea_type, lealease.lea_status, lealease.leainv_type, lealease.credit_invvat_code, lealease.your_ref, lealease.your_orderer, lealease.lease_ident, lealease.description, lealease.prev_year_amount, lealease.current_year_amount, lealease.estimated_date, " +
                                "lealease.rent_start_date, lealease.rent_end_date, lealease.expiration_date, lealease.seasoncontract, lealease.leafreq_type, lealease.day_due, lealease.month_due, lealease.pay_dates, " +
                                "leaserep.ecorep_id, leaserep.repaddress_id, (select rep_name from repcontact where leaserep.repcontact_id = repcontact.repcontact_id) as rep_name, " +
                                gardetoDBC.gardetoNvl("leaserep.lserep_pct", "100") + " as lserep_pct, " +
                                gardetoDBC.gardetoNvl("lealease.sch_auto", "0") + " as sch_auto, lealease.sch_cpi_month, lealease.sch_method, lealease.sch_cost_pct, lealease.sch_cpi_repeat, lealease.sch_base_month, lealease.sch_date_from, lealease.sch_master, lealease.leacpi_type " +
                                "from lealease, leastatus, leaserep " +
                                "where lealease.lealease_id = " + v_lealease_id.ToString() +
                                " and lealease.lealease_id = leaserep.lealease_id and lealease.lea_status = leastatus.lea_status " +
                                " and " + gardetoDBC.gardetoNvl("leastatus.invoice_flag", "0") + " <> 0 and " + gardetoDBC.gardetoNvl("leaserep.pay_flag", "0") + " <> 0";

                dt_lealease = new DataTable("lealease");
                return_value = cActiveConn.ActiveConn.GetDataTable(ref dt_lealease, strSQL);
                if (return_value != "OK")
                {
                    throw new cDBException(return_value);
                }
            }
            catch (cDBException e)
            {
                return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                return_value = e.Message;
            }

            return return_value;


        }

        /// <summary>
        /// Collects one message for each missing required field, joined by "; ", and returns "OK"
        /// when nothing is missing.
        /// </summary>
        public static string CheckValidLeaseData(DataRow rec_lealease)
        {
            string sreturnvalue = "";
            if (rec_lealease["lea_type"].ToString().Length == 0)
            {
                sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Kontraktstype er ikke satt";
            }
            if (rec_lealease["lea_status"].ToString().Length == 0)
            {
                sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Kontraktsstatus er ikke satt";
            }
            if (rec_lealease["leainv_type"].ToString().Length == 0)
            {
                sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Fakturatype er ikke satt";
            }
            if (rec_lealease["leafreq_type"].ToString().Length == 0)
            {
                sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Betalingstermin er ikke satt";
            }
            if (rec_lealease["rent_start_date"].ToString().Length == 0)
            {
                sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Startdato for leie er ikke satt";
            }
            if (sreturnvalue.Length == 0)
            {
                sreturnvalue = "OK";
            }
            return sreturnvalue;
        }

        /// <summary>
        /// The checks apply only when cStartData.CustomerID has one particular value; for any other
        /// value every detail passes. They require leaadd_id, at least one object code on leasepro
        /// rows, credit_ecoact_code or prosj_ref, an article, and one of cost_year, cost_month and
        /// the table's own cost column. All failures are joined with "; ".
        /// </summary>
        public static string CheckValidDetailData(DataRow rec_detail)
        {
            // Kontrollerer om en detalj kan faktureres
            string sreturnvalue = "";
            if (cStartData.CustomerID == "5337")
            {
                // The own cost column is cost_sq for leasepro and cost_unit for leaseadd and
                // leasesub.
                string costtype = "cost_unit";
                if (rec_detail.Table.TableName.ToLower() == "leasepro")
                {
                    costtype = "cost_sq";
                }
                if (rec_detail["leaadd_id"].ToString().Length == 0)
                {
                    sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Kategori er ikke satt";
                }
                // The object check runs only on tables that have a pro_code column, which among
                // the loaded tables is leasepro.
                if (rec_detail.Table.Columns.Contains("pro_code") && rec_detail["pro_code"].ToString().Length == 0 && rec_detail["probld_code"].ToString().Length == 0 && rec_detail["probldfloor_code"].ToString().Length == 0 && rec_detail["probldflat_code"].ToString().Length == 0 && rec_detail["probldrom_code"].ToString().Length == 0 && rec_detail["proground_code"].ToString().Length == 0 && rec_detail["proland_code"].ToString().Length == 0 && rec_detail["probldzone_code"].ToString().Length == 0)
                {
                    sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Leieobjekt er ikke satt";
                }
                if (rec_detail["credit_ecoact_code"].ToString().Length == 0 && rec_detail["prosj_ref"].ToString().Length == 0) // Det skal bokføres på noe
                {
                    sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Hverken anlegg eller prosjekt er satt";
                }
                if (rec_detail["article"].ToString().Length == 0)
                {
                    sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Artskode er ikke satt";
                }
                if (rec_detail["cost_year"].ToString().Length == 0 && rec_detail["cost_month"].ToString().Length == 0 && rec_detail[costtype].ToString().Length == 0)
                {
                    sreturnvalue = (sreturnvalue.Length == 0 ? "" : sreturnvalue + "; ") + "Beløp er ikke satt";
                }
                if (sreturnvalue.Length == 0)
                {
                    sreturnvalue = "OK";
                }
            }
            else
            {
                sreturnvalue = "OK";
            }
            return sreturnvalue;
        }

        /// <summary>
        /// Creates or refreshes the invoice base of one contract for one term and reports the
        /// outcome as text. b_generated is set to false when nothing is to be written or an error
        /// is caught. With standardgen 1 the steps below run in order, each relying on fields set
        /// by the ones before; otherwise a stored procedure does the work and its result text is
        /// returned.
        /// </summary>
        public string Generate(int in_lealease_id, int in_year, int in_period, bool b_adjustduedate, string s_periodtype, out bool b_generated)
        {
            string sReturnValue = "OK";
            string stmpReturnValue;
            b_generated = true;

            try
            {
                if (standardgen == 1)
                {       // Standard fakturagrunnlag kan endres, basert på parameter gitt i databasen
                    this.v_lealease_id = in_lealease_id;
                    this.invoiceyear = in_year;
                    this.invoicemonth = in_period;

                    // A database function validates the contract first, and its text becomes part
                    // of the error message when it is not "OK".
                    sReturnValue = HelpClasses.GetDBText("select gardeto_fakt.CheckValidLeaseData(" + this.v_lealease_id + ") from dual").ToString();
                    if (sReturnValue != "OK")
                    {
                        throw new cDBException("Denne kontrakten kan ikke faktureres - " + sReturnValue);
                    }

                    sReturnValue = FetchLealeaseData();
                    // An empty result means the status is not invoiceable or there is no paying
                    // payer.
                    if (sReturnValue != "OK" || dt_lealease.Rows.Count == 0)
                    {
                        throw new cDBException("Denne kontrakten kan ikke faktureres (status ikke fakturerbar eller ingen betaler angitt)");
                    }

                    sReturnValue = CreateDataSet();
                    if (sReturnValue != "OK")
                    {
                        throw new cDBException(sReturnValue);
                    }

                    double det_amount = 0;

                    if (dt_lealease.Rows.Count > 0)
                    {
                        bool is_already_invoiced = false;
                        DataRow rec_lealease = dt_lealease.Rows[0];

                        sReturnValue = CheckValidLeaseData(rec_lealease);
                        if (sReturnValue != "OK")
                        {
                            throw new cDBException(sReturnValue);
                        }

                        // SetInvoiceDates must run before anything that reads i_periodno, the
                        // dates or months_in_period: the log check, the base lookup and all
                        // pricing.
                        SetInvoiceDates(rec_lealease, b_adjustduedate, s_periodtype);
                        CheckRegulation(rec_lealease);

                        DataRow rec_inv = null;
                        // A log entry for the same contract, year and term means the term was
                        // invoiced before; the run then only produces a correction base.
                        if (HelpClasses.GetDBInt("select count(*) from lealog where lealease_id = " + this.v_lealease_id + " and year = " + invoiceyear.ToString() + " and period = " + i_periodno.ToString()) > 0)
                        {
                            is_already_invoiced = true;
                        }

                        if (v_lealease_id.ToString().Length > 0 && invoiceyear.ToString().Length > 0 && i_periodno.ToString().Length > 0)
                        {
                            // Loads any base that has not yet been booked for the same term into
                            // ds_lea's leaout table, which is dtleaout.
                            sReturnValue = cActiveConn.ActiveConn.GetDataSet(ref ds_lea, "leaout", "select * from leaout where lealease_id = " + v_lealease_id.ToString() + " and year = " + invoiceyear.ToString() + " and period = " + i_periodno.ToString());
                            if (sReturnValue != "OK")
                            {
                                throw new cDBException(sReturnValue);
                            }
                        }

                        // A single existing base is reused together with its lines, so
                        // InsertDetailOut updates them in place. More than one stops the run; none
                        // starts a new header with a fresh sequence id.
                        if (dtleaout.Rows.Count == 1)
                        {
                            rec_inv = dtleaout.Rows[0];
                            this.v_leaout_id = System.Convert.ToInt32(rec_inv["leaout_id"]);
                            sReturnValue = cActiveConn.ActiveConn.GetDataSet(ref ds_lea, "leaoutdet", "select * from leaoutdet where leaout_id = " + v_leaout_id.ToString());
                            if (sReturnValue != "OK")
                            {
                                throw new cDBException(sReturnValue);
                            }
                        }
                        else
                        {
                            if (dtleaout.Rows.Count > 1)
                            {
                                throw new cDBException("Det eksisterer mer enn et bilag for denne kontrakten for denne perioden");
                            }
                            else
                            {
                                rec_inv = dtleaout.NewRow();
                                v_leaout_id = HelpClasses.NextSequenceId("leaout__leaout_id");
                                rec_inv["leaout_id"] = v_leaout_id;
                                dtleaout.Rows.Add(rec_inv);
                            }
                        }

                        // The header fields are refilled from the contract on every run, with "F"
                        // as the type. CreateCredit writes "K" or "F" on the copies it creates.
                        rec_inv["inv_type"] = "F";
                        rec_inv["lealease_id"] = v_lealease_id;
                        rec_inv["ecocompany_code"] = rec_lealease["ecocompany_code"];
                        rec_inv["fsmodule"] = rec_lealease["fsmodule"];
                        rec_inv["description"] = rec_lealease["description"];
                        rec_inv["lease_ident"] = rec_lealease["lease_ident"];
                        rec_inv["ecorep_id"] = rec_lealease["ecorep_id"];
                        // FindAddressID supplies an address id when the payer has none set; "0"
                        // means no address was found.
                        rec_inv["repaddress_id"] = FindAddressID(rec_lealease["repaddress_id"].ToString(), rec_lealease["ecorep_id"].ToString());
                        rec_inv["our_ref"] = OurRef();
                        rec_inv["your_ref"] = rec_lealease["your_ref"].ToString().Length == 0 ? rec_lealease["rep_name"] : rec_lealease["your_ref"];
                        rec_inv["your_orderer"] = rec_lealease["your_orderer"];

                        rec_inv["leafreq_type"] = rec_lealease["leafreq_type"];
                        rec_inv["year"] = invoiceyear;
                        rec_inv["period"] = i_periodno;
                        // The term text uses the contract's term code; codes PeriodName does not
                        // know leave it empty.
                        rec_inv["period_text"] = PeriodName(rec_inv["leafreq_type"].ToString(), i_periodno);
                        rec_inv["gen_month"] = invoicemonth;

                        // Angi om perioden er delvis fakturert
                        rec_inv["partly_invoiced"] = this.i_partly;

                        rec_inv["date_due"] = this.f_date_due;
                        rec_inv["inv_period_from"] = v_date_from;
                        rec_inv["inv_period_to"] = v_date_to;

                        // lserep_pct must be set before pricing, because InsertDetailOut scales by
                        // it.
                        if (rec_lealease["lserep_pct"].ToString().Length > 0)
                        {
                            this.lserep_pct = System.Convert.ToDouble(rec_lealease["lserep_pct"]);
                        }
                        else
                        {
                            this.lserep_pct = 100;
                        }

                        // Hente detaljer som skal faktureres
                        sReturnValue = GetDetailData();
                        if (sReturnValue != "OK")
                        {
                            throw new cDBException(sReturnValue);
                        }
                        // Season limits are used only when the contract is marked as a season
                        // contract and at least one detail gives a limit.
                        this.b_season = rec_lealease["seasoncontract"].ToString() == "-1";
                        if (b_season)
                        {
                            SetSeasonLimits(dt_leasepro);
                            SetSeasonLimits(dt_leaseadd);
                            SetSeasonLimits(dt_leasesub);
                            if (dt_min_season_from == null && dt_max_season_to == null)
                            {
                                b_season = false;
                            }
                        }
                        // The total is leasepro plus leaseadd plus leasesub, where AddForLeaseAdd
                        // has already negated a positive leasesub sum.
                        det_amount = this.AddForLeasePro(false);
                        det_amount = det_amount + this.AddForLeaseAdd(this.dt_leaseadd, false);
                        det_amount = det_amount + this.AddForLeaseAdd(this.dt_leasesub, false);
                        rec_inv["total_amount"] = det_amount;

                        double inv_amount = 0;
                        // For a term that was invoiced before, the current lines are compared with
                        // the logged ones to find what changed, and total_amount becomes the sum
                        // of the amount differences instead of the full amount.
                        if (is_already_invoiced)
                        {
                            bool bDetailsChanged = false;
                            if (ds_lea.Tables["leaout"].Rows.Count > 0)
                            {
                                string sExistingInvoice = "select * from lealog where lealease_id = " + this.v_lealease_id + " and year = " + invoiceyear.ToString() + " and period = " + i_periodno.ToString();
                                DataTable dtLogg = HelpClasses.GetDataTable(sExistingInvoice);
                                DataTable dtLoggDetails = HelpClasses.CreateDataTable("lealogdet");
                                foreach (System.Data.DataRow dr in dtLogg.Rows)
                                {
                                    // The details of every logged invoice for the term are
                                    // gathered into one table.
                                    HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dtLoggDetails, "select * from lealogdet where leaout_id = " + dr["leaout_id"].ToString());
                                }
                                int iExistingDetails = ds_lea.Tables["leaoutdet"].Rows.Count;
                                int iLoggedDetails = dtLoggDetails.Rows.Count;
                                foreach (DataRow drnew in ds_lea.Tables["leaoutdet"].Rows)
                                {
                                    bool bLoggDetailFound = false;
                                    bool bAmountCorrected = false;
                                    double dCorrectionAmount = 0;
                                    foreach (DataRow drold in dtLoggDetails.Rows)
                                    {
                                        // Lines are matched by detail type and id. Columns that
                                        // exist in both tables are compared as text, ignoring
                                        // leaout_id, leaoutdet_id, description and changedmessage.
                                        if (drold["leasedet_type"].ToString() == drnew["leasedet_type"].ToString() && drold["leasedet_id"].ToString() == drnew["leasedet_id"].ToString())
                                        {
                                            string changedvalues = "";
                                            foreach (System.Data.DataColumn dc in dtLoggDetails.Columns)
                                            {
                                                if (drnew.Table.Columns.Contains(dc.ColumnName))
                                                {
                                                    if (drnew[dc.ColumnName].ToString() != drold[dc.ColumnName].ToString())
                                                    {
                                                        if (dc.ColumnName.ToLower() != "leaout_id" && dc.ColumnName.ToLower() != "leaoutdet_id" && dc.ColumnName.ToLower() != "description" && dc.ColumnName.ToLower() != "changedmessage")
                                                        {
                                                            bDetailsChanged = true;
                                                            if (dc.ColumnName.ToLower() == "det_amount")
                                                            {
                                                                bAmountCorrected = true;
                                                                // The correction is new minus old, with an empty
                                                                // value counting as 0: 3000 logged and 3300 now
                                                                // gives 300, which is added to inv_amount and stored
                                                                // as det_amount_correction.
                                                                dCorrectionAmount = (drnew[dc.ColumnName].ToString().Length > 0 ? System.Convert.ToDouble(drnew[dc.ColumnName]) : 0) - (drold[dc.ColumnName].ToString().Length > 0 ? System.Convert.ToDouble(drold[dc.ColumnName]) : 0);
                                                                inv_amount += dCorrectionAmount;
                                                            }
                                                            // Each change is recorded as ";column:old->new", and
                                                            // the whole list is cut to 999 characters once it
                                                            // grows past 1000.
                                                            changedvalues = changedvalues + ";" + dc.ColumnName + ":" + drold[dc.ColumnName].ToString() + "->" + drnew[dc.ColumnName].ToString();
                                                        }
                                                    }
                                                }
                                            }
                                            if (bAmountCorrected)
                                            {
                                                drnew["det_amount_correction"] = dCorrectionAmount;
                                            }
                                            if (changedvalues.Length > 1)
                                            {
                                                if (changedvalues.Length > 1000)
                                                {
                                                    changedvalues = changedvalues.Substring(0, 999);
                                                }
                                                drnew["changedmessage"] = changedvalues;
                                            }
                                            bLoggDetailFound = true;
                                        }
                                    }
                                    // A line with no logged match is marked as new and is not
                                    // counted among the matched lines.
                                    if (!bLoggDetailFound)
                                    {
                                        drnew["changedmessage"] = "Ny fakturadetalj";
                                        iExistingDetails--;
                                    }
                                }
                                // Fewer matched lines than logged lines means a logged detail is
                                // no longer produced. With 3 logged and 3 current lines, 1 of them
                                // new, 2 < 3 and the header gets the deletion note.
                                if (iExistingDetails < iLoggedDetails)
                                {
                                    ds_lea.Tables["leaout"].Rows[0]["errormessage"] = (ds_lea.Tables["leaout"].Rows[0]["errormessage"].ToString().Length > 0 ? ds_lea.Tables["leaout"].Rows[0]["errormessage"] + ", " : "") + "Fakturadetalj er slettet";
                                }
                            }
                            // When nothing changed, the stored base for the term is deleted and
                            // the run ends with the already-invoiced message.
                            if (!bDetailsChanged)
                            {
                                HelpClasses.RunDeleteCommand("delete from leaoutdet where leaout_id in (select leaout_id from leaout where lealease_id = " + this.v_lealease_id + " and year = " + invoiceyear.ToString() + " and period = " + i_periodno.ToString() + ")");
                                HelpClasses.RunDeleteCommand("delete from leaout where lealease_id = " + this.v_lealease_id + " and year = " + invoiceyear.ToString() + " and period = " + i_periodno.ToString());
                                throw new cDBException("Det eksisterer et fakturert bilag for denne kontrakten for denne perioden");
                            }
                            rec_inv["total_amount"] = inv_amount;
                        }

                        if (ds_lea.Tables["leaout"].Rows.Count > 0)
                        {
                            // A header without lines means there is nothing to invoice, so nothing
                            // is written.
                            if (ds_lea.Tables["leaoutdet"].Rows.Count == 0)
                            {   // Det skal lages fakturagrunnlag, men det finnes ikke noe
                                b_generated = false;
                                sReturnValue = "Fant ikke noe å fakturere for denne kontrakten";
                            }
                            else
                            {
                                // An amount sum of 0, either because no amount changed or because
                                // the changes cancel out, is not written as a correction.
                                if (is_already_invoiced && inv_amount == 0)
                                {   // Det er fakturert, men ingen endringer, kan ikke lage fakturagrunnlaget for tilleggsfakturering
                                    b_generated = false;
                                    sReturnValue = "Kontrakten er allerede fakturert for perioden (Måned " + in_period.ToString() + ") - fant ikke noe å tilleggsfakturere";
                                }
                                else
                                {
                                    // Rows are written by state: first deletions of lines and then
                                    // of headers, then updates, then inserts of headers followed
                                    // by lines. A database function then checks the stored base,
                                    // and a failure there is reported as an error.
                                    HelpClasses.DeleteFromTable(ds_lea, "leaoutdet");
                                    HelpClasses.DeleteFromTable(ds_lea, "leaout");
                                    HelpClasses.UpdateTable(ds_lea, "leaout");
                                    HelpClasses.UpdateTable(ds_lea, "leaoutdet");
                                    HelpClasses.InsertIntoTable(ds_lea, "leaout");
                                    HelpClasses.InsertIntoTable(ds_lea, "leaoutdet");                                
                                    sReturnValue = HelpClasses.GetDBText("select gardeto_fakt.CheckValidInvoiceBase(" + v_lealease_id + ") from dual").ToString();
                                    if (sReturnValue == "OK")
                                    {
                                        if (is_already_invoiced)
                                        {
                                            sReturnValue = "Fakturagrunnlag for angitt periode (Måned " + in_period.ToString() + ") er generert på nytt - periode er tidligere fakturert, fakturagrunnlag er endret i forhold til tidligere fakturering";
                                        }
                                        else
                                        {
                                            sReturnValue = "Fakturagrunnlag for angitt periode (Måned " + in_period.ToString() + ") er generert";
                                        }
                                    }
                                    else
                                    {
                                        throw new cDBException(sReturnValue);
                                    }
                                }
                            }
                        }
                        else
                        {   // Om fakturagrunnlaget er laget fra før, hopp over kontrakt
                            b_generated = false;
                            sReturnValue = "Fakturagrunnlag for angitt periode (Måned " + in_period.ToString() + ") eksisterer allerede";
                        }
                    }
                    else
                    {   // Hvis kontrakten ikke har noen betaler
                        throw new cDBException("Denne kontrakten kan ikke faktureres");
                    }
                }
                else
                {
                    // Kjør standardprosedyren i databasen
                    int i_rows_affected = 0;

                    // The stored procedure gets the same arguments, with b_adjustduedate passed as
                    // "J" or "N", and returns its message in sResult, which is trimmed before it
                    // is returned.
                    cActiveConn.ActiveConn.NewStoredProcedureCommand("gardeto_fakt.GenerateInvoice");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "in_lealease_id", "number", 0, in_lealease_id, "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "in_year", "number", 0, in_year, "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "in_period", "number", 0, in_period, "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "b_adjustduedate", "varchar2", 1, (b_adjustduedate ? "J" : "N"), "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "s_periodtype", "varchar2", 30, s_periodtype, "In");
                        
                    // Output
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");
                    sReturnValue = cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref i_rows_affected);
                    if (sReturnValue != "OK")
                    {
                        throw new cDBException(sReturnValue);
                    }                    

                    sReturnValue = (string)cActiveConn.ActiveConn.GetOutParameter("sResult");
                    sReturnValue = sReturnValue.Trim();
                }

                stmpReturnValue = sReturnValue;
            }
            catch (cDBException e)
            {
                // Any error ends with b_generated false and the error text returned.
                b_generated = false;
                sReturnValue = e.JTMessage;
                stmpReturnValue = sReturnValue;
            }
            catch (Exception e)
            {
                b_generated = false;
                sReturnValue = e.Message;
                stmpReturnValue = sReturnValue;
            }

            return stmpReturnValue;
        }

        /// <summary>
        /// Estimates the contract's cost for in_year and stores it in lealease.current_year_amount.
        /// In a year run (b_aarskjoring) it also stores current_year_amount_org and the current
        /// time as estimated_date. When the last estimate dates from an earlier calendar year, the
        /// old current amount is first moved to prev_year_amount. drresult, when given, receives
        /// the figures and the message for display, even when the estimate failed.
        /// </summary>
        public string UpdateYearPriceOneContract(int in_lealease_id, int in_year, bool b_update, DataRow drresult, bool b_aarskjoring)
        {
            string sReturnValue = "OK";

            try
            {
                // invoiceyear has to be set here because GetEstimatedCosts builds its dates from
                // in_year, while InsertDetailOut uses invoiceyear for seasons and regulation.
                this.v_lealease_id = in_lealease_id;
                this.invoiceyear = in_year;

                sReturnValue = FetchLealeaseData();
                if (sReturnValue != "OK" || dt_lealease.Rows.Count == 0)
                {
                    throw new cDBException("Denne kontrakten kan ikke faktureres (status ikke fakturerbar eller ingen betaler angitt)");
                }

                sReturnValue = CreateDataSet();
                if (sReturnValue != "OK")
                {
                    throw new cDBException(sReturnValue);
                }

                if (dt_lealease.Rows.Count > 0)
                {
                    DataRow rec_lealease = dt_lealease.Rows[0];

                    double est_amount = GetEstimatedCosts(rec_lealease, in_year, out sReturnValue);

                    bool bYearShift = false;
                    // The shift happens only in a year run, and only when estimated_date is set
                    // and lies in an earlier calendar year.
                    if (b_aarskjoring && rec_lealease["estimated_date"].ToString().Length > 0)
                    {
                        if (System.Convert.ToDateTime(rec_lealease["estimated_date"]).Year < System.DateTime.Now.Year)
                        {
                            bYearShift = true;
                        }
                    }

                    if (drresult != null)
                    {
                        drresult["lealease_id"] = rec_lealease["lealease_id"];
                        drresult["lease_ident"] = rec_lealease["lease_ident"];
                        drresult["description"] = rec_lealease["description"];
                        if (bYearShift)
                        {
                            drresult["prev_year_amount"] = rec_lealease["current_year_amount"];
                        }
                        else
                        {
                            drresult["prev_year_amount"] = rec_lealease["prev_year_amount"];
                        }
                        drresult["current_year_amount"] = est_amount;
                        drresult["message"] = sReturnValue;
                    }
                    if (sReturnValue != "OK")
                    {
                        throw new cDBException(sReturnValue);
                    }

                    string sYearMove = "";
                    if (bYearShift)
                    {
                        sYearMove = ", prev_year_amount = ?";
                    }
                    string sYearEst = "";
                    if (b_aarskjoring)
                    {
                        sYearEst = ", current_year_amount_org = ?, estimated_date = ?";
                    }
                    // The ? markers are positional. Parameters are added below in the same order
                    // as the markers appear (current amount, prev_year_amount,
                    // current_year_amount_org, estimated_date), and the two must stay in step.
                    string strUpdate = "update lealease set current_year_amount = ?" + sYearMove + sYearEst +
                        " where lealease_id = " + v_lealease_id.ToString();
                    cActiveConn.ActiveConn.NewUpdateCommand(strUpdate);
                    cActiveConn.ActiveConn.NewParameterValue("Update", "current_year_amount", "double", 0, est_amount);
                    if (bYearShift)
                    {
                        if (rec_lealease["current_year_amount"].ToString().Length > 0)
                        {
                            cActiveConn.ActiveConn.NewParameterValue("Update", "prev_year_amount", "double", 0, System.Convert.ToDouble(rec_lealease["current_year_amount"]));
                        }
                        else
                        {
                            // An empty current amount is moved as 0.
                            cActiveConn.ActiveConn.NewParameterValue("Update", "prev_year_amount", "double", 0, 0);
                        }
                    }
                    if (b_aarskjoring)
                    {
                        cActiveConn.ActiveConn.NewParameterValue("Update", "current_year_amount_org", "double", 0, est_amount);
                        cActiveConn.ActiveConn.NewParameterValue("Update", "estimated_date", "date", 70, System.DateTime.Now);
                    }

                    int lines_affected = 0;
                    sReturnValue = cActiveConn.ActiveConn.ExecuteUpdateSQL(ref lines_affected);
                    // A failed update is shown to the user, and its message is returned.
                    if (sReturnValue != "OK")
                    {
                        JTUserMessage.cUserMessage.ShowMessage(sReturnValue);
                    }
                }
                else
                {
                    throw new cDBException("Denne kontrakten kan ikke faktureres");
                }
            }
            catch (cDBException e)
            {
                sReturnValue = e.JTMessage;
            }
            catch (Exception e)
            {
                sReturnValue = e.Message;
            }

            return sReturnValue;
        }

        /// <summary>
        /// Prices all details for a whole year without writing lines. It relies on fields set by
        /// the caller: v_lealease_id, invoiceyear, and dt_lealease loaded by FetchLealeaseData,
        /// which the regulation part of InsertDetailOut reads. Errors come back in sMessage, and
        /// the return value is the amount summed up to that point.
        /// </summary>
        public double GetEstimatedCosts(DataRow rec_lealease, int in_year, out string sMessage)
        {
            sMessage = "OK";
            double est_amount = 0;

            try
            {
                this.v_date_from = new System.DateTime(in_year, 1, 1);
                this.d_rent_start_date = this.v_date_from;
                if (rec_lealease["rent_start_date"].ToString().Length > 0)
                {   // Bruk startdato for leieforhold istdf startdato for perioden før leieforholdet starter (fakturering med bakvirkende kraft, korrigere starten)
                    if (System.Convert.ToDateTime(rec_lealease["rent_start_date"]).Date > this.v_date_from)
                    {
                        this.d_rent_start_date = System.Convert.ToDateTime(rec_lealease["rent_start_date"]);
                        // Clearing b_wholeyear makes the regulation estimate count days instead of
                        // blending whole-year shares; nothing sets it back to true.
                        b_wholeyear = false;
                    }
                }
                this.v_date_to = new System.DateTime(in_year, 12, 31);
                this.d_rent_end_date = v_date_to;
                if (rec_lealease["rent_end_date"].ToString().Length > 0)
                {   // Bruk sluttdato leieforhold istdf sluttdato periode for etter leieforhold sluttdato (ta siste betalinger til og med leieforholds sluttdato)
                    if (System.Convert.ToDateTime(rec_lealease["rent_end_date"]).Date < v_date_to)
                    {
                        this.d_rent_end_date = System.Convert.ToDateTime(rec_lealease["rent_end_date"]);
                        b_wholeyear = false;
                    }
                }

                if (rec_lealease["lserep_pct"].ToString().Length > 0)
                {
                    this.lserep_pct = System.Convert.ToDouble(rec_lealease["lserep_pct"]);
                }
                else
                {
                    this.lserep_pct = 100;
                }

                // A 12-month term makes a detail that covers the whole year cost its full yearly
                // amount, or 12 times its monthly amount.
                months_in_period = 12;

                // Hente detaljer som skal faktureres
                sMessage = GetDetailData();
                if (sMessage != "OK")
                {
                    throw new cDBException(sMessage);
                }
                // The season handling matches Generate's, so the estimate follows the same season
                // limits.
                this.b_season = rec_lealease["seasoncontract"].ToString() == "-1";
                if (b_season)
                {
                    SetSeasonLimits(dt_leasepro);
                    SetSeasonLimits(dt_leaseadd);
                    SetSeasonLimits(dt_leasesub);
                    if (dt_min_season_from == null && dt_max_season_to == null)
                    {
                        b_season = false;
                    }
                }
                est_amount = this.AddForLeasePro(true);
                est_amount = est_amount + this.AddForLeaseAdd(this.dt_leaseadd, true);
                est_amount = est_amount + this.AddForLeaseAdd(this.dt_leasesub, true);
            }
            catch (cDBException e)
            {
                sMessage = e.JTMessage;
            }
            catch (Exception e)
            {
                sMessage = e.Message;
            }

            return est_amount;
        }

        /// <summary>
        /// Books one finished base into the invoice log under a batch. The header goes to lealog
        /// and its lines to lealogdet, together with the batch id, the batch ident and one shared
        /// run time, and the base is removed from leaout and leaoutdet. With standardfakt other
        /// than 1 a stored procedure does this and its trimmed result is returned; on success the
        /// code path here returns "OK". Errors are shown to the user, rolled back and returned.
        /// </summary>
        public string Fakturer(int v_batch_id, string v_batch_ident, int i_leaout_id)
        {
            string return_value = "OK";
            string my_return_value = "OK";

            try
            {
                if (standardfakt == 1)
                {   // Standard fakturering kan endres, basert på parameter gitt i databasen

                    // The check is of the lease the base belongs to.
                    this.v_lealease_id = HelpClasses.GetDBInt("select lealease_id from leaout where leaout_id = " + i_leaout_id);
                    // A database function checks the base's data before anything is moved.
                    return_value = HelpClasses.GetDBText("select gardeto_fakt.CheckValidInvoice(" + v_lealease_id + ") from dual").ToString();
                    if (return_value != "OK")
                    {
                        throw new cDBException("Dette fakturagrunnlaget har manglende data - " + return_value);
                    }

                    // The transaction opens here; Commit at the end closes it, and both catch
                    // blocks roll it back.
                    cActiveConn.ActiveConn.BeginTransaction();
                    // Only a base with no due date, or one due within 45 days of the database's
                    // current time, is read. Otherwise the loop finds nothing, nothing is logged,
                    // and the commit still succeeds.
                    string strSQL = "select * from leaout where leaout.leaout_id = " + i_leaout_id + " and (leaout.date_due is null or leaout.date_due < sysdate + 45)";
                    DataSet ds_leaout = new DataSet();
                    DataTable dt_lealog = HelpClasses.CreateDataTable("lealog");
                    DataTable dt_lealogdet = HelpClasses.CreateDataTable("lealogdet");
                    ds_leaout.Tables.Add(dt_lealog);
                    ds_leaout.Tables.Add(dt_lealogdet);
                    DataTable dt_invoice = new DataTable();

                    cActiveConn.ActiveConn.GetDataTable(ref dt_invoice, strSQL);

                    DateTime dtRun = System.DateTime.Now;
                    foreach (DataRow dr_leaout in dt_invoice.Rows)
                    {
                        DataRow dr_newlealog = dt_lealog.NewRow();
                        dr_newlealog["batch_id"] = v_batch_id;
                        dr_newlealog["batch_ident"] = v_batch_ident;
                        dr_newlealog["date_run"] = dtRun;
                        // Columns with the same name in both tables are copied from the base
                        // header to the log header.
                        foreach (DataColumn dc in dt_lealog.Columns)
                        {
                            if (dr_leaout.Table.Columns.Contains(dc.ColumnName))
                            {
                                dr_newlealog[dc.ColumnName] = dr_leaout[dc.ColumnName];
                            }
                        }
                        dt_lealog.Rows.Add(dr_newlealog);

                        // Lines are logged in leaoutdet_id order.
                        string tSQL = "select * from leaoutdet where leaout_id = " + dr_leaout["leaout_id"].ToString() + " order by leaoutdet_id";
                        DataTable dt_newleaout = new DataTable();
                        cActiveConn.ActiveConn.GetDataTable(ref dt_newleaout, tSQL);
                        foreach (DataRow dr_det in dt_newleaout.Rows)
                        {
                            DataRow dr_newlealogdet = dt_lealogdet.NewRow();
                            foreach (DataColumn dc in dt_lealogdet.Columns)
                            {
                                if (dr_det.Table.Columns.Contains(dc.ColumnName))
                                {
                                    dr_newlealogdet[dc.ColumnName] = dr_det[dc.ColumnName];
                                }
                            }
                            dt_lealogdet.Rows.Add(dr_newlealogdet);
                        }
                        string deleteleaoutdet = "delete from leaoutdet where leaout_id = " + dr_leaout["leaout_id"].ToString();
                        string deleteleaout = "delete from leaout where leaout_id = " + dr_leaout["leaout_id"].ToString();
                        // The base rows are deleted before the log rows are inserted; both happen
                        // before the Commit.
                        HelpClasses.RunDeleteCommand(deleteleaoutdet);
                        HelpClasses.RunDeleteCommand(deleteleaout);
                    }

                    // The log header rows are inserted before their lines, and a failure of either
                    // insert rolls back through the catch blocks.
                    return_value = HelpClasses.InsertIntoTable(ds_leaout, "lealog");
                    if (return_value != "OK")
                    {
                        throw new cDBException(return_value);
                    }
                    return_value = HelpClasses.InsertIntoTable(ds_leaout, "lealogdet");
                    if (return_value != "OK")
                    {
                        throw new cDBException(return_value);
                    }
                    cActiveConn.ActiveConn.Commit();
                }
                else
                {
                    // Kjør standardprosedyren i databasen
                    int i_rows_affected = 0;

                    cActiveConn.ActiveConn.NewStoredProcedureCommand("gardeto_fakt.Invoice");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_batch_id", "number", 0, v_batch_id, "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_batch_ident", "varchar2", 32, v_batch_ident, "In");
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "i_leaout_id", "number", 0, i_leaout_id, "In");

                    // Output
                    cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");
                    return_value = cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref i_rows_affected);
                    if (return_value != "OK")
                    {
                        throw new cDBException(return_value);
                    }

                    return_value = (string)cActiveConn.ActiveConn.GetOutParameter("sResult");
                    return_value = return_value.Trim();
                    my_return_value = return_value;
                }
            }
            catch (cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
                cActiveConn.ActiveConn.Rollback();
                my_return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.Message);
                cActiveConn.ActiveConn.Rollback();
                my_return_value = e.Message;
            }

            return my_return_value;
        }

        /// <summary>
        /// Turns a logged invoice into a new base with negated amounts, stored in leaout and
        /// leaoutdet, where Fakturer can book it. Afterwards credit_flag -1 is set on the log
        /// header, so its lines drop out of later credit totals.
        /// </summary>
        public string CreateCredit(string v_leaout_id)
        {
            string return_value = "OK";
            try
            {
                long l_leaout_id;
                // The id must parse as a whole number, and it is rewritten in its parsed form
                // before it goes into the SQL.
                if (!long.TryParse(v_leaout_id, out l_leaout_id))
                {
                    throw new cDBException("Ugyldig bilagsnummer");
                }
                v_leaout_id = l_leaout_id.ToString();

                string type = "K";
                // Sums the log entry's lines, using each correction where it is set and the amount
                // otherwise, over entries not yet credited. A negative sum makes the new base type
                // "F" instead of "K": crediting -500 gives a base of +500.
                string stotal = "select sum(" + NordeNia.gardetoDBC.gardetoNvl("lealogdet.det_amount_correction", "lealogdet.det_amount") + ") from lealog, lealogdet where lealog.leaout_id = lealogdet.leaout_id and lealog.leaout_id = " + v_leaout_id +
                    " and " + NordeNia.gardetoDBC.gardetoNvl("lealog.credit_flag", "0") + " = 0";
                double total = NordeNia.HelpClasses.GetDBDouble(stotal);
                if (total < 0)
                {
                    type = "F";
                }

                DataSet dsLog = new DataSet();
                DataSet dsOut = new DataSet();
                dsOut.Tables.Add(HelpClasses.CreateDataTable("leaout"));
                dsLog.Tables.Add(HelpClasses.CreateDataTable("lealog"));
                dsOut.Tables.Add(HelpClasses.CreateDataTable("leaoutdet"));
                dsLog.Tables.Add(HelpClasses.CreateDataTable("lealogdet"));
                cActiveConn.ActiveConn.GetDataSet(ref dsLog, "lealog", "select * from lealog where leaout_id = " + v_leaout_id);
                cActiveConn.ActiveConn.GetDataSet(ref dsLog, "lealogdet", "select * from lealogdet where leaout_id = " + v_leaout_id);
                // Both a log header and at least one log line are needed; otherwise nothing is
                // created and the error message is returned.
                if (dsLog.Tables["lealog"].Rows.Count > 0 && dsLog.Tables["lealogdet"].Rows.Count > 0)
                {
                    // One new header id is used for the copy, and every copied line points to it.
                    int iNewLeaout = HelpClasses.NextSequenceId("leaout__leaout_id");
                    foreach (DataRow drlog in dsLog.Tables["lealog"].Rows)
                    {
                        DataRow newout = dsOut.Tables["leaout"].NewRow();
                        foreach (DataColumn dc in dsLog.Tables["lealog"].Columns)
                        {
                            if (dsOut.Tables["leaout"].Columns.Contains(dc.ColumnName))
                            {
                                newout[dc.ColumnName] = drlog[dc.ColumnName];
                            }
                        }
                        newout["leaout_id"] = iNewLeaout;
                        newout["inv_type"] = type;
                        // credit_flag -1 and credit_leaout_id mark the new base as a credit of the
                        // logged one.
                        newout["credit_flag"] = -1;
                        newout["credit_leaout_id"] = v_leaout_id;
                        if (newout["total_amount"].ToString().Length > 0)
                        {
                            // total_amount, and each line's det_amount and det_amount_correction,
                            // are negated: a line logged at 3000 with a correction of 300 becomes
                            // -3000 and -300.
                            newout["total_amount"] = (System.Convert.ToDouble(newout["total_amount"]) * -1);
                        }
                        dsOut.Tables["leaout"].Rows.Add(newout);
                    }
                    foreach (DataRow drlog in dsLog.Tables["lealogdet"].Rows)
                    {
                        DataRow newoutdet = dsOut.Tables["leaoutdet"].NewRow();
                        foreach (DataColumn dc in dsLog.Tables["lealogdet"].Columns)
                        {
                            if (dsOut.Tables["leaoutdet"].Columns.Contains(dc.ColumnName))
                            {
                                newoutdet[dc.ColumnName] = drlog[dc.ColumnName];
                            }
                        }
                        newoutdet["leaout_id"] = iNewLeaout;
                        // Each copied line gets a fresh sequence id.
                        newoutdet["leaoutdet_id"] = HelpClasses.NextSequenceId("leaoutdet__leaoutdet_id");
                        if (newoutdet["det_amount"].ToString().Length > 0)
                        {
                            newoutdet["det_amount"] = (System.Convert.ToDouble(newoutdet["det_amount"]) * -1);
                        }
                        if (newoutdet["det_amount_correction"].ToString().Length > 0)
                        {
                            newoutdet["det_amount_correction"] = (System.Convert.ToDouble(newoutdet["det_amount_correction"]) * -1);
                        }
                        dsOut.Tables["leaoutdet"].Rows.Add(newoutdet);
                    }
                    return_value = HelpClasses.InsertIntoTable(dsOut, "leaout");
                    if (return_value != "OK")
                    {
                        throw new cDBException(return_value);
                    }
                    return_value = HelpClasses.InsertIntoTable(dsOut, "leaoutdet");
                    if (return_value != "OK")
                    {
                        throw new cDBException(return_value);
                    }
                }
                else
                {
                    throw new cDBException("Fant ikke noe å kreditere for denne fakturaen");
                }

                // This is reached only after both inserts have succeeded.
                string updatestr = "update lealog set credit_flag = -1 where leaout_id = " + v_leaout_id;
                HelpClasses.RunUpdateCommand(updatestr);
            }
            catch (cDBException e)
            {
                return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                return_value = e.Message;
            }

            return return_value;
        }

        /// <summary>
        /// Wraps UpdateYearPriceOneContract with a new instance for each contract and the current
        /// year, so no instance state passes from one contract to the next.
        /// </summary>
        public static string UpdateOneContract(object lealease_id, DataRow drresult, bool b_aarskjoring)
        {
            string return_value = "OK";

            try
            {
                Fakturering f = new Fakturering();
                return_value = f.UpdateYearPriceOneContract(System.Convert.ToInt32(lealease_id), System.DateTime.Now.Year, true, drresult, b_aarskjoring);
                if (return_value != "OK")
                {
                    throw new cDBException(return_value);
                }
            }
            catch (cDBException e)
            {
                return_value = e.JTMessage;
            }
            catch (Exception e)
            {
                return_value = e.Message;
            }

            return return_value;
        }

    }
}
