/*
 * A side panel that lists the current user's saved job-plan searches and starts searches from them
 * or from its toolbar. The constructor builds a user control holding a bordered panel with the
 * search list, then adds a toolbar. Clicking a list item builds a cUserQuery from the item's key
 * and raises jtperformsearch. The toolbar's "Search" and "SearchEdit" buttons go through
 * StartSearch, which runs the "Search_JobPlan" event. When that event finishes, "Save" or
 * "NodeUpdated" results reload the list, any other result is kept as the last search, and in every
 * case the event is passed on to jtperformsearch listeners.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

namespace SeldaNex {
    /// <summary>
    /// Summary description for cJobPlanForm.
    /// </summary>
    public class cJobPlanForm : cJTPanelControl {
        /// <summary>
        /// Name of the event last started from this panel. Every search path sets it to
        /// "Search_JobPlan", and UpdateEvent exposes it.
        /// </summary>
        private string updateevent;
        private cJTPanel jp_panel;

        private DevExpress.XtraEditors.XtraUserControl uc_pan;
        protected DataSet ds_queries;
        private ListView lv_usrqry;
        public event EventHandler jtperformsearch;
        private JTDBConn.cDBConn activeconn;
        /// <summary>
        /// The query from the last list click or from the last finished search event. "SearchEdit"
        /// reopens it instead of starting an empty query.
        /// </summary>
        private WELDEBEX.cUserQuery lastSearch;

        private cJTDevExToolStrip det_toolstrip;

        /// <summary>
        /// The finish handler is attached before PerformEvent, so the end of the search event
        /// reaches newevent_jteventfinished and from there the listeners of this panel.
        /// </summary>
        public void StartSearch(WELDEBEX.cUserQuery qry) {

            updateevent = "Search_JobPlan";
            cJTEvent cevent = new cJTEvent();
            cevent.jteventfinished += new System.EventHandler(newevent_jteventfinished);
            cevent.PerformEvent("Search_JobPlan");

            // The given query is loaded into the opened window only when a query was passed,
            // cJTEvent.FormWindow is set after the event, and the UsePreviousSearch parameter is
            // "J". The casts expect that window to be a cObjectWindow.
            if (qry != null && cJTEvent.FormWindow != null)
                if (NordeNia.cStartData.GetJTParameter("UsePreviousSearch") == "J") {
                    ((cObjectWindow)cJTEvent.FormWindow).SetQuery(qry.QryList);
                    ((cObjectWindow)cJTEvent.FormWindow).Text = NordeNia.cFunctions.GetFormText("Search_JobPlan", "");
                }
        }

        /// <summary>
        /// Only reloads the rows. It needs the list that the constructor built through
        /// CreateUserQueries(false).
        /// </summary>
        public void UpdatePanel() {
            this.CreateUserQueries(true);
        }
        private void CreateButtons(DataSet ds_queries) {
        }     // Efficientbutton not used...

        /// <summary>
        /// Create user detail dataset queries - panelnavigation
        /// Not using WELDEBEX.cUserQuery
        /// </summary>
        private void CreateUserQueries(bool b_update) {

            string result = "OK";
            int itemheight = 55;
            try {
                ds_queries = new DataSet();
                // Loads the rows whose brukerid matches the current user (compared in upper case,
                // with single quotes doubled) or equals '%', limited to category JP with a
                // negative indeks and sorted by navn. Any result other than "OK" is thrown as
                // cDBException. On a refresh that happens before Items.Clear, so the old entries
                // stay visible.
                result = activeconn.GetDataSet(ref ds_queries, "brukersporringer", "select brukerid, indeks, kategori, navn, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, xml_id, parent_objectid, sql_tekst, objvariant, objtabell from brukersporringer where (upper(brukerid) = '" + NordeNia.cStartData.JTUser.ToUpper().Replace("'", "''") + "' or brukerid = '%') and kategori = 'JP' and indeks < 0 order by navn");
                if (result != "OK")
                    throw new JTDBConn.cDBException(result);

                // The first build creates the list, its delete menu, the heading label and the
                // sizes. A refresh only clears the existing items, so it needs a first build to
                // have run.
                if (!b_update) {
                    // On the first build the panel is 150 high, and the control becomes 150 + 30 =
                    // 180 once the 30-pixel label is added.
                    itemheight = 150;
                    this.lv_usrqry = new System.Windows.Forms.ListView();
                    lv_usrqry.BorderStyle = System.Windows.Forms.BorderStyle.None;

                    lv_usrqry.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.lv_usrqry.SmallImageList = new ImageList();
                    this.lv_usrqry.SmallImageList.Images.Add(JTImageRes.cJTImageRes.GetJTImage("Ordre"));
                    this.lv_usrqry.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
                    lv_usrqry.View = View.List;
                    lv_usrqry.Click += new System.EventHandler(lv_usrqry_Click);
                    lv_usrqry.ContextMenuStrip = new ContextMenuStrip();
                    ToolStripMenuItem cmb_del = new ToolStripMenuItem(NordeNia.cJTApplicationText.GetUserMessage("TBMDeleteUserQuery"));
                    cmb_del.Image = JTImageRes.cJTImageRes.GetJTImage("Delete");
                    cmb_del.Tag = "DeleteSearch";
                    lv_usrqry.ContextMenuStrip.Items.Add(cmb_del);
                    lv_usrqry.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);
                    this.jp_panel.Controls.Add(lv_usrqry);

                    cJTLabel par = new cJTLabel();
                    par.Dock = DockStyle.Top;
                    par.Font = NordeNia.cJTFonts.JTBoldFont((float)(NordeNia.cJTFonts.JTFontSize + 2));
                    par.Text = NordeNia.cJTApplicationText.GetUserMessage("MYSHORTCUTS");
                    par.AutoSizeMode = LabelAutoSizeMode.Horizontal;
                    par.Height = 30;
                    // The label is added after the Fill-docked list. WinForms docking lays out
                    // later-added controls first, so the label gets the top strip and the list
                    // gets the rest.
                    this.jp_panel.Controls.Add(par);

                    this.jp_panel.Height = itemheight;
                    this.jp_panel.Width = cJTWinLayout.DetailWidth;
                    this.Height = itemheight + par.Height;
                } else {
                    this.lv_usrqry.Items.Clear();
                }
                if (ds_queries.Tables["brukersporringer"].Rows.Count > 0) {
                    foreach (DataRow dr_ds in ds_queries.Tables["brukersporringer"].Rows) {
                        // Each row becomes an item whose key (Name) is the indeks and whose text
                        // is navn, shown with image 0, the only image in the list. The delete and
                        // click handlers read the indeks back from that key.
                        lv_usrqry.Items.Add(dr_ds["indeks"].ToString(), dr_ds["navn"].ToString(), 0);
                    }
                }

            } catch (JTDBConn.cDBException e) {
                // Errors are shown to the user and not rethrown, so a failed load leaves the panel
                // in place.
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            } catch (Exception ex) {
                JTUserMessage.cUserMessage.ShowMessage(ex.Message);
            }
        }
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // Reads the item's Tag. "DeleteSearch" is the only item put on this menu.
            string item = e.ClickedItem.Tag.ToString();
            if (item == "DeleteSearch")
                DeleteUserQuery();
        }
        private void DeleteUserQuery() {
            string result = "OK";
            try {
                // A delete happens only when exactly one item is selected and its key parses as a
                // long. The row is then removed by indeks within category JP and committed.
                if (lv_usrqry.SelectedItems.Count == 1) {
                    string s_id = lv_usrqry.SelectedItems[0].Name;
                    long l_id;
                    if (long.TryParse(s_id, out l_id)) {
                        string qrystring = "delete from brukersporringer where kategori = 'JP' and indeks = " + l_id.ToString();

                        activeconn.NewDeleteCommand(qrystring);
                        int rows = 0;
                        result = activeconn.ExecuteDeleteSQL(ref rows);
                        if (result != "OK")
                            throw new JTDBConn.cDBException(result);

                        activeconn.Commit();
                    }
                }
                // The list is reloaded even when nothing was deleted.
                this.CreateUserQueries(true);
            } catch (JTDBConn.cDBException e) {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
                // On any error the message is shown and the connection is rolled back, which also
                // drops the delete if ExecuteDeleteSQL reported a failure.
                activeconn.Rollback();
            } catch (Exception ex) {
                JTUserMessage.cUserMessage.ShowMessage(ex.Message);
                activeconn.Rollback();
            }
        }
        private void lv_usrqry_Click(object sender, EventArgs e) {
            // Nothing happens unless a listener is attached. The query is built from the key of
            // the first selected item and is kept as lastSearch once the listeners have run.
            if (jtperformsearch != null) {
                string s_id = lv_usrqry.SelectedItems[0].Name;
                WELDEBEX.cUserQuery qry = new WELDEBEX.cUserQuery(activeconn, s_id);

                updateevent = "Search_JobPlan";
                WELDEBEX.cJTSearchEventArgs srchevent = new WELDEBEX.cJTSearchEventArgs(updateevent, null, qry);
                jtperformsearch(this, srchevent);
                lastSearch = qry;
            }
        }
        private void CreateJPSearchPanel() {
            try {
                // The panel is docked at the top of uc_pan and filled with the first build of the
                // list.
                jp_panel = new cJTPanel();
                jp_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                jp_panel.Dock = DockStyle.Top;
                uc_pan.Controls.Add(jp_panel);
                this.CreateUserQueries(false);
            }
            catch (Exception e) {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }
        }
        /// <summary>
        /// Works like the list click but takes the query key from the clicked item's Tag, and does
        /// not change lastSearch.
        /// </summary>
        private void q_tst_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (jtperformsearch != null) {
                string s_id = e.ClickedItem.Tag.ToString();
                WELDEBEX.cUserQuery qry = new WELDEBEX.cUserQuery(activeconn, s_id);
                updateevent = "Search_JobPlan";
                WELDEBEX.cJTSearchEventArgs srchevent = new WELDEBEX.cJTSearchEventArgs(updateevent, null, qry);
                jtperformsearch(this, srchevent);
            }
        }

        private void lla_usq_Click(object sender, EventArgs e) {
        }
        /// <summary>
        /// Propagates eventhandler to the window
        /// </summary>
        private void newevent_jteventfinished(object sender, System.EventArgs e) {
            // The args must be cJTSearchEventArgs. The same args object is forwarded unchanged to
            // the listeners of this panel.
            if (((WELDEBEX.cJTSearchEventArgs)e).EventType == "Save" || ((WELDEBEX.cJTSearchEventArgs)e).EventType == "NodeUpdated")
                this.CreateUserQueries(true);
            else
                lastSearch = ((WELDEBEX.cJTSearchEventArgs)e).Qry;
            if (jtperformsearch != null)
                jtperformsearch(this, e);
        }

        public string UpdateEvent {
            get { return updateevent; }
        }

        #region Oppsett og Standard Search
        public cJobPlanForm() {
        }
        /// <summary>
        /// The search panel is added to uc_pan before the toolbar. Both dock at the top, so the
        /// later toolbar sits above the search panel.
        /// </summary>
        public cJobPlanForm(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_category, string s_event, object from_obj) {
            try {
                this.activeconn = conn;
                this.uc_pan = new DevExpress.XtraEditors.XtraUserControl();

                uc_pan.Dock = DockStyle.Fill;
                this.Controls.Add(uc_pan);

                this.TabIndex = 1;
                this.CreateJPSearchPanel();

                this.det_toolstrip = new cJTDevExToolStrip(conn, "JOBPLAN");
                det_toolstrip.ItemClicked += new EventHandler(det_toolstrip_ItemClicked);
                det_toolstrip.Dock = DockStyle.Top;
                det_toolstrip.TabIndex = 0;
                det_toolstrip.Location = new System.Drawing.Point(0, 0);
                uc_pan.Controls.Add(det_toolstrip);

                // The width comes from the shared detail layout, the same width the search panel
                // uses.
                this.Width = cJTWinLayout.DetailWidth;
            } catch (JTDBConn.cDBException e) {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            } catch (Exception ex) {
                JTUserMessage.cUserMessage.ExceptionHandling(ex);
            }
        }
        private void det_toolstrip_ItemClicked(object sender, EventArgs e) {
            // The Tag on the clicked bar item selects the action. Tags other than "Search" and
            // "SearchEdit" are ignored.
            object tag = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag;
            string s_event = tag.ToString();
            switch (s_event) {
                case "Search":
                    // "Search" always opens an empty query for the active connection.
                    this.StartSearch(new WELDEBEX.cUserQuery(activeconn));
                    break;
                case "SearchEdit":
                    if (lastSearch != null)
                        this.StartSearch(lastSearch);
                    else
                        this.StartSearch(new WELDEBEX.cUserQuery(activeconn));
                    break;
            }
        }
        #endregion
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
    }
}
