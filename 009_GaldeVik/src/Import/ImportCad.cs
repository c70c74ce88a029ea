/*
 * Takes one CAD drawing, named by its fsdraw id, through three database stages that run on a
 * BackgroundWorker. PerformScan stores every entity of the analysed drawing as cadscan rows.
 * PerformAnalyze turns selected cadscan rows into cadimport rows and marks them with status codes,
 * messages and action flags. PerformImport writes the accepted cadimport rows into the floor, room
 * and lookup tables. The constructor loads the drawing's cadrule and cadimprule rows once, and
 * most statements take their layer, block and attribute names from those rows. Each stage reads
 * the tables the previous stage filled, so scan, analyse and import must run in that order for a
 * drawing.
 */
using System;
using System.Collections.Generic;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using System.Data;
using System.ComponentModel;

namespace GaldeVik.Import
{
    /// <summary>
    /// An instance belongs to one drawing id. The same instance can run the three Perform methods
    /// in turn: the rule rows are read once in the constructor, while the building and floor codes
    /// are set again from each parent row by PerformAnalyze and PerformImport.
    /// </summary>
    public class ImportCad
    {
        #region variable definition

        /// <summary>
        /// The drawing id is concatenated unquoted into nearly every statement, so it must be a
        /// numeric literal for the SQL to parse.
        /// </summary>
        private string v_fsdraw_id;
        /// <summary>
        /// Building code of the parent row being processed. PerformAnalyze and PerformImport set it
        /// before calling the helpers, and the room-number checks, FindRoomForDelete and the import
        /// methods read it. It stays null until one of those loops runs.
        /// </summary>
        private string v_probld_code;
        /// <summary>
        /// Floor code of the current parent row. It is set together with v_probld_code, and
        /// UpdateBTALayer writes it into the cad_entity_text of the floor outline rows.
        /// </summary>
        private string v_probldfloor_code;
        /// <summary>
        /// Name of the drawing file. It is passed to the drawing analyser and stored on every
        /// cadscan row.
        /// </summary>
        private string drawingname;
        /// <summary>
        /// Unit value stored on every cadscan row. InsertIntoCadImportFloor reads it back from
        /// those rows to scale areas and lengths.
        /// </summary>
        private double drawingunit;
        /// <summary>
        /// First row of cadrule joined with fsdraw, which also carries map_flag, floordrawing_flag
        /// and cad_drawing_unit from fsdraw. It stays null when the join finds no row; any later
        /// column read then throws, and the Perform methods catch and report that.
        /// </summary>
        DataRow rec_cadrule;
        /// <summary>
        /// Import options for the drawing. Columns such as prop_astcls_new_flag and
        /// prop_delete_rom_flag enable their behaviour only when they hold the text "-1".
        /// </summary>
        DataRow rec_cadimprule;
        /// <summary>
        /// Rows that give the building, floor and other keys. Columns are optional and are tested
        /// with Columns.Contains before they are read. Scan copies every entity once per parent
        /// row, and analyse and import run once per parent row.
        /// </summary>
        DataTable parenttable;
        /// <summary>
        /// Used for ReportProgress and for polling CancellationPending between steps.
        /// </summary>
        BackgroundWorker worker;
        /// <summary>
        /// The DoWorkEventArgs of the running worker. Its Cancel flag is set when a cancellation
        /// request is seen, so the worker's completion sees the run as cancelled.
        /// </summary>
        DoWorkEventArgs worker_events;
        /// <summary>
        /// Created only when cStartData.JTDebug is "J". It mirrors every analysed entity and is
        /// written to XML at the end of a scan.
        /// </summary>
        DataTable debugtable;
        /// <summary>
        /// Holds "T", "B" or "TB" and is pasted into SQL as a literal test such as 'TB' in ('T',
        /// 'TB'). That test lets the database switch whole text or block branches on or off. For
        /// example, with "B" every text branch compares 'B' in ('T','TB'), which is false, so it
        /// returns no rows.
        /// </summary>
        string room_ident_type = "";

        /// <summary>
        /// One vertex read from a cadscan row, together with the entity type taken from the first
        /// row of its handle. The vertices are collected in sequence order to build the WKT
        /// geometry text.
        /// </summary>
        private struct cad_entity
        {
            public string cad_entity_type;
            public double xpos;
            public double ypos;
        }

        #endregion

        #region instantiators and properties

        /// <summary>
        /// Stores the arguments and reads the two rule rows. A failed query throws cDBException
        /// straight to the caller, because nothing here catches it.
        /// </summary>
        public ImportCad(string in_fsdraw_id, string in_drawingname, double in_drawingunit, DataTable in_parenttable, BackgroundWorker in_worker, DoWorkEventArgs e)
        {
            v_fsdraw_id = in_fsdraw_id;
            drawingname = in_drawingname;
            drawingunit = in_drawingunit;
            parenttable = in_parenttable;
            worker = in_worker;
            worker_events = e;

            // Selects all cadrule columns plus map_flag and floordrawing_flag from fsdraw, each
            // wrapped in gardetoNvl with "0". The drawing-unit chain in InsertIntoCadImportFloor
            // and the map check read these columns by name.
            string sqlstmt = "select cadrule.*, " + gardetoDBC.gardetoNvl("fsdraw.map_flag", "0")
                           + " map_flag, "
                           + gardetoDBC.gardetoNvl("fsdraw.floordrawing_flag", "0")
                           + " floordrawing_flag, fsdraw.cad_drawing_unit from cadrule, fsdraw where cadrule.cadrule_id = fsdraw.cadrule_id and fsdraw.fsdraw_id = "
                           + v_fsdraw_id;

            DataTable recordset = HelpClasses.GetDataTable(sqlstmt);
            // The code checks HelpClasses.ResultMessage after each GetDataTable call; the calls
            // here have no other error path.
            if (HelpClasses.ResultMessage != "OK") { throw new cDBException(HelpClasses.ResultMessage); }
            // Only the first matching row is used. With no row, both rec_cadrule and
            // room_ident_type keep their defaults, null and "".
            if (recordset.Rows.Count > 0)
            {
                rec_cadrule = recordset.Rows[0];
                room_ident_type = rec_cadrule["room_ident_type"].ToString();
                // An empty rule value falls back to "TB", so both room texts and room blocks are
                // accepted.
                if (room_ident_type.Length == 0) { room_ident_type = "TB"; }
            }

            // The import rule is found through the cadimprule_id on the fsdraw row. If no row
            // matches, rec_cadimprule stays null, and the import methods that read its flags throw
            // inside PerformImport's handler.
            sqlstmt = "select * from cadimprule where cadimprule_id in (select cadimprule_id from fsdraw where fsdraw_id = "
                    + v_fsdraw_id + ")";

            recordset = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }
            // As with the cadrule row, only the first row is kept.
            if (recordset.Rows.Count > 0)
            {
                rec_cadimprule = recordset.Rows[0];
            }
        }

        #endregion instantiators

        #region methods

        /// <summary>
        /// Opens the drawing model for this fsdraw id and drawing name, runs an Analyzer over it
        /// and returns the analyser's Results list. The parameter hides the field of the same name,
        /// but PerformScan passes that field anyway.
        /// </summary>
        private IList<CadEntityInfo> Analyze(string drawingname)
        {
            IList<CadEntityInfo> listCadEntityInfo = null;

            DrawingModel dm = new DrawingModel();
            dm.Open(v_fsdraw_id, drawingname);

            if (dm != null)
            {
                Analyzer analyzer = new Analyzer(dm);
                analyzer.Analyze();
                listCadEntityInfo = analyzer.Results;
            }
            return listCadEntityInfo;
        }

