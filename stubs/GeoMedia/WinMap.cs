// Stand-in for the WinMap add-in libraries for GeoMedia (Gardeto.WinMap.Felles and
// Gardeto.WinMap.EnergiTekok.Felles) that 007_GardetoNisWinMapLink calls: COM helpers, recordset and
// geometry helpers, the object marker, and the TekOk link between parts and GIS features.
// Only the members the map link calls, working on the GeoMedia stand-in in GeoMedia.cs.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PClient;
using Intergraph.GeoMedia.PView;
using GDORecordset = Intergraph.GeoMedia.GDO.GRecordset;

namespace Gardeto.WinMap.Felles
{
	public static class modWinMapFelles
	{
		/// <summary>The running GeoMedia application, or null.</summary>
		public static Intergraph.GeoMedia.GeoMedia.Application gobjGeoApp;
	}

	public static class modUtilGM
	{
		/// <summary>Releases a COM object; plain objects need nothing.</summary>
		public static void NOReleaseComObject(object obj)
		{
			if (obj != null && System.Runtime.InteropServices.Marshal.IsComObject(obj))
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
		}

		public static object NOCreateComObject(string progid)
		{
			switch (progid)
			{
				case "GeoMedia.Connection": return new Connection();
				case "GeoMedia.Point": return new point();
				case "GeoMedia.PointGeometry": return new PointGeometry();
				case "GeoMedia.PolylineGeometry": return new PolylineGeometry();
				case "GeoMedia.GeoMathService": return new Intergraph.GeoMedia.GeoMathSvc.GeoMathService();
			}
			Type type = Type.GetTypeFromProgID(progid);
			if (type == null)
				throw new InvalidOperationException("Cannot create " + progid);
			return Activator.CreateInstance(type);
		}
	}

	public static class modUtilNet
	{
		/// <summary>"owner.table" becomes "table".</summary>
		public static string StripUsernameOffFeature(string featurename)
		{
			if (featurename == null)
				return "";
			int pos = featurename.LastIndexOf('.');
			return pos >= 0 ? featurename.Substring(pos + 1) : featurename;
		}
	}

	public static class modGeometry
	{
		/// <summary>The vertices of a point, polyline or composite polyline geometry; null for none.</summary>
		public static Points GetPoints(object geometry)
		{
			if (geometry is PolylineGeometry)
				return ((PolylineGeometry)geometry).Points;
			Points pts = new Points();
			if (geometry is PointGeometry)
				pts.Add(((PointGeometry)geometry).Origin);
			else if (geometry is CompositePolylineGeometry)
			{
				foreach (PolylineGeometry part in ((CompositePolylineGeometry)geometry).Geometries)
					foreach (point pt in part.Points)
						pts.Add(pt);
			}
			else
				return null;
			return pts;
		}
	}

	public static class modRecordset
	{
		/// <summary>The bounding range of the geometries of all records of the recordset.</summary>
		public static void GetRangeRS(GDORecordset rs, ref point minpt, ref point maxpt)
		{
			minpt = null;
			maxpt = null;
			rs.MoveFirst();
			while (!rs.EOF)
			{
				object geometry = null;
				GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
				Points pts = modGeometry.GetPoints(geometry);
				if (pts != null)
					foreach (point pt in pts)
					{
						if (minpt == null)
						{
							minpt = new point { X = pt.X, Y = pt.Y, Z = pt.Z };
							maxpt = new point { X = pt.X, Y = pt.Y, Z = pt.Z };
						}
						minpt.X = Math.Min(minpt.X, pt.X); minpt.Y = Math.Min(minpt.Y, pt.Y);
						maxpt.X = Math.Max(maxpt.X, pt.X); maxpt.Y = Math.Max(maxpt.Y, pt.Y);
					}
				rs.MoveNext();
			}
		}
	}

	public static class GeoMediaExtensions
	{
		public static string PrimaryGeometryFieldName(GDORecordset rs)
		{
			foreach (Intergraph.GeoMedia.GDO.GField field in rs.GFields)
				if (string.Equals(field.Name, "Geometry", StringComparison.OrdinalIgnoreCase))
					return field.Name;
			return "";
		}

