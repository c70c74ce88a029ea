/*
 * Runs the import program as a separate process on a CSV file written for each test, then checks
 * what it stored in the measuring tables and wrote to its log. xUnit builds a new instance for
 * every test, so the constructor recreates the GM_TESTS database's three tables before each one.
 * It seeds measuring points 11 (NIVAA1) and 12, and empties the temp folder. GetMeasure inserts
 * one jt_kunde row naming the log folder, the CSV path and the layout. It then starts the program
 * and waits for it. Rows flattens a query result to text for comparison.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using CommonLibraries.DatabaseManager;
using Xunit;

namespace GARDETOGetMeasure.Tests
{
    /// <summary>
    /// Runs the program (user, password, database on its command line, as it is started) on a CSV
    /// file against the MariaDB stand-in that db/start-standin.sh starts, in a database of its own.
    /// </summary>
    public class GetMeasureTests
    {
        private readonly DatabaseHandler db;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gm_tests");

        public GetMeasureTests()
        {
            // This connection only creates gm_tests and is disposed before the tests' own
            // connection to GM_TESTS is opened.
            DatabaseHandler setup = new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            Run(setup, "create database if not exists gm_tests");
            setup.Dispose();
            db = new DatabaseHandler("dravoria", "GM_TESTS", "dravoria", "Oracle.NET", "Oracle");
            // Everything after this uses db, so a failed connection stops the test here rather
            // than in a later step.
            Assert.Equal("OK", db.DBStatus());
            // to_date lives in the program's database (db/standin-setup.sql)
            Run(db, "create or replace function to_date(s varchar2, fmt varchar2) return datetime as begin return DRAVORIA.to_date(s, fmt); end;");
            // Dropping first means each test starts from empty tables, whatever an earlier test
            // left behind.
            Run(db, "drop table if exists jt_kunde, t160tilstander, t161tilstander_verdi");
            // GetMeasure fills only path_log, path_csv and csv_type, so the other columns stay
            // null.
            Run(db, "create table jt_kunde (path_log varchar2(255), path_csv varchar2(255), csv_separator varchar2(5), csv_type varchar2(20), csv_tagcolno number(5), csv_datecolno number(5), csv_valuecolno number(5), csv_jttagfieldname varchar2(30))");
            Run(db, "create table t160tilstander (objectid number(10), beskrivelse varchar2(100), siste_verdi number, siste_dato date)");
            Run(db, "create table t161tilstander_verdi (tilst_objectid number(10), verdinr number(5), avlest_av varchar2(20), avlest_dato date, verdi number, kort_beskrivelse varchar2(4000))");
            // The first test's header writes TRYKK2 and expects its readings under 12, so the
            // program's tag lookup must match this row despite the different case.
            Run(db, "insert into t160tilstander (objectid, beskrivelse) values (11, 'NIVAA1'), (12, 'Trykk2')");
            // The folder is also path_log, so deleting it keeps an earlier test's log file out of
            // the log assertions.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Runs one statement and fails the test unless the handler answers "OK"; the affected row
        /// count is discarded.
        /// </summary>
        private static void Run(DatabaseHandler h, string sql)
        {
            int rows = 0;
            h.NewNonQueryCommand(sql);
            Assert.Equal("OK", h.ExecuteNonQuerySQL(ref rows));
        }

        private void GetMeasure(string csvType, params string[] csv)
        {
            string file = Path.Combine(dir, "measure.csv");
            File.WriteAllLines(file, csv);
            int rows = 0;
            // The table is recreated per test, so this is the only jt_kunde row the program can
            // find; csvType is null in the header-layout tests.
            db.NewInsertCommand("insert into jt_kunde (path_log, path_csv, csv_type) values (:path_log, :path_csv, :csv_type)");
            db.NewParameterValue("Insert", "path_log", "varchar2", 255, dir);
            db.NewParameterValue("Insert", "path_csv", "varchar2", 255, file);
            db.NewParameterValue("Insert", "csv_type", "varchar2", 20, csvType);
            Assert.Equal("OK", db.ExecuteInsertSQL(ref rows));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GARDETOGetMeasure.exe");
            // Arguments are user, password and database, and the executable path is quoted in case
            // it contains spaces.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" dravoria dravoria GM_TESTS");
            psi.UseShellExecute = false;
            // MONO_IOMAP=all lets Mono resolve paths case-insensitively and with backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Only the 60-second timeout is checked, not the exit code; the outcome is judged
                // from the tables and the log.
                Assert.True(p.WaitForExit(60000));
            }
        }

        /// <summary>
        /// Each row's columns are joined by '|' and closed by ';', so rows (11, 6) and (12, 1.5)
        /// give "11|6;12|1.5;", and no rows give "".
        /// </summary>
        private string Rows(string sql)
        {
            DataSet ds = new DataSet();
            Assert.Equal("OK", db.GetDataSet(ref ds, "t", sql));
            string text = "";
            foreach (DataRow row in ds.Tables["t"].Rows)
            {
                text += string.Join("|", row.ItemArray) + ";";
            }
            return text;
        }

        [Fact]
        public void HeaderLayoutCsvOfTwoRowsIsStoredPerMeasuringPoint()
        {
            // Header of tags, a unit line the reader skips, then one date and a value per tag.
            GetMeasure(null, ";NIVAA1;TRYKK2", "Dato;m;bar", "01.02.2024 10:00;5.5;1.25", "2024.02.02 10:00:30;6;1.5");

            // Four readings: each measuring point numbers its own values 1 and 2. The second date,
            // written year first, is stored as 02.02.2024 10:00:30, and avlest_av is the user
            // given on the command line.
            Assert.Equal("11|1|DRAVORIA|01.02.2024 10:00:00|5.5|Imported;11|2|DRAVORIA|02.02.2024 10:00:30|6|Imported;"
                + "12|1|DRAVORIA|01.02.2024 10:00:00|1.25|Imported;12|2|DRAVORIA|02.02.2024 10:00:30|1.5|Imported;",
                Rows("select tilst_objectid, verdinr, avlest_av, to_char(avlest_dato, 'dd.mm.yyyy HH24:Mi:ss'), verdi, kort_beskrivelse from t161tilstander_verdi order by tilst_objectid, verdinr"));
            // The last reading becomes the measuring point's last value.
            Assert.Equal("11|6;12|1.5;", Rows("select objectid, siste_verdi from t160tilstander order by objectid"));
        }

        [Fact]
        public void ATagWhoseFirstValueIsEmptyIsLookedUpAfterAnUnknownTag()
        {
            // TRYKK2's first reading is empty; its second must not be skipped for UKJENT's lookup.
            GetMeasure(null, ";UKJENT;TRYKK2", "Dato;m;bar", "01.02.2024 10:00;5;", "02.02.2024 10:00;6;1.5");

            // UKJENT's values give no rows, and TRYKK2's empty first value gives none either, so
            // its 1.5 is the single row and is numbered 1.
            Assert.Equal("12|1|02.02.2024 10:00:00|1.5;",
                Rows("select tilst_objectid, verdinr, to_char(avlest_dato, 'dd.mm.yyyy HH24:Mi:ss'), verdi from t161tilstander_verdi"));
        }

        [Fact]
        public void GeneralLayoutUpdatesAKnownDateAndLogsBadDateAndUnknownTag()
        {
            // An existing reading at the same time as the CSV's first line, so the import must
            // update this row instead of adding one.
            Run(db, "insert into t161tilstander_verdi values (11, 1, 'OLA', to_date('01.02.2024 10:00:00', 'dd.mm.yyyy HH24:Mi:ss'), 5, 'Manuell')");

            // The General layout has tag, date and value on each line, separated by commas.
            GetMeasure("General", "NIVAA1,01.02.2024 10:00,7.5", "NIVAA1,31.02.2024 10:00,8", "UKJENT,01.02.2024 10:00,1");

            // Only the value changes to 7.5, while avlest_av and kort_beskrivelse keep their old
            // values. The invalid date and the unknown tag add no rows.
            Assert.Equal("11|1|OLA|7.5|Manuell;", Rows("select tilst_objectid, verdinr, avlest_av, verdi, kort_beskrivelse from t161tilstander_verdi"));
            // The log file is written to the path_log folder from jt_kunde.
            string log = File.ReadAllText(Path.Combine(dir, "JTInsertMeasuringData.log"));
            Assert.Contains("Ugyldig datoformat: 31.02.2024 10:00", log);
            Assert.Contains("Målepunktet UKJENT er ikke registrert", log);
        }
    }
}
