/*
 * Loads the rows of a configured list once into a DataTable and shows them, then narrows them as
 * the user types. Every change of the search box rebuilds a DataView row filter over all columns
 * and shows a copy of the matching rows. The table is filled in the constructor, and the filter
 * handler works on that same table.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
	/// <summary>
	/// Search window of a configured list: the rows of the list s_listname of the list type
	/// s_listtype (listledetekster), narrowed to those where any column contains the text typed
	/// in the search field.
	/// </summary>
	public class cJTOpportunitySearch : cDataListForm
	{
		private TextEdit txt_search = new TextEdit();
		private DataTable dt_rows;

		public cJTOpportunitySearch(cDBConn conn, string s_listname, string s_listtype, string s_nodetype)
			: base(cJTApplicationText.GetJTText("OpportunitySearch"))
		{
			txt_search.Dock = DockStyle.Top;
			txt_search.TextChanged += new EventHandler(txt_search_TextChanged);
			Controls.Add(txt_search);
			try
			{
				string s_list = s_listname, s_listsql, s_objtab, s_acc;
				// Reads the list's SQL and object table for the list type; s_list is passed by
				// ref, so the call may replace the name.
				cJTGetDataLists.GetListConfigData(conn, s_listtype, ref s_list, out s_listsql, out s_objtab, out s_acc, null, "Search");
				// With no configured SQL the whole object table is read: "select * from " followed
				// by s_objtab.
				if (s_listsql.Length == 0)
				{
					s_listsql = "select * from " + s_objtab;
				}
				dt_rows = new DataTable("search");
				// GetDataTable reports success with the text "OK". Any other text is raised as a
				// cDBException carrying that text, so it is shown to the user and the window is
				// disposed.
				string s_ret = conn.GetDataTable(ref dt_rows, s_listsql);
				if (s_ret != "OK")
				{
					throw new cDBException(s_ret);
				}
				ShowRows(dt_rows);
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
				Dispose();
			}
		}

		private void txt_search_TextChanged(object sender, EventArgs e)
		{
			// Escapes the text for a RowFilter literal: a quote is doubled, and [, * and % are put
			// in brackets so LIKE matches them literally. Typing 50% gives 50[%].
			string s_text = txt_search.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
			StringBuilder sb_filter = new StringBuilder();
			if (s_text.Length > 0)
			{
				foreach (DataColumn dc in dt_rows.Columns)
				{
					// Every column, converted to a string, is tested with LIKE, and the tests are
					// joined with "or", so a row matches when any column contains the text. Empty
					// text leaves the filter empty and all rows show.
					sb_filter.Append(sb_filter.Length > 0 ? " or " : "");
					sb_filter.Append("convert([" + dc.ColumnName.Replace("]", "\\]") + "], 'System.String') like '%" + s_text + "%'");
				}
			}
			dt_rows.DefaultView.RowFilter = sb_filter.ToString();
			// ToTable copies the filtered rows into a new table, so dt_rows keeps all its rows for
			// the next filter.
			ShowRows(dt_rows.DefaultView.ToTable());
		}
	}
}
