/*
 * Creates, loads and fills job orders, the rows of t24jobb_historikk, and reports on the condition
 * and check readings attached to a job. Each constructor sets activeconn, builds the dataset with
 * CreateDataSet and points ObjectTableName at the job history table. It then does one of four
 * things: loads a row with GetData, copies a job spec with CreateJob, or writes a record with
 * InsertHistory or InsertJob. CreateJob loads the spec through cJobSpes and fills jobrow from it,
 * then adds document rows, resources, conditions and SJA before a single Save. It writes the text
 * fields afterwards. Whether CreateJob commits depends on b_save, and some callers leave the
 * transaction open for their own caller. GetPreviousExecutionText and GetPreviousLastExecutedBy
 * store their results in s_prevextext and s_prevexby, where null means not yet loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using JTDBConn;
using DBscripts;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cJob : cObject
    {
        /// <summary>
        /// s_type picks which tables get defaults. "Both" covers the condition table
        /// (t161tilstander_verdi_t) and the check table (t161tilstander_verdi_s), "DefaultForCond"
        /// only the first, "DefaultForCheck" only the second, and any other value changes nothing.
        /// Only rows whose verdi is empty are touched, and each table named must be present in
        /// ds_object.
        /// </summary>
        public void SignCondParams(string s_type)
        {
            if (s_type == "Both" || s_type == "DefaultForCond")
            {
                foreach (DataRow drow in ds_object.Tables["t161tilstander_verdi_t"].Rows)
                {
                    if (drow["verdi"].ToString().Length == 0)
                    {
                        // A default of 0 counts as no default, so the row stays unread. Example: a
                        // default of 2.5 sets verdi to 2.5, sets verdi_string to the same number
                        // when that column exists, and stamps avlest_dato with JobDate().
                        double d = cCondition.GetDefaultValue(activeconn, drow["tilst_objectid"].ToString());
                        if (d != 0)
                        {
                            drow["verdi"] = d;
                            if (drow.Table.Columns.Contains("verdi_string"))
                            {
                                drow["verdi_string"] = d;
                            }
                            drow["avlest_dato"] = JobDate();
                            drow.EndEdit();
                        }
                    }
                }
            }

            // Check rows get exactly the same default handling as the condition rows above.
            if (s_type == "Both" || s_type == "DefaultForCheck")
            {
                foreach (DataRow drow in ds_object.Tables["t161tilstander_verdi_s"].Rows)
                {
                    if (drow["verdi"].ToString().Length == 0)
                    {
                        double d = cCondition.GetDefaultValue(activeconn, drow["tilst_objectid"].ToString());
                        if (d != 0)
                        {
                            drow["verdi"] = d;
                            if (drow.Table.Columns.Contains("verdi_string"))
                            {
                                drow["verdi_string"] = d;
                            }
                            drow["avlest_dato"] = JobDate();
                            drow.EndEdit();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// True when at least one condition row has both verdi and verdi_tekst empty. It is false
        /// when the dataset or table is absent or has no rows. The loop does not stop at the first
        /// hit, but the result is the same.
        /// </summary>
        public bool UnReadConditionExists
        {
            get
            {
                bool b = false;

                if (ds_object != null)
                {
                    if (ds_object.Tables["t161tilstander_verdi_t"] != null)
                    {
                        if (ds_object.Tables["t161tilstander_verdi_t"].Rows.Count > 0)
                        {
                            foreach (DataRow drow in ds_object.Tables["t161tilstander_verdi_t"].Rows)
                            {
                                if (drow["verdi"].ToString().Length == 0 && drow["verdi_tekst"].ToString().Length == 0)
                                {
                                    b = true;
                                }
                            }
                        }
                    }
                }

                return b;
            }
        }

        /// <summary>
        /// Same test as UnReadConditionExists, applied to the check table t161tilstander_verdi_s.
        /// </summary>
        public bool UnReadChecksExists
        {
            get
            {
                bool b = false;

                if (ds_object != null)
                {
                    if (ds_object.Tables["t161tilstander_verdi_s"] != null)
                    {
                        if (ds_object.Tables["t161tilstander_verdi_s"].Rows.Count > 0)
                        {
                            foreach (DataRow drow in ds_object.Tables["t161tilstander_verdi_s"].Rows)
                            {
                                if (drow["verdi"].ToString().Length == 0 && drow["verdi_tekst"].ToString().Length == 0)
                                {
                                    b = true;
                                }
                            }
                        }
                    }
                }

                return b;
            }
        }

        /// <summary>
        /// Returns the name of the first non-empty reading table, checking the condition table
        /// before the check table, or "" when neither has rows. Example: if both tables have rows
        /// the result is "t161tilstander_verdi_t".
        /// </summary>
        public string ConditionExists
        {
            get
            {
                if (ds_object != null)
                {
                    if (ds_object.Tables["t161tilstander_verdi_t"] != null)
                    {
                        if (ds_object.Tables["t161tilstander_verdi_t"].Rows.Count > 0)
                        {
                            return "t161tilstander_verdi_t";
                        }
                    }
                }

                if (ds_object != null)
                {
                    if (ds_object.Tables["t161tilstander_verdi_s"] != null)
                    {
                        if (ds_object.Tables["t161tilstander_verdi_s"].Rows.Count > 0)
                        {
                            return "t161tilstander_verdi_s";
                        }
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// Accepts every node and event: it returns "OK" without looking at its arguments.
        /// </summary>
        public string CheckValidJobEvent(cNodeType jobnode, string s_event)
        {
            return "OK";
        }

	    /// <summary>
	    /// Holds the code of the MOTTAK node that SetInitData saw, so the job can refer back to the
	    /// case it came from.
	    /// </summary>
	    private string s_fromcaseid = "";
	    private string s_fromtiltid = "";
	    private bool b_upddef = true;
        /// <summary>
        /// Field initializers run before any constructor body, so the loading constructor sees the
        /// configured parameter value before it narrows it with b_allres.
        /// </summary>
        private bool b_allresinonelist = cStartData.GetJTParameterBool("AllResourcesInOneList");
        private bool b_updresdates = true;
        /// <summary>
        /// While true, CreateJob may ask the user about past or future plan dates. When false, the
        /// node date is used without asking.
        /// </summary>
        private bool b_savedata = true;

        /// <summary>
        /// An executed job cannot be moved. Every other job can, according to IsExecuted.
        /// </summary>
        public bool MoveAllowed
        {
            get
            {
                if (IsExecuted())
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Runs only the base constructor. No connection, category, configuration or dataset is set
        /// up here.
        /// </summary>
        public cJob() : base()
        {
        }

        /// <summary>
        /// Makes an empty job object of category J at level 1 with no row loaded. The object
        /// configuration is read before the dataset is created here.
        /// </summary>
        public cJob(cDBConn conn)
        {
	        this.activeconn = conn;

			sobjcategory = "J";
			this.i_objectlevel = 1;
			GetObjectConfig("J",1);

			CreateDataSet();
	        this.ObjectTableName = "t24jobb_historikk";
        }
	
        /// <summary>
        /// Loads an existing job and keeps the configured all-resources-in-one-list setting
        /// unchanged.
        /// </summary>
        public cJob(cDBConn conn, string s_objectid) : this(conn, s_objectid, true)
        {
        }

        public cJob(cDBConn conn, string s_objectid, bool b_allres)
        {
            try
            {
	        	// This can only turn the configured flag off, never on. If the
	        	// "AllResourcesInOneList" parameter is false, passing b_allres true has no effect.
	        	if (b_allresinonelist)
	        	{
	        	    b_allresinonelist = b_allres;
	            }

				// The event type is set to "Get" before GetData, so the load runs as a read of an
				// existing job.
				sobjcategory = "J";
			    i_objectlevel = 1;

			    s_eventtype = "Get";
			    this.activeconn = conn;

				CreateDataSet();

                GetObjectConfig(sobjcategory, i_objectlevel);
	            ObjectTableName = "t24jobb_historikk";
	
	            GetData(s_objectid);
            }
            catch (Exception f_exception)
            {
                // Failures do not reach the caller as exceptions. The message is shown and the
                // object is disposed, so callers get a disposed object instead of an error.
                cUserMessage.ShowMessage(f_exception.Message);
                Dispose();
            }
        }

        /// <summary>
        /// Category and level come from the node, not fixed to J and 1. The event string decides
        /// the work: the two JobSpes prefixes create a new order from the spec, and "New" or "Get"
        /// load the node's job. Any other event loads nothing and goes straight to JobEvent.
        /// </summary>
        public cJob(cDBConn conn, cNodeType jobnode, string s_event)
        {
	        string s_return = "OK";
            try
            {
    	        this.activeconn = conn;
	            sobjcategory = jobnode.ObjectCategory;
	            this.i_objectlevel = jobnode.NodeLevel;
	
				CreateDataSet();
				
		        this.ObjectTableName = "t24jobb_historikk";
	
	            // The event is refused with a message and an early return when the check gives
	            // anything other than "OK".
	            s_return = CheckValidJobEvent(jobnode, s_event);
	            if (s_return != "OK")
	            {
	                cUserMessage.ShowMessage(s_return);
	                return;
	            }

	            // The 20-character check is needed because Substring(0, 20) throws on shorter
	            // strings; the same holds for the 24-character branch below. Events shorter than
	            // three characters still reach Substring(0, 3) in the later branches and throw,
	            // which the catch turns into a message and Dispose.
	            if (s_event.Length > 19 && s_event.Substring(0, 20) == "New_OrderFromJobSpes")
	            {
	                DataSet ds_Maltolinke = null;

	                activeconn.BeginTransaction();
                    // CreateJob is called with b_save false, so it neither commits nor rolls back.
                    // The transaction opened here stays open when this constructor returns, and
                    // the caller owns it.
                    s_return = CreateJob(jobnode, null, ref ds_Maltolinke, false, s_event);
	                ds_Maltolinke = null;

	                if (s_return != "OK")
	                {
	                    throw new Exception(s_return);
	                }
	                // The spec code and counter of the node are kept on the object, so later steps
	                // can relate the new order to its job spec.
	                s_jsobjectid = jobnode.JSCode;
	                s_jscounter = jobnode.JSCounter;
                }
                else if (s_event.Length > 23 && s_event.Substring(0, 24) == "New_WorkOrderFromJobSpes")
                {
                    DataSet ds_Maltolinke = null;

                    activeconn.BeginTransaction();
                    s_return = CreateJob(jobnode, null, ref ds_Maltolinke, false, s_event);
                    ds_Maltolinke = null;

                    if (s_return != "OK")
                    {
                        throw new Exception(s_return);
                    }
                    s_jsobjectid = jobnode.JSCode;
                    s_jscounter = jobnode.JSCounter;
                }
                else if (s_event.Substring(0, 3) == "New")
                {
                    GetData(jobnode.NodeCode);
                }
                else if (s_event.Substring(0, 3) == "Get")
                {
                    GetData(jobnode.NodeCode);
                }
                // JobEvent runs on every path that reaches here, including the created orders. A
                // non-OK result goes to the catch below as an exception.
                s_return = JobEvent(s_event);
                if (s_return != "OK")
                {
                    throw new Exception(s_return);
                }
            }
            catch (Exception fexception)
            {
	            // "NotValidEvent" is the one message that is never shown. The object is still
	            // disposed either way.
	            if (fexception.Message != "NotValidEvent") 
    	        {
	                cUserMessage.ShowMessage(fexception.Message);
	            }
	            Dispose();
            }
        }

        /// <summary>
        /// Writes a new record from a row supplied by the caller. Status "H" makes a history entry
        /// through InsertHistory, and any other status makes an order carrying s_WO_text through
        /// InsertJob. Each helper begins, commits or rolls back its own transaction and returns a
        /// message instead of throwing. ds_newjob stays null when the helper fails before its save.
        /// </summary>
        public cJob(cDBConn conn, DataRow jobrow, out DataSet ds_newjob, string s_status, string s_WO_text)
        {
            this.activeconn = conn;
            ds_newjob = null;
            this.s_eventtype = "New";

            CreateDataSet();
			ObjectTableName = "t24jobb_historikk";
            
            try
            {
	            string s_return = "OK";
	
	            if (s_status == "H")
	            {
	                s_return = InsertHistory(jobrow, ref ds_newjob);
	            }
	            else
	            {
	                WoText = s_WO_text;
		            s_return = InsertJob(jobrow, ref ds_newjob, s_status);
		        }
		        
	            if (s_return != "OK")
	            {
	                throw new Exception(s_return);
	            }
	        }
	        catch (cDBException fex)
	        {
	            cUserMessage.ShowMessage(fex.JTMessage);
	            Dispose();
	        }
	        catch (Exception fex)
	        {
	            cUserMessage.ShowMessage(fex.Message);
	            Dispose();
	        }
        }

        /// <summary>
        /// Creates an order from a template node, optionally placed on an equipment node. Status
        /// "C" gives the event New_OrderFromTemplate and any other status gives
        /// New_WorkOrderFromTemplate. With b_save true, CreateJob commits or rolls back by itself.
        /// With b_save false, the Commit here ends the transaction that CreateJob left open.
        /// </summary>
        public cJob(cDBConn conn, cNodeType templetNode, cNodeType equipmentNode, out DataSet ds_newjob, bool b_save, string s_status)
        {
            string s_return = "OK";
            ds_newjob = null;
            
            try
            {
                this.activeconn = conn;
                activeconn.BeginTransaction();
                
                CreateDataSet();
	            ObjectTableName = "t24jobb_historikk";

	            if (templetNode.NodeDate.ToString().Length == 0)
	            {
	                templetNode.NodeDate = System.DateTime.Now;
	            }

	            string stemp = "New_WorkOrderFromTemplate";
	            if (s_status == "C")
	            {
	                stemp = "New_OrderFromTemplate";
	            }

	            activeconn.BeginTransaction();
	            s_return = CreateJob(templetNode, equipmentNode, ref ds_newjob, b_save, stemp);
	            if (s_return != "OK")
	            {
		            throw new Exception(s_return);
	            }
	            activeconn.Commit();
            }
            catch(Exception fex)
            {
                // A rollback happens here only when b_save is false, because with b_save true
                // CreateJob has already rolled back before returning its message.
                if (!b_save)
                {
                    activeconn.Rollback();
                }
                cUserMessage.ShowMessage(fex.Message);
                Dispose();
            }
        }

        /// <summary>
        /// Seeds a new job row from the node it was created from. A FromSchedulerDate node sets the
        /// due, plan, deadline and finish dates all to the node date. A MOTTAK node clears objid
        /// and remembers the case code. Any other node, or a null node, leaves the row as it is.
        /// The result is always true.
        /// </summary>
        public bool SetInitData(cNodeType jtnode, DataRow drow)
        {
            bool b_ret = true;
	        if (jtnode != null)
	        {
	            if (jtnode.NodeType == "FromSchedulerDate")
	            {
	                drow["forf_dato"] = jtnode.NodeDate;
	                drow["plan_dato"] = jtnode.NodeDate;
	                drow["frist_ferdig_dato"] = jtnode.NodeDate;
	                drow["ferdig_dato"] = jtnode.NodeDate;

	                return b_ret;
	            }

	            if (jtnode.NodeType == "MOTTAK")
	            {
	                drow["objid"] = System.DBNull.Value;

	                s_fromcaseid = jtnode.NodeCode;
	            }
        	}

        	return b_ret;
	    }

        /// <summary>
        /// Records work already done as a history row. Status is "H", the spec code is "+++", and
        /// objid, navn, kvittert_tekst and pabegynt_dato are copied from the given row. The current
        /// user and time are recorded as the reporter.
        /// </summary>
        private string InsertHistory(DataRow row, ref DataSet ds_newjob)
        {
            string s_return = "OK";

            try
            {
                activeconn.BeginTransaction();
                ObjectTableName = "t24jobb_historikk";
                
                // jobtable must be ds_object's t24jobb_historikk table here. A row from NewRow can
                // only be added to the table that created it, and the row is added to that table
                // below.
                jobrow = jobtable.NewRow();
                jobrow["objid"] = row["objid"];
                jobrow["navn"] = row["navn"];
                jobrow["kvittert_tekst"] = row["kvittert_tekst"];
                // When the given row names no performer, the current user is recorded as the one
                // who did the work.
                if (row["utfor_id"].ToString() == string.Empty)
                {
                    jobrow["utfor_id"] = cStartData.JTUser;
                }
                else
                {
                    jobrow["utfor_id"] = row["utfor_id"];
                }
                jobrow["pabegynt_dato"] = row["pabegynt_dato"];
                jobrow["status_k"] = "H";
                jobrow["jobbspes_k"] = "+++";
                jobrow["rapp_id"] = cStartData.JTUser;
                jobrow["rapp_dato"] = System.DateTime.Now;
                ds_object.Tables["t24jobb_historikk"].Rows.Add(jobrow);

                s_return = Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                ds_newjob = ds_object;
                activeconn.Commit();
            }
            catch (cDBException qex)
    	    {
        	    activeconn.Rollback();
            	s_return = qex.JTMessage;
	        }
    	    catch (Exception qex)
        	{
	            activeconn.Rollback();
    	        s_return = qex.Message;
        	}

            return s_return;
        }

        /// <summary>
        /// Creates a new order row. The current user and time are recorded as the orderer, and
        /// plan_dato fills both plan_dato and forf_dato. The text format is rtf and the status
        /// comes from the caller. jobtable must be the history table, for the same reason as in
        /// InsertHistory.
        /// </summary>
        private string InsertJob(DataRow row, ref DataSet ds_newjob, string s_status)
        {
            string s_return = "OK";
            
            try
            {
                activeconn.BeginTransaction();
                ObjectTableName = "t24jobb_historikk";
                
                jobrow = jobtable.NewRow();
                jobrow["ordre_id"] = cStartData.JTUser;
                jobrow["ordre_dato"] = System.DateTime.Now;
                jobrow["objid"] = row["objid"];
                jobrow["navn"] = row["navn"];
                jobrow["plan_dato"] = row["plan_dato"];
                jobrow["forf_dato"] = row["plan_dato"];
                jobrow["tekst_format"] = "rtf";
                jobrow["status_k"] = s_status;
                jobrow["ansvarlig"] = row["ansvarlig"];
                jobrow["utf_avd"] = row["utf_avd"];
                jobrow["prosjekt_k"] = row["prosjekt_k"];
                ds_object.Tables["t24jobb_historikk"].Rows.Add(jobrow);

                //setter opp relasjonstabell til SJA og JobbSpes
                oRelTables.AddSJA(ref ds_object);

                // The SJA relation rows are added before Save, so the order and its relations are
                // written in the same save and inside the same transaction.
                s_return = Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                activeconn.Commit();

                ds_newjob = ds_object;
            }
            catch (cDBException qex)
    	    {
        	    activeconn.Rollback();
            	s_return = qex.JTMessage;
	        }
    	    catch (Exception qex)
        	{
	            activeconn.Rollback();
    	        s_return = qex.Message;
        	}

            return s_return;
        }

        /// <summary>
        /// Turns a job spec (templetNode) into a new job in ds_object. The steps are: refuse it
        /// when planning rules forbid, load the spec, fill the job row and its documents, then copy
        /// resources, conditions and SJA. After that come Save, the text blobs and, for PRKSKJ
        /// specs, a generated task text. The result is "OK", "Cancel" when the user declines, or an
        /// error message. ds_newjob is set only on success.
        /// </summary>
        public string CreateJob(cNodeType templetNode, cNodeType equipmentNode, ref DataSet ds_newjob, bool b_save, string s_jobevent)
        {
            string s_return = "OK";
            DataSet dsJbspec;
            try
            {
                ObjectTableName = "t24jobb_historikk";
                s_eventtype = s_jobevent;

                // Template events start from a fresh dataset. JobSpes events reuse the dataset the
                // constructor already created.
                if (s_eventtype == "New_WorkOrderFromTemplate" || s_eventtype == "New_OrderFromTemplate")
                {
                    CreateDataSet();
                }

                DataRow drowjbspec;
                bool b_ownnochange = false;

                if (templetNode != null)
                {
                    if (templetNode.ObjectCatType == "PRKSKJ")
                    {
                        b_ownnochange = true;
                    }
                }

                // The planning checks are skipped only for templates whose ObjectCatType is
                // "PRKSKJ". If templetNode is null, JSCode is read here and throws, which the
                // catch reports as the return message.
                if (!b_ownnochange)
                {
                    // Example: if the earliest plan row with status F or B is due on the 3rd and
                    // the node date is the 5th, creation is refused. Plans due on the node date
                    // itself, or later, are accepted. Only the date part is compared.
                    string scmd = "select min(forfdato) from t100jobbplan where js_objectid = " + templetNode.JSCode + " and status_k in ('F','B')";
                    DataSet dsp = new DataSet();
                    s_return = activeconn.GetDataSet(ref dsp, "t100jobbplan", scmd);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    if (dsp.Tables[0].Rows.Count > 0)
                    {
                        DateTime dt_min = templetNode.NodeDate;
                        // If the min() value is null or cannot be converted, dt_min keeps the node
                        // date and the "not first" check passes.
                        try
                        {
                            dt_min = System.Convert.ToDateTime(dsp.Tables[0].Rows[0][0]);
                        }
                        catch
                        {
                        }

                        if (dt_min.Date < templetNode.NodeDate.Date)
                        {
                            throw new cDBException(cJTApplicationText.GetUserMessage("JOBPLANNOTFIRST", templetNode.NodeName, dt_min.ToShortDateString()));
                        }
                    }

                    string scmd2 = "select plan_dato from t24jobb_historikk where js_objectid = " + templetNode.JSCode + " and systemstatus <> 'L' order by plan_dato";
                    DataSet ds = new DataSet();
                    s_return = activeconn.GetDataSet(ref ds, "t24jobb_historikk", scmd2);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    // An existing order for the same job spec counts unless its systemstatus is
                    // 'L'. The check raises a yes/no question only when
                    // "AllowMultiPlannedJobForJS" is "J"; otherwise it refuses and shows the
                    // earliest plan_dato, since rows are ordered by plan_dato.
                    if (ds.Tables["t24jobb_historikk"].Rows.Count > 0)
                    {
                        if (cStartData.GetJTParameter("AllowMultiPlannedJobForJS") == "J")
                        {
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("PLANNEDEXISTS"), cStartData.JTFormTitle) == "No")
                            {
                                // "Cancel" comes back to the caller as the return string, not as
                                // "OK".
                                throw new cDBException("Cancel");
                            }
                        }
                        else
                        {
                            throw new cDBException(cJTApplicationText.GetUserMessage("ALREADYPLANNED", templetNode.NodeName, System.Convert.ToDateTime(ds.Tables["t24jobb_historikk"].Rows[0][0]).ToShortDateString()));
                        }
                    }
                }

                // The spec is read at the template node's category, level and code. Its dataset
                // supplies every value copied below.
                cJobSpes jbspec = new cJobSpes(activeconn, templetNode.ObjectCategory, templetNode.NodeLevel);
                jbspec.GetData(templetNode.NodeCode);
                dsJbspec = jbspec.DSObject;

                if (dsJbspec.Tables["t73rel_jobbspes_a"] != null)
                {
                    if (dsJbspec.Tables["t73rel_jobbspes_a"].Rows.Count > 0)
                    {
                        // Marks that the spec has rows in t73rel_jobbspes_a. That table itself is
                        // not copied in this method.
                        b_jobrelnotadded = true;
                    }
                }

                // Assumes the job spec has at least one row in t29jobb_spesifikasjon. An empty
                // table throws here and the job is not created.
                drowjbspec = dsJbspec.Tables["t29jobb_spesifikasjon"].Rows[0];
			    // jobtable must still be ds_object's job history table at this point, because the
			    // new row is added to t24jobb_historikk below.
			    jobrow = jobtable.NewRow();

                int intObjectId = 0;
	    		// A newly created row normally has no objectid, so an id is taken from
	    		// NextObjectId. The same id is stamped on every document row copied below, and
	    		// that is what links them to this job.
	    		if (jobrow["objectid"].ToString().Length > 0) 
			    {
			        intObjectId = cFunctions.ObjectIdToInt(jobrow["objectid"]);
			    }			    
                else
                {
                    s_return = activeconn.NextObjectId(ref intObjectId);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }

                jobrow["objectid"] = intObjectId;
                // Template-based orders get the spec code "++" and zero job-spec ids, which
                // detaches them from any job spec. GetPreviousExecutionText and
                // GetPreviousLastExecutedBy skip rows with "++".
                if (s_eventtype == "New_WorkOrderFromTemplate")
                {
                    jobrow["jobbspes_k"] = "++";
                    jobrow["js_objectid"] = "0";
                    jobrow["js_teller"] = "0";
                }
                else if (s_eventtype == "New_OrderFromTemplate")
                {
                    jobrow["jobbspes_k"] = "++";
                    jobrow["status_k"] = "C";
                    jobrow["js_objectid"] = "0";
                    jobrow["js_teller"] = "0";
                }
                else
                {
                    jobrow["jobbspes_k"] = drowjbspec["jobbspes_k"];
                    jobrow["js_objectid"] = drowjbspec["objectid"];
                    jobrow["js_teller"] = templetNode.JSCounter;
                }

                // An equipment node puts its own code in objid in place of the spec's objid. This
                // lets one template be applied to different equipment.
                if (equipmentNode != null)
                {
                    jobrow["objid"] = equipmentNode.NodeCode;
                }
                else
                {
                    jobrow["objid"] = drowjbspec["objid"];
                }

                // The job name is the spec's heading (ovskrift). Most of the other columns below
                // are copied one for one from the spec row.
                jobrow["navn"] = drowjbspec["ovskrift"];
                jobrow["arsak_k"] = drowjbspec["arsak_k"];
                jobrow["prosjekt_k"] = drowjbspec["prosjekt_k"];
                jobrow["varighet"] = drowjbspec["varighet"];
                jobrow["prioritet"] = drowjbspec["prioritet"];
                jobrow["sikkerhet_k"] = drowjbspec["sikkerhet_k"];
                jobrow["nedetid"] = drowjbspec["nedetid"];
                jobrow["ned_enh"] = drowjbspec["ned_enh"];
                jobrow["ansvarlig"] = drowjbspec["ansvarlig_person"];
                jobrow["utf_avd"] = drowjbspec["utf_avd"];

                //bug#3973 ansvarlig ved utførelse fra maltolinke og kladd skal være med videre til ordre
                jobrow["ansv_utforelse"] = drowjbspec["ansv_utforelse"];
                jobrow["ansv_utf"] = drowjbspec["ansv_utf"];

                jobrow["huskeliste"] = drowjbspec["huskeliste"];
                jobrow["omstendig_k"] = drowjbspec["omstendig_k1"];
                // The deadline offset in days is read now and applied only after the row is added
                // to its table.
                string s_frist = drowjbspec["frist_ferdig"].ToString();
                jobrow["jobbkat_k"] = drowjbspec["jobbkat_k"];
                jobrow["altjobb_k"] = drowjbspec["altjobb_k"];
                jobrow["kategori"] = drowjbspec["kategori"];
                jobrow["sja"] = drowjbspec["sja"];
                jobrow["tilstkontr"] = drowjbspec["tilstkontr"];
                jobrow["oppgliste"] = drowjbspec["oppgliste"];

                // Only work orders made from a template record the current user and time as the
                // orderer. Other events leave ordre_id and ordre_dato as the spec or database
                // leave them.
                if (s_eventtype == "New_WorkOrderFromTemplate")
                {
                    jobrow["ordre_id"] = cStartData.JTUser;
                    jobrow["ordre_dato"] = System.DateTime.Now;
                }

                jobrow["aktivitetstype"] = drowjbspec["aktivitetstype"];
                jobrow["konto"] = drowjbspec["konto"];
                jobrow["kontoansvarlig"] = drowjbspec["kontoansvarlig"];
                jobrow["firma_kontoansvarlig"] = drowjbspec["firma_kontoansvarlig"];
                jobrow["kostnadssted"] = drowjbspec["kostnadssted"];
                jobrow["egenskap1"] = drowjbspec["egenskap1"];
                jobrow["egenskap2"] = drowjbspec["egenskap2"];
                jobrow["egenskap3"] = drowjbspec["egenskap3"];
                jobrow["egenskap4"] = drowjbspec["egenskap4"];

                // A "PRKSKJ" template executed directly is stored as executed ("U") and locked
                // ("L"). The 'L' status keeps it out of the already-planned count above.
                if (b_ownnochange && s_eventtype.Contains("Execute"))
                {
                    jobrow["status_k"] = "U";
                    jobrow["systemstatus"] = "L";
                }

                // The text format goes to tekst_format only for the "mal" category, compared
                // without regard to case. For all other categories it goes to jobspes_t_format.
                if (drowjbspec["kategori"].ToString().ToLower() == "mal")
                {
                    jobrow["tekst_format"] = drowjbspec["tekst_format"];
                }
                else
                {
                    jobrow["jobspes_t_format"] = drowjbspec["tekst_format"];
                }

                jobrow["hms_tekst_format"] = drowjbspec["hms_tekst_format"];

                // The node date is the starting point for both the due date and the plan date.
                DateTime pdtim = templetNode.NodeDate;
                if (pdtim.ToString().Length == 0)
                {
                    pdtim = System.DateTime.Now;
                }

                // forf_dato keeps the node date even when plan_dato is changed by the prompts
                // below. Example: a node date on the 1st, answered No on the 10th, gives forf_dato
                // the 1st and plan_dato the current time on the 10th.
                jobrow["forf_dato"] = pdtim;
                // The date prompts are skipped for "Execute" events, when b_savedata is false,
                // when the node is shown in the Scheduler, and when the date falls on today.
                // Answering No replaces the date with the current time. A future date prompts only
                // when AskUseTodaysDateInFutureAO is set.
                if (s_jobevent.IndexOf("Execute") == -1 && b_savedata)
                {
                    // Example: a node date three days back, outside the Scheduler, asks
                    // ASK_DATEPASSED. Yes keeps the old date as plan_dato.
                    if (pdtim < System.DateTime.Now)
                    {
                        if (pdtim.ToShortDateString() != System.DateTime.Now.ToShortDateString())
                        {
                            if (templetNode.ShownIn != "Scheduler")
                            {
                                if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASK_DATEPASSED", jobrow["navn"].ToString()), cStartData.JTFormTitle) == "No")
                                {
                                    pdtim = System.DateTime.Now;
                                }
                            }
                        }
                    }
                    else if (pdtim > System.DateTime.Now)
                    {
                        if (pdtim.ToShortDateString() != System.DateTime.Now.ToShortDateString())
                        {
                            if (templetNode.ShownIn != "Scheduler")
                            {
                                if (cStartData.AskUseTodaysDateInFutureAO)
                                {
                                    if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASK_DATEFUTURE", jobrow["navn"].ToString()), cStartData.JTFormTitle) == "No")
                                    {
                                        pdtim = System.DateTime.Now;
                                    }
                                }
                            }
                        }
                    }
                }

                jobrow["plan_dato"] = pdtim;

                // The row is added before frist_ferdig_dato is set, so the deadline is written to
                // the attached row. Example: a plan date of the 10th with frist_ferdig "14" gives
                // a deadline of the 24th. A non-numeric frist leaves the deadline empty without
                // any error.
                ds_object.Tables["t24jobb_historikk"].Rows.Add(jobrow);
                if (s_frist.Length > 0)
                {
                    try
                    {
                        jobrow["frist_ferdig_dato"] = pdtim.AddDays(System.Convert.ToDouble(s_frist));
                    }
                    catch
                    {
                    }
                }

                // When the spec is marked not to generate jobs (ikke_gen_jobber "J") and has a due
                // date, the job is flagged with b_notgenjob. Its start date is taken from that due
                // date.
                if (drowjbspec["ikke_gen_jobber"].ToString() == "J" && drowjbspec["forfdato"].ToString().Length > 0)
                {
                    b_notgenjob = true;
                    jobrow["pabegynt_dato"] = drowjbspec["forfdato"];
                }

                int i_j;
                // Both document tables must exist in the spec dataset and in ds_object. Only their
                // row counts decide whether anything is copied.
                if (dsJbspec.Tables["t132dok_jobb_d"].Rows.Count > 0)
                {
                    // jobtable and jobrow are reassigned here to the document tables. After this
                    // point they no longer refer to the job history table.
                    jobtable = ds_object.Tables["t132dok_jobb_d"];
                    for (i_j = 0; i_j < dsJbspec.Tables["t132dok_jobb_d"].Rows.Count; i_j++)
                    {
                        jobrow = jobtable.NewRow();
                        drowjbspec = dsJbspec.Tables["t132dok_jobb_d"].Rows[i_j];

                        jobrow["dok_ref"] = drowjbspec["dok_ref"];
                        jobrow["rev"] = drowjbspec["rev"];
                        jobrow["dyn_knytning"] = drowjbspec["dyn_knytning"];
                        jobrow["skriv_ut"] = drowjbspec["skriv_ut"];
                        jobrow["objectid"] = intObjectId;
                        jobtable.Rows.Add(jobrow);
                    }
                }

                // Internal document links copy only dok_ref and rev. The other document table also
                // copies dyn_knytning and skriv_ut.
                if (dsJbspec.Tables["t132dok_jobb_i"].Rows.Count > 0)
                {
                    jobtable = ds_object.Tables["t132dok_jobb_i"];
                    for (i_j = 0; i_j < dsJbspec.Tables["t132dok_jobb_i"].Rows.Count; i_j++)
                    {
                        jobrow = jobtable.NewRow();
                        drowjbspec = dsJbspec.Tables["t132dok_jobb_i"].Rows[i_j];

                        jobrow["dok_ref"] = drowjbspec["dok_ref"];
                        jobrow["rev"] = drowjbspec["rev"];
                        jobrow["objectid"] = intObjectId;
                        jobtable.Rows.Add(jobrow);
                    }
                }

                // Resources, conditions and SJA are copied before Save, so they are written in the
                // same save.
                TransferResources(ref dsJbspec);
                TransferConditions(ref dsJbspec);
                TransferSJA(ref dsJbspec);
                // Both branches begin a transaction, so Save always runs inside one whatever
                // b_save is.
                if (b_save)
                {
                    activeconn.BeginTransaction();
                }
                else
                {
                    activeconn.BeginTransaction();
                }
                s_return = Save();
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // Runs after Save, so the job row already exists when its text fields are written.
                s_return = TransferBLOBfields(dsJbspec, "CreateJobFromJobSpes", s_eventtype);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // The document loops above may have reassigned drowjbspec, so it is set back to
                // the spec row before its columns are read.
                drowjbspec = dsJbspec.Tables["t29jobb_spesifikasjon"].Rows[0];
                // Only a spec whose kategori is exactly "PRKSKJ" gets a generated task text. This
                // test is case-sensitive, unlike the "mal" test above.
                if (drowjbspec["kategori"].ToString() == "PRKSKJ")
                {
                    // CreateTaskText throws a cDBException when its queries or the blob write
                    // fail. The catch below turns that into the return message and rolls back when
                    // b_save is true.
                    CreateTaskText(drowjbspec["objectid"].ToString(), drowjbspec["taskproc_code"].ToString(), intObjectId.ToString());
                }

                // Commit and Rollback happen only when b_save is true. Otherwise the caller must
                // end the transaction that was begun.
                if (b_save)
                {
                    activeconn.Commit();
                }

                ds_newjob = ds_object;
                jbspec.Dispose();
            }
            catch (cDBException qex)
            {
                if (b_save)
                {
	                activeconn.Rollback();
	            }
            	s_return = qex.JTMessage;
	        }
	        catch (Exception qex)
	        {
                if (b_save)
                {
	                activeconn.Rollback();
	            }
    	        s_return = qex.Message;
            }

            return s_return;
        }

        /// <summary>
        /// Builds an RTF text that lists the spec's technical details (t270jobb_det rows for
        /// objectid) and stores it in JOBSPES_T of the new job newJobId. Each detail becomes one
        /// line: a bold description in the user's language, a tab, then the value and its unit.
        /// std_taskproc_det for taskProcCode supplies the description, the unit and how the value
        /// is shown. The write uses cActiveConn.ActiveConn, not this object's activeconn.
        /// </summary>
        private void CreateTaskText(string objectid, string taskProcCode, string newJobId)
        {
            string s_return = "OK";

            string s_rtf = "{\\rtf1{\\fonttbl{\\f0 Tahoma;}}{\\f0\\fs17";
            // The ORDER BY puts tek_nr 100 first by sorting it as -1; the other rows follow in
            // ascending tek_nr order.
            DataTable dt = NordeNia.HelpClasses.GetDataTable("select * from t270jobb_det where objid = " + objectid + " order by case when tek_nr = 100 then - 1 else tek_nr end");
            bool knock = false;
            
            foreach (DataRow drow in dt.Rows)
            {
                // A detail with no matching std_taskproc_det row for its tek_nr is left out of the
                // text entirely.
                string scmd2 = "select taskproc_code, description_" + cStartData.LangSuffix + ", unit, fieldtype, isyfieldmapping from std_taskproc_det where taskproc_code = '" + taskProcCode.Replace("'", "''") + "' and isyindex = " + drow["tek_nr"].ToString();
                DataTable dt2 = new DataTable();
                s_return = activeconn.GetDataTable(ref dt2, scmd2);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                if (dt2.Rows.Count > 0)
                {
                    string desc = dt2.Rows[0]["description_"+cStartData.LangSuffix].ToString();
                    string unit = dt2.Rows[0]["unit"].ToString();
                    // Example: tekn_verdi "12" with unit "m²" gives "12 m²", which the
                    // replacements below turn into "12 m\'b2".
                    string varti = drow["tekn_verdi"].ToString();
                    if (unit.Length > 0) varti += " " + unit;
                    // Once an "andrekrav" row has the value "Ja", knock stays true for all later
                    // rows, so the "andredet" rows that follow are included in the text.
                    if (dt2.Rows[0]["isyfieldmapping"].ToString() == "andrekrav" && varti == "Ja")
                    {
                        knock = true;
                    }
                    // Example: an andrekrav row answered "Nei" keeps the following andredet rows
                    // out. After an andrekrav row answered "Ja", the later andredet rows are
                    // shown, as long as they have a value.
                    if (dt2.Rows[0]["isyfieldmapping"].ToString() != "andredet" || knock)
                    {
                        // For combo-box fields the stored value is swapped for its description or
                        // standard text from std_taskproc_det_values. An andrekrav field keeps its
                        // raw value without its unit, so "Ja" is written as it is.
                        if (dt2.Rows[0]["fieldtype"].ToString().StartsWith("COMBOBOX"))
                        {
                            if (dt2.Rows[0]["isyfieldmapping"].ToString() != "andrekrav")
                            {
                                DataTable dtd = NordeNia.HelpClasses.GetDataTable("select std_text, description_" + cStartData.LangSuffix + " from std_taskproc_det_values where taskproc_code = '" + taskProcCode.Replace("'", "''") + "' and isyindex = " + drow["tek_nr"].ToString() + " and value_text = '" + drow["tekn_verdi"].ToString().Replace("'", "''") + "'");
                                if (dtd.Rows.Count > 0)
                                {
                                    string desc2 = dtd.Rows[0]["description_" + cStartData.LangSuffix].ToString();
                                    string svar = dtd.Rows[0]["std_text"].ToString();
                                
                                    if (desc2.Length > 0)
                                    {
                                        varti = desc2;
                                    }
                                    // When both are present, the standard text wins over the
                                    // description.
                                    if (svar.Length > 0)
                                    {
                                        varti = svar;
                                    }
                                }
                            }
                            else
                            {
                                s_return = "OK";
                                varti = drow["tekn_verdi"].ToString();
                            }
                        }
                        if (dt2.Rows[0]["isyfieldmapping"].ToString() != "andredet" || varti.Length > 0)
                        {
                            // Example: description "Lengde" and value "12 m" append \pard{\b
                            // Lengde}\tab 12 m\par to the text.
                            s_rtf = s_rtf + "\\pard{\\b " + desc + "}\\tab " + varti + "\\par";
                        }
                    }
                }
            }
            // The two braces close the font group and the rtf1 group opened at the start of the
            // text.
            s_rtf = s_rtf + "}}";

            // The RTF header declares no code page, so these characters are written as hex
            // escapes. "m²" must be replaced before any other character is escaped.
            s_rtf = s_rtf.Replace("m²", "m\\'b2");
            s_rtf = s_rtf.Replace("æ", "\\'e6");
            s_rtf = s_rtf.Replace("ø", "\\'f8");
            s_rtf = s_rtf.Replace("å", "\\'e5");
            s_rtf = s_rtf.Replace("Æ", "\\'c6");
            s_rtf = s_rtf.Replace("Ø", "\\'d8");
            s_rtf = s_rtf.Replace("Å", "\\'c5");


            byte[] dataBytes = Encoding.UTF8.GetBytes(s_rtf);
            MemoryStream ms = new MemoryStream(dataBytes.Length);
            ms.Write(dataBytes, 0, dataBytes.Length);
            ms.Position = 0;

            // The blob row is found by the new job's object id, given as the single key value.
            string[] columnsValue = { newJobId };

            // This stream, in the system default encoding, is the one that gets stored; the UTF-8
            // stream built above is never used.
            MemoryStream memStrm = new MemoryStream(Encoding.Default.GetBytes(s_rtf));
            s_return = cDBDoc.UpdateBlobText(cActiveConn.ActiveConn, ref memStrm, columnsValue, "T24JOBB_HISTORIKK", "JOBSPES_T", "rtf");
            if (s_return != "OK")
            {
                throw new cDBException(s_return);
            }
        }

        /// <summary>
        /// Writes s_text as UTF-8 bytes into the blob column s_field of this job, found by
        /// sobjectid, and returns "OK" or the error message. A null s_text raises an exception
        /// whose message is returned.
        /// </summary>
        public string InsertJobText(string s_text, string s_field)
        {
	        string s_return ="OK";

	        try
	        {
	        	// Empty text writes nothing and returns "OK".
	        	if (s_text.Length > 0)
	        	{
	                byte[] dataBytes = Encoding.UTF8.GetBytes(s_text);
	                MemoryStream ms = new MemoryStream();
	                ms.Write(dataBytes, 0, dataBytes.Length);

	                if (ms != null)
	                {
	                    // sobjectid must be numeric, otherwise Convert throws and its message is
	                    // returned.
	                    s_return = cDBDoc.UpdateBlobText(activeconn, ref ms, System.Convert.ToInt32(sobjectid), "T24JOBB_HISTORIKK", s_field, "rtf");
	                    if (s_return != "OK")
	                    {
	                        throw new cDBException(s_return);
	                    }
	                }
	            }
	        }
	        catch (cDBException qdex)
	        {
	            s_return = qdex.JTMessage;
	        }
        	catch (Exception qex)
        	{
	            s_return = qex.Message;
        	}

	        return s_return;
	    }

        /// <summary>
        /// Returns the receipt text (kvittert_tekst) of the previous executed order of the same job
        /// spec, read from the first job row. Example: spec 42, this order has jobbordre 5, and
        /// orders 2 and 4 have status U or D. The max query gives 4, so the text of order 4 is
        /// returned. The conversions before the try throw to the caller when jobbordre or objectid
        /// cannot be converted.
        /// </summary>
        public string GetPreviousExecutionText()
        {
            // The result is cached after the first call; null means it has not been loaded yet.
            // Failures leave it as an empty string, and no later retry is made.
            if (s_prevextext == null)
            {
                s_prevextext = "";
                string s_jsid = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[0]["js_objectid"]);
                int i_jobbordre = System.Convert.ToInt32(ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbordre"]);
                int i_objectid = System.Convert.ToInt32(ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"]);
                string s_jbsp = ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString();
                int i_orglen = 0;

                // Rows without a job spec id, and rows with the spec codes "++", "**", "??", "§*"
                // or "§?", have no previous execution.
                if (s_jsid.Length > 0 && s_jbsp != "++" && s_jbsp != "**" && s_jbsp != "??" && s_jbsp != "§*" && s_jbsp != "§?")
                {
                    string scmd = "OK";
                    try
                    {
                        // Finds the latest executed or done order ("U" or "D") of the same job
                        // spec that comes before this one by jobbordre and is not this row itself.
                        scmd = activeconn.GetInteger("select max(jobbordre) from t24jobb_historikk where status_k in ('U','D') and js_objectid = " + s_jsid + " and jobbordre < " + i_jobbordre + " and objectid <> " + i_objectid, ref i_orglen);

                        if (i_orglen > 0)
                        {
                            // The decremented jobbordre only decides whether anything is read at
                            // all. The text itself is read for the order number the max query
                            // found.
                            i_jobbordre = i_jobbordre - 1;
                            if (i_jobbordre > 0)
                            {
                                scmd = activeconn.GetText("select kvittert_tekst from t24jobb_historikk where js_objectid = " + s_jsid + " and jobbordre = " + i_orglen, ref s_prevextext);
                                if (scmd != "OK")
                                {
                                    throw new cDBException(scmd);
                                }
                                if (s_prevexby == "NOTVALID")
                                {
                                    s_prevexby = "";
                                }
                            }
                        }
                    }
                    catch (cDBException er)
                    {
                        cUserMessage.ShowMessage(er.JTMessage);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return s_prevextext;
        }

        /// <summary>
        /// Returns the performer (utfor_id) of the highest-numbered executed order of the same job
        /// spec, cached in s_prevexby like the execution text. Example: executed orders 2, 4 and 7
        /// with this order at 5 give the performer of order 7. A "NOTVALID" result is treated as no
        /// value.
        /// </summary>
        public string GetPreviousLastExecutedBy()
        {
            if (s_prevexby == null)
            {
                s_prevexby = "";
                string s_jsid = cFunctions.ObjectIdToString(ds_object.Tables["t24jobb_historikk"].Rows[0]["js_objectid"]);
                int i_jobbordre = System.Convert.ToInt32(ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbordre"]);
                string s_jbsp = ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString();
                int i_orglen = 0;

                if (s_jsid.Length > 0 && s_jbsp != "++" && s_jbsp != "**" && s_jbsp != "??" && s_jbsp != "§*" && s_jbsp != "§?")
                {
                    {
                        string scmd = "OK";
                        try
                        {
                            // Unlike GetPreviousExecutionText, this query does not exclude later
                            // or current orders. The result is the latest executed order of the
                            // job spec overall.
                            scmd = activeconn.GetInteger("select max(jobbordre) from t24jobb_historikk where status_k in ('U','D') and js_objectid = " + s_jsid, ref i_orglen);

                            if (i_orglen > 0)
                            {
                                i_jobbordre = i_jobbordre - 1;
                                // Nothing is read for the first order (jobbordre 1), because the
                                // decremented value becomes zero.
                                if (i_jobbordre > 0)
                                {
                                    scmd = activeconn.GetText("select utfor_id from t24jobb_historikk where js_objectid = " + s_jsid + " and jobbordre = " + i_orglen, ref s_prevexby);
                                    if (scmd != "OK")
                                    {
                                        throw new cDBException(scmd);
                                    }
                                    if (s_prevexby == "NOTVALID")
                                    {
                                        s_prevexby = "";
                                    }
                                }
                            }
                        }
                        catch (cDBException er)
                        {
                            cUserMessage.ShowMessage(er.JTMessage);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return s_prevexby;
        }
    }
}
