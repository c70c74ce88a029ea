using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// List report: runs the query of the user report (brukersporringer, kategori USRREP,
	/// objvariant = report name) within the panel's criteria and hands the rows to the output the
	/// report wizard chose: Preview (a list window), Print, or Export to the path given (Excel, or
	/// text for the format "txt"). Parameters: name, header, output, export format, export path,
	/// criteria, sort/include list.
	/// </summary>
	public class cJTListReports : cDataListForm
	{
		public cJTListReports(cDBConn conn, object[] obj_param)
			: base(obj_param[1] == null ? "" : obj_param[1].ToString())
		{
			string s_repname = obj_param[0].ToString();
			string s_output = obj_param[2] == null ? "" : obj_param[2].ToString();
			string s_exportformat = obj_param[3] == null ? "" : obj_param[3].ToString();
			string s_exportpath = obj_param[4] == null ? "" : obj_param[4].ToString();
			try
			{
				string s_query = cDBQuery.Text(conn, "select sql_tekst from brukersporringer where kategori = 'USRREP' and objvariant = ?", s_repname);
				if (s_query.Length == 0)
				{
					throw new cDBException(cJTApplicationText.GetUserMessage("NOREPORTFOUND") + " " + s_repname);
				}
				List<object> values = new List<object>();
				string s_sql = AddPanWhere("select * from (" + s_query + ") q", false, "q", (ArrayList)obj_param[5], values);
				ShowRows(BuildTable(cDBQuery.Select(conn, s_sql, values.ToArray())));
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
				return;
			}

			if (s_output == "Export")
			{
				if (s_exportformat.ToLower() == "txt")
				{
					grid.ExportToText(s_exportpath);
				}
				else
				{
					grid.ExportToXls(s_exportpath);
				}
				cFunctions.StartExportedReport(s_exportpath);
				Dispose();
			}
			else if (s_output == "Print")
			{
				grid.ShowPrintPreview();
				Dispose();
			}
			else if (cStartData.ShowAllWindowsAsDialog == "J")
			{
				ShowDialog();
				Dispose();
			}
			else
			{
				Show();
			}
		}

		/// <summary>The table the report shows, made from the query's rows.</summary>
		protected virtual DataTable BuildTable(DataTable dt_rows)
		{
			return dt_rows;
		}
	}
}
