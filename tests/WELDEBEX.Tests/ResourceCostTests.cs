/*
 * Checks how an object's resource cost splits into incurred, planned and ordered amounts, using a
 * real database connection. The constructor creates the database and connection once per process.
 * Before every test it sets the active connection, mutes user messages and recreates both tables
 * with fixed rows. Jobs 1 to 3 belong to object 90 and job 4 to object 91.
 */
using JTDBConn;
using JTUserMessage;
using NordeNia;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>
    /// Kostnadene på et objekt (utstyrsbildets påløpt/planlagt/bestilt), mot databasen.
    /// </summary>
    public class ResourceCostTests
    {
        private static cDBConn conn;

        public ResourceCostTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists weldebex_tests");
                conn = new cDBConn("dravoria", "WELDEBEX_TESTS", "dravoria", "Oracle.NET", "Oracle");
            }
            cActiveConn.ActiveConn = conn;
            cUserMessage.SuppressMessages = true;
            Table("t24jobb_historikk", "objectid number, objid number, systemstatus varchar2(1), konto varchar2(20), bestilling varchar2(20), plan_dato date, pabegynt_dato date",
                "1, 90, 'L', 'K1', null, null, null", "2, 90, 'P', 'K1', 'J', date '2026-05-01', null",
                "3, 90, null, 'K1', null, date '2026-06-01', null", "4, 91, 'L', 'K1', null, null, null");
            Table("t135ressurser", "objectid number, restype varchar2(1), konto varchar2(20), dato date, timer number, timer_est number, antall number, antall_est number, pris number",
                "1, 'P', null, date '2026-02-01', 2, 8, null, null, 100", "1, 'R', null, date '2026-02-01', null, null, 3, 1, 10",
                "1, 'P', null, date '2025-02-01', 4, null, null, null, 100", "2, 'P', null, null, null, 5, null, null, 100",
                "3, 'D', null, null, null, null, null, 1, 70", "4, 'P', null, date '2026-02-01', 9, null, null, null, 100");
        }

        /// <summary>
        /// Fails the test unless the statement reports "OK". The affected row count is not checked.
        /// </summary>
        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(conn, "insert into " + name + " values (" + row + ")");
        }

        [Fact]
        public void CostSplitsIntoIncurredPlannedAndOrdered()
        {
            // Incurred cost comes from job 1: 2 hours × 100 plus 3 units × 10 = 230. Its row from
            // the previous year and job 4 on object 91 are left out, and account K2 matches no
            // job.
            Assert.Equal(230, cFunctions.GetAccResourceUseIncurredForObject(conn, "2026", "90", "K1", false, false, false, false, false, true, true));
            Assert.Equal(0, cFunctions.GetAccResourceUseIncurredForObject(conn, "2026", "90", "K2", false, false, false, false, false, true, true));
            // The expected planned cost fits jobs 2 and 3 only: 5 estimated hours × 100 plus 1
            // estimated unit × 70 = 570. Clearing the second and third flags drops the 70. The
            // ordered cost fits job 2 alone, the one with bestilling set.
            Assert.Equal(570, cFunctions.GetAccResourceUsePlannedForObject(conn, "2026", "90", "K1", true, true, true, true, true, false, false));
            Assert.Equal(500, cFunctions.GetAccResourceUsePlannedForObject(conn, "2026", "90", "K1", true, false, false, true, true, false, false));
            Assert.Equal(500, cFunctions.GetAccResourceUseOrderedForObject(conn, "2026", "90", "K1", true, true, true, true, true, false, false));
        }
    }
}