		public static void GetGeometryObject<T>(GDORecordset rs, ref T geometry, string fieldname)
		{
			if (string.IsNullOrEmpty(fieldname))
				fieldname = PrimaryGeometryFieldName(rs);
			Intergraph.GeoMedia.GDO.GField field = rs.GFields[fieldname];
			object value = field == null ? null : field.Value;
			geometry = value is T ? (T)value : default(T);
		}

		public static void SetGeometry(GDORecordset rs, string fieldname, object geometry, bool ignoremissing)
		{
			if (string.IsNullOrEmpty(fieldname))
				fieldname = PrimaryGeometryFieldName(rs);
			SetValue(rs, fieldname, geometry, ignoremissing);
		}

		/// <summary>With ignoremissing, a field the recordset lacks (or no field name) is skipped.</summary>
		public static void SetValue(GDORecordset rs, string fieldname, object value, bool ignoremissing)
		{
			Intergraph.GeoMedia.GDO.GField field = string.IsNullOrEmpty(fieldname) ? null : rs.GFields[fieldname];
			if (field == null)
			{
				if (ignoremissing)
					return;
				throw new ArgumentException("No field " + fieldname, "fieldname");
			}
			field.Value = value;
		}

		public static int GetInteger(GDORecordset rs, string fieldname)
		{
			object value = rs.GFields[fieldname].Value;
			return value == null ? 0 : Convert.ToInt32(value);
		}

		public static GMMapView GetMapView(Intergraph.GeoMedia.GeoMedia.Application app)
		{
			Intergraph.GeoMedia.GeoMedia.MapWindow window = app == null ? null : app.ActiveWindow as Intergraph.GeoMedia.GeoMedia.MapWindow;
			return window == null ? null : window.MapView as GMMapView;
		}

		/// <summary>True for a recordset holding at least one record.</summary>
		public static bool HasData(this GDORecordset rs)
		{
			return rs != null && !(rs.EOF && rs.BOF);
		}
	}

	public static class NoGeometryMath
	{
		/// <summary>
		/// Shortest distance between two line geometries (vertex to segment, both ways); the
		/// nearest point found is returned in minx/miny.
		/// </summary>
		public static double geomath_MinPointDistanceGeo(object geometry1, object geometry2, bool use3d, ref double minx, ref double miny, ref double prevz, ref double minz)
		{
			double best = -1;
			Points pts1 = modGeometry.GetPoints(geometry1), pts2 = modGeometry.GetPoints(geometry2);
			if (pts1 == null || pts2 == null)
				return best;
			foreach (Points[] pair in new[] { new[] { pts1, pts2 }, new[] { pts2, pts1 } })
				foreach (point pt in pair[0])
				{
					point proj = null;
					if (Project(pair[1], pt, ref proj) < 0)
						continue;
					double dist = Math.Sqrt(Math.Pow(pt.X - proj.X, 2) + Math.Pow(pt.Y - proj.Y, 2));
					if (best < 0 || dist < best)
					{
						best = dist;
						minx = proj.X;
						miny = proj.Y;
						minz = proj.Z;
					}
				}
			return best;
		}

		/// <summary>
		/// Projects pt onto the nearest segment of the line; returns that segment's 0-based index,
		/// or -1 when the geometry has no segment.
		/// </summary>
		public static int geomath_ProjectPointOnPolyline(object geometry, point pt, ref point projected)
		{
			Points pts = modGeometry.GetPoints(geometry);
			return pts == null ? -1 : Project(pts, pt, ref projected);
		}

