/*
 * Checks how ground properties and work orders are saved and deleted against the install's
 * database tables. Each constructor clears the tables its tests touch, so every test starts from
 * the same rows. The parcel tests check the property code that a save produces and give examples
 * of it. The job tests call Rollback or Commit after DeleteJob to find out whether the delete was
 * committed, left pending or dropped.
 */
using System.Data;
using JTDBConn;
using NordeNia;
using WELDEBEX.Objektklasser;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>Ground properties (GrunnEiendom) saved on the install's tables.</summary>
    public class ParcelTests
    {
        private readonly cDBConn conn = InstallSchema.Connect();

        public ParcelTests()
        {
            // xUnit creates a new instance for each test, so these deletes run before every test
            // and leave no parcels or roles behind.
            InstallSchema.Exec(conn, "delete from proground");
            InstallSchema.Exec(conn, "delete from proorg");
        }

        private static GrunnEiendom NewParcel(string komm, string gnr, string bnr, string snr)
        {
            // A parcel made in "New" mode already holds one proground row, and NewParcel fills
            // that row instead of adding a new one.
            GrunnEiendom parcel = new GrunnEiendom(null, "New");
            DataRow dr = parcel.DSObject.Tables["proground"].Rows[0];
            dr["komm"] = komm;
            dr["gnr"] = gnr;
            dr["bnr"] = bnr;
            dr["snr"] = snr;
            return parcel;
        }

        [Fact]
        public void ParcelAddedFromABuildingGetsTheCodeItsOwnSaveGives()
        {
            Assert.Equal("OK", NewParcel("301", "12", "5", "2").Save());

            DataTable dt = new DataTable();
            foreach (string col in new[] { "proground_code", "komm", "gnr", "bnr", "snr", "fnr", "ssid" })
                dt.Columns.Add(col);
            // Only six values are given for seven columns, so ssid gets no value. The expected
            // code "301-12/5/2/0" shows that the empty fnr becomes 0.
            dt.Rows.Add("", "301", "12", "5", "2", "");
            Assert.Equal("OK", GrunnEiendom.SaveNewProGrounds(dt));

            Assert.Equal("301-12/5/2/0", dt.Rows[0]["proground_code"]);
            // A count of 1 means SaveNewProGrounds found the parcel saved above and reused its
            // code instead of adding a second row.
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from proground"));
        }

        [Fact]
        public void NewParcelKeepsTheRolesItSaved()
        {
            GrunnEiendom parcel = NewParcel("301", "12", "6", "");
            // The role row is added without a proground_code; Save must fill it in from the
            // parcel. The empty snr makes the code "301-12/6/0/0".
            DataRow role = parcel.DSObject.Tables["proorg"].NewRow();
            role["ecoorg_code"] = "ORG1";
            role["area"] = 50;
            parcel.DSObject.Tables["proorg"].Rows.Add(role);

            Assert.Equal("OK", parcel.Save());

            DataTable roles = parcel.DSObject.Tables["proorg"];
            Assert.Single(roles.Rows);
            Assert.Equal("301-12/6/0/0", roles.Rows[0]["proground_code"]);
            Assert.Equal("ORG1", roles.Rows[0]["ecoorg_code"]);
        }
    }

    /// <summary>Work orders (cJob) deleted and read on the install's tables.</summary>
    public class JobTests
    {
        private readonly cDBConn conn = InstallSchema.Connect();

        public JobTests()
        {
            // The owner, who may change any work order.
            cStartData.JTUser = "DRAVORIA";
            // FailedDeleteOfAJobLeavesNothingForTheNextCommit creates this trigger and it stays in
            // the schema, so it is dropped here. Otherwise every later delete would fail, and
            // creating it again would fail too.
            InstallSchema.Exec(conn, "drop trigger if exists t24_nodelete");
            foreach (string table in new[] { "t24jobb_historikk", "t135ressurser", "t119feil", "t121feiljob" })
                InstallSchema.Exec(conn, "delete from " + table);
            InstallSchema.Exec(conn, "insert into t24jobb_historikk (objectid, objid, jobbspes_k, navn, status_k, systemstatus) values (900, 90, '**', 'Tett', 'A', 'P')");
            // One job (objectid 900) with one resource row, for Node to point at.
            InstallSchema.Exec(conn, "insert into t135ressurser (objectid, ressnr, restype) values (900, 1, 'P')");
        }

        private static cNodeType Node(string s_shownin)
        {
            return new cNodeType { NodeCode = "900", ObjectCategory = "J", NodeLevel = 1, ShownIn = s_shownin };
        }

        [Fact]
        public void DeleteOfAJobShownInTheDefectModuleIsLeftForItToCommit()
        {
            cNodeType node = Node("DEF_JOBB");
            Assert.Equal("OK", cJob.DeleteJob(conn, ref node));
            // Rolling back undoes any delete that is still pending. Because the row is still
            // there, DeleteJob did not commit when the node is shown in "DEF_JOBB".
            conn.Rollback();
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from t24jobb_historikk"));

            node = Node("Tree");
            Assert.Equal("OK", cJob.DeleteJob(conn, ref node));
            conn.Rollback();
            Assert.Equal("0", cDBQuery.Text(conn, "select count(*) from t24jobb_historikk"));
        }

        [Fact]
        public void FailedDeleteOfAJobLeavesNothingForTheNextCommit()
        {
            InstallSchema.Exec(conn, "create trigger t24_nodelete before delete on t24jobb_historikk for each row signal sqlstate '45000' set message_text = 'Sperret'");
            cNodeType node = Node(null);
            // The trigger's message comes back as the result, not as an exception.
            Assert.StartsWith("Sperret", cJob.DeleteJob(conn, ref node));

            // The commit would write any resource delete still pending from the failed call. A
            // remaining count of 1 shows that none was left.
            conn.Commit();
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from t135ressurser"));
        }
    }
}
