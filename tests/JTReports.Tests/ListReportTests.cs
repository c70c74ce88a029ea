/*
 * Checks list reports made by cJTReports.GenerateReport and the sort clause that
 * cJTReports.BuildSortOrder derives from the sort choices. Q builds the PanQuery entries both of
 * them take: entries with an empty validatetype act as criteria, "SORT" entries carry a priority
 * and a direction, and "CHB" entries carry a check box value.
 */
using System.Collections;
using System.Collections.Generic;
using JTDBConn;
using WELDEBEX;
using Xunit;

namespace JTReports.Tests
{
    /// <summary>A list report that GenerateReport builds, on a database of its own.</summary>
    [Collection("cActiveConn")]
    public class ListReportTests
    {
        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        private static cObject.PanQuery Q(string validate, string name, string value)
        {
            // Sort entries get field type COMBOBOX_NODB and all others TEXT, and the field text
            // repeats the column name.
            return new cObject.PanQuery { validatetype = validate, fieldtype = validate == "SORT" ? "COMBOBOX_NODB" : "TEXT", fieldname = name, fieldtext = name, fieldvalue = value };
        }

        [Fact]
        public void BacklogListsOpenOrdersOfTheCriteriaInTheChosenOrderAndColumns()
        {
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists jtreports_list");
            cDBConn conn = new cDBConn("dravoria", "JTREPORTS_LIST", "dravoria", "Oracle.NET", "Oracle");
            Run(conn, "drop table if exists t24jobb_historikk");
            Run(conn, "create table t24jobb_historikk (objectid number(10), objid number(10), navn varchar2(50), status_k varchar2(10), systemstatus varchar2(2), jobbkat_k varchar2(10), plan_dato date, forf_dato date)");
            // Four jobs on one object: rows 1 and 2 are open DRIFT jobs, row 3 has systemstatus
            // 'L', and row 4 is in category BYGG, so only rows 1 and 2 are expected in the
            // backlog.
            Run(conn, "insert into t24jobb_historikk values (1, 9, 'Skift filter', 'ST1', null, 'DRIFT', null, date '2026-01-10'), (2, 9, 'Smør lager', 'ST2', 'P', 'DRIFT', null, date '2026-03-01'), " +
                "(3, 9, 'Lukket jobb', 'ST3', 'L', 'DRIFT', null, date '2026-02-01'), (4, 9, 'Annen avdeling', 'ST4', null, 'BYGG', null, date '2026-02-01')");
            cActiveConn.ActiveConn = conn;

            // The criterion value is lower-case 'drift' while the data holds 'DRIFT', so the match
            // has to ignore case. forf_dato descending puts row 2 (March) before row 1 (January),
            // and status_k set to "N" leaves the status column out.
            cJTReportTemplet rep = cJTReports.GenerateReport("RAP_BLOG", "Etterslep", new ArrayList { Q("", "jobbkat_k", "drift") },
                new ArrayList { Q("SORT", "forf_dato", "1 DESC"), Q("CHB", "status_k", "N") });
            IList<string> lines = rep.CreateDocument();

            Assert.True(lines.IndexOf("Smør lager") > -1 && lines.IndexOf("Smør lager") < lines.IndexOf("Skift filter"));
            Assert.DoesNotContain("Lukket jobb", lines);
            Assert.DoesNotContain("Annen avdeling", lines);
            Assert.DoesNotContain("ST1", lines);
            // An unknown report code gives null, not an empty report.
            Assert.Null(cJTReports.GenerateReport("UKJENT", "", null, null));
        }

        [Fact]
        public void SortOrderTakesTheLastPriorityAndSkipsAnEmptySortChoice()
        {
            ArrayList include = new ArrayList();
            ArrayList group = new ArrayList();

            // "navn 1 ASC" gives "navn ASC", objid with an empty value is skipped, and "forf_dato
            // 3 DESC" gives "forf_dato DESC"; the priority number is dropped, and the parts are
            // joined by ", " after " order by ".
            string order = cJTReports.BuildSortOrder(new ArrayList { Q("SORT", "navn", "1 ASC"), Q("SORT", "objid", ""), Q("SORT", "forf_dato", "3 DESC") }, ref include, ref group);

            Assert.Equal(" order by navn ASC, forf_dato DESC", order);
        }
    }
}
