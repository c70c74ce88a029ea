// Stand-in for Teigha.GraphicsSystem and Teigha.GraphicsInterface (the CAD drawing engine's
// graphics devices, views and drawing contexts). Views keep a real 2D camera (target, field
// size, device rectangle) so coordinates map between world and screen; rendering draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

namespace Teigha.GraphicsSystem
{
    public class GsModule : RxObject
    {
        internal GsModule(string name) { Name = name; }
        public string Name { get; private set; }
        public Device CreateDevice() { return new Device(); }
    }

    public class Device : RxObject
    {
        public static readonly Color[] LightPalette = Palette(Color.White, Color.Black);
        public static readonly Color[] DarkPalette = Palette(Color.Black, Color.White);

        /// <summary>
        /// Every index but 0 gets the foreground colour, unlike the library's light and dark
        /// palettes, which hold the distinct colours of the 256 colour indices.
        /// </summary>
        private static Color[] Palette(Color background, Color foreground)
        {
            Color[] p = new Color[256];
            for (int i = 0; i < p.Length; i++) p[i] = foreground;
            p[0] = background;
            return p;
        }

        private Runtime.Dictionary _properties = new Runtime.Dictionary(
            new[] { "WindowHWND", "DoubleBufferEnabled", "EnableSoftwareHLR", "DiscardBackFaces" });

        /// <summary>A screen device draws into its window (WindowHWND); one set up for plotting
        /// draws into the page's device context as well (WindowHDC).</summary>
        public Runtime.Dictionary Properties { get { return _properties; } }

        internal void AddPlotProperties()
        {
            _properties = new Runtime.Dictionary(
                new[] { "WindowHWND", "WindowHDC", "DoubleBufferEnabled", "EnableSoftwareHLR", "DiscardBackFaces" });
        }
        public Color BackgroundColor { get; set; }
        public Color[] LogicalPalette { get; private set; }
        public Rectangle Size { get; private set; }
        public bool Valid { get; private set; }

        public void SetLogicalPalette(Color[] palette) { LogicalPalette = palette; }
        public virtual void OnSize(Rectangle rect) { Size = rect; }
        public void Invalidate() { Valid = false; }
        /// <summary>Nothing is drawn: the device only becomes valid again.</summary>
        public void Update() { Valid = true; }
    }

    /// <summary>A device set up with the views of the database's active layout.</summary>
    public class LayoutHelperDevice : Device
    {
        private readonly View _view;

        private LayoutHelperDevice(Device underlying, ContextForDbDatabase context, ObjectId layoutId, View view)
        {
            UnderlyingDevice = underlying;
            Context = context;
            LayoutId = layoutId;
            _view = view;
        }

        public Device UnderlyingDevice { get; private set; }
        public ContextForDbDatabase Context { get; private set; }
        public ObjectId LayoutId { get; private set; }
        public View ActiveView { get { return _view; } }

        /// <summary>
        /// Only the current viewport of the active layout gets a view here, whereas the library
        /// sets up a view for each viewport of the layout.
        /// </summary>
        public static LayoutHelperDevice SetupActiveLayoutViews(Device device, ContextForDbDatabase context)
        {
            Database db = context.Database;
            BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            Layout layout = (Layout)space.LayoutId.GetObject(OpenMode.ForRead);
            DBObject vp = layout.CurrentViewportId.GetObject(OpenMode.ForRead);
            View view = new View(db, vp);
            if (context.IsPlotGeneration)
            {
                device.AddPlotProperties();
            }
            return new LayoutHelperDevice(device, context, layout.ObjectId, view);
        }

        public override void OnSize(Rectangle rect)
        {
            base.OnSize(rect);
            _view.DeviceRect = rect;
        }
    }

    /// <summary>A plan view onto the drawing: eye coordinates are world coordinates less the target.</summary>
    public class View : IDisposable
    {
        private Rectangle _device = new Rectangle(0, 0, 100, 100);

        internal View(Database db, DBObject viewport)
        {
            Database = db;
            ViewportObject = viewport;
            ViewData data = Data(viewport);
            if (data != null)
            {
                Target = data.Target;
                FieldHeight = data.Height;
                FieldWidth = data.Width;
                data.LinkedView = this;
            }
            else
            {
                Target = Point3d.Origin;
                FieldHeight = FieldWidth = 100;
            }
            UpVector = new Vector3d(0, 1, 0);
        }

        internal static ViewData Data(DBObject viewport)
        {
            if (viewport is ViewportTableRecord) return ((ViewportTableRecord)viewport).View;
            if (viewport is Viewport) return ((Viewport)viewport).View;
            return null;
        }

        internal Database Database { get; private set; }
        internal DBObject ViewportObject { get; private set; }

        public Point3d Target { get; private set; }
        /// <summary>
        /// The position is always one unit above the target in this stub, so the view direction is
        /// fixed. The library keeps the camera position that was set.
        /// </summary>
        public Point3d Position { get { return new Point3d(Target.X, Target.Y, Target.Z + 1); } }
        public Vector3d UpVector { get; private set; }
        public double FieldWidth { get; private set; }
        public double FieldHeight { get; private set; }
        public double LineweightToDcScale { get; set; }

        internal Rectangle DeviceRect
        {
            get { return _device; }
            set
            {
                if (value.Width <= 0 || value.Height <= 0) return;
                _device = value;
                FieldWidth = FieldHeight * value.Width / value.Height;
            }
        }

