/*
 * Runs DravoRiaContext and an "Oracle.NET" DatabaseHandler against a database server reached as
 * user dravoria. The static constructor runs once, before the first test, and prepares the
 * DM_TESTS database. The context test inserts, filters, orders, updates and deletes rows through
 * the entity sets, then checks sequence numbers. The handler test creates a table, inserts a row
 * with bound parameters, and reads it back through an expression built from Oracle functions.
 * Tables are kept between runs, so rows are told apart by random keys.
 */
using System;
using System.Data;
using System.Linq;
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using Xunit;

namespace DatabaseManager.Tests
{
    /// <summary>
    /// The context and DatabaseHandler with "Oracle.NET" against the MariaDB stand-in that
    /// db/start-standin.sh starts.
    /// </summary>
    public class OracleStandInTests
    {
        /// <summary>
        /// Connects to DRAVORIA first, because DM_TESTS may not exist yet, and creates it; only
        /// then can a handler on DM_TESTS be opened.
        /// </summary>
        static OracleStandInTests()
        {
            // The tests' database (App.config), made from the program's; trunc lives in the program's
            // database (db/standin-setup.sql).
            DatabaseHandler setup = new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            int rows = 0;
            // A command is set with NewNonQueryCommand and then run by ExecuteNonQuerySQL, which
            // returns "OK" on success.
            setup.NewNonQueryCommand("create database if not exists dm_tests");
            Assert.Equal("OK", setup.ExecuteNonQuerySQL(ref rows));
            DatabaseHandler db = new DatabaseHandler("dravoria", "DM_TESTS", "dravoria", "Oracle.NET", "Oracle");
            // The tests' database gets its own trunc, which only forwards to DRAVORIA.trunc.
            db.NewNonQueryCommand("create or replace function trunc(v varchar2) return varchar2 as begin return DRAVORIA.trunc(v); end;");
            Assert.Equal("OK", db.ExecuteNonQuerySQL(ref rows));
        }

        [Fact]
        public void ContextQueriesWithFilterAndOrderAndSavesChanges()
        {
            // A random company code keeps this run's rows apart from those of earlier runs left in
            // the table.
            string company = "F" + new Random().Next(1, 1000000);
            using (DravoRiaContext ctx = new DravoRiaContext())
            {
                ctx.Database.ExecuteSqlCommand("create table if not exists T154AKTIVITETSKODE (KODE varchar2(10) primary key, NAVN varchar2(255), FIRMA_K varchar2(30), PERSON_K varchar2(10))");
                ctx.ActivityCodes.Add(new ActivityCode { Code = company + "B", Description = "Vask", CompanyCode = company });
                ctx.ActivityCodes.Add(new ActivityCode { Code = company + "A", Description = "Maling", CompanyCode = company });
                // The third row's company is the code plus "X", so the exact match in the next
                // query must leave it out.
                ctx.ActivityCodes.Add(new ActivityCode { Code = company + "C", Description = "Annet", CompanyCode = company + "X" });
                // SaveChanges returns the number of rows written: three inserts.
                Assert.Equal(3, ctx.SaveChanges());
            }
            using (DravoRiaContext ctx = new DravoRiaContext())
            {
                // Ordering by code puts company+"A" (Maling) before company+"B" (Vask).
                ActivityCode[] codes = ctx.ActivityCodes.Where(a => a.CompanyCode == company).OrderBy(a => a.Code).ToArray();
                Assert.Equal(new[] { "Maling", "Vask" }, codes.Select(a => a.Description));
                codes[0].Description = "Maling inne";
                ctx.ActivityCodes.Remove(codes[1]);
                // One update and one delete make 2 rows written.
                Assert.Equal(2, ctx.SaveChanges());
            }
            using (DravoRiaContext ctx = new DravoRiaContext())
            {
                Assert.Equal(new[] { "Maling inne" }, ctx.ActivityCodes.Where(a => a.CompanyCode == company).Select(a => a.Description).ToArray());
                ctx.Database.ExecuteSqlCommand("create sequence if not exists SEQ_JTTEST");
                int next = ctx.GetNextSequence("SEQ_JTTEST");
                // The schema-qualified name reaches the same sequence, so it gives the value after
                // next.
                Assert.Equal(next + 1, ctx.GetNextSequence("DM_TESTS.SEQ_JTTEST"));
            }
        }

        [Fact]
        public void OracleNetHandlerInsertsAndReadsBack()
        {
            DatabaseHandler handler = new DatabaseHandler("dravoria", "DM_TESTS", "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", handler.DBStatus());
            int id = new Random().Next(1, 1000000), rows = 0;
            handler.NewNonQueryCommand("create table if not exists jt_handlertest (id number(10), name varchar2(50))");
            Assert.Equal("OK", handler.ExecuteNonQuerySQL(ref rows));
            handler.NewInsertCommand("insert into jt_handlertest (id, name) values (:id, :name)");
            // "Insert" binds the parameter to the command set by NewInsertCommand; the name
            // matches :id in the SQL.
            handler.NewParameterValue("Insert", "id", "int", 10, id);
            handler.NewParameterValue("Insert", "name", "varchar2", 50, "Pumpe 1");
            Assert.Equal("OK", handler.ExecuteInsertSQL(ref rows));
            DataSet ds = new DataSet();
            // For "Pumpe 1": to_char keeps the text; instr finds the second space of "Pumpe 1 x"
            // at position 8; trunc(7.9) gives 7; and nvl(null, 'x') gives x. Together they make
            // "Pumpe 1/8/7/x".
            Assert.Equal("OK", handler.GetDataSet(ref ds, "t", "select to_char(name) || '/' || instr(name || ' x', ' ', 1, 2) || '/' || trunc(7.9) || '/' || nvl(null, 'x') txt from jt_handlertest where id = " + id));
            Assert.Equal("Pumpe 1/8/7/x", ds.Tables["t"].Rows[0]["txt"]);
            handler.Dispose();
        }
    }
}
