/*
 * Represents one maintenance job whose data sits in the inherited ds_object DataSet, chiefly row 0
 * of t24jobb_historikk plus the resource and person-hour tables loaded with it. Simple properties
 * carry flags and CLOB texts, while the summary properties build localized multi-line text by
 * reading those tables and resolving codes through cCommonSQL and cJTApplicationText. Status "C"
 * and IsExecuted() decide throughout which date column counts as start or end, and SetEndDate and
 * SetJobDuration write dates and varighet back into the row. Most readers guard on ObjectFound;
 * JobDate, JobEndDate, SetEndDate and SetJobDuration do not, so they need a loaded row. The last
 * two methods prepare the parameterized delete and insert commands on activeconn.
 */
#pragma warning disable 108, 114, 1634, 1691

namespace WELDEBEX
{
	using System;
	using System.Data;
    using NordeNia;

	public partial class cJob : WELDEBEX.cObject
	{
		bool b_updateclob;
		/// <summary>
		/// Text of the three CLOB columns, kept in fields beside the DataSet and reached through
		/// CLobHMS_Tekst, CLobTekst and CLobJobspes_t.
		/// </summary>
		string  s_clob_hms_tekst;
		string  s_clob_tekst;
		string  s_clob_jobspes_t;
		string  s_jsobjectid;
		string  s_jscounter;

		/// <summary>
		/// Class-level job row and table; the summary properties declare a local jobrow that hides
		/// this field.
		/// </summary>
		System.Data.DataRow jobrow;
		System.Data.DataTable jobtable;
		System.DateTime date_rest;
		string  s_restobjid;
		string s_jobstatus;
		string s_jobapprovalstatus;
        /// <summary>
        /// Static cache of the ForceSJAForEachJob parameter, shared by every cJob instance; null
        /// means it has not been read yet.
        /// </summary>
        private static string s_forcesja = null;
        bool b_jobrelnotadded;
        string s_prevextext = "";
        string s_prevexby = "";
        string s_prevexdate = "";
        bool b_defcorr = false;
        bool b_hurtigkvitt = false;

        public bool NotGeneratedJob
        {
            get
            {
                return b_notgenjob;
            }
            set
            {
                b_notgenjob = value;
            }
        }
        public bool HurtigKvitt
        {
            get
            {
                return b_hurtigkvitt;
            }
            set
            {
                b_hurtigkvitt = value;
            }
        }

        public bool AllResourcesInOneList
        {
            get
            {
                return b_allresinonelist;
            }
            set
            {
                b_allresinonelist = value;
            }
        }

        public bool JobRelExistsButNotAdded
        {
            get
            {
                return b_jobrelnotadded;
            }
            set
            {
                b_jobrelnotadded = value;
            }
        }

        /// <summary>
        /// Write-only: there is no getter, so date_rest can be read only from inside the class.
        /// </summary>
        public DateTime RestDate
        {
            set
            {
                date_rest = value;
            }
        }

        public String JobEventType
        {
            get
            {
                return s_eventtype;
            }
            set
            {
                s_eventtype = value;
            }
        }

        public bool UpdateResDates
        {
            get
            {
                return b_updresdates;
            }
            set
            {
                b_updresdates = value;
            }
        }

		public String JobStatus
		{
			get
			{
				return s_jobstatus;
			}
			set
			{
				s_jobstatus = value;
			}
		}

		public String JobApprovalStatus
		{
			get
			{
				return s_jobapprovalstatus;
			}
			set
			{
				s_jobapprovalstatus = value;
			}
		}

		/// <summary>
		/// Reads systemstatus from row 0 of t24jobb_historikk; a DBNull value and a job that was
		/// not found both give an empty string.
		/// </summary>
		public String JobSystemStatus
		{
			get
			{
				if (ObjectFound) 
				{
					return ds_object.Tables["t24jobb_historikk"].Rows[0]["systemstatus"].ToString();
				}
				return "";
			}

		}

        /// <summary>
        /// The "C" test comes first, so a job with status "C" reports ORDER even when IsExecuted()
        /// is true; executed jobs give HISTORY, all others WORKORDER.
        /// </summary>
        public String JobNodeType
        {
            get
            {
                if (s_jobstatus == "C")
                {
                    return "ORDER";
                }
                else if (IsExecuted())
                {
                    return "HISTORY";
                }
                return "WORKORDER";
            }
        }

        /// <summary>
        /// Flag for changed CLOB text, backed by b_updateclob; the CLob property setters below do
        /// not set it, so callers must set it themselves.
        /// </summary>
        public bool LobUpdated
        {
            get
            {
                return b_updateclob;
            }
            set
            {
                b_updateclob = value;
            }
        }

        public bool SaveData
        {
            get
            {
                return b_savedata;
            }
            set
            {
                b_savedata = value;
            }
        }


