/*
 * Supplies the pick lists for the export filters: towns, proland groups, proland rows, object
 * groups and object group types. Each list is a DataTable of a code and a text, sorted by the text
 * column. ProLandValues and ObjectGroupTypes narrow their lists by codes already chosen, building
 * or-groups with single quotes doubled and null items treated as empty strings.
 */
using System;
using System.Collections.Generic;
using JTDBConn;
using System.Data;
using NordeNia;

namespace NS3459Export.Database
{
	public class ListOfValuesHandler
	{
		private cDBConn connection = null;

		public bool ConnectionExists
		{
			get
			{
				return connection != null;
			}
		}
		public DataTable ProTownValues()
		{
			return HelpClasses.GetDataTable("select protown_code, name from protown order by 2");
		}

		public DataTable ProLandGroupValues()
		{
			return HelpClasses.GetDataTable("select prolandgroup_code, group_name_no from prolandgroup order by 2");
		}

		/// <summary>
		/// Towns and groups combine with and. For example, towns {"A"} and groups {"G"} give " and
		/// ( proland.protown_code = 'A')  and ( proland.prolandgroup_code = 'G') ". Substring(5)
		/// then drops the leading " and " so the text can follow "where". Null or empty lists leave
		/// that group out.
		/// </summary>
		public DataTable ProLandValues(List<string> prolandGroups, List<string> proTowns)
		{
			string where = "";
			if (proTowns != null && proTowns.Count > 0)
			{
				string s = "";
				foreach (string pTown in proTowns)
				{
					s += @" or proland.protown_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					where += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (prolandGroups != null && prolandGroups.Count > 0)
			{
				string s = "";
				foreach (string pTown in prolandGroups)
				{
					s += @" or proland.prolandgroup_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s.Length > 0)
				{
					where += @" and (" + s.Substring(4) + ") ";
				}
			}
			if (where.Length > 0)
			{
				return HelpClasses.GetDataTable("select proland_code, description from proland where " + where.Substring(5) + " order by 2");
			}
			return HelpClasses.GetDataTable("select proland_code, description from proland order by 2");
		}

		public DataTable ObjectGroupValues()
		{
			return HelpClasses.GetDataTable("select objgrp_code, description_no from objgrp order by 2");
		}

		/// <summary>
		/// Here the or-group follows "where" directly, so removing the leading " or" with
		/// Substring(4) is enough. A null or empty list returns every type.
		/// </summary>
		public DataTable ObjectGroupTypes(List<string> objectGroups)
		{
			string s = "";
			if (objectGroups != null && objectGroups.Count > 0)
			{
				string s1 = "";
				foreach (string pTown in objectGroups)
				{
					s1 += @" or objgrp_code = '" + (pTown ?? "").Replace("'", "''") + "'";
				}
				if (s1.Length > 0)
				{
					s = s1.Substring(4);
				}
			}
			if (s.Length > 0)
			{
				return HelpClasses.GetDataTable("select objgrp_type, description_no from objgrptype where " + s  + " order by 2");
			}
			return HelpClasses.GetDataTable("select objgrp_type, description_no from objgrptype order by 2");
		}

		/// <summary>
		/// connection only records whether an active connection existed at construction; the
		/// queries go through HelpClasses.
		/// </summary>
		public ListOfValuesHandler()
		{
			if (cActiveConn.ActiveConn != null)
			{
				connection = cActiveConn.ActiveConn;
			}
		}
	}
}
