// Stand-in for Intergraph GeoMedia, the GIS host program that 007_GardetoNisWinMapLink drives
// through COM (application, connections, recordsets, geometries, map view, legend, GeoMath).
// The host is not rebuilt: only the members the map link calls, on plain in-memory objects.
// A connection's database is a System.Data.DataSet shared by all connections to the same
// Location; a recordset is the rows of one of its tables that match a filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Intergraph.GeoMedia.PBasic;
using Intergraph.GeoMedia.PView;

namespace Intergraph.GeoMedia.GeoMedia
{
	public class Application
	{
		public object ActiveWindow { get; set; }
		public Intergraph.GeoMedia.PClient.Connections Connections { get; } = new Intergraph.GeoMedia.PClient.Connections();
	}

	public class MapWindow
	{
		public object MapView { get; set; }
	}
}

namespace Intergraph.GeoMedia.GDO
{
	public interface GRecordset
	{
		bool EOF { get; }
		bool BOF { get; }
		object Bookmark { get; }
		GFields GFields { get; }
		void MoveFirst();
		void MoveNext();
		void MoveLast();
		void Move(int rows, object start);
		void AddNew();
		void Edit();
		void Update();
		void Delete();
		void Close();
		object GetExtension(string name);
	}

	public class GField
	{
		private readonly DataRow[] _current;
		internal GField(string name, string sourcetable, DataRow[] current)
		{
			Name = name;
			SourceTable = sourcetable;
			_current = current;
		}
		public string Name { get; }
		public string SourceTable { get; }
		public object Value
		{
			get
			{
				if (_current[0] == null)
					throw new InvalidOperationException("No current record");
				object value = _current[0][Name];
				return value == DBNull.Value ? null : value;
			}
			set
			{
				if (_current[0] == null)
					throw new InvalidOperationException("No current record");
				_current[0][Name] = value ?? DBNull.Value;
			}
		}
	}

	public class GFields : IEnumerable
	{
		private readonly List<GField> _fields = new List<GField>();
		internal void Add(GField field) { _fields.Add(field); }
		public int Count { get { return _fields.Count; } }
		public GField this[int index] { get { return _fields[index]; } }
		public GField this[string name] { get { return _fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); } }
		public IEnumerator GetEnumerator() { return _fields.GetEnumerator(); }
	}
}

namespace Intergraph.GeoMedia.PClient
{
	public interface GRecordset : Intergraph.GeoMedia.GDO.GRecordset
	{
	}

	/// <summary>
	/// Rows of one table matching a DataTable.Select filter ("ID = 5", "ID IN (1,2)", "" for all).
	/// </summary>
	public class Recordset : GRecordset
	{
		private readonly DataTable _table;
		private readonly List<DataRow> _rows;
		private readonly DataRow[] _current = new DataRow[1];
		private int _position;
		private DataRow _newrow;
		private bool _closed;

		public Recordset(DataTable table, string filter)
		{
			_table = table;
			_rows = new List<DataRow>(table.Select(filter ?? ""));
			GFields = new Intergraph.GeoMedia.GDO.GFields();
			foreach (DataColumn column in table.Columns)
				GFields.Add(new Intergraph.GeoMedia.GDO.GField(column.ColumnName, table.TableName, _current));
			SetPosition(0);
		}

		private void SetPosition(int position)
		{
			CheckOpen();
			_position = position;
			_current[0] = (_position >= 0 && _position < _rows.Count) ? _rows[_position] : null;
		}

		private void CheckOpen()
		{
			if (_closed)
				throw new InvalidOperationException("Recordset is closed");
		}

		public bool EOF { get { return _rows.Count == 0 || _position >= _rows.Count; } }
		public bool BOF { get { return _rows.Count == 0 || _position < 0; } }
		public object Bookmark { get { return _position; } }
		public Intergraph.GeoMedia.GDO.GFields GFields { get; }
		public void MoveFirst() { SetPosition(0); }
		public void MoveNext() { SetPosition(_position + 1); }
		public void MoveLast() { SetPosition(_rows.Count - 1); }
		public void Move(int rows, object start) { SetPosition(Convert.ToInt32(start ?? _position) + rows); }

		public void AddNew()
		{
			CheckOpen();
			_newrow = _table.NewRow();
			_current[0] = _newrow;
		}

		public void Edit()
		{
			if (_current[0] == null)
				throw new InvalidOperationException("No current record");
		}

		public void Update()
		{
			CheckOpen();
			if (_newrow != null)
			{
				_table.Rows.Add(_newrow);
				_rows.Add(_newrow);
				_newrow = null;
				SetPosition(_rows.Count - 1);
			}
		}

		public void Delete()
		{
			if (_current[0] == null)
				throw new InvalidOperationException("No current record");
			_current[0].Delete();
		}

		public void Close()
		{
			_closed = true;
		}

		public object GetExtension(string name)
		{
			if (name == "ExtendedPropertySet")
				return new ExtendedPropertySet(_table.TableName);
			return null;
		}
	}

