/*
 * Converts an FSMarkStyle into GDI+ drawing objects. CreateBrush builds a hatched or solid brush,
 * and CreatePen builds a dashed or solid pen. Both use the private helpers to map the style enums
 * and packed RGB integers onto System.Drawing types. Null is returned when no object applies, such
 * as a hollow brush or a Null pen style, so callers must check the result before drawing. The
 * returned brushes and pens are disposable GDI+ objects held by the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GaldeVik
{
    internal static class MarkStyleHelper
    {
        public static Brush CreateBrush(FSMarkStyle style)
        {
            Brush b = null;
            switch (style.BrushStyle)
            {
                case FSBrushStyle.Hatched:
                    HatchStyle hstyle = ToHatchStyle(style.BrushHatch);
                    // In opaque background mode, the gaps between hatch lines are filled with the
                    // background colour; otherwise the gaps are fully transparent. Both colours
                    // take the style's alpha.
                    Color cb = style.BackgroundMode == FSBackgroundMode.Opaque ? ToColor(style.BackgroundColor, style.AlphaValue) : Color.Transparent;
                    Color cf = ToColor(style.BrushColor, style.AlphaValue);
                    b = new HatchBrush(hstyle, cf, cb);
                    break;
                case FSBrushStyle.Solid:
                    Color c = ToColor(style.BrushColor, style.AlphaValue);
                    b = new SolidBrush(c);
                    break;
            }//end switch
            // A hollow brush style, or any style without a case, leaves b null.
            return b;
        }

        public static Pen CreatePen(FSMarkStyle style)
        {
            Pen p = null;
            if (style.PenStyle != FSPenStyle.Null)
            {
                // The pen colour ignores AlphaValue and is always fully opaque.
                p = new Pen(ToColor(style.PenColor, 255));
                p.DashStyle = ToDashStyle(style.PenStyle);
                // A width of zero or less keeps the Pen's default width of 1.
                if (style.PenWidth > 0)
                {
                    p.Width = style.PenWidth;
                }
            }
            return p;
        }

        /// <summary>
        /// Takes the red, green and blue bytes from the packed integer and replaces its alpha byte.
        /// Example: 0x00FF0000 with alpha 128 gives half-transparent red.
        /// </summary>
        private static Color ToColor(int rgb, int alpha)
        {
            Color c = Color.FromArgb(rgb);
            return Color.FromArgb(alpha, c.R, c.G, c.B);
        }

        private static DashStyle ToDashStyle(FSPenStyle pen)
        {
            switch (pen)
            {
                case FSPenStyle.Dash:
                    return DashStyle.Dash;
                case FSPenStyle.DashDot:
                    return DashStyle.DashDot;
                case FSPenStyle.DashDotDot:
                    return DashStyle.DashDotDot;
                case FSPenStyle.Dot:
                    return DashStyle.Dot;
                case FSPenStyle.Solid:
                // InsideFrame draws as a plain solid line. Null never reaches here through
                // CreatePen and falls to the default.
                case FSPenStyle.InsideFrame:
                    return DashStyle.Solid;
                default:
                    throw new ArgumentException("pen", "Unknown pen style value.");
            }
        }

        private static HatchStyle ToHatchStyle(FSBrushHatch hatch)
        {
            switch (hatch)
            {
                case FSBrushHatch.BackwardDiagonal:
                    return HatchStyle.BackwardDiagonal;
                case FSBrushHatch.Cross:
                    return HatchStyle.Cross;
                case FSBrushHatch.DiagCross:
                    return HatchStyle.DiagonalCross;
                case FSBrushHatch.ForwardDiagonal:
                    return HatchStyle.ForwardDiagonal;
                case FSBrushHatch.Horizontal:
                    return HatchStyle.Horizontal;
                case FSBrushHatch.Vertical:
                    return HatchStyle.Vertical;
                default:
                    throw new ArgumentOutOfRangeException("hatch", "Unknown FSBrushHatch style value.");
            }
        }
    }
}
