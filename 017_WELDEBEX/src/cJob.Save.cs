/*
 * Saves a job order's DataSet in three phases: modified rows, then added rows, then deleted rows
 * of t24jobb_historikk. Each phase first fills in defaults and checks on the job rows, then writes
 * the job table and its related tables through activeconn and oRelTables. Every step returns "OK"
 * or an error text, and any other text is thrown as cDBException. After the phases, Save updates
 * the next due dates through cJobSpes, can send work-order data through cIntegrationVisma,
 * recomputes defect statuses, regenerates job plans and updates the originating t142mottak case.
 * DeleteDataFromDefect clears b_upddef before deleting, and the delete phase passes that flag on
 * to Save_t121feiljob_delete.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JTImageRes;
using NordeNia;
using JTDBConn;
using JTUserMessage;
using System.Linq;
using JobPlanGeneration.Controller;

namespace WELDEBEX
{
    /// <summary>
    /// Defines which fields can be changed, set and any other specialized functions for job orders
    /// </summary>
    ///
    public partial class cJob : cObject
    {
        /// <summary>
        /// Saves this object
        /// </summary>
        /// <remarks>
        /// Passes through the required fields to check and hands off the saving to the objects in the Dataset.
        /// Checks the fields for changes and processes parent and related items.
        /// If there are errors, the error message is returned.
        /// </remarks>
        public override string Save()
        {
            // Every step overwrites s_errmess, and a value other than "OK" is rethrown as
            // cDBException so that the catch blocks turn it back into the return value; a result
            // of "OK" means every step succeeded.
            string s_errmess = "OK";
            try
            {
                // Resource synchronization is controlled by the SynkPersonellRessurser parameter
                // and runs before the privilege check, so it also runs when the user turns out to
                // lack the save privilege.
                if (cStartData.GetJTParameterBool("SynkPersonellRessurser"))
                    SynchronizeResources();
                // Nothing is written unless CheckPriv passes for t24jobb_historikk; otherwise the
                // else branch throws NOTPRIV.
                if (cEquipment.CheckPriv(activeconn, ds_object, "t24jobb_historikk"))
                {
                    // Only the delete phase fills this, and only when row 0 is deleted; the end of
                    // Save then regenerates the job plan for that objectid.
                    string s_rootid = "";
                    DataTable dt_historikk = ds_object.Tables["t24jobb_historikk"];
                    DataTable dt_t247varsel = ds_object.Tables["t247varsel"];
                    DataTable dt_t260vedlkonsepter = ds_object.Tables["t260vedlkonsepter"];
                    // This table is read only to detect pending edits, which make every job row
                    // get a new sja stamp below.
                    DataTable dt_sjabjobb = ds_object.Tables["t238sja_jobb"];
                    DataRow dr;
                    // These values are shared between the phases and the next-due block; each
                    // phase that runs overwrites them, so when several kinds of change are pending
                    // the last phase that ran decides.
                    string s_status_k = "";
                    string s_systemstatusnew = "";
                    string s_systemstatusold = "";
                    string s_altjobb_k = "";
                    string s_status_k_new = "";

                    // Check for an update
                    if (ds_object.HasChanges(DataRowState.Modified))
                    {
                        // i_first records the index of the first modified job row. If only other
                        // tables changed, it stays 0, and row 0 is used after the loop.
                        int i_first = 0;
                        int si = 0;
                        bool b_sjabjobbUpdated = false;
                        DataTable dt_sjabjobbChanges;
                        // GetChanges returns null when the table has no added, modified or deleted
                        // rows, so both checks are needed before the flag is set.
                        dt_sjabjobbChanges = dt_sjabjobb.GetChanges();
                        if (dt_sjabjobbChanges != null)
                            if (dt_sjabjobbChanges.Rows.Count > 0)
                                b_sjabjobbUpdated = true;
                        // Each row is visited, not only modified ones. Writing the sja fields on
                        // an Unchanged row turns it into Modified, so such rows also go through
                        // the full processing below.
                        for (int i = 0; i < dt_historikk.Rows.Count; i++)
                        {
                            dr = dt_historikk.Rows[i];
                            if (b_sjabjobbUpdated)
                            {
                                dr["sja_endret_id"] = cStartData.JTUser;
                                dr["sja_endret_dato"] = DateTime.Now;
                            }
                            if (dr.RowState == DataRowState.Modified)
                            {
                                // An empty plan_dato falls back to forf_dato, and forf_dato itself
                                // defaults to today. With both empty, both end up as today's date.
                                if (dr["plan_dato"].ToString().Length == 0)
                                {
                                    if (dr["forf_dato"].ToString().Length == 0)
                                        dr["forf_dato"] = DateTime.Now.Date;
                                    dr["plan_dato"] = dr["forf_dato"];
                                }
                                // The timestamp column is named by cStartData.timestampfieldname
                                // and holds JTTicks as a string.
                                dr[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
                                dr["endret_av"] = cStartData.JTUser;
                                dr["endret_dato"] = DateTime.Now;
                                // For status "C", plan_dato follows a moved forf_dato only while
                                // it still equals the old forf_dato. Example: original forf 1
                                // March and plan 1 March, forf moved to 10 March, so plan becomes
                                // 10 March; a plan of 5 March would stay.
                                if (dr["status_k"].ToString() == "C")
                                {
                                    dr["bestilling"] = "B";
                                    if (dr["forf_dato"].ToString() != dr["forf_dato", DataRowVersion.Original].ToString())
                                        if (dr["plan_dato"].ToString() == dr["forf_dato", DataRowVersion.Original].ToString())
                                            dr["plan_dato"] = dr["forf_dato"];
                                }
                                // Set status
                                s_errmess = SetStatus(dr);
                                // A SetStatus failure aborts the whole save before anything is
                                // written.
                                if (s_errmess != "OK")
                                    throw new cDBException(s_errmess);
                                // For status "R", the plan date comes from rest_dato of row 0 of
                                // the table, not from the current row. Only when that is empty
                                // does an empty plan_dato default to now.
                                if (dr["status_k"].ToString() == "R")
                                {
                                    if (ds_object.Tables["t24jobb_historikk"].Rows[0]["rest_dato"].ToString().Length > 0)
                                        dr["plan_dato"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["rest_dato"];
                                    else
                                        if (dr["plan_dato"].ToString().Length == 0)
                                        dr["plan_dato"] = DateTime.Now;
                                }
                                // For executed statuses, an empty performer is set to MyName and
                                // an empty start date to now. An existing start date after today
                                // is questioned unless b_hurtigkvitt is set.
                                if (IsExecuted(dr["status_k"].ToString()))
                                {
                                    if (dr["utfor_id"].ToString().Length == 0)
                                        dr["utfor_id"] = cStartData.MyName;
                                    if (dr["pabegynt_dato"].ToString().Length == 0)
                                        dr["pabegynt_dato"] = DateTime.Now;
                                    else
                                    {
                                        // Check that the job order has not been started with a future date
                                        if (!b_hurtigkvitt)
                                        {
                                            if (Convert.ToDateTime(dr["pabegynt_dato"]).Date > DateTime.Now.Date)
                                            {
                                                // A "Yes" answer keeps the future date through the
                                                // empty branch; any other answer replaces it with
                                                // now.
                                                if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKDATEFUT"), cStartData.JTAppMainName) == "Yes")
                                                { }
                                                else { dr["pabegynt_dato"] = DateTime.Now; }
                                            }
                                        }
                                    }
                                    // Statuses "I" and "H" and category PRKSKJ skip the start-date
                                    // rule. Otherwise startet_dato defaults to pabegynt_dato, and
                                    // pabegynt_dato may not fall on an earlier day.
                                    if (dr["status_k"].ToString() != "I" && dr["status_k"].ToString() != "H" && dr["kategori"].ToString() != "PRKSKJ")
                                    {
                                        if (dr["startet_dato"].ToString().Length == 0)
                                            dr["startet_dato"] = dr["pabegynt_dato"];
                                        Boolean b_sdok = true;
                                        try
                                        {
                                            // Example: startet 10 May and pabegynt 8 May. With
                                            // b_hurtigkvitt, startet becomes 8 May; without it,
                                            // START_DATO_UTF_DATO is thrown.
                                            if (Convert.ToDateTime(dr["pabegynt_dato"]).Date < Convert.ToDateTime(dr["startet_dato"]).Date)
                                            {
                                                if (b_hurtigkvitt)
                                                    dr["startet_dato"] = dr["pabegynt_dato"];
                                                else
                                                    b_sdok = false;
                                            }
                                        }
                                        catch { }
                                        if (!b_sdok)
                                            throw new cDBException(cJTApplicationText.GetUserMessage("START_DATO_UTF_DATO"));
                                    }
                                }
                                // A changed systemstatus stamps systemstatusdato and appends a
                                // line to historikk. #1 and #2 are the old and new status texts,
                                // looked up with a "SYS" prefix, #3 is the user and #4 is the
                                // current time.
                                if (dr["systemstatus"].ToString() != dr["systemstatus", DataRowVersion.Original].ToString())
                                {
                                    dr["systemstatusdato"] = DateTime.Now;
                                    String smess = cJTApplicationText.GetUserMessage("SYSTEMSTATUSCHANGED");
                                    smess = smess.Replace("#1", cCommonSQL.JobStatus(activeconn, "SYS" + dr["systemstatus", DataRowVersion.Original].ToString()))
                                        .Replace("#2", cCommonSQL.JobStatus(activeconn, "SYS" + dr["systemstatus"].ToString()))
                                        .Replace("#3", cStartData.JTUser)
                                        .Replace("#4", DateTime.Now.ToString());
                                    dr["historikk"] = dr["historikk"].ToString() + Environment.NewLine + smess;
                                }
                                // The same history line is written for a changed status_k, but the
                                // status text is looked up without the "SYS" prefix.
                                if (dr["status_k"].ToString() != dr["status_k", DataRowVersion.Original].ToString())
                                {
                                    String smess = cJTApplicationText.GetUserMessage("STATUSCHANGED");
                                    smess = smess.Replace("#1", cCommonSQL.JobStatus(activeconn, dr["status_k", DataRowVersion.Original].ToString()))
                                        .Replace("#2", cCommonSQL.JobStatus(activeconn, dr["status_k"].ToString()))
                                        .Replace("#3", cStartData.JTUser)
                                        .Replace("#4", DateTime.Now.ToString());
                                    dr["historikk"] = dr["historikk"].ToString() + Environment.NewLine + smess;
                                }

                                // Set job durations
                                SetJobDuration();

                                // SaveHistory and CheckDateMoved receive the row only after every
                                // default and status text above has been applied.
                                SaveHistory(dr);
                                dr.EndEdit();
                                CheckDateMoved(dr);
                                // si counts the modified rows handled so far, and it is used only
                                // to remember the index of the first one.
                                si++;
                                if (si == 1) i_first = i;
                                // Delete resources if cancelled
                                if (dr["status_k"].ToString() == "I")
                                {
                                    // Every table whose lower-case name contains t135ressurser,
                                    // plus t161tilstander_verdi_t, has all its rows marked
                                    // deleted. The rows are copied to a list first because
                                    // deleting an Added row removes it from Rows, which would
                                    // break the enumeration.
                                    foreach (DataTable dt in ds_object.Tables)
                                        if (dt.TableName.ToLower().IndexOf("t135ressurser") > -1 || dt.TableName.ToLower() == "t161tilstander_verdi_t")
                                            foreach (DataRow dr2 in dt.Rows.Cast<DataRow>().ToList())
                                                dr2.Delete();
                                }
                            }
                        }
                        // After the loop, the status values and dates are read from the first
                        // modified row.
                        s_status_k = dt_historikk.Rows[i_first]["status_k"].ToString();
                        s_systemstatusnew = dt_historikk.Rows[i_first]["systemstatus"].ToString();
                        s_systemstatusold = dt_historikk.Rows[i_first]["systemstatus", DataRowVersion.Original].ToString();
                        // s_res_status_k and d_level feed the resource and t161 updates. "C" uses
                        // forf_dato. An executed status uses pabegynt_dato and is passed on as
                        // "U", except "I", which stays "I". Any other status uses plan_dato.
                        string s_res_status_k = dt_historikk.Rows[i_first]["status_k"].ToString();
                        DateTime d_level;
                        if (s_res_status_k == "C")
                            d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["forf_dato"]);
                        else
                        {
                            if (IsExecuted(s_res_status_k))
                            {
                                // An empty date here makes Convert.ToDateTime throw, and the
                                // general catch returns that message as the result.
                                d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["pabegynt_dato"]);
                                if (s_res_status_k != "I")
                                    s_res_status_k = "U";
                            }
                            else
                                d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["plan_dato"]);
                        }
                        // Check Guarantee after all changes are made
                        if (dt_historikk.Rows[i_first].RowState == DataRowState.Modified)
                        {
                            s_errmess = CheckGuarantee();
                            if (s_errmess != "OK")
                                throw new cDBException(s_errmess);
                        }
                        // Set Job Order Number
                        string s_jobbspes_k = dt_historikk.Rows[i_first]["jobbspes_k"].ToString();
                        s_status_k_new = dt_historikk.Rows[i_first]["status_k"].ToString();
                        // On update, an alternative job code is assigned only for codes outside
                        // the five special jobbspes_k values. This is the reverse of the insert
                        // phase, which assigns it for four of them.
                        if (s_jobbspes_k != "**" && s_jobbspes_k != "§*" && s_jobbspes_k != "§?" && s_jobbspes_k != "++" && s_jobbspes_k != "+++")
                        {
                            // Get system objectid from first record
                            ObjectID = dt_historikk.Rows[i_first]["objectid"].ToString();
                            // AUT_JOBBORDRE must be "true" and NORLALIXAgresso off; a blank
                            // altjobb_k is then filled unless the new status is "I".
                            if (cStartData.GetJTParameter("AUT_JOBBORDRE") == "true" && !cStartData.NORLALIXAgresso)
                            {
                                s_altjobb_k = dt_historikk.Rows[i_first]["altjobb_k"].ToString();
                                if (s_altjobb_k == null || s_altjobb_k.Trim() == string.Empty)
                                {
                                    if (s_status_k_new != "I")
                                        dt_historikk.Rows[i_first]["altjobb_k"] = GetNextAltJobCode();
                                }
                            }
                        }
                        // ferdig_dato is kept as an object so that a DBNull value reaches the
                        // resource save unchanged.
                        object d_ferdig = dt_historikk.Rows[i_first]["ferdig_dato"];
                        // Set the update commands, based on the objects that have to be updated
                        SetJob_UpdateCommand();
                        // The job table is written first, then each related table in turn. The
                        // first step that fails aborts the sequence, and the later tables are not
                        // written.
                        s_errmess = activeconn.UpdateTable(ref dt_historikk);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t135ressurser_update(ref ds_object, "J", s_res_status_k, s_restobjid, d_level, d_ferdig);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t132dok_jobb_update(ref ds_object, "t132dok_jobb_d");
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t219person_timer_update(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t161tilstander_verdi_update(ref ds_object, d_level);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        // The t247varsel and t260vedlkonsepter tables are written directly through
                        // activeconn once oRelTables has set their update commands.
                        oRelTables.Set_t247varsel_UpdateCommand();
                        s_errmess = activeconn.UpdateTable(ref dt_t247varsel);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        oRelTables.Set_t260vedlkonsepter_UpdateCommand();
                        s_errmess = activeconn.UpdateTable(ref dt_t260vedlkonsepter);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t231jobb_rel_update(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t238sja_jobb_update(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                    }

                    // Check for an insert. Only one line may be inserted at a time
                    if (ds_object.HasChanges(DataRowState.Added))
                    {
                        dr = null;
                        int si = 0;
                        int i_first = 0;
                        // This loop finds the first Added job row and counts all of them, so that
                        // more than one raises CopyMultiple below.
                        for (int i = 0; i < dt_historikk.Rows.Count; i++)
                        {
                            if (dt_historikk.Rows[i].RowState == DataRowState.Added)
                            {
                                si++;
                                if (si == 1)
                                {
                                    dr = dt_historikk.Rows[i];
                                    i_first = i;
                                }
                            }
                        }
                        if (si > 1)
                        {

                            // This plain Exception is caught by the general catch, which returns
                            // its Message.
                            throw new Exception(cJTApplicationText.GetUserMessage("CopyMultiple"));
                        }
                        // When the only added rows are in other tables, dr stays null, the field
                        // setup is skipped and i_first stays 0.
                        if (dr != null)
                        {
                            // Get the system ObjectID
                            int ii_objectid = cFunctions.ObjectIdToInt(dr["objectid"]);
                            // A nonzero objectid already on the row is kept. Otherwise
                            // NextObjectId fills ii_objectid through its ref parameter.
                            if (ii_objectid == 0)
                            {
                                s_errmess = activeconn.NextObjectId(ref ii_objectid);
                                if (s_errmess != "OK")
                                    throw new cDBException(s_errmess);
                            }
                            sobjectid = ii_objectid.ToString();
                            ObjectID = sobjectid;
                            // Set default Job Order Number if not specified
                            if (dr["jobbspes_k"].ToString().Length == 0)
                                dr["jobbspes_k"] = "++";
                            dr["objectid"] = ii_objectid;
                            dr["jobbordre"] = GetNextJobOrder(activeconn, dr["objid"].ToString(), dr["parent_code"].ToString(), dr["jobbspes_k"].ToString());
                            dr[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
                            dr["status_id"] = cStartData.JTUser;
                            dr["opprettet_av"] = cStartData.JTUser;
                            dr["statusdato"] = DateTime.Now;
                            dr["opprettet_dato"] = DateTime.Now;

                            if (dr["status_k"].ToString().Length == 0)
                                dr["status_k"] = "A";
                            if (dr["bestilling"].ToString().Length == 0)
                                dr["bestilling"] = "J";
                            // For status "R", plan_dato is taken from date_rest. forf_dato then
                            // defaults to plan_dato, or to today, and plan_dato to forf_dato.
                            // Example: only plan 5 June is set, so forf also becomes 5 June; with
                            // neither set, both become today.
                            if (dr["status_k"].ToString() == "R")
                                dr["plan_dato"] = date_rest;
                            if (dr["forf_dato"].ToString().Length == 0 && dr["plan_dato"].ToString().Length > 0)
                                dr["forf_dato"] = dr["plan_dato"];
                            if (dr["forf_dato"].ToString().Length == 0)
                                dr["forf_dato"] = DateTime.Now.Date;
                            if (dr["plan_dato"].ToString().Length == 0)
                                dr["plan_dato"] = dr["forf_dato"];
                            String smess = cJTApplicationText.GetUserMessage("CREATEDJOB");
                            smess = smess.Replace("#1", cStartData.JTUser).Replace("#2", DateTime.Now.ToString());
                            // On insert, historikk is replaced rather than appended, starting the
                            // history with the creation line (#1 user, #2 time).
                            dr["historikk"] = smess;
                            // Set unplanned jobs to historical
                            if (dr["status_k"].ToString() == "C")
                                dr["bestilling"] = "B";

                            // Set status
                            s_errmess = SetStatus(dr);
                            if (s_errmess != "OK")
                                throw new cDBException(s_errmess);

                            // Set Job Order Number
                            if (dr["jobbspes_k"].ToString() == "**" || dr["jobbspes_k"].ToString() == "§*" || dr["jobbspes_k"].ToString() == "§?" || dr["jobbspes_k"].ToString() == "++")
                            {
                                if (cStartData.GetJTParameter("AUT_JOBBORDRE") == "true" && !cStartData.NORLALIXAgresso)
                                {
                                    dr["altjobb_k"] = GetNextAltJobCode();
                                }
                            }

                            if (dr["jobbspes_k"].ToString() == "+++")
                            {
                                dr["rapp_id"] = cStartData.JTUser;
                                dr["rapp_dato"] = DateTime.Today;
                            }

                            // Set job durations
                            SetJobDuration();
                            SetCategory(dr);

                            // In an executed status, "I" with no start date gets plan_dato set to
                            // now and leaves pabegynt_dato empty, while other statuses get
                            // pabegynt_dato set to now. "I" also marks the resource and t161 rows
                            // deleted, as in the update phase.
                            if (IsExecuted(dr["status_k"].ToString()))
                            {
                                if (dr["utfor_id"].ToString().Length == 0)
                                    dr["utfor_id"] = cStartData.MyName;
                                if (dr["pabegynt_dato"].ToString().Length == 0)
                                {
                                    if (dr["status_k"].ToString() == "I")
                                        dr["plan_dato"] = DateTime.Now;
                                    else
                                        dr["pabegynt_dato"] = DateTime.Now;
                                }
                                if (dr["status_k"].ToString() == "I")
                                {
                                    foreach (DataTable dt in ds_object.Tables)
                                        if (dt.TableName.ToLower().IndexOf("t135ressurser") > -1 || dt.TableName.ToLower() == "t161tilstander_verdi_t")
                                            foreach (DataRow dr2 in dt.Rows.Cast<DataRow>().ToList())
                                                dr2.Delete();
                                }
                            }
                            // navn is cut to its first 240 characters before the insert.
                            if (dr["navn"].ToString().Length > 240)
                                dr["navn"] = dr["navn"].ToString().Substring(0, 240);
                            dr.EndEdit();
                        }
                        s_status_k = dt_historikk.Rows[i_first]["status_k"].ToString();
                        s_systemstatusnew = dt_historikk.Rows[i_first]["systemstatus"].ToString();
                        DateTime d_level;

                        // Check Guarantee after all the fields above are set
                        if (dt_historikk.Rows[i_first].RowState == DataRowState.Added)
                        {
                            s_errmess = CheckGuarantee();
                            if (s_errmess != "OK")
                                throw new cDBException(s_errmess);
                            if (!cStartData.UserCreateJob)
                                throw new cDBException(cJTApplicationText.GetUserMessage("NOTPRIVCREATEJOB"));
                        }
                        s_status_k = dt_historikk.Rows[i_first]["status_k"].ToString();
                        // Set the insert commands, based on the objects that have to be updated
                        SetJob_InsertCommand();
                        // The job row is inserted first, so every related insert below can receive
                        // its objectid as as_objectid.
                        s_errmess = activeconn.InsertIntoTable(ref dt_historikk);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        string as_objectid = cFunctions.ObjectIdToString(dt_historikk.Rows[i_first]["objectid"]);
                        string as_status_k = dt_historikk.Rows[i_first]["status_k"].ToString();
                        // This d_level differs from the update phase. An executed status uses
                        // pabegynt_dato, or plan_dato when the start date is empty, and is always
                        // passed as "U", including "I". Example: a new "I" job with no start date
                        // uses the plan_dato set to now above.
                        if (as_status_k == "C")
                            d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["forf_dato"]);
                        else
                        {
                            if (IsExecuted(as_status_k))
                            {
                                d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["pabegynt_dato"].ToString().Length > 0 ? dt_historikk.Rows[i_first]["pabegynt_dato"] : dt_historikk.Rows[i_first]["plan_dato"]);
                                as_status_k = "U";
                            }
                            else
                                d_level = Convert.ToDateTime(dt_historikk.Rows[i_first]["plan_dato"]);
                        }
                        object d_ferdig = dt_historikk.Rows[i_first]["ferdig_dato"];
                        // Both the t132dok_jobb_i and t132dok_jobb_d tables are inserted for the
                        // new job.
                        s_errmess = oRelTables.Save_t132dok_jobb_insert(ref ds_object, "t132dok_jobb_i", as_objectid);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t132dok_jobb_insert(ref ds_object, "t132dok_jobb_d", as_objectid);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t161tilstander_verdi_insert(ref ds_object, as_objectid, d_level);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t135ressurser_insert(ref ds_object, "J", as_status_k, as_objectid, d_level, d_ferdig);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t219person_timer_insert(ref ds_object, as_objectid, null, null, "J", JobDate(0));
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        oRelTables.Set_t247varsel_InsertCommand();
                        s_errmess = activeconn.InsertIntoTable(ref dt_t247varsel);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t260vedlkonsepter_insert(ref ds_object, "t260vedlkonsepter", as_objectid);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t121feiljob_insert(ref ds_object, true, as_objectid, null);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t231jobb_rel_insert(ref ds_object, as_objectid);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t238sja_jobb_insert(ref ds_object, as_objectid);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                    }
                    if (ds_object.HasChanges(DataRowState.Deleted))
                    {
                        // si ends at the index of the last deleted job row, or 0 when none is
                        // deleted. Only the Original version is read, because a deleted row's
                        // current values cannot be accessed.
                        int si = 0;
                        for (int i = 0; i < dt_historikk.Rows.Count; i++)
                        {
                            if (dt_historikk.Rows[i].RowState == DataRowState.Deleted)
                            {
                                si = i;
                            }
                        }
                        // Clearing the new status means the next-due block, which needs a new
                        // status of "L", never runs after a delete.
                        s_status_k = "";
                        s_systemstatusnew = "";
                        s_systemstatusold = dt_historikk.Rows[si]["systemstatus", DataRowVersion.Original].ToString();
                        // Delete from related tables
                        s_errmess = oRelTables.Save_t132dok_jobb_delete(ref ds_object, "t132dok_jobb_i");
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t132dok_jobb_delete(ref ds_object, "t132dok_jobb_d");
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t238sja_jobb_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t161tilstander_verdi_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t219person_timer_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t264kvittskjema_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t135ressurser_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        oRelTables.Set_t260vedlkonsepter_DeleteCommand();
                        s_errmess = activeconn.DeleteFromTable(ref dt_t260vedlkonsepter);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        oRelTables.Set_t247varsel_DeleteCommand();
                        s_errmess = activeconn.DeleteFromTable(ref dt_t247varsel);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        // b_upddef controls the defect link deletion; DeleteDataFromDefect sets it
                        // to false before deleting.
                        s_errmess = oRelTables.Save_t121feiljob_delete(ref ds_object, b_upddef);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        s_errmess = oRelTables.Save_t231jobb_rel_delete(ref ds_object);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                        // End delete from related tables
                        // Keep the ID of the first record if it is deleted
                        if (dt_historikk.Rows.Count > 0 && dt_historikk.Rows[0].RowState == DataRowState.Deleted)
                            s_rootid = dt_historikk.Rows[0]["objectid", DataRowVersion.Original].ToString();
                        SetJob_DeleteCommand();
                        s_errmess = activeconn.DeleteFromTable(ref dt_historikk);
                        if (s_errmess != "OK")
                            throw new cDBException(s_errmess);
                    }
                    if (s_errmess != "OK")
                        throw new cDBException(s_errmess);

                    // Set Next Due
                    if (s_systemstatusnew == "L" && s_systemstatusold != "L")
                    {
                        string s_nextdueobjid = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["js_objectid"]);
                        if (s_nextdueobjid != "0")
                        {
                            // The job specification is updated only when it is found. Counter set
                            // points are left unchanged for status "I", and a SaveNextDue error
                            // aborts the save.
                            cJobSpes job = new cJobSpes(activeconn, s_nextdueobjid);
                            if (job.ObjectFound)
                            {
                                job.UpdateNextDates();
                                if (s_status_k != "I")
                                {
                                    job.UpdateSetPointForCounters();
                                }
                                s_errmess = job.SaveNextDue();
                                if (s_errmess != "OK")
                                    throw new cDBException(s_errmess);
                            }
                        }
                    }
                    // The work-order data is sent once. Afterwards nis_file is set to "J" and the
                    // job table is written again, so later saves skip the send. s_jobstatus is
                    // refreshed only further down, so here it holds its value from before this
                    // save.
                    if (cStartData.NISOko && ds_object.Tables["t24jobb_historikk"].Rows.Count > 0 && ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex].RowState != DataRowState.Deleted)
                    {
                        string s_as = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["systemstatus"].ToString();
                        string s_nis_file = ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["nis_file"].ToString();
                        if (s_as == "L" && s_nis_file != "J")
                        {
                            if (ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["jobbspes_k"].ToString() != "+++")
                            {
                                if (s_jobstatus != "I")
                                {
                                    s_errmess = cIntegrationVisma.sendWOdata(ds_object);
                                    if (s_errmess != "OK")
                                        throw new cDBException(s_errmess);
                                    ds_object.Tables["t24jobb_historikk"].Rows[ObjectDSIndex]["nis_file"] = "J";
                                    SetJob_UpdateCommand();
                                    s_errmess = activeconn.UpdateTable(ref dt_historikk);
                                    if (s_errmess != "OK")
                                        throw new cDBException(s_errmess);
                                }
                            }
                        }
                    }
                    // Set Defect Statuses
                    foreach (DataRow dr_def in ds_object.Tables["t121feiljob"].Rows)
                    {
                        cDefect defect;
                        defect = new cDefect(activeconn, cFunctions.ObjectIdToString(dr_def["f_objectid"]));
                        if (defect.SetStatus() == "Changed")
                            defect.Save();
                    }
                    // The cached status fields are refreshed only when ObjectDSIndex is still a
                    // valid row index.
                    if (dt_historikk.Rows.Count > ObjectDSIndex)
                    {
                        s_jobstatus = dt_historikk.Rows[ObjectDSIndex]["status_k"].ToString();
                        s_jobapprovalstatus = dt_historikk.Rows[ObjectDSIndex]["systemstatus"].ToString();
                    }

                    // Regenerate the job plan for each job and its job specification
                    foreach (DataRow dr_job in ds_object.Tables["t24jobb_historikk"].Rows)
                    {
                        string s_objid = "";
                        if (dr_job.RowState == DataRowState.Deleted)
                            s_objid = dr_job["objectid", DataRowVersion.Original].ToString();
                        else
                            s_objid = dr_job["objectid"].ToString();
                        if (s_objid.Length > 0 && s_objid != "0")
                            JobPlanGenerationController.GenerateJobPlanJob(activeconn, s_objid);
                        string s_jscounterobjid = "";
                        string s_jsupdatetype = "";
                        string s_jobforcnt = s_objid;
                        // The case status becomes "R" for a deleted job, "L" when systemstatus is
                        // "L" and "W" otherwise. A deleted job writes SQL null as the case
                        // objectid.
                        if (dr_job.RowState == DataRowState.Deleted)
                        {
                            s_jscounterobjid = dr_job["js_objectid", DataRowVersion.Original].ToString();
                            s_jsupdatetype = "R";
                            s_jobforcnt = "null";
                        }
                        else
                        {
                            s_jscounterobjid = dr_job["js_objectid"].ToString();
                            if (dr_job["systemstatus"].ToString() == "L")
                                s_jsupdatetype = "L";
                            else
                                s_jsupdatetype = "W";
                        }
                        if (s_jscounterobjid.Length > 0 && s_jscounterobjid != "0")
                            JobPlanGenerationController.GenerateJobPlanJS(activeconn, s_jscounterobjid);
                        // Update status of the originating case
                        long l_caseid;
                        // The case id and job id are parsed as long and written back in that form.
                        // Example: a case id of " 123 " and job 456 with status "L" give "update
                        // t142mottak set status = 'L', objectid = 456 where melding_id = 123".
                        // This runs once per job row, so with several rows the last row's values
                        // remain.
                        if (s_fromcaseid != null && s_fromcaseid.Length > 0 && long.TryParse(s_fromcaseid.Trim(), out l_caseid))
                        {
                            long l_jobforcnt;
                            if (s_jobforcnt != "null" && long.TryParse(s_jobforcnt, out l_jobforcnt))
                                s_jobforcnt = l_jobforcnt.ToString();
                            else
                                s_jobforcnt = "null";
                            string s_updstatus = "update t142mottak set status = '" + s_jsupdatetype + "', objectid = " + s_jobforcnt +
                                " where melding_id = " + l_caseid.ToString();
                            int j_updstatus = 0;
                            activeconn.NewUpdateCommand(s_updstatus);
                            s_errmess = activeconn.ExecuteUpdateSQL(ref j_updstatus);
                            if (s_errmess != "OK")
                                throw new cDBException(s_errmess);
                        }
                    }
                    // When row 0 was deleted, its job plan is generated once more after every
                    // other row has been handled.
                    if (s_rootid.Length > 0)
                        JobPlanGenerationController.GenerateJobPlanJob(activeconn, s_rootid);
                }
                else
                {
                    throw new cDBException(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            catch (cDBException e)
            {
                // Errors never leave Save: a cDBException yields its JTMessage and any other
                // exception its Message, so callers must compare the result with "OK".
                s_errmess = e.JTMessage;
            }
            catch (Exception e)
            {
                s_errmess = e.Message;
            }
            return s_errmess;
        }

        /// <summary>
        /// b_upddef is cleared before the permission check, so it stays false even when nothing is
        /// deleted. The delete runs when b_forcedelete is set or DeleteAllowed(b_ask) agrees;
        /// otherwise the string "Null", not a null reference, is returned.
        /// </summary>
        public string DeleteDataFromDefect(bool b_ask)
        {
            b_upddef = false;
            if (b_forcedelete || DeleteAllowed(b_ask))
            {
                return DeleteData();
            }
            return "Null";
        }
    }
}
