using System;
using System.Data;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Drop-down list of a detail panel or dialog, filled from a select. The first column is the
    /// stored value; the last of the first three columns is shown (for example "kode,
    /// beskrivelse, kode || ' - ' || beskrivelse visning" shows the third). The select may hold
    /// {COLUMN} tags, filled from the shown object's row by UpdateData(DataSet), and an
    /// {objectid} tag, filled by UpdateData(string). jtcombochanged is raised when the chosen
    /// value changes.
    /// </summary>
    public class cJTLookUpEdit : LookUpEdit
    {
        protected cDBConn activeconn;
        private string s_lovsql;
        private string s_tablename;
        private string s_loadedsql;

        public event EventHandler jtcombochanged;

        public cJTLookUpEdit(cDBConn conn, string s_sql) : this(conn, s_sql, null, null)
        {
        }

        /// <summary>
        /// s_caption is the field's prompt; ds_object the shown object, whose row fills the
        /// select's {COLUMN} tags.
        /// </summary>
        public cJTLookUpEdit(cDBConn conn, string s_sql, string s_caption, DataSet ds_object)
        {
            activeconn = conn;
            s_lovsql = s_sql;
            this.Properties.NullText = "";
            if (!String.IsNullOrEmpty(s_caption))
            {
                this.ToolTip = s_caption;
            }
            this.EditValueChanged += new EventHandler(cJTLookUpEdit_EditValueChanged);
            UpdateData(ds_object);
        }

        /// <summary>
        /// A lookup for a configured field: its select is the field's list of values
        /// (ControlLOV), filled from the field's table (FieldTable) in the shown object.
        /// </summary>
        public cJTLookUpEdit(cDBConn conn, cControl controltags, string s_caption, DataSet ds_object)
            : this(conn, controltags.ControlLOV, s_caption, null)
        {
            this.Tag = controltags;
            s_tablename = controltags.FieldTable;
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
        /// Loads the list again with the {COLUMN} tags filled from the shown object's row.
        /// </summary>
        public void UpdateData(DataSet ds_object)
        {
            UpdateData(ds_object, null);
        }

        /// <summary>
        /// As UpdateData(DataSet); s_formmode is the form's mode (null in a search form).
        /// </summary>
        public void UpdateData(DataSet ds_object, string s_formmode)
        {
            string s_table = s_tablename;
            if (String.IsNullOrEmpty(s_table) && ds_object != null && ds_object.Tables.Count > 0)
            {
                s_table = ds_object.Tables[0].TableName;
            }
            LoadList(cFunctions.DecodeSQL(ds_object, s_lovsql, s_table));
        }

        /// <summary>
        /// Loads the list again with the {COLUMN} tags filled from one row (e.g. a tree node's).
        /// </summary>
        public void UpdateData(DataRow dr_object)
        {
            DataTable dt = dr_object.Table.Clone();
            dt.ImportRow(dr_object);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            LoadList(cFunctions.DecodeSQL(ds, s_lovsql, dt.TableName));
        }

        /// <summary>
        /// Loads the list again with {objectid} in the select replaced by s_objectid.
        /// </summary>
        public void UpdateData(string s_objectid)
        {
            if (s_lovsql == null)
            {
                return;
            }
            string s_value = (s_objectid ?? "").Replace("'", "''");
            LoadList(System.Text.RegularExpressions.Regex.Replace(s_lovsql, System.Text.RegularExpressions.Regex.Escape("{objectid}"),
                s_value.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// As UpdateData(string) for the object s_objectid; with b_clear the value chosen before
        /// is taken away, since it belongs to the list of another object. s_formmode is the
        /// form's mode.
        /// </summary>
        public void UpdateData(string s_objectid, string s_formmode, bool b_clear)
        {
            UpdateData(s_objectid);
            if (b_clear)
            {
                this.EditValue = null;
            }
        }

        /// <summary>
        /// Takes a new select for the list and loads it.
        /// </summary>
        public void UpdateDataFromSQL(string s_sql)
        {
            s_lovsql = s_sql;
            LoadList(s_sql);
        }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }

        /// <summary>
        /// Runs the select unless it is the one loaded last, or still holds unfilled tags. A column
        /// named with "_lang" (beskrivelse_lang) is the one of the user's language.
        /// </summary>
        private void LoadList(string s_sql)
        {
            if (s_sql != null)
                s_sql = s_sql.Replace("_lang", "_" + cStartData.LangSuffix);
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
            int i_cols = dt_list.Columns.Count;
            this.Properties.Columns.Clear();
            this.Properties.DataSource = dt_list;
            this.Properties.ValueMember = dt_list.Columns[0].ColumnName;
            this.Properties.DisplayMember = dt_list.Columns[Math.Min(i_cols, 3) - 1].ColumnName;
            this.Properties.PopulateColumns();
            s_loadedsql = s_sql;
        }

        private void cJTLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (jtcombochanged != null)
            {
                jtcombochanged(this, e);
            }
        }
    }
}
