/*
 * Walks every entity handle the DrawingModel reports, classifies each by its graphic type and
 * turns usable ones into CadEntityInfo records collected in Results. Areal and linear entities
 * yield one record per vertex carrying the whole shape's area and perimeter, or its length. Text
 * yields one record per text line, and a composite yields one block record plus one record per
 * attribute. Entities whose type has no handler, or whose points or text are missing, become a row
 * in a lazily created DataTable instead. Most records also receive the layer, the drawing name and
 * a legacy key parsed from the entity's extended data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Collections;
using GaldeVik;
using System.Data;


namespace GaldeVik
{
    /// <summary>
    /// Analyze all entities in a drawing and check if they are useful to BldgMgmt system. The useful entities will be wrapped up in CadEntityInfo objects for other applications to access.
    /// </summary>
    public class Analyzer
    {
        /// <summary>
        /// Extended-data group codes: 1001 opens an application's section and holds its app name,
        /// 1000 is a string value, and 1002 is a control string holding "{" or "}".
        /// </summary>
        const short _xdataAppObjHandle = 1001;
        const short _xdataString = 1000;
        const short _xdataControl = 1002;
        /// <summary>
        /// Collects one row per entity that could not be analyzed; stays null until the first such
        /// entity is seen.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Only extended-data sections registered under one of these app names are searched for a
        /// legacy key.
        /// </summary>
        readonly List<string> _legacyAppNames = new List<string>() { CadLegacyAppNames.Room, 
                                                      CadLegacyAppNames.Object, 
                                                      CadLegacyAppNames.Building, 
                                                      CadLegacyAppNames.Land };

        public Analyzer(DrawingModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Gets the DrawingModel object for current drawing.
        /// </summary>
        public DrawingModel Model
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the analyzed results.
        /// </summary>
        public IList<CadEntityInfo> Results
        {
            get;
            private set;
        }

        /// <summary>
        /// Iterate all entities in the drawing and check each entity.
        /// </summary>
        public void Analyze()
        {
            // Results is replaced on every call, so each run starts from an empty list, while rows
            // already added to the invalid-entity table remain.
            Results = new List<CadEntityInfo>();
            IList<String> handles = Model.GetAllEntities();

            foreach (var handle in handles)
            {
                // The graphic type picks which analyzer runs; a type with no case, and an entity
                // its analyzer cannot read, both end up in the invalid-entity table.
                GraphicType type = Model.GetObjectGraphicType(handle);
                switch (type)
                {
                    case GraphicType.Areal:
                        AnalyzeAreal(handle);
                        break;
                    case GraphicType.Composite:
                        AnalyzeComposite(handle);
                        break;
                    case GraphicType.Linear:
                        AnalyzeLine(handle);
                        break;
                    case GraphicType.Text:
                        AnalyzeText(handle);
                        break;
                    default:
                        AddNonValidHandle(handle);
                        break;
                }
            }
        }

        private void AddNonValidHandle(String handle)
        {
            
                // The table and its four columns are created once, on the first invalid entity.
                if (dt == null)
                {
                    dt = new DataTable();
                    dt.Columns.Add(new DataColumn("layer", typeof(String)));
                    dt.Columns.Add(new DataColumn("CadObjectType", typeof(String)));
                    dt.Columns.Add(new DataColumn("CadHandle", typeof(String)));
                    dt.Columns.Add(new DataColumn("DrawingName", typeof(String)));
                }

                var row = dt.NewRow();
                // Each cell is filled only when its value is non-null; otherwise it stays DBNull.
                var varCadLayer = Model.GetObjectLayerName(handle);
                if (varCadLayer != null)
                {
                    row["Layer"] = varCadLayer;
                }

                // The type is looked up again so the row records the enum member's name as text.
                string type = Model.GetObjectGraphicType(handle).ToString();
                if (type != null)
                {
                    row["CadObjectType"] = type;
                }

                var cadHandlee = handle;
                if (cadHandlee != null)
                {
                    row["CadHandle"] = cadHandlee;
                }

                var drawingName = Model.DrawingName;
                if (drawingName != null)
                {
                    row["DrawingName"] = drawingName;
                }
                dt.Rows.Add(row);
         }

        private void AnalyzeAreal(string handle)
        {
            var points = Model.GetObjectPoints(handle);
            if (points != null)
            {
                // Area and perimeter are computed once for the whole outline and repeated on every
                // vertex record.
                double a = GeometryHelper.Area(points);
                double p = GeometryHelper.Perimeter(points);

                // Vertex numbers are 1-based: a triangle gives three records numbered 1, 2 and 3,
                // with record i holding points[i - 1]. An empty but non-null point array produces
                // no records and no invalid row.
                for (int i = 1; i <= points.Length; i++)
                {
                    var info = new CadEntityInfo(handle, a, p, i, points[i - 1].X, points[i - 1].Y, Model.Unit);
                    AddCommonProperties(info, handle);
                    Results.Add(info);
                }
            }
            else
            {
                AddNonValidHandle(handle);
                System.Diagnostics.Debug.WriteLine(" Non-valid Object Added");
            }

        }

        private void AnalyzeLine(string handle)
        {
            var points = Model.GetObjectPoints(handle);
            if (points != null)
            {
                // The total polyline length is stored on every vertex record, numbered from 1 in
                // the same way as for areal shapes.
                double l = GeometryHelper.Length(points);
                for (int i = 1; i <= points.Length; i++)
                {
                    var info = new CadEntityInfo(handle, l, i, points[i - 1].X, points[i - 1].Y, Model.Unit);
                    AddCommonProperties(info, handle);
                    Results.Add(info);
                }
            }
            else
            {
                AddNonValidHandle(handle);
            }
        }

        private void AnalyzeText(string handle)
        {
            var location = Model.GetObjectPoints(handle);
            var texts = Model.GetObjectTexts(handle);
            // A location and at least one text string are both required; only the first point is
            // used as the position.
            if (location != null && location.Length > 0 && texts != null && texts.Count > 0)
            {
                // A single line is tagged TEXT_SLINE. Several lines are numbered from 1 instead,
                // and all of them share the same position.
                if (texts.Count == 1)
                {
                    var info = new CadEntityInfo(handle, "TEXT_SLINE", texts[0], location[0].X, location[0].Y, Model.Unit);
                    AddCommonProperties(info, handle);
                    Results.Add(info);
                }
                else
                {
                    for (int i = 0; i < texts.Count; i++)
                    {
                        var info = new CadEntityInfo(handle, i + 1, texts[i], location[0].X, location[0].Y, Model.Unit);
                        AddCommonProperties(info, handle);
                        Results.Add(info);
                    }
                }
            }
            else
            {
                AddNonValidHandle(handle);
            }
        }

        private void AnalyzeComposite(string handle)
        {
            var location = Model.GetObjectPoints(handle);
            var attributes = Model.GetObjectAttributes(handle);
            // The block record uses the entity name and the first point; the attributes read above
            // are only turned into records when a location exists.
            if (location != null && location.Length > 0)
            {
                var name = Model.GetObjectName(handle);
                var info = new CadEntityInfo(handle, "BLOCK", name, location[0].X, location[0].Y, Model.Unit);
                AddCommonProperties(info, handle);
                Results.Add(info);

                // create attribute info objects
                int i = 1;
                foreach (var att in attributes)
                {
                    var ainfo = new CadEntityInfo(handle, i, att.Key, att.Value);
                    Results.Add(ainfo);
                    i++;
                }
            }
            else
            {
                AddNonValidHandle(handle);
            }
        }
        /// <summary>
        /// Fills in the fields shared by most record kinds. When several legacy sections carry a
        /// key, only the first one found becomes LegacyKey.
        /// </summary>
        private void AddCommonProperties(CadEntityInfo info, string handle)
        {
            info.Layer = Model.GetObjectLayerName(handle);
            info.DrawingName = Model.DrawingName;
            var xdatas = Model.GetObjectXData(handle);
            if (xdatas != null && xdatas.Length > 0)
            {
                var keys = GetLegacyXDataKeys(xdatas);
                if (keys != null && keys.Count > 0)
                {
                    info.LegacyKey = keys[0];
                }
            }
        }

        /// <summary>
        /// Scans a flat list of extended-data values. For each 1001 entry naming a legacy app, it
        /// reads forward: the first string equal to "Key" (case-insensitive) arms the collector,
        /// and every later string is joined with '-'. Brace control strings track nesting depth.
        /// Example: ITS_DB_ROOMS, "{", "Key", "A", "B", "}" gives the key A-B. Returns null when no
        /// section contained a Key marker.
        /// </summary>
        private List<CadEntityKey> GetLegacyXDataKeys(TypedValue[] xdatas)
        {
            List<CadEntityKey> keys = null;
            for (int i = 0, length = xdatas.Length; i < length; i++)
            {
                if (xdatas[i].TypeCode == _xdataAppObjHandle)
                {
                    var an = string.Format("{0}", xdatas[i].Value);
                    if (_legacyAppNames.Contains(an))
                    {
                        var sb = new StringBuilder();
                        var hasKey = false;
                        int level = 0;
                        // The inner loop shares i with the outer loop, so the outer scan resumes
                        // after the point where this section stopped; a 1001 entry met before the
                        // section closes is not treated as a new section.
                        i++;
                        for (; i < length; i++)
                        {
                            if (xdatas[i].TypeCode == _xdataString)
                            {
                                if (!hasKey)
                                {
                                    // Strings before the "Key" marker are ignored, and the marker
                                    // itself is not part of the key.
                                    hasKey = string.Compare((string)xdatas[i].Value, "Key", true) == 0;
                                }
                                else
                                {
                                    if (sb.Length > 0)
                                    {
                                        sb.Append('-');
                                    }
                                    sb.Append(xdatas[i].Value);
                                }
                            }
                            else if (xdatas[i].TypeCode == _xdataControl)
                            {
                                if ("{" == (xdatas[i].Value as string))
                                {
                                    level++;
                                }
                                else if ("}" == (xdatas[i].Value as string))
                                {
                                    level--;
                                    // A closing brace that brings the depth to zero or below ends
                                    // the section, and this includes a "}" seen before any "{".
                                    if (level <= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (hasKey)
                        {
                            if (keys == null)
                            {
                                keys = new List<CadEntityKey>();
                            }
                            // A Key marker followed by no strings yields an empty key string.
                            var k = new CadEntityKey(null, null, an, sb.ToString());
                            keys.Add(k);
                        }
                    }
                }
            }
            return keys;
        }
    }
}
