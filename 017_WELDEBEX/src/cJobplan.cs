/*
 * Builds SQL where clauses for job plan rows and loads the matching rows, ordered by forfdato,
 * into the inherited ds_object data set as table "t100jobbplan". The filter can come from an
 * object id, a category code, a tree node or a search query list. The public GetObjectJobPlanData,
 * GetJobSpecJobPlanData and GetJobPlanData overloads, and the constructors that load data, all
 * lead to Get_t100_Data. That method calls EquipSQL or ExternalEquipSQL for equipment filters,
 * adds date and department limits, and runs the query through activeconn. Constructors set the
 * search flags and jpnode is set before each load; errors are shown to the user or, for advanced
 * search, kept for ErrorMessage. Static helpers start job plan generation, either in code or
 * through stored procedures, and list the selectable areas.
 */
using System;
using System.Data;
using JTDBConn;
using NordeNia;
using JTUserMessage;
using System.Collections;

namespace WELDEBEX
{
    public partial class cJobPlan : cObject
    {
        /// <summary>
        /// Set only by the simple-search constructor. When true and no object is given,
        /// Get_t100_Data builds its where clause from s_simplevalue with BuildSearchWhere instead
        /// of the advanced query list.
        /// </summary>
        private bool b_simplesearch = false;
        /// <summary>
        /// Search text for BuildSearchWhere; read only while b_simplesearch is true.
        /// </summary>
        private string s_simplevalue;
        /// <summary>
        /// Set by the constructor behind AdvancedSearch. While true, Get_t100_Data stores errors in
        /// s_error instead of showing a message, so AdvancedSearch can return them as a string.
        /// </summary>
        private bool b_advsearch = false;
        /// <summary>
        /// "OK" means no error was recorded. Only Get_t100_Data overwrites it, and only while
        /// b_advsearch is true.
        /// </summary>
        private string s_error = "OK";

        /// <summary>
        /// Node last passed to GetJobPlanData(cNodeType, ...). The DEPANDOBJECT branch reads
        /// ObjectCatType and ObjectCatType2 from it. When it is null that branch yields "1 = 2",
        /// which matches no rows.
        /// </summary>
        private cNodeType jpnode = null;

