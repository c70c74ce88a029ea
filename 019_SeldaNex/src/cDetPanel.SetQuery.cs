using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    public partial class cDetPanel
    {
        /// <summary>
        /// Puts the criteria of a saved query (the list BuildQuery makes) back into the panel's
        /// fields: each criterion goes to the field with the same table and field name; a check
        /// box is ticked when its criterion holds the checked value. With b_clear the fields are
        /// emptied first.
        /// </summary>
        public void SetQuery(ArrayList qrylist, bool b_clear)
        {
            if (b_clear)
            {
                ClearControlValues();
            }
            if (qrylist == null)
            {
                return;
            }
            ArrayList[] a_lists = new ArrayList[] { a_txb_tags, a_memoedits, a_specialcomboboxes, a_mruedits, a_dateedits,
                a_lookupedits, a_checkedcomboboxes, a_buttonedits, a_checkedits };
            foreach (cObject.PanQuery panqry in qrylist)
            {
                foreach (ArrayList a_list in a_lists)
                {
                    foreach (Control ctl in a_list)
                    {
                        cControl tags = ctl.Tag as cControl;
                        if (tags == null || tags.FieldName != panqry.fieldname
                            || (panqry.tablename != null && tags.FieldTable != null && tags.FieldTable.ToLower() != panqry.tablename.ToLower()))
                        {
                            continue;
                        }
                        if (ctl is CheckEdit)
                        {
                            CheckEdit chk = (CheckEdit)ctl;
                            chk.Checked = chk.Properties.ValueChecked != null && chk.Properties.ValueChecked.ToString() == panqry.fieldvalue;
                        }
                        else if (ctl is BaseEdit)
                        {
                            ((BaseEdit)ctl).EditValue = panqry.fieldvalue;
                        }
                    }
                }
            }
        }
    }
}
