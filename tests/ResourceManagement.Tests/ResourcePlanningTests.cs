/*
 * Integration tests of the resource-planning view models and the singleton
 * ResourceManagementController, run against a MariaDB test database. The constructor runs for
 * every test, but the static db field makes the table build happen only once. That build creates
 * rm_tests through the main database and rebuilds each table from a column list and literal rows.
 * It then points the shared cActiveConn at the database and initializes the controller with the
 * handler. Tests that write restore the rows in finally, so every other test sees the same
 * fixture.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using CommonLibraries.DatabaseManager;
using JTDBConn;
using ResourceManagement;
using WELDEBEX.Repository;
using Xunit;

namespace ResourceManagement.Tests
{
    /// <summary>
    /// The controller is one instance for the process, so every test works on the unit VED in the
    /// test database rm_tests (on the stand-in of db/start-standin.sh), loaded once. A failed
    /// database call would show a message box, so every call here must succeed.
    /// </summary>
    public class ResourcePlanningTests
    {
        // Monday 3 June 2024 to Sunday 9 June 2024.
        private static readonly cJobTimeInterval Week = new cJobTimeInterval(new DateTime(2024, 6, 3), new DateTime(2024, 6, 9));
        /// <summary>
        /// Null until the first constructor run, and the guard that makes the setup one-time.
        /// </summary>
        private static DatabaseHandler db;

        public ResourcePlanningTests()
        {
            if (db != null)
                return;
            // rm_tests is created through a connection to the main database, since it may not
            // exist yet.
            Run(new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists rm_tests");
            db = new DatabaseHandler("dravoria", "RM_TESTS", "dravoria", "Oracle.NET", "Oracle");
            cActiveConn.ActiveConn = new cDBConn("dravoria", "RM_TESTS", "dravoria", "Oracle.NET", "Oracle");
            // Each Table call drops and recreates the table, and each row string is a SQL literal
            // list inserted as it stands.
            Table("jtparameters", "parametername varchar2(50), parametervalue varchar2(50)", "'StaffSchedulerGrouping', '1'");
            Table("t23jobb_kategori", "jobbkat_k varchar2(10), beskrivelse_no varchar2(50), status varchar2(1)", "'VED', 'Vedlikehold', null");
            Table("jtjobbstatusnavn", "kode varchar2(10), beskrivelse_no varchar2(50)", "'A', 'Aktiv'", "'B', 'Bestilt'");
            // GML has status "P" and is expected to be left out of the active categories.
            Table("t41personell_kategori", "perskat_k varchar2(10), beskrivelse_no varchar2(50), pris number(10), intern_time number(10), status varchar2(1)",
                "'EL', 'Elektriker', 1, 1, null", "'RR', 'Rørlegger', 1, 1, null", "'GML', 'Gammel', 1, 1, 'P'");
            // PER belongs to unit BYGG, not VED, and only OLA has a user id.
            Table("t146person", "person_k varchar2(10), person_t varchar2(50), firma_k varchar2(10), avd varchar2(10), pers_kat varchar2(10), brukerid varchar2(10)",
                "'OLA', 'Ola Nordmann', 'INTERN', 'VED', 'EL', 'OLAN'", "'KARI', 'Kari Holm', 'INTERN', 'VED', 'RR', null", "'PER', 'Per Lund', 'INTERN', 'BYGG', 'EL', null");
            // Order 101 has a history row in the week, so it is planned. 102 has none, so it is
            // open. 103 has systemstatus "L" and is expected to be left out.
            Table("t100jobbplan", "objectid number(10), jobb_unik_id number(10), overskrift varchar2(50), forfdato date, ferdig_dato date, "
                + "k1_n varchar2(20), k2_n varchar2(20), k3_n varchar2(20), k4_n varchar2(20), k5_n varchar2(20), k6_n varchar2(20), k7_n varchar2(20), k8_n varchar2(20), "
                + "prioritet varchar2(5), omstendig_k1 varchar2(10), altjobb_k varchar2(10), varighet number(5), status_k varchar2(5), utstyr_n varchar2(50), "
                + "js_objectid number(10), jobbspes_k varchar2(10), objid number(10), ansv_utforelse varchar2(50), utf_avd varchar2(10), systemstatus varchar2(1)",
                "101, 101, 'Pumpeservice', date '2024-06-03', date '2024-06-05', 'Anlegg', null, null, null, null, null, null, null, '1', null, null, 2, 'A', 'Pumpe 1', 7, 'PS', 500, 'Per Lund', 'VED', null",
                "102, 102, 'Takrenner', date '2024-06-04', null, null, null, null, null, null, null, null, null, '2', null, null, 1, 'B', 'Tak', 8, 'TR', 600, null, 'VED', null",
                "103, 103, 'Avsluttet', date '2024-06-04', null, null, null, null, null, null, null, null, null, '2', null, null, 1, 'A', 'Tak', 8, 'TR', 600, null, 'VED', 'L'");
            // History 101 is in planned status "K" in series 7 and has a responsible person. 104,
            // in series 8 and dated before the query date, has none.
            Table("t24jobb_historikk", "objectid number(10), objid number(10), js_objectid number(10), jobbspes_k varchar2(10), navn varchar2(50), forf_dato date, plan_dato date, "
                + "ferdig_dato date, status_k varchar2(5), ansv_utforelse varchar2(50), plannedstatus varchar2(1), jobb_unik_id number(10), opprettet_av varchar2(20), opprettet_dato date, systemstatus varchar2(1), mwoweekplan_code varchar2(10)",
                "101, 500, 7, 'PS', 'Pumpeservice', date '2024-06-03', date '2024-06-03', date '2024-06-05', 'A', 'Per Lund', 'K', 101, null, null, null, 'UKE'",
                "104, 600, 8, 'TR', 'Takrenner', date '2024-06-01', date '2024-06-01', null, 'A', null, null, 104, null, null, null, 'UKE'");
            Table("programtekster", "kode varchar2(50), tekst_no varchar2(200)");
            // Needs for order 101: EL 10 hours for 2 resources and RR 4 hours for 1. Order 102
            // needs EL 3 hours.
            Table("t135ressurser", "objectid number(10), restype varchar2(1), kode varchar2(10), timer_est number(10,2), antall_est number(10,2)",
                "101, 'P', 'EL', 10, 2", "101, 'P', 'RR', 4, 1", "102, 'P', 'EL', 3, 1");
            // Booked hours on order 101: OLA 4 and 3 on the first two days and PER 2 on the third.
            // Both are EL people.
            Table("t219person_timer", "objectid number(10), firma_k varchar2(10), person_k varchar2(10), startdate date, enddate date, dayofwork date, timer_est number(10,2)",
                "101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-03', 4",
                "101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-04', 3",
                "101, 'INTERN', 'PER', date '2024-06-03', date '2024-06-05', date '2024-06-05', 2");
            // Runs after the table build, because start-up is expected to load categories,
            // statuses and units from these tables.
            ResourceManagementController.Instance.InitializeResourceManagementController(db);
        }

        private static void Run(DatabaseHandler conn, string sql)
        {
            int rows = 0;
            conn.NewNonQueryCommand(sql);
            Assert.Equal("OK", conn.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            // Dropping first makes every run start from only the listed rows.
            Run(db, "drop table if exists " + name);
            Run(db, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(db, "insert into " + name + " values (" + row + ")");
        }

        private static ObservableCollection<cJobWorkOrder> Planned()
        {
            // Loads the unit's resources before the work orders. Every test here keeps that order.
            new ResourceAvailabilityViewModel().InitializeResources("VED");
            WorkOrderViewModel workOrders = WorkOrderViewModel.Create();
            workOrders.InitializePlannedWorkOrders("VED", Week);
            return workOrders.PlannedWorkOrders;
        }

        [Fact]
        public void StartUpLoadsActiveCategoriesWithColoursAndStatusNames()
        {
            ResourceManagementController controller = ResourceManagementController.Instance;

            cJobPersonellCategory el = controller.PersonellCategories.Single(c => c.ObjectId == "EL");
            Assert.Equal("Elektriker", el.Description);
            // Colours are handed out by the controller, and Azure is the colour EL is expected to
            // get.
            Assert.Equal(System.Windows.Media.Colors.Azure, el.Color);
            Assert.DoesNotContain(controller.PersonellCategories, c => c.ObjectId == "GML");
            Assert.Equal("Bestilt", controller.StatusDictionary["B"]);
            Assert.Equal("Vedlikehold", controller.GetAllActiveUnits()["VED"]);
            // The lowercase user id "olan" is expected to match OLAN in t146person, and so unit
            // VED.
            NordeNia.cStartData.JTUser = "olan";
            Assert.Equal("VED", controller.GetUnitFromUserID());
        }

        [Fact]
        public void PlannedWorkOrderMergesNeedsAndTasksAndSumsAllocatedHours()
        {
            // Only 101 has a history row in the week, so it is the single planned order.
            cJobWorkOrder wo = Planned().Single();

            Assert.Equal("101", wo.UniqueId);
            Assert.Equal("Aktiv", wo.StatusName);
            Assert.Equal("K", wo.PlannedStatus);
            Assert.Equal("Anlegg", wo.Organization);
            // Per is in another unit: found by name as responsible, marked "*".
            Assert.Equal("PER", wo.ResponsibleForWorkDone.Id);
            Assert.Equal("*", wo.ResponsibleForWorkDone.IsFromAnotherDepartment);
            // Each task comes in a row per need (EL, RR), but is taken once.
            Assert.Equal(3, wo.Tasks.Count);
            cJobResourceNeed el = wo.ResourcesNeeded.Single(n => n.PersonellCategory.ObjectId == "EL");
            Assert.Equal(10m, el.NumberOfHours);
            Assert.Equal(2m, el.NumberOfResources);
            Assert.Equal(9m, el.NumberOfHoursAllocated);   // Ola 4 + 3, Per 2
            // RR gets no allocated hours, since every booking belongs to an EL person.
            Assert.Equal(0m, wo.ResourcesNeeded.Single(n => n.PersonellCategory.ObjectId == "RR").NumberOfHoursAllocated);

            // Recomputing gives the same 9 hours, so loading and updating agree and nothing is
            // counted twice.
            ResourceManagementController.Instance.UpdateAllocatedWorkHours(wo);
            Assert.Equal(9m, el.NumberOfHoursAllocated);
        }

        [Fact]
        public void OpenWorkOrdersLeaveOutPlannedAndClosedOnes()
        {
            WorkOrderViewModel workOrders = WorkOrderViewModel.Create();
            new ResourceAvailabilityViewModel().InitializeResources("VED");
            workOrders.InitializePlannedWorkOrders("VED", Week);
            workOrders.GetAllWorkOrdersFromDatabase("VED", Week);

            // 102 is the only open order: 101 is planned and 103 is closed.
            cJobWorkOrder open = workOrders.WorkOrders.Single();
            Assert.Equal("102", open.UniqueId);
            // With no plan date, start and end are expected to be equal.
            Assert.Equal(open.StartDateTime, open.EndDateTime);
            Assert.Empty(open.Tasks);
        }

        [Fact]
        public void AvailabilityIsWorkingHoursLessBookedHoursPerDay()
        {
            ResourceAvailabilityViewModel model = new ResourceAvailabilityViewModel();
            model.InitializeResources("VED");
            model.InitializeResourceAvailabilities("VED", Week);

            cJobResourceAvailability ola = model.ResourceAvailabilities.Single(a => a.Resource.Id == "OLA");
            // Only VED's two people are listed, since PER is in another unit.
            Assert.Equal(2, model.ResourceAvailabilities.Count);
            // Keys are DateTime.ToString() in the current culture, so lookups must format dates
            // the same way. A day is 7 working hours less bookings: 7 − 4 = 3 on the first day and
            // 7 − 3 = 4 on the second. The Saturday gives 0.
            Assert.Equal(3m, ola.AvailabilityForDates[new DateTime(2024, 6, 3).ToString()].AvailableTime);
            Assert.Equal(4m, ola.AvailabilityForDates[new DateTime(2024, 6, 4).ToString()].AvailableTime);
            Assert.Equal(0m, ola.AvailabilityForDates[new DateTime(2024, 6, 8).ToString()].AvailableTime);

            // A person from another unit joins with the default day, less his booked hours.
            Planned();
            model.UpdateResourceAvailabilitiesWithNewResources(Week, new List<string> { "PER" });
            cJobResourceAvailability per = model.ResourceAvailabilities.Single(a => a.Resource.Id == "PER");
            Assert.Equal(5m, per.AvailabilityForDates[new DateTime(2024, 6, 5).ToString()].AvailableTime);
        }

        [Fact]
        public void ExtendingTheIntervalAddsItsDaysAndNoOrderTwice()
        {
            new ResourceAvailabilityViewModel().InitializeResources("VED");
            WorkOrderViewModel workOrders = WorkOrderViewModel.Create();
            workOrders.InitializePlannedWorkOrders("VED", Week);
            // Extending over the same week must not add order 101 a second time.
            workOrders.ExtendPlannedWorkOrderCollection("VED", Week);
            Assert.Single(workOrders.PlannedWorkOrders);

            ResourceAvailabilityViewModel model = new ResourceAvailabilityViewModel();
            model.InitializeResources("VED");
            model.InitializeResourceAvailabilities("VED", new cJobTimeInterval(Week.StartTime, Week.StartTime));
            // A one-day interval extended by the next two days gives three entries in date order:
            // 3, 4 and the unbooked 7.
            model.ExtendExistingResourceCollection("VED", new cJobTimeInterval(Week.StartTime.AddDays(1), Week.StartTime.AddDays(2)));
            Dictionary<string, cJobAvailability> ola = model.ResourceAvailabilities.Single(a => a.Resource.Id == "OLA").AvailabilityForDates;
            Assert.Equal(new[] { 3m, 4m, 7m }, ola.Values.Select(a => a.AvailableTime));
        }

        [Fact]
        public void EarlierJobsOfTheSeriesWithoutPersonsAreReported()
        {
            ResourceManagementController controller = ResourceManagementController.Instance;
            // Series 7's earlier job has a responsible person. Series 8's job 104 lies before the
            // date and has none.
            Assert.False(controller.DoesEarlierNotPlannedJobsExistForWOS("7", "UKE", new DateTime(2024, 6, 10)));
            Assert.True(controller.DoesEarlierNotPlannedJobsExistForWOS("8", "UKE", new DateTime(2024, 6, 10)));
        }

        [Fact]
        public void SavingWritesStatusDatesAndTasksOfTheWorkOrder()
        {
            cJobWorkOrder wo = Planned().Single();
            // Status, planned status and the task list change. Dropping PER's task leaves only
            // OLA's two days to be written.
            wo.Status = "B";
            wo.PlannedStatus = "A";
            wo.Tasks.RemoveAll(t => t.Resource.Id == "PER");

            Dictionary<string, string> saved = ResourceManagementController.Instance.SaveAllWorkOrdersAndResources(new Collection<cJobWorkOrder> { wo });
            try
            {
                // Order 101 is expected back under its own unique id, as both key and value.
                Assert.Equal("101", saved["101"]);
                DataTable job = db.GetDataTable("select status_k, plannedstatus from t24jobb_historikk where objectid = 101");
                Assert.Equal("B", job.Rows[0]["status_k"].ToString());
                Assert.Equal("A", job.Rows[0]["plannedstatus"].ToString());
                DataTable tasks = db.GetDataTable("select person_k, timer_est from t219person_timer where objectid = 101 order by dayofwork");
                Assert.Equal(new[] { "OLA", "OLA" }, tasks.Rows.Cast<DataRow>().Select(r => r["person_k"].ToString()));
                // In dayofwork order, the second row is OLA's 3 hours.
                Assert.Equal(3m, Convert.ToDecimal(tasks.Rows[1]["timer_est"]));
            }
            finally
            {
                // Restores the original status and booked hours so that later tests see the
                // fixture again.
                Run(db, "update t24jobb_historikk set status_k = 'A', plannedstatus = 'K' where objectid = 101");
                Run(db, "delete from t219person_timer where objectid = 101");
                Run(db, "insert into t219person_timer values (101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-03', 4)");
                Run(db, "insert into t219person_timer values (101, 'INTERN', 'OLA', date '2024-06-03', date '2024-06-05', date '2024-06-04', 3)");
                Run(db, "insert into t219person_timer values (101, 'INTERN', 'PER', date '2024-06-03', date '2024-06-05', date '2024-06-05', 2)");
            }
        }

        [Fact]
        public void ResourceOverviewListsOrdersWhereThePersonWorksOrIsResponsible()
        {
            ObservableCollection<cJobWorkOrder> planned = Planned();
            // An order with no tasks and no responsible person must not be listed.
            cJobWorkOrder other = new cJobWorkOrder { UniqueId = "9" };
            planned.Add(other);
            ResourceOverviewViewModel overview = ResourceOverviewViewModel.Create();

            overview.InitializeModel(ResourceManagementController.Instance.Resources["PER"], planned);

            // PER is both responsible for 101 and booked on it, yet the order is listed once.
            Assert.Equal("101", overview.WorkOrdersForResource.Single().UniqueId);
        }

        [Fact]
        public void WeekHeadingSpansTheYearEnd()
        {
            WeekNumberAndDateManager manager = new WeekNumberAndDateManager();
            List<string> changed = new List<string>();
            manager.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // A Monday-to-Sunday week that crosses into the new year is headed "Uke 1".
            manager.MakeWeekNumberHeading(new cJobTimeInterval(new DateTime(2024, 12, 30), new DateTime(2025, 1, 5)));
            // The same interval a second time raises no further PropertyChanged, so only two names
            // are recorded.
            manager.MakeWeekNumberHeading(new cJobTimeInterval(new DateTime(2024, 12, 30), new DateTime(2025, 1, 5)));

            Assert.Equal("Uke 1", manager.WeekNumberHeading);
            Assert.Equal(new[] { "WeekNumberHeading", "DateHeading" }, changed);
        }
    }
}
