using System;
using System.Data;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Base of the program's detail grids. CreateNewRow adds a row to a detail list's table, as
    /// the NewRel event of a grid's bar does: the row belongs to the shown object through the
    /// field the list's select compares with the object ({objectid} or p_objectid_p), and gets
    /// the default values of the list's columns.
    /// </summary>
    public class cJTGridControl : GridControl
    {
        private const string ListMode = "DETAIL";

        /// <summary>
        /// Adds a row for object s_objid to table s_table of ds (list s_list of listledetekster
        /// DETAIL; s_cat, s_var and s_param, the panel's category and variant and the event's
        /// argument, choose nothing here), at i_index or, with -1, last. Gives "NewRowAdded",
        /// "NotAdded" when ds has no such table, or the database's error message.
        /// </summary>
        public static string CreateNewRow(cDBConn conn, ref DataSet ds, string s_objid, string s_table, string s_cat, string s_var,
            string s_list, string s_param, int i_index)
        {
            if (ds == null || String.IsNullOrEmpty(s_table) || !ds.Tables.Contains(s_table))
            {
                return "NotAdded";
            }
            DataTable dt = ds.Tables[s_table];
            DataRow dr = dt.NewRow();
            if (conn != null && !String.IsNullOrEmpty(s_list))
            {
                try
                {
                    DataTable dt_setup = cDBQuery.Select(conn, "select feltnavn, defaultvalue from listledetekster where listtype = ? and listnavn = ? order by indeks",
                        ListMode, s_list);
                    foreach (DataRow dr_setup in dt_setup.Rows)
                    {
                        string s_field = dr_setup["feltnavn"].ToString();
                        string s_default = dr_setup["defaultvalue"].ToString();
                        if (s_default.Length > 0 && dt.Columns.Contains(s_field))
                        {
                            dr[s_field] = s_default;
                        }
                    }
                    string s_list_in = s_list, s_listsql, s_objtab, s_acc;
                    cJTGetDataLists.GetListConfigData(conn, ListMode, ref s_list_in, out s_listsql, out s_objtab, out s_acc, null, "NewRow");
                    string s_key = ObjectKeyField(s_listsql);
                    if (s_key != null && s_objid != null && dt.Columns.Contains(s_key))
                    {
                        dr[s_key] = s_objid;
                    }
                }
                catch (cDBException exc)
                {
                    return exc.JTMessage;
                }
            }
            if (i_index >= 0 && i_index < dt.Rows.Count)
            {
                dt.Rows.InsertAt(dr, i_index);
            }
            else
            {
                dt.Rows.Add(dr);
            }
            return "NewRowAdded";
        }

        /// <summary>
        /// The field a list's select compares with the shown object: "x" of "x = {objectid}" or
        /// "t.x = p_objectid_p"; null when there is none.
        /// </summary>
        internal static string ObjectKeyField(string s_listsql)
        {
            if (String.IsNullOrEmpty(s_listsql))
            {
                return null;
            }
            Match m = Regex.Match(s_listsql, @"(\w+)\s*=\s*'?(\{objectid\}|p_objectid_p)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
