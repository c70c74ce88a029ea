/*
 * Hosts the map server's pages in a form with a connect panel at the bottom. Navigation goes
 * through NavigateToMap, which GoToMapObject uses with a filter address it builds. Page events
 * arrive in web_map_jtwebnavigate: a MapObjectSelected event stores the picked object's text and
 * can enable Connect, and any other event is passed on through jtmapevent with the current node
 * attached. Connect splits the stored text into its four parts, saves the link for mapnode and
 * raises Refresh. Setting MapNode clears the stored selection, so the node and the pick stay
 * matched.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Map window: the map pages of the map server (cStartData.ConnectToMapURL) in a cJTWebBrowser.
    /// The page reports the map object the user picks with window.external.JTEvent("MapObjectSelected",
    /// "database;table;idfield;id"); with the connect panel shown, Connect links that object to the
    /// node (cEquipment.SaveMapLink) and raises jtmapevent with Refresh for the node. Other page
    /// events are handed on through jtmapevent as they come.
    /// </summary>
    public class cJTMapBrowser : XtraForm
    {
        private cJTWebBrowser web_map;
        private cJTPanelControl pan_connect;
        private cJTLabel lab_selected;
        private cJTButton btn_connect;
        private cNodeType mapnode;
        private string s_mapevent;
        /// <summary>
        /// Holds the last picked object exactly as the page sent it, expected as
        /// database;table;idfield;id, and is empty until a pick.
        /// </summary>
        private string s_selectedobject = "";
        private bool b_navigated = false;

        public event EventHandler jtmapevent;

        public cJTMapBrowser(cNodeType jtnode, string s_event)
        {
            mapnode = jtnode;
            s_mapevent = s_event;
            this.Text = cStartData.JTFormTitle;
            this.Icon = JTImageRes.cJTImageRes.GetJTIcon(cStartData.JTFormIcon);
            this.Size = new System.Drawing.Size(1000, 750);
            this.StartPosition = FormStartPosition.CenterScreen;

            web_map = new cJTWebBrowser();
            web_map.Dock = DockStyle.Fill;
            web_map.jtwebnavigate += new EventHandler(web_map_jtwebnavigate);

            pan_connect = new cJTPanelControl();
            pan_connect.Dock = DockStyle.Bottom;
            pan_connect.Height = 40;
            lab_selected = new cJTLabel();
            lab_selected.Left = 10;
            lab_selected.Top = 12;
            lab_selected.Width = 600;
            btn_connect = new cJTButton();
            btn_connect.Text = cJTApplicationText.GetUserMessage("MConnect");
            btn_connect.Left = 620;
            btn_connect.Top = 8;
            btn_connect.Width = 120;
            // Stays disabled until a complete selection arrives for a node while the panel is
            // shown.
            btn_connect.Enabled = false;
            btn_connect.Click += new EventHandler(btn_connect_Click);
            pan_connect.Controls.Add(lab_selected);
            pan_connect.Controls.Add(btn_connect);

            this.Controls.Add(web_map);
            this.Controls.Add(pan_connect);
            this.FormClosing += new FormClosingEventHandler(cJTMapBrowser_FormClosing);
        }

        public cNodeType MapNode
        {
            get { return mapnode; }
            set
            {
                mapnode = value;
                // A new node clears the old pick, so an object chosen for one node cannot be
                // linked to another.
                s_selectedobject = "";
                lab_selected.Text = mapnode != null ? mapnode.DspName : "";
                btn_connect.Enabled = false;
            }
        }

        /// <summary>True once a map page has been asked for.</summary>
        public bool MapNavigated
        {
            get { return b_navigated; }
        }

        public void NavigateToMap(string s_url)
        {
            web_map.JTNavigate(s_url);
            // An empty or null URL leaves MapNavigated false, even though the browser is still
            // asked to navigate.
            b_navigated = !string.IsNullOrEmpty(s_url);
        }

        /// <summary>Shows the map object in the map, as the map server's filter address gives it.</summary>
        public void GoToMapObject(string s_connmap, string s_table, string s_field, string s_value)
        {
            // The parts are appended as given; for example, table T, field ID and value 5 add
            // "&CQTbl=T&CQFltr=ID in(5 )" after the connection part.
            NavigateToMap(cStartData.ConnectToMapURL + "&CQCon=" + s_connmap + "&CQTbl=" + s_table
                          + "&CQFltr=" + s_field + " in(" + s_value + " )");
        }

        public void ShowConnectPanel(bool b_show)
        {
            pan_connect.Visible = b_show;
        }

        private void web_map_jtwebnavigate(object sender, EventArgs e)
        {
            // Every event from the browser is treated as a cJTEventArgs.
            cJTEventArgs jte = (cJTEventArgs)e;
            if (jte.EventType == "MapObjectSelected")
            {
                s_selectedobject = jte.EventParameter ?? "";
                lab_selected.Text = (mapnode != null ? mapnode.DspName + " - " : "") + s_selectedobject;
                // Requires a visible panel, a node and exactly four parts; for example,
                // "db;tab;id;42" enables Connect and "db;tab;42" does not.
                btn_connect.Enabled = pan_connect.Visible && mapnode != null && s_selectedobject.Split(';').Length == 4;
                // Selections are handled here and are not passed on through jtmapevent.
                return;
            }
            if (jtmapevent != null)
            {
                jte.EventNode = mapnode;
                jtmapevent(this, jte);
            }
        }

        private void btn_connect_Click(object sender, EventArgs e)
        {
            try
            {
                string[] s_parts = s_selectedobject.Split(';');
                // Passes the id from part 3, the table from part 1, the database from part 0 and
                // the id field from part 2; the node code and the id must both convert to double.
                string s_ret = cEquipment.SaveMapLink(cActiveConn.ActiveConn, Convert.ToDouble(mapnode.NodeCode),
                    Convert.ToDouble(s_parts[3]), s_parts[1], s_parts[0], s_parts[2]);
                if (s_ret != "OK")
                {
                    throw new cDBException(s_ret);
                }
                // Connect is disabled after a successful link until the next pick.
                btn_connect.Enabled = false;
                if (jtmapevent != null)
                {
                    jtmapevent(this, new cJTEventArgs("Refresh", mapnode));
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                // A non-numeric node code or id raises a conversion exception, which is reported
                // here with its message.
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        private void cJTMapBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is kept (cJTEvent holds it), so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing && !this.Modal)
            {
                // Only a close started by the user on a modeless window is cancelled; modal use
                // and other close reasons, such as application shutdown, close normally.
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
