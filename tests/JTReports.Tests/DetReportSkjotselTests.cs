/*
 * Builds the park maintenance description report cDetReportSkjotsel on a database of its own and
 * checks the text lines it produces. The first instance creates that database and fills the
 * standard task types, procedures, prompts, prompt values, facilities, towns, groups and job
 * specifications; later instances reuse the shared conn. Every constructor sets
 * cActiveConn.ActiveConn, the static the report code reads. The class is in the "cActiveConn"
 * collection so that xUnit does not run it in parallel with other classes that set that static.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JTDBConn;
using WELDEBEX;
using Xunit;

namespace JTReports.Tests
{
    /// <summary>The park maintenance description report on a database of its own.</summary>
    [Collection("cActiveConn")]
    public class DetReportSkjotselTests
    {
        /// <summary>
        /// Static so the setup runs once per test process, although xUnit builds a new instance,
        /// and so runs the constructor, for every test.
        /// </summary>
        private static cDBConn conn;

        public DetReportSkjotselTests()
        {
            // Only the first instance builds the tables; each Table call drops and recreates its
            // table, so every run starts from the same rows.
            if (conn == null)
            {
                // This connection only creates the database that the next line opens, and it is
                // not kept.
                Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists jtreports_skj");
                conn = new cDBConn("dravoria", "JTREPORTS_SKJ", "dravoria", "Oracle.NET", "Oracle");
                // ZK2 has parent_code ZK1, so choosing ZK1 also reaches ZK2 and its procedure P2;
                // ns_version '201201' is printed as "NS3420 2012-01".
                Table("std_tasktype", "tasktype_code varchar2(10), description_no varchar2(50), parent_code varchar2(10), ns_version varchar2(10)",
                    "'ZK1', 'Gressklipp', null, '201201'", "'ZK2', 'Plen', 'ZK1', null");
                Table("std_taskproc", "taskproc_code varchar2(10), parent_code varchar2(10), description_no varchar2(50), stdtekst varchar2(200)",
                    "'P1', 'ZK1', 'Klipp', 'Klippes jevnt.'", "'P2', 'ZK2', 'Rak', null");
                // Prompt 2 of P1 is a COMBOBOX. Its value 'A' carries a standard text below, and
                // the t270jobb_det row (70, 2, 'A') picks that value for job 70, which puts
                // "Kvalitet A: ingen kanter." in the plant description.
                Table("std_taskproc_det", "taskproc_code varchar2(10), isyindex number(5), description_no varchar2(50), def_value varchar2(20), isyfieldmapping varchar2(20), unit varchar2(10), fieldtype varchar2(20)",
                    "'P1', 1, 'Høyde', '5 cm', null, null, null", "'P1', 2, 'Kvalitet', null, 'kvalitet', null, 'COMBOBOX'", "'P2', 1, 'Antall', '2', null, null, null");
                Table("std_taskproc_det_values", "taskproc_code varchar2(10), isyindex number(5), value_text varchar2(10), description_no varchar2(50), std_text varchar2(100)",
                    "'P1', 2, 'A', 'Høy', 'Kvalitet A: ingen kanter.'");
                Table("proland", "objectid number(10), protown_code varchar2(10), prolandgroup_code varchar2(10), proland_code varchar2(10), description varchar2(50), address_1 varchar2(50)",
                    "400, 'T1', 'G1', 'PARK1', 'Nordparken', 'Parkveien 1'");
                Table("protown", "protown_code varchar2(10), name varchar2(50)", "'T1', 'Sentrum'");
                Table("prolandgroup", "prolandgroup_code varchar2(10), group_name_no varchar2(50)", "'G1', 'Park'");
                // Job specification 70 belongs to facility 400 (PARK1) and uses procedure P1,
                // which brings in P1's stdtekst and the comment asserted later.
                Table("t29jobb_spesifikasjon", "objectid number(10), objid number(10), ovskrift varchar2(50), taskproc_code varchar2(10), js_taskproc_code varchar2(10), kommentar varchar2(100)",
                    "70, 400, 'Klipping', 'P1', 'P1', 'Ikke før 1. mai'");
                Table("t270jobb_det", "objid number(10), tek_nr number(5), tekn_verdi varchar2(20)", "70, 2, 'A'");
                // utstyr gets its columns but no rows.
                Table("utstyr", "objid number(10), parent_objid number(10), navn varchar2(50), objgrp_code varchar2(10), objgrp_type varchar2(10), enhet varchar2(5), areal number, lengde number, antall number");
            }
            // Set for every test, since other classes in the collection point the same static at
            // their own connections.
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
            // Dropping before creating makes the setup repeatable; each row is a complete value
            // list inserted in column order.
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(conn, "insert into " + name + " values (" + row + ")");
        }

        private static cNodeType Node(string code)
        {
            // Only NodeCode is set, and the report selects by that code alone.
            cNodeType node = new cNodeType();
            node.NodeCode = code;
            return node;
        }

        [Fact]
        public void StandardDescriptionGroupsPromptsUnderTypeAndProcedure()
        {
            IList<string> lines = new cDetReportSkjotsel("STDSKJBESKR", "standard", new ArrayList { Node("ZK1") }).CreateDocument();

            Assert.Contains("NS3420 2012-01", lines);
            // Each type and procedure heads its prompts once; child type ZK2 follows ZK1.
            Assert.Equal(1, lines.Count(l => l == "ZK1-Gressklipp"));
            int klipp = lines.IndexOf("P1-Klipp");
            Assert.True(klipp > lines.IndexOf("ZK1-Gressklipp"));
            // The prompts follow their procedure line in isyindex order: prompt 1's text and
            // default value, then prompt 2's text, which has no default value.
            Assert.Equal(new[] { "Høyde", "5 cm", "Kvalitet" }, lines.Skip(klipp + 1).Take(3));
            // P2 belongs to the child type ZK2 and so prints after ZK2's heading.
            Assert.True(lines.IndexOf("P2-Rak") > lines.IndexOf("ZK2-Plen"));
        }

        [Fact]
        public void PlantDescriptionShowsTheTaskWithItsStandardTextAndComment()
        {
            IList<string> lines = new cDetReportSkjotsel("SKJBESKR", "plantobjects", new ArrayList { Node("PARK1") }).CreateDocument();

            Assert.Contains("Nordparken", lines);
            Assert.Contains("Sentrum", lines);
            Assert.Contains("Standard skjøtselsbeskrivelse:", lines);
            Assert.Contains("Klippes jevnt.", lines);
            Assert.Contains("Kvalitet A: ingen kanter.", lines);
            // The label and the comment of job 70 share one line, joined by " | ".
            Assert.Contains("Kommentar: | Ikke før 1. mai", lines);
        }

        [Fact]
        public void PlantDescriptionWithoutAFacilityCriterionListsEveryFacility()
        {
            // With an empty criterion list and a null second list, the report still covers PARK1,
            // the only facility in proland.
            IList<string> lines = cJTReports.GenerateReport("RAP_SKJBESKR", "Skjøtsel", new ArrayList(), null).CreateDocument();

            Assert.Contains("Nordparken", lines);
            Assert.Contains("Klippes jevnt.", lines);
        }
    }
}
