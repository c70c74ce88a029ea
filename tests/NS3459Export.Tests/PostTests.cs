/*
 * Builds NS 3459 post objects from given rows without a database. Each test fills the task and
 * detail tables of an ExportDatabaseHandler, then creates a Prisforesporsel whose level-1 plan
 * code is tasktype_code, and reads its Poster or PostNrPlaner. The handler is filled first and
 * never passed on, yet the posts are built from its rows, so the order of these steps matters.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using LiquidTechnologies.Runtime.Net40;
using NS3459Export.Database;
using NS3459Export.Model;
using Xunit;

namespace NS3459Export.Tests
{
    /// <summary>
    /// The posts built from given task and detail rows (no database).
    /// </summary>
    public class PostTests
    {
        /// <summary>Tasks: objectid, jobbspes_k, js_taskproc_code, tasktype_code; details: objid, isyindex, description_no, fieldtype, isyfieldmapping, tekn_verdi.</summary>
        private static Prisforesporsel Given(object[][] tasks, object[][] details, bool summaries = false)
        {
            ExportDatabaseHandler h = new ExportDatabaseHandler();
            // Tests pass only the leading task columns, and Rows.Add leaves the rest DBNull; the
            // plan test also fills up to kommentar.
            h.TaskDataTable = Table(tasks, "objectid", "jobbspes_k", "js_taskproc_code", "tasktype_code", "taskproc_code", "ovskrift", "taskproc_name", "kommentar",
                "protown_code", "prolandgroup_code", "proland_code", "objgrp_code", "objgrp_type", "tasktype_name");
            h.TaskDetailDataTable = Table(details, "objid", "isyindex", "description_no", "fieldtype", "isyfieldmapping", "tekn_verdi");
            return new Prisforesporsel
            {
                PostnrPlanLevelCodes = new Hashtable { { 1, "tasktype_code" } },
                PostnrPlanLevelNames = new Hashtable { { 1, "Fagkapittel" } },
                CreateOnlySummeries = summaries
            };
        }

        private static DataTable Table(object[][] rows, params string[] columns)
        {
            DataTable t = new DataTable();
            foreach (string c in columns) t.Columns.Add(c);
            foreach (object[] r in rows) t.Rows.Add(r);
            return t;
        }

        [Fact]
        public void PostNumbersCountMainNumberPerCodeAndSubNumberWithinIt()
        {
            var posts = Given(new[] {
                new object[] { 1, "J1", "A.1", "SK" }, new object[] { 2, "J2", "B", "SK" },
                new object[] { 3, "J3", "A.2", "SK" }, new object[] { 4, "J4", null, null } }, new object[0][]).Poster;
            // A.1 and A.2 share main number 1 with sub numbers 1 and 2, and B gets main number 2.
            // The task with no codes gets the next main number, 3, and XX in place of its missing
            // tasktype code.
            Assert.Equal(new[] { "1 1 SK", "2 1 SK", "1 2 SK", "3 1 XX" }, posts.Select(p => string.Join(" ", p.PostNrDeler.Select(d => d.Kode))));
            // KodeID is the js_taskproc_code, or jobbspes_k when that code is null.
            Assert.Equal(new[] { "A.1", "B", "A.2", "J4" }, posts.Select(p => p.KodeID));
        }

        [Fact]
        public void SummaryPostsAddUpTheQuantitiesOfTasksWithTheSameCode()
        {
            var posts = Given(new[] { new object[] { 1, "J1", "A", "SK" }, new object[] { 2, "J2", "A", "SK" }, new object[] { 3, "J3", "B", "SK" } },
                new[] { new object[] { 1, 100, "Areal", "NUMBER", "areal", "2" }, new object[] { 2, 100, "Areal", "NUMBER", "areal", "3.5" },
                        new object[] { 3, 100, "Areal", "NUMBER", "areal", "4" } }, true).Poster;
            // With summaries on, tasks 1 and 2 share code A, so their quantities add up: 2 + 3.5 =
            // 5.5. Code B keeps its 4.
            Assert.Equal(new[] { 5.5m, 4m }, posts.Select(p => p.PrisInfoForPost.Mengde));
        }

        [Fact]
        public void PriceInfoTakesUnitFromTheMappingAndWritesAMissingQuantityAsOne()
        {
            var posts = Given(new[] { new object[] { 1, "J1", "A", "SK" }, new object[] { 2, "J2", "B", "SK" }, new object[] { 3, "J3", "C", "SK" } },
                new[] { new object[] { 1, 100, "Lengde", "NUMBER", "lengde", "x" }, new object[] { 2, 100, "Sum", "NUMBER", "annet", "7" } }).Poster;
            // The lengde mapping gives unit m, and its unreadable value x becomes a quantity of 1.
            // The annet mapping gives RS with 7. Task 3 has no detail rows and gets m2 with 1.
            Assert.Equal(new[] { "m 1", "RS 7", "m2 1" }, posts.Select(p => p.NSPost.Prisinfo.Enhet + " " + p.NSPost.Prisinfo.Mengde));
        }

        [Fact]
        public void OtherRequirementsOnlyForJaAndOnlyInTheKnownGroups()
        {
            var posts = Given(new[] { new object[] { 1, "J1", "A", "SK" }, new object[] { 2, "J2", "B", "SK" } },
                new[] { new object[] { 1, 3, "Andre krav", "COMBOBOX", "andrekrav", "Ja" }, new object[] { 1, 4, "x) Annet", "TEXT", "andredet", "Tekst" },
                        new object[] { 1, 5, "q) Ukjent", "TEXT", "andredet", "Borte" }, new object[] { 2, 3, "Andre krav", "COMBOBOX", "andrekrav", "ja" } }).Poster;
            // Only exactly Ja gives AndreKravJa; task 2's lowercase ja ends up with AndreKravNei.
            var ja = posts[0].NSPost.Kode.NstKodeNS_Choice.Kodetekst.NstKodetekst_Choice.AndreKravJa;
            // The text of the x) row lands in KravX with a line break appended. The q) row belongs
            // to no known group and is dropped, and with no a) row KravA stays null.
            Assert.Equal("Tekst\r\n", ja.KravX.Tekst.Uformatert);
            Assert.Null(ja.KravA);
            Assert.NotNull(posts[1].NSPost.Kode.NstKodeNS_Choice.Kodetekst.NstKodetekst_Choice.AndreKravNei);
        }

        [Fact]
        public void PlanListsAChildCodeOnceUnderItsParentThoughItsRowsAreApart()
        {
            Prisforesporsel p = Given(new[] { new object[] { 1, "J1", "A", "SK", null, "P", "1", "x" },
                new object[] { 2, "J2", "B", "SK", null, "P", "1", "y" }, new object[] { 3, "J3", "C", "SK", null, "P", "2", "x" } }, new object[0][]);
            // The plan levels are replaced after creation: ovskrift P for all rows, then kommentar
            // x, y, x, then taskproc_name 1, 1, 2.
            p.PostnrPlanLevelCodes = new Hashtable { { 1, "ovskrift" }, { 2, "kommentar" }, { 3, "taskproc_name" } };
            p.PostnrPlanLevelNames = new Hashtable { { 1, "Del" }, { 2, "Sted" }, { 3, "Rom" } };
            var children = p.PostNrPlaner.PostNrDelKoder.Single().TilhorendeKoder;
            // Code x comes from rows 1 and 3, which are not next to each other, yet it is listed
            // once and gathers both children, 1 and 2.
            Assert.Equal(new[] { "x 1 2", "y 1" }, children.Select(c => c.Kode + " " + string.Join(" ", c.TilhorendeKoder.Select(k => k.Kode))));
        }

        [Fact]
        public void AnExportWithoutTasksIsNotWritten()
        {
            string file = Path.Combine(Path.GetTempPath(), "ns3459-empty.xml");
            File.Delete(file);
            BuildNS3459Objects bn = new BuildNS3459Objects(Given(new object[0][], new object[0][]));
            // With no tasks and no details, ExportToXML throws LtInvalidStateException.
            Assert.Throws<LtInvalidStateException>(() => bn.ExportToXML(file));
        }
    }
}
