using System;
using System.Collections;
using System.Data;
using DevExpress.XtraEditors.Repository;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Drop-down editor of a grid column or vertical-grid row whose values come from a select:
    /// the column's lovsql (cControl.ControlLOV), with {COLUMN} tags of the shown object left
    /// out. The first column of the select is the stored value; the last of the first three is
    /// shown. Lists are kept by their select for the session, so many columns with the same list
    /// ask the database once; with Dynamic set, PopulateCombo reads the list again.
    /// </summary>
    public class cJTRepositoryItemLookUpEditor : RepositoryItemLookUpEdit
    {
        private static readonly Hashtable ht_lists = new Hashtable();

        protected cDBConn activeconn;
        private cControl c_control;

        /// <summary>
        /// s_grid is the list the column belongs to, s_caption the column's caption (the list's
        /// hint), i_width the width of the drop-down and ctl the column's setup.
        /// </summary>
        public cJTRepositoryItemLookUpEditor(cDBConn conn, string s_grid, string s_caption, int i_width, cControl ctl)
        {
            activeconn = conn;
            c_control = ctl;
            this.Tag = ctl;
            this.NullText = "";
            this.PopupWidth = i_width;
            this.Name = s_grid + "_" + (ctl != null ? ctl.FieldName : "");
            if (ctl != null && !String.IsNullOrEmpty(ctl.ControlLOV) && ctl.ControlLOV.IndexOf('{') == -1)
            {
                PopulateCombo(ctl.ControlLOV, true);
            }
        }

        /// <summary>When set, PopulateCombo reads the list from the database even if it is kept.</summary>
        public bool Dynamic { get; set; }

        /// <summary>
        /// Fills the list by name (a list type such as STDLOV_ECOREP_BLD, read with the column's
        /// lovsql) or, if the text is a select, by that select.
        /// </summary>
        public void PopulateCombo(string s_lov)
        {
            bool b_sql = s_lov != null && s_lov.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase);
            PopulateCombo(s_lov, b_sql);
        }

        /// <summary>
        /// Fills the list; b_sql tells that s_lov is the select itself rather than the list's name.
        /// </summary>
        public void PopulateCombo(string s_lov, bool b_sql)
        {
            if (String.IsNullOrEmpty(s_lov))
            {
                return;
            }
            string s_sql = b_sql ? s_lov : (c_control != null ? c_control.ControlLOV : null);
            if (String.IsNullOrEmpty(s_sql) || activeconn == null)
            {
                return;
            }
            string s_key = s_sql;
            DataTable dt_list = Dynamic ? null : (DataTable)ht_lists[s_key];
            if (dt_list == null)
            {
                DataSet ds_list = new DataSet();
                string s_ret = activeconn.GetDataSet(ref ds_list, "LOV", s_sql);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                dt_list = ds_list.Tables["LOV"];
                lock (ht_lists)
                {
                    ht_lists[s_key] = dt_list;
                }
            }
            int i_cols = dt_list.Columns.Count;
            this.Columns.Clear();
            this.DataSource = dt_list;
            this.ValueMember = dt_list.Columns[0].ColumnName;
            this.DisplayMember = dt_list.Columns[Math.Min(i_cols, 3) - 1].ColumnName;
            this.PopulateColumns();
        }
    }
}