		private static int Project(Points pts, point pt, ref point projected)
		{
			int bestindex = -1;
			double best = double.MaxValue;
			for (int i = 2; i <= pts.Count; i++)
			{
				point a = pts.Item(i - 1), b = pts.Item(i);
				double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
				double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((pt.X - a.X) * dx + (pt.Y - a.Y) * dy) / len2));
				point p = new point { X = a.X + t * dx, Y = a.Y + t * dy, Z = a.Z + t * (b.Z - a.Z) };
				double dist = Math.Pow(pt.X - p.X, 2) + Math.Pow(pt.Y - p.Y, 2);
				if (dist < best)
				{
					best = dist;
					bestindex = i - 2;
					projected = p;
				}
			}
			return bestindex;
		}
	}

	/// <summary>Marks (highlights) geometries in a map view; the stand-in keeps the marked set.</summary>
	public class ObjectMarker
	{
		private GMMapView _mapview;
		public List<object> Marked { get; } = new List<object>();
		public bool Blinking { get; private set; }

		public void SetMapView(GMMapView mapview)
		{
			_mapview = mapview;
		}

		public void UnmarkAll()
		{
			Marked.Clear();
			Blinking = false;
		}

		public void MarkGeometry(object geometry, bool blink)
		{
			Marked.Add(geometry);
			Blinking = blink;
		}

		public void MarkGeometries(List<object> geometries, int markstyle, bool blink, int linewidth, bool centerall)
		{
			Marked.AddRange(geometries);
			Blinking = blink;
			if (centerall && _mapview != null)
			{
				double minx = double.MaxValue, miny = double.MaxValue, maxx = double.MinValue, maxy = double.MinValue;
				foreach (object geometry in geometries)
				{
					Points pts = modGeometry.GetPoints(geometry);
					if (pts != null)
						foreach (point pt in pts)
						{
							minx = Math.Min(minx, pt.X); miny = Math.Min(miny, pt.Y);
							maxx = Math.Max(maxx, pt.X); maxy = Math.Max(maxy, pt.Y);
						}
				}
				if (minx <= maxx)
					_mapview.Center((minx + maxx) / 2, (miny + maxy) / 2, 0);
			}
		}

		public void MarkRecordset(GRecordset rs, int markstyle, bool blink, bool centerall)
		{
			List<object> geometries = new List<object>();
			rs.MoveFirst();
			while (!rs.EOF)
			{
				object geometry = null;
				GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
				if (geometry != null)
					geometries.Add(geometry);
				rs.MoveNext();
			}
			MarkGeometries(geometries, markstyle, blink, 2, centerall);
		}

		public void RS_MarkCurrent(ref GRecordset rs)
		{
			object geometry = null;
			GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
			MarkGeometry(geometry, false);
		}

		public void RS_BlinkCurrent(ref GRecordset rs)
		{
			object geometry = null;
			GeoMediaExtensions.GetGeometryObject<object>(rs, ref geometry, "");
			MarkGeometry(geometry, true);
		}
	}
}

namespace Gardeto.WinMap.Felles.My
{
	/// <summary>Settings of the WinMap add-in: the TekOk part types drawn as lines or as points.</summary>
	public sealed class MySettings : ApplicationSettingsBase
	{
		private static readonly MySettings defaultInstance = (MySettings)Synchronized(new MySettings());
		public static MySettings Default { get { return defaultInstance; } }

		/// <summary>Comma separated part type ids (anleggsdeltyper) drawn as lines.</summary>
		[ApplicationScopedSetting, DefaultSettingValue("")]
		public string TekOkLinjeTyper { get { return (string)this["TekOkLinjeTyper"]; } }

		/// <summary>Comma separated part type ids (anleggsdeltyper) drawn as points.</summary>
		[ApplicationScopedSetting, DefaultSettingValue("")]
		public string TekOkPunktTyper { get { return (string)this["TekOkPunktTyper"]; } }
	}
}

namespace Gardeto.WinMap.EnergiTekok.Felles
{
	public static class OpenNIS
	{
		/// <summary>The records of a feature class matching the filter; null without such a table.</summary>
		public static GRecordset CreateGeometryRS(GMMapView mapview, Connection conn, string tablename, string filter)
		{
			return CreateTableRS(conn, tablename, filter);
		}

		public static GRecordset CreateTableRS(Connection conn, string tablename, string filter)
		{
			GDatabase db = conn == null ? null : conn.Database as GDatabase;
			if (db == null || !db.Data.Tables.Contains(tablename))
				return null;
			return new Recordset(db.Data.Tables[tablename], filter);
		}

		public static bool IsValidRecord(GRecordset rs)
		{
			return rs != null && !rs.EOF && !rs.BOF;
		}
	}

	public static class GeoMediaExtensionsNIS
	{
		public static Connections GetConnections()
		{
			Intergraph.GeoMedia.GeoMedia.Application app = Gardeto.WinMap.Felles.modWinMapFelles.gobjGeoApp;
			return app == null ? new Connections() : app.Connections;
		}

		public static void CloseAndRelease(ref GRecordset rs)
		{
			if (rs != null)
				rs.Close();
			rs = null;
		}

