using System;
using System.Data;
using JTDBConn;

namespace SeldaNex
{
	/// <summary>
	/// Pivot-table report: as the list report, but the query's rows are turned into a cross
	/// table: the values of the first column down, those of the second across, and the third
	/// column summed in the cells. A query of fewer than three columns is shown as a list.
	/// </summary>
	public class cJTPivotGridReports : cJTListReports
	{
		public cJTPivotGridReports(cDBConn conn, object[] obj_param)
			: base(conn, obj_param)
		{
		}

		protected override DataTable BuildTable(DataTable dt_rows)
		{
			if (dt_rows.Columns.Count < 3)
			{
				return dt_rows;
			}
			DataTable dt_pivot = new DataTable(dt_rows.TableName);
			dt_pivot.Columns.Add(dt_rows.Columns[0].ColumnName, typeof(string));
			foreach (DataRow dr in dt_rows.Rows)
			{
				string s_col = dr[1] == DBNull.Value ? "" : dr[1].ToString();
				if (!dt_pivot.Columns.Contains(s_col))
				{
					dt_pivot.Columns.Add(s_col, typeof(decimal));
				}
			}
			foreach (DataRow dr in dt_rows.Rows)
			{
				string s_row = dr[0] == DBNull.Value ? "" : dr[0].ToString();
				string s_col = dr[1] == DBNull.Value ? "" : dr[1].ToString();
				DataRow[] found = dt_pivot.Select(dt_pivot.Columns[0].ColumnName.Replace("]", "\\]").Insert(0, "[") + "] = '" + s_row.Replace("'", "''") + "'");
				DataRow dr_pivot = found.Length > 0 ? found[0] : dt_pivot.Rows.Add(s_row);
				decimal d_sum = dr_pivot[s_col] == DBNull.Value ? 0 : (decimal)dr_pivot[s_col];
				if (dr[2] != DBNull.Value)
				{
					d_sum += Convert.ToDecimal(dr[2]);
				}
				dr_pivot[s_col] = d_sum;
			}
			return dt_pivot;
		}
	}
}
