/*
 * Loads park tasks and their detail values from the database into two DataTables, filtered by code
 * lists or by a search condition the caller passes in, and turns the rows into model lists on
 * demand. A caller sets the filter lists and PostNrLevelCodes, then calls one of the
 * FetchDataFromDatabase overloads. These build sort and where strings in fields and pass them to
 * FetchDataToDataTables, which runs the queries. ParkTasks and ParkTaskDetails map the rows lazily
 * and are reset by each fetch, while MatriseValues is queried once per instance.
 */
using System;
using System.Collections.Generic;
using JTDBConn;
using System.Data;
using NordeNia;
using System.Collections;
using NS3459Export.Model;

namespace NS3459Export.Database
{
	public class ExportDatabaseHandler : IDisposable
	{
		/// <summary>
		/// Set by the constructor, so it always points at the most recently created handler;
		/// Dispose does not clear it.
		/// </summary>
		static public ExportDatabaseHandler CurrentExportDataBaseHandler;
		private cDBConn connection = null;

		/// <summary>
		/// The three sort strings are built together by GenerateOrderBy: orderBy is for the query
		/// that joins utstyr, orderByWithoutUtstyr leaves out utstyr columns for the query that has
		/// no utstyr join, and orderByFields holds bare column names for DataView.Sort.
		/// </summary>
		private string orderByWithoutUtstyr = "";
		private string orderBy = "";
		private string orderByFields = "";
		private string tasksWhereClause = "";
		private string detailTaskWhereClause = "";
		private string detailTaskWhereClauseWithOutUtstyr = "";
		private string prolandwhere = "";
		/// <summary>
		/// True when an objgrp filter is active; such a filter can only match tasks reached through
		/// utstyr, so the queries that join proland directly are skipped.
		/// </summary>
		private bool utstyrwhereExists = false;
		private DataTable _TaskDetailDataTable = null;
		private DataTable _TaskDataTable = null;
		private List<MatriseValue> _MatriseValues = null;
		private List<ParkTaskDetail> _ParkTaskDetails;
		private List<ParkTask> _ParkTasks;

		public bool ConnectionExists
		{
			get
			{
				// Reflects only whether an active connection existed at construction; the queries
				// read cActiveConn.ActiveConn directly.
				return connection != null;
			}
		}

		public List<string> ProTownCode { get; set; }
		public List<string> ProlandGroupCode { get; set; }
		public List<string> ProlandCode { get; set; }
		public List<string> ObjectGroupCode { get; set; }
		public List<string> ObjectGroupType { get; set; }

		/// <summary>
		/// Expected to hold integer keys 1 to Count, each mapped to a column name; a missing key
		/// makes GenerateOrderBy throw on ToString.
		/// </summary>
		public Hashtable PostNrLevelCodes { get; set; }


		public DataTable TaskDataTable
		{
			get { return _TaskDataTable; }
			set { _TaskDataTable = value; }
		}

		public DataTable TaskDetailDataTable
		{
			get { return _TaskDetailDataTable; }
			set { _TaskDetailDataTable = value; }
		}

		#region IDisposable
		/// <summary>
		/// After Dispose the tables are null, so a later fetch would create them again through
		/// GetDataTable.
		/// </summary>
		public void Dispose()
		{
			if (_TaskDetailDataTable != null)
			{
				_TaskDetailDataTable.Dispose();
				_TaskDetailDataTable = null;
			}
			if (_TaskDataTable != null)
			{
				_TaskDataTable.Dispose();
				_TaskDataTable = null;
			}
		}
		#endregion

		public void FetchDataFromDatabase(string lastSearchWhere)
		{
			// The caller's condition is wrapped in an exists subquery over alias e, so it must
			// refer to e's columns.
			tasksWhereClause = @" exists (select 1 from t29jobb_spesifikasjon e where " + lastSearchWhere + @" and e.objectid = t29jobb_spesifikasjon.objectid)";
			detailTaskWhereClause = "where " + tasksWhereClause;
			// Differs from detailTaskWhereClause only by a leading space, so the Trim comparison
			// in FetchDataToDataTables treats the two as equal and the second detail query is
			// skipped.
			detailTaskWhereClauseWithOutUtstyr = " where " + tasksWhereClause;
			// The sort order is kept from an earlier fetch and built only when none exists yet.
			if (orderBy.Length == 0)
			{
				GenerateOrderBy();
			}
			FetchDataToDataTables();
		}