        /// <summary>
        /// Replaces this drawing's cadscan rows with freshly analysed entities. It returns "OK"
        /// unless a sequence fetch or batch insert reported an error; that error text is then shown
        /// to the user and also returned. A cDBException built from HelpClasses.ResultMessage
        /// leaves the result at "OK".
        /// </summary>
        public object PerformScan()
        {
            string result = "OK";
            try
            {
                // Fixed progress values 110, 120 and 130 mark the preparation steps. During the
                // insert loop the percentages 5 to 95 go through the same ReportProgress call, and
                // 100 is reported at the end.
                worker.ReportProgress(110);
                // Clears the previous scan of this drawing so that a rescan does not leave
                // duplicate handles. The result of the delete is not checked.
                string sqlstmt = "delete from cadscan where fsdraw_id = " + v_fsdraw_id;
                HelpClasses.RunDeleteCommand(sqlstmt);
                // A cancellation seen between steps sets Cancel and returns "OK" before any new
                // rows are written.
                if (worker.CancellationPending) { worker_events.Cancel = true; return result; }

                worker.ReportProgress(120);
                IList<CadEntityInfo> cadEntityInfoList = Analyze(drawingname);
                if (worker.CancellationPending) { worker_events.Cancel = true; return result; }

                worker.ReportProgress(130);
                // If Analyze returned null, Count throws here, and the general catch reports it.
                int ent_count = cadEntityInfoList.Count;
                // With no entities nothing is inserted and no final progress of 100 is reported.
                if (ent_count > 0)
                {
                    DataSet ds = new DataSet();
                    // The table comes from HelpClasses.CreateDataTable and is added to a DataSet,
                    // because InsertIntoTable takes the DataSet and a table name. ds.Clear later
                    // empties its rows and keeps its columns.
                    DataTable dt = HelpClasses.CreateDataTable("cadscan");
                    ds.Tables.Add(dt);

                    int number_of_rows = parenttable.Rows.Count;
                    // Counts the rows that will be built, as parent rows times entities. For
                    // example, 3 parent rows and 200 entities give 600 rows, and progress is
                    // measured against that number.
                    int total_number_of_inserts = number_of_rows * ent_count;
                    int antal_processert = 0;
                    // The next percentage threshold. It starts at 5 and rises by 5 each time a
                    // batch is flushed.
                    int progress = 5;

                    if (cStartData.JTDebug == "J")
                    {
                        debugtable = new DataTable("CadScan");
                        debugtable.Columns.Add(new DataColumn("CadObjectType", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("CadHandle", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("LegacyKey", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("Text", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("Area", typeof(double)));
                        debugtable.Columns.Add(new DataColumn("Length", typeof(double)));
                        debugtable.Columns.Add(new DataColumn("Layer", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("SequenceNo", typeof(int)));
                        debugtable.Columns.Add(new DataColumn("Attribute", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("X", typeof(double)));
                        debugtable.Columns.Add(new DataColumn("Y", typeof(double)));
                        debugtable.Columns.Add(new DataColumn("DrawingName", typeof(string)));
                        debugtable.Columns.Add(new DataColumn("DrawingUnit", typeof(double)));

                    }

                    // Builds the cross product: each parent row receives a copy of every entity,
                    // with its own key columns attached.
                    foreach (DataRow parentrow in parenttable.Rows)
                    {
                        foreach (CadEntityInfo cadEntityInfo in cadEntityInfoList)
                        {
                            // Once cancellation is pending, rows are no longer built, but both
                            // loops still run to the end. Debug rows are still added, and the rows
                            // already built are stored by the final insert after the loops.
                            if (worker.CancellationPending)
                            {
                                worker_events.Cancel = true;
                            }
                            else
                            {
                                DataRow rec_cadscan = dt.NewRow();

                                int number = 0;
                                // Each cadscan row gets its own id from CADSCAN_SEQ through the
                                // ref parameter. A non-OK answer is kept in result and thrown, so
                                // PerformScan returns it after showing it.
                                result = cActiveConn.ActiveConn.NextSequenceId(ref number, "CADSCAN_SEQ");
                                if (result != "OK")
                                {
                                    throw new cDBException(result);
                                }

                                rec_cadscan["cadscan_id"] = number;

                                rec_cadscan["fsdraw_id"] = v_fsdraw_id;
                                // Only the key columns present in the parent table are copied; the
                                // others are left unset on the new row.
                                if (parentrow.Table.Columns.Contains("pro_code"))
                                {
                                    rec_cadscan["pro_code"] = parentrow["pro_code"];
                                }
                                if (parentrow.Table.Columns.Contains("probld_code"))
                                {
                                    rec_cadscan["probld_code"] = parentrow["probld_code"];
                                }
                                if (parentrow.Table.Columns.Contains("probldfloor_code"))
                                {
                                    rec_cadscan["probldfloor_code"] = parentrow["probldfloor_code"];
                                }
                                if (parentrow.Table.Columns.Contains("proland_code"))
                                {
                                    rec_cadscan["proland_code"] = parentrow["proland_code"];
                                }
                                if (parentrow.Table.Columns.Contains("objid"))
                                {
                                    rec_cadscan["objid"] = parentrow["objid"];
                                }
                                rec_cadscan["fsnav_node"] = "FENRIVIO";
                                rec_cadscan["fsuser_code"] = cStartData.JTUser;
                                // Every row of one scan gets its own DateTime.Now value, so the
                                // rows of a single run can differ by the time the loop took.
                                rec_cadscan["date_run"] = DateTime.Now;

                                rec_cadscan["cad_drawing_name"] = drawingname;
                                rec_cadscan["cad_drawing_unit"] = drawingunit;
                                // Empty or null strings become DBNull, so the database stores NULL
                                // rather than ''. Later code treats an empty ToString() of these
                                // columns as "missing".
                                rec_cadscan["cad_object_handle"] = (!string.IsNullOrEmpty(cadEntityInfo.CadHandle)) ? cadEntityInfo.CadHandle : (object)DBNull.Value;
                                rec_cadscan["cad_entity_layer"] = (!string.IsNullOrEmpty(cadEntityInfo.Layer)) ? cadEntityInfo.Layer : (object)DBNull.Value;
                                rec_cadscan["cad_entity_type"] = (!string.IsNullOrEmpty(cadEntityInfo.CadObjectType)) ? cadEntityInfo.CadObjectType : (object)DBNull.Value;
                                rec_cadscan["cad_entity_attrib"] = (!string.IsNullOrEmpty(cadEntityInfo.Attribute)) ? cadEntityInfo.Attribute : (object)DBNull.Value;
                                rec_cadscan["cad_entity_text"] = (!string.IsNullOrEmpty(cadEntityInfo.Text)) ? cadEntityInfo.Text : (object)DBNull.Value;

                                // Nullable numbers without a value also become DBNull.
                                // InsertIntoCadImportFloor later reads a missing coordinate as 0.
                                rec_cadscan["cad_entity_sequence"] = (cadEntityInfo.SequenceNo.HasValue) ? cadEntityInfo.SequenceNo : (object)DBNull.Value;
                                rec_cadscan["cad_entity_xpos"] = cadEntityInfo.X.HasValue ? cadEntityInfo.X : (object)DBNull.Value;
                                rec_cadscan["cad_entity_ypos"] = cadEntityInfo.Y.HasValue ? cadEntityInfo.Y : (object)DBNull.Value;
                                rec_cadscan["cad_entity_area"] = cadEntityInfo.Area.HasValue ? cadEntityInfo.Area : (object)DBNull.Value;
                                rec_cadscan["cad_entity_length"] = cadEntityInfo.Length.HasValue ? cadEntityInfo.Length : (object)DBNull.Value;

                                dt.Rows.Add(rec_cadscan);

                                // The percentage uses the count before this row is added. With 4
                                // rows in total, rows 2, 3 and 4 see 25, 50 and 75 percent. Each
                                // passes the current threshold (5, then 10, then 15), so the
                                // method reports 5, 10 and 15 and flushes three times. With 1000
                                // rows the first flush comes on row 52, since 51/1000 is 5.1
                                // percent.
                                float percent_done = ((float)antal_processert / (float)total_number_of_inserts) * 100;        // 0 - 100
                                if (percent_done > progress)
                                {
                                    worker.ReportProgress(progress);
                                    progress = progress + 5;                         // 5 - 95

                                    // Writes every row collected since the last flush, including
                                    // the one just added, and then clears the DataSet so the next
                                    // batch starts empty.
                                    result = HelpClasses.InsertIntoTable(ds, "cadscan");
                                    if (result != "OK")
                                    {
                                        throw new cDBException(result);
                                    }

                                    ds.Clear();
                                }

                                antal_processert = antal_processert + 1;
                            }

                            // This check sits outside the cancellation else, so one debug row is
                            // added per parent row and entity even after cancellation.
                            if (cStartData.JTDebug == "J")
                            {
                                DataRow r = debugtable.NewRow();
                                // Each value is copied only when it is not null. Unset columns
                                // stay DBNull in the debug table.
                                if (cadEntityInfo.CadObjectType != null)
                                    r["CadObjectType"] = cadEntityInfo.CadObjectType;
                                if (cadEntityInfo.CadHandle != null)
                                    r["CadHandle"] = cadEntityInfo.CadHandle;
                                if (cadEntityInfo.LegacyKey != null)
                                    r["LegacyKey"] = cadEntityInfo.LegacyKey.ToString();
                                if (cadEntityInfo.Text != null)
                                    r["Text"] = cadEntityInfo.Text;
                                if (cadEntityInfo.Area != null)
                                    r["Area"] = cadEntityInfo.Area;
                                if (cadEntityInfo.Length != null)
                                    r["Length"] = cadEntityInfo.Length;
                                if (cadEntityInfo.Layer != null)
                                    r["Layer"] = cadEntityInfo.Layer;
                                if (cadEntityInfo.SequenceNo != null)
                                    r["SequenceNo"] = cadEntityInfo.SequenceNo;
                                if (cadEntityInfo.Attribute != null)
                                    r["Attribute"] = cadEntityInfo.Attribute;
                                if (cadEntityInfo.X != null)
                                    r["X"] = cadEntityInfo.X;
                                if (cadEntityInfo.Y != null)
                                    r["Y"] = cadEntityInfo.Y;
                                if (cadEntityInfo.DrawingName != null)
                                    r["DrawingName"] = cadEntityInfo.DrawingName;
                                if (cadEntityInfo.DrawingUnit != null)
                                    r["DrawingUnit"] = cadEntityInfo.DrawingUnit;

                                debugtable.Rows.Add(r);
                            }
                        }
                    }
                    // Flushes the rows added since the last threshold. This runs even after a
                    // cancellation, so every row already built reaches the database.
                    result = HelpClasses.InsertIntoTable(ds, "cadscan");
                    if (result != "OK")
                    {
                        throw new cDBException(result);
                    }
                    ds.Clear();
                    // Progress 100 is reported only when the run was not cancelled.
                    if (worker.CancellationPending)
                    {
                        worker_events.Cancel = true;
                    }
                    else
                    {
                        worker.ReportProgress(100);     //  100
                    }
                    if (cStartData.JTDebug == "J")
                    {
                        // The debug XML is written to a fixed path and is overwritten by every
                        // debug scan.
                        debugtable.WriteXml(@"c:\temp\cadscan.xml");
                    }
                }
            }
            catch (cDBException dbe)
            {
                // Database errors show their JTMessage text; any other exception goes to
                // ExceptionHandling. In both cases the method still returns result.
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return result;
        }

        #region Insert into cadimoport floor and rooms

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
        /// A'1 becomes A''1. Null gives "", and DBNull also gives "" through its ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return (value == null) ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// For example, 1234.5 becomes "1234.5" under any thread culture, so coordinates and
        /// numbers pasted into SQL text parse the same way on every machine.
        /// </summary>
        private string ToNumberString(object obj)
        {
            // geometry text (WKT) takes '.' as decimal sign, whatever the database's decimal sign
            string Number = Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
            return Number;
        }

        /// <summary>
        /// Rebuilds this drawing's cadimport and cadblock rows from cadscan; this is the first step
        /// of the analysis. It returns true only when the non-SQL Server branch ran for at least
        /// one handle. It returns false for SQL Server, when no handles match, or when an error
        /// occurs before that branch.
        /// </summary>
        public bool InsertIntoCadImportFloor()
        {
            bool tabellfyllfor = false;
            string result = "OK";

            try
            {
                // Removes the previous analysis results first, so the analysis can be repeated for
                // the same drawing without stacking rows.
                result = HelpClasses.RunDeleteCommand("delete from cadblock where fsdraw_id = " + v_fsdraw_id);
                if (result != "OK") { throw new cDBException(result); }
                result = HelpClasses.RunDeleteCommand("delete from cadimport where fsdraw_id = " + v_fsdraw_id);
                if (result != "OK") { throw new cDBException(result); }

                // A union of thirteen selects, one per rule. For the floor outline, room net-area
                // and lease layers it takes closed polylines with non-zero area and open polylines
                // of any area. It takes single-line texts on the code, description, class,
                // class-type and specification layers when room_ident_type allows texts. It takes
                // blocks named as the room or specification block when it allows blocks.
                string sqlstmt = "select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["floor_bta_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_CLOSED' and cad_entity_area <> 0 and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["floor_bta_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_OPEN' and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_nta_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_CLOSED' and cad_entity_area <> 0 and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_nta_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_OPEN' and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_lease_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_CLOSED' and cad_entity_area <> 0 and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_lease_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_OPEN' and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_code_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_desc_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_astcls_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_astclstype_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_layer = '" + rec_cadrule["room_astrspec_cap_unit_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all" +
                " select distinct(cad_object_handle) from cadscan where cad_entity_text = '" + rec_cadrule["room_block_name"].ToString() + "' and cad_entity_type = 'BLOCK' and '" + room_ident_type + "' in ('B', 'TB') and fsdraw_id = " + v_fsdraw_id + " union all " +
                @"      select distinct(cad_object_handle) from cadscan where cad_entity_text = '" + rec_cadrule["room_spec_block_name"].ToString() + "' and cad_entity_type = 'BLOCK' and '" + room_ident_type + "' in ('B', 'TB') and fsdraw_id = " + v_fsdraw_id;

                DataTable tabell = new DataTable();
                result = cActiveConn.ActiveConn.GetDataTable(ref tabell, sqlstmt);
                if (result != "OK")
                {
                    throw new cDBException(result);
                }

                // progress counts the handles already processed and progress_skala is the next 5
                // percent threshold, stepped the same way as in PerformScan.
                int progress = 0;
                int progress_skala = 5;
                int number_of_rows = tabell.Rows.Count;

                foreach (DataRow rc in tabell.Rows)
                {
                    // For SQL Server the geometry is built here as WKT and inserted row by row.
                    // For other providers one stored procedure call per handle does the same work
                    // in the database.
                    if (cStartData.DBProvider == "SQLServer")
                    {
                        // Fetches every vertex row of the handle except block attributes, in
                        // sequence order, so that polygon vertices follow the order in which they
                        // were drawn.
                        DataTable tabell2 = HelpClasses.GetDataTable("select * from cadscan where fsdraw_id = "
                                                                    + v_fsdraw_id + " and cad_entity_type <> 'BLOCK_ATTRIB' and cad_object_handle = '"
                                                                    + SqlText(rc["cad_object_handle"]) + "' order by cad_entity_sequence");
                        if (HelpClasses.ResultMessage != "OK") { throw new cDBException(HelpClasses.ResultMessage); }
                        if (tabell2.Rows.Count > 0)
                        {
                            // The entity type comes from the first row and is copied into every
                            // vertex.
                            string cad_entity_type = tabell2.Rows[0]["cad_entity_type"].ToString();
                            DataRow rec = null;

                            List<cad_entity> fyllgemline = new List<cad_entity>();

                            foreach (DataRow f2 in tabell2.Rows)
                            {
                                // After the loop, rec holds the last row. The text, area, length,
                                // layer and link fields inserted below all come from that row.
                                rec = f2;
                                cad_entity fyllgem;
                                fyllgem.cad_entity_type = cad_entity_type;
                                // An empty ToString means the coordinate was stored as NULL, and 0
                                // is used instead.
                                fyllgem.xpos = (rec["cad_entity_xpos"].ToString().Length > 0) ? Convert.ToDouble(rec["cad_entity_xpos"]) : 0;
                                fyllgem.ypos = (rec["cad_entity_ypos"].ToString().Length > 0) ? Convert.ToDouble(rec["cad_entity_ypos"]) : 0;
                                fyllgemline.Add(fyllgem);
                            }

                            if (rec != null)
                            {
                                string v_block_name = "";
                                string v_cad_entity_text = rec["cad_entity_text"].ToString();
                                // For a block, cad_entity_text holds the block name. The name
                                // moves to the blockname column and the text is cleared; a room
                                // block may get its room number as text further down.
                                if (cad_entity_type == "BLOCK")
                                {
                                    v_block_name = v_cad_entity_text;
                                    v_cad_entity_text = "";
                                }
                                // The scale is chosen in order: the row's own cad_drawing_unit if
                                // it is set and non-zero; then the rule's cad_drawing_unit; then 1
                                // when map_flag is set; otherwise 0.001. For example, a row with
                                // unit 0 on a non-map drawing with no rule unit gets 0.001.
                                double v_cad_drawing_unit = 0;
                                if ((rec["cad_drawing_unit"].ToString().Length > 0) && rec["cad_drawing_unit"].ToString() != "0")
                                {
                                    v_cad_drawing_unit = Convert.ToDouble(rec["cad_drawing_unit"]);
                                }
                                else if ((rec_cadrule["cad_drawing_unit"].ToString().Length > 0) && rec_cadrule["cad_drawing_unit"].ToString() != "0")
                                {
                                    v_cad_drawing_unit = Convert.ToDouble(rec_cadrule["cad_drawing_unit"]);
                                }
                                else if ((rec_cadrule["map_flag"].ToString().Length > 0) && rec_cadrule["map_flag"].ToString() != "0")
                                {
                                    v_cad_drawing_unit = 1;
                                }
                                else
                                {
                                    v_cad_drawing_unit = 0.001;
                                }

                                string geomstring = "";
                                // Covers both POLYLINE_CLOSED and POLYLINE_OPEN. The first vertex
                                // is appended again to close the ring, so an open polyline is also
                                // stored as a polygon. For example, vertices (0,0), (10,0), (10,5)
                                // become POLYGON ((0 0, 10 0, 10 5, 0 0)).
                                if (cad_entity_type.StartsWith("POLY"))
                                {
                                    string sstring = "";

                                    foreach (cad_entity fl in fyllgemline)
                                    {
                                        sstring = sstring + ToNumberString(fl.xpos) + " "
                                                         + ToNumberString(fl.ypos) + ", ";
                                    }

                                    sstring = sstring + ToNumberString(fyllgemline[0].xpos) + " "
                                                             + ToNumberString(fyllgemline[0].ypos);

                                    // STPolyFromText is given SRID 0, so the shapes carry no
                                    // spatial reference and are compared in raw drawing
                                    // coordinates.
                                    geomstring = "Geometry::STPolyFromText('POLYGON ((" + sstring + "))', 0)";
                                }
                                else if (cad_entity_type.StartsWith("TEXT"))
                                {
                                    string ustring = ToNumberString(fyllgemline[0].xpos) + " " + ToNumberString(fyllgemline[0].ypos);
                                    geomstring = "Geometry::STPointFromText('POINT (" + ustring + ")', 0)";
                                }
                                // Area and length go in as the two ? parameters, bound below in
                                // the same order. action_flag starts at 0, and date_run uses the
                                // database's getdate().
                                string sqlstmt2 = "insert into cadimport (fsdraw_id, cad_object_handle, " +
                                                    "cad_entity_type, cad_entity_layer, blockname, cad_entity_text, cad_entity_area, cad_entity_length, " +
                                                    "link_dwg_app, link_key, action_flag, date_run, fsuser_code" + ((geomstring.Length > 0) ? ", geometry" : "") + ")" +
                                                    " values (" + rec["fsdraw_id"].ToString() + ", '" +
                                                    SqlText(rec["cad_object_handle"]) + "', '" +
                                                    SqlText(rec["cad_entity_type"]) + "', '" +
                                                    SqlText(rec["cad_entity_layer"]) + "', '" +
                                                    SqlText(v_block_name) + "', '" +
                                                    SqlText(v_cad_entity_text) + "', ?, ?, '" +
                                                    SqlText(rec["link_dwg_app"]) + "', '" +
                                                    SqlText(rec["link_key"]) + "', 0, getdate(), '" +
                                                    SqlText(cStartData.JTUser) + "'" + ((geomstring.Length > 0) ? ", " + geomstring : "") + ")";
                                // Area scales with the square of the unit. For example, 2,500,000
                                // square drawing units × 0.001 × 0.001 = 2.5, which is then
                                // rounded to 4 decimals. A missing area stays 0.
                                double polygon_area = 0;
                                if (rec["cad_entity_area"].ToString().Length > 0)
                                {
                                    polygon_area = Convert.ToDouble(rec["cad_entity_area"]) * v_cad_drawing_unit * v_cad_drawing_unit;
                                    polygon_area = Math.Round(polygon_area, 4);
                                }

                                // Length scales linearly; for example, 6400 × 0.001 = 6.4.
                                double polygon_length = 0;
                                if (rec["cad_entity_length"].ToString().Length > 0)
                                {
                                    polygon_length = Convert.ToDouble(rec["cad_entity_length"]) * v_cad_drawing_unit;
                                    polygon_length = Math.Round(polygon_length, 4);
                                }
                                cActiveConn.ActiveConn.NewInsertCommand(sqlstmt2);
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "cad_entity_area", "double", 0, polygon_area);
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "cad_entity_length", "double", 0, polygon_length);
                                int local_retcode = -1;
                                result = cActiveConn.ActiveConn.ExecuteInsertSQL(ref local_retcode);
                                if (result != "OK")
                                {
                                    throw new cDBException(result);
                                }

                                // Copies the block's attributes into cadblock in sequence order,
                                // for the later room-number and description lookups.
                                if (cad_entity_type == "BLOCK")
                                {
                                    tabell2 = HelpClasses.GetDataTable("select cad_entity_attrib, cad_entity_text from cadscan where fsdraw_id = "
                                                + rec["fsdraw_id"].ToString() + " and cad_entity_type = 'BLOCK_ATTRIB' and cad_object_handle = '"
                                                + SqlText(rec["cad_object_handle"]) + "' order by cad_entity_sequence");
                                    if (HelpClasses.ResultMessage != "OK")
                                    {
                                        throw new cDBException(HelpClasses.ResultMessage);
                                    }

                                    foreach (DataRow rb in tabell2.Rows)
                                    {
                                        string s2 = "insert into cadblock (fsdraw_id, cad_object_handle, cad_entity_attrib, cad_entity_text)"
                                                    + "values (" + rec["fsdraw_id"].ToString() + ", '"
                                                    + SqlText(rec["cad_object_handle"]) + "', '"
                                                    + SqlText(rb["cad_entity_attrib"]) + "', '"
                                                    + SqlText(rb["cad_entity_text"]) + "')";
                                        HelpClasses.RunInsertCommand(s2);

                                        // When the block is the configured room block and the
                                        // attribute is the room-code attribute, that attribute
                                        // value becomes the cadimport text. Room blocks then carry
                                        // their room number the same way room texts do. If several
                                        // attributes match, the last one in sequence order wins.
                                        if (rec["cad_entity_text"].ToString() == rec_cadrule["room_block_name"].ToString()
                                            && rb["cad_entity_attrib"].ToString() == rec_cadrule["room_code_blatt"].ToString())
                                        {
                                            string s3 = "update cadimport set cad_entity_text = '" + SqlText(rb["cad_entity_text"]) + "' where cad_object_handle = '"
                                                        + SqlText(rec["cad_object_handle"]) + "' and fsdraw_id = " + rec["fsdraw_id"].ToString();
                                            HelpClasses.RunUpdateCommand(s3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Marks that the database path was used. The stored procedure receives the
                        // drawing id, the handle, the current time and the user for each handle.
                        tabellfyllfor = true;
                        int retcode = 0;

                        cActiveConn.ActiveConn.NewStoredProcedureCommand("cad_util_gardeto.into_cadimport");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, v_fsdraw_id, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_cad_object_handle", "varchar2", 64, rc["cad_object_handle"].ToString(), "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "date_run", "date", 70, DateTime.Now, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsuser_code", "varchar2", 30, cStartData.JTUser, "In");
                        result = cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref retcode);
                        if (result != "OK")
                        {
                            throw new cDBException(result);
                        }
                    }

                    // Same stepping as in PerformScan, but the count is of handles. For example,
                    // 40 handles report 5 percent on the 4th handle, because 3/40 is 7.5 percent.
                    float percent_done = ((float)progress / (float)number_of_rows) * 100;        // 0 - 100
                    if (percent_done > progress_skala)
                    {
                        worker.ReportProgress(progress_skala);
                        progress_skala = progress_skala + 5;                         // 5 - 95
                    }
                    progress = progress + 1;
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            return tabellfyllfor;
        }

        #endregion IntoCadImport

        #region Analyze methodes

        /// <summary>
        /// Measures the overlap of two net-area polygons and records it on the first one. The area
        /// of the geometric intersection is computed in the database with SDO_GEOM, using a
        /// tolerance of 0.001.
        /// </summary>
        private void AnalyzeOverlap(string v_a_handle, string v_b_handle)
        {
            double room_geom_overlap;
            double unit_value;
            string err_text = "";
            double overlap_area = 0;
            string message_text = "";
            int action_flag = 0;

            room_geom_overlap = Convert.ToDouble(rec_cadrule["room_geom_overlap"]);
            string sqlstmt = "select SDO_GEOM.SDO_AREA( (SDO_GEOM.SDO_INTERSECTION((select geometry from cadimport where cad_object_handle = '"
                           + SqlText(v_a_handle) + "' and fsdraw_id = " + v_fsdraw_id + "), (select geometry from cadimport where cad_object_handle = '"
                           + SqlText(v_b_handle) + "' and fsdraw_id = " + v_fsdraw_id + "), 0.001)), 0.001) from dual";
            overlap_area = HelpClasses.GetDBDouble(sqlstmt);
            unit_value = HelpClasses.GetDBDouble("select cad_drawing_unit from fsdraw where fsdraw_id = " + v_fsdraw_id);
            // The unit label depends on the fsdraw unit: 1 gives " m2", 0.001 gives " mm2", and
            // any other value gives a fixed text.
            if (unit_value == 1)
            {
                err_text = " m2";
            }
            else if (unit_value == 0.001)
            {
                err_text = " mm2";
            }
            else
            {
                err_text = " ukjent enhet";
            }

            // An overlap above the tolerance leaves action_flag 0, which takes the else branch
            // below and marks F1.11A. An overlap within the tolerance sets -1 and keeps the
            // polygon importable. For example, with a tolerance of 0.50, an overlap of 0.20 takes
            // the first branch and 1.30 takes the second.
            if (overlap_area > room_geom_overlap)
            {
                message_text = "Arealobjekt " + v_a_handle + ", overlapper arealobjekt " + v_b_handle + " med " + overlap_area.ToString("0.00")
                                        + " " + err_text + ", som er mer enn akseptert toleranse på " + room_geom_overlap.ToString("0.00") + " mm2. ";
                action_flag = 0;
            }
            else
            {
                message_text = "Arealobjekt " + v_a_handle + ", overlapper arealobjekt " + v_b_handle + " med "
                                          + overlap_area.ToString("0.00") + " " + err_text
                                          + ", som er mindre enn akseptert toleranse på " + room_geom_overlap.ToString("0.00") + " mm2. ";         //F 1.11
                action_flag = -1;
            }

            if (action_flag != 0)
            {
                // The message is appended and cut to 255 characters, and overlap_area is added to
                // its gardetoNvl value of 0. A polygon that overlaps two neighbours therefore ends
                // with the sum of both overlaps. The number is formatted with the invariant
                // culture because it is pasted into the SQL.
                string s1 = "update cadimport set message_txt = substr(message_txt || '" + SqlText(message_text)
                                + "', 1, 255), action_flag = " + action_flag + ", overlap_area = "
                                + gardetoDBC.gardetoNvl("overlap_area", "0") + " + " + overlap_area.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where fsdraw_id = "
                                + v_fsdraw_id + " and cad_object_handle = '" + SqlText(v_a_handle) + "'";
                int retcode = 0;
                cActiveConn.ActiveConn.NewUpdateCommand(s1);
                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);

                string s2 = "update cadimport set status_code = status_code||'I '"
                                + " where fsdraw_id = "
                                + v_fsdraw_id + " and cad_object_handle = '" + SqlText(v_a_handle) + "' and status_code not like '%I%' and status_code not like '%F%'";
                int retcode2 = 0;
                cActiveConn.ActiveConn.NewUpdateCommand(s2);
                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode2);
            }
            else
            {
 
                // Beyond the tolerance: the message gets a hint to check the snapped vertices, the
                // status gets F1.11A, action_flag becomes 0 so ImportRooms skips the polygon, and
                // the overlap is bound as a parameter.
                string s1 = "update cadimport set message_txt = substr(message_txt|| '" + SqlText(message_text)
                                + "' " + "|| '" + "Sjekk knekkpunkter i nettoarealpolygonet for unøyaktig innsett (snap). " + "', 1, 255), action_flag = 0, status_code = status_code||'F1.11A ', overlap_area = "
                                + gardetoDBC.gardetoNvl("overlap_area", "0") + " + ? where fsdraw_id = "
                                + v_fsdraw_id + " and cad_object_handle = '" + SqlText(v_a_handle) + "'";

                int retcode = 0;
                cActiveConn.ActiveConn.NewUpdateCommand(s1);
                cActiveConn.ActiveConn.NewParameterValue("Update", "overlap_area", "double", 0, overlap_area);
                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
            }
        }

        /// <summary>
        /// Returns the handles and texts of the room texts on v_layer and of the blocks named
        /// v_blockname whose geometry lies inside the given polygon. The self-join on cadimport
        /// finds the polygon, and the spatial test follows the provider: STWithin on SQL Server,
        /// SDO_RELATE with mask=inside elsewhere.
        /// </summary>
        private DataTable RoomHandles(string v_layer, string v_blockname, string cad_object_handle)
        {
            string sqlstmt = "select b.cad_object_handle, b.cad_entity_text " +
                             "from cadimport a, cadimport b where a.fsdraw_id = b.fsdraw_id and a.fsdraw_id = "
                            + v_fsdraw_id + " and a.cad_object_handle = '"
                            + SqlText(cad_object_handle) + "' and ((b.cad_entity_type = 'TEXT_SLINE' and b.cad_entity_layer = '"
                            + SqlText(v_layer) + "') or (b.cad_entity_type = 'BLOCK' and b.blockname = '"
                            + SqlText(v_blockname) + "')) and " + ((cStartData.DBProvider == "SQLServer") ? "b.geometry.STWithin(a.geometry) = 1" : "SDO_RELATE(b.geometry, a.geometry, 'mask=inside')='TRUE'");
            DataTable tabell = new DataTable();
            string result = cActiveConn.ActiveConn.GetDataTable(ref tabell, sqlstmt);
            if (result != "OK")
            {
                throw new cDBException(result);
            }
            return tabell;
        }

        /// <summary>
        /// Lists the polygons that more than one text on v_layer, or more than one room block,
        /// points at through ref_object_handle. Each row carries a fixed err_msg column.
        /// </summary>
        private DataTable RoomDuplicates(string v_layer)
        {
            string sqlstmt = "select ref_object_handle, 'Det er flere romblocker eller rombeskrivelser innenfor samme rompolygon. ' as err_msg from cadimport where fsdraw_id = "
                           + v_fsdraw_id + " and ((cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                           + v_layer + "') or (cad_entity_type = 'BLOCK' and blockname = '"
                           + rec_cadrule["room_block_name"].ToString() + "')) and ref_object_handle is not null group by ref_object_handle having count(*) > 1";
            DataTable tabell = new DataTable();
            string result = cActiveConn.ActiveConn.GetDataTable(ref tabell, sqlstmt);
            if (result != "OK")
            {
                throw new cDBException(result);
            }
            return tabell;
        }

        /// <summary>
        /// Reads cadscan rather than cadimport. DISTINCT collapses the one-row-per-vertex layout,
        /// and the copies made per parent row, into one handle each. The gardetoNvl-wrapped area
        /// must be non-zero, which keeps out polylines without area.
        /// </summary>
        private DataTable GetPolyLines(string v_layer)
        {
            string sqlstmt = "select distinct(cad_object_handle) from cadscan where cad_entity_layer = '"
                           + v_layer + "' and cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and "
                           + gardetoDBC.gardetoNvl("cad_entity_area", "0")
                           + " <> 0 and fsdraw_id = "
                           + v_fsdraw_id;
            DataTable tabell = new DataTable();
            string result = cActiveConn.ActiveConn.GetDataTable(ref tabell, sqlstmt);
            if (result != "OK")
            {
                throw new cDBException(result);
            }
            return tabell;
        }

        /// <summary>
        /// Finds room codes of this building that are registered on another floor and also appear
        /// in this drawing. Texts come from cadimport, and block room codes come from the room-code
        /// attribute of room blocks in cadscan; the room_ident_type test decides which of the two
        /// is searched.
        /// </summary>
        private DataTable GetNotUniqueRoomsNumbersInBuilding()
        {
            string sqlstmt = "select probldrom_code as cad_entity_text, 'Romnummeret allerede registrert i en annen etasje i samme bygning. ' as err_msg from probldrom where probld_code = '"
                           + v_probld_code + "' and probldfloor_code <> '"
                           + v_probldfloor_code + "' and probldrom_code in ( select cad_entity_text from cadimport where cad_entity_layer = '"
                           + rec_cadrule["room_code_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '"
                           + room_ident_type + "' in ('T', 'TB') and fsdraw_id = "
                           + v_fsdraw_id + " union all select a.cad_entity_text from cadscan a, cadscan b where a.cad_object_handle = b.cad_object_handle and a.fsdraw_id = b.fsdraw_id and a.cad_entity_type = 'BLOCK_ATTRIB' and a.cad_entity_attrib = '"
                           + rec_cadrule["room_code_blatt"].ToString() + "' and b.cad_entity_type = 'BLOCK' and b.cad_entity_text = '"
                           + rec_cadrule["room_block_name"].ToString() + "' and '"
                           + room_ident_type + "' in ('B', 'TB') and a.fsdraw_id = "
                           + v_fsdraw_id + ")";
            DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }
            return tabell;
        }

        /// <summary>
        /// Finds room numbers used more than once in this drawing, counted once among room-code
        /// texts and once among room-code attributes of room blocks. Both queries read cadscan and
        /// return the same err_msg.
        /// </summary>
        private DataTable GetNotUniqueRoomNumbersInDrawing()
        {
            string sqlstmt = "select cad_entity_text, 'Romnummeret er ikke unikt i etasjen (tegningen). ' as err_msg from cadscan where cad_entity_layer = '"
                           + rec_cadrule["room_code_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and '"
                           + room_ident_type + "' in ('T', 'TB') and fsdraw_id = "
                           + v_fsdraw_id + " group by cad_entity_text having count(*) > 1 union all select a.cad_entity_text, 'Romnummeret er ikke unikt i etasjen (tegningen). ' as err_msg from cadscan a, cadscan b where a.cad_object_handle = b.cad_object_handle and a.fsdraw_id = b.fsdraw_id and a.cad_entity_type = 'BLOCK_ATTRIB' and a.cad_entity_attrib = '"
                           + rec_cadrule["room_code_blatt"].ToString() + "' and b.cad_entity_type = 'BLOCK' and b.cad_entity_text = '"
                           + rec_cadrule["room_block_name"].ToString() + "' and '" + room_ident_type + "' in ('B', 'TB') and a.fsdraw_id = "
                           + v_fsdraw_id + " group by a.cad_entity_text having count(*) > 1";
            DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }
            return tabell;
        }

        /// <summary>
        /// On providers other than SQL Server, returns pairs of polygons with non-zero area on the
        /// same layer that interact beyond just touching. It takes the ANYINTERACT pairs and
        /// removes those that the TOUCH query also returns.
        /// </summary>
        private DataTable FindOverlappingGeometry(string v_layer)
        {
            if (cStartData.DBProvider != "SQLServer")
            {
                // The join only requires the two handles to differ, so each overlapping pair
                // appears twice, as (A,B) and (B,A). That lets each polygon of the pair receive
                // its own message.
                string sqlstmt = "select a.cad_object_handle as a_handle, b.cad_object_handle as b_handle from cadimport a, cadimport b where "
                                + " a.fsdraw_id = " + v_fsdraw_id + " and b.fsdraw_id = " + v_fsdraw_id
                                + " and a.cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and a.cad_entity_layer = '"
                                + v_layer + "' and b.cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and b.cad_entity_layer = '"
                                + v_layer + "' and a.cad_object_handle <> b.cad_object_handle and "
                                + gardetoDBC.gardetoNvl("a.cad_entity_area", "0")
                                + " <> 0 and "
                                + gardetoDBC.gardetoNvl("b.cad_entity_area", "0")
                                + " <> 0 and SDO_RELATE(b.geometry, a.geometry, 'mask=ANYINTERACT')='TRUE' ";
                string sqlstmt2 = "select a.cad_object_handle as a_handle, b.cad_object_handle as b_handle from cadimport a, cadimport b where "
                                 + " a.fsdraw_id = " + v_fsdraw_id + " and b.fsdraw_id = " + v_fsdraw_id
                                 + " and a.cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and a.cad_entity_layer = '"
                                 + v_layer + "' and b.cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and b.cad_entity_layer = '"
                                 + v_layer + "' and a.cad_object_handle <> b.cad_object_handle and "
                                 + gardetoDBC.gardetoNvl("a.cad_entity_area", "0")
                                 + " <> 0 and "
                                 + gardetoDBC.gardetoNvl("b.cad_entity_area", "0")
                                 + " <> 0 and SDO_RELATE(b.geometry, a.geometry, 'mask=TOUCH')='TRUE'";

                DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
                DataTable tabell2 = HelpClasses.GetDataTable(sqlstmt2);

                DataTable result_tabell = tabell.Clone();
                foreach (DataRow rt in tabell.Rows)
                {
                    // DataTable.Select uses its own expression syntax with '...' literals, so
                    // handles are quoted with SqlText. For example, two rooms that share only an
                    // edge appear in both result sets and are dropped; two that overlap appear
                    // only in the first and are kept.
                    if (tabell2.Select("a_handle = '" + SqlText(rt["a_handle"]) + "' and b_handle = '" + SqlText(rt["b_handle"]) + "'").Length == 0)
                    {
                        DataRow r = result_tabell.NewRow();
                        r["a_handle"] = rt["a_handle"];
                        r["b_handle"] = rt["b_handle"];
                        result_tabell.Rows.Add(r);
                    }
                }
                if (HelpClasses.ResultMessage != "OK") { throw new cDBException(HelpClasses.ResultMessage); }
                return result_tabell;
            }
            // On SQL Server an empty table without columns is returned, so no overlap is checked
            // there.
            return new DataTable();
        }

        private DataTable GetRoomNumberForDuplicateRoomnumbersInBld()
        {
            string sqlstmt = "select cad_object_handle, ref_object_handle, cad_entity_text, 'Det er flere romnummer innenfor samme rompolygon. ' as err_msg from cadimport where fsdraw_id = "
                           + v_fsdraw_id + " and ((cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                           + rec_cadrule["room_code_layer"].ToString() + "') or (cad_entity_type = 'BLOCK' and blockname = '"
                           + rec_cadrule["room_block_name"].ToString() + "')) and ref_object_handle is not null and cad_entity_text in (select probldrom_code from probldrom where probld_code = '"
                           + v_probld_code + "' and probldfloor_code = '"
                           + v_probldfloor_code + "')";
            DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }
            return tabell;
        }

        /// <summary>
        /// The short form only points the found texts or blocks back at the polygon and leaves the
        /// polygon's own text unchanged.
        /// </summary>
        private void UpdateRefHandles(string v_layer, string block_name, string cad_object_handle)
        {
            UpdateRefHandles(v_layer, block_name, cad_object_handle, false, true);
        }

        /// <summary>
        /// Links a polygon with the texts or blocks found inside it. With b_entity, the polygon
        /// takes the found text and handle, so if several lie inside, the last row read wins. With
        /// b_ref, each found item gets the polygon's handle as ref_object_handle. Both updates set
        /// action_flag -1, which keeps the rows importable.
        /// </summary>
        private void UpdateRefHandles(string v_layer, string block_name, string cad_object_handle, bool b_entity, bool b_ref)
        {
            DataTable tab = RoomHandles(v_layer, block_name, cad_object_handle);
            foreach (DataRow rt in tab.Rows)
            {
                if (b_entity)
                {
                    string s1 = "update cadimport set cad_entity_text = '" + SqlText(rt["cad_entity_text"]) + "', ref_object_handle = '"
                             + SqlText(rt["cad_object_handle"]) + "', action_flag = -1 where fsdraw_id = " + v_fsdraw_id + " and cad_object_handle = '"
                             + SqlText(cad_object_handle) + "'";
                    HelpClasses.RunUpdateCommand(s1);
                }

                if (b_ref)
                {
                    string s2 = "update cadimport set ref_object_handle = '" + SqlText(cad_object_handle) + "', action_flag = -1 where fsdraw_id = " + v_fsdraw_id + " and cad_object_handle = '"
                              + SqlText(rt["cad_object_handle"]) + "'";
                    HelpClasses.RunUpdateCommand(s2);
                }
            }
        }

        /// <summary>
        /// For every net-area polygon with non-zero area, the room code is linked both ways first,
        /// which gives the polygon its room number. Descriptions, classes, class types and
        /// specifications are then only pointed back at the polygon. Errors are shown here, and
        /// AnalyzeDrawing carries on with the next step.
        /// </summary>
        private void UpdateRefHandlesForRooms()
        {
            try
            {
                if (rec_cadrule["room_nta_layer"].ToString().Length > 0)
                {
                    DataTable tab = GetPolyLines(rec_cadrule["room_nta_layer"].ToString());
                    foreach (DataRow rt in tab.Rows)
                    {
                        if ((rec_cadrule["room_code_layer"].ToString().Length > 0)
                           || (rec_cadrule["room_block_name"].ToString().Length > 0))
                        {
                            // Runs when either a code layer or a room block name is configured,
                            // since a room can be identified by text, by block, or by both.
                            UpdateRefHandles(rec_cadrule["room_code_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString(), true, true);
                        }

                        if ((rec_cadrule["room_astrspec_cap_unit_layer"].ToString().Length > 0)
                            || (rec_cadrule["room_spec_block_name"].ToString().Length > 0))
                        {
                            // The specification layer is linked once with the specification block
                            // name and again further down with the room block name.
                            UpdateRefHandles(rec_cadrule["room_astrspec_cap_unit_layer"].ToString(), rec_cadrule["room_spec_block_name"].ToString(), rt["cad_object_handle"].ToString());
                        }

                        if ((rec_cadrule["room_desc_layer"].ToString().Length > 0)
                            || (rec_cadrule["room_block_name"].ToString().Length > 0))
                        {
                            UpdateRefHandles(rec_cadrule["room_desc_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString());
                        }

                        if ((rec_cadrule["room_astcls_layer"].ToString().Length > 0)
                            || (rec_cadrule["room_block_name"].ToString().Length > 0))
                        {
                            UpdateRefHandles(rec_cadrule["room_astcls_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString());
                        }

                        if ((rec_cadrule["room_astclstype_layer"].ToString().Length > 0)
                            || (rec_cadrule["room_block_name"].ToString().Length > 0))
                        {
                            UpdateRefHandles(rec_cadrule["room_astclstype_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString());
                        }

                        if ((rec_cadrule["room_astrspec_cap_unit_layer"].ToString().Length > 0)
                             || (rec_cadrule["room_block_name"].ToString().Length > 0))
                        {
                            UpdateRefHandles(rec_cadrule["room_astrspec_cap_unit_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString());
                        }
                    }
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Lease polygons take the room-code text inside them but do not repoint it (b_ref is
        /// false). The texts keep referring to the net-area polygon, while ImportRooms later finds
        /// the lease polygon by matching its cad_entity_text.
        /// </summary>
        private void UpdateRefHandlesForRentalAreas()
        {
            try
            {
                if (rec_cadrule["room_lease_layer"].ToString().Length > 0)
                {
                    DataTable tab = GetPolyLines(rec_cadrule["room_lease_layer"].ToString());
                    foreach (DataRow rt in tab.Rows)
                    {
                        if (rec_cadrule["room_code_layer"].ToString().Length > 0)
                        {
                            UpdateRefHandles(rec_cadrule["room_code_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), rt["cad_object_handle"].ToString(), true, false);
                        }
                    }
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Flags open polylines on the net-area and lease layers with F1.01 and F1.01B. Setting
        /// action_flag to 0 removes them from import, because ImportRooms only selects rows with a
        /// non-zero action_flag.
        /// </summary>
        private void UpdateMessagesForNotClosedPolyLines()
        {
            string s1 = "update cadimport set message_txt = substr(message_txt || 'Rommets nettoareal polygon er ikke lukket (POLYLINE_OPEN). ', 1, 255), action_flag = 0, status_code = status_code || 'F1.01 ' where cad_entity_layer = '"
                      + rec_cadrule["room_nta_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_OPEN' and fsdraw_id = "
                      + v_fsdraw_id;

            string s2 = "update cadimport set message_txt = substr(message_txt || 'Rommets leiearel (bruttoareal) polygon er ikke lukket (POLYLINE_OPEN). ', 1, 255), action_flag = 0, status_code = status_code || 'F1.01B ' where cad_entity_layer = '"
                      + rec_cadrule["room_lease_layer"].ToString() + "' and cad_entity_type = 'POLYLINE_OPEN' and fsdraw_id = "
                      + v_fsdraw_id;
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);

            int retcode2 = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s2);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode2);
        }

        /// <summary>
        /// Passes an error code from texts and blocks to the polygons they point at. The LIKE test
        /// also matches longer codes, so '%F1.08%' catches the block code F1.08B as well. Messages
        /// are appended and cut to 255 characters.
        /// </summary>
        private void UpdateMessagesForOrgPolyLines(string s_errmsg, string s_errcode)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt || '" + s_errmsg
                        + " ', 1, 255), action_flag = 0, status_code = status_code || '" + s_errcode
                        + " ' where cad_entity_type in ('POLYLINE_OPEN', 'POLYLINE_CLOSED') and cad_object_handle in (select ref_object_handle from cadimport where fsdraw_id = "
                        + v_fsdraw_id + " and status_code like '%" + s_errcode + "%') and fsdraw_id = "
                        + v_fsdraw_id;
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        private void UpdateMessagesForRoomsDup()
        {
            string s1 = "update cadimport set message_txt = substr(message_txt || 'Duplikate egenskapsverdier til rommet. Fjern overflødige beskrivelsestekster, eller blocker. ', 1, 255), action_flag = 0, status_code = status_code || 'F1.10 ' where cad_entity_type in ('POLYLINE_OPEN', 'POLYLINE_CLOSED') and cad_object_handle in (select ref_object_handle from cadimport where fsdraw_id = "
                        + v_fsdraw_id + " and status_code like '%F1.10%') and fsdraw_id = "
                        + v_fsdraw_id;
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        /// <summary>
        /// Marks every text or block that points at the given polygon with the message and code,
        /// and sets their action_flag to 0.
        /// </summary>
        private void UpdateMessagesForRoomDuplicates(string s_errmsg, string s_errcode, string s_ref_object_handle)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt || '" + s_errmsg
                        + " ', 1, 255), action_flag = 0, status_code = status_code || '" + s_errcode
                        + " ' where ref_object_handle = '" + SqlText(s_ref_object_handle) + "' and fsdraw_id = "
                        + v_fsdraw_id;
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        /// <summary>
        /// Marks the room-code texts with the given room number using s_errcode, and the room
        /// blocks whose room-code attribute in cadblock equals it using s_errcode plus "B". Only
        /// when the two update return codes add up to zero are copies of the matching scan entities
        /// inserted through InsertMissingEntitiesForExistingRooms.
        /// </summary>
        private void UpdateMessagesForNotUniqueRooms(string s_errmsg1, string s_errmsg2, string s_errmsg3, string s_errcode, string s_entity_text)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt || '" + s_errmsg1
                        + " ', 1, 255), action_flag = 0, status_code = status_code || '" + s_errcode
                        + " ' where cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                        + rec_cadrule["room_code_layer"].ToString() + "' and cad_entity_text = '"
                        + SqlText(s_entity_text) + "' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = "
                        + v_fsdraw_id;
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);

            string s2 = "update cadimport set message_txt = substr(message_txt|| '" + s_errmsg2
                        + " ', 1, 255), action_flag = 0, status_code = status_code || '" + s_errcode + "B"
                        + " ' where cad_entity_type = 'BLOCK' and blockname = '" + rec_cadrule["room_block_name"].ToString()
                        + "' and cad_object_handle in (select cad_object_handle from cadblock where "
                        + " fsdraw_id = " + v_fsdraw_id + " and "
                        + " cad_entity_attrib = '" + rec_cadrule["room_code_blatt"].ToString()
                        + "' and cad_entity_text = '"
                        + SqlText(s_entity_text) + "') and '" + room_ident_type + "' in ('B', 'TB') and fsdraw_id = "
                        + v_fsdraw_id;
            int retcode2 = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s2);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode2);

            if (retcode + retcode2 == 0)
            {
                InsertMissingEntitiesForExistingRooms(room_ident_type, s_entity_text, s_errmsg3, s_errcode);
            }
        }

        /// <summary>
        /// Appends the overlap message with a snap hint, adds F1.11B and sets action_flag to 0 for
        /// the first handle of a lease-polygon pair. Because pairs come in both orders, both
        /// polygons are marked.
        /// </summary>
        private void UpdateMessagesForLeiearealOverlap(string s_cad_entity_handle, string r_msgtxt)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt|| '" + r_msgtxt
                        + "' " + "|| '" + "Sjekk knekkpunkter i leiearealpolygonet for unøyaktig innsett (snap). " + "', 1, 255), action_flag = 0, status_code = status_code||'F1.11B '"
                        + " where fsdraw_id = "
                        + v_fsdraw_id + " and cad_object_handle = '" + SqlText(s_cad_entity_handle) + "'";
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        /// <summary>
        /// Marks texts on v_layer and blocks named v_blockname that no polygon claimed, meaning
        /// ref_object_handle was left null by UpdateRefHandles. The code is appended with a
        /// trailing space, so several codes can build up in status_code.
        /// </summary>
        private void UpdateEntitiesWithoutPolygon(string v_layer, string v_blockname, string r_msgtxt, string s_statuscode)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt|| '" + r_msgtxt
                        + "', 1, 255), action_flag = 0, status_code = status_code|| '" + s_statuscode + " "
                        + "' where fsdraw_id = " + v_fsdraw_id
                        + " and ((cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                        + v_layer + "') or (cad_entity_type = 'BLOCK' and blockname = '"
                        + v_blockname + "')) and ref_object_handle is null";
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        /// <summary>
        /// Marks net-area objects whose handle no room-code text or room block points at, using the
        /// code and room block names from the rule row.
        /// </summary>
        private void UpdatePolygonsWithoutNumbers(string v_layer, string v_blockname, string r_msgtxt, string s_statuscode)
        {
            string s1 = "update cadimport set message_txt = substr(message_txt|| '" + r_msgtxt
                        + "', 1, 255), action_flag = 0, status_code = status_code|| '" + s_statuscode + " "
                        + "' where fsdraw_id = " + v_fsdraw_id + " and cad_object_handle in ( select cad_object_handle from cadimport where fsdraw_id = "
                        + v_fsdraw_id + " and cad_entity_layer = '" + rec_cadrule["room_nta_layer"].ToString() + "') "
                        + " and cad_object_handle not in ( select ref_object_handle from cadimport where fsdraw_id = " + v_fsdraw_id
                        + " and ((cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                        + rec_cadrule["room_code_layer"].ToString() + "') or (cad_entity_type = 'BLOCK' and blockname = '"
                        + rec_cadrule["room_block_name"].ToString() + "')))";
            int retcode = 0;
            cActiveConn.ActiveConn.NewUpdateCommand(s1);
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
        }

        /// <summary>
        /// Inserts cadimport rows for the scan entities that carry the given room number, either as
        /// room-code texts or as room blocks whose room-code attribute matches. Each row gets the
        /// error code and a message cut to 255 characters. Text rows carry err_msg and block rows a
        /// fixed message. The text is written to both blockname and cad_entity_text.
        /// </summary>
        private void InsertMissingEntitiesForExistingRooms(string room_ident_type, string cad_entity_text, string err_msg, string err_code)
        {
            string sqlstmt = "select cadscan.*, '" + err_msg + "' as err_msg from cadscan where cad_entity_layer = '"
                           + rec_cadrule["room_code_layer"].ToString() + "' and cad_entity_type = 'TEXT_SLINE' and cad_entity_text = '"
                           + SqlText(cad_entity_text) + "' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = "
                           + v_fsdraw_id + " union all select b.*, 'Romnummeret er ikke unikt i etasjen (tegningen). ' as err_msg from cadscan a, cadscan b where a.cad_object_handle = b.cad_object_handle and a.fsdraw_id = b.fsdraw_id and a.cad_entity_type = 'BLOCK_ATTRIB' and a.cad_entity_attrib = '"
                           + rec_cadrule["room_code_blatt"].ToString() + "' and b.cad_entity_type = 'BLOCK' and b.cad_entity_text = '"
                           + rec_cadrule["room_block_name"].ToString() + "' and a.cad_entity_text = '" + SqlText(cad_entity_text) + "' and '"
                           + room_ident_type + "' in ('B', 'TB') and a.fsdraw_id = " + v_fsdraw_id;

            DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }

            foreach (DataRow rst in tabell.Rows)
            {
                string s1 = "insert into cadimport (fsdraw_id, cad_object_handle, cad_entity_type, cad_entity_layer, blockname, cad_entity_text, cad_entity_area, "
                            + "cad_entity_length, date_run, fsuser_code, status_code, message_txt) values ("
                            + v_fsdraw_id + ", '" + SqlText(rst["cad_object_handle"]) + "', '"
                            + SqlText(rst["cad_entity_type"]) + "',  '" + SqlText(rst["cad_entity_layer"]) + "', '" + SqlText(rst["cad_entity_text"]) + "', "
                            + " '" + SqlText(rst["cad_entity_text"]) + "',  "
                            + (rst["cad_entity_area"].ToString().Length > 0 ? Convert.ToString(rst["cad_entity_area"], System.Globalization.CultureInfo.InvariantCulture) : "0") + ", "
                            + (rst["cad_entity_length"].ToString().Length > 0 ? Convert.ToString(rst["cad_entity_length"], System.Globalization.CultureInfo.InvariantCulture) : "0") + ", "
                            + " sysdate, user, '" + err_code + "', substr('" + SqlText(rst["err_msg"]) + "', 1, 255))";

                HelpClasses.RunInsertCommand(s1);
            }
        }

        private void GetRoomNumberFromExistingRooms()
        {
        }

        private void SetInternalIDS()
        {
            worker.ReportProgress(280);
            string sqlstmt = "select cad_object_handle, ref_object_handle, cad_entity_layer, internal_id from cadimport where fsdraw_id = " + v_fsdraw_id
                           + " and " + gardetoDBC.gardetoNvl("internal_id", "0") + " > 0";

            DataTable tabell = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }

            foreach (DataRow r in tabell.Rows)
            {
                string message_text = "";
                int internal_id = (r["internal_id"].ToString().Length > 0) ? Convert.ToInt32(r["internal_id"]) : 0;
                // feil 8192
                if ((internal_id & 8192) != 0)
                {
                    message_text = ", rompolygonet mangler romnummer";
                }

                // feil 4096
                if ((internal_id & 4096) != 0)
                {
                    message_text = ", romnummeret ligger ikke innenfor et rompolygon" + message_text;
                }

                // feil 1024
                if ((internal_id & 1024) != 0)
                {
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_nta_layer"].ToString())
                    {
                        message_text = ", rommets nettoareal polygon overlapper et annet" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_lease_layer"].ToString())
                    {
                        message_text = ", rommets leieareal polygon overlapper et annet" + message_text;
                    }
                }

                // feil 512
                if ((internal_id & 512) != 0)
                {
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_nta_layer"].ToString())
                    {
                        message_text = ", rommets nettoareal polygon er identifisert med flere romnummer" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_lease_layer"].ToString())
                    {
                        message_text = ", rommets leieareal polygon er identifisert med flere romnummer" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_code_layer"].ToString())
                    {
                        message_text = ", romnummeret er ett av flere innenfor samme rompolygon" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_desc_layer"].ToString())
                    {
                        message_text = ", rombeskrivelsen er en av flere innenfor samme rompolygon" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_astcls_layer"].ToString())
                    {
                        message_text = ", romfunksjonen er en av flere innenfor samme rompolygon" + message_text;
                    }
                    if (r["cad_entity_layer"].ToString() == rec_cadrule["room_astclstype_layer"].ToString())
                    {
                        message_text = ", romfunksjonstypen er en av flere innenfor samme rompolygon" + message_text;
                    }
                }

                // feil 256
                if ((internal_id & 256) != 0)
                {
                    message_text = ", romnummeret er benyttet flere ganger i denne etasjen. Romnummer må være unike i bygningen" + message_text;
                    string s1 = "update cadimport set action_flag = 0, internal_id = internal_id + 256, status_code = 'F 1.15'"
                              + " where fsdraw_id = " + v_fsdraw_id +
                              " and cad_object_handle = '" + SqlText(r["ref_object_handle"]) + "'";
                    int retcode = 0;
                    cActiveConn.ActiveConn.NewUpdateCommand(s1);
                    cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
                }

                // feil 128
                if ((internal_id & 128) != 0)
                {
                    string s1 = "update cadimport set action_flag = 0, "
                                  + "message_txt = substr('Feil, romnummeret er allerede benyttet i en annen etasje i denne bygningen. Romnummer må være unike i bygningen',"
                                  + " 1, 255),internal_id = internal_id + 128, status_code = 'F 1.16'"
                                  + " where fsdraw_id = " + v_fsdraw_id +
                                  " and cad_object_handle = '" + SqlText(r["ref_object_handle"]) + "'";
                    int retcode = 0;
                    cActiveConn.ActiveConn.NewUpdateCommand(s1);
                    cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
                }
            }
        }

        private void SetMessagesForRooms()
        {
        }

        /// <summary>
        /// Finds the rooms of the current building and floor whose code no linked room text or room
        /// block carries. Each gets a status 'D' row on the net-area layer with action_flag -1,
        /// which is exactly what ImportRooms selects to delete or retire a room.
        /// </summary>
        private void FindRoomForDelete()
        {
            string sqlstmt = "select probldrom_code from probldrom where probld_code = '"
                           + v_probld_code + "' and probldfloor_code = '" + v_probldfloor_code
                           + "' and probldrom_code not in ( select cad_entity_text from cadimport where fsdraw_id = "
                           + v_fsdraw_id + " and ((cad_entity_type = 'TEXT_SLINE' and cad_entity_layer = '"
                           + rec_cadrule["room_code_layer"].ToString() + "') or (cad_entity_type = 'BLOCK' and blockname = '"
                           + rec_cadrule["room_block_name"].ToString() + "')) and ref_object_handle is not null)";

            DataTable datatable = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }

            foreach (DataRow r in datatable.Rows)
            {
                // A fresh sequence value is used as the handle, so each deletion row has its own
                // key in cadimport.
                int newSeqVal = HelpClasses.NextSequenceId("cadscan__cadscan_id");
                string c = newSeqVal.ToString();
                string s2 = "insert into cadimport (fsdraw_id, cad_object_handle, cad_entity_text, cad_entity_layer, date_run, fsuser_code, status_code, message_txt, action_flag)" +
                            " values (" + v_fsdraw_id + ", '" + c + "', '" + SqlText(r["probldrom_code"]) + "', '" + rec_cadrule["room_nta_layer"].ToString() + "', sysdate, user, 'D', 'Rom slettes fra databasen. Finnes ikke i tegning.', -1)";
                HelpClasses.RunInsertCommand(s2);
            }
        }

        /// <summary>
        /// Gives every floor-outline row the current floor code as text, status 'U' and action_flag
        /// -1. It also clears internal_id and sets a fixed message, so that UpdateBTAAreas picks
        /// the rows up on import.
        /// </summary>
        private void UpdateBTALayer()
        {
            if (rec_cadrule["floor_bta_layer"].ToString().Length > 0)
            {
                string s1 = "update cadimport set internal_id = 0, cad_entity_text = '"
                            + v_probldfloor_code + "', message_txt = substr('Etasjens bruttoareal oppdateres.', 1, 255), status_code = 'U', action_flag = -1 where cad_entity_layer = '"
                            + rec_cadrule["floor_bta_layer"].ToString() + "' and fsdraw_id = " + v_fsdraw_id;
                HelpClasses.RunUpdateCommand(s1);
            }
        }

        /// <summary>
        /// When room_bld_ident_type is set, splits each importable net-area text into building,
        /// floor and room codes following room_bld_ident_format, and stores the parts on the
        /// cadimport row. ImportRooms then prefers these columns over the current parent codes.
        /// </summary>
        private void UpdateRoomAndBuilding()
        {
            if (rec_cadrule["room_bld_ident_type"].ToString().Length > 0)
            {
                string s3 = "select ci.fsdraw_id, ci.cad_object_handle, ci.cad_entity_text from cadimport ci, cadrule cr, fsdraw fd where ci.cad_entity_layer = cr.room_nta_layer and ci.action_flag <> 0 and cr.cadrule_id = "
                          + "fd.cadrule_id and fd.fsdraw_id = ci.fsdraw_id and ci.fsdraw_id = " + v_fsdraw_id;

                DataTable dt = HelpClasses.GetDataTable(s3);
                if (HelpClasses.ResultMessage != "OK")
                {
                    throw new cDBException(HelpClasses.ResultMessage);
                }

                string sFormat = rec_cadrule["room_bld_ident_format"].ToString();

                int nbld = 0;
                int nfloor = 0;
                string sbld = null;
                string sfloor = null;
                if (sFormat.Length > 0)
                {
                    // Reads the format once. 'B' counts building characters and 'F' counts floor
                    // characters. The first other character after building digits becomes the
                    // separator for both parts. An 'R' after fixed-width floor digits sets an
                    // empty floor separator, which means split by count. A '%' counts as building
                    // until a separator is known.
                    for (int i = 0; i < sFormat.Length; i++)
                    {
                        // Example "BB-FF-RRR": two B's give nbld 2, then '-' sets both separators
                        // to "-". Example "BBFFRRR": the first F sets the building separator to
                        // "", and the first R sets the floor separator to "" with nfloor 2, so
                        // both parts are cut by length.
                        if (sFormat[i] == 'B' || (sFormat[i] == '%' && sbld == null)) { nbld++; }        // Bygg
                        else if (sFormat[i] == 'F' || (sFormat[i] == '%' && sfloor == null)) { if (sbld == null) { sbld = ""; } nfloor++; }   // Etg
                        else if (sFormat[i] == 'R' || (sFormat[i] == '%' && sbld != null)) { if (sbld == null) { sbld = ""; } if (sfloor == null && nfloor > 0) { sfloor = ""; } }
                        else { if (sbld == null) { sbld = sFormat[i].ToString(); } if (sfloor == null) { sfloor = sFormat[i].ToString(); } }
                    }
                }

                foreach (DataRow rt in dt.Rows)
                {
                    string sRef = rt["cad_entity_text"].ToString();
                    string sBld = "";
                    string sFloor = "";
                    string sRoom = "";
                    // With a separator, the building code is the text before its first occurrence.
                    // Without one, it is the first nbld characters. For example, "12-03-101" with
                    // format "BB-FF-RRR" gives building "12", leaving "03-101".
                    if (sbld != null)
                    {
                        // Bygg
                        if (sbld.Length > 0 && sRef.IndexOf(sbld) >= 0)
                        {
                            sBld = sRef.Substring(0, sRef.IndexOf(sbld));
                            sRef = sRef.Substring(sRef.IndexOf(sbld) + sbld.Length);
                        }
                        else if (sbld.Length == 0 && sRef.Length >= nbld)
                        {
                            sBld = sRef.Substring(0, nbld);
                            sRef = sRef.Substring(nbld);
                        }
                    }
                    // The floor is taken the same way from what remains, so "03-101" gives floor
                    // "03" and room "101". With format "BBFFRRR", the text "0203101" splits into
                    // "02", "03" and "101".
                    if (sfloor != null)
                    {
                        if (sfloor.Length > 0 && sRef.IndexOf(sfloor) >= 0)
                        {
                            sFloor = sRef.Substring(0, sRef.IndexOf(sfloor));
                            sRef = sRef.Substring(sRef.IndexOf(sfloor) + sfloor.Length);
                        }
                        else if (sfloor.Length == 0 && sRef.Length >= nfloor)
                        {
                            sFloor = sRef.Substring(0, nfloor);
                            sRef = sRef.Substring(nfloor);
                        }
                    }

                    sRoom = sRef;
                    string sSet = "";
                    if (sBld.Length > 0)
                    {
                        sSet = " probld_code = '" + SqlText(sBld) + "'";
                    }

                    if (sFloor.Length > 0)
                    {
                        if (sSet.Length > 0) { sSet = sSet + ","; }
                        sSet = sSet + " probldfloor_code = '" + SqlText(sFloor) + "'";
                    }

                    if (sRoom.Length > 0)
                    {
                        if (sSet.Length > 0) { sSet = sSet + ","; }
                        sSet = sSet + " probldrom_code = '" + SqlText(sRoom) + "'";
                    }

                    // Only non-empty parts are written, and a row with no parts is left as it is.
                    if (sSet.Length > 0)
                    {
                        HelpClasses.RunUpdateCommand("update cadimport set " + sSet + " where fsdraw_id = " + rt["fsdraw_id"].ToString()
                                                        + " and cad_object_handle = '" + SqlText(rt["cad_object_handle"]) + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Runs the analysis in the order it needs. The rows are built first, then polygons and
        /// texts are linked, then the per-entity checks run before the propagation to polygons.
        /// Rows still unmarked at the end become importable.
        /// </summary>
        private void AnalyzeDrawing()
        {
            worker.ReportProgress(120);
            // The return value is not used. On providers other than SQL Server, the stored
            // procedure called inside fills cadimport instead.
            InsertIntoCadImportFloor();

            worker.ReportProgress(130);
            UpdateRefHandlesForRooms();

            worker.ReportProgress(140);
            UpdateRefHandlesForRentalAreas();

            // Open polylines are flagged only when the rule's room_geom_closed holds "-1".
            if (rec_cadrule["room_geom_closed"].ToString() == "-1")
            {
                worker.ReportProgress(150);
                UpdateMessagesForNotClosedPolyLines();
            }

            worker.ReportProgress(160);
            // Each returned room number produces two messages, one for texts and one for blocks,
            // plus a short message for the copied entities, all with code F1.08.
            DataTable t = GetNotUniqueRoomsNumbersInBuilding();
            foreach (DataRow r in t.Rows)
            {
                UpdateMessagesForNotUniqueRooms(r["err_msg"].ToString() + " Finn et nytt ledig romnummer og erstatt teksten i tegningen.",
                                                r["err_msg"].ToString() + " Finn et nytt ledig romnummer og erstatt blockattributtverdien i tegningen.",
                                                "Romnummeret er ikke unikt i bygningen.",
                                                "F1.08", r["cad_entity_text"].ToString());
            }

            worker.ReportProgress(160);
            t = GetNotUniqueRoomNumbersInDrawing();
            foreach (DataRow r in t.Rows)
            {
                UpdateMessagesForNotUniqueRooms(r["err_msg"].ToString() + " Endre romnummertekstene slik at hvert rom blir unikt i tegningen.",
                                                r["err_msg"].ToString() + " Endre blockattributtverdien slik at hvert rom blir unikt i tegningen.",
                                                "Romnummeret er ikke unikt i etasjen (tegningen).",
                                                "F1.09", r["cad_entity_text"].ToString());
            }

            worker.ReportProgress(170);
            // Passes F1.08 and F1.09, together with their B variants through the LIKE match, from
            // the texts and blocks up to their polygons.
            UpdateMessagesForOrgPolyLines("Romnummeret i polygonet er ikke unikt i bygningen.", "F1.08");
            UpdateMessagesForOrgPolyLines("Romnummeret i polygonet er ikke unikt i tegningen.", "F1.09");
            DataTable dt;

            if (rec_cadrule["room_code_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(180);
                // Each configured layer reports its duplicates under its own code, F1.10A to
                // F1.10D. The F1.10 pass below matches all four with '%F1.10%'.
                dt = RoomDuplicates(rec_cadrule["room_code_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    UpdateMessagesForRoomDuplicates(r["err_msg"].ToString() + "Fjern de blocker eller tekster som ikke tilhører rompolygonet.",
                                                    "F1.10A", r["ref_object_handle"].ToString());
                }
            }

            if (rec_cadrule["room_desc_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(190);
                dt = RoomDuplicates(rec_cadrule["room_desc_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    UpdateMessagesForRoomDuplicates(r["err_msg"].ToString() + "Fjern overflødige rombeskrivelsestekster.",
                                                    "F1.10B", r["ref_object_handle"].ToString());
                }
            }

            if (rec_cadrule["room_astcls_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(200);
                dt = RoomDuplicates(rec_cadrule["room_astcls_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    UpdateMessagesForRoomDuplicates(r["err_msg"].ToString() + "Fjern overflødige romfunksjonstekster.",
                                                    "F1.10C", r["ref_object_handle"].ToString());
                }
            }

            if (rec_cadrule["room_astclstype_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(210);
                dt = RoomDuplicates(rec_cadrule["room_astclstype_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    UpdateMessagesForRoomDuplicates(r["err_msg"].ToString() + "Fjern overflødige romfunksjonstypetekster.",
                                                    "F1.10D", r["ref_object_handle"].ToString());
                }
            }
            
            // Sjekk beskrivelsestekster
            worker.ReportProgress(220);
            UpdateMessagesForOrgPolyLines("Duplikate egenskapsverdier til rommet. Fjern overflødige beskrivelsestekster, eller blocker.", "F1.10");

            if (rec_cadrule["room_nta_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(230);
                // Overlap checks return rows only on providers other than SQL Server, because
                // FindOverlappingGeometry is empty there.
                dt = FindOverlappingGeometry(rec_cadrule["room_nta_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    AnalyzeOverlap(r["a_handle"].ToString(), r["b_handle"].ToString());
                }
            }

            if (rec_cadrule["room_lease_layer"].ToString().Length > 0)
            {
                worker.ReportProgress(240);
                dt = FindOverlappingGeometry(rec_cadrule["room_lease_layer"].ToString());
                foreach (DataRow r in dt.Rows)
                {
                    UpdateMessagesForLeiearealOverlap(r["a_handle"].ToString(), "Rommets nettoareal/leieareal polygon overlapper et annet.");
                }
            }


            worker.ReportProgress(250);
            // Marks room codes and specification texts or blocks that lie outside every polygon,
            // with F1.13 and F1.13A.
            UpdateEntitiesWithoutPolygon(rec_cadrule["room_code_layer"].ToString(), rec_cadrule["room_block_name"].ToString(), "Romnummeret ligger ikke innenfor et rompolygon. Tegn et polygon rundt romnummeret. ", "F1.13");
            UpdateEntitiesWithoutPolygon(rec_cadrule["room_astrspec_cap_unit_layer"].ToString(), rec_cadrule["room_spec_block_name"].ToString(), "Romnavn/spesifikasjon ligger ikke innenfor et rompolygon. Tegn et polygon. ", "F1.13A");

            worker.ReportProgress(260);
            UpdatePolygonsWithoutNumbers(rec_cadrule["room_astrspec_cap_unit_layer"].ToString(), rec_cadrule["room_spec_block_name"].ToString(), "Rompolygonet mangler romnummer. Finn et ledig romnummer (i bygningen) og skriv det innenfor polygonet. ", "F1.14");

            worker.ReportProgress(290);
            UpdateBTALayer();

            worker.ReportProgress(295);
            // Must run after UpdateRefHandlesForRooms, because it reads the room numbers those
            // links copied onto the polygons.
            UpdateRoomAndBuilding();

            worker.ReportProgress(300);
            // Runs after the linking steps, so that only codes no linked text or block carries are
            // proposed for deletion.
            FindRoomForDelete();

            worker.ReportProgress(310);
            // Every row that still has no status code and a non-zero action_flag becomes 'I'. Rows
            // already marked 'U', 'D' or with an error code keep their status.
            string sqlstmt = "update cadimport set status_code = 'I', message_txt = substr('Oppdaterer databasen', 1, 255) where status_code is null and "
                             + gardetoDBC.gardetoNvl("action_flag", "0") + " <> 0 and fsdraw_id = "
                             + v_fsdraw_id;
            HelpClasses.RunUpdateCommand(sqlstmt);

        }

        /// <summary>
        /// Analyses the drawing once per parent row, either in C# or with the cad_util.analyze_cad
        /// procedure when UseDBForCADAnalyze is set. Each pass rebuilds cadimport, so after several
        /// parent rows the table reflects the last row's building and floor codes.
        /// </summary>
        public object PerformAnalyze()
        {
            string result = "OK";
            try
            {
                worker.ReportProgress(110);
                // Rejects identical net-area and lease layer names, including two empty names,
                // because the room and lease steps tell the polygons apart by layer.
                if (rec_cadrule["room_nta_layer"].ToString() == rec_cadrule["room_lease_layer"].ToString())
                {
                    throw new cDBException("Feil under analyse! Kan ikke benytte samme layer for både netto og leieareal");
                }

                foreach (DataRow r in parenttable.Rows)
                {
                    // Cancellation is checked before each parent row, and the stage returns "OK"
                    // with Cancel set.
                    if (worker.CancellationPending) { worker_events.Cancel = true; return result; }
                    if (r.Table.Columns.Contains("probld_code"))
                    {
                        v_probld_code = r["probld_code"].ToString();
                    }
                    if (r.Table.Columns.Contains("probldfloor_code"))
                    {
                        v_probldfloor_code = r["probldfloor_code"].ToString();
                    }
                    if (!cStartData.GetJTParameterBool("UseDBForCADAnalyze"))
                    {
                        AnalyzeDrawing();
                    }
                    else
                    {
                        int retcode = 0;
                        cActiveConn.ActiveConn.NewStoredProcedureCommand("cad_util.analyze_cad");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, v_fsdraw_id, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_probld_code", "varchar2", 16, v_probld_code, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_probldfloor_code", "varchar2", 8, v_probldfloor_code, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "date_run", "date", 70, DateTime.Now, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsuser_code", "varchar2", 30, cStartData.JTUser, "In");
                        result = cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref retcode);
                        if (result != "OK")
                        {
                            throw new cDBException(result);
                        }
                    }
                }

                if (worker.CancellationPending) { worker_events.Cancel = true; return result; }
                // 1000 is reported only after every parent row has been analysed without
                // cancellation.
                worker.ReportProgress(1000);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return result;
        }

        #endregion Analyze methodes

        #region Import methodes

        /// <summary>
        /// Copies the floor-outline area and perimeter into probldfloor for the floors whose
        /// fm_fsdraw_id is this drawing, then replaces the stored BTA geometry. Only rows with a
        /// non-zero action_flag count, which UpdateBTALayer set.
        /// </summary>
        private void UpdateBTAAreas()
        {
            if (rec_cadrule["floor_bta_layer"].ToString().Length > 0)
            {
                string s1 = "select probldfloor.probld_code, probldfloor.probldfloor_code, cadimport.cad_entity_area, cadimport.cad_entity_length, cadimport.cad_object_handle"
                          + " from cadimport, probldfloor where cadimport.fsdraw_id=probldfloor.fm_fsdraw_id and cadimport.action_flag <> 0 and cad"
                          + "import.cad_entity_type in ('POLYLINE_CLOSED', 'POLYLINE_OPEN') and cadimport.cad_entity_layer = '"
                          + rec_cadrule["floor_bta_layer"].ToString() + "' and cadimport.fsdraw_id = " + v_fsdraw_id;

                DataTable tabell = HelpClasses.GetDataTable(s1);
                if (HelpClasses.ResultMessage != "OK")
                {
                    throw new cDBException(HelpClasses.ResultMessage);
                }

                foreach (DataRow rt in tabell.Rows)
                {
                    if (rt["probld_code"].ToString().Length > 0 && rt["probldfloor_code"].ToString().Length > 0)
                    {
                        // The two ? parameters are bound in the same order as they appear, and a
                        // missing area or length is written as 0. delete_flag is reset to 0 for
                        // the floor.
                        string s2 = "update probldfloor set bta = ?, perimeter = ?, cad_object_handle = '" + SqlText(rt["cad_object_handle"])
                                    + "', delete_flag = 0 where probld_code = '" + SqlText(rt["probld_code"]) + "' and probldfloor_code = '"
                                    + SqlText(rt["probldfloor_code"]) + "'";
                        cActiveConn.ActiveConn.NewUpdateCommand(s2);
                        cActiveConn.ActiveConn.NewParameterValue("Update", "bta", "double", 0, (rt["cad_entity_area"].ToString().Length == 0 ? 0 : Convert.ToDouble(rt["cad_entity_area"])));
                        cActiveConn.ActiveConn.NewParameterValue("Update", "perimeter", "double", 0, (rt["cad_entity_length"].ToString().Length == 0 ? 0 : Convert.ToDouble(rt["cad_entity_length"])));
                        int retcode2 = 0;
                        cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode2);

                        // The old BTA geometry is deleted before the copy from cadimport, so each
                        // floor keeps one BTA geometry row per outline handle inserted. The copy
                        // is labelled with the current parent's building and floor codes.
                        string s3 = "delete from probldfloorgeom where probld_code = '" + SqlText(rt["probld_code"]) + "' and probldfloor_code = '"
                                  + SqlText(rt["probldfloor_code"]) + "' and geom_type = 'BTA'";
                        HelpClasses.RunDeleteCommand(s3);

                        string s4 = "insert into probldfloorgeom (probld_code, probldfloor_code, geom_type, cad_object_handle, cad_entity_type, cad_entity_layer, "
                                  + "cad_entity_area, cad_entity_length, last_updated, fsuser_code, geometry) (select '" + SqlText(v_probld_code) + "', '" + SqlText(v_probldfloor_code)
                                  + "', 'BTA', cad_object_handle, cad_entity_type, cad_entity_layer, cad_entity_area, cad_entity_length, date_run, fsuser_code, geometry from " +
                                  "cadimport where fsdraw_id = " + v_fsdraw_id + " and cad_object_handle = '" + SqlText(rt["cad_object_handle"]) + "')";
                        HelpClasses.RunInsertCommand(s4);
                    }
                }
            }
        }

        /// <summary>
        /// Creates missing room-class rows when the import rule allows it, using the room
        /// description as their description text. A class type is only created inside that same
        /// check, so its flag has no effect unless new classes are also allowed.
        /// </summary>
        private void ImportRomfunksjoner(string v_probldrom_name, string v_astcls_code, string v_astclstype_code)
        {
            if (rec_cadimprule["prop_astcls_new_flag"].ToString() == "-1" && v_astcls_code.Length > 0)
            {
                string s1 = "select count(*) from astcls where astcls_code = '" + SqlText(v_astcls_code) + "'";

                if (HelpClasses.GetDBInt(s1) == 0)
                {
                    string s2 = "insert into astcls (astcls_code, description) values ('" + SqlText(v_astcls_code) + "', '" + SqlText(v_probldrom_name) + "(Rombeskrivelse fra CAD tegning)')";
                    HelpClasses.RunInsertCommand(s2);
                }

                if (rec_cadimprule["prop_astcls_type_new_flag"].ToString() == "-1" && v_astclstype_code.Length > 0)
                {
                    string s3 = "select count(*) from astclstype where astcls_code = '" + SqlText(v_astcls_code) + "' and astclstype_code = '" + SqlText(v_astclstype_code) + "'";

                    if (HelpClasses.GetDBInt(s3) == 0)
                    {
                        string s4 = "insert into astclstype (astcls_code, astclstype_code, description) values ('" + SqlText(v_astcls_code) + "', '" + SqlText(v_astclstype_code) + "', '"
                                  + SqlText(v_probldrom_name) + "(Rombeskrivelse fra CAD tegning)')";
                        HelpClasses.RunInsertCommand(s4);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the class and class type on the room, matched by building and room code only. An
        /// empty code is written as ''.
        /// </summary>
        private void UpdateRoomDescriptions(string v_probldrom_code, string v_astcls_code, string v_astclstype_code)
        {
            string s1 = "update probldrom set astcls_code = '" + SqlText(v_astcls_code) + "', astclstype_code = '" + SqlText(v_astclstype_code) + "' where probld_code = '"
                        + SqlText(v_probld_code) + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "'";
            HelpClasses.RunUpdateCommand(s1);
        }

        /// <summary>
        /// Adds lookup rows for room name, unit type and specification when their flags allow it.
        /// It then inserts or updates the room-to-specification link with the capacity, and sets
        /// the room's name code when that can be decided.
        /// </summary>
        private void ImportRomBeskrivelser(string v_probldrom_code, string v_probldrom_name, string v_astrspec_code,
                                           string v_astrname_code, string v_fsunit_type, string v_room_capasity_txt)
        {
            if (rec_cadimprule["prop_astrname_new_flag"].ToString() == "-1" && v_astrname_code.Length > 0)
            {
                if (HelpClasses.GetDBInt("select count(*) from astrname where astrname_code = '" + SqlText(v_astrname_code) + "'") == 0)
                {
                    HelpClasses.RunInsertCommand("insert into astrname (astrname_code, roomname) values ('" + SqlText(v_astrname_code) + "', '" + SqlText(v_probldrom_name) + "')");
                }
            }

            if (rec_cadimprule["prop_specfsunit_new_flag"].ToString() == "-1" && v_fsunit_type.Length > 0)
            {
                if (HelpClasses.GetDBInt("select count(*) from fsunittype where fsunit_type = '" + SqlText(v_fsunit_type) + "'") == 0)
                {
                    HelpClasses.RunInsertCommand("insert into fsunittype (fsunit_type, unit_description) values ('" + SqlText(v_fsunit_type) + "', 'Import fra CAD tegning')");
                }
            }

            double std_capasity = 0;

            // Converts the capacity text with the thread culture, and any text that does not parse
            // becomes 0. For example, "12" gives 12 and "ca 12" gives 0.
            if (v_room_capasity_txt.Length > 0)
            {
                try
                {
                    std_capasity = Convert.ToDouble(v_room_capasity_txt);
                }
                catch
                {
                    std_capasity = 0;
                }
            }
            // A new specification is created only when its flag is set and a name code exists,
            // with a fixed description and the parsed capacity as a parameter.
            if (rec_cadimprule["prop_astrspec_new_flag"].ToString() == "-1" && v_astrname_code.Length > 0)
            {
                string s1 = "select count(*) from astrspec where astrname_code = '" + SqlText(v_astrname_code) + "' and astrspec_code = '" + SqlText(v_astrspec_code) + "'";

                if (HelpClasses.GetDBInt(s1) == 0)
                {
                    string s2 = "insert into astrspec (astrname_code, astrspec_code, roomspec,  std_capasity, fsunit_type) values ('" + SqlText(v_astrname_code) + "', '"
                                + SqlText(v_astrspec_code) + "', 'Ny romspesifikasjon', ?, '" + SqlText(v_fsunit_type) + "')";
                    cActiveConn.ActiveConn.NewInsertCommand(s2);
                    cActiveConn.ActiveConn.NewParameterValue("Insert", "std_capasity", "double", 0, std_capasity);
                    int retcode = 0;
                    cActiveConn.ActiveConn.ExecuteInsertSQL(ref retcode);
                }
            }

            // With both name and specification codes, and building and room codes present, the
            // link row is inserted if it is missing, or otherwise updated with the new capacity
            // and unit type.
            if ((v_astrname_code.Length > 0) && (v_astrspec_code.Length > 0))
            {
                if ((v_probld_code.Length > 0) && (v_probldrom_code.Length > 0))
                {
                    if (HelpClasses.GetDBInt("select count(*) from astromspec where probld_code = '" + SqlText(v_probld_code)
                                        + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "' and astrname_code = '" + SqlText(v_astrname_code)
                                        + "' and astrspec_code = '" + SqlText(v_astrspec_code) + "'") == 0)
                    {
                        string s1 = "insert into astromspec (probld_code, probldrom_code, astrname_code, astrspec_code, room_capasity,"
                                  + " fsunit_type) values ('" + SqlText(v_probld_code) + "', '" + SqlText(v_probldrom_code)
                                  + "', '" + SqlText(v_astrname_code) + "', '" + SqlText(v_astrspec_code)
                                  + "', ?, '" + SqlText(v_fsunit_type) + "')";
                        cActiveConn.ActiveConn.NewInsertCommand(s1);
                        cActiveConn.ActiveConn.NewParameterValue("Insert", "std_capasity", "double", 0, std_capasity);
                        int retcode = 0;
                        cActiveConn.ActiveConn.ExecuteInsertSQL(ref retcode);
                    }
                    else
                    {
                        string s1 = "update astromspec set room_capasity = ?, fsunit_type = '" + SqlText(v_fsunit_type)
                                  + "' where probld_code = '" + SqlText(v_probld_code)
                                  + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "' and astrname_code = '" + SqlText(v_astrname_code)
                                  + "' and astrspec_code = '" + SqlText(v_astrspec_code) + "'";
                        cActiveConn.ActiveConn.NewUpdateCommand(s1);
                        cActiveConn.ActiveConn.NewParameterValue("Update", "room_capasity", "double", 0, std_capasity);
                        int retcode = 0;
                        cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
                    }

                    // When the room has exactly one specification link, its name code is copied to
                    // probldrom. With two or more links the room's name code is left alone.
                    if (HelpClasses.GetDBInt("select count(*) from astromspec where probld_code = '" + SqlText(v_probld_code)
                                           + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "'") == 1)
                    {
                        string s2 = HelpClasses.GetDBText("select max(astrname_code) from astromspec where probld_code = '" + SqlText(v_probld_code)
                                                         + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "'").ToString();

                        HelpClasses.RunUpdateCommand("update probldrom set astrname_code = '" + SqlText(s2) + "' where probld_code = '"
                                                                + SqlText(v_probld_code) + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "'");
                    }
                }
            }
            else if ((v_astrname_code.Length > 0) && (v_astrspec_code.Length == 0))
            {
                HelpClasses.RunUpdateCommand("update probldrom set astrname_code = '" + SqlText(v_astrname_code) + "' where probld_code = '"
                                             + SqlText(v_probld_code) + "' and probldrom_code = '" + SqlText(v_probldrom_code) + "'");
            }
        }

        /// <summary>
        /// Imports the importable net-area polygons as rooms. It inserts or updates the room row
        /// and its lookup data and replaces the NTA geometry. Status 'D' rows delete or retire the
        /// room instead.
        /// </summary>
        private void ImportRooms()
        {
            // Finds lease polygons of this drawing by text. The caller appends the text filter, so
            // the trailing space before the appended "and" is needed.
            string subQueryControl = "select ci.status_code, ci.cad_entity_area, ci.action_flag from fsdraw fd "
                    + "inner join cadrule cr on fd.cadrule_id = cr.cadrule_id "
                    + "inner join cadimport ci on fd.fsdraw_id = ci.fsdraw_id "
                    + "where ci.cad_entity_layer = cr.room_lease_layer and fd.fsdraw_id "
                    + "          = " + v_fsdraw_id + " ";

            // A correlated subquery over the outer aliases fd, ci and cr. It returns the
            // alphabetically lowest text on the description layer that points at the polygon, and
            // only when texts are allowed.
            string subQuerySecond = "select min(cad_entity_text) from cadimport where cad_entity_type = 'TEXT_SLINE' and '" + room_ident_type + "' in ('T', 'TB') and fsdraw_id = fd.fsdraw_id and ref_object_handle = ci.cad_object_handle and cad_entity_layer = cr.room_desc_layer ";

            // The block counterpart reads the named attribute from cadblock for blocks that point
            // at the polygon, and only when blocks are allowed.
            string subQueryThird = @"select min(b.cad_entity_text) from cadblock b, cadimport cb where cb.cad_entity_type = 'BLOCK' and '" + room_ident_type + "' in ('B', 'TB') and b.fsdraw_id = ci.fsdraw_id "
                                        + "and b.cad_object_handle = cb.cad_object_handle and b.fsdraw_id = cb.fsdraw_id and cb.ref_object_handle = ci.cad_object_handle and b.cad_entity_attrib = cr.room_desc_blatt";

            // Builds one column per property by renaming the rule column inside the two
            // subqueries. For example, replacing room_desc_layer with room_astcls_layer turns the
            // description lookup into the class lookup. The building, floor and room codes fall
            // back through gardetoNvl to the current parent codes and the polygon text.
            string sqlstmt = "select ci.fsdraw_id, " + gardetoDBC.gardetoNvl("ci.probld_code", "'" + SqlText(v_probld_code) + "'") + " as probld_code, "
                          + gardetoDBC.gardetoNvl("ci.probldfloor_code", "'" + SqlText(v_probldfloor_code) + "'") + " as probldfloor_code, ci.status_code, "
                          + gardetoDBC.gardetoNvl("ci.probldrom_code", "ci.cad_entity_text") + " as probldrom_code, "
                          + "(" + subQuerySecond + ") as description, "
                          + "(" + subQueryThird + ") as description_b, "
                          + "(" + subQuerySecond.Replace("room_desc_layer", "room_astcls_layer") + ") as astcls_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_astcls_blatt") + ") as astcls_code_b, "
                          + "(" + subQuerySecond.Replace("room_desc_layer", "room_astclstype_layer") + ") as astclstype_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_astclstype_blatt") + ") as astclstype_code_b, "
                          + "(" + subQuerySecond.Replace("room_desc_layer", "room_astrspec_cap_unit_layer") + ") as room_astrspec_cap_unit_layer, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_astrname_blatt") + ") as astrname_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_spec_astcls_blatt") + ") as spec_astcls_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_spec_astclstype_blatt") + ") as spec_ast"
                          + "clstype_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_astrspec_blatt") + ") as astrspec_code, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_capasity_blatt") + ") as room_capasity_txt, "
                          + "(" + subQueryThird.Replace("room_desc_blatt", "room_cap_unit_blatt") + ") as fsunit_type, "
                          + "'NTA' as geom_type, ci.cad_object_handle, ci.cad_entity_text, ci.cad_entity_type, ci.cad_entity_layer, "
                          + "ci.cad_entity_area, ci.cad_entity_length, ci.date_run as last_updated, ci.fsuser_code from cadimport ci, cadrule cr, fsdraw fd "
                          + "where ci.cad_entity_layer = cr.room_nta_layer and ci.action_flag <> 0 and cr.cadrule_id = "
                          + "fd.cadrule_id and fd.fsdraw_id = ci.fsdraw_id and ci.fsdraw_id = " + v_fsdraw_id;

            DataTable t1 = HelpClasses.GetDataTable(sqlstmt);
            if (HelpClasses.ResultMessage != "OK")
            {
                throw new cDBException(HelpClasses.ResultMessage);
            }

            foreach (DataRow rt in t1.Rows)
            {
                // A block attribute value wins over a text whenever it is non-empty.
                string description = (rt["description_b"].ToString().Length > 0) ? rt["description_b"].ToString() : rt["description"].ToString();
                string astcls_code = (rt["astcls_code_b"].ToString().Length > 0) ? rt["astcls_code_b"].ToString() : rt["astcls_code"].ToString();
                string astclstype_code = (rt["astclstype_code_b"].ToString().Length > 0) ? rt["astclstype_code_b"].ToString() : rt["astclstype_code"].ToString();

                string sqlstmt2 = subQueryControl + "and ci.cad_entity_text  = '" + SqlText(rt["cad_entity_text"]) + "'";

                DataTable t2 = HelpClasses.GetDataTable(sqlstmt2);
                if (HelpClasses.ResultMessage != "OK")
                {
                    throw new cDBException(HelpClasses.ResultMessage);
                }

                // The lease area comes from the first lease polygon with the same text, but only
                // when its status is 'I' or 'U' and its action_flag is non-zero. In every other
                // case it is 0, which means "no lease area" in the SQL below.
                double room_area = 0;
                if (t2.Rows.Count > 0)
                {
                    if (t2.Rows[0]["status_code"].ToString() == "I" || t2.Rows[0]["status_code"].ToString() == "U")
                    {
                        if (t2.Rows[0]["action_flag"].ToString() != "0")
                        {
                            room_area = (t2.Rows[0]["cad_entity_area"].ToString().Length == 0 ? 0 : Convert.ToDouble(t2.Rows[0]["cad_entity_area"]));
                        }
                        else
                        {
                            room_area = 0;
                        }
                    }
                    else
                    {
                        room_area = 0;
                    }
                }
                else
                {
                    room_area = 0;
                }

                // Rooms without a building code or room code are skipped entirely.
                if (rt["probld_code"].ToString().Length > 0 && rt["probldrom_code"].ToString().Length > 0)
                {
                    if (rt["status_code"].ToString() == "I" || rt["status_code"].ToString() == "U")
                    {
                        string s0 = "select count(*) from probldrom where probld_code = '" + SqlText(rt["probld_code"])
                                    + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";

                        // 'U' always updates. 'I' updates when the room already exists and inserts
                        // otherwise. For example, a new room number 101 with status 'I' and a
                        // count of 0 takes the insert branch.
                        if (rt["status_code"].ToString() == "U" || (rt["status_code"].ToString() == "I" && HelpClasses.GetDBInt(s0) > 0))
                        {
                            // The SET list contains a ? only for the values that are present. The
                            // parameters below are added under the same conditions and in the same
                            // order, so the two must be changed together.
                            string s1 = "update probldrom set " + (description.Length == 0 ? "" : "description = ?, ")
                                        + (rt["cad_entity_area"].ToString().Length == 0 ? "" : "nta = ?, ") + (rt["cad_entity_length"].ToString().Length == 0 ? "" : "perimeter = ?, ")
                                        + (room_area == 0 ? "" : "lease_area = ?, ")
                                        + "cad_object_handle = '" + SqlText(rt["cad_object_handle"]) + "', delete_flag = 0 " + " where probld_code = '"
                                        + SqlText(rt["probld_code"]) + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";

                            cActiveConn.ActiveConn.NewUpdateCommand(s1);
                            if (description.Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Update", "description", "varchar2", 255, description);
                            }
                            if (rt["cad_entity_area"].ToString().Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Update", "cad_entity_area", "double", 0, Convert.ToDouble(rt["cad_entity_area"]));
                            }
                            if (rt["cad_entity_length"].ToString().Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Update", "cad_entity_length", "double", 0, Convert.ToDouble(rt["cad_entity_length"]));
                            }
                            if (room_area != 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Update", "lease_area", "double", 0, room_area);
                            }
                            int retcode3 = 0;
                            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode3);
                        }
                        else if (rt["status_code"].ToString() == "I")
                        {
                            // Missing values become SQL null and present ones become ? parameters,
                            // in the same order as the checks that bind them.
                            string s2 = "insert into probldrom (probld_code, probldrom_code, probldfloor_code, description, nta, perimeter, lease_area, cad_"
                                        + "object_handle, delete_flag) values ('" + SqlText(rt["probld_code"]) + "', '"
                                        + SqlText(rt["probldrom_code"]) + "', '" + SqlText(v_probldfloor_code) + "', " + (description.Length == 0 ? "null, " : "?, ") + (rt["cad_entity_area"].ToString().Length == 0 ? "null, " : "?, ")
                                        + (rt["cad_entity_length"].ToString().Length == 0 ? "null, " : "?, ") + (room_area == 0 ? "null, " : "?, ")
                                        + "'" + SqlText(rt["cad_object_handle"]) + "', 0)";

                            cActiveConn.ActiveConn.NewInsertCommand(s2);
                            if (description.Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "description", "varchar2", 255, description.ToString());
                            }
                            if (rt["cad_entity_area"].ToString().Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "cad_entity_area", "double", 0, Convert.ToDouble(rt["cad_entity_area"]));
                            }
                            if (rt["cad_entity_length"].ToString().Length > 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "cad_entity_length", "double", 0, Convert.ToDouble(rt["cad_entity_length"]));
                            }
                            if (room_area != 0)
                            {
                                cActiveConn.ActiveConn.NewParameterValue("Insert", "lease_area", "double", 0, room_area);
                            }
                            int retcode2 = 0;
                            cActiveConn.ActiveConn.ExecuteInsertSQL(ref retcode2);
                        }

                        // romfunksjoner
                        ImportRomfunksjoner(description, astcls_code, astclstype_code);

                        ImportRomfunksjoner(description, rt["spec_astcls_code"].ToString(), rt["spec_astclstype_code"].ToString());

                        // The class source is chosen in order: the room block's class attribute,
                        // then the specification block's attribute (both need block
                        // identification), then the class text layer (which needs text
                        // identification).
                        if (rec_cadrule["room_astcls_blatt"].ToString().Length > 0
                            && (room_ident_type == "B" || room_ident_type == "TB"))
                        {
                            UpdateRoomDescriptions(rt["probldrom_code"].ToString(), astcls_code, astclstype_code);
                        }
                        else if (rec_cadrule["room_spec_astcls_blatt"].ToString().Length > 0
                            && (room_ident_type == "B" || room_ident_type == "TB"))
                        {
                            UpdateRoomDescriptions(rt["probldrom_code"].ToString(), rt["spec_astcls_code"].ToString(), rt["spec_astclstype_code"].ToString());
                        }
                        else if (rec_cadrule["room_astcls_layer"].ToString().Length > 0)
                        {
                            if (room_ident_type == "T" || room_ident_type == "TB")
                            {
                                UpdateRoomDescriptions(rt["probldrom_code"].ToString(), astcls_code, astclstype_code);
                            }
                        }

                        // romspecs
                        ImportRomBeskrivelser(rt["probldrom_code"].ToString(), description, rt["astrspec_code"].ToString(), rt["astrname_code"].ToString(), rt["fsunit_type"].ToString(), rt["room_capasity_txt"].ToString());

                        // get the geometry
                        string s3 = "delete from probldromgeom where geom_type = 'NTA' and probld_code = '" + SqlText(rt["probld_code"])
                                    + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";

                        HelpClasses.RunDeleteCommand(s3);

                        string s4 = "insert into probldromgeom (probld_code, probldrom_code, geom_type, cad_object_handle, cad_entity_type, cad_entity_layer, "
                                  + "cad_entity_area, cad_entity_length, last_updated, fsuser_code, geometry) (select '" + SqlText(rt["probld_code"]) + "', '"
                                  + SqlText(rt["probldrom_code"]) + "', 'NTA', cad_object_handle, cad_entity_type, cad_entity_layer, cad_entity_area, "
                                  + "cad_entity_length, date_run, fsuser_code, geometry from cadimport where fsdraw_id = " + v_fsdraw_id
                                  + " and cad_object_handle = '" + SqlText(rt["cad_object_handle"]) + "')";
                        HelpClasses.RunInsertCommand(s4);
                    }
                    else if (rt["status_code"].ToString() == "D")
                    {
                        string s1 = "delete from probldromgeom where geom_type = 'NTA' and probld_code = '" + SqlText(rt["probld_code"])
                                    + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";
                        HelpClasses.RunDeleteCommand(s1);

                        // With prop_delete_rom_flag "-1" the room is deleted. If the delete does
                        // not return "OK", the room is kept and only its handle is cleared.
                        // Otherwise the room is marked with delete_flag -1 and its handle is
                        // cleared.
                        if (rec_cadimprule["prop_delete_rom_flag"].ToString() == "-1")
                        {
                            string s2 = "delete from probldrom where probld_code = '" + SqlText(rt["probld_code"]) + "' and probldrom_code = '"
                                        + SqlText(rt["probldrom_code"]) + "'";

                            string err_msg = HelpClasses.RunDeleteCommand(s2);

                            if (err_msg != "OK")
                            {
                                string s3 = "update probldrom set cad_object_handle = null where probld_code = '" + SqlText(rt["probld_code"])
                                            + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";

                                err_msg = HelpClasses.RunUpdateCommand(s3);
                            }
                        }
                        else
                        {
                            string s4 = "update probldrom set delete_flag = -1, cad_object_handle = null where probld_code = '" + SqlText(rt["probld_code"])
                                        + "' and probldrom_code = '" + SqlText(rt["probldrom_code"]) + "'";

                            HelpClasses.RunUpdateCommand(s4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spreads the floor's gross area over its active rooms in proportion to their net area,
        /// which replaces every lease_area on the floor. For example, bta 500 and a summed nta of
        /// 400 give the factor 1.25, so a room with nta 40 gets lease_area 50.
        /// </summary>
        private void ImporterLeieAreal()
        {
            double floor_bta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("bta", "0") + " from probldfloor where probld_code = '"
                               + SqlText(v_probld_code) + "' and probldfloor_code = '" + SqlText(v_probldfloor_code) + "'");

            string s1 = "select sum(" + gardetoDBC.gardetoNvl("nta", "0") + ") from probldrom where " + gardetoDBC.gardetoNvl("delete_flag", "0")
                        + " = 0 and probld_code = '" + SqlText(v_probld_code) + "' and probldfloor_code = '" + SqlText(v_probldfloor_code) + "'";
            double sum_nta = HelpClasses.GetDBDouble(s1);

            // With no net area on the floor nothing is updated, which also avoids dividing by
            // zero.
            if (sum_nta != 0)
            {
                string s2 = "update probldrom set lease_area = nta * ? where " + gardetoDBC.gardetoNvl("delete_flag", "0")
                            + " = 0 and probld_code = '" + SqlText(v_probld_code) + "' and probldfloor_code = '" + SqlText(v_probldfloor_code) + "'";
                cActiveConn.ActiveConn.NewUpdateCommand(s2);
                cActiveConn.ActiveConn.NewParameterValue("Update", "lease_area", "double", 0, (floor_bta / sum_nta));
                int retcode = 0;
                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref retcode);
            }
        }

        /// <summary>
        /// Imports the analysed drawing once per parent row, either in C# or through the
        /// cad_util.cadimport_cad procedure when UseDBForCADAnalyze is set. Errors are shown to the
        /// user, and result is returned.
        /// </summary>
        public object PerformImport()
        {
            string result = "OK";
            try
            {
                worker.ReportProgress(110);

                foreach (DataRow r in parenttable.Rows)
                {
                    if (worker.CancellationPending) { worker_events.Cancel = true; return result; }
                    if (r.Table.Columns.Contains("probld_code"))
                    {
                        v_probld_code = r["probld_code"].ToString();
                    }
                    if (r.Table.Columns.Contains("probldfloor_code"))
                    {
                        v_probldfloor_code = r["probldfloor_code"].ToString();
                    }
                    // The floor outline area is written first and the rooms next, so
                    // ImporterLeieAreal reads the current bta and nta values.
                    if (!cStartData.GetJTParameterBool("UseDBForCADAnalyze"))
                    {
                        UpdateBTAAreas();
                        ImportRooms();
                        ImporterLeieAreal();
                    }
                    else
                    {
                        int retcode = 0;
                        cActiveConn.ActiveConn.NewStoredProcedureCommand("cad_util.cadimport_cad");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_fsdraw_id", "number", 0, v_fsdraw_id, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_probld_code", "varchar2", 16, v_probld_code, "In");
                        cActiveConn.ActiveConn.NewParameterValueStoredProc("StoredProc", "v_probldfloor_code", "varchar2", 8, v_probldfloor_code, "In");
                        result = cActiveConn.ActiveConn.ExecuteStoredProcedureSQL(ref retcode);
                        if (result != "OK")
                        {
                            throw new cDBException(result);
                        }
                    }
                }

                // A cancellation after the last parent row still sets Cancel. Otherwise 1000 marks
                // the end of the import.
                if (worker.CancellationPending) { worker_events.Cancel = true; return result; }
                worker.ReportProgress(1000);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return result;
        }

        #endregion Import methodes

        #endregion methods
    }
}
