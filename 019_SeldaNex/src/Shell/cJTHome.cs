using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// A home page of the explorer: the home items (tasks, calendar, shortcuts, wizards) of one home
    /// type, laid out in two columns. The items are saved queries (brukersporringer, see
    /// ReadHomeItems); objtabell names the kind of item. With setup parameters (indexes separated
    /// by ';') only those queries are shown. A click in an item is handed on through homeclick.
    /// </summary>
    public class cJTHome : XtraUserControl
    {
        private cDBConn activeconn;
        private string s_expltype;
        private string s_hometype;
        private string s_setupparams;
        private string timemessage = "";
        private ArrayList al_items = new ArrayList();
        private TableLayoutPanel tab_items;

        public event EventHandler homeclick;

        public cJTHome(cDBConn conn, string s_type, string s_home, string s_params)
        {
            DateTime dt_start = DateTime.Now;
            activeconn = conn;
            s_expltype = s_type;
            s_hometype = s_home ?? "Home";
            s_setupparams = s_params;
            this.AutoScroll = true;

            tab_items = new TableLayoutPanel();
            tab_items.Dock = DockStyle.Fill;
            tab_items.ColumnCount = 2;
            this.Controls.Add(tab_items);
            try
            {
                AddItems();
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            SetSplitterDistances();
            timemessage = "Home " + s_hometype + " : " + (DateTime.Now - dt_start).TotalMilliseconds.ToString();
        }

        public string TimeMessage
        {
            get { return timemessage; }
        }

        /// <summary>
        /// The saved queries of a home type. The start page (Home) is indexes 111 to 119: the
        /// user's own when there are any, else the common ones ('%'); another home type is the
        /// queries of category HOME whose objvariant is the type.
        /// </summary>
        public static DataTable ReadHomeItems(cDBConn conn, string s_home)
        {
            if (s_home == "Home")
            {
                DataTable dt_all = WELDEBEX.cDBQuery.Select(conn,
                    "select indeks, objtabell, brukerid from brukersporringer where indeks > 110 and indeks < 120 and upper(brukerid) in ('%', ?) order by indeks",
                    cStartData.JTUser.ToUpper());
                bool b_own = dt_all.Select("brukerid <> '%'").Length > 0;
                foreach (DataRow dr in dt_all.Select(b_own ? "brukerid = '%'" : "brukerid <> '%'"))
                {
                    dt_all.Rows.Remove(dr);
                }
                return dt_all;
            }
            return WELDEBEX.cDBQuery.Select(conn,
                "select indeks, objtabell, brukerid from brukersporringer where kategori = 'HOME' and objvariant = ? and upper(brukerid) in ('%', ?) order by indeks",
                s_home, cStartData.JTUser.ToUpper());
        }

        /// <summary>
        /// The items of the home type; setup parameters (MyPageSetup) name the indexes to show
        /// instead, chosen among the common and the user's start page queries.
        /// </summary>
        private void AddItems()
        {
            DataTable dt;
            if (s_setupparams != null)
            {
                dt = WELDEBEX.cDBQuery.Select(activeconn,
                    "select indeks, objtabell, brukerid from brukersporringer where indeks > 110 and indeks < 120 and upper(brukerid) in ('%', ?) order by indeks",
                    cStartData.JTUser.ToUpper());
            }
            else
            {
                dt = ReadHomeItems(activeconn, s_hometype);
            }
            ArrayList al_chosen = null;
            if (s_setupparams != null)
            {
                al_chosen = new ArrayList(s_setupparams.Split(';'));
            }
            ArrayList al_added = new ArrayList();
            foreach (DataRow dr in dt.Rows)
            {
                string s_indeks = dr["indeks"].ToString();
                if ((al_chosen != null && !al_chosen.Contains(s_indeks)) || al_added.Contains(s_indeks))
                {
                    continue;
                }
                al_added.Add(s_indeks);
                cJTHomeItem item = CreateItem(s_indeks, dr["objtabell"].ToString().ToLower());
                if (item != null && item.ContentPanel != null)
                {
                    AddItemToPage(item);
                }
            }
        }

        private cJTHomeItem CreateItem(string s_indeks, string s_kind)
        {
            cUserQuery qry = new cUserQuery(activeconn, s_indeks);
            if (s_kind == "calendar" || s_kind == "tasks" || s_kind == "hometasks")
            {
                cObject.PanQuery qry_loc = new cObject.PanQuery();
                qry_loc.tablename = s_kind;
                qry_loc.fieldvalue = s_indeks;
                cJTTaskPanelControl tasks = new cJTTaskPanelControl(activeconn, qry, qry_loc);
                tasks.homeitemclick += new EventHandler(item_homeitemclick);
                return tasks;
            }
            if (s_kind.StartsWith("shortcuts"))
            {
                cJTMyShortCutsPanel shortcuts = new cJTMyShortCutsPanel(activeconn, qry, s_kind);
                shortcuts.homeitemclick += new EventHandler(item_homeitemclick);
                return shortcuts;
            }
            if (s_kind.StartsWith("wizards"))
            {
                cJTMyWizardsPanel wizards = new cJTMyWizardsPanel(activeconn, qry, s_kind);
                wizards.homeitemclick += new EventHandler(item_homeitemclick);
                return wizards;
            }
            return null;
        }

        private void AddItemToPage(cJTHomeItem item)
        {
            cJTPanelControl pan_item = new cJTPanelControl();
            pan_item.Dock = DockStyle.Fill;
            pan_item.Name = item.Name;
            item.ContentPanel.Dock = DockStyle.Fill;
            pan_item.Controls.Add(item.ContentPanel);
            if (item.HeaderPanel != null)
            {
                item.HeaderPanel.Dock = DockStyle.Top;
                pan_item.Controls.Add(item.HeaderPanel);
            }
            al_items.Add(item);
            tab_items.Controls.Add(pan_item);
        }

        /// <summary>Shares the page equally between the items: two columns, rows as needed.</summary>
        public void SetSplitterDistances()
        {
            int i_rows = Math.Max(1, (al_items.Count + 1) / 2);
            tab_items.ColumnStyles.Clear();
            tab_items.RowStyles.Clear();
            tab_items.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tab_items.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tab_items.RowCount = i_rows;
            for (int i = 0; i < i_rows; i++)
            {
                tab_items.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / i_rows));
            }
        }

        /// <summary>Reloads every item.</summary>
        public void UpdateHomeData()
        {
            UpdateHomeData("Update", "");
        }

        /// <summary>The node chosen in the navigator goes to the items as their parameter.</summary>
        public void UpdateHomeData(string s_event, cNodeType jtnode)
        {
            UpdateHomeData(s_event, jtnode != null ? jtnode.NodeCode : "");
        }

        public void UpdateHomeData(string s_event, string s_param)
        {
            foreach (cJTHomeItem item in al_items)
            {
                item.UpdatePanel(s_event, s_param, activeconn);
            }
        }

        /// <summary>A menu event of the explorer (Save, Refresh ...) goes to every item.</summary>
        public void PerformEvent(cJTEventArgs jte)
        {
            if (jte == null)
            {
                return;
            }
            if (jte.EventType == "Refresh")
            {
                UpdateHomeData();
                return;
            }
            foreach (cJTHomeItem item in al_items)
            {
                item.PerformEvent(jte.EventType);
            }
        }

        private void item_homeitemclick(object sender, EventArgs e)
        {
            if (homeclick != null)
            {
                homeclick(sender, e);
            }
        }
    }
}
