using System.Collections.Generic;
using System.Data;
using Gardeto.Nis.WinMapLink;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PClient;
using Xunit;

public class WinMapConnectionTests
{
	static DataTable Table(GDatabase db, string name, params string[] columns)
	{
		var t = new DataTable(name);
		DataColumn id = t.Columns.Add("ID", typeof(int));
		id.AutoIncrement = true;
		id.AutoIncrementSeed = 1;
		foreach (string c in columns)
			t.Columns.Add(c, typeof(int));
		t.Columns.Add("Geometry", typeof(object));
		db.Data.Tables.Add(t);
		return t;
	}

	static PolylineGeometry Line(params double[] xy)
	{
		var line = new PolylineGeometry();
		for (int i = 0; i < xy.Length; i += 2)
			line.Points.Add(new point { X = xy[i], Y = xy[i + 1] });
		return line;
	}

	// A map link to a GIS database holding one line (0,0),(3,4),(3,10) linked to part 42 and
	// one point (6,5) linked to part 50.
	static TekOkWinMapConnection Link(string location)
	{
		var link = new TekOkWinMapConnection();
		link.SourceConnection = "Test.GDatabase|" + location + "|";
		link.DestinationConnection = "Test.GDatabase|" + location + "|";
		GDatabase db = GDatabase.Open(location);
		Table(db, "GNIS_Trase").Rows.Add(null, Line(0, 0, 3, 4, 3, 10));
		Table(db, "NIS_TekOkTrase_Link", "OBJEKT_ID", "GIS_ID").Rows.Add(null, 42, 1);
		Table(db, "GNIS_Knutepunkt", "TEKOKID", "EXTID").Rows.Add(null, 50, 0, new PointGeometry { Origin = new point { X = 6, Y = 5 } });
		Table(db, "NIS_TekOkPunkt_Link", "OBJEKT_ID", "GIS_ID").Rows.Add(null, 50, 1);
		return link;
	}

	[Fact]
	public void ConnectionStringsOpenAndCloseTheGisConnections()
	{
		var link = new TekOkWinMapConnection();
		link.SourceConnection = "Test.GDatabase|conn|user=a";
		Assert.True(link.SourceOpen);
		Assert.Equal("Test.GDatabase|conn|user=a", link.SourceConnection);
		Assert.False(link.DestinationOpen);

		link.DestinationConnection = "Test.GDatabase|conn|user=a";
		Assert.True(link.DestinationOpen);

		link.SourceConnection = "";
		Assert.False(link.SourceOpen);
		Assert.Equal("", link.SourceConnection);
	}

	[Fact]
	public void MeasuresLinesAndFindsTheirMidpoint()
	{
		TekOkWinMapConnection link = Link("measure");
		Assert.Equal(11, link.GetLength(true, 1, "GNIS_Trase", "ID"));
		Assert.Equal(0, link.GetLength(true, 2, "GNIS_Trase", "ID"));

		double x = 0, y = 0;
		Assert.True(link.GetMidPoint(true, 1, "GNIS_Trase", "ID", ref x, ref y));
		Assert.Equal(3, x, 6);
		Assert.Equal(4.5, y, 6);
		Assert.True(link.GetCenterPoint(true, 1, "GNIS_Trase", "ID", ref x, ref y));
		Assert.Equal(1.5, x, 6);
		Assert.Equal(5, y, 6);
	}

	[Fact]
	public void TekOkPartsAreFoundThroughTheirLinkTables()
	{
		TekOkWinMapConnection link = Link("tekok");
		Assert.Equal(11, link.GetLength(42));
		Assert.Equal(0, link.GetLength(43));
		Assert.Equal(3, link.GetObjectDistance(50, 42), 6);

		int newid = link.CreatePoint("GNIS_Knutepunkt", 42, 2, "EXTID", 7);
		DataRow created = GDatabase.Open("tekok").Data.Tables["GNIS_Knutepunkt"].Select("ID = " + newid)[0];
		Assert.Equal(42, created["TEKOKID"]);
		Assert.Equal(7, created["EXTID"]);
		Assert.Equal(10, ((PointGeometry)created["Geometry"]).Origin.Y);
		Assert.Equal(-1, link.CreatePoint("GNIS_Knutepunkt", 43, 2, "EXTID", 7));

		Assert.True(link.TurnDirection(42));
		var coordinates = new List<WinMapConnection.Coordinate>();
		Assert.True(link.GetCoordinates(42, ref coordinates));
		Assert.Equal(new[] { 10.0, 4, 0 }, coordinates.ConvertAll(c => c.y));
	}
}
