using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using NordeNia;
using JTDBConn;
using ModuleSynchronization;

namespace WELDEBEX
	{
	/// <summary>
	/// Objektet inneholder alle metoder som må finnes for JOBB objektene
	/// Objektene som har et JOBB nr som primærnøkkel skal være avledet fra dette objektet
	/// </summary>
	public partial class cJob: cObject
		{
		/// <summary>
		/// Holds the last event passed to JobEvent, or null if JobEvent has not been called.
		/// CopyDataSet passes it on to TransferBLOBfields.
		/// </summary>
		string s_eventtype;
		/// <summary>
		/// When true, SetExecutedDate sets pabegynt_dato only from a corrected urgent fault report.
		/// Otherwise the date is left unchanged.
		/// </summary>
		bool b_notgenjob;

		private string s_WOtext;
		/// <summary>
		/// Eksekverer en hendelse mot jobben. Det interne statusfeltet i jobben benyttes til å avgjøre hvilke endrings som evt må utføres.
		/// Standard status hendelser for jobber er :<br></br>
		/// "New_Order" - Ny jobbordre registreres<br></br>
		/// "New_OrderFromWO" - Ny jobbordre registreres basert på kopi av et arbeidsforslag<br></br>
		/// "New_OrderByDefault" - Ny jobbordre registreres basert på prosessoppsett<br></br>
		/// "New_WorkOrder" - Ny jobbordre registreres uten re-registrering av brukerdata<br></br>
		/// "New_WorkOrderFromWO" - Ny jobbordre registreres basert på kopi av et arbeidsforslag uten re-registrering av brukerdata<br></br>
		/// "New_WorkOrderByDefault" - Ny jobbordre registreres basert på prosessoppsett uten re-registrering av brukerdata<br></br>
		/// "AndPlan" - Jobben skal både re-registreres som jobbordre (hvis den var for-registert) og settes som planlagt<br></br>
		/// "Execute" - Angitt jobb skal registreres som utførende<br></br>
		/// "AndExecute" - Angitt jobb skal registreres som utført<br></br>
		/// "AndFinish" - Angitt jobb skal registreres som avsluttet<br></br>
		/// "NotExecuted" - Angitt jobb skal registreres som ikke utført<br></br>
		/// "AndSetReady" - Angitt jobb skal settes som klar til utførende (ingen endring i statuser)
		/// "AndSetInProgress" - Angitt jobb skal settes som påbegynt (dvs en editering av jobb er påbegynt, men jobben er pr nå ikke utført). Statusen settes til J (Jobb påbegynt)
		/// "New_JourOrder" - Ny jobb registreres basert på prosedyre og prosesspunkt
		/// "New_History" - Ny jobb registreres basert på prosedyre og prosesspunkt, og settes ferdig utført
		/// "AndExecutePartly" - Angitt jobb skal registreres som delvis utført
		/// </summary>
		/// <returns></returns>
		public string JobEvent(string s_event)
			{
			// Returns "OK" on success. It also returns "OK" when t24jobb_historikk does not hold
			// exactly one row, because then nothing is changed.
			string s_ret = "OK";
			try
				{
				string s_main = s_event;
				string s_extra = s_event;

				// New_Order AndFinish
				s_eventtype = s_event;
				// Only the first "And" splits the event. For "New_OrderAndFinish", s_main is
				// "New_Order" and s_extra is "AndFinish". For "AndExecute", i_and is 0, so s_main
				// is empty and only an extra action runs.
				int i_and = s_event.IndexOf("And");
                
				// With no "And", s_main and s_extra both hold the whole event. An event such as
				// "Execute" then matches no extra branch below.
				if (i_and > -1)
					{
					// Main event number
					s_main = s_event.Substring(0, i_and);
					// Following events
					s_extra = s_event.Substring(i_and);
					}

				// Only for first jobb rad if found
				if (ds_object.Tables["t24jobb_historikk"].Rows.Count == 1)
					{
					//Store previous status of Job
					string s_fromstatus = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();

					activeconn.BeginTransaction();
					// Set event defaults
					if (s_main == "New_Order" || s_main.StartsWith("New_OrderFromWO") || s_main == "New_OrderFromJobSpes" || s_main == "New_Order_Tillegg")
						{
						// Order default
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "C";
						// New orders start as C and record the ordering user and date in best_id
						// and best_dato. Work orders use ordre_id and ordre_dato instead.
						ds_object.Tables["t24jobb_historikk"].Rows[0]["best_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["best_dato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;
						}
					else if (s_main == "New_WorkOrder" || s_main == "New_WorkOrderFromWO" || s_main == "New_WorkOrderFromJobSpes" || s_main == "New_WorkOrder_Tillegg")
						{
						// WorkOrder default
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "A";
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;
						}
					else if (s_main == "New_History")
						{
						// History default
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "H";
						// A history job is created as executed (H), so IsExecuted is true from the
						// start.
						ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"] = "+++";
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;

						if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
							{
							// Update object info
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							}
						}
					else if (s_main.StartsWith("New_TaskPerf") || s_main.StartsWith("New_CleanTaskPerf"))
						{
						// WorkOrder default
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "T";
						// Task performance jobs are written as finished (systemstatus L) straight
						// away, the same value AndFinish sets.
						ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"] = "L";
						if (s_main == "New_TaskPerfObj")
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"] = "+++TASK";
							}
						else
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"] = "+++TASK";
							}
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;
						}

					// Store Job status
					string s_org_status = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
					// The test matches any event containing "Execute", so "AndExecute",
					// "AndExecutePartly" and also "AndNotExecuted" are all gated by
					// ExecuteAllowed(). A refusal is returned to the caller as "NotValidEvent".
					if ((s_event.IndexOf("Execute") > -1) && (!ExecuteAllowed()))
						{
						throw new Exception("NotValidEvent");
						}

					// Set additional event actions
					if (s_extra == "AndPlan")
						{
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "A";
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;
						}
					else if (s_extra == "AndExecute")
						{
						// s_org_status was taken after the main defaults. C therefore means the
						// job is still only ordered, so the order user and date are stamped here
						// as well when it goes straight to executed.
						if (s_org_status == "C")
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
							ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
							}
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "U";
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						// This will not work if it is done from the calendar dialog
						// The 'pabegynt_dato' will be set to the current date
						// The Routine cSaveScheduledJob takes care of this problem
						SetExecutedDate();
						// With the parameter set to J, this overrides startet_dato with the
						// planned date after SetExecutedDate has run.
						if (cStartData.GetJTParameter("SetStartDatoToPlanDato") == "J")
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"];
							}
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;

						// The performer is taken from the responsible executor on the job, not
						// from the user who reports it. The reporter is stamped separately in
						// rapp_id.
						ds_object.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["ansv_utf"];
						ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_dato"] = System.DateTime.Now;

						if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
							{
							// Update object info
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							}
						}
					else if (s_extra == "AndFinish")
						{
						ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"] = "L";
						}
					else if (s_extra == "AndSetReady")
						{
						ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"] = "P";
						}
					else if (s_extra == "AndSetInProgress")
						{
						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "J";
						}
					else if (s_extra == "AndExecutePartly")
						{
						// A PartlyStatus other than D is written as-is and leaves ordre_id
						// untouched. Only the D branch also stamps the order fields for a C job.
						if (cStartData.PartlyStatus != "D")
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = cStartData.PartlyStatus;
							ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
							// This will not work if it is done from the calendar dialog
							// The 'pabegynt_dato' will be set to the current date
							// The Routine cSaveScheduledJob takes care of this problem
							SetExecutedDate();
							if (cStartData.GetJTParameter("SetStartDatoToPlanDato") == "J")
								{
								ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"];
								}

							ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;

							ds_object.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["ansv_utf"];
							ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_id"] = NordeNia.cStartData.JTUser;
							ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_dato"] = System.DateTime.Now;

							if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
								{
								// Update object info
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								}
							}
						else
							{
							if (s_org_status == "C")
								{
								ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
								ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
								}

							ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "D";
							ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
							// This will not work if it is done from the calendar dialog
							// The 'pabegynt_dato' will be set to the current date
							// The Routine cSaveScheduledJob takes care of this problem
							SetExecutedDate();
							if (cStartData.GetJTParameter("SetStartDatoToPlanDato") == "J")
								{
								ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"];
								}

							ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;

							ds_object.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["ansv_utf"];
							ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_id"] = NordeNia.cStartData.JTUser;
							ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_dato"] = System.DateTime.Now;

							if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
								{
								// Update object info
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
								}
							}
						}
					else if (s_extra == "AndNotExecuted")
						{
						if (s_org_status == "C")
							{
							ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_id"] = NordeNia.cStartData.JTUser;
							ds_object.Tables["t24jobb_historikk"].Rows[0]["ordre_dato"] = System.DateTime.Now;
							}

						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"] = "I";
						ds_object.Tables["t24jobb_historikk"].Rows[0]["statusdato"] = System.DateTime.Now;
						// Not executed takes its start date from plan_dato instead of
						// SetExecutedDate(). The performer is the current user name, not ansv_utf.
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"];

						ds_object.Tables["t24jobb_historikk"].Rows[0]["status_id"] = NordeNia.cStartData.JTUser;

						ds_object.Tables["t24jobb_historikk"].Rows[0]["utfor_id"] = NordeNia.cStartData.MyName;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_id"] = NordeNia.cStartData.JTUser;
						ds_object.Tables["t24jobb_historikk"].Rows[0]["rapp_dato"] = System.DateTime.Now;

						if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
							{
							// Update object info
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_fabrikat"] = cCommonSQL.GetComponentManufacturer(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_type_bet"] = cCommonSQL.GetComponentTypeDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_serienr"] = cCommonSQL.GetComponentSerialNo(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							ds_object.Tables["t24jobb_historikk"].Rows[0]["komp_navn"] = cCommonSQL.GetComponentDescription(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString());
							}
						}

					// Retreive status for validation
					s_org_status = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
					string s_new_status = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
					// Compensate for AndExecutePartly hack
					if ((s_org_status == "D") && (s_extra != "AndExecutePartly"))
						{
						s_org_status = "U";
						}
					if (s_org_status == "R")
						{
						s_org_status = "A";
						}

					// Resources are updated only when the raw new status differs from the status
					// held before this event. A repeated event on a job already in that status
					// skips this step.
					if (s_event != "Get" && s_new_status != s_fromstatus)
						UpdateResourceWhenExecute(s_org_status);

					// Set variant
					sobjvariant = cFunctions.GetJobVariant(ds_object.Tables["t24jobb_historikk"].Rows[0]["kategori"].ToString(), ds_object.Tables["t24jobb_historikk"].Rows[0]["jobbspes_k"].ToString(), s_org_status, ds_object.Tables["t24jobb_historikk"].Rows[0]["bestilling"].ToString());
					}
				}
			catch (Exception exc)
				{
				// Any failure, including a refused Execute, ends up as the returned text. Callers
				// must compare the result with "OK".
				s_ret = exc.Message;
				}

			return s_ret;
			}

		/// <summary>
		/// Returnerer sann hvis det er for-registrert rekvisisjoner
		/// </summary>
		/// <returns></returns>
		public bool RelJobsExists()
			{
			bool b_ret = false;
			// DataTable.Select does not match null with <>, so null reltype is tested separately.
			// Relations of type RESTJOBB never count.
			if (ds_object != null && ds_object.Tables["t231jobb_rel"] != null
                && (ds_object.Tables["t231jobb_rel"].Select("reltype <> 'RESTJOBB' or reltype is null")).Length > 0)
				{
				b_ret = true;
				}

			return b_ret;
			} // RelJobsExists

		/// <summary>
		/// Returnerer sann hvis det er overordnede jobber for denne jobben
		/// </summary>
		/// <returns></returns>
		public bool SuperiorJobsExists()
			{
			bool b_ret = false;
			if (ds_object != null && ds_object.Tables["t231jobb_rel_overordnede"] != null
                && (ds_object.Tables["t231jobb_rel_overordnede"].Select("reltype <> 'RESTJOBB' or reltype is null")).Length > 0)
				{
				b_ret = true;
				}

			return b_ret;
			} // SuperiorJobsExists

		/// <summary>
		/// Returns the related jobs as node objects
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList RelJobs()
			{
			System.Collections.ArrayList al_ret = new System.Collections.ArrayList();
			// Once any non-RESTJOBB relation exists, every row is returned, RESTJOBB rows
			// included.
			if (RelJobsExists())
				{
				foreach (DataRow dr_tmp in ds_object.Tables["t231jobb_rel"].Rows)
					{
					cNodeType node = new cNodeType(activeconn, dr_tmp, dr_tmp.Table.TableName);
					al_ret.Add(node);
					}
				}

			return al_ret;
			} // RelJobs

		/// <summary>
		/// Dersom jobben må kvitteres før rekvisisjonsjobbene
		/// </summary>
		private bool RelJobsAlreadyExe()
			{
			bool b_ret = true;
			try
				{
				if (ds_object.Tables["t231jobb_rel"] != null && ds_object.Tables["t231jobb_rel"].Rows != null)
					{
					string sobjid;
					// Every related row is loaded as its own job, including RESTJOBB rows. The
					// check stops at the first one not executed.
					foreach (DataRow dr in ds_object.Tables["t231jobb_rel"].Rows)
						{
						sobjid = dr["b_objectid"].ToString();
						cJob job = new cJob(activeconn, sobjid);
						if (!job.IsExecuted())
							{
							b_ret = false;
							throw new Exception(cJTApplicationText.GetUserMessage("CANNOTEXEJOBWITHRELJOBS"));
							}
						}
					}
				}
			catch (Exception exc)
				{
				// The message is shown to the user here rather than returned. Other exceptions are
				// shown as well and leave the result at true.
				JTUserMessage.cUserMessage.ShowMessage(exc.Message);
				}

			return b_ret;

			}

		/// <summary>
		/// Sjekker om jobben er planlagt (systemstatus = P)
		/// </summary>
		/// <returns></returns>
		public bool IsPlanned()
			{
			if (ObjectFound)
				{
				// P is the value AndSetReady writes to systemstatus.
				if (ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"].ToString() == "P")
					{
					return true;
					}
				else
					{
					return false;
					}
				}
			else
				{
				return false;
				}
			}

		/// <summary>
		/// Sjekker om jobben er utført
		/// </summary>
		/// <returns></returns>
		public bool IsExecuted()
			{
			if (ObjectFound)
				{
				string s_status = ds_object.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
				return IsExecuted(s_status);
				}
			else
				{
				return false;
				}
			}

		/// <summary>
		/// Sjekker om oppgitt status er en utført status
		/// </summary>
		/// <param name="s_status">Status</param>
		/// <returns></returns>
		public bool IsExecuted(string s_status)
			{
			return IsExecutedStatus(s_status);
			}

		/// <summary>
		/// Sjekker om oppgitt status er en utført status
		/// </summary>
		/// <param name="s_status">Status</param>
		/// <returns></returns>
		public static bool IsExecutedStatus(string s_status)
			{
			bool b_exec = false;
			try
				{
				// U, I, D, H and T count as executed. C, A, R and J do not.
				if (s_status == "U" || s_status == "I" || s_status == "D" || s_status == "H" || s_status == "T")
					{
					b_exec = true;
					}
				}
			catch { }

			return b_exec;
			}

		/// <summary>
		/// Strategy:
		///		1) hvis jobben er knyttet til en feilmelding med feilstatus = hast (F), og melding er rettet
		///		   ta èn dato (pæbegynt_dato) endres til dato for feilmelding
		///		2) hvis det allerede er satt opp en pabegynt dato, beholdes denne datoen.
		///		   Dokumentasjonen tolkes slik at "registreringsdato" endres til kvitteringsdato.
		///		3) hvis det ikke er satt opp en pabegynt dato og det ikke er sendt jobb til generering, settes pabegt dato til ferdig dato hvis denne er satt opp, ellers til planlagt dato
		/// </summary>
		private void SetExecutedDate()
			{
			// get Dates
			DateTime d_ferdig = System.DateTime.Now;
			DateTime d_plan = System.DateTime.Now;
			// An empty plan_dato falls back to now, and an empty ferdig_dato falls back to d_plan.
			// A job with only plan_dato set therefore uses that date for d_ferdig.
			if (ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"].ToString().Length > 0)
				d_plan = System.Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[0]["plan_dato"]);
			if (ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"].ToString().Length > 0)
				d_ferdig = System.Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"]);
			else
				d_ferdig = d_plan;
			// Case 1)
			try
				{
				// Only fault reports of type F linked to this job are read. A null rettet counts
				// as N, and only the first row returned is looked at.
				string s_SQL = "select " + gardetoDBC.gardetoNvl("f.rettet", "'N'") + " rettet, f.dato dato from t119feil f, t121feiljob fj WHERE fj.j_objectid = " + ObjectID + " and fj.f_objectid = f.objectid and f.type = 'F' ";
				DataSet fds_tmp = new DataSet();
				string s_ret = activeconn.GetDataSet(ref fds_tmp, "feil", s_SQL);
				if (s_ret != "OK")
					throw new cDBException(s_ret);

				bool esuccess = false;
				// A corrected urgent fault sets the executed date to the fault date. This takes
				// precedence over every SetUtfortDatoTo setting.
				if (fds_tmp.Tables[0].Rows.Count > 0 && fds_tmp.Tables[0].Rows[0]["rettet"].ToString() == "J")
					{
					ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = System.Convert.ToDateTime(fds_tmp.Tables[0].Rows[0]["dato"]);
					esuccess = true;
					}
				if (!esuccess && !b_notgenjob)
					{
					// The SetUtfortDatoTo parameter chooses the executed date: Null, PlanStart,
					// PlanFerdig or Idag. Any other value uses d_ferdig unless it holds
					// DateTime.MinValue.
					if (cStartData.GetJTParameter("SetUtfortDatoTo") == "Null")
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = System.DBNull.Value;
					else if (cStartData.GetJTParameter("SetUtfortDatoTo") == "PlanStart")
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = d_plan;
					else if (cStartData.GetJTParameter("SetUtfortDatoTo") == "PlanFerdig")
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = d_ferdig;
					else if (cStartData.GetJTParameter("SetUtfortDatoTo") == "Idag")
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = System.DateTime.Now;
					else if (d_ferdig != System.DateTime.MinValue)
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = d_ferdig;
					else if (d_plan != System.DateTime.MinValue)
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = d_plan;
					else
						ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = System.DateTime.Now;
					}
				}
			catch (Exception)
				{
				}
			}

		/// <summary>
		/// SetUtfortDato
		/// </summary>
		/// <param name="d_date"></param>
		private void SetUtfortDato(System.DateTime d_date)
			{
			DateTime d_start = d_date;
			if (ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"].ToString().Length > 0)
				{
				d_start = System.Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"]);
				}
			// The start date is never left later than the executed date. A start two days after
			// d_date is moved back to d_date.
			if (d_start > d_date)
				{
				ds_object.Tables["t24jobb_historikk"].Rows[0]["startet_dato"] = d_date;
				}
			ds_object.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"] = d_date;
			}

		/// <summary>
		/// Set execution text for finish actions
		/// </summary>
		/// <param name="s_extxt">Text to set</param>
		private void SetExecText(string s_extxt)
			{
			ds_object.Tables["t24jobb_historikk"].Rows[0]["kvittert_tekst"] = s_extxt;
			}

		/// <summary>
		/// The value is only stored. No shown member reads it.
		/// </summary>
		public string WoText { set { s_WOtext = value; } }

		/// <summary>
		/// Check if job can be shown to the user before execute
		/// </summary>
		/// <returns>OK if JOB can be shown, else error text</returns>
		public string CanBeShown()
			{
			string s_ret = "OK";
			try
				{
				if (!this.IsExecuted())
					{
					// Only linked urgent faults are considered, and only for jobs whose jobbspes_k
					// is "**". Executed jobs always return "OK".
					string s_SQL = "select f.objectid, f.rettet, " + gardetoDBC.gardetoNvl("f.sign", gardetoDBC.gardetoNvl("f.endret_av", "'Ingen signatur registrert for feilen'")) + "from t119feil f, t24jobb_historikk j, t121feiljob fj " +
						"WHERE fj.j_objectid = " + ObjectID + " and fj.f_objectid = f.objectid and fj.j_objectid = j.objectid and f.type = 'F' and j.jobbspes_k = '**' ";

					DataSet fds_tmp = new DataSet();
					s_ret = activeconn.GetDataSet(ref fds_tmp, "feil", s_SQL);
					if (s_ret != "OK")
						throw new cDBException(s_ret);

					if (fds_tmp.Tables[0].Rows.Count > 0)
						{
						s_SQL = "select count(*) from t121feiljob where f_objectid = " + fds_tmp.Tables[0].Rows[0][0].ToString();
						int i_ant = 0;
						s_ret = activeconn.GetInteger(s_SQL, ref i_ant);
						if (s_ret != "OK")
							throw new cDBException(s_ret);

						// The job is refused only when the first fault found is corrected and this
						// job is the only job linked to it. Otherwise s_ret still holds "OK" from
						// the database calls.
						if (fds_tmp.Tables[0].Rows[0][1].ToString() == "J" && i_ant == 1)
							{
							s_ret = cJTApplicationText.GetUserMessage("DEFCORR_JOB");
							}
						}
					}

				}
			catch (cDBException exc)
				{
				s_ret = exc.JTMessage;
				}
			catch (Exception exc)
				{
				s_ret = exc.Message;
				}

			return s_ret;
			}

		/// <summary>
		/// <para>For use by client/server only!</para>
		/// <para>Copies data (exluding some special tables) from a dataset to internal dataset.</para>
		/// </summary>
		/// <param name="fromdataset">Dataset to be copied</param>
		/// <returns>OK if all ok, else error message</returns>
		public string CopyDataSet(DataSet fromdataset)
			{
			string s_ret = "OK";

			try
				{
				// Transfer data (NOTE! No rows objects are copied)
				foreach (DataTable dt in fromdataset.Tables)
					{
					foreach (DataRow dr in dt.Rows)
						{
						// Each source table must exist in ds_object under the same name and have
						// every source column. The copied rows are added as new rows.
						DataRow drow = ds_object.Tables[dt.TableName].NewRow();

						foreach (DataColumn dc in dt.Columns)
							{
							drow[dc.ColumnName] = dr[dc.ColumnName];
							}
						ds_object.Tables[dt.TableName].Rows.Add(drow);
						}
					}

				// Ignore the following tables
				ds_object.Tables["t247varsel"].Rows.Clear();
				ds_object.Tables["t247varsel"].AcceptChanges();
				ds_object.Tables["t231jobb_rel"].Rows.Clear();
				ds_object.Tables["t231jobb_rel"].AcceptChanges();
				ds_object.Tables["t231jobb_rel_overordnede"].Rows.Clear();
				ds_object.Tables["t231jobb_rel_overordnede"].AcceptChanges();
				ds_object.Tables["t09bestilling"].Rows.Clear();
				ds_object.Tables["t09bestilling"].AcceptChanges();

				if (ds_object.Tables["t24jobb_historikk"].Rows.Count == 1)
					{
					// Clear Primary and foreign Keys of master row
					ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"] = System.DBNull.Value;
					foreach (DataRelation dr in ds_object.Relations)
						{
						// Only the first column of each relation is checked and cleared.
						if (dr.ParentColumns[0].ColumnName.ToLower() == "objectid")
							{
							foreach (DataRow drow in dr.ChildTable.Rows)
								{
								drow[dr.ChildColumns[0].ColumnName] = System.DBNull.Value;
								}
							}
						}

					// Clear some forein keys
					foreach (DataRow dr in ds_object.Tables["t121feiljob"].Rows)
						{
						dr["j_objectid"] = System.DBNull.Value;
						}

					foreach (DataRow dr in ds_object.Tables["t161tilstander_verdi_t"].Rows)
						dr["verdinr"] = System.DBNull.Value;
					foreach (DataRow dr in ds_object.Tables["t161tilstander_verdi_s"].Rows)
						dr["verdinr"] = System.DBNull.Value;
					}

				// Check for possible row errors (some constraints may not be valid)!!!!
				s_ret = this.Save();
				if (s_ret != "OK")
					{
					throw new cDBException(s_ret);
					}

				s_ret = TransferBLOBfields(fromdataset, "CopyJob", s_eventtype);
				if (s_ret != "OK")
					{
					throw new cDBException(s_ret);
					}
				}
			catch (cDBException exc)
				{
				s_ret = exc.JTMessage;
				}
			catch (Exception exc)
				{
				s_ret = exc.Message;
				}

			return s_ret;
			}
		}
	}
