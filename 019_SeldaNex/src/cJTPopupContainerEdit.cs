using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JTDBConn;
using JTUserMessage;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Special combo box of a detail panel (SPECIALCOMBOBOX): drops down a checked list of the
    /// values the field's list-of-values SQL gives (first column the code, second the text, when
    /// there is one). The field's value is the checked codes joined with commas; opening the list
    /// checks the codes the value already holds.
    /// </summary>
    public class cJTPopupContainerEdit : PopupContainerEdit
    {
        private CheckedListBox lst_values;

        public cJTPopupContainerEdit(cDBConn conn, cControl controltags)
        {
            this.Tag = controltags;
            PopupContainerControl popup = new PopupContainerControl();
            popup.Size = new System.Drawing.Size(250, 200);
            lst_values = new CheckedListBox();
            lst_values.CheckOnClick = true;
            lst_values.Dock = DockStyle.Fill;
            popup.Controls.Add(lst_values);
            this.Properties.PopupControl = popup;
            this.Properties.Popup += new EventHandler(Properties_Popup);
            this.Properties.QueryResultValue += new QueryResultValueEventHandler(Properties_QueryResultValue);
            FillValues(conn, controltags != null ? controltags.ControlLOV : null);
        }

        private void FillValues(cDBConn conn, string s_sql)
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
            lst_values.DisplayMember = "Text";
            foreach (DataRow dr in ds.Tables["lov"].Rows)
            {
                lst_values.Items.Add(new LOVItem(dr[0].ToString(), dr.Table.Columns.Count > 1 ? dr[1].ToString() : dr[0].ToString()));
            }
        }

        private void Properties_Popup(object sender, EventArgs e)
        {
            string s_value = "," + (EditValue == null ? "" : EditValue.ToString()) + ",";
            for (int i = 0; i < lst_values.Items.Count; i++)
            {
                lst_values.SetItemChecked(i, s_value.IndexOf("," + ((LOVItem)lst_values.Items[i]).Code + ",") > -1);
            }
        }

        private void Properties_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            foreach (LOVItem item in lst_values.CheckedItems)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(item.Code);
            }
            e.Value = sb.Length > 0 ? (object)sb.ToString() : null;
        }

        /// <summary>
        /// A field the user must fill in.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Sets the field's tool tip, or removes it when b_show is false.
        /// </summary>
        public void ToolTipTxt(string s_tooltip, bool b_show)
        {
            this.ToolTip = b_show ? s_tooltip : null;
        }

        /// <summary>
        /// "OK", or the message that the mandatory field is empty.
        /// </summary>
        public string Validate()
        {
            if (Mandatory && (EditValue == null || EditValue == DBNull.Value || EditValue.ToString().Length == 0))
            {
                cControl tags = this.Tag as cControl;
                return cJTApplicationText.GetUserMessage("NOVALUEINFIELD") + " " + (tags != null ? tags.FieldCaption : this.Name);
            }
            return "OK";
        }

        private class LOVItem
        {
            public LOVItem(string s_code, string s_text) { Code = s_code; Text = s_text; }
            public string Code { get; private set; }
            public string Text { get; private set; }
            public override string ToString() { return Text; }
        }
    }
}
