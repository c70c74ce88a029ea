using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Cell editor of a formatted text (TEKST_FORMATTED) row or column: the button opens the
    /// text in the rich text editor, and the edited text becomes the cell's value when the
    /// editor is closed with OK. A read-only editor shows the text without taking it back.
    /// </summary>
    public class cJTRepositoryItemButtonEdit : RepositoryItemButtonEdit
    {
        protected cDBConn activeconn;
        private cControl c_control;

        public cJTRepositoryItemButtonEdit(cDBConn conn, cControl ctl)
        {
            activeconn = conn;
            c_control = ctl;
            this.Tag = ctl;
            this.ButtonClick += new ButtonPressedEventHandler(cJTRepositoryItemButtonEdit_ButtonClick);
        }

        private void cJTRepositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;
            string s_text = edit == null || edit.EditValue == null ? "" : edit.EditValue.ToString();
            using (cJTRTFEditor frm = new cJTRTFEditor(sender, activeconn, null, c_control == null ? null : c_control.FieldTable,
                c_control == null ? null : c_control.FieldName, s_text))
            {
                if (frm.ShowDialog() == DialogResult.OK && !this.ReadOnly && edit != null)
                {
                    edit.EditValue = frm.RTFEditText;
                }
            }
        }
    }
}
