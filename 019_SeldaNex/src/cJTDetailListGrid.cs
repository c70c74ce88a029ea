using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// List of a LISTGRID field of a detail panel: the objects of the list type (s_listtype)
    /// that belong to the shown object, found as the explorer finds a node's list (event
    /// ShowList_ and the list type). The grid puts itself into the host control. A new focused
    /// row raises jtgridrowchanged; a new object shown raises jtdetaillistviewupdated.
    /// </summary>
    public class cJTDetailListGrid : cJTListGrid
    {
        private string s_listcategory;
        private string s_fieldname;
        private cObject dataobject;

        public event EventHandler jtdetaillistviewupdated;
        public event EventHandler jtgridrowchanged;

        public cJTDetailListGrid(cDBConn conn, ref cObject dbval_object, string s_table, string s_field, string s_objid,
            string s_category, string s_variant, string s_listtype, bool b_readonly, int i_width, ref XtraUserControl host)
            : base(conn)
        {
            dataobject = dbval_object;
            s_fieldname = s_field;
            s_listcategory = s_listtype;
            this.ShownInDetPanel = true;
            this.Dock = DockStyle.Fill;
            if (i_width > 0 && host.Width < i_width)
            {
                host.Width = i_width;
            }
            host.Controls.Add(this);
            if (!String.IsNullOrEmpty(s_objid))
            {
                UpdateData(s_objid);
            }
        }

        /// <summary>The focused row's object.</summary>
        public cNodeType GetActiveListNode()
        {
            return CurrentNewNode;
        }

        /// <summary>Shows the list of another object.</summary>
        public void UpdateData(string s_objid)
        {
            cNodeType node = new cNodeType();
            node.NodeCode = s_objid;
            node.ObjectCategory = s_listcategory;
            node.NodeType = "OBJFOLDERS";
            node.NodeEvent = "ShowList_" + s_listcategory;
            UpdateFromNode(node, true, false);
            if (jtdetaillistviewupdated != null)
            {
                jtdetaillistviewupdated(this, new cJTEventArgs("ListUpdated", node));
            }
        }

        protected override void grid_view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            base.grid_view_FocusedRowChanged(sender, e);
            if (jtgridrowchanged != null)
            {
                jtgridrowchanged(this, new cJTEventArgs("RowChanged", GetActiveListNode()));
            }
        }
    }
}