		public void FetchDataFromDatabase()
		{
			GenerateOrderBy();
			GenerateWhereClause();
			FetchDataToDataTables();
		}

		private void FetchDataToDataTables()
		{
			// A new fetch replaces the rows and the lists read from the fetch before.
			_ParkTasks = null;
			_ParkTaskDetails = null;
			// Loads tasks attached to utstyr rows, with proland reached through
			// utstyr.parent_objid; js_taskproc_code and jobbspes_k always end the sort, so an
			// empty orderBy still yields a valid clause.
			string sql = @"select t29jobb_spesifikasjon.objectid, t29jobb_spesifikasjon.jobbspes_k, t29jobb_spesifikasjon.taskproc_code, t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.ovskrift, t29jobb_spesifikasjon.kommentar, std_taskproc.description_no taskproc_name, std_tasktype.tasktype_code, std_tasktype.description_no tasktype_name, proland.protown_code, proland.prolandgroup_code, proland.proland_code, utstyr.objgrp_code, utstyr.objgrp_type from t29jobb_spesifikasjon inner join std_taskproc on t29jobb_spesifikasjon.taskproc_code = std_taskproc.taskproc_code inner join std_tasktype on std_taskproc.parent_code = std_tasktype.tasktype_code inner join utstyr on t29jobb_spesifikasjon.objid = utstyr.objid inner join proland on utstyr.parent_objid = proland.objectid " + (tasksWhereClause.Length > 0 ? "where " + tasksWhereClause : "") + " order by " + orderBy + (!string.IsNullOrEmpty(orderBy) ? ", " : "") + "t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.jobbspes_k";
			// The first fetch creates the table and names it; later fetches clear it and refill
			// the same instance.
			if (_TaskDataTable == null)
			{
				_TaskDataTable = HelpClasses.GetDataTable(sql);
				_TaskDataTable.TableName = "tasks";
			}
			else
			{
				_TaskDataTable.Clear();
				NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref _TaskDataTable, sql);
			}
			// Tasks attached directly to a proland row are appended to the same table with null
			// objgrp columns, so the combined table is not sorted as a whole; GetTasks sorts it
			// again.
			if (!utstyrwhereExists)
			{
				sql = @"select t29jobb_spesifikasjon.objectid, t29jobb_spesifikasjon.jobbspes_k, t29jobb_spesifikasjon.taskproc_code, t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.ovskrift, t29jobb_spesifikasjon.kommentar, std_taskproc.description_no taskproc_name, std_tasktype.tasktype_code, std_tasktype.description_no tasktype_name, proland.protown_code, proland.prolandgroup_code, proland.proland_code, null as objgrp_code, null as objgrp_type from t29jobb_spesifikasjon inner join std_taskproc on t29jobb_spesifikasjon.taskproc_code = std_taskproc.taskproc_code inner join std_tasktype on std_taskproc.parent_code = std_tasktype.tasktype_code inner join proland on t29jobb_spesifikasjon.objid = proland.objectid " + (tasksWhereClause.Length > 0 ? "where " + tasksWhereClause : "") + " order by " + orderByWithoutUtstyr + (!string.IsNullOrEmpty(orderByWithoutUtstyr) ? ", " : "") + "t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.jobbspes_k";
				NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref _TaskDataTable, sql);
			}

