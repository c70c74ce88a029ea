using System;
using System.Collections.Generic;
using System.Drawing;
using Teigha.Geometry;

namespace GaldeVik
{
    /// <summary>
    /// A highlight painted over a drawing object, in view pixels. It owns its pen, brush and
    /// font and releases them on Dispose.
    /// </summary>
    internal abstract class Hilite : IDisposable
    {
        protected Hilite(string handle)
        {
            Handle = handle;
        }

        /// <summary>Hex handle of the highlighted object.</summary>
        public string Handle { get; private set; }

        /// <summary>Block transform of a component of a block reference; null otherwise.</summary>
        public Matrix3d? Transformation { get; set; }

        public abstract void Render(Graphics g);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// The outline of a linear object drawn with a pen.
    /// </summary>
    internal class HiliteLine : Hilite
    {
        public HiliteLine(string handle, Point[] points, Pen pen)
            : base(handle)
        {
            Points = points;
            Pen = pen;
        }

        public Point[] Points { get; set; }

        protected Pen Pen { get; private set; }

        public override void Render(Graphics g)
        {
            if (Pen != null && Points != null && Points.Length >= 2)
            {
                g.DrawLines(Pen, Points);
            }
        }

        public override void Dispose()
        {
            if (Pen != null)
            {
                Pen.Dispose();
            }
        }
    }

    /// <summary>
    /// An area filled with a brush and outlined with a pen. Either may be null.
    /// </summary>
    internal class HiliteAreal : HiliteLine
    {
        private Brush _brush;

        public HiliteAreal(string handle, Point[] points, Pen pen, Brush brush)
            : base(handle, points, pen)
        {
            _brush = brush;
        }

        public override void Render(Graphics g)
        {
            if (Points == null || Points.Length < 2)
            {
                return;
            }
            if (Points.Length >= 3)
            {
                if (_brush != null)
                {
                    g.FillPolygon(_brush, Points);
                }
                if (Pen != null)
                {
                    g.DrawPolygon(Pen, Points);
                }
            }
            else
            {
                base.Render(g);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            if (_brush != null)
            {
                _brush.Dispose();
            }
        }
    }

    /// <summary>
    /// A text written at a point of an object. Texts on one object are stacked by their
    /// sorting: line number sorting is drawn sorting line spaces below the point.
    /// </summary>
    internal class HiliteText : Hilite
    {
        private Brush _brush;
        private string _text;

        public HiliteText(string handle, Point point, int sorting, Font font, Brush brush, string text, double lineSpace)
            : base(handle)
        {
            Point = point;
            Sorting = sorting;
            Font = font;
            _brush = brush;
            _text = text;
            LineSpace = lineSpace;
        }

        public Point Point { get; set; }
        public int Sorting { get; private set; }
        public Font Font { get; set; }
        public double LineSpace { get; set; }

        public override void Render(Graphics g)
        {
            if (_brush != null && Font != null && _text != null)
            {
                g.DrawString(_text, Font, _brush, Point.X, (float)(Point.Y + Sorting * LineSpace));
            }
        }

        public override void Dispose()
        {
            if (_brush != null)
            {
                _brush.Dispose();
            }
            if (Font != null)
            {
                Font.Dispose();
            }
        }
    }

    /// <summary>
    /// The highlights of the members of a block reference.
    /// </summary>
    internal class HiliteComposite : Hilite
    {
        private List<Hilite> _components = new List<Hilite>();

        public HiliteComposite(string handle)
            : base(handle)
        {
        }

        public List<Hilite> Components
        {
            get { return _components; }
        }

        public override void Render(Graphics g)
        {
            foreach (Hilite component in _components)
            {
                component.Render(g);
            }
        }

        public override void Dispose()
        {
            foreach (Hilite component in _components)
            {
                component.Dispose();
            }
        }
    }
}
