// Stand-in for Teigha.DatabaseServices (the CAD drawing engine's drawing database). A drawing
// database holds its objects in memory by handle: block table (model and paper space), layer
// table, layout dictionary, viewports, entities and their extended data. Reading a drawing
// file checks the file and gives the standard empty drawing; the file format is not parsed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }
    public enum FileOpenMode { OpenForReadAndReadShare = 1, OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3, OpenTryForReadShare = 4 }
    public enum FindFileHint { Default = 0, FontFile, CompiledShapeFile, TrueTypeFontFile, EmbeddedImageFile, XRefDrawing, PatternFile, ArxApplication, FontMapFile, UnderlayFile }
    public enum MeasurementValue { English = 0, Metric = 1 }
    public enum UnitsValue { Undefined = 0, Inches = 1, Feet = 2, Millimeters = 4, Centimeters = 5, Meters = 6, Kilometers = 7 }
    public enum PlotType { Display = 0, Extents = 1, Limits = 2, View = 3, Window = 4, Layout = 5 }
    public enum PlotRotation { Degrees000 = 0, Degrees090 = 1, Degrees180 = 2, Degrees270 = 3 }
    public enum PlotPaperUnit { Inches = 0, Millimeters = 1, Pixels = 2 }
    public enum StdScaleType { ScaleToFit = 0, StdScale1To1 = 16, StdScale1To2 = 17, StdScale1To4 = 18, StdScale1To10 = 21, StdScale1To20 = 23, StdScale1To50 = 25, StdScale1To100 = 26 }

    public struct Handle
    {
        public Handle(long value) : this() { Value = value; }
        public long Value { get; private set; }
        public override string ToString() { return Value.ToString("X"); }
    }

    public struct ObjectId
    {
        private readonly Database _db;
        private readonly long _handle;

        internal ObjectId(Database db, long handle) { _db = db; _handle = handle; }

        public static ObjectId Null { get { return new ObjectId(); } }
        public bool IsNull { get { return _db == null; } }
        public Handle Handle { get { return new Handle(_handle); } }
        public Database Database { get { return _db; } }
        public bool IsErased { get { return _db != null && _db.Find(_handle) != null && _db.Find(_handle).IsErased; } }

        public DBObject GetObject(OpenMode mode) { return GetObject(mode, false, false); }

        public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (_db == null) throw new InvalidOperationException("Null object id.");
            DBObject obj = _db.Find(_handle);
            if (obj == null) throw new InvalidOperationException("Object " + Handle + " is not in the database.");
            if (obj.IsErased && !openErased) throw new InvalidOperationException("Object " + Handle + " was erased.");
            return obj;
        }

        public static bool operator ==(ObjectId a, ObjectId b) { return a._db == b._db && a._handle == b._handle; }
        public static bool operator !=(ObjectId a, ObjectId b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is ObjectId && (ObjectId)obj == this; }
        public override int GetHashCode() { return _handle.GetHashCode(); }
    }

    public class ObjectIdCollection : List<ObjectId>
    {
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) : this() { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; private set; }
        public object Value { get; private set; }
    }

    public class ResultBuffer : IDisposable, IEnumerable<TypedValue>
    {
        private readonly List<TypedValue> _values = new List<TypedValue>();
        public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }
        public void Add(TypedValue value) { _values.Add(value); }
        public TypedValue[] AsArray() { return _values.ToArray(); }
        /// <summary>
        /// Dispose does nothing in this stub, and the values stay in the list. In Teigha a
        /// ResultBuffer wraps native memory that Dispose frees, so a disposed buffer must not be
        /// used there.
        /// </summary>
        public void Dispose() { }
        public IEnumerator<TypedValue> GetEnumerator() { return _values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public struct Extents2d
    {
        public Extents2d(double minX, double minY, double maxX, double maxY) : this()
        {
            MinPoint = new Point2d(minX, minY);
            MaxPoint = new Point2d(maxX, maxY);
        }
        public Point2d MinPoint { get; private set; }
        public Point2d MaxPoint { get; private set; }
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) : this() { MinPoint = min; MaxPoint = max; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        public void AddPoint(Point3d p)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }

        public void AddExtents(Extents3d e)
        {
            AddPoint(e.MinPoint);
            AddPoint(e.MaxPoint);
        }

        public void TransformBy(Matrix3d m)
        {
            BoundBlock3d b = new BoundBlock3d();
            b.Extend(MinPoint.TransformBy(m));
            b.Extend(MaxPoint.TransformBy(m));
            MinPoint = b.GetMinimumPoint();
            MaxPoint = b.GetMaximumPoint();
        }

        internal static Extents3d Of(IEnumerable<Point3d> points)
        {
            BoundBlock3d b = new BoundBlock3d();
            foreach (Point3d p in points) b.Extend(p);
            if (b.IsEmpty) throw new InvalidOperationException("The object has no extents.");
            return new Extents3d(b.GetMinimumPoint(), b.GetMaximumPoint());
        }
    }

    public class CustomScale
    {
        public CustomScale(double numerator, double denominator) { Numerator = numerator; Denominator = denominator; }
        public double Numerator { get; private set; }
        public double Denominator { get; private set; }
    }

    /// <summary>An object of a drawing database. Disposing a wrapper leaves the object in the database.</summary>
    public class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }
        public Handle Handle { get { return ObjectId.Handle; } }
        public Database Database { get { return ObjectId.Database; } }
        public ObjectId OwnerId { get; internal set; }
        public ResultBuffer XData { get; set; }
        public bool IsErased { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Erase() { IsErased = true; }

        public void Dispose() { IsDisposed = true; }
    }

    public abstract class Entity : DBObject
    {
        private string _layer = "0";

        public string Layer { get { return _layer; } set { _layer = value; } }

        public ObjectId LayerId
        {
            get
            {
                if (Database == null) return ObjectId.Null;
                LayerTable lt = (LayerTable)Database.LayerTableId.GetObject(OpenMode.ForRead);
                return lt.Has(_layer) ? lt[_layer] : ObjectId.Null;
            }
        }

        public bool Visible { get; set; } = true;

        public ObjectId BlockId { get { return OwnerId; } }

        /// <summary>World extents of the entity; throws when it has no geometry.</summary>
        public Extents3d GeometricExtents { get { return Extents3d.Of(ExtentPoints()); } }

        protected internal abstract IEnumerable<Point3d> ExtentPoints();
    }

    public class DBPoint : Entity
    {
        public DBPoint(Point3d position) { Position = position; }
        public Point3d Position { get; set; }
        protected internal override IEnumerable<Point3d> ExtentPoints() { yield return Position; }
    }

    public class Line : Entity
    {
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        protected internal override IEnumerable<Point3d> ExtentPoints() { yield return StartPoint; yield return EndPoint; }
    }

    public class Polyline : Entity
    {
        private readonly List<Point2d> _vertices = new List<Point2d>();

        public bool Closed { get; set; }
        public double Elevation { get; set; }
        public int NumberOfVertices { get { return _vertices.Count; } }

        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            // The bulge and the two widths are ignored, so every segment stays straight and
            // unwidened. Teigha stores them per vertex, and arc segments then widen the polyline's
            // extents beyond its vertices.
            _vertices.Insert(index, point);
        }

        public Point3d GetPoint3dAt(int index)
        {
            return new Point3d(_vertices[index].X, _vertices[index].Y, Elevation);
        }

        protected internal override IEnumerable<Point3d> ExtentPoints()
        {
            for (int i = 0; i < _vertices.Count; i++) yield return GetPoint3dAt(i);
        }
    }

    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public string TextString { get; set; }
        public double Height { get; set; } = 1;
        protected internal override IEnumerable<Point3d> ExtentPoints()
        {
            yield return Position;
            // The far corner is estimated as 0.8 of the height per character, measured from
            // Position. For example, "AB" at height 2 reaches 3.2 to the right and 2 up. Teigha
            // measures the real glyphs of the text style instead.
            yield return new Point3d(Position.X + Height * (TextString ?? "").Length * 0.8, Position.Y + Height, Position.Z);
        }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; }
    }

    public class MText : Entity
    {
        public Point3d Location { get; set; }
        /// <summary>Contents with the format codes; \P separates paragraphs.</summary>
        public string Contents { get; set; }
        public double TextHeight { get; set; } = 1;
        /// <summary>The plain text: paragraphs as lines.</summary>
        public string Text { get { return (Contents ?? "").Replace("\\P", "\n"); } }
        protected internal override IEnumerable<Point3d> ExtentPoints()
        {
            string[] lines = Text.Split('\n');
            // The width uses the same 0.8-per-character estimate as DBText, and each paragraph
            // counts as one line of TextHeight below Location. Teigha lays out the wrapped,
            // formatted text instead, so its box can differ.
            double w = lines.Max(l => l.Length) * TextHeight * 0.8;
            yield return new Point3d(Location.X, Location.Y - lines.Length * TextHeight, Location.Z);
            yield return new Point3d(Location.X + w, Location.Y, Location.Z);
        }
    }

    public class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly BlockReference _owner;
        private readonly List<ObjectId> _ids = new List<ObjectId>();
        internal AttributeCollection(BlockReference owner) { _owner = owner; }

        public int Count { get { return _ids.Count; } }

        /// <summary>Adds the attribute to the database of the block reference, which must be in one.</summary>
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            Database db = _owner.Database;
            if (db == null) throw new InvalidOperationException("The block reference is not in a database.");
            db.Register(attribute, _owner.ObjectId);
            _ids.Add(attribute.ObjectId);
            return attribute.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator() { return _ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            ScaleFactor = 1;
            AttributeCollection = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public double ScaleFactor { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        public new ObjectId BlockId { get { return BlockTableRecord; } }
        public AttributeCollection AttributeCollection { get; private set; }

        public string Name
        {
            get { return ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name; }
        }

        /// <summary>Block coordinates to world: scale, rotate about the origin, then move to Position.</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                double c = Math.Cos(Rotation) * ScaleFactor, s = Math.Sin(Rotation) * ScaleFactor;
                return new Matrix3d(new double[] { c, -s, 0, Position.X, s, c, 0, Position.Y, 0, 0, ScaleFactor, Position.Z, 0, 0, 0, 1 });
            }
        }

        protected internal override IEnumerable<Point3d> ExtentPoints()
        {
            // The insertion point is always part of the box here, even when the block's contents
            // lie away from it. Teigha's extents come from the transformed contents alone.
            List<Point3d> pts = new List<Point3d> { Position };
            if (!BlockTableRecord.IsNull)
            {
                Matrix3d t = BlockTransform;
                foreach (ObjectId id in (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead))
                {
                    Entity e = id.GetObject(OpenMode.ForRead) as Entity;
                    if (e != null) pts.AddRange(e.ExtentPoints().Select(p => p.TransformBy(t)));
                }
            }
            return pts;
        }
    }

    /// <summary>
    /// Rows, Columns and the spacings are only stored. The inherited extents cover the first copy
    /// of the block, while in Teigha they span the whole array.
    /// </summary>
    public class MInsertBlock : BlockReference
    {
        public MInsertBlock(Point3d position, ObjectId blockTableRecord, int rows, int columns, double rowSpacing, double columnSpacing)
            : base(position, blockTableRecord)
        {
            Rows = rows; Columns = columns; RowSpacing = rowSpacing; ColumnSpacing = columnSpacing;
        }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public double RowSpacing { get; set; }
        public double ColumnSpacing { get; set; }
    }

    /// <summary>A viewport entity of a paper-space layout; number 1 is the overall sheet viewport.</summary>
    public class Viewport : Entity
    {
        public int Number { get; internal set; }
        public Point3d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        internal ViewData View = new ViewData();
        protected internal override IEnumerable<Point3d> ExtentPoints()
        {
            yield return new Point3d(CenterPoint.X - Width / 2, CenterPoint.Y - Height / 2, 0);
            yield return new Point3d(CenterPoint.X + Width / 2, CenterPoint.Y + Height / 2, 0);
        }
    }

    /// <summary>The camera a viewport stores.</summary>
    internal class ViewData
    {
        public Point3d Target = Point3d.Origin;
        public double Height = 297;
        public double Width = 420;
        public GraphicsSystem.View LinkedView;
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsOff { get; set; }
        public bool IsFrozen { get; set; }
    }

    public class ViewportTableRecord : SymbolTableRecord
    {
        internal ViewData View = new ViewData();
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        private readonly List<ObjectId> _entities = new List<ObjectId>();

        public ObjectId LayoutId { get; internal set; }
        public bool IsLayout { get { return !LayoutId.IsNull; } }

        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new InvalidOperationException("The block table record is not in a database.");
            Database.Register(entity, ObjectId);
            _entities.Add(entity.ObjectId);
            return entity.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator() { return _entities.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> _records = new List<ObjectId>();

        public bool Has(string name) { return Find(name) != null; }

        public ObjectId this[string name]
        {
            get
            {
                SymbolTableRecord r = Find(name);
                if (r == null) throw new InvalidOperationException("Key '" + name + "' not found.");
                return r.ObjectId;
            }
        }

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name)) throw new InvalidOperationException("Duplicate record name '" + record.Name + "'.");
            Database.Register(record, ObjectId);
            _records.Add(record.ObjectId);
            return record.ObjectId;
        }

        private SymbolTableRecord Find(string name)
        {
            foreach (ObjectId id in _records)
            {
                SymbolTableRecord r = (SymbolTableRecord)id.GetObject(OpenMode.ForRead, true, false);
                if (!r.IsErased && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)) return r;
            }
            return null;
        }

        public IEnumerator<ObjectId> GetEnumerator() { return _records.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LayerTable : SymbolTable { }
    public class BlockTable : SymbolTable { }
    public class ViewportTable : SymbolTable { }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) : this() { Key = key; Value = value; }
        public string Key { get; private set; }
        public ObjectId Value { get; private set; }
    }

    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        private readonly List<DBDictionaryEntry> _entries = new List<DBDictionaryEntry>();

        public bool Contains(string key) { return _entries.Any(e => e.Key == key); }

        public ObjectId GetAt(string key)
        {
            foreach (DBDictionaryEntry e in _entries) if (e.Key == key) return e.Value;
            throw new InvalidOperationException("Key '" + key + "' not found.");
        }

        public ObjectId SetAt(string key, DBObject value)
        {
            if (value.ObjectId.IsNull) Database.Register(value, ObjectId);
            _entries.RemoveAll(e => e.Key == key);
            _entries.Add(new DBDictionaryEntry(key, value.ObjectId));
            return value.ObjectId;
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator() { return _entries.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PlotSettings : DBObject
    {
        public PlotSettings(bool modelType)
        {
            ModelType = modelType;
            PlotConfigurationName = "None";
            CanonicalMediaName = "ISO_A4_(297.00_x_210.00_MM)";
            PlotType = modelType ? PlotType.Extents : PlotType.Layout;
            PlotPaperUnits = PlotPaperUnit.Millimeters;
            UseStandardScale = true;
            StdScaleType = StdScaleType.ScaleToFit;
            CustomPrintScale = new CustomScale(1, 1);
            PlotCentered = true;
        }

        public bool ModelType { get; private set; }
        public string PlotConfigurationName { get; internal set; }
        public string CanonicalMediaName { get; internal set; }
        public PlotRotation PlotRotation { get; internal set; }
        public PlotType PlotType { get; internal set; }
        public Extents2d PlotWindowArea { get; internal set; }
        public Point2d PlotOrigin { get; internal set; }
        public bool PlotCentered { get; internal set; }
        public bool UseStandardScale { get; internal set; }
        public StdScaleType StdScaleType { get; internal set; }
        public CustomScale CustomPrintScale { get; internal set; }
        public PlotPaperUnit PlotPaperUnits { get; internal set; }
        public Extents2d PlotPaperMargins { get; internal set; }
        public bool PrintLineweights { get; set; }
        public bool PlotPlotStyles { get; set; }
        public bool ShowPlotStyles { get; set; }
        public string CurrentStyleSheet { get; set; } = "";

        /// <summary>The ratio of the standard scale; 1 for scale to fit.</summary>
        public double StdScale
        {
            get
            {
                switch (StdScaleType)
                {
                    case StdScaleType.StdScale1To2: return 1.0 / 2;
                    case StdScaleType.StdScale1To4: return 1.0 / 4;
                    case StdScaleType.StdScale1To10: return 1.0 / 10;
                    case StdScaleType.StdScale1To20: return 1.0 / 20;
                    case StdScaleType.StdScale1To50: return 1.0 / 50;
                    case StdScaleType.StdScale1To100: return 1.0 / 100;
                    default: return 1;
                }
            }
        }
    }

    public class Layout : PlotSettings
    {
        public Layout(bool modelType) : base(modelType) { }

        public string LayoutName { get; set; }
        /// <summary>The sheet limits in paper units: the media of the plot settings, A4 landscape by default.</summary>
        public Extents2d Limits { get; set; } = new Extents2d(0, 0, 297, 210);
        public int TabOrder { get; set; }
        public ObjectId BlockTableRecordId { get; internal set; }

        /// <summary>The overall viewport first, then the others, in paper space order.</summary>
        public ObjectIdCollection GetViewports()
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            if (ModelType) return ids;
            foreach (ObjectId id in (BlockTableRecord)BlockTableRecordId.GetObject(OpenMode.ForRead))
            {
                if (id.GetObject(OpenMode.ForRead) is Viewport) ids.Add(id);
            }
            return ids;
        }

        public ObjectId CurrentViewportId
        {
            get
            {
                if (ModelType) return Database.CurrentViewportTableRecordId;
                ObjectIdCollection vps = GetViewports();
                return vps.Count > 0 ? vps[0] : ObjectId.Null;
            }
        }

        /// <summary>Extents of the layout's block; the origin when it holds nothing.</summary>
        public Extents3d Extents
        {
            get
            {
                List<Point3d> pts = new List<Point3d>();
                foreach (ObjectId id in (BlockTableRecord)BlockTableRecordId.GetObject(OpenMode.ForRead))
                {
                    Entity e = id.GetObject(OpenMode.ForRead) as Entity;
                    if (e != null) pts.AddRange(e.ExtentPoints());
                }
                return pts.Count == 0 ? new Extents3d(Point3d.Origin, Point3d.Origin) : Extents3d.Of(pts);
            }
        }
    }

    /// <summary>Sets plot settings after checking them.</summary>
    public class PlotSettingsValidator
    {
        private static readonly PlotSettingsValidator _current = new PlotSettingsValidator();
        public static PlotSettingsValidator Current { get { return _current; } }

        public void SetPlotConfigurationName(PlotSettings ps, string plotDeviceName, string mediaName)
        {
            // Any device and media name is accepted as given. Teigha's validator checks the device
            // and its media list and throws on names it does not know, and it also refreshes the
            // paper size and margins, which this stub leaves alone.
            ps.PlotConfigurationName = plotDeviceName;
            if (mediaName != null) ps.CanonicalMediaName = mediaName;
        }
        public void SetPlotRotation(PlotSettings ps, PlotRotation rotation) { ps.PlotRotation = rotation; }
        public void SetPlotType(PlotSettings ps, PlotType plotType)
        {
            if (plotType == PlotType.Layout && ps.ModelType) throw new InvalidOperationException("A model layout cannot plot as layout.");
            ps.PlotType = plotType;
        }
        public void SetPlotWindowArea(PlotSettings ps, Extents2d area) { ps.PlotWindowArea = area; }
        public void SetPlotOrigin(PlotSettings ps, Point2d origin) { ps.PlotOrigin = origin; }
        public void SetPlotCentered(PlotSettings ps, bool centered) { ps.PlotCentered = centered; }
        public void SetStdScaleType(PlotSettings ps, StdScaleType scaleType) { ps.StdScaleType = scaleType; ps.UseStandardScale = true; }
        public void SetUseStandardScale(PlotSettings ps, bool use) { ps.UseStandardScale = use; }
        public void SetCustomPrintScale(PlotSettings ps, CustomScale scale)
        {
            if (scale.Numerator <= 0 || scale.Denominator <= 0) throw new InvalidOperationException("Invalid scale.");
            ps.CustomPrintScale = scale;
            ps.UseStandardScale = false;
        }
        public void SetPlotPaperUnits(PlotSettings ps, PlotPaperUnit units) { ps.PlotPaperUnits = units; }
    }

    public class LayoutEventArgs : EventArgs
    {
        public LayoutEventArgs(string name, ObjectId layoutId) { Name = name; LayoutId = layoutId; }
        public string Name { get; private set; }
        public ObjectId LayoutId { get; private set; }
    }

    /// <summary>Switches the working database between its layouts.</summary>
    public class LayoutManager
    {
        private static readonly LayoutManager _current = new LayoutManager();
        public static LayoutManager Current { get { return _current; } }

        private static Database Db
        {
            get
            {
                Database db = HostApplicationServices.WorkingDatabase;
                if (db == null) throw new InvalidOperationException("No working database.");
                return db;
            }
        }

        public string CurrentLayout
        {
            get
            {
                BlockTableRecord space = (BlockTableRecord)Db.CurrentSpaceId.GetObject(OpenMode.ForRead);
                return ((Layout)space.LayoutId.GetObject(OpenMode.ForRead)).LayoutName;
            }
            set
            {
                Database db = Db;
                DBDictionary lays = (DBDictionary)db.LayoutDictionaryId.GetObject(OpenMode.ForRead);
                if (!lays.Contains(value)) throw new InvalidOperationException("Layout '" + value + "' not found.");
                Layout layout = (Layout)lays.GetAt(value).GetObject(OpenMode.ForRead);
                db.TileMode = layout.ModelType;
                db.CurrentSpaceId = layout.BlockTableRecordId;
                if (LayoutSwitched != null) LayoutSwitched(this, new LayoutEventArgs(value, layout.ObjectId));
            }
        }

        public event EventHandler<LayoutEventArgs> LayoutSwitched;
    }

    public abstract class HostApplicationServices
    {
        public static HostApplicationServices Current { get; set; }
        public static Database WorkingDatabase { get; set; }

        public abstract string FindFile(string fileName, Database database, FindFileHint hint);
    }

    public class Transaction : IDisposable
    {
        private readonly TransactionManager _manager;
        internal Transaction(TransactionManager manager) { _manager = manager; }

        public bool IsActive { get; private set; } = true;

        /// <summary>
        /// The mode is ignored, and the same in-memory instance comes back whatever is asked for.
        /// Teigha opens objects for write only on request and throws when an object opened for read
        /// is changed.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) { return id.GetObject(mode, openErased, false); }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add) obj.Erase();
        }

        /// <summary>Objects live in memory, so ending a transaction keeps what was changed.</summary>
        public void Commit() { End(); }
        /// <summary>
        /// Abort undoes nothing here, because changes were made directly to the in-memory objects.
        /// In Teigha, aborting rolls back every change made to objects opened in the transaction.
        /// </summary>
        public void Abort() { End(); }

        private void End()
        {
            if (IsActive)
            {
                IsActive = false;
                _manager.Ended(this);
            }
        }

        /// <summary>
        /// Disposing a transaction that was never committed keeps its changes in this stub. Teigha
        /// aborts such a transaction, so work not committed before Dispose is lost there.
        /// </summary>
        public void Dispose() { End(); }
    }

    public class TransactionManager
    {
        private readonly List<Transaction> _open = new List<Transaction>();

        public Transaction StartTransaction()
        {
            Transaction tr = new Transaction(this);
            _open.Add(tr);
            return tr;
        }

        public int NumberOfActiveTransactions { get { return _open.Count; } }
        internal void Ended(Transaction tr) { _open.Remove(tr); }
    }

    /// <summary>A drawing database in memory.</summary>
    public class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> _objects = new Dictionary<long, DBObject>();
        private long _nextHandle = 1;

        /// <summary>buildDefaultDrawing gives the standard tables at once; otherwise ReadDwgFile does.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager();
            Insunits = UnitsValue.Undefined;
            Measurement = MeasurementValue.Metric;
            if (buildDefaultDrawing) BuildDefault();
        }

        public TransactionManager TransactionManager { get; private set; }
        public string Filename { get; private set; }
        public UnitsValue Insunits { get; set; }
        public MeasurementValue Measurement { get; set; }
        public bool TileMode { get; set; }
        public ObjectId BlockTableId { get; private set; }
        public ObjectId LayerTableId { get; private set; }
        public ObjectId ViewportTableId { get; private set; }
        public ObjectId LayoutDictionaryId { get; private set; }
        public ObjectId CurrentSpaceId { get; internal set; }
        public ObjectId CurrentViewportTableRecordId { get; private set; }
        public bool IsDisposed { get; private set; }

        /// <summary>Checks the drawing file and gives the standard drawing: the stand-in does not parse the file format.</summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("File not found: " + fileName, fileName);
            using (File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { }
            if (BlockTableId.IsNull) BuildDefault();
            Filename = fileName;
        }

        private void BuildDefault()
        {
            BlockTable bt = new BlockTable();
            BlockTableId = Register(bt, ObjectId.Null);
            LayerTable lt = new LayerTable();
            LayerTableId = Register(lt, ObjectId.Null);
            ViewportTable vt = new ViewportTable();
            ViewportTableId = Register(vt, ObjectId.Null);
            DBDictionary lays = new DBDictionary();
            LayoutDictionaryId = Register(lays, ObjectId.Null);

            lt.Add(new LayerTableRecord { Name = "0" });
            CurrentViewportTableRecordId = vt.Add(new ViewportTableRecord { Name = "*Active" });

            BlockTableRecord model = new BlockTableRecord { Name = BlockTableRecord.ModelSpace };
            BlockTableRecord paper = new BlockTableRecord { Name = BlockTableRecord.PaperSpace };
            bt.Add(model);
            bt.Add(paper);

            Layout modelLayout = new Layout(true) { LayoutName = "Model", TabOrder = 0 };
            lays.SetAt("Model", modelLayout);
            modelLayout.BlockTableRecordId = model.ObjectId;
            model.LayoutId = modelLayout.ObjectId;

            Layout paperLayout = new Layout(false) { LayoutName = "Layout1", TabOrder = 1 };
            lays.SetAt("Layout1", paperLayout);
            paperLayout.BlockTableRecordId = paper.ObjectId;
            paper.LayoutId = paperLayout.ObjectId;
            paper.AppendEntity(new Viewport { Number = 1, CenterPoint = new Point3d(148.5, 105, 0), Width = 297, Height = 210 });

            TileMode = true;
            CurrentSpaceId = model.ObjectId;
        }

        internal ObjectId Register(DBObject obj, ObjectId owner)
        {
            if (IsDisposed) throw new ObjectDisposedException("Database");
            if (!obj.ObjectId.IsNull) throw new InvalidOperationException("The object is already in a database.");
            long h = _nextHandle++;
            _objects[h] = obj;
            obj.ObjectId = new ObjectId(this, h);
            obj.OwnerId = owner;
            return obj.ObjectId;
        }

        internal DBObject Find(long handle)
        {
            if (IsDisposed) throw new ObjectDisposedException("Database");
            DBObject obj;
            return _objects.TryGetValue(handle, out obj) ? obj : null;
        }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                _objects.Clear();
                IsDisposed = true;
                if (HostApplicationServices.WorkingDatabase == this) HostApplicationServices.WorkingDatabase = null;
            }
        }
    }
}
