/*
 * Turns Teigha 3D points into System.Drawing points, dropping Z and truncating X and Y.
 */
using Teigha.Geometry;

namespace GaldeVik
{
    class PointConverter
    {
        /// <summary>
        /// 将Teigha中的三维向量转化成合适的二维系统向量
        /// </summary>
        /// <param name="srcPoints">原始向量</param>
        /// <returns>合适的向量</returns>
        public static System.Drawing.Point[] ToGraphicPoints(Point3d[] srcPoints)
        {
            // A null input gives an empty array instead of an exception.
            int iLChar = srcPoints != null ? srcPoints.Length : 0;
            System.Drawing.Point[] iPoints = new System.Drawing.Point[iLChar];
            for (int i = 0; i < iLChar; i++)
            {
                // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
                iPoints[i].X = (int)srcPoints[i].X;
                iPoints[i].Y = (int)srcPoints[i].Y;
            }
            return iPoints;
        }
    }
}
