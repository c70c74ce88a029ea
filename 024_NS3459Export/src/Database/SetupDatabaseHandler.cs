/*
 * Stores and reads the single export setup row in ns3459setup, the row with versjon "1". SaveSetup
 * updates that row when it exists and inserts it otherwise. GetSetup copies the row into an
 * ExportSetup, or returns a freshly constructed ExportSetup when the row is missing.
 */
using JTDBConn;
using NordeNia;
using System.Data;

namespace NS3459Export.Database
{
	public class SetupDatabaseHandler
	{
		private cDBConn connection = null;

		public bool ConnectionExists
		{
			get
			{
				return connection != null;
			}
		}

		public void SaveSetup(Model.ExportSetup setup)
		{
			DataTable dt = HelpClasses.CreateDataTable("ns3459setup");
			// Loads the existing row into a table that has the ns3459setup columns, so the fields
			// below can be set by name for both the update and the insert.
			NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref dt, "select * from ns3459setup where versjon = '1'");
			DataRow dr;
			// Decides between UpdateTable and InsertIntoTable below. A new row gets versjon "1" so
			// that GetSetup and later saves find it.
			bool update = true;
			if (dt.Rows.Count > 0)
				dr = dt.Rows[0];
			else
			{
				update = false;
				dr = dt.NewRow();
				dr["versjon"] = "1";
				dt.Rows.Add(dr);
			}
			dr["beskrivelse"] = setup.Beskrivelse;
			dr["filnavn"] = setup.FileName;
			dr["firmanavn"] = setup.FirmaNavn;
			dr["person"] = setup.Person;
			dr["grpnivaa1"] = setup.GroupLevelCode1;
			dr["grpnivaa2"] = setup.GroupLevelCode2;
			dr["grpnivaa3"] = setup.GroupLevelCode3;
			dr["grpnivaa4"] = setup.GroupLevelCode4;
			dr["grpnivaa5"] = setup.GroupLevelCode5;
			dr["grpnivaa6"] = setup.GroupLevelCode6;
			// The helper methods take a DataSet and a table name, so the table is wrapped in one.
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			if (update)
			{
				HelpClasses.UpdateTable(ds, "ns3459setup");
			}
			else
			{
				NordeNia.HelpClasses.InsertIntoTable(ds, "ns3459setup");
			}
		}

		public Model.ExportSetup GetSetup()
		{
			Model.ExportSetup setup = new NS3459Export.Model.ExportSetup();
			System.Data.DataTable dt = HelpClasses.GetDataTable("select * from ns3459setup where versjon = '1'");
			if (dt.Rows.Count > 0)
			{
				// ToString turns a DBNull column into an empty string, so unset fields read back
				// as empty rather than null.
				setup.Beskrivelse = dt.Rows[0]["beskrivelse"].ToString();
				setup.FileName = dt.Rows[0]["filnavn"].ToString();
				setup.FirmaNavn = dt.Rows[0]["firmanavn"].ToString();
				setup.Person = dt.Rows[0]["person"].ToString();
				setup.GroupLevelCode1 = dt.Rows[0]["grpnivaa1"].ToString();
				setup.GroupLevelCode2 = dt.Rows[0]["grpnivaa2"].ToString();
				setup.GroupLevelCode3 = dt.Rows[0]["grpnivaa3"].ToString();
				setup.GroupLevelCode4 = dt.Rows[0]["grpnivaa4"].ToString();
				setup.GroupLevelCode5 = dt.Rows[0]["grpnivaa5"].ToString();
				setup.GroupLevelCode6 = dt.Rows[0]["grpnivaa6"].ToString();
			}
			return setup;
		}

		public SetupDatabaseHandler()
		{
			if(cActiveConn.ActiveConn != null)
			{
				connection = cActiveConn.ActiveConn;
			}
		}
	}
}
