// Stand-in for DevExpress.Utils (DevExpress WinForms suite): the small value types the
// project's code names (DefaultBoolean, PointFloat).
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>A three-state flag: True, False, or Default (take the value from elsewhere).</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>A location in report units.</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }
}
