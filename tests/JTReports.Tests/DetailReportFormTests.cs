/*
 * Builds the detail report of DET_EQHIST through cJTDetailReportForm on a database of its own and
 * checks a selection that matches a row and one that matches none. The table is dropped and
 * refilled inside the test, and cActiveConn.ActiveConn is pointed at the new connection before the
 * form is built.
 */
using System.Collections;
using System.Collections.Generic;
using JTDBConn;
using WELDEBEX;
using Xunit;

namespace JTReports.Tests
{
    /// <summary>The detail report of a DET_ table with a selection, on a database of its own.</summary>
    [Collection("cActiveConn")]
    public class DetailReportFormTests
    {
        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        [Fact]
        public void DetailReportShowsTheSelectedRowsAndReportsAnEmptySelection()
        {
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists jtreports_det");
            cDBConn conn = new cDBConn("dravoria", "JTREPORTS_DET", "dravoria", "Oracle.NET", "Oracle");
            Run(conn, "drop table if exists det_eqhist");
            Run(conn, "create table det_eqhist (objectid number(10), utfort varchar2(50))");
            Run(conn, "insert into det_eqhist values (500, 'Skiftet pakning')");
            Run(conn, "insert into det_eqhist values (501, 'Smurt lager')");
            cActiveConn.ActiveConn = conn;

            // The PanQuery limits the report to objectid 500, and fieldtext gives the criterion
            // its shown name.
            cObject.PanQuery p = new cObject.PanQuery { fieldname = "objectid", fieldtext = "Utstyr", fieldvalue = "500" };
            // The form is built with "ReturnReport", and its report is then rendered through
            // DetReport.
            cJTDetailReportForm rep = new cJTDetailReportForm(conn, null, "ReturnReport", false, "DET_EQHIST", "Historikk",
                new ArrayList { p }, null, null, false);
            Assert.Equal("OK", rep.RepStatus);
            IList<string> lines = rep.DetReport.CreateDocument();
            Assert.Contains(lines, l => l.Contains("Historikk"));
            Assert.Contains("Skiftet pakning", lines);
            // Row 501 is left out, so the criterion acts as a filter on objectid.
            Assert.DoesNotContain(lines, l => l.Contains("Smurt lager"));

            // The same PanQuery object is changed and reused; with 502 no row matches.
            p.fieldvalue = "502";
            rep = new cJTDetailReportForm(conn, null, "MemoryStream", false, "DET_EQHIST", "Historikk", new ArrayList { p }, null, null, false);
            // With no matching row the status is not "OK", and in "MemoryStream" mode no PDF
            // stream is set.
            Assert.NotEqual("OK", rep.RepStatus);
            Assert.Null(rep.MSPdfFile);
        }
    }
}
