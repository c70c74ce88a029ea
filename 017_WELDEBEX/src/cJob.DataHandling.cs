/*
 * Holds the data handling for a work order (job) object. The job row lives in the
 * t24jobb_historikk table of ds_object, and its related tables are loaded into the same DataSet by
 * GetData and GetResources. Most other methods read row 0 or row ObjectDSIndex of that table, so
 * GetData must have run first. DeleteAllowed and ExecuteAllowed combine database lookups with user
 * prompts and return a yes/no answer. ExecuteJob, AddImageRelation and AddCondParam change only
 * the in-memory data, which a later Save writes. Database errors are either shown to the user or
 * returned as message text, depending on the method.
 */
using System;
using System.Data;
using System.Linq;
using JTUserMessage;
using NordeNia;
using JTDBConn;
using JobPlanGeneration;
using System.Windows.Forms;

// =====================================================================================================
//
// Rutiner for behandling av data i Arbeidsordre / Plantabellen
//
// =====================================================================================================

namespace WELDEBEX
{
    public partial class cJob : cObject
    {
        /// <summary>
        /// Returns true only when s_answer ends as "Yes". With b_forcedelete set, all checks are
        /// skipped. With b_ask false, no question is asked, so a job that passes the executed check
        /// is allowed. Any exception turns the answer to "No".
        /// </summary>
        public bool DeleteAllowed(bool b_ask)
        {
            bool b_ok = false;
            string s_ok = "OK";
            string s_answer = "Yes";
            try
            {
                if (!b_forcedelete)
                {
                    string s_statuskode = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
                    string s_spestype = ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString();
                    // An executed job may be deleted only when the user name equals the database
                    // owner name, compared case-insensitively.
                    if (IsExecuted(s_statuskode) && cStartData.JTUser.ToLower() != cStartData.DBOwner.ToLower())
                    {
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DELETE_EXECUTED"));
                        s_ok = "Null"; s_answer = "No";
                    }
                    else
                    {
                        // s_styringstype keeps the raw code. Only s_spestype is collapsed to "++",
                        // so the collapsed value is used only when a job specification link exists
                        // and its control type is neither 5 nor 8.
                        string s_styringstype = s_spestype;
                        if (s_spestype == "++" || s_spestype == "**" || s_spestype == "§*" || s_spestype == "§?")
                        {
                            s_spestype = "++";
                        }

                        string s_objid = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[0]["js_objectid"]);
                        // Example: status "C", code "**" and a linked specification with control
                        // type "3" give s_styringstype "++", which selects ASKDELETEORDER. Without
                        // the link it stays "**", which selects ASKDELETEORDER_JS.
                        if (s_objid.Length > 0)
                        {
                            s_ok = activeconn.GetText("select styringstype from t29jobb_spesifikasjon where objectid = " + s_objid, ref s_styringstype);
                            if (s_ok != "OK") { throw new cDBException(s_ok); }
                            if (s_styringstype == "5") { s_styringstype = "++"; }
                            else if (s_styringstype == "8") { s_styringstype = "++"; }
                            else
                            {
                                s_styringstype = s_spestype;
                            }
                        }
                        if (b_ask)
                        {
                            // When the job's resources differ from its specification's, the
                            // COSTEXISTS variants of the questions are used instead of the plain
                            // ASKDELETE ones.
                            if (JSOrderChanged())
                            {
                                if (s_statuskode == "C" && s_styringstype == "++")
                                {
                                    s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETE_COSTEXISTS_O"), cStartData.JTFormTitle);
                                }
                                else if (s_statuskode == "C" && s_styringstype != "++")
                                {
                                    s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETE_COSTEXISTS_JS_O"), cStartData.JTFormTitle);
                                }
                                else if (s_statuskode == "A" && s_styringstype != "++")
                                {
                                    s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETE_COSTEXISTS_JS"), cStartData.JTFormTitle);
                                }
                                else
                                {
                                    s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETE_COSTEXISTS"), cStartData.JTFormTitle);
                                }
                            }
                            else if (s_statuskode == "C" && s_styringstype == "++")
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEORDER"), cStartData.JTFormTitle);
                            }
                            else if (s_statuskode == "C" && s_styringstype != "++")
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEORDER_JS"), cStartData.JTFormTitle);
                            }
                            else if (s_statuskode == "A" && s_styringstype != "++")
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEJOB_JS"), cStartData.JTFormTitle);
                            }
                            else
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDELETEJOB"), cStartData.JTFormTitle);
                            }
                        }
                    }
                }
                else
                {
                    s_answer = "Yes";

                }
            }
            catch (cDBException cdbe)
            {
                s_answer = "No";
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                s_answer = "No";
                cUserMessage.ShowMessage(e.Message);
            }
            finally
            {
                if (s_answer == "Yes") { b_ok = true; }
            }
            return b_ok;
        }
        //===========================================================================================================
        public override string DeleteData()
        {
            string s_ok = "OK";
            try
            {
                // Go through all tables and force a delete
                foreach (DataTable dt in ds_object.Tables)
                {
                    // and all rows inside this table
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Only marks the rows as deleted; the database changes when the object is
                        // saved.
                        dr.Delete();
                    }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            // Always returns "OK". Caught errors are shown to the user, not returned.
            return s_ok;
        }
        //===========================================================================================================
        public string ExecuteJob()
        {
            // Uses row 0 and marks the job as executed rather than not executed.
            return ExecuteJob(0);
        }
        //===========================================================================================================
        public string ExecuteJob(int i_dsind)
        {
            return ExecuteJob(i_dsind, false);
        }
        //===========================================================================================================
        public string ExecuteJob(int i_dsind, bool b_notexec)
        {
            string s_ok = "OK";
            // s_eventtype is set even when the row is missing or already executed.
            s_eventtype = "Execute";
            // A missing table or an index past the last row returns "OK" without changing
            // anything.
            if (ds_object.Tables["t24jobb_historikk"] != null && ds_object.Tables["t24jobb_historikk"].Rows.Count > i_dsind)
            {
                DataRow dr_obj = ds_object.Tables["t24jobb_historikk"].Rows[i_dsind];
                string s_status = dr_obj["status_k"].ToString();
                if (!IsExecuted(s_status))
                {
                    // "I" records that the job was not executed, and "U" that it was executed.
                    // Both reporter and status user and time are stamped with the current user and
                    // time.
                    if (b_notexec) dr_obj["status_k"] = "I";
                    else dr_obj["status_k"] = "U";

                    dr_obj["rapp_id"] = cStartData.JTUser;
                    dr_obj["rapp_dato"] = DateTime.Now;
                    dr_obj["status_id"] = cStartData.JTUser;
                    dr_obj["statusdato"] = DateTime.Now;

                    // genere component history denormalized data, for analysis purposes
                    if (dr_obj["objid"].ToString().Length > 0)
                    {
                        // Copies the component's current manufacturer, type, serial number and
                        // description onto the job row, so later analysis still sees the values as
                        // they were at execution time.
                        dr_obj["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, dr_obj["objid"].ToString());
                        dr_obj["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, dr_obj["objid"].ToString());
                        dr_obj["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, dr_obj["objid"].ToString());
                        dr_obj["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, dr_obj["objid"].ToString());
                    }
                }
                else if (s_status == "U") s_ok = cJTApplicationText.GetUserMessage("AlreadyExecuted");
                else if (s_status == "D") s_ok = cJTApplicationText.GetUserMessage("AlreadyPartlyExecuted");
                else if (s_status == "I") s_ok = cJTApplicationText.GetUserMessage("AlreadyNotExecuted");
            }
            return s_ok;
        }

        //===========================================================================================================
        public override string SetObjectVariant()
        {
            // The variant is built from kategori, jobbspes_k, status_k and bestilling of row 0. It
            // is "" when the job table has no rows.
            if (ds_object.Tables["t24jobb_historikk"].Rows.Count > 0)
            {
                return cFunctions.GetJobVariant(ds_object.Tables["t24jobb_historikk"].Rows[0]["kategori"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["bestilling"].ToString());
            }
            return "";
        }

        //===========================================================================================================
        public void UpdateJobRel()
        {
            string s_ok = "OK";
            try
            {
                if (ObjectFound == true)
                {
                    string s_objectid = ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString();
                    if (s_objectid.Length > 0)
                    {
                        // Clearing the rows and accepting the change leaves both tables empty,
                        // with no pending changes, before they are refilled.
                        ds_object.Tables["t231jobb_rel"].Rows.Clear();
                        ds_object.Tables["t231jobb_rel"].AcceptChanges();
                        ds_object.Tables["t231jobb_rel_overordnede"].Rows.Clear();
                        ds_object.Tables["t231jobb_rel_overordnede"].AcceptChanges();
                        // t231jobb_rel gets the relations where this job is a_objectid, and
                        // t231jobb_rel_overordnede gets those where it is b_objectid.
                        s_ok = activeconn.GetDataSet(ref ds_object, "t231jobb_rel", oRelTables.Select_t231jobb_rel + " where a_objectid = " + s_objectid);
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                        s_ok = activeconn.GetDataSet(ref ds_object, "t231jobb_rel_overordnede", oRelTables.Select_t231jobb_rel + " where b_objectid = " + s_objectid);
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                    }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        //===========================================================================================================
        public string GetResources(string s_nodecode, string s_updpers, string s_updres)
        {
            string s_ok = "OK";
            try
            {
                // "U" clears and reloads; "G" only loads. For person hours, any other value leaves
                // the table unchanged.
                if (s_updpers == "U")
                {
                    ds_object.Tables["t219person_timer"].Rows.Clear();
                }
                // && binds tighter than ||, so the resource tables are cleared for "U", or for "S"
                // when b_allresinonelist is false. "G" never clears.
                if (s_updres == "U" || s_updres == "S" && !b_allresinonelist)
                {
                    foreach (DataTable dt in ds_object.Tables)
                    {
                        if (dt.TableName == "t135ressurser_p")
                        {
                            dt.Rows.Clear();
                        }
                        else if (dt.TableName == "t135ressurser_r")
                        {
                            if (cStartData.NISOko)
                            {
                                dt.Rows.Clear();
                            }
                        }
                        else if (dt.TableName == "t135ressurser")
                        {
                            // Only the P-type rows are deleted. AcceptChanges then removes them
                            // from the table without marking them for deletion in the database.
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (dr["restype"].ToString() == "P")
                                {
                                    dr.Delete();
                                }
                            }
                            dt.AcceptChanges();
                        }
                    }
                }
                if (s_updres == "U" || s_updres == "G"
                    || s_updres == "S" && !b_allresinonelist)
                {
                    // A report loads both resource lists, first with false and then with true.
                    // Otherwise only the list chosen by b_allresinonelist is loaded. "G" asks for
                    // all resources and "U" or "S" asks for P.
                    if (b_fromreport)
                    {
                        s_ok = oRelTables.GetResources(ref ds_object, false, s_nodecode, s_updres == "G" ? "All" : "P");
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                        s_ok = oRelTables.GetResources(ref ds_object, true, s_nodecode, s_updres == "G" ? "All" : "P");
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                    }
                    else
                    {
                        s_ok = oRelTables.GetResources(ref ds_object, b_allresinonelist, s_nodecode, s_updres == "G" ? "All" : "P");
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                    }
                    
                }
                if (s_updpers == "U" || s_updpers == "G")
                {
                    s_ok = activeconn.GetDataSet(ref ds_object, "t219person_timer", oRelTables.Select_t219person_timer + " where objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                }
            }
            catch (cDBException cdbe)
            {
                s_ok = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_ok = e.Message;
            }
            // Returns "OK" or the message text of the first failure. The tables loaded before that
            // failure keep their data.
            return s_ok;
        }

        //===========================================================================================================
        public override void GetData(string s_nodecode)
        {
            string s_ok = "OK";
            try
            {
                // sobjectid and ObjectTableName are set before loading, so they hold the new id
                // even if the load fails.
                sobjectid = s_nodecode;
                ObjectTableName = "t24jobb_historikk";
                s_ok = activeconn.GetDataSet(ref ds_object, "t24jobb_historikk",
                           "select " + JobFields + " from t24jobb_historikk where objectid = " + s_nodecode);
                if (s_ok != "OK") { throw new cDBException(s_ok); }
                int i_datasetcnt = ds_object.Tables["t24jobb_historikk"].Rows.Count;
                // The related tables are loaded only when b_getdetaildata is set and the job row
                // was found. The first failing load stops the rest and is shown to the user.
                if (b_getdetaildata && i_datasetcnt > 0)
                {
                    sobjvariant = cFunctions.GetJobVariant(ds_object.Tables["t24jobb_historikk"].Rows[0]["kategori"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString(),
                                                ds_object.Tables["t24jobb_historikk"].Rows[0]["bestilling"].ToString());

                    i_objectlevel = 1;
                    s_ok = activeconn.GetDataSet(ref ds_object, "objekt_rel", oRelTables.Select_objekt_rel + " where objectid1 = " + s_nodecode + " or objectid2 = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    // Image documents are loaded only with select privilege on "media". They are
                    // documents with a non-zero image_id or registered as BILDESERIE.
                    if (cStartData.CheckSelectPriv("media"))
                    {
                        s_ok = activeconn.GetDataSet(ref ds_object, "t132dok_jobb_i", oRelTables.Select_t132dok_jobb +
                              " where objectid = " + s_nodecode + " and dok_ref in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " <> 0 or " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " = 'BILDESERIE')");
                        if (s_ok != "OK") { throw new cDBException(s_ok); }
                    }
                    if (cStartData.CheckSelectPriv("dokument"))
                    {
                        // Only show documents that can be accessed by the user, and have category equal to a valid department
                        // (including documents with no category)
                        if (cStartData.CustomerID == "2001" && cStartData.ValidDepartments.Length > 0)
                        {
                            s_ok = activeconn.GetDataSet(ref ds_object, "t132dok_jobb_d", oRelTables.Select_t132dok_jobb +
                                  " where objectid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where (" + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE')) and (" + cStartData.ValidDepartments + " or (jobbkat_k is null)))");
                            if (s_ok != "OK") { throw new cDBException(s_ok); }
                        }
                        else
                        {
                            s_ok = activeconn.GetDataSet(ref ds_object, "t132dok_jobb_d", oRelTables.Select_t132dok_jobb +
                                  " where objectid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE'))");
                            if (s_ok != "OK") { throw new cDBException(s_ok); }
                        }
                    }
                    // "G", "G" loads person hours and all resources without clearing.
                    s_ok = GetResources(s_nodecode, "G", "G");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    // paramnr -2 and above goes to the _t table, and -3 and below to the _s table.
                    // For example, -2 lands in _t and -3 in _s, so every row goes to exactly one
                    // of them.
                    s_ok = activeconn.GetDataSet(ref ds_object, "t161tilstander_verdi_t", oRelTables.Select_t161tilstander_verdi_equip +
                              " where tv.job_objectid = " + s_nodecode + " and t.paramnr > -3 order by tv.sortering");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t161tilstander_verdi_s", oRelTables.Select_t161tilstander_verdi_equip +
                              " where tv.job_objectid = " + s_nodecode + " and t.paramnr < -2 order by tv.sortering");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t260vedlkonsepter", oRelTables.Select_t260vedlkonsepter + " where objectid = " + s_nodecode + " order by sortering");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t121feiljob", oRelTables.Select_t121feiljob + " where j_objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t231jobb_rel", oRelTables.Select_t231jobb_rel + " where a_objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t231jobb_rel_overordnede", oRelTables.Select_t231jobb_rel + " where b_objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t247varsel", oRelTables.Select_t247varsel + " where rel_object = '" + s_nodecode.Replace("'", "''") + "'");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t238sja_jobb", oRelTables.Select_t238sja_jobb + " where objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t264kvittskjema", oRelTables.Select_t264kvittskjema + " where objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    // Only cost elements whose voucher has status 'GOD' are loaded.
                    s_ok = activeconn.GetDataSet(ref ds_object, "t156konteringselement", oRelTables.Select_t156konteringselement + " where jobt_objectid = " + s_nodecode +
                                                    " and objectid in (select objectid from t155konteringsbilag where status = 'GOD')");
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    s_ok = activeconn.GetDataSet(ref ds_object, "t09bestilling", cRelTables.Select_t09bestilling + " where rel_objectid = " + s_nodecode);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    // Status and approval status are cached from row 0 for later checks.
                    s_jobstatus = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
                    s_jobapprovalstatus = ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"].ToString();
                    s_ok = activeconn.GetText("select melding_id from t142mottak where objectid = " + s_nodecode, ref s_fromcaseid);
                    if (s_ok != "OK") { throw new cDBException(s_ok); }
                    // "NOTVALID" from GetText is turned into an empty case id.
                    if (s_fromcaseid == "NOTVALID") { s_fromcaseid = ""; }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }
        //===========================================================================================================
        public int FindWorkingDaysFromWorkingHours(int duration)
        {
            // Rounds hours up to whole working days. For example, 10 hours with 8 working hours a
            // day gives 1.25, truncated to 1, then raised to 2. Exactly 16 hours gives 2.
            float fdays = (float)duration / (float)cStartData.WorkingHours;
            int days = (int)fdays;
            if (days < fdays) days++;
            return days;
        }
        //===========================================================================================================
        public string AddImageRelation(int i_docid)
        {
            string s_ok = "OK";
            try
            {
                DataSet ds_image = new DataSet();
                // Only dok_ref and rev are copied from the document; a missing document adds
                // nothing and still returns "OK".
                s_ok = activeconn.GetDataSet(ref ds_image, "t110dok_dokument", "select dok_ref, rev from t110dok_dokument where objectid = " + i_docid);
                if (s_ok != "OK")
                {
                    throw new cDBException(s_ok);
                }
                if (ds_image.Tables[0].Rows.Count > 0)
                {
                    // t132dok_jobb_i exists only after GetData ran with media privilege. Without
                    // it, dt is null, and the resulting error text is returned.
                    DataTable dt = ds_object.Tables["t132dok_jobb_i"];
                    DataRow dr = dt.NewRow();
                    dr["dok_ref"] = ds_image.Tables[0].Rows[0][0];
                    dr["rev"] = ds_image.Tables[0].Rows[0][1];
                    dr["objectid"] = ObjectID;
                    dt.Rows.Add(dr);
                }
            }
            catch (cDBException cdbe)
            {
                s_ok = cdbe.JTMessage;
            }
            catch (Exception e)
            {
                s_ok = e.Message;
            }
            return s_ok;
        }
        //===========================================================================================================
        public object GetRestDate()
        {
            // Always returns null.
            return null;
        }
        //===========================================================================================================
        public bool ExecuteAllowed()
        {
            string s_ok = "OK";
            bool b_ok = true;
            try
            {
                string s_spec = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["jobbspes_k"].ToString();
                string s_js = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["js_objectid"].ToString();
                // The check runs only for jobs with a specification code outside the listed set.
                // An empty code is allowed at once.
                if (s_spec.Length > 0 && s_spec != "++" && s_spec != "**" && s_spec != "§*" && s_spec != "§?" && s_spec != "++++")
                {
                    DateTime planDate = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["plan_dato"]);
                    // Looks for other open jobs of the same specification planned before this one.
                    // The statuses U, I, D and H do not count as open.
                    string s_select = "select plan_dato from t24jobb_historikk where status_k not in ('U','I','D','H') and js_objectid = " + s_js
                                        + " and " + gardetoDBC.gardetoDateCompare("plan_dato", planDate, "<");
                    if (ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["objectid"].ToString().Length > 0)
                    {
                        s_select = s_select + " and objectid <> " + cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["objectid"]);
                    }
                    DataSet ds = new DataSet();
                    s_ok = activeconn.GetDataSet(ref ds, "t24jobb_historikk", s_select);
                    if (s_ok != "OK")
                    {
                        throw new cDBException(s_ok);
                    }
                    // With ForceExecutionInOrder, any earlier open job blocks execution. Otherwise
                    // the user may choose to continue.
                    if (cStartData.ForceExecutionInOrder)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EXECUTE_NOTFIRST"), cStartData.JTFormTitle);
                            b_ok = false;
                        }
                    }
                    else
                    {
                        if (ds.Tables[0].Rows.Count > 0 && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EXECUTE_NOTFIRST_WARNING"), cStartData.JTFormTitle).ToLower() == "no") { b_ok = false; }
                    }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            // Errors are shown and leave b_ok true. A DBNull plan date, which Convert.ToDateTime
            // rejects, therefore allows execution.
            return b_ok;
        }
        //===========================================================================================================
        public override bool DataFieldNotEmpty(string s_datafield, string s_controlname)
        {
            bool b_ok = true;
            // A new or unfound object always counts as not empty.
            if (sobjectid.Length > 0 && ObjectFound)
            {
                string s_ok = "OK";
                int i_count = 0;
                try
                {
                    // A field matches either by data field name or by control name. Unknown fields
                    // stay true.
                    if (s_datafield == "HUSKELISTE" || s_controlname == "GRP_HUSK")
                    {
                        if (ds_object.Tables["t24jobb_historikk"].Rows[0]["huskeliste"].ToString().Length == 0)
                        {
                            b_ok = false;
                        }
                    }
                    else if (s_datafield == "FORRIGE_KVITTERT_TEKST" || s_controlname == "GRP_FKVITT")
                    {
                        if (GetPreviousExecutionText().Length == 0)
                        {
                            b_ok = false;
                        }
                    }
                    else if (s_datafield == "HMS_TEKST" || s_controlname == "GRP_HMS")
                    {
                        // The nvl turns a null LOB length into 0, so a null text counts as empty.
                        s_ok = activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("dbms_lob.getlength(hms_tekst)", "0") + " from t24jobb_historikk where objectid =" + sobjectid, ref i_count);
                        if (s_ok != "OK")
                        {
                            throw new cDBException(s_ok);
                        }
                        if (i_count == 0)
                        {
                            b_ok = false;
                        }
                    }
                    else if (s_datafield == "JOBSPES_T" || s_controlname == "GRP_ARBJS")
                    {
                        s_ok = activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("dbms_lob.getlength(jobspes_t)", "0") + " from t24jobb_historikk where objectid =" + sobjectid, ref i_count);
                        if (s_ok != "OK")
                        {
                            throw new cDBException(s_ok);
                        }
                        if (i_count == 0)
                        {
                            b_ok = false;
                        }
                    }
                    else if (s_datafield == "TEKST" || s_controlname == "GRP_ARB")
                    {
                        s_ok = activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("dbms_lob.getlength(tekst)", "0") + " from t24jobb_historikk where objectid =" + sobjectid, ref i_count);
                        if (s_ok != "OK")
                        {
                            throw new cDBException(s_ok);
                        }
                        if (i_count == 0)
                        {
                            b_ok = false;
                        }
                    }
                    else if (s_datafield == "FORRIGE_TEKST" || s_controlname == "GRP_FORR")
                    {
                        string s_objid = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"]);
                        // Checks the text of the previous job order, not this one.
                        string s_jobid = GetPreviousJobOrder(activeconn, s_objid, "JH");
                        s_ok = activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("dbms_lob.getlength(tekst)", "0") + " from t24jobb_historikk where objectid =" + s_jobid, ref i_count);
                        if (s_ok != "OK")
                        {
                            throw new cDBException(s_ok);
                        }
                        if (i_count == 0)
                        {
                            b_ok = false;
                        }
                    }
                }
                catch { }
            }
            return b_ok;
        }
        //===========================================================================================================
        public void AddCondParam(string s_cond, string s_newvalue, object d_date)
        {
            // Does nothing when the condition table was not loaded.
            DataTable dt = ds_object.Tables["t161tilstander_verdi_t"];
            if (dt != null)
            {
                DataRow dr = dt.NewRow();
                dr["tilst_objectid"] = s_cond;
                // With an empty value, only the condition id is set. A DBNull date has empty text
                // and leaves avlest_dato unset.
                if (s_newvalue.Length > 0)
                {
                    dr["verdi"] = s_newvalue;
                    if (d_date.ToString().Length > 0)
                    {
                        // The reading time is one minute after d_date. For example, 10:00 becomes
                        // 10:01.
                        dr["avlest_dato"] = Convert.ToDateTime(d_date).AddMinutes(1);
                    }
                }
                dt.Rows.Add(dr);
            }
        }
        //===========================================================================================================
        public override void AfterPrint()
        {
            // Only planned jobs that are not executed are stamped.
            if (ObjectFound && IsPlanned() && !IsExecuted())
            {
                try
                {
                    int i_num = -1;
                    // Writes the print user and database time directly and commits. ds_object is
                    // not updated, and any error is ignored.
                    activeconn.NewUpdateCommand("update t24jobb_historikk set uts_id = '" + cStartData.JTUser.Replace("'", "''") + "', uts_tid = sysdate where objectid = "
                        + ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString());
                    activeconn.ExecuteUpdateSQL(ref i_num);
                    activeconn.Commit();
                }
                catch { }
            }
        }
        //===========================================================================================================
        public void AfterEmail()
        {
            if (ObjectFound && IsPlanned() && !IsExecuted())
            {
                // Unlike AfterPrint, this stamps the DataSet and writes it through Save before
                // committing.
                ds_object.Tables["t24jobb_historikk"].Rows[0]["epost_id"] = cStartData.JTUser;
                ds_object.Tables["t24jobb_historikk"].Rows[0]["epost_dato"] = DateTime.Now;
                Save();
                activeconn.Commit();
            }
        }
        //===========================================================================================================
        public bool CheckDefectCorrected(ref string s_sign)
        {
            string s_ok = "OK";
            bool b_ok = false;
            try
            {
                string component_area = "";
                string component_group = "";
                string component_section = "";
                string target_component = "";
                string target_device = "";
                string s_spec = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["jobbspes_k"].ToString();
                string s_joborder = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["jobbordre"].ToString();
                // Falls back from sign to endret_av, then to a fixed text, so s_sign is filled
                // whenever a defect row is found.
                string select = "select f.lopenr, f.rettet, " + gardetoDBC.gardetoNvl("f.sign", gardetoDBC.gardetoNvl("f.endret_av", "'Ingen signatur registrert for feilen'")) +
                                " from t119feil f, t121feiljob fj " +
                                "where f.type = 'F'and fj.jobbspes_k = '**'" +
                                "and f.omrade_k = fj.f_omrade_k and f.gruppe_k = fj.f_gruppe_k and f.enhet_k = fj.f_enhet_k " +
                                "and f.komp_k = fj.f_komp_k and f.del_k = fj.f_del_k " +
                                "and f.lopenr = fj.f_lopenr " +
                                "and fj.j_omrade_k = '" + component_area + "'" +
                                "and fj.j_gruppe_k = '" + component_group + "'" +
                                "and fj.j_enhet_k = '" + component_section + "'" +
                                "and fj.j_komp_k = '" + target_component + "'" +
                                "and fj.j_del_k = '" + target_device + "'" +
                                "and fj.jobbspes_k = '" + s_spec.Replace("'", "''") + "'" +
                                "and fj.ordrenr = " + s_joborder;
                DataSet ds_defect = new DataSet();
                s_ok = activeconn.GetDataSet(ref ds_defect, "Defects", select);
                if (s_ok != "OK")
                {
                    throw new cDBException(s_ok);
                }
                // Only the first defect row is used.
                if (ds_defect.Tables["Defects"].Rows.Count > 0)
                {
                    string s_lopenr = ds_defect.Tables["Defects"].Rows[0][0].ToString();
                    string s_corrected = ds_defect.Tables["Defects"].Rows[0][1].ToString();
                    s_sign = ds_defect.Tables["Defects"].Rows[0][2].ToString();
                    if (s_sign.Length == 0)
                    {
                        s_sign = cStartData.JTUser;
                    }
                    int i_count = 0;
                    select = "select count(*) from t121feiljob fj where fj.j_omrade_k = '" + component_area + "'" +
                                "and fj.j_gruppe_k = '" + component_group + "'" +
                                "and fj.j_enhet_k = '" + component_section + "'" +
                                "and fj.j_komp_k = '" + target_component + "'" +
                                "and fj.j_del_k = '" + target_device + "'" +
                                "and fj.f_lopenr = " + s_lopenr +
                                "and fj.jobbspes_k = '**'";
                    s_ok = activeconn.GetInteger(select, ref i_count);
                    if (s_ok != "OK")
                    {
                        throw new cDBException(s_ok);
                    }
                    // True only when the defect is marked corrected ("J") and exactly one matching
                    // link exists. Any other count, or an error, gives false.
                    if (s_corrected == "J" && i_count == 1)
                    {
                        b_ok = true;
                    }
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return b_ok;
        }
        //===========================================================================================================
        public bool JSOrderChanged()
        {
            string s_ok = "OK";
            bool b_ok = false;
            try
            {
                int i_ress = 0;
                // i_ress counts the job's own resource rows.
                string select = "select count(*) from t135ressurser where objectid = " + cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["objectid"]);
                s_ok = activeconn.GetInteger(select, ref i_ress);
                if (s_ok != "OK")
                {
                    throw new cDBException(s_ok);
                }
                string s_ressjs = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["js_objectid"]);
                int i_ressjs = 0;
                int i_ressboth = 0;
                // Without a specification link, both other counts stay 0, so the job counts as
                // unchanged only when it has no resources.
                if (s_ressjs.Length > 0)
                {
                    select = "select count(*) from t186ant_js_ressurser where objectid = " + s_ressjs;
                    s_ok = activeconn.GetInteger(select, ref i_ressjs);
                    if (s_ok != "OK")
                    {
                        throw new cDBException(s_ok);
                    }
                    // Counts resource codes whose hours, stock, quantity, type, price, currency
                    // and note are equal on the job and its specification. The nvl calls make
                    // nulls compare equal.
                    select = "select count(*) " +
                         "from t24jobb_historikk jh, t186ant_js_ressurser jo, t186ant_js_ressurser js " +
                         "where jh.objectid = " + cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["objectid"]) +
                         " and jo.objectid = jh.objectid " +
                         "and js.objectid = jh.js_objectid " +
                         "and js.kode = jo.kode " +
                         "and " + gardetoDBC.gardetoNvl("js.timer", "'0'") + " = " + gardetoDBC.gardetoNvl("jo.timer", "'0'") +
                         " and " + gardetoDBC.gardetoNvl("js.lager", "'0'") + " = " + gardetoDBC.gardetoNvl("jo.lager", "'0'") +
                         " and " + gardetoDBC.gardetoNvl("js.antall", "0") + " = " + gardetoDBC.gardetoNvl("jo.antall", "0") +
                         " and js.restype = jo.restype and " + gardetoDBC.gardetoNvl("js.pris", "0") + " = " + gardetoDBC.gardetoNvl("jo.pris", "0") +
                         " and " + gardetoDBC.gardetoNvl("js.valuta_k", "'NOK'") + " = " + gardetoDBC.gardetoNvl("jo.valuta_k", "'NOK'") +
                         " and " + gardetoDBC.gardetoNvl("js.merknad", "'Null'") + " = " + gardetoDBC.gardetoNvl("jo.merknad", "'Null'");
                    s_ok = activeconn.GetInteger(select, ref i_ressboth);
                    if (s_ok != "OK")
                    {
                        throw new cDBException(s_ok);
                    }
                }
                // Unchanged only when all three counts agree. For example, 3, 3 and 3 gives false.
                // If one of the 3 resources has different hours, the counts are 3, 3 and 2, which
                // gives true.
                if (i_ress == i_ressjs && i_ress == i_ressboth)
                {
                    b_ok = false;
                }
                else
                {
                    b_ok = true;
                }
            }
            catch (cDBException cdbe)
            {
                cUserMessage.ShowMessage(cdbe.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            // An error is shown and reported as unchanged.
            return b_ok;
        }

        //==========================================================================================================
        public void SignCondParams()
        {
            // Signs both kinds of condition parameters.
            SignCondParams("Both");
        }
    }
}
