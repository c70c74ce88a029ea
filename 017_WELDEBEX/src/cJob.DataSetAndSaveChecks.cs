/*
 * Builds and maintains the in-memory data of one job: CreateDataSet loads the job table into
 * ds_object and attaches many related tables, most linked to the job by a DataRelation on
 * objectid, and the other methods read and write rows of that shared data set. NewObject fills a
 * new job row from its parent object, SetCategory derives kategori from the job spec code, and
 * SetStatus works out the job status and approval status from workflow parameters, caching them in
 * s_jobstatus and s_jobapprovalstatus. CheckDateMoved and SetStartDate read s_jobstatus, which
 * SetStatus updates, to pick which date columns govern the job; CheckDateMoved then shifts linked
 * resource rows and order budget dates by the change. FindRelationInfo maps a document or image
 * request to its child table, and CheckGuarantee asks the user before continuing when the job date
 * falls in a guarantee period.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using JTDBConn;
using NordeNia;
using JTUserMessage;
using Nol=System.DBNull;
using File=System.IO.File;

namespace WELDEBEX
{
	/// <summary>
	/// Class for managing a jobb.
	/// </summary>
	public partial class cJob:cObject
	{
		/// <summary>
		/// Funksjon for å hente opp dataset for dette objektet
		/// </summary>
		protected override void CreateDataSet()
		{
			// Each related table is added to ds_object under its own name, and most are tied to
			// the job's objectid by a named DataRelation; a missing table or column, or a repeated
			// relation name, makes a call here throw, and any exception leaves ds_object null
			// rather than half built.
			try
			{
				// The first table of JobDataSet becomes jobtable, the parent side of every
				// relation below, so it must be set before any relation is built.
				base.ds_object = JobDataSet();
				jobtable=base.ds_object.Tables[0];

				// A new cRelTables helper is created on the active connection each time the data
				// set is built, and the job category is passed on as ParentCategory before any
				// related table is loaded.
				oRelTables = new cRelTables(activeconn);
				oRelTables.ParentCategory = sobjcategory;
				//Preview and respons
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_p");
				// The same resource loader is called once per suffix (p, r, d, e, v, s, b, k and
				// the unsuffixed table), so each kind of resource gets its own table and relation;
				// each relation name must differ, since the DataSet rejects duplicates.
				DataRelation rel = new DataRelation("rel_t135ressurser_p",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_p"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_r");
				rel = new DataRelation("rel_t135ressurser_r",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_r"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				//Detection
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_d");
				rel = new DataRelation("rel_t135ressurser_d",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_d"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;
				//Correction
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_e");
				rel = new DataRelation("rel_t135ressurser_e",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_e"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;
				//Service
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_v");
				rel = new DataRelation("rel_t135ressurser_v",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_v"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;
				//Planned maintenance
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_s");
				rel = new DataRelation("rel_t135ressurser_s",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_s"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;
				//Repair
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_b");
				rel = new DataRelation("rel_t135ressurser_b",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_b"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;
				//Condition
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser_k");
				rel = new DataRelation("rel_t135ressurser_k",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser_k"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				//All resources
				oRelTables.t135ressurser_DataSet(ref base.ds_object,"t135ressurser");
				rel = new DataRelation("rel_t135ressurser",
					jobtable.Columns["objectid"],
					ds_object.Tables["t135ressurser"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				// Documents and images share one loader; the _d and _i tables are the ones
				// FindRelationInfo returns for document and image requests.
				oRelTables.t132dok_jobb_DataSet(ref ds_object, "t132dok_jobb_d");
				rel = new DataRelation("rel_t132dok_jobb_d",
					jobtable.Columns["objectid"],
					ds_object.Tables["t132dok_jobb_d"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t132dok_jobb_DataSet(ref ds_object, "t132dok_jobb_i");
				rel = new DataRelation("rel_t132dok_jobb_i",
					jobtable.Columns["objectid"],
					ds_object.Tables["t132dok_jobb_i"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				// The condition value tables link the job's objectid to their job_objectid column,
				// not to objectid as the other child tables do.
				oRelTables.t161tilstander_verdi_DataSet(ref ds_object,"t161tilstander_verdi_t");
				rel = new DataRelation("rel_t161tilstander_verdi_t",
					jobtable.Columns["objectid"],
					ds_object.Tables["t161tilstander_verdi_t"].Columns["job_objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t161tilstander_verdi_DataSet(ref ds_object,"t161tilstander_verdi_s");
				rel = new DataRelation("rel_t161tilstander_verdi_s",
					jobtable.Columns["objectid"],
					ds_object.Tables["t161tilstander_verdi_s"].Columns["job_objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t260vedlkonsepter_DataSet(ref ds_object, "t260vedlkonsepter");
				rel = new DataRelation("t260vedlkonsepter",
					jobtable.Columns["objectid"],
					ds_object.Tables["t260vedlkonsepter"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				// Notices, faults, both job relation tables and orders are loaded without a
				// DataRelation to the job, so CheckDateMoved matches orders to the job by
				// comparing rel_objectid itself.
				oRelTables.t247varsel_DataSet(ref ds_object);
				oRelTables.t121feiljob_DataSet(ref ds_object,"t121feiljob");
				oRelTables.t231jobb_rel_DataSet(ref ds_object,"t231jobb_rel");
				oRelTables.t231jobb_rel_DataSet(ref ds_object,"t231jobb_rel_overordnede");
				oRelTables.t219person_timer_DataSet(ref ds_object,"t219person_timer");
				rel = new DataRelation("rel_t219person_timer",
					jobtable.Columns["objectid"],
					ds_object.Tables["t219person_timer"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t09bestilling_DataSet(ref ds_object,"t09bestilling");
				oRelTables.t238sja_jobb_DataSet(ref ds_object,"t238sja_jobb");
				rel = new DataRelation("rel_t238sja_jobb",
					jobtable.Columns["objectid"],
					ds_object.Tables["t238sja_jobb"].Columns["objectid"]);
				ds_object.Relations.Add(rel);
				rel=null;

				oRelTables.t264kvittskjema_DataSet(ref ds_object);

				//Kontering
				oRelTables.t156konteringselement_DataSet(ref ds_object);

				//Historikk
				oRelTables.ObjRelDataSet(ref ds_object);

				// Constraint checking is switched off only after all tables and relations exist,
				// so rows added later, such as the new job row or SJA rows, are not checked
				// against keys or relations.
				base.ds_object.EnforceConstraints = false;		
			}
			catch(Exception)
			{
				base.ds_object=null;
			}
		}
		/// <summary>
		/// Maps a relation request to the job's child table: Doc, DocFromDB, DocLink and DocFromIDA
		/// give t132dok_jobb_d with type DOC, Image and ImageFromDB give t132dok_jobb_i with type
		/// IMG; plain Doc or Image get event New, the others NewRel_Doc or NewRel_Image. Only when
		/// a table was chosen are the data set, object id, category and variant handed back, so any
		/// other sparam leaves every out value null. The return value is OK in every case, as
		/// errors are shown to the user instead.
		/// </summary>
		public override string FindRelationInfo(string sparam, ref DataSet dsvar_object,out string svar_obj, out string s_reltablename, out string svar_cat, out string svar_var, out string s_reltype, out string s_relevent)
		{
			#region Relation details
			string n = "OK";
			s_reltablename = null;
			s_reltype = null;
			s_relevent = null;
			dsvar_object = null;
			svar_obj = null;
			svar_cat = null;
			svar_var = null;
			
			try
			{
				if(sparam == "Doc" || sparam=="DocFromDB" || sparam=="DocLink" || sparam=="DocFromIDA")
				{
					s_reltablename = "t132dok_jobb_d";
					s_reltype = "DOC";
					if(sparam=="Doc")
					{
						s_relevent="New";
					}
					else
					{
						s_relevent="NewRel_Doc";
					}
				}
				else if(sparam == "Image" || sparam=="ImageFromDB")
				{
					s_reltablename = "t132dok_jobb_i";
					s_reltype = "IMG";
					if(sparam=="Image")
					{
						s_relevent="New";
					}
					else
					{
						s_relevent="NewRel_Image";
					}
				}
				if(s_reltablename!=null)
				{
					dsvar_object = ds_object;
					svar_obj = this.sobjectid;
					svar_cat = this.sobjcategory;
					svar_var = this.sobjvariant;
				}
			}
			catch(cDBException dv)
			{
				cUserMessage.ShowMessage(dv.JTMessage);
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
			#endregion Relation details
			
			return n;
		}

		/// <summary>
		/// Function for getting all initial data
		/// </summary>
		/// <param name="sParent">Objectid for parent object</param>
		/// <param name="scat">Jobb objectcategory - JOB</param>
		/// <param name="call_node">Reference to the node calling for a new object</param>
		public override void NewObject(string sParent, string scat, cNodeType call_node)
		{
			// Creates the job row, fills objid from the parent object, sets the spec code, adds
			// the row to t24jobb_historikk and resets sobjectid to 0 for the new row. Only
			// cDBException is caught here, so other exceptions reach the caller.
			try
			{
				string s_proc_cat=null;
				// A node of the job's own category (a start with the equipment id as its code) names
				// no parent table, so the parent is looked up by its id alone.
				if(call_node!=null && call_node.ObjectCategory!=scat)
				{
					s_proc_cat = call_node.ObjectCategory;
				}
				jobrow=jobtable.NewRow();
				DataRow drobj=null;
				// drobj is filled by GetObjectData with the parent row when one is found, and the
				// returned string is compared as the parent's category below; s_proc_cat stays
				// null when the calling node has the job's own category.
				string s_parcat = GetObjectData(activeconn,sParent,ref drobj,true,null,s_proc_cat);
				// Parents of category utstyr or uteobj give their objid, while proland and uteanl
				// give their objectid; case is ignored through ToLower, and any other category
				// leaves objid unset.
				if(s_parcat.ToLower()=="utstyr" || s_parcat.ToLower()=="uteobj")
				{
					if(drobj!=null)
					{
						jobrow["objid"] = drobj["objid"];
					}
					else if(cFunctions.IsIntegerNumber(sParent) && sParent.Length > 0 || sParent!="0")
					{
						jobrow["objid"] = sParent;
					}
				}
				else if(s_parcat.ToLower()=="proland" || s_parcat.ToLower()=="uteanl")
				{
					if(drobj!=null)
					{
						jobrow["objid"] = drobj["objectid"];
					}
				}

				// ++ is the spec code that SetCategory maps to category OH.
				jobrow["jobbspes_k"] = "++";
				ds_object.Tables["t24jobb_historikk"].Rows.Add(jobrow);
				sobjectid="0";
			}
			catch(cDBException dbex)
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			}
		}

		#region SJA
		/// <summary>
		/// Adds one t238sja_jobb row per entry in t239sja_konf, each with sja_nr 1 and the
		/// configured sjapkt_nr. A non-OK result from GetDataSet is thrown as cDBException and
		/// shown to the user, so no rows are added then; calling this twice adds every point twice.
		/// </summary>
		private void AddSJA()
		{
			string n = "OK";
			try
			{
				DataSet dtmp = new DataSet();
				n=this.activeconn.GetDataSet(ref dtmp,"t239sja_konf", "select sjapkt_nr from t239sja_konf");
				if(n!="OK")
				{
					throw(new cDBException(n));
				}
				if(dtmp.Tables[0].Rows.Count>0)
				{
					foreach(DataRow d in dtmp.Tables[0].Rows)
					{
						DataRow r = ds_object.Tables["t238sja_jobb"].NewRow();
						r["sja_nr"] = 1;
						r["sjapkt_nr"] = d["sjapkt_nr"];
						ds_object.Tables["t238sja_jobb"].Rows.Add(r);
					}
				}
			}
			catch(cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
		}
		#endregion SJA

		/// <summary>
		/// Fills kategori only when it is empty, from an exact match on jobbspes_k: ++ gives OH, **
		/// gives FJ, §* gives KF, §? gives KA, ?? gives AJ, +++ gives HIST and ++++ gives JP. An
		/// empty or unmatched code, such as a single +, falls back to OH, and an existing category
		/// is never overwritten.
		/// </summary>
		private void SetCategory(DataRow drow)
		{
			if(drow["kategori"].ToString().Length==0)
			{
				string jobspec = drow["jobbspes_k"].ToString();
				if(jobspec.Length>0)
				{
					if(jobspec=="++")
					{
						drow["kategori"] = "OH";
						return;
					}
					if(jobspec=="**")
					{
						drow["kategori"] = "FJ";
						return;
					}
					if(jobspec=="§*")
					{
						drow["kategori"] = "KF";
						return;
					}
					if(jobspec=="§?")
					{
						drow["kategori"] = "KA";
						return;
					}
					if(jobspec=="??")
					{
						drow["kategori"] = "AJ";
						return;
					}
					if(jobspec=="+++")
					{
						drow["kategori"] = "HIST";
						return;
					}
					if(jobspec=="+++")
					{
						drow["kategori"] = "HISTTASK";
						return;
					}
					if(jobspec=="++++")
					{
						drow["kategori"] = "JP";
						return;
					}
					else
					{
						drow["kategori"] = "OH";
					}
				}
				else
				{
					drow["kategori"] = "OH";
				}
			}
		}
		private string CheckKvittFormStatus(string s_mode)
		{
			return "OK";
		}
		/// <summary>
		/// Sets status_k and systemstatus on a job row and stamps statusdato or systemstatusdato
		/// wherever it sets a value. The job status is driven by the JobWorkFlow string, searched
		/// for the markers SJA, FJ and AU, and the approval status follows from the job status
		/// unless PARAM_JOBAPPROV is on. Errors are returned as the message instead of being
		/// thrown; on OK the row's edit is ended and both statuses are cached on the object.
		/// </summary>
		private string SetStatus(DataRow drow)
		{
			string n =  "OK";
			try
			{
				string s_apprv_status = drow["systemstatus"].ToString();
				string s_jb_status = drow["status_k"].ToString();
				string s_kategori = drow["kategori"].ToString();
				string s_bestilt = drow["bestilling"].ToString();
				
				bool b_use_approv = cStartData.CheckModule("PARAM_JOBAPPROV");
				bool b_approv_status= cStartData.CheckModule("PARAM_APPROVEXEWORK");

				// A blank systemstatus is treated as a new job: it starts as O, or, when status_k
				// is already H or T, as P if PARAM_APPROVEXEWORK is on and L otherwise.
				if(s_apprv_status.Length==0)
				{
					//NEW JOB
					s_apprv_status="O";	//Open
					if(s_jb_status=="H" || s_jb_status=="T")
					{
						if(b_approv_status)
						{
							s_apprv_status="P";	//In progress (Executed, TBA)
						}
						else
						{
							s_apprv_status="L";	//Ready for approval (Executed, not approved)
						}
					}
					drow["systemstatus"]=s_apprv_status;
					drow["systemstatusdato"]=DateTime.Now;		
				}
				// An empty status_k defaults to E, and the local copy is changed too, so the
				// checks below see E.
				if(s_jb_status.Length==0)
				{
					s_jb_status="E";
					drow["status_k"]=s_jb_status;      
					drow["statusdato"]=DateTime.Now;		
				}
				// A ** job whose CanBeShown is not OK switches b_defcorr on; within this method
				// the flag is only ever set, never cleared.
				if(!b_defcorr && drow["jobbspes_k"].ToString()=="**")
				{
					if(CanBeShown()!="OK")
					{
						b_defcorr=true;
					}
				}

				// Status is only recalculated for jobs that are not executed and not in status C
				// or J.
				if(!IsExecuted() && s_jb_status!="C" && s_jb_status!="J")
				{
					// For b_defcorr jobs the workflow is skipped and b_use_approv is cleared, so
					// the approval mapping further down always runs; status becomes A, or J when
					// the UseInProgressStatus parameter is J.
					if(b_defcorr)
					{
						b_use_approv=false;
						string s_defcorr_status = "A";																//defecto gets in progress when assigned to user
						string s_use_progress=cStartData.GetJTParameter("UseInProgressStatus");
						if(s_use_progress=="J")
						{
							s_defcorr_status="J";
						}
						if(s_jb_status!=s_defcorr_status)
						{
							s_jb_status=s_defcorr_status;      
							drow["status_k"]=s_jb_status;      
							drow["statusdato"]=DateTime.Now;		
						}
					}
					else
					{
						#region JbStatus
						// With a workflow, the S, FJ, AU and SJA checks run in that order and each
						// may overwrite status_k. The local s_jb_status is not updated, so a later
						// check sees either the row's value or the status from the start. Example:
						// workflow FJ,AU on an FJ job with ansvarlig set and ansv_utf empty ends
						// in G from both checks.
						if(cStartData.JobWorkFlow!=null && cStartData.JobWorkFlow.Length>0)
						{
							// A job starting in S goes to A unless the workflow includes SJA and
							// the job has sja J or ForceSJA is on.
							if(s_jb_status=="S")
								//Override MA / SJA
							{
								if(cStartData.JobWorkFlow.IndexOf("SJA")>-1)
								{
									//SJA work-flow
									if(drow["sja"].ToString().Length<=0 || !(drow["sja"].ToString()=="J"))
									{
										//No SJA
										if(!cJob.ForceSJA)
										{
											drow["status_k"]="A";      
											drow["statusdato"]=DateTime.Now;		
										}
									}
								}
								else
								{
									//SJA not in work-flow, no status override

									//This should be ok, as the MA / SJA report handles this
									drow["status_k"]="A";      
									drow["statusdato"]=DateTime.Now;
								}
							}

							// The FJ ladder only touches categories FJ, KF and KA: no ansvarlig
							// gives E, ansvarlig without ansv_utf gives G, both give A.
							if(cStartData.JobWorkFlow.IndexOf("FJ")>-1)
							{
								//FunctionApp work-flow
								if(s_kategori=="FJ" || s_kategori=="KF" || s_kategori=="KA")
								{
									if(drow["ansvarlig"].ToString().Length==0)
									{															//Jobb with cat FJ, KF, KA
										drow["status_k"]="E";      
										drow["statusdato"]=DateTime.Now;		
									}
									else if(drow["ansv_utf"].ToString().Length==0)
									{
										drow["status_k"]="G";      
										drow["statusdato"]=DateTime.Now;		
									}
									else
									{
										drow["status_k"]="A";      
										drow["statusdato"]=DateTime.Now;		
									}
								}
							}
							// The AU ladder applies the same E, G, A steps to every category.
							if(cStartData.JobWorkFlow.IndexOf("AU")>-1)
							{
								//Autorization work-flow
								if(drow["ansvarlig"].ToString().Length==0)
								{															//No main responsible person
									drow["status_k"]="E";      
									drow["statusdato"]=DateTime.Now;		
								}
								else if(drow["ansv_utf"].ToString().Length==0)
								{								//No authorizing person
									drow["status_k"]="G";      
									drow["statusdato"]=DateTime.Now;		
								}
								else
								{														//Both main responsible and authorizing person, but no resources
									//No resources
									drow["status_k"]="A";      
									drow["statusdato"]=DateTime.Now;		
								}
							}

							// When the job has SJA (sja J or ForceSJA), an approved SJA reruns the
							// AU ladder, else the FJ ladder for FJ, KF and KA, else sets A; an
							// unapproved SJA pushes A, R, E and G back to S. Example: workflow
							// SJA,AU with sja J and sja_godkjent empty, where the AU ladder just
							// set A, ends in S.
							if(cStartData.JobWorkFlow.IndexOf("SJA")>-1)
							{
								//SJA/MA work-flow
								if(cStartData.JobWorkFlow.IndexOf("SJA")>-1 && (drow["sja"].ToString().Length>0 && drow["sja"].ToString()=="J" || ForceSJA==true))
								{
									//This jobb has SJA
									if(drow["sja_godkjent"].ToString().Length>0 && drow["sja_godkjent"].ToString()=="J")
									{
										if(cStartData.JobWorkFlow.IndexOf("AU")>-1)
										{
											//Autorization after SJA
											if(drow["ansvarlig"].ToString().Length==0)
											{															//No main responsible person
												drow["status_k"]="E";      
												drow["statusdato"]=DateTime.Now;		
											}
											else if(drow["ansv_utf"].ToString().Length==0)
											{								//No authorizing person
												drow["status_k"]="G";      
												drow["statusdato"]=DateTime.Now;		
											}
											else
											{
												//No resources
												drow["status_k"]="A";      
												drow["statusdato"]=DateTime.Now;		
											}
										}
										else if(cStartData.JobWorkFlow.IndexOf("FJ")>-1)
										{
											//Function approval after sja
											//Jobb with cat FJ, KF, KA
											if(s_kategori=="FJ" || s_kategori=="KF" || s_kategori=="KA")
											{
												if(drow["ansvarlig"].ToString().Length==0)
												{
													drow["status_k"]="E";      
													drow["statusdato"]=DateTime.Now;		
												}
												else if(drow["ansv_utf"].ToString().Length==0)
												{
													drow["status_k"]="G";      
													drow["statusdato"]=DateTime.Now;		
												}
												else
												{
													drow["status_k"]="A";      
													drow["statusdato"]=DateTime.Now;		
												}
											}
										}
										else
										{
											//Set jobstatus status "A"
											drow["status_k"]="A";      
											drow["statusdato"]=DateTime.Now;		
										}
									}
									else
									{
										if(drow["status_k"].ToString()=="A" || drow["status_k"].ToString()=="R" ||
											drow["status_k"].ToString()=="E" || drow["status_k"].ToString()=="G")
										{
											drow["status_k"]="S";      
											drow["statusdato"]=DateTime.Now;		
										}
									}
								}
							}
						}
							//No work flow
						else if(s_jb_status=="G" || s_jb_status=="E" || s_jb_status=="S")
						{
							// Without a workflow, jobs in G, E or S go straight to A.
							drow["status_k"]="A";      
							drow["statusdato"]=DateTime.Now;		
						}

						// For a new row, or one whose sja_godkjent changed since loading, the
						// approver and date are stamped when it is J and cleared to DBNull
						// otherwise; the Original version is read only for Modified rows, since an
						// Added row has none and reading it would throw.
						if(drow.RowState!=DataRowState.Deleted)
						{
							if(drow.RowState==DataRowState.Added || (drow.RowState==DataRowState.Modified && drow["sja_godkjent", DataRowVersion.Original].ToString()!=drow["sja_godkjent"].ToString()))
							{
								//If SJA belongs to workflow
								if(drow["sja_godkjent"].ToString()=="J")
								{
									drow["sja_godkjent_id"]=cStartData.JTUser;           
									drow["sja_godkjent_dato"]=DateTime.Now;		
								}
								else
								{
									drow["sja_godkjent_id"]=Nol.Value;           
									drow["sja_godkjent_dato"]=Nol.Value;		
								}
							}
						}
						#endregion JbStatus
					}
				}
				
				// status_id gets the current user when status_k differs from the local
				// s_jb_status; the workflow checks change only the row, so their changes count,
				// while the default to E and the b_defcorr path change both and do not.
				if(drow["status_k"].ToString()!=s_jb_status)
				{
					drow["status_id"]=cStartData.JTUser;           
				}

				// The local copy is refreshed so the approval mapping below uses the final job
				// status.
				s_jb_status = drow["status_k"].ToString();

				// Unless approval handling is on, systemstatus follows the job: executed gives L,
				// A, R or J give P, anything else gives O; the date is stamped only when the value
				// differs from the one read at the start.
				if(!b_use_approv)
				{
					if(IsExecuted())
					{
						//Exectuted jobs are marked Ready for approval
						if(s_apprv_status!="L")
						{
							drow["systemstatus"]="L";	//=Ready
							drow["systemstatusdato"]=DateTime.Now;		
						}
					}
					else
					{
						if(s_jb_status=="A" || s_jb_status=="R" || s_jb_status=="J")
						{
							if(s_apprv_status!="P")
							{
								drow["systemstatus"]="P";	//In progress
								drow["systemstatusdato"]=DateTime.Now;      
							}
						}
						else
						{
							if(s_apprv_status!="O")
							{
								drow["systemstatus"]="O";	//Open
								drow["systemstatusdato"]=DateTime.Now;      
							}
						}
					}
				}

				//Checks if form status = UTF and must also be in status ELE-UTF
				if(drow["systemstatus"].ToString()=="P")
				{
					n = CheckKvittFormStatus("utf");
					if(n!="OK")
					{
						if(s_apprv_status!="O")
						{
							drow["systemstatus"]="O";	//Open
							drow["systemstatusdato"]=DateTime.Now;      
						}

						cUserMessage.ShowMessage(n);
						n="OK";
					}
				}
			
				if(drow["systemstatus"].ToString()=="P")
				{
					n = CheckKvittFormStatus("lukk");
					if(n!="OK")
					{
						if(s_apprv_status!="P")
						{
							drow["systemstatus"]="P";	//In progress
							drow["systemstatusdato"]=DateTime.Now;      
						}
						cUserMessage.ShowMessage(n);
						n="OK";
					}
				}

				// Both form checks reset n to OK, so only a run without exceptions reaches here,
				// ending the edit and caching the statuses that CheckDateMoved and SetStartDate
				// read.
				if(n=="OK")
				{
					drow.EndEdit();
					s_jobstatus = drow["status_k"].ToString();
					s_jobapprovalstatus = drow["systemstatus"].ToString();
				}
			}
			catch(cDBException dbe)
			{
				n = dbe.JTMessage;
			}
			catch(Exception ex)
			{
				n = ex.Message;
			}
			return n;
		}

		/// <summary>
		/// When b_updresdates is set, ends any pending edit on every t219person_timer row whose
		/// objectid matches the job row; no values are changed.
		/// </summary>
		private void UpdateResourceTable(DataRow dr)
		{
			if(b_updresdates)
			{
				string s_objid = dr["objectid"].ToString();
				
				if(ds_object.Tables["t219person_timer"]!=null && ds_object.Tables["t219person_timer"].Rows.Count>0)
				{
					foreach(DataRow dr1 in ds_object.Tables["t219person_timer"].Rows)
					{
						if(dr1["objectid"].ToString()==s_objid)
						{
							dr1.EndEdit();
						}
					}
				}
			}
		}
		/// <summary>
		/// When b_updresdates is set, compares the current and Original versions of the job's
		/// governing dates and, if one moved, shifts the job's t219person_timer rows and the budget
		/// dates of linked orders. Status C uses forf_dato and frist_ferdig_dato, executed jobs
		/// pabegynt_dato and startet_dato, others plan_dato and ferdig_dato; an empty value becomes
		/// DateTime.MinValue or takes its paired date. Reading Original versions means an Added row
		/// would throw here.
		/// </summary>
		private void CheckDateMoved(DataRow dr)
		{
			if(b_updresdates)
			{
				DateTime dt_jb_newdate;
				DateTime dt_jb_olddate;
				DateTime dt_res_newdate;
				DateTime dt_res_olddate;

				if(s_jobstatus=="C")
				{
					if(dr["forf_dato"].ToString().Length>0)
					{
						dt_jb_newdate = cFunctions.JTConvertToDateTime(dr["forf_dato"]);
					}
					else
					{
						dt_jb_newdate = DateTime.MinValue;
					}
					if(dr["forf_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_jb_olddate = cFunctions.JTConvertToDateTime(dr["forf_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_jb_olddate = DateTime.MinValue;
					}

					if(dr["frist_ferdig_dato"].ToString().Length>0)
					{
						dt_res_newdate = cFunctions.JTConvertToDateTime(dr["frist_ferdig_dato"]);
					}
					else
					{
						dt_res_newdate = dt_jb_newdate;
					}
					if(dr["frist_ferdig_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_res_olddate = cFunctions.JTConvertToDateTime(dr["frist_ferdig_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_res_olddate = dt_jb_olddate;
					}

				}
				else if(IsExecuted())
				{
					#region planned and budget dates
					if(dr["pabegynt_dato"].ToString().Length>0)
					{
						dt_res_newdate = cFunctions.JTConvertToDateTime(dr["pabegynt_dato"]);
					}
					else
					{
						dt_res_newdate = DateTime.MinValue;
					}
					if(dr["pabegynt_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_res_olddate = cFunctions.JTConvertToDateTime(dr["pabegynt_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_res_olddate = DateTime.MinValue;
					}

					if(dr["startet_dato"].ToString().Length>0)
					{
						dt_jb_newdate = cFunctions.JTConvertToDateTime(dr["startet_dato"]);
					}
					else
					{
						dt_jb_newdate = dt_res_newdate;
					}
					if(dr["startet_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_jb_olddate = cFunctions.JTConvertToDateTime(dr["startet_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_jb_olddate = dt_res_olddate;
					}
					#endregion planned and budget dates
				}
				else
				{
					if(dr["plan_dato"].ToString().Length>0)
					{
						dt_jb_newdate = cFunctions.JTConvertToDateTime(dr["plan_dato"]);
					}
					else
					{
						dt_jb_newdate = DateTime.MinValue;
					}
					if(dr["plan_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_jb_olddate = cFunctions.JTConvertToDateTime(dr["plan_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_jb_olddate = DateTime.MinValue;
					}

					if(dr["ferdig_dato"].ToString().Length>0)
					{
						dt_res_newdate = cFunctions.JTConvertToDateTime(dr["ferdig_dato"]);
					}
					else
					{
						dt_res_newdate = dt_jb_newdate;
					}
					if(dr["ferdig_dato", DataRowVersion.Original].ToString().Length>0)
					{
						dt_res_olddate = cFunctions.JTConvertToDateTime(dr["ferdig_dato", DataRowVersion.Original]);
					}
					else
					{
						dt_res_olddate = dt_jb_olddate;
					}
				}
				// A date before 1900, including the MinValue used for empty, takes its
				// counterpart's value, so a job date set or cleared for the first time gives a
				// shift of zero days.
				if(dt_jb_newdate.Year<1900)
				{
					dt_jb_newdate = dt_jb_olddate;
				}
				if(dt_jb_olddate.Year<1900)
				{
					dt_jb_olddate = dt_jb_newdate;
				}
				string s_objid = dr["objectid"].ToString();
				// A move of either the job date or the resource date triggers the update, but
				// i_days comes from the job date alone. Example: plan_dato moved from the 10th to
				// the 13th gives i_days 3.
				if(dt_jb_newdate.Date!=dt_jb_olddate.Date ||
					dt_res_newdate.Date!=dt_res_olddate.Date)
				{
					int i_days = (int)(dt_jb_newdate.Date -dt_jb_olddate.Date).TotalDays;
					
					if(ds_object.Tables["t219person_timer"]!=null && ds_object.Tables["t219person_timer"].Rows.Count>0)
					{
						foreach(DataRow dr1 in ds_object.Tables["t219person_timer"].Rows)
						{
							if(dr1["objectid"].ToString()==s_objid)
							{
								// With PersResourceDetailHours Yes each resource keeps its own
								// span and is shifted by i_days; otherwise it becomes an all-day
								// entry from the new job date to the new resource date.
								if(cStartData.GetJTParameter("PersResourceDetailHours")=="Yes")
								{
									DateTime dt_start = System.Convert.ToDateTime(dr1["startdate"]);
									DateTime dt_end = System.Convert.ToDateTime(dr1["enddate"]);
									dr1["startdate"] = dt_start.AddDays(i_days);
									dr1["enddate"] = dt_end.AddDays(i_days);
								}
								else
								{
									dr1["startdate"] = dt_jb_newdate.Date;
									dr1["enddate"] = dt_res_newdate.Date;
									dr1["allday"] = "True";
								}
								// A reminder moves by i_days only when it is set and after 1900.
								if(dr1["remdate"].ToString().Length>0)
								{
									DateTime dt_rem = System.Convert.ToDateTime(dr1["remdate"]);
									if(dt_rem.Year>1900)
									{
										dr1["remdate"] = dt_rem.AddDays(i_days);
									}
								}
								dr1.EndEdit();
							}
						}
						//TA costs
						foreach(DataRow dr1 in ds_object.Tables["t09bestilling"].Rows)
						{
							// Each order linked through rel_objectid is loaded, given budget dates
							// moved from the old to the new job date and saved at once, apart from
							// the job's own save; this loop sits inside the resource check, so it
							// runs only when t219person_timer has rows.
							if(dr1["rel_objectid"].ToString()==s_objid)
							{
								cOrder neworder = new cOrder(activeconn,dr1["bestref_k"].ToString());
								if(neworder.ObjectFound)
								{
									neworder.SetNewBudgetDates(s_objid,dt_jb_olddate,dt_jb_newdate);
									neworder.Save();
								}
							}
						}
					}
				}
			}
		}
		public bool CheckJobPriv(string s_privtype)
		{
			bool b_ret=true;

			return(b_ret);
		}

		/// <summary>
		/// Writes the start date to the first t24jobb_historikk row: forf_dato for status C,
		/// plan_dato for jobs not yet executed; executed jobs are left unchanged.
		/// </summary>
		public void SetStartDate(DateTime dtstart)
		{
			if(s_jobstatus=="C")
			{
				ds_object.Tables["t24jobb_historikk"].Rows[0]["forf_dato"] = dtstart;
			}
			else if(!IsExecuted())
			{
				ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"] = dtstart;
			}
		}
		/// <summary>
		/// Checks if the jobb date is within the guarantee interval
		/// </summary>
		/// <returns>Return OK or Cancel</returns>
		private string CheckGuarantee()
		{
			// Only when CheckGuarentee is on are the job's objid and JobDate checked against the
			// guarantee period, and a No answer to the INGUARANTEE question returns Cancel; every
			// other path returns OK.
			string n = "OK";
			if(cStartData.CheckGuarentee)
			{
                 string s_objid = ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString();
				if(cCommonSQL.InGuaranteePeriod(activeconn,s_objid,JobDate())) 
					if(cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("INGUARANTEE"),cStartData.JTAppMainName)=="No")
					{
						n = "Cancel";
					}
			}
			return n;
		}
	}
}
