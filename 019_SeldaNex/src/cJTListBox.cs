using System.Data;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;

namespace SeldaNex
{
    /// <summary>
    /// List box of a detail panel (LISTEBOX), filled from the field's list-of-values SQL: the
    /// first column is the value, the second (when there is one) the text shown.
    /// </summary>
    public class cJTListBox : ListBox
    {
        public cJTListBox(cDBConn conn, string s_sql)
        {
            if (conn == null || string.IsNullOrEmpty(s_sql))
                return;
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSet(ref ds, "lov", s_sql);
            if (s_ret != "OK")
            {
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            DataTable dt = ds.Tables["lov"];
            this.ValueMember = dt.Columns[0].ColumnName;
            this.DisplayMember = dt.Columns.Count > 1 ? dt.Columns[1].ColumnName : dt.Columns[0].ColumnName;
            this.DataSource = dt;
        }
    }
}