        /// <summary>
        /// The position argument is ignored here and the up vector is stored but never used. The
        /// library takes the view direction from the position and target, and the up vector as
        /// well.
        /// </summary>
        public void SetView(Point3d position, Point3d target, Vector3d upVector, double fieldWidth, double fieldHeight)
        {
            Target = target;
            UpVector = upVector;
            FieldWidth = fieldWidth;
            FieldHeight = fieldHeight;
        }

        public void Zoom(double factor)
        {
            FieldWidth /= factor;
            FieldHeight /= factor;
        }

        /// <summary>Moves the camera by a vector given in eye coordinates.</summary>
        public void Dolly(Vector3d v)
        {
            Target = new Point3d(Target.X + v.X, Target.Y + v.Y, Target.Z + v.Z);
        }

        /// <summary>
        /// Only translates by the target, ignoring the view direction and up vector, whereas the
        /// library's viewing matrix also rotates world axes into eye axes.
        /// </summary>
        public Matrix3d ViewingMatrix
        {
            get { return Matrix3d.Displacement(new Vector3d(-Target.X, -Target.Y, -Target.Z)); }
        }

        public Matrix3d ProjectionMatrix
        {
            get
            {
                return new Matrix3d(new double[] { 2 / FieldWidth, 0, 0, 0, 0, 2 / FieldHeight, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
            }
        }

        /// <summary>Normalized device coordinates (-1..1, y up) to pixels (y down).</summary>
        public Matrix3d ScreenMatrix
        {
            get
            {
                double w = _device.Width / 2.0, h = _device.Height / 2.0;
                return new Matrix3d(new double[] { w, 0, 0, _device.Left + w, 0, -h, 0, _device.Top + h, 0, 0, 1, 0, 0, 0, 0, 1 });
            }
        }

        public Matrix3d WorldToDeviceMatrix { get { return ScreenMatrix * ProjectionMatrix * ViewingMatrix; } }

        internal void Fit(Point3d eyeMin, Point3d eyeMax)
        {
            double aspect = (double)_device.Width / _device.Height;
            double w = Math.Max(eyeMax.X - eyeMin.X, 1e-9), h = Math.Max(eyeMax.Y - eyeMin.Y, 1e-9);
            Target = new Point3d(Target.X + (eyeMin.X + eyeMax.X) / 2, Target.Y + (eyeMin.Y + eyeMax.Y) / 2, Target.Z);
            FieldWidth = Math.Max(w, h * aspect);
            FieldHeight = FieldWidth / aspect;
        }

        /// <summary>The view belongs to its device; disposing a reference to it changes nothing.</summary>
        public void Dispose() { }
    }

    /// <summary>View operations: extents of what the view shows, zoom to extents.</summary>
    public class AbstractViewPE : IDisposable
    {
        private readonly View _view;
        public AbstractViewPE(View view) { _view = view; }

        /// <summary>Eye-coordinate extents of the entities of the view's space; false when it holds none.</summary>
        public bool GetViewExtents(BoundBlock3d extents)
        {
            Database db = _view.Database;
            BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            bool any = false;
            Matrix3d toEye = _view.ViewingMatrix;
            foreach (ObjectId id in space)
            {
                Entity e = id.GetObject(OpenMode.ForRead) as Entity;
                if (e == null || e.IsErased || e is Viewport) continue;
                foreach (Point3d p in e.ExtentPoints())
                {
                    extents.Extend(p.TransformBy(toEye));
                    any = true;
                }
            }
            return any;
        }

        /// <summary>Eye-coordinate extents to plot: those of the view's entities.</summary>
        public bool GetPlotExtents(BoundBlock3d extents) { return GetViewExtents(extents); }

        public Matrix3d EyeToWorld { get { return _view.ViewingMatrix.Inverse(); } }

        public void ZoomExtents(BoundBlock3d extents)
        {
            if (!extents.IsEmpty) _view.Fit(extents.GetMinimumPoint(), extents.GetMaximumPoint());
        }

        public void Dispose() { }
    }
}

namespace Teigha.DatabaseServices
{
    /// <summary>Reads and writes the camera a viewport object stores.</summary>
    public class AbstractViewportData : IDisposable
    {
        private readonly DBObject _viewport;
        public AbstractViewportData(DBObject viewport) { _viewport = viewport; }

        /// <summary>The device view showing the viewport, or a view made from its stored camera.</summary>
        public GraphicsSystem.View GsView
        {
            get
            {
                ViewData d = GraphicsSystem.View.Data(_viewport);
                if (d != null && d.LinkedView != null) return d.LinkedView;
                return new GraphicsSystem.View(_viewport.Database, _viewport);
            }
        }

        public void SetView(GraphicsSystem.View view)
        {
            ViewData d = GraphicsSystem.View.Data(_viewport);
            if (d == null) return;
            d.Target = view.Target;
            d.Width = view.FieldWidth;
            d.Height = view.FieldHeight;
        }

        public void Dispose() { }
    }
}

namespace Teigha.GraphicsInterface
{
    /// <summary>The drawing context of a database for a device.</summary>
    public class ContextForDbDatabase : RxObject
    {
        public ContextForDbDatabase(Database database) { Database = database; }

        public Database Database { get; private set; }
        public bool IsPlotGeneration { get; private set; }
        public bool UseGsModel { get; set; }
        public Color PaletteBackground { get; set; }
        public string PlotStyleTableFile { get; private set; }

        public void SetPlotGeneration(bool plotGeneration) { IsPlotGeneration = plotGeneration; }

        /// <summary>
        /// Only the file name is recorded and the stream is not read, whereas the library loads the
        /// plot style table from it.
        /// </summary>
        public void LoadPlotStyleTable(FileStreamBuf stream) { PlotStyleTableFile = stream.FileName; }
    }
}
