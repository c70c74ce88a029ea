using System.Data;
using JTDBConn;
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
            InstallSchema.Exec(conn, "delete from proground");
            InstallSchema.Exec(conn, "delete from proorg");
        }

        private static GrunnEiendom NewParcel(string komm, string gnr, string bnr, string snr)
        {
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
            dt.Rows.Add("", "301", "12", "5", "2", "");
            Assert.Equal("OK", GrunnEiendom.SaveNewProGrounds(dt));

            Assert.Equal("301-12/5/2/0", dt.Rows[0]["proground_code"]);
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from proground"));
        }

        [Fact]
        public void NewParcelKeepsTheRolesItSaved()
        {
            GrunnEiendom parcel = NewParcel("301", "12", "6", "");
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
}
