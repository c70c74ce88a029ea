/*
 * Displays a CAD drawing through a Teigha GDI device inside a WinForms control and draws GDI+
 * highlights, text labels and legends on top of it. Setting the model runs InitializeGraphics,
 * which builds the screen LayoutHelperDevice. Pan, Zoom, the Fit methods and Recenter change that
 * device's active view. RebuildHilites then projects each highlight's world points into device
 * pixels, and RefreshScreen redraws the CAD image followed by the highlights. Highlights hold
 * pixel coordinates, so any change of view, size or target device must be followed by a rebuild.
 * Printing builds its own device for each page, projects the highlights into that device's pixels
 * for the page, and rebuilds them for the screen afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JTDBConn;
using WELDEBEX;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using DevExpress.XtraEditors;
using Teigha.Geometry;
using Exception = System.Exception;
using View = Teigha.GraphicsSystem.View;

namespace GaldeVik
{
    /// <summary>
    /// Owns the screen device, the window Graphics and every highlight object. A pen or brush
    /// passed to AddHilite becomes owned by the highlight it creates, or is disposed at once when
    /// no highlight is made.
    /// </summary>
    public class DrawingRenderer : XtraUserControl
    {
        /// <summary>
        /// Owning viewer. Here it is used only to switch to selection mode after the plot dialog
        /// returns Yes.
        /// </summary>
        private CadViewer CadViewer { get; set; }
        /// <summary>
        /// True only while highlights are rebuilt for a print device. In that case
        /// GetEntityTextFont returns a font one seventh of the screen size.
        /// </summary>
        private bool isPrint;
        /// <summary>
        /// Side output of GetEntityTextFont: 1.4 times the projected text height. Callers read it
        /// right after each call, so it always matches the last font computed.
        /// </summary>
        private double lineSpace;
        private DrawingModel _model;
        /// <summary>
        /// Graphics created from the control's window handle. Its HDC is handed to the Teigha
        /// device in InitializeGraphics, and it is disposed in ResetGraphics.
        /// </summary>
        private Graphics _graphics;
        /// <summary>
        /// Null until a model is set. Most view methods silently do nothing while it is null.
        /// </summary>
        private LayoutHelperDevice _helperDevice;
        /// <summary>
        /// Every active highlight, in draw order: later entries are painted over earlier ones.
        /// </summary>
        private List<Hilite> _hilites = new List<Hilite>();
        /// <summary>
        /// The same instances as in _hilites, added only while markRoom is true, so
        /// ClearMarkedRooms can drop them without touching other highlights.
        /// </summary>
        private List<Hilite> markedRoomHilites = new List<Hilite>();
        /// <summary>
        /// Label height in drawing world units. The default 200 equals setFontSize(10), since the
        /// setter multiplies by 20.
        /// </summary>
        private double fontSize = 200;
        /// <summary>
        /// Recorded by BeginPrint so PrintPage can tell output to a real printer from output to a
        /// preview.
        /// </summary>
        private System.Drawing.Printing.PrintAction CadPrintAction { get; set; }
        /// <summary>
        /// At most one live legend per illustration code; AddCadLegend searches this list by
        /// CadLegendId.
        /// </summary>
        private List<CadLegend> cadLegends = new List<CadLegend>();

        /// <summary>
        /// The plot window area starts switched off and empty. It is enabled only after a plot
        /// dialog returns Yes.
        /// </summary>
        public DrawingRenderer(CadViewer cadViewer)
        {
            InitializeComponent();
            this.CadViewer = cadViewer;
            IncludeDrawingTitleInPlot = true;
            this.SetPlotWindowArea = false;
            this.PlotWindowArea = new Extents2d();
        }

        /// <summary>
        /// Backcolor of the model. Change this to white when printing.
        /// </summary>
        public override System.Drawing.Color BackColor
        {

            get
            {
                return base.BackColor;
            }
            // The setter also pushes the colour to the device, so the next device update uses it.
            // Before a device exists, InitializeGraphics copies BackColor when it builds one.
            set
            {
                base.BackColor = value;
                if (_helperDevice != null)
                {
                    _helperDevice.BackgroundColor = value;
                }
            }
        }

        /// <summary>
        /// Whether or not to include the drawing title.
        /// </summary>
        public bool IncludeDrawingTitleInPlot { get; set; }

        /// <summary>
        /// Required model to render.
        /// </summary>
        public DrawingModel Model
        {
            get
            {
                return _model;
            }
            // Assigning replaces the whole screen device through InitializeGraphics. Assigning
            // null also clears every highlight and legend.
            set
            {
                SetModel(value);
            }
        }
        /// <summary>
        /// The plot window area of the drawing. Used when a window area is chosen as plot area.
        /// </summary>
        public Extents2d PlotWindowArea { get; set; }

        /// <summary>
        /// Wether or not window area was chosend. Used when window area was chosend as plot area.
        /// </summary>
        public bool SetPlotWindowArea { get; set; }

        /// <summary>
        /// Mark the room clicked.
        /// </summary>
        public bool markRoom { get; set; }

        /// <summary>
        /// The title of the drawing.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Properties to add to the drawing title.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> TitleProperties { get; set; }

        /// <summary>
        /// Sets the cad font size.
        /// </summary>
        /// <param name="size">The size.</param>
        public void setFontSize(int size)
        {
            // The size is scaled into world units, for example size 12 gives 240. Existing labels
            // are rebuilt so their fonts follow at once.
            this.fontSize = (20 * size);
            RebuildHilites();
        }

        public event ReportErrorEventHandler ReportError;

        /// <summary>
        /// Translate screen coordinates to world coordinates.
        /// </summary>
        /// <param name="viewX"></param>
        /// <param name="viewY"></param>
        /// <param name="worldX"></param>
        /// <param name="worldY"></param>
        /// <returns>Indicates whether or not the translation was successful.</returns>
        public bool ViewToWorld(int viewX, int viewY, out double worldX, out double worldY)
        {
            // Both outputs are zero when there is no device, so callers must check the return
            // value before using them.
            worldX = 0;
            worldY = 0;
            if (_helperDevice != null)
            {
                // Uses the screen device's current view, so the result changes after any pan or
                // zoom.
                Point3d result = ViewHelper.ViewToWorld(new Point(viewX, viewY), _helperDevice);
                worldX = result.X;
                worldY = result.Y;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Pan the model representation.
        /// </summary>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        public void Pan(int deltaX, int deltaY)
        {
            // Without a device the call is ignored.
            if (_helperDevice != null)
            {
                using (View view = _helperDevice.ActiveView)
                {
                    // Highlights hold pixel positions, so they are reprojected after the camera
                    // moves, before the screen is redrawn; otherwise they would stay where they
                    // were on the screen.
                    Dolly(view, deltaX, deltaY);
                    RebuildHilites();
                    RefreshScreen();
                }
            }
        }

        /// <summary>
        /// Zoom the model view by a specified factor.
        /// </summary>
        /// <param name="zoomFactor"></param>
        public void Zoom(double zoomFactor)
        {
            // Without a device the call is ignored.
            if (_helperDevice != null)
            {
                using (View view = _helperDevice.ActiveView)
                {
                    // The factor goes straight to the Teigha view, and the highlights are then
                    // reprojected for the new scale.
                    view.Zoom(zoomFactor);
                    RebuildHilites();
                    RefreshScreen();
                }
            }
        }

        /// <summary>
        /// Fits the bounds of the viewport layout to the current highlight extents.
        /// </summary>
        public void FitHilites()
        {
            // Does nothing when there are no highlights. Otherwise it needs both a model and a
            // screen device, because it reads object extents and the active view's matrix.
            if (_hilites.Count > 0)
            {
                BoundBlock3d extents = new BoundBlock3d();
                Point3d min, max;
                foreach (Hilite hilite in _hilites)
                {
                    // Each highlight handle widens one box by the object's minimum and maximum
                    // corners. Highlights on different objects therefore fit together: two rooms
                    // far apart give one box spanning both.
                    _model.GetObjectExtents(hilite.Handle, out min, out max);
                    extents.Extend(min);
                    extents.Extend(max);
                }
                // Moves the world box into eye coordinates, the same space FitExtents transforms
                // its fallback box into before calling ZoomExtents.
                extents.TransformBy(_helperDevice.ActiveView.ViewingMatrix);
                // The viewport is opened for write because SetView stores the zoomed view back
                // into the viewport record.
                using (DBObject viewport = _model.GetActiveViewPortId().GetObject(OpenMode.ForWrite))
                {
                    var data = new AbstractViewportData(viewport);
                    var view = data.GsView;
                    using (var pe = new AbstractViewPE(view))
                        pe.ZoomExtents(extents);
                    // Writes the zoomed GsView back into the viewport data, after which the
                    // highlights are reprojected and the screen is redrawn.
                    data.SetView(view);
                    RebuildHilites();
                    RefreshScreen();
                }

            }
        }

        /// <summary>
        /// Fits the current viewport layout to it's extents.
        /// </summary>
        public void FitExtents()
        {
            // Zooms the active viewport to the first usable box among: the view's own extents, the
            // layout extents from the model, and a fixed rectangle whose size depends on the
            // database measurement setting.
            using (DBObject viewport = _model.GetActiveViewPortId().GetObject(OpenMode.ForWrite))
            {
                var data = new AbstractViewportData(viewport);
                var view = data.GsView;
                using (var pe = new AbstractViewPE(view))
                {
                    BoundBlock3d extents = new BoundBlock3d();
                    // The result records success. The box itself may still be empty or inverted,
                    // which the checks below test.
                    bool gotExtents = pe.GetViewExtents(extents);


                    // A viewport numbered 1 also falls back to layout extents when its extents are
                    // degenerate, meaning minimum not strictly below maximum on X or on Y. A flat
                    // line with equal Y values counts as degenerate.
                    if (viewport is Teigha.DatabaseServices.Viewport && ((Teigha.DatabaseServices.Viewport)viewport).Number == 1)
                    {
                        if (!gotExtents || extents.GetMinimumPoint().X >= extents.GetMaximumPoint().X || extents.GetMinimumPoint().Y >= extents.GetMaximumPoint().Y)
                        {
                            gotExtents = _model.GetLayoutExtents(view, ref extents);
                        }
                    }
                    else if (!gotExtents)
                    {
                        gotExtents = _model.GetLayoutExtents(view, ref extents);
                    }
                    // Reached only when both earlier sources failed. The fixed rectangle is built
                    // from the origin in world units.
                    if (!gotExtents)
                    {
                        if (_model.Database.Measurement == MeasurementValue.Metric)
                        {
                            extents.Set(Point3d.Origin, new Point3d(297, 210, 0));
                        }
                        else
                        {
                            extents.Set(Point3d.Origin, new Point3d(11.00, 8.50, 0));
                        }
                        // The fallback box is in world coordinates, so it is moved into eye space
                        // to match the extents returned by the view.
                        extents.TransformBy(view.ViewingMatrix);
                    }


                    pe.ZoomExtents(extents);
                }
                // Stores the new view into the viewport record before the highlights are
                // reprojected.
                data.SetView(view);
                RebuildHilites();
                RefreshScreen();
            }
        }

        /// <summary>
        /// Sets the current active layout.
        /// </summary>
        /// <param name="layoutName"></param>
        public void SetActiveLayout(string layoutName)
        {
            // Fails fast when no model is set. Only the model's layout name changes here; the
            // device itself is not rebuilt by this method.
            if (_model == null)
            {
                throw new InvalidOperationException("Model property has not been initialized.");
            }
            _model.CurrentLayoutName = layoutName;
        }

        /// <summary>
        /// Convenience method to add a text highlight to a drawing object using the specified drawing object handle.
        /// </summary>
        /// <param name="hexhandle">Hexadecimal handle of an entity in the current model.</param>
        /// <param name="brush">Brush used to draw the text.</param>
        /// <param name="text">Text of the highlight.</param>
        /// <param name="sorting">Sorting of the highlight.</param>
        public void AddHilite(string hexhandle, Brush brush, string text, int sorting)
        {
            // Stays null on every failure path, so the finally block knows whether the brush was
            // handed over.
            Hilite hilite = null;
            try
            {
                if (_model == null)
                {
                    throw new InvalidOperationException("Model property has not been initialized.");
                }
                // The first font only decides whether the label is created. The font stored in the
                // highlight comes from a second call on the next line, which also refreshes
                // lineSpace.
                Font font = GetEntityTextFont(_helperDevice);
                Point point = GetEntityTextPoint(hexhandle, _helperDevice);
                // A point with zero X or zero Y counts as "no position"; GetEntityTextPoint
                // returns (0,0) when the object has no points. Text labels are never added to
                // markedRoomHilites.
                if (font != null && point.X != 0 && point.Y != 0)
                {
                    hilite = new HiliteText(hexhandle, point, sorting, GetEntityTextFont(_helperDevice), brush, text, lineSpace);
                }
                if (hilite != null)
                {
                    _hilites.Add(hilite);
                }
            }
            finally
            {
                // The brush is disposed whenever no highlight was created, including when the
                // missing model throws. A caller must not reuse a brush after passing it in.
                if (hilite == null)
                {
                    if (brush != null)
                    {
                        brush.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Convenience method to add a highlight to a drawing object using the specified drawing object handle.
        /// </summary>
        /// <param name="hexhandle">Hexadecimal handle of an entity in the current model.</param>
        /// <param name="pen">Pen used to draw the highlight.</param>
        /// <param name="brush">Brush used to fill the highlight.</param>
        public void AddHilite(string hexhandle, Pen pen, Brush brush)
        {
            // Creates an outline or fill highlight. Pen and brush go to the new highlight; a
            // composite object shares the same pen and brush across all its parts.
            Hilite hilite = null;
            try
            {
                if (_model == null)
                {
                    throw new InvalidOperationException("Model property has not been initialized.");
                }
                // Returns null for graphic types CreateHilite does not handle, and the finally
                // block then disposes the pen and brush.
                hilite = CreateHilite(hexhandle, pen, brush);
                if (hilite != null)
                {
                    _hilites.Add(hilite);
                    // While markRoom is true the highlight is also tracked as a marked room, so
                    // ClearMarkedRooms can remove just these.
                    if (markRoom)
                    {
                        markedRoomHilites.Add(hilite);
                    }
                }
            }
            finally
            {
                // The pen and brush are disposed only when nothing took ownership, including when
                // the missing model throws.
                if (hilite == null)
                {
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                    if (brush != null)
                    {
                        brush.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the highlight on the specified drawing object.
        /// </summary>
        /// <param name="hexhandle"></param>
        public void RemoveHilite(string hexhandle)
        {
            // Removes only the first highlight with a matching handle string; any duplicates stay.
            // The removed highlight is not disposed and is not taken out of markedRoomHilites.
            Hilite hiliteToRemove = null;
            foreach (Hilite hilite in _hilites)
            {
                if (hilite.Handle == hexhandle)
                {
                    hiliteToRemove = hilite;
                    break;
                }
            }
            if (hiliteToRemove != null)
            {
                _hilites.Remove(hiliteToRemove);
            }
        }

        /// <summary>
        /// Removes and disposes the content of all existing highlights.
        /// </summary>
        public void ClearHilites()
        {
            // Disposes every highlight, including marked rooms, since those are the same
            // instances. That is why markedRoomHilites is only cleared and not disposed again.
            foreach (Hilite hilite in _hilites)
            {
                hilite.Dispose();
            }
            _hilites.Clear();
            markedRoomHilites.Clear();
        }
        /// <summary>
        /// Removes and disposes the content of all marked room highlights.
        /// </summary>
        public void ClearMarkedRooms()
        {
            // The first pass removes each marked instance from the main list by reference; the
            // index check skips ones already removed, for example through RemoveHilite.
            foreach (Hilite hilite in markedRoomHilites)
            {
                int index = _hilites.IndexOf(hilite);
                if (index >= 0 && index < _hilites.Count)
                {
                    _hilites.RemoveAt(index);
                }
            }
            // Disposal happens only after every removal, so no disposed highlight remains in
            // _hilites where Render could draw it.
            foreach (Hilite hilite in markedRoomHilites)
            {
                    hilite.Dispose();
            }
                markedRoomHilites.Clear();
        }

        /// <summary>
        /// Renders the model and highlights.
        /// </summary>
        public void RefreshScreen()
        {
            // With a device the redraw is immediate: the device is invalidated and Render repaints
            // it and the highlights. Without a device the control is only invalidated for a normal
            // paint.
            if (_helperDevice != null)
            {
                _helperDevice.Invalidate();
                Render();
            }
            else Invalidate();
        }

        /// <summary>
        /// Shows the specific cad legend if it is currently hidden
        /// creates it if something hasn´t already been created
        /// </summary>
        /// <param name="dbConn">Database connection.</param>
        /// <param name="jtNode">JTnode for where the legends comes from.</param>
        /// <param name="cadIllustrationCode">cadIllustration code for the specific legend</param>
        public void AddCadLegend(cDBConn dbConn, cNodeType jtNode, String cadIllustrationCode)
        {   
            // One legend per illustration code. A live legend with that code is left as it is and
            // nothing new is shown. A disposed one, for example closed by the user, is dropped and
            // replaced by a new legend.
            CadLegend cadlegend = cadLegends.Find(cl => cl.CadLegendId == cadIllustrationCode);
            if (cadlegend != null && !cadlegend.IsDisposed)
                return;
            else if (cadlegend != null && cadlegend.IsDisposed)
                cadLegends.Remove(cadlegend);
            
            cadlegend = new CadLegend(this, dbConn, jtNode, cadIllustrationCode);
            cadLegends.Add(cadlegend);
            cadlegend.Show();
        }

        /// <summary>
        /// Hide all cad legends.
        /// </summary>
        public void HideCadLegends()
        {
            // Legends are only hidden, not removed, so PrintCadLegends still prints every legend
            // that is not disposed.
            foreach (CadLegend cadLegend in cadLegends)
            {
                if(!cadLegend.IsDisposed)
                    cadLegend.Hide();
            }
        }

        /// <summary>
        /// Clear all cad legends.
        /// </summary>
        public void ClearCadLegends()
        {
            // Disposes and forgets every legend, whether or not it was already disposed.
            foreach (CadLegend cadLegend in cadLegends)
            {
                cadLegend.Dispose();
            }
            cadLegends.Clear();
        }

        /// <summary>
        /// Prints each live legend inside the given margin rectangle.
        /// </summary>
        private void PrintCadLegends(Graphics graphics, Rectangle marginBounds)
        {
            foreach (CadLegend cadLegend in cadLegends)
            {
                if (!cadLegend.IsDisposed)
                    cadLegend.Print(graphics, marginBounds);
            }
        }

        /// <summary>
        /// Finds where a legend should appear on paper so it covers the same drawing location it
        /// covers on screen.
        /// </summary>
        private Point GetCadLegendPosition(CadLegend cadLegend, LayoutHelperDevice screenDevice, LayoutHelperDevice printDevice)
        {

            // Takes the legend's top-left corner in screen pixels relative to this control. A
            // legend at screen (500,300) over a control at (100,100) gives view point (400,200).
            Point legendPosition = cadLegend.PointToScreen(new Point(0, 0));
            Point cadViewerPosition = this.PointToScreen(new Point(0, 0));

            int viewX = legendPosition.X - cadViewerPosition.X;
            int viewY = legendPosition.Y - cadViewerPosition.Y;
            
            Point viewPoint = new Point(viewX, viewY);

            // The point goes from screen pixels to world coordinates with the screen device, then
            // from world back to pixels with the print device, so both devices' views and scales
            // are taken into account.
            Point3d worldPoint = ViewHelper.ViewToWorld(viewPoint, screenDevice);

            Point point = ViewHelper.WorldToView(worldPoint, printDevice);

            return point;
        }

        /// <summary>
        /// Draws legends on the printed page at positions mapped from the screen. Legends are drawn
        /// after the highlight clip is reset, so they are not clipped to the plot area.
        /// </summary>
        private void PrintCadLegends(Graphics graphics, LayoutHelperDevice screenDevice, LayoutHelperDevice printDevice)
        {
            foreach (CadLegend cadLegend in cadLegends)
            {
                if (!cadLegend.IsDisposed)
                {
                    Point point = GetCadLegendPosition(cadLegend, screenDevice, printDevice);
                    cadLegend.Print(graphics, point);
                }
            }
        }
        /// <summary>
        /// Prints the model. Shows the print dialog.
        /// </summary>
        public void Print()
        {
            // Holds the Teigha transaction across the plot dialog. The dialog may hand back a
            // different one, and whichever is current is aborted at the end.
            Transaction tr = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Writes the current screen view into the active viewport first, so the plot
                // dialog and a Display plot start from what the user sees.
                using (DBObject viewport = Aux.active_viewport_id(Model.Database).GetObject(OpenMode.ForWrite))
                {
                    using (AbstractViewportData data = new AbstractViewportData(viewport))
                    {
                        data.SetView(_helperDevice.ActiveView);
                    }
                }
                using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
                {
                    // BeginPrint records the print action before pages are drawn, and PrintPage
                    // reads it to handle hard margins.
                    doc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(BeginPrint);
                    doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
                    TransactionManager manager = Model.Database.TransactionManager;
                    tr = manager.StartTransaction();
                    using (BlockTableRecord space = (BlockTableRecord)Model.Database.CurrentSpaceId.GetObject(OpenMode.ForRead))
                    {
                        using (Layout layout = (Layout)space.LayoutId.GetObject(OpenMode.ForWrite))
                        {
                            // The model's setting for the drawing title overrides this control's
                            // flag before every plot.
                            this.IncludeDrawingTitleInPlot = this.Model.IncludeDrawingTitleInPlot;
                            // The dialog receives the pending window-area choice. The choice is
                            // reset right after, so a window area set for one plot is used once
                            // only.
                            using (CadPlotDialog dlgPlot = new CadPlotDialog(this, doc, layout, manager, tr, this.SetPlotWindowArea, this.PlotWindowArea))
                            {
                                this.SetPlotWindowArea = false;
                                this.PlotWindowArea = new Extents2d();
                                DialogResult result = dlgPlot.ShowDialog();
                                // The dialog may have started a new transaction, so the variable
                                // is updated before the finally block aborts it.
                                tr = dlgPlot.TeighaTransaction;
                                // Yes means the user chose to pick a window area. The flag is
                                // raised and the viewer enters selection mode; the next Print call
                                // passes that flag on to the dialog.
                                if (result == System.Windows.Forms.DialogResult.Yes)
                                {
                                    SetPlotWindowArea = true;
                                    this.CadViewer.SetSelectionMode();

                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The transaction is always aborted, so layout changes made during the dialog are
                // rolled back and not committed.
                if (tr != null)
                {
                    tr.Abort();
                    tr.Dispose();
                    tr = null;
                }
                // Printing reprojects highlights into print-device pixels, so they are rebuilt for
                // the screen device whether printing succeeded or not.
                RebuildHilites();
                RefreshScreen();
            }
        }

        /// <summary>
        /// Prints the model in the original cad size. Shows the print dialog.
        /// </summary>
        public void PrintOriginal()
        {
            // Prints the current screen view as it is, without a layout plot setup. Cancelling the
            // print dialog or the page setup dialog stops before any page is drawn.
            using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
            {
                // Pages are produced by PrintPageOriginal when the preview dialog, or printing
                // from it, renders the document.
                doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPageOriginal);
                using (PrintDialog print_dialog = new System.Windows.Forms.PrintDialog())
                {
                    print_dialog.Document = doc;
                    // show print dialog and do NOT print if the user presses cancel
                    if (print_dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The page setup dialog edits the same document's settings, so its margins
                        // and orientation reach PrintPageOriginal through the page event.
                        using (PageSetupDialog pageSetupDialog = new PageSetupDialog())
                        {
                            pageSetupDialog.AllowPrinter = true;
                            pageSetupDialog.AllowMargins = true;
                            pageSetupDialog.AllowOrientation = true;
                            pageSetupDialog.Document = doc;
                            if (pageSetupDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog())
                                {
                                    printPreviewDialog.Document = doc;
                                    printPreviewDialog.ShowDialog();
                                }
                            }

                        }

                    }
                }
            }

        }

        /// <summary>
        /// Stores whether the job goes to a printer or to a preview. Printer output needs the hard
        /// margins subtracted later.
        /// </summary>
        private void BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            CadPrintAction = e.PrintAction;

        }

        /// <summary>
        /// Chooses the highlight shape from the object's graphic type. Areal and linear objects
        /// both become HiliteAreal built from the object's screen points. Any other type returns
        /// null.
        /// </summary>
        private Hilite CreateHilite(string hexhandle, Pen pen, Brush brush)
        {
            Hilite hilite = null;
            switch (_model.GetObjectGraphicType(hexhandle))
            {
                case GraphicType.Areal:
                    hilite = new HiliteAreal(hexhandle, GetEntityViewPoints(hexhandle, _helperDevice), pen, brush);
                    break;
                case GraphicType.Linear:
                    hilite = new HiliteAreal(hexhandle, GetEntityViewPoints(hexhandle, _helperDevice), pen, brush);
                    break;
                // A composite highlight groups one highlight per component handle. It recurses, so
                // nested composites become nested groups, and components that yield null are
                // skipped.
                case GraphicType.Composite:
                    HiliteComposite hiliteComposite = new HiliteComposite(hexhandle);
                    // Null when the object has no transformation; components then keep the points
                    // computed in their own recursive call.
                    Matrix3d? transformation = _model.GetObjectTransformation(hexhandle);
                    foreach (string whichObject in _model.GetObjectComponents(hexhandle))
                    {
                        Hilite hiliteItem = CreateHilite(whichObject, pen, brush);
                        if (hiliteItem != null)
                        {
                            // A component that is a HiliteLine stores the parent's transformation
                            // and has its points recomputed through it, so later rebuilds keep
                            // applying the same transformation.
                            if (hiliteItem is HiliteLine && transformation.HasValue)
                            {
                                hiliteItem.Transformation = transformation;
                                ((HiliteLine)hiliteItem).Points = GetEntityViewPoints(whichObject, _helperDevice, transformation.Value);
                            }
                            hiliteComposite.Components.Add(hiliteItem);
                        }
                    }
                    // A composite is returned even when no component produced a highlight, so the
                    // caller keeps ownership of the pen and brush in an empty group.
                    hilite = hiliteComposite;
                    break;
            }
            return hilite;
        }

        /// <summary>
        /// GDI call that narrows a device context's clip region to the intersection with the given
        /// rectangle.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int IntersectClipRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// Renders one page of a layout plot. Builds a fresh print device, sets its camera from the
        /// layout's plot type, converts margins, origin and scale into printer pixels, draws the
        /// CAD image, then the highlights clipped to the plot area, the legends and optionally the
        /// title.
        /// </summary>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // A separate device and database context are created for each page, so the screen
                // device's view and size are not changed by printing.
                using (GsModule module = (GsModule)(SystemObjects.DynamicLinker.LoadModule("WinGDI.txv", false, true)))
                {
                    using (Device device = module.CreateDevice())
                    {


                        using (ContextForDbDatabase context = new ContextForDbDatabase(Model.Database))
                        {
                            // Plot generation, a white background and the light palette make the
                            // page use plot colours instead of the screen's dark palette.
                            context.SetPlotGeneration(true);
                            context.UseGsModel = true;
                            using (LayoutHelperDevice printHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(device, context))
                            {
                                printHelperDevice.BackgroundColor = Color.White;
                                printHelperDevice.SetLogicalPalette(Device.LightPalette);
                                context.PaletteBackground = printHelperDevice.BackgroundColor;
                                using (Layout layout = (Layout)printHelperDevice.LayoutId.GetObject(OpenMode.ForRead))
                                {
                                    // Only the Display, Extents, Window and Layout plot types are
                                    // handled. For any other type the page is left blank.
                                    PlotType plotType = layout.PlotType;

                                    double scale;
                                    // Scale is plotted units per drawing unit. A custom scale of
                                    // 1/100 gives 0.01.
                                    if (layout.UseStandardScale)
                                    {
                                        scale = layout.StdScale;
                                    }
                                    else
                                    {
                                        scale = layout.CustomPrintScale.Numerator / layout.CustomPrintScale.Denominator;
                                    }
                                    if (plotType == PlotType.Display || plotType == PlotType.Extents || plotType == PlotType.Window || plotType == PlotType.Layout)
                                    {
                                        Point3d position;
                                        Point3d target;
                                        Vector3d upVector;
                                        double width;
                                        double height;
                                        // Display reuses the screen camera exactly, so the page
                                        // shows what the screen shows.
                                        if (plotType == PlotType.Display)
                                        {
                                            position = _helperDevice.ActiveView.Position;
                                            target = _helperDevice.ActiveView.Target;
                                            upVector = _helperDevice.ActiveView.UpVector;
                                            width = _helperDevice.ActiveView.FieldWidth;
                                            height = _helperDevice.ActiveView.FieldHeight;
                                        }
                                        else if (plotType == PlotType.Extents)
                                        {
                                            using (AbstractViewPE view = new AbstractViewPE(printHelperDevice.ActiveView))
                                            {
                                                BoundBlock3d extents = new BoundBlock3d();
                                                // The plot extents come back in eye coordinates and
                                                // are moved to world space. The camera is set over
                                                // their center, one unit above along Z, looking
                                                // down, with the box size as the field. Without
                                                // extents the print device keeps its default view.
                                                if (view.GetPlotExtents(extents))
                                                {
                                                    extents.TransformBy(view.EyeToWorld);
                                                    // The center is computed as (minimum + maximum) / 2.
                                                    // Extents from (0,0) to (200,100) give center
                                                    // (100,50,0) and camera position (100,50,1).
                                                    Point3d center = (extents.GetMinimumPoint() + extents.GetMaximumPoint().GetAsVector()) / 2;
                                                    position = center + new Vector3d(0.0, 0.0, 1.0);
                                                    target = center;
                                                    upVector = printHelperDevice.ActiveView.UpVector;
                                                    width = Math.Abs(extents.GetMaximumPoint().X - extents.GetMinimumPoint().X);
                                                    height = Math.Abs(extents.GetMaximumPoint().Y - extents.GetMinimumPoint().Y);
                                                }
                                                else
                                                {
                                                    position = printHelperDevice.ActiveView.Position;
                                                    target = printHelperDevice.ActiveView.Target;
                                                    upVector = printHelperDevice.ActiveView.UpVector;
                                                    width = printHelperDevice.ActiveView.FieldWidth;
                                                    height = printHelperDevice.ActiveView.FieldHeight;
                                                }
                                            }
                                        }
                                        else if (plotType == PlotType.Layout)
                                        {
                                            // Layout plots frame the layout limits the same way:
                                            // limits (0,0) to (200,100) give a 200 by 100 field
                                            // centered on (100,50).
                                            Extents2d layoutLimits = layout.Limits;
                                            Point3d center = new Point3d((layoutLimits.MinPoint.X + layoutLimits.MaxPoint.X) / 2, (layoutLimits.MinPoint.Y + layoutLimits.MaxPoint.Y) / 2, 0);
                                            position = center + new Vector3d(0.0, 0.0, 1.0);
                                            target = center;
                                            upVector = printHelperDevice.ActiveView.UpVector;
                                            width = Math.Abs(layoutLimits.MaxPoint.X - layoutLimits.MinPoint.X);
                                            height = Math.Abs(layoutLimits.MaxPoint.Y - layoutLimits.MinPoint.Y);
                                        }
                                        else
                                        {
                                            // The last remaining case is Window, which frames the
                                            // layout's own plot window area rather than this
                                            // control's PlotWindowArea.
                                            Extents2d area = layout.PlotWindowArea;
                                            Point3d center = new Point3d((area.MinPoint.X + area.MaxPoint.X) / 2, (area.MinPoint.Y + area.MaxPoint.Y) / 2, 0);
                                            position = center + new Vector3d(0.0, 0.0, 1.0);
                                            target = center;
                                            upVector = printHelperDevice.ActiveView.UpVector;
                                            width = Math.Abs(area.MaxPoint.X - area.MinPoint.X);
                                            height = Math.Abs(area.MaxPoint.Y - area.MinPoint.Y);
                                        }
                                        printHelperDevice.ActiveView.SetView(position, target, upVector, width, height);
                                        // The margins are in millimetres. MinPoint holds left and
                                        // bottom, MaxPoint holds right and top.
                                        Extents2d margins = layout.PlotPaperMargins;
                                        // Printer dots per millimetre. At 600 dpi this is about
                                        // 23.62, so a 5 mm margin becomes 118 pixels.
                                        double xDiv = e.Graphics.DpiX / 25.4;
                                        double yDiv = e.Graphics.DpiY / 25.4;
                                        int marginL = (int)Math.Round(margins.MinPoint.X * xDiv);
                                        int marginR = (int)Math.Round(margins.MaxPoint.X * xDiv);
                                        int marginB = (int)Math.Round(margins.MinPoint.Y * yDiv);
                                        int marginT = (int)Math.Round(margins.MaxPoint.Y * yDiv);
                                        Point2d offset = layout.PlotOrigin;
                                        PlotRotation rotation = layout.PlotRotation;
                                        int offsetL;
                                        int offsetB;
                                        // For 90 and 270 degree rotations the plot origin's X and
                                        // Y swap roles on the page.
                                        if (rotation == PlotRotation.Degrees090 || rotation == PlotRotation.Degrees270)
                                        {
                                            offsetL = (int)Math.Round(offset.Y * xDiv);
                                            offsetB = (int)Math.Round(offset.X * yDiv);
                                        }
                                        else
                                        {
                                            offsetL = (int)Math.Round(offset.X * xDiv);
                                            offsetB = (int)Math.Round(offset.Y * yDiv);
                                        }

                                        // Page bounds are in hundredths of an inch, so dpi/100
                                        // converts them to printer pixels. At 600 dpi, a width of
                                        // 850 becomes 5100 pixels.
                                        double xScale = e.Graphics.DpiX / 100f;
                                        double yScale = e.Graphics.DpiY / 100f;
                                        int left = (int)Math.Round(e.PageBounds.X * xScale);
                                        int top = (int)Math.Round(e.PageBounds.Y * yScale);
                                        int width2 = (int)Math.Round(e.PageBounds.Width * xScale);
                                        int height2 = (int)Math.Round(e.PageBounds.Height * yScale);

                                        // The limits rectangle is the page minus the plot margins,
                                        // all in printer pixels.
                                        int limitsL = (left + marginL);
                                        int limitsT = (top + marginT);
                                        int limitsW = width2 - marginL - marginR;
                                        int limitsH = height2 - marginT - marginB;

                                        // When printing to a real printer, drawing coordinates
                                        // start at the printable area rather than at the paper
                                        // corner, so the hard margins are subtracted. A preview
                                        // keeps the paper corner as origin.
                                        if (CadPrintAction == System.Drawing.Printing.PrintAction.PrintToPrinter)
                                        {
                                            int hardMarginX = (int)Math.Round(e.PageSettings.HardMarginX * xScale);
                                            int hardMarginY = (int)Math.Round(e.PageSettings.HardMarginY * yScale);
                                            limitsL -= hardMarginX;
                                            limitsT -= hardMarginY;
                                        }
                                        Rectangle limits = new Rectangle(limitsL, limitsT, limitsW, limitsH);
                                        int viewportW;
                                        int viewportH;
                                        // Viewport size is field size × scale × pixels per paper
                                        // unit. A 100-unit field at scale 1 in millimetres at 600
                                        // dpi is about 2362 pixels wide; for inches the dpi is
                                        // used directly.
                                        if (layout.PlotPaperUnits == PlotPaperUnit.Inches)
                                        {
                                            float xPixelsPerInch = e.Graphics.DpiX;
                                            float yPixelsPerInch = e.Graphics.DpiY;
                                            viewportW = (int)Math.Round(width * scale * xPixelsPerInch);
                                            viewportH = (int)Math.Round(height * scale * yPixelsPerInch);
                                        }
                                        else
                                        {
                                            viewportW = (int)Math.Round(width * scale * xDiv);
                                            viewportH = (int)Math.Round(height * scale * yDiv);
                                        }
                                        int viewportL = (limitsL + offsetL);
                                        // The viewport sits at the bottom of the limits and is
                                        // moved right and up by the plot origin, because paper Y
                                        // grows upward while pixel Y grows downward.
                                        int viewportT = (limitsT + limitsH - viewportH - offsetB);
                                        Rectangle viewport = new Rectangle(viewportL, viewportT, viewportW, viewportH);
                                        printHelperDevice.OnSize(viewport);

                                        // Lineweight scaling is set only in model space and only
                                        // when lineweights or plot styles are printed. It uses the
                                        // larger of the two resolutions.
                                        if (layout.PrintLineweights || layout.ShowPlotStyles)
                                        {
                                            if (Model.Database.TileMode)
                                            {
                                                // Per ADN DevNote 3196
                                                printHelperDevice.ActiveView.LineweightToDcScale = Math.Max(e.Graphics.DpiX,
                                                    e.Graphics.DpiY) / 25.4 * 0.01;
                                            }
                                        }
                                        // The device draws straight into the printer DC. That DC
                                        // is first clipped to the intersection of the page limits
                                        // and the viewport, so the CAD image cannot spill outside
                                        // the plot area.
                                        if (printHelperDevice.UnderlyingDevice.Properties.Contains("WindowHDC"))
                                        {
                                            IntPtr hdc = e.Graphics.GetHdc();
                                            IntersectClipRect(hdc, limits.Left, limits.Top, limits.Right, limits.Bottom);
                                            IntersectClipRect(hdc, viewport.Left, viewport.Top, viewport.Right, viewport.Bottom);
                                            printHelperDevice.UnderlyingDevice.Properties.AtPut("WindowHDC",
                                                new RxVariant((int)hdc));
                                        }
                                        printHelperDevice.Invalidate();
                                        printHelperDevice.Update();
                                        // The DC is released only after the device has finished
                                        // drawing. GDI+ drawing on e.Graphics must wait until the
                                        // DC is released.
                                        e.Graphics.ReleaseHdc();
                                        // The highlights hold print-device pixel coordinates, so
                                        // the Graphics must draw in pixels rather than its default
                                        // page unit.
                                        e.Graphics.PageUnit = GraphicsUnit.Pixel;
                                        // The flag is set only around the rebuild so the label
                                        // fonts are scaled for the printer. It is cleared before
                                        // the highlights are drawn.
                                        isPrint = true;
                                        RebuildHilites(printHelperDevice);
                                        isPrint = false;
                                        // Highlights use the same limits-and-viewport clip as the
                                        // CAD image, and the clip is reset before legends and
                                        // title are drawn.
                                        e.Graphics.SetClip(limits);
                                        e.Graphics.IntersectClip(viewport);
                                        RenderHilites(e.Graphics);
                                        e.Graphics.ResetClip();

                                        PrintCadLegends(e.Graphics, _helperDevice, printHelperDevice);
                                        
                                        // The title is drawn only for model-space layouts and only
                                        // when the flag allows it, at the page's margin corner.
                                        if ((layout.ModelType) && (IncludeDrawingTitleInPlot))
                                        {
                                            using (TitleRenderer title = new TitleRenderer(Title, TitleProperties, e.Graphics))
                                            {
                                                title.Render(e.MarginBounds.X, e.MarginBounds.Y);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to ReportError and are not rethrown, so a failed page ends quietly
                // when no handler is attached.
                HandleException(ex);
            }
        }

        /// <summary>
        /// Prints the current screen view fitted to the page margins below the title. The screen
        /// camera is saved first because the screen device is rebuilt afterwards.
        /// </summary>
        private void PrintPageOriginal(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Point3d position = _helperDevice.ActiveView.Position;
            Point3d target = _helperDevice.ActiveView.Target;
            Vector3d up = _helperDevice.ActiveView.UpVector;
            double width = _helperDevice.ActiveView.FieldWidth;
            double height = _helperDevice.ActiveView.FieldHeight;
            try
            {
                try
                {
                    using (GsModule module = (GsModule)(SystemObjects.DynamicLinker.LoadModule("WinGDI.txv", false, true)))
                    {
                        using (Device device = module.CreateDevice())
                        {
                            using (ContextForDbDatabase context = new ContextForDbDatabase(Model.Database))
                            {
                                context.SetPlotGeneration(true);
                                context.UseGsModel = true;
                                using (LayoutHelperDevice printHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(device, context))
                                {
                                    // Zero alpha makes the background transparent white.
                                    printHelperDevice.BackgroundColor = Color.FromArgb(0, 255, 255, 255);
                                    printHelperDevice.SetLogicalPalette(Device.LightPalette);
                                    using (TitleRenderer title = new TitleRenderer(Title, TitleProperties, e.Graphics))
                                    {
                                        double xScale = e.Graphics.DpiX / 100f;
                                        double yScale = e.Graphics.DpiY / 100f;
                                        // Margin bounds are in hundredths of an inch and are
                                        // scaled to printer pixels. The top moves down by the
                                        // title height: at 600 dpi with MarginBounds.Y 100 and a
                                        // title height of 50, the top is 900.
                                        Rectangle boundriesSpace = new Rectangle(
                                            (int)(e.MarginBounds.X * xScale),
                                            (int)((e.MarginBounds.Y + + title.Height) * yScale),
                                            (int)(e.MarginBounds.Width * xScale),
                                            (int)((e.MarginBounds.Height - title.Height) * yScale));
                                        // The HDC is passed only when the device exposes the
                                        // property, and it is released after the device update.
                                        if (printHelperDevice.UnderlyingDevice.Properties.Contains("WindowHDC"))
                                        {
                                            printHelperDevice.UnderlyingDevice.Properties.AtPut("WindowHDC",
                                                new RxVariant((int)e.Graphics.GetHdc()));
                                        }
                                        // The device is sized before the camera is set, so the
                                        // saved field width and height are fitted into the margin
                                        // box.
                                        printHelperDevice.OnSize(boundriesSpace);
                                        printHelperDevice.ActiveView.SetView(position, target, up, width, height);
                                        printHelperDevice.Invalidate();
                                        printHelperDevice.Update();
                                        e.Graphics.ReleaseHdc();
                                        // The title is drawn after the CAD image, at the margin
                                        // corner, in the space left free above the drawing.
                                        title.Render(e.MarginBounds.X, e.MarginBounds.Y);
                                        e.Graphics.PageUnit = GraphicsUnit.Pixel;
                                        // Highlights are projected into print pixels with the
                                        // reduced print font and drawn without clipping.
                                        isPrint = true;
                                        RebuildHilites(printHelperDevice);
                                        RenderHilites(e.Graphics);
                                        isPrint = false;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
            finally
            {
                // Whether printing succeeded or not, the screen device is rebuilt and the saved
                // camera reapplied, because the new device would otherwise start from its default
                // view. Highlights then return to screen pixels.
                InitializeGraphics();
                _helperDevice.ActiveView.SetView(position, target, up, width, height);
                RebuildHilites();
                RefreshScreen();
            }
        }

        /// <summary>
        /// Replacing the model always rebuilds the device, even for the same instance.
        /// </summary>
        private void SetModel(DrawingModel model)
        {
            _model = model;
            InitializeGraphics();
        }

        /// <summary>
        /// Picks a screen pixel for a text label. It first tries a point left of the center of the
        /// object's bounding box, inside the outline. Failing that it uses a point near the
        /// object's top-left vertex, and then its first vertex. Returns (0,0) when the object has
        /// no points, and callers treat that as "no position".
        /// </summary>
        private Point GetEntityTextPoint(string hexhandle, LayoutHelperDevice device)
        {
            Point3d vectorMax;
            Point3d vectorMin;
            Point3d[] points = _model.GetObjectPoints(hexhandle);
            if (points == null)
            {
                return new Point(0, 0);
            }

            // The "Ysorted" array holds X values and the "Xsorted" array holds Y values. The first
            // is sorted ascending; the second is sorted and then reversed, so it is descending.
            double[] arrXAll = new double[points.Length];
            double[] arrYAll = new double[points.Length];
            double[] arrXsorted = new double[points.Length];
            double[] arrYsorted = new double[points.Length];
            // The candidate center is moved this many world units toward negative X, giving room
            // for text that runs to the right.
            double x_marginToText = 400;

            int counter = 0;
            foreach (Point3d ord in points)
            {
                arrXAll[counter] = ord.X;
                arrYAll[counter] = ord.Y;
                arrYsorted[counter] = ord.X;
                arrXsorted[counter] = ord.Y;
                counter++;
            }
            Array.Sort(arrYsorted);
            Array.Sort(arrXsorted);
            Array.Reverse(arrXsorted);
            // X is the middle of the X range minus 400; Y is the middle of the Y range. A square
            // from (0,0) to (1000,1000) gives (100,500), which is inside, so it is used.
            Point3d midOfRoom = new Point3d(((arrYsorted[arrYsorted.Length - 1] - arrYsorted[0]) / 2) + arrYsorted[0] - x_marginToText, ((arrXsorted[arrXsorted.Length - 1] - arrXsorted[0]) / 2) + arrXsorted[0], 0.0);
            // The inside test uses the vertices in their original order, treating them as a closed
            // polygon.
            if (pointInPolygon(points.Length, arrXAll, arrYAll, midOfRoom.X, midOfRoom.Y))
            {
                return ViewHelper.WorldToView(midOfRoom, device);
            }

            // An n-by-n grid of zero points, where n is the vertex count. Rows follow descending Y
            // and columns follow ascending X, so cell [0,0] holds the vertex with the highest Y
            // and the lowest X.
            Point3d[,] pointMatrix = new Point3d[arrXsorted.Length, arrYsorted.Length];

            for (int i = 0; i < arrXsorted.Length; i++)
            {
                for (int j = 0; j < arrYsorted.Length; j++)
                {
                    pointMatrix[i, j] = new Point3d();

                }
            }

            
            try
            {
                foreach (Point3d point in points)
                {
                    // IndexOf returns the first exact match, so vertices sharing an X or a Y share
                    // a column or row, and a later vertex at the same cell overwrites an earlier
                    // one.
                    int arrX_idx = IndexOf(arrYsorted, point.X);
                    int arrY_idx = IndexOf(arrXsorted, point.Y);
                    pointMatrix[arrY_idx, arrX_idx] = point;
                }

                vectorMax = GetTopLeftPoint(pointMatrix);
                
                double y_marginToText = 300;
                // The label is placed 300 world units right of and 300 below the top-left vertex.
                vectorMin = new Point3d(vectorMax.X + y_marginToText, vectorMax.Y - y_marginToText, vectorMax.Z);
            }
            catch (NullReferenceException)
            {
                // When IndexOf or GetTopLeftPoint finds nothing, the label falls back to the first
                // vertex.
                vectorMin = points[0];
            }
            return ViewHelper.WorldToView(vectorMin, device);
        }

        /// <summary>
        /// Even-odd ray test: it counts polygon edges crossed by a horizontal ray from (x,y) toward
        /// negative X. An odd count means inside.
        /// </summary>
        private bool pointInPolygon(int polySides, double[] polyX, double[] polyY, double x, double y)
        {
            int i, j = polySides - 1;
            bool oddNodes = false;

            for (i = 0; i < polySides; i++)
            {
                // An edge counts only if one end is strictly below y and the other is at or above
                // it. A vertex lying on the ray is therefore counted once, and horizontal edges,
                // which would divide by zero, are never used.
                if (polyY[i] < y && polyY[j] >= y
                    || polyY[j] < y && polyY[i] >= y)
                {
                    // Finds where the edge crosses height y. For an edge from (0,0) to (10,10) and
                    // y=5 the crossing is at x=5, which toggles the result when the tested x is
                    // greater than 5.
                    if (polyX[i] + (y - polyY[i]) / (polyY[j] - polyY[i]) * (polyX[j] - polyX[i]) < x)
                    {
                        oddNodes = !oddNodes;
                    }
                }
                // j trails i, so each pass tests the edge from the previous vertex. The first pass
                // pairs the last vertex with the first, closing the polygon.
                j = i;
            }

            return oddNodes;
        }

        /// <summary>
        /// Searches square shells that grow outward from cell [0,0]. For shell i it checks column i
        /// and row i, from the diagonal back to index 0. The first cell whose X and Y are both
        /// nonzero wins, so vertices lying on a world axis count as empty cells.
        /// </summary>
        private Point3d GetTopLeftPoint(Point3d[,] pointMatrix)
        {
            for (int i = 0; i < pointMatrix.Length; i++)
            {
                for (int j = i; j > -1; j--)
                {
                    if (pointMatrix[j, i].X != 0 && pointMatrix[j, i].Y != 0)
                    {
                        return pointMatrix[j, i];
                    }
                    if (pointMatrix[i, j].X != 0 && pointMatrix[i, j].Y != 0)
                    {
                        return pointMatrix[i, j];
                    }
                }
            }
            // Caught by GetEntityTextPoint, which then uses the object's first vertex.
            throw new NullReferenceException("Cant find any points in the array");
        }

        /// <summary>
        /// Linear search with exact double equality, returning the first match. It is used only
        /// with values copied from the same points, so exact matches are expected.
        /// </summary>
        private int IndexOf(double[] array, double value)
        {
            int count = 0;
            foreach (Double d in array)
            {
                if (d == value)
                {
                    return count;
                }
                count++;
            }
            throw new NullReferenceException("Value not found in array");
        }

        /// <summary>
        /// Measures how many screen pixels fontSize world units take up vertically in the given
        /// device, and builds a Times New Roman font with that size. The same numbers set
        /// lineSpace.
        /// </summary>
        private Font GetEntityTextFont(LayoutHelperDevice device)
        {
            Point3d pointMin = new Point3d(0, 0, 0);
            Point3d pointMax = new Point3d(0, fontSize, 0);
            Point3d[] points = new Point3d[] { pointMin, pointMax };
            Point[] pointsWorldToView =
            ViewHelper.WorldToView(points, device);
            // Projects (0,0) and (0,fontSize). With fontSize 200 and a view showing 0.1 pixels per
            // unit, the label size is 20.
            double size = Math.Abs(pointsWorldToView[points.Length - 1].Y - pointsWorldToView[0].Y);
            // A size of zero, when zoomed far out, returns null, so text labels are not created or
            // keep their previous font.
            if (size == 0)
            {
                return null;
            }
            FontFamily fontFamily = new FontFamily("Times New Roman");
            // Print devices have far more pixels per unit, so the size is divided by seven there.
            // The line spacing still uses the full projected height.
            if (isPrint)
            {
                lineSpace = size * 1.4;
                return new Font(fontFamily, (float)(size / 7));
            }
            else
            {

                lineSpace = size * 1.4;
                return new Font(fontFamily, (float)(size));
            }

        }

        /// <summary>
        /// Projects the object's world points into pixels of the given device.
        /// </summary>
        private Point[] GetEntityViewPoints(string hexhandle, LayoutHelperDevice device)
        {
            Point3d[] points = _model.GetObjectPoints(hexhandle);
            return ViewHelper.WorldToView(points, device);
        }

        /// <summary>
        /// Transforms the object's points by the matrix first, as used for lines inside transformed
        /// composites, then projects them.
        /// </summary>
        private Point[] GetEntityViewPoints(string hexhandle, LayoutHelperDevice device, Matrix3d transformation)
        {
            Point3d[] points = _model.GetObjectPointsTransformedBy(hexhandle, transformation);
            return ViewHelper.WorldToView(points, device);
        }


        /// <summary>
        /// Used internally.
        /// </summary>
        public void InitializeGraphics()
        {
            // Always drops the old Graphics and device first, so calling this again fully replaces
            // the screen device.
            ResetGraphics();
            if (_model != null)
            {
                // The Graphics stays in a field because its HDC is given to the device, which
                // draws into it until ResetGraphics disposes it.
                _graphics = Graphics.FromHwnd(base.Handle);
                using (GsModule module =
                    (GsModule)(SystemObjects.DynamicLinker.LoadModule("WinGDI.txv", false, true)))
                {
                    using (Device device = module.CreateDevice())
                    {
                        using (Teigha.Runtime.Dictionary deviceProperties = device.Properties)
                        {
                            // Each property is set only when the device supports it: window
                            // handle, HDC, double buffering, software hidden-line removal and
                            // back-face culling.
                            if (deviceProperties.Contains("WindowHWND"))
                            {
                                deviceProperties.AtPut("WindowHWND", new RxVariant((int)base.Handle));
                            }
                            if (deviceProperties.Contains("WindowHDC"))
                            {
                                deviceProperties.AtPut("WindowHDC", new RxVariant((int)_graphics.GetHdc()));
                            }
                            if (deviceProperties.Contains("DoubleBufferEnabled"))
                            {
                                deviceProperties.AtPut("DoubleBufferEnabled", new RxVariant(true));
                            }
                            if (deviceProperties.Contains("EnableSoftwareHLR"))
                            {
                                deviceProperties.AtPut("EnableSoftwareHLR", new RxVariant(true));
                            }
                            if (deviceProperties.Contains("DiscardBackFaces"))
                            {
                                deviceProperties.AtPut("DiscardBackFaces", new RxVariant(true));
                            }
                        }

                        // The context is built on the model's database and tied to the helper
                        // device that draws the active layout's views.
                        ContextForDbDatabase context = new ContextForDbDatabase(_model.Database);
                        context.UseGsModel = true;
                        _helperDevice = LayoutHelperDevice.SetupActiveLayoutViews(device, context);

                        // Plot styles are prepared on the screen context. The screen uses the dark
                        // palette and the control's current back colour.
                        Aux.preparePlotstyles(_model.Database, context);
                        _helperDevice.BackgroundColor = this.BackColor;
                        _helperDevice.SetLogicalPalette(Device.DarkPalette);
                        // Sizes the device to the control, reprojects highlights and redraws.
                        SetSize();
                    }
                }
            }
            else
            {
                // Without a model there is nothing to place highlights or legends on, so all of
                // them are disposed.
                ClearCadLegends();
                ClearHilites();
            }
            RefreshScreen();
        }

        /// <summary>
        /// Rebuilds the whole screen device when a layout event arrives.
        /// </summary>
        private void ReinitGraphDevice(object sender, Teigha.DatabaseServices.LayoutEventArgs e)
        {
            InitializeGraphics();
        }

        /// <summary>
        /// Routes errors to subscribers. With no subscriber the error is dropped.
        /// </summary>
        private void HandleException(Exception ex)
        {
            if (ReportError != null)
            {
                ReportError(this, new ReportErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// Without a device nothing happens. Otherwise the device is sized to the control and the
        /// highlights are reprojected for the new size.
        /// </summary>
        private void SetSize()
        {
            if (_helperDevice != null)
            {
                Rectangle bounds = this.Bounds;
                Point location = this.Location;
                // Bounds are in parent coordinates; offsetting by the location gives a rectangle
                // at (0,0). Bounds (10,20,800,600) become (0,0,800,600).
                bounds.Offset(-location.X, -this.Location.Y);
                _helperDevice.OnSize(bounds);
                RebuildHilites();
                RefreshScreen();
            }
        }

        /// <summary>
        /// Draws the CAD image through the device, then the highlights on top with a new Graphics
        /// on the same window. Every device update is therefore followed by a highlight pass.
        /// </summary>
        private void Render()
        {
            if (_helperDevice != null)
            {
                _helperDevice.Update();
                if (_hilites.Count > 0)
                {
                    using (Graphics graphics = Graphics.FromHwnd(this.Handle))
                    {
                        RenderHilites(graphics);
                    }
                }
            }
        }

        /// <summary>
        /// Draws in list order, so later highlights cover earlier ones.
        /// </summary>
        private void RenderHilites(Graphics g)
        {
            foreach (Hilite hilite in _hilites)
            {
                hilite.Render(g);
            }
        }

        /// <summary>
        /// Both resources are set to null after disposal, so calling this twice is harmless.
        /// </summary>
        private void ResetGraphics()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
                _graphics = null;
            }
            if (_helperDevice != null)
            {
                _helperDevice.Dispose();
                _helperDevice = null;
            }
        }

        /// <summary>
        /// Reprojects every highlight for the given device. The print code passes its print device
        /// here, which overwrites the screen coordinates until the next screen rebuild.
        /// </summary>
        private void RebuildHilites(LayoutHelperDevice device)
        {
            if (_hilites.Count > 0)
            {
                foreach (Hilite hilite in _hilites)
                {
                    RebuildHilite(device, hilite);
                }
            }
        }

        /// <summary>
        /// Updates a highlight's pixel data by its type. Composites recurse into their components,
        /// so nested groups are updated as a whole.
        /// </summary>
        private void RebuildHilite(LayoutHelperDevice device, Hilite hilite)
        {
            if (hilite is HiliteLine)
            {
                HiliteLine hiliteLine = (HiliteLine)hilite;
                // A stored transformation from a composite parent is applied again on each
                // rebuild.
                if (hiliteLine.Transformation != null)
                {
                    hiliteLine.Points = GetEntityViewPoints(hiliteLine.Handle, device, hiliteLine.Transformation.Value);
                }
                else
                {
                    hiliteLine.Points = GetEntityViewPoints(hiliteLine.Handle, device);
                }
            }
            else if (hilite is HiliteText)
            {
                HiliteText hiliteText = (HiliteText)hilite;
                Font font = GetEntityTextFont(device);
                Point point = GetEntityTextPoint(hiliteText.Handle, device);
                // When the font or point is unusable, the label keeps its previous font, line
                // spacing and position instead of taking the zero point.
                if (font != null && point.X != 0 && point.Y != 0)
                {
                    hiliteText.Font = font;
                    hiliteText.LineSpace = lineSpace;
                    hiliteText.Point = point;
                }
            }
            else if (hilite is HiliteComposite)
            {

                HiliteComposite hiliteComposite = (HiliteComposite)hilite;
                foreach (Hilite component in hiliteComposite.Components)
                {
                    RebuildHilite(device, component);
                }
            }
        }

        /// <summary>
        /// Reprojects against the screen device; it is called after every view, size or font
        /// change.
        /// </summary>
        private void RebuildHilites()
        {
            RebuildHilites(_helperDevice);
        }



        /// <summary>
        /// Pans by a pixel delta. The negated delta goes from device space into world space through
        /// the inverse of the screen times projection matrix, and the camera moves by that vector.
        /// </summary>
        private void Dolly(View pView, int x, int y)
        {
            Vector3d pan_direction = new Vector3d(-x, -y, 0);

            //get a vector in un-transformed world coordinate
            pan_direction = pan_direction.TransformBy((pView.ScreenMatrix *
                                                       pView.ProjectionMatrix).Inverse());

            //Move in the camera in the negative pan direction
            pView.Dolly(pan_direction);
        }




        /// <summary>
        /// Paint only redraws. Errors go to ReportError so they do not escape the WinForms paint
        /// event.
        /// </summary>
        private void PaintHandler(object sender, PaintEventArgs e)
        {
            try
            {
                Render();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Resize sizes the device and reprojects highlights, with errors reported the same way.
        /// </summary>
        private void ResizeHandler(object sender, EventArgs e)
        {
            try
            {
                SetSize();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Used internally.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="zoom"></param>
        public void Recenter(int x, int y, double zoom)
        {
            // Zooms about the pixel (x,y) instead of the view center. Without a device the call is
            // ignored.
            if (_helperDevice != null)
            {
                using (View view = _helperDevice.ActiveView)
                {
                    Point3d center = view.Position;
                    // The camera position in device pixels is the current screen center.
                    center = center.TransformBy(view.WorldToDeviceMatrix);

                    int x_pos = (int)center.X;
                    int y_pos = (int)center.Y;

                    // Offset from the center to the target pixel: center (400,300) and target
                    // (500,300) give (100,0).
                    x_pos = x - x_pos;
                    y_pos = y - y_pos;

                    // The view moves so the target pixel is at the center, zooms there, and moves
                    // back by the same pixel offset. That offset now covers a different world
                    // distance, so the target point stays under (x,y).
                    Dolly(view, -x_pos, -y_pos);
                    view.Zoom(zoom);
                    Dolly(view, x_pos, y_pos);

                    RebuildHilites();

                    RefreshScreen();
                }
            }
        }

        /// <summary>
        /// Disposes designer components, all highlights with their pens and brushes, the window
        /// Graphics and the device.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                ClearHilites();
                ResetGraphics();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects Paint and Resize to the handlers that redraw and resize the device.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawingRenderer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DrawingRenderer";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintHandler);
            this.Resize += new System.EventHandler(this.ResizeHandler);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer components; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
