using System;
using System.Data;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Drop-down list of a detail panel where several values can be checked; the checked values
    /// are stored joined by the separator. The list comes from the field's list of values
    /// (ControlLOV), a select whose {COLUMN} tags are filled from the shown object's row: the
    /// first column is the stored value, the last of the first three is shown.
    /// </summary>
    public class cJTCheckedComboBoxEdit : CheckedComboBoxEdit
    {
        protected cDBConn activeconn;
        private string s_lovsql;
        private string s_tablename;
        private string s_loadedsql;

        public cJTCheckedComboBoxEdit(cDBConn conn, cControl controltags, string s_caption, DataSet ds_object)
            : this(conn, controltags, s_caption, null, ds_object, null)
        {
        }

        /// <summary>
        /// s_sql, when given, is used instead of the field's list of values, and s_table instead
        /// of the field's table.
        /// </summary>
        public cJTCheckedComboBoxEdit(cDBConn conn, cControl controltags, string s_caption, string s_sql, DataSet ds_object, string s_table)
        {
            activeconn = conn;
            this.Tag = controltags;
            s_lovsql = s_sql ?? (controltags == null ? null : controltags.ControlLOV);
            s_tablename = s_table ?? (controltags == null ? null : controltags.FieldTable);
            if (!String.IsNullOrEmpty(s_caption))
            {
                this.ToolTip = s_caption;
            }
            UpdateData(ds_object);
        }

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
        /// Loads the list again with the {COLUMN} tags filled from the shown object's row; a
        /// select that still holds tags is not run.
        /// </summary>
        public void UpdateData(DataSet ds_object)
        {
            string s_sql = cFunctions.DecodeSQL(ds_object, s_lovsql, s_tablename);
            if (activeconn == null || String.IsNullOrEmpty(s_sql) || s_sql == s_loadedsql || s_sql.IndexOf('{') > -1)
            {
                return;
            }
            DataSet ds_list = new DataSet();
            string s_ret = activeconn.GetDataSet(ref ds_list, "LOV", s_sql);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            DataTable dt_list = ds_list.Tables["LOV"];
            this.Properties.DataSource = dt_list;
            this.Properties.ValueMember = dt_list.Columns[0].ColumnName;
            this.Properties.DisplayMember = dt_list.Columns[Math.Min(dt_list.Columns.Count, 3) - 1].ColumnName;
            s_loadedsql = s_sql;
        }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }
    }
}
