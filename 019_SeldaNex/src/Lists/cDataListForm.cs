using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Window that shows the rows of one query in a grid; the list windows (time list, resource
	/// use and plan, list reports, searches) build on it.
	/// </summary>
	public class cDataListForm : XtraForm
	{
		protected GridControl grid = new GridControl();

		public cDataListForm(string s_title)
		{
			Text = s_title;
			Width = 900;
			Height = 600;
			StartPosition = FormStartPosition.CenterScreen;
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);
		}

		public DataTable Rows
		{
			get { return grid.DataSource as DataTable; }
		}

		protected void ShowRows(DataTable dt)
		{
			grid.DataSource = dt;
		}

		/// <summary>
		/// Adds each panel criterion with a value (cObject.PanQuery) as "alias.column = ?" to the
		/// query, its value in values; b_where tells whether the query has its where clause already.
		/// </summary>
		public static string AddPanWhere(string s_sql, bool b_where, string s_alias, ArrayList a_where, List<object> values)
		{
			if (a_where == null)
			{
				return s_sql;
			}
			foreach (object o in a_where)
			{
				if (!(o is cObject.PanQuery))
				{
					continue;
				}
				cObject.PanQuery p = (cObject.PanQuery)o;
				if (string.IsNullOrEmpty(p.fieldvalue) || !IsIdentifier(p.fieldname))
				{
					continue;
				}
				s_sql += (b_where ? " and " : " where ") + s_alias + "." + p.fieldname + " = ?";
				values.Add(p.fieldvalue);
				b_where = true;
			}
			return s_sql;
		}

		private static bool IsIdentifier(string s_name)
		{
			if (string.IsNullOrEmpty(s_name))
			{
				return false;
			}
			foreach (char c in s_name)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
				{
					return false;
				}
			}
			return true;
		}
	}
}
