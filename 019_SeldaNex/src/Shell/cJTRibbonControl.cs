using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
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
    /// Main ribbon of GARDETOMain. The start page holds the explorer's views (home, search,
    /// admin ...) and the session commands (ChangeLogon, ChangePWD, Exit); the node group holds the
    /// menu elements of the active node, read from jtmenyelementer (menytype POPUPANDTOOLBAR,
    /// the rows the configuration writes for the ribbon). A click raises jt_tabmenuclick with a
    /// cJTEventArgs whose EventType is the item's event; the sender is the ribbon's bar manager,
    /// so the explorer takes it as a main menu event. The quick access toolbar is kept in the
    /// ini folder between sessions.
    /// </summary>
    public class cJTRibbonControl : RibbonControl
    {
        private string s_apptype;
        private RibbonBarManager rib_manager;
        private RibbonPage rib_start;
        private RibbonPageGroup grp_view;
        private RibbonPageGroup grp_node;
        private RibbonPageGroup grp_session;
        private cNodeType activenode;
        private Bitmap applicationicon;

        public event EventHandler jt_tabmenuclick;

        public Bitmap ApplicationIcon
        {
            get { return applicationicon; }
            set { applicationicon = value; }
        }

        public cJTRibbonControl(string s_type)
        {
            s_apptype = s_type;
            rib_manager = new RibbonBarManager(this);
            this.Name = "jtribbon";

            rib_start = new RibbonPage(cJTApplicationText.GetUserMessage("MStart"));
            grp_view = new cJTRibbonPageGroup();
            grp_view.Text = cJTApplicationText.GetUserMessage("MView");
            grp_node = new cJTRibbonPageGroup();
            grp_node.Name = "grp_node";
            grp_session = new cJTRibbonPageGroup();
            grp_session.Text = cJTApplicationText.GetUserMessage("MFile");

            AddItem(grp_view, "Explorer_Home", "Home");
            AddItem(grp_view, "Search_EnterSearch", "Search");
            AddItem(grp_view, "Explorer_TreeListView", "TreeList");
            AddItem(grp_view, "Explorer_Admin", "Admin");
            AddItem(grp_view, "Refresh", "Refresh");
            AddItem(grp_view, "Save", "Save");
            AddItem(grp_session, "ChangeLogon", "ChangeLogon");
            AddItem(grp_session, "ChangePWD", "ChangePWD");
            AddItem(grp_session, "About", "About");
            AddItem(grp_session, "Exit", "Exit");

            rib_start.Groups.Add(grp_view);
            rib_start.Groups.Add(grp_node);
            rib_start.Groups.Add(grp_session);
            this.Pages.Add(rib_start);
            this.ItemClick += new ItemClickEventHandler(cJTRibbonControl_ItemClick);
            LoadQuickAccessToolbar();
        }

        private BarButtonItem AddItem(RibbonPageGroup grp, string s_event, string s_image)
        {
            BarButtonItem item = new BarButtonItem();
            item.Caption = cJTApplicationText.GetUserMessage("M" + s_image);
            item.Hint = item.Caption;
            item.Tag = s_event;
            item.Name = "bbi_" + s_event;
            item.Glyph = JTImageRes.cJTImageRes.GetJTImage(s_image + "Small");
            item.Manager = this.Manager;
            this.Items.Add(item);
            grp.ItemLinks.Add(item);
            return item;
        }

        /// <summary>
        /// Sets the items after the explorer has started: Admin is offered only to administrators
        /// (rol_sup of the user), Save not to read-only users.
        /// </summary>
        public void UpdateToolbar()
        {
            bool b_admin = false;
            try
            {
                b_admin = cStartData.CheckIfAdmin();
            }
            catch (Exception)
            {
                // No user setup read (no session): no administration.
            }
            foreach (BarItemLink link in grp_view.ItemLinks)
            {
                if (link.Item.Tag.ToString() == "Explorer_Admin")
                {
                    link.Item.Visibility = b_admin ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
                else if (link.Item.Tag.ToString() == "Save")
                {
                    link.Item.Visibility = cStartData.JTReadOnly ? BarItemVisibility.Never : BarItemVisibility.Always;
                }
            }
        }

        /// <summary>
        /// The explorer tells what happened: a new active node fills the node group with that
        /// node's menu elements; a cleared node empties it.
        /// </summary>
        public void UpdateToolbar(object sender, EventArgs e)
        {
            cJTEventArgs jte = e as cJTEventArgs;
            if (jte == null)
            {
                return;
            }
            if (jte.EventType == "ActiveNodeChanged" || jte.EventType == "ListGridChanged")
            {
                activenode = jte.EventNode;
                FillNodeGroup(activenode);
            }
            else if (jte.EventType == "NavGroupChanged" || jte.EventType == "Home")
            {
                activenode = null;
                FillNodeGroup(null);
            }
            UpdateToolbar();
        }

        private void FillNodeGroup(cNodeType jtnode)
        {
            grp_node.ItemLinks.Clear();
            grp_node.Text = "";
            if (jtnode == null || cActiveConn.ActiveConn == null || string.IsNullOrEmpty(jtnode.ObjectCategory))
            {
                return;
            }
            grp_node.Text = jtnode.DspName;
            DataTable dt = ReadMenuElements(cActiveConn.ActiveConn, jtnode.ObjectCategory, jtnode.ObjectCatType, jtnode.NodeLevel);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["type"].ToString() != "MENYELEMENT")
                {
                    continue;
                }
                string s_mod = dr["modul"].ToString();
                if (s_mod.Length > 0 && !cStartData.CheckModule(s_mod))
                {
                    continue;
                }
                BarButtonItem item = new BarButtonItem();
                item.Caption = dr["ledetekst_" + cStartData.LangSuffix].ToString();
                item.Hint = item.Caption;
                item.Tag = dr["hendelse"].ToString();
                item.Name = "bbi_" + dr["navn"].ToString();
                item.Glyph = JTImageRes.cJTImageRes.GetJTImage(dr["ikon"].ToString());
                item.Manager = this.Manager;
                grp_node.ItemLinks.Add(item);
            }
        }

        /// <summary>
        /// The ribbon's menu elements of a category, variant and level, for all users ('%') and
        /// the current one; a variant without rows falls back to STD.
        /// </summary>
        public static DataTable ReadMenuElements(cDBConn conn, string s_cat, string s_var, int i_lev)
        {
            string s_variant = string.IsNullOrEmpty(s_var) ? "STD" : s_var;
            DataTable dt = WELDEBEX.cDBQuery.Select(conn,
                "select kategori, variant, nivaa, ledetekst_" + cStartData.LangSuffix + ", hendelse, ikon, navn, type, modul, kommando " +
                "from jtmenyelementer where menytype = 'POPUPANDTOOLBAR' and brukerid in ('%', ?) and kategori = ? and variant = ? and nivaa = ? order by sortering",
                cStartData.JTUser, s_cat, s_variant, i_lev);
            if (dt.Rows.Count == 0 && s_variant != "STD")
            {
                return ReadMenuElements(conn, s_cat, "STD", i_lev);
            }
            return dt;
        }

        private void cJTRibbonControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag == null || jt_tabmenuclick == null)
            {
                return;
            }
            string s_event = e.Item.Tag.ToString();
            cJTEventArgs jte;
            if (activenode != null && grp_node.ItemLinks.Contains(e.Item))
            {
                jte = new cJTEventArgs(s_event, activenode);
            }
            else
            {
                jte = new cJTEventArgs(s_event);
            }
            jt_tabmenuclick(rib_manager, jte);
        }

        private static string QuickAccessFile
        {
            get { return Path.Combine(cStartData.GetIniFilePath(), "QuickAccess_" + cStartData.JTUser + ".txt"); }
        }

        /// <summary>
        /// Writes the events of the quick access toolbar's items, one a line.
        /// </summary>
        public void SaveQuickAccessToolbar()
        {
            try
            {
                ArrayList al_events = new ArrayList();
                foreach (BarItemLink link in this.Toolbar.ItemLinks)
                {
                    if (link.Item.Tag != null)
                    {
                        al_events.Add(link.Item.Tag.ToString());
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(QuickAccessFile));
                File.WriteAllLines(QuickAccessFile, (string[])al_events.ToArray(typeof(string)));
            }
            catch (Exception ex)
            {
                cUserMessage.ShowDebugMessage(ex.Message);
            }
        }

        private void LoadQuickAccessToolbar()
        {
            try
            {
                if (!File.Exists(QuickAccessFile))
                {
                    return;
                }
                foreach (string s_event in File.ReadAllLines(QuickAccessFile))
                {
                    foreach (BarItem item in this.Items)
                    {
                        if (item.Tag != null && item.Tag.ToString() == s_event && !this.Toolbar.ItemLinks.Contains(item))
                        {
                            this.Toolbar.ItemLinks.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowDebugMessage(ex.Message);
            }
        }
    }
}
