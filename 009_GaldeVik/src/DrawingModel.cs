/*
 * Wraps one drawing database read from a DWG file for a viewer. Open reads the file, makes it the
 * library's working database, records the layout manager and the model-space unit, and then
 * restores per-layout plot settings that are stored as XML in a registry table of the
 * application's SQL database. SavePlotSettingsToDb writes those settings back. Object queries take
 * entity handles as hex strings and resolve them through a handle-to-ObjectId index. Close clears
 * that index, GetObject rebuilds it from model space on first use, and GetObjectComponents extends
 * it with block members. Spatial queries walk model-space entities and compare their points or
 * extents with a world-coordinate selection rectangle, and most queries dereference Database, so
 * they need an open drawing.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using JTUserMessage;
using WELDEBEX;
using System.IO;

namespace GaldeVik
{

	// Representation of a drawing loaded by the viewer. Provides methods
	// for accessing the contents of a drawing.
    public class DrawingModel : IDisposable
    {
        // Access to frequently used and well known objects in the drawing.
        Dictionary<Int64, ObjectId> _objectIndex = new Dictionary<Int64, ObjectId>();
        /// <summary>
        /// Creates an empty model. Database and LayoutMgr stay null until Open is called.
        /// </summary>
        public DrawingModel()
		{
		}

        /// <summary>
        /// Reads and writes the current layout through LayoutMgr, so it needs an open drawing;
        /// after Close, LayoutMgr is null.
        /// </summary>
        public string CurrentLayoutName
        {
            get
            {
                return LayoutMgr.CurrentLayout;
            }
            set
            {
                LayoutMgr.CurrentLayout = value;
            }
        }

        /// <summary>
        /// The database read from the DWG file. This class disposes it in Close, and it is null
        /// while no drawing is open.
        /// </summary>
        public Database Database { get; private set; }

        public string DrawingName { get; private set; }

        /// <summary>
        /// Open sets this to true. Afterwards it changes only through the model-space layout's
        /// stored or saved plot settings.
        /// </summary>
        public bool IncludeDrawingTitleInPlot { get; private set; }

        public LayoutManager LayoutMgr { get; private set; }

        /// <summary>
        /// Model-space unit expressed in meters, computed once per Open by DatabaseHelper; Close
        /// leaves it at its last value.
        /// </summary>
        public double Unit { get; private set; }

        /// <summary>
        /// Close the drawing and all associated resources.
        /// </summary>
        public void Close()
        {
            // Everything here is wrapped so that Close never throws. It is called from Open, from
            // Open's failure path and from Dispose, and it may run on a model that is already
            // closed.
            try
            {
                if (Database != null)
                {
                    // Disposing releases the drawing. Clearing the property afterwards lets a
                    // repeated Close skip this step.
                    Database.Dispose();
                    Database = null;
                }
                // Detaches the library's global working database so it no longer points at the
                // disposed one.
                HostApplicationServices.WorkingDatabase = null;
                LayoutMgr = null;
                DrawingId = null;
                DrawingName = null;
                // Setting the index to null rather than to an empty dictionary makes the next
                // GetObject call rebuild it from the newly opened model space.
                _objectIndex = null;
            }
            catch { }

        }

        /// <summary>
        /// Open a drawing.
        /// </summary>
        public void Open(string drawingId, string drawingName)
        {
            // Closing first releases any previous drawing and resets the object index, so one
            // instance can be reused for several drawings in turn.
            Close();

            // 
            // open the database
            //
            Database = new Database(false, false);
            try
            {
                // Opens the file for reading while still allowing others to read it.
                Database.ReadDwgFile(drawingName, FileOpenMode.OpenForReadAndReadShare, false, "");
                HostApplicationServices.WorkingDatabase = Database;

                //
                // set predefined symbols
                //
                LayoutMgr = LayoutManager.Current;
                Unit = DatabaseHelper.GetModelSpaceUnitAsMeters(Database);

                // DrawingId is part of the plot-settings key, so it must be set before
                // LoadPlotSettingsFromDb runs below.
                DrawingId = drawingId;
                DrawingName = drawingName;


                // Default value - this CAN be over-ridden by the call to LoadPlotSettingsFromDb() below
                IncludeDrawingTitleInPlot = true;

                // Applies any stored plot settings to each layout. Failures there are swallowed,
                // so Open still succeeds without them.
                LoadPlotSettingsFromDb();
            }
            catch
            {
                // On any failure the half-opened state is torn down and the exception is rethrown
                // unchanged, which leaves the model closed.
                Close();
                throw;
            }

        }

        /// <summary>
        /// Stores one layout's plot settings as XML under a key built from the drawing id and the
        /// layout name. It replaces any earlier row for the same key and the current database user.
        /// The delete, insert and commit run in one transaction. Any failure rolls that transaction
        /// back, and only database errors are shown to the user. Nothing is stored when no drawing
        /// id is set.
        /// </summary>
        public void SavePlotSettingsToDb(string cadLayoutName, PlotSettings teighaPlotSettings, bool includeDrawingTitleInPlot)
        {
            try
            {
                // Without a drawing id there is no key to store under, so the call does nothing.
                if (DrawingId == null || DrawingId.Length == 0)
                {
                    return;
                }

                // Packs the library's plot settings and the title flag into one serializable
                // object, which is then turned into an XML string.
                CadPlotSettings cadPlotSettings = new CadPlotSettings(teighaPlotSettings, includeDrawingTitleInPlot);
                System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CadPlotSettings));
                System.IO.StringWriter strWriter = new System.IO.StringWriter();
                xmlSerializer.Serialize(strWriter, cadPlotSettings);
                string xmlString = strWriter.ToString();

                // The connection reports status as a string, where OK means success; any other
                // text is raised as a cDBException and handled by the catch blocks below.
                string error = JTDBConn.cActiveConn.ActiveConn.BeginTransaction();
                if (error != "OK")
                {
                    throw new JTDBConn.cDBException(error);
                }

                string fsapplication = "GARDETO Eiendom";
                string fssection = "CadPlotSettings";
                // The key is the drawing id, an underscore and the layout name, e.g. drawing id 7
                // and layout A1 give 7_A1. It must match the key built in LoadPlotSettingsFromDb
                // exactly for the settings to be found again.
                string fskey = DrawingId + "_" + cadLayoutName;
                fskey = fskey.Replace("'", "''");    // escaping ' for use in SQL
                // The key column holds 50 characters, so longer escaped keys are cut. A cut can
                // split a doubled quote. If the first 50 characters hold an odd number of quote
                // characters, Split yields an even number of parts and one more character is
                // dropped. For example, a key whose only doubled quote sits at characters 50 and
                // 51 keeps a single quote after the cut and is then shortened to 49.
                if (fskey.Length > 50)
                {
                    // Key on CAD plot setting is 50 chars, truncate
                    fskey = fskey.Substring(0, 50);
                    if (fskey.Split('\'').Length % 2 == 0)
                    {
                        fskey = fskey.Substring(0, 49);
                    }
                }

                // Delete the existing row in REGISTRY if there is one
                string delFsregSql = "delete from fsregistry where fsapplication = '" + fsapplication + "' and fssection = '" + fssection + "' and fskey = '" + fskey + "' and fsuser_code = USER";
                // The delete followed by the insert acts as an upsert. The deleted row count is
                // not checked, so having no earlier row is not an error.
                int numOfRows = -1;
                JTDBConn.cActiveConn.ActiveConn.NewDeleteCommand(delFsregSql);
                error = JTDBConn.cActiveConn.ActiveConn.ExecuteDeleteSQL(ref numOfRows);
                if (error != "OK")
                {
                    throw new JTDBConn.cDBException(error);
                }

                // Insert a new row in REGISTRY
                string fsvalue = xmlString.Replace("'", "''");    // escaping ' for use in SQL
                // The new row uses the same application, section, key and database USER value that
                // the delete used.
                string insFsregSql = "insert into fsregistry (fsapplication, fssection, fskey, fsuser_code, fsvalue) values ('" + fsapplication + "', '" + fssection + "', '" + fskey + "', USER, '" + fsvalue + "')";
                int numOfRowsUpdated = -1;

                JTDBConn.cActiveConn.ActiveConn.NewInsertCommand(insFsregSql);
                error = JTDBConn.cActiveConn.ActiveConn.ExecuteInsertSQL(ref numOfRowsUpdated);
                if (error != "OK")
                {
                    throw new JTDBConn.cDBException(error);
                }

                // The in-memory title flag below is updated only after this commit succeeds.
                error = JTDBConn.cActiveConn.ActiveConn.Commit();
                if (error != "OK")
                {
                    throw new JTDBConn.cDBException(error);
                }

                // Only the model-space layout carries the title flag into this model. Saving a
                // paper layout leaves IncludeDrawingTitleInPlot as it was.
                if (teighaPlotSettings.ModelType == true)
                {
                    this.IncludeDrawingTitleInPlot = includeDrawingTitleInPlot;
                }
            }
            catch (JTDBConn.cDBException err)
            {
                string errMsg = "Feil ved lesing av CAD plot-settinger fra databasen: ";
                // Rolls back the transaction begun above, then shows the fixed message followed by
                // the database error text.
                JTDBConn.cActiveConn.ActiveConn.Rollback();
                JTUserMessage.cUserMessage.ShowMessage(errMsg + err.JTMessage);
            }
            catch (System.Exception)
            {
                // Any other exception is rolled back without a message, so the caller gets no sign
                // that nothing was stored.
                JTDBConn.cActiveConn.ActiveConn.Rollback();
            }
        }

        /// <summary>
        /// Find the id of the object whose entire area is within and closest to the specified point.
        /// </summary>
        // imp_obj is a datatable with all cad_object_handle that are imported. b_inimported tells
        // if imported objects are to have higher priority when finding Closest Entity
        public string FindClosestEntity(double worldX1, double worldY1, double worldX2, double worldY2, System.Data.DataTable imp_obj, bool b_inimported)
        {
            // Among visible model-space entities, the search picks the areal or composite one that
            // contains the rectangle's center and has the smallest area. A linear entity touching
            // the rectangle overrides any earlier match and ends the loop. When b_inimported is
            // set, only handles found in the cad_object_handle column of imp_obj can become the
            // result. The result depends on model-space enumeration order.
            string closestObject = null;
            bool closestIsLine = false;
            // Starts at MaxValue so that the first real area found is smaller.
            double smallestArea = Double.MaxValue;
            // Center of the selection rectangle, e.g. corners (2,4) and (10,8) give (6,6). The
            // same center results whichever corner is passed first.
            Teigha.Geometry.Point3d worldPointCenter = new Teigha.Geometry.Point3d((worldX2 - worldX1) / 2 + worldX1, (worldY2 - worldY1) / 2 + worldY1, 0);
            Teigha.Geometry.Point3d worldPoint1 = new Teigha.Geometry.Point3d(worldX1, worldY1, 0);
            Teigha.Geometry.Point3d worldPoint2 = new Teigha.Geometry.Point3d(worldX2, worldY2, 0);

            foreach (Entity entity in DatabaseHelper.ModelSpaceEntities(Database))
            {
                if (EntityHelper.IsVisible(entity))
                {
                    GraphicType graphicType = EntityHelper.GetGraphicType(entity);
                    switch (graphicType)
                    {
                        case GraphicType.Areal:
                            // Check if the selection center is inside the polygon.
                            Teigha.Geometry.Point3d[] points = EntityHelper.GetPoints(entity);
                            // A polygon needs at least three points, so entities with fewer are
                            // skipped.
                            if (points != null && points.Length >= 3)
                            {
                                var extentMin = entity.GeometricExtents.MinPoint;
                                var extentMax = entity.GeometricExtents.MaxPoint;

                                // The center must lie inside the polygon given by the entity's
                                // points. The entity's extents are passed to the helper as well.
                                if (GeometryHelper.IsInside(worldPointCenter, points, extentMin, extentMax))
                                {
                                    var area = GeometryHelper.Area(points);
                                    // Once a result exists, a new areal match replaces it only
                                    // when its area is strictly smaller. Of two equal areas, the
                                    // one met first stays.
                                    if (closestObject != null)
                                    {
                                        if (area < smallestArea)
                                        {
                                            string closestHandle = HexConverter.ToHexString(entity.ObjectId.Handle.Value);
                                            if (b_inimported == true)
                                            {
                                                if (imp_obj != null && imp_obj.Select("cad_object_handle='" + closestHandle + "'").Length > 0)
                                                {
                                                    smallestArea = area;
                                                    closestObject = closestHandle;
                                                }
                                            }
                                            else
                                            {
                                                smallestArea = area;
                                                closestObject = closestHandle;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For a first match the handle is taken tentatively. Under
                                        // the imported-only filter it is dropped again when
                                        // imp_obj lacks it, and smallestArea stays at MaxValue, so
                                        // the next match is again treated as the first.
                                        closestObject = HexConverter.ToHexString(entity.ObjectId.Handle.Value);
                                        if (b_inimported == true)
                                        {
                                            if (imp_obj != null && imp_obj.Select("cad_object_handle='" + closestObject + "'").Length > 0)
                                            {
                                                smallestArea = area;
                                            }
                                            else
                                            {
                                                closestObject = null;
                                            }
                                        }
                                        else
                                        {
                                            smallestArea = area;
                                        }
                                    }
                                }
                            }
                            break;
                        case GraphicType.Composite:

                            try
                            {
                                // Same test as for graphicType == Areal, but use GeometricExtents since the composite object might be defined by some points
                                if (GeometryHelper.IsInsideExtents(worldPointCenter, entity.GeometricExtents.MinPoint, entity.GeometricExtents.MaxPoint))
                                {
                                    Teigha.Geometry.Point3d[] compositePoints = EntityHelper.GetPoints(entity);
                                    double area = GeometryHelper.Area(compositePoints);
                                    // A zero area from the helper becomes MaxValue, so such a
                                    // composite wins only when no result has been chosen yet.
                                    if (area == 0)
                                    {
                                        area = Double.MaxValue;
                                    }
                                    // Unlike the areal case, the handle is considered whenever no
                                    // result exists yet or the new area is smaller.
                                    if (closestObject == null || area < smallestArea)
                                    {
                                        string closestHandle = HexConverter.ToHexString(entity.ObjectId.Handle.Value);
                                        if (b_inimported == true)
                                        {
                                            if (imp_obj.Select("cad_object_handle='" + closestHandle + "'").Length > 0)
                                            {
                                                closestObject = closestHandle;
                                            }
                                        }
                                        else
                                        {
                                            closestObject = closestHandle;
                                        }

                                        if (area < smallestArea)
                                        {
                                            smallestArea = area;
                                        }
                                    }
                                }
                            }
                            catch (System.Exception)
                            {

                            }
                            break;

                        case GraphicType.Linear:
                            try
                            {
                                // Vi tester bare nærmeste linje, slutter derfor straks vi har funnet en
                                Teigha.Geometry.Point3d[] lp = EntityHelper.GetPoints(entity);
                                // A line qualifies when it has at least two points and
                                // GeometryHelper.TouchExtents reports that they touch the
                                // rectangle given by both corners.
                                if (lp != null && lp.Length >= 2 && GeometryHelper.TouchExtents(lp, worldPoint1, worldPoint2))
                                {
                                    // Whatever was chosen before is overwritten here, so a
                                    // touching line beats every areal and composite match.
                                    string closestHandle = HexConverter.ToHexString(entity.ObjectId.Handle.Value);
                                    if (b_inimported == true)
                                    {
                                        if (imp_obj.Select("cad_object_handle='" + closestHandle + "'").Length > 0)
                                        {
                                            closestIsLine = true;
                                            closestObject = closestHandle;
                                        }
                                    }
                                    else
                                    {
                                        closestIsLine = true;
                                        closestObject = closestHandle;
                                    }
                                }
                            }
                            catch (System.Exception)
                            {

                            }
                            break;
                        default:
                            break;
                    }
                }
                // Avbryt når vi har funnet første lineobject innenfor konkurranseområdet
                if (closestIsLine)
                {
                    break;
                }

            }
            // Null when no entity qualified or when the imported-only filter rejected every match.
            return closestObject;
        }
		/// <summary>
		/// Find all ids of objects whose extents are within the specified rectangle.
		/// </summary>
		public IList<string> FindEntitiesWithin(double worldX1, double worldY1, double worldX2, double worldY2)
		{
			// The selection rectangle
			List<string> entities = new List<string>();

			// Unlike FindClosestEntity, visibility and graphic type are not checked here; any
			// entity with at least one point is tested.
			foreach (Entity entity in DatabaseHelper.ModelSpaceEntities(Database))
			{
				Teigha.Geometry.Point3d[] lp = EntityHelper.GetPoints(entity);
				if (lp != null && lp.Length > 0)
				{
					// The first coordinate pair is used as the minimum corner and the second as
					// the maximum, so callers must pass them in that order.
					Teigha.Geometry.Point3d pMin = new Teigha.Geometry.Point3d(worldX1, worldY1, 0);
					Teigha.Geometry.Point3d pMax = new Teigha.Geometry.Point3d(worldX2, worldY2, 0);
					if (GeometryHelper.IsInsideExtents(lp, pMin, pMax))
					{
						// Handles are returned as hex strings, the same form that GetObject and
						// the per-object methods accept.
						entities.Add(HexConverter.ToHexString(entity.ObjectId.Handle.Value));
					}
				}
			}
			return entities;
		}

        /// <summary>
        /// Lists the hex handles of model-space entities whose graphic type is not None, in
        /// enumeration order.
        /// </summary>
        public IList<string> GetAllEntities()
        {
            List<string> entities = new List<string>();
            foreach (Entity entity in DatabaseHelper.ModelSpaceEntities(Database))
            {
                if (EntityHelper.GetGraphicType(entity) != GraphicType.None)
                {
                    entities.Add(HexConverter.ToHexString(entity.Handle.Value));
                }
            }
            return entities;
        }

        /// <summary>
        /// Find the id of any object within the drawing.
        /// </summary>
        public string FindFirstEntity()
        {
            // Stays empty when model space has no entity with a graphic type other than None.
            string entity = "";
            foreach (Entity teighaEntity in DatabaseHelper.ModelSpaceEntities(Database))
            {
                if (EntityHelper.GetGraphicType(teighaEntity) != GraphicType.None)
                {
                    entity = HexConverter.ToHexString(teighaEntity.Handle.Value);
                    break;
                }
            }
            return entity;
        }

		/// <summary>
		/// Returns the id of the active ViewPort.
		/// </summary>
		public ObjectId GetActiveViewPortId()
		{
			return Aux.active_viewport_id(Database);
		}


		/// <summary>
		/// Gets the physical dimensions (in AEC units) of the specified Layout.
		/// </summary>
		public bool GetLayoutExtents(Teigha.GraphicsSystem.View pView, ref Teigha.Geometry.BoundBlock3d bbox)
		{
			// Open the Paper Space block.
			using (BlockTable bt = (BlockTable)Database.BlockTableId.GetObject(OpenMode.ForRead))
			{
				// Assign the ObjectId of the Paper Space block record to idBTR.
				BlockTableRecord btr = (BlockTableRecord)bt[BlockTableRecord.PaperSpace].GetObject(OpenMode.ForRead);
				// Uses the layout that owns the paper-space block, not LayoutMgr's current layout.
				Layout layout = (Layout)btr.LayoutId.GetObject(OpenMode.ForRead);
				Extents3d extents = new Extents3d();

				if (layout.GetViewports().Count > 0)
				{
					// The first viewport id is skipped, the extents of the remaining viewports are
					// unioned, and the union is then transformed with the view's viewing matrix.
					bool first_iteration = true;
					foreach (ObjectId idVP in layout.GetViewports())
					{
						if (first_iteration)
						{
							first_iteration = false;
							continue;
						}
						Viewport pViewport = (Viewport)idVP.GetObject(OpenMode.ForRead);
						extents.AddExtents(pViewport.GeometricExtents);
					}

					extents.TransformBy(pView.ViewingMatrix);
					bbox.Set(extents.MinPoint, extents.MaxPoint);
				}
				else
				{
					// Without viewports, the layout's stored extents are used without any
					// transformation.
					extents = layout.Extents;
				}
				// In both branches, bbox ends up holding the final extents.
				bbox.Set(extents.MinPoint, extents.MaxPoint);


				// If the extents are the same points, the drawing is empty.
				return extents.MinPoint != extents.MaxPoint;
			}
		}

		/// <summary>
		/// Return array of all valid Layout names for the drawing.
		/// </summary>
		public IList<string> GetLayoutNames()
		{
			// A list to hold the layout names
			IList<string> layoutNames = new List<string>();

			// Open the Layout dictionary for read and iterate thru its
			using (DBDictionary dict = (DBDictionary)Database.LayoutDictionaryId.GetObject(OpenMode.ForRead))
			{
				// Lists every entry of the layout dictionary, in dictionary order.
				foreach (DBDictionaryEntry entry in dict)
				{
					// Add the name to the list
					layoutNames.Add(entry.Key);
				}
			}
			// Return the list of Layout names
			return layoutNames;
		}

		/// <summary>
		/// Return the graphic type of specified object as a symbol (Areal, Lineær or Punkt).
		/// </summary>
		/// <param name="hexhandle">Object handle, encoded as hex string</param>
		/// <returns>Graphic type symbol</returns>
		public GraphicType GetObjectGraphicType(string hexhandle)
		{
			// Returns None when the handle is not in the object index, for example a member of a
			// block that GetObjectComponents has not expanded.
			using (DBObject dbObject = GetObject(hexhandle))
			{
				if (dbObject != null)
				{
					return EntityHelper.GetGraphicType(dbObject);
				}
			}
			return GraphicType.None;
		}

        /// <summary>
        /// Returns null for an unknown handle. Otherwise it returns the helper's points mapped
        /// through matrix, which can be a block transform from GetObjectTransformation.
        /// </summary>
        public Teigha.Geometry.Point3d[] GetObjectPointsTransformedBy(string hexhandle, Teigha.Geometry.Matrix3d matrix)
        {
            Teigha.Geometry.Point3d[] lp = null;
            using (DBObject dbObject = GetObject(hexhandle))
            {
                if (dbObject != null)
                {
                    lp = EntityHelper.GetPointsTransformedBy(dbObject, matrix);
                }
            }
            return lp;
        }

        public void GetObjectExtents(string hexhandle, out Teigha.Geometry.Point3d minExtents, out Teigha.Geometry.Point3d maxExtents)
        {
            // The handle must resolve to an indexed Entity, because the cast and the extents
            // access here expect a non-null object.
            using (Entity ent = (Entity)GetObject(hexhandle))
            {
                minExtents = ent.GeometricExtents.MinPoint;
                maxExtents = ent.GeometricExtents.MaxPoint;
            }
        }

		/// <summary>
		/// Returns a list of the points of a linear object (Line, Arc, Polyline)
		/// </summary>
		public Teigha.Geometry.Point3d[] GetObjectPoints(string hexhandle)
		{
			Teigha.Geometry.Point3d[] lp = null;
			using (DBObject dbObject = GetObject(hexhandle))
			{
				if (dbObject != null)
				{
					lp = EntityHelper.GetPoints(dbObject);
				}
			}
			return lp;
		}

		/// <summary>
		/// Returns a list of text strings associated with object
		/// </summary>

		public IList<string> GetObjectTexts(string hexhandle)
		{
			using (DBObject dbObject = GetObject(hexhandle))
			{
				return EntityHelper.GetTexts(dbObject);
			}
		}

        public string GetObjectName(string hexhandle)
        {
            using (DBObject dbObject = GetObject(hexhandle))
            {
                return EntityHelper.GetName(dbObject);
            }
        }

		/// <summary>
		/// Returns array of HATS SpatialObject information associated with object
		/// </summary>
		public Teigha.DatabaseServices.TypedValue[] GetObjectXData(string hexhandle)
		{
			using (DBObject dbObject = GetObject(hexhandle))
			{
                // Returns the extended data entries as an array, or null when the object carries
                // none.
                return dbObject.XData != null ? dbObject.XData.AsArray() : null;
			}
		}

		public IDictionary<string, string> GetObjectAttributes(string hexhandle)
		{
			using (DBObject dbObject = GetObject(hexhandle))
			{
                return EntityHelper.GetAttributes(dbObject);
			}
			
			
		}
        /// <summary>
        /// Returns the block transform for block references and multi-inserts, and null for other
        /// objects or unknown handles.
        /// </summary>
        public Teigha.Geometry.Matrix3d? GetObjectTransformation(string hexhandle)
        {
            using (DBObject dbObject = GetObject(hexhandle))
            {
                if (dbObject != null)
                {
                    Teigha.Geometry.Matrix3d t;
                    if (dbObject is BlockReference)
                    {
                        BlockReference bref = (BlockReference)dbObject;
                        t = bref.BlockTransform;
                        return t;
                    }
                    else if (dbObject is MInsertBlock)
                    {
                        MInsertBlock mref = (MInsertBlock)dbObject;
                        t = mref.BlockTransform;
                        return t;

                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the hex handles of the members of the referenced block definition; for any other
        /// object the list is empty.
        /// </summary>
        public IList<string> GetObjectComponents(string hexhandle)
        {
            IList<string> entities = new List<string>();

            using (DBObject dbObject = GetObject(hexhandle))
            {
                if (dbObject != null)
                {
                    if (dbObject is BlockReference)
                    {
                        BlockReference bref = (BlockReference)dbObject;
                        using (BlockTableRecord btr = (BlockTableRecord)bref.BlockTableRecord.GetObject(OpenMode.ForRead))
                        {
                            // Iterate thru the members of the block
                            foreach (ObjectId id in btr)
                            {
                                // Members are added to the object index so that later GetObject
                                // calls on their handles succeed. The check avoids a duplicate-key
                                // exception when the same block is expanded twice.
                                if(!_objectIndex.ContainsKey(id.Handle.Value))
                                {
                                    _objectIndex.Add(id.Handle.Value, id);
                                }
                                // Add the entity to the list
                                entities.Add(HexConverter.ToHexString(id.Handle.Value));
                            }
                        }
                    }
                    else if (dbObject is MInsertBlock)
                    {
                        MInsertBlock mref = (MInsertBlock)dbObject;
                        // Members of this block are listed but not added to the object index.
                        using (BlockTableRecord btr = (BlockTableRecord)mref.BlockId.GetObject(OpenMode.ForRead))
                        {
                            // Iterate thru the members of the block
                            foreach (ObjectId id in btr)
                            {
                                // Add the entity to the list
                                entities.Add(HexConverter.ToHexString(id.Handle.Value));
                            }
                        }
                    }
                }
            }
            return entities;
        }

        /// <summary>
		/// Return a list of valid Layer names for this drawing.
        /// </summary>
        public IList<string> GetLayerNames()
        {
            // Add the list of Layer names here
            List<string> layerNames = new List<string>();

            // Open the Layer dictionary for read and iterate thru it
            using (Transaction tr = Database.TransactionManager.StartTransaction())
            {
                // Every layer record is opened through the transaction, which is committed once
                // reading is done.
                using (LayerTable symtbl = (LayerTable)tr.GetObject(Database.LayerTableId, OpenMode.ForRead))
                {
                    foreach (ObjectId recordId in symtbl)
                    {
                        // Open the LayerTableRecords
                        using (LayerTableRecord record = (LayerTableRecord)tr.GetObject(recordId, OpenMode.ForRead))
                        {
                            layerNames.Add(record.Name);
                        }
                    }
                }
                tr.Commit();
            }
            // Return the name of the Layer
            return layerNames;
        }

		/// <summary>
		/// Return the layer which the specified object is associated with.
		/// </summary>
		public string GetObjectLayerName(string hexhandle)
		{
			// Stays null for unknown handles and for objects that are not entities.
			string layerName = null;
			using (Entity ent = GetObject(hexhandle) as Entity)
			{
				if (ent != null)
				{
					layerName = ent.Layer;
				}
			}
			return layerName;
		}

		/// <summary>
		/// Returns true if the specified layer is visible
		/// </summary>
        public bool IsLayerVisible(string layerName)
        {
            // Assume the layer is off until we prove otherwise
            bool isVisible = false;

            // Open the Layer table, traverse thru all layers
            using (Transaction tr = Database.TransactionManager.StartTransaction())
            {
                using (LayerTable symtbl = (LayerTable)tr.GetObject(Database.LayerTableId, OpenMode.ForRead))
                {
                    foreach (ObjectId id in symtbl)
                    {
                        using (LayerTableRecord record = (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead))
                        {
                            // if the layer name matches, read its visibility attribute
                            if (record.Name == layerName)
                            {
                                // Visible here means the layer is not switched off; only IsOff is
                                // read. If no name matches exactly, with case counted, the initial
                                // false is returned.
                                isVisible = record.IsOff == false;
                                break;
                            }
                        }
                    }
                }
                tr.Commit();
            }
            // Return whether the Layer is visible
            return isVisible;
        }

        public bool ToggleLayerVisibility(string layerName)
        {
            // Assume the layer is off until we prove otherwise
            bool isVisible = false;

            // Open the Layer table, traverse thru all layers
            using (Transaction tr = Database.TransactionManager.StartTransaction())
            {
                using (LayerTable symtbl = (LayerTable)tr.GetObject(Database.LayerTableId, OpenMode.ForRead))
                {
                    foreach (ObjectId id in symtbl)
                    {
                        // Each record is opened for write while searching, and the change is kept
                        // only through the commit below.
                        using (LayerTableRecord record = (LayerTableRecord)tr.GetObject(id, OpenMode.ForWrite))
                        {
                            // if the layer name matches, toggle its visibility attribute
                            if (record.Name == layerName)
                            {
                                // Flips the off state and reports the new visibility, e.g. a layer
                                // that was off becomes visible and true is returned. An unknown
                                // layer name changes nothing and returns false.
                                record.IsOff = record.IsOff == false;
                                isVisible = record.IsOff == false;
                                break;
                            }
                        }
                    }
                }
                tr.Commit();
            }
            // Return whether the Layer is visible
            return isVisible;
        }

        private void LoadPlotSettingsFromDb()
        {
            try
            {
                if (Database == null)                   // In case a drawing hasn't been loaded
                {
                    return;
                }

                // Each layout is opened for write because the overload changes its plot settings
                // in place. Any exception ends the loop without a message.
                using (DBDictionary lays = (DBDictionary)Database.LayoutDictionaryId.GetObject(OpenMode.ForRead))
                {
                    foreach (DBDictionaryEntry item in lays)
                    {
                        string name = item.Key;
                        Layout oldData = (Layout)item.Value.GetObject(OpenMode.ForWrite);
                        // A Layout is also a PlotSettings, so it is passed on directly.
                        Teigha.DatabaseServices.PlotSettings ps = oldData;
                        LoadPlotSettingsFromDb(name, ps);
                    }
                }
            }
            catch (System.Exception)
            {
                // This common, and doesn't necessarily reflect an error
            }
        }

        /// <summary>
        /// Reads the stored XML for one layout, using the same key rules as SavePlotSettingsToDb,
        /// and applies it through the plot settings validator. When no row exists, the layout is
        /// left untouched. Database errors are shown to the user, and other failures are ignored.
        /// </summary>
        private void LoadPlotSettingsFromDb(string cadLayoutName, PlotSettings teighaPlotSettings)
        {
            try
            {
                if (DrawingId == null || DrawingId.Length == 0)
                {
                    return;
                }

                System.Data.DataTable t_plotSettings = new System.Data.DataTable("fsregistry");
                string fsapplication = "GARDETO Eiendom";
                string fssection = "CadPlotSettings";
                // This key must stay identical to the one built in SavePlotSettingsToDb, including
                // the escaping and the 50-character truncation, or stored settings will not be
                // found.
                string fskey = DrawingId + "_" + cadLayoutName;
                fskey = fskey.Replace("'", "''");    // escaping ' for use in SQL
                if (fskey.Length > 50)
                {
                    // Key on CAD plot setting is 50 chars, truncate
                    fskey = fskey.Substring(0, 50);
                    if (fskey.Split('\'').Length % 2 == 0)
                    {
                        fskey = fskey.Substring(0, 49);
                    }
                }

                string sql = "select fsvalue from fsregistry where fsapplication = '" + fsapplication + "' and fssection = '" + fssection + "' and fskey = '" + fskey + "' and fsuser_code = USER";
                string result = JTDBConn.cActiveConn.ActiveConn.GetDataTable(ref t_plotSettings, sql);
                if (result != "OK")
                {
                    throw new JTDBConn.cDBException(result);
                }
                // No stored row for this user and key means the drawing's own plot settings stay
                // in effect.
                if (t_plotSettings.Rows.Count == 0)
                {
                    return;
                }

                // Only the first returned row is used.
                string xmlString = t_plotSettings.Rows[0]["fsvalue"].ToString();

                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CadPlotSettings));
                CadPlotSettings cadPlotSettings = (CadPlotSettings)serializer.Deserialize(new System.IO.StringReader(xmlString));

                PlotSettingsValidator psv = PlotSettingsValidator.Current;
                // Each stored value is applied through the validator, starting with the plot
                // device and the paper name.
                psv.SetPlotConfigurationName(teighaPlotSettings, cadPlotSettings.PlotConfigurationName, cadPlotSettings.CanonicalMediaName);
                psv.SetPlotRotation(teighaPlotSettings, cadPlotSettings.PlotRotation);
                psv.SetPlotType(teighaPlotSettings, cadPlotSettings.PlotType);

                Extents2d ext2d = new Extents2d(cadPlotSettings.PlotWindowAreaMinX, cadPlotSettings.PlotWindowAreaMinY, cadPlotSettings.PlotWindowAreaMaxX, cadPlotSettings.PlotWindowAreaMaxY);
                psv.SetPlotWindowArea(teighaPlotSettings, ext2d);

                Teigha.Geometry.Point2d pt2d = new Teigha.Geometry.Point2d(cadPlotSettings.PlotOriginX, cadPlotSettings.PlotOriginY);
                psv.SetPlotOrigin(teighaPlotSettings, pt2d);

                psv.SetPlotCentered(teighaPlotSettings, cadPlotSettings.PlotCentered);

                // Depending on the stored flag, either a standard scale type or a custom
                // numerator/denominator scale is applied.
                if (cadPlotSettings.UseStandardScale == true)
                {
                    psv.SetStdScaleType(teighaPlotSettings, cadPlotSettings.StdScaleType);
                }
                else
                {
                    CustomScale cs = new CustomScale(cadPlotSettings.CustomPrintScaleNumerator, cadPlotSettings.CustomPrintScaleDenominator);
                    psv.SetCustomPrintScale(teighaPlotSettings, cs);
                }

                psv.SetPlotPaperUnits(teighaPlotSettings, cadPlotSettings.PlotPaperUnits);

                // As when saving, only the model-space layout updates IncludeDrawingTitleInPlot,
                // which overrides the default set in Open.
                if (teighaPlotSettings.ModelType == true)
                {
                    IncludeDrawingTitleInPlot = cadPlotSettings.IncludeDrawingTitleInPlot;
                }
            }
            catch (JTDBConn.cDBException err)
            {
                string errMsg = "Feil ved lesing av CAD plot-settinger fra databasen: ";
                JTUserMessage.cUserMessage.ShowMessage(errMsg + err.JTMessage);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Resolves a hex handle through the index, building the index from model space on the
        /// first call after Open.
        /// </summary>
        private DBObject GetObject(string hexhandle)
        {
            if (_objectIndex == null)
            {
                BuildIndex();
            }

            Int64 id = HexConverter.FromHexString(hexhandle);
            ObjectId teighaObjId;

            if (_objectIndex.TryGetValue(id, out teighaObjId))
            {
                // Opens the object for reading. Erased objects are not opened, and objects on
                // locked layers are.
                return teighaObjId.GetObject(OpenMode.ForRead, false, true);
            }
            else
            {
                // The object might be a partent block. Search does not search in the entity block parent
                return null;
            }
        }

        private void BuildIndex()
        {
            // Only direct model-space entities are indexed here; GetObjectComponents adds block
            // members later.
            _objectIndex = new Dictionary<Int64, ObjectId>();
            
            TransactionManager tm = Database.TransactionManager;
            using (Transaction tr = tm.StartTransaction())
            {
                using (BlockTable bt = (BlockTable)Database.BlockTableId.GetObject(OpenMode.ForRead))
                {
                
                    // Open the Block table record Model space
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                    {
                        foreach (ObjectId id in btr)
                        {
                            // Indexer assignment overwrites rather than throwing, so a repeated
                            // handle keeps the last id.
                            _objectIndex[id.Handle.Value] = id;
                        }
                    }
                }
            }
        }
       
        #region IDisposable Members
        /// <summary>
        /// Disposing does the same as Close, so a using block releases the drawing.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Drawing identifier passed to Open, used only to build the plot-settings key; it is null
        /// before Open and after Close.
        /// </summary>
        private string DrawingId { get; set; }
}
}
