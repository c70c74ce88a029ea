/*
 * Builds and runs a free-text and advanced search panel inside a docked panel control, then hands
 * every result set to listeners through the jtperformsearch event. The full constructor records
 * the connection, app type and preset modules and calls SimpleSearch, which builds one of several
 * layouts, reading the selectable search modules and saved queries from the database. A simple
 * search (button, Enter key or PerformSimpleSearchFormCode) and an advanced search (a link that
 * opens an event form whose completion comes back through newevent_jteventfinished) both end in
 * PerformSearch and GetData. GetData runs cDBSearch either inline or on a BackgroundWorker behind
 * a modal wait screen. The b_advsearch flag, the selected module list and last_query are shared
 * across these calls, so the order in which they are set matters. The nested EditSearchModules
 * dialog lets the user pick modules, and btn_select_Click stores that choice per user.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Data;

using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;


namespace SeldaNex
{
    /// <summary>
    /// The public members that touch child controls need the full constructor to have run, and
    /// PerformSearch(string) does nothing unless something has subscribed to jtperformsearch.
    /// </summary>
    public class cSearch : cJTPanelControl
    {
        /// <summary>
        /// Event name that the search button passes to PerformSearch; any value starting with
        /// "PerformSearch" runs a search, and other values select the other branches there.
        /// </summary>
        string s_searchevent = "PerformSearch_GoToSearch";

        public string SearchEvent
        {
            get { return s_searchevent; }
            set { s_searchevent = value; }
        }

        cJTLinkLabel lla_search;
        cJTTextEdit txb_search1;
        cJTLabel lab_search1;
        cJTLabel lab_header;
        DevExpress.XtraEditors.MemoEdit lis_search;
        cJTPanelControl pan_simplesearch;
        cJTSplitContainerControl ctl_simplesearch;
        cJTButton btn_search;

        /// <summary>
        /// Free-text index values (fritekstindeks, as strings) of the modules the user has
        /// currently chosen; checkboxes, the saved per-user list and the edit dialog all write into
        /// it.
        /// </summary>
        ArrayList ali_simplesearchmodules;
        /// <summary>
        /// Chooses the branch in GetData and bgr_DoWork: true after an advanced-search form reports
        /// back, false after a simple search is started.
        /// </summary>
        bool b_advsearch;
        /// <summary>
        /// The module list given at construction, used as the search list whenever the user's own
        /// selection is null or empty.
        /// </summary>
        ArrayList ali_simplesearchmodules_start;
        cJTListGrid usr_queries;
        cDBConn activeconn;
        string s_errormessage = "";
        /// <summary>
        /// Set from the search result (JTSimpleSearch's return value or the advanced search's
        /// reported category) and sent with each result event.
        /// </summary>
        string s_searchcategory;   // holder for searchcategory
        /// <summary>
        /// Event name remembered by AdvancedSearch and passed to JTAdvancedSearch; it is cleared
        /// after each search so a later simple search does not carry it.
        /// </summary>
        string searcheventText;
        /// <summary>
        /// Receives the out category from JTAdvancedSearch when the search runs on the background
        /// worker.
        /// </summary>
        string s_searchlistcategory;   // holder for searchcategory
        /// <summary>
        /// Set to true at the start of GetData and back to false once a result has been delivered,
        /// so the result is stored in last_query no more than once per search.
        /// </summary>
        bool b_savelastsearch;
        string s_searchapptype;
        bool b_usebgr;             // uses backgroundworker
        ArrayList qry_list;
        string s_moduletype;

        string s_defsearchmodule;
        /// <summary>
        /// Preset module indexes keyed by their own string value; it is used only as a set, through
        /// Count and ContainsKey.
        /// </summary>
        Hashtable ht_simpsearches;

        /// <summary>
        /// Holds the latest query list and result DataSet; the last-search link, EditSearchData,
        /// JobPlanRefreshLastQuery and the previous-search prefill read it.
        /// </summary>
        cUserQuery last_query;   // last performed query 
        cJTWaitScreen frm_wait;
        BackgroundWorker bgw_search;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null stays null, and C# turns a null into an empty string when it is
        /// concatenated.
        /// </summary>
        private static string SqlEscape(string s_val)
        {
            return s_val == null ? null : s_val.Replace("'", "''");
        }

        /// <summary>
        /// Focus goes to the text box only in simple mode, so an advanced search in progress keeps
        /// its own focus.
        /// </summary>
        public void SetActiveControl()
        {
            if (txb_search1 != null && !b_advsearch)
            {
                txb_search1.Focus();
            }

        }

        /// <summary>
        /// Returns the right hand spilt panel used in the jobbplan search screen.
        /// </summary>
        public DevExpress.XtraEditors.SplitGroupPanel SearchRightPanel
        {
            get
            {
                // Only the ShortcutsList layout for Jobbplan/RCMJP and the LOVSearch layouts
                // create the split container; every other layout returns null here.
                if (ctl_simplesearch != null)
                    return ctl_simplesearch.Panel2;
                else
                    return null;
            }
        }

        /// <summary>
        /// This property needs lab_header, which SimpleSearch creates only for the layouts that
        /// build the search panel; with any other layout lab_header is null and both the getter and
        /// the setter throw.
        /// </summary>
        public string SearchHeader
        {
            get
            {
                return lab_header.Text;
            }

            set
            {
                lab_header.Text = value;
            }
        }

        /// <summary>
        /// Shorthand with no preset modules, no default search module and checkboxes switched on.
        /// </summary>
        public cSearch(cDBConn conn, string s_apptype, string s_searcht, string s_modul)
            : this(conn, s_apptype, s_searcht, s_modul, null, null)
        {
        }

        public cSearch(cDBConn conn, string s_apptype, string s_searcht, string s_modul, ArrayList al_simp, string s_searchmodule)
            : this(conn, s_apptype, s_searcht, s_modul, al_simp, s_searchmodule, true)
        {
        }

        /// <summary>
        /// ht_simpsearches has to be filled before SimpleSearch runs, because SimpleSearch reads it
        /// to decide which checkboxes and links to show.
        /// </summary>
        public cSearch(cDBConn conn, string s_apptype, string s_searcht, string s_modul, ArrayList al_simp, string s_searchmodule, bool b_checkboxes) : this()
        {
            s_moduletype = s_modul;
            s_searchapptype = s_apptype;
            // An explicit search module takes priority; without one, only app type "JTMediaS" gets
            // a default, and for other app types the field stays null, so the "Default" link
            // passes "Default" on unchanged.
            if (s_searchmodule != null)
            {
                s_defsearchmodule = s_searchmodule;
            }
            else
            {
                if (s_apptype == "JTMediaS")
                {
                    s_defsearchmodule = "Search_Image";
                }
            }

            activeconn = conn;

            ht_simpsearches = new Hashtable();
            if (al_simp != null && al_simp.Count > 0)
            {

                for (int i = 0; i < al_simp.Count; i++)
                {
                    // Hashtable.Add throws ArgumentException on a key that is already present, so
                    // al_simp must hold distinct values.
                    ht_simpsearches.Add(al_simp[i].ToString(), al_simp[i].ToString());
                }

            }
            SimpleSearch(s_searcht, b_checkboxes);
            // Stored after the layout is built; SimpleSearch does not read it, and the search
            // methods use it later as the fallback module list.
            ali_simplesearchmodules_start = al_simp;
        }

        /// <summary>
        /// Sets only the docking and the border and builds no child controls; everything else is
        /// created by the full constructor through SimpleSearch.
        /// </summary>
        public cSearch()
        {
            s_searchevent = "PerformSearch_GoToSearch";
            this.Dock = DockStyle.Fill;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        private void ctl_simplesearch_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ((cJTSplitContainerControl)sender).Panel1.Select();
        }

        private void tba_tool_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string s_tag = e.Button.Tag.ToString();

            switch (s_tag)
            {
                case "SaveQuery":
                    break;
                case "Search_PerformSearch":
                    break;
            }
        }

        /// <summary>
        /// Fills the search box and then takes the same path as a click on the search button,
        /// including that method's check that some module list is non-empty.
        /// </summary>
        public void PerformSimpleSearchFormCode(string s_val)
        {

            txb_search1.EditValue = s_val;
            btn_search_Click(btn_search, new EventArgs());
        }

        /// <summary>
        /// Opens the advanced-search form for one search module and returns. The search itself runs
        /// later, when the form's cJTEvent raises jteventfinished.
        /// </summary>
        private void AdvancedSearch(string s_inevent)
        {
            string st_event = s_inevent;
            // The raw argument is stored even when it is "Default", so JTAdvancedSearch receives
            // the name the link carried and not the substituted module.
            this.searcheventText = s_inevent;

            if (s_inevent == "Default")
            {
                if (s_defsearchmodule != null)
                    st_event = s_defsearchmodule;
            }

            cJTEvent newevent = new cJTEvent();
            // Subscribing before PerformEvent makes sure the completion is caught even if the form
            // finishes during the call.
            newevent.jteventfinished += new System.EventHandler(newevent_jteventfinished);

            newevent.PerformEvent(st_event);

            // When the "UsePreviousSearch" parameter is "J", the form opened by PerformEvent (the
            // static cJTEvent.FormWindow) is prefilled with the criteria of the previous search.
            if (last_query != null && cJTEvent.FormWindow != null && NordeNia.cStartData.GetJTParameter("UsePreviousSearch") == "J")
            {
                cObjectWindow form = (cObjectWindow)cJTEvent.FormWindow;
                form.SetQuery(last_query.QryList);
            }


            if (cJTEvent.FormWindow != null)
            {
                // ShowDialog blocks until the form closes, while Show returns at once; in both
                // cases the search is triggered by the jteventfinished handler and not here.
                if (NordeNia.cStartData.ShowAllWindowsAsDialog == "J")
                {
                    cJTEvent.FormWindow.ShowDialog();
                }
                else
                {
                    cJTEvent.FormWindow.Show();
                }
            }
        }

        /// <summary>
        /// Receives completions both from advanced-search forms and from the EditQuery path of the
        /// saved-query grid, which is why it switches on the reported EventType.
        /// </summary>
        void newevent_jteventfinished(object sender, EventArgs e)
        {
            // Switches to the advanced branch for any reported event type, so the next GetData
            // uses qry_list and s_searchcategory instead of the text box.
            b_advsearch = true;
            cJTSearchEventArgs jtargs = (cJTSearchEventArgs)e;

            if (jtargs.EventType == "Search")
            {
                this.qry_list = jtargs.Qry.QryList;
                this.s_searchcategory = jtargs.SearchCat;

                // A fresh cUserQuery replaces the previous one, so the stored result always
                // matches the criteria of this search.
                last_query = new cUserQuery(activeconn);
                last_query.QryList = qry_list;
                last_query.ObjectCategory = this.s_searchcategory;
                last_query.ObjectVariant = "SEARCH";

                PerformSearch();
            }
            else if (jtargs.EventType == "NodeUpdated")
            {
                // Saving a search inside the form is forwarded to the owner, for instance so it
                // can reload the saved-query list.
                if (this.jtsavedsearchadded != null)
                {
                    this.jtsavedsearchadded(sender, e);
                }
            }
        }

        private void ctl_form_jtwindowupdated(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Refreshes the saved-query grid only when one exists, which is only in the ShortcutsList
        /// layout; otherwise it reports "OK" and does nothing.
        /// </summary>
        public string UpdateShortcutsList()
        {

            if (usr_queries != null)
            {
                return UpdateShortcutsListGrid();
            }

            return "OK";
        }

        /// <summary>
        /// Reloads the saved queries into usr_queries and returns "OK" or the error text. It
        /// assumes usr_queries exists; UpdateShortcutsList is the guarded way to call it.
        /// </summary>
        public string UpdateShortcutsListGrid()
        {
            string s_message = "OK";
            try
            {
                DataSet ds_queries = new DataSet();

                string s_category = "";

                // By default both SEARCH and SEARCHPRKSKJ variants are listed; for RCMJP the
                // variant filter is replaced and only RCMJP rows in category RCMJP are listed.
                string s_objvariant = " and (objvariant = 'SEARCH' or objvariant = 'SEARCHPRKSKJ')";

                if (s_moduletype == "Jobbplan")
                {
                    s_category = " and kategori = 'JP' ";
                }
                else if (s_moduletype == "RCMJP")
                {
                    s_category = " and kategori = 'RCMJP' ";
                    s_objvariant = " and objvariant = 'RCMJP'";
                }

                // A row is listed when it belongs to the current user (compared in upper case) or
                // to '%', or when its avdeling is one of the user's jobbkat_k values in
                // t122bruk_a, or the user has a '%' jobbkat_k there, or avdeling itself is '%'.
                // The indeks range, the RAPPARAM exclusion and the app type narrow the list
                // further, and the name in the session language is aliased as navn_lang.
                string s_sql = "select brukerid, indeks, kategori, navn, navn_" + cStartData.LangSuffix +
                        " as navn_lang, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, xml_id, parent_objectid, objvariant, sql_tekst, objtabell from brukersporringer" +
                         " where ((upper(brukerid) = '" + SqlEscape(cStartData.JTUser.ToUpper()) + "' or brukerid = '%') or (avdeling is not null and(avdeling in " +
                         "(select a1.jobbkat_k from t122bruk_a a1 where a1.brukerid = '" + SqlEscape(cStartData.JTUser.ToUpper()) + "') or exists " +
                         "(select a2.jobbkat_k from t122bruk_a a2 where a2.brukerid = '" + SqlEscape(cStartData.JTUser.ToUpper()) + "' and a2.jobbkat_k = '%'))) or avdeling = '%') " +
                         "and (indeks < 0 or indeks > 100000) and kategori <> 'RAPPARAM' and apptype = '" + SqlEscape(this.s_searchapptype) + "'" + s_objvariant + s_category + " order by navn";

                s_message = activeconn.GetDataSet(ref ds_queries, "brukersporringer", s_sql);
                // Turning the status string into a cDBException sends the failure to the catch
                // below, which returns its JTMessage.
                if (s_message != "OK")
                    throw new cDBException(s_message);

                // View options are set after PopulateList, which may rebuild the grid's main view.
                usr_queries.PopulateList("BRUKERSPORRINGER", ds_queries);

                ((GridView)usr_queries.MainView).OptionsView.ShowGroupPanel = false;
                ((GridView)usr_queries.MainView).OptionsView.ShowIndicator = false;
                ((GridView)usr_queries.MainView).OptionsView.ShowFooter = false;
                ((GridView)usr_queries.MainView).OptionsView.ShowColumnHeaders = false;
                ((GridView)usr_queries.MainView).OptionsView.ColumnAutoWidth = true;

                ((ColumnView)usr_queries.MainView).OptionsBehavior.Editable = true;

            }
            catch (cDBException ex)
            {
                s_message = ex.JTMessage;
            }
            catch (Exception ex)
            {
                s_message = ex.Message;
            }
            return s_message;
        }

        /// <summary>
        /// Places the label, box, button and advanced link at fixed positions starting at y 10, in
        /// the space the hidden header took.
        /// </summary>
        public void TurnOffSearchHeader()
        {
            if (lab_header != null)
            {
                lab_header.Visible = false;
            }

            if (lab_search1 != null)
            {
                lab_search1.Location = new Point(10, 10);
            }

            if (txb_search1 != null)
            {
                txb_search1.Location = new Point(10, 30);
            }

            if (btn_search != null)
            {
                btn_search.Location = new Point(10, 60);
            }

            if (lla_search != null)
            {
                lla_search.Location = new Point(200, 60);
            }
        }

        /// <summary>
        /// Builds the layout named by s_pantype: "SimpSearch", "Search", names starting with
        /// "LOVSearch", or "ShortcutsList". Any failure is shown to the user instead of being
        /// thrown out of the constructor.
        /// </summary>
        private void SimpleSearch(string s_pantype, bool b_checkboxes)
        {
            string s_message = "OK";
            try
            {
                this.SuspendLayout();
                // The first module checkbox row sits at y 170, below the last-search link at y
                // 140; each further row is 30 pixels lower.
                int i_top = 170;

                // The text-search panel is built for every simple-search layout, but for
                // ShortcutsList only in Jobbplan or RCMJP, where it shares a split container with
                // the saved queries. Other ShortcutsList setups get the grid alone.
                if ((s_pantype == "ShortcutsList" && (s_moduletype == "Jobbplan" 
                        || s_moduletype == "RCMJP")) || (s_pantype == "SimpSearch" 
                        || s_pantype == "Search" || s_pantype.StartsWith("LOVSearch")))
                {
                    pan_simplesearch = new cJTPanelControl();
                    pan_simplesearch.Dock = DockStyle.Fill;
                    pan_simplesearch.AutoScroll = true;
                    pan_simplesearch.TabIndex = 0;

                    lab_header = new cJTLabel();
                    lab_header.Location = new Point(10, 10);
                    lab_header.Size = new Size(290, 50);
                    if (s_moduletype == "Jobbplan")
                    {
                        lab_header.Text = cJTApplicationText.GetUserMessage("SearchHeaderJP");
                    }
                    else if (s_moduletype == "RCMJP")
                    {
                        lab_header.Text = cJTApplicationText.GetUserMessage("SearchHeaderRCM");
                    }
                    else
                    {
                        lab_header.Text = cJTApplicationText.GetUserMessage("SearchHeader");
                    }
                    lab_header.Font = cJTFonts.Bold(cJTFonts.JTFont);

                    pan_simplesearch.Controls.Add(lab_header);

                    lab_search1 = new cJTLabel();
                    lab_search1.Location = new Point(10, 50);
                    lab_search1.Size = new Size(250, 30);
                    lab_search1.Text = cJTApplicationText.GetUserMessage("SearchText1");
                    pan_simplesearch.Controls.Add(lab_search1);

                    txb_search1 = new cJTTextEdit();
                    txb_search1.Location = new Point(10, 80);
                    txb_search1.Size = new Size(250, 23);
                    txb_search1.TabIndex = 1;
                    txb_search1.Text = "";
                    // The Enter key in this box starts a simple search without the module-list
                    // check the button makes.
                    txb_search1.KeyDown += new KeyEventHandler(txb_search1_KeyDown);
                    pan_simplesearch.Controls.Add(txb_search1);

                    btn_search = new cJTButton();
                    btn_search.Location = new Point(10, 110);
                    btn_search.Width = 100;
                    btn_search.Text = cJTApplicationText.GetUserMessage("SearchButton");
                    btn_search.Click += new EventHandler(btn_search_Click);

                    pan_simplesearch.Controls.Add(btn_search);

                    // With checkboxes off, the modules come from the user's saved list in
                    // t11bruker and show up as labels managed by AddSimpleSearchLinks, with a
                    // button that opens EditSearchModules.
                    if (!b_checkboxes)
                    {
                        ali_simplesearchmodules = new ArrayList();

                        cJTLabel lab_searchtext = new cJTLabel();
                        lab_searchtext.Location = new Point(10, 140);
                        lab_searchtext.Width = 150;
                        lab_searchtext.Text = cJTApplicationText.GetUserMessage("SOKMODULES");

                        pan_simplesearch.Controls.Add(lab_searchtext);

                        cJTButton btn_selectsearch = new cJTButton();
                        btn_selectsearch.Location = new Point(160, 140);
                        btn_selectsearch.Width = 100;
                        btn_selectsearch.Click += new EventHandler(btn_select_Click);
                        btn_selectsearch.Text = cJTApplicationText.GetUserMessage("CHOOSESEARCH");

                        pan_simplesearch.Controls.Add(btn_selectsearch);
                        // The saved value is a comma-separated list of module names, some with an
                        // "Adv" prefix, as btn_select_Click writes it.
                        string s_searchmodules = HelpClasses.GetDBText("select sokemoduler from t11bruker where brukerid = '"
                            + SqlEscape(cStartData.JTUser) + "'").ToString();

                        if (s_searchmodules.Length > 0)
                        {
                            ArrayList al_mod = new ArrayList();
                            cObject.DecodeCommaSeparatedValues(ref al_mod, s_searchmodules);

                            // binit is true, so AddSimpleSearchLinks also fills
                            // ali_simplesearchmodules with each module's free-text index.
                            this.AddSimpleSearchLinks(al_mod, true);
                        }

                    }


                    if (b_checkboxes)
                    {
                        // Checkboxes are built when more than one module is preset, or when the
                        // layout is neither SimpSearch nor LOVSearch. For example, a SimpSearch
                        // with one preset module gets none; ali_simplesearchmodules then stays
                        // null, and the search falls back to ali_simplesearchmodules_start.
                        if (ht_simpsearches.Count > 1 || (s_pantype != "SimpSearch" && !s_pantype.StartsWith("LOVSearch")))
                        {
                            cJTLinkLabel lla_lastsearch = new cJTLinkLabel();
                            lla_lastsearch.Location = new Point(10, 140);
                            lla_lastsearch.Size = new Size(150, 30);
                            lla_lastsearch.Text = cJTApplicationText.GetUserMessage("SHOWLASTSEARCH");
                            lla_lastsearch.Tag = "ShowLastSearch";

                            lla_lastsearch.Click += new EventHandler(lla_lastsearch_Click);
                            pan_simplesearch.Controls.Add(lla_lastsearch);


                            DataSet ds_searchtypes = new DataSet();

                            string s_category = "";

                            // Jobbplan and RCMJP are limited to their single module; other module
                            // types list every free-text module of the app type.
                            if (s_moduletype == "Jobbplan")
                            {
                                s_category = " and sokemodul = 'Search_JobPlan' ";
                            }
                            else if (s_moduletype == "RCMJP")
                            {
                                s_category = " and sokemodul = 'Search_RCMJP' ";
                            }


                            string s_searchtype = "select sokemodul, modul, sokemodulnavn_no, sokemodulnavn_en, sokemodulnavn_se, sokemodulnavn_de, sokemodulnavn_es, sokemodulnavn_fr, " +
                                "fritekstnavn, fritekstindeks, avansertsok, ikonnavn, fritekston, modulrettighet from jtsokemoduler where apptype = '" + SqlEscape(this.s_searchapptype) + "' and " +
                                "fritekstsok = 'J'" + s_category + " order by indeks";

                            s_message = activeconn.GetDataSet(ref ds_searchtypes, "jtsokemoduler", s_searchtype);
                            if (s_message != "OK")
                                throw new cDBException(s_message);

                            // The list starts empty and is filled with the modules that start
                            // checked, so it matches what the checkboxes show before any handler
                            // runs.
                            ali_simplesearchmodules = new ArrayList();

                            if (ds_searchtypes.Tables["jtsokemoduler"].Rows.Count > 0)
                            {
                                foreach (DataRow dr_search in ds_searchtypes.Tables["jtsokemoduler"].Rows)
                                {
                                    // A module is shown only when the licence check (modul) and
                                    // the rights check (modulrettighet) both pass.
                                    if (cStartData.CheckModule(dr_search["modul"].ToString()) && cStartData.CheckShowModule(dr_search["modulrettighet"].ToString()))
                                    {
                                        // With no preset modules, every permitted module is shown;
                                        // otherwise only those whose fritekstindeks is in the
                                        // preset set.
                                        if (ht_simpsearches.Count == 0 || ht_simpsearches.ContainsKey(dr_search["fritekstindeks"].ToString()))
                                        {
                                            cJTCheckEdit cbox = new cJTCheckEdit();
                                            cbox.Location = new Point(10, i_top);
                                            cbox.Size = new Size(250, 30);
                                            cbox.Text = dr_search["sokemodulnavn_" + cStartData.LangSuffix].ToString();
                                            cbox.Tag = dr_search["fritekstindeks"].ToString();

                                            // Modules flagged fritekston = "J" start checked and
                                            // are added to the list directly, because the
                                            // CheckedChanged handler is not attached yet.
                                            if (dr_search["fritekston"].ToString() == "J")
                                            {
                                                cbox.Checked = true;
                                                ali_simplesearchmodules.Add(dr_search["fritekstindeks"].ToString());
                                            }
                                            else
                                            {
                                                cbox.Checked = false;
                                            }

                                            // The handler is attached before the forced check
                                            // below, so for a Jobbplan/RCMJP box that starts
                                            // unchecked, setting Checked runs
                                            // chb_search_CheckedChanged and adds its index to the
                                            // list.
                                            cbox.CheckedChanged += new EventHandler(chb_search_CheckedChanged);
                                            pan_simplesearch.Controls.Add(cbox);

                                            // In Jobbplan and RCMJP the single module is always
                                            // searched, and its checkbox is hidden.
                                            if ((s_moduletype == "Jobbplan") || (s_moduletype == "RCMJP"))
                                            {
                                                cbox.Checked = true;
                                                cbox.Visible = false;
                                            }

                                            // The link's Tag carries the module name (sokemodul),
                                            // which StartAdvancedSearch passes on to
                                            // AdvancedSearch.
                                            if (dr_search["avansertsok"].ToString().ToLower() == "j")
                                            {
                                                cJTLinkLabel lla_advsearch = new cJTLinkLabel();

                                                lla_advsearch.Location = new Point(260, i_top);
                                                lla_advsearch.Size = new Size(100, 30);
                                                lla_advsearch.Text = cJTApplicationText.GetUserMessage("ADVSEARCH");
                                                lla_advsearch.Tag = dr_search["sokemodul"].ToString();
                                                lla_advsearch.Click += new EventHandler(StartAdvancedSearch);

                                                // In these module types the advanced link moves up
                                                // to y 140, next to the last-search link, since the
                                                // checkbox row is hidden.
                                                if ((s_moduletype == "Jobbplan") || (s_moduletype == "RCMJP"))
                                                {
                                                    lla_advsearch.Top = 140;
                                                }

                                                pan_simplesearch.Controls.Add(lla_advsearch);
                                            }
                                            i_top = i_top + 30;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (s_pantype == "ShortcutsList")
                {
                    usr_queries = new cJTListGrid(activeconn);
                    usr_queries.Dock = DockStyle.Fill;
                    // The grid is filled before its event handlers are attached.
                    UpdateShortcutsListGrid();
                    usr_queries.jthyperlinkclicked += new EventHandler(usr_queries_jthyperlinkclicked);
                    usr_queries.jtlistgridperformevent += new EventHandler(usr_queries_jtlistgridperformevent);

                    if ((s_moduletype == "Jobbplan") || (s_moduletype == "RCMJP"))
                    {
                        ctl_simplesearch = new cJTSplitContainerControl();
                        ctl_simplesearch.Horizontal = false;
                        ctl_simplesearch.Dock = DockStyle.Fill;

                        this.Controls.Add(ctl_simplesearch);

                        cJTLabel lab_savedsearches = new cJTLabel();
                        lab_savedsearches.Padding = new Padding(5);

                        lab_savedsearches.Text = cJTApplicationText.GetUserMessage("SavedSearches");
                        lab_savedsearches.Dock = DockStyle.Top;

                        ctl_simplesearch.Panel1.Controls.Add(pan_simplesearch);
                        ctl_simplesearch.Panel2.Controls.Add(usr_queries);
                        ctl_simplesearch.Panel2.Controls.Add(lab_savedsearches);

                        // The split container stacks its panels (Horizontal = false), with the
                        // text search on top, 250 pixels high, and the saved-query list with its
                        // header label below.
                        ctl_simplesearch.SplitterPosition = 250;
                    }
                    else
                    {
                        this.Controls.Add(usr_queries);
                    }
                }
                else if (s_pantype == "SimpSearch")
                {
                    // SimpSearch has no module rows between the text box and the button, so the
                    // controls are packed tighter than the defaults set above.
                    this.lab_header.Location = new Point(10, 10);
                    this.txb_search1.Location = new Point(10, 60);
                    this.lab_search1.Location = new Point(10, 40);
                    this.btn_search.Location = new Point(10, 90);

                    // With at most one preset module there is no checkbox list, so a single link
                    // tagged "Default" opens the advanced search for s_defsearchmodule.
                    if (ht_simpsearches.Count < 2)
                    {
                        lla_search = new cJTLinkLabel();
                        lla_search.Location = new Point(200, 90);
                        lla_search.Size = new Size(100, 30);
                        lla_search.Text = cJTApplicationText.GetUserMessage("ADVSEARCH");
                        lla_search.Tag = "Default";
                        lla_search.Click += new EventHandler(StartAdvancedSearch);

                        pan_simplesearch.Controls.Add(lla_search);
                    }

                    this.Controls.Add(pan_simplesearch);
                }
                else if (s_pantype.StartsWith("LOVSearch"))
                {
                    // The LOVSearch layouts put the text search in the left panel, 300 pixels
                    // wide, and leave Panel2 free; SearchRightPanel gives access to it.
                    ctl_simplesearch = new cJTSplitContainerControl();
                    ctl_simplesearch.Dock = DockStyle.Fill;

                    this.Controls.Add(ctl_simplesearch);
                    ctl_simplesearch.Panel1.Controls.Add(pan_simplesearch);
                    ctl_simplesearch.SplitterPosition = 300;

                    if (s_pantype.StartsWith("LOVSearchAdv"))
                    {
                        if (ht_simpsearches.Count < 2)
                        {
                            cJTLinkLabel lla_searchother = new cJTLinkLabel();
                            lla_searchother.Location = new Point(150, 110);
                            lla_searchother.Size = new Size(100, 30);
                            lla_searchother.Text = cJTApplicationText.GetUserMessage("ADVSEARCH");
                            // Substring(13) drops the 12-character "LOVSearchAdv" prefix plus one
                            // more character, and the rest is upper-cased; e.g. "LOVSearchAdvXabc"
                            // gives the tag "Search_ABC".
                            lla_searchother.Tag = "Search_" + s_pantype.Substring(13).ToUpper();
                            lla_searchother.Click += new EventHandler(StartAdvancedSearch);

                            pan_simplesearch.Controls.Add(lla_searchother);
                        }
                    }
                }
                else if (s_pantype == "Search")
                {
                    this.Controls.Add(pan_simplesearch);
                }


                // Every layout starts in simple mode, so SetActiveControl focuses the text box.
                b_advsearch = false;

                this.ResumeLayout();
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the module labels from al_modules, removing the ones made on an earlier call
        /// first. Entries starting with "Adv" also get an advanced-search link. When binit is true,
        /// the free-text index of each module is appended to ali_simplesearchmodules.
        /// </summary>
        private void AddSimpleSearchLinks(ArrayList al_modules, bool binit)
        {
            int i_top = 200;

            List<Control> toDelete = new List<Control>();

            // The removals are collected first and made in a second loop, because removing from
            // Controls while enumerating it would break the enumeration. Only controls named with
            // the "lab" and "advlink" prefixes given below are removed.
            foreach (Control control in pan_simplesearch.Controls)
            {
                if (control.Name.StartsWith("lab") || control.Name.StartsWith("advlink")
                            || control.Name == "     ")
                {
                    toDelete.Add(control);
                }
            }

            foreach (Control c in toDelete)
            {
                pan_simplesearch.Controls.Remove(c);
            }

            for (int k = 0; k < al_modules.Count; k++)
            {
                cJTLabel lab_search = new cJTLabel();
                // Labels and links are named after their y position, e.g. "lab200" and
                // "advlink200", which is how the next call finds and removes them.
                lab_search.Name = "lab" + i_top.ToString();
                lab_search.Location = new Point(40, (i_top));
                lab_search.Width = 240;

                string s_searchtype = al_modules[k].ToString();
                bool b_adv = false;

                if (s_searchtype.StartsWith("Adv"))
                {
                    // Replace removes every "Adv" in the entry, e.g. "AdvSearch_Image" becomes
                    // "Search_Image", which is the module name looked up below.
                    s_searchtype = s_searchtype.Replace("Adv", "");
                    b_adv = true;
                }


                // Looks up the free-text index by module name for the session app type
                // (cStartData.JTAppType); the checkbox query above filters by s_searchapptype
                // instead.
                string s_searchtypenr = HelpClasses.GetDBText("select fritekstindeks from jtsokemoduler where apptype = '" + SqlEscape(cStartData.JTAppType) + "' and sokemodul = '" + SqlEscape(s_searchtype) + "'").ToString();

                // Only the first build fills the list; btn_select_Click rebuilds the list on its
                // own before calling with binit false, so the indexes are not added twice.
                if (binit)
                {
                    ali_simplesearchmodules.Add(s_searchtypenr);
                }

                lab_search.Text = HelpClasses.GetDBText("select sokemodulnavn_" + cStartData.LangSuffix + " from jtsokemoduler where apptype = '" + SqlEscape(cStartData.JTAppType) + "' and sokemodul = '" + SqlEscape(s_searchtype) + "'").ToString();

                pan_simplesearch.Controls.Add(lab_search);

                if (b_adv)
                {
                    cJTLinkLabel lla_advsearch = new cJTLinkLabel();
                    lla_advsearch.Name = "advlink" + i_top.ToString();
                    lla_advsearch.Location = new Point(300, (i_top));
                    lla_advsearch.Size = new Size(100, 30);
                    lla_advsearch.Text = cJTApplicationText.GetUserMessage("ADVSEARCH");
                    lla_advsearch.Tag = s_searchtype;
                    lla_advsearch.Click += new EventHandler(StartAdvancedSearch);

                    pan_simplesearch.Controls.Add(lla_advsearch);
                }


                // Rows are 30 pixels apart starting at y 200, e.g. the third module sits at y 260.
                i_top = i_top + 30;
            }
        }

        /// <summary>
        /// Opens EditSearchModules preloaded with the current indexes. On OK, it rebuilds
        /// ali_simplesearchmodules, saves the chosen names per user and redraws the labels.
        /// </summary>
        private void btn_select_Click(object sender, EventArgs e)
        {
            cSearch.EditSearchModules frm_editsearch = new EditSearchModules(this.s_moduletype,
                this.s_searchapptype, this.ali_simplesearchmodules);

            // An advanced link clicked inside the dialog starts the search here, with that link as
            // sender, so its Tag (the module name) reaches AdvancedSearch.
            frm_editsearch.jtadvsearch += delegate(Object sender2, EventArgs args2)
            {
                this.StartAdvancedSearch(sender2, args2);
            };

            if (frm_editsearch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string s_dbtext = "";
                ArrayList al_mod = new ArrayList();

                // On OK the selection is rebuilt from scratch; on Cancel, including after an
                // advanced link, nothing changes.
                ali_simplesearchmodules.Clear();

                for (int i = 0; i < frm_editsearch.edited_list.Count; i++)
                {
                    string s_val = frm_editsearch.edited_list[i];
                    s_dbtext = s_dbtext + s_val + ",";
                    al_mod.Add(s_val);

                    // The "Adv" marker is kept in the saved text and in al_mod, but removed before
                    // the index lookup, e.g. "AdvSearch_Image" is looked up as "Search_Image".
                    if (s_val.StartsWith("Adv"))
                    {
                        s_val = s_val.Substring(3);
                    }

                    ali_simplesearchmodules.Add(HelpClasses.GetDBText("select fritekstindeks from jtsokemoduler where " + 
                        "apptype = '" + SqlEscape(cStartData.JTAppType) + "' and sokemodul = '" + SqlEscape(s_val) + "'").ToString());
                }

                // Removes the trailing comma, e.g. "A,B," becomes "A,B"; an empty selection stays
                // an empty string.
                if (s_dbtext.Length > 0)
                {
                    s_dbtext = s_dbtext.Substring(0, s_dbtext.Length - 1);
                }
                HelpClasses.RunUpdateCommand("update t11bruker set sokemoduler = '" + SqlEscape(s_dbtext) + "' where brukerid = '" +
                    SqlEscape(cStartData.JTUser) + "'");

                // binit is false because ali_simplesearchmodules has already been rebuilt in the
                // loop above.
                AddSimpleSearchLinks(al_mod, false);

            }
        }

        void frm_jtadvsearch(object sender, EventArgs e)
        {
            StartAdvancedSearch(sender, e);
        }

        /// <summary>
        /// Handles the grid's context actions on the first selected row, whose NodeCode is the
        /// query's indeks; with no row selected it only shows a prompt.
        /// </summary>
        void usr_queries_jtlistgridperformevent(object sender, EventArgs e)
        {
            if (usr_queries.SelectedRowsCount > 0)
            {
                cJTEventArgs jtargs = (cJTEventArgs)e;

                string s_eventtype = jtargs.EventType;

                string s_indeks = ((cNodeType)usr_queries.SelectedRowNodes[0]).NodeCode;
                if (s_eventtype == "ShowAsShortcut")
                {
                    cUserQuery qry = new cUserQuery(activeconn, s_indeks);

                    // Shortcuts are stored under the toolbar name "SHORTCUT" for app type
                    // FENRIVIO, and under the app type name for every other app type.
                    if (cStartData.JTAppType == "FENRIVIO")
                    {
                        qry.ViewInToolbar("SHORTCUT");
                    }
                    else
                    {
                        qry.ViewInToolbar(cStartData.JTAppType);
                    }

                }
                else if (s_eventtype == "RemoveFromShortcut")
                {
                    cUserQuery qry = new cUserQuery(activeconn, s_indeks);
                    qry.RemoveFromToolbar();
                }
                else if (s_eventtype == "EditQuery")
                {
                    // Queries whose index converts to more than 1000000000 open in the cJTRunSQL
                    // dialog; all others are loaded as cUserQuery and reopened through the search
                    // event.
                    if (cFunctions.ObjectIdToInt(s_indeks) > 1000000000)
                    {
                        cJTRunSQL frm_runsql = new cJTRunSQL((cNodeType)this.usr_queries.SelectedRowNodes[0]);
                        frm_runsql.ShowDialog();
                        frm_runsql.Dispose();
                        
                    }
                    else
                    {
                        cUserQuery qry = new cUserQuery(activeconn, s_indeks);

                        cNodeType nt_data = new cNodeType();
                        nt_data.ObjectCategory = qry.ObjectCategory;
                        nt_data.NodeCode = s_indeks;
                        nt_data.NodeType = "USERQUERY";

                        // Categories U, R, EIENDOM, K, BOK and ADM get node level 3, and every
                        // other category gets level 1.
                        if (nt_data.ObjectCategory == "U" || nt_data.ObjectCategory == "R" || nt_data.ObjectCategory == "EIENDOM" || nt_data.ObjectCategory == "K"
                            || nt_data.ObjectCategory == "BOK" || nt_data.ObjectCategory == "ADM")
                        {
                            nt_data.NodeLevel = 3;
                        }
                        else
                        {
                            nt_data.NodeLevel = 1;
                        }
                        // The same completion handler as AdvancedSearch is attached, so a query
                        // edited in the opened form runs as an advanced search.
                        cJTEvent newevent = new cJTEvent();
                        newevent.jteventfinished += new System.EventHandler(newevent_jteventfinished);
                        ArrayList selectedrows = new ArrayList();
                        selectedrows.Add(nt_data);

                        newevent.PerformEvent("Search", selectedrows);

                    }
                }
                else if (s_eventtype == "Delete")
                {
                    cUserQuery qry = new cUserQuery(activeconn, s_indeks);
                    qry.DeleteFromDatabase();

                    // The list is reloaded after deleting, so the removed row does not stay in the
                    // grid.
                    this.UpdateShortcutsList();
                }
            }
            else
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("CHOOSEQUERY"));
            }
        }

        void usr_queries_jthyperlinkclicked(object sender, EventArgs e)
        {
            if (this.jtperformsearch != null)
            {
                jtperformsearch(sender, e);
            }
        }

        void ctl_shortcuttree_jttreeupdated(object sender, EventArgs e)
        {
            if (this.jtperformsearch != null)
            {
                jtperformsearch(sender, e);
            }
        }

        /// <summary>
        /// Shows the stored result again without touching the database; nothing happens until a
        /// search has stored a DataSet in last_query.
        /// </summary>
        void lla_lastsearch_Click(object sender, EventArgs e)
        {
            if (last_query != null)
            {
                if (last_query.DSObject != null)
                {
                    s_searchcategory = last_query.ObjectCategory;

                    jtperformsearch(this, new cJTSearchEventArgs("ShowSearchResult", last_query.DSObject, s_searchcategory));
                }
            }
        }

        /// <summary>
        /// Carries search results (cJTSearchEventArgs with "ShowSearchResult" and related types)
        /// and grid actions (cJTEventArgs "ShowUserQuery") to the owner.
        /// </summary>
        public event EventHandler jtperformsearch;

        /// <summary>
        /// Raised when an advanced-search form reports "NodeUpdated".
        /// </summary>
        public event EventHandler jtsavedsearchadded;

        /// <summary>
        /// Keeps ali_simplesearchmodules in step with the checkboxes. Checking appends the box's
        /// index, and unchecking removes one matching entry.
        /// </summary>
        void chb_search_CheckedChanged(object sender, EventArgs e)
        {
            int i_index = -1;
            string s_val = ((cJTCheckEdit)sender).Tag.ToString();
            if (((cJTCheckEdit)sender).CheckState == CheckState.Checked)
            {
                    ali_simplesearchmodules.Add(s_val);
            }
            else
            {
                    if (ali_simplesearchmodules != null && ali_simplesearchmodules.Count > 0)
                    {
                        // The loop keeps the last match, so when the list is ["3","5","3"],
                        // unchecking "3" removes the item at position 2 and leaves ["3","5"].
                        for (int i = 0; i < ali_simplesearchmodules.Count; i++)
                        {
                            if (ali_simplesearchmodules[i].ToString() == s_val)
                            {
                                i_index = i;
                            }
                        }

                        if (i_index > -1)
                        {
                            ali_simplesearchmodules.RemoveAt(i_index);
                        }
                    }
            }
        }

        void txb_search1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter always runs a simple search, even after an advanced one, and skips the
                // module-list check that btn_search_Click makes.
                b_advsearch = false;
                PerformSearch();
            }
        }

        void StartAdvancedSearch(object sender, EventArgs e)
        {
            // The sender must be a cJTLinkLabel whose Tag holds a module name or "Default".
            AdvancedSearch(((cJTLinkLabel)sender).Tag.ToString());
        }

        /// <summary>
        /// Clears the grid's selection of the focused row before telling the owner to show
        /// sel_node.
        /// </summary>
        public void AddShortcutToTree(cNodeType sel_node)
        {

            if (usr_queries != null)
            {
                if (((GridView)this.usr_queries.MainView).FocusedRowHandle > -1)
                {
                    ((GridView)this.usr_queries.MainView).UnselectRow(((GridView)this.usr_queries.MainView).FocusedRowHandle);
                }
            }

            if (jtperformsearch != null)
            {
                jtperformsearch(this, new cJTEventArgs("ShowUserQuery", sel_node));
            }
        }

        public void Save()
        {
        }

        /// <summary>
        /// Same as PerformSearch("PerformSearch"), which matches the search prefix.
        /// </summary>
        public void  PerformSearch()
        {
            PerformSearch("PerformSearch");
        }

        public void PerformSearch(string s_param)
        {

            if (this.jtperformsearch != null)
            {
                // Any name of 13 or more characters that starts with "PerformSearch" runs a
                // search: "PerformSearch_GoToSearch" (24 characters) does, while "EditSearchData"
                // fails because its first 13 characters are "EditSearchDat".
                if (s_param.Length > 12 && s_param.Substring(0,13) == "PerformSearch")
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The wait screen is set up before GetData starts the worker, so its cancel
                    // handler is attached before any work begins.
                    if (b_usebgr)
                    {
                        frm_wait = new cJTWaitScreen(cJTApplicationText.GetUserMessage("DATASEARCH"));
                        frm_wait.jtcancel += new EventHandler(frm_wait_jtcancel);
                        frm_wait.ShowCancelButton(cJTApplicationText.GetUserMessage("MCancel"));

                        frm_wait.RefreshText();
                    }
                    GetData();

                    if (b_usebgr)
                    {
                        // ShowDialog blocks until bgr_RunWorkerCompleted or frm_wait_jtcancel sets
                        // DialogResult. RunWorkerCompleted is delivered on the UI thread through
                        // this dialog's message loop, so it cannot run before the dialog is
                        // showing.
                        frm_wait.ShowDialog();
                        frm_wait.Hide();

                        frm_wait.Close();
                        frm_wait.Dispose();
                        frm_wait = null;
                    }

                    this.Cursor = Cursors.Default;
                }
                else if (s_param == "EditSearchData")
                {
                    if (last_query != null)
                    {
                        jtperformsearch(this, new cJTSearchEventArgs("ShowSearchResultAndEdit", last_query.DSObject,
                            last_query.ObjectCategory));
                    }
                }
                else if (s_param == "ExportSearchedTasks")
                {
                    // Export runs only when the last search was of category "JSSOK", and uses the
                    // static cGARDETOObject.LastSearchWhere; any other case shows a message
                    // instead.
                    if (last_query != null && last_query.ObjectCategory == "JSSOK")
                    {
                        NS3459Export.View.ExportWizard frm_exportwizard = 
                            new NS3459Export.View.ExportWizard(cGARDETOObject.LastSearchWhere);

                        frm_exportwizard.ShowDialog();
                        frm_exportwizard.Dispose();
                    }
                    else
                    {
                        cUserMessage.ShowMessage("Forrige søk må være søk etter oppgaver for at dette valget skal kunne brukes");
                    }

                }
                else if (s_param == "JobPlanRefreshLastQuery")
                {
                    // Raises the stored result again, as the last-search link does, but without
                    // that link's DSObject check.
                    if (last_query != null)
                    {
                        jtperformsearch(this, new cJTSearchEventArgs("ShowSearchResult", last_query.DSObject, last_query.ObjectCategory));
                    }
                }
            }
        }


        /// <summary>
        /// Requests cancellation, releases the worker and asks the connection to cancel the running
        /// statement. Setting DialogResult then closes the wait dialog, which lets PerformSearch
        /// continue.
        /// </summary>
        void frm_wait_jtcancel(object sender, EventArgs e)
        {
            if (bgw_search != null)
            {
                this.bgw_search.CancelAsync();
                this.bgw_search.Dispose();
                this.bgw_search = null;

                activeconn.Cancel();
            }

            if (frm_wait != null)
            {
                frm_wait.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }


        /// <summary>
        /// Runs the search selected by b_advsearch. With b_usebgr it only starts the worker and
        /// leaves delivery to bgr_RunWorkerCompleted; otherwise it searches inline, stores the
        /// result in last_query and raises jtperformsearch. Errors are shown to the user and are
        /// not thrown.
        /// </summary>
        private void GetData()
        {
            string s_messages = "OK";

            try
            {
                b_savelastsearch = true;
                if (b_usebgr)
                {
                    // A worker from an earlier search is disposed before a new one is made, so
                    // each search has its own DoWork and RunWorkerCompleted handlers.
                    if (bgw_search != null)
                    {
                        bgw_search.Dispose();
                        bgw_search = null;
                    }

                    bgw_search = new BackgroundWorker();
                    bgw_search.WorkerSupportsCancellation = true;
                    bgw_search.DoWork += new DoWorkEventHandler(bgr_DoWork);

                    bgw_search.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgr_RunWorkerCompleted);
                    bgw_search.RunWorkerAsync();
                }
                else
                {

                    DataSet ds_data = new DataSet();
                    if (!b_advsearch)
                    {
                        cDBSearch search = new cDBSearch();
                        // The user's selection takes priority; when it is null or empty, the
                        // modules given at construction are searched instead.
                        if (ali_simplesearchmodules != null && ali_simplesearchmodules.Count > 0)
                        {
                            s_searchcategory = search.JTSimpleSearch(activeconn, ref ds_data, ali_simplesearchmodules, txb_search1.Text);
                        }
                        else
                        {
                            s_searchcategory = search.JTSimpleSearch(activeconn, ref ds_data, ali_simplesearchmodules_start, txb_search1.Text);
                        }
                    }
                    else
                    {
                        cDBSearch search = new cDBSearch();

                        string searchedCategory;
                        // The advanced search reports failure through its return string; a
                        // category it returns replaces the one set when the search started, but
                        // only when it is not blank.
                        s_messages = search.JTAdvancedSearch(activeconn, ref ds_data, searcheventText, s_searchcategory, qry_list, out searchedCategory);

                        if (s_messages != "OK")
                            throw new cDBException(s_messages);

                        if (!string.IsNullOrWhiteSpace(searchedCategory))
                        {
                            s_searchcategory = searchedCategory;
                        }

                    }

                    if (ds_data != null)
                    {
                        // Stores the result in last_query only if one exists; btn_search_Click and
                        // newevent_jteventfinished make sure it does.
                        if (b_savelastsearch)
                        {
                            if (last_query != null)
                            {
                                last_query.DSObject = ds_data;
                                last_query.ObjectVariant = "SEARCH";
                                last_query.ObjectCategory = s_searchcategory;
                            }
                        }
                        // Listeners receive the DataSet itself, together with the category it was
                        // found under.
                        jtperformsearch(this, new cJTSearchEventArgs("ShowSearchResult", ds_data, s_searchcategory));
                        b_savelastsearch = false;
                    }
                }

            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }

            // This is cleared after every search so that a later simple search does not pass on
            // the event text left by AdvancedSearch. When the background worker is used, it is
            // cleared in bgr_RunWorkerCompleted instead.
            if (!b_usebgr)
            {
                searcheventText = null;
            }
        }


        /// <summary>
        /// Runs on the UI thread after bgr_DoWork. It closes the wait dialog with OK or Cancel and,
        /// on success, delivers the result.
        /// </summary>
        void bgr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared here rather than in GetData, because GetData returns before the worker is
            // done with searcheventText.
            searcheventText = null;

            // An exception thrown in bgr_DoWork, such as a failed simple search, arrives as
            // e.Error and is shown in a MessageBox.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);

                if (frm_wait != null)
                {
                    frm_wait.DialogResult = DialogResult.Cancel;
                }
            }
            else if (e.Cancelled)
            {
                if (frm_wait != null)
                {
                    frm_wait.DialogResult = DialogResult.Cancel;
                }

                if (s_errormessage.Length > 0)
                {
                    cUserMessage.ShowMessage(s_errormessage);
                }
            }
            else
            {
                if (!bgw_search.CancellationPending)
                {
                    // Result is read only on this success path; RunWorkerCompletedEventArgs.Result
                    // throws when the run was cancelled or failed.
                    cUserQuery tmp_query = (cUserQuery)e.Result;
                    DataSet ds_data = tmp_query.DSObject;
                    if (ds_data != null)
                    {
                        if (b_savelastsearch)
                        {
                            // The worker's query object replaces last_query as a whole; it holds
                            // the DataSet, category and SEARCH variant set in bgr_DoWork.
                            last_query = tmp_query;
                        }

                        // DoWork writes s_searchcategory in both branches. The advanced branch
                        // copies the searched category from s_searchlistcategory when it holds
                        // text, and otherwise keeps the category set when the search was started.
                        string searchCat = this.s_searchcategory;
                        jtperformsearch(this, new cJTSearchEventArgs("ShowSearchResult", ds_data, searchCat, qry_list));
                        b_savelastsearch = false;

                        // The DataSet is disposed as soon as the event returns, so a listener has
                        // to finish with it inside the call.
                        ds_data.Dispose();
                        ds_data = null;
                    }
                    if (frm_wait != null)
                    {
                        frm_wait.DialogResult = DialogResult.OK;
                    }
                }
                else if (frm_wait != null)
                {
                    frm_wait.DialogResult = DialogResult.Cancel;
                }

            }
        }

        /// <summary>
        /// Runs on the worker thread. It performs the same search as the inline path of GetData and
        /// returns the result wrapped in a cUserQuery through e.Result.
        /// </summary>
        void bgr_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared at the start so that bgr_RunWorkerCompleted shows only this run's error.
            s_errormessage = "";

            DataSet ds_data = new DataSet();
            if (!b_advsearch)
            {
                cDBSearch search = new cDBSearch();
                if (ali_simplesearchmodules != null && ali_simplesearchmodules.Count > 0)
                {
                    s_searchcategory = search.JTSimpleSearch(activeconn, ref ds_data, ali_simplesearchmodules, txb_search1.Text);
                }
                else
                {
                    s_searchcategory = search.JTSimpleSearch(activeconn, ref ds_data, ali_simplesearchmodules_start, txb_search1.Text);
                }
            }
            else
            {
                cDBSearch search = new cDBSearch();
                string s_message = "OK";

                // Only the advanced branch catches its errors; they become a cancelled run
                // carrying s_errormessage. An exception in the simple branch leaves the method and
                // reaches RunWorkerCompleted as e.Error.
                try
                {
                    s_message = search.JTAdvancedSearch(activeconn, ref ds_data, searcheventText, s_searchcategory,
                        qry_list, out s_searchlistcategory);

                    if (s_message != "OK")
                        throw new cDBException(s_message);

                    if (!string.IsNullOrWhiteSpace(s_searchlistcategory))
                    {
                        s_searchcategory = s_searchlistcategory;
                    }
                }
                catch (cDBException ex)
                {
                    this.s_errormessage = ex.JTMessage;
                    e.Cancel = true;
                }
                catch (Exception ex)
                {
                    this.s_errormessage = ex.Message;
                    e.Cancel = true;
                }
            }

            // A CancelAsync that arrived during the search marks the run as cancelled, so its
            // result is not delivered.
            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
            }

            cUserQuery tmp_query = new cUserQuery(activeconn);
            tmp_query.DSObject = ds_data;
            tmp_query.ObjectVariant = "SEARCH";
            tmp_query.ObjectCategory = s_searchcategory;

            e.Result = tmp_query;
        }


        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);  // Clean up any components being used.
        }

        private void lla_advanced_Click(object sender, EventArgs e)
        {
            AdvancedSearch("SearchImage");
        }


        /// <summary>
        /// Switches to simple mode and runs s_searchevent, but only when the user's selection or
        /// the constructor's preset list holds at least one module.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            b_advsearch = false;

            // GetData stores results only in an existing last_query, so one is created before the
            // first simple search.
            if (last_query == null)
            {
                last_query = new cUserQuery(activeconn);
            }

            if (ali_simplesearchmodules != null && ali_simplesearchmodules.Count > 0)
            {
                this.PerformSearch(s_searchevent);
            }
            else if (ali_simplesearchmodules_start != null && ali_simplesearchmodules_start.Count > 0)
            {
                this.PerformSearch(s_searchevent);
            }
            else
            {
                // With neither list filled, the user is told that no search module is chosen.
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOSEARCHCHOSEN"));
            }
        }



        /// <summary>
        /// Modal dialog listing the permitted search modules in titled groups. edited_list holds
        /// the checked modules' tags, where a module with an advanced search is tagged "Adv" plus
        /// its sokemodul and others plain sokemodul.
        /// </summary>
        private class EditSearchModules : DevExpress.XtraEditors.XtraForm
        {
            /// <summary>
            /// Read by btn_select_Click after ShowDialog returns OK.
            /// </summary>
            public List<string> edited_list;
            /// <summary>
            /// Every checkbox in the dialog, kept so the select-all and unselect-all buttons can
            /// reach them across the group boxes.
            /// </summary>
            List<cJTCheckEdit> allmodules;
            string s_moduletype;
            string s_searchapptype;
            public event EventHandler jtadvsearch;

            /// <summary>
            /// a_simpsearches holds free-text indexes, and each checkbox is matched to it through
            /// the row's fritekstindeks.
            /// </summary>
            public EditSearchModules(string s_modtype, string s_searchtyp, ArrayList a_simpsearches)
            {
                this.s_moduletype = s_modtype;
                this.s_searchapptype = s_searchtyp;
                edited_list = new List<string>();

                List<string> ht_simpsearches = new List<string>();
                if (a_simpsearches != null && a_simpsearches.Count > 0)
                {
                    for (int i = 0; i < a_simpsearches.Count; i++)
                    {
                        ht_simpsearches.Add(a_simpsearches[i].ToString());
                    }
                }

                
                string s_message = "OK";
                try
                {
                    int i_top = 40;

                    cJTPanelControl pan_simplesearch = new cJTPanelControl();
                    pan_simplesearch.Dock = DockStyle.Fill;

                    DataSet ds_searchtypes = new DataSet();

                    string s_category = "";

                    if (s_moduletype == "Jobbplan")
                    {
                        s_category = " and sokemodul = 'Search_JobPlan' ";
                    }
                    else if (s_moduletype == "RCMJP")
                    {
                        s_category = " and sokemodul = 'Search_RCMJP' ";
                    }


                    // The module groups are joined in, and rows are ordered by the expression
                    // gardetoDBC.gardetoNvl builds from g.indeks and "99", then by s.indeks, so
                    // that rows of one group come one after another.
                    string s_searchtype = "select s.sokemodul, s.modul, s.sokemodulnavn_no, s.sokemodulnavn_en, s.sokemodulnavn_se, s.sokemodulnavn_de, s.sokemodulnavn_es, s.sokemodulnavn_fr, s.fritekstnavn, s.fritekstindeks, s.avansertsok, s.ikonnavn, s.fritekston, s.modulrettighet, s.modulgruppe, g.modulgruppenavn_" +
                        cStartData.LangSuffix + " as modulgruppenavn  from jtsokemoduler s left outer join jtmodulgrupper g on s.modulgruppe = g.modulgruppe and s.apptype = g.apptype where s.apptype = '" + SqlEscape(this.s_searchapptype) + "' and " +
                        "s.fritekstsok = 'J'" + s_category + " order by " + gardetoDBC.gardetoNvl("g.indeks", "99") + ", s.indeks";

                    // This query runs on cActiveConn.ActiveConn, not on the connection the outer
                    // control was given.
                    s_message = cActiveConn.ActiveConn.GetDataSet(ref ds_searchtypes, "jtsokemoduler", s_searchtype);
                    if (s_message != "OK")
                        throw new cDBException(s_message);

                    if (ds_searchtypes.Tables["jtsokemoduler"].Rows.Count > 0)
                    {
                        cJTGroupControl grp = null;
                        int i_leftpos = 10;
                        int i_toppos = 40;
                        int i_max_topval = 0;
                        // Filled only when rows exist; the button handlers iterate it.
                        allmodules = new List<cJTCheckEdit>();

                        foreach (DataRow dr_search in ds_searchtypes.Tables["jtsokemoduler"].Rows)
                        {
                            if (cStartData.CheckModule(dr_search["modul"].ToString()) && cStartData.CheckShowModule(dr_search["modulrettighet"].ToString()))
                            {
                                // A new group box opens each time a shown row's modulgruppe
                                // differs from the current box's Name, so rows of one group share
                                // a box only when they come consecutively.
                                if(grp== null)
                                {
                                    i_top = 25;
                                    grp = new cJTGroupControl();
                                    grp.Name = dr_search["modulgruppe"].ToString();
                                    grp.Text = dr_search["modulgruppenavn"].ToString();
                                    grp.Location = new Point(i_leftpos, i_toppos);
                                    grp.Size = new Size(390, 90);
                                    pan_simplesearch.Controls.Add(grp);
                                }else if(grp.Name != dr_search["modulgruppe"].ToString())
                                {
                                    // The box being closed gets the height of its rows, e.g. 4
                                    // modules give 25 + 4*30 = 145.
                                    grp.Height = i_top;
                                    // If the closed box ends below 600, the next box starts a new
                                    // column at y 10, 400 pixels to the right. For example, a box
                                    // at y 500 with height 145 ends at 645, so the next one goes
                                    // to (410, 10); a box at y 40 ends at 185, so the next one
                                    // goes to y 40 + 145 + 10 = 195.
                                    if (i_toppos + grp.Height > 600)
                                    {
                                        i_toppos = 10;
                                        i_leftpos += 400;
                                        if (i_max_topval < grp.Top + grp.Height)
                                        {
                                            i_max_topval = grp.Top + grp.Height;
                                        }
                                    }
                                    else
                                    {
                                        i_toppos = i_toppos + i_top + 10;
                                    }
                                    grp = null;
                                    i_top = 25;
                                    grp = new cJTGroupControl();
                                    grp.Name = dr_search["modulgruppe"].ToString();
                                    grp.Text = dr_search["modulgruppenavn"].ToString();
                                    grp.Location = new Point(i_leftpos, i_toppos);
                                    grp.Size = new Size(390, 90);
                                    pan_simplesearch.Controls.Add(grp);
                                }
                                cJTCheckEdit cbox = new cJTCheckEdit();
                                cbox.Location = new Point(10, i_top);
                                cbox.Size = new Size(250, 30);
                                cbox.Text = dr_search["sokemodulnavn_" + cStartData.LangSuffix].ToString();
                                // The "Adv" prefix tells btn_select_Click and AddSimpleSearchLinks
                                // that this module also gets an advanced-search link.
                                cbox.Tag = (dr_search["avansertsok"].ToString().ToLower() == "j" ? "Adv" : "") +
                                    dr_search["sokemodul"].ToString();

                                // Preselected modules are added to edited_list directly, because
                                // the CheckedChanged handler is attached only after this.
                                if(ht_simpsearches.Contains(dr_search["fritekstindeks"].ToString()))
                                {
                                    cbox.Checked = true;
                                    edited_list.Add(cbox.Tag.ToString());
                                }
                                else
                                {
                                    cbox.Checked = false;
                                }

                                cbox.CheckedChanged += new EventHandler(chb_searchedit_CheckedChanged);
                                grp.Controls.Add(cbox);

                                allmodules.Add(cbox);

                                // The forced check runs chb_searchedit_CheckedChanged, whose
                                // Contains test keeps the tag from being added twice.
                                if (s_moduletype == "Jobbplan" || s_moduletype == "RCMJP")
                                {
                                    cbox.Checked = true;
                                    cbox.Visible = false;
                                }

                                if (dr_search["avansertsok"].ToString().ToLower() == "j")
                                {
                                    cJTLinkLabel lla_advsearch = new cJTLinkLabel();

                                    lla_advsearch.Location = new Point(260, i_top);
                                    lla_advsearch.Size = new Size(100, 30);
                                    lla_advsearch.Text = cJTApplicationText.GetUserMessage("ADVSEARCH");
                                    // Unlike the checkbox tag, the link tag is the plain module
                                    // name, which is the form that AdvancedSearch takes.
                                    lla_advsearch.Tag = dr_search["sokemodul"].ToString();
                                    lla_advsearch.Click += new EventHandler(lla_search_Click);

                                    if (s_moduletype == "Jobbplan" || s_moduletype == "RCMJP")
                                    {
                                        lla_advsearch.Top = 140;
                                    }
                                    grp.Controls.Add(lla_advsearch);
                                }
                                i_top = i_top + 30;
                            }
                        }

                        // The last box is closed here because the loop closes a box only when the
                        // next group starts; i_max_topval then holds the lowest box bottom seen.
                        if(grp != null)
                        {
                            grp.Height = i_top;
                            if (i_max_topval < grp.Top + grp.Height)
                            {
                                i_max_topval = grp.Top + grp.Height;
                            }
                        }

                       


                            cJTButton btn_resetCheckboxes = new cJTButton();
                            btn_resetCheckboxes.Location = new Point(10, 10);
                            btn_resetCheckboxes.Text = cJTApplicationText.GetUserMessage("MUnSelectAll");
                            btn_resetCheckboxes.Size = new Size(80, 25);
                            btn_resetCheckboxes.Click += new EventHandler(btn_reset_Click);

                            pan_simplesearch.Controls.Add(btn_resetCheckboxes);


                            cJTButton btn_allCheckboxes = new cJTButton();
                            btn_allCheckboxes.Location = new Point(120, 10);
                            btn_allCheckboxes.Text = cJTApplicationText.GetUserMessage("MSelectAll");
                            btn_allCheckboxes.Size = new Size(80, 25);
                            btn_allCheckboxes.Click += new EventHandler(btn_all_Click);


                            pan_simplesearch.Controls.Add(btn_allCheckboxes);
                        


                        // OK and Cancel sit 10 pixels below the lowest box; when no row passes the
                        // checks, i_max_topval stays 0 and they sit at y 10.
                        cJTButton btn_okMessageFraction = new cJTButton();
                        btn_okMessageFraction.Location = new Point(10, i_max_topval + 10);
                        btn_okMessageFraction.Text = cJTApplicationText.GetUserMessage("OK");
                        btn_okMessageFraction.Size = new Size(80, 25);
                        btn_okMessageFraction.Click += new EventHandler(btn_ok_Click);

                        pan_simplesearch.Controls.Add(btn_okMessageFraction);


                        cJTButton btn_cancel = new cJTButton();
                        btn_cancel.Location = new Point(120, i_max_topval + 10);
                        btn_cancel.Text = cJTApplicationText.GetUserMessage("MCancel");
                        btn_cancel.Size = new Size(80, 25);
                        btn_cancel.Click += new EventHandler(btn_cancel_Click);

                        pan_simplesearch.Controls.Add(btn_cancel);

                        // The width covers every column used plus one box width, and the height
                        // leaves room for the buttons, e.g. one column with the lowest box at 400
                        // gives 410 by 550.
                        this.Size = new Size(i_leftpos + 400, i_max_topval + 150);

                    }

                    this.Controls.Add(pan_simplesearch);
                }
                catch (cDBException)
                {
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Each forced check also runs the CheckedChanged handler; both places test Contains
            /// first, so every tag appears in edited_list at most once.
            /// </summary>
            void btn_all_Click(object sender, EventArgs e)
            {
                foreach (cJTCheckEdit cbox in allmodules)
                {
                    cbox.Checked = true;
                    string s_tag = cbox.Tag.ToString();
                    if (!edited_list.Contains(s_tag))
                    {
                        edited_list.Add(s_tag);
                    }
                }
            }

            /// <summary>
            /// Empties the selection: each box is unchecked and its tag is removed from
            /// edited_list, which is not emptied directly.
            /// </summary>
            void btn_reset_Click(object sender, EventArgs e)
            {
                foreach (cJTCheckEdit cbox in allmodules)
                {
                    cbox.Checked = false;
                    string s_tag = cbox.Tag.ToString();
                    if (edited_list.Contains(s_tag))
                    {
                        edited_list.Remove(s_tag);
                    }
                }
            }

            void btn_cancel_Click(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.Cancel;
            }

            void btn_ok_Click(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.OK;
            }

            /// <summary>
            /// Closes the dialog with Cancel, so btn_select_Click keeps the old selection, and
            /// starts the advanced search for this link's module through jtadvsearch.
            /// </summary>
            void lla_search_Click(object sender, EventArgs e)
            {
                this.DialogResult = DialogResult.Cancel;

                if (this.jtadvsearch != null)
                {
                    this.jtadvsearch(sender, e);
                }
            }

            /// <summary>
            /// Adds or removes the box's tag, with Contains checks so that adding twice or removing
            /// a missing tag changes nothing.
            /// </summary>
            void chb_searchedit_CheckedChanged(object sender, EventArgs e)
            {
                string s_val = ((cJTCheckEdit)sender).Tag.ToString();
                if (((cJTCheckEdit)sender).CheckState == CheckState.Checked)
                {
                    if (!edited_list.Contains(s_val))
                    {
                        edited_list.Add(s_val);
                    }
                }
                else
                {
                    if (edited_list.Contains(s_val))
                    {
                        edited_list.Remove(s_val);
                    }
                }
            }

        }
    }
}
