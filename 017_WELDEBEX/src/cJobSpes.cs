/*
 * Loads, edits, saves, copies and schedules t29jobb_spesifikasjon rows together with their child
 * rows (resources, documents, images, conditions, technical requirements, relations, notices). An
 * instance keeps all of this in the inherited ds_object DataSet. CreateDataSet builds empty tables
 * linked on objectid, GetJSData fills them for one record, callers edit rows in place, and Save
 * writes deletes, then updates, then inserts through activeconn and regenerates the job plan.
 * Static helpers work directly on a connection: they derive due dates, build js_taskproc_code from
 * std_taskproc_det and t270jobb_det, and rebuild t100jobbplan. Many methods return a message other
 * than OK instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using JTDBConn;
using NordeNia;
using JTUserMessage;
using JobPlanGeneration.Controller;

namespace WELDEBEX
{
	public partial class cJobSpes : cObject
	{
		
    
		private string s_eventtype;
		private bool b_updateclob = false;
		private string s_clob_hms_tekst;
		private string s_clob_tekst;
		private string s_clob_jobspes_t;
		/// <summary>
		/// Save writes this value into jobbspes_k of an added row whose jobbspes_k is still empty,
		/// just before the insert.
		/// </summary>
		private string s_newjobspescode;
		private DataRow jobspesrow = null;
		/// <summary>
		/// SetInitData sets this case id when the record is started from a MOTTAK node. When it is
		/// non-empty after a successful save, Save sets that t142mottak row to status W and links
		/// it to the saved objectid.
		/// </summary>
		private string s_fromcaseid = "";
		private string s_fromtiltid = "";
		/// <summary>
		/// True while CopyJobSpec builds a revision on the target instance. While it is true, Save
		/// skips the check that rejects a second record with the same objid and jobbspes_k, so a
		/// revision can coexist with the record it replaces.
		/// </summary>
		private bool b_creating_revision = false;
		/// <summary>
		/// The t29jobb_spesifikasjon table inside ds_object. CreateDataSet stores it here so
		/// NewObject can create and add rows without looking the table up by name.
		/// </summary>
		private DataTable jobspestable = null;

		/// <summary>
		/// GetStatistics fills these counters and dates, and the read-only properties further down
		/// expose them. Until it runs, the counters are 0, the dates are DateTime.MinValue and
		/// b_nextdateexists is false, so callers should check NextDateExists before trusting
		/// NextDueJob.
		/// </summary>
		private int i_no_exec = 0;
		private int i_no_notexec = 0;
		private int i_no_plan = 0;
		private DateTime next_due_job;
		private DateTime last_exec_job;
		private bool b_nextdateexists = false;
		/// <summary>
		/// Read from the AllResourcesInOneList parameter when the instance is created. When true,
		/// GetJSData puts all resource rows into the single t186ant_js_ressurser table. When false,
		/// it splits them by restype into the _p, _r, _d, _e, _v and _s tables. CreateDataSet
		/// prepares both layouts, so the flag only decides which tables get rows.
		/// </summary>
		private bool b_allresinonelist = cStartData.GetJTParameterBool("AllResourcesInOneList");

		/// <summary>
		/// When true, which is the default, the delete pass of Save removes t168rcm_jobb rows
		/// first, before any other child table.
		/// </summary>
		private bool b_delrcmrel = true;

		/// <summary>
		/// Leaves activeconn and ds_object unset. The constructors below that chain to this one
		/// assign both themselves.
		/// </summary>
		public cJobSpes()
		{
		}

		/// <summary>
		/// Builds the empty schema without loading a record. GetNextDueDateForJS uses this form and
		/// then calls GetJSData with b_detail false, so only the specification row gets loaded.
		/// </summary>
		public cJobSpes(cDBConn conn)
		{
			this.activeconn = conn;
			this.CreateDataSet();
		}

		/// <summary>
		/// Prepares an empty instance for category scat at level ilevel, ready for NewObject or for
		/// copied rows. CopyJobSpec and SaveJobSpesList use it to get a blank target whose Save
		/// will insert.
		/// </summary>
		public cJobSpes(cDBConn conn, string scat, int ilevel) : this()
		{
			this.activeconn = conn;
			this.sobjcategory = scat;
			this.i_objectlevel = ilevel;
			this.GetObjectConfig(scat, ilevel);
			this.CreateDataSet();
		}

		/// <summary>
		/// Loads an existing record. CreateDataSet must run before GetData, because GetData fills
		/// tables that must already exist. GetObjectConfig runs last, because GetJSData sets
		/// i_objectlevel to 1 for a found record.
		/// </summary>
		public cJobSpes(cDBConn conn, string s_obj) : this()
		{
			this.activeconn = conn;
			this.CreateDataSet();
			this.GetData(s_obj);
			this.GetObjectConfig(this.sobjcategory, this.i_objectlevel);
		}

		/// <summary>
		/// Column list shared by JobSpesSelect and GetJSData. It ends with a space after tiltak_id,
		/// so the from clause can be appended directly.
		/// </summary>
		public static string JobSpesFields
		{
			get
			{
				return s_jobspesfieldlist;
			}
		}
		/// <summary>
		/// An unfiltered select over the listed columns. GenerateJobs and InsertPlannedJobs append
		/// their own where clause to it.
		/// </summary>
		public static string JobSpesSelect
		{
			get
			{
				return "select " + cJobSpes.JobSpesFields + " from t29jobb_spesifikasjon";
			}
		}
		/// <summary>
		/// Only has an effect if set before GetJSData runs. Changing it afterwards does not move
		/// rows that are already loaded between the combined and the per-restype resource tables.
		/// </summary>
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
		/// <summary>
		/// CopyJobSpec sets this on the new instance before saving it, so the duplicate objid and
		/// jobbspes_k check in Save is skipped for revisions.
		/// </summary>
		public bool CreateRevision
		{
			get
			{
				return b_creating_revision;
			}
			set
			{
				b_creating_revision = value;
			}
		}

		/// <summary>
		/// Builds a multi-line text from the first specification row: job type, job status, the
		/// ansvarlig_person and ansv_utf values, and one line per personnel resource. It returns an
		/// empty string when no object is loaded.
		/// </summary>
		public override string ObjectSummary
		{
			get
			{
				if(this.ObjectFound)
				{
                    DataRow dataRow = this.ds_object.Tables[this.s_objecttablename].Rows[0];
					string text = dataRow["ansvarlig_person"].ToString();
					string text2 = dataRow["ansv_utf"].ToString();
					// The job type text is resolved from the control fields of the row
					// (jobbspes_k, styringstype, tidant_forf, hvatid_forf, omstendig_k1) together
					// with the objectid. The letter B tells the resolver this is a specification
					// and not a job.
					string text3 = cFunctions.WorkOrderControlType(this.activeconn, "B", dataRow["jobbspes_k"].ToString(), dataRow["styringstype"].ToString(), dataRow["tidant_forf"].ToString(), dataRow["hvatid_forf"].ToString(), dataRow["omstendig_k1"].ToString(), cFunctions.ObjectIdToString(dataRow["objectid"]));
					string text4 = "";
					// Reads the combined t186ant_js_ressurser table. GetJSData fills that table
					// only when AllResourcesInOneList is true. Otherwise it stays empty and the
					// summary gets no resource lines, even if the record has personnel.
					foreach(DataRow dataRow2 in this.ds_object.Tables["t186ant_js_ressurser"].Rows)
					{
						// Only restype P rows are listed. Each adds a new line with the resource
						// name, antall and timer, joined by the localized labels for persons,
						// totally and hours.
						if(dataRow2["restype"].ToString() == "P")
						{
							text4 = string.Concat(new string[]
							{
								text4,
								"\r\n",
								cCommonSQL.GetResourceName(this.activeconn, "P", dataRow2["kode"].ToString()),
								":\t ",
								dataRow2["antall"].ToString(),
								" ",
								cJTApplicationText.GetUserMessage("TextPers"),
								" ",
								cJTApplicationText.GetUserMessage("TextTotally"),
								" ",
								dataRow2["timer"].ToString(),
								" ",
								cJTApplicationText.GetUserMessage("TextHours")
							});
						}
					}
					// The status text is looked up for the fixed code B, so it is the same for
					// every specification and does not come from the row.
					string text5 = cCommonSQL.JobStatus(this.activeconn, "B");
					return string.Concat(new string[]
					{
						cJTApplicationText.GetUserMessage("JOBTYPE"),
						": ",
						text3,
						"\r\n",
						cJTApplicationText.GetUserMessage("JOBSTATUS"),
						": ",
						text5,
						"\r\n",
						cJTApplicationText.GetUserMessage("ANSVPERS"),
						": ",
						text,
						"\r\n",
						cJTApplicationText.GetUserMessage("ANSVUTF"),
						": ",
						text2,
						"\r\n",
						text4
					});
				}
				return "";
			}
		}

        /// <summary>
        /// The metric stored for the equipment, including those for the suggested metrics.
        /// </summary>
        /// <param name="metric">The metric to retrieve, i.e. lengde</param>
        /// <returns>If there is a db column that matches the argument, returns it. If not then returns null.</returns>
        public object EquipmentMetrics(string metric)
        {
            DataTable equipmentMetrics = new DataTable();
            // EquipmentObjid goes through SqlId, which throws cDBException for anything that is
            // not a plain signed integer. An empty id therefore fails here, which is why
            // GetDefaultValue checks the id before calling.
            string result = this.activeconn.GetDataTable(ref equipmentMetrics, string.Format("select areal, antall,lengde from utstyr where objid = {0}", SqlId(this.EquipmentObjid)));
            if (result != "OK")
            {
                throw new cDBException(result);
            }
            // Columns.Contains means any name other than areal, antall or lengde gives null. A row
            // that is found may still hold DBNull for the metric, and GetDefaultValue treats that
            // the same as null.
            return (equipmentMetrics.Rows.Count > 0 && equipmentMetrics.Columns.Contains(metric))
                ? equipmentMetrics.Rows[0][metric]
                : null;
        }

		/// <summary>
		/// Registers the delete statement for specification rows, keyed on objectid. Save calls
		/// this right before DeleteFromTable on the specification table. Exceptions while building
		/// the command are caught and dropped, so any problem only shows up in the result of that
		/// table call.
		/// </summary>
		private void SetJobSpes_DeleteCommand()
		{
			try
			{
				string query = "Delete from t29jobb_spesifikasjon where objectid = ?";
				this.activeconn.NewDeleteCommand(query);
				this.activeconn.NewParameter("Delete", "objectid", "int", 0);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Builds the insert statement for every stored column of a specification row. The ?
		/// markers have no names, so the NewParameter calls must follow the same column order as
		/// the SQL text. The last argument is the size, with 0 used for int and date columns.
		/// </summary>
		private void SetJobSpes_InsertCommand()
		{
			try
			{
				// The timestamp column name comes from cStartData.timestampfieldname. It is
				// spliced into the SQL text and registered as a parameter under the same name, so
				// the DataTable column must use that name as well, as JobSpesDataSet does.
				string query = "insert into t29jobb_spesifikasjon (objid,jobbspes_k, forfdato, s_forfdato, ovskrift, styringstype, tidant, tidant_enh, tidant_forf, hvatid_forf, varsel_jn, flytt_jn, omstendig_k1, jobbkat_k, arsak_k, ansvarlig_person, prosjekt_k, huskeliste, varighet, nedetid, ned_enh, opprettet_av, opprettet_dato, endret_av, endret_dato, prioritet, utf_avd, oppgliste, tilstkontr, sja, sja_id, sja_endret_dato, sja_endret_id, sja_kommentar, sja_sist_godkjent, altjobb_k, ansv_utf, objectid, aktivitetstype, konto, kontoansvarlig, firma_kontoansvarlig, kostnadssted, egenskap1, egenskap2, egenskap3, egenskap4, neste_forf_endret, neste_forf_endret_av, neste_forf_endret_dato, mwoprocclass_code, mwoprocplan_code, mwoweekplan_code, taskproc_code, js_taskproc_code, blokker_stdupd, sesong_start_dag, sesong_start_mnd, sesong_slutt_dag, sesong_slutt_mnd, recurrenceinfo, mandag, tirsdag, onsdag, torsdag, fredag, lordag, sondag, ukeimnd, dagnr, perioditet, mnd, recurr_type, godkjent, godkjent_av, godkjent_dato, startdate, enddate, noofoccur, endtype, revisjon, erstattet_av, masterjs, tekst_format, hms_tekst_format, kategori, frist_ferdig, historikk, kommentar, " + cStartData.timestampfieldname + ", sikkerhet_k, parkert, ikke_gen_jobber, parent_code, extequippath, bim_id, tiltak_id, ansv_utforelse) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
				this.activeconn.NewInsertCommand(query);
				// Each parameter name matches a column name of the table built by JobSpesDataSet.
				// That shared name is what links each value in a row to its marker in the
				// statement.
				this.activeconn.NewParameter("Insert", "objid", "int", 0);
				this.activeconn.NewParameter("Insert", "jobbspes_k", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "forfdato", "date", 0);
				this.activeconn.NewParameter("Insert", "s_forfdato", "date", 0);
				this.activeconn.NewParameter("Insert", "ovskrift", "varchar2", 255);
				this.activeconn.NewParameter("Insert", "styringstype", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "tidant", "int", 0);
				this.activeconn.NewParameter("Insert", "tidant_enh", "varchar2", 3);
				this.activeconn.NewParameter("Insert", "tidant_forf", "int", 0);
				this.activeconn.NewParameter("Insert", "hvatid_forf", "varchar2", 3);
				this.activeconn.NewParameter("Insert", "varsel_jn", "varchar2", 3);
				this.activeconn.NewParameter("Insert", "flytt_jn", "varchar2", 3);
				this.activeconn.NewParameter("Insert", "omstendig_k1", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "jobbkat_k", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "arsak_k", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "ansvarlig_person", "varchar2", 255);
				this.activeconn.NewParameter("Insert", "prosjekt_k", "varchar2", 18);
				this.activeconn.NewParameter("Insert", "huskeliste", "varchar2", 1900);
				this.activeconn.NewParameter("Insert", "varighet", "int", 0);
				this.activeconn.NewParameter("Insert", "nedetid", "int", 0);
				this.activeconn.NewParameter("Insert", "ned_enh", "varchar2", 2);
				this.activeconn.NewParameter("Insert", "opprettet_av", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "opprettet_dato", "date", 0);
				this.activeconn.NewParameter("Insert", "endret_av", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "endret_dato", "date", 0);
				this.activeconn.NewParameter("Insert", "prioritet", "varchar2", 2);
				this.activeconn.NewParameter("Insert", "utf_avd", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "oppgliste", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "tilstkontr", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "sja", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "sja_id", "varchar2", 255);
				this.activeconn.NewParameter("Insert", "sja_endret_dato", "date", 0);
				this.activeconn.NewParameter("Insert", "sja_endret_id", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "sja_kommentar", "varchar2", 4000);
				this.activeconn.NewParameter("Insert", "sja_sist_godkjent", "varchar2", 255);
				this.activeconn.NewParameter("Insert", "altjobb_k", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "ansv_utf", "varchar2", 255);
				this.activeconn.NewParameter("Insert", "objectid", "int", 0);
				this.activeconn.NewParameter("Insert", "aktivitetstype", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "konto", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "kontoansvarlig", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "firma_kontoansvarlig", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "kostnadssted", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "egenskap1", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "egenskap2", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "egenskap3", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "egenskap4", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "neste_forf_endret", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "neste_forf_endret_av", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "neste_forf_endret_dato", "date", 70);
				this.activeconn.NewParameter("Insert", "mwoprocclass_code", "varchar2", 60);
				this.activeconn.NewParameter("Insert", "mwoprocplan_code", "varchar2", 60);
				this.activeconn.NewParameter("Insert", "mwoweekplan_code", "varchar2", 60);

				this.activeconn.NewParameter("Insert", "taskproc_code", "varchar2", 30);

				this.activeconn.NewParameter("Insert", "js_taskproc_code", "varchar2", 30);
				this.activeconn.NewParameter("Insert", "blokker_stdupd", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "sesong_start_dag", "int", 0);
				this.activeconn.NewParameter("Insert", "sesong_start_mnd", "int", 0);
				this.activeconn.NewParameter("Insert", "sesong_slutt_dag", "int", 0);
				this.activeconn.NewParameter("Insert", "sesong_slutt_mnd", "int", 0);
				this.activeconn.NewParameter("Insert", "recurrenceinfo", "varchar2", 60);
				this.activeconn.NewParameter("Insert", "mandag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "tirsdag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "onsdag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "torsdag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "fredag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "lordag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "sondag", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "ukeimnd", "int", 0);
				this.activeconn.NewParameter("Insert", "dagnr", "int", 0);
				this.activeconn.NewParameter("Insert", "perioditet", "int", 0);
				this.activeconn.NewParameter("Insert", "mnd", "int", 0);
				this.activeconn.NewParameter("Insert", "recurr_type", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "godkjent", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "godkjent_av", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "godkjent_dato", "date", 0);
				this.activeconn.NewParameter("Insert", "startdate", "date", 0);
				this.activeconn.NewParameter("Insert", "enddate", "date", 0);
				this.activeconn.NewParameter("Insert", "noofoccur", "int", 0);
				this.activeconn.NewParameter("Insert", "endtype", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "revisjon", "int", 0);
				this.activeconn.NewParameter("Insert", "erstattet_av", "int", 0);
				this.activeconn.NewParameter("Insert", "masterjs", "int", 0);
				this.activeconn.NewParameter("Insert", "tekst_format", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "hms_tekst_format", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "frist_ferdig", "int", 0);
				this.activeconn.NewParameter("Insert", "historikk", "varchar2", 4000);
				this.activeconn.NewParameter("Insert", "kommentar", "varchar2", 4000);
				this.activeconn.NewParameter("Insert", cStartData.timestampfieldname, "varchar2", 30);
				this.activeconn.NewParameter("Insert", "sikkerhet_k", "varchar2", 10);
				this.activeconn.NewParameter("Insert", "parkert", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "ikke_gen_jobber", "varchar2", 1);
				this.activeconn.NewParameter("Insert", "parent_code", "varchar2", 4000);
				this.activeconn.NewParameter("Insert", "extequippath", "varchar2", 2000);
				this.activeconn.NewParameter("Insert", "bim_id", "varchar2", 60);
				this.activeconn.NewParameter("Insert", "tiltak_id", "int", 0);
				this.activeconn.NewParameter("Insert", "ansv_utforelse", "varchar2", 255);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Updates every stored column of a row. The where clause checks both objectid and the
		/// timestamp column, so a row whose stored timestamp no longer equals the value bound there
		/// is not updated. Like the other command builders, it drops exceptions and leaves failures
		/// to the UpdateTable call that follows.
		/// </summary>
		private void SetJobSpes_UpdateCommand()
		{
			try
			{
				string query = "Update t29jobb_spesifikasjon set objid = ?, jobbspes_k = ?, forfdato = ?, s_forfdato = ?, ovskrift = ?, styringstype = ?, tidant = ?, tidant_enh = ?, tidant_forf = ?, hvatid_forf = ?, varsel_jn = ?, flytt_jn = ?, omstendig_k1 = ?, jobbkat_k = ?, arsak_k = ?, ansvarlig_person = ?, prosjekt_k = ?, huskeliste = ?, varighet = ?, nedetid = ?, ned_enh = ?, opprettet_av = ?, opprettet_dato = ?, endret_av = ?, endret_dato = ?, prioritet = ?, utf_avd = ?, oppgliste = ?, tilstkontr = ?, sja = ?, sja_id = ?, sja_endret_dato = ?, sja_endret_id = ?, sja_kommentar = ?, sja_sist_godkjent = ?, altjobb_k = ?, ansv_utf = ?, objectid = ?, aktivitetstype = ?, konto = ?, kontoansvarlig = ?, firma_kontoansvarlig = ?, kostnadssted = ?, egenskap1 = ?, egenskap2 = ?, egenskap3 = ?, egenskap4 = ?, neste_forf_endret = ?, neste_forf_endret_av = ?, neste_forf_endret_dato = ?, mwoprocclass_code = ?, mwoprocplan_code = ?, mwoweekplan_code = ?, taskproc_code = ?, js_taskproc_code = ?, blokker_stdupd = ?, sesong_start_dag = ?, sesong_start_mnd = ?, sesong_slutt_dag = ?, sesong_slutt_mnd = ?, recurrenceinfo = ?, mandag = ?, tirsdag = ?, onsdag = ?, torsdag = ?, fredag = ?, lordag = ?, sondag = ?, ukeimnd = ?, dagnr = ?, perioditet = ?, mnd = ?, recurr_type = ?, godkjent = ?, godkjent_av = ?, godkjent_dato = ?, startdate = ?, enddate = ?, noofoccur = ?, endtype = ?, revisjon = ?, erstattet_av = ?, masterjs = ?, tekst_format = ?, hms_tekst_format = ?, kategori = ?, frist_ferdig = ?, historikk = ?, kommentar = ?, " + cStartData.timestampfieldname + " = ?, sikkerhet_k = ?, parkert = ?, ikke_gen_jobber = ?, parent_code = ?, extequippath = ?, bim_id = ?, tiltak_id = ?, ansv_utforelse = ? where objectid = ? and " + cStartData.timestampfieldname + " = ?";
				this.activeconn.NewUpdateCommand(query);
				this.activeconn.NewParameter("Update", "objid", "int", 0);
				this.activeconn.NewParameter("Update", "jobbspes_k", "varchar2", 30);
				this.activeconn.NewParameter("Update", "forfdato", "date", 0);
				this.activeconn.NewParameter("Update", "s_forfdato", "date", 0);
				this.activeconn.NewParameter("Update", "ovskrift", "varchar2", 255);
				this.activeconn.NewParameter("Update", "styringstype", "varchar2", 1);
				this.activeconn.NewParameter("Update", "tidant", "int", 0);
				this.activeconn.NewParameter("Update", "tidant_enh", "varchar2", 3);
				this.activeconn.NewParameter("Update", "tidant_forf", "int", 0);
				this.activeconn.NewParameter("Update", "hvatid_forf", "varchar2", 3);
				this.activeconn.NewParameter("Update", "varsel_jn", "varchar2", 3);
				this.activeconn.NewParameter("Update", "flytt_jn", "varchar2", 3);
				this.activeconn.NewParameter("Update", "omstendig_k1", "varchar2", 10);
				this.activeconn.NewParameter("Update", "jobbkat_k", "varchar2", 10);
				this.activeconn.NewParameter("Update", "arsak_k", "varchar2", 10);
				this.activeconn.NewParameter("Update", "ansvarlig_person", "varchar2", 255);
				this.activeconn.NewParameter("Update", "prosjekt_k", "varchar2", 18);
				this.activeconn.NewParameter("Update", "huskeliste", "varchar2", 1900);
				this.activeconn.NewParameter("Update", "varighet", "int", 0);
				this.activeconn.NewParameter("Update", "nedetid", "int", 0);
				this.activeconn.NewParameter("Update", "ned_enh", "varchar2", 2);
				this.activeconn.NewParameter("Update", "opprettet_av", "varchar2", 10);
				this.activeconn.NewParameter("Update", "opprettet_dato", "date", 0);
				this.activeconn.NewParameter("Update", "endret_av", "varchar2", 10);
				this.activeconn.NewParameter("Update", "endret_dato", "date", 0);
				this.activeconn.NewParameter("Update", "prioritet", "varchar2", 2);
				this.activeconn.NewParameter("Update", "utf_avd", "varchar2", 10);
				this.activeconn.NewParameter("Update", "oppgliste", "varchar2", 1);
				this.activeconn.NewParameter("Update", "tilstkontr", "varchar2", 1);
				this.activeconn.NewParameter("Update", "sja", "varchar2", 1);
				this.activeconn.NewParameter("Update", "sja_id", "varchar2", 255);
				this.activeconn.NewParameter("Update", "sja_endret_dato", "date", 0);
				this.activeconn.NewParameter("Update", "sja_endret_id", "varchar2", 10);
				this.activeconn.NewParameter("Update", "sja_kommentar", "varchar2", 4000);
				this.activeconn.NewParameter("Update", "sja_sist_godkjent", "varchar2", 255);
				this.activeconn.NewParameter("Update", "altjobb_k", "varchar2", 30);
				this.activeconn.NewParameter("Update", "ansv_utf", "varchar2", 255);
				// objectid and the timestamp are registered twice. They appear here in the set
				// list with NewParameterNew, and again at the end with NewParameterOld for the two
				// where-clause markers, so a value can be written and matched in the same
				// statement.
				this.activeconn.NewParameterNew("Update", "objectid", "int", 0);
				this.activeconn.NewParameter("Update", "aktivitetstype", "varchar2", 10);
				this.activeconn.NewParameter("Update", "konto", "varchar2", 30);
				this.activeconn.NewParameter("Update", "kontoansvarlig", "varchar2", 10);
				this.activeconn.NewParameter("Update", "firma_kontoansvarlig", "varchar2", 30);
				this.activeconn.NewParameter("Update", "kostnadssted", "varchar2", 30);
				this.activeconn.NewParameter("Update", "egenskap1", "varchar2", 30);
				this.activeconn.NewParameter("Update", "egenskap2", "varchar2", 30);
				this.activeconn.NewParameter("Update", "egenskap3", "varchar2", 30);
				this.activeconn.NewParameter("Update", "egenskap4", "varchar2", 30);
				this.activeconn.NewParameter("Update", "neste_forf_endret", "varchar2", 1);
				this.activeconn.NewParameter("Update", "neste_forf_endret_av", "varchar2", 10);
				this.activeconn.NewParameter("Update", "neste_forf_endret_dato", "date", 0);
				this.activeconn.NewParameter("Update", "mwoprocclass_code", "varchar2", 60);
				this.activeconn.NewParameter("Update", "mwoprocplan_code", "varchar2", 60);
				this.activeconn.NewParameter("Update", "mwoweekplan_code", "varchar2", 60);

				this.activeconn.NewParameter("Update", "taskproc_code", "varchar2", 30);

				this.activeconn.NewParameter("Update", "js_taskproc_code", "varchar2", 30);
				this.activeconn.NewParameter("Update", "blokker_stdupd", "varchar2", 1);
				this.activeconn.NewParameter("Update", "sesong_start_dag", "int", 0);
				this.activeconn.NewParameter("Update", "sesong_start_mnd", "int", 0);
				this.activeconn.NewParameter("Update", "sesong_slutt_dag", "int", 0);
				this.activeconn.NewParameter("Update", "sesong_slutt_mnd", "int", 0);
				this.activeconn.NewParameter("Update", "recurrenceinfo", "varchar2", 60);
				this.activeconn.NewParameter("Update", "mandag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "tirsdag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "onsdag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "torsdag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "fredag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "lordag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "sondag", "varchar2", 1);
				this.activeconn.NewParameter("Update", "ukeimnd", "int", 0);
				this.activeconn.NewParameter("Update", "dagnr", "int", 0);
				this.activeconn.NewParameter("Update", "perioditet", "int", 0);
				this.activeconn.NewParameter("Update", "mnd", "int", 0);
				this.activeconn.NewParameter("Update", "recurr_type", "varchar2", 10);
				this.activeconn.NewParameter("Update", "godkjent", "varchar2", 1);
				this.activeconn.NewParameter("Update", "godkjent_av", "varchar2", 10);
				this.activeconn.NewParameter("Update", "godkjent_dato", "date", 0);
				this.activeconn.NewParameter("Update", "startdate", "date", 0);
				this.activeconn.NewParameter("Update", "enddate", "date", 0);
				this.activeconn.NewParameter("Update", "noofoccur", "int", 0);
				this.activeconn.NewParameter("Update", "endtype", "varchar2", 10);
				this.activeconn.NewParameter("Update", "revisjon", "int", 0);
				this.activeconn.NewParameter("Update", "erstattet_av", "int", 0);
				this.activeconn.NewParameter("Update", "masterjs", "int", 0);
				this.activeconn.NewParameter("Update", "tekst_format", "varchar2", 10);
				this.activeconn.NewParameter("Update", "hms_tekst_format", "varchar2", 10);
				this.activeconn.NewParameter("Update", "kategori", "varchar2", 10);
				this.activeconn.NewParameter("Update", "frist_ferdig", "int", 0);
				this.activeconn.NewParameter("Update", "historikk", "varchar2", 4000);
				this.activeconn.NewParameter("Update", "kommentar", "varchar2", 4000);
				this.activeconn.NewParameterNew("Update", cStartData.timestampfieldname, "varchar2", 30);
				this.activeconn.NewParameter("Update", "sikkerhet_k", "varchar2", 30);
				this.activeconn.NewParameter("Update", "parkert", "varchar2", 1);
				this.activeconn.NewParameter("Update", "ikke_gen_jobber", "varchar2", 1);
				this.activeconn.NewParameter("Update", "parent_code", "varchar2", 4000);
				this.activeconn.NewParameter("Update", "extequippath", "varchar2", 2000);
				this.activeconn.NewParameter("Update", "bim_id", "varchar2", 60);
				this.activeconn.NewParameter("Update", "tiltak_id", "int", 0);
				this.activeconn.NewParameter("Update", "ansv_utforelse", "varchar2", 255);
				// These two bind the markers in the where clause. Save writes a fresh JTTicks
				// value into the timestamp column before UpdateTable, so the set list and the
				// where clause take their values from these separate bindings.
				this.activeconn.NewParameterOld("Update", "objectid", "int", 0);
				this.activeconn.NewParameterOld("Update", cStartData.timestampfieldname, "varchar2", 30);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// A narrow update used by SaveNextDue. It writes only forfdato, s_forfdato and the three
		/// neste_forf_endret fields, behind the same objectid and timestamp guard as the full
		/// update. The timestamp itself is not rewritten by this statement.
		/// </summary>
		private void SetJobSpes_UpdateDueDateCommand()
		{
			try
			{
				string query = "Update t29jobb_spesifikasjon set forfdato = ?, s_forfdato = ?, neste_forf_endret = ?, neste_forf_endret_av = ?, neste_forf_endret_dato = ? where objectid = ? and " + cStartData.timestampfieldname + " = ?";
				this.activeconn.NewUpdateCommand(query);
				this.activeconn.NewParameter("Update", "forfdato", "date", 0);
				this.activeconn.NewParameter("Update", "s_forfdato", "date", 0);
				this.activeconn.NewParameter("Update", "neste_forf_endret", "varchar2", 1);
				this.activeconn.NewParameter("Update", "neste_forf_endret_av", "varchar2", 10);
				this.activeconn.NewParameter("Update", "neste_forf_endret_dato", "date", 0);
				this.activeconn.NewParameterOld("Update", "objectid", "int", 0);
				this.activeconn.NewParameterOld("Update", cStartData.timestampfieldname, "varchar2", 30);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Builds an empty DataSet holding one t29jobb_spesifikasjon table. Its columns follow the
		/// order of the insert and update parameters, and their types are what rows carry before
		/// they reach the database. It returns null if any column cannot be added.
		/// </summary>
		public DataSet JobSpesDataSet()
		{
			DataSet dataSet;
			try
			{
				dataSet = new DataSet();
				DataTable dataTable = new DataTable("t29jobb_spesifikasjon");
				dataTable.Columns.Add(new DataColumn("objid", typeof(int)));
				dataTable.Columns.Add(new DataColumn("jobbspes_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("forfdato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("s_forfdato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("ovskrift", typeof(string)));
				dataTable.Columns.Add(new DataColumn("styringstype", typeof(string)));
				dataTable.Columns.Add(new DataColumn("tidant", typeof(int)));
				dataTable.Columns.Add(new DataColumn("tidant_enh", typeof(string)));
				dataTable.Columns.Add(new DataColumn("tidant_forf", typeof(int)));
				dataTable.Columns.Add(new DataColumn("hvatid_forf", typeof(string)));
				dataTable.Columns.Add(new DataColumn("varsel_jn", typeof(string)));
				dataTable.Columns.Add(new DataColumn("flytt_jn", typeof(string)));
				dataTable.Columns.Add(new DataColumn("omstendig_k1", typeof(string)));
				dataTable.Columns.Add(new DataColumn("jobbkat_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("arsak_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("ansvarlig_person", typeof(string)));
				dataTable.Columns.Add(new DataColumn("prosjekt_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("huskeliste", typeof(string)));
				dataTable.Columns.Add(new DataColumn("varighet", typeof(int)));
				dataTable.Columns.Add(new DataColumn("nedetid", typeof(float)));
				dataTable.Columns.Add(new DataColumn("ned_enh", typeof(string)));
				dataTable.Columns.Add(new DataColumn("opprettet_av", typeof(string)));
				dataTable.Columns.Add(new DataColumn("opprettet_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("endret_av", typeof(string)));
				dataTable.Columns.Add(new DataColumn("endret_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("prioritet", typeof(string)));
				dataTable.Columns.Add(new DataColumn("utf_avd", typeof(string)));
				dataTable.Columns.Add(new DataColumn("oppgliste", typeof(string)));
				dataTable.Columns.Add(new DataColumn("tilstkontr", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sja", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sja_id", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sja_endret_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("sja_endret_id", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sja_kommentar", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sja_sist_godkjent", typeof(string)));
				dataTable.Columns.Add(new DataColumn("altjobb_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("ansv_utf", typeof(string)));
				dataTable.Columns.Add(new DataColumn("objectid", typeof(int)));
				dataTable.Columns.Add(new DataColumn("aktivitetstype", typeof(string)));
				dataTable.Columns.Add(new DataColumn("konto", typeof(string)));
				dataTable.Columns.Add(new DataColumn("kontoansvarlig", typeof(string)));
				dataTable.Columns.Add(new DataColumn("firma_kontoansvarlig", typeof(string)));
				dataTable.Columns.Add(new DataColumn("kostnadssted", typeof(string)));
				dataTable.Columns.Add(new DataColumn("egenskap1", typeof(string)));
				dataTable.Columns.Add(new DataColumn("egenskap2", typeof(string)));
				dataTable.Columns.Add(new DataColumn("egenskap3", typeof(string)));
				dataTable.Columns.Add(new DataColumn("egenskap4", typeof(string)));
				dataTable.Columns.Add(new DataColumn("neste_forf_endret", typeof(string)));
				dataTable.Columns.Add(new DataColumn("neste_forf_endret_av", typeof(string)));
				dataTable.Columns.Add(new DataColumn("neste_forf_endret_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("mwoprocclass_code", typeof(string)));
				dataTable.Columns.Add(new DataColumn("mwoprocplan_code", typeof(string)));
				dataTable.Columns.Add(new DataColumn("mwoweekplan_code", typeof(string)));

				dataTable.Columns.Add(new DataColumn("taskproc_code", typeof(string)));

				dataTable.Columns.Add(new DataColumn("js_taskproc_code", typeof(string)));
				dataTable.Columns.Add(new DataColumn("blokker_stdupd", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sesong_start_dag", typeof(int)));
				dataTable.Columns.Add(new DataColumn("sesong_start_mnd", typeof(int)));
				dataTable.Columns.Add(new DataColumn("sesong_slutt_dag", typeof(int)));
				dataTable.Columns.Add(new DataColumn("sesong_slutt_mnd", typeof(int)));
				dataTable.Columns.Add(new DataColumn("recurrenceinfo", typeof(string)));
				dataTable.Columns.Add(new DataColumn("mandag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("tirsdag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("onsdag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("torsdag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("fredag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("lordag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("sondag", typeof(string)));
				dataTable.Columns.Add(new DataColumn("ukeimnd", typeof(int)));
				dataTable.Columns.Add(new DataColumn("dagnr", typeof(int)));
				dataTable.Columns.Add(new DataColumn("perioditet", typeof(int)));
				dataTable.Columns.Add(new DataColumn("mnd", typeof(int)));
				dataTable.Columns.Add(new DataColumn("recurr_type", typeof(string)));
				dataTable.Columns.Add(new DataColumn("godkjent", typeof(string)));
				dataTable.Columns.Add(new DataColumn("godkjent_av", typeof(string)));
				dataTable.Columns.Add(new DataColumn("godkjent_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("startdate", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("enddate", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("noofoccur", typeof(int)));
				dataTable.Columns.Add(new DataColumn("endtype", typeof(string)));
				dataTable.Columns.Add(new DataColumn("revisjon", typeof(int)));
				dataTable.Columns.Add(new DataColumn("erstattet_av", typeof(int)));
				dataTable.Columns.Add(new DataColumn("masterjs", typeof(int)));
				dataTable.Columns.Add(new DataColumn("tekst_format", typeof(string)));
				dataTable.Columns.Add(new DataColumn("hms_tekst_format", typeof(string)));
				dataTable.Columns.Add(new DataColumn("kategori", typeof(string)));
				dataTable.Columns.Add(new DataColumn("frist_ferdig", typeof(int)));
				dataTable.Columns.Add(new DataColumn("historikk", typeof(string)));
				dataTable.Columns.Add(new DataColumn("kommentar", typeof(string)));
				// The timestamp column is a string here, and Save fills it with
				// cFunctions.JTTicks().ToString() before each insert or update.
				dataTable.Columns.Add(new DataColumn(cStartData.timestampfieldname, typeof(string)));
				dataTable.Columns.Add(new DataColumn("sikkerhet_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("parkert", typeof(string)));
				dataTable.Columns.Add(new DataColumn("ikke_gen_jobber", typeof(string)));
				dataTable.Columns.Add(new DataColumn("parent_code", typeof(string)));
				dataTable.Columns.Add(new DataColumn("extequippath", typeof(string)));
				dataTable.Columns.Add(new DataColumn("bim_id", typeof(string)));
				dataTable.Columns.Add(new DataColumn("tiltak_id", typeof(int)));
				dataTable.Columns.Add(new DataColumn("ansv_utforelse", typeof(string)));

				// rtf_changed exists only in memory. It is not in the select list, the insert or
				// the update, so none of the SQL in this class reads or writes it.
				dataTable.Columns.Add(new DataColumn("rtf_changed", typeof(string)));

				dataSet.Tables.Add(dataTable);
			}
			catch(Exception)
			{
				dataSet = null;
			}
			return dataSet;
		}
		/// <summary>
		/// Builds the in-memory schema: the specification table plus each child table under a fixed
		/// name. Each child table is tied to the specification's objectid by a DataRelation named
		/// after the table; only t270jobb_det uses the name rel_t270jobb_det. Constraints are
		/// switched off at the end. Any failure leaves ds_object null, and later table lookups
		/// would then fail.
		/// </summary>
		protected override void CreateDataSet()
		{
			try
			{
				this.ds_object = this.JobSpesDataSet();
				// Kept so NewObject can add rows to the specification table directly.
				this.jobspestable = this.ds_object.Tables[0];
				this.oRelTables = new cRelTables(this.activeconn);
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_p");
				// The parent column is the specification's objectid for every relation. The child
				// column differs by table: objectid, js_objectid, objectid_a, objectid_b or objid.
				// CopyJobSpec and CopyConditions rely on these child column names when they clear
				// or rewrite keys.
				DataRelation relation = new DataRelation("t186ant_js_ressurser_p", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_p"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_r");
				relation = new DataRelation("t186ant_js_ressurser_r", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_r"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_d");
				relation = new DataRelation("t186ant_js_ressurser_d", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_d"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_e");
				relation = new DataRelation("t186ant_js_ressurser_e", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_e"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_v");
				relation = new DataRelation("t186ant_js_ressurser_v", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_v"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser_s");
				relation = new DataRelation("t186ant_js_ressurser_s", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser_s"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t186ant_js_ressurser_DataSet(ref this.ds_object, "t186ant_js_ressurser");
				relation = new DataRelation("t186ant_js_ressurser", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t186ant_js_ressurser"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t132dok_jobb_DataSet(ref this.ds_object, "t132dok_jobb_d");
				relation = new DataRelation("t132dok_jobb_d", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t132dok_jobb_d"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t132dok_jobb_DataSet(ref this.ds_object, "t132dok_jobb_i");
				relation = new DataRelation("t132dok_jobb_i", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t132dok_jobb_i"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t246js_tilstander_DataSet(ref this.ds_object, "t246js_tilstander_m");
				// The four condition tables link on js_objectid. CopyJobSpec never copies that
				// column, and CopyConditions sets it to the id of the new record.
				relation = new DataRelation("t246js_tilstander_m", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t246js_tilstander_m"].Columns["js_objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t246js_tilstander_DataSet(ref this.ds_object, "t246js_tilstander_e");
				relation = new DataRelation("t246js_tilstander_e", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t246js_tilstander_e"].Columns["js_objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t246js_tilstander_DataSet(ref this.ds_object, "t246js_tilstander_t");
				relation = new DataRelation("t246js_tilstander_t", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t246js_tilstander_t"].Columns["js_objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t246js_tilstander_DataSet(ref this.ds_object, "t246js_tilstander_s");
				relation = new DataRelation("t246js_tilstander_s", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t246js_tilstander_s"].Columns["js_objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t238sja_jobb_DataSet(ref this.ds_object, "t238sja_jobb");
				relation = new DataRelation("t238sja_jobb", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t238sja_jobb"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t168rcm_jobb_DataSet(ref this.ds_object, "t168rcm_jobb");
				relation = new DataRelation("t168rcm_jobb", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t168rcm_jobb"].Columns["objectid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t73rel_jobbspes_DataSet(ref this.ds_object, "t73rel_jobbspes_a");
				// t73rel_jobbspes is set up twice. The _a table holds relations where this record
				// is objectid_a, and the _b table holds those where it is objectid_b.
				relation = new DataRelation("t73rel_jobbspes_a", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t73rel_jobbspes_a"].Columns["objectid_a"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t270jobb_det_DataSet(ref this.ds_object);
				relation = new DataRelation("rel_t270jobb_det", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t270jobb_det"].Columns["objid"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				this.oRelTables.t73rel_jobbspes_DataSet(ref this.ds_object, "t73rel_jobbspes_b");
				relation = new DataRelation("t73rel_jobbspes_b", this.jobspestable.Columns["objectid"], this.ds_object.Tables["t73rel_jobbspes_b"].Columns["objectid_b"]);
				this.ds_object.Relations.Add(relation);
				relation = null;
				// The job table from cJob is added without a relation to the specification, next
				// to the objekt_rel table that ObjRelDataSet adds.
				this.ds_object.Tables.Add(cJob.JobTable());
				this.oRelTables.ObjRelDataSet(ref this.ds_object);
				// With constraints off, child rows whose parent is not loaded, and rows edited in
				// any order, do not raise constraint errors while the DataSet is filled or
				// changed.
				this.ds_object.EnforceConstraints = false;
			}
			catch(Exception)
			{
				this.ds_object = null;
			}
		}
		/// <summary>
		/// Maps a command name to the child table that new documents or images are attached to.
		/// Doc, DocFromDB, DocLink and DocFromIDA go to t132dok_jobb_d with type DOC, and Image and
		/// ImageFromDB go to t132dok_jobb_i with type IMG. Plain Doc and Image give event New; the
		/// others give NewRel_Doc or NewRel_Image. The return value is OK in every case.
		/// </summary>
		public override string FindRelationInfo(string sparam, ref DataSet dsvar_object, out string svar_obj, out string s_reltablename, out string svar_cat, out string svar_var, out string s_reltype, out string s_relevent)
		{
			string result = "OK";
			s_reltablename = null;
			s_reltype = null;
			s_relevent = null;
			dsvar_object = null;
			svar_obj = null;
			svar_cat = null;
			svar_var = null;
			try
			{
				if(sparam == "Doc" || sparam == "DocFromDB" || sparam == "DocLink" || sparam == "DocFromIDA")
				{
					s_reltablename = "t132dok_jobb_d";
					s_reltype = "DOC";
					if(sparam == "Doc")
					{
						s_relevent = "New";
					}
					else
					{
						s_relevent = "NewRel_Doc";
					}
				}
				else if(sparam == "Image" || sparam == "ImageFromDB")
				{
					s_reltablename = "t132dok_jobb_i";
					s_reltype = "IMG";
					if(sparam == "Image")
					{
						s_relevent = "New";
					}
					else
					{
						s_relevent = "NewRel_Image";
					}
				}
				// Only when a table was matched does the caller receive this instance's DataSet
				// and ids. For any other command every out value stays null, and s_reltablename
				// being null tells the caller there is nothing to attach.
				if(s_reltablename != null)
				{
					dsvar_object = this.ds_object;
					svar_obj = this.sobjectid;
					svar_cat = this.sobjcategory;
					svar_var = this.sobjvariant;
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
			return result;
		}
		/// <summary>
		/// Creates one new specification row and fills objid from the parent that sParent names.
		/// The row is added to the DataSet only, and nothing reaches the database until Save runs
		/// the insert pass.
		/// </summary>
		public override void NewObject(string sParent, string scat, cNodeType call_node)
		{
			try
			{
				this.jobspesrow = this.jobspestable.NewRow();
				string text = null;
				if(call_node != null)
				{
					text = call_node.ObjectCategory;
				}
				DataRow dataRow = null;
				// GetObjectData returns the kind of the parent as a string and, when it finds the
				// parent, also fills dataRow. The kind then decides which parent column becomes
				// objid.
				string objectData = cObject.GetObjectData(this.activeconn, sParent, ref dataRow, true, null, text);
				// For utstyr, uteobj and utstyr_uteobj parents, objid is the parent's objid. For
				// proland and uteanl parents, it is the parent's objectid. Any other kind leaves
				// objid empty, and Save later marks such a row kategori MAL.
				if(objectData.ToLower() == "utstyr" || objectData.ToLower() == "uteobj" || objectData.ToLower() == "utstyr_uteobj")
				{
					if(dataRow != null)
					{
						this.jobspesrow["objid"] = dataRow["objid"];
					}
					else
					{
						if(cFunctions.IsIntegerNumber(sParent) && sParent.Length > 0 || sParent != "0")
						{
							this.jobspesrow["objid"] = sParent;
						}
					}
				}
				else
				{
					if(objectData.ToLower() == "proland" || objectData.ToLower() == "uteanl")
					{
						if(dataRow != null)
						{
							this.jobspesrow["objid"] = dataRow["objectid"];
						}
					}
				}
				// Category M_A creates a template. A JOBFOLDER relation row with a fixed objectid1
				// is queued in objekt_rel, and kategori is set to MAL. Save inserts the relation
				// once the new objectid is known.
				if(scat == "M_A")
				{
					DataRow dataRow2 = this.ds_object.Tables["objekt_rel"].NewRow();
					dataRow2["objectid1"] = 5;
					dataRow2["reltype"] = "JOBFOLDER";
					this.ds_object.Tables["objekt_rel"].Rows.Add(dataRow2);
					this.jobspesrow["kategori"] = "MAL";
				}
				this.ds_object.Tables["t29jobb_spesifikasjon"].Rows.Add(this.jobspesrow);
				this.sobjvariant = "STD";
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
		}
		/// <summary>
		/// Returns Cancel only when four things hold: guarantee checking is switched on,
		/// styringstype of the first row is 1, the linked equipment is inside its guarantee period
		/// now, and the user answers No. Save throws on any result other than OK, so Cancel stops
		/// the update pass before anything is written.
		/// </summary>
		private string CheckGuarantee()
		{
			string text = "OK";
			if(cStartData.CheckGuarentee)
			{
				string text2 = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"].ToString();
				// The && chain stops early, so the question is shown only after the configuration,
				// control type and guarantee period checks have all passed. No dialog appears for
				// other control types.
				if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "1" && cCommonSQL.InGuaranteePeriod(this.activeconn, text2, System.DateTime.Now) && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("NOWINGUARANTEE"), cStartData.JTAppMainName) == "No")
				{
					text = "Cancel";
				}
			}
			return text;
		}
		/// <summary>
		/// Returns true when a stored row already has this objid and jobbspes_k. If either value is
		/// empty, no query is run and the result is false. A database error is shown to the user
		/// and also gives false, so a failed lookup does not block the save.
		/// </summary>
		private bool CheckExisting(string s_objid, string s_jobspes)
		{
			string text = "OK";
			bool result = false;
			try
			{
				if(s_objid.Length > 0 && s_jobspes.Length > 0)
				{
					DataSet dataSet = new DataSet();
					// jobbspes_k is embedded through SqlText, which doubles single quotes, and
					// s_objid is concatenated as it is.
					text = this.activeconn.GetDataSet(ref dataSet, "t29jobb_spesifikasjon", "select 1 from t29jobb_spesifikasjon where objid = " + s_objid + " and jobbspes_k = '" + SqlText(s_jobspes) + "'");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataSet.Tables[0].Rows.Count > 0)
					{
						result = true;
					}
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Stores s_proptype as taskproc_code when it differs from the current value, then has
		/// oRelTables add the t270jobb_det rows for that procedure to this object. The new rows
		/// stay in memory until Save.
		/// </summary>
		public override void NewProperties(string s_proptype)
		{
			string a = this.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"].ToString();
			if(a == null || a.Length == 0 || a != s_proptype)
			{
				this.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"] = s_proptype;
			}
			this.oRelTables.InsertNewJobDetData(ref this.ds_object, s_proptype, this.ObjectID);
		}
		/// <summary>
		/// Moves the t24jobb_historikk rows of one specification (js_objectid) to its new objid.
		/// Save runs this for each queued change only after the specification update succeeded.
		/// Errors are caught and dropped here, so one failed move neither stops the others nor
		/// changes Save's result.
		/// </summary>
		private void UpdateHistory(cJobSpes.s_changes s_update)
		{
			string text = "OK";
			try
			{
				string query = "update t24jobb_historikk set objid = " + s_update.s_new + " where js_objectid = " + s_update.s_jobspes;
				int num = 0;
				this.activeconn.NewNonQueryCommand(query);
				text = this.activeconn.ExecuteNonQuerySQL(ref num);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
			}
			catch(cDBException)
			{
			}
			catch(Exception)
			{
			}
		}
        /// <summary>
        /// Instance form: uses the taskproc_code of the first specification row and this instance's
        /// t270jobb_det table.
        /// </summary>
        private string GenerateStdTaskCode()
        {
            return GenerateStdTaskCode(
                this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"].ToString(),
                this.ds_object.Tables["t270jobb_det"]);
        }

		/// <summary>
		/// Derives js_taskproc_code from taskproc_code. A code counts as a pattern only when it
		/// ends in x or -. In that case the values of technical rows numbered below 10, in tek_nr
		/// order, replace its wildcard tail, and an A is appended when the andrekrav row holds ja.
		/// Example: pattern ABx-, row 1 holds 5, row 2 is blank, no andrekrav: the prefix AB, then
		/// 5, then the second wildcard give AB5-.
		/// </summary>
		private static string GenerateStdTaskCode(string originalTaskCode, DataTable t270)
		{
			string text = originalTaskCode;
			string result = "";
			// The name check is case-insensitive. It lets SetJobSpescificationTaskProcCode pass a
			// copied table that it has renamed to T270JOBB_DET. Any other table returns the code
			// unchanged, without the andrekrav suffix.
			if(t270.TableName.ToUpper() != "T270JOBB_DET")
			{
				return text;
			}
			// With no technical rows at all, GenerateTaskCodeFromStandard fills the wildcards from
			// the standard's default values instead.
			if(t270.Rows.Count == 0)
			{
				return GenerateTaskCodeFromStandard(originalTaskCode);
			}
			// A fixed code such as AB12, or an empty one, is returned as it is, with only the
			// andrekrav suffix possibly added. For example AB12 becomes AB12A when andrekrav holds
			// ja.
			if(text.Length <= 0 || (!text.EndsWith("x") && !text.EndsWith("-")))
			{
                result = text;
				return result + cJobSpes.OtherRequirementsCode(originalTaskCode, t270);
			}

		    string input = "";
		    List<string> list = new List<string>();
		    // An empty filter sorted by tek_nr returns all rows in ascending technical number, so
		    // each value lines up with its wildcard position in GenerateNewCodeForTask.
		    foreach (DataRow line in t270.Select("", "tek_nr"))
		    {
		        // Only rows numbered below 10 feed the code. Higher numbers, such as index 100
		        // used for equipment metrics in GetDefaultValue, are ignored here.
		        if (cFunctions.ObjectIdToInt(line["tek_nr"]) < 10)
		        {
		            string text2 = line["tekn_verdi"].ToString();
		            if (text2.Length > 0)
		            {
		                input += text2;
		                list.Add(text2);
		            }
		            else
		            {
		                // A blank value becomes an empty entry, and GenerateNewCodeForTask then
		                // puts back the original wildcard character for that position.
		                input += "-";
		                list.Add(string.Empty);
		            }
		        }
		    }
		    result = GenerateNewCodeForTask(list, text);

			return result + cJobSpes.OtherRequirementsCode(originalTaskCode, t270);
		}

		/// <summary>
		/// Returns A when the standard for originalTaskCode has a detail mapped to andrekrav and
		/// the technical row whose tek_nr equals that detail's isyindex holds ja, in any letter
		/// case. Otherwise it returns an empty string. The standard is read through the shared
		/// cActiveConn.ActiveConn connection, not through the caller's connection.
		/// </summary>
		private static string OtherRequirementsCode(string originalTaskCode, DataTable t270)
		{
			string result = "";

			DataTable standardDetails = cJobSpes.GetStandardDetailsForTaskProcCodes(cActiveConn.ActiveConn, new string[]{ string.Format("'{0}'", SqlText(originalTaskCode)) });
			DataRow[] andrekravDetails = standardDetails.Select("isyfieldmapping = 'andrekrav'");
			if(andrekravDetails.Length != 0)
			{
				// Only the first andrekrav detail counts, and only the first technical row with
				// that number is tested.
				DataRow[] f270andrekrav = t270.Select("tek_nr=" + andrekravDetails[0]["isyindex"].ToString());
				if(f270andrekrav.Length != 0 && f270andrekrav[0]["tekn_verdi"].ToString().ToLower() == "ja")
				{
					result = "A";
				}
			}
			return result;
		}
		/// <summary>
		/// Writes all pending changes of ds_object in three passes: deletes, then updates, then
		/// inserts. On delete the child tables go first and the specification last. On insert the
		/// specification goes first, so its objectid can be handed to the children. Any step that
		/// does not return OK throws, and the message becomes the return value. No transaction is
		/// opened here; CreateJobSpesRevision wraps its calls in one.
		/// </summary>
		public override string Save()
		{
			string result = "OK";
			try
			{
				// CheckPriv gates the whole save. Without the privilege, the NOTPRIV message is
				// returned and nothing is written.
				if(cEquipment.CheckPriv(this.activeconn, this.ds_object, "t29jobb_spesifikasjon"))
				{
					var datatableJobspesifikasjon = this.ds_object.Tables["t29jobb_spesifikasjon"];
					var datatableTechnicalrequirements = this.ds_object.Tables["t270jobb_det"];
					var datatableVarsel = this.ds_object.Tables["t247varsel"];
				    DataRow dataRow;
					bool flag = false;
					string text = "";
					string text2 = "";
					string text3 = "";
					// A deleted row no longer has a current version, so its objectid must be read
					// from the Original version. text3 later links the t142mottak case.
					DataRow dataRow2 = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0];
					if(dataRow2.RowState == DataRowState.Deleted)
					{
						text3 = dataRow2["objectid", DataRowVersion.Original].ToString();
					}
					else
					{
						text3 = dataRow2["objectid"].ToString();
					}
					// HasChanges checks every table in the DataSet, so a deleted child row alone
					// is enough to run this whole chain of delete calls.
					if(this.ds_object.HasChanges(DataRowState.Deleted))
					{
						// RCM relations are removed first, and only while b_delrcmrel is true.
						if(this.b_delrcmrel)
						{
							result = this.oRelTables.Save_t168rcm_jobb_delete(ref this.ds_object, true);
							if(result != "OK")
							{
								throw new cDBException(result);
							}
						}
						this.oRelTables.Set_t270jobb_det_DeleteCommand();
						result = this.activeconn.DeleteFromTable(ref datatableTechnicalrequirements);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t73rel_jobbspes_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t238sja_jobb_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t246js_tilstander_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_objekt_rel_delete(ref this.ds_object, "objekt_rel");
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t186ant_js_ressurser_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_delete(ref this.ds_object, "t132dok_jobb_i");
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_delete(ref this.ds_object, "t132dok_jobb_d");
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t135ressurser_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t275aos_endringsbehov_delete(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						this.oRelTables.Set_t247varsel_DeleteCommand();
						result = this.activeconn.DeleteFromTable(ref datatableVarsel);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						// The specification rows are deleted last, after every table that refers
						// to their objectid.
						DataTable dataTable = this.ds_object.Tables["t29jobb_spesifikasjon"];
						this.SetJobSpes_DeleteCommand();
						result = this.activeconn.DeleteFromTable(ref dataTable);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
					}
					// The update pass walks every specification row. For each it refreshes
					// js_taskproc_code and then stamps approval, audit and timestamp fields on
					// rows marked Modified. GenerateStdTaskCode reads row 0 each time, so every
					// row gets the code computed from the first row and the current technical
					// rows.
					if(this.ds_object.HasChanges(DataRowState.Modified))
					{
					    var s_updatearray = new List<s_changes>();
						for(int i = 0; i < datatableJobspesifikasjon.Rows.Count; i++)
						{
							dataRow = datatableJobspesifikasjon.Rows[i];
							// The value is assigned only when it differs. Assigning a column marks
							// the row Modified even when the value is the same, and the Modified
							// check just below would then see it.
							string text6 = this.GenerateStdTaskCode();
							if(text6 != dataRow["js_taskproc_code"].ToString())
							{
								dataRow["js_taskproc_code"] = text6;
							}
							if(dataRow.RowState == DataRowState.Modified)
							{
								// The approval fields follow the godkjent flag. Switching it to J
								// records the current user and time, and switching it to anything
								// else clears both fields.
								if(dataRow["godkjent", DataRowVersion.Original].ToString() != dataRow["godkjent"].ToString())
								{
									if(dataRow["godkjent"].ToString() == "J")
									{
										dataRow["godkjent_av"] = cStartData.JTUser;
										dataRow["godkjent_dato"] = System.DateTime.Now;
									}
									else
									{
										dataRow["godkjent_av"] = DBNull.Value;
										dataRow["godkjent_dato"] = DBNull.Value;
									}
								}
								dataRow["endret_av"] = cStartData.JTUser;
								dataRow["endret_dato"] = System.DateTime.Now;
								// The new timestamp goes into the current version. The where
								// clause of the update is bound through NewParameterOld, so the
								// value written differs from the value matched.
								dataRow[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
								bool flag2 = false;
								// A changed jobbspes_k is remembered in flag, text and text2, so
								// the history rows get the new code after all passes. If several
								// rows change their code, only the last one is kept.
								if(dataRow["jobbspes_k"].ToString() != dataRow["jobbspes_k", DataRowVersion.Original].ToString())
								{
									flag2 = true;
									flag = true;
									text = dataRow["objectid"].ToString();
									text2 = dataRow["jobbspes_k"].ToString();
								}
								// An objid change that is not part of a revision (erstattet_av
								// unchanged) is queued in s_updatearray. The history rows then
								// follow the record to its new equipment once the specification
								// update has succeeded.
								if(dataRow["objid"].ToString() != dataRow["objid", DataRowVersion.Original].ToString() && dataRow["erstattet_av"].ToString() == dataRow["erstattet_av", DataRowVersion.Original].ToString())
								{
									flag2 = true;
								    var suparr = new s_changes
								    {
								        s_jobspes = dataRow["objectid"].ToString(),
								        s_new = dataRow["objid"].ToString(),
								        s_old = dataRow["objid", DataRowVersion.Original].ToString()
								    };
								    s_updatearray.Add(suparr);
								}
								// Either change runs the duplicate check unless duplicates are
								// allowed by configuration or a revision is being made. The check
								// throws JSEXIST, which ends the save with that message.
								if(flag2 && !cStartData.AllowMultipleJobbspesK && !this.b_creating_revision)
								{
									this.CheckIfJobSpesExistsForObject(dataRow);
								}
								// When forfdato is edited away from a non-empty value and the
								// record already has history, the change is marked M with user and
								// time. GenerateJobs then uses such a forfdato directly instead of
								// the computed date.
								if(dataRow["forfdato"].ToString() != dataRow["forfdato", DataRowVersion.Original].ToString() && dataRow["forfdato", DataRowVersion.Original].ToString().Length > 0)
								{
									int num = 0;
									result = this.activeconn.GetInteger("select count(*) from t24jobb_historikk where js_objectid = " + dataRow["objectid"].ToString(), ref num);
									if(result != "OK")
									{
										throw new cDBException(result);
									}
									if(num > 0)
									{
										dataRow["neste_forf_endret"] = "M";
										dataRow["neste_forf_endret_av"] = cStartData.JTUser;
										dataRow["neste_forf_endret_dato"] = System.DateTime.Now;
									}
								}
								this.SaveHistory(dataRow);
								dataRow.EndEdit();
							}
						}
						// The guarantee question is asked once, after every row is prepared and
						// before the update command is built or run.
						result = this.CheckGuarantee();
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						// Built here, after any delete-pass commands, and used by the UpdateTable
						// call right after it.
						this.SetJobSpes_UpdateCommand();
						result = this.activeconn.UpdateTable(ref datatableJobspesifikasjon);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
                        // History moves run only after the specification row itself has been
                        // written.
                        s_updatearray.ForEach(UpdateHistory);
						result = this.oRelTables.Save_t186ant_js_ressurser_update(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						this.oRelTables.Set_t270jobb_det_UpdateCommand();
						result = this.activeconn.UpdateTable(ref datatableTechnicalrequirements);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t246js_tilstander_update(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t238sja_jobb_update(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t73rel_jobbspes_update(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t275aos_endringsbehov_update(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_update(ref this.ds_object, "t132dok_jobb_i");
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_update(ref this.ds_object, "t132dok_jobb_d");
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						// When the first row is a MASTERB record, UpdateRelatedJobspes may copy
						// its ovskrift to every record whose masterjs points at it, after asking
						// the user.
						if(datatableJobspesifikasjon != null && datatableJobspesifikasjon.Rows.Count > 0 && datatableJobspesifikasjon.Rows[0]["kategori"].ToString() == "MASTERB")
						{
							DataRow drthis = datatableJobspesifikasjon.Rows[0];
							this.UpdateRelatedJobspes(drthis);
						}
					}
					// The insert pass gives each added row an objectid if it has none, fills in
					// jobbspes_k and parkert defaults, creator fields, approval fields and
					// js_taskproc_code, inserts the rows, and then inserts each child table with
					// the new id.
					if(this.ds_object.HasChanges(DataRowState.Added))
					{
						for(int j = 0; j < datatableJobspesifikasjon.Rows.Count; j++)
						{
							dataRow = datatableJobspesifikasjon.Rows[j];
							if(dataRow.RowState == DataRowState.Added)
							{
								int num2 = cFunctions.ObjectIdToInt(dataRow["objectid"]);
								// A non-zero objectid already in the row is kept. Only a missing
								// or zero id takes the next value from NextObjectId.
								if(num2 == 0)
								{
									result = this.activeconn.NextObjectId(ref num2);
									if(result != "OK")
									{
										throw new cDBException(result);
									}
								}
								// text3 ends up holding the id of the last added row, which the
								// t142mottak update further down uses.
								text3 = num2.ToString();
								string text7 = "0";
								// text7 stays 0 unless the row points at equipment. An empty or
								// zero objid means no equipment, and such a row becomes kategori
								// MAL a few steps below.
								if(dataRow["objid"].ToString().Length > 0 && dataRow["objid"].ToString() != "0")
								{
									text7 = cFunctions.ObjectIdToString(dataRow["objid"]);
								}
								dataRow[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
								if(dataRow["jobbspes_k"].ToString().Length == 0)
								{
									dataRow["jobbspes_k"] = this.s_newjobspescode;
								}
								// New rows default to parkert N. SetNewRevisionFields sets J on a
								// record that a revision replaces.
								if(dataRow["parkert"].ToString().Length == 0)
								{
									dataRow["parkert"] = "N";
								}
								dataRow["objectid"] = num2;
								dataRow["opprettet_av"] = cStartData.JTUser;
								dataRow["opprettet_dato"] = System.DateTime.Now;
								if(dataRow["godkjent"].ToString() == "J")
								{
									dataRow["godkjent_av"] = cStartData.JTUser;
									dataRow["godkjent_dato"] = System.DateTime.Now;
								}
								else
								{
									dataRow["godkjent_av"] = DBNull.Value;
									dataRow["godkjent_dato"] = DBNull.Value;
								}
								dataRow["js_taskproc_code"] = this.GenerateStdTaskCode();
								if(text7.Length == 0 || text7 == "0")
								{
									dataRow["kategori"] = "MAL";
								}
								dataRow.EndEdit();
								// The duplicate check runs after EndEdit and compares against rows
								// already stored, before this row is inserted.
								if(!cStartData.AllowMultipleJobbspesK && !this.b_creating_revision)
								{
									this.CheckIfJobSpesExistsForObject(dataRow);
								}
							}
						}
						this.SetJobSpes_InsertCommand();
						result = this.activeconn.InsertIntoTable(ref datatableJobspesifikasjon);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						// The new objectid is read back from the row at ObjectDSIndex and passed
						// to every child insert, because child rows added before the save do not
						// know it yet.
						this.sobjectid = cFunctions.ObjectIdToString(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["objectid"]);
						result = this.oRelTables.Save_objekt_rel_insert(ref this.ds_object, "objekt_rel", this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_insert(ref this.ds_object, "t132dok_jobb_i", this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t132dok_jobb_insert(ref this.ds_object, "t132dok_jobb_d", this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t186ant_js_ressurser_insert(ref this.ds_object, this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t246js_tilstander_insert(ref this.ds_object, this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t238sja_jobb_insert(ref this.ds_object, this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t168rcm_jobb_insert(ref this.ds_object, null, null, this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t73rel_jobbspes_insert(ref this.ds_object, this.sobjectid);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						result = this.oRelTables.Save_t275aos_endringsbehov_insert(ref this.ds_object);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
						for(int k = 0; k < datatableTechnicalrequirements.Rows.Count; k++)
						{
							dataRow = datatableTechnicalrequirements.Rows[k];
							// Added technical rows that have no objid get the new objectid before
							// the t270jobb_det insert below.
							if(dataRow.RowState == DataRowState.Added && dataRow["objid"].ToString().Length == 0)
							{
								dataRow["objid"] = this.sobjectid;
								if(dataRow["tekn_verdi"].ToString().Length == 0)
								{
									try
									{
										string taskProcCode = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"].ToString();
										string text8 = dataRow["tek_nr"].ToString();
										string text9 = "";
										this.activeconn.GetText("select def_value from std_taskproc_det where taskproc_code = '" + SqlText(taskProcCode) + "' and isyindex = " + text8, ref text9);

									}
									catch
									{
									}
								}
							}
						}
						this.oRelTables.Set_t270jobb_det_InsertCommand();
						result = this.activeconn.InsertIntoTable(ref datatableTechnicalrequirements);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
					}
					// Runs after all passes, so the history rows of the renamed record
					// (js_objectid) get the final jobbspes_k.
					if(flag)
					{
						string query = "update t24jobb_historikk set jobbspes_k = '" + SqlText(text2) + "' where js_objectid = " + text;
						int num3 = 0;
						this.activeconn.NewUpdateCommand(query);
						result = this.activeconn.ExecuteUpdateSQL(ref num3);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
					}
				    // The case is marked "W", as cJob marks the case of an open job made from it.
				    string caseStatus = "W";
					// Only a record created from a case, through SetInitData with a MOTTAK node,
					// updates that case row. SqlId rejects a case id that is not numeric.
					if(this.s_fromcaseid != null && this.s_fromcaseid.Length > 0)
					{
						string query2 = "update t142mottak set status = '" + caseStatus + "', objectid = " + text3 + " where melding_id = " + SqlId(this.s_fromcaseid);
						int num4 = 0;
						this.activeconn.NewUpdateCommand(query2);
						result = this.activeconn.ExecuteUpdateSQL(ref num4);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
					}
					// Reached after every successful save, whichever passes ran, so the job plan
					// is rebuilt for sobjectid each time.
					JobPlanGenerationController.GenerateJobPlanJS(activeconn, sobjectid);
				}
				else
				{
					throw new cDBException(cJTApplicationText.GetUserMessage("NOTPRIV"));
				}
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}
		/// <summary>
		/// Throws JSEXIST when CheckExisting finds a stored row with the same objid and jobbspes_k.
		/// Save turns the exception into its return message.
		/// </summary>
		private void CheckIfJobSpesExistsForObject(DataRow d_row)
		{
			if(this.CheckExisting(d_row["objid"].ToString(), d_row["jobbspes_k"].ToString()))
			{
				throw new cDBException(cJTApplicationText.GetUserMessage("JSEXIST"));
			}
		}
		/// <summary>
		/// Counts records whose masterjs is this objectid. If there are any and the user answers
		/// Yes, it copies this record's ovskrift to all of them in one statement. Errors are shown
		/// to the user rather than returned, so Save carries on either way.
		/// </summary>
		private void UpdateRelatedJobspes(DataRow drthis)
		{
			string text = "OK";
			try
			{
				string text2 = drthis["objectid"].ToString();
				int num = 0;
				text = this.activeconn.GetInteger("select count(*) from t29jobb_spesifikasjon where masterjs = " + text2, ref num);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(num > 0 && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKUPDATEJSFROMMASTER"), cStartData.JTAppMainName) == "Yes")
				{
					string query = "update t29jobb_spesifikasjon set ovskrift = '" + SqlText(drthis["ovskrift"].ToString()) + "' where masterjs = " + text2;
					int num2 = 0;
					this.activeconn.NewUpdateCommand(query);
					text = this.activeconn.ExecuteUpdateSQL(ref num2);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Returns the latest pabegynt_dato among history rows with systemstatus L and status_k
		/// other than I. It returns null when no date is found, since an empty max comes back as a
		/// NULL cell and fails the length check, and also on error.
		/// </summary>
		public object GetLastExecutedDate()
		{
			string text = "OK";
			object result = null;
			try
			{
				DataSet dataSet = new DataSet();
				text = this.activeconn.GetDataSet(ref dataSet, "t24jobb_historikk", "select max(pabegynt_dato) from t24jobb_historikk where systemstatus = 'L' and status_k <> 'I' and js_objectid = " + this.sobjectid);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables[0].Rows.Count == 1 && dataSet.Tables[0].Rows[0][0].ToString().Length > 0)
				{
					result = System.Convert.ToDateTime(dataSet.Tables[0].Rows[0][0]);
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}
		public object GetLastExecutedDateWithNotExecuted()
		{
			string text = "OK";
			object result = null;
			try
			{
				DataSet dataSet = new DataSet();
				text = this.activeconn.GetDataSet(ref dataSet, "t24jobb_historikk", "select max(case when status_k = 'I' then forf_dato else pabegynt_dato end) from t24jobb_historikk where systemstatus = 'L' and js_objectid = " + this.sobjectid);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables[0].Rows.Count == 1)
				{
					result = System.Convert.ToDateTime(dataSet.Tables[0].Rows[0][0]);
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Returns the latest forf_dato over every history row of this record, whatever its status,
		/// or null when there is none.
		/// </summary>
		public object GetLastDueDateUsed()
		{
			string text = "OK";
			object result = null;
			try
			{
				DataSet dataSet = new DataSet();
				text = this.activeconn.GetDataSet(ref dataSet, "t24jobb_historikk", "select max(forf_dato) from t24jobb_historikk where js_objectid = " + this.sobjectid);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables[0].Rows.Count == 1 && dataSet.Tables[0].Rows[0][0].ToString().Length > 0)
				{
					result = System.Convert.ToDateTime(dataSet.Tables[0].Rows[0][0]);
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Runs NextDates with b_update true, which writes the new forfdato into the loaded row.
		/// The date returned through dt_ret is then discarded.
		/// </summary>
		public void UpdateNextDates()
		{
			System.DateTime dateTime = System.DateTime.Now;
			this.NextDates(true, ref dateTime);
		}
		/// <summary>
		/// Changes s_forfdato in memory only. A later Save or SaveNextDue writes it.
		/// </summary>
		public void UpdateLastExec(System.DateTime dt_last)
		{
			this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["s_forfdato"] = dt_last;
		}

		/// <summary>
        /// Calculate next forfdato
		/// </summary>
		/// <param name="b_update">
		/// b_update = false : Calculate next forfdato: When was last completed, what's the frequency on the jobspes
		/// b_update = true  : If update = true, writes back what the next forfdato for the record should be
		/// </param>
		public bool NextDates(bool b_update, ref System.DateTime dt_ret)
		{
			bool result = false;
			try
			{

				// Only styringstype 1 and 6 are handled. For any other type the method returns
				// false and leaves both dt_ret and the row untouched.
				string a = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["styringstype"].ToString();
				if(a == "1" || a == "6")
				{
					// The interval is tidant_forf units of hvatid_forf, as GetNextDate applies
					// them. A missing, non-numeric or non-positive count, or an empty unit, also
					// ends with false and no changes.
					string a2 = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["tidant_forf"].ToString();
					string text = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["hvatid_forf"].ToString();
					int num = 0;
					if(a2.Length > 0)
					{
						try
						{
							num = System.Convert.ToInt32(a2);
						}
						catch
						{
							num = 0;
						}
					}
					if(num > 0 && text.Length > 0)
					{
						System.DateTime d = System.DateTime.Now;
						System.DateTime dt_get = System.DateTime.Now;
						System.DateTime dt_now = System.DateTime.Now;
						// flytt_jn chooses how the base date is found, but ikke_gen_jobber set to
						// J forces the J behaviour whatever flytt_jn holds.
						string flytt = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["flytt_jn"].ToString();
						string a3 = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["ikke_gen_jobber"].ToString();
						string option = flytt;
						if(a3 == "J")
						{
							option = "J";
						}
						// First lookup: the last real execution. If there is none, dt_get stays at
						// the current time.
						object lastDate = this.GetLastExecutedDate();
						if(lastDate != null)
						{
							dt_get = System.Convert.ToDateTime(lastDate);
						}
						// s_forfdato is compared with that execution date by day. When b_update is
						// set and the days differ, s_forfdato moves to the execution date. An
						// empty s_forfdato is taken as the day before, so with b_update it is
						// always filled.
						if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["s_forfdato"].ToString().Length > 0)
						{
							d = System.Convert.ToDateTime(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["s_forfdato"]);
						}
						else
						{
							d = dt_get.AddDays(-1.0);
						}
						if(b_update && d.Date != dt_get.Date)
						{
							this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["s_forfdato"] = dt_get;
						}

					    // Second lookup picks the base for the next date. With option J it is the
					    // latest date that also counts not-executed rows at their forf_dato;
					    // otherwise it is the latest forf_dato ever used. Example: base 1 January
					    // with interval 3 MND gives 1 April.
					    lastDate = option == "J"
					        ? this.GetLastExecutedDateWithNotExecuted()
					        : this.GetLastDueDateUsed();
					    var b_paviser = false;
						if(lastDate != null)
						{
							dt_get = System.Convert.ToDateTime(lastDate);
							b_paviser = true;
						}
						if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["forfdato"].ToString().Length > 0)
						{
							System.Convert.ToDateTime(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["forfdato"]);
						}
						bool flag4 = false;
						
						// With a base date, the next date is the base plus one interval. Without
						// any history, the stored forfdato is returned as it is.
						if(b_paviser)
						{
							dt_now = GetNextDate(dt_get, num, text);
							flag4 = true;
						}
						else
						{
							if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["forfdato"].ToString().Length > 0)
							{
								dt_now = System.Convert.ToDateTime(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["forfdato"]);
								flag4 = true;
							}
						}
						// dt_ret is set only when a date was found, and the method returns true
						// exactly in that case.
						if(flag4)
						{
							dt_ret = dt_now;
							result = true;
						}
						// With b_update, dt_now is written into forfdato and the change is marked
						// A with user and time. GetNextDueDateForJS does not trust a forfdato
						// marked A and recomputes it instead.
						if(b_update)
						{
							this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["forfdato"] = dt_now;
							this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["neste_forf_endret"] = "A";
							this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["neste_forf_endret_av"] = cStartData.JTUser;
							this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[this.ObjectDSIndex]["neste_forf_endret_dato"] = System.DateTime.Now;
						}
					}
				}
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
			return result;
		}
		/// <summary>
		/// Moves the set point of each counter condition (the t246js_tilstander_e rows) on by its
		/// interval. For example, settpkt 5000 with intervall 1000 becomes 6000. The change is in
		/// memory only until SaveNextDue or Save writes the condition rows.
		/// </summary>
		public void UpdateSetPointForCounters()
		{
			if(this.ds_object.Tables["t246js_tilstander_e"] != null && this.ds_object.Tables["t246js_tilstander_e"].Rows.Count > 0)
			{
				foreach(DataRow dataRow in this.ds_object.Tables["t246js_tilstander_e"].Rows)
				{
					int interval = cFunctions.ObjectIdToInt(dataRow["intervall"]);
					int num = cFunctions.ObjectIdToInt(dataRow["settpkt"]);
					dataRow["settpkt"] = num + interval;
				}
			}
		}
		/// <summary>
		/// Sets parkert on the specifications of one equipment, or of every equipment matched by
		/// multiwhere, after asking the user once. New status P gives J, and any other status gives
		/// N. The job plan of each updated equipment is regenerated. A database error is returned
		/// as the message; other exceptions go to ExceptionHandling.
		/// </summary>
		public static string UpdateAOSStatus(cDBConn conn, string s_obj, string s_newstatus, string multiwhere, bool multi)
		{
			string text = "OK";
			try
			{
				string query = "";
				string text2 = "";
				if(s_newstatus == "P")
				{
					text2 = "J";
				}
				else
				{
					text2 = "N";
				}
				string text3;
				if(multi)
				{
					DataSet dataSet = new DataSet();
					// multiwhere is placed as the where clause over utstyr exactly as the caller
					// passes it.
					text = conn.GetDataSet(ref dataSet, "equip", "select objid from utstyr where " + multiwhere);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text3 = "";
					bool flag = false;
					foreach(DataRow dataRow in dataSet.Tables["equip"].Rows)
					{
						text3 = dataRow["objid"].ToString();
						int num = 0;
						// The scan stops at the first matched equipment that has a specification,
						// which is enough to decide whether to ask.
						text = conn.GetInteger("select count(*) from t29jobb_spesifikasjon where objid=" + text3, ref num);
						if(num > 0)
						{
							flag = true;
							break;
						}
					}
					if(flag && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEAOSSTATUSALSO"), cStartData.JTAppMainName) == "Yes")
					{
						// Every matched equipment is updated and replanned, including those
						// without specifications, where the update touches no rows.
						foreach(DataRow dataRow2 in dataSet.Tables["equip"].Rows)
						{
							text3 = dataRow2["objid"].ToString();
							query = "update t29jobb_spesifikasjon set parkert = '" + text2 + "' where objid=" + text3;
							conn.NewUpdateCommand(query);
							int num2 = -1;
							text = conn.ExecuteUpdateSQL(ref num2);
							if(text != "OK")
							{
								throw new cDBException(text);
							}
							JobPlanGenerationController.GenerateJobPlanEQ(conn, text3);
						}
					}
				}
				else
				{
					int num3 = 0;
					// SqlId validates s_obj for the count query. A non-numeric value throws before
					// the question is shown.
					text = conn.GetInteger("select count(*) from t29jobb_spesifikasjon where objid=" + SqlId(s_obj), ref num3);
					if(num3 > 0 && cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEAOSSTATUSALSO"), cStartData.JTAppMainName) == "Yes")
					{
						query = "update t29jobb_spesifikasjon set parkert = '" + text2 + "' where objid=" + s_obj;
						conn.NewUpdateCommand(query);
						int num4 = -1;
						text = conn.ExecuteUpdateSQL(ref num4);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						JobPlanGenerationController.GenerateJobPlanEQ(conn, s_obj);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				cUserMessage.ExceptionHandling(ex);
			}
			return text;
		}
		/// <summary>
		/// Always loads with details, including every child table.
		/// </summary>
		public override void GetData(string s_nodecode)
		{
			this.GetJSData(s_nodecode, true);
		}
		/// <summary>
		/// Fills ds_object for objectid s_nodecode. The specification row is always loaded, and
		/// with b_detail each child table that CreateDataSet prepared is loaded too, filtered by
		/// this id. An empty code becomes 0. Database errors are shown to the user and not
		/// returned, so callers check ObjectFound or the row count.
		/// </summary>
		public void GetJSData(string s_nodecode, bool b_detail)
		{
			string text = "OK";
			try
			{
				this.sobjectid = s_nodecode;
				if(s_nodecode.Length == 0)
				{
					this.sobjectid = "0";
				}
				// SqlId throws cDBException for a code that is not numeric. The catch below shows
				// the message before any SQL is built.
				SqlId(this.sobjectid);
				this.ObjectTableName = "t29jobb_spesifikasjon";
				text = this.activeconn.GetDataSet(ref this.ds_object, "t29jobb_spesifikasjon", "select " + cJobSpes.JobSpesFields + " from t29jobb_spesifikasjon where objectid = " + this.sobjectid);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				// Details are loaded only when the row exists and b_detail is true. sobjectid is
				// then taken from the row.
				if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows.Count > 0 & b_detail)
				{
					this.sobjectid = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["objectid"].ToString();
					// Variants other than STAT, PRKSKJ and MASTERB are reset to STD.
					if(this.sobjvariant != "STAT" && this.sobjvariant != "PRKSKJ" && this.sobjvariant != "MASTERB")
					{
						this.sobjvariant = "STD";
					}
					if(this.sobjvariant == string.Empty)
					{
						this.sobjvariant = "JS";
					}
					this.i_objectlevel = 1;
					// Object relations are loaded in both directions, where this record is
					// objectid1 or objectid2.
					text = this.activeconn.GetDataSet(ref this.ds_object, "objekt_rel", this.oRelTables.Select_objekt_rel + " where objectid1 = " + s_nodecode + " or objectid2 = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(!this.b_allresinonelist)
					{
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_p", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'P' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_r", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'R' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_d", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'D' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_e", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'E' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_v", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'V' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser_s", this.oRelTables.Select_t186ant_js_ressurser + " where restype = 'S' and objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
					}
					else
					{
						text = this.activeconn.GetDataSet(ref this.ds_object, "t186ant_js_ressurser", this.oRelTables.Select_t186ant_js_ressurser + " where objectid = " + s_nodecode);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
					}
					// Images and documents load only with select privilege on media or dokument.
					// Images are dok_ref entries with a non-zero image_id or registered as
					// BILDESERIE. Documents are those with a zero image_id and not registered as
					// BILDE or BILDESERIE, a missing reg_som counting as DOKUMENT.
					if(cStartData.CheckSelectPriv("media"))
					{
						text = this.activeconn.GetDataSet(ref this.ds_object, "t132dok_jobb_i", this.oRelTables.Select_t132dok_jobb + " where objectid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " <> 0 or " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " = 'BILDESERIE')");
						if(text != "OK")
						{
							throw new cDBException(text);
						}
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t275aos_endringsbehov", this.oRelTables.Select_t275aos_endringsbehov + " where js_objectid = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(cStartData.CheckSelectPriv("dokument"))
					{
						// For one configured customer id with a non-empty ValidDepartments filter,
						// documents are further restricted to that filter or to entries without
						// jobbkat_k.
						if(NordeNia.cStartData.CustomerID == "2001" && NordeNia.cStartData.ValidDepartments.Length > 0)
						{
							text = this.activeconn.GetDataSet(ref this.ds_object, "t132dok_jobb_d", this.oRelTables.Select_t132dok_jobb + " where objectid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where (" + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE')) and  (" + NordeNia.cStartData.ValidDepartments + " or (jobbkat_k is null)))");
							if(text != "OK")
							{
								throw new cDBException(text);
							}
						}
						else
						{
							text = this.activeconn.GetDataSet(ref this.ds_object, "t132dok_jobb_d", this.oRelTables.Select_t132dok_jobb + " where objectid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE'))");
							if(text != "OK")
							{
								throw new cDBException(text);
							}
						}
					}
					// Conditions are split into four tables by paramnr and styring: s has paramnr
					// below -2 and styring N, t has paramnr -2 or above and N, m has styring J and
					// any paramnr except -1, and e has styring J and paramnr -1. A missing styring
					// counts as N.
					text = this.activeconn.GetDataSet(ref this.ds_object, "t246js_tilstander_s", this.oRelTables.Select_t246js_tilstander_equip + " where tv.js_objectid = " + s_nodecode + " and t.paramnr < -2 and " + gardetoDBC.gardetoNvl("tv.styring", "'N'") + " = 'N' order by sortering");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t246js_tilstander_t", this.oRelTables.Select_t246js_tilstander_equip + " where tv.js_objectid = " + s_nodecode + " and t.paramnr > -3 and " + gardetoDBC.gardetoNvl("tv.styring", "'N'") + " = 'N' order by sortering");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t246js_tilstander_m", this.oRelTables.Select_t246js_tilstander_equip + " where tv.js_objectid = " + s_nodecode + " and t.paramnr <> -1 and " + gardetoDBC.gardetoNvl("tv.styring", "'N'") + " = 'J' order by sortering");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t246js_tilstander_e", this.oRelTables.Select_t246js_tilstander_equip + " where tv.js_objectid = " + s_nodecode + " and t.paramnr = -1 and " + gardetoDBC.gardetoNvl("tv.styring", "'N'") + " = 'J' order by sortering");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t238sja_jobb", this.oRelTables.Select_t238sja_jobb + " where objectid = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					// The RCM select already contains a where clause, so the filter is added with
					// and.
					text = this.activeconn.GetDataSet(ref this.ds_object, "t168rcm_jobb", this.oRelTables.Select_t168rcm_jobb_analysis + " and r.objectid = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t73rel_jobbspes_a", this.oRelTables.Select_t73rel_jobbspes + " where objectid_a = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t73rel_jobbspes_b", this.oRelTables.Select_t73rel_jobbspes + " where objectid_b = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					text = this.activeconn.GetDataSet(ref this.ds_object, "t270jobb_det", this.oRelTables.Select_t270jobb_det + " where objid = " + s_nodecode + " order by tek_nr");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					// Only history rows with systemstatus L are loaded into the job table.
					text = this.activeconn.GetDataSet(ref this.ds_object, "t24jobb_historikk", cJob.JobSelect + " where systemstatus = 'L' and js_objectid = " + s_nodecode);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					// Notices with status L are left out. rel_object is compared with the id as
					// quoted text.
					text = this.activeconn.GetDataSet(ref this.ds_object, "t247varsel", this.oRelTables.Select_t247varsel + " where status not in ('L') and rel_object = '" + s_nodecode + "'");
					if(text != "OK")
					{
						throw new cDBException(text);
					}

					// For PRKSKJ records the technical rows are brought in line with the standard,
					// which can trigger an immediate Save during loading.
					if(sobjvariant == "PRKSKJ")
					{
						this.UpdateDetailRows(s_nodecode, this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"].ToString());
					}
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
		}

		/// <summary>
		/// Makes t270jobb_det match std_taskproc_det for s_taskcode. A standard index with no row
		/// gets a new row holding its default value, and a row whose tek_nr is not a standard index
		/// is deleted. If anything changed, Save runs at once. Example: standard indexes 1, 2, 3
		/// and rows 1, 3, 7 give a new row 2 and a deleted row 7.
		/// </summary>
		private void UpdateDetailRows(string s_nodecode, string s_taskcode)
		{
			string result = "OK";

			try
			{
				DataTable tekniskekravTable = this.ds_object.Tables["t270jobb_det"];

				DataTable stdValueTable = new DataTable();
				result = this.activeconn.GetDataTable(ref stdValueTable, "select * from std_taskproc_det where taskproc_code = '" + SqlText(s_taskcode) + "' order by isyindex");
				if(result != "OK")
				{
					throw new cDBException(result);
				}

				foreach(DataRow stdrow in stdValueTable.Rows)
				{
					if(tekniskekravTable.Select("tek_nr=" + stdrow["isyindex"].ToString()).Length == 0)
					{
						// missing F270 row for standard value 
						DataRow f270new = tekniskekravTable.NewRow();
						f270new["tek_nr"] = stdrow["isyindex"];
						f270new["tekn_verdi"] = GetDefaultValue(stdrow);
						f270new["objid"] = s_nodecode;
						tekniskekravTable.Rows.Add(f270new);
					}
				}

				// Positions are collected first and deleted from the highest down. Deleting a row
				// that was only added removes it from the collection, which would shift the
				// positions still waiting.
				ArrayList deletelist = new ArrayList();
				for(int k = 0; k < tekniskekravTable.Rows.Count; k++)
				{
					DataRow tekniskkravrow = tekniskekravTable.Rows[k];

					if(stdValueTable.Select("isyindex=" + tekniskkravrow["tek_nr"].ToString()).Length == 0)
					{
						deletelist.Add(k);
					}
				}

				if(deletelist.Count > 0)
				{
					for(int j = deletelist.Count; j > 0; j--)
					{
						tekniskekravTable.Rows[Convert.ToInt32(deletelist[j - 1])].Delete();
					}
				}

				// HasChanges covers every table, so changes made elsewhere before loading are
				// saved here too.
				if(this.ds_object.HasChanges())
				{
					this.Save();
				}
			}
			catch(cDBException ex)
			{
				cUserMessage.ShowMessage(ex.JTMessage);
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
		}

        /// <summary>
        /// Gives the default value for the standard row. Might also check dependency of another column in equipment database.
        /// </summary>
		private object GetDefaultValue(DataRow dr)
		{
		    // Only isyindex 100, with an equipment id known, can take its value from the
		    // equipment, and isyfieldmapping chooses areal, antall or lengde. A null, DBNull or
		    // blank equipment value falls back to def_value. So do other mappings and every other
		    // index.
		    bool equipmentObjectKnown = !string.IsNullOrWhiteSpace(this.EquipmentObjid);
		    if (dr["isyindex"].ToString() == "100" && equipmentObjectKnown)
		    {
		        switch (dr["isyfieldmapping"].ToString().ToLower())
		        {
                    case "areal":
                        object area = this.EquipmentMetrics("areal");
		                return (area == null || area == DBNull.Value || string.IsNullOrWhiteSpace(area.ToString())) ? dr["def_value"] : area;
                    case "antall":
		                object number = this.EquipmentMetrics("antall");
		                return (number == null || number == DBNull.Value || string.IsNullOrWhiteSpace(number.ToString())) ? dr["def_value"] : number;
                    case "lengde":
		                object length = this.EquipmentMetrics("lengde");
		                return (length == null || length == DBNull.Value || string.IsNullOrWhiteSpace(length.ToString())) ? dr["def_value"] : length;
		        }
		    }
			
		    return dr["def_value"];
		}
		public int NoofExec
		{
			get
			{
				return this.i_no_exec;
			}
		}
		public int NoofNotExec
		{
			get
			{
				return this.i_no_notexec;
			}
		}
		public int NoofPlan
		{
			get
			{
				return this.i_no_plan;
			}
		}
		public bool NextDateExists
		{
			get
			{
				return this.b_nextdateexists;
			}
		}
		/// <summary>
		/// DateTime.MinValue until GetStatistics finds a date, so check NextDateExists first.
		/// </summary>
		public DateTime NextDueJob
		{
			get
			{
				return this.next_due_job;
			}
		}
		public DateTime LastExecJob
		{
			get
			{
				return this.last_exec_job;
			}
		}
		/// <summary>
		/// Adds a js_jobs table to ds_object that merges history rows with t100jobbplan rows of
		/// status_k B or F under one column set. It then counts executed (L, not I), not executed
		/// (L and I) and open (not L) history rows. Finally NextDates, run without writing, gives
		/// the next date. Any failure sets ds_object to null.
		/// </summary>
		public void GetStatistics(string s_nodecode)
		{
			string text = "OK";
			try
			{
				SqlId(s_nodecode);
				DataTable dataTable = new DataTable("js_jobs");
				dataTable.Columns.Add(new DataColumn("objectid", typeof(int)));
				dataTable.Columns.Add(new DataColumn("objid", typeof(int)));
				dataTable.Columns.Add(new DataColumn("navn", typeof(string)));
				dataTable.Columns.Add(new DataColumn("jobbspes_k", typeof(string)));
				dataTable.Columns.Add(new DataColumn("kategori", typeof(string)));
				dataTable.Columns.Add(new DataColumn("bestilling", typeof(string)));
				dataTable.Columns.Add(new DataColumn("styringstype", typeof(string)));
				dataTable.Columns.Add(new DataColumn("status", typeof(string)));
				dataTable.Columns.Add(new DataColumn("systemstatus", typeof(string)));
				dataTable.Columns.Add(new DataColumn("forfdato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("forf_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("frist_ferdig_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("plan_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("ferdig_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("startet_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("pabegynt_dato", typeof(DateTime)));
				dataTable.Columns.Add(new DataColumn("varighet", typeof(int)));
				dataTable.Columns.Add(new DataColumn("utfor_id", typeof(string)));
				dataTable.Columns.Add(new DataColumn("rapp_id", typeof(string)));
				dataTable.Columns.Add(new DataColumn("rapp_dato", typeof(DateTime)));
				this.ds_object.Tables.Add(dataTable);
				// Aliases line up the two selects with js_jobs. History rows have no styringstype
				// and expose plan_dato as forfdato. Plan rows expose overskrift as navn, mark
				// bestilling J and leave the execution columns null.
				string query = "select objectid, objid, navn, jobbspes_k, kategori, bestilling, null styringstype, status_k, systemstatus, plan_dato forfdato, forf_dato, frist_ferdig_dato, plan_dato, ferdig_dato, startet_dato, pabegynt_dato, varighet, utfor_id, rapp_id, rapp_dato from t24jobb_historikk where js_objectid = " + s_nodecode;
				text = this.activeconn.GetDataSet(ref this.ds_object, "js_jobs", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				query = "select objectid, objid, overskrift navn, jobbspes_k, kategori, 'J' bestilling, styringstype, status_k, systemstatus, forfdato, forfdato forf_dato, frist_ferdig_dato, null plan_dato, null ferdig_dato, null startet_dato, null pabegynt_dato, varighet, null utfor_id, null rapp_id, null rapp_dato from t100jobbplan where status_k in ('B','F') and js_objectid = " + s_nodecode;
				text = this.activeconn.GetDataSet(ref this.ds_object, "js_jobs", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				object lastExecuted = this.GetLastExecutedDate();
				if(lastExecuted != null)
				{
					this.last_exec_job = System.Convert.ToDateTime(lastExecuted);
				}
				DataSet dataSet = new DataSet();
				query = "select count(*) from t24jobb_historikk where systemstatus = 'L' and status_k <> 'I' and js_objectid = " + s_nodecode;
				text = this.activeconn.GetDataSet(ref dataSet, "temp", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					this.i_no_exec = System.Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
				}
				// The same DataSet and temp table name are reused for each count and cleared
				// between queries.
				dataSet.Clear();
				query = "select count(*) from t24jobb_historikk where systemstatus = 'L' and status_k = 'I' and js_objectid = " + s_nodecode;
				text = this.activeconn.GetDataSet(ref dataSet, "temp", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					this.i_no_notexec = System.Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
				}
				dataSet.Clear();
				query = "select count(*) from t24jobb_historikk where systemstatus <> 'L' and js_objectid = " + s_nodecode;
				text = this.activeconn.GetDataSet(ref dataSet, "temp", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					this.i_no_plan = System.Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
				}
				dataSet.Clear();
				System.DateTime dateTime = System.DateTime.Now;
				if(this.NextDates(false, ref dateTime))
				{
					this.next_due_job = dateTime;
					this.b_nextdateexists = true;
				}
			}
			catch(Exception)
			{
				this.ds_object = null;
			}
		}
		/// <summary>
		/// Turns the loaded record into the replaced revision. objid is cleared, erstattet_av
		/// points at the new record, and parkert becomes J. The changes stay in memory until Save.
		/// </summary>
		public void SetNewRevisionFields(string s_newrev)
		{
			this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"] = DBNull.Value;
			this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["erstattet_av"] = s_newrev;
			this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["parkert"] = "J";
		}
		/// <summary>
		/// Copies this record and its child rows into a new cJobSpes, saves the copy, transfers the
		/// BLOB fields and records the pair in al_copiedobjects. objectid and js_objectid are never
		/// copied, so Save gives the copy a new id. historikk and kommentar start empty. Unless
		/// b_revisjon is set, RCM and t73rel rows are dropped, and condition rows are dropped too
		/// when the equipment changes.
		/// </summary>
		public string CopyJobSpec(ref ArrayList al_copiedobjects, ref string s_newjsid, string s_newequip, bool b_revisjon, int i_newrevisjon, bool b_frommaster)
		{
			string text = "OK";
			try
			{
				string a = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"].ToString();
				string text2 = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["objectid"].ToString();
				bool flag = false;
				// flag marks an equipment change. A null s_newequip, as a revision passes, always
				// differs from the objid text and so sets it.
				if(a != s_newequip)
				{
					flag = true;
				}
				cJobSpes cJobSpes = new cJobSpes(this.activeconn, "J", 1);
				cJobSpes.CreateRevision = b_revisjon;
				foreach(DataTable dataTable in this.ds_object.Tables)
				{
					// A table is skipped when it is a condition table while the equipment changes,
					// an RCM table, or a t73rel table. A revision keeps every table.
					if(!(dataTable.TableName.ToLower().IndexOf("t246js_tilstander") > -1 & flag) || b_revisjon)
					{
						if(dataTable.TableName.ToLower().IndexOf("t168rcm_jobb") <= -1 || b_revisjon)
						{
							if(dataTable.TableName.ToLower().IndexOf("t73rel_jobbspes") <= -1 || b_revisjon)
							{
								foreach(DataRow dataRow in dataTable.Rows)
								{
									DataRow dataRow2 = cJobSpes.DSObject.Tables[dataTable.TableName].NewRow();
									foreach(DataColumn dataColumn in dataTable.Columns)
									{
										if(!(dataColumn.ColumnName.ToLower() == "objectid") && !(dataColumn.ColumnName.ToLower() == "js_objectid"))
										{
											// Relation ends that point at this record are left
											// empty in the copy, while ends pointing at other
											// records are kept.
											if(dataColumn.ColumnName.ToLower() == "objectid_a")
											{
												if(dataRow["objectid_a"].ToString() != text2)
												{
													dataRow2[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
												}
											}
											else if(dataColumn.ColumnName.ToLower() == "objectid_b")
											{
												if(dataRow["objectid_b"].ToString() != text2)
												{
													dataRow2[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
												}
											}
											else if(!(dataColumn.ColumnName.ToLower() == "historikk") && !(dataColumn.ColumnName.ToLower() == "kommentar"))
											{
												// objid takes s_newequip in every copied table when
												// a new equipment is given.
												if(dataColumn.ColumnName.ToLower() == "objid" && s_newequip != null && s_newequip.Length > 0)
												{
													dataRow2[dataColumn.ColumnName] = s_newequip;
												}
												else
												{
													dataRow2[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
												}
											}
										}
									}
									cJobSpes.DSObject.Tables[dataTable.TableName].Rows.Add(dataRow2);
								}
							}
						}
					}
				}
				// A copy of a MASTERB record becomes ADVANCED, so only the original stays a
				// master.
				if(cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"].ToString() == "MASTERB")
				{
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"] = "ADVANCED";
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();
				}
				if(b_revisjon)
				{
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["revisjon"] = i_newrevisjon;
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();
				}
				if(b_frommaster)
				{
					// With b_frommaster, the source id goes into masterjs, which
					// UpdateRelatedJobspes later uses to find the copies.
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["masterjs"] = text2;
					cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();
				}
				text = cJobSpes.Save();
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				// The BLOB fields are copied from this DataSet after Save, once the copy exists in
				// the database.
				text = cJobSpes.TransferBLOBfields(this.ds_object, "CopyJobSpes", "");
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				s_newjsid = cJobSpes.ObjectID;
				al_copiedobjects.Add(new CopiedObjects(this.ObjectID, s_newjsid, "JS", a, cJobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"].ToString()));
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return text;
		}
		/// <summary>
		/// Loads the already saved record s_newjsid and appends this record's condition rows to its
		/// tables. js_objectid is pointed at the new record, and tilst_objectid is remapped through
		/// FindNewCondition, keeping the old id when no match is found. tilst_objectid_tekst is
		/// left empty. The new record is then saved.
		/// </summary>
		public string CopyConditions(string s_newjsid, Hashtable new_codes, int i_newlevel)
		{
			string text = "OK";
			try
			{
				cJobSpes cJobSpes = new cJobSpes(this.activeconn, s_newjsid);
				if(cJobSpes.ObjectFound)
				{
					foreach(DataTable dataTable in this.ds_object.Tables)
					{
						if(dataTable.TableName.ToLower().IndexOf("t246js_tilstander") > -1)
						{
							foreach(DataRow dataRow in dataTable.Rows)
							{
								DataRow dataRow2 = cJobSpes.DSObject.Tables[dataTable.TableName].NewRow();
								foreach(DataColumn dataColumn in dataTable.Columns)
								{
									if(dataColumn.ColumnName.ToLower() == "tilst_objectid")
									{
										string text2 = this.FindNewCondition(dataRow[dataColumn.ColumnName].ToString(), new_codes, i_newlevel);
										if(text2.Length > 0)
										{
											dataRow2[dataColumn.ColumnName] = text2;
										}
										else
										{
											dataRow2[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
										}
									}
									else if(!(dataColumn.ColumnName.ToLower() == "tilst_objectid_tekst"))
									{
									    if (dataColumn.ColumnName.ToLower() == "js_objectid")
									    {
									        dataRow2[dataColumn.ColumnName] = s_newjsid;
									    } else
									    {
									        dataRow2[dataColumn.ColumnName] = dataRow[dataColumn.ColumnName];
									    }
								    }
								}
								cJobSpes.DSObject.Tables[dataTable.TableName].Rows.Add(dataRow2);
							}
						}
					}
					text = cJobSpes.Save();
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return text;
		}
		/// <summary>
		/// Finds the matching condition on a related equipment. The old condition's equipment is
		/// matched to another equipment on the ten k-columns, with the columns named in new_codes
		/// replaced by the given codes. There, a condition with the same paramnr is looked up, also
		/// with the same beskrivelse when paramnr is negative. Each lookup must return exactly one
		/// row; otherwise, or on error, the result is empty.
		/// </summary>
		public string FindNewCondition(string s_oldcond, Hashtable new_codes, int i_newlevel)
		{
			string text = "OK";
			string result = "";
			try
			{
				DataSet dataSet = new DataSet();
				string query = "select paramnr, beskrivelse, uts_objectid from t160tilstander where objectid = " + SqlId(s_oldcond);
				text = this.activeconn.GetDataSet(ref dataSet, "t160tilstander", query);
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables[0].Rows.Count == 1)
				{
					string utsObjectid = dataSet.Tables[0].Rows[0]["uts_objectid"].ToString();
					if(utsObjectid.Length > 0)
					{
						string text2 = dataSet.Tables[0].Rows[0]["paramnr"].ToString();
						string text3 = dataSet.Tables[0].Rows[0]["beskrivelse"].ToString();
						string text4 = "";
						DataSet dataSet2;
					    // Each uold reference is followed by a space, so replacing the text for
					    // key 1 hits uold.k1 but not uold.k10. For example, key 2 with code B
					    // turns unew.k2 = uold.k2 into unew.k2 = 'B'.
					    query = "select unew.objid from utstyr unew, utstyr uold where uold.objid = " + utsObjectid + " and unew.k1 = uold.k1 and unew.k2 = uold.k2 and unew.k3 = uold.k3 and unew.k4 = uold.k4 and unew.k5 = uold.k5 and unew.k6 = uold.k6 and unew.k7 = uold.k7 and unew.k8 = uold.k8 and unew.k9 = uold.k9 and unew.k10 = uold.k10 ";
						foreach(object key in new_codes.Keys)
						{
							query = query.Replace("uold.k" + key.ToString() + " ", "'" + SqlText(new_codes[key].ToString()) + "' ");
						}
						dataSet2 = new DataSet();
						text = this.activeconn.GetDataSet(ref dataSet2, "utstyr", query);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
						if(dataSet2.Tables[0].Rows.Count == 1)
						{
							text4 = dataSet2.Tables[0].Rows[0][0].ToString();
						}
						if(text4.Length > 0)
						{
							DataSet dataSet3 = new DataSet();
							if(System.Convert.ToInt32(text2) < 0)
							{
								query = "select objectid from t160tilstander where uts_objectid = " + text4 + " and paramnr = " + text2 + " and beskrivelse = '" + SqlText(text3) + "'";
							}
							else
							{
								query = "select objectid from t160tilstander where uts_objectid = " + text4 + " and paramnr = " + text2;
							}
							text = this.activeconn.GetDataSet(ref dataSet3, "t160tilstander", query);
							if(text != "OK")
							{
								throw new cDBException(text);
							}
							if(dataSet3.Tables[0].Rows.Count == 1)
							{
								result = dataSet3.Tables[0].Rows[0][0].ToString();
							}
						}
					}
				}
			}
			catch(cDBException)
			{
			}
			catch(Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Marks every row in every loaded table deleted. Save then removes them in child-first
		/// order.
		/// </summary>
		public override string DeleteData()
		{
			return this.DeleteData(true);
		}
		public string DeleteData(bool b_ask)
		{
			string text = "OK";
			string text2 = "Yes";
			try
			{
				if(text2 == "Yes")
				{
					foreach(DataTable dataTable in this.ds_object.Tables)
					{
						foreach(DataRow row in dataTable.Rows)
						{
							row.Delete();
						}
					}
				}
				else
				{
					text = "Null";
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}
			return text;
		}
		/// <summary>
		/// Puts s_comment, followed by the user, date and time in brackets, at the front of
		/// kommentar, so the newest entry comes first. If the result passes 3999 characters, the
		/// previous text is archived to oldhistory and kommentar keeps only the new entry plus an
		/// archive notice. Example: 3990 existing characters plus a 30-character entry triggers
		/// archiving.
		/// </summary>
		public void AddComment(string s_comment)
		{
			if(this.ObjectFound)
			{
				string text = this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["kommentar"].ToString();
				string text2 = text;
				if(text.Length > 0)
				{
					text = string.Concat(new string[]
					{
						s_comment,
						" (",
						cStartData.JTUser,
						" ",
						System.DateTime.Now.ToShortDateString(),
						" ",
						System.DateTime.Now.ToShortTimeString(),
						")\r\n",
						text
					});
				}
				else
				{
					text = string.Concat(new string[]
					{
						s_comment,
						" (",
						cStartData.JTUser,
						" ",
						System.DateTime.Now.ToShortDateString(),
						" ",
						System.DateTime.Now.ToShortTimeString(),
						")"
					});
				}
				if(text.Length > 3999)
				{
					string text3 = "OK";
					try
					{
						int num = 0;
						// The archive insert runs at once, outside Save, and its errors are
						// dropped, so the shortened kommentar is set either way.
						string query = "insert into oldhistory (objectid, dato, brukerid, historikk) values (" + this.sobjectid + ", sysdate, user, '" + SqlText(text2) + "')";
						this.activeconn.NewNonQueryCommand(query);
						text3 = this.activeconn.ExecuteNonQuerySQL(ref num);
						if(text3 != "OK")
						{
							throw new cDBException(text3);
						}
					}
					catch
					{
					}
					this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["kommentar"] = s_comment + " (" + cStartData.JTUser + " " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + ")\r\nOlder comments stored in archive";
					return;
				}
				this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["kommentar"] = text;
			}
		}
		/// <summary>
		/// Runs the shared search select with a where clause built from qry_list. PRKSKJ records
		/// and records replaced by a revision (erstattet_av set and not 0) are always excluded.
		/// When no condition is built, no query runs and OK is returned.
		/// </summary>
		public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list)
		{
			string text = "OK";
			try
			{
                string whereBuilt = cObject.BuildAdvancedSearchWhere(qry_list, "JS", "JOBSPEC");
				if(whereBuilt.Length > 0)
				{
					string text2 = cJobSpes.s_jobspesseach + " where " + gardetoDBC.gardetoNvl("kategori", "'JS'") + " <> 'PRKSKJ' and (erstattet_av is null or erstattet_av = 0) and " + whereBuilt;
					text2 = cJTGetDataLists.ReplaceSQLText(conn, text2, "", "", "", null);
					text = conn.GetDataSet(ref ds, "view_js", text2);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			return text;
		}
		/// <summary>
		/// Same filtering as AdvancedSearch, but the condition comes from one search value and a
		/// stored query, and an empty value skips the search. A database error is shown to the user
		/// and also returned.
		/// </summary>
		public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
		{
			string text = "OK";
			try
			{
				if(s_value.Length > 0)
				{
					string text2 = cObject.BuildSimpleSearchWhere(s_value, usr_qry, "JOBSPEC");
					if(text2.Length > 0)
					{
						string text3 = cJobSpes.s_jobspesseach + " where " + gardetoDBC.gardetoNvl("kategori", "'JS'") + " <> 'PRKSKJ' and (erstattet_av is null or erstattet_av = 0) and " + text2;
						text3 = cJTGetDataLists.ReplaceSQLText(conn, text3, "", "", "", null);
						text = conn.GetDataSet(ref ds, "view_js", text3);
						if(text != "OK")
						{
							throw new cDBException(text);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			return text;
		}
		public void AddSja()
		{
			// Adds an SJA row only when none exists, so repeated calls add at most one.
			if(this.ds_object.Tables["t238sja_jobb"].Rows.Count == 0)
			{
				this.oRelTables.AddSJA(ref this.ds_object);
			}
		}

		public string ControlType
		{
			get
			{
				// Returns styringstype of the first row, or an empty string when no row is loaded.
				if(this.ds_object.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
				{
					return this.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString();
				}
				return "";
			}
		}

		/// <summary>
		/// Returns true in every case. A FromSchedulerDate node changes nothing. A MOTTAK node
		/// clears objid and records the case id, which Save later links.
		/// </summary>
		public bool SetInitData(cNodeType jtnode, DataRow drow)
		{
			bool result = true;
			if(jtnode != null)
			{
				if(jtnode.NodeType == "FromSchedulerDate")
				{
					return result;
				}
				if(jtnode.NodeType == "MOTTAK")
				{
					drow["objid"] = DBNull.Value;
					this.s_fromcaseid = jtnode.NodeCode;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies one record to equipment s_utsobj. When b_cpjscond is set, the conditions are
		/// copied afterwards. That second step is needed because CopyJobSpec drops condition rows
		/// when the equipment changes, and CopyConditions loads the copy by its saved id.
		/// </summary>
		public static string CopyJobSpesToEquipment(cDBConn conn, string s_jsobj, string s_utsobj, bool b_cpjscond, bool b_frommaster)
		{
			string result = "OK";
			try
			{
				cJobSpes jobSpes = new cJobSpes(conn, s_jsobj);
				ArrayList copiedObjects = new ArrayList();
				string newJsId = "";
				result = jobSpes.CopyJobSpec(ref copiedObjects, ref newJsId, s_utsobj, false, 0, b_frommaster);
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				jobSpes.Dispose();
				if(b_cpjscond)
				{
					for(int i = 0; i < copiedObjects.Count; i++)
					{
						CopiedObjects copied = (CopiedObjects)copiedObjects[i];
						cJobSpes fromJobSpes = new cJobSpes(conn, copied.FromObject);
						fromJobSpes.CopyConditions(copied.ToObject, null, -1);
					}
				}
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Runs in one transaction. The record is copied as revision n+1, or 1 when revisjon is
		/// empty or not numeric; for example 3 gives 4. The old record is parked and detached with
		/// erstattet_av pointing at the copy. Older revisions that named the old record are
		/// repointed. Any failure rolls back, shows the message and returns it.
		/// </summary>
		public static string CreateJobSpesRevision(cDBConn conn, string s_jsobj)
		{
			string result = "OK";
			try
			{
				conn.BeginTransaction();
				cJobSpes jobSpes = new cJobSpes(conn, s_jsobj);
				ArrayList copiedObjects = new ArrayList();
				string newJsId = "";
				int newRevision = 1;
				try
				{
					if(jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["revisjon"].ToString().Length > 0)
					{
						newRevision = System.Convert.ToInt32(jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["revisjon"]);
						newRevision++;
					}
				}
				catch
				{
					newRevision = 1;
				}
				result = jobSpes.CopyJobSpec(ref copiedObjects, ref newJsId, null, true, newRevision, false);
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				jobSpes.SetNewRevisionFields(newJsId);
				result = jobSpes.Save();
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				jobSpes.Dispose();
				int num = -1;
				// Records that were replaced by s_jsobj are pointed straight at the newest record,
				// so every older revision names the same current one.
				string query = "update t29jobb_spesifikasjon set erstattet_av = " + newJsId + " where erstattet_av = " + SqlId(s_jsobj);
				conn.NewUpdateCommand(query);
				result = conn.ExecuteUpdateSQL(ref num);
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				conn.Commit();
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
				conn.Rollback();
			}
			catch(Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
				conn.Rollback();
			}
			return result;
		}

		/// <summary>
		/// Setting objid and saving lets Save queue the history move and run the duplicate check
		/// for the new equipment. A missing record is skipped and OK is returned.
		/// </summary>
		public static string MoveJobSpesFromToEquipment(cDBConn conn, string s_jsobj, string s_newutsobj)
		{
			string result = "OK";
			try
			{
				cJobSpes jobSpes = new cJobSpes(conn, s_jsobj);
				if(jobSpes.ObjectFound)
				{
					jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"] = s_newutsobj;
					result = jobSpes.Save();
					if(result != "OK")
					{
						throw new cDBException(result);
					}
				}
				jobSpes.Dispose();
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Adds i_int units to the date: AAR adds years, MND months, UKE weeks of 7 days, and DAG
		/// days. Any other unit returns the date unchanged, which stops the interval loop in
		/// GenerateJobs because the date no longer increases. Example: 31 January plus 1 MND gives
		/// the last day of February.
		/// </summary>
		public static DateTime GetNextDate(DateTime d_date, int i_int, string s_int)
		{
			if(s_int == "AAR")
			{
				return d_date.AddYears(i_int);
			}
			if(s_int == "MND")
			{
				return d_date.AddMonths(i_int);
			}
			if(s_int == "UKE")
			{
				return d_date.AddDays((double)(7 * i_int));
			}
			if(s_int == "DAG")
			{
				return d_date.AddDays((double)i_int);
			}
			return d_date;
		}

		/// <summary>
		/// Counts history rows with status_k A, R or S for the node's record into iCount, after
		/// SqlId has validated the node code.
		/// </summary>
		public static string AnyPlannedJobsForJobspes(cDBConn activeconn, ref cNodeType thisnode, ref int iCount)
		{
			string result = "OK";
			try
			{
				iCount = 0;
				result = activeconn.GetInteger("select count(*) antall from t24jobb_historikk where status_k in ('A','R','S') and js_objectid = " + SqlId(thisnode.NodeCode), ref iCount);
				if(result != "OK")
				{
					throw new Exception(result);
				}
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Loads the node's record, marks all rows deleted, saves and commits on activeconn. Any
		/// failure is returned as the message.
		/// </summary>
		public static string DeleteJobSpes(cDBConn activeconn, ref cNodeType thisnode)
		{
			string result = "OK";
			try
			{
				cJobSpes jobSpes = new cJobSpes(activeconn, thisnode.NodeCode);
				result = jobSpes.DeleteData();
				if(result != "OK")
				{
					throw new Exception(result);
				}
				result = jobSpes.Save();
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				activeconn.Commit();
				jobSpes.Dispose();
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Writes back grid edits of many specification rows. Each changed row goes through a full
		/// cJobSpes and its Save. Added rows start from NewObject, while modified and deleted rows
		/// are reloaded by objectid. Columns allowed by ListColumnEditUpdate are copied in before
		/// Save and back out afterwards, so the list shows generated values. Any failure rolls back
		/// activeconn and returns the message.
		/// </summary>
		public static string SaveJobSpesList(cDBConn activeconn, ref DataSet ds, string s_cat)
		{
			string result = "OK";
			try
			{
				if(ds.HasChanges(DataRowState.Modified) || ds.HasChanges(DataRowState.Added) || ds.HasChanges(DataRowState.Deleted))
				{
					DataTable changes = ds.Tables["t29jobb_spesifikasjon"].GetChanges();
					for(int i = 0; i < changes.Rows.Count; i++)
					{
						DataRow listRow = changes.Rows[i];
						if(listRow.RowState == DataRowState.Added || listRow.RowState == DataRowState.Modified || listRow.RowState == DataRowState.Deleted)
						{
							cJobSpes jobSpes = null;
							string action = "";
							string objectId = "0";
							if(listRow.RowState == DataRowState.Added)
							{
								jobSpes = new cJobSpes(activeconn, s_cat, 0);
								jobSpes.NewObject("0", s_cat, null);
								objectId = "0";
								if(jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
								{
									action = "I";
								}
							}
							else if(listRow.RowState == DataRowState.Modified)
							{
								objectId = cFunctions.ObjectIdToString(listRow["objectid"]);
								jobSpes = new cJobSpes(activeconn, objectId);
								if(jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
								{
									action = "U";
								}
								// When any of the ten k-columns changed, objid is looked up from
								// the codes. An unknown combination restores the original codes in
								// the list row and aborts with NOTVALIDEQUIPCODES.
								bool codesChanged = false;
								for(int k = 1; k < 11; k++)
								{
									if(listRow["k" + k.ToString()].ToString() != listRow["k" + k.ToString(), DataRowVersion.Original].ToString())
									{
										codesChanged = true;
									}
								}
								if(codesChanged)
								{
									string equipObjid = cCommonSQL.GetEquipmentObjidFromCodes(activeconn, listRow);
									if(equipObjid != "0")
									{
										listRow["objid"] = equipObjid;
									}
									else
									{
										for(int k = 1; k < 11; k++)
										{
											if(listRow["k" + k.ToString()].ToString() != listRow["k" + k.ToString(), DataRowVersion.Original].ToString())
											{
												listRow["k" + k.ToString()] = listRow["k" + k.ToString(), DataRowVersion.Original];
											}
										}
										throw new cDBException(cJTApplicationText.GetUserMessage("NOTVALIDEQUIPCODES"));
									}
								}
							}
							else if(listRow.RowState == DataRowState.Deleted)
							{
								objectId = cFunctions.ObjectIdToString(listRow["objectid", DataRowVersion.Original]);
								jobSpes = new cJobSpes(activeconn, objectId);
								if(jobSpes.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
								{
									action = "D";
								}
								result = jobSpes.DeleteData(false);
								if(result != "OK")
								{
									throw new cDBException(result);
								}
							}
							if(jobSpes != null && action.Length > 0)
							{
								DataTable jsTable = jobSpes.DSObject.Tables["t29jobb_spesifikasjon"];
								if(listRow.RowState == DataRowState.Added || listRow.RowState == DataRowState.Modified)
								{
									// Copies in the columns for which ListColumnEditUpdate with
									// false allows it and that exist in the record's table.
									for(int c = 0; c < changes.Columns.Count; c++)
									{
										string columnName = changes.Columns[c].ColumnName;
										if(cFunctions.ListColumnEditUpdate("t29jobb_spesifikasjon", columnName, false) && jsTable.Columns.Contains(columnName))
										{
											jsTable.Rows[0][columnName] = listRow[columnName];
										}
									}
								}
								jobSpes.ObjectMode = "List";
								result = jobSpes.Save();
								if(result != "OK")
								{
									throw new cDBException(result);
								}
								if(listRow.RowState == DataRowState.Added || listRow.RowState == DataRowState.Modified)
								{
									// After saving, the columns allowed by ListColumnEditUpdate
									// with true are copied back into the list row.
									for(int c = 0; c < changes.Columns.Count; c++)
									{
										string columnName = changes.Columns[c].ColumnName;
										if(cFunctions.ListColumnEditUpdate("t29jobb_spesifikasjon", columnName, true) && jsTable.Columns.Contains(columnName))
										{
											listRow[columnName] = jsTable.Rows[0][columnName];
										}
									}
								}
							}
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				activeconn.Rollback();
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				activeconn.Rollback();
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Static form of GetLastExecutedDate for any record id. It returns true and sets d_maxdate
		/// only when a date was found.
		/// </summary>
		public static bool GetLastExecutedDateForJS(cDBConn conn, string s_obj, ref DateTime d_maxdate)
		{
			string text = "OK";
			bool result = false;
			try
			{
				DataSet dataSet = new DataSet();
				text = conn.GetDataSet(ref dataSet, "t24jobb_historikk", "select max(pabegynt_dato) from t24jobb_historikk where systemstatus = 'L' and status_k <> 'I' and js_objectid = " + SqlId(s_obj));
				if(text != "OK")
				{
					throw new cDBException(text);
				}
				if(dataSet.Tables[0].Rows.Count == 1 && dataSet.Tables[0].Rows[0][0].ToString().Length > 0)
				{
					d_maxdate = System.Convert.ToDateTime(dataSet.Tables[0].Rows[0][0]);
					result = true;
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Tries three sources in order. A stored forfdato is used unless it was last set
		/// automatically (A). Otherwise NextDates computes a date without writing. Failing both,
		/// any stored forfdato is used. Only the specification row is loaded, and a missing row
		/// ends in the catch with false.
		/// </summary>
		public static bool GetNextDueDateForJS(cDBConn conn, string s_obj, ref DateTime d_maxdate)
		{
			bool result = false;
			try
			{
				cJobSpes jobSpes = new cJobSpes(conn);
				jobSpes.GetJSData(s_obj, false);
				DataRow jsRow = jobSpes.ds_object.Tables["t29jobb_spesifikasjon"].Rows[0];
				if(jsRow["neste_forf_endret"].ToString() != "A" && jsRow["forfdato"].ToString().Length > 0)
				{
					d_maxdate = System.Convert.ToDateTime(jsRow["forfdato"]);
					result = true;
				}
				else if(jobSpes.NextDates(false, ref d_maxdate))
				{
					result = true;
				}
				else if(jsRow["forfdato"].ToString().Length > 0)
				{
					d_maxdate = System.Convert.ToDateTime(jsRow["forfdato"]);
					result = true;
				}
			}
			catch(cDBException cDBException)
			{
				cUserMessage.ShowMessage(cDBException.JTMessage);
			}
			catch(Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Writes only the due-date fields and the condition rows, such as those changed by
		/// NextDates and UpdateSetPointForCounters. The job plan is regenerated even when nothing
		/// changed.
		/// </summary>
		internal string SaveNextDue()
		{
			string result = "OK";
			try
			{
				DataTable dataTable = this.ds_object.Tables["t29jobb_spesifikasjon"];
				if(this.ds_object.HasChanges(DataRowState.Modified))
				{
					this.SetJobSpes_UpdateDueDateCommand();
					result = this.activeconn.UpdateTable(ref dataTable);
					if(result != "OK")
					{
						throw new cDBException(result);
					}
					result = this.oRelTables.Save_t246js_tilstander_update(ref this.ds_object);
					if(result != "OK")
					{
						throw new cDBException(result);
					}
				}
				JobPlanGenerationController.GenerateJobPlanJS(activeconn, sobjectid);
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Returns sortering of the RES label named s_status. It returns -1 when s_status is empty
		/// or the lookup fails.
		/// </summary>
		private static int Labelid(cDBConn conn, string s_status)
		{
			string text = "OK";
			int result = -1;
			try
			{
				if(s_status.Length > 0)
				{
					text = conn.GetInteger("select sortering from reslabels where kategori = 'RES' and label = '" + SqlText(s_status) + "'", ref result);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// With JOBRESOURCETYPE AVD, the id is looked up from t23jobb_kategori using s_ansvavd
		/// first, then s_utfavd. Otherwise it comes from INTERN persons using s_ansv first, then
		/// s_utf. i_statusid is 1 for the first source, 2 for the second and 0 when both are empty.
		/// i_resourceid is the found id, or 0. Errors reset both to 0.
		/// </summary>
		private static void ResourceAndStatusid(cDBConn conn, string s_ansv, string s_ansvavd, string s_utf, string s_utfavd, out int i_statusid, out int i_resourceid)
		{
			string text = "OK";
			int resourceId = -1;
			try
			{
				string query = "";
				if(cStartData.GetJTParameter("JOBRESOURCETYPE") == "AVD")
				{
					if(s_ansvavd != null && s_ansvavd.Length > 0)
					{
						query = "select indeks from t23jobb_kategori where jobbkat_k = '" + SqlText(s_ansvavd) + "'";
						i_statusid = 1;
					}
					else if(s_utfavd != null && s_utfavd.Length > 0)
					{
						query = "select indeks from t23jobb_kategori where jobbkat_k = '" + SqlText(s_utfavd) + "'";
						i_statusid = 2;
					}
					else
					{
						i_statusid = 0;
					}
				}
				else if(s_ansv != null && s_ansv.Length > 0)
				{
					query = "select objectid from t146person where person_t = '" + SqlText(s_ansv) + "' and firma_k = 'INTERN'";
					i_statusid = 1;
				}
				else if(s_utf != null && s_utf.Length > 0)
				{
					query = "select objectid from t146person where person_t = '" + SqlText(s_utf) + "' and firma_k = 'INTERN'";
					i_statusid = 2;
				}
				else
				{
					i_statusid = 0;
				}
				if(query.Length > 0)
				{
					text = conn.GetInteger(query, ref resourceId);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					i_resourceid = resourceId;
				}
				else
				{
					i_resourceid = 0;
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
				i_statusid = 0;
				i_resourceid = 0;
			}
			catch(Exception ex)
			{
				text = ex.Message;
				i_statusid = 0;
				i_resourceid = 0;
			}
		}

		private static string StatusName(string s_code)
		{
			if(s_code == "F")
			{
				return "FORFALT";
			}
			if(s_code == "B")
			{
				return "BEREGNET";
			}
			if(s_code == "A")
			{
				return "PLANLAGT";
			}
			if(s_code == "C")
			{
				return "BESTILT";
			}
			if(s_code == "S")
			{
				return "UND_PLAN";
			}
			if(s_code == "R")
			{
				return "REST";
			}
			if(s_code == "P")
			{
				return "DELV_KV";
			}
			if(s_code == "D")
			{
				return "DELVIS";
			}
			if(s_code == "U")
			{
				return "UTFØRT";
			}
			if(s_code == "I")
			{
				return "IKKE_UTF";
			}
			if(s_code == "E")
			{
				return "OPPR";
			}
			if(s_code == "G")
			{
				return "FORDELT";
			}
			return "";
		}

		/// <summary>
		/// Builds the text for the styring column. A bestilling value B wins, then styringstype 1,
		/// 4 and 6 each have their own text. For type 5, the jobbspes_k markers and then status C
		/// pick the text, with ENGANGSJOBB otherwise. Any other type gives ***INGEN!***.
		/// GenerateJobs passes J as bestilling, so its rows never take the first branch.
		/// </summary>
		private static string StyringstypeText(string s_code, string s_js, string s_status, string s_bestilling)
		{
			string result = null;
			if(s_bestilling == "B")
			{
				result = "BESTILLING";
			}
			else if(s_code == "1")
			{
				result = "KALENDER";
			}
			else if(s_code == "4")
			{
				result = "OMSTENDIGHET";
			}
			else if(s_code == "5")
			{
				if(s_js == "**")
				{
					result = "FEILJOBB";
				}
				else if(s_js == "??")
				{
					result = "AVVIKSJOBB";
				}
				else if(s_js == "§*")
				{
					result = "KORREKSJON F";
				}
				else if(s_js == "§?")
				{
					result = "KORREKSJON A";
				}
				else if(s_status == "C")
				{
					result = "BESTILLING";
				}
				else
				{
					result = "ENGANGSJOBB";
				}
			}
			else if(s_code == "6")
			{
				result = "MULTI";
			}
			else
			{
				result = "***INGEN!***";
			}
			return result;
		}

		/// <summary>
		/// Returns true when a counter condition (styring J, paramnr -1) has reached its set point,
		/// meaning siste_verdi is at least settpkt. d_readdate is then the earliest siste_dato
		/// among those rows. Otherwise, or on error, it returns false with d_readdate at the
		/// current time.
		/// </summary>
		private static bool CheckCounter(cDBConn conn, string s_obj, out DateTime d_readdate)
		{
			string text = "OK";
			bool result = false;
			d_readdate = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					string query = "select t.siste_dato, t.beskrivelse from t246js_tilstander js, t160tilstander t where t.objectid = js.tilst_objectid and js.styring = 'J' and t.paramnr = -1 and js.js_objectid = " + s_obj + " and t.siste_verdi >= js.settpkt order by t.siste_dato";
					text = conn.GetDataTable(ref dataTable, query);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						d_readdate = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						result = true;
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Same pattern for the other controlling conditions. It returns true when the last value
		/// is at or above ovre_verdi or at or below nedre_verdi, and gives the earliest such
		/// reading date.
		/// </summary>
		private static bool CheckMeter(cDBConn conn, string s_obj, out DateTime d_readdate)
		{
			string text = "OK";
			bool result = false;
			d_readdate = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					string query = "select t.siste_dato, t.beskrivelse from t246js_tilstander js, t160tilstander t where t.objectid = js.tilst_objectid and js.styring = 'J' and t.paramnr <> -1 and js.js_objectid = " + s_obj + " and (t.siste_verdi >= js.ovre_verdi or t.siste_verdi <= js.nedre_verdi) order by t.siste_dato";
					text = conn.GetDataTable(ref dataTable, query);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						d_readdate = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						result = true;
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Compares days only, through the date-to-integer helper, so any history job due on the
		/// same day counts whatever its time.
		/// </summary>
		private static bool JobExistsOnDate(cDBConn conn, string s_obj, DateTime d_forf)
		{
			string text = "OK";
			bool result = false;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					text = conn.GetDataTable(ref dataTable, "select 1 from t24jobb_historikk where js_objectid = " + s_obj + " and " + gardetoDBC.gardetoDateToInt("forf_dato") + " = " + gardetoDBC.gardetoDateToInt(d_forf));
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						result = true;
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Returns true whenever the query gives a row, and an aggregate always does, even when the
		/// max is NULL. d_maxplan then stays at the current time. Executed rows count with
		/// pabegynt_dato, the others with plan_dato.
		/// </summary>
		private static bool MaxPlanOrUtfDato(cDBConn conn, string s_obj, out DateTime d_maxplan)
		{
			string text = "OK";
			bool result = false;
			d_maxplan = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					text = conn.GetDataTable(ref dataTable, "select max(case when systemstatus = 'L' then pabegynt_dato else plan_dato end) from t24jobb_historikk where js_objectid = " + s_obj);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						result = true;
						if(dataTable.Rows[0][0].ToString().Length > 0)
						{
							d_maxplan = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Latest start date of executed history rows (L, not I), with the same true-on-any-row and
		/// current-time fallback as MaxPlanOrUtfDato.
		/// </summary>
		private static bool MaxUtfDato(cDBConn conn, string s_obj, out DateTime d_maxutf)
		{
			string text = "OK";
			bool result = false;
			d_maxutf = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					text = conn.GetDataTable(ref dataTable, "select max(pabegynt_dato) from t24jobb_historikk where js_objectid = " + s_obj + " and status_k <> 'I' and systemstatus = 'L'");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						result = true;
						if(dataTable.Rows[0][0].ToString().Length > 0)
						{
							d_maxutf = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Latest forf_dato among history rows with systemstatus L.
		/// </summary>
		private static bool MaxForfDatoUtf(cDBConn conn, string s_obj, out DateTime d_maxutf)
		{
			string text = "OK";
			bool result = false;
			d_maxutf = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					text = conn.GetDataTable(ref dataTable, "select max(forf_dato) from t24jobb_historikk where js_objectid = " + s_obj + " and systemstatus = 'L'");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						result = true;
						if(dataTable.Rows[0][0].ToString().Length > 0)
						{
							d_maxutf = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Latest forf_dato among history rows whose systemstatus is not L.
		/// </summary>
		private static bool MaxForfDatoPlan(cDBConn conn, string s_obj, out DateTime d_maxplan)
		{
			string text = "OK";
			bool result = false;
			d_maxplan = DateTime.Now;
			try
			{
				if(s_obj.Length > 0)
				{
					DataTable dataTable = new DataTable();
					text = conn.GetDataTable(ref dataTable, "select max(forf_dato) from t24jobb_historikk where js_objectid = " + s_obj + " and systemstatus <> 'L'");
					if(text != "OK")
					{
						throw new cDBException(text);
					}
					if(dataTable.Rows.Count > 0)
					{
						result = true;
						if(dataTable.Rows[0][0].ToString().Length > 0)
						{
							d_maxplan = System.Convert.ToDateTime(dataTable.Rows[0][0]);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Counts history rows with systemstatus L for the record, or returns 0 for an empty id or
		/// on error.
		/// </summary>
		private static int AntUtf(cDBConn conn, string s_obj)
		{
			string text = "OK";
			int result = 0;
			try
			{
				if(s_obj.Length > 0)
				{
					text = conn.GetInteger("select count(*) from t24jobb_historikk where js_objectid = " + s_obj + " and systemstatus = 'L'", ref result);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Counts history rows whose systemstatus is not L, which GenerateJobs uses to decide
		/// whether condition-driven types still need a plan row.
		/// </summary>
		private static int AntPlan(cDBConn conn, string s_obj)
		{
			string text = "OK";
			int result = 0;
			try
			{
				if(s_obj.Length > 0)
				{
					text = conn.GetInteger("select count(*) from t24jobb_historikk where js_objectid = " + s_obj + " and systemstatus <> 'L'", ref result);
					if(text != "OK")
					{
						throw new cDBException(text);
					}
				}
			}
			catch(cDBException cDBException)
			{
				text = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				text = ex.Message;
			}
			return result;
		}

		private static bool FindNextRecurrenceDate(DataRow jsrow, DateTime last_date, out DateTime next_date)
		{
			next_date = DateTime.Now;
			return false;
		}

		/// <summary>
		/// Rebuilds t100jobbplan for one record, or for every record of equipment s_uts_objid when
		/// s_js_objectid is null. Each record gets its own transaction. Its plan rows are deleted,
		/// its history rows are copied in through InsertPlannedJobs, and then computed future
		/// occurrences are inserted up to the horizon.
		/// </summary>
		public static string GenerateJobs(cDBConn conn, string s_js_objectid, string s_uts_objid)
		{
			string result = "OK";
			try
			{
				// The horizon is 31 December of the year after the current one, so a run in year Y
				// plans up to the end of Y+1.
				DateTime lastPlanDate = new DateTime(DateTime.Now.Year + 1, 12, 31);
				string query;
				if(s_js_objectid == null && s_uts_objid != null)
				{
					query = JobSpesSelect + " where objid = " + SqlId(s_uts_objid);
				}
				else
				{
					query = JobSpesSelect + " where objectid = " + SqlId(s_js_objectid);
				}
				DataSet jsData = new DataSet();
				result = conn.GetDataSet(ref jsData, "t29jobb_spesifikasjon", query);
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				DataSet planData = new DataSet();
				cJobPlanRow.JobPlanDataSet(ref planData);
				if(jsData.Tables["t29jobb_spesifikasjon"] != null && jsData.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
				{
					foreach(DataRow jsRow in jsData.Tables["t29jobb_spesifikasjon"].Rows)
					{
						string jsObjectid = jsRow["objectid"].ToString();
						cJobSpes jobSpes = new cJobSpes(conn, jsObjectid);
						if(jobSpes.ObjectFound)
						{
							try
							{
								conn.BeginTransaction();
								string deleteQuery = "delete from t100jobbplan where js_objectid = " + jsObjectid;
								int deleted = -1;
								conn.NewNonQueryCommand(deleteQuery);
								result = conn.ExecuteNonQuerySQL(ref deleted);
								if(result != "OK")
								{
									throw new cDBException(result);
								}
								InsertPlannedJobs(conn, jsObjectid, null);
								int resourceId = -1;
								int statusId = -1;
								ResourceAndStatusid(conn, jsRow["ansvarlig_person"].ToString(), jsRow["jobbkat_k"].ToString(), jsRow["ansv_utf"].ToString(), jsRow["utf_avd"].ToString(), out statusId, out resourceId);
								string jobName = cCommonSQL.JobName(conn, jsObjectid, true);
								string[] equipCodes = cCommonSQL.EquipmentCode(conn, jsRow["objid"].ToString());
								string k1 = equipCodes[0];
								string k2 = equipCodes[1];
								string k3 = equipCodes[2];
								string k4 = equipCodes[3];
								string k5 = equipCodes[4];
								string k6 = equipCodes[5];
								string k7 = equipCodes[6];
								string k8 = equipCodes[7];
								string k9 = equipCodes[8];
								string k10 = equipCodes[9];
								string levelName = cCommonSQL.EquipmentLevelNameFromCode(conn, null, equipCodes, "1");
								string fullCode = cCommonSQL.CreateFullEquipmentcode(equipCodes);
								string equipName = equipCodes[10];
								string driftsmerk = equipCodes[17];
								string equipCategory = equipCodes[14];
								string controlType = jsRow["styringstype"].ToString();
								string recurrence = "No";
								if(jsRow["recurrenceinfo"].ToString().Length > 0)
								{
									recurrence = jsRow["recurrenceinfo"].ToString();
								}
								int deadlineDays = 0;
								if(jsRow["frist_ferdig"].ToString().Length > 0)
								{
									deadlineDays = Convert.ToInt32(jsRow["frist_ferdig"]);
								}
								bool done = false;
								int counter = 1;
								int noExec = AntUtf(conn, jsObjectid);
								int noPlan = AntPlan(conn, jsObjectid);
								DateTime lastExec = DateTime.Now;
								bool lastExecFound = MaxUtfDato(conn, jsObjectid, out lastExec);
								DateTime nextDate = DateTime.Now;
								bool nextDateFound = false;
								DateTime maxDate = DateTime.Now;
								bool byInterval = false;
								DateTime recurrenceDate = DateTime.Now;
								bool byRecurrence = false;
								string status = "B";
								string systemStatus = "B";
								// Records with recurrenceinfo take the recurrence path and count
								// as styringstype 1 when the type is empty. All other records get
								// their first date from NextDates, overridden by a manually set
								// forfdato (M).
								if(recurrence != "No")
								{
									byRecurrence = FindNextRecurrenceDate(jsRow, nextDate, out recurrenceDate);
									if(byRecurrence)
									{
										nextDate = recurrenceDate;
									}
									if(controlType.Length == 0)
									{
										controlType = "1";
									}
								}
								else
								{
									nextDate = DateTime.Now;
									nextDateFound = jobSpes.NextDates(false, ref nextDate);
									if(jsRow["neste_forf_endret"].ToString() == "M" && jsRow["forfdato"].ToString().Length > 0)
									{
										nextDateFound = true;
										nextDate = Convert.ToDateTime(jsRow["forfdato"]);
									}
									maxDate = nextDate;
									byInterval = nextDateFound;
									// Without tidant_forf there is no interval to step by, so at
									// most one date is produced for the record.
									if(jsRow["tidant_forf"].ToString().Length == 0)
									{
										byInterval = false;
									}
								}
								// Types 2, 3 and 7 stop here while open history jobs exist, but
								// type 6 never does. Otherwise the earliest due counter or meter
								// date competes with the interval date. Example: interval date 10
								// May and a counter due on 2 May give 2 May.
								if(controlType == "2" || controlType == "3" || controlType == "7" || controlType == "6")
								{
									if(noPlan > 0 && controlType != "6")
									{
										done = true;
									}
									else
									{
										DateTime counterDate = DateTime.Now;
										bool counterDue = CheckCounter(conn, jsObjectid, out counterDate);
										DateTime meterDate = DateTime.Now;
										bool meterDue = CheckMeter(conn, jsObjectid, out meterDate);
										if(nextDateFound)
										{
											if(counterDue && counterDate < nextDate)
											{
												nextDate = counterDate;
											}
											if(meterDue && meterDate < nextDate)
											{
												nextDate = meterDate;
											}
										}
										else if(counterDue)
										{
											if(meterDue)
											{
												if(meterDate < counterDate)
												{
													nextDate = meterDate;
													nextDateFound = true;
												}
												else
												{
													nextDate = counterDate;
													nextDateFound = true;
												}
											}
											else
											{
												nextDate = counterDate;
												nextDateFound = true;
											}
										}
										else if(meterDue)
										{
											nextDate = meterDate;
											nextDateFound = true;
										}
									}
								}
								// A calendar record (type 1) without any date produces no rows.
								if(!nextDateFound && controlType == "1")
								{
									done = true;
								}
								// Each pass adds a row unless a history job already exists on that
								// day, and then moves to the next date. Only types 1 and 6 repeat.
								// With interval stepping the loop ends when the date passes the
								// horizon or stops increasing.
								while(!done)
								{
									if(!JobExistsOnDate(conn, jsObjectid, nextDate))
									{
										DataRow planRow = planData.Tables["t100jobbplan"].NewRow();
										planRow["objectid"] = jsRow["objectid"];
										planRow["overskrift"] = jsRow["ovskrift"];
										planRow["kategori"] = jsRow["kategori"];
										planRow["bestilling"] = DBNull.Value;
										planRow["js_objectid"] = jsRow["objectid"];
										// js_teller numbers the passes 1, 2, 3 and so on, and also
										// counts dates that were skipped because a job already
										// existed.
										planRow["js_teller"] = counter;
										planRow["jobbspes_k"] = jsRow["jobbspes_k"];
										planRow["jobbordre"] = DBNull.Value;
										planRow["styringstype"] = controlType;
										planRow["styring"] = StyringstypeText(jsRow["styringstype"].ToString(), jsRow["jobbspes_k"].ToString(), status, "J");
										planRow["tidant_forf"] = jsRow["tidant_forf"];
										planRow["hvatid_forf"] = jsRow["hvatid_forf"];
										planRow["tidant_varsel"] = jsRow["tidant"];
										planRow["tidant_varsel_enh"] = jsRow["tidant_enh"];
										// The duration comes from FindTotalJobDuration, applied to
										// varighet and the date. arb_dager keeps the raw varighet,
										// and both default to 1.
										int duration = 1;
										if(jsRow["varighet"].ToString().Length > 0)
										{
											duration = cFunctions.FindTotalJobDuration(Convert.ToInt32(jsRow["varighet"]), nextDate);
											planRow["arb_dager"] = jsRow["varighet"];
										}
										else
										{
											planRow["arb_dager"] = 1;
										}
										planRow["varighet"] = duration;
										// Dates before today get status F, and later dates get B.
										if(nextDate.Date < DateTime.Now.Date)
										{
											status = "F";
										}
										else
										{
											status = "B";
										}
										// Types 4 and 5 get no status and no dates in the plan
										// row.
										if(controlType != "4" && controlType != "5")
										{
											planRow["status_k"] = status;
											planRow["status_navn"] = StatusName(status);
											planRow["systemstatus"] = systemStatus;
										}
										planRow["jp_enabled"] = "Y";
										planRow["jobbnavn"] = jobName;
										planRow["altjobb_k"] = jsRow["altjobb_k"];
										planRow["objid"] = jsRow["objid"];
										planRow["k1"] = k1;
										planRow["k2"] = k2;
										planRow["k3"] = k3;
										planRow["k4"] = k4;
										planRow["k5"] = k5;
										planRow["k6"] = k6;
										planRow["k7"] = k7;
										planRow["k8"] = k8;
										planRow["k9"] = k9;
										planRow["k10"] = k10;
										planRow["k1_n"] = levelName;
										planRow["k2_n"] = levelName;
										planRow["k3_n"] = levelName;
										planRow["k4_n"] = levelName;
										planRow["k5_n"] = levelName;
										planRow["k6_n"] = levelName;
										planRow["k7_n"] = levelName;
										planRow["k8_n"] = levelName;
										planRow["k9_n"] = levelName;
										planRow["k10_n"] = levelName;
										planRow["utstyr_k"] = fullCode;
										planRow["utstyr_n"] = equipName;
										planRow["driftsmerk"] = driftsmerk;
										planRow["uts_kategori"] = equipCategory;
										if(k1.Length == 0)
										{
											planRow["ext_equip"] = "J";
										}
										if(controlType != "4" && controlType != "5")
										{
											planRow["forfdato"] = nextDate;
											planRow["slutt_dato"] = DBNull.Value;
											// frist_ferdig_dato is the date plus frist_ferdig
											// days, and ferdig_dato is the date plus the computed
											// duration. forfdato_n holds the date as an OLE
											// Automation number.
											planRow["frist_ferdig_dato"] = nextDate.AddDays((double)deadlineDays);
											planRow["forfdato_n"] = nextDate.ToOADate();
											planRow["ferdig_dato"] = nextDate.AddDays((double)duration);
										}
										planRow["prioritet"] = jsRow["prioritet"];
										planRow["ansvarlig"] = jsRow["ansvarlig_person"];
										planRow["jobbkat_k"] = jsRow["jobbkat_k"];
										planRow["ansv_utf"] = jsRow["ansv_utf"];
										planRow["utf_avd"] = jsRow["utf_avd"];
										planRow["prosjekt_k"] = jsRow["prosjekt_k"];
										planRow["arsak_k"] = jsRow["arsak_k"];
										planRow["omstendig_k1"] = jsRow["omstendig_k1"];
										planRow["sikkerhet_k"] = jsRow["sikkerhet_k"];
										planRow["ansv_utforelse"] = jsRow["ansv_utforelse"];
										planRow["aktivitetstype"] = jsRow["aktivitetstype"];
										planRow["kontoansvarlig"] = jsRow["kontoansvarlig"];
										planRow["konto"] = jsRow["konto"];
										planRow["kostnadssted"] = jsRow["kostnadssted"];
										planRow["egenskap1"] = jsRow["egenskap1"];
										planRow["egenskap2"] = jsRow["egenskap2"];
										planRow["egenskap3"] = jsRow["egenskap3"];
										planRow["egenskap4"] = jsRow["egenskap4"];
										planRow["restype"] = DBNull.Value;
										int labelId = Labelid(conn, status);
										if(labelId > -1)
										{
											planRow["labelid"] = labelId;
										}
										if(statusId > -1)
										{
											planRow["statusid"] = DBNull.Value;
										}
										if(resourceId > -1)
										{
											planRow["resourceid"] = DBNull.Value;
										}
										planRow["reminderinfo"] = DBNull.Value;
										planRow["ant_utf"] = noExec;
										planRow["ant_plan"] = noPlan;
										planRow["neste_dato_spes"] = DBNull.Value;
										planRow["neste_dato_job"] = DBNull.Value;
										planRow["sist_utf_spes"] = DBNull.Value;
										if(lastExecFound)
										{
											planRow["sist_utf_job"] = lastExec;
										}
										planRow["opprettet_av"] = jsRow["opprettet_av"];
										planRow["opprettet_dato"] = jsRow["opprettet_dato"];
										planRow["endret_av"] = jsRow["endret_av"];
										planRow["endret_dato"] = jsRow["endret_dato"];
										planRow["uts_tid"] = DBNull.Value;
										planRow["uts_id"] = DBNull.Value;
										planData.Tables["t100jobbplan"].Rows.Add(planRow);
									}
									counter++;
									if(controlType == "1" || controlType == "6")
									{
										if(byInterval)
										{
											int interval = Convert.ToInt32(jsRow["tidant_forf"]);
											string intervalUnit = jsRow["hvatid_forf"].ToString();
											nextDate = GetNextDate(nextDate, interval, intervalUnit);
											if(nextDate > maxDate)
											{
												maxDate = nextDate;
											}
											else
											{
												done = true;
											}
											if(nextDate > lastPlanDate)
											{
												done = true;
											}
										}
										else if(byRecurrence)
										{
											byRecurrence = FindNextRecurrenceDate(jsRow, nextDate, out recurrenceDate);
											if(byRecurrence)
											{
												nextDate = recurrenceDate;
												if(nextDate > lastPlanDate)
												{
													done = true;
												}
											}
											else
											{
												done = true;
											}
										}
										else
										{
											done = true;
										}
									}
									else
									{
										done = true;
									}
								}
								if(planData.Tables["t100jobbplan"].Rows.Count > 0)
								{
									// The insert is generated from the columns of the plan table,
									// so every column of t100jobbplan in planData is written.
									string insertQuery = "Insert into t100jobbplan (" + cGenerateCommands.GenerateFieldList(planData, "t100jobbplan") + ") values (" + cGenerateCommands.GenerateInsertParamsList(planData, "t100jobbplan") + ")";
									conn.NewInsertCommand(insertQuery);
									cGenerateCommands.GenerateParameters(conn, planData, "t100jobbplan", "Insert", null);
									DataTable planTable = planData.Tables["t100jobbplan"];
									result = conn.InsertIntoTable(ref planTable);
									if(result != "OK")
									{
										throw new cDBException(result);
									}
								}
							}
							catch(cDBException cDBException)
							{
								conn.Rollback();
								result = cDBException.JTMessage;
							}
							catch(Exception ex)
							{
								conn.Rollback();
								result = ex.Message;
							}
							conn.Commit();
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Copies the history rows of one record, or of one equipment, into t100jobbplan rows with
		/// js_teller 0. When js_objectid is set, the control fields are taken from the owning
		/// specification. Status, dates and people come from the history row itself.
		/// </summary>
		public static string InsertPlannedJobs(cDBConn conn, string s_js_objectid, string s_uts_objid)
		{
			string result = "OK";
			try
			{
				string query;
				if(s_js_objectid == null && s_uts_objid != null)
				{
					query = cJob.JobSelect + " where objid = " + SqlId(s_uts_objid);
				}
				else
				{
					query = cJob.JobSelect + " where js_objectid = " + SqlId(s_js_objectid);
				}
				DataSet jobData = new DataSet();
				result = conn.GetDataSet(ref jobData, "t24jobb_historikk", query);
				if(result != "OK")
				{
					throw new cDBException(result);
				}
				DataSet planData = new DataSet();
				cJobPlanRow.JobPlanDataSet(ref planData);
				if(jobData.Tables["t24jobb_historikk"] != null && jobData.Tables["t24jobb_historikk"].Rows.Count > 0)
				{
					foreach(DataRow jobRow in jobData.Tables["t24jobb_historikk"].Rows)
					{
						DataRow planRow = planData.Tables["t100jobbplan"].NewRow();
						int resourceId = -1;
						int statusId = -1;
						ResourceAndStatusid(conn, jobRow["ansvarlig"].ToString(), jobRow["jobbkat_k"].ToString(), jobRow["ansv_utf"].ToString(), jobRow["utf_avd"].ToString(), out statusId, out resourceId);
						string jobName = cCommonSQL.JobName(conn, jobRow["objectid"].ToString(), true);
						string[] equipCodes = cCommonSQL.EquipmentCode(conn, jobRow["objid"].ToString());
						string k1 = equipCodes[0];
						string k2 = equipCodes[1];
						string k3 = equipCodes[2];
						string k4 = equipCodes[3];
						string k5 = equipCodes[4];
						string k6 = equipCodes[5];
						string k7 = equipCodes[6];
						string k8 = equipCodes[7];
						string k9 = equipCodes[8];
						string k10 = equipCodes[9];
						string levelName = cCommonSQL.EquipmentLevelNameFromCode(conn, null, equipCodes, "1");
						string fullCode = cCommonSQL.CreateFullEquipmentcode(equipCodes);
						string equipName = equipCodes[10];
						string driftsmerk = equipCodes[17];
						string equipCategory = equipCodes[14];
						string status = jobRow["status_k"].ToString();
						DateTime planDate = DateTime.Now;
						if(jobRow["plan_dato"].ToString().Length > 0)
						{
							planDate = Convert.ToDateTime(jobRow["plan_dato"]);
						}
						planRow["objectid"] = jobRow["objectid"];
						planRow["overskrift"] = jobRow["navn"];
						planRow["kategori"] = jobRow["kategori"];
						planRow["bestilling"] = jobRow["bestilling"];
						planRow["js_teller"] = 0;
						planRow["jobbspes_k"] = jobRow["jobbspes_k"];
						planRow["jobbordre"] = jobRow["jobbordre"];
						if(jobRow["js_objectid"].ToString().Length > 0)
						{
							DataSet jsData = new DataSet();
							conn.GetDataSet(ref jsData, "t29jobb_spesifikasjon", JobSpesSelect + " where objectid = " + jobRow["js_objectid"].ToString());
							if(result != "OK")
							{
								throw new cDBException(result);
							}
							if(jsData.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
							{
								DataRow jsRow = jsData.Tables["t29jobb_spesifikasjon"].Rows[0];
								planRow["js_objectid"] = jsRow["objectid"];
								planRow["styringstype"] = jsRow["styringstype"];
								planRow["styring"] = StyringstypeText(jsRow["styringstype"].ToString(), jsRow["jobbspes_k"].ToString(), status, jobRow["bestilling"].ToString());
								planRow["tidant_forf"] = jsRow["tidant_forf"];
								planRow["hvatid_forf"] = jsRow["hvatid_forf"];
								planRow["tidant_varsel"] = jsRow["tidant"];
								planRow["tidant_varsel_enh"] = jsRow["tidant_enh"];
							}
						}
						int duration = 1;
						if(jobRow["varighet"].ToString().Length > 0)
						{
							duration = cFunctions.FindTotalJobDuration(Convert.ToInt32(jobRow["varighet"]), planDate);
							planRow["arb_dager"] = jobRow["varighet"];
						}
						else
						{
							planRow["arb_dager"] = 1;
						}
						planRow["varighet"] = duration;
						planRow["status_k"] = status;
						planRow["status_navn"] = StatusName(status);
						planRow["systemstatus"] = jobRow["systemstatus"];
						planRow["jp_enabled"] = "Y";
						planRow["jobbnavn"] = jobName;
						planRow["altjobb_k"] = jobRow["altjobb_k"];
						planRow["objid"] = jobRow["objid"];
						planRow["k1"] = k1;
						planRow["k2"] = k2;
						planRow["k3"] = k3;
						planRow["k4"] = k4;
						planRow["k5"] = k5;
						planRow["k6"] = k6;
						planRow["k7"] = k7;
						planRow["k8"] = k8;
						planRow["k9"] = k9;
						planRow["k10"] = k10;
						planRow["k1_n"] = levelName;
						planRow["k2_n"] = levelName;
						planRow["k3_n"] = levelName;
						planRow["k4_n"] = levelName;
						planRow["k5_n"] = levelName;
						planRow["k6_n"] = levelName;
						planRow["k7_n"] = levelName;
						planRow["k8_n"] = levelName;
						planRow["k9_n"] = levelName;
						planRow["k10_n"] = levelName;
						planRow["utstyr_k"] = fullCode;
						planRow["utstyr_n"] = equipName;
						planRow["driftsmerk"] = driftsmerk;
						planRow["uts_kategori"] = equipCategory;
						if(k1.Length == 0)
						{
							planRow["ext_equip"] = "J";
						}
						// Jobs with status C, or without plan_dato, show forf_dato as the plan
						// date. All others show plan_dato.
						if(status == "C" || jobRow["plan_dato"].ToString().Length == 0)
						{
							planRow["forfdato"] = jobRow["forf_dato"];
						}
						else
						{
							planRow["forfdato"] = jobRow["plan_dato"];
						}
						planRow["slutt_dato"] = jobRow["slutt_dato"];
						planRow["frist_ferdig_dato"] = jobRow["frist_ferdig_dato"];
						if(jobRow["forf_dato"].ToString().Length > 0)
						{
							planRow["forfdato_n"] = Convert.ToDateTime(jobRow["forf_dato"]).ToOADate();
						}
						planRow["ferdig_dato"] = jobRow["ferdig_dato"];
						planRow["prioritet"] = jobRow["prioritet"];
						planRow["ansvarlig"] = jobRow["ansvarlig"];
						planRow["jobbkat_k"] = jobRow["jobbkat_k"];
						planRow["ansv_utf"] = jobRow["ansv_utf"];
						planRow["utf_avd"] = jobRow["utf_avd"];
						planRow["prosjekt_k"] = jobRow["prosjekt_k"];
						planRow["arsak_k"] = jobRow["arsak_k"];
						// The history column is named omstendig_k, while the plan column is named
						// omstendig_k1.
						planRow["omstendig_k1"] = jobRow["omstendig_k"];
						planRow["sikkerhet_k"] = jobRow["sikkerhet_k"];
						planRow["aktivitetstype"] = jobRow["aktivitetstype"];
						planRow["kontoansvarlig"] = jobRow["kontoansvarlig"];
						planRow["konto"] = jobRow["konto"];
						planRow["kostnadssted"] = jobRow["kostnadssted"];
						planRow["egenskap1"] = jobRow["egenskap1"];
						planRow["egenskap2"] = jobRow["egenskap2"];
						planRow["egenskap3"] = jobRow["egenskap3"];
						planRow["egenskap4"] = jobRow["egenskap4"];
						planRow["restype"] = DBNull.Value;
						int labelId = Labelid(conn, status);
						if(labelId > -1)
						{
							planRow["labelid"] = labelId;
						}
						if(statusId > -1)
						{
							planRow["statusid"] = DBNull.Value;
						}
						if(resourceId > -1)
						{
							planRow["resourceid"] = DBNull.Value;
						}
						planRow["reminderinfo"] = DBNull.Value;
						planRow["ant_utf"] = DBNull.Value;
						planRow["ant_plan"] = DBNull.Value;
						planRow["neste_dato_spes"] = DBNull.Value;
						planRow["neste_dato_job"] = DBNull.Value;
						planRow["sist_utf_spes"] = DBNull.Value;
						planRow["sist_utf_job"] = DBNull.Value;
						planRow["opprettet_av"] = jobRow["opprettet_av"];
						planRow["opprettet_dato"] = jobRow["opprettet_dato"];
						planRow["endret_av"] = jobRow["endret_av"];
						planRow["endret_dato"] = jobRow["endret_dato"];
						planRow["uts_tid"] = jobRow["uts_tid"];
						planRow["uts_id"] = jobRow["uts_id"];
						planData.Tables["t100jobbplan"].Rows.Add(planRow);
					}
					if(planData.Tables["t100jobbplan"].Rows.Count > 0)
					{
						string insertQuery = "Insert into t100jobbplan (" + cGenerateCommands.GenerateFieldList(planData, "t100jobbplan") + ") values (" + cGenerateCommands.GenerateInsertParamsList(planData, "t100jobbplan") + ")";
						conn.NewInsertCommand(insertQuery);
						cGenerateCommands.GenerateParameters(conn, planData, "t100jobbplan", "Insert", null);
						DataTable planTable = planData.Tables["t100jobbplan"];
						result = conn.InsertIntoTable(ref planTable);
						if(result != "OK")
						{
							throw new cDBException(result);
						}
					}
				}
			}
			catch(cDBException cDBException)
			{
				result = cDBException.JTMessage;
			}
			catch(Exception ex)
			{
				result = ex.Message;
			}
			return result;
		}

        /// <summary>
        /// Generates a JP and JS task code with alterations.
        /// </summary>
        /// <param name="codeAdditions"></param>
        /// <param name="originalTaskCode">The standard task a procedure is related to.</param>
        public static string GenerateNewCodeForTask(List<string> codeAdditions, string originalTaskCode)
        {
            // Keeps the part of the code before its first x or -, then appends one piece per entry
            // of codeAdditions: the entry itself, or, when it is empty, the wildcard at the same
            // position in the list of all wildcards. Example: ABx-x with entries 1, empty and 3
            // gives AB1-3. A code without wildcards comes back unchanged.
            string newTaskCode = originalTaskCode;
            List<string> wildCardList = new List<string>();
            foreach (char taskCodeChar in newTaskCode.ToCharArray())
            {
                if (taskCodeChar == 'x' || taskCodeChar == '-')
                {
                    wildCardList.Add(taskCodeChar.ToString());
                }
            }
            if (wildCardList.Count > 0)
            {
                int wildCardStart = newTaskCode.IndexOfAny(new char[] { 'x', '-' });
                newTaskCode = newTaskCode.Substring(0, wildCardStart);
                for (int i = 0; i < codeAdditions.Count; i++)
                {
                    string newCode = codeAdditions[i];
                    if (newCode != string.Empty)
                    {
                        newTaskCode += newCode;
                    }
                    else
                    {
                        newTaskCode += wildCardList[i];
                    }
                }
            }
            return newTaskCode;
        }

        public static string SetDetailQuality(string TaskCode, string originalTaskCode, string quality, DataTable stdValueTable)
        {
            // Replaces one character of TaskCode with quality. The position is the isyindex of the
            // standard's kvalitet detail, counted from 1 at the first wildcard of
            // originalTaskCode. Example: original ABx-x with kvalitet at index 2, TaskCode AB1-3
            // and quality Q give AB1Q3. Without a kvalitet detail the index is 0 and the code is
            // unchanged.
            int index = -1;
            string newTaskCode = TaskCode;
            index = Convert.ToInt32(
                stdValueTable.AsEnumerable().Where(detailRow => detailRow.Field<string>("taskproc_code") == originalTaskCode && detailRow.Field<string>("isyfieldmapping") == "kvalitet") .Select(detailRow => detailRow.Field<decimal>("isyindex")).FirstOrDefault()
                );

            if (index > 0)
            {
                int wildCardStart = originalTaskCode.IndexOfAny(new char[] { 'x', '-' });
                if (wildCardStart > -1)
                {
                    newTaskCode = TaskCode.Substring(0, (wildCardStart + index - 1)) + quality + TaskCode.Substring(wildCardStart + index, TaskCode.Length - wildCardStart - index);
                }
            }
            return newTaskCode;
        }

        /// <summary>
        /// Sets value for the new field T29JOBB_SPESIFIKASJON.JS_TASKPROC_CODE, which replaces the text on JS T29JOBB_SPESIFIKASJON.TASKPROC_CODE. This step actually is the same function as done in 
        /// the methods GenerateStdTaskCode and GenerateTaskCodeFromStandard, adding in the quality specified in the T270JOBB_DET. This method will be called by the WS Desktop2 procedures when saving.
        /// </summary>
        /// <param name="dataTable">The <see cref="DataTable"/> containing the job spesification being saved.</param>
        /// <param name="connection">The database connection.</param>
        public static void SetJobSpecificationTaskProcCode(DataTable dataTable, cDBConn connection)
        {
			if(dataTable == null || dataTable.TableName != "t29jobb_spesifikasjon")
				return;
            // Only added rows that still lack js_taskproc_code are processed, so a value already
            // set by the caller is kept.
            IEnumerable<DataRow> newRows = dataTable.AsEnumerable().Where(row => row.RowState == DataRowState.Added && row["js_taskproc_code"] == DBNull.Value);

			if(newRows.Count() < 1)
				return;

            // Each code is wrapped in quotes with SqlText, because
            // GetStandardDetailsForTaskProcCodes joins them straight into an IN list.
            string[] taskProcTokens = newRows.Select(row => String.Format("'{0}'", SqlText(row["taskproc_code"].ToString()))).ToArray();

            DataTable stdValueTable = WELDEBEX.cJobSpes.GetStandardDetailsForTaskProcCodes(connection, taskProcTokens);

            foreach (DataRow row in newRows)
            {
                // Here the wildcards are filled from the standard's default values below index 10,
                // not from technical rows.
                List<string> codeAdditions = stdValueTable.AsEnumerable()
                    .Where(detailRow => (detailRow.Field<string>("taskproc_code") == row.Field<string>("taskproc_code") && detailRow.Field<decimal?>("isyindex") < 10)).Select(detailRow => detailRow["def_value"].ToString()).ToList();

                if (codeAdditions.Count > 0)
                {
                    row["js_taskproc_code"] = WELDEBEX.cJobSpes.GenerateNewCodeForTask(codeAdditions, row.Field<string>("taskproc_code"));
                }
                else
                {
                    // no reason to run generate task code - set it to taskprocode
                    row["js_taskproc_code"] = row.Field<string>("taskproc_code");
                }

                // A non-empty mwoprocclass_code is then put into the kvalitet position through
                // SetDetailQuality.
                if (row["mwoprocclass_code"].ToString() != "")
                {
                    row["js_taskproc_code"] = WELDEBEX.cJobSpes.SetDetailQuality(row.Field<string>("js_taskproc_code"), row.Field<string>("taskproc_code"), row.Field<string>("mwoprocclass_code"), stdValueTable);
                }

				// An empty aktivitetstype takes the tasktype of the standard procedure.
				if(row["aktivitetstype"].ToString() == "")
				{
					string tasktype = "";
					connection.GetText("select tasktype from std_taskproc where taskproc_code='" + SqlText(row.Field<string>("taskproc_code")) + "'", ref tasktype);
					row["aktivitetstype"] = tasktype;
				}
            }
        }

        /// <summary>
        /// If the external passes in a taskcode that does not exist or is null, then this method can be used to scan the records and update all records where js_taskproc_code.
        /// This is a one time update procedure and can be called from gernset.
        /// </summary>
        /// <param name="connection">the database connection</param>
        internal static void SetJobSpescificationTaskProcCode(cDBConn connection)
        {
            // Fills js_taskproc_code for every stored record that has a taskproc_code but no
            // js_taskproc_code yet, using its stored technical rows through GenerateStdTaskCode.
            // Each record is updated by its own statement, and a database error stops the scan and
            // is written to the console.
            try
            {
                string query;
                DataTable jobspecificationTable = new DataTable();
                query = "select * from t29jobb_spesifikasjon where js_taskproc_code is null and taskproc_code is not null";

                string result = "OK";
                result = connection.GetDataTable(ref jobspecificationTable, query);
                if (result != "OK")
                {
                    throw new cDBException(result);
                }

                DataTable technicalRequirementTable = new DataTable();
                query = "select * from t270jobb_det where objid in (select objectid from t29jobb_spesifikasjon where js_taskproc_code is null and taskproc_code is not null)";

                result = connection.GetDataTable(ref technicalRequirementTable, query);
                if (result != "OK")
                {
                    throw new cDBException(result);
                }

                foreach (DataRow row in jobspecificationTable.Rows)
                {
                    string objectID = row["objectid"].ToString();
                    IEnumerable<DataRow> detailsForRow = technicalRequirementTable.AsEnumerable().Where(detailRow => detailRow["objid"].ToString() == objectID);
                    string updatedTaskProcCode;
                    if (detailsForRow.Count() > 0)
                    {
                        DataTable techReqRelatedToJobSpec = detailsForRow.CopyToDataTable();
                        // The copy is renamed so that the table name check in GenerateStdTaskCode
                        // accepts it.
                        techReqRelatedToJobSpec.TableName = "T270JOBB_DET";
                        updatedTaskProcCode = WELDEBEX.cJobSpes.GenerateStdTaskCode(row["taskproc_code"].ToString(), techReqRelatedToJobSpec);
                    }
                    else
                    {
                        // If a technical requirements relating to job specification does not exist, set code to the original task.
                        updatedTaskProcCode = row["taskproc_code"].ToString();
                    }
                    int index = 0;
                    string q = string.Format("update t29jobb_spesifikasjon set js_taskproc_code = '{0}' where objectid = {1}", SqlText(updatedTaskProcCode), objectID);
                    connection.NewUpdateCommand(q);
                    result = connection.ExecuteUpdateSQL(ref index);
                    
                    if (result != "OK")
                    {
                        throw new cDBException(result);
                    }
                }
            }
            catch (cDBException cdbEx)
            {
                Console.WriteLine(string.Format("Exception from SetJobSpescificationTaskProcCode: {0}", cdbEx.JTMessage));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method is called from SetJobSpecificationTaskProcCode, and SetJobSpecificationTaskProcCode, which are the methods that will be called from WS Desktop when saving.
        /// This may be refactored to make a caller from GenerateStdTaskCode and GenerateTaskCodeFromStandard so that all callers have access to the quality.
        /// </summary>
        /// <param name="connection">the database connection</param>
        /// <param name="taskProcCodes">A string array of the task procedure codes (IS-Master codes)</param>
        public static DataTable GetStandardDetailsForTaskProcCodes(cDBConn connection, string[] taskProcCodes)
        {
            // taskProcCodes must already be quoted SQL literals, as the callers build them with
            // SqlText. An empty array returns an empty table without running a query. Rows are
            // sorted by code and then by isyindex.
            var detailsTable = new DataTable();
            if (taskProcCodes.Length > 0)
            {
                var query = string.Format("select * from std_taskproc_det where taskproc_code in ({0}) order by taskproc_code, isyindex", string.Join(",", taskProcCodes));

                connection.GetDataTable(ref detailsTable, query);
            }
            return detailsTable;
        }

        public static string GenerateTaskCodeFromStandard(string orginalTaskCode)
        {
            // An empty or whitespace code gives an empty string. Otherwise the standard's default
            // values below index 10 fill the wildcards, and a code without such details comes back
            // unchanged.
            if (string.IsNullOrWhiteSpace(orginalTaskCode))
            {
                return string.Empty;
            }
            List<string> codeAdditions = cJobSpes.GetStandardDetailsForTaskProcCodes(cActiveConn.ActiveConn, new string[] { string.Format("'{0}'", SqlText(orginalTaskCode)) })
                .AsEnumerable()
                .Where(detailRow => detailRow.Field<decimal?>("isyindex") < 10)
                .Select(detailRow => detailRow["def_value"].ToString()).ToList();

            if (codeAdditions.Count > 0)
            {
                return cJobSpes.GenerateNewCodeForTask(codeAdditions, orginalTaskCode);
            }
            else
            {
                return orginalTaskCode;
            }
        }

        public static void SetJobSpecificationQuality(DataSet ds, cDBConn connection, string parentobjid)
        {
			// Chooses mwoprocclass_code for each added record without js_taskproc_code, taking the
			// first non-empty value from four sources. These are: the standard's kvalitet default
			// not created_from_ns J, the kvalitet of the matching uteobj row, mwoprocclass_code of
			// the first uteanl row, and finally any kvalitet default of the standard.
			if(!ds.Tables.Contains("t29jobb_spesifikasjon"))
				return;
            IEnumerable<DataRow> newRows = ds.Tables["t29jobb_spesifikasjon"].AsEnumerable().Where(row => row.RowState == DataRowState.Added && row["js_taskproc_code"] == DBNull.Value);

					if(newRows.Count() < 1)
						return;

            string[] taskProcTokens = newRows.Select(row => String.Format("'{0}'", SqlText(row["taskproc_code"].ToString()))).ToArray();
            DataTable stdValueTable = cJobSpes.GetStandardDetailsForTaskProcCodes(connection, taskProcTokens);
            
            foreach (DataRow taskRow in newRows)
            {
                string quality = string.Empty;
                if (string.IsNullOrEmpty(quality))
                {
                    // direct std_taskproc_det
                    quality = stdValueTable.AsEnumerable()
                        .Where(stdRow => stdRow.Field<string>("taskproc_code") == taskRow["taskproc_code"].ToString() && stdRow.Field<string>("isyfieldmapping") == "kvalitet" && stdRow.Field<string>("created_from_ns") != "J")
                        .Select(stdRow => stdRow.Field<string>("def_value")).FirstOrDefault();
                }
                if (string.IsNullOrEmpty(quality) && ds.Tables.Contains("uteobj"))
                {
                    if (ds.Tables["t29jobb_spesifikasjon"].Columns.Contains("objid_tekst"))
                    {
						// A missing objid is filled from objid_tekst, or both are set to
						// parentobjid, before the uteobj lookup reads objid_tekst.
						if(taskRow["objid"].ToString().Length == 0)
						{
							if(taskRow["objid_tekst"].ToString().Length > 0)
								taskRow["objid"] = taskRow["objid_tekst"];
							else
							{
								taskRow["objid"] = parentobjid;
								taskRow["objid_tekst"] = parentobjid;
							}
						}
                        if (taskRow["objid_tekst"].ToString().Length > 0)
                        {
                            // uteobj objid is compared as a double with the parsed objid_tekst
                            // text.
                            quality = ds.Tables["uteobj"].AsEnumerable().Where(objRow => objRow.Field<double>("objid") == double.Parse(taskRow.Field<string>("objid_tekst"))).Select(objRow => objRow.Field<string>("kvalitet")).FirstOrDefault();
                        }
                    }
                    else if (ds.Tables["uteobj"].Rows.Count == 1)
                    {
                        quality = ds.Tables["uteobj"].Rows[0]["kvalitet"].ToString();
                    }
                }
                if (string.IsNullOrEmpty(quality) && ds.Tables.Contains("uteanl"))
                {
                    quality = ds.Tables["uteanl"].Rows[0]["mwoprocclass_code"].ToString();
                }

                if (string.IsNullOrEmpty(quality))
                {
                    // default from override std_taskproc_det
                    quality = stdValueTable.AsEnumerable()
                        .Where(stdRow => stdRow.Field<string>("taskproc_code") == taskRow["taskproc_code"].ToString() && stdRow.Field<string>("isyfieldmapping") == "kvalitet")
                        .Select(stdRow => stdRow.Field<string>("def_value")).FirstOrDefault();
                }
                taskRow["mwoprocclass_code"] = quality;
            }
        }

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal. Null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Accepts only an optional leading sign followed by digits that fit a long. For example
		/// -12 and 42 pass, while 4.2, a padded value or an empty string throw cDBException. A
		/// valid value is returned unchanged, so it can be concatenated into SQL.
		/// </summary>
		private static string SqlId(string value)
		{
			long id;
			if(!long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out id))
			{
				throw new cDBException("Invalid object id: " + value);
			}
			return value;
		}

		/// <summary>
		/// The search select shared by AdvancedSearch and SimpleSearch, which append the where
		/// clause. The yes and no texts are looked up once, when the static field is initialized.
		/// Next to the row it returns equipment names for three levels, the next plan date, the
		/// last execution, total resource hours and cost.
		/// </summary>
		public static string s_jobspesseach = "select case when parkert = 'J' then 'JSParkert' else 'Planlagt' end  foldericon, case when r.parkert = 'J' then '" + cJTApplicationText.GetUserMessage("YES") + "' else '" + cJTApplicationText.GetUserMessage("NO") + "' end parkert, 'JS' isykategori, r.objectid isykode, r.ovskrift isynavn, r.ovskrift, case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori = 'U' and h.nivaa = 1 and h.k1 = uts.k1 and uts.objid = r.objid) end as k1, case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'U' and h.nivaa = 2 and h.k1 = uts.k1 and h.k2 = uts.k2 and uts.objid = r.objid) end as k2, case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'UTEOBJ' and h.nivaa = 3 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and uts.objid = r.objid) end as k3, gardeto_util.styring_navn(r.objectid, null, r.jobbspes_k, null, null, null, null, null) dsp_styringstype, r.jobbspes_k, (select min(jp.forfdato) from t100jobbplan jp where jp.js_objectid = r.objectid) as v_neste_forf, (select max(jh.pabegynt_dato) from t24jobb_historikk jh where jh.systemstatus = 'L' and jh.status_k <> 'I' and jh.js_objectid = r.objectid) as v_sist_utf, (select sum(timer) from t186ant_js_ressurser where objectid = r.objectid) as ant_timer, (select sum(kostnad) from costs_job where objectid = r.objectid) as dsp_kostnad, r.ansvarlig_person, r.ansv_utf, r.ansv_utforelse, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.jobbkat_k) as jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.utf_avd) as utf_avd, (select ledetekst_lang from jtprioritet where kategori = 'J' and kode = r.prioritet) as prioritet, (select arsak_k || ' - ' || beskrivelse_lang from t124arsak where arsak_k = r.arsak_k) as arsak_k, r.altjobb_k, (select omstendig_k || ' - ' || beskrivelse_lang from t123omstendighet where omstendig_k = r.omstendig_k1) as omstendig_k1, r.kategori, r.styringstype, r.objectid, r.objid, r.forfdato, r.ikke_gen_jobber, r.styringstype as searchtype, r.forfdato as searchdato, 'JS' as searchkategori from t29jobb_spesifikasjon r";
		/// <summary>
		/// Select list behind JobSpesFields. It includes ansv_utforelse but not the in-memory
		/// rtf_changed column.
		/// </summary>
		private static string s_jobspesfieldlist = "objid, jobbspes_k, forfdato, s_forfdato, ovskrift, styringstype, tidant, tidant_enh, tidant_forf, hvatid_forf, varsel_jn, flytt_jn, omstendig_k1, jobbkat_k, arsak_k, ansvarlig_person, ansv_utforelse, prosjekt_k, huskeliste, varighet, nedetid, ned_enh, opprettet_av, opprettet_dato, endret_av, endret_dato, prioritet, utf_avd, oppgliste, tilstkontr, sja, sja_id, sja_endret_dato, sja_endret_id, sja_kommentar, sja_sist_godkjent, altjobb_k, ansv_utf, objectid, aktivitetstype, konto, kontoansvarlig, firma_kontoansvarlig, kostnadssted, egenskap1, egenskap2, egenskap3, egenskap4, neste_forf_endret, neste_forf_endret_av, neste_forf_endret_dato, mwoprocclass_code, mwoprocplan_code, mwoweekplan_code, taskproc_code, js_taskproc_code, blokker_stdupd, sesong_start_dag, sesong_start_mnd, sesong_slutt_dag, sesong_slutt_mnd, recurrenceinfo, mandag, tirsdag, onsdag, torsdag, fredag, lordag, sondag, ukeimnd, dagnr, perioditet, mnd, recurr_type, godkjent, godkjent_av, godkjent_dato, startdate, enddate, noofoccur, endtype, revisjon, erstattet_av, masterjs, tekst_format, hms_tekst_format, kategori, frist_ferdig, historikk, kommentar, " + cStartData.timestampfieldname + ", sikkerhet_k, parkert, ikke_gen_jobber, parent_code, extequippath, bim_id, tiltak_id ";

		/// <summary>
		/// One queued objid move for UpdateHistory, holding the specification's objectid and its
		/// new and original objid.
		/// </summary>
		private struct s_changes
		{
			public string s_jobspes;
			public string s_new;
			public string s_old;
		}
	}
}
