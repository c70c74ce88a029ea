using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraReports.UI;
using ElvoVel.BaseReport;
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

            report.ShowEstimatedHours = false;
            List<string> lines = Lines(report);

            Assert.Contains(lines, l => l.Contains("Ola Olsen"));
            Assert.DoesNotContain(lines, l => l.Contains("937"));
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
            Assert.Contains("Feilnummer: | 17", lines);
            Assert.Contains("Feil: | Lekkasje ved ventil", lines);
            Assert.Contains("Feilårsak: | Slitasje", lines);
            Assert.Contains("Feilrettingsjobb: | Ja", lines);
            // Fields without value leave their rows out, and so does a list without items.
            Assert.DoesNotContain(lines, l => l.StartsWith("Korrigerende tiltak:"));
            Assert.DoesNotContain("Dokumenter", lines);
            Assert.Contains("Flens.jpg", lines);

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
            table.Rows.Add(12m, "Sprekk", "J", "-1", "N", DBNull.Value, new DateTime(2024, 5, 2));

            Defect defect = table.ToList<Defect>(DatabaseMappings.DefectMapping()).Single();

            Assert.Equal(12, defect.ID);
            Assert.Equal("Sprekk", defect.Name);
            Assert.True(defect.Corrected);
            Assert.True(defect.GoalDefectJob);
            Assert.False(defect.GoalCorrectiveActions);
            Assert.Equal(0, defect.DownTime);
            Assert.Equal(new DateTime(2024, 5, 2), defect.DefectDate);
            Assert.Same(table.Rows[0], defect.RelatedDataRow);
        }

        [Fact]
        public void AValueOfTheWrongTypeLeavesThePropertyAtItsDefault()
        {
            DataTable table = new DataTable();
            table.Columns.Add("objectid", typeof(int));
            table.Columns.Add("dato", typeof(string));
            table.Rows.Add(5, "ikke en dato");

            Defect defect = table.ToList<Defect>(DatabaseMappings.DefectMapping()).Single();

            Assert.Equal(5, defect.ID);
            Assert.Null(defect.DefectDate);
        }
    }
}
