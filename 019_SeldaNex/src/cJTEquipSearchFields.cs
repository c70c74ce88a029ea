using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The equipment code fields (k1, k2 ... one per code level) of a search panel, shown either
    /// as the panel's own text fields ("text") or as lists where several codes can be checked
    /// ("checked"). A checked list sits over its text field and writes the checked codes, joined
    /// with commas, into it, so the panel's query reads the same field in both modes. SetCombos
    /// fills the lists with the codes the equipment of the category has on each level.
    /// </summary>
    public class cJTEquipSearchFields
    {
        private cDBConn activeconn;
        private ArrayList al_textfields = new ArrayList();
        private ArrayList al_checkfields = new ArrayList();
        private string s_fieldstype = "text";

        public cJTEquipSearchFields(cDBConn conn, cDetPanel detpanel, string s_category)
        {
            activeconn = conn;
            for (int i = 1; i <= cStartData.NoOfEquipLevels; i++)
            {
                Control[] found = detpanel.Controls.Find("k" + i.ToString(), true);
                if (found.Length > 0 && found[0] is BaseEdit)
                {
                    BaseEdit txb = (BaseEdit)found[0];
                    CheckedComboBoxEdit chk = new CheckedComboBoxEdit();
                    chk.Name = txb.Name + "_CHECKED";
                    chk.Bounds = txb.Bounds;
                    chk.Visible = false;
                    chk.Tag = txb;
                    chk.EditValueChanged += new EventHandler(chk_EditValueChanged);
                    txb.Parent.Controls.Add(chk);
                    al_textfields.Add(txb);
                    al_checkfields.Add(chk);
                }
            }
        }

        /// <summary>
        /// "text" or "checked": the kind of fields shown now.
        /// </summary>
        public string EquipFieldsType
        {
            get { return s_fieldstype; }
        }

        public void SwitchToCheckedFields()
        {
            ShowFields(true);
        }

        public void SwitchToTextFields()
        {
            ShowFields(false);
        }

        private void ShowFields(bool b_checked)
        {
            for (int i = 0; i < al_textfields.Count; i++)
            {
                ((Control)al_textfields[i]).Visible = !b_checked;
                ((Control)al_checkfields[i]).Visible = b_checked;
            }
            s_fieldstype = b_checked ? "checked" : "text";
        }

        /// <summary>
        /// Fills each list with the distinct codes on its level of the category's equipment table.
        /// </summary>
        public void SetCombos(string s_category)
        {
            try
            {
                string s_table = cDBQuery.Text(activeconn, "select objekttabell from objektkonfig where kategori = ?", s_category);
                if (s_table.Length == 0)
                {
                    return;
                }
                foreach (CheckedComboBoxEdit chk in al_checkfields)
                {
                    string s_field = ((Control)chk.Tag).Name;
                    DataTable dt = cDBQuery.Select(activeconn, "select distinct " + s_field + " from " + s_table +
                        " where " + s_field + " is not null order by 1");
                    chk.Properties.Items.Clear();
                    foreach (DataRow dr in dt.Rows)
                    {
                        chk.Properties.Items.Add(dr[0].ToString());
                    }
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }

        private void chk_EditValueChanged(object sender, EventArgs e)
        {
            CheckedComboBoxEdit chk = (CheckedComboBoxEdit)sender;
            string s_value = chk.EditValue == null ? "" : chk.EditValue.ToString().Replace(" ", "");
            ((BaseEdit)chk.Tag).EditValue = s_value.Length > 0 ? (object)s_value : null;
        }
    }
}
