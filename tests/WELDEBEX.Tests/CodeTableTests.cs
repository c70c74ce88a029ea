using System.Data;
using JTDBConn;
using JTUserMessage;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>
    /// Kodetabellene (cCodes) lest og lagret for en kategori, mot databasen (egen database
    /// weldebex_tests).
    /// </summary>
    public class CodeTableTests
    {
        private static cDBConn conn;

        public CodeTableTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists weldebex_tests");
                conn = new cDBConn("dravoria", "WELDEBEX_TESTS", "dravoria", "Oracle.NET", "Oracle");
            }
            cActiveConn.ActiveConn = conn;
            cUserMessage.SuppressMessages = true;
            Run(conn, "drop table if exists t220jobbspes_kode");
            Run(conn, "create table t220jobbspes_kode (kode varchar2(10), beskrivelse_no varchar2(255), beskrivelse_en varchar2(255), beskrivelse_se varchar2(255), " +
                "beskrivelse_de varchar2(255), beskrivelse_es varchar2(255), beskrivelse_fr varchar2(255), prosj_ref varchar2(30))");
            Run(conn, "insert into t220jobbspes_kode (kode, beskrivelse_no, prosj_ref) values ('SERV', 'Service', 'P100')");
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        [Fact]
        public void JobSpecificationCodeKeepsItsProjectWhenItsDescriptionIsSaved()
        {
            cCodes codes = new cCodes(conn, "KODE_JOBSP");
            codes.GetData("");
            codes.DSObject.Tables["t220jobbspes_kode"].Rows[0]["beskrivelse_no"] = "Årlig service";

            Assert.Equal("OK", codes.Save());

            DataTable dt = new DataTable();
            conn.GetDataTable(ref dt, "select beskrivelse_no, prosj_ref from t220jobbspes_kode where kode = 'SERV'");
            Assert.Equal("Årlig service", dt.Rows[0]["beskrivelse_no"]);
            Assert.Equal("P100", dt.Rows[0]["prosj_ref"]);
        }
    }
}
