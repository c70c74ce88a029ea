/*
 * Runs cDBConn with the "Oracle.NET" provider against a server that takes Oracle syntax. Each test
 * first calls Open, which makes a database and table of its own, then checks Oracle functions in a
 * select, bound parameters inside a transaction that is rolled back, and the status text of a
 * failing statement. Results come back as status strings in which "OK" means success, so each call
 * is asserted before the next step relies on it.
 */
using System;
using System.Data;
using Xunit;

namespace JTDBConn.Tests
{
    /// <summary>
    /// cDBConn with "Oracle.NET" against the MariaDB stand-in that db/start-standin.sh starts.
    /// </summary>
    public class OracleStandInTests
    {
        /// <summary>A database of its own, made from the program's (DRAVORIA may hold an install).</summary>
        private static cDBConn Open()
        {
            // The first connection only creates the test database and is then disposed; the second
            // opens that database, so main must run its create before conn is built.
            cDBConn main = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            int rows = 0;
            main.NewNonQueryCommand("create database if not exists jtdbconn_tests");
            Assert.Equal("OK", main.ExecuteNonQuerySQL(ref rows));
            main.Dispose();
            cDBConn conn = new cDBConn("dravoria", "JTDBCONN_TESTS", "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", conn.DBStatus());
            // Both statements use "if not exists", so repeated calls to Open keep the same table,
            // and rows from earlier runs stay in it.
            conn.NewNonQueryCommand("create table if not exists jt_conntest (id number(10), name varchar2(50))");
            Assert.Equal("OK", conn.ExecuteNonQuerySQL(ref rows));
            return conn;
        }

        [Fact]
        public void SelectUsesOracleFunctions()
        {
            cDBConn conn = Open();
            DataSet ds = new DataSet();
            Assert.Equal("OK", conn.GetDataSet(ref ds, "dual", "select nvl(null, 'a') || decode(1, 1, 'b', 'c') txt, sysdate now from dual"));
            Assert.Equal("ab", ds.Tables["dual"].Rows[0]["txt"]);
            Assert.Equal(DateTime.Now.Date, ((DateTime)ds.Tables["dual"].Rows[0]["now"]).Date);
            conn.Dispose();
        }

        [Fact]
        public void InsertWithBoundParameterIsReadBackAndRollbackLeavesNoRow()
        {
            cDBConn conn = Open();
            // The id is random in 1..999999 because the table is kept between runs, which makes it
            // unlikely that a row left by another run matches the select.
            int id = new Random().Next(1, 1000000), rows = 0;
            Assert.Equal("OK", conn.BeginTransaction());
            conn.NewInsertCommand("insert into jt_conntest (id, name) values (:id, :name)");
            conn.NewParameterValue("Insert", "id", "int", 10, id);
            conn.NewParameterValue("Insert", "name", "varchar2", 50, "Pumpe 1");
            Assert.Equal("OK", conn.ExecuteInsertSQL(ref rows));
            // After the insert inside the transaction, NeedsCommit reports the change as not yet
            // committed.
            Assert.True(conn.NeedsCommit());
            string name = "";
            Assert.Equal("OK", conn.GetText("select name from jt_conntest where id = " + id, ref name));
            Assert.Equal("Pumpe 1", name);
            Assert.Equal("OK", conn.Rollback());
            Assert.Equal("OK", conn.GetText("select name from jt_conntest where id = " + id, ref name));
            // GetText still returns "OK" when no row matches and sets the text to "NOTVALID",
            // which is how the rolled-back row is shown to be gone.
            Assert.Equal("NOTVALID", name);
            conn.Dispose();
        }

        [Fact]
        public void BadStatementGivesTheServerErrorText()
        {
            cDBConn conn = Open();
            DataSet ds = new DataSet();
            string status = conn.GetDataSet(ref ds, "nosuch", "select * from jt_no_such_table");
            Assert.Contains("jt_no_such_table", status);
            // The status carries the server's message, which names the table, with " - Table: "
            // and the requested DataSet table name appended.
            Assert.EndsWith(" - Table: nosuch", status);
            conn.Dispose();
        }
    }
}
