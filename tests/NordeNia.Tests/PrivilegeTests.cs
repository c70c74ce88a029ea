using System.Data;
using System.Reflection;
using JTDBConn;
using NordeNia;
using Xunit;

namespace NordeNia.Tests
{
    /// <summary>
    /// A row's right from HelpClasses.CheckValidPrivilegies, with the user's module rights in
    /// cStartData.UserSetup and the row rules in the test database nordenia_tests (on the stand-in
    /// of db/start-standin.sh).
    /// </summary>
    public class PrivilegeTests
    {
        private static void Run(cDBConn conn, string sql)
        {
            int rows = 0;
            conn.NewNonQueryCommand(sql);
            Assert.Equal("OK", conn.ExecuteNonQuerySQL(ref rows));
        }

        [Fact]
        public void ARowRuleIsCutToTheUsersModuleRight()
        {
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists nordenia_tests");
            cDBConn conn = new cDBConn("dravoria", "NORDENIA_TESTS", "dravoria", "Oracle.NET", "Oracle");
            Run(conn, "drop table if exists gardeto_bruker_rettigheter");
            Run(conn, "create table gardeto_bruker_rettigheter (brukerid varchar2(30), tabell_navn varchar2(30), felt_navn varchar2(30), verdi varchar2(255), rettighet varchar2(30))");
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
            typeof(cStartData).GetField("startdata", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, setup);
            DataTable pro = new DataTable();
            pro.Columns.Add("pro_k");
            DataRow row = pro.Rows.Add("P1");

            // Read rights on the module: the row may be read, not written.
            Assert.Equal("Les", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
            urow["EBA"] = "Skriv";
            Assert.Equal("Skriv", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
            urow["EBA"] = "";
            Assert.Equal("Ingen", HelpClasses.CheckValidPrivilegies("EBA", "pro", row));
        }
    }
}
