/*
 * Finds drawing-file ids (fsdraw rows) for tree nodes, reads CAD handles for equipment rows,
 * rebuilds a CAD rule's child tables from scanned drawing entities, and finds or registers a
 * drawing file by name. Values placed into SQL text go through SqlText (quotes doubled) or
 * SqlNumber (invariant integer parse). Database calls return a status string that is "OK" on
 * success; any other status is raised as a cDBException, caught in the same method and shown to
 * the user rather than passed to the caller. The text "NOTVALID" from a lookup is treated as "no
 * match" and turned into an empty result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using NordeNia;
using JTDBConn;
using JTUserMessage;

namespace WELDEBEX
{
    public class cCadObject
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b; null passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only integer text (optional sign, surrounding blanks, no decimal point or group
        /// separators) under the invariant culture and writes it back out in canonical form, so "
        /// 042 " becomes "42". Null or anything else throws FormatException, which callers rely on
        /// to reject empty ids.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (value == null || !decimal.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new FormatException();
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the fsdraw_id for the node as text, or "" when none is found, an error occurs,
        /// or the drawing file named in fsdraw is not on disk. Errors are shown to the user and
        /// never thrown to the caller.
        /// </summary>
        public static string GetFileID (cDBConn conn, cNodeType jtnode)
        {
            string s_fsdraw_id = "";
            string retval = "OK";

            try
            {
                if (jtnode.ObjectCategory.StartsWith("CADPLAN")|| jtnode.ObjectCategory.StartsWith("CPROCADPLAN"))
                {
                    string s_pkcode = "";
                    // For floor-style parents the two placeholders are filled later from the parts
                    // of NodeCode; PRO and UTEANL use the whole NodeCode as a single key.
                    if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ParentCategory == "CPROBLDFLOOR" || jtnode.ParentCategory == "CPROPROBLD")
                        s_pkcode = " e.probld_code = 'p_pkfield1_p' and e.probldfloor_code = 'p_pkfield2_p' ";
                    else if (jtnode.ParentCategory == "PRO")
                        s_pkcode = " e.pro_code = '" + SqlText(jtnode.NodeCode) + "' ";
                    else if (jtnode.ParentCategory == "UTEANL")
                        s_pkcode = " e.proland_code = '" + SqlText(jtnode.NodeCode) + "' ";

                    // Splits NodeCode on "->" and fills p_pkfield1_p, p_pkfield2_p, and so on in
                    // order. Trace for "B1->F2": icomma is 2, s_code is "B1", s_remain becomes
                    // "F2" and field 1 is set; "F2" has no arrow, so the loop ends with i_count 2
                    // and the remainder fills field 2. A leading arrow (icomma 0) skips the split.
                    int icomma = jtnode.NodeCode.IndexOf("->");
                    if (icomma > 0)
                    {
                        bool b_notfound = false;
                        string s_remain = jtnode.NodeCode;
                        int i_count = 1;

                        while (!b_notfound)
                        {
                            string s_code = s_remain.Substring(0, icomma);

                            if (s_remain.Length > icomma + 2)
                                s_remain = s_remain.Substring(icomma + 2);
                            else
                                b_notfound = true;

                            s_pkcode = s_pkcode.Replace ("p_pkfield" + i_count.ToString() + "_p", SqlText(s_code));

                            icomma = s_remain.IndexOf("->");
                            if (icomma < 1)
                                b_notfound = true;

                            i_count += 1;
                        }
                        if (s_remain.Length > 0)
                            s_pkcode = s_pkcode.Replace("p_pkfield"+ i_count.ToString() + "_p", SqlText(s_remain));
                    }

                    // With any other parent category s_pkcode stays empty, no query runs and the
                    // id stays "".
                    if (s_pkcode.Length > 0)
                    {
                        string s_cmd = "";
                        if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ParentCategory == "CPROBLDFLOOR" || jtnode.ParentCategory == "CPROPROBLD")
                            s_cmd = "select f.fsdraw_id from fsdraw f, probldfloor e where e.fm_fsdraw_id = f.fsdraw_id and " + s_pkcode;
                        else if (jtnode.ParentCategory == "PRO")
                            s_cmd = "select f.fsdraw_id from fsdraw f, pro e where e.fm_fsdraw_id = f.fsdraw_id and " + s_pkcode;
                        else if (jtnode.ParentCategory == "UTEANL")
                            s_cmd = "select f.fsdraw_id from fsdraw f, proland e where e.prk_fsdraw_id = f.fsdraw_id and " + s_pkcode;

                        if (s_cmd.Length > 0)
                        {
                            retval = conn.GetText(s_cmd, ref s_fsdraw_id);
                            if (retval != "OK")
                            {
                                throw new cDBException(retval);
                            }
                        }
                    }
                }
                else if (jtnode.NodeType == "UTSTYR")
                {
                    // Tries three sources in turn, each only when the previous one gave
                    // "NOTVALID": the equipment row's own drawing, then the drawing of the land it
                    // belongs to, then the drawing of its building floor. NodeCode must be an
                    // integer objid, or SqlNumber throws and the general handler reports it.
                    string s_cmd = "select f.fsdraw_id from fsdraw f, utstyr e where e.fm_fsdraw_id = f.fsdraw_id and e.objid = " + SqlNumber(jtnode.NodeCode);
                    retval = conn.GetText(s_cmd, ref s_fsdraw_id);
                    if (retval != "OK")
                    {
                        throw new cDBException(retval);
                    }

                    if (s_fsdraw_id == "NOTVALID")
                    {
                        s_cmd = "select f.fsdraw_id from fsdraw f, utstyr e, proland p where e.proland_code = p.proland_code and p.prk_fsdraw_id = f.fsdraw_id and e.objid = " + SqlNumber(jtnode.NodeCode);
                        retval = conn.GetText(s_cmd, ref s_fsdraw_id);
                        if (retval != "OK")
                        {
                            throw new cDBException(retval);
                        }

                        if (s_fsdraw_id == "NOTVALID")
                        {
                            s_cmd = "select f.fsdraw_id from fsdraw f, utstyr e, probldfloor p where e.probld_code = p.probld_code and e.probldfloor_code = p.probldfloor_code and p.fm_fsdraw_id = f.fsdraw_id and e.objid = " + SqlNumber(jtnode.NodeCode);
                            retval = conn.GetText(s_cmd, ref s_fsdraw_id);
                            if (retval != "OK")
                            {
                                throw new cDBException(retval);
                            }
                        }
                    }
                }
                else if (jtnode.ObjectCategory == "FSDRAW")
                {
                    // The node itself is a drawing, so its code is the id; the file check in
                    // finally still applies.
                    s_fsdraw_id = jtnode.NodeCode;
                }
                else if (jtnode.NodeType == "FIREDRAWING" && jtnode.NodeCode.Contains("->"))
                {
                    // Splits at the first arrow: "B1->F2" gives building "B1" and floor "F2". This
                    // lookup goes through HelpClasses.GetDBText instead of conn, and its result
                    // has no status check.
                    string s_probld_code = jtnode.NodeCode.Substring(0, (jtnode.NodeCode.IndexOf("->")));
                    string s_probldfloor_code = jtnode.NodeCode.Substring(jtnode.NodeCode.IndexOf("->") + 2);
                    s_fsdraw_id = HelpClasses.GetDBText("select fire_fsdraw_id from probldfloor where probld_code = '" + SqlText(s_probld_code) + "' and probldfloor_code = '" + SqlText(s_probldfloor_code) + "'").ToString();
                }

            }
            catch (cDBException excp)
            {
                // Handled here without rethrowing, so finally still runs and decides the returned
                // value.
                cUserMessage.ShowMessage(excp.JTMessage);
            }
            catch (Exception excp)
            {
                cUserMessage.ExceptionHandling(excp);
            }
            finally
            {
                // Runs on every path, including after an error, so the returned id always passes
                // the file-exists test or is "".
                if (s_fsdraw_id == "NOTVALID" )
                    s_fsdraw_id = "";
                else
                {
                    string s_drawing_name = "";
                    try
                    {
                        // The status is ignored. An empty or non-numeric id makes SqlNumber throw,
                        // the empty catch swallows it, and s_drawing_name stays "", so File.Exists
                        // is false and the id is cleared.
                        conn.GetText("select drawing_name from fsdraw where fsdraw_id = " + SqlNumber(s_fsdraw_id), ref s_drawing_name);
                    }
                    catch
                    { }
                    if (!System.IO.File.Exists(s_drawing_name))
                        s_fsdraw_id = "";
                }
            }

            return s_fsdraw_id;

        }

        /// <summary>
        /// Returns "" for categories outside the listed set, for a missing row, on any error and
        /// for a stored "NOTVALID". For a listed category it returns either the stored handle or
        /// "isyareacad". The variable cad_object_handle only holds the query status.
        /// </summary>
        public static string GetCadHandle(cDBConn activeconn, cNodeType cadnode)
        {
            string cad_object_handle = "OK";
            string val = "";
            try
            {
                if (cadnode.ObjectCategory == "U" || cadnode.ObjectCategory == "R" || cadnode.ObjectCategory == "K" || cadnode.ObjectCategory == "BOK" || 
                    cadnode.ObjectCategory == "ADM" || cadnode.ObjectCategory == "EIENDOM")
                {
                    DataTable dt_cadhandle = new DataTable();
                    cad_object_handle = activeconn.GetDataTable(ref dt_cadhandle, "select cad_object_handle, fm_fsdraw_id, nivaa from utstyr where objid = " + SqlNumber(cadnode.NodeCode));
                    if (cad_object_handle != "OK")
                    {
                        val = "";
                        throw (new cDBException(cad_object_handle));
                    }
                    if (dt_cadhandle.Rows.Count > 0)
                    {
                        // Columns are read by position in select order: 0 handle, 1 fm_fsdraw_id,
                        // 2 nivaa. A row with a drawing id whose level text equals
                        // cStartData.AreaLevel yields "isyareacad". A null drawing id converts to
                        // "" and fails the length test.
                        if (dt_cadhandle.Rows[0][1].ToString().Length > 0 && dt_cadhandle.Rows[0][2].ToString() == cStartData.AreaLevel.ToString())
                            val = "isyareacad";
                        else
                            val = dt_cadhandle.Rows[0][0].ToString();
                    } 
                }
                if (val == "NOTVALID")
                    val = "";
                       
            }
            catch (cDBException)
            {
                val = "";
            }
            catch (Exception)
            {
                val = "";
            }

            return val;
        }

        /// <summary>
        /// Rebuilds one child table of dbval_object's dataset from the distinct scanned entities of
        /// drawing s_fsdraw_id. The event name chooses the table, and that table must be present in
        /// the dataset. Existing rows are deleted and saved first, then new rows are added and
        /// saved. Failures are shown to the user, and retval stays local.
        /// </summary>
        public static void GenerateFromScan(cDBConn activeconn, ref cObject dbval_object, string s_fsdraw_id, string cadrule_id, string s_event)
        {
            string retval = "OK";

            try
            {
                // Started before any delete so that both saves run after it on activeconn.
                activeconn.BeginTransaction();
                if (s_event == "GenerateFromScan_Blocks" && dbval_object.DSObject.Tables.Contains("cadruleblock"))  // Block names
                {
                    DataTable dt_cadruleblock = dbval_object.DSObject.Tables["cadruleblock"];
                    // Deletions are saved before the new rows are built, so the database sees the
                    // removal before the replacement rows are inserted.
                    foreach (DataRow row in dt_cadruleblock.Rows)
                    {
                        row.Delete();
                    }
                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    DataSet ds_1 = new DataSet();
                    // Only entities of type BLOCK with non-null text count, and DISTINCT gives one
                    // row per block name.
                    retval = activeconn.GetDataSet(ref ds_1, "cadscan", "select distinct cad_entity_text from cadscan where cad_entity_type = 'BLOCK' and cad_entity_text is not null and fsdraw_id = " + SqlNumber(s_fsdraw_id));
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    foreach (DataRow row in ds_1.Tables["cadscan"].Rows)
                    {
                        DataRow newRow = dt_cadruleblock.NewRow();
                        // With an empty cadrule_id the column is left unset on the new row.
                        if (cadrule_id.Length > 0)
                            newRow["cadrule_id"] = cadrule_id;
                        newRow["cadblock_code"] = row["cad_entity_text"];
                        dt_cadruleblock.Rows.Add(newRow);
                    }

                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }
                }
                else if (s_event == "GenerateFromScan_Layers" && dbval_object.DSObject.Tables.Contains("cadrulelayer")) // Layers
                {
                    DataTable dt_cadrulelayer = dbval_object.DSObject.Tables["cadrulelayer"];
                    foreach (DataRow row in dt_cadrulelayer.Rows)
                    {
                        row.Delete();
                    }
                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    DataSet ds_1 = new DataSet();
                    // Distinct non-null layer names of every entity type in the drawing; the
                    // rule-object branch runs the same query but writes into objgrptype_layer.
                    retval = activeconn.GetDataSet(ref ds_1, "cadscan", "select distinct cad_entity_layer from cadscan where cad_entity_layer is not null and fsdraw_id = " + SqlNumber(s_fsdraw_id));
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    foreach (DataRow row in ds_1.Tables["cadscan"].Rows)
                    {
                        DataRow newRow = dt_cadrulelayer.NewRow();
                        if (cadrule_id.Length > 0)
                            newRow["cadrule_id"] = cadrule_id;
                        newRow["cadlayer"] = row["cad_entity_layer"];
                        dt_cadrulelayer.Rows.Add(newRow);
                    }

                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }
                }
                else if (s_event == "GenerateFromScan_BlockAttrib" && dbval_object.DSObject.Tables.Contains("cadblockattrib"))  // BlockAttrib
                {
                    DataTable dt_cadblockattrib = dbval_object.DSObject.Tables["cadblockattrib"];
                    foreach (DataRow row in dt_cadblockattrib.Rows)
                    {
                        row.Delete();
                    }
                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    DataSet ds_1 = new DataSet();
                    // The rule id goes into the select list as a constant, so each result row
                    // carries it at index 0; this branch therefore needs a numeric cadrule_id, or
                    // SqlNumber throws. The self-join pairs each attribute entity with the block
                    // name of the same CAD object handle.
                    string cmd_text = "select distinct " + SqlNumber(cadrule_id) + ", b.cad_entity_text, a.cad_entity_attrib from cadscan a, cadscan b where a.fsdraw_id = b.fsdraw_id and a.cad_object_handle = b.cad_object_handle and a.cad_entity_type = 'BLOCK_ATTRIB' " +
                        "and b.cad_entity_type = 'BLOCK' and a.cad_entity_attrib is not null and a.fsdraw_id = " + SqlNumber(s_fsdraw_id);
                    retval = activeconn.GetDataSet(ref ds_1, "cadscan", cmd_text);
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    foreach (DataRow row in ds_1.Tables["cadscan"].Rows)
                    {
                        // Counts matching rows in the database for each scanned pair and adds a
                        // row only when the count is 0. row[0] is the numeric rule id and is
                        // inserted without quotes.
                        string s_1 ="select count(*) from cadblockattrib where cadrule_id = " + row[0].ToString() + " and cadblock_code = '" + SqlText(row[1].ToString()) + "' and cadblockattrib_code = '" + SqlText(row[2].ToString()) + "'";
                        if (HelpClasses.GetDBInt(s_1) == 0)
                        {
                            DataRow newRow = dt_cadblockattrib.NewRow();
                            if (cadrule_id.Length > 0)
                                newRow["cadrule_id"] = cadrule_id;
                            newRow["cadblock_code"] = row["cad_entity_text"];
                            newRow["cadblockattrib_code"] = row["cad_entity_attrib"];
                            dt_cadblockattrib.Rows.Add(newRow);
                        }
                    }

                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }
                }
                else if (s_event == "GenerateFromScan_RuleObject" && dbval_object.DSObject.Tables.Contains("cadruleobj"))  // objgrptype_layer
                {
                    DataTable dt_cadruleobj = dbval_object.DSObject.Tables["cadruleobj"];
                    foreach (DataRow row in dt_cadruleobj.Rows)
                    {
                        row.Delete();
                    }
                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    DataSet ds_1 = new DataSet();
                    retval = activeconn.GetDataSet(ref ds_1, "cadscan", "select distinct cad_entity_layer from cadscan where cad_entity_layer is not null and fsdraw_id = " + SqlNumber(s_fsdraw_id));
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }

                    // One new cadruleobj row per distinct layer; as in the other branches, nothing
                    // here checks whether a layer row already exists.
                    foreach (DataRow row in ds_1.Tables["cadscan"].Rows)
                    {
                        DataRow newRow = dt_cadruleobj.NewRow();
                        if (cadrule_id.Length > 0)
                            newRow["cadrule_id"] = cadrule_id;
                        newRow["objgrptype_layer"] = row["cad_entity_layer"];
                        dt_cadruleobj.Rows.Add(newRow);
                    }

                    retval = dbval_object.Save();
                    if (retval != "OK")
                    {
                        throw (new cDBException(retval));
                    }
                }
            }
            catch (cDBException excp)
            {
                retval = excp.JTMessage;
                cUserMessage.ShowMessage(retval);
            }
            catch (Exception excp)
            {
                retval = excp.Message;
                cUserMessage.ExceptionHandling(excp);
            }
        }

        /// <summary>
        /// Returns the fsdraw_id for s_filename as text, or "0" when the name is empty. The flags
        /// depend on the table: pro and proland set map_flag to -1, probldfloor sets
        /// floordrawing_flag to -1, and any other table leaves both at 0.
        /// </summary>
        public static string InsertNewFile(string s_filename, string s_table)
        {
            string s_fsdraw_id = "0";
            if (s_filename.Length > 0)
            {
                string s_map_flag = "0";                
                string s_fdb_flag = "0";
                if (s_table == "pro" || s_table == "proland")
                {
                    s_map_flag = "-1";
                }
                else if (s_table == "probldfloor")
                {
                    s_fdb_flag = "-1";
                }
                // An exact match needs both the name and the two flag values to agree; the flag
                // columns are wrapped by gardetoDBC.gardetoNvl with "0".
                int i_file_id = HelpClasses.GetDBInt("select fsdraw_id from fsdraw where drawing_name = '" + SqlText(s_filename) + "' and " + gardetoDBC.gardetoNvl("map_flag","0") + " = " + s_map_flag + " and " + gardetoDBC.gardetoNvl("floordrawing_flag","0") + " = " + s_fdb_flag);
                s_fsdraw_id = i_file_id.ToString();
                // A result of 0 means no match with these flags, so the name alone is checked
                // next.
                if (s_fsdraw_id == "0")
                {
                    i_file_id = HelpClasses.GetDBInt("select fsdraw_id from fsdraw where drawing_name = '" + SqlText(s_filename) + "'");
                    s_fsdraw_id = i_file_id.ToString();
                    if (s_fsdraw_id != "0")
                    {
                        // A file with the same name but other flags is reported to the user, and
                        // its existing id is returned without inserting a new row.
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("FSDRAWEXIST"));
                    }
                    else
                    {
                        // Takes a new id from the fsdraw__fsdraw_id sequence. The description is
                        // the file name without folder or extension, so C:\d\plan1.dwg gives
                        // plan1. The insert's result is not checked before the id is returned.
                        i_file_id = HelpClasses.NextSequenceId("fsdraw__fsdraw_id");
                        s_fsdraw_id = i_file_id.ToString();
                        HelpClasses.RunInsertCommand("insert into fsdraw (fsdraw_id, drawing_name, description, map_flag, floordrawing_flag) values ("
                            + s_fsdraw_id + ", '" + SqlText(s_filename) + "', '" + SqlText(System.IO.Path.GetFileNameWithoutExtension(s_filename)) + "', " + s_map_flag + ", " + s_fdb_flag + ")");
                     }
                }
            }
            return s_fsdraw_id;
        }
    }
}
