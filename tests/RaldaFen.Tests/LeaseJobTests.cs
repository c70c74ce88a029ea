/*
 * Runs the RaldaFen jobs against a live database: cost regulation (Regulering), credit notes, year
 * estimates and lease checks (Fakturering), invoice export (GenererFiler) and room status
 * (RomStatus). Setup runs once per test run through the Lazy Ready, which each database test
 * forces first. It starts the server script, creates raldafen_tests, and loads lease.sql and the
 * dictionary view script statement by statement. All tests share that one database and the static
 * cActiveConn.ActiveConn, and none of them deletes its rows. Each test therefore works with its
 * own ids and codes, and parallel runs are turned off for the assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JTDBConn;
using NordeNia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldaFen.Tests
{
    /// <summary>
    /// The jobs of RaldaFen against the MariaDB stand-in (db/start-standin.sh), with the tables of
    /// lease.sql made anew once per run in a database of their own and the install's dictionary views.
    /// </summary>
    public class LeaseJobTests
    {
        /// <summary>
        /// Lazy runs Setup at most once and keeps the result. If Setup throws, the exception is
        /// cached and thrown again on every later access, so each dependent test fails without
        /// setting up again.
        /// </summary>
        private static readonly Lazy<bool> Ready = new Lazy<bool>(Setup);
        /// <summary>
        /// The year of the run. It is used for index rows and dates that the jobs compare with
        /// today.
        /// </summary>
        private static readonly int Y = DateTime.Now.Year;

        private static bool Setup()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the first folder that holds db/start-standin.sh,
            // which then serves as the root for every later path. TrimEnd is needed because
            // GetDirectoryName of a path ending in '/' returns that same folder, so the loop would
            // never move up.
            while (!File.Exists(Path.Combine(root, "db", "start-standin.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            // Starts the server script and waits for it. Its exit code is not read, so a failed
            // start shows up at the DBStatus assert.
            Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "db", "start-standin.sh")) { UseShellExecute = false });
            p.WaitForExit();
            // A database of its own (the program's database DRAVORIA may hold an install), with the
            // stand-in's built-ins and dictionary views.
            p = Process.Start(new ProcessStartInfo("bash", "-c \". db/standin.env && mariadb --no-defaults --protocol=socket --socket=$STANDIN_DATADIR/mariadb.sock -uroot -e 'create database if not exists raldafen_tests' && mariadb --no-defaults --protocol=socket --socket=$STANDIN_DATADIR/mariadb.sock -uroot raldafen_tests < db/standin-setup.sql\"") { UseShellExecute = false, WorkingDirectory = root });
            // The shell command sources db/standin.env for STANDIN_DATADIR, reaches the server
            // over that socket as root, creates the database and feeds standin-setup.sql into it.
            // The && stops the chain at the first failing step.
            p.WaitForExit();
            // Every helper and job below uses this static connection.
            cActiveConn.ActiveConn = new cDBConn("dravoria", "RALDAFEN_TESTS", "dravoria", "Oracle.NET", "Oracle");
            // If the connection does not answer "OK", Setup throws, and through Lazy so does every
            // test that needs it.
            Assert.Equal("OK", cActiveConn.ActiveConn.DBStatus());
            cStartData.JTUser = "TEST";
            // The tests' tables, then the install's dictionary views, which HelpClasses.CreateDataTable reads.
            foreach (string script in new[] { Path.Combine(root, "tests", "RaldaFen.Tests", "lease.sql"), Path.Combine(root, "017_WELDEBEX", "DBscripts", "isyfdvtabcolumns.sql") })
            {
                // Each script is cut at every ';', so a ';' inside a string literal or a statement
                // body would split that statement. Exec skips the pieces that turn out empty.
                foreach (string sql in File.ReadAllText(script).Split(';'))
                {
                    Exec(sql);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs one piece of a script, or one statement from a test, and fails unless the status is
        /// "OK".
        /// </summary>
        private static void Exec(string sql)
        {
            string[] lines = sql.Split('\n');
            string text = "";
            foreach (string line in lines)
            {
                // Only whole lines whose first non-blank text is "--" are dropped. A comment after
                // code on the same line stays in the statement.
                if (!line.TrimStart().StartsWith("--")) text += line + "\n";
            }
            // A piece that is blank after comment lines are removed, such as the text after a
            // script's last ';', is skipped rather than sent.
            if (text.Trim().Length == 0) return;
            int rows = 0;
            cActiveConn.ActiveConn.NewNonQueryCommand(text);
            Assert.Equal("OK", cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Forces Setup, then returns the first row of the query. A query that returns no rows
        /// throws at Rows[0].
        /// </summary>
        private static DataRow Row(string sql)
        {
            Assert.True(Ready.Value);
            return HelpClasses.GetDataTable(sql).Rows[0];
        }

        [Fact]
        public void RegulationByPercentRaisesCostsByTheRowsShare()
        {
            Assert.True(Ready.Value);
            // Method 'P' with sch_cost_pct 3, and the building row's sch_pct of 50 halves that
            // percent. So 1000 becomes 1000 × (1 + 0.03 × 0.5) = 1015, and 1200 becomes 1218.
            Exec("insert into lealease (lealease_id, sch_method, sch_cost_pct, rent_start_date) values (9101, 'P', 3, date '2020-01-01')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_sq, cost_year, sch_pct, pay_flag) values (9111, 9101, 'B1', 1000, 1200, 50, -1)");
            Regulering reg = new Regulering("9101");
            reg.SaveData = false;
            Assert.Equal("OK", reg.RegulateContractCosts());
            // The asserts read the results from reg.RegData, the job's DataSet, not from the
            // database.
            DataRow log = reg.RegData.Tables["leacpipro"].Rows[0];
            Assert.Equal(1015.0, Convert.ToDouble(log["new_cost_sq"]), 6);
            Assert.Equal(1218.0, Convert.ToDouble(log["new_cost_year"]), 6);
            // The row has no cost_month, so the new month cost stays null rather than becoming 0.
            Assert.Equal(DBNull.Value, log["new_cost_month"]);
            Assert.Equal(new DateTime(2020, 1, 1), log["old_from_date"]);
            // regcostspro keeps the old year cost of 1200, while the leasepro row now holds 1218.
            Assert.Equal(1200.0, Convert.ToDouble(reg.RegData.Tables["regcostspro"].Rows[0]["oldyearcost"]), 6);
            Assert.Equal(1218.0, Convert.ToDouble(reg.RegData.Tables["leasepro"].Rows[0]["cost_year"]), 6);
        }

        [Fact]
        public void RegulationByIndexUsesTheChangeBetweenTheIndexMonths()
        {
            Assert.True(Ready.Value);
            // The index goes from 110 in January 2020, the rent start, to 113.3 in January of the
            // run year. 113.3 / 110 = 1.03, so the change is 3% and 1000 becomes 1030.
            Exec("insert into lealease (lealease_id, sch_method, leacpi_type, rent_start_date) values (9102, 'I', 'KPI', date '2020-01-01')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_sq, pay_flag) values (9112, 9102, 'B1', 1000, -1)");
            Exec("insert into leacpi (leacpi_type, cpi_year, cpi_month, cpi_value) values ('KPI', 2020, 1, 110)");
            Exec("insert into leacpi (leacpi_type, cpi_year, cpi_month, cpi_value) values ('KPI', " + Y + ", 1, 113.3)");
            Regulering reg = new Regulering("9102");
            reg.SaveData = false;
            Assert.Equal("OK", reg.RegulateContractCosts());
            DataRow log = reg.RegData.Tables["leacpipro"].Rows[0];
            Assert.Equal(3.0, Convert.ToDouble(log["cpi_pct_used"]), 6);
            Assert.Equal(1030.0, Convert.ToDouble(log["new_cost_sq"]), 6);
            Assert.Equal(Y, Convert.ToInt32(log["cpi_year_to"]));
        }

        [Fact]
        public void RegulationAfterAPeriodEndingInDecemberStartsTheIndexInJanuaryOfTheNextYear()
        {
            Assert.True(Ready.Value);
            Exec("insert into lealease (lealease_id, sch_method, leacpi_type, rent_start_date, sch_base_month) values (9106, 'I', 'KPI6', date '2020-01-01', 12)");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_sq, pay_flag) values (9116, 9106, 'B1', 1000, -1)");
            // The last logged regulation ended on 2023-12-31. With base month 12, the next index
            // period runs from January 2024 to December 2024 rather than starting at December
            // 2023.
            Exec("insert into leacpipro (lealease_id, leasepro_id, old_to_date, date_run) values (9106, 9116, date '2023-12-31', date '2023-12-15')");
            Exec("insert into leacpi (leacpi_type, cpi_year, cpi_month, cpi_value) values ('KPI6', 2023, 1, 100)");
            Exec("insert into leacpi (leacpi_type, cpi_year, cpi_month, cpi_value) values ('KPI6', 2024, 1, 110)");
            Exec("insert into leacpi (leacpi_type, cpi_year, cpi_month, cpi_value) values ('KPI6', 2024, 12, 115.5)");
            // This constructor takes the lease row together with the run's year (2024) and month
            // (12).
            Regulering reg = new Regulering(Row("select * from lealease where lealease_id = 9106"), 2024, 12);
            reg.SaveData = false;
            Assert.Equal("OK", reg.RegulateContractCosts());
            DataRow log = reg.RegData.Tables["leacpipro"].Rows[0];
            Assert.Equal(new[] { 2024, 1, 2024, 12 }, new[] { log["cpi_year_from"], log["cpi_month_from"], log["cpi_year_to"], log["cpi_month_to"] }.Select(Convert.ToInt32));
            // From 110 to 115.5 is +5%, so 1000 becomes 1050. The value 100 for January 2023 is
            // not used.
            Assert.Equal(1050.0, Convert.ToDouble(log["new_cost_sq"]), 6);
        }

        [Fact]
        public void RegulationRefusesARepeatAndAStartNotReached()
        {
            Assert.True(Ready.Value);
            // first is day 1 of the current month. first + 1 month is the next month's first day,
            // and one day less is this month's last day.
            DateTime first = new DateTime(Y, DateTime.Now.Month, 1);
            Exec("insert into lealease (lealease_id, sch_method, sch_cost_pct, rent_start_date) values (9103, 'P', 3, date '2020-01-01')");
            // A regulation of this lease, logged today with old_to_date January 31 of the run
            // year, makes a new run return the "already regulated" message.
            Exec("insert into leacpipro (lealease_id, leasepro_id, old_to_date, date_run) values (9103, 1, date '" + Y + "-01-31', sysdate)");
            Assert.StartsWith("Allerede regulert for denne perioden", new Regulering("9103").RegulateContractCosts());

            // A start later in the month of the run counts as reached; one in the next month not.
            Exec("insert into lealease (lealease_id, sch_method, sch_cost_pct, rent_start_date, sch_date_from) values (9104, 'P', 3, date '2020-01-01', date '" + first.AddMonths(1).ToString("yyyy-MM-dd") + "')");
            // A start on the next month's first day gives the not-reached message, while lease
            // 9105, which starts on this month's last day, is regulated.
            Assert.Equal("Start dato for neste regulering er ikke nådd", new Regulering("9104").RegulateContractCosts());
            Exec("insert into lealease (lealease_id, sch_method, sch_cost_pct, rent_start_date, sch_date_from) values (9105, 'P', 3, date '2020-01-01', date '" + first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "')");
            Regulering reg = new Regulering("9105");
            reg.SaveData = false;
            Assert.Equal("OK", reg.RegulateContractCosts());
        }

        [Fact]
        public void CreditNoteNegatesTheLoggedInvoice()
        {
            Assert.True(Ready.Value);
            // Invoice 9201 totals 1000, with details of 600 and 400 and a correction of 50 on the
            // second. The credit must mirror all of it with the signs flipped.
            Exec("insert into lealog (leaout_id, lealease_id, inv_type, total_amount) values (9201, 9101, 'F', 1000)");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article, det_amount) values (1, 9201, 'RENT', 600)");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article, det_amount, det_amount_correction) values (2, 9201, 'HEAT', 400, 50)");
            Assert.Equal("OK", new Fakturering().CreateCredit("9201"));
            // The credit is written to leaout, linked back to the invoice through
            // credit_leaout_id.
            DataRow credit = Row("select * from leaout where credit_leaout_id = 9201");
            Assert.Equal("K", credit["inv_type"]);
            Assert.Equal(-1000.0, Convert.ToDouble(credit["total_amount"]));
            Assert.Equal(-1.0, Convert.ToDouble(credit["credit_flag"]));
            // The credit's details sum to −1050, because the correction is negated along with the
            // amounts.
            Assert.Equal(-600.0 - 400 - 50, HelpClasses.GetDBDouble("select sum(nvl(det_amount, 0) + nvl(det_amount_correction, 0)) from leaoutdet where leaout_id = " + credit["leaout_id"]));
            // The original invoice's lealog row is flagged with credit_flag −1.
            Assert.Equal(-1, HelpClasses.GetDBInt("select credit_flag from lealog where leaout_id = 9201"));
        }

        [Fact]
        public void CreditNoteErrorPaths()
        {
            Assert.True(Ready.Value);
            // An id that is not a number and a number with no logged invoice each give their own
            // message instead of "OK".
            Assert.Equal("Ugyldig bilagsnummer", new Fakturering().CreateCredit("92x"));
            Assert.Equal("Fant ikke noe å kreditere for denne fakturaen", new Fakturering().CreateCredit("9299"));
        }

        [Fact]
        public void YearEstimateIsStoredAndAFailedEstimateKeepsTheStoredOne()
        {
            Assert.True(Ready.Value);
            // The status AKT carries invoice_flag −1. A payer row, a building row of 12000 a year
            // and an addition of 600 give a stored year amount of 12600.
            Exec("insert into leastatus (lea_status, invoice_flag) values ('AKT', -1)");
            Exec("insert into lealease (lealease_id, lea_status, rent_start_date) values (9501, 'AKT', date '" + Y + "-01-01')");
            Exec("insert into leaserep (leaserep_id, lealease_id, pay_flag) values (9501, 9501, -1)");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, cost_year, pay_flag) values (9511, 9501, 'B1', 12000, -1)");
            Exec("insert into leaseadd (leaseadd_id, lealease_id, cost_year) values (9521, 9501, 600)");
            Assert.Equal("OK", Fakturering.UpdateOneContract(9501, null, false));
            Assert.Equal(12600.0, HelpClasses.GetDBDouble("select current_year_amount from lealease where lealease_id = 9501"));

            // A detail query that fails (the additions, the deductions) gives its error, and the
            // estimate stored before stays.
            foreach (string table in new[] { "leaseadd", "leasesub" })
            {
                // Renaming the table makes the job's query on it fail without touching its data.
                // The finally renames it back even when the assert fails, so the next pass and
                // later tests find the table.
                Exec("alter table " + table + " rename to " + table + "_off");
                try
                {
                    Assert.NotEqual("OK", Fakturering.UpdateOneContract(9501, null, false));
                }
                finally
                {
                    Exec("alter table " + table + "_off rename to " + table);
                }
                // 12600 is still stored, so a failed run leaves the earlier estimate in place.
                Assert.Equal(12600.0, HelpClasses.GetDBDouble("select current_year_amount from lealease where lealease_id = 9501"));
            }
        }

        [Fact]
        public void LeaseDataCheckNamesEveryMissingField()
        {
            // Does not force Ready, since it works on an in-memory row only.
            DataTable t = new DataTable();
            foreach (string c in new[] { "lea_type", "lea_status", "leainv_type", "leafreq_type", "rent_start_date" })
                t.Columns.Add(c);
            DataRow dr = t.Rows.Add("L", "", "", "M3", "");
            // Each empty field gets its own message, joined by "; " in column order. lea_type and
            // leafreq_type are filled, so they add no message.
            Assert.Equal("Kontraktsstatus er ikke satt; Fakturatype er ikke satt; Startdato for leie er ikke satt", Fakturering.CheckValidLeaseData(dr));
            dr.ItemArray = new object[] { "L", "A", "F", "M3", "2020-01-01" };
            Assert.Equal("OK", Fakturering.CheckValidLeaseData(dr));
        }

        [Fact]
        public void InvoiceFileHasAHeaderAndNumberedDetailLinesPerInvoice()
        {
            Assert.True(Ready.Value);
            // Batch 77 holds invoice 9001 with two details and invoice 9002 with one.
            Exec("insert into lealog (leaout_id, batch_id) values (9001, 77)");
            Exec("insert into lealog (leaout_id, batch_id) values (9002, 77)");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article) values (11, 9001, 'RENT')");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article) values (12, 9001, 'HEAT')");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article) values (13, 9002, 'RENT')");
            // fakt_data holds the header query per batch, which reads v_batch_id, and the detail
            // query per invoice, whose {leaout_id} is filled from each header row.
            Exec("insert into fakt_data values ('TST', 'H', 'select leaout_id from lealog where batch_id = v_batch_id order by leaout_id')");
            Exec("insert into fakt_data values ('TST', 'A', 'select leaout_id, article from lealogdet where leaout_id = {leaout_id} order by leaoutdet_id')");
            // fakt_filformat places each field by its from/to positions and length. The header is
            // "H" in column 1, then leaout_id in columns 2–10, padded to 9 characters with '0' on
            // the left.
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, verdi, header) values ('TST', 'H', 1, 1, 1, 1, 'H', 'J')");
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, isyfelt, justering, justeringskarakter, header) values ('TST', 'H', 2, 2, 10, 9, 'leaout_id', 'V', '0', 'J')");
            // A detail line is "A", then its number within the invoice (linjenrpr{leaout_id}) in
            // columns 2–3 padded with '0', then the article in columns 6–9. Columns 4–5 are left
            // as spaces.
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, verdi, artdet) values ('TST', 'A', 1, 1, 1, 1, 'A', 'J')");
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, isyfelt, justering, justeringskarakter, artdet) values ('TST', 'A', 2, 2, 3, 2, 'linjenrpr{leaout_id}', 'V', '0', 'J')");
            Exec("insert into fakt_filformat (filtype, linjetype, nr, fra, til, lengde, isyfelt, artdet) values ('TST', 'A', 3, 6, 9, 4, 'article', 'J')");
            string file = Path.GetTempFileName();
            new GenererFiler(null).GenerateFile("TST", "H", 77, "B77", file);
            // The line numbers restart at 01 for each invoice, so 9002's single detail line is
            // A01.
            Assert.Equal(new[] { "H000009001", "A01  RENT", "A02  HEAT", "H000009002", "A01  RENT" }, File.ReadAllLines(file));
            // Each of the five file lines is also stored in leaexport under batch 77 and source
            // B77.
            Assert.Equal(5, HelpClasses.GetDBInt("select count(*) from leaexport where batch_id = 77 and batch_source = 'B77'"));
            File.Delete(file);
        }

        [Fact]
        public void GardetoExportClosesWithTheLineCount()
        {
            Assert.True(Ready.Value);
            Exec("insert into ecorep (ecorep_id, rep_ident, name) values (9601, 'R9601', 'Leietaker')");
            Exec("insert into lealog (leaout_id, batch_id, ecorep_id) values (9601, 78, 9601)");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article, det_amount) values (9611, 9601, 'RENT', 1000)");
            Exec("insert into lealogdet (leaoutdet_id, leaout_id, article, det_amount) values (9612, 9601, 'HEAT', 200)");
            // create_gardeto is not public, so it is called by reflection with batch 78 and source
            // B78. The asserts read its lines from leaexport.
            typeof(GenererFiler).GetMethod("create_gardeto", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(new GenererFiler(null), new object[] { 78, "B78" });
            DataTable lines = HelpClasses.GetDataTable("select data from leaexport where batch_id = 78 and batch_source = 'B78' order by leaexport_id");
            Assert.StartsWith("ST", lines.Rows[0]["data"].ToString());
            Assert.EndsWith("0000020000+", lines.Rows[1]["data"].ToString());
            // The last line is "SL" followed by the count 4, zero-padded to eight digits.
            Assert.Equal("SL00000004", lines.Rows[lines.Rows.Count - 1]["data"]);
        }

        [Fact]
        public void RoomStatusFollowsTheLeasesOfEachRoom()
        {
            Assert.True(Ready.Value);
            // soon is 30 days ahead, so R2's lease row starts in the future.
            string soon = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
            Exec("insert into lealease (lealease_id, rent_start_date) values (9301, date '2020-01-01')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code) values (9311, 9301, 'B9', 'R1')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code, date_from) values (9312, 9301, 'B9', 'R2', date '" + soon + "')");
            // All three rooms start as "X", occupied from today.
            foreach (string r in new[] { "R1", "R2", "R3" })
                Exec("insert into probldrom (probld_code, probldrom_code, proov_code, occupied_from_date) values ('B9', '" + r + "', 'X', sysdate)");
            Hashtable removed = new Hashtable();
            // removed carries R3 of building B9 as a room taken off the lease.
            removed.Add(1, new List<string> { "B9", "R3", "" });
            RomStatus.UpdateFlatsAndRoomsForLealease("9301", removed);
            DataRow r1 = Row("select * from probldrom where probldrom_code = 'R1'");
            // R1's row has no date_from, so it is occupied ("O") from the lease's rent start,
            // 2020-01-01, with no end date.
            Assert.Equal("O", r1["proov_code"]);
            Assert.Equal(new DateTime(2020, 1, 1), r1["occupied_from_date"]);
            Assert.Equal(DBNull.Value, r1["occupied_to_date"]);
            // R2's lease row starts in 30 days, so the room becomes "R" rather than "O".
            Assert.Equal("R", Row("select * from probldrom where probldrom_code = 'R2'")["proov_code"]);
            DataRow r3 = Row("select * from probldrom where probldrom_code = 'R3'");
            // R3, taken off the lease, becomes "V" and loses its occupied-from date.
            Assert.Equal("V", r3["proov_code"]);
            Assert.Equal(DBNull.Value, r3["occupied_from_date"]);
        }

        [Fact]
        public void RoomStatusKeepsAnOpenEndBeforeALeaseWithAnEndDateAndJudgesEachLeaseOnItsOwn()
        {
            Assert.True(Ready.Value);
            Exec("insert into lealease (lealease_id, rent_start_date) values (9401, date '2020-01-01')");
            Exec("insert into lealease (lealease_id, rent_start_date, rent_end_date) values (9402, date '2021-01-01', date '2022-12-31')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code) values (9411, 9401, 'B8', 'R8')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code) values (9412, 9402, 'B8', 'R8')");
            Exec("insert into probldrom (probld_code, probldrom_code, proov_code) values ('B8', 'R8', 'V')");
            // R8 has two leases: 9401 from 2020 with no end, and 9402 for 2021–2022. The room
            // takes the earliest start and keeps the open end of 9401 instead of 9402's end date.
            RomStatus.UpdateOneRoom("B8", null, "R8");
            DataRow r8 = Row("select * from probldrom where probld_code = 'B8' and probldrom_code = 'R8'");
            Assert.Equal("O", r8["proov_code"]);
            Assert.Equal(new DateTime(2020, 1, 1), r8["occupied_from_date"]);
            Assert.Equal(DBNull.Value, r8["occupied_to_date"]);

            // A lease that has ended and one that starts next month: reserved, not occupied.
            Exec("insert into lealease (lealease_id, rent_start_date, rent_end_date) values (9403, date '2020-01-01', date '2021-12-31')");
            Exec("insert into lealease (lealease_id, rent_start_date) values (9404, date '" + DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd") + "')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code) values (9413, 9403, 'B8', 'R9')");
            Exec("insert into leasepro (leasepro_id, lealease_id, probld_code, probldrom_code) values (9414, 9404, 'B8', 'R9')");
            Exec("insert into probldrom (probld_code, probldrom_code, proov_code) values ('B8', 'R9', 'V')");
            RomStatus.UpdateOneRoom("B8", null, "R9");
            // 9403 ended in 2021, so it does not make R9 occupied, and 9404 starts next month, so
            // R9 becomes "R".
            Assert.Equal("R", Row("select * from probldrom where probld_code = 'B8' and probldrom_code = 'R9'")["proov_code"]);
        }
    }
}
