/*
 * Checks cDBConn rules that need no server. A SQL Server connection with an empty database name
 * fails to open, yet its SQL translation, query assembly and name check still run and can be
 * asserted. The last test covers cDBException, which turns a database error text into a message
 * for users.
 */
using System.Data;
using Xunit;

namespace JTDBConn.Tests
{
    public class cDBConnTests
    {
        // SQL Server provider with no database named: the connection string is refused, so the
        // connection never opens and every rule below runs without a server.
        private static cDBConn SqlServerConn()
        {
            return new cDBConn("", "SQLServer", "SQLServer");
        }

        [Fact]
        public void ConnectionThatCannotOpenReportsItsError()
        {
            cDBConn conn = SqlServerConn();
            string status = conn.DBStatus();
            Assert.NotEqual("OK", status);
            Assert.False(string.IsNullOrEmpty(status));
        }

        [Fact]
        public void TranslateSqlRewritesOracleSyntaxForSqlServer()
        {
            cDBConn conn = SqlServerConn();
            // nvl becomes ISNULL, || becomes + and sysdate becomes getdate(), and the rest of the
            // text is kept as written.
            Assert.Equal("select ISNULL(a,0)+b from t where d < getdate()",
                conn.TranslateSQL("select nvl(a,0)||b from t where d < sysdate"));
            // The parentheses around a sub-select after INSERT INTO are removed, so the column
            // list is followed directly by SELECT.
            Assert.Equal("INSERT INTO t(a)SELECT a FROM s",
                conn.TranslateSQL("INSERT INTO t(a)(SELECT a FROM s)"));
        }

        [Fact]
        public void ConfigDataSetJoinsSelectWhereAndSort()
        {
            cDBConn conn = SqlServerConn();
            DataSet ds = new DataSet();
            conn.GetConfigDataSet(ref ds, "t", "t", "select * from t", "a=1", " order by a", "");
            // The where text is joined with " where " only when it is non-empty, as the second
            // call with "" shows; the sort text is appended as given, leading space included.
            Assert.Equal("select * from t where a=1 order by a", conn.LastQuery);
            conn.GetConfigDataSet(ref ds, "t", "t", "select * from t", "", " order by a", "");
            Assert.Equal("select * from t order by a", conn.LastQuery);
        }

        [Fact]
        public void NextSequenceIdRefusesAnUnsafeName()
        {
            cDBConn conn = SqlServerConn();
            int id = 0;
            // The name is rejected before any SQL is run, and the status repeats the name after
            // "Invalid sequence name: ".
            Assert.Equal("Invalid sequence name: x;drop table t", conn.NextSequenceId(ref id, "x;drop table t"));
        }

        [Fact]
        public void DBExceptionNamesTheViolatedKey()
        {
            cDBException e = new cDBException("ORA-00001: unique constraint (S.PK_ORDER) violated");
            // From an ORA-00001 text the key name is kept and the Oracle code dropped; a known
            // code such as DBE_DATANOTFOUND gives the same text that GetDBMessage returns for it.
            Assert.Contains("PK_ORDER", e.JTMessage);
            Assert.DoesNotContain("ORA-00001", e.JTMessage);
            Assert.Equal(cDBException.GetDBMessage("DBE_DATANOTFOUND"), new cDBException("DBE_DATANOTFOUND").JTMessage);
        }
    }
}
