/*
 * Runs the equipment sync jobs against a database rebuilt for each test and checks the utstyr tree
 * rows they leave behind. The lazy Started value runs the start script once per process and
 * creates the modsync database. Fresh then points the static cActiveConn at that database, sets
 * the three level numbers in cStartData, recreates the four tables and the objid sequence, and
 * runs the test's own statements. Each test calls one EquipmentSyncController or EquipmentSyncFDV
 * entry point and reads the results back through Node, Parent and Id. The connection and the level
 * settings are static and shared, so the tests must run one at a time.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using JTDBConn;
using ModuleSynchronization.Controller;
using ModuleSynchronization.Model;
using NordeNia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModuleSynchronization.Tests
{
    /// <summary>
    /// The sync jobs against the MariaDB stand-in (db/start-standin.sh), in a database of their own
    /// whose tables are made anew for each test. Districts are level 1, groups level 2, facilities
    /// level 3, so equipment goes to level 4.
    /// </summary>
    public class SyncJobTests
    {
        /// <summary>
        /// Lazy runs Start only on the first read of Value, so the script and the database creation
        /// happen once per test process, whichever test reads it first. In Lazy's default mode an
        /// exception thrown in Start is cached and rethrown on every later read.
        /// </summary>
        private static readonly Lazy<bool> Started = new Lazy<bool>(Start);

        /// <summary>
        /// Walks up from the test binaries' folder until it finds a folder holding the start script
        /// under db. It runs that script with bash and waits for it to end, then connects to
        /// DRAVORIA only to create modsync.
        /// </summary>
        private static bool Start()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "db", "start-standin.sh")))
            {
                // Trimming the trailing '/' makes GetDirectoryName return the parent folder rather
                // than the same folder. If no ancestor holds the script, root ends as null and
                // Path.Combine throws, which fails the test.
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            // WaitForExit blocks until the script has finished, so the connection on the next line
            // is made after it has run.
            Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "db", "start-standin.sh")) { UseShellExecute = false }).WaitForExit();
            // Exec always works on cActiveConn.ActiveConn, so this connection is made the active
            // one. Fresh later replaces it with the MODSYNC connection.
            cActiveConn.ActiveConn = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            Exec("create database if not exists modsync");
            return true;
        }

        /// <summary>
        /// Runs a statement that returns no rows on the active connection and fails the test unless
        /// the call returns "OK". The affected-row count is ignored.
        /// </summary>
        private static void Exec(string sql)
        {
            int rows = 0;
            cActiveConn.ActiveConn.NewNonQueryCommand(sql);
            Assert.Equal("OK", cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Gives each test an empty schema. It forces the one-time start, connects to MODSYNC, sets
        /// districts, groups and facilities to levels 1, 2 and 3, and recreates utstyr, protown,
        /// prolandgroup, proland and the sequence. It then runs the given statements in order, and
        /// these may also alter tables or create views, as the FDV test does.
        /// </summary>
        private static void Fresh(params string[] inserts)
        {
            Assert.True(Started.Value);
            // Every later helper in this class works through cActiveConn, so from here on they all
            // use this MODSYNC connection.
            cActiveConn.ActiveConn = new cDBConn("dravoria", "MODSYNC", "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", cActiveConn.ActiveConn.DBStatus());
            // The expected nivaa values in the asserts (1 for districts, 2 for groups, 3 for
            // facilities, 4 for equipment) follow from these three settings.
            cStartData.ProTownLevel = 1;
            cStartData.ProLandGroupLevel = 2;
            cStartData.ProLandLevel = 3;
            // Dropping and recreating the tables and the sequence in every test keeps one test's
            // rows and ids out of the next.
            foreach (string t in new[] { "utstyr", "protown", "prolandgroup", "proland" })
            {
                Exec("drop table if exists " + t);
            }
            Exec("drop sequence if exists objid_seq");
            // Starting at 1000 keeps ids drawn from objid_seq apart from the fixed ids below 1000
            // that the tests insert.
            Exec("create sequence objid_seq start with 1000");
            Exec("create table utstyr (objid number(10), parent_objid number(10), kopi varchar2(1), nivaa number(2), utstyr_k varchar2(20), kategori varchar2(1), navn varchar2(60), objgrp_code varchar2(20), objgrp_type varchar2(20), "
                + "k1 varchar2(30), k1_n varchar2(60), k2 varchar2(30), k2_n varchar2(60), k3 varchar2(30), k3_n varchar2(60), k4 varchar2(30), k4_n varchar2(60))");
            Exec("create table protown (protown_code varchar2(20), name varchar2(60), objid number(10))");
            // The group name column is named group_name_ plus cStartData.LangSuffix as it stands
            // when Fresh runs.
            Exec("create table prolandgroup (prolandgroup_code varchar2(20), group_name_" + cStartData.LangSuffix + " varchar2(60), objid number(10))");
            // Unlike the other three registers, proland names its id column objectid, not objid.
            Exec("create table proland (prolandgroup_code varchar2(20), protown_code varchar2(20), proland_code varchar2(20), description varchar2(60), objectid number(10))");
            foreach (string sql in inserts)
            {
                Exec(sql);
            }
        }

        // A node as "nivaa utstyr_k k1/k2/k3/k4 k4_n", or "none".
        private static string Node(string where)
        {
            // Only the first matching row is reported. Null columns print as empty text, so a row
            // with a null utstyr_k reads like "4  B1/G1/P1/B.1 Benk", with two spaces.
            DataTable dt = HelpClasses.GetDataTable("select nivaa, utstyr_k, k1, k2, k3, k4, k4_n from utstyr where " + where);
            // Returning "none" for no match lets tests assert that a node was removed.
            if (dt.Rows.Count == 0) return "none";
            DataRow r = dt.Rows[0];
            return r["nivaa"] + " " + r["utstyr_k"] + " " + r["k1"] + "/" + r["k2"] + "/" + r["k3"] + "/" + r["k4"] + " " + r["k4_n"];
        }

        private static int Parent(string objid)
        {
            return HelpClasses.GetDBInt("select parent_objid from utstyr where objid = " + objid);
        }

        private static int Id(string where)
        {
            // Finds nodes whose objid the sync assigned itself, such as a newly created group
            // node, by their keys. The where clause is meant to match a single row.
            return HelpClasses.GetDBInt("select objid from utstyr where " + where);
        }

        /// <summary>
        /// Equipment rows are inserted with only id, parent, name and the two objgrp fields. The
        /// sync is what fills nivaa and the k columns.
        /// </summary>
        private const string Equipment = "insert into utstyr (objid, parent_objid, navn, objgrp_code, objgrp_type) values ";

        [Fact]
        public void FullSyncBuildsTheTreeFromTheRegisters()
        {
            // Facility P1 belongs to district B1 and group G1. P2 has neither a district nor a
            // group. Bench 100 hangs under facility 3.
            Fresh("insert into protown values ('B1', 'Sentrum', 1)",
                "insert into prolandgroup values ('G1', 'Parker', 2)",
                "insert into proland values ('G1', 'B1', 'P1', 'Parken', 3)",
                "insert into proland values (null, null, 'P2', 'Torget', 4)",
                Equipment + "(100, 3, 'Benk', 'B', '1')");

            new EquipmentSyncController().UpdateAllObjectsFromDBUpdate();

            // The district node takes objid 1 from protown's objid column, with k1 = B1 and k2 to
            // k4 left empty.
            Assert.Equal("1 PROTOWN B1/// ", Node("objid = 1"));
            // The group node is looked up by its keys because its objid is assigned by the sync.
            // It must hang under district 1, and facility 3 must hang under it.
            int group = Id("nivaa = 2 and utstyr_k = 'PROLANDGROUP' and k1 = 'B1' and k2 = 'G1'");
            Assert.Equal(1, Parent(group.ToString()));
            Assert.Equal(group, Parent("3"));
            Assert.Equal("3 PROLAND B1/G1/P1/ ", Node("objid = 3"));
            // A facility without district or group hangs under the placeholder nodes.
            Assert.Equal(Id("nivaa = 2 and k1 = 'ANDREBYDELER' and k2 = 'ANDREANLEGG'"), Parent("4"));
            // Equipment goes to level 4 with an empty utstyr_k and copies B1/G1/P1 from its
            // facility. Its k4 is objgrp_code, a dot and objgrp_type ('B' and '1' give "B.1"), and
            // its k4_n is its name.
            Assert.Equal("4  B1/G1/P1/B.1 Benk", Node("objid = 100"));
        }

        [Fact]
        public void OneObjectSyncUpdatesOnlyTheRowsUnderItsFacility()
        {
            // The two facility nodes already exist. Equipment 100 under facility 3 has a null
            // objgrp_type, and equipment 101 hangs under facility 4.
            Fresh("insert into utstyr (objid, parent_objid, nivaa, utstyr_k, navn, k1, k2, k3) values (3, 2, 3, 'PROLAND', 'Parken', 'B1', 'G1', 'P1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, navn, k1, k2, k3) values (4, 2, 3, 'PROLAND', 'Torget', 'B1', 'G1', 'P2')",
                Equipment + "(100, 3, 'Benk', 'B', null)",
                Equipment + "(101, 4, 'Lykt', 'L', '2')");

            EquipmentSyncController.UpdateOneObject("100", "U", "UpdateEquipmentName");

            // With a null objgrp_type only the dot is appended to the code, so 'B' gives "B.".
            Assert.Equal("4  B1/G1/P1/B. Benk", Node("objid = 100"));
            // Equipment 101 belongs to a different facility, so its nivaa and k columns stay
            // empty.
            Assert.Equal("  /// ", Node("objid = 101"));
        }

        [Fact]
        public void ChangedGroupAndAFacilityOfAnotherGroupAreBothSynced()
        {
            // District B1 already has group nodes for G1 (objid 10) and G2 (objid 11). In proland,
            // facility 3 (P1) belongs to G2.
            Fresh("insert into protown values ('B1', 'Sentrum', 1)",
                "insert into prolandgroup values ('G1', 'Parker', 2)",
                "insert into prolandgroup values ('G2', 'Torg', 5)",
                "insert into proland values ('G2', 'B1', 'P1', 'Torget', 3)",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1) values (1, 50, 1, 'PROTOWN', 'B1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (10, 1, 2, 'PROLANDGROUP', 'B1', 'G1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (11, 1, 2, 'PROLANDGROUP', 'B1', 'G2')");
            // The DataSet stands for the changed rows of a save: group 2 (G1) in uteanlgrpkode and
            // facility 3 (P1) in uteanl.
            DataSet ds = new DataSet();
            DataTable groups = ds.Tables.Add("uteanlgrpkode");
            groups.Columns.Add("objid");
            groups.Columns.Add("prolandgroup_code");
            groups.Rows.Add("2", "G1");
            DataTable facilities = ds.Tables.Add("uteanl");
            facilities.Columns.Add("objectid");
            facilities.Columns.Add("proland_code");
            facilities.Rows.Add("3", "P1");
            // AcceptChanges turns the Added rows into Unchanged ones first. This is required
            // because SetModified throws on any row that is not Unchanged.
            ds.AcceptChanges();
            groups.Rows[0].SetModified();
            facilities.Rows[0].SetModified();

            // changed starts as null and both calls add to it by reference, so a single
            // UpdateChangedObjects run handles the group and the facility together.
            object changed = null;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteanlgrpkode", ds, "U");
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteanl", ds, "U");
            EquipmentSyncController.UpdateChangedObjects(changed);

            // Facility 3 ends up under group node 11 (B1/G2), the group proland gives it, not
            // under the changed group G1.
            Assert.Equal(11, Parent("3"));
            Assert.Equal("3 PROLAND B1/G2/P1/ ", Node("objid = 3"));
        }

        [Fact]
        public void DeletedGroupRemovesItsNodeUnderEveryDistrict()
        {
            // Group G1 has a node under two districts: 10 under B1 and 11 under B2. Node 12
            // belongs to G2.
            Fresh("insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (10, 1, 2, 'PROLANDGROUP', 'B1', 'G1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (11, 5, 2, 'PROLANDGROUP', 'B2', 'G1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (12, 1, 2, 'PROLANDGROUP', 'B1', 'G2')");
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("uteanlgrpkode");
            dt.Columns.Add("objid");
            dt.Columns.Add("prolandgroup_code");
            dt.Rows.Add("2", "G1");
            ds.AcceptChanges();
            // Deleting after AcceptChanges leaves the row in the Deleted state, and its original
            // version still holds code G1.
            dt.Rows[0].Delete();

            object changed = null;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteanlgrpkode", ds, "D");
            EquipmentSyncController.UpdateChangedObjects(changed);

            // Node returns "none" only when neither 10 nor 11 is left, so G1's node must be gone
            // under every district.
            Assert.Equal("none", Node("objid in (10, 11)"));
            Assert.NotEqual("none", Node("objid = 12"));
        }

        [Fact]
        public void FdvSyncOfAChangedAndADeletedGroupTouchesOnlyTheirOwnNodes()
        {
            // Adds the k5 to k10 columns, the timestamp column named by
            // cStartData.timestampfieldname and status to utstyr for EquipmentSyncFDV. It also
            // adds an isyfdvtabpkfields view that names OBJID at position 1 for UTSTYR. These run
            // after Fresh has created the base tables.
            Fresh("alter table utstyr add (k5 varchar2(30), k5_n varchar2(60), k6 varchar2(30), k6_n varchar2(60), k7 varchar2(30), k7_n varchar2(60), k8 varchar2(30), k8_n varchar2(60), "
                + "k9 varchar2(30), k9_n varchar2(60), k10 varchar2(30), k10_n varchar2(60), " + cStartData.timestampfieldname + " varchar2(20), status varchar2(1))",
                "create or replace view isyfdvtabpkfields as select 'UTSTYR' table_name, 'OBJID' column_name, 1 position from dual",
                "insert into prolandgroup values ('G9', 'Parkanlegg', 2)",
                "insert into prolandgroup values ('G3', 'Lekeplasser', 6)",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1) values (1, 50, 1, 'PROTOWN', 'B1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1) values (5, 50, 1, 'PROTOWN', 'B2')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (10, 1, 2, 'PROLANDGROUP', 'B1', 'G1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (11, 5, 2, 'PROLANDGROUP', 'B2', 'G1')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (12, 1, 2, 'PROLANDGROUP', 'B1', 'G2')",
                "insert into utstyr (objid, parent_objid, nivaa, utstyr_k, k1, k2) values (13, 5, 2, 'PROLANDGROUP', 'B2', 'G3')");
            // Group 2 is renamed from G1 to G9 and keeps its row. Group 5 (G2) is deleted.
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("uteanlgrpkode");
            dt.Columns.Add("objid");
            dt.Columns.Add("prolandgroup_code");
            dt.Rows.Add("2", "G1");
            dt.Rows.Add("5", "G2");
            ds.AcceptChanges();
            // Setting a field after AcceptChanges marks the row Modified, with G1 as its original
            // value and G9 as its current one.
            dt.Rows[0]["prolandgroup_code"] = "G9";
            dt.Rows[1].Delete();

            object changed = null;
            // The same table goes in twice, once per change type, and both calls collect into the
            // one changed object.
            EquipmentSyncFDV.AddChangedDVObjects(ref changed, "uteanlgrpkode", ds, "U");
            EquipmentSyncFDV.AddChangedDVObjects(ref changed, "uteanlgrpkode", ds, "D");
            new EquipmentSyncFDV().UpdateChangedObjects(changed);

            // The renamed group's node under each district takes the new code; the other groups
            // keep theirs, and only the deleted group's node goes.
            Assert.Equal("2 PROLANDGROUP B1/G9// ", Node("objid = 10"));
            Assert.Equal("2 PROLANDGROUP B2/G9// ", Node("objid = 11"));
            Assert.Equal("none", Node("objid = 12"));
            Assert.Equal("2 PROLANDGROUP B2/G3// ", Node("objid = 13"));
        }
    }
}
