/*
 * Previews a mark style as an outlined, filled rectangle inset in a panel, and edits it through a
 * GARDETOStyleEditor dialog on click or double-click. A style comes from a DataRow, from LoadStyle
 * or from the default. UpdateStyle turns it into a HiliteAreal using the style's pen and brush,
 * and the Paint handler renders it. Confirmed edits are passed back to the source row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using NordeNia;
using WELDEBEX;

namespace GaldeVik
{
    public class JTStyleView : DevExpress.XtraEditors.PanelControl
    {
        FSMarkStyle PreviewStyle;
     
        /// <summary>
        /// Built by UpdateStyle and drawn by the Paint handler; it stays null until a style has
        /// been applied, so nothing is painted before then.
        /// </summary>
        HiliteAreal _hilite;
        /// <summary>
        /// Set only when UpdateStyle receives a non-null row; EditStyle passes the edited style
        /// back to this row.
        /// </summary>
        DataRow fromrow;

        /// <summary>
        /// Only the Paint handler is wired here, so clicks do not open the editor on views made
        /// this way.
        /// </summary>
        public JTStyleView()
        {
            Paint += new PaintEventHandler(JTStyleView_Paint);
        }

        public JTStyleView( DataRow dr, Size st_size)
        {
            // Size must be set before UpdateStyle, which computes the shape's corners from
            // ClientRectangle.
            Size = st_size;

            Click +=new EventHandler(JTStyleView_Click);
            DoubleClick +=new EventHandler(JTStyleView_DoubleClick);

            Paint += new PaintEventHandler(JTStyleView_Paint);

            UpdateStyle(dr);
        }

        private void EditStyle()
        {
            GARDETOStyleEditor ise = new GARDETOStyleEditor();

            ise.LoadStyle( PreviewStyle == null ? FSMarkStyle.DefaultStyle : PreviewStyle);
            if ( ise.ShowDialog() == DialogResult.OK)
            {
                // The style is replaced only on OK; a cancelled dialog leaves both the preview and
                // the row untouched.
                PreviewStyle = ise.EditStyle;
                UpdateStyle();

                if( fromrow != null )
                {
                    PreviewStyle.UpdateDataRow( ref fromrow );
                }
               
            }

        }
        private void JTStyleView_DoubleClick(object sender, EventArgs e)
        {
            EditStyle();
        }

        private void JTStyleView_Click(object sender, EventArgs e)
        {
            EditStyle();
        }

        public void UpdateStyle(DataRow dr)
        {
            if (dr != null)
            {
                fromrow = dr;
                PreviewStyle = new FSMarkStyle(dr);

            }
            else
            {
                PreviewStyle = FSMarkStyle.DefaultStyle;
            }
            UpdateStyle();
        }

        public void UpdateStyle()
        {
            if (PreviewStyle != null)
            {
                
                Pen p = MarkStyleHelper.CreatePen(PreviewStyle);
                Brush b = MarkStyleHelper.CreateBrush(PreviewStyle);
                // Corners are inset 4 pixels: a client rectangle of 100 by 20 at the origin gives
                // (4,4), (96,4), (96,16) and (4,16).
                Point[] pts = new Point[]{
                        new Point(ClientRectangle.Left + 4,ClientRectangle.Top + 4),
                        new Point(ClientRectangle.Right - 4,ClientRectangle.Top + 4),
                        new Point(ClientRectangle.Right - 4,ClientRectangle.Bottom- 4),
                        new Point(ClientRectangle.Left + 4,ClientRectangle.Bottom- 4)
                    };

                _hilite = new HiliteAreal("hilite", pts, p, b);
            }
            Refresh();
        }

        /// <summary>
        /// Leaves fromrow unchanged, so a later edit still goes back to any row loaded earlier.
        /// </summary>
        public void LoadStyle( FSMarkStyle isystyle)
        {
            PreviewStyle = isystyle;
            UpdateStyle();
        }

        private void JTStyleView_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            if (_hilite != null)
            {
                _hilite.Render(gr);
            }
        }

        /// <summary>
        /// Static counterpart of UpdateStyle plus Paint: builds the same inset shape from rect and
        /// renders it straight onto dc.
        /// </summary>
        public static void FetchGraphics(ref Graphics dc, DataRow dr, Rectangle rect)
        {
            FSMarkStyle fsm;

            if (dr != null)
                fsm = new FSMarkStyle(dr);
            else
                fsm = FSMarkStyle.DefaultStyle;


            if (fsm != null)
            {
                Pen p = MarkStyleHelper.CreatePen(fsm);
                Brush b = MarkStyleHelper.CreateBrush(fsm);
                Point[] pts = new Point[]{
                        new Point(rect.Left + 4,rect.Top + 4),
                        new Point(rect.Right - 4,rect.Top + 4),
                        new Point(rect.Right - 4,rect.Bottom- 4),
                        new Point(rect.Left + 4,rect.Bottom- 4)
                    };

                HiliteAreal ha = new HiliteAreal("hilite", pts, p, b);
                ha.Render(dc);
            }


        }
 
    }
}