        public String CLobTekst
        {
            get
            {
                return s_clob_tekst;
            }
            set
            {
                s_clob_tekst = value;
            }
        }

        public String CLobJobspes_t
        {
            get
            {
                return s_clob_jobspes_t;
            }
            set
            {
                s_clob_jobspes_t = value;
            }
        }

        public String CLobHMS_Tekst
        {
            get
            {
                return s_clob_hms_tekst;
            }
            set
            {
                s_clob_hms_tekst = value;
            }
        }

        /// <summary>
        /// Column list used by JobSelect; it is static, so it is the same for every instance.
        /// </summary>
        public static String JobFields
        {
            get
            {
                return s_jobfieldlist;
            }
        }

		public override string ObjectName
		{
			get
			{
				if (ObjectFound) 
				{
                    // The name from cCommonSQL.JobName is kept only when the test below fails,
                    // that is when it is non-empty, not " - U - ", and objid is negative.
                    String strSendback = cCommonSQL.JobName(activeconn, ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString());
                    int intObjId = 0;
                    // An empty objid leaves intObjId at 0, which satisfies intObjId >= 0 below; a
                    // non-numeric value makes Convert.ToInt32 throw.
                    if (ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString().Length > 0)
                    {
                        intObjId = Convert.ToInt32(ds_object.Tables["t24jobb_historikk"].Rows[0]["objid"]);
                    }
                    // Example: objid 12, navn "Check valve" and extequippath "Line1/P2" give
                    // "Line1/P2 - Check valve"; objid -3 with JobName "Pump" returns "Pump".
                    if (strSendback.Length == 0 || strSendback == " - U - " || intObjId >= 0)
                    {
                        strSendback = ds_object.Tables["t24jobb_historikk"].Rows[0]["navn"].ToString();
                        if (ds_object.Tables["t24jobb_historikk"].Rows[0]["extequippath"].ToString().Length > 0)
                        {
                            strSendback = ds_object.Tables["t24jobb_historikk"].Rows[0]["extequippath"].ToString() + " - " + strSendback;
                        }
                    }
					return strSendback;
				}
				return "";
			}
			// The setter writes navn in the table named by s_objecttablename, while the getter
			// reads t24jobb_historikk; when no object is found the value is dropped.
			set
			{
				if (ObjectFound) 
				{
					ds_object.Tables[s_objecttablename].Rows[0]["navn"] = value;
				}
			}
		}

