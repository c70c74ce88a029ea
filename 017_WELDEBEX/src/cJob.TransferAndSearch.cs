/*
 * Copies a template's condition, resource and SJA rows into the job dataset, rebuilds personnel
 * resource rows from registered hours, and offers static helpers. Those helpers search job
 * history, delete or quick-execute a job, translate UI events into job events, and move jobs to
 * new equipment codes. The Transfer methods share the instance fields jobtable and jobrow, point
 * them at one target table and new row at a time, and append to ds_object without touching
 * existing rows. The static helpers report the outcome as a status string, usually "OK" or a
 * database message, instead of throwing. For an equipment code change, DeleteOldEquipmentCode
 * saves objectid and altjobb_k into ds_oldvalues before deleting, and
 * UpdateJobsAfterChangeEquipmentCode writes those altjobb_k values back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using NordeNia;
using JTDBConn;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cJob : cObject
    {
		/// <summary>
		/// Returns the start date (pabegynt_dato) of the job with the highest jobbordre among the
		/// same js_objectid's jobs in status U or D, or "" when there is none. The result is cached
		/// in s_prevexdate, where null means not yet looked up.
		/// </summary>
		public string GetPreviousLastExecutedDate()
		{
			if (this.s_prevexdate == null)
			{
				// Set before any lookup, so a skipped or failed lookup is cached as "" and never
				// repeated for this object.
				s_prevexdate = "";
				// These reads of the first history row run before the try, so errors from them,
				// such as a null jobbordre in Convert.ToInt32, reach the caller.
				string s_objid =  cFunctions.ObjectIdToString(this.ds_object.Tables["t24jobb_historikk"].Rows[0]["js_objectid"]);
                int n_jobborder = System.Convert.ToInt32(this.ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbordre"]);
				string s_jobspes = this.ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString();
                int n_dummy = 0;
				// Skips the lookup when there is no specification id or jobbspes_k holds one of
				// the five listed codes; the result then stays "".
				if((s_objid.Length > 0) && (s_jobspes != "++") && (s_jobspes != "**") && (s_jobspes != "??") && (s_jobspes != "§*") && (s_jobspes != "§?"))
				{					
					string s_status = "OK";
					try
					{
						// n_dummy receives the highest jobbordre among the specification's jobs in
						// status U or D; only a value above 0 counts as found.
						s_status = activeconn.GetInteger("select max(jobbordre) from t24jobb_historikk where status_k in ('U','D') and js_objectid = " + s_objid, ref n_dummy);
						if (n_dummy > 0)
						{
                            // Only the check below uses the decremented order. A job with
                            // jobbordre 1 drops to 0 and gets no date, while jobbordre 5 with a
                            // found maximum of 3 reads the start date of order 3.
                            n_jobborder = n_jobborder - 1;
                            if (n_jobborder > 0)
							{
                                s_status = activeconn.GetText("select pabegynt_dato from t24jobb_historikk where js_objectid = " + s_objid + " and jobbordre = " + n_dummy.ToString(), ref s_prevexdate);
								if(s_status != "OK")
									throw new cDBException(s_status);
                                // The marker "NOTVALID" is treated the same as no date.
                                if (s_prevexdate == "NOTVALID")
                                    s_prevexdate = "";
							}
						}
					}
					catch(cDBException e)
					{
						// Database errors are shown to the user and any other exception is
						// swallowed; either way the cached value is returned.
						cUserMessage.ShowMessage(e.JTMessage);
					}
					catch
					{}
				}
			}
			return s_prevexdate;
		}

		/// <summary>
		/// Appends one row to t161tilstander_verdi_t for every row in t246js_tilstander_t, and one
		/// to t161tilstander_verdi_s for every row in t246js_tilstander_s, using
		/// TransferConditionPost for the column copy. Existing condition rows in the job are kept.
		/// </summary>
		private void TransferConditions(ref  DataSet ds_templet)
		{
			DataRow templetrow;
            // First condition list
            if (ds_templet.Tables["t246js_tilstander_t"].Rows.Count > 0)
            {
                // jobtable and jobrow are shared instance fields; after this method they point at
                // the last table and row used.
                jobtable = ds_object.Tables["t161tilstander_verdi_t"];
                for (int i = 0; i < ds_templet.Tables["t246js_tilstander_t"].Rows.Count; i++)
                {
                    jobrow = jobtable.NewRow();
                    templetrow = ds_templet.Tables["t246js_tilstander_t"].Rows[i];
                    TransferConditionPost(ref jobrow, templetrow);
                    jobtable.Rows.Add(jobrow);
                }
            }
            // Condition at end of run
            if (ds_templet.Tables["t246js_tilstander_s"].Rows.Count > 0)
            {
                jobtable = ds_object.Tables["t161tilstander_verdi_s"];
                for (int i = 0; i < ds_templet.Tables["t246js_tilstander_s"].Rows.Count; i++)
                {
                    jobrow = jobtable.NewRow();
                    templetrow = ds_templet.Tables["t246js_tilstander_s"].Rows[i];
                    TransferConditionPost(ref jobrow, templetrow);
                    jobtable.Rows.Add(jobrow);
                }
            }
        }

		/// <summary>
		/// Copies each template resource list into the matching job list through
		/// TransferResourcePost: t186ant_js_ressurser_x goes into t135ressurser_x for p, r, d, e, v
		/// and s, and the general list into t135ressurser. Rows are appended to what the job
		/// already holds.
		/// </summary>
		private void TransferResources(ref  DataSet ds_templet)
		{
			DataRow templetrow;
            // When the SynkPersonellRessurser parameter is on, personnel are not copied from the
            // template: the p list is skipped and rows with restype P are dropped from the general
            // list. SynchronizeResources is the method here that creates P rows from registered
            // hours.
            bool b_tra_personell_res = true;
            // Eventuell personellressurser
            if (cStartData.GetJTParameterBool("SynkPersonellRessurser"))
            {
                b_tra_personell_res = false;
            }
            // First personnel list
            if ((b_tra_personell_res) && (ds_templet.Tables["t186ant_js_ressurser_p"].Rows.Count > 0))
			{
				jobtable = ds_object.Tables["t135ressurser_p"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_p"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_p"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
					jobtable.Rows.Add(jobrow);
				}
			}
			// The other lists
			if (ds_templet.Tables["t186ant_js_ressurser_r"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t135ressurser_r"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_r"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_r"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
					jobtable.Rows.Add(jobrow);
				}
			}
			if (ds_templet.Tables["t186ant_js_ressurser_d"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t135ressurser_d"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_d"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_d"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
					jobtable.Rows.Add(jobrow);
				}
			}
			if (ds_templet.Tables["t186ant_js_ressurser_e"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t135ressurser_e"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_e"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_e"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
					jobtable.Rows.Add(jobrow);
				}
			}
			if (ds_templet.Tables["t186ant_js_ressurser_v"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t135ressurser_v"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_v"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_v"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
					jobtable.Rows.Add(jobrow);
				}
			}
			if (ds_templet.Tables["t186ant_js_ressurser_s"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t135ressurser_s"];
				for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser_s"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t186ant_js_ressurser_s"].Rows[i];
					TransferResourcePost(ref jobrow, templetrow);
                    jobtable.Rows.Add(jobrow);
                }
            }
            // Generell liste
            if (ds_templet.Tables["t186ant_js_ressurser"].Rows.Count > 0)
            {
                jobtable = ds_object.Tables["t135ressurser"];
                for (int i = 0; i < ds_templet.Tables["t186ant_js_ressurser"].Rows.Count; i++)
                {
                    templetrow = ds_templet.Tables["t186ant_js_ressurser"].Rows[i];
                    string s_ress_type = templetrow["restype"].ToString();
                    // Example with the parameter on: general rows of restype P, R and P yield one
                    // copied row, the R.
                    if ((b_tra_personell_res) || (s_ress_type != "P"))
                    {
                        jobrow = jobtable.NewRow();
                        TransferResourcePost(ref jobrow, templetrow);
                        jobtable.Rows.Add(jobrow);
                    }
                }
            }
        }
        // Updates the sja table
        private void TransferSJA(ref  DataSet ds_templet)
		{
			DataRow templetrow;
			// A template with SJA rows has them copied column by column; without any,
			// oRelTables.AddSJA fills the job's SJA table.
			if (ds_templet.Tables["t238sja_jobb"].Rows.Count > 0)
			{
				jobtable = ds_object.Tables["t238sja_jobb"];
				for (int i = 0; i < ds_templet.Tables["t238sja_jobb"].Rows.Count; i++)
				{
					jobrow = jobtable.NewRow();
					templetrow = ds_templet.Tables["t238sja_jobb"].Rows[i];
					jobrow["sja_nr"]	 = templetrow["sja_nr"];
					jobrow["sjapkt_nr"]	 = templetrow["sjapkt_nr"];
					jobrow["svar"]		 = templetrow["svar"];
					jobrow["risiko"]	 = templetrow["risiko"];
					jobrow["tiltak"]	 = templetrow["tiltak"];
					jobtable.Rows.Add(jobrow);
				}
			}
			else
				this.oRelTables.AddSJA(ref ds_object);
		}

		/// <summary>
		/// Calls oRelTables.AddSJA only when the job has no SJA rows yet, so calling it again does
		/// not add a second set.
		/// </summary>
		public void AddSja()
		{
			if (ds_object.Tables["t238sja_jobb"].Rows.Count == 0)
				this.oRelTables.AddSJA(ref ds_object);
		}

		/// <summary>
		/// Copies the six condition columns one to one; template and job tables use the same column
		/// names.
		/// </summary>
		private void TransferConditionPost(ref DataRow jobrow, DataRow templetrow)
		{
			jobrow["tilst_objectid"]		 = templetrow["tilst_objectid"];
			jobrow["uts_objectid"]		 = templetrow["uts_objectid"];
			jobrow["paramnr"]				 = templetrow["paramnr"];
			jobrow["aksjon_tekst_format"] = templetrow["aksjon_tekst_format"];
			jobrow["sortering"]				 = templetrow["sortering"];
			jobrow["vis_arbordr"]			 = templetrow["vis_arbordr"];
		}

		/// <summary>
		/// The template's antall and timer go to antall_est and timer_est, so template quantities
		/// become estimates; the job's actual antall and timer are left unset.
		/// </summary>
		private void TransferResourcePost(ref DataRow jobrow, DataRow templetrow)
		{
			jobrow["restype"]			 = templetrow["restype"];
			jobrow["kode"]				 = templetrow["kode"];
			jobrow["antall_est"]		 = templetrow["antall"];
			jobrow["timer_est"]			 = templetrow["timer"];
			jobrow["lager"]				 = templetrow["lager"];
			jobrow["pris"]				 = templetrow["pris"];
			jobrow["merknad"]			 = templetrow["merknad"];
			jobrow["valuta_k"]			 = templetrow["valuta_k"];
			jobrow["konto"]				 = templetrow["konto"];
			jobrow["kostnadssted"]		 = templetrow["kostnadssted"];
			jobrow["firma_k"]			 = templetrow["firma_k"];
			jobrow["person_k"]			 = templetrow["person_k"];
		}

		/// <summary>
		/// Replaces the job's personnel resource rows (restype P) with one row per person, summing
		/// the hours in t219person_timer. It returns "OK" in every case, including early exits and
		/// swallowed errors.
		/// </summary>
		public string SynchronizeResources()
		{
			string s_status = "OK";
			try
			{
				// Nothing is done for a deleted job row, a job in status I, a job without hour
				// rows, or when the target resource table is missing.
				if (ds_object.Tables["t24jobb_historikk"].Rows[0].RowState == System.Data.DataRowState.Deleted)
					return s_status;
				if (ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString() == "I")
					return s_status;
				if(ds_object.Tables["t219person_timer"] == null || ds_object.Tables["t219person_timer"].Rows.Count == 0)
					return s_status;
				// With b_allresinonelist the personnel rows live in the general t135ressurser
				// table; otherwise they live in t135ressurser_p.
				string s_respersistable = "t135ressurser";
				if(!b_allresinonelist)
					s_respersistable = "t135ressurser_p";
				if(ds_object.Tables[s_respersistable] == null)
                    return s_status;
				// Create a hashtable for storing hours on each person.
				Hashtable ht_person = new Hashtable();
				foreach(DataRow row in ds_object.Tables["t219person_timer"].Rows)
				{
					if(row.RowState != DataRowState.Deleted)
					{
						// The person's category is read for each hour row and later written to
						// kode if non-empty; quotes in the keys are doubled for the SQL literal.
						string s_pers_kat = HelpClasses.GetDBText("select pers_kat from t146person where firma_k = '" +
                            row["firma_k"].ToString().Replace("'", "''") + "' and person_k = '" +
                            row["person_k"].ToString().Replace("'", "''") + "'").ToString();
						// Empty cells become null so the branches below can tell a missing value
						// from zero.
						object o_start  = (row["startdate"].ToString().Length == 0)? null : (object)System.Convert.ToDateTime(row["startdate"]);
						object o_end	= (row["enddate"].ToString().Length == 0)? null : (object)System.Convert.ToDateTime(row["enddate"]);
						object o_timeest = (row["timer_est"].ToString().Length == 0)? null : (object)System.Convert.ToDouble(row["timer_est"]);
						object o_timeact = (row["timer"].ToString().Length == 0)? null : (object)System.Convert.ToDouble(row["timer"]);
						double d_time = 0;
						// With PersResourceDetailHours the hours are end minus start, counted only
						// when both are set and floored at 0. For example, 08:00 to 11:30 gives
						// 3.5, and an end before the start gives 0.
						if(cStartData.GetJTParameterBool("PersResourceDetailHours"))
						{
							if((o_start != null) && (o_end != null))
							{
								TimeSpan tsp =  (DateTime)o_end - (DateTime)o_start;
								d_time = System.Math.Max(tsp.TotalHours, 0);
							}
						}
						else
						{
							// Otherwise the estimate is used, falling back to the actual hours;
							// with neither, the row adds 0.
							if(o_timeest != null)
								d_time = (double)o_timeest;
							else if(o_timeact != null)
								d_time = (double)o_timeact;
						}

						// Estimated and actual totals receive the same value, so the two columns
						// of a rebuilt row are equal.
						double d_act = d_time;
						// Hours are summed per firma_k and person_k. For example, two rows for one
						// person with 3.5 and 2 hours yield one entry with 5.5 estimated and 5.5
						// actual hours; the category kept is the one from that person's first row.
						string s_key = row["firma_k"].ToString() + "->" + row["person_k"].ToString();
						if(!ht_person.ContainsKey(s_key))
						{
							// New person
						    PersRes per = new PersRes();
						    per.firma_k = row["firma_k"].ToString();
						    per.person_k = row["person_k"].ToString();
						    per.pers_kat = s_pers_kat;
						    per.timer_est = d_time;
						    per.timer = d_act;
						    ht_person.Add(s_key, per);
						}
						else
						{
							// Already exists
							PersRes oldval = (PersRes)ht_person[s_key];
							oldval.timer_est = oldval.timer_est + d_time;
							oldval.timer = oldval.timer + d_act;
						}
					}
				}
				// Deletes personnel that is drawn by the action process
				HelpClasses.RunDeleteCommand("delete from t135ressurser where restype = 'P' and objectid = " + ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString());
				// First remove personnel list
				if(ds_object.Tables[s_respersistable] != null && ds_object.Tables[s_respersistable].Rows.Count > 0)
				{
					// The database delete just above always targets t135ressurser and runs at
					// once, not at Save. This first AcceptChanges makes every row Unchanged, so
					// Delete below only marks rows; an Added row would instead be removed at once
					// and break the foreach.
					ds_object.Tables[s_respersistable].AcceptChanges();
					foreach(DataRow row in ds_object.Tables[s_respersistable].Rows)
					{
						if(row["restype"].ToString() == "P")
							row.Delete();
					}
					// The second AcceptChanges detaches the marked rows, so they vanish from the
					// table without being sent as deletes on a later save.
					ds_object.Tables[s_respersistable].AcceptChanges();
				}
				// Then insert personnel from hashtable
				if(ht_person.Count > 0)
				{
					foreach(object thiskey in ht_person.Keys)
					{                        
						PersRes per = (PersRes)ht_person[thiskey];
                        // Hashtable order is not defined, so the new rows are added in no
                        // particular person order.
                        DataRow row = ds_object.Tables[s_respersistable].NewRow();
                        row["firma_k"] = per.firma_k;
                        row["person_k"] = per.person_k;
						if(per.pers_kat.Length > 0)
							row["kode"] = per.pers_kat;
						row["restype"] = "P";
						// Each person counts as one unit, both estimated and actual, carrying the
						// summed hours.
						row["antall_est"] = 1;
						row["timer_est"] = per.timer_est;
						row["antall"] = 1;
						row["timer"] = per.timer;
                        ds_object.Tables[s_respersistable].Rows.Add(row);
                    }
				}
			}
			catch(cDBException)
			{
			}
			catch
			{}
			// Errors anywhere above leave the table as far as it got and still return "OK".
			return s_status;
		}

		/// <summary>
		/// Loads job history rows matching the advanced query into the view_histu table of ds. It
		/// returns "OK" or the database message without showing it.
		/// </summary>
		public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat)
		{
			string s_status = "OK";
			try
			{
				string s_adv_where = cObject.BuildAdvancedSearchWhere(qry_list, "J", "JOB");

				string s_sys_status = "systemstatus <> 'L'";
				// Category JH searches only rows with systemstatus L; every other category
				// searches only rows whose systemstatus is not L.
				if(s_cat == "JH")
				{
					s_sys_status = "systemstatus = 'L'";
				}

				// For example, category JA with a built clause x = 1 gives systemstatus <> 'L' and
				// x = 1; with no clause, only the status filter is used.
				if(s_adv_where.Length > 0)
				{
					s_adv_where = s_sys_status + " and " + s_adv_where;
				}
				else
				{
					s_adv_where = s_sys_status;
				}

				string s_tmp_select = sel_t24jobb_historikk + " where " + s_adv_where;
				// ReplaceSQLText is applied to the full statement after the where clause is
				// attached.
				s_tmp_select = cJTGetDataLists.ReplaceSQLText(conn, s_tmp_select, "", "", "", null);

				s_status = conn.GetDataSet(ref ds, "view_histu", s_tmp_select);
				if (s_status != "OK")
				{					
					throw new cDBException(s_status);
				}
			}
			catch(cDBException e)
			{
				s_status = e.JTMessage;
			}
			return s_status;
		}

		/// <summary>
		/// Runs a quick search for s_value and fills view_histu in ds. An empty value, or one for
		/// which no where clause is built, runs no query and returns "OK" with ds untouched.
		/// </summary>
		public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
		{
			string s_status = "OK";
			try
			{
				if (s_value.Length > 0)
				{
					string s_where = BuildSimpleSearchWhere(s_value, usr_qry, "JOB");
					if(s_where.Length > 0)
					{
						string s_sys_status = "systemstatus = 'L'";
						// The default here is the opposite of AdvancedSearch: only rows with
						// systemstatus L, unless the query category is JA.
						if (usr_qry.ObjectCategory == "JA")
						{
							s_sys_status = "systemstatus <> 'L'";
						}
						s_where = s_sys_status + " and " + s_where;
						string s_tmp_select = sel_t24jobb_historikk + " where " + s_where;
						s_tmp_select = cJTGetDataLists.ReplaceSQLText(conn, s_tmp_select, "", "", "", null);
						s_status = conn.GetDataSet(ref ds, "view_histu", s_tmp_select);
						if (s_status != "OK")
						{
							throw new cDBException(s_status);
						}						
					}
				}
			}
			catch(cDBException e)
			{
				// The error is shown to the user; the returned status is the failing database
				// status, set before the throw.
				cUserMessage.ShowMessage(e.JTMessage);
			}
			return s_status;
		}

		/// <summary>
		/// Loads the job, deletes its data and saves inside one transaction, then regenerates job
		/// plans for the job and its specification. It returns "OK"; "CANCEL" when the job is
		/// missing or not deletable or when DeleteData answers "Null"; or an error message after
		/// rollback.
		/// </summary>
		public static string DeleteJob(cDBConn conn, ref cNodeType jtnode)
		{
			string s_status = "OK";			
			cJob oJob = null;
			try
			{
				oJob = new cJob(conn, jtnode, "Get");				
				if((oJob != null) && (oJob.ObjectFound) && (oJob.DeleteAllowed(true)))
				{
                    // Both ids are read from the loaded row before DeleteData runs.
                    string s_jsid = oJob.DSObject.Tables["t24jobb_historikk"].Rows[0]["js_objectid"].ToString();
                    string s_jbid = oJob.DSObject.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString();
                    conn.BeginTransaction();
					
					s_status = oJob.DeleteData();
					// Any status other than OK and Null becomes an exception, so the catch below
					// rolls the transaction back.
					if((s_status != "OK") && (s_status != "Null"))
						throw new Exception(s_status);
						
					// Null from DeleteData stops the delete: the transaction is rolled back and
					// CANCEL is returned.
					if(s_status == "Null")
					{
						conn.Rollback();
						s_status = "CANCEL";
					}
					else
					{
						s_status = oJob.Save();
						if (s_status != "OK")
						{
							throw new cDBException(s_status);
						}
						if((jtnode.ShownIn == null) || ((jtnode.ShownIn != "DEF_JOBB") && (jtnode.ShownIn != "NC_JOBB")))
						{
							// All saves are done in the defect-module, commit is handled in the delete-node event.
							conn.Commit();
						}
                        // Plan regeneration runs after the commit, or inside the still open
                        // transaction when the node is shown in DEF_JOBB or NC_JOBB. Ids that are
                        // empty or 0 are skipped.
                        if ((s_jbid.Length > 0) && (s_jbid != "0"))
                        {
                            JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJob(conn, s_jbid);
                        }
                        if ((s_jsid.Length > 0) && (s_jsid != "0"))
                        {
                            JobPlanGeneration.Controller.JobPlanGenerationController.GenerateJobPlanJS(conn, s_jsid);
                        }
                    }
					// Reached on both the saved path and the Null path; the catches dispose the
					// job on failure.
					oJob.Dispose();
				}
				else
					s_status = "CANCEL";
			}
			catch(cDBException e)
			{
				// Nothing of a failed delete may stay in the transaction for a later commit.
				conn.Rollback();
				if (oJob != null)
					oJob.Dispose();
				s_status = e.JTMessage;
			}
			catch(Exception e)
			{
				// Any other error, including a DeleteData status, is rolled back the same way and
				// returns the exception text.
				conn.Rollback();
				if (oJob != null)
					oJob.Dispose();
				s_status = e.Message;
			}
			return s_status;
		}

		/// <summary>
		/// Marks the node's job as started and reported today by the current user in one SQL
		/// update, without loading the job. It returns "OK" or the database message.
		/// </summary>
		public static string ExecuteJobSimple(cDBConn conn, cNodeType jobnode)
		{
			string s_status = "OK";
			try
			{
				int n_rows = 0;
				// Dates are built as day, month and four-digit year with dot separators, matching
				// the 'dd.mm.yyyy' mask of to_date; the dots are literal in the .NET format, so
				// the culture does not change them. User names go through EscapeSqlText, while
				// NodeCode is inserted as is.
				string s_sql = "update t24jobb_historikk set " + 
					"status_k = 'U', " +
					"statusdato = to_date('" + DateTime.Now.Date.ToString("dd.MM.yyyy") + "','dd.mm.yyyy'), status_id = '" + EscapeSqlText(cStartData.JTUser) + "', " +
					"pabegynt_dato = to_date('" + DateTime.Now.Date.ToString("dd.MM.yyyy") + "','dd.mm.yyyy'), " +
					"utfor_id = '" + EscapeSqlText(cStartData.MyName) + "', " +
					"rapp_id = '" + EscapeSqlText(cStartData.JTUser) + "', rapp_dato = to_date('" + DateTime.Now.Date.ToString("dd.MM.yyyy") + "','dd.mm.yyyy') " +
					"where objectid = " + jobnode.NodeCode;
				conn.NewUpdateCommand(s_sql);
				s_status = conn.ExecuteUpdateSQL(ref n_rows);
				// The affected row count is not checked, so a NodeCode that matches no job still
				// returns "OK".
				if (s_status != "OK")
				{
					throw new cDBException(s_status);
				}	
			}
			catch(cDBException e)
			{
				s_status = e.JTMessage;
			}
			return s_status;
		}

		/// <summary>
		/// Shorthand that treats the node as unchanged, shows any message to the user and discards
		/// the message text.
		/// </summary>
		public static string DecodeJobEvent(cDBConn conn, ref cNodeType jtnode, string s_inevent, 
            bool b_setdatefromnode, bool b_fromsuperior, string s_exectext)
		{
			string s_message;
			return DecodeJobEvent(conn, ref jtnode, s_inevent, b_setdatefromnode, b_fromsuperior, s_exectext, false, true, out s_message);
		}

		/// <summary>
		/// Maps a UI event and the node's status codes to a job event, performs it when it creates
		/// or advances a work order, and returns the resulting event. That is NodeUpdated (or a
		/// JobRel variant) after a save, Cancel, or an event name the caller carries out itself,
		/// such as Get. After a save, the node is updated in place with the job's id, status, type
		/// and variant.
		/// </summary>
		public static string DecodeJobEvent(cDBConn conn, ref cNodeType jtnode, string s_inevent, 
            bool b_setdatefromnode, bool b_fromsuperior, string s_exectext,
            bool b_nodeupdated, bool b_showmessage, out string s_message)
		{
			string s_msg = "";
			// Without b_showmessage the message is only handed back in s_message.
			void Tell(string s_text)
			{
				// Only the last message is kept for s_message.
				s_msg = s_text;
				if (b_showmessage)
					JTUserMessage.cUserMessage.ShowMessage(s_text);
			}
			// The node was changed by the event just before (Finish after ExecuteAndFinish): it is
			// then a work order, also when it was a job specification.
			if (b_nodeupdated)
				jtnode.SystemStatus = "P";
			// From here on ExecuteAndFinish is handled as Execute, also when the Cancel message is
			// chosen below.
			if (s_inevent == "ExecuteAndFinish")
				s_inevent = "Execute";
			string s_event = s_inevent;
			// With b_NewOrderOrPlan the mapped event is executed and saved here. With only
			// b_AllwaysNew the job is just loaded with Get for the superior-job check, and the
			// mapped event is returned to the caller.
			bool b_NewOrderOrPlan = false;
			bool b_AllwaysNew = false;
			try
			{
				if(s_event == "Order")
				{
					// ObjectCatType2 holds the job status (it is set from JobStatus after a save);
					// F, B or empty may be ordered, and any other status cancels.
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B") || (jtnode.ObjectCatType2 == ""))
					{
						s_event = "New_OrderFromJobSpes";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}
					else
						s_event = "Cancel";
				}
				else if(s_event == "ShowDefect")
				{
					// Open defect module for this job
					cJob oJob = new cJob(conn, jtnode.NodeCode);
					// When the job has a linked row in t121feiljob, the node is turned into that
					// defect's node, so the returned Get applies to it; without a link the node
					// stays as it is.
					if (oJob.ds_object.Tables["t121feiljob"] != null &&
						oJob.ds_object.Tables["t121feiljob"].Rows != null &&
						oJob.ds_object.Tables["t121feiljob"].Rows.Count > 0)
					{
						jtnode.NodeCode = oJob.ds_object.Tables["t121feiljob"].Rows[0]["f_objectid"].ToString();
						jtnode.NodeType = "DEFECT";
						jtnode.ObjectCatType = "DEFECT";
						jtnode.ObjectCategory = "F";
					}
					s_event = "Get";
				}
				else if(s_event == "ShowNonConf")
				{
					// Open nonconformance module for this job
					cJob oJob = new cJob(conn, jtnode.NodeCode);
					if (oJob.ds_object.Tables["t121feiljob"] != null &&
						oJob.ds_object.Tables["t121feiljob"].Rows != null &&
						oJob.ds_object.Tables["t121feiljob"].Rows.Count > 0)
					{
						jtnode.NodeCode = oJob.ds_object.Tables["t121feiljob"].Rows[0]["f_objectid"].ToString();
						jtnode.NodeType = "NONCONF";
						jtnode.ObjectCatType = "NONCONF";
						jtnode.ObjectCategory = "A";
					}
					s_event = "Get";
				}
				else if(s_event == "Plan")
				{
					// Plan also accepts JS and M_A; status C, which the Cancel message treats as
					// already ordered, gets its existing order planned.
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B") || (jtnode.ObjectCatType2 == "") || (jtnode.ObjectCatType2 == "JS")|| (jtnode.ObjectCatType2 == "M_A"))
					{
						s_event = "New_WorkOrderFromJobSpes";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndPlan";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}				
					else
						s_event = "Cancel";
				}
				else if(s_event == "Execute")
				{
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_WorkOrderFromJobSpesAndExecute";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndExecute";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}							
					else if(jtnode.SystemStatus == "P")
					{
						// Any other status is executed only when the node's SystemStatus is P,
						// which b_nodeupdated forces above.
						s_event = "Get_WorkOrderAndExecute";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}
					else
						s_event = "Cancel";
				}
				else if(s_event == "Finish")
				{
					if(jtnode.SystemStatus == "P")
					{
						if((jtnode.ObjectCatType2 == "U") || (jtnode.ObjectCatType2 == "D") || 
							(jtnode.ObjectCatType2 == "I") || (jtnode.ObjectCatType2 == "H"))
						{
							s_event = "Get_WorkOrderAndFinish";
							b_NewOrderOrPlan = true;
							b_AllwaysNew = true;
						}
						else
							s_event = "Cancel";
					}
					else
						s_event = "Cancel";
				}
				else if(s_event == "ReadyForExec")
				{
					if(jtnode.SystemStatus == "O")
					{
						// ReadyForExec needs SystemStatus O and a status of A or R.
						if((jtnode.ObjectCatType2 == "A") || (jtnode.ObjectCatType2 == "R"))
						{
							s_event = "Get_WorkOrderAndSetReady";
							b_NewOrderOrPlan = true;
							b_AllwaysNew = true;
						}
						else
							s_event = "Cancel";
					}
					else
						s_event = "Cancel";
				}
				else if(s_event == "SetInProgress")
				{
					if((jtnode.ObjectCatType2 == "A") || (jtnode.ObjectCatType2 == "R"))
					{
						s_event = "Get_WorkOrderAndSetInProgress";
						b_NewOrderOrPlan = true;
						b_AllwaysNew = true;
					}
					else
						s_event = "Cancel";
				}
				else if(s_event == "OrderAndEdit")
				{
					// The AndEdit, ExecutePartly and NotExecuted events set only b_AllwaysNew, so
					// their mapped event is returned for the caller to perform rather than saved
					// here.
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_OrderFromJobSpes";
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
						s_event = "Get";
					else
						s_event = "Cancel";
				}
				else if(s_event == "PlanAndEdit")
				{
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_WorkOrderFromJobSpes";
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndPlan";
						b_AllwaysNew = true;
					}
					else if(IsExecutedStatus(jtnode.ObjectCatType2))
						s_event = "Cancel";
					else
						s_event = "Get";
				}
				else if(s_event == "ExecuteAndEdit")
				{
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_WorkOrderFromJobSpesAndExecute";
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndExecute";
						b_AllwaysNew = true;
					}
					else if(IsExecutedStatus(jtnode.ObjectCatType2))
						s_event = "Get";
					else
					{
						s_event = "Get_WorkOrderAndExecute";
						b_AllwaysNew = true;
					}
				}
				else if(s_event == "ExecutePartly")
				{
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_WorkOrderFromJobSpesAndExecutePartly";
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndExecutePartly";
						b_AllwaysNew = true;
					}
					else if(IsExecutedStatus(jtnode.ObjectCatType2))
						s_event = "Get";
					else
					{
						s_event = "Get_WorkOrderAndExecutePartly";
						b_AllwaysNew = true;
					}
				}
				else if(s_event == "NotExecuted")
				{
					if((jtnode.ObjectCatType2 == "F") || (jtnode.ObjectCatType2 == "B"))
					{
						s_event = "New_WorkOrderFromJobSpesAndNotExecuted";
						b_AllwaysNew = true;
					}
					else if(jtnode.ObjectCatType2 == "C")
					{
						s_event = "Get_OrderAndNotExecuted";
						b_AllwaysNew = true;
					}
					else if(IsExecutedStatus(jtnode.ObjectCatType2))
						s_event = "Get";
					else
					{
						s_event = "Get_WorkOrderAndNotExecuted";
						b_AllwaysNew = true;
					}
				}
									
				if((b_NewOrderOrPlan) || (b_AllwaysNew))
				{
					// For example, OrderAndEdit on status F maps to New_OrderFromJobSpes with only
					// b_AllwaysNew: the job is loaded with Get and, unless the superior-job
					// question is declined, New_OrderFromJobSpes is returned.
					string s_getevent = s_event;
					if(!b_NewOrderOrPlan) // Only get event if the "NewOrder-event" fails
						s_getevent = "Get";
					// Plan on status C instead loads the job with Get_OrderAndPlan, saves it and
					// returns NodeUpdated.
					cJob oJob = new cJob(conn, jtnode, s_getevent);
					if(b_NewOrderOrPlan)
						oJob.HurtigKvitt = true;		// Don't show hasty release message when we call from hurtigkvittering			

					// Check if superior jobs exists on this node
					if(oJob.SuperiorJobsExists() && b_AllwaysNew)
					{
						string result = "Yes";
						// Coming from a superior job counts as Yes without asking.
						if (!b_fromsuperior)
						{
							result = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKSUPERIORJOB"), cStartData.JTAppMainName);
						}
						// Any answer other than Yes cancels, also for an event that would
						// otherwise have been returned to the caller.
						if(result != "Yes")
						{
							b_NewOrderOrPlan = false;
							s_event = "Cancel";
						}
					}

					if(b_NewOrderOrPlan)
					{
						if((oJob != null) && (oJob.ValidObject))
						{
							if(b_setdatefromnode)
							{
                                // The node date is used only when its text is non-empty.
                                if(jtnode.NodeDate.ToString().Length > 0)
                                {
                                    oJob.SetUtfortDato(jtnode.NodeDate);
                                }
							}

							if(s_exectext != null)
							{
                                oJob.SetExecText(s_exectext);
                            }

							// A failed save throws, so the catch turns the call into Cancel with
							// the save message.
							string s_save_status = oJob.Save();
							if (s_save_status != "OK")
							{
								throw new cDBException(s_save_status);
							}
							s_event = "NodeUpdated";
							// JobRelExistsButNotAdded is checked first and wins over
							// RelJobsExists.
							if(oJob.JobRelExistsButNotAdded)
                            {
								s_event = "NodeUpdated_JobRelNotAdded";
							}
							else if(oJob.RelJobsExists())
                            {
								s_event = "NodeUpdated_JobRelExists";
							}
							// The node takes the saved job's id and status, so a node built from a
							// job specification now points at the created or updated job.
							jtnode.NodeCode = oJob.ObjectID;
							jtnode.ObjectCatType2 = oJob.JobStatus;
							jtnode.NodeType = oJob.JobNodeType;						
							jtnode.ObjectCatType = oJob.ObjectVariant;
							oJob.Dispose();
						}
						else
						{
							// A job that could not be loaded as a valid object cancels, and the
							// Cancel branch below picks the message.
							s_event = "Cancel";
						}
					}
					else
					{
						// Open ro node
						oJob.Dispose();
					}
				}

				// The message depends first on the node's status, then on the requested event. An
				// Execute whose status matches none of the first three checks gets no message at
				// all.
				if(s_event == "Cancel")
				{
					if (jtnode.ObjectCatType2 == "C")
                    {
						Tell(cJTApplicationText.GetUserMessage("AlreadyOrdered"));
                    }
					else if (jtnode.ObjectCatType2 == "I")
                    {
						Tell(cJTApplicationText.GetUserMessage("AlreadyNotExecuted"));
                    }
					else if(IsExecutedStatus(jtnode.ObjectCatType2))
                    {
						Tell(cJTApplicationText.GetUserMessage("AlreadyExecuted"));
                    }
					else if (s_inevent.IndexOf("Finish") > -1)
                    {
						// Finish on a node that is not in progress gets NOTEXEC; ExecuteAndFinish
						// never reaches this case because it was renamed Execute.
						Tell(cJTApplicationText.GetUserMessage("NOTEXEC"));
                    }
					else if (s_inevent.IndexOf("Execute") == -1)
                    {
						// Events without Execute in the name, such as Order or Plan, report that
						// the job already exists.
						Tell(cJTApplicationText.GetUserMessage("AlreadyCreated"));
                    }
					s_event = "Cancel";
				}
			}
			catch(cDBException e)
			{
				// Errors from loading, asking or saving become Cancel with the error text as the
				// message.
				Tell(e.JTMessage);
				s_event = "Cancel";
			}
			catch(Exception e)
			{
				Tell(e.Message);
				s_event = "Cancel";
			}
			// s_message holds the last text passed to Tell, or "" when there was none.
			s_message = s_msg;
			return s_event;
		}
       
		/// <summary>
		/// Copies the job history rows selected by s_where_in as new rows with the six equipment
		/// columns replaced by s_newvaluelist. It then applies s_updatesql_in to the matching rows
		/// of t72trans_fra_rdel_lager and t39paleggs_jobb.
		/// </summary>
		public static string ChangeEquipmentCode(cDBConn conn, string s_newvaluelist, string s_updatesql_in, string s_where_in, int i_level)
		{
			string s_status = "OK";
            string s_where2 = s_where_in;
            string s_updatesql = s_updatesql_in;
            // The copy is built by text replacement in JobFields: the exact substring omrade_k,
            // gruppe_k, enhet_k, komp_k, del_k, objid is swapped for s_newvaluelist, which must
            // supply one value per replaced column in that order. altjobb_k is removed from both
            // lists, so the copies get no altjobb_k from here.
            try
			{
                // Need to add new job history records:
                string s_sql = "insert into t24jobb_historikk (" + JobFields.Replace("altjobb_k,", "") + ")" +
                    "(select " + JobFields.Replace("omrade_k, gruppe_k, enhet_k, komp_k, del_k, objid", s_newvaluelist).Replace("altjobb_k,", "") +
                    "from t24jobb_historikk where " + s_where2 + ")";
                conn.NewInsertCommand(s_sql);
                int n_affectedrows = 0;
                s_status = conn.ExecuteInsertSQL(ref n_affectedrows);
                if (s_status != "OK")
                    throw new cDBException(s_status);

                // Each statement ends the method on failure. Nothing here opens or rolls back a
                // transaction, so earlier statements stay applied unless the caller rolls back.
                s_sql = "update t72trans_fra_rdel_lager set " + s_updatesql +
						" where " + s_where2;
				conn.NewUpdateCommand(s_sql);
				n_affectedrows = 0;
				s_status = conn.ExecuteUpdateSQL(ref n_affectedrows);
				if (s_status != "OK")
					throw new cDBException(s_status);

				s_sql = "update t39paleggs_jobb set " + s_updatesql +
						" where " + s_where2;
				conn.NewUpdateCommand(s_sql);
				n_affectedrows = 0;
				s_status = conn.ExecuteUpdateSQL(ref n_affectedrows);
				if (s_status != "OK")
					throw new cDBException(s_status);
			}
			catch(cDBException e)
			{
				s_status = e.JTMessage;
			}
			catch(Exception e)
			{
			   s_status = e.Message;
			}
			return s_status;
		}

		/// <summary>
		/// Stores objectid and altjobb_k of the job history rows on the equipment selected by
		/// s_where_in into ds_oldvalues, then deletes those rows.
		/// </summary>
		public static string DeleteOldEquipmentCode(cDBConn conn, string s_where_in, ref DataSet ds_oldvalues)
		{
			string s_status = "OK";
			string s_where2 = s_where_in;
            try
			{
                // Here s_where_in filters the utstyr table, and the select runs before the delete
                // so the values are still there to save.
                string s_sql = "select objectid, altjobb_k from t24jobb_historikk where objid in " +
						"(select objid from utstyr where " + s_where2 + ")"; 
				s_status = conn.GetDataSet(ref ds_oldvalues, "t24jobb_historikk", s_sql); 
				if (s_status != "OK")
					throw new cDBException(s_status);

				// The delete uses the same subquery as the select, so the saved rows and the
				// deleted rows match as long as nothing changes in between.
				s_sql = "delete from t24jobb_historikk where objid in " +
						"(select objid from utstyr where " + s_where2 + ")"; 
				conn.NewDeleteCommand(s_sql);
				int n_affectedrows = 0;
				s_status = conn.ExecuteDeleteSQL(ref n_affectedrows);
				if (s_status != "OK")
					throw new cDBException(s_status);		
			}
			catch(cDBException e)
			{
				s_status = e.JTMessage;
			}
			catch(Exception e)
			{
				s_status = e.Message;
			}
			return s_status;
		}

		public static string UpdateJobsAfterChangeEquipmentCode(cDBConn conn, ref DataSet ds_oldvalues)
		{
			/* 
			 * Updates the field altjobb_k on all job-history records where it has been changed saved in
			 * the ds_oldvalues before the change of equipmentcode.
			 */
			string s_status = "OK";
			try
			{
				// Reads only the first table of ds_oldvalues, as filled by DeleteOldEquipmentCode;
				// each row sets altjobb_k back on the job with the same objectid.
				foreach(DataRow row in ds_oldvalues.Tables[0].Rows)
				{
					// Quotes in altjobb_k are doubled for the SQL literal; the first failing
					// update ends the loop, and earlier updates stay applied.
					string s_sql = "update t24jobb_historikk set altjobb_k = '" + row["altjobb_k"].ToString().Replace("'", "''") + "'" + 
						" where objectid = " + cFunctions.ObjectIdToString(row["objectid"]);
					conn.NewUpdateCommand(s_sql);
					int n_affectedrows = 0;
					s_status = conn.ExecuteUpdateSQL(ref n_affectedrows);
					if (s_status != "OK")
						throw new cDBException(s_status);	
				}
			}
			catch(cDBException e)
			{
				s_status = e.JTMessage;
			}
			catch(Exception e)
			{
				s_status = e.Message;
			}
			return s_status;
		}
	}
}
