using System;
using System.Data;
using DevExpress.XtraEditors;
using JTDBConn;

namespace SeldaNex
{
    /// <summary>
    /// Text field that also offers earlier values to pick from: the first column of a select.
    /// The select may hold an {objectid} tag, filled by UpdateData. With DynamicUpdate the
    /// values are read again on every UpdateData, otherwise only when the select changes.
    /// </summary>
    public class cJTMRUEdit : MRUEdit
    {
        protected cDBConn activeconn;
        private string s_lovsql;
        private string s_loadedsql;

        public cJTMRUEdit(cDBConn conn, string s_sql) : this(conn, s_sql, false)
        {
        }

        /// <summary>
        /// With b_loadnow the values are read at once; otherwise when the field is first updated.
        /// </summary>
        public cJTMRUEdit(cDBConn conn, string s_sql, bool b_loadnow)
        {
            activeconn = conn;
            s_lovsql = s_sql;
            if (b_loadnow)
            {
                LoadItems(s_sql);
            }
        }

        public bool DynamicUpdate { get; set; }

        /// <summary>
        /// A field the user must fill in.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// "OK", or the message that the mandatory field is empty.
        /// </summary>
        public string Validate()
        {
            return cJTButtonEdit.CheckMandatory(this, Mandatory);
        }

        /// <summary>
        /// Reads the values with {objectid} in the field's select replaced by s_objectid.
        /// </summary>
        public void UpdateData(string s_objectid)
        {
            UpdateData(s_objectid, s_lovsql);
        }

        /// <summary>
        /// Takes s_sql as the field's select and reads the values, with {objectid} replaced by
        /// s_objectid.
        /// </summary>
        public void UpdateData(string s_objectid, string s_sql)
        {
            s_lovsql = s_sql;
            if (s_sql == null)
            {
                return;
            }
            string s_value = (s_objectid ?? "").Replace("'", "''");
            LoadItems(System.Text.RegularExpressions.Regex.Replace(s_sql, System.Text.RegularExpressions.Regex.Escape("{objectid}"),
                s_value.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }

        private void LoadItems(string s_sql)
        {
            if (activeconn == null || String.IsNullOrEmpty(s_sql) || (s_sql == s_loadedsql && !DynamicUpdate))
            {
                return;
            }
            DataSet ds_list = new DataSet();
            string s_ret = activeconn.GetDataSet(ref ds_list, "MRU", s_sql);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            DataRowCollection rows = ds_list.Tables["MRU"].Rows;
            object[] values = new object[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                values[i] = rows[i][0].ToString();
            }
            this.Properties.Items.Clear();
            this.Properties.Items.AddRange(values);
            s_loadedsql = s_sql;
        }
    }
}
