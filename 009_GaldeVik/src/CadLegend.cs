/*
 * Builds a small scrolling owned window that lists legend entries for a CAD illustration code,
 * each entry a style swatch beside a text label, and can paint that window onto a print graphics
 * context. The constructor loads the contents once through SetCadLegendContents, which reads the
 * illustration's legend query from the cadillust table and then runs that query. The Print
 * overloads temporarily remove the title-bar buttons and scrolling, capture the form as a bitmap,
 * and restore the on-screen state afterwards. The bitmap is drawn either at a point the caller
 * gives or at a position that GetCadLegendPosition derives from where the legend sits over
 * CadDrawing on screen.
 */
using System;
using System.Linq;
using System.Data;
using JTDBConn;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using WELDEBEX;
using NordeNia;
using Teigha.Geometry;
using Teigha.GraphicsSystem;


namespace GaldeVik
{
    class CadLegend : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the illustration code passed to the constructor, unchanged, even when no legend
        /// rows are found for it.
        /// </summary>
        public string CadLegendId { get; private set; }

        /// <summary>
        /// Requires at least one open form, because the first entry of Application.OpenForms
        /// becomes the owner; cadDrawing is kept as the reference for print placement.
        /// </summary>
        public CadLegend(DrawingRenderer cadDrawing, JTDBConn.cDBConn dbConn, WELDEBEX.cNodeType jtNode, string cadIllustrationCode)
            : base()
        {
            this.CadDrawing = cadDrawing;
            CadLegendId = cadIllustrationCode;
            Form form = Application.OpenForms[0];
            base.Owner = form;
            this.Text = "Tegnforklaring";
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Size = new System.Drawing.Size(250, 200);
            this.AutoScroll = true;
            // Contents are loaded last, so a description found in the database replaces the
            // default title set above.
            SetCadLegendContents(dbConn, jtNode, cadIllustrationCode);
        }

        /// <summary>
        /// Draw the CADViewer legend at another location on the specified graphic context.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="marginBounds"></param>
        public void Print(System.Drawing.Graphics graphics, System.Drawing.Rectangle marginBounds)
        {
            //Set bounds and location of legend
            graphics.PageUnit = GraphicsUnit.Pixel;

            // AutoScrollPosition reads back as negative offsets but must be set with positive
            // ones, hence Math.Abs; a read of (0,-40) is re-applied as (0,40) once AutoScroll is
            // off.
            Point p1 = this.AutoScrollPosition;
            this.ControlBox = false;
            this.AutoScroll = false;
            Point p2 = new Point(Math.Abs(p1.X), Math.Abs(p1.Y));
            this.AutoScrollPosition = p2;

            // The bitmap is sized from the form's outer Width and Height, so the capture covers
            // the whole window and not only the visible client area.
            Bitmap _bitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(_bitmap, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height));

