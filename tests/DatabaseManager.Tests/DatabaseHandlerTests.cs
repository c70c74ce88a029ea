/*
 * Tests rules of DatabaseHandler that need no running server. The SQL Server handler's connection
 * never opens, so the tests see the error report from DBStatus and the default user. They also
 * check the Oracle-to-SQL Server rewriting of TranslateSQL, how GetConfigDataSet builds its query
 * and records it in LastQuery, and that NextSequenceId refuses an unsafe name. DatabaseException
 * is tested separately, on the message it shows for Oracle error texts.
 */
using System.Data;
using CommonLibraries.DatabaseManager;
using Xunit;

namespace DatabaseManager.Tests
{
    public class DatabaseHandlerTests
    {
        // SQL Server provider with no database named: the connection string is refused, so the
        // connection never opens and the rules below run without a server.
        private static DatabaseHandler SqlServerHandler()
        {
            return new DatabaseHandler("", "SQLServer", "SQLServer");
        }

        [Fact]
        public void ConnectionThatCannotOpenReportsItsErrorAndFallsBackToDefaultUser()
        {
            DatabaseHandler handler = SqlServerHandler();
            // DBStatus returns "OK" only for a working connection; here it returns a non-empty
            // error text.
            string status = handler.DBStatus();
            Assert.NotEqual("OK", status);
            Assert.False(string.IsNullOrEmpty(status));
            // With no connection the handler falls back to the default user, so IsOSUser is false.
            Assert.False(handler.IsOSUser);
        }

        [Fact]
        public void TranslateSqlRewritesOracleSyntaxForSqlServer()
        {
            DatabaseHandler handler = SqlServerHandler();
            // nvl becomes ISNULL, the || concatenation becomes + and sysdate becomes getdate(),
            // while the rest of the statement stays as it was.
            Assert.Equal("select ISNULL(a,0)+b from t where d < getdate()",
                handler.TranslateSQL("select nvl(a,0)||b from t where d < sysdate"));
            // The parentheses around the SELECT of an INSERT … SELECT are dropped, and no space is
            // added in their place.
            Assert.Equal("INSERT INTO t (a)SELECT a FROM s",
                handler.TranslateSQL("INSERT INTO t (a)(SELECT a FROM s)"));
        }

        [Fact]
        public void ConfigDataSetJoinsSelectWhereAndSort()
        {
            DatabaseHandler handler = SqlServerHandler();
            DataSet ds = new DataSet();
            // A non-empty where text is added after " where "; the sort text is appended as given,
            // so it carries its own leading space.
            handler.GetConfigDataSet(ref ds, "t", "t", "select * from t", "a=1", " order by a", "");
            Assert.Equal("select * from t where a=1 order by a", handler.LastQuery);
            // An empty where text adds no where clause at all.
            handler.GetConfigDataSet(ref ds, "t", "t", "select * from t", "", " order by a", "");
            Assert.Equal("select * from t order by a", handler.LastQuery);
        }

        [Fact]
        public void NextSequenceIdRefusesAnUnsafeName()
        {
            DatabaseHandler handler = SqlServerHandler();
            int id = 0;
            // The refusal comes back as a status text naming the sequence; no exception is thrown.
            Assert.Equal("Invalid sequence name: x;drop table t", handler.NextSequenceId(ref id, "x;drop table t"));
        }

        [Fact]
        public void DatabaseExceptionTranslatesOracleErrors()
        {
            // For ORA-00001 the message names the violated constraint and leaves the Oracle code
            // out.
            DatabaseException e = new DatabaseException("ORA-00001: unique constraint (S.PK_ORDER) violated");
            Assert.Contains("PK_ORDER", e.DatabaseMessage);
            Assert.DoesNotContain("ORA-00001", e.DatabaseMessage);
            // A code with no translation keeps the original text.
            Assert.Contains("ORA-12541", new DatabaseException("ORA-12541: TNS:no listener").DatabaseMessage);
            // With a second argument the message differs from the raw Oracle text.
            Assert.NotEqual("ORA-12541: TNS:no listener", new DatabaseException("ORA-12541: TNS:no listener", "x").DatabaseMessage);
            // Text that is not an Oracle error passes through unchanged.
            Assert.Equal("plain text", new DatabaseException("plain text").DatabaseMessage);
        }
    }
}
