/*
 * Tests HelpClasses against a database that is created on demand. TestDatabase first connects to
 * the program's database to create nordenia_tests if it is absent, and then returns a connection
 * to it. Each test drops and rebuilds its own table before use. Both tests set static state
 * (cActiveConn, cStartData) that the code under test reads, so that state must be in place before
 * the calls under test.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using JTDBConn;
using NordeNia;
using Xunit;

namespace NordeNia.Tests
{
    /// <summary>
    /// HelpClasses against the test database nordenia_tests (on the stand-in of
    /// db/start-standin.sh): a row's right from CheckValidPrivilegies, with the user's module
    /// rights in cStartData.UserSetup, and the key check of InsertIntoTable.
    /// </summary>
    public class PrivilegeTests
    {
        /// <summary>
        /// Sends one statement as a non-query command and fails the test unless the returned status
        /// string is "OK". The row count written into rows is not checked.
        /// </summary>
        private static void Run(cDBConn conn, string sql)
        {
            int rows = 0;
            conn.NewNonQueryCommand(sql);
            Assert.Equal("OK", conn.ExecuteNonQuerySQL(ref rows));
        }

        private static cDBConn TestDatabase()
        {
            // The create goes through a second connection to DRAVORIA, because the test database
            // may not exist yet. "if not exists" lets repeated runs pass.
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists nordenia_tests");
            return new cDBConn("dravoria", "NORDENIA_TESTS", "dravoria", "Oracle.NET", "Oracle");
        }

        [Fact]
        public void ARowRuleIsCutToTheUsersModuleRight()
        {
            cDBConn conn = TestDatabase();
            // Rebuilding the rights table leaves exactly one rule row, so no rule from an earlier
            // run can change the results below.
            Run(conn, "drop table if exists gardeto_bruker_rettigheter");
            Run(conn, "create table gardeto_bruker_rettigheter (brukerid varchar2(30), tabell_navn varchar2(30), felt_navn varchar2(30), verdi varchar2(255), rettighet varchar2(30))");
            // The single rule matches any user ('%') and any value ('%') of pro_k in table PRO,
            // and it grants 'Skriv'. The asserts show that this grant is held to the user's right
            // in the module column EBA.
            Run(conn, "insert into gardeto_bruker_rettigheter values ('%', 'PRO', 'pro_k', '%', 'Skriv')");
            cActiveConn.ActiveConn = conn;
            cActiveConn.CurrentUser = "OLA";
            cStartData.JTUser = "OLA";
            cStartData.JTAppType = "FENRIVIO";

            DataSet setup = new DataSet();
            DataTable user = setup.Tables.Add("t11bruker");
            foreach (string column in new[] { "rol_sup", "rol_kod", "rol_inns", "EBA" })
                user.Columns.Add(column);
            DataRow urow = user.Rows.Add("N", "N", "N", "Les");
            // cStartData keeps its setup in the private static field startdata, which is set here
            // by reflection. CheckValidPrivilegies then finds a t11bruker row with the role flags
            // set to "N" and a module right in EBA.
            typeof(cStartData).GetField("startdata", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, setup);
            DataTable pro = new DataTable();
            pro.Columns.Add("pro_k");
            // The row holds pro_k = "P1", which the rule's '%' value pattern matches.
            DataRow row = pro.Rows.Add("P1");

            // Read rights on the module: the row may be read, not written.
            Assert.Equal("Les", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
            // Traced: the rule gives 'Skriv' and the module gives 'Les', so the result is 'Les'.
            // With the module at 'Skriv' nothing is cut. With an empty module right the result is
            // 'Ingen'.
            urow["EBA"] = "Skriv";
            Assert.Equal("Skriv", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
            urow["EBA"] = "";
            Assert.Equal("Ingen", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
        }

        [Fact]
        public void InsertOfARowWhoseDecimalKeyExistsIsRefusedUnderACommaCulture()
        {
            cDBConn conn = TestDatabase();
            Run(conn, "drop table if exists keytest");
            Run(conn, "create table keytest (k decimal(5,1), txt varchar2(10))");
            // The stored key 1.5 equals the key of the row about to be inserted, so the insert
            // must be refused as a duplicate.
            Run(conn, "insert into keytest values (1.5, 'a')");
            cActiveConn.ActiveConn = conn;
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add("keytest");
            table.Columns.Add("k", typeof(decimal));
            table.Columns.Add("txt");
            table.Rows.Add(1.5m, "b");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under nb-NO the decimal 1.5 formats as "1,5". The check must still find the existing
            // key under this culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nb-NO");
            try
            {
                Assert.Throws<cDBException>(() => HelpClasses.InsertIntoTable(conn, ds, "keytest", "keytest", new List<string> { "k" }, null));
            }
            finally
            {
                // The culture is restored in finally, so later code runs under the original
                // culture even when the assert fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // A count of 1 shows that the refused insert wrote nothing.
            Assert.Equal(1, HelpClasses.GetDBInt(conn, "select count(*) from keytest"));
        }
    }
}
