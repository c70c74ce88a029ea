/*
 * Tests the DevExpress work order and defect reports, the loading of work orders from a database,
 * and the mapping of data rows to defects. Report tests build their models by hand with a handler
 * whose connection never opens, export the report as text and search its lines. Options such as
 * ShowEstimatedHours and ShowImages are set between construction and export. The database tests
 * share one connection in db, whose tables DatabaseWithOrders fills on first use. They check the
 * related-order walk, which runs under a timeout, and the template and planned-job lists with
 * their resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraReports.UI;
using ElvoVel.BaseReport;
using ElvoVel.WorkOrderReport.Controller;
using ElvoVel.Model.DefectModels;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using Xunit;

namespace ElvoVel.Tests
{
    public class ReportTests
    {
        // SQL Server provider with no database named: the connection never opens, so every look-up
        // of the report handler reads no rows and falls back to its default text.
        private static WorkOrderReportDatabaseHandler NoServerHandler()
        {
            return new WorkOrderReportDatabaseHandler(new DatabaseHandler("", "", "", "SQLServer", "SQLServer"));
        }

        /// <summary>
        /// Exports the report as text and splits on Environment.NewLine, keeping empty lines so
        /// that lines[0] is the report's first line.
        /// </summary>
        private static List<string> Lines(XtraReport report)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                report.ExportToText(stream);
                return Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToList();
            }
        }

        private static DravoRiaWorkOrder PumpCheck(WorkOrderReportDatabaseHandler handler)
        {
            // Each nested object gets the same handler, because each does its own look-ups through
            // it.
            return new DravoRiaWorkOrder
            {
                WorkOrderReportDatabaseHandler = handler,
                ID = 7,
                JobCode = "PM",
                JobNumber = 42,
                Name = "Pumpesjekk",
                SystemStatus = "O",
                ExecutingPerson = "Kari Nordmann",
                Equipment = new BaseReport.EquipmentModels.EquipmentItem { EquipmentLevel = 1 },
                Persons = new List<WorkOrderPerson>
                {
                    new WorkOrderPerson { WorkOrderReportDatabaseHandler = handler, Name = "Ola Olsen", HoursEstimated = 937 }
                },
                Tasks = new List<WorkOrderTasks>
                {
                    new WorkOrderTasks { WorkOrderReportDatabaseHandler = handler, Name = "Sjekk pakninger" }
                }
            };
        }

        [Fact]
        public void WorkOrderReportPrintsEachWorkOrderWithItsLists()
        {
            WorkOrderReportDatabaseHandler handler = NoServerHandler();
            var report = new View.WorkOrderViews.WorkOrderReport(new List<DravoRiaWorkOrder> { PumpCheck(handler) }, handler);

            List<string> lines = Lines(report);

            // A work order not yet released (system status O) is marked across the report.
            Assert.Equal("*** IKKE KLAR FOR UTFØRELSE ***", lines[0]);
            Assert.Contains(lines, l => l.Contains("PM - Pumpesjekk - 42"));
            Assert.Contains(lines, l => l.Contains("Kari Nordmann"));
            Assert.Contains(lines, l => l.Contains("Ola Olsen") && l.Contains("937"));
            Assert.Contains(lines, l => l.Contains("Sjekk pakninger"));
        }

        [Fact]
        public void HiddenEstimatesLeaveTheEstimatedHoursOut()
        {
            WorkOrderReportDatabaseHandler handler = NoServerHandler();
            var report = new View.WorkOrderViews.WorkOrderReport(new List<DravoRiaWorkOrder> { PumpCheck(handler) }, handler);

            // Set after construction but before export, and the export honours it.
            report.ShowEstimatedHours = false;
            List<string> lines = Lines(report);

            Assert.Contains(lines, l => l.Contains("Ola Olsen"));
            Assert.DoesNotContain(lines, l => l.Contains("937"));
        }

        /// <summary>
        /// Shared by all the database tests and built once. The lazy set-up below takes no lock,
        /// relying on the tests of one class running one at a time.
        /// </summary>
        private static DatabaseHandler db;

        // Work orders, templates and planned jobs in the test database elvovel_tests (on the
        // stand-in of db/start-standin.sh), loaded once.
        private static WorkOrderReportDatabaseHandler DatabaseWithOrders()
        {
            if (db == null)
            {
                Run(new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists elvovel_tests");
                db = new DatabaseHandler("dravoria", "ELVOVEL_TESTS", "dravoria", "Oracle.NET", "Oracle");
                // Table drops and recreates each table, so every first use starts from exactly
                // these rows.
                Table("utstyr", "objid number(10), navn varchar2(50), k1 varchar2(10), k2 varchar2(10), k3 varchar2(10), k4 varchar2(10), k5 varchar2(10), k6 varchar2(10), " +
                    "k7 varchar2(10), k8 varchar2(10), k9 varchar2(10), k10 varchar2(10), nivaa number(2), kategori varchar2(1), utstyr_k varchar2(10)",
                    "500, 'Pumpe', 'P1', null, null, null, null, null, null, null, null, null, 1, 'U', 'P1'");
                Table("t243individ", "funksjon_objectid number(10), fabrikat varchar2(50), type_bet varchar2(50), serienr varchar2(50)");
                Table("t24jobb_historikk", "objectid number(10), objid number(10), js_objectid number(10), navn varchar2(50), status_k varchar2(5)",
                    "1, 500, null, 'Hovedjobb', 'A'", "2, 500, null, 'Deljobb', 'A'", "3, 500, null, 'Etterjobb', 'A'");
                // 1 and 2 list each other; 3 is related to 2 only.
                Table("t231jobb_rel", "a_objectid number(10), b_objectid number(10)", "1, 2", "2, 1", "2, 3");
                Table("t29jobb_spesifikasjon", "objectid number(10), objid number(10), ovskrift varchar2(50), omstendig_k1 varchar2(10), ansvarlig_person varchar2(50)",
                    "10, 500, 'Smøring', null, null", "11, 500, 'Filterskift', null, null");
                // Template 10 needs one EL resource, and template 11 needs RR and EL.
                Table("t186ant_js_ressurser", "objectid number(10), restype varchar2(1), kode varchar2(10), resnr number(5), timer number(10,2), antall number(10,2)",
                    "10, 'P', 'EL', 1, 2, 1", "11, 'P', 'RR', 1, 3, 1", "11, 'P', 'EL', 2, 1, 1");
                // Planned job 20 is made from template 11.
                Table("t100jobbplan", "objectid number(10), objid number(10), js_objectid number(10), overskrift varchar2(50), forfdato date, omstendig_k1 varchar2(10)",
                    "20, 500, 11, 'Filterskift', date '2024-06-03', null");
                Table("t135ressurser", "objectid number(10), restype varchar2(1), kode varchar2(10), ressnr number(5)");
            }
            return new WorkOrderReportDatabaseHandler(db);
        }

        private static void Run(DatabaseHandler handler, string sql)
        {
            int rows = 0;
            handler.NewNonQueryCommand(sql);
            Assert.Equal("OK", handler.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            // Uses the shared db, so db must be set before Table is called.
            Run(db, "drop table if exists " + name);
            Run(db, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(db, "insert into " + name + " values (" + row + ")");
        }

        [Fact]
        public void RelatedOrdersArePrintedAlongTheirRelationsAndOrdersThatListEachOtherOnce()
        {
            DatabaseWithOrders();
            // Only related work orders are turned on; hours, condition readings and related
            // documents are left out.
            Hashtable checkWhat = new Hashtable { { "RepPrintRelatedWorkOrders", true }, { "RepShowHours", false }, { "RepPrintConditionReadings", false }, { "RepPrintRelatedDocuments", false } };

            // Built on another thread with a 60-second limit, so endless following of orders 1 and
            // 2 fails the test instead of hanging it.
            Task<DravoRiaWorkOrderReportController> build = Task.Run(() => new DravoRiaWorkOrderReportController(new List<string> { "1" }, checkWhat, db));

            Assert.True(build.Wait(TimeSpan.FromSeconds(60)), "the report controller did not finish");
            // Order 1 leads to 2, and 2 leads back to 1 (already taken) and on to 3, so each order
            // appears once, in the order it was found.
            Assert.Equal(new[] { 1, 2, 3 }, build.Result.WorkOrders.Select(w => w.ID));
        }

        [Fact]
        public void TemplateAndPlannedJobListsWithoutAnIdGiveTheirRowsWithTheirOwnResources()
        {
            WorkOrderReportDatabaseHandler handler = DatabaseWithOrders();

            // A null id with a where text lists every matching template, here templates 10 and 11
            // of equipment 500.
            List<DravoRiaWorkOrder> templates = handler.GetWorkOrderTemplateList(null, " where j.objid = 500");

            Assert.Equal(new[] { 10, 11 }, templates.Select(w => w.ID).OrderBy(id => id));
            DravoRiaWorkOrder filters = templates.Single(w => w.ID == 11);
            // Template 11's two resource rows come back as one resource with the template's id,
            // holding both personnel codes.
            Assert.Equal(11, filters.Resources.Single().ID);
            Assert.Equal(new[] { "EL", "RR" }, filters.Resources.Single().Personnell.Select(p => p.Code).OrderBy(c => c));
            // The planned-job list finds job 20 through its template, 11.
            Assert.Equal(20, handler.GetWorkOrderInstanceList(null, " where j.js_objectid = 11").Single().ID);
        }

        [Fact]
        public void DefectReportPrintsEachDefectAndLeavesImagesOutWhenAsked()
        {
            var defect = new Defect
            {
                ID = 3,
                DefectNumber = 17,
                Name = "Lekkasje ved ventil",
                Comment = "Drypper fra flens",
                DefectCause = "Slitasje",
                GoalDefectJob = true,
                RelatedImages = new List<BaseReport.DocImage.ObjectImage> { new BaseReport.DocImage.ObjectImage { Name = "Flens.jpg" } },
                RelatedDocuments = new List<BaseReport.DocImage.ObjectDocument>()
            };
            var report = new View.DefectViews.DefectReport(new List<Defect> { defect }, null);

            List<string> lines = Lines(report);
            // The text export separates a row's cells with " | ".
            Assert.Contains("Feilnummer: | 17", lines);
            Assert.Contains("Feil: | Lekkasje ved ventil", lines);
            Assert.Contains("Feilårsak: | Slitasje", lines);
            // A true GoalDefectJob prints as "Ja".
            Assert.Contains("Feilrettingsjobb: | Ja", lines);
            // Fields without value leave their rows out, and so does a list without items.
            Assert.DoesNotContain(lines, l => l.StartsWith("Korrigerende tiltak:"));
            Assert.DoesNotContain("Dokumenter", lines);
            Assert.Contains("Flens.jpg", lines);

            // Only images are left out; the report is exported again with the new setting.
            report.ShowImages = false;
            Assert.DoesNotContain("Flens.jpg", Lines(report));
        }

        [Fact]
        public void DataRowsMapToDefectsByTheMappingRules()
        {
            DataTable table = new DataTable();
            table.Columns.Add("objectid", typeof(decimal));
            table.Columns.Add("navn", typeof(string));
            table.Columns.Add("rettet", typeof(string));
            table.Columns.Add("feiljobb", typeof(string));
            table.Columns.Add("korrtilt", typeof(string));
            table.Columns.Add("nedetid", typeof(decimal));
            table.Columns.Add("dato", typeof(DateTime));
            // "J" and "-1" both map to true, "N" maps to false, and a DBNull downtime maps to 0.
            table.Rows.Add(12m, "Sprekk", "J", "-1", "N", DBNull.Value, new DateTime(2024, 5, 2));

            Defect defect = table.ToList<Defect>(DatabaseMappings.DefectMapping()).Single();

            Assert.Equal(12, defect.ID);
            Assert.Equal("Sprekk", defect.Name);
            Assert.True(defect.Corrected);
            Assert.True(defect.GoalDefectJob);
            Assert.False(defect.GoalCorrectiveActions);
            Assert.Equal(0, defect.DownTime);
            Assert.Equal(new DateTime(2024, 5, 2), defect.DefectDate);
            // The mapped defect keeps a reference to the very row it was read from.
            Assert.Same(table.Rows[0], defect.RelatedDataRow);
        }

        [Fact]
        public void AValueOfTheWrongTypeLeavesThePropertyAtItsDefault()
        {
            DataTable table = new DataTable();
            table.Columns.Add("objectid", typeof(int));
            table.Columns.Add("dato", typeof(string));
            // The text in dato cannot become a date, so DefectDate stays null, while the ID in the
            // same row is still mapped.
            table.Rows.Add(5, "ikke en dato");

            Defect defect = table.ToList<Defect>(DatabaseMappings.DefectMapping()).Single();

            Assert.Equal(5, defect.ID);
            Assert.Null(defect.DefectDate);
        }
    }
}
