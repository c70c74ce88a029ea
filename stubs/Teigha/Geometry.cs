// Stand-in for Teigha.Geometry (the CAD drawing engine's geometry types): points, vectors,
// 4x4 matrices and bounding boxes, computed for real because the viewer maps with them.
using System;

namespace Teigha.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) : this() { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) : this() { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }

        public Point3d TransformBy(Matrix3d m)
        {
            double[] r = m.Apply(X, Y, Z, 1);
            return new Point3d(r[0], r[1], r[2]);
        }

        public Vector3d GetAsVector() { return new Vector3d(X, Y, Z); }

        public static Point3d operator +(Point3d p, Vector3d v) { return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static Point3d operator /(Point3d p, double d) { return new Point3d(p.X / d, p.Y / d, p.Z / d); }

        /// <summary>
        /// Coordinates are compared exactly here, unlike the library's operator, which compares the
        /// points within the global tolerance.
        /// </summary>
        public static bool operator ==(Point3d a, Point3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point3d && (Point3d)obj == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }
        public override string ToString() { return "(" + X + "," + Y + "," + Z + ")"; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) : this() { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        /// <summary>A vector is moved by the matrix without its translation.</summary>
        public Vector3d TransformBy(Matrix3d m)
        {
            double[] r = m.Apply(X, Y, Z, 0);
            return new Vector3d(r[0], r[1], r[2]);
        }
    }

    /// <summary>Row-major 4x4 matrix acting on column vectors.</summary>
    public struct Matrix3d
    {
        private double[] _m;

        public Matrix3d(double[] values) { _m = (double[])values.Clone(); }

        private double[] M { get { return _m ?? (_m = IdentityValues()); } }

        private static double[] IdentityValues()
        {
            return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        }

        public static Matrix3d Identity { get { return new Matrix3d(IdentityValues()); } }

        public double this[int row, int col] { get { return M[row * 4 + col]; } }

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }

        public static Matrix3d Scaling(double factor, Point3d center)
        {
            return new Matrix3d(new double[] {
                factor, 0, 0, center.X * (1 - factor),
                0, factor, 0, center.Y * (1 - factor),
                0, 0, factor, center.Z * (1 - factor),
                0, 0, 0, 1 });
        }

        internal double[] Apply(double x, double y, double z, double w)
        {
            double[] m = M;
            double[] r = new double[4];
            for (int i = 0; i < 4; i++)
            {
                r[i] = m[i * 4] * x + m[i * 4 + 1] * y + m[i * 4 + 2] * z + m[i * 4 + 3] * w;
            }
            if (w != 0 && r[3] != 0 && r[3] != 1)
            {
                r[0] /= r[3]; r[1] /= r[3]; r[2] /= r[3];
            }
            return r;
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.M, y = b.M, r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += x[i * 4 + k] * y[k * 4 + j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        /// <summary>Gauss-Jordan inverse; throws when the matrix is singular.</summary>
        public Matrix3d Inverse()
        {
            double[] a = (double[])M.Clone();
            double[] inv = IdentityValues();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[p * 4 + c])) p = r;
                if (Math.Abs(a[p * 4 + c]) < 1e-300) throw new InvalidOperationException("Matrix is singular.");
                for (int k = 0; k < 4; k++)
                {
                    double t = a[c * 4 + k]; a[c * 4 + k] = a[p * 4 + k]; a[p * 4 + k] = t;
                    t = inv[c * 4 + k]; inv[c * 4 + k] = inv[p * 4 + k]; inv[p * 4 + k] = t;
                }
                double d = a[c * 4 + c];
                for (int k = 0; k < 4; k++) { a[c * 4 + k] /= d; inv[c * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r * 4 + c];
                    if (f == 0) continue;
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[c * 4 + k]; inv[r * 4 + k] -= f * inv[c * 4 + k]; }
                }
            }
            return new Matrix3d(inv);
        }
    }

    /// <summary>Axis-aligned box; empty until a point is added or Set is called.</summary>
    public class BoundBlock3d
    {
        private bool _empty = true;
        private Point3d _min, _max;

        public void Set(Point3d min, Point3d max)
        {
            _min = new Point3d(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Min(min.Z, max.Z));
            _max = new Point3d(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y), Math.Max(min.Z, max.Z));
            _empty = false;
        }

        public bool IsEmpty { get { return _empty; } }

        public void Extend(Point3d p)
        {
            if (_empty) Set(p, p);
            else Set(new Point3d(Math.Min(_min.X, p.X), Math.Min(_min.Y, p.Y), Math.Min(_min.Z, p.Z)),
                     new Point3d(Math.Max(_max.X, p.X), Math.Max(_max.Y, p.Y), Math.Max(_max.Z, p.Z)));
        }

        public Point3d GetMinimumPoint() { return _min; }
        public Point3d GetMaximumPoint() { return _max; }

        /// <summary>
        /// Only the two corner points are transformed and sorted again into an axis-aligned box, so
        /// under a rotation the result need not hold the whole old box. The library's bound block
        /// can instead become a parallelepiped.
        /// </summary>
        public BoundBlock3d TransformBy(Matrix3d m)
        {
            if (!_empty)
            {
                Point3d a = _min.TransformBy(m), b = _max.TransformBy(m);
                Set(a, b);
            }
            return this;
        }
    }
}