			// Detail rows are matched to their procedure definition by both tek_nr and
			// taskproc_code.
			sql = @"select t270jobb_det.objid, t270jobb_det.tek_nr, t270jobb_det.tekn_verdi, std_taskproc_det.isyindex, std_taskproc_det.description_no, std_taskproc_det.fieldtype, std_taskproc_det.isyfieldmapping from t270jobb_det inner join t29jobb_spesifikasjon on t270jobb_det.objid = t29jobb_spesifikasjon.objectid inner join std_taskproc_det on t270jobb_det.tek_nr = std_taskproc_det.isyindex and std_taskproc_det.taskproc_code = t29jobb_spesifikasjon.taskproc_code " + detailTaskWhereClause + "order by t270jobb_det.objid, t270jobb_det.tek_nr";
			if (_TaskDetailDataTable == null)
			{
				_TaskDetailDataTable = HelpClasses.GetDataTable(sql);
				_TaskDetailDataTable.TableName = "taskdetails";
			}
			else
			{
				_TaskDetailDataTable.Clear();
				NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref _TaskDetailDataTable, sql);
			}
			// With the same where clause the second query would load every detail row once more.
			if (!utstyrwhereExists && detailTaskWhereClauseWithOutUtstyr.Trim() != detailTaskWhereClause.Trim())
			{
				sql = @"select t270jobb_det.objid, t270jobb_det.tek_nr, t270jobb_det.tekn_verdi, std_taskproc_det.isyindex, std_taskproc_det.description_no, std_taskproc_det.fieldtype, std_taskproc_det.isyfieldmapping from t270jobb_det inner join t29jobb_spesifikasjon on t270jobb_det.objid = t29jobb_spesifikasjon.objectid inner join std_taskproc_det on t270jobb_det.tek_nr = std_taskproc_det.isyindex and std_taskproc_det.taskproc_code = t29jobb_spesifikasjon.taskproc_code " + detailTaskWhereClauseWithOutUtstyr + "order by t270jobb_det.objid, t270jobb_det.tek_nr";
				NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref _TaskDetailDataTable, sql);
			}
		}

		private void GenerateWhereClause()
		{
			// Every clause is reset, so filters from a previous call do not carry over.
			prolandwhere = tasksWhereClause = detailTaskWhereClause = detailTaskWhereClauseWithOutUtstyr = "";
			if (ProTownCode != null && ProTownCode.Count > 0)
			{
				string s = "";
				foreach (string pTown in ProTownCode)
				{
					// Each code becomes an OR term with quotes doubled and a null code treated as
					// empty; Substring(4) below strips the leading " or ". For ["A","B"]
					// prolandwhere gains " and (proland.protown_code = 'A' or proland.protown_code
					// = 'B') ".
					s += @" or proland.protown_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					prolandwhere += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (ProlandGroupCode != null && ProlandGroupCode.Count > 0)
			{
				string s = "";
				foreach (string pTown in ProlandGroupCode)
				{
					s += @" or proland.prolandgroup_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					prolandwhere += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (ProlandCode != null && ProlandCode.Count > 0)
			{
				string s = "";
				foreach (string pTown in ProlandCode)
				{
					s += @" or proland.proland_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					prolandwhere += @" and (" + s.Substring(4) + ") ";
				}
			}
			// The utstyr filters are kept apart in s2 because only the utstyr query can use them.
			string s2 = "";
			if (ObjectGroupCode != null && ObjectGroupCode.Count > 0)
			{
				string s = "";
				foreach (string pTown in ObjectGroupCode)
				{
					s += @" or utstyr.objgrp_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					s2 += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (ObjectGroupType != null && ObjectGroupType.Count > 0)
			{
				string s = "";
				foreach (string pTown in ObjectGroupType)
				{
					s += @" or utstyr.objgrp_type = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					s2 += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (prolandwhere.Length > 0)
			{
				// Substring(4) removes the leading " and" of the first group, so several groups
				// end up joined by AND.
				tasksWhereClause = prolandwhere.Substring(4);
				if (s2.Length > 0)
				{
					tasksWhereClause += s2;
				}
			}
			else if (s2.Length > 0)
			{
				tasksWhereClause = s2.Substring(4);
			}


			utstyrwhereExists = s2.Length > 0;
			if (prolandwhere.Length > 0)
			{
				if (utstyrwhereExists)
				{
					// Detail rows are filtered through an exists subquery because the detail query
					// joins neither proland nor utstyr.
					detailTaskWhereClause = "where exists (select 1 from proland inner join utstyr on proland.objectid = utstyr.parent_objid where utstyr.objid = t29jobb_spesifikasjon.objid " + prolandwhere + s2 + ") ";
				}
				else
				{
					detailTaskWhereClause = "where exists (select 1 from proland inner join utstyr on proland.objectid = utstyr.parent_objid where utstyr.objid = t29jobb_spesifikasjon.objid " + prolandwhere + ") ";
					// The second variant matches tasks whose objid is the proland row itself,
					// matching the second task query.
					detailTaskWhereClauseWithOutUtstyr = " where exists (select 1 from proland where proland.objectid = t29jobb_spesifikasjon.objid " + prolandwhere + ") ";
				}
			}
		}

		private void GenerateOrderBy()
		{
			orderByWithoutUtstyr = orderBy = orderByFields = "";
			// Each level picks the table that owns its column. For {1:"protown_code",
			// 2:"objgrp_code"} orderBy becomes "proland.protown_code, utstyr.objgrp_code",
			// orderByWithoutUtstyr "proland.protown_code", and orderByFields "protown_code,
			// objgrp_code, js_taskproc_code, jobbspes_k".
			for (int i = 1; i <= PostNrLevelCodes.Count; i++)
			{
				string tableName = "";
				switch (PostNrLevelCodes[i].ToString())
				{
					case "objgrp_code":
						tableName = "utstyr";
						break;
					case "objgrp_type":
						tableName = "utstyr";
						break;
					case "tasktype_code":
						tableName = "std_tasktype";
						break;
					default:
						tableName = "proland";
						break;
				}
				if (tableName != "utstyr")
				{
					orderByWithoutUtstyr += ", " + tableName + "." + PostNrLevelCodes[i].ToString();
				}
				orderBy += ", " + tableName + "." + PostNrLevelCodes[i].ToString();
				orderByFields += ", " + PostNrLevelCodes[i].ToString();
			}
			if (orderByWithoutUtstyr.Length > 0)
			{
				orderByWithoutUtstyr = orderByWithoutUtstyr.Substring(2);
			}
			if (orderBy.Length > 0)
			{
				orderBy = orderBy.Substring(2);
			}
			if (orderByFields.Length > 0)
			{
				// The same tie-breakers as in the SQL are appended; with no levels orderByFields
				// stays empty and DataView keeps the table order.
				orderByFields = orderByFields.Substring(2) + ", js_taskproc_code, jobbspes_k";
			}
		}

		public List<ParkTask> GetTasks()
		{
			// Sorting the DataView merges the rows appended by both task queries into one order.
			DataView dv = new DataView(_TaskDataTable);
			dv.Sort = orderByFields;
			return dv.ToTable().ToList<ParkTask>(DatabaseMappings.ParkTaskMapping());
		}

		public List<ParkTaskDetail> GetTaskDetails()
		{
			return _TaskDetailDataTable.ToList<ParkTaskDetail>(DatabaseMappings.ParkTaskDetailMapping());
		}

		public List<MatriseValue> GetMatriseValues()
		{
			// Reads every value row without filtering; the result is not reset by a fetch.
			string sql = "select taskproc_code, isyindex, value_text, " + NordeNia.gardetoDBC.gardetoNvl("std_text","description_no") + " std_text from std_taskproc_det_values";
			return NordeNia.HelpClasses.GetDataTable(sql).ToList<MatriseValue>(DatabaseMappings.MatriseMapping());
		}

		public List<ParkTask> ParkTasks
		{
			get
			{
				if (_ParkTasks == null)
				{
					// Cached until the next fetch sets the list back to null.
					_ParkTasks = GetTasks();
				}
				return _ParkTasks;
			}
		}

		public List<ParkTaskDetail> ParkTaskDetails
		{
			get
			{
				if (_ParkTaskDetails == null)
				{
					_ParkTaskDetails = GetTaskDetails();
				}
				return _ParkTaskDetails;
			}
		}

		public List<MatriseValue> MatriseValues
		{
			get
			{
				if (_MatriseValues == null)
				{
					_MatriseValues = GetMatriseValues();
				}
				return _MatriseValues;
			}
		}

		public ExportDatabaseHandler()
		{
			// Without an active connection the field stays null and ConnectionExists returns
			// false, yet the instance is still registered.
			if (cActiveConn.ActiveConn != null)
			{
				connection = cActiveConn.ActiveConn;
			}
			CurrentExportDataBaseHandler = this;
		}
	}
}
