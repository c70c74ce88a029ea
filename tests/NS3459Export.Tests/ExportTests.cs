/*
 * Runs the NS 3459 export, its database handler and the setup store against a NS3459TEST database
 * filled from ns3459.sql. The tests check both the XML file written and the tasks fetched. Setup
 * runs once through a Lazy: it runs the start script, creates the database over a DRAVORIA
 * connection, makes NS3459TEST the static active connection and runs the script's statements.
 * Export sets up an ExportController, writes to a temp file, loads the XML back and deletes the
 * file. Because the connection is static, the tests run one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JTDBConn;
using NS3459Export.Controller;
using NS3459Export.Database;
using NS3459Export.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NS3459Export.Tests
{
    /// <summary>
    /// The export from the database (the MariaDB stand-in of db/start-standin.sh, own database
    /// NS3459TEST with the rows of ns3459.sql) to the NS 3459 file.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Every test reads Ready.Value first, so whichever test runs first does the setup and the
        /// rest reuse it.
        /// </summary>
        private static readonly Lazy<bool> Ready = new Lazy<bool>(Setup);

        private static bool Setup()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "db", "start-standin.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "db", "start-standin.sh")) { UseShellExecute = false });
            p.WaitForExit();
            cDBConn main = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            Exec(main, "create database if not exists NS3459TEST");
            // This connection is the active one every test works through after setup.
            cActiveConn.ActiveConn = new cDBConn("dravoria", "NS3459TEST", "dravoria", "Oracle.NET", "Oracle");
            // Splitting on ';' turns each piece into one statement, so ns3459.sql must have no
            // semicolon inside a literal.
            foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ns3459.sql")).Split(';'))
            {
                // Lines beginning with -- are dropped, and pieces with nothing left (such as the
                // text after the last ';') are skipped.
                string text = string.Join("\n", sql.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
                if (text.Trim().Length > 0) Exec(cActiveConn.ActiveConn, text);
            }
            return true;
        }

        private static void Exec(cDBConn conn, string sql)
        {
            int rows = 0;
            conn.NewNonQueryCommand(sql);
            Assert.Equal("OK", conn.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// lastSearchWhere narrows the export to the tasks it matches, as in "e.objectid = 1001",
        /// and null exports them all. Level 1 groups by tasktype_code and level 2 by proland_code,
        /// and these levels produce the PostnrdelKoder codes SK and A1.
        /// </summary>
        private static XElement Export(string lastSearchWhere)
        {
            Assert.True(Ready.Value);
            string file = Path.GetTempFileName();
            ExportController ec = new ExportController();
            ec.PostnrPlanLevelCodes = new Hashtable { { 1, "tasktype_code" }, { 2, "proland_code" } };
            ec.PostnrPlanLevelNames = new Hashtable { { 1, "Skjøtselsgruppe" }, { 2, "Anlegg" } };
            ec.ExportFileName = file;
            ec.FirmaName = "Park AS";
            ec.PersonName = "Ola";
            ec.ExportInformation = "Skjøtsel 2026";
            ec.LastSearchWHere = lastSearchWhere;
            ec.ExportToNS3459();
            XElement root = XElement.Load(file);
            // XElement.Load has read the whole file before this line, so the temp file can be
            // removed right away.
            File.Delete(file);
            return root;
        }

        private static XElement[] All(XElement e, string name)
        {
            // Matching on LocalName finds elements whatever XML namespace the export writes them
            // in.
            return e.Descendants().Where(x => x.Name.LocalName == name).ToArray();
        }

        private static string One(XElement e, string name)
        {
            // Single throws unless there is exactly one match, so One also checks that the element
            // is not repeated.
            return All(e, name).Single().Value;
        }

        [Fact]
        public void ExportWritesOnePostPerTaskWithItsCodesTextsAndQuantities()
        {
            XElement root = Export(null);
            Assert.Equal("Park AS", One(All(root, "Firma")[0], "Navn"));
            XElement plan = All(root, "PostnrdelKoder")[0];
            Assert.Equal(new[] { "SK", "A1" }, All(plan, "Kode").Select(x => x.Value));
            Assert.Equal(new[] { "Skjøtsel", "Parken" }, All(plan, "Navn").Select(x => x.Value));

            XElement[] posts = All(root, "Post");
            Assert.Equal(2, posts.Length);
            // Each post number is made of four Postnrdel codes. The last two are the grouping
            // codes SK and A1.
            Assert.Equal(new[] { "1", "1", "SK", "A1" }, All(posts[0], "Postnrdel").Select(x => One(x, "Kode")));
            Assert.Equal("GRESSKLIPPING", One(posts[0], "Overskrift"));
            Assert.Equal("Hver uke", One(All(posts[0], "Matrisevalg").Single(), "Tekst"));
            Assert.Equal("Ikke relevant", One(All(posts[0], "Stikkordvalg").Single(), "Tekst"));
            Assert.Equal("a)", All(posts[0], "KravA").Single().Attribute("Gruppe").Value);
            Assert.Equal("m2", One(posts[0], "Enhet"));
            Assert.Equal("12.5", One(posts[0], "Mengde"));

            Assert.Equal(new[] { "2", "1", "SK", "A1" }, All(posts[1], "Postnrdel").Select(x => One(x, "Kode")));
            Assert.Single(All(posts[1], "AndreKravNei"));
            Assert.Equal("stk", One(posts[1], "Enhet"));
            Assert.Equal("3", One(posts[1], "Mengde"));
        }

        [Fact]
        public void ExportOfTheLastSearchTakesOnlyTheTasksItFound()
        {
            // The clause is passed as written, with the alias e, and only task 1001 matches it.
            XElement[] posts = All(Export("e.objectid = 1001"), "Post");
            Assert.Equal("GRESSKLIPPING", One(posts.Single(), "Overskrift"));
            Assert.Single(All(posts[0], "Matrisevalg"));
        }

        [Fact]
        public void FetchingAgainReplacesTheTasksAndDetailsOfTheFetchBefore()
        {
            Assert.True(Ready.Value);
            // Two fetches with different filters on one handler check that the second fetch
            // replaces both ParkTasks and ParkTaskDetails rather than adding to them.
            ExportDatabaseHandler h = new ExportDatabaseHandler { PostNrLevelCodes = new Hashtable { { 1, "tasktype_code" } } };
            h.FetchDataFromDatabase("e.objectid = 1001");
            Assert.Equal(new[] { 1001 }, h.ParkTasks.Select(t => t.ObjectID));
            Assert.All(h.ParkTaskDetails, d => Assert.Equal(1001, d.ObjectID));
            h.FetchDataFromDatabase("e.objectid = 1002");
            Assert.Equal(new[] { 1002 }, h.ParkTasks.Select(t => t.ObjectID));
            Assert.Equal(new[] { 1002 }, h.ParkTaskDetails.Select(d => d.ObjectID));
        }

        [Fact]
        public void FetchingTheTasksAgainGivesTheSameTasks()
        {
            Assert.True(Ready.Value);
            ExportDatabaseHandler h = new ExportDatabaseHandler { PostNrLevelCodes = new Hashtable { { 1, "tasktype_code" }, { 2, "proland_code" } } };
            // Two fetches in a row without a filter must still list each task once: 1001, then
            // 1002.
            h.FetchDataFromDatabase();
            h.FetchDataFromDatabase();
            Assert.Equal(new[] { 1001, 1002 }, h.ParkTasks.Select(t => t.ObjectID));
        }

        [Fact]
        public void FetchingAgainAfterTheTownIsChangedFiltersByTheNewTownAlone()
        {
            Assert.True(Ready.Value);
            ExportDatabaseHandler h = new ExportDatabaseHandler { PostNrLevelCodes = new Hashtable { { 1, "tasktype_code" } } };
            // "X" matches no task, B1 matches both tasks, and setting null removes the district
            // filter. This checks that a filter set for an earlier fetch does not carry over.
            h.ProTownCode = new List<string> { "X" };
            h.FetchDataFromDatabase();
            Assert.Empty(h.ParkTasks);
            h.ProTownCode = new List<string> { "B1" };
            h.FetchDataFromDatabase();
            Assert.Equal(new[] { 1001, 1002 }, h.ParkTasks.Select(t => t.ObjectID));
            h.ProTownCode = new List<string> { "X" };
            h.FetchDataFromDatabase();
            h.ProTownCode = null;
            h.FetchDataFromDatabase();
            Assert.Equal(new[] { 1001, 1002 }, h.ParkTasks.Select(t => t.ObjectID));
        }

        [Fact]
        public void SetupIsSavedAndReadBack()
        {
            Assert.True(Ready.Value);
            SetupController sc = new SetupController();
            // Two saves in a row: the second must overwrite the first, leaving one row in
            // ns3459setup that reads back with b.xml and proland_code.
            sc.SaveSetupData(new ExportSetup { FirmaNavn = "Park AS", FileName = "a.xml", GroupLevelCode1 = "tasktype_code" });
            sc.SaveSetupData(new ExportSetup { FirmaNavn = "Park AS", FileName = "b.xml", GroupLevelCode1 = "proland_code" });
            ExportSetup read = sc.GetSetupData();
            Assert.Equal("b.xml", read.FileName);
            Assert.Equal("proland_code", read.GroupLevelCode1);
            Assert.Equal(1, NordeNia.HelpClasses.GetDBInt("select count(*) from ns3459setup"));
        }
    }
}