        /// <summary>
        /// Lists material resources (restype "R") with their quantities. It returns an empty string
        /// when there are no "R" rows, which ObjectSummary uses to leave the block out.
        /// </summary>
        public string ArtResourcesSummary
        {
            get
            {
                if (ObjectFound)
                {
                    string sRess = "";
                    string sResTable = "t135ressurser";
                    // The _r table is used only when the main resource table is empty and the _r
                    // table has rows; otherwise the main table is read even if it holds no "R"
                    // rows.
                    if (ds_object.Tables["t135ressurser"].Rows.Count == 0 && ds_object.Tables["t135ressurser_r"].Rows.Count > 0)
                    {
                        sResTable = "t135ressurser_r";
                    }
                    foreach (System.Data.DataRow row in ds_object.Tables[sResTable].Rows) 
                    {
                        if (row["restype"].ToString() == "R") 
                        {
                            // Executed jobs show the actual quantity antall, others the estimate
                            // antall_est; both are printed as stored, so DBNull prints as empty.
                            if (IsExecuted())
                            {
                                sRess = sRess + "\r\n" + cCommonSQL.GetResourceName(activeconn, "R", row["kode"].ToString(), false) + ":\t " + row["antall"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("STK");
                            }
                            else
                            {
                                sRess = sRess + "\r\n" + cCommonSQL.GetResourceName(activeconn, "R", row["kode"].ToString(), false) + ":\t " + row["antall_est"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("STK");
                            }
                            // With NISOko on, codes shorter than four characters also get the
                            // person from person_k, looked up with the fixed company code
                            // "INTERN".
                            if (NordeNia.cStartData.NISOko && row["kode"].ToString().Length < 4)
                            {
                                object oTmp = cCommonSQL.GetPersonName(activeconn, row["person_k"].ToString(), "INTERN");
                                sRess += " (" + oTmp.ToString() + ")";
                            }
                        }
                    }
                    // Each line starts with "\r\n", so the header is followed by one blank line.
                    // Example: resources Bolt with 4 and Gasket with 2 give the header, a blank
                    // line, "Bolt:\t 4 " plus the STK text, the Gasket line, then two line breaks.
                    if (sRess.Length > 0) 
                    {
                        if (NordeNia.cStartData.NISOko)
                        {
                            return NordeNia.cJTApplicationText.GetUserMessage("ESTRESCONSARTGAUL") + "\r\n" + sRess + "\r\n\r\n";
                        }
                        return NordeNia.cJTApplicationText.GetUserMessage("ESTRESCONSART") + "\r\n" + sRess + "\r\n\r\n";
                    }
                    return "";
                }
                return "";
            }
        }

		/// <summary>
		/// Builds the responsible-person lines and a list of personnel resources (restype "P") with
		/// count and hours, plus a total of those hours.
		/// </summary>
		public string PersResourcesSummary
		{
			get
			{	
				if (ObjectFound)  
				{
					System.Data.DataRow jobrow = ds_object.Tables[s_objecttablename].Rows[0];

					string sAnsv = jobrow["ansvarlig"].ToString();
					string sAnsvUtf = jobrow["ansv_utf"].ToString();
					string sRess = "";
					double dTimeRes = 0;
					string sResTable = "t135ressurser";
                    // Same fallback rule as ArtResourcesSummary, using t135ressurser_p.
                    if (ds_object.Tables["t135ressurser"].Rows.Count == 0 && ds_object.Tables["t135ressurser_p"].Rows.Count > 0)
                    {
                        sResTable = "t135ressurser_p";
                    }
					foreach (System.Data.DataRow row in ds_object.Tables[sResTable].Rows) 
					{
						if (row["restype"].ToString() == "P") 
						{
							if (IsExecuted())
							{
								sRess = sRess + "\r\n" + cCommonSQL.GetResourceName(activeconn, "P", row["kode"].ToString(), false) + ":\t " + row["antall"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("TextPers") + " " + NordeNia.cJTApplicationText.GetUserMessage("TextTotally") + " " + row["timer"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("TextHours");
                                try
                                {
                                    if (row["timer"].ToString().Length > 0)
                                    {
                                        dTimeRes += Convert.ToDouble(row["timer"]);
                                    }
                                }
                                catch { }
							}
							else
							{
								sRess = sRess + "\r\n" + cCommonSQL.GetResourceName(activeconn, "P", row["kode"].ToString(), false) + ":\t " + row["antall_est"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("TextPers") + " " + NordeNia.cJTApplicationText.GetUserMessage("TextTotally") + " " + row["timer_est"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("TextHours");
                                try
                                {
                                    if (row["timer_est"].ToString().Length > 0)
                                    {
                                        dTimeRes += Convert.ToDouble(row["timer_est"]);
                                    }
                                }
                                catch { }
							}
						}
					}
					// With the NISOKO module the result holds only the two responsible-person
					// lines; the resource list and total built above are not used.
					if (NordeNia.cStartData.CheckModule("NISOKO")) 
					{
                        return NordeNia.cJTApplicationText.GetUserMessage("ANSVPERS") + ": " + sAnsv
                               + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ANSVUTF") + ": " + sAnsvUtf;
					}
					return NordeNia.cJTApplicationText.GetUserMessage("ANSVPERS") + ": " + sAnsv
						+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ANSVUTF") + ": " + sAnsvUtf
						+ "\r\n\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ESTRESCONS") + "\r\n" + sRess + "\r\n\r\n"
						+ NordeNia.cJTApplicationText.GetUserMessage("TOTTIMER") +       ": " + dTimeRes.ToString();
				}
				return "";
			}
		}

		/// <summary>
		/// Lists the persons booked in t219person_timer, either with their start and end times or
		/// with hours and a total, as chosen by the PersResourceDetailHours parameter.
		/// </summary>
		public string PersonsSummary
		{
			get
			{	
				if (ObjectFound)  
				{
					string sPers = "";
					double dTimePers = 0;
					foreach (System.Data.DataRow row in ds_object.Tables["t219person_timer"].Rows)
					{
                        // The parameter is read again for every row and after the loop; only the
                        // exact value "Yes" selects the time-span form.
                        if (NordeNia.cStartData.GetJTParameter("PersResourceDetailHours") == "Yes")
                        {
                            // Times use the "g" general format of the current culture; a DBNull
                            // startdate or enddate makes Convert.ToDateTime throw, and no catch
                            // surrounds it.
                            sPers = sPers + "\r\n" + cCommonSQL.GetPersonName(activeconn, row["person_k"].ToString(), row["firma_k"].ToString()) + ":\t "
                                + Convert.ToDateTime(row["startdate"]).ToString("g") + " - " + Convert.ToDateTime(row["enddate"]).ToString("g");
                        }
                        else
                        {
                            if (IsExecuted())
                            {
                                sPers = sPers + "\r\n" + cCommonSQL.GetPersonName(activeconn, row["person_k"].ToString(), row["firma_k"].ToString()) + ":\t " + row["timer"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("HOURS2");
                                // Unlike PersResourcesSummary there is no length test, so an empty
                                // hour value is left out of the total only through the empty
                                // catch.
                                try
                                {
                                    dTimePers += Convert.ToDouble(row["timer"]);
                                }
                                catch { }
                            }
                            else
                            {
                                sPers = sPers + "\r\n" + cCommonSQL.GetPersonName(activeconn, row["person_k"].ToString(), row["firma_k"].ToString()) + ":\t " + row["timer_est"].ToString() + " " + NordeNia.cJTApplicationText.GetUserMessage("HOURS2");
                                try
                                {
                                    dTimePers += Convert.ToDouble(row["timer_est"]);
                                }
                                catch { }
                            }
                        }
                    }
                    // The time-span form appends no total, and only it uses the GAUL header when
                    // the NISOKO module is active; the hours form always uses PLRESCONS.
                    if (NordeNia.cStartData.GetJTParameter("PersResourceDetailHours") == "Yes")
                    {
                        if (NordeNia.cStartData.CheckModule("NISOKO"))
                        {
                            return NordeNia.cJTApplicationText.GetUserMessage("PLRESCONSGAUL") + "\r\n" + sPers;
                        }
                        return NordeNia.cJTApplicationText.GetUserMessage("PLRESCONS") + "\r\n" + sPers;
                    }
                    return NordeNia.cJTApplicationText.GetUserMessage("PLRESCONS") + "\r\n" + sPers + "\r\n\r\n"
                        + NordeNia.cJTApplicationText.GetUserMessage("TOTTIMER") +       ": " + dTimePers.ToString();
				}
				return "";
			}
		}
        /// <summary>
        /// Short status text: planned date, end date, order type, status and, with PARAM_JOBAPPROV,
        /// approval status. ObjectSummary builds the same lines, adding tagging, alternative code
        /// and resources.
        /// </summary>
        public string JobSummary
        {
            get
            {
                if (ObjectFound)
                {
                    System.Data.DataRow jobrow = ds_object.Tables[s_objecttablename].Rows[0];
                    // The order type is derived from the job's objectid alone; the other arguments
                    // are passed as null or empty.
                    string strOrderType = cFunctions.WorkOrderControlType(activeconn, null, null, "", "", "", "", cFunctions.ObjectIdToString(jobrow["objectid"]));
                    if (NordeNia.cStartData.CheckModule("PARAM_JOBAPPROV"))
                    {
                        return NordeNia.cJTApplicationText.GetUserMessage("PLANNEDDATE") + " " + JobDate().ToShortDateString()
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ENDDATE") + " " + JobEndDate().ToShortDateString()
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBTYPE") + ": " + strOrderType
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBSTATUS") + ": " + cCommonSQL.JobStatus(activeconn, JobStatus)
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBAPPROVALSTATUS") + ": " + cCommonSQL.JobApprovalStatus(activeconn, JobApprovalStatus);
                    }
                    return NordeNia.cJTApplicationText.GetUserMessage("PLANNEDDATE") + " " + JobDate().ToShortDateString()
                        + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ENDDATE") + " " + JobEndDate().ToShortDateString()
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBTYPE") + ": " + strOrderType
                            + "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBSTATUS") + ": " + cCommonSQL.JobStatus(activeconn, JobStatus);
                }
                return "";
            }
        }

		/// <summary>
		/// Full display text in this order: tagging line, alternative code line, the same lines as
		/// JobSummary, then personnel resources, persons and material resources, each block
		/// separated by a blank line.
		/// </summary>
		public override string ObjectSummary
		{
			get
			{	
				if (ObjectFound)  
				{
					System.Data.DataRow jobrow = ds_object.Tables[s_objecttablename].Rows[0];
					string strOrderType = cFunctions.WorkOrderControlType(activeconn, null, null, "", "", "", "", cFunctions.ObjectIdToString(jobrow["objectid"]));
					string strAltCode = "";
                    
                    // The column check keeps a table loaded without altjobb_k from throwing; an
                    // empty code adds no line.
                    if (jobrow.Table.Columns.Contains("altjobb_k"))
                    {
                        if (jobrow["altjobb_k"].ToString().Length > 0)
                        {
                            strAltCode = NordeNia.cJTApplicationText.GetUserMessage("REPALTCODE") + ": " + jobrow["altjobb_k"].ToString() + "\r\n";
                        }
                    }
					// Tagging and alternative code lines carry their own trailing "\r\n", so when
					// empty they add nothing to the result.
					string strDriftsmerke = cCommonSQL.GetDriftsmerkFromJob(activeconn, jobrow["objectid"].ToString());
					if (strDriftsmerke.Length > 0) 
					{
						strDriftsmerke = NordeNia.cJTApplicationText.GetUserMessage("REPTAGGING") + ": " + strDriftsmerke + "\r\n";
					}
					// The material block gets its leading blank lines only when non-empty, whereas
					// the personnel and person blocks are always preceded by "\r\n\r\n".
					string sResSummary = ArtResourcesSummary;
					if (sResSummary.Length > 0) 
					{
						sResSummary = "\r\n\r\n" + sResSummary;
					}
					if (NordeNia.cStartData.CheckModule("PARAM_JOBAPPROV"))
					{
						return strDriftsmerke + strAltCode + NordeNia.cJTApplicationText.GetUserMessage("PLANNEDDATE") + " " + JobDate().ToShortDateString()
							+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ENDDATE") + " " + JobEndDate().ToShortDateString()
							+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBTYPE") + ": " + strOrderType
							+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBSTATUS") + ": " + cCommonSQL.JobStatus(activeconn, JobStatus)
							+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBAPPROVALSTATUS") + ": " + cCommonSQL.JobApprovalStatus(activeconn, JobApprovalStatus)
							+ "\r\n\r\n" + PersResourcesSummary + "\r\n\r\n" + PersonsSummary + sResSummary;
					}
					return strDriftsmerke + strAltCode + NordeNia.cJTApplicationText.GetUserMessage("PLANNEDDATE") + " " + JobDate().ToShortDateString()
						+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("ENDDATE") + " " + JobEndDate().ToShortDateString()
						+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBTYPE") + ": " + strOrderType
						+ "\r\n" + NordeNia.cJTApplicationText.GetUserMessage("JOBSTATUS") + ": " + cCommonSQL.JobStatus(activeconn, JobStatus)
						+ "\r\n\r\n" + PersResourcesSummary + "\r\n\r\n" + PersonsSummary + sResSummary;
				}
				return "";
			}
		}

        /// <summary>
        /// Writes the new end date into the column matching the job state, then recomputes the
        /// duration.
        /// </summary>
        public void SetEndDate(DateTime dtend)
        {
            // Status "C" stores the deadline frist_ferdig_dato; a non-executed job stores
            // ferdig_dato; an executed job without status "C" keeps its row unchanged.
            if (s_jobstatus == "C")
            {
                ds_object.Tables["t24jobb_historikk"].Rows[0]["frist_ferdig_dato"] = dtend;
            }
            else if (!IsExecuted())
            {
                ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"] = dtend;
            }
            // SetJobDuration always runs, but it reads ferdig_dato, so for a "C" job that is not
            // executed it works from the stored ferdig_dato rather than dtend.
            SetJobDuration();
        }

		public DateTime JobEndDate()
		{
			return JobEndDate(0);
		}

		/// <summary>
		/// End date of row i_dsind without time of day. Executed jobs return pabegynt_dato; others
		/// return ferdig_dato, or DateTime.MinValue when it is empty. Status "C" is not considered
		/// here, unlike JobDate.
		/// </summary>
		public DateTime JobEndDate(int i_dsind)
		{
			DateTime dt_datetofind;
			if (IsExecuted())
			{
				// pabegynt_dato must hold a date here; DBNull makes Convert.ToDateTime throw.
				dt_datetofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["pabegynt_dato"]);
			}
			else
			{
				if (ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["ferdig_dato"].ToString().Length > 0)
				{
					dt_datetofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["ferdig_dato"]);
				}
				else
				{
					dt_datetofind = new DateTime();
				}
			}
			return dt_datetofind.Date;
		}

		public DateTime JobDate()
		{
			return JobDate(0);
		}

		/// <summary>
		/// Passing null as the type leaves only s_jobstatus and IsExecuted() to choose the column.
		/// </summary>
		public DateTime JobDate(int i_dsind)
		{
			return JobDate(i_dsind, null);
		}
        /// <summary>
        /// Precedence: status "C" or type "C" reads forf_dato, then type "P" reads plan_dato, then
        /// an executed job or type "U" reads pabegynt_dato (plan_dato while it is empty, as for a
        /// job created cancelled), otherwise plan_dato. A "C" job therefore ignores s_type, and
        /// "P" wins over the executed state. The chosen column must hold a date, since
        /// Convert.ToDateTime throws on DBNull.
        /// </summary>
        public DateTime JobDate(int i_dsind, String s_type)
        {
            DateTime dt_datetofind;
            if (s_jobstatus == "C" || s_type == "C")
            {
                dt_datetofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["forf_dato"]);
            }
            else if (s_type == "P")
            {
                dt_datetofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["plan_dato"]);
            }
            else if (IsExecuted() || s_type == "U")
            {
                DataRow dr_job = ds_object.Tables["t24jobb_historikk"].Rows[i_dsind];
                dt_datetofind = Convert.ToDateTime(dr_job["pabegynt_dato"].ToString().Length > 0 ? dr_job["pabegynt_dato"] : dr_job["plan_dato"]);
            }
            else
            {
                dt_datetofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[i_dsind]["plan_dato"]);
            }
            return dt_datetofind.Date;
        }

