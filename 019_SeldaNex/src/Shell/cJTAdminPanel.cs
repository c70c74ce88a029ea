using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The explorer's Admin view: shows the form of the node chosen in the administration tree
    /// (users, groups, settings), saves it, and tells the explorer what changed through
    /// jtadminpanelchanged so the navigator's tree follows.
    /// </summary>
    public class cJTAdminPanel : XtraUserControl
    {
        private cDBConn activeconn;
        private cForm adminform;
        private cNodeType activenode;

        public event EventHandler jtadminpanelchanged;

        public cJTAdminPanel(cDBConn conn)
        {
            activeconn = conn;
            this.AutoScroll = true;
        }

        /// <summary>Shows the form of the node; no node empties the panel.</summary>
        public void UpdateFromTree(cNodeType jtnode)
        {
            if (adminform != null && !adminform.IsDisposed)
            {
                // The form left asks about its changes: Save saves them, Reset drops them, Cancel keeps
                // the form.
                string s_save = adminform.SaveChanges(true);
                if (s_save == "Cancel")
                {
                    return;
                }
                if (s_save == "Save")
                {
                    adminform.Save();
                }
                else if (s_save == "Reset")
                {
                    adminform.ClearDataSet();
                }
            }
            this.SuspendLayout();
            RemoveForm();
            activenode = jtnode;
            if (jtnode != null)
            {
                cForm new_form = cDetails.DetailType(activeconn, jtnode, "Get");
                if (new_form != null && !new_form.IsDisposed)
                {
                    adminform = new_form;
                    adminform.Dock = DockStyle.Fill;
                    adminform.jtformupdated += new EventHandler(adminform_jtformupdated);
                    this.Controls.Add(adminform);
                }
            }
            this.ResumeLayout();
        }

        private void RemoveForm()
        {
            if (adminform != null)
            {
                adminform.jtformupdated -= new EventHandler(adminform_jtformupdated);
                this.Controls.Remove(adminform);
                adminform.Dispose();
                adminform = null;
            }
        }

        public bool Save()
        {
            if (adminform == null || adminform.IsDisposed)
            {
                return false;
            }
            return adminform.Save();
        }

        /// <summary>
        /// A menu event of the explorer, as type or type_parameter: Save saves, Refresh shows the
        /// node again, Close leaves the form (asking to save changes).
        /// </summary>
        public void PerformEvent(string s_event)
        {
            try
            {
                string s_type = s_event ?? "";
                int n_pos = s_type.IndexOf("_");
                if (n_pos > 0)
                {
                    s_type = s_type.Substring(0, n_pos);
                }
                if (s_type == "Save")
                {
                    Save();
                }
                else if (s_type == "Refresh")
                {
                    cNodeType jtnode = activenode;
                    RemoveForm();
                    UpdateFromTree(jtnode);
                }
                else if (s_type == "Close")
                {
                    UpdateFromTree(null);
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        private void adminform_jtformupdated(object sender, EventArgs e)
        {
            if (jtadminpanelchanged != null && e is cJTEventArgs)
            {
                jtadminpanelchanged(this, e);
            }
        }
    }
}
