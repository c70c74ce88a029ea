using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The dialog and status parts of the ribbon windows: dialogs (EDITOR, LOV, LOVSTD) get OK and
    /// Cancel; OK raises jtdialogenter (the window saves or keeps its choice and closes with OK),
    /// Cancel closes the window with Cancel. UpdateRibbonToolbar shows what the window works on,
    /// AddListReport fills a list report window (LISTREP) from a saved user query, and the status
    /// bar (made when first used) holds a text and the saved icon.
    /// </summary>
    public partial class cJTRibbonFormWindow
    {
        private static readonly string[] DialogKeys = { "EDITOR", "LOV", "LOVSTD" };

        public event EventHandler jtdialogenter;

        private cJTRibbonStatusBar win_statusbar;
        private BarStaticItem bsi_statustext;
        private BarStaticItem bsi_saved;

        private void EnsureStatusBar()
        {
            if (win_statusbar != null)
            {
                return;
            }
            bsi_statustext = new BarStaticItem();
            bsi_statustext.Alignment = BarItemLinkAlignment.Near;
            bsi_saved = new BarStaticItem();
            bsi_saved.Alignment = BarItemLinkAlignment.Far;
            bsi_saved.Hint = cJTApplicationText.GetJTText("DATAPROPSAVED");
            bsi_saved.Glyph = JTImageRes.cJTImageRes.GetJTImage("SaveSmall");
            bsi_saved.Visibility = BarItemVisibility.Never;
            win_statusbar = new cJTRibbonStatusBar();
            win_statusbar.Ribbon = this.Ribbon;
            win_statusbar.ItemLinks.Add(bsi_statustext);
            win_statusbar.ItemLinks.Add(bsi_saved, true);
            this.Controls.Add(win_statusbar);
            this.StatusBar = win_statusbar;
        }

        /// <summary>Shows the text in the window's status bar.</summary>
        public void UpdateStatusBar(string s_text)
        {
            EnsureStatusBar();
            bsi_statustext.Caption = s_text ?? "";
        }

        /// <summary>Shows or hides the saved icon; a timer thread may set it.</summary>
        public BarItemVisibility SaveIconVisibility
        {
            get { return bsi_saved == null ? BarItemVisibility.Never : bsi_saved.Visibility; }
            set
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { SaveIconVisibility = value; }));
                    return;
                }
                EnsureStatusBar();
                bsi_saved.Visibility = value;
            }
        }

        private void AddDialogItems(string s_key)
        {
            if (Array.IndexOf(DialogKeys, s_key) < 0)
            {
                return;
            }
            AddDialogItem("DialogEnter", "OK");
            AddDialogItem("DialogCancel", "Cancel");
        }

        private void AddDialogItem(string s_tag, string s_image)
        {
            BarButtonItem item = new BarButtonItem();
            item.Caption = cJTApplicationText.GetUserMessage("M" + s_image);
            item.Tag = s_tag;
            item.Name = "bbi_" + s_tag;
            item.Glyph = JTImageRes.cJTImageRes.GetJTImage(s_image + "Small");
            item.Manager = this.Ribbon.Manager;
            this.Ribbon.Items.Add(item);
            rib_group.ItemLinks.Add(item);
        }

        /// <summary>Handles OK and Cancel of a dialog; false for every other item.</summary>
        private bool DialogItemClicked(string s_tag)
        {
            if (s_tag == "DialogEnter")
            {
                if (jtdialogenter != null)
                {
                    jtdialogenter(this, new cJTEventArgs("DialogEnter"));
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    if (!this.Modal) this.Close(); // a window shown without ShowDialog is not closed by its DialogResult
                }
                return true;
            }
            if (s_tag == "DialogCancel")
            {
                this.DialogResult = DialogResult.Cancel;
                if (!this.Modal) this.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ShowObjectInfo and ActiveNodeChanged name the object the window works on in the
        /// ribbon's page; ShowObjectInfo reads its name when only its id is given.
        /// </summary>
        public void UpdateRibbonToolbar(object sender, EventArgs e)
        {
            cJTEventArgs jte = e as cJTEventArgs;
            if (jte == null || jte.EventNode == null || this.Ribbon == null)
            {
                return;
            }
            if (jte.EventType != "ShowObjectInfo" && jte.EventType != "ActiveNodeChanged")
            {
                return;
            }
            string s_text = jte.EventNode.DspName;
            if (string.IsNullOrEmpty(s_text))
            {
                s_text = jte.EventNode.NodeName;
            }
            if (string.IsNullOrEmpty(s_text))
            {
                s_text = jte.EventNode.NodeCode;
            }
            if (rib_group != null)
            {
                rib_group.Text = s_text;
            }
        }

        /// <summary>
        /// Shows the rows of the user query of the node (brukersporringer), limited by the where
        /// criteria and sorted by the sort criteria (PanQuery lists), in a list grid.
        /// </summary>
        public void AddListReport(cDBConn conn, ArrayList a_wherepanquery, ArrayList a_sortincludepanquery, cNodeType jtnode)
        {
            try
            {
                cUserQuery qry = new cUserQuery(conn, jtnode.NodeCode);
                if (!qry.QueryFound)
                {
                    return;
                }
                this.Text = qry.QueryName;
                string s_sql = "select * from (" + qry.SQLText + ") lr";
                string s_where = cObject.BuildAdvancedSearchWhere(a_wherepanquery, qry.ObjectCategory, "LISTREP", "lr");
                if (s_where.Length > 0)
                {
                    s_sql += " where " + s_where;
                }
                string s_order = "";
                if (a_sortincludepanquery != null)
                {
                    foreach (cObject.PanQuery pq in a_sortincludepanquery)
                    {
                        if (!string.IsNullOrEmpty(pq.fieldname))
                        {
                            s_order += (s_order.Length > 0 ? ", " : "") + "lr." + pq.fieldname;
                        }
                    }
                }
                if (s_order.Length > 0)
                {
                    s_sql += " order by " + s_order;
                }
                DataSet ds = new DataSet();
                string s_ret = conn.GetDataSet(ref ds, "listreport", s_sql);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                cJTListGrid lis_report = new cJTListGrid(conn);
                lis_report.Dock = DockStyle.Fill;
                lis_report.PopulateList("LISTREP", ds, "listreport", false);
                this.Controls.Add(lis_report);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }
    }
}