            Point cadLegendPosition = GetCadLegendPosition(graphics, marginBounds);
            graphics.DrawImage(_bitmap, cadLegendPosition);
            // Undoes the changes made before the capture and re-applies the saved scroll offset,
            // so the on-screen view is left as it was.
            this.ControlBox = true;
            this.AutoScroll = true;
            this.AutoScrollPosition = new Point(Math.Abs(p1.X), Math.Abs(p1.Y));
        }

        /// <summary>
        /// Draw the CADViewer legend at another location on the specified graphic context.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="cadLegendPosition">Location of the legends's top left corner</param>
        public void Print(System.Drawing.Graphics graphics, System.Drawing.Point cadLegendPosition)
        {
            //Set bounds and location of legend
            graphics.PageUnit = GraphicsUnit.Pixel;

            Point p1 = this.AutoScrollPosition;
            this.ControlBox = false;
            this.AutoScroll = false;
            Point p2 = new Point(Math.Abs(p1.X), Math.Abs(p1.Y));
            this.AutoScrollPosition = p2;

            Bitmap _bitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(_bitmap, new Rectangle(0, 0, _bitmap.Width, _bitmap.Height));
            // Unlike the other overload, the caller supplies the top-left corner, so no scaling
            // from the screen layout takes place.
            graphics.DrawImage(_bitmap, cadLegendPosition);
            this.ControlBox = true;
            this.AutoScroll = true;
            this.AutoScrollPosition = new Point(Math.Abs(p1.X), Math.Abs(p1.Y));
        }


        /// <summary>
        /// Alternative placement: maps the legend's pixel offset from CadDrawing's top-left corner
        /// to world coordinates through the screen device, then back to view coordinates through
        /// the print device, and returns that point without adding the margins computed at the top.
        /// </summary>
        private Point GetCadLegendPosition(System.Drawing.Graphics graphics, System.Drawing.Rectangle marginBounds, LayoutHelperDevice screenDevice, LayoutHelperDevice printDevice)
        {
            //Get margins in pixels. Use printMarginBounds.
            int intPrintMarginLeft = System.Convert.ToInt32(marginBounds.Left * graphics.DpiX / 100F);
            int intPrintMarginRight = System.Convert.ToInt32(marginBounds.Right * graphics.DpiX / 100F);
            int intPrintMarginTop = System.Convert.ToInt32(marginBounds.Top * graphics.DpiY / 100F);
            int intPrintMarginBottom = System.Convert.ToInt32(marginBounds.Bottom * graphics.DpiY / 100F);

            Point pLegend = this.PointToScreen(new System.Drawing.Point(0, 0));
            Point pScreenDrawing = this.CadDrawing.PointToScreen(new System.Drawing.Point(0, 0));

            int legDeltaX = pLegend.X - pScreenDrawing.X;
            int legDeltaY = pLegend.Y - pScreenDrawing.Y;
            Point pLegendRelDeltaScreen = new Point(legDeltaX, legDeltaY);

            Teigha.Geometry.Point3d pLegendRelDeltaScreenWorld = ViewHelper.ViewToWorld(pLegendRelDeltaScreen, screenDevice);

            Point pLegendRelDeltaPrint = ViewHelper.WorldToView(pLegendRelDeltaScreenWorld, printDevice);

            return pLegendRelDeltaPrint; 
        }


        /// <summary>
        /// Places the legend on the page at the same relative offset from the drawing that it has
        /// on screen, scaled into the printable margin area.
        /// </summary>
        private Point GetCadLegendPosition(System.Drawing.Graphics graphics, System.Drawing.Rectangle printMarginBounds)
        {  
            //Get margins in pixels. Use printMarginBounds.
            int intPrintMarginLeft = System.Convert.ToInt32(printMarginBounds.Left * graphics.DpiX / 100F);
            // Margins are converted from hundredths of an inch to device pixels; for example, a
            // Left of 100 at 600 DPI gives 600 pixels.
            int intPrintMarginRight = System.Convert.ToInt32(printMarginBounds.Right * graphics.DpiX / 100F);
            int intPrintMarginTop = System.Convert.ToInt32(printMarginBounds.Top * graphics.DpiY / 100F);
            int intPrintMarginBottom = System.Convert.ToInt32(printMarginBounds.Bottom * graphics.DpiY / 100F);

            Point pLegend = this.PointToScreen(new System.Drawing.Point(0, 0));
            Point pScreenDrawing = this.CadDrawing.PointToScreen(new System.Drawing.Point(0, 0));

            // Offset of the legend's top-left corner from the drawing control's top-left corner,
            // in screen pixels; it is negative when the legend lies above or to the left of the
            // drawing.
            int legDeltaX = pLegend.X - pScreenDrawing.X;
            int legDeltaY = pLegend.Y - pScreenDrawing.Y;

            // Count relative position as percent of screen drawing width or height.
            int _screenDrawingWidth = this.CadDrawing.Width;
            int _screenDrawingHeight = this.CadDrawing.Height;

            int printDrawingWidth = intPrintMarginRight - intPrintMarginLeft;
            int printDrawingHeight = intPrintMarginBottom - intPrintMarginTop;

            // The smaller ratio is used as one uniform factor. For example, a print area of
            // 4000x6000 and a drawing of 800x1000 give 5 and 6, so dMin is 5; an offset of (30,40)
            // becomes (150,200), which is added to the top-left margin.
            double d1 = (double)printDrawingWidth / (double)_screenDrawingWidth;
            double d2 = (double)printDrawingHeight / (double)_screenDrawingHeight;
            double dMin = Math.Min(d1, d2);
            int legDeltaXmm = (int)(legDeltaX * dMin);
            int legDeltaYmm = (int)(legDeltaY * dMin);

            // Determine position of legend related to print margin
            System.Drawing.Point cadLegendPosition = new System.Drawing.Point(intPrintMarginLeft + legDeltaXmm, intPrintMarginTop + legDeltaYmm);

            return cadLegendPosition;
        }

        /// <summary>
        /// Fills the form from two database queries: the first fetches the legend query text, and
        /// the second yields one row per legend entry.
        /// </summary>
        private void SetCadLegendContents(JTDBConn.cDBConn dbConn, WELDEBEX.cNodeType jtNode, string cadIllustrationCode)
        {
            string sReturn = "";
            // Any failure below, including the cDBException thrown on a non-OK result, is caught
            // at the end and ignored, so the form keeps whatever rows were added before the
            // failure.
            try
            {
                // With no node row or no code, nothing is loaded and the form stays empty.
                if (jtNode == null || jtNode.NodeRow == null || cadIllustrationCode == null)
                {
                    return;
                }

                DataTable dt = new DataTable();
                // Doubles single quotes so the code can be embedded inside the SQL string literal.
                string safeCode = cadIllustrationCode.Replace("'", "''");
                // Reads both the base code and its "_X" variant; because the base code is a prefix
                // of the variant, the base row sorts first when both exist.
                string sql = "select description, legendsql from cadillust where cadillust_code = '" + safeCode + "' or cadillust_code = '" + safeCode + "_X' order by cadillust_code";
                sReturn = dbConn.GetDataTable(ref dt, sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
                if (dt.Rows.Count == 0)
                {
                    return;
                }

                // The window title comes from the first row only.
                this.Text = dt.Rows[0]["description"].ToString();
                string legendSQL = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // The legendsql text of every row is appended after a space, so two rows
                    // produce both fragments joined in order.
                    legendSQL += " " + dr["legendsql"].ToString();
                }

                if (legendSQL.Length == 0)
                {
                    return;
                }

                // The joined text goes through CadViewer.FindWhere with the node and then through
                // cJTGetDataLists.ReplaceSQLText before it is run.
                legendSQL = CadViewer.FindWhere(jtNode, legendSQL);
                legendSQL = cJTGetDataLists.ReplaceSQLText(dbConn, legendSQL, null, null, null, null);
                DataTable dt2 = new DataTable();

                sReturn = dbConn.GetDataTable(ref dt2, legendSQL);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
                if (dt2.Rows.Count == 0)
                {
                    return;
                }

                // Each result row becomes one line: a 100x20 swatch at x, and a 120x20 label 110
                // pixels to its right, moving down 25 pixels per row, so the third row sits at y =
                // 60.
                int y = 10;
                int x = 10;
                foreach (DataRow dr in dt2.Rows)
                {
                    var jsym = new JTStyleView(dr, new Size(100, 20));
                    jsym.Location = new Point(x,y);

                    string sLabelText = "";
                    // The label text comes from the first column present in this order:
                    // language-suffixed description_, language-suffixed beskrivelse_, description,
                    // name, cadtable_name; if none of them exists, the label is empty.
                    if (dr.Table.Columns.Contains("description_" + NordeNia.cStartData.LangSuffix))
                        sLabelText = dr["description_" + NordeNia.cStartData.LangSuffix].ToString();
                    else if (dr.Table.Columns.Contains("beskrivelse_" + NordeNia.cStartData.LangSuffix))
                        sLabelText = dr["beskrivelse_" + NordeNia.cStartData.LangSuffix].ToString();
                    else if (dr.Table.Columns.Contains("description"))
                        sLabelText = dr["description"].ToString();
                    else if (dr.Table.Columns.Contains("name"))
                        sLabelText = dr["name"].ToString();
                    else if (dr.Table.Columns.Contains("cadtable_name"))
                        sLabelText = dr["cadtable_name"].ToString();

                    LabelControl lbl = new LabelControl();
                    lbl.Text = sLabelText;
                    lbl.Size = new Size(120, 20);
                    lbl.Location = new Point(x + 110, y);
                    this.Controls.Add(jsym);
                    this.Controls.Add(lbl);
                    y += 25;
                }

            }
            catch (cDBException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Drawing control set by the constructor; its screen position and size are the reference
        /// for placing the legend when printing.
        /// </summary>
        private DrawingRenderer CadDrawing { get; set; }

    }
}
