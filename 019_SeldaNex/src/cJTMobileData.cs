/*
 * Serves a mobile client in two directions. Outgoing, it builds DataSets of work orders, their
 * unread condition readings and lookup code lists. Incoming, it applies executions, readings, new
 * work records, defects and images sent back by the client. Outgoing fetches are delivered in
 * batches: rows in t269ws_batchjobs, keyed by user, fetch id and fetch type, stay 'N' until
 * delivered and are then set to 'J', and the ref b_finished flag tells the caller whether another
 * call with the same fetch id is needed. Incoming records carry a mobile_id that is checked first,
 * so a resent record is logged to t267mobilsynkstatus instead of being applied twice. Every method
 * reports its outcome as a returned status string ("OK" on success) and never lets exceptions
 * escape.
 */
namespace SeldaNex
{
    #region USING DIRECTIVES

    using System;
    using System.Collections;
    using System.Data;
    using System.IO;

    using JTDBConn;
    using JTImageRes;
    using NordeNia;
    using JTReports;
    using WELDEBEX;
    using JTUserMessage;

    #endregion

    /// <summary>
    /// Has no fields and only static members, so nothing carries over between calls except database
    /// rows and the shared statics it writes: cActiveConn.ActiveConn, cStartData.JTUser and
    /// cUserMessage.SuppressMessages.
    /// </summary>
    public class cJTMobileData
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Hara becomes O''Hara. A null input is returned unchanged as null, and other characters
        /// are left as they are.
        /// </summary>
        static string SqlText(string s_value)
        {
            if (s_value == null)
            {
                return s_value;
            }
            return s_value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the list of allowed values for one measurement type as two semicolon lists joined
        /// by a comma: the rang codes first, then the descriptions in the same order. For ranks 1
        /// and 2 described as "Good" and "Bad" the result is "1;2,Good;Bad". Returns an empty
        /// string when the type has no values or when any step throws, because only s_return is
        /// returned.
        /// </summary>
        static string GetCondChar(cDBConn conn, string s_maletype)
        {
            string s_ret = "OK";
            string s_return = "";
            try
            {
                DataSet ds = new DataSet();
                // The description column is picked by the current language suffix. Sorting by rang
                // keeps both lists aligned, so the n-th code and the n-th description belong
                // together.
                string s_sql = "select rang, beskrivelse_" + cStartData.LangSuffix + " from t158maletype_verdi " +
                    "where maletype = '" + s_maletype + "' order by rang";
                s_ret = conn.GetDataSet(ref ds, "t158maletype_verdi", s_sql);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                if (ds.Tables["t158maletype_verdi"].Rows.Count > 0)
                {
                    string s_first = "";
                    string s_second = "";
                    // Each pass appends to both strings, adding a separator only when the string
                    // already has content, so neither list starts or ends with a semicolon.
                    foreach (DataRow row in ds.Tables["t158maletype_verdi"].Rows)
                    {
                        if (s_first.Length > 0)
                        {
                            s_first += ";";
                        }
                        s_first += row["rang"].ToString();
                        if (s_second.Length > 0)
                        {
                            s_second += ";";
                        }
                        // Reads the description by position (index 1) because its column name
                        // changes with the language suffix.
                        s_second += row[1].ToString();
                    }
                    s_return = s_first + "," + s_second;
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_return;
        }
        /// <summary>
        /// Adds to ds table "wo_cond" one row for each reading of work order s_obj that has neither
        /// a numeric nor a text value yet, and returns that count through i_return. The table is
        /// created on the first call and reused after that, so calls for several work orders add
        /// their rows to one shared table. Returns "OK" or the error text. i_return stays 0 when
        /// there are no rows or the query fails.
        /// </summary>
        static string GetConditions(cDBConn conn, ref DataSet ds, string s_obj, out int i_return)
        {
            string s_ret = "OK";
            i_return = 0;
            try
            {
                // The schema is created only when ds does not yet have "wo_cond". Later calls in
                // the same fetch append to the same table, so their columns must stay identical to
                // these.
                if (ds.Tables["wo_cond"] == null)
                {
                    DataTable dt_new = new DataTable("wo_cond");
                    dt_new.Columns.Add("objectid", typeof(int));
                    dt_new.Columns.Add("utsnavn", typeof(string));
                    dt_new.Columns.Add("paramnavn", typeof(string));
                    dt_new.Columns.Add("tilst_objectid", typeof(int));
                    dt_new.Columns.Add("verdinr", typeof(int));
                    dt_new.Columns.Add("sortering", typeof(int));
                    dt_new.Columns.Add("avlest_dato", typeof(DateTime));
                    dt_new.Columns.Add("avlest_av", typeof(string));
                    dt_new.Columns.Add("verdi", typeof(double));
                    dt_new.Columns.Add("verdi_tekst", typeof(string));
                    dt_new.Columns.Add("avvik_tekst", typeof(string));
                    dt_new.Columns.Add("nyfeil_objectid", typeof(int));
                    dt_new.Columns.Add("nyjobb_objectid", typeof(int));
                    dt_new.Columns.Add("verditype", typeof(string));
                    dt_new.Columns.Add("nedre_verdi", typeof(double));
                    dt_new.Columns.Add("ovre_verdi", typeof(double));
                    dt_new.Columns.Add("def_verdi", typeof(double));
                    dt_new.Columns.Add("aksjon", typeof(string));
                    dt_new.Columns.Add("maletype", typeof(string));
                    dt_new.Columns.Add("benevning", typeof(string));
                    // "karakterer" holds the "codes,descriptions" string from GetCondChar for the
                    // reading's measurement type.
                    dt_new.Columns.Add("karakterer", typeof(string));
                    ds.Tables.Add(dt_new);
                }
                DataSet ds1 = new DataSet();
                // Joins each reading to its condition, parameter and measurement type, and keeps
                // only readings whose verdi and verdi_tekst are both null or empty. Readings of
                // conditions whose paramnr is -3 sort ahead of all others, and within each group
                // rows follow tv.sortering. s_obj is placed into the SQL text as it stands.
                string s_sql1 = "select tilst_objectid, tv.verdinr, tv.avlest_dato, tv.avlest_av, tv.verdi, " +
                        "tv.verdi_tekst, tv.avvik_tekst, tv.nyfeil_objectid, tv.nyjobb_objectid, " +
                        "tv.sortering, t.nedre_verdi, t.ovre_verdi, t.aksjon, " +
                        "t.def_verdi, p.benevning, mt.verditype, mt.maletype " +
                        "from t161tilstander_verdi tv, t160tilstander t, " +
                        "t159tilstandsparam p, t157maletype mt " +
                        "where tv.tilst_objectid = t.objectid and t.paramnr = p.paramnr " +
                        "and p.maletype = mt.maletype and tv.job_objectid = " + s_obj +
                        " and (tv.verdi is null or tv.verdi = '') " + 
                        "and (tv.verdi_tekst is null or tv.verdi_tekst = '') " + 
                        "order by case when t.paramnr = -3 then 0 else 1 end, tv.sortering";
                s_ret = conn.GetDataSet(ref ds1, "t161tilstander_verdi", s_sql1);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                if (ds1.Tables["t161tilstander_verdi"].Rows.Count > 0)
                {
                    // The count covers every row returned, so the caller can charge all of them
                    // against its delivery limit.
                    i_return = ds1.Tables["t161tilstander_verdi"].Rows.Count;
                    foreach (DataRow row in ds1.Tables["t161tilstander_verdi"].Rows)
                    {
                        // Each output row is filled column by column from the query row. Location,
                        // condition name and value list need their own lookups, so every reading
                        // costs several more database round trips.
                        DataRow dr = ds.Tables["wo_cond"].NewRow();
                        dr["objectid"] = s_obj;
                        object location_pri = new object();
                        dr["utsnavn"] = cCondition.GetLocation(conn, row["tilst_objectid"].ToString());
                        // location_pri is a fresh object passed to GetCondName, which receives it
                        // as its last argument.
                        dr["paramnavn"] = cCondition.GetCondName(conn, row["tilst_objectid"].ToString(), false, location_pri);
                        dr["tilst_objectid"] = row["tilst_objectid"];
                        dr["verdinr"] = row["verdinr"];
                        dr["sortering"] = row["sortering"];
                        dr["avlest_dato"] = row["avlest_dato"];
                        dr["avlest_av"] = row["avlest_av"];
                        dr["verdi"] = row["verdi"];
                        dr["verdi_tekst"] = row["verdi_tekst"];
                        dr["avvik_tekst"] = row["avvik_tekst"];
                        dr["nyfeil_objectid"] = row["nyfeil_objectid"];
                        dr["nyjobb_objectid"] = row["nyjobb_objectid"];
                        dr["verditype"] = row["verditype"];
                        dr["nedre_verdi"] = row["nedre_verdi"];
                        dr["ovre_verdi"] = row["ovre_verdi"];
                        dr["def_verdi"] = row["def_verdi"];
                        dr["aksjon"] = row["aksjon"];
                        dr["maletype"] = row["maletype"];
                        dr["benevning"] = row["benevning"];
                        // GetCondChar runs once per reading, even when several readings share the
                        // same measurement type.
                        dr["karakterer"] = GetCondChar(conn, row["maletype"].ToString());
                        // EndEdit is called before the row is added to the table, so the row
                        // enters the table with its edits already ended.
                        dr.EndEdit();
                        ds.Tables["wo_cond"].Rows.Add(dr);
                    }
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }
        /// <summary>
        /// Copies rows of table s_table from ds_data into a new table of the same name in ds,
        /// adding the job name, some history fields, an optional PDF and a count of unread
        /// readings. For each row taken it marks that work order's batch row as delivered. The
        /// MaxWSWorkOrders parameter caps output, counting each order as 1 plus its readings.
        /// b_finished becomes true only when every source row was taken. ds must not already hold a
        /// table named s_table, because DataTableCollection.Add throws for a duplicate name.
        /// </summary>
        static string CreateMobileDataSet(cDBConn conn, ref DataSet ds, DataSet ds_data, string s_table,
                            string s_fetchid, bool b_pdf, ref bool b_finished)
        {
            string s_ret = "OK";
            try
            {
                DataTable dt = new DataTable(s_table);
                dt.Columns.Add("objectid", typeof(string));
                dt.Columns.Add("overskrift", typeof(string));
                dt.Columns.Add("forfdato", typeof(DateTime));
                dt.Columns.Add("varighet", typeof(int));
                dt.Columns.Add("status_k", typeof(string));
                dt.Columns.Add("ansvarlig", typeof(string));
                dt.Columns.Add("ansv_utf", typeof(string));
                dt.Columns.Add("ferdig_dato", typeof(System.DateTime));
                dt.Columns.Add("arbordrenavn", typeof(string));
                dt.Columns.Add("kvittert_tekst", typeof(string));
                dt.Columns.Add("utfor_id", typeof(string));
                dt.Columns.Add("pabegynt_dato", typeof(string));
                dt.Columns.Add("ant_tils", typeof(int));
                // The PDF columns exist only when b_pdf is set, so clients that don't ask for
                // reports get a smaller table with no byte-array columns.
                if (b_pdf)
                {
                    dt.Columns.Add("arbordrepdf", typeof(byte[]));
                    dt.Columns.Add("pdf_length", typeof(int));
                }
                ds.Tables.Add(dt);
                int i_no = 0;
                string s_temp = "";
                string s_sql = "select parametervalue from jtparameters "
                                + "where parametername = 'MaxWSWorkOrders'";
                int i_max = 0;
                s_ret = conn.GetText(s_sql, ref s_temp);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                // An empty parameter value means no limit (-1). A value that is not a number makes
                // Convert.ToInt32 throw, and that ends up as the returned message.
                if (s_temp.Length > 0)
                {
                    i_max = Convert.ToInt32(s_temp);
                }
                else
                {
                    i_max = -1;
                }
                // One transaction covers all the batch-row updates in the loop and is committed
                // once after it.
                conn.BeginTransaction();
                bool b_next = true;
                foreach (DataRow row in ds_data.Tables[s_table].Rows)
                {
                    // i_no counts orders plus their readings, and the check runs before an order
                    // is added. With a limit of 10: order 1 has 4 readings, so i_no goes 0 to 5.
                    // Order 2 has 3, so 5 to 9. Order 3 is still taken because 9 < 10, so the last
                    // order can push the total past the limit. The next row then stops the loop.
                    if (i_max < 0 || i_no < i_max)
                    {
                        DataRow dr = dt.NewRow();
                        dr["objectid"] = row["objectid"];
                        dr["overskrift"] = row["overskrift"];
                        dr["forfdato"] = row["forfdato"];
                        dr["varighet"] = row["varighet"];
                        dr["status_k"] = row["status_k"];
                        dr["ansvarlig"] = row["ansvarlig"];
                        dr["ansv_utf"] = row["ansv_utf"];
                        dr["ferdig_dato"] = row["ferdig_dato"];
                        // The name is read through the shared cActiveConn.ActiveConn rather than
                        // conn, so that static must already hold an open connection when this
                        // runs.
                        dr["arbordrenavn"] = cCommonSQL.JobName(cActiveConn.ActiveConn, row["objectid"].ToString());
                        string status = row["status_k"].ToString();
                        // History fields are copied only for status codes U, I, D and H. For any
                        // other status those three columns stay DBNull.
                        if (status == "U" || status == "I" || status == "D" || status == "H")
                        {
                            DataSet ds_hist = new DataSet();
                            s_ret = cActiveConn.ActiveConn.GetDataSet(ref ds_hist, "t24jobb_historikk", "select "
                                    + "kvittert_tekst, utfor_id, pabegynt_dato from t24jobb_historikk where objectid = "
                                    + row["objectid"].ToString());
                            // A failed or empty history query is passed over: the row is still
                            // sent without these fields, and s_ret is overwritten later in the
                            // same pass.
                            if (s_ret == "OK" && ds_hist.Tables["t24jobb_historikk"] != null
                                    && ds_hist.Tables["t24jobb_historikk"].Rows.Count > 0)
                            {
                                dr["kvittert_tekst"] = ds_hist.Tables["t24jobb_historikk"].Rows[0]["kvittert_tekst"];
                                dr["utfor_id"] = ds_hist.Tables["t24jobb_historikk"].Rows[0]["utfor_id"];
                                dr["pabegynt_dato"] = ds_hist.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"];
                            }
                        }

                        // Wraps the source row in a cNodeType and renders its detail report into a
                        // memory stream. The stream's bytes go into arbordrepdf and their count
                        // into pdf_length. When no stream comes back, both columns stay DBNull.
                        if (b_pdf)
                        {
                            cNodeType node_type = new cNodeType(cActiveConn.ActiveConn, row, row.Table.TableName);
                            ArrayList al_nodes = new ArrayList();
                            al_nodes.Add(node_type);
                            MemoryStream MSPdfFile = new cJTDetailReportForm(cActiveConn.ActiveConn, al_nodes,
                                                    "MemoryStream", false, null, null, null, null, null, false).MSPdfFile;
                            byte[] pdf = null;
                            if (MSPdfFile != null)
                            {
                                pdf = MSPdfFile.ToArray();
                                MSPdfFile.Close();
                            }
                            if (pdf != null)
                            {
                                dr["arbordrepdf"] = pdf;
                                dr["pdf_length"] = pdf.Length;
                            }
                        }

                        int i_antcond = 0;
                        // Adds this order's unread readings to ds table "wo_cond". The count is
                        // stored in ant_tils and also charged against the limit budget.
                        s_ret = GetConditions(conn, ref ds, row["objectid"].ToString(), out i_antcond);
                        dr["ant_tils"] = i_antcond;
                        i_no += i_antcond;

                        dt.Rows.Add(dr);
                        // Sets only this user's pending batch row for this fetch id and object to
                        // 'J'. A later call with the same fetch id will therefore not resend it.
                        // Rows left 'N' because the limit was reached are found by the callers'
                        // count check on the next call.
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where " +
                            "objectid = " + row["objectid"].ToString() + " and brukerid = '" + cStartData.JTUser.ToUpper() +
                            "' and fetchid = '" + s_fetchid + "' and fetchtype = 'WO' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        row.EndEdit();
                        // AcceptChanges on the whole ds marks every row built so far, including
                        // the "wo_cond" rows, as unchanged.
                        ds.AcceptChanges();
                        // The extra 1 charges the work order itself, on top of the readings
                        // already added.
                        i_no++;
                    }
                    else
                    {
                        // Reaching the limit leaves b_next false, which tells the caller that more
                        // orders are still pending.
                        b_next = false;
                        break;
                    }
                }
                conn.Commit();
                // b_finished is assigned only on this success path. When an exception is caught it
                // keeps the value the caller passed in.
                b_finished = b_next;
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }

        /// <summary>
        /// Builds a defect name by joining equipment name, condition name and reading text with " -
        /// ". For equipment "Pump 1", condition "Pressure" and value "7.2" it gives "Pump 1 -
        /// Pressure - 7.2". If s_uts is empty the result starts with " - ". Any exception is
        /// swallowed and the text built so far is returned.
        /// </summary>
        static string NewDefectName(cDBConn conn, string s_uts, DataRow d_row)
        {
            string s_ret = "";
            try
            {
                if (s_uts.Length > 0)
                {
                    s_ret = cCommonSQL.EquipmentName(conn, s_uts, false);
                }
                if (d_row["tilst_objectid"].ToString().Length > 0)
                {
                    s_ret = s_ret + " - " + cCondition.GetCondName(conn, cFunctions.ObjectIdToString(d_row["tilst_objectid"]), false, null);
                }
                if (d_row["verdi"].ToString().Length > 0)
                {
                    s_ret = s_ret + " - " + cCondition.GetValueText(conn, d_row);
                }
                // Names longer than 240 characters are cut to their first 240 characters.
                if (s_ret.Length > 240)
                {
                    s_ret = s_ret.Substring(0, 240);
                }
            }
            catch
            {
                // nothing
            }
            return s_ret;
        }

        /// <summary>
        /// For a reading row, creates a defect (and possibly a job) according to the row's action
        /// code, then writes the new ids back into the row's nyfeil_objectid and nyjobb_objectid.
        /// ExecuteWorkOrders stores those columns right after this call. Nothing is created when
        /// the row already has either id, when the equipment id is "0", or when the action is "I".
        /// The row must have rettet_verdi and ny_aksjon columns: a missing column throws, and the
        /// message is returned.
        /// </summary>
        static string AddActionForCondition(cDBConn conn, DataRow d_row)
        {
            string s_ret = "OK";
            try
            {
                string aksjon_type = "I";
                bool b_abnorm = false;
                // An id already present in either column means an action was created earlier, so
                // no second defect is made for the same reading.
                if (d_row["nyfeil_objectid"].ToString().Length <= 0 && d_row["nyjobb_objectid"].ToString().Length <= 0)
                {
                    string s_utsid = cCondition.GetEquipId(conn, cFunctions.ObjectIdToString(d_row["tilst_objectid"]));
                    if (s_utsid != "0")
                    {
                        // Any non-empty rettet_verdi sets b_abnorm, which is passed to AddJob in
                        // two of its argument positions.
                        if (d_row["rettet_verdi"].ToString().Length > 0)
                        {
                            b_abnorm = true;
                        }
                        // set the action to be used on the following line
                        if (d_row["ny_aksjon"].ToString().Length > 0)
                        {
                            aksjon_type = d_row["ny_aksjon"].ToString();
                        }
                        else if (d_row["aksjon"].ToString().Length > 0)
                        {
                            aksjon_type = d_row["aksjon"].ToString();
                        }
                        if (aksjon_type != "I")
                        {
                            // A and J both create a defect of kind "F". J also adds a "DefectJob"
                            // job and sets feiljobb to 'J'.
                            if (aksjon_type == "A" || aksjon_type == "J") // work order for correction
                            {
                                cDefect d_faultobj = new cDefect(conn);
                                d_faultobj.NewObject(s_utsid, "F");
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["feiltekst"] = d_row["avvik_tekst"];
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["navn"] = NewDefectName(conn, s_utsid, d_row);
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["dato"] = d_row["avlest_dato"];
                                if (aksjon_type == "J")
                                {
                                    string s_temp = "";
                                    // The job is added before Save, so defect and job are written
                                    // by the same Save call that follows.
                                    s_ret = d_faultobj.AddJob("DefectJob", null, 0,
                                                            cFunctions.ObjectIdToString(d_row["tilst_objectid"]), b_abnorm, b_abnorm, s_temp);
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }
                                    d_faultobj.DSObject.Tables["t119feil"].Rows[0]["feiljobb"] = "J";
                                }
                                s_ret = d_faultobj.Save();
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                                // The defect's objectid is read only after Save. t121feiljob rows
                                // exist only when a job was added, so for action A nyjobb_objectid
                                // stays unset.
                                d_row["nyfeil_objectid"] = d_faultobj.DSObject.Tables["t119feil"].Rows[0]["objectid"];
                                if (d_faultobj.DSObject.Tables["t121feiljob"].Rows.Count > 0)
                                {
                                    d_row["nyjobb_objectid"] = d_faultobj.DSObject.Tables["t121feiljob"].Rows[0]["j_objectid"];
                                }
                                d_row.EndEdit();
                                // Dispose runs only on the success path. A thrown status skips it
                                // and goes straight to the catch.
                                d_faultobj.Dispose();
                                d_faultobj = null;
                            }
                            else if (aksjon_type == "V" || aksjon_type == "K") // notice for correction
                            {
                                cDefect d_faultobj = new cDefect(conn);
                                d_faultobj.NewObject(s_utsid, "A");
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["feiltekst"] = d_row["avvik_tekst"];
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["navn"] = NewDefectName(conn, s_utsid, d_row);
                                d_faultobj.DSObject.Tables["t119feil"].Rows[0]["dato"] = d_row["avlest_dato"];
                                if (aksjon_type == "K")
                                {
                                    string s_temp = "";
                                    s_ret = d_faultobj.AddJob("NCCA", null, 0,
                                                            cFunctions.ObjectIdToString(d_row["tilst_objectid"]), b_abnorm, b_abnorm, s_temp);
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }
                                    d_faultobj.DSObject.Tables["t119feil"].Rows[0]["korrtilt"] = "J";
                                }
                                s_ret = d_faultobj.Save();
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                                d_row["nyfeil_objectid"] = d_faultobj.DSObject.Tables["t119feil"].Rows[0]["objectid"];
                                if (d_faultobj.DSObject.Tables["t121feiljob"].Rows.Count > 0)
                                {
                                    d_row["nyjobb_objectid"] = d_faultobj.DSObject.Tables["t121feiljob"].Rows[0]["j_objectid"];
                                }
                                d_row.EndEdit();
                                d_faultobj.Dispose();
                                d_faultobj = null;
                            }
                        }
                    }
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }
        /// <summary>
        /// Inserts one log row into t267mobilsynkstatus using positional ? parameters, so the
        /// NewParameterValue calls must stay in the same order as the column list. The row is
        /// stamped with the current user and DateTime.Now, and its status is always 'F'. s_objid
        /// goes through cFunctions.ObjectIdToInt before binding. Returns "OK" or the failure text;
        /// it never throws.
        /// </summary>
        public static string WriteErrorMessage(cDBConn conn, string s_objid, string s_cat, string s_error, string s_desc)
        {
            string s_ret = "OK";
            try
            {
                string s_sql2 = "insert into t267mobilsynkstatus (brukerid, dato, objectid, kategori, " +
                        "feilmelding, tekst, status) values(?, ?, ?, ?, ?, ?, ?)";
                conn.NewInsertCommand(s_sql2);
                conn.NewParameterValue("Insert", "brukerid", "varchar2", 10, cStartData.JTUser);
                conn.NewParameterValue("Insert", "dato", "date", 70, DateTime.Now);
                conn.NewParameterValue("Insert", "objectid", "int", 0, cFunctions.ObjectIdToInt(s_objid));
                conn.NewParameterValue("Insert", "kategori", "varchar2", 1, s_cat);
                conn.NewParameterValue("Insert", "feilmelding", "varchar2", 255, s_error);
                conn.NewParameterValue("Insert", "tekst", "varchar2", 4000, s_desc);
                conn.NewParameterValue("Insert", "status", "varchar2", 1, "F");
                int recs2 = 0;
                s_ret = conn.ExecuteInsertSQL(ref recs2);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }

        /// <summary>
        /// Convenience entry that runs GetWorkOrdersFromQueryID with the fixed query id "701".
        /// </summary>
        public static string GetMyWorkOrders(cDBConn conn, ref DataSet ds, bool b_pdf, string s_fetchid, ref bool b_finished)
        {
            return GetWorkOrdersFromQueryID(conn, "701", ref ds, b_pdf, s_fetchid, ref b_finished);
        }

        /// <summary>
        /// Delivers the work orders found by a user query in resumable batches. If this user and
        /// fetch id still have pending 'N' batch rows, those orders are reloaded and delivery
        /// continues. Otherwise the query runs, all of this user's WO batch rows are replaced with
        /// one 'N' row per result, and delivery starts. The caller repeats with the same fetch id
        /// until b_finished is true.
        /// </summary>
        public static string GetWorkOrdersFromQueryID(cDBConn conn, string s_queryid, ref DataSet ds, bool b_pdf, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            try
            {
                // The fetch id is quote-doubled once here, and that escaped value is reused in
                // every later SQL text and passed on to CreateMobileDataSet.
                s_fetchid = SqlText(s_fetchid);
                string s_sql = "select count(*) from t269ws_batchjobs where "
                                + "brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid
                                + "' and fetchtype = 'WO' and fetchstatus = 'N'";
                int i_recs = 0;
                s_ret = conn.GetInteger(s_sql, ref i_recs);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                // Pending rows mean an earlier call with this fetch id stopped at the limit. Those
                // orders are reloaded through the job-plan select into table "t100jobbplan".
                if (i_recs > 0)
                {
                    DataSet ds_ref = new DataSet();
                    s_sql = WELDEBEX.cJobPlanRow.JobPlanSelect + " where "
                                    + "objectid in (select objectid from t269ws_batchjobs where "
                                    + "brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid
                                    + "' and fetchtype = 'WO' and fetchstatus = 'N')";
                    s_ret = conn.GetDataSet(ref ds_ref, "t100jobbplan", s_sql);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_ret = CreateMobileDataSet(conn, ref ds, ds_ref, "t100jobbplan", s_fetchid, b_pdf, ref b_finished);
                }
                else
                {
                    // The shared connection is set and user messages are turned off before
                    // building the list, because the list and report code use these statics.
                    cActiveConn.ActiveConn = conn;
                    // Open the image catalogue
                    cJTImageRes imageRes = new cJTImageRes();
                    cUserMessage.SuppressMessages = true;
                    cNodeType node = new cNodeType();
                    node.NodeCode = s_queryid;
                    node.NodeType = "USERQUERY";
                    node.ObjectCategory = "Q";
                    node.ShownIn = "ctl_list";
                    // With an empty query id, no cUserQuery is loaded, so the node keeps category
                    // "Q" and has no SQL text or table.
                    if (node.NodeCode.Length > 0)
                    {
                        cUserQuery temp = new cUserQuery(cActiveConn.ActiveConn, node.NodeCode);
                        node.SQLText = temp.SQLText;
                        node.ObjTable = temp.QueryTable;
                        node.ObjectCategory = temp.ObjectCategory;
                    }
                    cJTGetDataLists db_list = new WELDEBEX.cJTGetDataLists();
                    db_list.FromGrid = true;
                    DataSet ds_ref = db_list.ChilddataForList(node);
                    cActiveConn.ActiveConn.BeginTransaction();
                    // Deletes every WO batch row for this user, whatever its fetch id. Starting a
                    // new fetch therefore drops any unfinished earlier fetch for the same user.
                    s_sql = "delete from t269ws_batchjobs where brukerid = '" + cStartData.JTUser.ToUpper() +
                        "' and fetchtype = 'WO'";
                    int recs = 0;
                    conn.NewNonQueryCommand(s_sql);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    // Each result object gets one pending 'N' row tagged with this fetch id. These
                    // rows are what the count check finds on later calls.
                    foreach (DataRow row in ds_ref.Tables[node.ObjTable].Rows)
                    {
                        s_sql = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'WO', "
                                + row["objectid"].ToString() + ", '0', sysdate, 'N')";
                        recs = 0;
                        conn.NewNonQueryCommand(s_sql);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                    }
                    // The inserts are committed before CreateMobileDataSet opens its own
                    // transaction for the status updates.
                    cActiveConn.ActiveConn.Commit();
                    // The source table name comes from the user query (node.ObjTable), not the
                    // fixed "t100jobbplan" used on the resume path.
                    s_ret = CreateMobileDataSet(conn, ref ds, ds_ref, node.ObjTable, s_fetchid, b_pdf, ref b_finished);
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }
        /// <summary>
        /// Follows the same resume check as GetWorkOrdersFromQueryID. On a fresh fetch, though, it
        /// lists the job plans under object s_obj through an object-folder node, inserts no batch
        /// rows, and passes the list straight to CreateMobileDataSet.
        /// </summary>
        public static string GetWorkOrdersForOneObject(cDBConn conn, string s_obj, ref DataSet ds,
                                                    bool b_pdf, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            try
            {
                s_fetchid = SqlText(s_fetchid);
                string s_sql = "select count(*) from t269ws_batchjobs where "
                                + "brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid
                                + "' and fetchtype = 'WO' and fetchstatus = 'N'";
                int i_recs = 0;
                s_ret = conn.GetInteger(s_sql, ref i_recs);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                if (i_recs > 0)
                {
                    DataSet ds_ref = new DataSet();
                    s_sql = WELDEBEX.cJobPlanRow.JobPlanSelect + " where "
                                    + "objectid in (select objectid from t269ws_batchjobs where "
                                    + "brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid
                                    + "' and fetchtype = 'WO' and fetchstatus = 'N')";
                    s_ret = conn.GetDataSet(ref ds_ref, "t100jobbplan", s_sql);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_ret = CreateMobileDataSet(conn, ref ds, ds_ref, "t100jobbplan", s_fetchid, b_pdf, ref b_finished);
                }
                else
                {
                    cActiveConn.ActiveConn = conn;
                    string s_temp = "";
                    // Reads the database session user and stores it in cStartData.JTUser. Later
                    // batch-row SQL uses that value, but the count query above ran with whatever
                    // JTUser held before.
                    s_ret = cActiveConn.ActiveConn.GetText("select user from dual", ref s_temp);
                    if (s_ret == "OK")
                    {
                        cStartData.JTUser = s_temp;
                    }
                    else
                    {
                        throw new cDBException("Could not find DBUser");
                    }
                    // Open the image catalogue
                    cJTImageRes imageRes = new cJTImageRes();
                    cUserMessage.SuppressMessages = true;
                    cNodeType node = new cNodeType();
                    // The object id serves as both node and parent code, and the node event and
                    // category make the list code return job plans for that object.
                    node.NodeCode = s_obj;
                    node.ParentNodeCode = s_obj;
                    node.NodeType = "OBJFOLDERS";
                    node.ObjectCategory = "JOBPLAN";
                    node.NodeEvent = "TreeNodeSelectedFromTree";
                    node.ShownIn = "ctl_list";
                    cJTGetDataLists db_list = new WELDEBEX.cJTGetDataLists();
                    db_list.FromGrid = true;
                    DataSet ds_ref = db_list.ChilddataForList(node);
                    s_ret = CreateMobileDataSet(conn, ref ds, ds_ref, "t100jobbplan", s_fetchid, b_pdf, ref b_finished);
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }

        /// <summary>
        /// Renders the detail report of one job (node category "J") to PDF and returns its bytes.
        /// sMessage is "OK" on success, "NotFound" when the report produced no stream, or the error
        /// text. On any failure the returned array is null.
        /// </summary>
        public static Byte[] GetOneWorkOrderPreview(cDBConn conn, string s_objid, string s_fetchid, ref bool b_finished, out string sMessage)
        {
            Byte[] ret = null;
            sMessage = "OK";
            try
            {
                cActiveConn.ActiveConn = conn;
                cNodeType node = new cNodeType();
                node.NodeCode = s_objid;
                node.ObjectCategory = "J";
                ArrayList al_nodes = new ArrayList();
                al_nodes.Add(node);
                string s_temp = "";
                // The session-user lookup result goes straight into sMessage. On success it is
                // "OK" and stays so unless a later step changes it.
                sMessage = cActiveConn.ActiveConn.GetText("select user from dual", ref s_temp);
                if (sMessage == "OK")
                {
                    cStartData.JTUser = s_temp;
                }
                else
                {
                    throw new cDBException("Could not find DBUser");
                }

                // Open the image catalogue
                cJTImageRes imageRes = new cJTImageRes();
                cUserMessage.SuppressMessages = true;
                cJTDetailReportForm report = new cJTDetailReportForm(cActiveConn.ActiveConn, al_nodes,
                                            "MemoryStream", false, null, null, null, null, null, false);
                // The stream is read only when RepStatus is non-null. Otherwise sMessage takes
                // RepStatus's value.
                if (report.RepStatus != null)
                {
                    MemoryStream MSPdfFile = report.MSPdfFile;
                    if (MSPdfFile != null)
                    {
                        // ToArray copies the stream's bytes before Close, so the returned array
                        // stays usable after the stream is closed.
                        ret = MSPdfFile.ToArray();
                        MSPdfFile.Close();
                    }
                    else
                    {
                        sMessage = "NotFound";
                    }
                }
                else
                {
                    sMessage = report.RepStatus;
                }
            }
            catch (cDBException e)
            {
                sMessage = e.JTMessage;
            }
            catch (Exception e)
            {
                sMessage = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// Renders an equipment history report for s_objid into PDF bytes. The report file name
        /// comes from the objekter row with objectid 551 in the current language. Results and
        /// messages follow the same rules as GetOneWorkOrderPreview.
        /// </summary>
        public static Byte[] GetHistoryForOneObject(cDBConn conn, string s_objid, string s_fetchid, ref bool b_finished, out string sMessage)
        {
            Byte[] ret = null;
            sMessage = "OK";
            try
            {
                cActiveConn.ActiveConn = conn;
                cNodeType node = new cNodeType();
                node.NodeCode = s_objid;
                node.ObjectCategory = "J";
                ArrayList al_nodes = new ArrayList();
                al_nodes.Add(node);

                string s_temp = "";
                sMessage = cActiveConn.ActiveConn.GetText("select user from dual", ref s_temp);
                if (sMessage == "OK")
                {
                    cStartData.JTUser = s_temp;
                }
                else
                {
                    // Failure to read the session user throws with the localized NODBUSER text
                    // rather than a fixed English string.
                    throw new cDBException(cJTApplicationText.GetUserMessage("NODBUSER"));
                }

                // Open the image catalogue
                cJTImageRes imageRes = new cJTImageRes();
                cUserMessage.SuppressMessages = true;
                string s_tablename = "";
                string s_reportfile = "";
                DataSet ds_temp = new DataSet();
                sMessage = cActiveConn.ActiveConn.GetDataSet(ref ds_temp, "objekter", "select navn_" + cStartData.LangSuffix + " from objekter where objectid = 551");
                if (sMessage != "OK")
                {
                    throw new cDBException(sMessage);
                }
                // When the objekter row is missing, s_tablename and s_reportfile stay empty
                // strings and the report is built with them as they are.
                if (ds_temp.Tables["objekter"] != null && ds_temp.Tables["objekter"].Rows.Count > 0)
                {
                    s_tablename = "DET_EQHIST";
                    s_reportfile = ds_temp.Tables["objekter"].Rows[0][0].ToString();
                }
                ds_temp.Dispose();
                // A single filter, field objectid equal to s_objid, is passed to the report
                // together with an empty selection list and an empty hashtable.
                cObject.PanQuery panq = new cObject.PanQuery();
                panq.fieldvalue = s_objid;
                panq.fieldname = "objectid";
                panq.fieldtext = cJTApplicationText.GetUserMessage("REPFUNC");
                ArrayList query_apply = new ArrayList();
                query_apply.Add(panq);
                ArrayList items_selected = new ArrayList();
                Hashtable pansel_applied = new Hashtable();

                // This report takes its filter from query_apply instead of a node list, so the
                // node list built above is not passed in.
                cJTDetailReportForm report = new cJTDetailReportForm(cActiveConn.ActiveConn,
                                            null, "MemoryStream", true, s_tablename, s_reportfile,
                                            query_apply,
                                            items_selected, pansel_applied, false);
                if (report.RepStatus != null)
                {
                    MemoryStream MSPdfFile = report.MSPdfFile;
                    if (MSPdfFile != null)
                    {
                        ret = MSPdfFile.ToArray();
                        MSPdfFile.Close();
                    }
                    else
                    {
                        sMessage = "NotFound";
                    }
                }
                else
                {
                    sMessage = report.RepStatus;
                }
            }
            catch (cDBException e)
            {
                sMessage = e.JTMessage;
            }
            catch (Exception e)
            {
                sMessage = e.Message;
            }
            return ret;
        }
        
        /// <summary>
        /// Applies data sent back by the client: table "jobs" holds work order executions and
        /// "wo_cond_ex" holds condition readings. Each row is handled in its own try, so one bad
        /// row does not stop the rest. Errors are collected in s_temp and b_error is set. If any
        /// error occurred, the result becomes the EXECERROR text plus all collected messages, and a
        /// summary is logged. Rows whose mobile_id was already applied are logged as duplicates
        /// instead of being applied again.
        /// </summary>
        public static string ExecuteWorkOrders(cDBConn conn, ref DataSet ds, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            string s_temp = "";
            bool b_error = false;
            try
            {
                if (ds.Tables["jobs"] != null && ds.Tables["jobs"].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables["jobs"].Rows)
                    {
                        try
                        {
                            // A known mobile_id means this execution was applied before, so it is
                            // only logged as "Already executed" (the else branch further down).
                            if (!cJob.CheckMobileId(conn, row["mobile_id"].ToString()))
                            {
                                cJob job = new cJob(conn, row["objectid"].ToString());
                                if (job.ObjectFound)
                                {
                                    string s_status = job.DSObject.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
                                    // A job whose current status already counts as executed is not
                                    // run again; the client's data is logged instead.
                                    if (!job.IsExecuted(s_status))
                                    {
                                        // Event "I" calls ExecuteJob(0, true). Every other event
                                        // value uses the parameterless overload.
                                        if (row["event"].ToString() == "I")
                                        {
                                            job.ExecuteJob(0, true);
                                        }
                                        else
                                        {
                                            job.ExecuteJob();
                                        }
                                        // After execution the client's fields replace those in the
                                        // history row. The stored mobile_id is what CheckMobileId
                                        // finds if this row is sent again.
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0]["kvittert_tekst"] = row["kvitteringstekst"];
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = row["utfor_id"];
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = row["utfort_dato"];
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0]["mobile_id"] = row["mobile_id"];
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0].EndEdit();
                                        s_ret = job.Save();
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        // The e-mail check runs only after a successful Save.
                                        cObjectForm.CheckAutoSendEMail(job);
                                    }
                                    else
                                    {
                                        string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                                        "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                                        "Text: " + row["kvitteringstekst"].ToString();
                                        s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Already executed", s_text);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                    }
                                }
                                else
                                {
                                    // A job id not found in the database is logged as "Does not
                                    // exist" together with the client's execution details.
                                    string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                                        "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                                        "Text: " + row["kvitteringstekst"].ToString();
                                    s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Does not exist", s_text);
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }
                                }
                            }
                            else
                            {
                                string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                                "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                                "Text: " + row["kvitteringstekst"].ToString();
                                s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Already executed", s_text);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        catch (cDBException e)
                        {
                            // Messages are appended with no separator, so "ErrA" and "ErrB" come
                            // back as "ErrAErrB".
                            s_temp += e.JTMessage;
                            b_error = true;
                        }
                        catch (Exception e)
                        {
                            s_temp += e.Message;
                            b_error = true;
                        }
                    }
                }
                // Readings are handled after all executions, so a job executed in this call is
                // already saved when its readings are stored.
                if (ds.Tables["wo_cond_ex"] != null && ds.Tables["wo_cond_ex"].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables["wo_cond_ex"].Rows)
                    {
                        try
                        {
                            if (!WELDEBEX.cConditionReading.CheckMobileId(conn, row["mobile_id"].ToString()))
                            {
                                // Rows with no value and no text, or with no avlest_dato, get no
                                // update and no log entry.
                                if (row["verdi"].ToString().Length > 0 || row["verdi_tekst"].ToString().Length > 0)
                                {
                                    if (row["avlest_dato"].ToString().Length > 0)
                                    {
                                        // Each reading has its own transaction. Any defect
                                        // created, the value update and the condition save commit
                                        // together, or the catch below rolls them back together.
                                        conn.BeginTransaction();
                                        s_ret = "OK";
                                        // Only an "OVERLIMIT" result creates an action.
                                        // AddActionForCondition must run before the update because
                                        // it fills nyfeil_objectid and nyjobb_objectid, which the
                                        // update then stores.
                                        if (cCondition.CheckValue(conn, cFunctions.ObjectIdToString(row["tilst_objectid"]), cFunctions.ObjectIdToString(row["verdi"])) == "OVERLIMIT")
                                        {
                                            s_ret = AddActionForCondition(conn, row);
                                        }
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        // The values are bound by position. The NewParameterValue
                                        // calls below must follow the ? order exactly: verdi,
                                        // verdi_tekst, avvik_tekst, avlest_dato, avlest_av,
                                        // nyfeil_objectid, nyjobb_objectid, mobile_id,
                                        // tilst_objectid, verdinr.
                                        string s_sql2 = "update t161tilstander_verdi set verdi = ?, verdi_tekst = ?, avvik_tekst = ?, avlest_dato = ?, " +
                                                    "avlest_av = ?, nyfeil_objectid = ?, nyjobb_objectid = ?, mobile_id = ? " +
                                                    "where tilst_objectid = ? and verdinr = ?";
                                        conn.NewUpdateCommand(s_sql2);
                                        // An empty numeric value is stored as DBNull, so a
                                        // text-only reading leaves verdi null.
                                        if (row["verdi"].ToString().Length > 0)
                                        {
                                            conn.NewParameterValue("Update", "verdi", "double", 0, Convert.ToDouble(row["verdi"]));
                                        }
                                        else
                                        {
                                            conn.NewParameterValue("Update", "verdi", "double", 0, DBNull.Value);
                                        }
                                        conn.NewParameterValue("Update", "verdi_tekst", "varchar2", 4000, row["verdi_tekst"].ToString());
                                        conn.NewParameterValue("Update", "avvik_tekst", "varchar2", 4000, row["avvik_tekst"].ToString());
                                        conn.NewParameterValue("Update", "avlest_dato", "date", 0, Convert.ToDateTime(row["avlest_dato"]));
                                        conn.NewParameterValue("Update", "avlest_av", "varchar2", 10, row["avlest_av"].ToString());
                                        // The two id columns become DBNull unless
                                        // AddActionForCondition or the client supplied an id.
                                        if (row["nyfeil_objectid"].ToString().Length > 0)
                                        {
                                            conn.NewParameterValue("Update", "nyfeil_objectid", "int", 0, Convert.ToInt32(row["nyfeil_objectid"]));
                                        }
                                        else
                                        {
                                            conn.NewParameterValue("Update", "nyfeil_objectid", "int", 0, DBNull.Value);
                                        }
                                        if (row["nyjobb_objectid"].ToString().Length > 0)
                                        {
                                            conn.NewParameterValue("Update", "nyjobb_objectid", "int", 0, Convert.ToInt32(row["nyjobb_objectid"]));
                                        }
                                        else
                                        {
                                            conn.NewParameterValue("Update", "nyjobb_objectid", "int", 0, DBNull.Value);
                                        }
                                        conn.NewParameterValue("Update", "mobile_id", "varchar2", 30, row["mobile_id"].ToString());
                                        conn.NewParameterValue("Update", "tilst_objectid", "int", 0, Convert.ToInt32(row["tilst_objectid"]));
                                        conn.NewParameterValue("Update", "verdinr", "int", 0, Convert.ToInt32(row["verdinr"]));
                                        int i_temp = -1;
                                        s_ret = conn.ExecuteUpdateSQL(ref i_temp);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        // The condition's last-value record is updated with the
                                        // new value and reading date inside the same transaction.
                                        cCondition cond = new cCondition(conn, row["tilst_objectid"].ToString());
                                        cond.UpdateLastValues(row["tilst_objectid"].ToString(), row["verdinr"].ToString(), row["verdi"].ToString(), "", "", "",
                                            Convert.ToDateTime(row["avlest_dato"]));
                                        cond.Save();
                                    }
                                }
                                conn.Commit();
                            }  // if (!WELDEBEX.cConditionReading.CheckMobileId(conn, row["mobile_id"].ToString()))
                            else
                            {
                                // An already-applied reading is logged under the object id
                                // "tilst_objectid - verdinr", e.g. "512 - 3".
                                string s_text = "Read date: " + row["avlest_dato"].ToString() + "\n" +
                                                "Read by: " + row["avlest_av"].ToString() + "\n" +
                                                "Value: " + row["verdi"].ToString();
                                s_ret = WriteErrorMessage(conn, row["tilst_objectid"].ToString() + " - " + row["verdinr"].ToString(), "J", "Already registrated", s_text);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        catch (cDBException e)
                        {
                            // Rollback runs before the error is recorded, undoing any defect,
                            // update or condition save from this reading.
                            conn.Rollback();
                            s_temp += e.JTMessage;
                            b_error = true;
                        }
                        catch (Exception e)
                        {
                            conn.Rollback();
                            s_temp += e.Message;
                            b_error = true;
                        }
                    }
                }
            }
            catch (cDBException e)
            {
                s_temp += e.JTMessage;
                b_error = true;
            }
            catch (Exception e)
            {
                s_temp += e.Message;
                b_error = true;
            }
            finally
            {
                // The finally block builds the summary even when the outer try ended early. It
                // logs it with empty object id and category, and the logging call's own status is
                // not checked.
                if (b_error)
                {
                    s_ret = cJTApplicationText.GetUserMessage("EXECERROR") + s_temp;
                    WriteErrorMessage(conn, "", "", "ExecuteWorkOrders", s_ret);
                }
            }
            return s_ret;
        }

        public static string FetchAndStoreLargeData(cDBConn conn, ref DataSet ds, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            string s_temp = "";
            bool b_error = false;
            try
            {
            }
            finally
            {
                if (b_error)
                {
                    s_ret = cJTApplicationText.GetUserMessage("EXECERROR") + s_temp;
                    WriteErrorMessage(conn, "", "", "ExecuteWorkOrders", s_ret);
                }
            }
            return s_ret;
        }

        /// <summary>
        /// Saves image bytes as a new document and, for target category "J" (job) or "F" (defect),
        /// relates it to object s_toobj, all in one transaction. A known mobile_id is logged as
        /// "Already registrated" and nothing is saved. For any other category, or a target that is
        /// not found, the document is committed without a relation. On failure the transaction is
        /// rolled back and an IMGOBJERROR message is both logged and returned.
        /// </summary>
        public static string SaveAndRelateImage(cDBConn conn, Byte[] img_byte, string s_filename, string s_tocat, string s_toobj,
                                    string s_mobile_id, DateTime d_filedate, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            try
            {
                // check MobileId
                if (!cDocument.CheckMobileId(conn, s_mobile_id))
                {

                    conn.BeginTransaction();
                    cJTSaveDocObject save_doc = new cJTSaveDocObject(conn, true, false);
                    save_doc.MobileId = s_mobile_id;
                    save_doc.FileDate = d_filedate;
                    int i_newdoc = 0;
                    // i_newdoc receives the new document id, which the relation calls below need.
                    s_ret = save_doc.SaveNewDocFromBytes(cStartData.DefaultMetatype, 0, ref i_newdoc, "IMAGE", img_byte, s_filename);
                    // save_doc is disposed before its status is checked, so it is released whether
                    // or not the save succeeded.
                    save_doc.Dispose();
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    if (s_tocat == "J")
                    {
                        cJob job = new cJob(conn, s_toobj);
                        if (job.ObjectFound)
                        {
                            job.AddImageRelation(i_newdoc);
                            s_ret = job.Save();
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                            // The e-mail check is done for jobs only; the defect branch has none.
                            cObjectForm.CheckAutoSendEMail(job);
                        }
                        job.Dispose();
                    }
                    else if (s_tocat == "F")
                    {
                        cDefect defect = new cDefect(conn, s_toobj);
                        if (defect.ObjectFound)
                        {
                            defect.AddImageRelation(i_newdoc);
                            s_ret = defect.Save();
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                        }
                        defect.Dispose();
                    }
                    conn.Commit();
                }
                else
                {
                    string s_text = "Image name: " + s_filename + "\n" +
                                    "Category: " + s_tocat;
                    s_ret = WriteErrorMessage(conn, s_toobj, "J", "Already registrated", s_text);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                }
            }
            catch (cDBException e)
            {
                // The rollback in each catch undoes both the document and any relation written
                // before the failure.
                conn.Rollback();
                s_ret = cJTApplicationText.GetUserMessage("IMGOBJERROR") + e.JTMessage;
                WriteErrorMessage(conn, s_toobj, s_tocat, s_ret, s_filename);
            }
            catch (Exception e)
            {
                conn.Rollback();
                s_ret = cJTApplicationText.GetUserMessage("IMGOBJERROR") + e.Message;
                WriteErrorMessage(conn, s_toobj, s_tocat, s_ret, s_filename);
            }
            return s_ret;
        }
        /// <summary>
        /// Creates a new job history record for each "regwork" row, for work registered in the
        /// field. After a successful save the new id is written to the row's objectid and the row
        /// is accepted, so the caller gets the ids back in ds. A failing row is logged with its
        /// details and its message is collected. The result is "OK", or the EXECWORKERROR text plus
        /// all messages.
        /// </summary>
        public static string RegWork(cDBConn conn, ref DataSet ds, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            string s_temp = "";
            bool b_error = false;
            try
            {
                if (ds.Tables["regwork"] != null && ds.Tables["regwork"].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables["regwork"].Rows)
                    {
                        try
                        {
                            if (!cJob.CheckMobileId(conn, row["mobile_id"].ToString()))
                            {
                                cJob job = new cJob(conn);
                                int i_objid = 0;
                                // A missing or non-numeric objid falls back to 0 rather than
                                // rejecting the row.
                                try
                                {
                                    i_objid = Convert.ToInt32(row["objid"]);
                                }
                                catch
                                {
                                    i_objid = 0;
                                }
                                job.NewObject(i_objid.ToString(), "J");
                                // The "New_History" event runs right after NewObject and before
                                // the client's fields are filled in.
                                job.JobEvent("New_History");
                                // If the new object is not found, the row is passed over with no
                                // save, no log entry and no error.
                                if (job.ObjectFound)
                                {
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["navn"] = row["navn"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["kvittert_tekst"] = row["kvitteringstekst"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = row["utfor_id"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["mobile_id"] = row["mobile_id"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["latitude"] = row["latitude"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["longitude"] = row["longitude"];
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = row["utfort_dato"];
                                    string s_temp1 = "";
                                    // The client sends the cause as a description. It is turned
                                    // into a code by an exact match on the description column of
                                    // the current language.
                                    if (row["arsak"].ToString().Length > 0)
                                    {
                                        s_ret = conn.GetText("select arsak_k from t124arsak where " +
                                                "beskrivelse_" + cStartData.LangSuffix + " = '" + SqlText(row["arsak"].ToString()) + "'", ref s_temp1);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        job.DSObject.Tables["t24jobb_historikk"].Rows[0]["arsak_k"] = s_temp1;
                                    }
                                    job.DSObject.Tables["t24jobb_historikk"].Rows[0].EndEdit();
                                    s_ret = job.Save();
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }
                                    cObjectForm.CheckAutoSendEMail(job);
                                    // The new id goes back into the incoming row. AcceptChanges
                                    // marks it unchanged, so the returned DataSet shows which rows
                                    // were saved.
                                    row["objectid"] = job.ObjectID;
                                    row.AcceptChanges();
                                }
                            }
                            else
                            {
                                string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                                "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                                "Text: " + row["kvitteringstekst"].ToString();
                                s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Already registrated", s_text);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        catch (cDBException e)
                        {
                            b_error = true;
                            s_temp += e.JTMessage;
                            // The logged error text starts with whatever s_ret held when the
                            // exception was raised. That may be "OK" if the exception came from a
                            // step that does not set s_ret.
                            string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                                "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                                "Name: " + row["navn"].ToString() + "\n" +
                                                "Text: " + row["kvitteringstekst"].ToString() + "\n" +
                                                "Cause: " + row["arsak"].ToString();
                            s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Error when saving - " + s_ret, s_text);
                            if (s_ret != "OK")
                            {
                                // Throwing from this catch ends the loop and reaches the outer
                                // catch, so the remaining rows are not processed in this call.
                                throw new cDBException(s_ret);
                            }
                        }
                        catch (Exception e)
                        {
                            b_error = true;
                            s_temp += e.Message;
                            string s_text = "Executed date: " + row["utfort_dato"].ToString() + "\n" +
                                            "Executed by: " + row["utfor_id"].ToString() + "\n" +
                                            "Name: " + row["navn"].ToString() + "\n" +
                                            "Text: " + row["kvitteringstekst"].ToString() + "\n" +
                                            "Cause: " + row["arsak"].ToString();
                            s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Error when saving - " + s_ret, s_text);
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                        }
                    }
                }
            }
            catch (cDBException e)
            {
                s_temp += e.JTMessage;
                b_error = true;
            }
            catch (Exception e)
            {
                s_temp += e.Message;
                b_error = true;
            }
            finally
            {
                if (b_error)
                {
                    s_ret = cJTApplicationText.GetUserMessage("EXECWORKERROR") + s_temp;
                }
            }
            return s_ret;
        }
        /// <summary>
        /// Creates a new defect for each "regdefect" row, works out failure mode, cause and
        /// detection codes from their descriptions, and writes the new id back to the row.
        /// Duplicate detection, per-row error logging (category "F") and message collection work as
        /// in RegWork. On error the result starts with the DEFERROR text.
        /// </summary>
        public static string RegDefect(cDBConn conn, ref DataSet ds, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            string s_temp = "";
            bool b_error = false;
            try
            {
                if (ds.Tables["regdefect"] != null && ds.Tables["regdefect"].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables["regdefect"].Rows)
                    {
                        try
                        {
                            if (!cDefect.CheckMobileId(conn, row["mobile_id"].ToString()))
                            {
                                cDefect defect = new cDefect(conn);
                                int i_objid = 0;
                                try
                                {
                                    i_objid = Convert.ToInt32(row["objid"]);
                                }
                                catch
                                {
                                    i_objid = 0;
                                }
                                // The defect is created against objid (0 when missing or not
                                // numeric) with kind "F".
                                defect.NewObject(i_objid.ToString(), "F");
                                if (defect.ObjectFound)
                                {
                                    defect.DSObject.Tables["t119feil"].Rows[0]["navn"] = row["navn"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["feiltekst"] = row["beskrivelse"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["dato"] = row["dato"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["tid"] = row["tid"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["mobile_id"] = row["mobile_id"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["latitude"] = row["latitude"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["longitude"] = row["longitude"];
                                    defect.DSObject.Tables["t119feil"].Rows[0]["rettet"] = row["rettet"];
                                    string s_temp1 = "";
                                    // Each of the three codes is looked up only when the client
                                    // sent a description. It is matched exactly against the
                                    // current-language description of its code table.
                                    if (row["feilmode"].ToString().Length > 0)
                                    {
                                        s_ret = conn.GetText("select kode from t116feilmode where " +
                                                "beskrivelse_" + cStartData.LangSuffix + " = '" + SqlText(row["feilmode"].ToString()) + "'", ref s_temp1);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        defect.DSObject.Tables["t119feil"].Rows[0]["feilmodus"] = s_temp1;
                                    }
                                    s_temp1 = "";
                                    if (row["feilaarsak"].ToString().Length > 0)
                                    {
                                        s_ret = conn.GetText("select kode from t117feilaarsak where " +
                                                "beskrivelse_" + cStartData.LangSuffix + " = '" + SqlText(row["feilaarsak"].ToString()) + "'", ref s_temp1);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        defect.DSObject.Tables["t119feil"].Rows[0]["feilaarsak"] = s_temp1;
                                    }
                                    s_temp1 = "";
                                    if (row["feildeteksjon"].ToString().Length > 0)
                                    {
                                        s_ret = conn.GetText("select kode from t118feildeteksjon where " +
                                                "beskrivelse_" + cStartData.LangSuffix + " = '" + SqlText(row["feildeteksjon"].ToString()) + "'", ref s_temp1);
                                        if (s_ret != "OK")
                                        {
                                            throw new cDBException(s_ret);
                                        }
                                        defect.DSObject.Tables["t119feil"].Rows[0]["deteksjon"] = s_temp1;
                                    }
                                    defect.DSObject.Tables["t119feil"].Rows[0].EndEdit();
                                    // Reading signcorrjob throws when the incoming table has no
                                    // such column. The empty catch lets the defect be saved
                                    // without setting SignCorrJob.
                                    try
                                    {
                                        if (row["signcorrjob"].ToString() == "J")
                                        {
                                            defect.SignCorrJob = true;
                                        }
                                    }
                                    catch
                                    {
                                        // nothing
                                    }
                                    s_ret = defect.Save();
                                    if (s_ret != "OK")
                                    {
                                        throw new cDBException(s_ret);
                                    }
                                    // The new defect id is written back and the row accepted, as
                                    // in RegWork.
                                    row["objectid"] = defect.ObjectID;
                                    row.AcceptChanges();
                                }
                            }
                            else
                            {
                                string s_text = "Registrated date: " + row["dato"].ToString() + "\n" +
                                                "Text: " + row["beskrivelse"].ToString();
                                s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "J", "Already registrated", s_text);
                                if (s_ret != "OK")
                                {
                                    throw new cDBException(s_ret);
                                }
                            }
                        }
                        catch (cDBException e)
                        {
                            s_temp += e.JTMessage;
                            b_error = true;
                            string s_text = "Date: " + row["dato"].ToString() + "\n" +
                                                "Time: " + row["tid"].ToString() + "\n" +
                                                "Rettet: " + row["rettet"].ToString() + "\n" +
                                                "Name: " + row["navn"].ToString() + "\n" +
                                                "Text: " + row["beskrivelse"].ToString() + "\n" +
                                                "Feilmode: " + row["feilmode"].ToString() + "\n" +
                                                "Årsak: " + row["feilaarsak"].ToString() + "\n" +
                                                "Deteksjon: " + row["feildeteksjon"].ToString();
                            s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "F", "Error when saving - " + s_ret, s_text);
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                        }
                        catch (Exception e)
                        {
                            s_temp += e.Message;
                            b_error = true;
                            string s_text = "Date: " + row["dato"].ToString() + "\n" +
                                            "Time: " + row["tid"].ToString() + "\n" +
                                            "Rettet: " + row["rettet"].ToString() + "\n" +
                                            "Name: " + row["navn"].ToString() + "\n" +
                                            "Text: " + row["beskrivelse"].ToString() + "\n" +
                                            "Feilmode: " + row["feilmode"].ToString() + "\n" +
                                            "Årsak: " + row["feilaarsak"].ToString() + "\n" +
                                            "Deteksjon: " + row["feildeteksjon"].ToString();
                            s_ret = WriteErrorMessage(conn, row["objectid"].ToString(), "F", "Error when saving - " + s_ret, s_text);
                            if (s_ret != "OK")
                            {
                                throw new cDBException(s_ret);
                            }
                        }
                    }
                }
            }
            catch (cDBException e)
            {
                s_temp += e.JTMessage;
                b_error = true;
            }
            catch (Exception e)
            {
                s_temp += e.Message;
                b_error = true;
            }
            finally
            {
                if (b_error)
                {
                    s_ret = cJTApplicationText.GetUserMessage("DEFERROR") + s_temp;
                }
            }
            return s_ret;
        }
        /// <summary>
        /// Delivers lookup lists in stages, one list per call, into ds_ref. The first call for a
        /// fetch id creates nine pending 'Codes' batch rows in this order: ARSAK, PERSON, AVD,
        /// FEILMODE, FEILARSAK, FEILDET, TEKSTER, PARAMS, UTSTYR. Each call serves the first stage
        /// still pending and marks it 'J'. UTSTYR can take several calls when MaxUtsWorkOrders
        /// limits it. b_finished becomes true once every stage is done.
        /// </summary>
        public static string GetCodes(cDBConn conn, ref DataSet ds_ref, string s_fetchid, ref bool b_finished)
        {
            string s_ret = "OK";
            try
            {
                s_fetchid = SqlText(s_fetchid);
                string s_sql = "select brukerid, fetchid, fetchtype, objectid, dato, fetchstatus, tekstid " +
                                "from t269ws_batchjobs where brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid+
                                "' and fetchtype = 'Codes'";
                DataSet ds = new DataSet();
                s_ret = conn.GetDataSet(ref ds, "t269ws_batchjobs", s_sql);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                // No batch rows for this user and fetch id means a new fetch. The nine stage rows
                // are inserted and committed, then read back into ds.
                if (ds.Tables["t269ws_batchjobs"].Rows.Count == 0)
                {
                    conn.BeginTransaction();
                    string s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'ARSAK', sysdate, 'N')";
                    int recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'PERSON', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'AVD', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'FEILMODE', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'FEILARSAK', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'FEILDET', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'TEKSTER', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'PARAMS', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'SPORRINGER', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    s_sql1 = "insert into t269ws_batchjobs (brukerid, fetchid, fetchtype, objectid, tekstid, dato, fetchstatus) "
                                + "values ('" + cStartData.JTUser.ToUpper() + "', '" + s_fetchid + "', 'Codes', 0, 'UTSTYR', sysdate, 'N')";
                    recs = 0;
                    conn.NewNonQueryCommand(s_sql1);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    conn.Commit();
                    s_sql = "select brukerid, fetchid, fetchtype, objectid, dato, fetchstatus, tekstid " +
                                    "from t269ws_batchjobs where brukerid = '" + cStartData.JTUser.ToUpper() + "' and fetchid = '" + s_fetchid +
                                    "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                    s_ret = conn.GetDataSet(ref ds, "t269ws_batchjobs", s_sql);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                }
                // b_temp stays true until a stage is served. Each later stage checks it, so at
                // most one list is added per call.
                bool b_temp = true;

                DataRow[] dra = ds.Tables[0].Select("tekstid = 'ARSAK'");
                // A stage is served when its batch row is missing or still 'N'. A missing row
                // means the status update matches nothing and the same stage is served again on
                // the next call.
                if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                {
                    // This query goes through cJTGetDataLists.ReplaceSQLText before it runs, as do
                    // the other lists that use _lang columns or valid_departments. The PERSON and
                    // PARAMS queries run as written.
                    s_sql = "select arsak_k kode, beskrivelse_lang navn from t124arsak order by 2";
                    s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                    s_ret = conn.GetDataSet(ref ds_ref, "t124arsak", s_sql);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'ARSAK' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                    "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                    int recs = 0;
                    conn.NewNonQueryCommand(s_sql2);
                    s_ret = conn.ExecuteNonQuerySQL(ref recs);
                    if (s_ret != "OK")
                    {
                        throw new cDBException(s_ret);
                    }
                    b_temp = false;
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'PERSON'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        // Only persons with no status or status 'A' are sent, sorted by person_t.
                        s_sql = "select person_t from t146person where status is null or status in ('A') order by 1";
                        s_ret = conn.GetDataSet(ref ds_ref, "t146person", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'PERSON' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'AVD'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        s_sql = "select jobbkat_k kode, beskrivelse_lang navn from t23jobb_kategori where valid_departments and status in ('A') order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "t23jobb_kategori", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'AVD' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'FEILMODE'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        s_sql = "select kode kode, beskrivelse_lang navn from t116feilmode order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "t116feilmode", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'FEILMODE' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'FEILARSAK'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        s_sql = "select kode kode, beskrivelse_lang navn from t117feilaarsak order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "t117feilaarsak", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'FEILARSAK' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'FEILDET'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        s_sql = "select kode kode, beskrivelse_lang navn from t118feildeteksjon order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "t118feildeteksjon", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'FEILDET' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'TEKSTER'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        // Only program texts whose code matches 'MOB_%' are sent. In LIKE, '_'
                        // matches any single character.
                        s_sql = "select kode kode, tekst_lang tekst from programtekster where kode like 'MOB_%' order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "programtekster", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'TEKSTER' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'PARAMS'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        // Only parameters whose name matches 'MOB_%' are sent, as name/value
                        // pairs.
                        s_sql = "select parametername, parametervalue from jtparameters where parametername like 'MOB_%' order by 1";
                        s_ret = conn.GetDataSet(ref ds_ref, "jtparameters", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'PARAMS' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                dra = ds.Tables[0].Select("tekstid = 'SPORRINGER'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        // Loads user queries with index between 701 and 799 into a table named
                        // "workorderlists", a different name from the source table.
                        s_sql = "select indeks indeks, navn_lang navn from brukersporringer where indeks > 700 and indeks < 800 order by 2";
                        s_sql = cJTGetDataLists.ReplaceSQLText(conn, s_sql, null, null, null, null);
                        s_ret = conn.GetDataSet(ref ds_ref, "workorderlists", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = 'J' where tekstid = 'SPORRINGER' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        b_temp = false;
                    }
                }

                dra = null;
                // UTSTYR can need several calls. Its batch row's objectid stores where to resume:
                // the objid of the first equipment row not yet sent. Each call reads only rows at
                // or below that objid, newest objid first.
                dra = ds.Tables[0].Select("tekstid = 'UTSTYR'");
                if (b_temp)
                {
                    if (dra.Length == 0 || dra[0]["fetchstatus"].ToString() == "N")
                    {
                        string s_objid = "";
                        if (dra.Length > 0)
                        {
                            s_objid = dra[0]["objectid"].ToString();
                        }
                        int i_no = 0;
                        string s_temp = "";
                        s_sql = "select parametervalue from jtparameters where parametername = 'MaxUtsWorkOrders'";
                        int i_max = 0;
                        s_ret = conn.GetText(s_sql, ref s_temp);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        // An empty value, "NOTVALID" or a value that is not a number all mean no
                        // limit (-1).
                        if (s_temp.Length > 0 && s_temp != "NOTVALID")
                        {
                            try
                            {
                                i_max = Convert.ToInt32(s_temp);
                            }
                            catch
                            {
                                i_max = -1;
                            }
                        }
                        else
                        {
                            i_max = -1;
                        }
                        // The valid-area and valid-object conditions are combined with OR. A
                        // result of exactly "1 = 1" counts as no restriction, so no where clause
                        // is added.
                        string vls_str = cStartData.ValidAreaCodes("U");
                        string vlo_str = cStartData.ValidObjects("U");
                        string wheresql = "";
                        if (vlo_str != "")
                        {
                            wheresql = "((" + vls_str + ") or (" + vlo_str + ")) ";
                        }
                        else
                        {
                            if (vls_str.Length > 0)
                            {
                                wheresql = "(" + vls_str + ") ";
                            }
                        }
                        if (wheresql.Length > 0 && wheresql != "1 = 1")
                        {
                            wheresql = " where " + wheresql;
                        }
                        else
                        {
                            wheresql = "";
                        }
                        // A stored objid other than empty or "0" restricts the read to rows at or
                        // below it. With a limit of 500 over objids 1000 down to 1, the first call
                        // sends 1000..501, stops at 500 and stores it. The next call reads objid
                        // <= 500 and sends the rest.
                        if (s_objid.Length > 0 && s_objid != "0")
                        {
                            if (wheresql.Length == 0)
                            {
                                wheresql = wheresql + " where objid <= " + s_objid;
                            }
                            else
                            {
                                wheresql = wheresql + " and objid <= " + s_objid;
                            }
                        }
                        DataSet ds_temp = new DataSet();
                        s_sql = "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, navn, nivaa, kategori, objid, parent_objid " +
                            " from utstyr" + wheresql + " order by objid desc";
                        s_ret = conn.GetDataSet(ref ds_temp, "utstyr", s_sql);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        // Sets up the "utstyr" table in ds_ref with the same columns as the full
                        // query. Any row that matches objid = 0 is included as well.
                        s_ret = conn.GetDataSet(ref ds_ref, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, navn, nivaa, kategori, objid, parent_objid " +
                            " from utstyr where objid = 0");
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        string s_update = "J";
                        foreach (DataRow row in ds_temp.Tables["utstyr"].Rows)
                        {
                            // i_no is incremented after each copied row. The row that hits the
                            // limit is not copied; its objid becomes the resume point and the
                            // stage stays 'N'.
                            if (i_max < 0 || i_no < i_max)
                            {
                                DataRow dr = ds_ref.Tables["utstyr"].NewRow();
                                foreach (DataColumn dc in ds_ref.Tables["utstyr"].Columns)
                                {
                                    dr[dc.ColumnName] = row[dc.ColumnName];
                                }
                                ds_ref.Tables["utstyr"].Rows.Add(dr);
                            }
                            else
                            {
                                s_objid = row["objid"].ToString();
                                s_update = "N";
                                break;
                            }
                            i_no++;
                        }
                        // The status ('J' when all rows fit, 'N' when cut off) and the resume
                        // objid are written together to the UTSTYR batch row.
                        string s_sql2 = "update t269ws_batchjobs set fetchstatus = '" + s_update + "', objectid = " + s_objid +
                                        " where tekstid = 'UTSTYR' and brukerid = '" + cStartData.JTUser.ToUpper() + "' " +
                                        "and fetchid = '" + s_fetchid + "' and fetchtype = 'Codes' and fetchstatus = 'N'";
                        int recs = 0;
                        conn.NewNonQueryCommand(s_sql2);
                        s_ret = conn.ExecuteNonQuerySQL(ref recs);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        // b_finished is set only when every row read in this call was sent. When
                        // the stage was cut off, it keeps the caller's value.
                        if (i_no == ds_temp.Tables["utstyr"].Rows.Count)
                        {
                            b_finished = true;
                        }
                        b_temp = false;
                    }
                }
                // No stage was served in this call, meaning all nine were already 'J', so the
                // fetch is reported as finished.
                if (b_temp)
                {
                    b_finished = true;
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }
    }
}