	public class ExtendedPropertySet
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		public ExtendedPropertySet(string name) { _values["Name"] = name; }
		public object GetValue(string name)
		{
			object value;
			return _values.TryGetValue(name, out value) ? value : null;
		}
	}

	/// <summary>
	/// The data behind a connection: one DataSet per Location, shared by every connection to it.
	/// </summary>
	public class GDatabase
	{
		private static readonly Dictionary<string, GDatabase> _databases = new Dictionary<string, GDatabase>(StringComparer.OrdinalIgnoreCase);

		public static GDatabase Open(string location)
		{
			lock (_databases)
			{
				GDatabase db;
				if (!_databases.TryGetValue(location ?? "", out db))
					_databases[location ?? ""] = db = new GDatabase { Name = location };
				return db;
			}
		}

		public string Name { get; set; }
		public DataSet Data { get; } = new DataSet();
		public int ChangesBroadcast { get; internal set; }
	}

	public class Connection
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public string Location { get; set; }
		public string ConnectInfo { get; set; }
		public int Mode { get; set; }
		public int Status { get; private set; }
		public string ConnectionName { get { return Name; } }
		public object Database { get; private set; }

		/// <summary>
		/// Type, ConnectInfo and Mode are ignored, and Connect never fails here. Any Location, even
		/// null, opens or creates a shared, empty DataSet, while GeoMedia raises an error when it
		/// cannot open the data it names.
		/// </summary>
		public void Connect()
		{
			Database = GDatabase.Open(Location);
			Status = 1;
		}

		/// <summary>
		/// This stub only counts the call and ignores wait, whereas GeoMedia notifies the other
		/// users of the connection that its data changed.
		/// </summary>
		public void BroadcastDatabaseChanges(bool wait)
		{
			if (Database != null)
				((GDatabase)Database).ChangesBroadcast++;
		}
	}

	/// <summary>The host's connections, 1-based like the GeoMedia collections.</summary>
	public class Connections : IEnumerable
	{
		private readonly List<Connection> _items = new List<Connection>();
		public int Count { get { return _items.Count; } }
		public void Append(Connection connection) { _items.Add(connection); }
		public Connection Item(int index) { return index >= 1 && index <= _items.Count ? _items[index - 1] : null; }
		public Connection Item(string name) { return _items.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
		public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
	}
}

namespace Intergraph.GeoMedia.PBasic
{
	public class point
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Z { get; set; }
	}

	public class Points : IEnumerable
	{
		private readonly List<point> _items = new List<point>();
		public int Count { get { return _items.Count; } }
		public point Item(int index) { return _items[index - 1]; }
		public void Add(point pt) { _items.Add(pt); }
		public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
	}

	public class PointGeometry
	{
		public point Origin { get; set; } = new point();
	}

	public class OrientedPointGeometry : PointGeometry
	{
	}

	public class PolylineGeometry
	{
		public Points Points { get; } = new Points();
	}

	public class CompositePolylineGeometry
	{
		public List<PolylineGeometry> Geometries { get; } = new List<PolylineGeometry>();
	}
}

namespace Intergraph.GeoMedia.PView
{
	/// <summary>The map view of a map window. Drawing is the host's; the stand-in keeps the state asked for.</summary>
	public class GMMapView
	{
		public Legend Legend { get; } = new Legend();
		public Intergraph.GeoMedia.MapviewLib.DisplayedObjects MapViewSelectedObjects { get; } = new Intergraph.GeoMedia.MapviewLib.DisplayedObjects();
		public double CenterX { get; private set; }
		public double CenterY { get; private set; }
		public int Refreshes { get; private set; }

		/// <summary>
		/// Only X and Y are kept, and z is ignored. Nothing on screen moves in this stub, unlike
		/// GeoMedia, which recenters the displayed map.
		/// </summary>
		public void Center(double x, double y, double z)
		{
			CenterX = x;
			CenterY = y;
		}

		/// <summary>
		/// This stub only counts refreshes, while GeoMedia redraws the map view.
		/// </summary>
		public void Refresh()
		{
			Refreshes++;
		}
	}

	public class Legend
	{
		public LegendEntries LegendEntries { get; } = new LegendEntries();
	}

	public class LegendEntries
	{
		private readonly List<LegendEntry> _items = new List<LegendEntry>();
		public int Count { get { return _items.Count; } }
		public object this[int index] { get { return _items[index - 1]; } }
		public void Append(LegendEntry entry) { _items.Add(entry); }
	}

	public class LegendEntry
	{
		public int Loads { get; private set; }
		/// <summary>
		/// Counts calls only: no features are loaded or displayed, unlike GeoMedia's legend entry,
		/// which loads its data into the map.
		/// </summary>
		public void LoadData() { Loads++; }
	}
}

namespace Intergraph.GeoMedia.MapviewLib
{
	public class DisplayedObjects
	{
		private readonly List<object> _items = new List<object>();
		public int Count { get { return _items.Count; } }
		public object Item(int index) { return _items[index - 1]; }
		public void Add(object item) { _items.Add(item); }
	}

	public class RecordsetObject
	{
		public Intergraph.GeoMedia.GDO.GRecordset Recordset { get; set; }
	}

	public class GeometryObject
	{
		public Intergraph.GeoMedia.GDO.GRecordset Recordset { get; set; }
	}
}

namespace Intergraph.GeoMedia.GeoMathSvc
{
	public class GeoMathService
	{
		/// <summary>The same geometry with its vertices in the opposite order.</summary>
		public object ReverseGeometry(object geometry)
		{
			PolylineGeometry polyline = geometry as PolylineGeometry;
			// Only a PolylineGeometry is reversed in this stub. Any other geometry, a
			// CompositePolylineGeometry included, comes back as the same object in its original
			// order, whereas GeoMedia's GeoMath also reverses other linear geometries.
			if (polyline == null)
				return geometry;
			PolylineGeometry reversed = new PolylineGeometry();
			for (int i = polyline.Points.Count; i >= 1; i--)
			{
				point pt = polyline.Points.Item(i);
				reversed.Points.Add(new point { X = pt.X, Y = pt.Y, Z = pt.Z });
			}
			return reversed;
		}
	}
}
