using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace GaldeVik
{
    /// <summary>
    /// Reads what the viewer and the analysis need from a drawing object: its graphic type,
    /// points, texts, block name and attributes.
    /// </summary>
    internal static class EntityHelper
    {
        /// <summary>
        /// An entity is visible when it is not hidden itself and its layer is neither off nor
        /// frozen.
        /// </summary>
        public static bool IsVisible(Entity entity)
        {
            if (!entity.Visible)
            {
                return false;
            }
            ObjectId layerId = entity.LayerId;
            if (!layerId.IsNull)
            {
                LayerTableRecord layer = (LayerTableRecord)layerId.GetObject(OpenMode.ForRead);
                return !layer.IsOff && !layer.IsFrozen;
            }
            return true;
        }

        /// <summary>
        /// Closed polylines are areal, lines and open polylines linear, texts text, block
        /// references composite and points point. Anything else, and null, is None.
        /// </summary>
        public static GraphicType GetGraphicType(DBObject dbObject)
        {
            if (dbObject is Polyline)
            {
                return ((Polyline)dbObject).Closed ? GraphicType.Areal : GraphicType.Linear;
            }
            if (dbObject is Line)
            {
                return GraphicType.Linear;
            }
            if (dbObject is DBText || dbObject is MText)
            {
                return GraphicType.Text;
            }
            if (dbObject is BlockReference)
            {
                return GraphicType.Composite;
            }
            if (dbObject is DBPoint)
            {
                return GraphicType.Point;
            }
            return GraphicType.None;
        }

        /// <summary>
        /// The vertices of a line or polyline (a closed one without repeating the first), the
        /// insertion point of a text or block, the position of a point; null for other objects.
        /// </summary>
        public static Point3d[] GetPoints(DBObject dbObject)
        {
            if (dbObject is Polyline)
            {
                Polyline pl = (Polyline)dbObject;
                Point3d[] points = new Point3d[pl.NumberOfVertices];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = pl.GetPoint3dAt(i);
                }
                return points;
            }
            if (dbObject is Line)
            {
                return new Point3d[] { ((Line)dbObject).StartPoint, ((Line)dbObject).EndPoint };
            }
            if (dbObject is DBText)
            {
                return new Point3d[] { ((DBText)dbObject).Position };
            }
            if (dbObject is MText)
            {
                return new Point3d[] { ((MText)dbObject).Location };
            }
            if (dbObject is BlockReference)
            {
                return new Point3d[] { ((BlockReference)dbObject).Position };
            }
            if (dbObject is DBPoint)
            {
                return new Point3d[] { ((DBPoint)dbObject).Position };
            }
            return null;
        }

        public static Point3d[] GetPointsTransformedBy(DBObject dbObject, Matrix3d matrix)
        {
            Point3d[] points = GetPoints(dbObject);
            if (points != null)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = points[i].TransformBy(matrix);
                }
            }
            return points;
        }

        /// <summary>
        /// The text of a single line text, or the lines of a multi line text; null for other
        /// objects.
        /// </summary>
        public static IList<string> GetTexts(DBObject dbObject)
        {
            if (dbObject is DBText)
            {
                return new List<string> { ((DBText)dbObject).TextString };
            }
            if (dbObject is MText)
            {
                return new List<string>(((MText)dbObject).Text.Split('\n'));
            }
            return null;
        }

        /// <summary>
        /// The block name of a block reference; null for other objects.
        /// </summary>
        public static string GetName(DBObject dbObject)
        {
            BlockReference bref = dbObject as BlockReference;
            return bref != null ? bref.Name : null;
        }

        /// <summary>
        /// Tag and value of each attribute of a block reference; empty for other objects.
        /// </summary>
        public static IDictionary<string, string> GetAttributes(DBObject dbObject)
        {
            IDictionary<string, string> attributes = new Dictionary<string, string>();
            BlockReference bref = dbObject as BlockReference;
            if (bref != null)
            {
                foreach (ObjectId id in bref.AttributeCollection)
                {
                    AttributeReference att = id.GetObject(OpenMode.ForRead) as AttributeReference;
                    if (att != null && !att.IsErased)
                    {
                        attributes[att.Tag] = att.TextString;
                    }
                }
            }
            return attributes;
        }
    }
}