		public static bool HasField(GRecordset rs, string fieldname)
		{
			return rs != null && rs.GFields[fieldname] != null;
		}
	}

	public static class OleDbExtensions
	{
		public static int ExecuteNonQuery(this OleDbConnection conn, string sql)
		{
			using (OleDbCommand cmd = new OleDbCommand(sql, conn))
				return cmd.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Links TekOk parts (Anleggsdeler.ID) to GIS features through one link table per geometry
	/// table (columns OBJEKT_ID and GIS_ID).
	/// </summary>
	public static class TekOkLink
	{
		private static readonly string[,] Tabeller = {
			{ "GNIS_Knutepunkt", "NIS_TekOkPunkt_Link" },
			{ "GNIS_Skare", "NIS_TekOkSkare_Link" },
			{ "GNIS_Trase", "NIS_TekOkTrase_Link" },
			{ "GNIS_Snitt", "NIS_TekOkSnitt_Link" } };

		public static string[] GeografiTabeller
		{
			get
			{
				string[] tables = new string[Tabeller.GetLength(0)];
				for (int i = 0; i < tables.Length; i++)
					tables[i] = Tabeller[i, 0];
				return tables;
			}
		}

		/// <summary>The link table of a geometry table, or "" when it has none.</summary>
		public static string LinkTable(string tablename)
		{
			for (int i = 0; i < Tabeller.GetLength(0); i++)
				if (string.Equals(Tabeller[i, 0], Gardeto.WinMap.Felles.modUtilNet.StripUsernameOffFeature(tablename), StringComparison.OrdinalIgnoreCase))
					return Tabeller[i, 1];
			return "";
		}

		/// <summary>
		/// The first linked feature of the part, searched table by table; gisid -1 when none.
		/// </summary>
		public static void GISIDFromAnleggsdelerID(Connection conn, int anleggsdelerid, ref int gisid, ref string tablename)
		{
			gisid = -1;
			for (int i = 0; i < Tabeller.GetLength(0); i++)
			{
				GRecordset rs = OpenNIS.CreateTableRS(conn, Tabeller[i, 1], "OBJEKT_ID = " + anleggsdelerid);
				bool found = OpenNIS.IsValidRecord(rs);
				if (found)
				{
					gisid = Gardeto.WinMap.Felles.GeoMediaExtensions.GetInteger(rs, "GIS_ID");
					tablename = Tabeller[i, 0];
				}
				GeoMediaExtensionsNIS.CloseAndRelease(ref rs);
				if (found)
					return;
			}
		}

		/// <summary>The part linked to a feature of the geometry table, or 0 when none.</summary>
		public static int AnleggsdelerIDFromGISID(OleDbConnection conn, string gnistablename, int gisid)
		{
			string linktable = LinkTable(gnistablename);
			if (linktable == "")
				return 0;
			using (OleDbCommand cmd = new OleDbCommand("SELECT OBJEKT_ID FROM " + linktable + " WHERE GIS_ID = ?", conn))
			{
				cmd.Parameters.AddWithValue("GIS_ID", gisid);
				object value = cmd.ExecuteScalar();
				return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
			}
		}

		/// <summary>The part type of a part, or 0 when the part is not found.</summary>
		public static int GetAnleggsdeltyperID(OleDbConnection conn, int anleggsdelerid)
		{
			using (OleDbCommand cmd = new OleDbCommand("SELECT ANLEGGSDELTYPER_ID FROM Anleggsdeler WHERE ID = ?", conn))
			{
				cmd.Parameters.AddWithValue("ID", anleggsdelerid);
				object value = cmd.ExecuteScalar();
				return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
			}
		}

		public static bool LinjeObjekt(int anleggsdeltyperid)
		{
			return InList(Gardeto.WinMap.Felles.My.MySettings.Default.TekOkLinjeTyper, anleggsdeltyperid);
		}

		public static bool PunktObjekt(int anleggsdeltyperid)
		{
			return InList(Gardeto.WinMap.Felles.My.MySettings.Default.TekOkPunktTyper, anleggsdeltyperid);
		}

		private static bool InList(string list, int id)
		{
			foreach (string part in (list ?? "").Split(','))
			{
				int value;
				if (int.TryParse(part.Trim(), out value) && value == id)
					return true;
			}
			return false;
		}
	}
}
