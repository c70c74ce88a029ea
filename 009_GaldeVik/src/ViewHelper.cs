/*
 * Maps between pixel positions in a device's active view and world points, applying the view's
 * world-to-device matrix for one direction and its inverse for the other.
 */
using System;
using System.Drawing;
using Teigha.Geometry;
using Teigha.GraphicsSystem;

namespace GaldeVik
{
    /// <summary>
    /// Converts between world coordinates and the pixels of a device's active view.
    /// </summary>
    internal static class ViewHelper
    {
        public static Point3d ViewToWorld(Point point, LayoutHelperDevice device)
        {
            // Inverting the matrix on every call keeps the result in step with the current view.
            Matrix3d deviceToWorld = device.ActiveView.WorldToDeviceMatrix.Inverse();
            Point3d world = new Point3d(point.X, point.Y, 0).TransformBy(deviceToWorld);
            // Z is dropped so every returned point lies on the XY plane.
            return new Point3d(world.X, world.Y, 0);
        }

        public static Point WorldToView(Point3d point, LayoutHelperDevice device)
        {
            Point3d view = point.TransformBy(device.ActiveView.WorldToDeviceMatrix);
            // Math.Round rounds halves to even, so 10.5 becomes 10 and 11.5 becomes 12.
            return new Point((int)Math.Round(view.X), (int)Math.Round(view.Y));
        }

        /// <summary>
        /// No points give an empty array.
        /// </summary>
        public static Point[] WorldToView(Point3d[] points, LayoutHelperDevice device)
        {
            if (points == null)
            {
                return new Point[0];
            }
            Point[] result = new Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                result[i] = WorldToView(points[i], device);
            }
            return result;
        }
    }
}
