/*
 * Checks the work order handler against a database. It covers reading orders with plant, people,
 * tasks and attachments, building the report, turning codes into texts, reading the company logo,
 * refusing a non-numeric id and filling a data row for saving. The static connection and all
 * tables are created only by the first constructor call in a process, and later constructors only
 * set the active connection again. Data written by one test, such as the logo row, therefore stays
 * for the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using JTDBConn;
using WorkOrderModule.Controller;
using WorkOrderModule.Database;
using WorkOrderModule.Model;
using WorkOrderModule.View;
using Xunit;

namespace WorkOrderModule.Tests
{
    /// <summary>
    /// The handler keeps the first connection it finds in cActiveConn for the whole process, so
    /// every test sets it to the work order test database (on the stand-in of db/start-standin.sh)
    /// before the handler runs.
    /// </summary>
    public class WorkOrderHandlerTests
    {
        /// <summary>
        /// Shared by every instance, and null only until the first constructor has run.
        /// </summary>
        private static cDBConn conn;

        public WorkOrderHandlerTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists wo_tests");
                conn = new cDBConn("dravoria", "WO_TESTS", "dravoria", "Oracle.NET", "Oracle");
                // Stops with a failed assertion if the new connection is not usable, before any
                // table is created.
                Assert.Equal("OK", conn.DBStatus());
                CreateTables();
            }
            cActiveConn.ActiveConn = conn;
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            // Dropping the table first means a rerun against the same database starts from just
            // the given rows.
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
            {
                Run(conn, "insert into " + name + " values (" + row + ")");
            }
        }

        private static void CreateTables()
        {
            Table("t24jobb_historikk", "objectid number(10), objid number(10), jobbordre number(10), jobbspes_k varchar2(20), navn varchar2(100), arsak_k varchar2(10), prioritet varchar2(10), plan_dato date",
                "101, 500, 7, 'A1', 'Pumpeservice', 'K', '2', date '2024-05-02'",
                "102, 600, 8, 'B2', 'Takrenner', null, null, null");
            // 500 is an item on plant 400; 600 is a plant linked directly.
            Table("utstyr", "objid number(10), parent_objid number(10), kategori varchar2(10), utstyr_k varchar2(20), navn varchar2(100)",
                "400, null, 'U', 'PROLAND', 'Park Nord'", "500, 400, 'UTEOBJ', 'PUMPE', 'Pumpe 1'", "600, null, 'U', 'PROLAND', 'Skole'");
            Table("proland", "objectid number(10), address_1 varchar2(100)", "400, 'Storgata 1'", "600, 'Skoleveien 2'");
            // Order 101 has one personnel row (P) and one row of another type with the same
            // category. Order 102 has a personnel row whose category XX is not in the category
            // table. Only the first of these should become a person.
            Table("t135ressurser", "ressnr number(10), restype varchar2(1), objectid number(10), kode varchar2(10), antall_est number(10,2), antall number(10,2), timer_est number(10,2), timer number(10,2)",
                "1, 'P', 101, 'EL', 1, 1, 2, 2.5", "2, 'A', 101, 'EL', 1, 1, 1, 1", "3, 'P', 102, 'XX', 1, 1, 1, 1");
            Table("t41personell_kategori", "perskat_k varchar2(10), beskrivelse_no varchar2(100)", "'EL', 'Elektriker'");
            Table("t132dok_jobb", "objectid number(10), dok_ref number(10), rev number(5)", "101, 10, 1", "101, 11, 1");
            // Document 10 is registered as an image with an image id, and document 11 as a
            // document with a file name. The checks expect them among images and documents
            // respectively.
            Table("t110dok_dokument", "dok_ref number(10), rev number(5), dok_tittel varchar2(100), image_id number(10), dok_filnavn varchar2(100), dok_kategori varchar2(20), doc_id number(10), reg_som varchar2(20)",
                "10, 1, 'Foto', 55, null, null, 20, 'BILDE'", "11, 1, 'Tegning', null, 'a.pdf', 'TEG', 21, 'Dokument'");
            Table("t161tilstander_verdi", "tilst_objectid number(10), verdinr number(5), job_objectid number(10), avlest_dato date, avlest_av varchar2(20), verdi number(10,2)",
                "900, 1, 101, date '2024-05-03', 'OLA', 3");
            Table("t160tilstander", "objectid number(10), paramnr number(5), beskrivelse varchar2(100)", "900, 10, 'Trykk'");
            Table("t124arsak", "arsak_k varchar2(10), beskrivelse_no varchar2(100)", "'K', 'Korrosjon'");
            // Code 2 has one text for each category, and the priority text expected later is the
            // one for category J.
            Table("jtprioritet", "kode varchar2(10), ledetekst_no varchar2(100), kategori varchar2(1)", "'2', 'Høy', 'J'", "'2', 'Lav', 'D'");
            // The doubled quote is SQL for a single apostrophe, in both the stored id and the
            // name.
            Table("t11bruker", "brukerid varchar2(20), navn varchar2(100)", "'O''HARA', 'Kari O''Hara'");
            // Created empty; only the logo test adds a row.
            Table("jt_kunde", "pos varchar2(2), firmalogo blob");
        }

        [Fact]
        public void WorkOrdersAreReadWithPlantPersonnelTasksAndAttachments()
        {
            List<WorkOrder> all = WorkOrderHandler.GetWorkOrders();
            // Called with no id, it returns every order in the table.
            Assert.Equal(new[] { 101, 102 }, all.Select(w => w.ID).OrderBy(i => i));

            WorkOrder pump = all.Single(w => w.ID == 101);
            Assert.True(pump.ExistsInDatabase);
            Assert.Equal("A1 - Pumpeservice", pump.NameAndCode);
            Assert.Equal(new DateTime(2024, 5, 2), pump.PlannedStartDate);
            Assert.Equal("Park Nord", pump.PlantName);
            Assert.Equal("Storgata 1", pump.PlantAddress);
            Assert.Equal("Pumpe 1", pump.EquipmentName);
            // Only personnel rows ('P') with a known category; photos and documents apart.
            ExecutingPerson person = Assert.Single(pump.ExecutingPersons);
            Assert.Equal("Elektriker", person.CategoryDescription);
            // Hours come from timer (2.5), not from timer_est.
            Assert.Equal(2.5m, person.Hours);
            Assert.Equal("55", Assert.Single(pump.RelatedImages).ImageID);
            Assert.Equal("a.pdf", Assert.Single(pump.RelatedDocuments).FileName);
            WorkOrderTasks task = Assert.Single(pump.Tasks);
            Assert.Equal(10, task.Parameter);
            Assert.Equal(3m, task.Value);

            // The id argument limits the result to that order. Its plant is the directly linked
            // 600, with no parent step.
            WorkOrder gutters = Assert.Single(WorkOrderHandler.GetWorkOrders("102"));
            Assert.Equal("Skole", gutters.PlantName);
            Assert.Equal("Skoleveien 2", gutters.PlantAddress);
            Assert.Empty(gutters.ExecutingPersons);
            Assert.Empty(gutters.RelatedImages);
        }

        [Fact]
        public void ReportShowsTheOrderAndOnlyTheChosenAttachments()
        {
            // With images off and documents on, the document title appears and the image title
            // does not. Lines are compared as whole strings.
            IList<string> lines = new WorkOrderReport(WorkOrderHandler.GetWorkOrders("101"), null) { ShowImages = false, ShowDocuments = true }.CreateDocument();

            Assert.Contains("A1 - Pumpeservice", lines);
            Assert.Contains("Park Nord", lines);
            Assert.Contains("Korrosjon", lines);
            Assert.Contains("Elektriker", lines);
            Assert.Contains("Trykk", lines);
            Assert.Contains("Tegning", lines);
            Assert.DoesNotContain("Foto", lines);
        }

        [Fact]
        public void CodesAndUsersAreShownAsTheirTexts()
        {
            // Each code is looked up in its own table: cause K as its description, priority 2 as
            // code and text, and the user by id despite the apostrophe. An unknown condition gives
            // an empty text.
            WorkOrder wo = new WorkOrder() { Cause = "K", Priority = "2", CreatedBy = "O'HARA", Condition = "NONE" };
            Assert.Equal("Korrosjon", wo.CauseText);
            Assert.Equal("2 - Høy", wo.PriorityText);
            Assert.Equal("Kari O'Hara", wo.CreatedByName);
            Assert.Equal("", wo.ConditionText);
        }

        [Fact]
        public void CompanyLogoIsReadFromTheCustomerRow()
        {
            MemoryStream png = new MemoryStream();
            new Bitmap(3, 2).Save(png, ImageFormat.Png);
            int rows = 0;
            // The image bytes go in through a bound blob parameter, and the handler must decode
            // them back into the 3 by 2 image.
            conn.NewInsertCommand("insert into jt_kunde (pos, firmalogo) values ('1', :logo)");
            conn.NewParameterValue("Insert", "logo", "blob", png.ToArray().Length, png.ToArray());
            Assert.Equal("OK", conn.ExecuteInsertSQL(ref rows));

            Assert.Equal(new Size(3, 2), WorkOrderHandler.CompanyLogo.Size);
        }

        [Fact]
        public void AnIdThatIsNoNumberStopsTheReportBeforeAnyQuery()
        {
            // A format error is expected straight from the constructor. This holds both for an id
            // followed by extra SQL text and for a list in which one entry is not a number.
            Assert.Throws<FormatException>(() => new WorkOrderReportController("101 or 1=1"));
            Assert.Throws<FormatException>(() => new WorkOrderReportController(new List<string>() { "101", "x" }));
        }

        [Fact]
        public void SavingFillsTheRowFromTheMappingAndAddsMissingColumns()
        {
            DataTable table = new DataTable("t24jobb_historikk");
            table.Columns.Add("objectid", typeof(int));
            DataRow row = table.NewRow();
            WorkOrder wo = new WorkOrder() { ID = 5, Name = "Ny", JobCode = "", PlannedStartDate = new DateTime(2024, 1, 2) };
            // The table starts with objectid only. The mapping adds the other columns with their
            // types, such as plan_dato as DateTime.
            WorkOrderHandler.SetDataRow(row, DatabaseMappings.WorkOrderMapping(), new List<WorkOrder>() { wo });

            Assert.Equal(5, row["objectid"]);
            Assert.Equal("Ny", row["navn"]);
            Assert.Equal(typeof(DateTime), table.Columns["plan_dato"].DataType);
            Assert.Equal(new DateTime(2024, 1, 2), row["plan_dato"]);
            // Unset numbers, empty texts and missing dates are stored as no value.
            Assert.Equal(typeof(int), table.Columns["jobbordre"].DataType);
            Assert.Equal(DBNull.Value, row["jobbordre"]);
            Assert.Equal(DBNull.Value, row["jobbspes_k"]);
            Assert.Equal(DBNull.Value, row["slutt_dato"]);

            // Even a row from a table with no columns gets timer and timer_est added through the
            // mapping.
            DataRow personRow = new DataTable("t135ressurser").NewRow();
            WorkOrderHandler.SetDataRow(personRow, DatabaseMappings.PersonCategoryMapping(), new List<ExecutingPerson>() { new ExecutingPerson() { Hours = 1.5m } });
            Assert.Equal(1.5m, personRow["timer"]);
            Assert.Equal(DBNull.Value, personRow["timer_est"]);
        }
    }
}