		/// <summary>
		/// Inclusive count of calendar days from JobDate() to JobEndDate(), or 0 when no object is
		/// loaded.
		/// </summary>
		public int JobDuration
		{
			get
			{	
				if (ObjectFound)  
				{	
					// Example: start on the 3rd and end on the 5th give 2 + 1 = 3. For an executed
					// job without status "C" both ends read pabegynt_dato, so the result is 1; a
					// non-executed job with no ferdig_dato ends at DateTime.MinValue and yields a
					// large negative count.
					return (int)(JobEndDate().Date - JobDate().Date).TotalDays + 1;
				}
				return 0;
			}
		}

        /// <summary>
        /// Keeps ferdig_dato and varighet of row 0 consistent for jobs not yet executed; executed
        /// jobs are left untouched.
        /// </summary>
        public void SetJobDuration()
        {
            if (!IsExecuted())
            {
                System.DateTime dt_endtofind;
                dt_endtofind = new DateTime();

                int iDuration = 0;
                // An empty ferdig_dato leaves dt_endtofind at DateTime.MinValue and an empty
                // varighet leaves iDuration at 0; the Year > 1900 test below treats MinValue as no
                // end date.
                if (ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"].ToString().Length > 0)
                {
                    dt_endtofind = Convert.ToDateTime(ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"]);
                }
                if (ds_object.Tables["t24jobb_historikk"].Rows[0]["varighet"].ToString().Length > 0)
                {
                    iDuration = cFunctions.ObjectIdToInt(ds_object.Tables["t24jobb_historikk"].Rows[0]["varighet"]);
                }
                if (dt_endtofind.Year > 1900)
                {
                    // A valid end on or after the start date wins: varighet is recalculated from
                    // the two dates by cFunctions.FindActualJobDuration.
                    if (dt_endtofind.Date >= JobDate())
                    {
                        ds_object.Tables["t24jobb_historikk"].Rows[0]["varighet"] = cFunctions.FindActualJobDuration(JobDate(0), dt_endtofind);
                    }
                    else
                    {
                        // An end before the start is replaced by one computed from varighet.
                        // Example: varighet 3 moves ferdig_dato to JobDate() plus
                        // FindTotalJobDuration(2, JobDate()) days.
                        if (iDuration > 1)
                        {
                            ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"] = JobDate().AddDays(cFunctions.FindTotalJobDuration(iDuration - 1, JobDate()));
                        }
                        else
                        {
                            // A duration of 0 or 1 collapses the job to one day: end equals start
                            // and varighet becomes 1.
                            ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"] = JobDate();
                            ds_object.Tables["t24jobb_historikk"].Rows[0]["varighet"] = 1;
                        }
                    }
                }
                else
                {
                    // Same rebuild from varighet when there is no usable end date at all.
                    if (iDuration > 1)
                    {
                        ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"] = JobDate().AddDays(cFunctions.FindTotalJobDuration(iDuration - 1, JobDate()));
                    }
                    else
                    {
                        ds_object.Tables["t24jobb_historikk"].Rows[0]["ferdig_dato"] = JobDate();
                        ds_object.Tables["t24jobb_historikk"].Rows[0]["varighet"] = 1;
                    }
                }
            }

        }


        /// <summary>
        /// True only when the ForceSJAForEachJob parameter is exactly "J". The value is read once
        /// and cached in the static field for all instances; if the lookup yields null the cache
        /// stays empty and the next call reads it again.
        /// </summary>
        public static bool ForceSJA
        {
            get
            {
                if (s_forcesja == null)
                {
                    s_forcesja = NordeNia.cStartData.GetJTParameter("ForceSJAForEachJob");
                }
                if (s_forcesja == "J")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Select over t24jobb_historikk with the shared column list and no where clause; callers
        /// must add any filter.
        /// </summary>
        public static String JobSelect
        {
            get
            {
                return "select " + JobFields + " from t24jobb_historikk";
            }
        }

        /// <summary>
        /// The getter derives the value from CanBeShown(): any result other than "OK" gives true.
        /// </summary>
        public bool FromDefectCorrected
        {
            get
            {
                if (CanBeShown() != "OK")
                {
                    return true;
                }
                return false;
            }
            set
            {
                b_defcorr = value;
            }
        }

        /// <summary>
        /// Prepares the delete command on activeconn, removing rows by objectid through one
        /// positional "?" parameter. Any exception is swallowed, so a failure is not reported to
        /// the caller.
        /// </summary>
        private void SetJob_DeleteCommand()
        {
            try
            {
                String SQL = "Delete from t24jobb_historikk where objectid = ?";
                activeconn.NewDeleteCommand(SQL);

                // Declared as int with size 0, matching the integer objectid used in the where
                // clause.
                activeconn.NewParameter("Delete", "objectid", "int", 0);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Prepares the insert command for a full t24jobb_historikk row. The "?" placeholders bind
        /// by position, so the NewParameter calls must follow the column list exactly; adding a
        /// column means adding it to the list, adding one "?" and adding a NewParameter call at the
        /// same position. Exceptions are swallowed as in SetJob_DeleteCommand.
        /// </summary>
        private void SetJob_InsertCommand()
        {
            try
            {
                // The timestamp column name comes from cStartData.timestampfieldname and is
                // spliced into the SQL text, right after longitude.
                String SQL = "Insert into t24jobb_historikk (objid, parent_code,objectid, jobbspes_k, jobbordre, navn, status_k, systemstatus,status_id, bestilling, statusdato, forf_dato, plan_dato,pabegynt_dato, utfor_id, varighet, sikkerhet, prioritet,nedetid, ned_enh, reptid, rep_enh, altjobb_k,ansvarlig, jobbkat_k, ansv_utf, utf_avd, ansv_utforelse, prosjekt_k,arsak_k, omstendig_k, ordre_id, rapp_id, rapp_dato, endret_av,endret_dato, uts_id, uts_tid, ekst_kode, slutt_dato, frist_ferdig_dato, startet_dato,jobspes_t_format, tekst_format, hms_tekst_format, ferdig_dato,best_id, opprettet_av, opprettet_dato, kvittert_tekst, js_objectid,oppgliste, tilstkontr, sja, sja_id, sja_endret_dato, sja_endret_id, sja_godkjent,sja_godkjent_av, sja_godkjent_dato, sja_godkjent_id, sja_kommentar, sja_deltakere,ordre_dato, best_dato, systemstatusdato, aktivitetstype, konto, kontoansvarlig, firma_kontoansvarlig, kostnadssted, egenskap1, egenskap2, egenskap3, egenskap4, komp_fabrikat, komp_type_bet, komp_serienr, komp_navn, epost_id, epost_dato, huskeliste, leder_sikk, historikk, kategori, mobile_id, extequippath, bim_id, latitude, longitude, " + NordeNia.cStartData.timestampfieldname + ", sikkerhet_k, nis_file, workflow_id, lev_k, kontr_dato, tiltak_id, mwotask_code) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(SQL);

                // Each call gives the column name, a database type and a size that is 0 for int,
                // date and double parameters and a positive length for every varchar2 one.
                activeconn.NewParameter("Insert", "objid", "int", 0);
                activeconn.NewParameter("Insert", "parent_code", "varchar2", 4000);
                activeconn.NewParameter("Insert", "objectid", "int", 0);
                activeconn.NewParameter("Insert", "jobbspes_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "jobbordre", "int", 0);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "status_k", "varchar2", 1);
                activeconn.NewParameter("Insert", "systemstatus", "varchar2", 1);
                activeconn.NewParameter("Insert", "status_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "bestilling", "varchar2", 1);
                activeconn.NewParameter("Insert", "statusdato", "date", 0);
                activeconn.NewParameter("Insert", "forf_dato", "date", 0);
                activeconn.NewParameter("Insert", "plan_dato", "date", 0);
                activeconn.NewParameter("Insert", "pabegynt_dato", "date", 0);
                activeconn.NewParameter("Insert", "utfor_id", "varchar2", 255);
                activeconn.NewParameter("Insert", "varighet", "int", 0);
                activeconn.NewParameter("Insert", "sikkerhet", "varchar2", 10);
                activeconn.NewParameter("Insert", "prioritet", "varchar2", 2);
                activeconn.NewParameter("Insert", "nedetid", "double", 0);
                activeconn.NewParameter("Insert", "ned_enh", "varchar2", 2);
                activeconn.NewParameter("Insert", "reptid", "double", 0);
                activeconn.NewParameter("Insert", "rep_enh", "varchar2", 2);
                activeconn.NewParameter("Insert", "altjobb_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "ansvarlig", "varchar2", 255);
                activeconn.NewParameter("Insert", "jobbkat_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "ansv_utf", "varchar2", 255);
                activeconn.NewParameter("Insert", "utf_avd", "varchar2", 10);
                activeconn.NewParameter("Insert", "ansv_utforelse", "varchar2", 255);
                activeconn.NewParameter("Insert", "prosjekt_k", "varchar2", 18);
                activeconn.NewParameter("Insert", "arsak_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "omstendig_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "ordre_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "rapp_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "rapp_dato", "date", 0);
                activeconn.NewParameter("Insert", "endret_av", "varchar2", 10);
                activeconn.NewParameter("Insert", "endret_dato", "date", 0);
                activeconn.NewParameter("Insert", "uts_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "uts_tid", "date", 0);
                activeconn.NewParameter("Insert", "ekst_kode", "varchar2", 1);
                activeconn.NewParameter("Insert", "slutt_dato", "date", 0);
                activeconn.NewParameter("Insert", "frist_ferdig_dato", "date", 0);
                activeconn.NewParameter("Insert", "startet_dato", "date", 0);
                activeconn.NewParameter("Insert", "jobspes_t_format", "varchar2", 10);
                activeconn.NewParameter("Insert", "tekst_format", "varchar2", 10);
                activeconn.NewParameter("Insert", "hms_tekst_format", "varchar2", 10);
                activeconn.NewParameter("Insert", "ferdig_dato", "date", 0);
                activeconn.NewParameter("Insert", "best_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "opprettet_av", "varchar2", 10);
                activeconn.NewParameter("Insert", "opprettet_dato", "date", 0);
                activeconn.NewParameter("Insert", "kvittert_tekst", "varchar2", 4000);
                activeconn.NewParameter("Insert", "js_objectid", "int", 0);
                activeconn.NewParameter("Insert", "oppgliste", "varchar2", 1);
                activeconn.NewParameter("Insert", "tilstkontr", "varchar2", 1);
                activeconn.NewParameter("Insert", "sja", "varchar2", 1);
                activeconn.NewParameter("Insert", "sja_id", "varchar2", 255);
                activeconn.NewParameter("Insert", "sja_endret_dato", "date", 0);
                activeconn.NewParameter("Insert", "sja_endret_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "sja_godkjent", "varchar2", 1);
                activeconn.NewParameter("Insert", "sja_godkjent_av", "varchar2", 255);
                activeconn.NewParameter("Insert", "sja_godkjent_dato", "date", 0);
                activeconn.NewParameter("Insert", "sja_godkjent_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "sja_kommentar", "varchar2", 4000);
                activeconn.NewParameter("Insert", "sja_deltakere", "varchar2", 2000);
                activeconn.NewParameter("Insert", "ordre_dato", "date", 0);
                activeconn.NewParameter("Insert", "best_dato", "date", 0);
                activeconn.NewParameter("Insert", "systemstatusdato", "date", 0);
                activeconn.NewParameter("Insert", "aktivitetstype", "varchar2", 10);
                activeconn.NewParameter("Insert", "konto", "varchar2", 30);
                activeconn.NewParameter("Insert", "kontoansvarlig", "varchar2", 10);
                activeconn.NewParameter("Insert", "firma_kontoansvarlig", "varchar2", 30);
                activeconn.NewParameter("Insert", "kostnadssted", "varchar2", 30);
                activeconn.NewParameter("Insert", "egenskap1", "varchar2", 30);
                activeconn.NewParameter("Insert", "egenskap2", "varchar2", 30);
                activeconn.NewParameter("Insert", "egenskap3", "varchar2", 30);
                activeconn.NewParameter("Insert", "egenskap4", "varchar2", 30);
                activeconn.NewParameter("Insert", "komp_fabrikat", "varchar2", 255);
                activeconn.NewParameter("Insert", "komp_type_bet", "varchar2", 255);
                activeconn.NewParameter("Insert", "komp_serienr", "varchar2", 255);
                activeconn.NewParameter("Insert", "komp_navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "epost_id", "varchar2", 10);
                activeconn.NewParameter("Insert", "epost_dato", "date", 0);
                activeconn.NewParameter("Insert", "huskeliste", "varchar2", 1900);
                activeconn.NewParameter("Insert", "leder_sikk", "varchar2", 255);
                activeconn.NewParameter("Insert", "historikk", "varchar2", 4000);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
                activeconn.NewParameter("Insert", "mobile_id", "varchar2", 60);
                activeconn.NewParameter("Insert", "extequippath", "varchar2", 2000);
                activeconn.NewParameter("Insert", "bim_id", "varchar2", 60);
                activeconn.NewParameter("Insert", "latitude", "double", 0);
                activeconn.NewParameter("Insert", "longitude", "double", 0);
                // Same configurable timestamp column as in the SQL text, kept at the same position
                // after longitude.
                activeconn.NewParameter("Insert", NordeNia.cStartData.timestampfieldname, "varchar2", 30);
                activeconn.NewParameter("Insert", "sikkerhet_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "nis_file", "varchar2", 1);
                activeconn.NewParameter("Insert", "workflow_id", "int", 0);
                activeconn.NewParameter("Insert", "lev_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "kontr_dato", "date", 0);
                activeconn.NewParameter("Insert", "tiltak_id", "int", 0);
                activeconn.NewParameter("Insert", "mwotask_code", "varchar2", 30);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
