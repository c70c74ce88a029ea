/*
 * Keeps one lease contract in memory as a DataSet. The lealease row sits at the top, with
 * leaserep, leasepro, leaseadd, leasesub, leaseorg and leasepara child tables and two tables of
 * linked images and documents, and each main table is paired with a log table through
 * ht_logtables. A contract is either started empty from a tree node or loaded by GetData, edited
 * in these tables, and written back by Save. Save deletes, updates and inserts in relation order,
 * writes log rows and refreshes yearly amounts. ContractHistory prices current and logged rows per
 * change date, and static helpers cover numbering, searches, areas and deleting a whole contract.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using NordeNia;
using JTDBConn;
using JTUserMessage;
using JTImageRes;
using WELDEBEX;

namespace WELDEBEX.Objektklasser
{
	/// <summary>
	/// Summary description for LeieKontrakt.
	/// </summary>
	public class LeieKontrakt : cObject
	{
		#region string
		/// <summary>
		/// Query template for one contract's added-cost rows; {COSTFLAG} and {lealease_id} are
		/// replaced before use. costsforunit takes the first filled of cost_unit, cost_year and
		/// cost_month, costunit gives its label and costunittype the letter U, Y or M, so a row
		/// with only cost_year 12000 gives 12000, the YEARLY text and Y. GetData and GetLogTables
		/// also turn it into the leasesub query by replacing every leaseadd with leasesub. That
		/// leaves leaaddtype and leaadd_id untouched, because neither name contains that word.
		/// </summary>
		private string s_leaseaddsql = "select leaseadd.*, '" + cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER") + "' as cost_cat, " +
			                             "leaaddtype.description as cost_type, " +
			                             "{COSTFLAG} as cost_flag, " +
																   "case when leaseadd.cost_unit is not null then leaseadd.cost_unit when leaseadd.cost_year is not null then leaseadd.cost_year when leaseadd.cost_month is not null then leaseadd.cost_month end costsforunit, " +
																   "case when leaseadd.cost_unit is not null then leaseadd.unit_description when leaseadd.cost_year is not null then '" + cJTApplicationText.GetUserMessage("YEARLY") + "' when leaseadd.cost_month is not null then '" + cJTApplicationText.GetUserMessage("MONTHLY") + "' end costunit, " +
			                             "case when leaseadd.cost_unit is not null then 'U' when leaseadd.cost_year is not null then 'Y' when leaseadd.cost_month is not null then 'M' end costunittype " +
			                             "from leaseadd, lealease, leaaddtype where leaseadd.leaadd_id = leaaddtype.leaadd_id and leaseadd.lealease_id = lealease.lealease_id and leaseadd.lealease_id = {lealease_id}";
		/// <summary>
		/// Columns computed by s_leaseaddsql and added in CreateDataSet that have no database
		/// column. Save passes this list when deleting, updating, inserting and logging both
		/// leaseadd and leasesub rows, so these columns are never written.
		/// </summary>
		private List<string> leaseadd_nodbfields = new List<string>() {"cost_cat", "cost_type", "cost_flag", "costsforunit", "costunit", "costunittype"};
		/// <summary>
		/// Query template for the rented objects of one contract, with {lealease_id} replaced.
		/// komm, gnr, bnr, fnr and snr come from proground directly or, when only a building is
		/// set, from the proground row of that building. rent_object is a path built from the most
		/// specific code set, so building B1 with room 101 gives PROBLDROM-&gt;B1-&gt;101. The
		/// final order by 8,9 counts the select list, so it sorts by rent_object and then
		/// rent_object_name; adding a column before them changes the sort.
		/// </summary>
		private static string s_leaseprosql = "select case when leasepro.proground_code is not null then proground.komm " +
			"when leasepro.probld_code is not null then (select komm from proground where proground_code = probld.proground_code) end komm, " +
			"case when leasepro.proground_code is not null then proground.gnr " +
			"when leasepro.probld_code is not null then (select gnr from proground where proground_code = probld.proground_code) end gnr, " +
			"case when leasepro.proground_code is not null then proground.bnr " +
			"when leasepro.probld_code is not null then (select bnr from proground where proground_code = probld.proground_code) end bnr, " +
			"case when leasepro.proground_code is not null then proground.fnr " +
			"when leasepro.probld_code is not null then (select fnr from proground where proground_code = probld.proground_code) end fnr, " +
			"case when leasepro.proground_code is not null then proground.snr " +
			"when leasepro.probld_code is not null then (select snr from proground where proground_code = probld.proground_code) end snr, " +
			"case when leasepro.cost_sq is not null then leasepro.cost_sq when leasepro.cost_year is not null then leasepro.cost_year when leasepro.cost_month is not null then leasepro.cost_month end costsforunit, " +
			"case when leasepro.cost_sq is not null then '" + 
			cJTApplicationText.GetUserMessage("M2") + "' when leasepro.cost_year is not null then '" + 
			cJTApplicationText.GetUserMessage("YEARLY") + "' when leasepro.cost_month is not null then '" + 
			cJTApplicationText.GetUserMessage("MONTHLY") + "' end costunit, " + 
			"case when leasepro.probldrom_code is not null then 'PROBLDROM->' || leasepro.probld_code || '->' || leasepro.probldrom_code " +
			"when leasepro.probldfloor_code is not null then 'PROBLDFLOOR->' || leasepro.probld_code || '->' || leasepro.probldfloor_code " +
			"when leasepro.probldflat_code is not null then 'PROBLDFLAT->' || leasepro.probld_code || '->' || leasepro.probldflat_code " +
			"when leasepro.proland_code is not null then 'PROLAND->' || leasepro.proland_code " +
			"when leasepro.probld_code is not null then 'PROBLD->' || leasepro.probld_code " +
			"when leasepro.proground_code is not null then 'PROGROUND->' || leasepro.proground_code " +
			"when leasepro.pro_code is not null then 'PRO->' || leasepro.pro_code end rent_object, " +
			"case " +
			"when leasepro.probldrom_code is not null then probld.name||' - '||leasepro.probldrom_code||' '||(select description || ' ' || astclstype_code from probldrom where probld_code=leasepro.probld_code and probldrom_code = leasepro.probldrom_code) " +
			"when leasepro.probldfloor_code is not null then leasepro.probldfloor_code||' - '||probldfloor.description " +
			"when leasepro.probldflat_code is not null then (select flat_ident from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) " +
			"when leasepro.proland_code is not null then " + gardetoDBC.gardetoNvl("proland.description", "proland.proland_code") + " " +
			"when leasepro.probld_code is not null then " + gardetoDBC.gardetoNvl("probld.name", "probld.probld_code") + " " +
			"when leasepro.proground_code is not null then " + gardetoDBC.gardetoNvl("proground.name", "proground.proground_code") + " " +
			"when leasepro.pro_code is not null then " + gardetoDBC.gardetoNvl("pro.name", "pro.pro_code") + " end rent_object_name, " +
			"case " + 
			"when leasepro.probldflat_code is not null then (select address_1 from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) " +
			"when leasepro.proland_code is not null then proland.address_1 " +
			"when leasepro.probld_code is not null then probld.address_1 " +
			"when leasepro.pro_code is not null then pro.address_1 end rent_address_1, " +
			"case " +
			"when leasepro.proland_code is not null then proland.address_2 " +
			"when leasepro.probld_code is not null then probld.address_2 " +
			"when leasepro.pro_code is not null then pro.address_2 end rent_address_2, " +
			gardetoDBC.gardetoNvl(gardetoDBC.gardetoNvl("probld.prozip_code", "proland.prozip_code"), "pro.prozip_code") + " prozip_code, " +
			"case " +
			"when probld.prozip_code is not null then (select zip_township from prozip where prozip_code=probld.prozip_code) " +
			"when proland.prozip_code is not null then (select zip_township from prozip where prozip_code=proland.prozip_code) " +
			"when pro.prozip_code is not null then (select zip_township from prozip where prozip_code=pro.prozip_code) end zip_township, " +
			 "leasepro.* from leasepro " +
			"left outer join pro " +
			  "on leasepro.pro_code = pro.pro_code " +
			"left outer join proground " +
			  "on leasepro.proground_code = proground.proground_code " +
			"left outer join probld " +
			  "on leasepro.probld_code = probld.probld_code " +
			"left outer join proland " +
			  "on leasepro.proland_code = proland.proland_code " +
			"left outer join probldfloor " +
			  "on leasepro.probld_code = probldfloor.probld_code and leasepro.probldfloor_code = probldfloor.probldfloor_code " +
			"left outer join prozip " +
			  "on pro.prozip_code = prozip.prozip_code " +
			  "where leasepro.lealease_id = {lealease_id} " +
			  "order by 8,9";
		/// <summary>
		/// Computed columns of s_leaseprosql; Save keeps them out of every write to leasepro and
		/// leasepro_log.
		/// </summary>
		private static List<string> leasepro_nodbfields = new List<string>() {"komm", "gnr", "bnr", "fnr", "snr", "costsforunit", "costunit", "rent_object", "rent_object_name", "rent_address_1", "rent_address_2", "prozip_code", "zip_township"};
		/// <summary>
		/// Select list shared by AdvancedSearch and SimpleSearch: every lealease column plus
		/// looked-up descriptions and the sch_method letter shown as a word. It also counts
		/// leasepro, leaseadd and leasesub rows whose date_to is empty or later than DateTime.Now
		/// as read when this static field is initialised. kundenavn is the alphabetically first
		/// name among parties with pay_flag -1.
		/// </summary>
		private static string lealease_feltliste = "lealease.*, " + 
			"(select description from leafreqtype where leafreq_type = lealease.leafreq_type) termintype, " +
			"(case when lealease.sch_method = 'I' then 'Indeks' when lealease.sch_method = 'P' then 'Prosent' when lealease.sch_method = 'N' then 'Ingen' when lealease.sch_method = 'M' then 'Markedsleie' else '' end) regmetode, " +
			"(select description from leamove where leamove_code = lealease.leamove_code) flyttearsak, " +
			"(select description from leastatus where lea_status = lealease.lea_status) kontraktstatus, " +
			"(select description from leatype where lea_type = lealease.lea_type) kontraktstype, " +
			"(select person_t from t146person where person_k = lealease.contr_fsuser_code) saksbehandler, " +
			"(select count(*) from leasepro where lealease_id = lealease.lealease_id and (date_to is null or " + gardetoDBC.gardetoDateCompare("date_to", DateTime.Now, ">") + ")) antallaktiveobj, " +
			"(select count(*) from leaseadd where lealease_id = lealease.lealease_id and (date_to is null or " + gardetoDBC.gardetoDateCompare("date_to", DateTime.Now, ">") + ")) antallaktivetillegg, " +
			"(select count(*) from leasesub where lealease_id = lealease.lealease_id and (date_to is null or " + gardetoDBC.gardetoDateCompare("date_to", DateTime.Now, ">") + ")) antallaktivefradrag, " +
			"(select min(name) from ecorep where ecorep_id in (select ecorep_id from leaserep where pay_flag = -1 and lealease_id = lealease.lealease_id)) kundenavn";
		/// <summary>
		/// When true, Save asks UpdateOneContract to recompute the contract and copies
		/// current_year_amount and estimated_date back into the row; when false those two columns
		/// are left as they are.
		/// </summary>
		public bool UpdateAarsPris = true;
		#endregion string

		#region AutoProperty
		public static string LeaLeaseFeltliste {get { return lealease_feltliste; } }
		public static string LeaseProSQL { get { return s_leaseprosql; } }
		public Hashtable LogTables { get { return ht_logtables; }}
		/// <summary>
		/// These accessors read row 0 of lealease, so they throw when no contract row is present,
		/// and they return an empty string for a null column.
		/// </summary>
		public string LeaFreqType { get { return ds_object.Tables["lealease"].Rows[0]["leafreq_type"].ToString(); } }
		public string Lealease_ID { get { return ds_object.Tables["lealease"].Rows[0]["lealease_id"].ToString(); } }
		public string ContractID { get { return ds_object.Tables["lealease"].Rows[0]["lease_ident"].ToString(); } }
		public string ContractName { get { return ds_object.Tables["lealease"].Rows[0]["description"].ToString(); } }
		public bool IsDummy { get; set; }
		#endregion AutoProperty

		/// <summary>
		/// Set once ContractHistory has loaded the log tables, so later history requests on the
		/// same instance reuse them instead of querying again.
		/// </summary>
		private bool b_logfetched;
		/// <summary>
		/// Contract period read from rent_start_date and rent_end_date in GetData. SummaryRow falls
		/// back to these when a cost row has no dates of its own; both stay null for a new
		/// contract.
		/// </summary>
		private DateTime? date_from;
		private DateTime? date_to;
		/// <summary>
		/// Maps each main table name to its log table name. It is filled in CreateDataSet and
		/// handed to LogChanges, SaveLog and ClearLogTables.
		/// </summary>
		private Hashtable ht_logtables;
		private int leaadd_id;

		/// <summary>
		/// Builds the contract for a tree event. An event name starting with New creates a fresh
		/// contract row; any other event loads the contract whose id is the node code. For a new
		/// contract, the clicked node and its parent decide lea_type, lea_status or leainv_type,
		/// and a node of a PRO category adds one leasepro row pointing at that object.
		/// </summary>
		public LeieKontrakt(cNodeType jtnode, string sevent)
		{
			this.IsDummy = false;
			// Must run first, since both branches below write into the tables it creates.
			this.CreateDataSet();
			if (sevent.StartsWith("New"))
			{
				DataRow dr = ds_object.Tables["lealease"].NewRow();
				// With AUT_LEALEASEIDENT on, non-empty start parameters give the default status
				// and type; values taken from the node further down override them.
				if (cStartData.GetJTParameterBool("AUT_LEALEASEIDENT"))
				{
					string status = cStartData.GetJTParameter("LEA_STATUS_DEFAULT");
					if (status != null && status.Length > 0) dr["lea_status"] = status;
					string type = cStartData.GetJTParameter("LEA_TYPE_DEFAULT");
					if (type != null && type.Length > 0) dr["lea_type"] = type;
				}
				// The new contract gets the lowest ecocompany_code. Adding the row also gives
				// lealease_id its default -1, which Save later reads as not yet stored.
				dr["ecocompany_code"] = HelpClasses.GetDBText("select min(ecocompany_code) from ecocompany");
				ds_object.Tables["lealease"].Rows.Add(dr);
				if (jtnode != null) 
				{
					// The three category branches mirror each other: the node's own code fills its
					// own column, and the parent node's code fills one of the other two. A status
					// node under a type node therefore sets both lea_status and lea_type.
					if (jtnode.ObjectCategory.StartsWith("LEASTATUS"))
					{
						if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEATYPE")) 
							ds_object.Tables["lealease"].Rows[0]["lea_type"] = jtnode.ParentNodeCode;
						else if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEAINVTYPE")) 
							ds_object.Tables["lealease"].Rows[0]["leainv_type"] = jtnode.ParentNodeCode;
						ds_object.Tables["lealease"].Rows[0]["lea_status"] = jtnode.NodeCode;
						ds_object.Tables["lealease"].Rows[0].EndEdit();
					}
					else if (jtnode.ObjectCategory.StartsWith("LEAINVTYPE"))
					{
						if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEATYPE")) 
							ds_object.Tables["lealease"].Rows[0]["lea_type"] = jtnode.ParentNodeCode;
						else if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEASTATUS")) 
							ds_object.Tables["lealease"].Rows[0]["lea_status"] = jtnode.ParentNodeCode;
						ds_object.Tables["lealease"].Rows[0]["leainv_type"] = jtnode.NodeCode;
						ds_object.Tables["lealease"].Rows[0].EndEdit();
					}
					else if (jtnode.ObjectCategory.StartsWith("LEATYPE"))
					{
						if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEASTATUS")) 
							ds_object.Tables["lealease"].Rows[0]["lea_status"] = jtnode.ParentNodeCode;
						else if (jtnode.ParentCategory != null && jtnode.ParentCategory.StartsWith("LEAINVTYPE")) 
							ds_object.Tables["lealease"].Rows[0]["leainv_type"] = jtnode.ParentNodeCode;
						ds_object.Tables["lealease"].Rows[0]["lea_type"] = jtnode.NodeCode;
						ds_object.Tables["lealease"].Rows[0].EndEdit();
					}
					else if (jtnode.ObjectCategory.StartsWith("PRO"))
					{
						// SetLeaAddInfo copies cost defaults only when leaadd_id on the new row is
						// already non-empty; otherwise the row keeps no cost values.
						DataRow dr_new = ds_object.Tables["leasepro"].NewRow();
						SetLeaAddInfo(dr_new);
						// PRO, PROBLD, PROGROUND and PROLAND nodes carry a single code. The
						// building-part categories below carry a combined code that SplitProCode
						// separates into probld_code and the part's own code.
						if (jtnode.ObjectCategory == "PRO")
							dr_new["pro_code"] = jtnode.NodeCode;
						else if (jtnode.ObjectCategory == "PROBLD")
							dr_new["probld_code"] = jtnode.NodeCode;
						else if (jtnode.ObjectCategory == "PROGROUND")
							dr_new["proground_code"] = jtnode.NodeCode;
						else if (jtnode.ObjectCategory == "PROLAND")
							dr_new["proland_code"] = jtnode.NodeCode;
						else if (jtnode.ObjectCategory == "PROBLDFLAT")
						{
							string v_probld_code = "";
							string v_probldflat_code = "";
							cFunctions.SplitProCode(jtnode.NodeCode, out v_probld_code, out v_probldflat_code);
							dr_new["probld_code"] = v_probld_code;
							dr_new["probldflat_code"] = v_probldflat_code;
						}
						else if (jtnode.ObjectCategory == "PROBLDFLOOR")
						{
							string v_probld_code = "";
							string v_probldfloor_code = "";
							cFunctions.SplitProCode(jtnode.NodeCode, out v_probld_code, out v_probldfloor_code);
							dr_new["probld_code"] = v_probld_code;
							dr_new["probldfloor_code"] = v_probldfloor_code;
						}
						else if (jtnode.ObjectCategory == "PROBLDZONE")
						{
							string v_probld_code = "";
							string v_probldzone_code = "";
							cFunctions.SplitProCode(jtnode.NodeCode, out v_probld_code, out v_probldzone_code);
							dr_new["probld_code"] = v_probld_code;
							dr_new["probldzone_code"] = v_probldzone_code;
						}
						else if (jtnode.ObjectCategory == "PROBLDROM")
						{
							string v_probld_code = "";
							string v_probldrom_code = "";
							cFunctions.SplitProCode(jtnode.NodeCode, out v_probld_code, out v_probldrom_code);
							dr_new["probld_code"] = v_probld_code;
							dr_new["probldrom_code"] = v_probldrom_code;
						}
						// rent_object_name is otherwise filled only by s_leaseprosql on load, so
						// the node name is copied in to show the new row before any reload.
						dr_new["rent_object_name"] = jtnode.NodeName;
						dr_new["pay_flag"] = -1;
						ds_object.Tables["leasepro"].Rows.Add(dr_new);
					}
				}
			} 
			else
			{
				// Without a node there is no id to load, and the contract tables stay empty.
				if (jtnode != null)
					GetData(jtnode.NodeCode);
			}
		}

		/// <summary>
		/// Parameterless form used without a tree node. It creates the empty tables, sets the
		/// LEALEASE category and the active connection, and loads nothing; callers fill ds_object
		/// or call GetData.
		/// </summary>
		public LeieKontrakt()
		{
			this.CreateDataSet();
			this.ObjectCategory = "LEALEASE";
			this.activeconn = cActiveConn.ActiveConn;
			this.IsDummy = false;
		}
		#region EventHandling
		/// <summary>
		/// Copies the defaults of the row's cost type from leaaddtype into the row. article,
		/// cost_month and cost_year are always copied; cost_sq, cost_unit and unit_description only
		/// where the tables have those columns. Values are copied as stored, so a null default
		/// clears an amount the row had. An empty leaadd_id or an unknown type leaves the row
		/// unchanged.
		/// </summary>
		public void SetLeaAddInfo(DataRow dr)
		{
			string v_leaaddtype = dr["leaadd_id"].ToString();
			if (v_leaaddtype.Length > 0)
			{
				DataTable dt = cDBQuery.Select(cActiveConn.ActiveConn, "select * from leaaddtype where leaadd_id = ? order by leaadd_id", dr["leaadd_id"]);
				if (dt.Rows.Count > 0) 
				{
					dr["article"] = dt.Rows[0]["article"];
					if (dr.Table.Columns.Contains("cost_sq") && dt.Columns.Contains("cost_sq")) dr["cost_sq"] = dt.Rows[0]["cost_sq"];
					if (dr.Table.Columns.Contains("cost_unit")) dr["cost_unit"] = dt.Rows[0]["cost_unit"];
					if (dr.Table.Columns.Contains("unit_description")) dr["unit_description"] = dt.Rows[0]["unit_description"];
					dr["cost_month"] = dt.Rows[0]["cost_month"];
					dr["cost_year"] = dt.Rows[0]["cost_year"];
				}
			}
		}

		/// <summary>
		/// Fills the display columns of a leaseadd or leasesub row after an edit, in line with what
		/// s_leaseaddsql computes on load. Empty dates take the contract's rent_start_date and
		/// expiration_date. costsforunit takes cost_unit, else cost_year, else cost_month, so a row
		/// with only cost_month 500 shows 500 with the MONTHLY text. The cost_unit case is labelled
		/// with the M2 text here, and leaadd_id must be numeric because it is placed unquoted in
		/// the query.
		/// </summary>
		public void UpdateCostTables(DataRow dr)
		{
			dr["cost_type"] = HelpClasses.GetDBText("select description from leaaddtype where leaadd_id = " + dr["leaadd_id"].ToString());
			dr["date_from"] = dr["date_from"].ToString().Length > 0 ? dr["date_from"] : ds_object.Tables["lealease"].Rows[0]["rent_start_date"];
			dr["date_to"] = dr["date_to"].ToString().Length > 0 ? dr["date_to"] : ds_object.Tables["lealease"].Rows[0]["expiration_date"];
			dr["costsforunit"] = dr["cost_unit"].ToString().Length > 0 ? dr["cost_unit"] : (dr["cost_year"].ToString().Length > 0 ? dr["cost_year"] : dr["cost_month"]);
			dr["costunit"] = dr["cost_unit"].ToString().Length > 0 ? cJTApplicationText.GetUserMessage("M2") : (dr["cost_year"].ToString().Length > 0 ? cJTApplicationText.GetUserMessage("YEARLY") : cJTApplicationText.GetUserMessage("MONTHLY"));
		}

		/// <summary>
		/// Picks the category label from the id column the table has: leaseadd_id gives the
		/// added-cost text, leasesub_id the deduction text. UpdateCostTables then fills the rest.
		/// </summary>
		public void AddToCostTables(DataRow dr)
		{
			if (dr.Table.Columns.Contains("leaseadd_id"))
				dr["cost_cat"] = cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER");
			else if (dr.Table.Columns.Contains("leasesub_id"))
				dr["cost_cat"] = cJTApplicationText.GetUserMessage("FRADRAG");
			UpdateCostTables(dr);
		}

		/// <summary>
		/// Legger inn standardparagrafene for kontraktstypen
		/// </summary>
		public void AddStandardParagraphs()
		{
			// Does nothing without a contract row or a lea_type. After FillBLOBInParagraphTable
			// runs on the catalogue rows, each paragraph of the type with copy_flag -1 is copied
			// in sorting and paragraph_ident order. A paragraph is skipped if one with the same
			// description is already in leasepara, so a second call adds nothing. sorting is the
			// row count plus one at the time of adding, so with three rows present the copies get
			// 4, 5 and so on.
			if (ds_object.Tables["lealease"].Rows.Count > 0)
			{
				string v_leatype = ds_object.Tables["lealease"].Rows[0]["lea_type"].ToString();
				if (v_leatype.Length > 0)
				{
					DataTable dt_para = new DataTable("leaparagraph");
					DataTable dt_leasepara = ds_object.Tables["leasepara"];
					cActiveConn.ActiveConn.GetDataTable(ref dt_para, "select * from leaparagraph where lea_type = '" + SqlText(v_leatype) + "' and copy_flag = -1 order by sorting,paragraph_ident");
					cDBParagraph.FillBLOBInParagraphTable(cActiveConn.ActiveConn, ref dt_para, false);
					if (dt_para.Rows.Count > 0)
					{
						foreach (DataRow dr in dt_para.Rows)
						{
							// Descriptions are compared through a DataTable filter expression, so
							// SqlText doubles apostrophes to keep the filter valid.
							if (dt_leasepara.Select("description='" + SqlText(dr["description"].ToString()) + "'").Length == 0)
							{
								DataRow dr_new = dt_leasepara.NewRow();
								dr_new["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
								dr_new["description"] = dr["description"];
								dr_new["note"] = dr["note"];
								dr_new["paragraph_text"] = dr["paragraph_text"];
								dr_new["sorting"] = dt_leasepara.Rows.Count + 1;
								dr_new["leaparagraph_id"] = dr["leaparagraph_id"];
								dr_new["page_break"] = dr["page_break"];
								dr_new["copy_flag"] = dr["copy_flag"];
								dr_new["edit_flag"] = dr["edit_flag"];
								dt_leasepara.Rows.Add(dr_new);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fyller inn en valgt paragraf i raden
		/// </summary>
		public void AddOneParagraph(DataRow dr_cur)
		{
			// Fills dr_cur in place from the catalogue paragraph of the contract's type whose
			// paragraph_ident matches the row; no row is added. It is skipped when a leasepara row
			// already has that description. sorting becomes the current row count, so dr_cur among
			// five rows gets 5. This is what gives a new row the real leaparagraph_id that Save
			// requires before it inserts paragraphs.
			if (ds_object.Tables["lealease"].Rows.Count > 0)
			{
				string v_leatype = ds_object.Tables["lealease"].Rows[0]["lea_type"].ToString();
				if (v_leatype.Length > 0)
				{
					DataTable dt_para = new DataTable("leaparagraph");
					DataTable dt_leasepara = ds_object.Tables["leasepara"];
					cActiveConn.ActiveConn.GetDataTable(ref dt_para, "select * from leaparagraph where lea_type = '" + SqlText(v_leatype) + "' and paragraph_ident = '" + SqlText(dr_cur["paragraph_ident"].ToString()) + "'");
					cDBParagraph.FillBLOBInParagraphTable(cActiveConn.ActiveConn, ref dt_para, false);
					int i_sorting = dt_leasepara.Rows.Count;
					if (dt_para.Rows.Count > 0)
					{
						foreach (DataRow dr in dt_para.Rows)
						{
							if (dt_leasepara.Select("description='" + SqlText(dr["description"].ToString()) + "'").Length == 0)
							{
								dr_cur["description"] = dr["description"];
								dr_cur["note"] = dr["note"];
								dr_cur["paragraph_text"] = dr["paragraph_text"];
								dr_cur["sorting"] = i_sorting;
								dr_cur["leaparagraph_id"] = dr["leaparagraph_id"];
								dr_cur["page_break"] = dr["page_break"];
								i_sorting++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Prices one cost row for a year, writes the description columns into dr_sum, and returns
		/// the amount, which is also stored in kostnad_aar. The yearly cost comes from the row's
		/// own unit. A factor v_red scales it, first from the season columns when the table has
		/// them, then, when b_thisyear is set, from the row's or the contract's dates within the
		/// current year. Deduction rows come back negative, so callers can simply add results.
		/// </summary>
		private double SummaryRow(DataRow dr, ref DataRow dr_sum, bool b_thisyear)
		{
			double v_cost = 0;
			int v_sday = -1;
			int v_smonth = -1;
			int v_eday = -1;
			int v_emonth = -1;
			double v_red = 1;
			if (dr.Table.Columns.Contains("season_start_day") && dr["season_start_day"].ToString().Length > 0) v_sday = Convert.ToInt32(dr["season_start_day"]);
			if (dr.Table.Columns.Contains("season_start_month") && dr["season_start_month"].ToString().Length > 0) v_smonth = Convert.ToInt32(dr["season_start_month"]);
			if (dr.Table.Columns.Contains("season_end_day") && dr["season_end_day"].ToString().Length > 0) v_eday = Convert.ToInt32(dr["season_end_day"]);
			if (dr.Table.Columns.Contains("season_end_month") && dr["season_end_month"].ToString().Length > 0) v_emonth = Convert.ToInt32(dr["season_end_month"]);
			// A season needs all four parts above zero. When it starts on day 1 and ends on the
			// last day of an end month that is not before the start month, whole months count: 1
			// March to 31 May gives (5 - 3 + 1) / 12 = 0.25. February always ends on 28 here, so a
			// season ending 29 February goes to the day count below.
			if (v_sday > 0 && v_smonth > 0 && v_eday > 0 && v_emonth > 0) 
			{
				int i_lastday = 31;
				switch (v_emonth)
				{
					case 4: case 6: case 9: case 11: i_lastday = 30; break;
					case 2: i_lastday = 28; break;
				}
				if (v_sday == 1 && v_eday == i_lastday && v_emonth >= v_smonth) 
				{
					v_red = (v_emonth - v_smonth + 1) / 12.0;
				}
				else 
				{
					// Other seasons use the day-of-year difference over 365: 15 June to 15 August
					// gives (227 - 166) / 365 in a non-leap year. A day that does not exist in its
					// month makes the DateTime constructor throw, and the factor becomes 0.
					try 
					{
						DateTime dt = DateTime.Now;
						v_red = (new DateTime(dt.Year, v_emonth, v_eday).DayOfYear - new DateTime(DateTime.Now.Year, v_smonth, v_sday).DayOfYear) / 365.0;
					} 
					catch
					{
						v_red = 0.0;
					}
				}
				// A season crossing new year gives a negative difference, which adding 1 turns
				// into the rest of the year: 1 November to 31 March is (90 - 305) / 365 + 1, about
				// 0.41.
				if (v_red < 0) v_red += 1;
			}
			// For the current year only, row dates win and the contract period fills in missing
			// ones. A start before this year or an end after it is dropped and later treated as 1
			// January or 31 December. A start in a later year or an end in an earlier year prices
			// the row at 0.
			if (b_thisyear) 
			{
				bool b_ok = true;
				DateTime? v_datefrom = null;
				DateTime? v_dateto = null;
				if (dr["date_from"].ToString().Length > 0) v_datefrom = Convert.ToDateTime(dr["date_from"]);
				if (dr["date_to"].ToString().Length > 0) v_dateto = Convert.ToDateTime(dr["date_to"]);
				if (v_datefrom == null) v_datefrom = this.date_from;
				if (v_dateto == null) v_dateto = this.date_to;
				if (v_datefrom != null) 
				{
					if (Convert.ToDateTime(v_datefrom).Year < DateTime.Now.Year) 
						v_datefrom = null;
					else 
					{
						if (Convert.ToDateTime(v_datefrom).Year > DateTime.Now.Year) 
							b_ok = false;
					}
				}
				if (v_dateto != null) 
				{
					if (Convert.ToDateTime(v_dateto).Year > DateTime.Now.Year) 
						v_dateto = null;
					else 
					{
						if (Convert.ToDateTime(v_dateto).Year < DateTime.Now.Year) 
							b_ok = false;
					}
				}
				// If a date falls inside this year, the factor is replaced, not multiplied, by the
				// share of days covered: 1 April to 31 December in a non-leap year is (365 - 91 +
				// 1) / 365, about 0.75. A span from 1 January to 31 December keeps the season
				// factor.
				if (v_datefrom != null || v_dateto != null) 
				{
					if (v_datefrom == null) v_datefrom = new DateTime(DateTime.Now.Year, 1, 1);
					if (v_dateto == null) v_dateto = new DateTime(DateTime.Now.Year, 12, 31);
					if (!(Convert.ToDateTime(v_datefrom).DayOfYear == 1 && Convert.ToDateTime(v_dateto).DayOfYear == new DateTime(DateTime.Now.Year, 12, 31).DayOfYear))
						v_red = (Convert.ToDateTime(v_dateto).DayOfYear - Convert.ToDateTime(v_datefrom).DayOfYear + 1) / 365.0;
				}
				// An end before the start gives a negative factor and yields 0, like a row outside
				// the year.
				if (v_red < 0 || !b_ok) v_red = 0;
			}
			// The applicable cost columns depend on the table name. leasepro rows use cost_sq
			// times area, else cost_year, else cost_month times 12; cost_sq 1200 on area 50 gives
			// 60000. A cost_sq without area gives 0.
			if (dr.Table.TableName.ToLower().Contains("leasepro")) 
			{
				dr_sum["kosttype"] = "Leieobjekt";
				dr_sum["tekst"] = dr["rent_object"].ToString();
				dr_sum["enhet"] = dr["costunit"].ToString();
				dr_sum["kostnad"] = dr["costsforunit"];
				if (dr["cost_sq"].ToString().Length > 0) 
				{ 
					if (dr["area"].ToString().Length > 0) v_cost = Convert.ToDouble(dr["cost_sq"]) * Convert.ToDouble(dr["area"]);
				} 
				else if (dr["cost_year"].ToString().Length > 0)
					v_cost = Convert.ToDouble(dr["cost_year"]);
				else if (dr["cost_month"].ToString().Length > 0)
					v_cost = Convert.ToDouble(dr["cost_month"]) * 12;
				dr_sum["cost_unit"] = dr["cost_sq"];
				dr_sum["cost_month"] = dr["cost_month"];
				dr_sum["cost_year"] = dr["cost_year"];
			} 
			else 
			{
				// leaseadd and leasesub rows use cost_unit times num_units, else cost_year, else
				// cost_month times 12. Any table not named leaseadd is treated as a deduction, and
				// its amount is negated.
				bool b_ispos = true;
				if (dr.Table.TableName.ToLower().Contains("leaseadd")) 
					dr_sum["kosttype"] = cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER");
				else 
				{
					dr_sum["kosttype"] = cJTApplicationText.GetUserMessage("FRADRAG");;
					b_ispos = false;
				}
				dr_sum["tekst"] = this.GetLeaaddtype(dr["leaadd_id"].ToString());
				if (dr["cost_unit"].ToString().Length > 0) 
				{
					dr_sum["enhet"] = dr["unit_description"].ToString();
					dr_sum["kostnad"] = dr["cost_unit"];
					if (dr["num_units"].ToString().Length > 0) 
						v_cost = Convert.ToDouble(dr["cost_unit"]) * Convert.ToDouble(dr["num_units"]);
				}
				else if (dr["cost_year"].ToString().Length > 0) 
				{
					dr_sum["enhet"] = cJTApplicationText.GetUserMessage("YEARLY");
					dr_sum["kostnad"] = dr["cost_year"];
					v_cost = Convert.ToDouble(dr["cost_year"]);
				}
				else if (dr["cost_month"].ToString().Length > 0) 
				{
					dr_sum["enhet"] = cJTApplicationText.GetUserMessage("MONTHLY");
					dr_sum["kostnad"] = dr["cost_month"];
					v_cost = Convert.ToDouble(dr["cost_month"]) * 12;
				}
				dr_sum["cost_unit"] = dr["cost_unit"];
				dr_sum["cost_month"] = dr["cost_month"];
				dr_sum["cost_year"] = dr["cost_year"];
				if (!b_ispos) v_cost = 0 - v_cost;
			}
			// kostnad_aar and the returned value are the same product, so the detail rows and the
			// totals callers build from the return values agree.
			dr_sum["kostnad_aar"] = v_cost * v_red;
			return v_cost * v_red;
		}

		private double GetTodayCosts(ref DataTable dt, string s_table, bool b_thisyear) 
		{
			double v_cost = 0;
			foreach (DataRow dr in ds_object.Tables[s_table].Rows) 
			{
				DataRow dr_sum = dt.NewRow();
				dr_sum["dato"] = "I dag";
				v_cost += this.SummaryRow(dr, ref dr_sum, b_thisyear);
				dt.Rows.Add(dr_sum);
			}
			return v_cost;
		}
 
		/// <summary>
		/// Prices s_table as it stood on o_date, a short date string from ContractHistory. A
		/// current row last changed on or before that day is used as is. A row changed later is
		/// replaced by its newest log version changed on or before the day, and is skipped if there
		/// is none. Rows found only in the log are then added by the same rule. An empty date adds
		/// nothing and returns 0.
		/// </summary>
		private double GetCostHistory(ref DataTable dt, object o_date, string s_table) 
		{
			double v_cost = 0;
			if (o_date.ToString().Length > 0) 
			{
				DateTime dt_sel = Convert.ToDateTime(o_date);
				foreach (DataRow dr in ds_object.Tables[s_table].Rows) 
				{
					// The change date is date_modified, else date_created; a row with neither is
					// never priced.
					object v_mod = dr["date_modified"].ToString().Length == 0 ? dr["date_created"].ToString().Length == 0 ? null : (object)Convert.ToDateTime(dr["date_created"]) : (object)Convert.ToDateTime(dr["date_modified"]);
					if (v_mod != null) 
					{
						DateTime dt_mod = Convert.ToDateTime(v_mod);
						if (dt_mod.Date > dt_sel.Date) 
						{
							// Log rows are matched on the id column named after the table, such as
							// leasepro_id, which is placed unquoted in the filter and so must be
							// numeric.
							DataRow[] dr_oldrow = ds_object.Tables[s_table + "_log"].Select(s_table + "_id = " + dr[s_table + "_id"]);
							if (dr_oldrow.Length > 0) 
							{
								DataRow dr_row = null;
								object v_date = null;
								for (int i = 0; i < dr_oldrow.Length; i++) 
								{
									v_mod = dr_oldrow[i]["date_modified"].ToString().Length == 0 ? dr_oldrow[i]["date_created"].ToString().Length == 0 ? null : (object)Convert.ToDateTime(dr_oldrow[i]["date_created"]) : (object)Convert.ToDateTime(dr_oldrow[i]["date_modified"]);
									if (v_mod != null) 
									{
										DateTime dt_mod2 = Convert.ToDateTime(v_mod);
										if (dt_mod2.Date <= dt_sel.Date) 
										{
											// Bruker den recorden som ligger nærmest i tid men som er tidligere eller lik valgt dato
											if (v_date == null || (DateTime)v_date <= dt_mod2)
											{
												// With log versions changed on 1 March and 10 March
												// and a chosen day of 15 March, the 10 March version
												// ends up in dr_row.
												dr_row = dr_oldrow[i];
												v_date = dt_mod2;
											}
										}
									}
								}
								if (dr_row != null) 
								{
									DataRow dr_sum = dt.NewRow();
									dr_sum["dato"] = o_date;
									v_cost += this.SummaryRow(dr_row, ref dr_sum, false);
									dt.Rows.Add(dr_sum);
								}
							}
						} 
						else 
						{
							DataRow dr_sum = dt.NewRow();
							dr_sum["dato"] = o_date;
							v_cost += this.SummaryRow(dr, ref dr_sum, false);
							dt.Rows.Add(dr_sum);
						}
					}
				}
				// ht keeps, per id, the newest log row of an object no longer in s_table whose
				// change date is on or before the chosen day; each kept row is priced below
				// without current-year scaling.
				Hashtable ht = new Hashtable();
				foreach (DataRow dr in ds_object.Tables[s_table + "_log"].Rows) 
				{
					DataRow[] dr_new = ds_object.Tables[s_table].Select(s_table + "_id = " + dr[s_table + "_id"]);
					if (dr_new.Length == 0) 
					{
						// Bruker den recorden som ligger nærmest i tid men som er tidligere eller lik valgt dato
						object v_mod = dr["date_modified"].ToString().Length == 0 ? dr["date_created"].ToString().Length == 0 ? null : (object)Convert.ToDateTime(dr["date_created"]) : (object)Convert.ToDateTime(dr["date_modified"]);
						if (v_mod != null) 
						{
							DateTime dt_mod = Convert.ToDateTime(v_mod);
							if (dt_mod.Date <= dt_sel.Date) 
							{
								if (ht.ContainsKey(dr[s_table + "_id"].ToString())) 
								{
									object v_mod_old = ((DataRow)ht[dr[s_table + "_id"].ToString()])["date_modified"].ToString().Length == 0 ? ((DataRow)ht[dr[s_table + "_id"].ToString()])["date_created"].ToString().Length == 0 ? null : (object)Convert.ToDateTime(((DataRow)ht[dr[s_table + "_id"].ToString()])["date_created"]) : (object)Convert.ToDateTime(((DataRow)ht[dr[s_table + "_id"].ToString()])["date_modified"]);
									if (v_mod != null) 
									{
										DateTime dt_mod_old = Convert.ToDateTime(v_mod_old);
										if (dt_mod_old < dt_mod) ht[dr[s_table + "_id"].ToString()] = dr; // Bruker den nyeste recorden som er tidligere eller lik valgt dato
									}
								}
								else ht.Add(dr[s_table + "_id"].ToString(), dr); // Det finnes ikke i den andre tabellen, bruker den ifølge loggen
							}
						}
					}
				}
				foreach (object key in ht.Keys) 
				{
					if (ht[key.ToString()] != null) 
					{
						DataRow dr = (DataRow)ht[key.ToString()];
						DataRow dr_sum = dt.NewRow();
						dr_sum["dato"] = o_date;
						v_cost += this.SummaryRow(dr, ref dr_sum, false);
						dt.Rows.Add(dr_sum);
					}
				}
			}
			return v_cost;
		}
 
		/// <summary>
		/// Returns the description of a cost type for summary rows. The id goes unquoted into the
		/// query, and the text NOTVALID from GetText is turned into an empty name.
		/// </summary>
		private string GetLeaaddtype(string scat) 
		{
			string name = "";
			cActiveConn.ActiveConn.GetText("select description from leaaddtype where leaadd_id = " + scat, ref name);
			if (name == "NOTVALID") name = "";
			return name;
		}

		/// <summary>
		/// Sums total_amount in lealog for this contract and year; Lealease_ID needs a loaded
		/// contract row.
		/// </summary>
		private double ContractSumYear(string s_year)
		{
			double v_cost = 0;
				v_cost = HelpClasses.GetDBDouble("select sum(total_amount) from lealog where lealease_id = " + this.Lealease_ID + " and year = " + s_year);
			return v_cost;
		}
		#endregion EventHandling
		#region Property
		/// <summary>
		/// Genererer historikk for hele kontrakten
		/// </summary>
		/// <param name="b_thisyear">Logikk for dette året</param>
		public DataSet ContractHistory(bool b_thisyear)
		{
			DataSet ds = new DataSet();
			DataTable dt_sum = new DataTable("datesum");
			dt_sum.Columns.Add(new DataColumn("dato", typeof(string)));
			dt_sum.Columns.Add(new DataColumn("kostnad", typeof(double)));
			DataTable dt_det = new DataTable("datedet");
			dt_det.Columns.Add(new DataColumn("dato", typeof(string)));
			dt_det.Columns.Add(new DataColumn("kosttype", typeof(string)));
			dt_det.Columns.Add(new DataColumn("tekst", typeof(string)));
			dt_det.Columns.Add(new DataColumn("enhet", typeof(string)));
			dt_det.Columns.Add(new DataColumn("kostnad", typeof(double)));
			dt_det.Columns.Add(new DataColumn("kostnad_aar", typeof(double)));
			dt_det.Columns.Add(new DataColumn("cost_unit", typeof(double)));
			dt_det.Columns.Add(new DataColumn("cost_month", typeof(double)));
			dt_det.Columns.Add(new DataColumn("cost_year", typeof(double)));
			ds.Tables.Add(dt_sum);
			ds.Tables.Add(dt_det);
			// The relation makes dato unique in datesum and requires every datedet dato to exist
			// there. Each summary row is therefore added before its details, and log days are
			// de-duplicated below.
			ds.Tables["datesum"].Columns["dato"].AllowDBNull = false;
			ds.Tables["datedet"].Columns["dato"].AllowDBNull = false;
			ds.Relations.Add(new DataRelation("DATEDET", ds.Tables["datesum"].Columns["dato"], ds.Tables["datedet"].Columns["dato"]));
			DataRow dr_sum_today = dt_sum.NewRow();
			dr_sum_today["dato"] = "I dag";
			dt_sum.Rows.Add(dr_sum_today);
			// Kostnadene i dag
			double v_cost = 0;
			v_cost += this.GetTodayCosts(ref dt_det, "leasepro", b_thisyear);
			v_cost += this.GetTodayCosts(ref dt_det, "leaseadd", b_thisyear);
			v_cost += this.GetTodayCosts(ref dt_det, "leasesub", b_thisyear);
			dr_sum_today["kostnad"] = v_cost;
			if (!b_thisyear) 
			{
				// Log tables are loaded only on the first history request of this instance.
				if (!b_logfetched) 
				{
					GetLogTables(this.Lealease_ID);
					b_logfetched = true;
				}
				string v_lealeasesql = "select date_modified from leasepro_log where lealease_id = " + this.Lealease_ID;
				string v_leaseaddsql = "select date_modified from leaseadd_log where lealease_id = " + this.Lealease_ID;
				string v_leasesubsql = "select date_modified from leasesub_log where lealease_id = " + this.Lealease_ID;
				DataTable dt_log = new DataTable();
				// The three log queries are joined with union, which also drops repeated
				// timestamps, and the result is ordered by date.
				cActiveConn.ActiveConn.GetDataTable(ref dt_log, v_lealeasesql + " union " + v_leaseaddsql + " union " + v_leasesubsql + " order by 1");
				if (dt_log.Rows.Count > 0) 
				{
					Hashtable htpre = new Hashtable();
					// Keys are short date texts, so several changes on one day produce one summary
					// for that day.
					foreach (DataRow dr in dt_log.Rows) 
						if (!htpre.ContainsKey(Convert.ToDateTime(dr[0]).ToShortDateString()))
							htpre.Add(Convert.ToDateTime(dr[0]).ToShortDateString(), Convert.ToDateTime(dr[0]));
					if (htpre.Count > 0) 
					{
						foreach (object key in htpre.Keys) 
						{
							// The summary row must exist before GetCostHistory adds detail rows
							// with the same dato, or the relation's constraint rejects them.
							DataRow dr_sum = dt_sum.NewRow();
							dr_sum["dato"] = key;
							dt_sum.Rows.Add(dr_sum);
							v_cost = 0;
							v_cost += this.GetCostHistory(ref dt_det, key, "leasepro");
							v_cost += this.GetCostHistory(ref dt_det, key, "leaseadd");
							v_cost += this.GetCostHistory(ref dt_det, key, "leasesub");
							dr_sum["kostnad"] = v_cost;
						}
					}
				}
			}
			return ds;
		}

		/// <summary>
		/// Henter ut utleier og informasjonen om kunden som inngår i kontrakten
		/// </summary>
		public string CustomerInfoAsHTML
		{
			// Builds the HTML parties block: the landlord from ecocompany, then one block per
			// leaserep row with contract_flag -1. Reading this property also rebuilds
			// _reportfooter, so ReportFooterAsHTML is only current after this getter has run. The
			// landlord block is written only when exactly one company row matches, and a party
			// block only when exactly one ecorep row matches.
			get 
			{
				string v_comp = "0";
				string s_customer = "";
				_reportfooter = "";
				// Without ecocompany_code, the company lookup uses the code 0.
				if (ds_object.Tables["lealease"].Rows[0]["ecocompany_code"].ToString().Length > 0)
					v_comp = ds_object.Tables["lealease"].Rows[0]["ecocompany_code"].ToString();
				DataTable dtecocomp = new DataTable("ecocompany");
				cActiveConn.ActiveConn.GetDataTable(ref dtecocomp, "select ecocompany.*, prozip.zip_township from ecocompany, prozip where ecocompany.prozip_code = prozip.prozip_code and ecocompany_code = '" + SqlText(v_comp) + "'");
				if (dtecocomp.Rows.Count == 1) 
				{
					s_customer = "<h5>PARTENE</h5>" +
						"<br><table style=\"width:100%\"><tr>" +
						"<td style=\"width:15%\";\"text-align:left;\">Utleier:</td><td style=\"width:85%\";\"text-align:left;\">" + dtecocomp.Rows[0]["company_name"].ToString() + "</td></tr>" +
						"<tr><td style=\"width:20%\";\"text-align:left;\">Org.nr.:</td><td style=\"width:80%\";\"text-align:left;\">" + dtecocomp.Rows[0]["org_ident"].ToString() + "</td></tr>" +
						"<tr><td style=\"width:20%\";\"text-align:left;\">Adresse:</td><td style=\"width:80%\";\"text-align:left;\">" + dtecocomp.Rows[0]["address_1"].ToString() + ", " + dtecocomp.Rows[0]["prozip_code"].ToString() + " " + dtecocomp.Rows[0]["zip_township"].ToString() + "</td></tr>" +
						"<tr><td style=\"width:20%\";\"text-align:left;\">E-post:</td><td style=\"width:80%\";\"text-align:left;\">" + dtecocomp.Rows[0]["email"].ToString() + "</td></tr></table>";
				}
				if (ds_object.Tables["leaserep"].Rows.Count > 0) 
				{
					foreach (DataRow dr_rep in ds_object.Tables["leaserep"].Rows) 
					{
						// Only parties with contract_flag -1 appear. Org.nr. shows org_ident, or
						// pers_ident when org_ident is empty.
						if (dr_rep["contract_flag"].ToString() == "-1") 
						{
							DataTable dtrep = new DataTable("ecorep");
							cActiveConn.ActiveConn.GetDataTable(ref dtrep, "select ecorep.*, prozip.zip_township from ecorep LEFT JOIN prozip ON ecorep.prozip_code = prozip.prozip_code where ecorep.ecorep_id = " + dr_rep["ecorep_id"]);
							if (dtrep.Rows.Count == 1) 
								s_customer += "<br><table style=\"width:100%\"><tr><td style=\"width:15%\";\"text-align:left;\">Leietaker:</td><td style=\"width:85%\";\"text-align:left;\">" + dtrep.Rows[0]["name"].ToString() + "</td></tr>" + 
									"<tr><td style=\"width:20%\";\"text-align:left;\">Org.nr.:</td><td style=\"width:80%\";\"text-align:left;\">"+(dtrep.Rows[0]["org_ident"].ToString().Length>0?dtrep.Rows[0]["org_ident"].ToString():dtrep.Rows[0]["pers_ident"].ToString()) + "</td></tr>" + 
									"<tr><td style=\"width:20%\";\"text-align:left;\">Adresse:</td><td style=\"width:80%\";\"text-align:left;\">" + dtrep.Rows[0]["address_1"].ToString() + ", " + dtrep.Rows[0]["prozip_code"].ToString() + " " + dtrep.Rows[0]["zip_township"].ToString() + "</td></tr>" + 
									"<tr><td style=\"width:20%\";\"text-align:left;\">E-post:</td><td style=\"width:80%\";\"text-align:left;\">" + dtrep.Rows[0]["email"].ToString() + "</td></tr></table>";

                      // Each such party adds a place line and a signature pair for tenant and
                      // landlord to the footer, but only when the company row was found.
                      if (dtecocomp.Rows.Count == 1) 
								this._reportfooter += "<table style=\"width:100%\"><tr><td style=\"width:100%\";\"text-align:left;\">"+ dtecocomp.Rows[0]["zip_township"].ToString() + ", den</td></tr></table>" + 
									"<br><table style=\"width:100%\"><tr><td style=\"width:65%\";\"text-align:left;\">Leier:</td><td style=\"width:45%\";\"text-align:left;\"></td>Utleier:</tr></table>" + 
									"<br><br><table style=\"width:100%\"><tr><td style=\"width:65%\";\"text-align:left;\">" + dtrep.Rows[0]["name"].ToString() + "</td><td style=\"width:45%\";\"text-align:left;\"></td>" + dtecocomp.Rows[0]["company_name"].ToString() + "</tr></table>";					 
						}
					}
				}
				return s_customer;
			}
		}
		/// <summary>
		/// Null until CustomerInfoAsHTML is first read, which resets it and then fills it.
		/// </summary>
		private string _reportfooter;
		public string ReportFooterAsHTML
		{
			get
			{
				return this._reportfooter;
			}
		}
		#endregion Property

		#region Methods

		/// <summary>
		/// Lager dataset med de forskjellige tabellene som hører til leieprosessen
		/// </summary>
		private void CreateDataSet() 
		{
			// Creates every table the contract uses through HelpClasses.CreateDataTable and adds
			// the columns that are filled by queries or code rather than stored. The relations on
			// lealease_id create constraints, as ADO.NET relations do by default, so a child's
			// lealease_id must exist in lealease. That is also why ClearDataset clears children
			// first. Each main table's log table is registered in ht_logtables.
			ht_logtables = new Hashtable();
			ds_object = new DataSet();
			// lealease
			ds_object.Tables.Add(HelpClasses.CreateDataTable("lealease"));
			// signeddoc holds an icon image, and fakt_forrigeaar and fakt_iaar hold the lealog
			// totals for last year and this year. Save keeps all three out of database writes.
			ds_object.Tables["lealease"].Columns.Add(new DataColumn("signeddoc", typeof(byte[])));
			ds_object.Tables["lealease"].Columns.Add(new DataColumn("fakt_forrigeaar", typeof(double)));
			ds_object.Tables["lealease"].Columns.Add(new DataColumn("fakt_iaar", typeof(double)));
			// lealease_id defaults to -1, so a new contract row is recognised in Save, which
			// replaces -1 with a sequence value.
			ds_object.Tables["lealease"].PrimaryKey = new DataColumn[] {ds_object.Tables["lealease"].Columns["lealease_id"]};
			ds_object.Tables["lealease"].Columns["lealease_id"].DefaultValue = -1;
			// lealease_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("lealease_log"));
			ht_logtables.Add("lealease", "lealease_log");
			// leaserep
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaserep"));
			ds_object.Tables["leaserep"].Columns.Add(new DataColumn("ecoreptypename", typeof(string)));
			ds_object.Relations.Add(new DataRelation("lealease_leaserep", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leaserep"].Columns["lealease_id"]));
			// leaserep_id defaults to -1; on insert, Save replaces any negative id with a sequence
			// value.
			ds_object.Tables["leaserep"].PrimaryKey = new DataColumn[] {ds_object.Tables["leaserep"].Columns["leaserep_id"]};
			ds_object.Tables["leaserep"].Columns["leaserep_id"].DefaultValue = -1;
			// leaserep_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaserep_log"));
			ht_logtables.Add("leaserep", "leaserep_log");
			// leasepro
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasepro"));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("komm", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("gnr", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("bnr", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("fnr", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("snr", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("costsforunit", typeof(double)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("costunit", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("rent_object", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("rent_object_name", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("rent_address_1", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("rent_address_2", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("prozip_code", typeof(string)));
			ds_object.Tables["leasepro"].Columns.Add(new DataColumn("zip_township", typeof(string)));
			ds_object.Relations.Add(new DataRelation("lealease_leasepro", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leasepro"].Columns["lealease_id"]));
			// leasepro_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasepro_log"));
			ds_object.Tables["leasepro_log"].Columns.Add(new DataColumn("costsforunit", typeof(double)));
			ds_object.Tables["leasepro_log"].Columns.Add(new DataColumn("costunit", typeof(string)));
			ds_object.Tables["leasepro_log"].Columns.Add(new DataColumn("rent_object", typeof(string)));
			ht_logtables.Add("leasepro", "leasepro_log");
			// leaseadd
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaseadd"));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("cost_cat", typeof(string)));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("cost_type", typeof(string)));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("cost_flag", typeof(string)));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("costsforunit", typeof(double)));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("costunit", typeof(string)));
			ds_object.Tables["leaseadd"].Columns.Add(new DataColumn("costunittype", typeof(string)));
			ds_object.Relations.Add(new DataRelation("lealease_leaseadd", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leaseadd"].Columns["lealease_id"]));
			// leaseadd_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaseadd_log"));
			ht_logtables.Add("leaseadd", "leaseadd_log");
			// leasesub
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasesub"));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("cost_cat", typeof(string)));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("cost_type", typeof(string)));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("cost_flag", typeof(string)));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("costsforunit", typeof(double)));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("costunit", typeof(string)));
			ds_object.Tables["leasesub"].Columns.Add(new DataColumn("costunittype", typeof(string)));
			ds_object.Relations.Add(new DataRelation("lealease_leasesub", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leasesub"].Columns["lealease_id"]));
			// leasesub_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasesub_log"));
			ht_logtables.Add("leasesub", "leasesub_log");
			// leaseorg
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaseorg"));
			ds_object.Relations.Add(new DataRelation("lealease_leaseorg", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leaseorg"].Columns["lealease_id"]));
			ds_object.Tables["leaseorg"].PrimaryKey = new DataColumn[] {ds_object.Tables["leaseorg"].Columns["leaseorg_id"]};
			ds_object.Tables["leaseorg"].Columns["leaseorg_id"].DefaultValue = -1;
			// leaseorg_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leaseorg_log"));
			ht_logtables.Add("leaseorg", "leaseorg_log");
			// leasepara
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasepara"));
			ds_object.Tables["leasepara"].Columns.Add(new DataColumn("paragraph_ident", typeof(string)));
			ds_object.Tables["leasepara"].Columns.Add(new DataColumn("lea_type", typeof(string)));
			ds_object.Tables["leasepara"].Columns.Add(new DataColumn("edit_flag", typeof(int)));
			ds_object.Tables["leasepara"].Columns.Add(new DataColumn("copy_flag", typeof(int)));
			ds_object.Tables["leasepara"].Columns.Add(new DataColumn("paragraph_text", typeof(byte[])));
			ds_object.Relations.Add(new DataRelation("lealease_leasepara", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["leasepara"].Columns["lealease_id"]));
			// leasepara is keyed on leaparagraph_id and lealease_id. New rows get -1, -2 and so on
			// from the negative auto-increment, so they never clash with catalogue ids, and Save
			// refuses to insert while any of them is still negative.
			ds_object.Tables["leasepara"].PrimaryKey = new DataColumn[] {ds_object.Tables["leasepara"].Columns["leaparagraph_id"], ds_object.Tables["leasepara"].Columns["lealease_id"]};
			ds_object.Tables["leasepara"].Columns["leaparagraph_id"].AutoIncrement = true;
			ds_object.Tables["leasepara"].Columns["leaparagraph_id"].AutoIncrementSeed = -1;
			ds_object.Tables["leasepara"].Columns["leaparagraph_id"].AutoIncrementStep = -1;
			// leasepara_log
			ds_object.Tables.Add(HelpClasses.CreateDataTable("leasepara_log"));
			ht_logtables.Add("leasepara", "leasepara_log");
			// objekt_rel (images)
			ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_i", "objekt_rel"));
			ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
			ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("image_id", typeof(string)));
			ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("image", typeof(byte[])));
			ds_object.Relations.Add(new DataRelation("lealease_objekt_rel_i", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["objekt_rel_i"].Columns["objectid1"]));
			ds_object.Tables["objekt_rel_i"].PrimaryKey = new DataColumn[] {ds_object.Tables["objekt_rel_i"].Columns["objectid1"], ds_object.Tables["objekt_rel_i"].Columns["objectid2"]};
			// objekt_rel (docimg)
			ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_d", "objekt_rel"));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_ref", typeof(string)));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_type", typeof(string)));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_filnavn", typeof(string)));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("doc_id", typeof(string)));
			ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("icon", typeof(byte[])));
			ds_object.Relations.Add(new DataRelation("pro_objekt_rel_d", 
				ds_object.Tables["lealease"].Columns["lealease_id"],
				ds_object.Tables["objekt_rel_d"].Columns["objectid1"]));
			ds_object.Tables["objekt_rel_d"].PrimaryKey = new DataColumn[] {ds_object.Tables["objekt_rel_d"].Columns["objectid1"], ds_object.Tables["objekt_rel_d"].Columns["objectid2"]};
		}

		/// <summary>
		/// Checks that the object a leasepro row points at exists. It tests the first code set in
		/// the order proland, proground, probld (with a room, flat, floor or zone checked against
		/// that building), pro. Returns OK, or the message of the first failure, including when no
		/// object code is set at all.
		/// </summary>
		public string ValidateRentalObjects(DataRow dr)
		{
			string s_message = "OK";
			try
			{
				if (dr["proland_code"].ToString().Length > 0) 
				{
					if (HelpClasses.GetDBText("select proland_code from proland where proland_code = '" + SqlText(dr["proland_code"].ToString()) + "'").ToString().Length == 0) 
						throw new cDBException("Dette uteanlegget ekisterer ikke (" + dr["proland_code"].ToString() + ")");
				}
				else if (dr["proground_code"].ToString().Length > 0)
				{
					if (HelpClasses.GetDBText("select proground_code from proground where proground_code = '" + SqlText(dr["proground_code"].ToString()) + "'").ToString().Length == 0) 
						throw new cDBException("Denne grunneiendommen eksisterer ikke");
				}
				else if (dr["probld_code"].ToString().Length > 0)
				{
					if (dr["probldrom_code"].ToString().Length > 0)
					{
						if (HelpClasses.GetDBText("select probldrom_code from probldrom where probldrom_code = '" + SqlText(dr["probldrom_code"].ToString()) + "' and probld_code = '" + SqlText(dr["probld_code"].ToString()) + "'").ToString().Length == 0) 
							throw new cDBException("Dette rommet eksisterer ikke");
					}
					else if (dr["probldflat_code"].ToString().Length > 0)
					{
						if (HelpClasses.GetDBText("select probldflat_code from probldflat where probldflat_code = '" + SqlText(dr["probldflat_code"].ToString()) + "' and probld_code = '" + SqlText(dr["probld_code"].ToString()) + "'").ToString().Length == 0) 
							throw new cDBException("Denne leiligheten eksisterer ikke");
					}
					else if (dr["probldfloor_code"].ToString().Length > 0)
					{
						if (HelpClasses.GetDBText("select probldfloor_code from probldfloor where probldfloor_code = '" + SqlText(dr["probldfloor_code"].ToString()) + "' and probld_code = '" + SqlText(dr["probld_code"].ToString()) + "'").ToString().Length == 0) 
							throw new cDBException("Denne etasjen eksisterer ikke");
					}
					else if (dr["probldzone_code"].ToString().Length > 0)
					{
						if (HelpClasses.GetDBText("select probldzone_code from probldzone where probldzone_code = '" + SqlText(dr["probldzone_code"].ToString()) + "' and probld_code = '" + SqlText(dr["probld_code"].ToString()) + "'").ToString().Length == 0) 
							throw new cDBException("Denne sonen eksisterer ikke");
					}
					else
					{
						if (HelpClasses.GetDBText("select probld_code from probld where probld_code = '" + SqlText(dr["probld_code"].ToString()) + "'").ToString().Length == 0) 
							throw new cDBException("Denne bygningen eksisterer ikke");
					}
				}
				else if (dr["pro_code"].ToString().Length > 0)
				{
					if (HelpClasses.GetDBText("select pro_code from pro where pro_code = '" + SqlText(dr["pro_code"].ToString()) + "'").ToString().Length == 0) 
						throw new cDBException("Denne eiendommen eksisterer ikke");
				}
				else
					throw new cDBException("Leieobjekt er ikke angitt");
			} 
			catch (cDBException dbex)
			{
				s_message = dbex.JTMessage;
			} 
			catch (Exception ex)
			{
				s_message = ex.Message;
			}
			return s_message;
		}
		/// <summary>
		/// When the row has no cost type and the contract has a lea_type, the row takes the
		/// leaadd_id stored on that lea_type, or 0 when none is found. Returns OK unless the lookup
		/// or the conversion throws.
		/// </summary>
		public string ValidateCostCategories(DataRow dr)
		{
			string s_message = "OK";
			try
			{
				if (dr["leaadd_id"].ToString().Length == 0 && ds_object.Tables["lealease"].Rows[0]["lea_type"].ToString().Length > 0) 
				{
					string s_leaadd = cDBQuery.Text(cActiveConn.ActiveConn, "select leaadd_id from leatype where lea_type = ?", ds_object.Tables["lealease"].Rows[0]["lea_type"].ToString());
					dr["leaadd_id"] = s_leaadd.Length > 0 ? Convert.ToInt32(s_leaadd) : 0;
				}
			} 
			catch (cDBException dbex)
			{
				s_message = dbex.JTMessage;
			} 
			catch (Exception ex)
			{
				s_message = ex.Message;
			}
			return s_message;
		}

		/// <summary>
		/// Writes the whole contract and returns OK or the first error message. The order is:
		/// assign a missing lease_ident, record log changes, delete removed rows child-first with
		/// lealease last, validate leasepro rows, update changed rows parent-first, insert new rows
		/// parent-first, write log rows, then refresh yearly amounts and room status. Children are
		/// inserted after the contract row because they need its final lealease_id.
		/// </summary>
		public override string Save()
		{
			string s_message = "OK";
			try 
			{
				if (ds_object.Tables["lealease"].Rows[0]["lease_ident"].ToString().Length == 0) 
				{
					ds_object.Tables["lealease"].Rows[0]["lease_ident"] = this.GetNextLeaseIdent();
				}
				// Runs before the deletes, updates and inserts below, so it sees the rows as they
				// were edited.
				HelpClasses.LogChanges(ref ds_object, ht_logtables);
				Hashtable ht_rom = new Hashtable();
				if (ds_object.HasChanges(DataRowState.Deleted)) 
				{
					int i_counter = 0;
					// Deleted rows only expose their Original values, so the codes of removed
					// leasepro rows are read that way. Rows with a building plus a room or a flat
					// are kept in ht_rom for UpdateFlatsAndRoomsForLealease at the end.
					foreach (DataRow dr_row in ds_object.Tables["leasepro"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Deleted && dr_row["probld_code", DataRowVersion.Original].ToString().Length > 0) 
						{
							if (dr_row["probldrom_code", DataRowVersion.Original].ToString().Length > 0 || dr_row["probldflat_code", DataRowVersion.Original].ToString().Length > 0) 
							{
								List<string> ls = new List<string>();
								ls.Add(dr_row["probld_code", DataRowVersion.Original].ToString());
								ls.Add(dr_row["probldrom_code", DataRowVersion.Original].ToString());
								ls.Add(dr_row["probldflat_code", DataRowVersion.Original].ToString());
								ht_rom.Add(i_counter, ls);
								i_counter++;
							}
						}
					}
					List<string> s = new List<string>();
					s.Add("dok_tittel");
					s.Add("image_id");
					s.Add("image");
					// Each delete call names the columns that exist only in memory; child tables
					// go first and lealease last.
					HelpClasses.DeleteFromTable(ds_object, "objekt_rel_i", "objekt_rel", null, s);
					s.Clear();
					s.Add("dok_ref");
					s.Add("rev");
					s.Add("dok_tittel");
					s.Add("dok_type");
					s.Add("dok_filnavn");
					s.Add("doc_id");
					s.Add("icon");
					HelpClasses.DeleteFromTable(ds_object, "objekt_rel_d", "objekt_rel", null, s);
					s.Clear();
					s.Add("paragraph_ident");
					s.Add("lea_type");
					s.Add("edit_flag");
					s.Add("copy_flag");
					HelpClasses.DeleteFromTable(ds_object, "leasepara", "leasepara", null, s);
					HelpClasses.DeleteFromTable(ds_object, "leaseorg");
					HelpClasses.DeleteFromTable(ds_object, "leasesub", "leasesub", null, leaseadd_nodbfields);
					HelpClasses.DeleteFromTable(ds_object, "leaseadd", "leaseadd", null, leaseadd_nodbfields);
					HelpClasses.DeleteFromTable(ds_object, "leasepro", "leasepro", null, leasepro_nodbfields);
					s.Clear();
					s.Add("ecoreptypename");
					HelpClasses.DeleteFromTable(ds_object, "leaserep", "leaserep", null, s);
					s.Clear();
					s.Add("signeddoc");
					s.Add("fakt_forrigeaar");
					s.Add("fakt_iaar");
					HelpClasses.DeleteFromTable(ds_object, "lealease", "lealease", null, s);
				} 
				// Every leasepro row must pass both checks, and the first failure ends the save
				// with its message.
				foreach (DataRow dr_row in ds_object.Tables["leasepro"].Rows) 
				{
					s_message = this.ValidateRentalObjects(dr_row);
					if (s_message != "OK") throw new cDBException(s_message);
					s_message = this.ValidateCostCategories(dr_row);
					if (s_message != "OK") throw new cDBException(s_message);
				} 
				if (ds_object.HasChanges(DataRowState.Modified)) 
				{
					// A changed leafreq_type clears pay_dates when the original value was not
					// empty; setting leafreq_type for the first time leaves pay_dates alone.
					if (ds_object.Tables["lealease"].Rows[0].RowState == DataRowState.Modified && ds_object.Tables["lealease"].Rows[0]["leafreq_type", DataRowVersion.Original].ToString().Length > 0 && ds_object.Tables["lealease"].Rows[0]["leafreq_type", DataRowVersion.Original].ToString() != ds_object.Tables["lealease"].Rows[0]["leafreq_type"].ToString()) 
						ds_object.Tables["lealease"].Rows[0]["pay_dates"] = System.DBNull.Value;
					// GetNextLeaseIdent returns an empty string when the current lease_ident
					// already starts with the computed prefix, so an existing number is only
					// replaced when that prefix no longer matches.
					string s_id = this.GetNextLeaseIdent();
					if (s_id.Length > 0)
						ds_object.Tables["lealease"].Rows[0]["lease_ident"] = s_id;
					List<string> s = new List<string>();
					s.Add("signeddoc");
					s.Add("fakt_forrigeaar");
					s.Add("fakt_iaar");
					HelpClasses.UpdateTable(ds_object, "lealease", "lealease", null, s);
					s.Clear();
					s.Add("ecoreptypename");
					HelpClasses.UpdateTable(ds_object, "leaserep", "leaserep", null, s);
					HelpClasses.UpdateTable(ds_object, "leasepro", "leasepro", null, leasepro_nodbfields);
					HelpClasses.UpdateTable(ds_object, "leaseadd", "leaseadd", null, leaseadd_nodbfields);
					HelpClasses.UpdateTable(ds_object, "leasesub", "leasesub", null, leaseadd_nodbfields);
					HelpClasses.UpdateTable(ds_object, "leaseorg");
					s.Clear();
					s.Add("paragraph_ident");
					s.Add("lea_type");
					s.Add("edit_flag");
					s.Add("copy_flag");
					HelpClasses.UpdateTable(ds_object, "leasepara", "leasepara", null, s);
				}
				if (ds_object.HasChanges(DataRowState.Added)) 
				{
					// A lealease_id of -1 is the default from CreateDataSet and marks an unsaved
					// contract. Its lease_ident must not exist yet, and then a sequence value
					// replaces -1.
					if (ds_object.Tables["lealease"].Rows[0]["lealease_id"].ToString() == "-1") 
					{
						// Sjekk om leaseident finnes først!
						if (((int)HelpClasses.GetDBInt("select count(*) from lealease where lease_ident = '" + SqlText(ds_object.Tables["lealease"].Rows[0]["lease_ident"].ToString()) + "'")) > 0) 
						{
							throw new cDBException(cJTApplicationText.GetUserMessage("OBJEXISTS", ds_object.Tables["lealease"].Rows[0]["lease_ident"].ToString()));
						}
						int i_id = -1;
						cActiveConn.ActiveConn.NextSequenceId(ref i_id, "lealease__lealease_id");
						ds_object.Tables["lealease"].Rows[0]["lealease_id"] = i_id;
					}
					string s_id = this.GetNextLeaseIdent();
					if (s_id.Length > 0)
						ds_object.Tables["lealease"].Rows[0]["lease_ident"] = s_id;
					List<string> s = new List<string>();
					s.Add("signeddoc");
					s.Add("fakt_forrigeaar");
					s.Add("fakt_iaar");
					// The contract row is inserted first; every child loop below copies its
					// lealease_id into the added rows.
					HelpClasses.InsertIntoTable(ds_object, "lealease", "lealease", null, s);
					foreach (DataRow dr_row in ds_object.Tables["leaserep"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Added) 
						{
							// leaserep and leaseorg rows take a sequence id only when their id is
							// negative. leasepro, leaseadd and leasesub rows take one when their
							// id is empty or negative. EndEdit closes each edit before the insert
							// call.
							if (dr_row["leaserep_id"].ToString().Length > 0 && Convert.ToInt32(dr_row["leaserep_id"])<0) 
							{
								int i_id = -1;
								cActiveConn.ActiveConn.NextSequenceId(ref i_id, "leaserep__leaserep_id");
								dr_row["leaserep_id"] = i_id;
							}
							dr_row["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
							dr_row.EndEdit();
						}
					}
					s.Clear();
					s.Add("ecoreptypename");
					HelpClasses.InsertIntoTable(ds_object, "leaserep", "leaserep", null, s);
					foreach (DataRow dr_row in ds_object.Tables["leasepro"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Added) 
						{
							if (dr_row["leasepro_id"].ToString().Length == 0 || (dr_row["leasepro_id"].ToString().Length > 0 && Convert.ToInt32(dr_row["leasepro_id"])<0)) 
							{
								int i_id = -1;
								cActiveConn.ActiveConn.NextSequenceId(ref i_id, "leasepro__leasepro_id");
								dr_row["leasepro_id"] = i_id;
							}
							dr_row["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
							dr_row.EndEdit();
						}
					}
					HelpClasses.InsertIntoTable(ds_object, "leasepro", "leasepro", null, leasepro_nodbfields);
					foreach (DataRow dr_row in ds_object.Tables["leaseadd"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Added) 
						{
							if (dr_row["leaseadd_id"].ToString().Length == 0 || (dr_row["leaseadd_id"].ToString().Length > 0 && Convert.ToInt32(dr_row["leaseadd_id"])<0)) 
							{
								int i_id = -1;
								cActiveConn.ActiveConn.NextSequenceId(ref i_id, "leaseadd__leaseadd_id");
								dr_row["leaseadd_id"] = i_id;
							}
							// Sjekk kostnadskategorien
							if (dr_row["leaadd_id"].ToString().Length == 0) throw new cDBException("Kostnadstype må angis");
							dr_row["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
							dr_row.EndEdit();
						}
					}
					HelpClasses.InsertIntoTable(ds_object, "leaseadd", "leaseadd", null, leaseadd_nodbfields);
					foreach (DataRow dr_row in ds_object.Tables["leasesub"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Added) 
						{
							if (dr_row["leasesub_id"].ToString().Length == 0 || (dr_row["leasesub_id"].ToString().Length > 0 && Convert.ToInt32(dr_row["leasesub_id"])<0)) 
							{
								int i_id = -1;
								cActiveConn.ActiveConn.NextSequenceId(ref i_id, "leasesub__leasesub_id");
								dr_row["leasesub_id"] = i_id;
							}
							// Sjekk kostnadskategorien
							if (dr_row["leaadd_id"].ToString().Length == 0) throw new cDBException("Kostnadstype må angis");
							dr_row["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
							dr_row.EndEdit();
						}
					}
					HelpClasses.InsertIntoTable(ds_object, "leasesub", "leasesub", null, leaseadd_nodbfields);
					foreach (DataRow dr_row in ds_object.Tables["leaseorg"].Rows) 
					{
						if (dr_row.RowState == DataRowState.Added) 
						{
							if (dr_row["leaseorg_id"].ToString().Length > 0 && Convert.ToInt32(dr_row["leaseorg_id"])<0) 
							{
								int i_id = -1;
								cActiveConn.ActiveConn.NextSequenceId(ref i_id, "leaseorg__leaseorg_id");
								dr_row["leaseorg_id"] = i_id;
							}
							dr_row["lealease_id"] = ds_object.Tables["lealease"].Rows[0]["lealease_id"];
							dr_row.EndEdit();
						}
					}
					HelpClasses.InsertIntoTable(ds_object, "leaseorg");
					// A negative leaparagraph_id comes from the table's auto-increment and means
					// no catalogue paragraph was picked for that row, so the save stops.
					if (ds_object.Tables["leasepara"].AsEnumerable().Count(r => r.Field<int>("leaparagraph_id") < 0) > 0) throw new cDBException("Paragraf må velges");
					List<string> sl = new List<string>();
					sl.Add("paragraph_ident");
					sl.Add("lea_type");
					sl.Add("edit_flag");
					sl.Add("copy_flag");
					HelpClasses.InsertIntoTable(ds_object, "leasepara", "leasepara", null, sl);
					List<string> sobj = new List<string>();
					sobj.Add("dok_tittel");
					sobj.Add("image_id");
					sobj.Add("image");
					HelpClasses.InsertIntoTable(ds_object, "objekt_rel_i", "objekt_rel", null, sobj);
					sobj.Clear();
					sobj.Add("dok_ref");
					sobj.Add("rev");
					sobj.Add("dok_tittel");
					sobj.Add("dok_type");
					sobj.Add("dok_filnavn");
					sobj.Add("doc_id");
					sobj.Add("icon");
					HelpClasses.InsertIntoTable(ds_object, "objekt_rel_d", "objekt_rel", null, sobj);
				}
				// htrel tells SaveLog which columns of each log table are display-only.
				// leasesub_log shares the leaseadd list because both tables come from
				// s_leaseaddsql.
				Hashtable htrel = new Hashtable();
				htrel.Add("leasepro_log", leasepro_nodbfields);
				htrel.Add("leaseadd_log", leaseadd_nodbfields);
				htrel.Add("leasesub_log", leaseadd_nodbfields);
				HelpClasses.SaveLog(ref ds_object, ht_logtables, htrel);
				if (ds_object.Tables["lealease"].Rows.Count > 0) 
				{
					if (this.UpdateAarsPris) 
					{
						// On OK, the stored current_year_amount and estimated_date are read back
						// into the row; any other result clears both.
						if (RaldaFen.Fakturering.UpdateOneContract(ds_object.Tables["lealease"].Rows[0]["lealease_id"], null, false) == "OK") 
						{
							DataTable dtiny = HelpClasses.GetDataTable("select current_year_amount, estimated_date from lealease where lealease_id = " + ds_object.Tables["lealease"].Rows[0]["lealease_id"].ToString());
							if (dtiny.Rows.Count > 0) 
							{
								ds_object.Tables["lealease"].Rows[0]["current_year_amount"] = dtiny.Rows[0]["current_year_amount"];
								ds_object.Tables["lealease"].Rows[0]["estimated_date"] = dtiny.Rows[0]["estimated_date"];
							}
						} 
						else 
						{
							ds_object.Tables["lealease"].Rows[0]["current_year_amount"] = System.DBNull.Value;
							ds_object.Tables["lealease"].Rows[0]["estimated_date"] = System.DBNull.Value;
						}
					}
					// The lealog totals are recomputed, then AcceptChanges on lealease, so these
					// in-memory updates do not count as edits at the next Save.
					ds_object.Tables["lealease"].Rows[0]["fakt_forrigeaar"] = this.ContractSumYear((DateTime.Now.Year - 1).ToString());
					ds_object.Tables["lealease"].Rows[0]["fakt_iaar"] = this.ContractSumYear(DateTime.Now.Year.ToString());
					ds_object.Tables["lealease"].AcceptChanges();
					// Room and flat status is updated for the saved contract, including the rooms
					// and flats of leasepro rows deleted in this save.
					RaldaFen.RomStatus.UpdateFlatsAndRoomsForLealease(ds_object.Tables["lealease"].Rows[0]["lealease_id"].ToString(), ht_rom);
				}
			} 
			catch (cDBException dbex) 
			{
				s_message = dbex.JTMessage;
			} 
			catch (Exception e) 
			{
				s_message = e.Message;
			}
			return s_message;
		}
		
		/// <summary>
		/// Clears datatables
		/// </summary>
		public void ClearDataset() 
		{
			// Empties every table. Children are cleared before lealease so that no child row still
			// refers to a contract row when the relation constraints check the parent clear.
			HelpClasses.ClearLogTables(ref ds_object, ht_logtables);
			ds_object.Tables["objekt_rel_d"].Clear();
			ds_object.Tables["objekt_rel_i"].Clear();
			ds_object.Tables["leasepara"].Clear();
			ds_object.Tables["leaseorg"].Clear();
			ds_object.Tables["leasesub"].Clear();
			ds_object.Tables["leaseadd"].Clear();
			ds_object.Tables["leasepro"].Clear();
			ds_object.Tables["leaserep"].Clear();
			ds_object.Tables["lealease"].Clear();
		}

		/// <summary>
		/// Henter logtabellene
		/// </summary>
		public void GetLogTables(string lealease_id) 
		{
			// Loads every log table of the contract, stops at the first failing query and shows
			// its message instead of throwing. leasepro_log, leaseadd_log and leasesub_log reuse
			// the display queries with table names rewritten, so they carry the computed columns
			// SummaryRow needs when pricing old versions.
			string s_message = "OK";
			try 
			{
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "lealease_log", "select * from lealease_log where lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaserep_log", "select * from leaserep_log where lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
				// Only the leasepro. prefix and the from clause are rewritten, so the joins to
				// pro, probld and the other tables still read current data.
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasepro_log", LeieKontrakt.s_leaseprosql.Replace("{lealease_id}", lealease_id).Replace("leasepro.", "leasepro_log.").Replace("leasepro,", "leasepro_log,").Replace("from leasepro ", "from leasepro_log "));
				if (s_message != "OK") throw new cDBException(s_message);
				string v_leaseadd_sql = this.s_leaseaddsql.Replace("{COSTFLAG}", "'C'").Replace("{lealease_id}", lealease_id).Replace("leaseadd.", "leaseadd_log.").Replace("leaseadd,", "leaseadd_log,");
				// For deductions, the template's leaseadd becomes leasesub and its category text
				// becomes FRADRAG. The flag here is D, against C for added costs.
				string v_leasesub_sql = this.s_leaseaddsql.Replace("leaseadd", "leasesub").Replace(cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER"), cJTApplicationText.GetUserMessage("FRADRAG")).Replace("{COSTFLAG}", "'D'").Replace("{lealease_id}", lealease_id).Replace("leasesub.", "leasesub_log.").Replace("leasesub,", "leasesub_log,");
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaseadd_log", v_leaseadd_sql);
				if (s_message != "OK") throw new cDBException(s_message);
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasesub_log", v_leasesub_sql);
				if (s_message != "OK") throw new cDBException(s_message);
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaseorg_log", "select * from leaseorg_log where lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasepara_log", "select * from leasepara_log where lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
			} 
			catch (cDBException dbex) 
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			} 
			catch (Exception e) 
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Henter overskriftsinformasjonen for kontrakten
		/// </summary>
		public void GetData(string lealease_id) 
		{
			// Loads one contract and all its child tables; lealease_id must be numeric because it
			// goes unquoted into every query. With no lealease row, privileges become Ingen and
			// nothing else loads. Errors are shown to the user and stop loading at the failing
			// step. AcceptChanges follows each group of computed values, so a freshly loaded
			// contract has no pending changes for Save.
			string s_message = "OK";
			try 
			{
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "lealease", "select * from lealease where lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
				if (ds_object.Tables["lealease"].Rows.Count > 0) 
				{
					this.sobjectid = lealease_id;
					this._objectuserpriv = HelpClasses.CheckValidPrivilegies("UTLEIE", "lealease", ds_object.Tables["lealease"].Rows[0]);
					try 
					{
						if (ds_object.Tables["lealease"].Rows[0]["signed_doc_id"].ToString().Length > 0) 
						{
							// signeddoc gets a PNG icon, one image when signed_doc_id is set and
							// another when it is not. Any failure here leaves signeddoc empty
							// without stopping the load.
							Image img1 = (Image)cJTImageRes.GetJTImage("PDFDocument");
							MemoryStream m1 = new MemoryStream();
							img1.Save(m1, ImageFormat.Png);
							ds_object.Tables["lealease"].Rows[0]["signeddoc"] = m1.ToArray();
						} 
						else 
						{
							Image img2 = (Image)cJTImageRes.GetJTImage("NewLarge");
							MemoryStream m2 = new MemoryStream();
							img2.Save(m2, ImageFormat.Png);
							ds_object.Tables["lealease"].Rows[0]["signeddoc"] = m2.ToArray();
						}
					} 
					catch 
					{}
					ds_object.Tables["lealease"].AcceptChanges();
					// These dates feed SummaryRow for cost rows without dates of their own.
					if (ds_object.Tables["lealease"].Rows[0]["rent_start_date"].ToString().Length > 0) this.date_from = Convert.ToDateTime(ds_object.Tables["lealease"].Rows[0]["rent_start_date"]);
					if (ds_object.Tables["lealease"].Rows[0]["rent_end_date"].ToString().Length > 0) this.date_to = Convert.ToDateTime(ds_object.Tables["lealease"].Rows[0]["rent_end_date"]);
					this.UpdateLeaseRep(lealease_id);
					s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasepro", LeieKontrakt.s_leaseprosql.Replace("{lealease_id}", lealease_id));
					if (s_message != "OK") throw new cDBException(s_message);
					string v_leaseadd_sql = this.s_leaseaddsql.Replace("{COSTFLAG}", "'C'").Replace("{lealease_id}", lealease_id);
					string v_leasesub_sql = this.s_leaseaddsql.Replace("leaseadd", "leasesub").Replace(cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER"), cJTApplicationText.GetUserMessage("FRADRAG")).Replace("{COSTFLAG}", "'D'").Replace("{lealease_id}", lealease_id);
					s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaseadd", v_leaseadd_sql);
					if (s_message != "OK") throw new cDBException(s_message);
					s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasesub", v_leasesub_sql);
					if (s_message != "OK") throw new cDBException(s_message);
					s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaseorg", "select * from leaseorg where lealease_id = " + lealease_id);
					if (s_message != "OK") throw new cDBException(s_message);
					// The inner join to the catalogue supplies paragraph_ident, lea_type,
					// edit_flag and copy_flag, which Save keeps out of writes. Paragraph rows
					// without a catalogue match are not loaded.
					s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leasepara", "select leasepara.*, leaparagraph.paragraph_ident, leaparagraph.lea_type, leaparagraph.edit_flag, leaparagraph.copy_flag from leasepara, leaparagraph where leasepara.leaparagraph_id = leaparagraph.leaparagraph_id and leasepara.lealease_id = " + lealease_id + " order by leasepara.sorting");
					if (s_message != "OK") throw new cDBException(s_message);
					DataTable dt_para = ds_object.Tables["leasepara"];
					s_message = cDBParagraph.FillBLOBInParagraphTable(cActiveConn.ActiveConn, ref dt_para, false);
					if (s_message != "OK") throw new cDBException(s_message);
					// Accepting after the text fill keeps the loaded paragraph text from counting
					// as an edit.
					dt_para.AcceptChanges();
					GetDocImg(lealease_id);
					if (ds_object.Tables["lealease"].Rows.Count > 0) 
					{
						ds_object.Tables["lealease"].Rows[0]["fakt_forrigeaar"] = this.ContractSumYear((DateTime.Now.Year - 1).ToString());
						ds_object.Tables["lealease"].Rows[0]["fakt_iaar"] = this.ContractSumYear(DateTime.Now.Year.ToString());
						ds_object.Tables["lealease"].AcceptChanges();
					}
				}
				else
				{
					this._objectuserpriv = "Ingen";
				} 
			} 
			catch (cDBException dbex) 
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			} 
			catch (Exception e) 
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Henter redigeringsrepresentanter
		/// </summary>
		public void UpdateLeaseRep(string lealease_id) 
		{
			string s_message = "OK";
			try 
			{
				// leaserep is cleared first and then reloaded; ecoreptypename is taken from the
				// type of each party's ecorep row.
				ds_object.Tables["leaserep"].Clear();
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "leaserep", "select leaserep.*, (select ecoreptype.description from ecoreptype inner join ecorep on ecoreptype.ecorep_type = ecorep.ecorep_type where ecorep.ecorep_id = leaserep.ecorep_id) ecoreptypename from leaserep where leaserep.lealease_id = " + lealease_id);
				if (s_message != "OK") throw new cDBException(s_message);
			} 
			catch (cDBException dbex) 
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			} 
			catch (Exception e) 
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Henter dokumenter med kategori dokumentbilde til edb-dokumentkatalogen
		/// </summary>
		public void GetDocImg(string lealease_id) 
		{
			string s_message = "OK";
			try 
			{
				// Images and documents are both objekt_rel rows with the contract id in objectid1,
				// told apart by reltype. Each query is followed by loading the image data or the
				// document icons.
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_i", "select objekt_rel.objectid1, objekt_rel.objectid2, objekt_rel.reltype, t110dok_dokument.dok_tittel, t110dok_dokument.image_id from objekt_rel, t110dok_dokument where objekt_rel.objectid2 = t110dok_dokument.objectid and objekt_rel.objectid1 = " + lealease_id + " and objekt_rel.reltype = 'LEALEASE_IMAGE'");
				if (s_message != "OK") throw new cDBException(s_message);
				HelpClasses.GetImages(ref ds_object, "objekt_rel_i");
				s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_d", "select objekt_rel.objectid1, objekt_rel.objectid2, objekt_rel.reltype, t110dok_dokument.dok_ref, t110dok_dokument.rev, t110dok_dokument.dok_tittel, t110dok_dokument.dok_type, t110dok_dokument.dok_filnavn, t110dok_dokument.doc_id from objekt_rel, t110dok_dokument where objekt_rel.objectid2 = t110dok_dokument.objectid and objekt_rel.objectid1 = " + lealease_id + " and objekt_rel.reltype = 'LEALEASE_DOC'");
				if (s_message != "OK") throw new cDBException(s_message);
				HelpClasses.GetDocIcons(ref ds_object, "objekt_rel_d");
			} 
			catch (cDBException dbex) 
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			} 
			catch (Exception e) 
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}
		/// <summary>
		/// For DOCIMG, fills title and document fields on link rows that have an objectid2 but no
		/// dok_tittel, then reloads icons and images with the false flag.
		/// </summary>
		public override void UpdateDisplayFields(string s_type)
		{
			if (s_type == "DOCIMG") 
			{
				foreach (DataRow dr in ds_object.Tables["objekt_rel_d"].Rows) 
				{
					if (dr["dok_tittel"].ToString().Length == 0 && dr["objectid2"].ToString().Length > 0) 
					{
						DataTable dt_desc = HelpClasses.GetDataTable("select t110dok_dokument.dok_ref, t110dok_dokument.rev, t110dok_dokument.dok_tittel, t110dok_dokument.dok_type, t110dok_dokument.dok_filnavn, t110dok_dokument.doc_id from t110dok_dokument where t110dok_dokument.objectid = " + dr["objectid2"].ToString());
						if (dt_desc != null && dt_desc.Rows.Count > 0) 
						{
							dr["dok_tittel"] = dt_desc.Rows[0]["dok_tittel"];
							dr["dok_ref"] = dt_desc.Rows[0]["dok_ref"];
							dr["rev"] = dt_desc.Rows[0]["rev"];
							dr["dok_type"] = dt_desc.Rows[0]["dok_type"];
							dr["dok_filnavn"] = dt_desc.Rows[0]["dok_filnavn"];
							dr["doc_id"] = dt_desc.Rows[0]["doc_id"];
						}
					 }
				}
				HelpClasses.GetDocIcons(ref ds_object, "objekt_rel_d", false);
				foreach (DataRow dr in ds_object.Tables["objekt_rel_i"].Rows) 
				{
					if (dr["dok_tittel"].ToString().Length == 0 && dr["objectid2"].ToString().Length > 0) 
					{
						DataTable dt_beskr = HelpClasses.GetDataTable("select t110dok_dokument.dok_tittel, t110dok_dokument.image_id from t110dok_dokument where t110dok_dokument.objectid = " + dr["objectid2"].ToString());
						if (dt_beskr != null && dt_beskr.Rows.Count > 0) 
						{
							dr["dok_tittel"] = dt_beskr.Rows[0]["dok_tittel"];
							dr["image_id"] = dt_beskr.Rows[0]["image_id"];
						}
					}
				}
				HelpClasses.GetImages(ref ds_object, "objekt_rel_i", false);
			}
		}

		/// <summary>
		/// Finner neste kontraktsnummer ut fra leietaker, kostnadstype og konto
		/// </summary>
		public string GetNextLeaseIdent()
		{
			// Gathers the inputs of the numbering rule. It takes the rep_ident of the party with
			// contract_flag -1 (the last such row wins) and the first leaadd_id found scanning
			// leasepro, leaseadd and leasesub in that order. It also takes the last four
			// characters of the first credit_ecoact_code that is exactly eight long, so 12345678
			// gives 5678. Needs a lealease row.
			string v_rep_ident = "";
			string v_fdvnr = null;
			string v_leaaddtype = "";
			foreach (DataRow dr in ds_object.Tables["leaserep"].Rows)
			{
				if (dr["contract_flag"].ToString() == "-1")
					v_rep_ident = HelpClasses.GetDBText("select rep_ident from ecorep where ecorep_id = " + dr["ecorep_id"].ToString()).ToString();
			}
			foreach (string s_table in new string[] {"leasepro", "leaseadd", "leasesub"})
			{
				foreach (DataRow dr in ds_object.Tables[s_table].Rows)
				{
					if (dr["leaadd_id"].ToString().Length > 0 && v_leaaddtype.Length == 0)
						v_leaaddtype = dr["leaadd_id"].ToString();
					if (dr["credit_ecoact_code"].ToString().Length == 8 && v_fdvnr == null)
						v_fdvnr = dr["credit_ecoact_code"].ToString().Substring(4);
				}
			}
			return LeieKontrakt.GetNextLeaseIdent(ds_object.Tables["lealease"].Rows[0]["lease_ident"].ToString(), v_leaaddtype, v_rep_ident, v_fdvnr);
		}

		/// <summary>
		/// Returns a new lease_ident, or an empty string when s_oldleaseident already starts with
		/// the computed prefix or when numbering cannot be set up; errors are shown, not thrown.
		/// The prefix, suffix and digit count come either from the EBY rule below or from start
		/// parameters, and HelpClasses.GetAutoNumber makes the final number.
		/// </summary>
		public static string GetNextLeaseIdent(string s_oldleaseident, string s_leaaddtype, string s_rep_ident, string s_fdvnr)
		{
			string s_ident = "";
			try
			{
				string v_prefix = "";
				string v_suffix = "";
				string v_digits = "";
				if (cStartData.GetJTParameter("AUT_LEALEASEIDENT_TYPE") == "EBY")
				{
					// The party ident is cut or padded to five characters: 1234567 keeps 34567,
					// and 123 becomes 00123.
					string v_rep = "";
					if (s_rep_ident.Length > 5)
						v_rep = s_rep_ident.Substring(s_rep_ident.Length - 5);
					else
						v_rep = s_rep_ident.PadLeft(5, '0');
					// Three leaadd_id values choose fixed prefixes. Otherwise the four characters
					// taken from the account code are used, and with neither the prefix is TEMP/.
					if (s_leaaddtype == "1")
						v_prefix = "5010/" + v_rep + "/";
					else if (s_leaaddtype == "2")
						v_prefix = "5000/" + v_rep + "/";
					else if (s_leaaddtype == "10")
						v_prefix = "5020/" + v_rep + "/";
					else if (s_fdvnr != null)
						v_prefix = s_fdvnr + "/" + v_rep + "/";
					else
						v_prefix = "TEMP/";
					v_digits = "3";
					v_suffix = "";
					// This early test keeps an ident that already carries the prefix, before the
					// shared code below runs.
					if (s_oldleaseident.Length > 0 && s_oldleaseident.StartsWith(v_prefix)) return "";
				}
				else
				{
					v_prefix = cStartData.GetJTParameter("LEALEASEIDENT_PREFIX");
					v_suffix = cStartData.GetJTParameter("LEALEASEIDENT_SUFFIX");
					v_digits = cStartData.GetJTParameter("LEALEASEIDENT_SIFFER");
				}
				// Any missing start parameter leaves s_ident empty.
				if (v_prefix != null && v_suffix != null && v_digits != null)
				{
					// An ISYCUST prefix or suffix is replaced by the party ident plus a hyphen. In
					// ISYCUST_REP_IDENT_L_4, the side letter sits at index 18 and the length is
					// read from index 20 on. L keeps the first 4 characters and any other letter
					// keeps the last 4, so ABCDEFG becomes ABCD- or DEFG-. A length that does not
					// parse makes the parameter text itself the value, and an empty party ident
					// returns an empty string.
					if ((v_prefix != null && v_prefix.StartsWith("ISYCUST")) || (v_suffix != null && v_suffix.StartsWith("ISYCUST")))
					{
						string v_cust = s_rep_ident;
						string v_param = "";
						if (v_prefix.StartsWith("ISYCUST"))
							v_param = v_prefix;
						else
							v_param = v_suffix;
						if (v_param.StartsWith("ISYCUST_REP_IDENT_"))
						{
							try
							{
								string v_side = v_param.Substring(18, 1);
								int i_length = Convert.ToInt32(v_param.Substring(20));
								if (v_side == "L")
								{
									if (v_cust.Length > i_length) v_cust = v_cust.Substring(0, i_length);
								}
								else if (v_cust.Length > i_length)
									v_cust = v_cust.Substring(v_cust.Length - i_length);
							}
							catch
							{
								v_cust = v_param;
							}
						}
						if (v_cust.Length == 0) return "";
						v_cust += "-";
						if (v_prefix.StartsWith("ISYCUST"))
							v_prefix = v_cust;
						else
							v_suffix = v_cust;
					}
					if (s_oldleaseident.Length > 0 && s_oldleaseident.StartsWith(v_prefix)) return "";
					// YEARTWO is tested before YEAR because it contains YEAR, and replacing YEAR
					// first would leave TWO behind. YEARTWO becomes the last two digits of the
					// current year, and YEAR all four digits.
					if (v_suffix.IndexOf("YEAR") > -1)
					{
						if (v_suffix.IndexOf("YEARTWO") > -1)
							v_suffix = v_suffix.Replace("YEARTWO", DateTime.Now.Year.ToString().Substring(2));
						else
							v_suffix = v_suffix.Replace("YEAR", DateTime.Now.Year.ToString());
					}
					if (v_prefix.IndexOf("YEAR") > -1)
					{
						if (v_prefix.IndexOf("YEARTWO") > -1)
							v_prefix = v_prefix.Replace("YEARTWO", DateTime.Now.Year.ToString().Substring(2));
						else
							v_prefix = v_prefix.Replace("YEAR", DateTime.Now.Year.ToString());
					}
					// The digit count is passed on as text, together with the table and column to
					// number.
					s_ident = HelpClasses.GetAutoNumber("lealease", "lease_ident", v_digits, v_prefix, v_suffix);
				}
			}
			catch (cDBException dbex)
			{
				cUserMessage.ShowMessage(dbex.JTMessage, cStartData.JTFormTitle);
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message, cStartData.JTFormTitle);
			}
			return s_ident;
		}
		#endregion Methods

		#region Static
		public static void ComputeEstimatedAmounts(string lealease_id) 
		{
			HelpClasses.GetDataTable("select rent_start_date, rent_end_date from lealease where lealease_id = " + lealease_id);
		}

		/// <summary>
		/// Copies ecorep_type from the ecorep row with the row's ecorep_id; an unknown id leaves
		/// the row unchanged.
		/// </summary>
		public static void UpdateCustomerRow(DataRow dr)
		{
			DataTable dt = new DataTable();
			cActiveConn.ActiveConn.GetDataTable(ref dt, "select * from ecorep where ecorep_id = " + dr["ecorep_id"].ToString());
			if (dt.Rows.Count > 0)
				dr["ecorep_type"] = dt.Rows[0]["ecorep_type"];
		}

		/// <summary>
		/// Copies name from the ecoorg row with the row's ecoorg_id; an unknown id leaves the row
		/// unchanged.
		/// </summary>
		public static void UpdateOrgRow(DataRow dr)
		{
			DataTable dt = new DataTable();
			cActiveConn.ActiveConn.GetDataTable(ref dt, "select * from ecoorg where ecoorg_id = " + dr["ecoorg_id"].ToString());
			if (dt.Rows.Count > 0)
				dr["name"] = dt.Rows[0]["name"];
		}

		/// <summary>
		/// Lager rotnodene for fakturatypene
		/// </summary>
		public static ArrayList RootNodes()
		{
			// Makes one root node per leainvtype row, named by code plus description when there is
			// one. Each node's SQLText lists lea_type rows whose delete_flag is not J, and repeats
			// the node's leainv_type as a constant column so that child rows carry it.
			ArrayList al_nodes = new ArrayList();
			DataTable dt = new DataTable();
			cActiveConn.ActiveConn.GetDataTable(ref dt, "select leainv_type, description from leainvtype order by 1");
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					cNodeType node = new cNodeType();
					string v_name = dr["leainv_type"].ToString() + (dr["description"].ToString().Length > 0 ? " " + dr["description"].ToString() : "");
					node.NodeName = v_name;
					node.ObjectCategory = "LEAINVTYPE";
					node.ObjectCatType = "Node";
					node.NodeType = "LEAINVTYPE";
					node.NodeLevel = 1;
					node.NodeCode = dr["leainv_type"].ToString();
					node.ShowList = true;
					node.DspName = v_name;
					node.NodeIconName = "isye50";
					node.UseSQLInTree = true;
					node.SQLText = "select lea_type, '" + SqlText(dr["leainv_type"].ToString()) + "' as leainv_type, description from leatype where " + gardetoDBC.gardetoNvl("delete_flag", "'N'") + " <> 'J' order by 1";
					node.ObjTable = "leatype";
					node.IsRoot = true;
					node.CanExpand = true;
					al_nodes.Add(node);
				}
			}
			return al_nodes;
		}

		/// <summary>
		/// Runs an advanced contract search into the lealease table of ds. Column types come from
		/// isyfdvtabcolumns, skipping VARBINARY columns on SQLServer and LOB types otherwise, and
		/// rep_ident and rep_name are added as text. internal_repid criteria become a subquery on
		/// the contract's parties, and all others go to BuildAdvancedSearchWhere. Nothing is
		/// queried when no condition results, and database errors are shown rather than thrown.
		/// </summary>
		public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat, out string s_foundcat)
		{
			string s_result = "OK";
			string s_message = "OK";
			s_foundcat = s_cat;
			try
			{
				DataSet ds_cols = new DataSet();
				s_message = conn.GetDataSet(ref ds_cols, "lealease", "select * from isyfdvtabcolumns where table_name = 'LEALEASE' order by column_id");
				if (s_message != "OK") throw new cDBException(s_message);
				if (ds_cols.Tables["lealease"] != null)
				{
					Hashtable ht_cols = new Hashtable();
					foreach (DataRow dr in ds_cols.Tables["lealease"].Rows)
					{
						if (cStartData.DBProvider == "SQLServer")
						{
							if (!dr["data_type"].ToString().ToUpper().EndsWith("VARBINARY"))
								ht_cols.Add(dr["column_name"].ToString().ToLower(), dr["data_type"].ToString());
						}
						else if (!dr["data_type"].ToString().EndsWith("LOB"))
							ht_cols.Add(dr["column_name"].ToString().ToLower(), dr["data_type"].ToString());
					}
					if (!ht_cols.ContainsKey("rep_ident")) ht_cols.Add("rep_ident", "VARCHAR2");
					if (!ht_cols.ContainsKey("rep_name")) ht_cols.Add("rep_name", "VARCHAR2");
					string v_repwhere = "";
					string v_where = "";
					ArrayList al_qry = new ArrayList();
					for (int i = 0; i < qry_list.Count; i++)
					{
						cObject.PanQuery pq = (cObject.PanQuery)qry_list[i];
						string v_value = pq.fieldvalue.ToUpper();
						string v_orgvalue = v_value;
						string v_crit = "";
						bool b_raw = false;
						// A value starting with a colon is a raw SQL condition used as written.
						// Otherwise GetWhereOperator supplies the operator, and the upper-cased
						// value is quoted with its apostrophes doubled.
						if (pq.fieldvalue.StartsWith(":"))
						{
							v_crit = pq.fieldvalue.Substring(1);
							b_raw = true;
						}
						else
						{
							string v_oper = cFunctions.GetWhereOperator(ref v_value);
							v_crit = v_oper + " '" + SqlText(v_orgvalue.ToUpper()) + "'";
						}
						if (pq.fieldname.ToLower() == "internal_repid")
						{
							// A quoted value is compared against the upper-cased column. A raw
							// condition that does not name the column gets it put in front, so
							// :like 'A%' becomes ecorep.internal_repid like 'A%'.
							if (!b_raw)
								v_crit = "upper(ecorep.internal_repid) " + v_crit;
							else if (!v_crit.ToLower().Contains("ecorep.internal_repid"))
								v_crit = "ecorep.internal_repid " + v_crit;
							v_repwhere += (v_repwhere.Length == 0 ? "" : " and ") + "lealease_id in (select leaserep.lealease_id from leaserep inner join ecorep on ecorep.ecorep_id = leaserep.ecorep_id where " + v_crit + ")";
						}
						else
							al_qry.Add(pq);
					}
					v_where = cObject.BuildAdvancedSearchWhere(al_qry, s_cat.ToUpper(), s_cat.ToUpper(), ht_cols);
					if (v_repwhere.Length > 0)
						v_where = v_where.Length == 0 ? v_repwhere : "(" + v_where + " and " + v_repwhere + ")";
					if (v_where.Length > 0)
					{
						// When a validlease privilege condition exists, it is put first, so every
						// search is limited by it.
						string v_privs = cStartData.GetObjectPrivs("validlease", true);
						if (v_privs.Length > 0) v_where = v_privs + " and " + v_where;
						string v_select = "select " + lealease_feltliste + " from lealease";
						// Only the final from lealease matches the text replace, since no subquery
						// in lealease_feltliste reads from lealease. The three search columns are
						// inserted just before that final clause.
						string v_sql = v_select.Replace("from lealease", ", 'LEALEASE' as searchtype, null as searchdato, 'LEALEASE' as searchkategori from lealease") + " where " + v_where;
						s_message = conn.GetDataSet(ref ds, "lealease", v_sql);
						if (s_message != "OK") throw new cDBException(s_message);
					}
				}
			}
			catch (cDBException dbex)
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			}
			return s_result;
		}

		/// <summary>
		/// Searches the lealease fields for s_value through a cUserQuery built from the table.
		/// rep_ident, rep_name, grd_munic_code, proaddress and pronote are added with the
		/// placeholder value p_searchparam_p when the table did not supply them. With
		/// b_shownintree, only contracts whose lea_type is not marked J in delete_flag are kept. An
		/// empty s_value returns OK without querying.
		/// </summary>
		public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, bool b_shownintree)
		{
			string s_message = "OK";
			try
			{
				if (s_value.Length > 0)
				{
					DataSet ds_cols = new DataSet();
					s_message = conn.GetDataSet(ref ds_cols, "lealease", "select * from isyfdvtabcolumns where table_name = 'LEALEASE' order by column_id");
					if (s_message != "OK") throw new cDBException(s_message);
					if (ds_cols.Tables["lealease"] != null)
					{
						cUserQuery uq = new cUserQuery(cActiveConn.ActiveConn);
						uq.QryList = new ArrayList();
						Hashtable ht_fields = new Hashtable();
						cDBSearch.AddOneTable(cActiveConn.ActiveConn, ref uq, "lealease", ref ht_fields);
						foreach (string v_field in new string[] {"rep_ident", "rep_name", "grd_munic_code", "proaddress", "pronote"})
						{
							if (!ht_fields.ContainsKey("lealease;" + v_field))
							{
								cObject.PanQuery pq = new cObject.PanQuery();
								pq.fieldname = v_field;
								pq.tablename = "lealease";
								pq.fieldtype = "TEKST";
								pq.fieldvalue = "p_searchparam_p";
								uq.QryList.Add(pq);
								ht_fields.Add("lealease;" + v_field, "test");
							}
						}
						string v_where = cObject.BuildSimpleSearchWhere(s_value, uq, "LEALEASE");
						if (b_shownintree)
							v_where = "(lea_type in (select lea_type from leatype where " + gardetoDBC.gardetoNvl("delete_flag", "'N'") + " <> 'J')) and " + v_where;
						if (v_where.Length > 0)
						{
							string v_privs = cStartData.GetObjectPrivs("validlease", true);
							if (v_privs.Length > 0) v_where = v_privs + " and " + v_where;
							string v_select = "select " + lealease_feltliste + " from lealease";
							string v_sql = v_select.Replace("from lealease", ", '" + uq.ObjectCategory + "' as searchtype, null as searchdato, '" + uq.ObjectCategory + "' as searchkategori from lealease") + " where " + v_where;
							s_message = conn.GetDataSet(ref ds, "lealease", v_sql);
							if (s_message != "OK") throw new cDBException(s_message);
						}
					}
				}
			}
			catch (cDBException dbex)
			{
				cUserMessage.ShowMessage(dbex.JTMessage);
			}
			return s_message;
		}

		/// <summary>
		/// Converts a yearly cost to the amount per period of the row's contract. M1 divides by 12,
		/// M2 by 6, M3 by 4, M4 by 3 and M6 by 2, and M12 keeps the full amount, so 12000 under M3
		/// gives 3000. pref is put before cost_year to choose the column. Any other leafreq_type or
		/// an empty cost returns null.
		/// </summary>
		public static object CostYearMonth(DataRow dr, string pref) 
		{
			string leafreq_type = HelpClasses.GetDBText("select leafreq_type from lealease where lealease_id = " + dr["lealease_id"].ToString()).ToString();
			if (dr[pref + "cost_year"].ToString().Length > 0) 
			{
				double v_year = Convert.ToDouble(dr[pref + "cost_year"]);
				if (leafreq_type == "M1") return v_year / 12;
				if (leafreq_type == "M2") return v_year / 6;
				if (leafreq_type == "M3") return v_year / 4;
				if (leafreq_type == "M4") return v_year / 3;
				if (leafreq_type == "M6") return v_year / 2;
				if (leafreq_type == "M12") return v_year;
			} 
			return null;
		}

		/// <summary>
		/// Yearly cost per area unit, cost_year over GetObjectArea, so 60000 on 500 gives 120. A
		/// zero area or an empty cost returns null instead of dividing.
		/// </summary>
		public static object CostYearArea(DataRow dr, string pref) 
		{
			double nta = LeieKontrakt.GetObjectArea(dr);
			if (nta != 0) 
			{
				if (dr[pref + "cost_year"].ToString().Length > 0) 
				{
					double v_year = Convert.ToDouble(dr[pref + "cost_year"]);
					return v_year / nta;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the row's own area column if filled. Otherwise it returns the stored area of the
		/// most specific object named, with codes escaped for the SQL text. A room, flat, floor or
		/// zone also needs probld_code. A whole building takes the largest of its summed floor,
		/// room and flat areas, falling back to bya when all three are 0. With no code set, the
		/// result is 0.
		/// </summary>
		public static double GetObjectArea(DataRow dr) 
		{
			double nta = 0;
			string v_pro_code = "";
			string v_probld_code = "";
			string v_probldfloor_code = "";
			string v_probldrom_code = "";
			string v_probldflat_code = "";
			string v_proland_code = "";
			string v_proground_code = "";
			string v_probldzone_code = "";
			if (dr.Table.Columns.Contains("area") && dr["area"].ToString().Length > 0) 
				nta = Convert.ToDouble(dr["area"]);
			else 
			{
				if (dr.Table.Columns.Contains("pro_code")) v_pro_code = SqlText(dr["pro_code"].ToString());
				if (dr.Table.Columns.Contains("probld_code")) v_probld_code = SqlText(dr["probld_code"].ToString());
				if (dr.Table.Columns.Contains("probldfloor_code")) v_probldfloor_code = SqlText(dr["probldfloor_code"].ToString());
				if (dr.Table.Columns.Contains("probldrom_code")) v_probldrom_code = SqlText(dr["probldrom_code"].ToString());
				if (dr.Table.Columns.Contains("probldflat_code")) v_probldflat_code = SqlText(dr["probldflat_code"].ToString());
				if (dr.Table.Columns.Contains("proland_code")) v_proland_code = SqlText(dr["proland_code"].ToString());
				if (dr.Table.Columns.Contains("proground_code")) v_proground_code = SqlText(dr["proground_code"].ToString());
				if (dr.Table.Columns.Contains("probldzone_code")) v_probldzone_code = SqlText(dr["probldzone_code"].ToString());
				if (v_probldrom_code.Length > 0 && v_probld_code.Length > 0) 
				{
					nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("nta", "0") + " from probldrom where probld_code = '" + v_probld_code + "' and probldrom_code = '" + v_probldrom_code + "'");
				} 
				else if (v_probldflat_code.Length > 0 && v_probld_code.Length > 0) 
				{
					nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("nta", "0") + " from probldflat where probld_code = '" + v_probld_code + "' and probldflat_code = '" + v_probldflat_code + "'");
				} 
				else if (v_probldfloor_code.Length > 0 && v_probld_code.Length > 0) 
				{
					nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("net_area", "0") + " from probldfloor where probld_code = '" + v_probld_code + "' and probldfloor_code = '" + v_probldfloor_code + "'");
				} 
				else if (v_probldzone_code.Length > 0 && v_probld_code.Length > 0) 
				{
					nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("nta", "0") + " from probldzone where probld_code = '" + v_probld_code + "' and probldzone_code = '" + v_probldzone_code + "'");
				} 
				else if (v_probld_code.Length > 0) 
				{
					// Hent totalen fra probldfloor
					double v_area = 0;
					// With floors summing to 800, rooms to 760 and no flats, the building area is
					// 800.
					v_area = HelpClasses.GetDBDouble("select sum(" + gardetoDBC.gardetoNvl("net_area", "0") + ") from probldfloor where probld_code = '" + v_probld_code + "'");
					nta = v_area;
					v_area = HelpClasses.GetDBDouble("select sum(" + gardetoDBC.gardetoNvl("nta", "0") + ") from probldrom where probld_code = '" + v_probld_code + "'");
					if (v_area > nta) nta = v_area;
					v_area = HelpClasses.GetDBDouble("select sum(" + gardetoDBC.gardetoNvl("nta", "0") + ") from probldflat where probld_code = '" + v_probld_code + "'");
					if (v_area > nta) nta = v_area;
					if (nta == 0) nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("bya", "0") + " from probld where probld_code = '" + v_probld_code + "'");
				}
				else if (v_proland_code.Length > 0) nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("land_area", "0") + " from proland where proland_code = '" + v_proland_code + "'");
				else if (v_proground_code.Length > 0) nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("area", "0") + " from proground where proground_code = '" + v_proground_code + "'");
				else if (v_pro_code.Length > 0) nta = HelpClasses.GetDBDouble("select " + gardetoDBC.gardetoNvl("area", "0") + " from pro where pro_code = '" + v_pro_code + "'");
			}
			return nta;
		}

		/// <summary>
		/// Public entry for a row: it reads whichever codes the row's table has and asks for the
		/// summed PCT result over all four kinds.
		/// </summary>
		public static double GetCommonPct(DataRow dr) 
		{
			string v_pro_code = "";
			string v_probld_code = "";
			string v_probldfloor_code = "";
			string v_probldrom_code = "";
			string v_what = "ALL";
			string v_pctarea = "PCT";
			int v_leaadd_id = 0;
			if (dr.Table.Columns.Contains("pro_code")) v_pro_code = dr["pro_code"].ToString();
			if (dr.Table.Columns.Contains("probld_code")) v_probld_code = dr["probld_code"].ToString();
			if (dr.Table.Columns.Contains("probldfloor_code")) v_probldfloor_code = dr["probldfloor_code"].ToString();
			if (dr.Table.Columns.Contains("probldrom_code")) v_probldrom_code = dr["probldrom_code"].ToString();
			return LeieKontrakt.GetCommonPct(v_pro_code, v_probld_code, v_probldfloor_code, v_probldrom_code, v_what, v_pctarea, v_leaadd_id);
		}
		
		/// <summary>
		/// Finner prosent eller areal
		/// </summary>
		private static double GetCommonPct(string v_pro_code, string v_probld_code, string v_probldfloor_code, string v_probldrom_code, string v_what, string v_pctarea, int v_leaadd_id) 
		{
			// Adds up common-area shares for a room. For each kind selected by v_what (CFLR over
			// the floor, CBLD over the building, CPRO over the property, CCOMP over all rooms),
			// the area of rooms of that kind is set against the RENTA and RCTEN area in the same
			// scope. PCT adds percentages, CAREA the common areas, and anything else the rentable
			// areas. With PCT the result is 0 unless the room's type is RENTA or RCTEN, which
			// includes any call without a room.
			double ret = 0;
			string s_astareatype = "";
			string s_txz = "";
			v_pro_code = SqlText(v_pro_code);
			v_probld_code = SqlText(v_probld_code);
			v_probldfloor_code = SqlText(v_probldfloor_code);
			v_probldrom_code = SqlText(v_probldrom_code);
			// A room without an area type counts as RENTA, and the room's zones decide the zone
			// filter used below.
			if (v_probld_code.Length > 0 && v_probldrom_code.Length > 0) 
			{
				// Finne type areal for rommet
				string s_sql = "select " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " from probldrom where probldrom.probld_code = '" + v_probld_code + "' and probldrom.probldrom_code = '" + v_probldrom_code + "'";
				s_astareatype = HelpClasses.GetDBText(s_sql).ToString();
				s_txz = GetRoomZones(v_probld_code, v_probldrom_code);
			}
			if (s_astareatype != "RENTA" && s_astareatype != "RCTEN" && v_pctarea == "PCT") return 0;
			if (v_what == "ALL" || v_what.Contains("CFLR")) 
			{
				if (v_probldrom_code.Length > 0 && v_probld_code.Length > 0 && v_probldfloor_code.Length > 0) 
				{
					double i_rom = 0;
					double i_etasje = 0;
					double d_prosent = 0;
					string s_srom = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CFLR' and probldrom.probld_code = '" + v_probld_code + "' and probldrom.probldfloor_code = '" + v_probldfloor_code + "' and (probldrom.probld_code, probldrom.probldrom_code) not in (select probld_code, probldrom_code from proromzone)";
					string s_srom2 = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CFLR' and probldrom.probld_code = '" + v_probld_code + "' and probldrom.probldfloor_code = '" + v_probldfloor_code + "' and (probldrom.probld_code, probldrom.probldrom_code) in (select probld_code, probldrom_code from proromzone where probldzone_code in (" + s_txz + "))";
					string s_setg = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN') and probldrom.probld_code = '" + v_probld_code + "' and probldrom.probldfloor_code = '" + v_probldfloor_code + "' and (probldrom.probld_code, probldrom.probldrom_code) not in (select probld_code, probldrom_code from proromzone)";
					string s_setg2 = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN') and probldrom.probld_code = '" + v_probld_code + "' and probldrom.probldfloor_code = '" + v_probldfloor_code + "' and (probldrom.probld_code, probldrom.probldrom_code) in (select probld_code, probldrom_code from proromzone where probldzone_code in (" + s_txz + "))";
					// When the room belongs to zones, both sums count only rooms in those zones;
					// otherwise they count only rooms in no zone. With 120 CFLR area and 1200
					// rentable area on the floor, the floor share is 120 / 1200 * 100 = 10.
					if (s_txz.Length == 0) 
					{
						i_rom = HelpClasses.GetDBDouble(s_srom);
						i_etasje = HelpClasses.GetDBDouble(s_setg);
					} 
					else 
					{
						i_rom = HelpClasses.GetDBDouble(s_srom2);
						i_etasje = HelpClasses.GetDBDouble(s_setg2);
					}
					// A zero rentable area leaves the percentage at 0 instead of dividing.
					if (i_etasje != 0) d_prosent = i_rom / i_etasje * 100;
					if (v_pctarea == "PCT") 
						ret += d_prosent;
					else if (v_pctarea == "CAREA") 
						ret += i_rom;
					else
						ret += i_etasje;
				}
			}
			// The building share applies the same zone rule over the whole building, yet still
			// requires a floor code.
			if (v_what == "ALL" || v_what.Contains("CBLD")) 
			{
				if (v_probldfloor_code.Length > 0 && v_probld_code.Length > 0) 
				{
					double i_bygg = 0;
					double i_etasje = 0;
					double d_prosent = 0;
					string s_srom = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CBLD' and probldrom.probld_code = '" + v_probld_code + "' and (probldrom.probld_code, probldrom.probldrom_code) not in (select probld_code, probldrom_code from proromzone)";
					string s_srom2 = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CBLD' and probldrom.probld_code = '" + v_probld_code + "' and (probldrom.probld_code, probldrom.probldrom_code) in (select probld_code, probldrom_code from proromzone where probldzone_code in (" + s_txz + "))";
					string s_setg = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN') and probldrom.probld_code = '" + v_probld_code + "' and (probldrom.probld_code, probldrom.probldrom_code) not in (select probld_code, probldrom_code from proromzone)";
					string s_setg2 = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN') and probldrom.probld_code = '" + v_probld_code + "' and (probldrom.probld_code, probldrom.probldrom_code) in (select probld_code, probldrom_code from proromzone where probldzone_code in (" + s_txz + "))";
					if (s_txz.Length == 0) 
					{
						i_bygg = HelpClasses.GetDBDouble(s_srom);
						i_etasje = HelpClasses.GetDBDouble(s_setg);
					} 
					else 
					{
						i_bygg = HelpClasses.GetDBDouble(s_srom2);
						i_etasje = HelpClasses.GetDBDouble(s_setg2);
					}
					if (i_etasje != 0) d_prosent = i_bygg / i_etasje * 100;
					if (v_pctarea == "PCT") 
						ret += d_prosent;
					else if (v_pctarea == "CAREA") 
						ret += i_bygg;
					else
						ret += i_etasje;
				}
			} 
			// The property share sums over every building of pro_code and applies no zone filter.
			if (v_what == "ALL" || v_what.Contains("CPRO")) 
			{
				if (v_probld_code.Length > 0 && v_pro_code.Length > 0) 
				{
					double i_pro = 0;
					double i_etasje = 0;
					double d_prosent = 0;
					string s_srom = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probld, probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CPRO' and probld.probld_code = probldrom.probld_code and probld.pro_code = '" + v_pro_code + "'";
					string s_setg = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probld, probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN') and probld.probld_code = probldrom.probld_code and probld.pro_code = '" + v_pro_code + "'";
					i_pro = HelpClasses.GetDBDouble(s_srom);
					i_etasje = HelpClasses.GetDBDouble(s_setg);
					if (i_etasje != 0) d_prosent = i_pro / i_etasje * 100;
					if (v_pctarea == "PCT") 
						ret += d_prosent;
					else if (v_pctarea == "CAREA") 
						ret += i_pro;
					else 
						ret += i_etasje;
				}
			}
			// The CCOMP sums carry no property or building filter; pro_code only has to be set for
			// this share to be added.
			if (v_what == "ALL" || v_what.Contains("CCOMP")) 
			{
				if (v_pro_code.Length > 0) 
				{
					double i_comp = 0;
					double i_etasje = 0;
					double d_prosent = 0;
					string s_srom = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and probldrom.astareatype_code = 'CCOMP'";
					string s_setg = "select " + gardetoDBC.gardetoNvl("sum(probldrom.nta)", "0") + " from probldrom where " + gardetoDBC.gardetoNvl("probldrom.delete_flag", "0") + " = 0 and " + gardetoDBC.gardetoNvl("probldrom.astareatype_code", "'RENTA'") + " in ('RENTA', 'RCTEN')";
					i_comp = HelpClasses.GetDBDouble(s_srom);
					i_etasje = HelpClasses.GetDBDouble(s_setg);
					if (i_etasje != 0) d_prosent = i_comp / i_etasje * 100;
					if (v_pctarea == "PCT") 
						ret += d_prosent;
					else if (v_pctarea == "CAREA") 
						ret += i_comp;
					else 
						ret += i_etasje;
				}
			}
			return ret;
		}

		/// <summary>
		/// Finner sonene rommet hører til, som liste til bruk i en in-betingelse
		/// </summary>
		private static string GetRoomZones(string v_probld_code, string v_probldrom_code)
		{
			// Builds a quoted, comma-separated zone list for an in condition: zones Z1 and Z2 give
			// 'Z1', 'Z2' once the leading comma and space are cut. A room in no zone gives an
			// empty string, which callers test before choosing the zone queries.
			string s_zones = "";
			string s_sql = "select distinct(proromzone.probldzone_code) from proromzone where proromzone.probld_code = '" + v_probld_code + "'and proromzone.probldrom_code = '" + v_probldrom_code + "'";
			DataTable dt = new DataTable();
			cActiveConn.ActiveConn.GetDataTable(ref dt, s_sql);
			foreach (DataRow dr in dt.Rows)
				s_zones = s_zones + ", '" + SqlText(dr[0].ToString()) + "'";
			if (s_zones.Length > 2) s_zones = s_zones.Substring(2);
			return s_zones;
		}
		
		/// <summary>
		/// Deletes a contract and every row tied to it in one transaction, after checking the
		/// UTLEIE delete privilege. Log and child rows go before their parents, leaoutdet before
		/// leaout because its subquery finds leaout rows by contract, and lealease last. Without
		/// the privilege, or on any error, the transaction is rolled back and a message is shown;
		/// nothing is thrown.
		/// </summary>
		public static void DeleteObject(string s_lealease_id) 
		{
			cActiveConn.ActiveConn.BeginTransaction();
			try 
			{
				if (cStartData.CheckDeletePriv("UTLEIE")) 
				{
					HelpClasses.RunDeleteCommand("delete from objekt_rel where objectid1 = " + s_lealease_id + " and reltype = 'LEALEASE_IMAGE'");
					HelpClasses.RunDeleteCommand("delete from objekt_rel where objectid1 = " + s_lealease_id + " and reltype = 'LEALEASE_DOC'");
					HelpClasses.RunDeleteCommand("delete from leasepara_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaseorg_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leasesub_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaseadd_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leasepro_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaserep_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leacpipro where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leacpiadd where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leasepara where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaseorg where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leasesub where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaseadd where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leasepro where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaserep where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from leaoutdet where leaout_id in (select leaout_id from leaout where lealease_id = " + s_lealease_id + ")");
					HelpClasses.RunDeleteCommand("delete from leaout where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from lealease_log where lealease_id = " + s_lealease_id);
					HelpClasses.RunDeleteCommand("delete from lealease where lealease_id = " + s_lealease_id);
					cActiveConn.ActiveConn.Commit();
				} 
				else 
				{
					cActiveConn.ActiveConn.Rollback();
					cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("LEALEASEDELETE"));
				}
			} 
			catch (cDBException dbex) 
			{
				cActiveConn.ActiveConn.Rollback();
				cUserMessage.ShowMessage(dbex.JTMessage);
			} 
			catch (Exception e) 
			{
				cActiveConn.ActiveConn.Rollback();
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Dobler apostrofer slik at verdien kan stå i en tekstkonstant i SQL eller i et DataTable-filter
		/// </summary>
		private static string SqlText(string s_value)
		{
			// Null stays null; it's becomes it''s.
			return s_value == null ? null : s_value.Replace("'", "''");
		}
		#endregion Static
	}
}