        public string ErrorMessage
        {
            get
            {
                return s_error;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can be placed inside a quoted SQL literal; for
        /// example O'Neil becomes O''Neil. Null comes back as null, which C# string concatenation
        /// turns into empty text.
        /// </summary>
        private static string SqlQuote(string s_value)
        {
            if (s_value == null)
            {
                return null;
            }
            return s_value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the job plan rows whose objectid equals s_jobobj (category "J"). Both dates get
        /// the current time, but with b_int false and category J neither bFrom nor bTo is set, so
        /// no date filter is added.
        /// </summary>
        public void GetObjectJobPlanData(string s_jobobj)
        {
            try
            {
                // Created only when missing, so a data set handed in through a constructor is
                // reused and filled in place.
                if (ds_object == null)
                {
                    ds_object = new DataSet();
                }

                DateTime d_tmp = System.DateTime.Now;

                // s_cattype and qry_list can be null here because the "J" branch reads neither. A
                // null node leaves bRootObject false.
                Get_t100_Data(s_jobobj, "J", null, null, false, d_tmp, d_tmp, null);

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(dbEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

        }

        /// <summary>
        /// Same as GetObjectJobPlanData, but the category "JS" makes Get_t100_Data filter on
        /// js_objectid instead of objectid.
        /// </summary>
        public void GetJobSpecJobPlanData(string s_jobspecobj)
        {
            try
            {
                if (ds_object == null)
                {
                    ds_object = new DataSet();
                }

                DateTime d_tmp = System.DateTime.Now;

                // s_jobspecobj is appended after "js_objectid = " as it stands, so it must already
                // be valid numeric SQL text.
                Get_t100_Data(s_jobspecobj, "JS", null, null, false, d_tmp, d_tmp, null);

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(dbEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Returns a where fragment for a positive, non-root U_ACC equipment id. The result is
        /// s_Bsearch without its leading five characters, optionally followed by a prefix match on
        /// utstyr_n. Errors are shown to the user, and in that case an empty string is returned.
        /// </summary>
        private string ExternalEquipSQL(string s_obj)
        {
            string s_sql = "";

            try
            {
                if (0 != 0)
                {
                    s_sql = " objid in (select objid from temp_extobjects) ";
                }
                else
                {
                    ArrayList alrows = new ArrayList();
                    string s_Bsearch = "";
                    string s_Esearch = "";
                    if (alrows.Count > 0)
                    {
                        int n_Count = alrows.Count;
                        for (int n = 0; n < alrows.Count; n++)
                        {
                        }
                    }

                    // s_Bsearch is expected to begin with " and " (five characters), and
                    // Substring(5) removes it so the fragment can stand alone. With five
                    // characters or fewer the result stays empty.
                    if (s_Bsearch.Length > 5)
                    {
                        s_Bsearch = s_Bsearch.Substring(5);
                        s_sql = s_Bsearch;
                        if (s_Esearch.Length > 0)
                        {
                            // The trailing % turns s_Esearch into a prefix match; for example "AB"
                            // matches every utstyr_n starting with AB.
                            s_sql = s_sql + " and utstyr_n like '" + s_Esearch + "%'";
                        }
                    }

                }

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(dbEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return s_sql;
        }

        /// <summary>
        /// Builds the equipment filter. For root nodes it maps a fixed code to a kategori subquery.
        /// Otherwise it reads levels k1..k10 of the utstyr row with objid = s_obj and requires each
        /// filled level to match. The result is empty for a null s_obj, an unknown root code, a
        /// missing row or an error. b_isye reports whether the filter skips the top level.
        /// </summary>
        private string EquipSQL(string s_obj, bool root, out bool b_isye)
        {
            string b_Log = "OK";
            string s_equ_sql = "";
            b_isye = false;

            try
            {
                if (s_obj != null)
                {
                    if (root)
                    {
                        // Only the codes "50" to "53" produce a filter. Any other root code leaves
                        // s_equ_sql empty, and the caller then adds no equipment condition.
                        if (s_obj == "50")
                        {
                            s_equ_sql = "objid in (select objid from utstyr where kategori = 'U')";
                        }
                        else if (s_obj == "51")
                        {
                            s_equ_sql = "objid in (select objid from utstyr where kategori = 'R')";
                        }
                        else if (s_obj == "52")
                        {
                            s_equ_sql = "objid in (select objid from utstyr where kategori = 'BOK')";
                        }
                        else if (s_obj == "53")
                        {
                            s_equ_sql = "objid in (select objid from utstyr where kategori = 'ADM')";
                        }
                    }
                    else
                    {
                        DataSet ds_equ = new DataSet();
                        // Convert.ToInt32 throws FormatException for non-numeric s_obj. The
                        // general catch shows it, and the method returns an empty string.
                        b_Log = activeconn.GetDataSet(ref ds_equ, "utstyr",
                            "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa from utstyr where objid = " + Convert.ToInt32(s_obj).ToString());

                        if (b_Log != "OK")
                        {
                            throw new cDBException(b_Log);
                        }

                        // Exactly one row is required; zero rows (unknown objid) leave the filter
                        // empty.
                        if (ds_equ.Tables[0].Rows.Count == 1)
                        {
                            DataRow dr_utstyr = ds_equ.Tables[0].Rows[0];

                            string sType = "";
                            bool bEnd = false;

                            // A level counts as filled when its text is non-empty and not ".".
                            // Levels run from k10 down to k1 and each new condition is prepended,
                            // so the final text is in k1..k10 order. Example: k1='A', k2='B', rest
                            // empty gives " and k1 = 'A' and k2 = 'B'".
                            if (dr_utstyr["k10"].ToString().Length > 0 && dr_utstyr["k10"].ToString() != ".")
                            {
                                sType = " and k10 = '" + SqlQuote(dr_utstyr["k10"].ToString()) + "'";
                                bEnd = true;
                            }

                            // bEnd turns true once any deeper level was filled. Because k1 is
                            // handled last, b_isye ends true exactly when k1 is empty and some
                            // level from k2 to k10 is filled. Example: k1 empty, k2='X' gives
                            // b_isye true and the filter "k2 = 'X'".
                            if (dr_utstyr["k9"].ToString().Length > 0 && dr_utstyr["k9"].ToString() != ".")
                            {
                                sType = " and k9 = '" + SqlQuote(dr_utstyr["k9"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            if (dr_utstyr["k8"].ToString().Length > 0 && dr_utstyr["k8"].ToString() != ".")
                            {
                                sType = " and k8 = '" + SqlQuote(dr_utstyr["k8"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;


                            if (dr_utstyr["k7"].ToString().Length > 0 && dr_utstyr["k7"].ToString() != ".")
                            {
                                sType = " and k7 = '" + SqlQuote(dr_utstyr["k7"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;


                            if (dr_utstyr["k6"].ToString().Length > 0 && dr_utstyr["k6"].ToString() != ".")
                            {
                                sType = " and k6 = '" + SqlQuote(dr_utstyr["k6"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            if (dr_utstyr["k5"].ToString().Length > 0 && dr_utstyr["k5"].ToString() != ".")
                            {
                                sType = " and k5 = '" + SqlQuote(dr_utstyr["k5"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            if (dr_utstyr["k4"].ToString().Length > 0 && dr_utstyr["k4"].ToString() != ".")
                            {
                                sType = " and k4 = '" + SqlQuote(dr_utstyr["k4"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;


                            if (dr_utstyr["k3"].ToString().Length > 0 && dr_utstyr["k3"].ToString() != ".")
                            {
                                sType = " and k3 = '" + SqlQuote(dr_utstyr["k3"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            if (dr_utstyr["k2"].ToString().Length > 0 && dr_utstyr["k2"].ToString() != ".")
                            {
                                sType = " and k2 = '" + SqlQuote(dr_utstyr["k2"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            if (dr_utstyr["k1"].ToString().Length > 0 && dr_utstyr["k1"].ToString() != ".")
                            {
                                sType = " and k1 = '" + SqlQuote(dr_utstyr["k1"].ToString()) + "'" + sType;
                                bEnd = true;
                                b_isye = false;
                            }
                            else if (bEnd) b_isye = true;

                            // Drops the leading " and " (five characters) so the filter starts
                            // with the first column comparison.
                            sType = sType.Substring(5);

                            s_equ_sql = sType;
                        }

                        ds_equ.Dispose();
                    }

                }
            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(dbEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return s_equ_sql;
        }

        /// <summary>
        /// Central loader. s_cat picks how s_obj becomes a where clause, s_cattype narrows the U
        /// categories, and qry_list drives searches when s_obj is null. b_int with d_from and d_to
        /// controls date limits, and jtnode supplies root, BIM and folder information. The clause
        /// is wrapped in the job plan select, passed through ReplaceSQLText, and loaded into
        /// ds_object. Errors go to s_error or to the user depending on b_advsearch.
        /// </summary>
        private void Get_t100_Data(string s_obj, string s_cat, string s_cattype, ArrayList qry_list, bool b_int,
            DateTime d_from, DateTime d_to, cNodeType jtnode)
        {
            string b_Log = "OK";

            try
            {
                string norsk_script = "";
                bool bInt = false;
                bool bFrom = false;
                bool bTo = false;
                bool bRootObject = false;
                bool bIsEquip = false;

                // Without a node, every object counts as non-root.
                if (jtnode != null)
                {
                    bRootObject = jtnode.IsRoot;
                }

                // b_int only turns on the upper date limit. The lower limit (bFrom) is set only in
                // the equipment branches below, for positive ids.
                if (b_int)
                {
                    bTo = true;
                    bInt = true;
                }

                if (s_obj != null)
                {
                    // Object ids for JS and J are appended unquoted, so s_obj must be numeric
                    // text.
                    if (s_cat == "JS")
                    {
                        norsk_script = "js_objectid = " + s_obj;
                    }
                    else if (s_cat == "J")
                    {
                        norsk_script = "objectid = " + s_obj;
                    }
                    else if ((s_cat == "U") ||
                             (s_cat == "U_ACC") ||
                             (s_cat == "UTEOBJ"))
                    {
                        // A non-numeric s_obj is swallowed by the empty catch and leaves i_equip
                        // at 0, the same as "0". That gives "1 = 1", which matches every row
                        // before the status filters.
                        int i_equip = 0;
                        try
                        {
                            i_equip = Convert.ToInt32(s_obj);
                        }
                        catch
                        {
                        }
                        if (i_equip != 0)
                        {
                            if (s_cat == "U_ACC")
                            {
                                // For U_ACC, negative ids or root nodes go to EquipSQL (a level or
                                // kategori filter). Positive non-root ids go to ExternalEquipSQL
                                // and also turn on the from-date limit.
                                if ((i_equip < 0) | bRootObject)
                                {
                                    norsk_script = EquipSQL(s_obj, bRootObject, out bIsEquip);
                                }
                                else
                                {
                                    norsk_script = ExternalEquipSQL(s_obj);
                                    bFrom = true;
                                }
                            }
                            else
                            {
                                // For U and UTEOBJ, a positive id adds the from-date limit. UTEOBJ
                                // also sets bIsEquip, so the final query skips the
                                // valid_objects_jp clause and the project block below runs.
                                if (i_equip > 0)
                                {
                                    bFrom = true;
                                }
                                if (s_cat == "UTEOBJ")
                                {
                                    bIsEquip = true;
                                }
                                norsk_script = "objid = " + s_obj;
                            }
                        }
                        else
                        {
                            norsk_script = "1 = 1";
                        }

                        // IndexOf needs a non-null s_cattype; GetJobPlanData sets one for each U,
                        // U_ACC and UTEOBJ case. Only the first matching code applies. FORF keeps
                        // rows whose forfdato is before today and whose systemstatus is not 'L'.
                        if (s_cattype.IndexOf("FORF") > -1)
                        {
                            norsk_script = norsk_script +
                                " and " + NordeNia.gardetoDBC.gardetoDateToInt("forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNow() +  
                                " and systemstatus <> 'L'";
                        }
                        else if (s_cattype.IndexOf("PLAN") > -1)
                        {
                            norsk_script += " and systemstatus = 'P'";
                        }
                        else if (s_cattype.IndexOf("PARB") > -1)
                        {
                            norsk_script += " and status_k = 'J'";
                        }
                        else if (s_cattype.IndexOf("BEST") > -1)
                        {
                            norsk_script += " and status_k = 'C'";
                        }

                    }
                    else if (s_cat == "DEPARTMENT")
                    {
                        // A department matches when it is either the job category code or the
                        // executing department.
                        norsk_script = "(jobbkat_k = '" + SqlQuote(s_obj) + "' or utf_avd = '" + SqlQuote(s_obj) + "')";
                    }
                    else if (s_cat == "DEPANDOBJECT")
                    {
                        // Combines the equipment filter from jpnode.ObjectCatType with a
                        // department match on jpnode.ObjectCatType2, joined by AddAnd.
                        if (jpnode != null)
                        {
                            norsk_script = EquipSQL(jpnode.ObjectCatType, bRootObject, out bIsEquip);
                            norsk_script = cFunctions.AddAnd(norsk_script, 
                                "(jobbkat_k = '" + SqlQuote(jpnode.ObjectCatType2) + "' or utf_avd = '" + SqlQuote(jpnode.ObjectCatType2) + "')");
                        }
                        else
                        {
                            norsk_script = "1 = 2";
                        }
                    }

                    // BIM categories need a non-null jtnode. They add one k<n>_n match per parent
                    // name, with the level offset 2, or NoOfEquipLevels - 5 for EBL. Example:
                    // offset 2 with two parent names gives " and k3_n = '..' and k4_n = '..'".
                    // ParentNames is read from index 1 through Count.
                    if (s_cat.StartsWith("BIM"))
                    {
                        string s_script = "";
                        if (jtnode.ParentNames != null)
                        {
                            int n_nivno = 2;
                            if (cStartData.CodePlanName == "EBL")
                            {
                                n_nivno = cStartData.NoOfEquipLevels - 5;
                            }
                            for (int n_niv = 1; n_niv <= jtnode.ParentNames.Count; n_niv++)
                            {
                                s_script = s_script + " and k" + (Convert.ToInt32(n_niv) + n_nivno).ToString() +
                                    "_n = '" + SqlQuote(jtnode.ParentNames[n_niv].ToString()) + "'";
                            }
                        }
                        // s_script always starts with " and ". When norsk_script is empty,
                        // Substring(4) removes " and" and leaves a leading space before the first
                        // condition.
                        if (s_script.Length > 4)
                        {
                            if (norsk_script.Length > 0)
                            {
                                norsk_script += s_script;
                            }
                            else
                            {
                                norsk_script = s_script.Substring(4);
                            }
                        }
                    }

                    // Project filter for PRO* categories, or for equipment filters in general.
                    // Only PRO and PROLAND build a condition; other categories add nothing here.
                    // b_proobj marks an object-folder node.
                    if (s_cat.StartsWith("PRO") |
                        bIsEquip)
                    {
                        bool b_proobj = false;
                        if (jtnode != null)
                        {
                            if (jtnode.NodeType == "OBJFOLDERS")
                            {
                                b_proobj = true;
                            }
                        }
                        string s_extsrch = "";
                        if (s_cat == "PRO")
                        {
                            s_extsrch = "pro_code = '" + SqlQuote(s_obj) + "'";
                            if (b_proobj)
                            {
                                // Under an object folder, PRO keeps only rows tied to the project
                                // itself, not to any ground, land or building code.
                                s_extsrch += " and proground_code is null and proland_code is null and probld_code is null";
                            }
                        }
                        else if (s_cat == "PROLAND")
                        {
                            // Looks up the objectid of the PROLAND code, then matches rows for
                            // that object or for any utstyr child of it. The subquery refers to
                            // jp.objid, so the outer select must expose the alias jp.
                            string s_proobj = HelpClasses.GetDBInt("select objectid from proland where proland_code = '" + 
                                SqlQuote(s_obj) + "'").ToString();
                            s_extsrch = "(objid = " + s_proobj + " or exists (select 1 from utstyr where utstyr.parent_objid = " + 
                                s_proobj + " and utstyr.objid = jp.objid))";
                        }

                        if (s_extsrch.Length > 0)
                        {
                            if (norsk_script.Length > 0)
                            {
                                norsk_script = norsk_script + " and " + s_extsrch;
                            }
                            else
                            {
                                norsk_script = s_extsrch;
                            }
                        }
                    }

                }
                else if (b_simplesearch)
                {
                    // Search path with no object: the simple search uses s_simplevalue together
                    // with qry_list, and the advanced search uses qry_list alone.
                    norsk_script = cObject.BuildSearchWhere(true, s_simplevalue, qry_list, "JP", "JOBPLAN");
                }
                else
                {
                    norsk_script = cObject.BuildAdvancedSearchWhere(qry_list, "JP", "JOBPLAN");
                }

                if (bFrom)
                {
                    // Failures of this lookup are ignored by the empty catch, and the date filter
                    // below is added either way.
                    try 
                    {
                        DataSet ds = new DataSet();
                        b_Log = activeconn.GetDataSet(ref ds, "Dato",
                            "select " + gardetoDBC.gardetoDateToInt(d_from) + " from dual");
                        if (b_Log == "OK")
                        {
                            int i_tmp = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                        }
                    }
                    catch
                    {
                    }
                    // Lower limit: forfdato on or after d_from. Through GetJobPlanData(node),
                    // d_from is the current time, so only rows due now or later remain.
                    norsk_script = cFunctions.AddAnd(norsk_script, 
                        gardetoDBC.gardetoDateCompare("forfdato", d_from, ">="));
                }

                // Upper limit, set only when b_int is true: forfdato on or before d_to.
                if (bTo)
                {
                    try 
                    {
                        DataSet ds = new DataSet();
                        b_Log = activeconn.GetDataSet(ref ds, "Dato",
                            "select " + gardetoDBC.gardetoDateToInt(d_to) + " from dual");
                        if (b_Log == "OK")
                        {
                            int i_tmp = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                        }
                    }
                    catch
                    {
                    }
                    norsk_script = cFunctions.AddAnd(norsk_script,
                        gardetoDBC.gardetoDateCompare("forfdato", d_to, "<="));
                }

                // The department restriction is skipped when it is empty or is the literal "(1 =
                // 1)", because either would add no condition.
                if (cStartData.ValidDepartments_Both.Length > 0 &&
                    cStartData.ValidDepartments_Both != "(1 = 1)")
                {
                    norsk_script = cFunctions.AddAnd(norsk_script, cStartData.ValidDepartments_Both);
                }

                string s_sqlText = "";

                // Queries with a from-date limit or an equipment filter use norsk_script alone.
                // All other queries start from the (valid_objects_jp) condition and have
                // norsk_script ANDed onto it.
                if (bFrom | bIsEquip)
                {
                    if (norsk_script.TrimStart().StartsWith("and"))
                    {
                        // Removes a leading "and "; for example " and objid = 5" becomes "objid =
                        // 5".
                        norsk_script = norsk_script.TrimStart().Substring(4);
                    }
                    s_sqlText = cJobPlanRow.JobPlanViewFields + " where " + norsk_script;
                }
                else
                {
                    s_sqlText = cFunctions.AddAnd(cJobPlanRow.JobPlanViewFields + " where (valid_objects_jp)", norsk_script);
                }

                // The node is passed so ReplaceSQLText can resolve node-dependent parts of the
                // final SQL text.
                s_sqlText = cJTGetDataLists.ReplaceSQLText(activeconn, s_sqlText, "", "", "", jtnode);

                // A status other than "OK" is thrown as cDBException so it reaches the error
                // routing below.
                b_Log = activeconn.GetDataSet(ref ds_object, "t100jobbplan", s_sqlText + " order by forfdato");

                if (b_Log != "OK")
                {
                    throw new cDBException(b_Log);
                }

            }
            catch (cDBException dbEx)
            {
                // Advanced searches keep the message for ErrorMessage; all other callers show it
                // at once.
                if (b_advsearch)
                {
                    s_error = dbEx.JTMessage;
                }
                else
                {
                    cUserMessage.ShowMessage(dbEx.JTMessage);
                }
            }
            catch (Exception ex)
            {
                if (b_advsearch)
                {
                    s_error = ex.Message;
                }
                else
                {
                    cUserMessage.ExceptionHandling(ex);
                }
            }
        }

        /// <summary>
        /// The current time is passed for both dates. With b_int false only the lower limit can
        /// apply, and only for positive equipment ids.
        /// </summary>
        public void GetJobPlanData(cNodeType callingnode)
        {
            DateTime d_tmp = System.DateTime.Now;

            GetJobPlanData(callingnode, false, d_tmp, d_tmp);
        }

        /// <summary>
        /// Maps the node's event, type and category to a category code, a category type and an id
        /// for Get_t100_Data. When no category results, nothing is loaded and ds_object keeps its
        /// contents.
        /// </summary>
        public void GetJobPlanData(cNodeType callingnode, bool b_int, DateTime d_fromdate, DateTime d_todate)
        {

            if (ds_object == null)
            {
                ds_object = new DataSet();
            }

            // Stored before dispatch because the DEPANDOBJECT branch of Get_t100_Data reads
            // jpnode, not its node argument.
            jpnode = callingnode;

            string s_nodecode = callingnode.NodeCode;
            string s_cat = callingnode.ObjectCategory;
            string s_cattype = callingnode.ObjectCatType;

            // IndexOf == 0 means NodeEvent starts with "ShowList_JOBPLAN".
            if (callingnode.NodeEvent.IndexOf("ShowList_JOBPLAN") == 0)
            {
                if (callingnode.ObjectCategory.StartsWith("PRO"))
                {
                    s_cat = callingnode.ObjectCategory;
                    s_cattype = callingnode.ObjectCatType;
                }
                else if (callingnode.ObjectCategory.StartsWith("BIM"))
                {
                    s_cat = callingnode.ObjectCategory;
                    s_cattype = callingnode.ObjectCatType;
                }
                else if (callingnode.ObjectCategory.StartsWith("UTEOBJ"))
                {
                    s_cat = "UTEOBJ";
                    s_cattype = "UTEOBJ";
                }
                else if (callingnode.ObjectCategory.StartsWith("UTEANL"))
                {
                    // UTEANL nodes are loaded through the PROLAND project filter.
                    s_cat = "PROLAND";
                    s_cattype = "PROLAND";
                }
                else
                {
                    s_cat = "U_ACC";
                    s_cattype = "U_ACC";
                    if (callingnode.NodeEvent != "ShowList_JOBPLAN")
                    {
                        // "ShowList_JOBPLAN" has 16 characters, so Substring(17) also skips one
                        // separator. Example: "ShowList_JOBPLAN_FORF" becomes "FORF", which
                        // Get_t100_Data uses as a status filter.
                        s_cattype = callingnode.NodeEvent.Substring(17);
                    }

                    // The suffix "JS" switches to the node's JSCode. With no JSCode, s_cat is
                    // cleared and nothing is loaded.
                    if (s_cattype == "JS")
                    {
                        if (callingnode.JSCode.Length > 0)
                        {
                            s_nodecode = callingnode.JSCode;
                            s_cat = "JS";
                        }
                        else
                        {
                            s_cat = "";
                        }
                    }
                }
            }
            else if (callingnode.NodeType == "OBJFOLDERS" && callingnode.ObjectCategory == "JOBPLAN")
            {
                // Job plan folders under a project use the parent's project category; otherwise a
                // category type containing "ACC" selects U_ACC, and anything else selects U.
                if (callingnode.ParentCategory != null &&
                     callingnode.ParentCategory.StartsWith("PRO"))
                {
                    s_cat = callingnode.ParentCategory;
                }
                else if (s_cattype != null)
                {
                    if (s_cattype.IndexOf("ACC") > -1)
                    {
                        s_cat = "U_ACC";
                    }
                    else
                    {
                        s_cat = "U";
                    }
                }
                else
                {
                    s_cat = "U";
                    s_cattype = "U";
                }
            }
            else if (callingnode.NodeType == "ESTIMATEDJOB")
            {
                s_cat = "JS";
            }
            else if (callingnode.NodeType == "ORDER" ||
                     callingnode.NodeType == "WORKORDER" ||
                     callingnode.NodeType == "HISTORY")
            {
                // Order, work order and history nodes load the plans of their job specification,
                // or nothing when JSCode is empty.
                if (callingnode.JSCode.Length > 0)
                {
                    s_nodecode = callingnode.JSCode;
                    s_cat = "JS";
                }
                else
                {
                    s_cat = "";
                }
            }

            if (s_cat.Length > 0)
            {
                Get_t100_Data(s_nodecode, s_cat, s_cattype, null, b_int, d_fromdate, d_todate, callingnode);
            }
        }

        public void GetJobPlanData(ArrayList qry_list)
        {
            DateTime d_tmp = System.DateTime.Now;

            GetJobPlanData(qry_list, false, d_tmp, d_tmp);
        }

        /// <summary>
        /// With no object, Get_t100_Data takes the search branch; b_simplesearch decides between
        /// the simple and the advanced where clause.
        /// </summary>
        public void GetJobPlanData(ArrayList qry_list, bool b_int, DateTime d_fromdate, DateTime d_todate)
        {

            if (ds_object == null)
            {
                ds_object = new DataSet();
            }

            Get_t100_Data(null, null, null, qry_list, b_int, d_fromdate, d_todate, null);

        }

        /// <summary>
        /// Date-ranged search: b_int true applies only the upper limit d_todate. d_fromdate is not
        /// applied, because the search branch never sets bFrom.
        /// </summary>
        public cJobPlan(cDBConn conn, ref DataSet objectdata, ArrayList qry_list, DateTime d_fromdate,
            DateTime d_todate)
            : this(conn)
        {
            // Results are written into the caller's data set.
            ds_object = objectdata;
            GetJobPlanData(qry_list, true, d_fromdate, d_todate);
        }

        /// <summary>
        /// b_advsearch is set before loading, so errors land in s_error for AdvancedSearch to
        /// return.
        /// </summary>
        public cJobPlan(cDBConn conn, ref DataSet objectdata, ArrayList qry_list)
            : this(conn)
        {
            b_advsearch = true;
            ds_object = objectdata;
            GetJobPlanData(qry_list);
        }

        /// <summary>
        /// The flag and value must be set before GetJobPlanData, since Get_t100_Data reads them to
        /// choose BuildSearchWhere.
        /// </summary>
        public cJobPlan(cDBConn conn, ref DataSet objectdata, cUserQuery usr_qry, string s_simpv)
            : this(conn)
        {
            b_simplesearch = true;
            s_simplevalue = s_simpv;
            ds_object = objectdata;
            GetJobPlanData(usr_qry.QryList);
        }

        /// <summary>
        /// Binds the caller's data set without loading anything; a later GetJobPlanData call fills
        /// it.
        /// </summary>
        public cJobPlan(cDBConn conn, ref DataSet objectdata)
            : this(conn)
        {
            ds_object = objectdata;
        }

        /// <summary>
        /// Every other constructor chains here first, so activeconn is set before any query runs.
        /// </summary>
        public cJobPlan(cDBConn conn)
        {
            activeconn = conn;
        }

        /// <summary>
        /// Returns "OK" or the error text recorded during the load.
        /// </summary>
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list)
        {
            cJobPlan jp = new cJobPlan(conn, ref ds, qry_list);
            return jp.ErrorMessage;
        }

        /// <summary>
        /// Empty search text loads nothing. The result is "OK" in every case, because errors during
        /// a simple search are shown to the user instead.
        /// </summary>
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
        {
            if (s_value.Length > 0)
            {
                cJobPlan jp = new cJobPlan(conn, ref ds, usr_qry, s_value);
            }
            return "OK";
        }

        /// <summary>
        /// The GENJOBPLANFROM parameter value "Code" runs the in-process generator for one
        /// equipment code; any other value calls a stored procedure. The call counts as successful
        /// only when its trimmed sResult contains "SUCESS". Failures are shown with the
        /// JPLANGENERROR text.
        /// </summary>
        public static void GenerateJobPlanEQOld(cDBConn conn, string s_eqcode)
        {
            string s_Log = "OK";

            try
            {

                if (cStartData.GetJTParameter("GENJOBPLANFROM") == "Code")
                {
                    using (WELDEBEX.Jobbplangenerering.GenJobbPlan jt = new WELDEBEX.Jobbplangenerering.GenJobbPlan())
                    {
                        jt.GenererForUtstyr(s_eqcode);
                    }
                }
                else
                {

                    int rowsaffected = 0;

                    // The command must exist before its parameters are added, and sResult can only
                    // be read after execution.
                    conn.NewStoredProcedureCommand("jobt_dbpk.GENERATEJOBPLANEQ");
                    conn.NewParameterValueStoredProc("StoredProc", "sEquipID", "varchar2", 30, s_eqcode, "In");
                    conn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");

                    s_Log = conn.ExecuteStoredProcedureSQL(ref rowsaffected);
                    if (s_Log != "OK")
                    {
                        throw new cDBException(s_Log);
                    }
                    else
                    {
                        // The out value is cast to string and trimmed before the success text is
                        // checked.
                        s_Log = (string)(conn.GetOutParameter("sResult"));
                        s_Log = s_Log.Trim();
                        if (s_Log.IndexOf("SUCESS") == -1)
                        {
                            throw new cDBException(s_Log);
                        }
                    }

                }

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROR", dbEx.JTMessage));
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Same flow as GenerateJobPlanEQOld, for a job specification code passed as sJobSpes.
        /// </summary>
        public static void GenerateJobPlanJSOld(cDBConn conn, string s_jscode)
        {
            string s_Log = "OK";

            try
            {

                if (cStartData.GetJTParameter("GENJOBPLANFROM") == "Code")
                {
                    using (WELDEBEX.Jobbplangenerering.GenJobbPlan jt = new WELDEBEX.Jobbplangenerering.GenJobbPlan())
                    {
                        jt.GenererForJobbspes(s_jscode);
                    }
                }
                else
                {

                    int rowsaffected = 0;

                    conn.NewStoredProcedureCommand("jobt_dbpk.GENERATEJOBPLANJS");
                    conn.NewParameterValueStoredProc("StoredProc", "sJobSpes", "varchar2", 30, s_jscode, "In");
                    conn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");
                    s_Log = conn.ExecuteStoredProcedureSQL(ref rowsaffected);
                    if (s_Log != "OK")
                    {
                        throw new cDBException(s_Log);
                    }
                    else
                    {
                        s_Log = (string)(conn.GetOutParameter("sResult"));
                        s_Log = s_Log.Trim();
                        if (s_Log.IndexOf("SUCESS") == -1)
                        {
                            throw new cDBException(s_Log);
                        }
                    }

                }

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROR", dbEx.JTMessage));
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Same flow as GenerateJobPlanEQOld, for a job object code passed as szJobObject.
        /// </summary>
        public static void GenerateJobPlanJobOld(cDBConn conn, string s_jobcode)
        {
            string s_Log = "OK";

            try
            {

                if (cStartData.GetJTParameter("GENJOBPLANFROM") == "Code")
                {
                    using (WELDEBEX.Jobbplangenerering.GenJobbPlan jt = new WELDEBEX.Jobbplangenerering.GenJobbPlan())
                    {
                        jt.GenererForJobb(s_jobcode);
                    }
                }
                else
                {

                    int rowsaffected = 0;

                    conn.NewStoredProcedureCommand("jobt_dbpk.GENERATEJOBPLANJOB");
                    conn.NewParameterValueStoredProc("StoredProc", "szJobObject", "varchar2", 30, s_jobcode, "In");
                    conn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");

                    s_Log = conn.ExecuteStoredProcedureSQL(ref rowsaffected);
                    if (s_Log != "OK")
                    {
                        throw new cDBException(s_Log);
                    }
                    else
                    {
                        s_Log = (string)(conn.GetOutParameter("sResult"));
                        s_Log = s_Log.Trim();
                        if (s_Log.IndexOf("SUCESS") == -1)
                        {
                            throw new cDBException(s_Log);
                        }
                    }

                }

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROR", dbEx.JTMessage));
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Generates job plans for area s_omr and returns the elapsed milliseconds, including time
        /// spent on failures. In code mode the background worker goes to the generator.
        /// </summary>
        public static double GenerateJobPlanOld(System.ComponentModel.BackgroundWorker bgw, cDBConn conn, string s_omr)
        {
            System.DateTime d_time = System.DateTime.Now;

            string s_Log = "OK";

            try
            {

                if (cStartData.GetJTParameter("GENJOBPLANFROM") == "Code")
                {
                    using (WELDEBEX.Jobbplangenerering.GenJobbPlan jt = new WELDEBEX.Jobbplangenerering.GenJobbPlan(bgw))
                    {
                        jt.GenererForOmrade(s_omr);
                    }
                }
                else
                {

                    int rowsaffected = 0;

                    conn.NewStoredProcedureCommand("jobt_dbpk.GENERATEJOBPLAN");
                    conn.NewParameterValueStoredProc("StoredProc", "sOmr", "varchar2", 10, s_omr, "In");
                    conn.NewParameterValueStoredProc("StoredProc", "sResult", "varchar2", 500, null, "Out");
                    s_Log = conn.ExecuteStoredProcedureSQL(ref rowsaffected);
                    if (s_Log != "OK")
                    {
                        throw new cDBException(s_Log);
                    }
                    else
                    {
                        s_Log = (string)(conn.GetOutParameter("sResult"));
                        s_Log = s_Log.Trim();
                        if (s_Log.IndexOf("SUCESS") == -1)
                        {
                            throw new cDBException(s_Log);
                        }
                    }

                    // After the area run, the code walks up to two parent levels. It finds the
                    // area row at level L = GetAreaCodeLevel with kL = s_omr and takes its
                    // parent_objid. If that parent is neither 50 nor 0 it is regenerated, then its
                    // own parent is checked the same way.
                    int n_utstyr = 0;
                    string s_sql = "select parent_objid from utstyr where k" + NordeNia.cFunctions.GetAreaCodeLevel().ToString() +
                        "='" + SqlQuote(s_omr) + "' and nivaa=" + NordeNia.cFunctions.GetAreaCodeLevel().ToString();
                    conn.GetInteger(s_sql, ref n_utstyr);
                    if (n_utstyr != 50 && n_utstyr != 0)
                    {
                        JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanEQ(conn, n_utstyr.ToString());
                        s_sql = "select parent_objid from utstyr where objid=" + n_utstyr.ToString();
                        n_utstyr = 0;
                        conn.GetInteger(s_sql, ref n_utstyr);
                        if (n_utstyr != 50 && n_utstyr != 0)
                        {
                            JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanEQ(conn, n_utstyr.ToString());
                        }
                    }

                }

            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROR", dbEx.JTMessage));
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return (System.DateTime.Now - d_time).TotalMilliseconds;
        }

        /// <summary>
        /// Returns one row per area code at level n_codeplan (1, or NoOfEquipLevels - 5 for EBL)
        /// with kategori 'U' within the valid area codes. Columns are inkluder = 'N', kode and
        /// navn, sorted by kode. Example: NoOfEquipLevels 7 reads k2 at nivaa 2. After showing an
        /// error, the method returns null.
        /// </summary>
        public static DataSet GetAvailableAreas(cDBConn activeconn)
        {
            string b_Log = "OK";
            DataSet ds_areas = new DataSet();

            string s_sqlText = "";
            int n_codeplan = 1;

            try
            {
                if (cStartData.CodePlanName == "EBL")
                {
                    n_codeplan = cStartData.NoOfEquipLevels - 5;
                }

                s_sqlText = "select 'N' as inkluder, k" + n_codeplan + " as kode, navn as navn from utstyr where kategori = 'U' and nivaa = " +
                    n_codeplan + " and " + cStartData.ValidAreaCodes("U") + " order by 2";

                b_Log = activeconn.GetDataSet(ref ds_areas, "utstyr", s_sqlText);

                if (b_Log != "OK")
                {
                    throw new cDBException(b_Log);
                }
                else if (ds_areas.Tables["utstyr"] != null)
                {
                    // The NOTPLANT row is added after the sorted rows, so it comes last in the
                    // table.
                    DataRow dr_new = ds_areas.Tables["utstyr"].NewRow();
                    dr_new["inkluder"] = "N";
                    dr_new["kode"] = "NOTPLANT";
                    dr_new["navn"] = cJTApplicationText.GetUserMessage("NOTPLANT");
                    ds_areas.Tables["utstyr"].Rows.Add(dr_new);
                }
            }
            catch (cDBException dbEx)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROROMR", dbEx.JTMessage));
                ds_areas = null;
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("JPLANGENERROROMR", ex.Message));
                ds_areas = null;
            }

            return ds_areas;
        }

    }
}
