/*
 * Covers job plan date rules, staff hours left per day, report parameters read from criteria, full
 * equipment codes and the work order export line. All of these are calculations on values built in
 * the test, with no database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JobPlanGeneration;
using WELDEBEX;
using Xunit;

namespace WELDEBEX.Tests
{
    public class JobPlanDateTests
    {
        [Fact]
        public void MonthlyDatesAreCountedFromTheFirstDate()
        {
            // Each due date is counted from the first date, not from the previous one. A month-end
            // start therefore lands on the 29th in a leap February and returns to the 31st in
            // March; stepping from the previous date would drift to the 29th.
            List<DateTime> dates = JobPlanDates.DueDates(new DateTime(2024, 1, 31), 1, "MND", new DateTime(2024, 4, 30));

            Assert.Equal(new[] { new DateTime(2024, 1, 31), new DateTime(2024, 2, 29), new DateTime(2024, 3, 31), new DateTime(2024, 4, 30) }, dates);
        }

        [Fact]
        public void WeeksAndYearsStepByTheirLength()
        {
            Assert.Equal(new DateTime(2024, 1, 15), JobPlanDates.AddInterval(new DateTime(2024, 1, 1), 2, "U"));
            // Two weeks add 14 days. Three years from a leap day end on the 28th, because the
            // target year has no leap day. A start after the end gives no dates.
            Assert.Equal(new DateTime(2027, 2, 28), JobPlanDates.AddInterval(new DateTime(2024, 2, 29), 3, "Å"));
            Assert.Empty(JobPlanDates.DueDates(new DateTime(2025, 1, 1), 1, "D", new DateTime(2024, 12, 31)));
        }

        [Fact]
        public void UnknownUnitOrZeroIntervalIsRefused()
        {
            Assert.Throws<ArgumentException>(() => JobPlanDates.AddInterval(DateTime.Today, 1, "X"));
            Assert.Throws<ArgumentException>(() => JobPlanDates.DueDates(DateTime.Today, 0, "D", DateTime.Today.AddDays(5)));
        }
    }

    public class StaffHoursTests
    {
        [Fact]
        public void AvailableHoursSubtractBookedHoursAndGiveWeekendsNone()
        {
            DataTable booked = new DataTable();
            booked.Columns.Add("person_k", typeof(string));
            booked.Columns.Add("dato", typeof(DateTime));
            booked.Columns.Add("timer", typeof(double));
            booked.Rows.Add("P1", new DateTime(2024, 6, 7, 8, 0, 0), 3.0);
            booked.Rows.Add("P1", new DateTime(2024, 6, 7), 2.0);
            booked.Rows.Add("P2", new DateTime(2024, 6, 7), 9.0);

            // Returns one row per person and day, grouped person by person, so 2 people over 2
            // days give 4 rows. A booking with a time of day still counts for that day, weekends
            // get 0, and overbooking stops at 0.
            DataTable dt = cJobPlan.AvailableHours(booked, new DateTime(2024, 6, 7), new DateTime(2024, 6, 8), new List<string> { "P1", "P2" }, 7.5);

            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal(2.5, dt.Rows[0]["timer"]);   // fredag: 7,5 - 3 - 2
            Assert.Equal(0.0, dt.Rows[1]["timer"]);   // lørdag
            Assert.Equal(0.0, dt.Rows[2]["timer"]);   // overbooket fredag gir 0, ikke minus
        }
    }

    public class ReportAndCodeTests
    {
        private static cObject.PanQuery Q(string field, string value)
        {
            cObject.PanQuery q = new cObject.PanQuery();
            q.fieldname = field;
            q.fieldvalue = value;
            return q;
        }

        [Fact]
        public void ReportParametersComeFromTheCriteriaByName()
        {
            // Criteria are matched by name regardless of case. A value that is not a date leaves
            // the Exist flag false, J and N become true and false, and unset parameters get "" or
            // "%".
            cReportParams p = new cReportParams(new ArrayList { Q("fradato", "2024-02-01"), Q("TilDato", "ikke dato"), Q("OmradeNivaa", "2") },
                new ArrayList { Q("InklPlanAO", "J"), Q("InklUtfAO", "N") });

            Assert.True(p.FraDatoExist);
            Assert.Equal(new DateTime(2024, 2, 1), p.FraDato);
            Assert.False(p.TilDatoExist);
            Assert.True(p.InklPlanAO);
            Assert.False(p.InklUtfAO);
            Assert.Equal(2, p.OmradeNivaa);
            Assert.Equal("", p.Prosjekt);
            Assert.Equal("%", p.OmradeListe);
        }

        [Fact]
        public void FullEquipmentCodeSkipsEmptyAndDotLevels()
        {
            string[] codes = { "A", "10", ".", "", "3", "", "", "", "", "", "navn" };

            // Levels that are empty or a dot are skipped, and the rest are joined with dots. The
            // eleventh entry is not part of the code.
            Assert.Equal("A.10.3", cCommonSQL.CreateFullEquipmentcode(codes));
        }

        [Fact]
        public void WorkOrderExportLineHasFixedColumnsAndNoExtraSeparators()
        {
            DataTable dt = new DataTable("t24jobb_historikk");
            dt.Columns.Add("objectid", typeof(int));
            dt.Columns.Add("navn", typeof(string));
            dt.Columns.Add("pabegynt_dato", typeof(DateTime));
            DataRow dr = dt.Rows.Add(77, "Bytt filter; hall A", new DateTime(2024, 3, 5));

            // Semicolons inside the name become commas, so they cannot split the line. The date is
            // written as year-month-day.
            Assert.Equal("77;;Bytt filter, hall A;;;;2024-03-05", cIntegrationVisma.WorkOrderLine(dr));
        }
    }
}
