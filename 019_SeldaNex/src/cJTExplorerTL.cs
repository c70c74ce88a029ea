using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GaldeVik;

namespace SeldaNex
{
    /// <summary>
    /// Panel control that owns every explorer view and raises jtexpl_closes, jtmainmenuupdate,
    /// jtcurrentdetailviewsaved and jtupdatestatusbar to its host form.
    /// </summary>
    public  class cJTExplorerTL : DevExpress.XtraEditors.PanelControl
    {
        #region Member variables
        /// <summary>
        /// Set to "Tree" or "List" by UpdateFromTree, UpdateFromList and UpdateListGridFromSearch.
        /// The final routing step of ExplorerEvent reads it to choose whether an unhandled command
        /// goes to the list grid or to the navigator tree.
        /// </summary>
        private string s_focusedcontrol = "Null";
        /// <summary>
        /// Name of the control that raised the event being handled, or "MainMenu" for ribbon,
        /// bar-item and cJTEvent senders and whenever the name cannot be read. It is compared with
        /// "ctl_list" and "ctl_tree" when commands are routed.
        /// </summary>
        private string s_eventcontrol = "Null";
        private bool b_markcadobject = true;
        private bool b_markbimobject = true;
        /// <summary>
        /// Cleared while ShowSearchInExplorer or ShowListInExplorer fills the list and set again
        /// afterwards. A Refresh handled while it is false leaves the navigator tree alone.
        /// </summary>
        private bool b_updatetree = true;
        /// <summary>
        /// Set to true only at the end of BeforeClose, after the detail form, list edits and layout
        /// settings were handled without an exception.
        /// </summary>
        private bool b_closedatasaved = false;
        public bool CloseDataSaved
        {
            get { return b_closedatasaved; }
            set { b_closedatasaved = value; }
        }
        /// <summary>
        /// Host form passed to InitializeJTExplorer. BeforeClose casts it to Form to read its
        /// position and size, and the skin and language events cast it to GARDETOMain, so it must
        /// be one of those types.
        /// </summary>
        private object mainobject;
        /// <summary>
        /// Container that holds the navigator (nav_main), the splitters, the header label and the
        /// left, middle and right panels. It is created in InitializeJTExplorer, so every method
        /// that touches it needs that call first.
        /// </summary>
        private cJTNavBarContainer jtcontain;
        /// <summary>
        /// Holder for the detail form and its toolbar. PanelSetup places it in the middle panel for
        /// TreeDetail and ListDetail and in the right panel for three-panel list views.
        /// </summary>
        private cJTPanelControl pan_detformpanel;
        /// <summary>
        /// Holder for the current home panel. PanelSetup swaps pan_viewhome in and out of it.
        /// </summary>
        private cJTPanelControl pan_homepanel;
        /// <summary>
        /// Holder for the admin panel, which is created the first time the Admin view is shown.
        /// </summary>
        private cJTPanelControl pan_adminpanel;
        /// <summary>
        /// Holder for pan_detailview, shown in the middle for DetailView and on the right for
        /// SearchDetails.
        /// </summary>
        private cJTPanelControl pan_detailviewpanel;
        /// <summary>
        /// Home panel shown now. Its Name is the home type it was built for, and PanelSetup
        /// compares that name with s_currenthometype to decide whether to swap it.
        /// </summary>
        private cJTHome pan_viewhome;
        private cJTAdminPanel pan_viewadmin; 
        private GARDETODetailViewPanel pan_detailview;
        private cJTWebBrowser web_viewer;
        private cJTPanelControl bim_panel;
        /// <summary>
        /// List grid created on first use by ShowList and kept for the life of the explorer.
        /// </summary>
        private cJTListGrid ctl_listgrid;
        /// <summary>
        /// Detail form shown now. UpdateDetailForm replaces it on each new node, and a cEmptyForm
        /// is used when there is nothing to show.
        /// </summary>
        private cForm ctl_detform;
        /// <summary>
        /// Toolbar for the detail form, created once by AddDetToolbar and removed again when
        /// UpdateDetailForm changes forms.
        /// </summary>
        private cJTDevExToolStrip det_tstr;
        /// <summary>
        /// Cache of home panels keyed by their Name, so that returning to an earlier home type
        /// reuses the built panel instead of loading it again.
        /// </summary>
        private Hashtable ht_homepanels;
        /// <summary>
        /// Nodes last shown by the tree, the list and the detail form. Navigation and Refresh
        /// events clear them so the next selection is treated as new.
        /// </summary>
        private WELDEBEX.cNodeType active_tree_node;
        private WELDEBEX.cNodeType active_list_node;
        private WELDEBEX.cNodeType active_detail_node;
        /// <summary>
        /// Header label created only for the "List" explorer type. ShowDataForNode writes the node
        /// name into it when it exists.
        /// </summary>
        private cJTLabel lab_header;
        /// <summary>
        /// When true, NewViewType first tries to show a node's URL in the web viewer. It starts
        /// from the startup setting, and the WebView, CadView and BIMView commands switch it.
        /// </summary>
        private bool b_showweb = false;
        /// <summary>
        /// Name of the layout on screen, such as "Home", "Folders", "TreeList", "TreeDetail",
        /// "Admin", "DetailView", "Search", "ShowSearch", "SearchDetails", "WebView", "List",
        /// "ListDetail" or "ListEdit". "New" is set only to force the next comparison to differ, so
        /// that PanelSetup runs again.
        /// </summary>
        private string s_currentview;
        /// <summary>
        /// Which home page to show: "Home", "OBJECTHOME_" plus a node code, a module name,
        /// "TreeList" or "Module". It is compared with pan_viewhome.Name.
        /// </summary>
        private string s_currenthometype;
        /// <summary>
        /// Home layout given by a MyPageSetupChanged event. While it is non-null, every Home setup
        /// rebuilds the home panel from it and does not cache that panel.
        /// </summary>
        private string s_setuphomeparams;
        private string s_currentjptype;
        /// <summary>
        /// Chosen pane layout: "ShowTreeListDetail", "ShowTreeList" or "ShowTreeDetail" for tree
        /// windows, and "ShowListDetail", "ShowList" or "ShowEditList" for list windows.
        /// BeforeClose stores it in the panelsetup column.
        /// </summary>
        private string s_panelview;
        /// <summary>
        /// Explorer type given to InitializeJTExplorer. It selects the start view, the check
        /// applied to the returned selection on Exit, and whether BeforeClose saves settings.
        /// </summary>
        private string s_expltype;        
        /// <summary>
        /// URL found by NewViewType for the current node. An empty value makes it pick a non-web
        /// view.
        /// </summary>
        private string s_currenturl = "";
        /// <summary>
        /// Cleared at the start of every ExplorerEvent and set by UpdateFromTree. After
        /// NavGroupChanged it shows whether the tree refresh already reached UpdateFromTree.
        /// </summary>
        private bool b_treeupdatedwhennavchanged = false;
        /// <summary>
        /// Set only while the tree is sent back to the node still shown after a "Cancel" answer, so
        /// that UpdateFromTree ignores that reselection.
        /// </summary>
        private bool b_backoncancel = false;
        private static string s_exptypeStatic = "";
        private string s_currentcadhandle = "";
        private string s_currentcadfile_id = "";
        private string s_currentbimfile_id = "";
        private string s_previousbimfile_id = "";
        /// <summary>
        /// Key of what the list holds. "6-LASTSEARCH-M" marks a search result and "Null-Null-Null"
        /// is set for a null node. UpdateFromTree reloads the list when a node's
        /// "code-type-category" differs from it.
        /// </summary>
        private string s_currentobjectinlist;
        /// <summary>
        /// Either "Details" or "Thumbnails". ShowList passes it to the grid's SetViewType, so set
        /// it before calling ShowList or PanelSetup.
        /// </summary>
        private string s_listview = "Details";
        /// <summary>
        /// Timing text gathered during start-up. TimeMessage returns it together with the
        /// container's own timing.
        /// </summary>
        private string timemessage = "";
        #endregion
        /// <summary>
        /// Only the border is set here. The panels are built by InitializeJTExplorer, which the
        /// host must call before the control is used.
        /// </summary>
        public cJTExplorerTL()
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder; 
        }

        #region JTEvents
        /// <summary>
        /// jtexpl_closes is raised by the Exit command with the chosen nodes. jtmainmenuupdate
        /// tells the menus what changed, jtcurrentdetailviewsaved follows a successful Save, and
        /// jtupdatestatusbar carries counts and timing text.
        /// </summary>
        public event System.EventHandler jtexpl_closes;
        public event System.EventHandler jtmainmenuupdate;
        public event System.EventHandler jtcurrentdetailviewsaved;
        public event System.EventHandler jtupdatestatusbar;
        #endregion

        /// <summary>
        /// Number of visible panels: 1 for list windows, 2 for tree plus one view, and 3 for tree,
        /// list and detail form. Several branches show the detail form only when it is 3.
        /// </summary>
        private int i_panels;
        #region Private methods
        /// <summary>
        /// Builds the toolbar once for the given node and docks it at the top of the detail form
        /// holder. The Contains check stops it from being added twice.
        /// </summary>
        private void AddDetToolbar(WELDEBEX.cNodeType jtnode)
        {
            if (det_tstr == null)
            {
                det_tstr = new cJTDevExToolStrip(JTDBConn.cActiveConn.ActiveConn, "FORM", "Get", jtnode);
                det_tstr.ItemClicked += new System.EventHandler(this.det_tstr_ItemClicked);
                det_tstr.Dock = DockStyle.Top;
            }

            if (!pan_detformpanel.Controls.Contains(det_tstr))
            {
                pan_detformpanel.Controls.Add(det_tstr);
            }
        }

        /// <summary>
        /// The clicked item's Tag string becomes the event type sent to ExplorerEvent, so a tag of
        /// the form "Type_Param" is split there into command and parameter.
        /// </summary>
        private void det_tstr_ItemClicked(object sender, EventArgs e)
        {
            string s_param;
            s_param = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag.ToString();
            this.ExplorerEvent(sender, new WELDEBEX.cJTEventArgs(s_param));
        }

        /// <summary>
        /// Creates the grid on first use. Its name "ctl_list" is what ExplorerEvent compares with
        /// the sender's name, and its update and perform events are wired to ExplorerEvent and
        /// ctl_listgrid_jtlistgridperformevent. On every call it applies s_listview, so this is
        /// also how a Details or Thumbnails change takes effect.
        /// </summary>
        private void ShowList()
        {
            if (ctl_listgrid == null)
            {
                ctl_listgrid = new cJTListGrid(JTDBConn.cActiveConn.ActiveConn);
                ctl_listgrid.Name = "ctl_list";
                ctl_listgrid.Dock = DockStyle.Fill;
                ctl_listgrid.jtlistgridupdated += new EventHandler(this.ExplorerEvent);
                ctl_listgrid.jtlistgridperformevent += new System.EventHandler(this.ctl_listgrid_jtlistgridperformevent);
            }
            ctl_listgrid.SetViewType(s_listview);

        }

        /// <summary>
        /// Builds a new detail view panel inside pan_detailviewpanel and forwards its change event
        /// to the tree. It needs pan_detailviewpanel to exist, and PanelSetup calls it again if the
        /// panel is null.
        /// </summary>
        private void CreateGARDETODetailViewPanel()
        {
            pan_detailview = new GARDETODetailViewPanel(JTDBConn.cActiveConn.ActiveConn);
            pan_detailview.jtadminpanelchanged += new EventHandler(pan_detailview_jtdetailviewpanelchanged);
            pan_detailview.Dock = DockStyle.Fill;
            pan_detailviewpanel.Controls.Add(pan_detailview);
        }

        /// <summary>
        /// Restores splitter positions saved in cJTWinLayout by ChangeExplorer and ExplorerEvent.
        /// With three panels both splitters are set; with two, the main splitter takes the search,
        /// list or tree position according to the view; a single panel is left unchanged. Any
        /// exception is swallowed so that the view change can finish.
        /// </summary>
        private void SetSplitPosition()
        {
            try
            {
                // Set postion of navbar
                if (i_panels == 3)
                {
                    jtcontain.ctl_main_splitcontainer.SplitterPosition = cJTWinLayout.SplitPosTree;
                    jtcontain.ctl_list_det_splitter.SplitterPosition = cJTWinLayout.SplitPosList;
                }
                else if (i_panels == 2)
                {
                    if (s_currentview == "Search")
                    {
                        jtcontain.ctl_main_splitcontainer.SplitterPosition = cJTWinLayout.SplitPosSearch;
                    }
                    else if (s_currentview == "ListDetail")
                    {
                        jtcontain.ctl_main_splitcontainer.SplitterPosition = cJTWinLayout.SplitPosList;
                    }
                    else
                    {
                        jtcontain.ctl_main_splitcontainer.SplitterPosition = cJTWinLayout.SplitPosTree;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
        #region Public methods
        /// <summary>
        /// Hides the navigator through the container. It needs InitializeJTExplorer to have created
        /// jtcontain.
        /// </summary>
        public void HideNavigator()
        {
            jtcontain.ToggleNavigator(false); 
        }
        /// <summary>
        /// Must run once before any other member. It builds the four holder panels, the detail view
        /// and the navigator container, then sets the start view, pane layout, panel count and
        /// module from s_type, adds the container and runs PanelSetup. Example: "JTMedia" gives
        /// view "Folders" and layout "ShowTreeList", so PanelSetup counts 2 panels and puts the
        /// list in the middle. An exception is shown to the user, and the elapsed time is still put
        /// in front of timemessage.
        /// </summary>
        public void InitializeJTExplorer(Object mainobj, string s_type)
        {
            DateTime t0 = DateTime.Now;
            DateTime t2;

            try
            {
                s_expltype = s_type;
            mainobject = mainobj;

            // Initialize View style
            b_showweb = NordeNia.cStartData.ShowObjectURLInExplorer;

            // Initialize pan_detformpanel
            pan_detformpanel = new cJTPanelControl();
            pan_detformpanel.Dock = DockStyle.Fill;
            pan_detformpanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pan_detformpanel.Padding = new Padding(10, 10, 10, 10);
            pan_detformpanel.Name = "pan_detformpanel";
            pan_detformpanel.Font = NordeNia.cJTFonts.JTFont; 

            // Initialize pan_homepanel
            pan_homepanel = new cJTPanelControl();
            pan_homepanel.Dock = DockStyle.Fill;
            pan_homepanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pan_homepanel.Name = "pan_homepanel";
            pan_homepanel.Font = NordeNia.cJTFonts.JTFont;

            // Initialize pan_adminpanel
            pan_adminpanel = new cJTPanelControl();
            pan_adminpanel.Dock = DockStyle.Fill;
            pan_adminpanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pan_adminpanel.Name = "pan_adminpanel";
            pan_adminpanel.Font = NordeNia.cJTFonts.JTFont;
            pan_adminpanel.AutoScroll = true;

            // Initialize pan_detailviewpanel
            pan_detailviewpanel = new cJTPanelControl();
            pan_detailviewpanel.Dock = DockStyle.Fill;
            pan_detailviewpanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pan_detailviewpanel.Name = "pan_adminpanel";
            pan_detailviewpanel.Font = NordeNia.cJTFonts.JTFont;
            pan_detailviewpanel.AutoScroll = true;
            // Must follow the creation of pan_detailviewpanel, which receives the new detail view.
            CreateGARDETODetailViewPanel();
            // Navigator events go through ExplorerEvent like all other events.
            jtcontain = new cJTNavBarContainer(true,s_type);
            jtcontain.jtnavigatorchanged += new EventHandler(ExplorerEvent);
            cJTPanelControl jtheader = null;


            // Media and document picker windows open on the folder tree with the list beside it.
            if (s_type == "JTMedia" || s_type == "JTMediaS")
            {
                s_currentview = "Folders";
                s_panelview = "ShowTreeList" ;
                jtcontain.SetPanels(2);

                jtcontain.SetModule("Bilder");
                jtcontain.ShowNavigator(true);

            }
            else if (s_type == "JTDocS")
            {
                s_currentview = "Folders";
                s_panelview = "ShowTreeList";
                jtcontain.SetPanels(2);
                
                jtcontain.SetModule("Dokumenter");
                jtcontain.ShowNavigator(true);

            }
            else if (s_type == "FENRIVIO" || s_type == "JTEiendom" || s_type == "GARDETOEiendom" || s_type == "FentaFen" ||
                s_type == "JTRCM" || s_type == "JTMaledata" || s_type == "JTMyPageSetup")
            {
                // The main window types open on Home. The pane layout comes from the user's saved
                // layout, with tree, list and detail as the default.
                s_currentview = "Home";
                if (cJTWinLayout.PanelView != null && cJTWinLayout.PanelView.Length > 0)
                {
                    s_panelview = cJTWinLayout.PanelView;
                }
                else
                {
                    s_panelview = "ShowTreeListDetail"; // ShowTreeListDetail ShowTreeList ShowTreeDetail
                }
                jtcontain.SetPanels(2);
                if (s_type == "JTMyPageSetup")
                {
                    jtcontain.SetModule("MyPageSetup");
                }
                else
                {
                    jtcontain.SetModule("Minemapper");
                }
                
                try
                {
                    if (pan_viewhome == null)
                    {
                        // Named "Home" with s_currenthometype set to match, so the PanelSetup call
                        // below reuses this panel instead of building another.
                        pan_viewhome = new cJTHome(JTDBConn.cActiveConn.ActiveConn, s_expltype, "Home", null);
                        pan_viewhome.Name = "Home";
                        s_currenthometype = "Home";
                        pan_viewhome.Dock = DockStyle.Fill;
                        pan_viewhome.homeclick += new System.EventHandler(ExplorerEvent);
                        timemessage = timemessage + pan_viewhome.TimeMessage + "\r\n";
                    }

                    pan_homepanel.Controls.Add(pan_viewhome);
                }
                catch (Exception t)
                {
                    JTUserMessage.cUserMessage.ShowMessage("JTError in ShowHome " +t.Message); ;
                }
                jtcontain.ShowNavigator(true);
            }
            else if (s_type == "ListDetail")
            {
                // List window with the detail form: the list goes in the left panel and the form
                // in the middle.
                s_currentview = "ListDetail";
                s_panelview = "ShowListDetail" ; // ShowTreeListDetail ShowTreeList ShowTreeDetail
                jtcontain.SetPanels(2);
                ShowList();
            }
            else if (s_type == "List")
            {
                // Single-panel list window with a label across the top, which ShowDataForNode
                // fills later.
                s_currentview = "List";
                s_panelview = "ShowList" ; // ShowTreeListDetail ShowTreeList ShowTreeDetail
                jtcontain.SetPanels(1);
                ShowList();
                jtheader = new cJTPanelControl();
                jtheader.Dock = DockStyle.Top;
                jtheader.Height = 40;
                lab_header = new cJTLabel();
                lab_header.Font = NordeNia.cJTFonts.JTBoldFont(NordeNia.cJTFonts.JTFontSize + 8);
                lab_header.Top = 10;
                lab_header.Left = 20;
                lab_header.Width = 1000;
                lab_header.Height = 30;
                lab_header.Text = "Dette er en test";
                
                jtheader.Controls.Add(lab_header);
            }
            else if (s_type == "ListEdit")
            {
                // Single-panel list used for editing; BeforeClose and Save handle its grid
                // changes.
                s_currentview = "ListEdit";
                s_panelview = "ShowEditList" ; // ShowTreeListDetail ShowTreeList ShowTreeDetail
                jtcontain.SetPanels(1);
                ShowList();
            }
            // WinForms docks the control added last first, so the header added after the filled
            // container takes the top strip and the container fills the rest.
            this.Controls.Add(jtcontain);
            if (jtheader != null)
            {
                this.Controls.Add(jtheader);
            }
            // Places the controls for the start view and sets the panel count from s_currentview
            // and s_panelview.
            PanelSetup(true);
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ShowMessage("JTError in InitializeJTExplorer " + e.Message);
            }
            t2 = System.DateTime.Now;
            timemessage = "InitializeJTExplorer : " + (t2 - t0).TotalMilliseconds.ToString() + "\r\n" + timemessage;

        }

        /// <summary>
        /// Shows a search result in the list. First it switches between Details and Thumbnails: a
        /// document-table result follows the document default for category "D" and the image
        /// default otherwise, and any other result returns to Details. Setting s_currentview to
        /// "New" makes PanelSetup fall into its default branch, which reapplies the view type. It
        /// then fills the grid, moves to "ShowSearch", reports the first row to the menus and the
        /// row count to the status bar.
        /// </summary>
        private void UpdateListGridFromSearch(DataSet ds, string s_type, ArrayList qrylist, bool b_edit)
        {
            try
            {
                s_focusedcontrol = "List";
                string s_nosobjects = "";

                ShowList();

                // Only a single-table result from t110dok_dokument can be shown as thumbnails.
                if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].TableName.ToLower() == "t110dok_dokument")
                {
                    if (s_type == "D")
                    {
                        if (NordeNia.cStartData.DocumentDefaultViewType == "Thumbnails")
                        {
                            if (s_listview == "Details")
                            {
                                s_currentview = "New";
                                s_listview = "Thumbnails";
                                this.PanelSetup();
                            }
                        }
                        else
                        {
                            if (s_listview == "Thumbnails")
                            {
                                s_currentview = "New";
                                s_listview = "Details";
                                this.PanelSetup();
                            }
                        }
                    }
                    else
                    {
                        if (NordeNia.cStartData.ImageDefaultViewType == "Thumbnails")
                        {
                            if (s_listview == "Details")
                            {
                                s_currentview = "New";
                                s_listview = "Thumbnails";
                                this.PanelSetup();
                            }
                        }
                        else
                        {
                            if (s_listview == "Thumbnails")
                            {
                                s_currentview = "New";
                                s_listview = "Details";
                                this.PanelSetup();
                            }
                        }
                    }
                }
                else
                {
                    if (s_listview == "Thumbnails")
                    {
                        s_listview = "Details";
                        s_currentview = "New";
                        this.PanelSetup();
                    }
                }

                // In the RCMJP module an RCMJP search is filled by its own category, with the last
                // flag set to true, and even with no rows.
                if (s_type == "RCMJP" && jtcontain.ActiveModule == "RCMJP")
                {
                    ctl_listgrid.PopulateList(s_type, ds, null, b_edit, null, true);
                    ctl_listgrid.SearchParams = qrylist;
                    ctl_listgrid.SearchType = s_type;
                }
                else if (ds != null && ds.Tables.Count > 0)
                {
                    // Some search categories use a fixed list layout: "JH" and "JA" map to
                    // VIEW_HISTU, "F" to VIEW_DEFECTS, "JS" to VIEW_JS and "T" to VIEW_T160, while
                    // other categories pass through unchanged. A null or table-less result leaves
                    // the grid as it was.
                    string s_activetype = s_type;
                    if (s_type=="JH")
                    {
                        s_activetype="VIEW_HISTU";
                    }
                    else if (s_type=="JA")
                    {
                        s_activetype="VIEW_HISTU";
                    }
                    else if (s_type=="F")
                    {
                        s_activetype="VIEW_DEFECTS";
                    }
                    else if (s_type=="JS")
                    {
                        s_activetype="VIEW_JS";
                    }
                    else if (s_type == "T")
                    {
                        s_activetype = "VIEW_T160";
                    }
                    ctl_listgrid.PopulateList(s_activetype, ds, null, b_edit, null,false);
                    ctl_listgrid.SearchParams = qrylist;
                    ctl_listgrid.SearchType = s_type;
                }
                s_nosobjects = ctl_listgrid.RowsCount.ToString(); ;
                bool b_updateheader = false;
                // A list-edit window keeps its single panel, and every other view changes to the
                // search list layout.
                if (s_currentview != "ShowSearch" && s_currentview != "ListEdit")
                {
                    s_currentview = "ShowSearch";
                    this.PanelSetup();
                    b_updateheader = true;
                }
                WELDEBEX.cNodeType jtnode = null;
                jtnode = ctl_listgrid.FirstSelectedRowNode;
                active_list_node = jtnode;
                // The detail form follows the first row only when three panels are shown.
                if (i_panels == 3)
                {
                    this.UpdateDetailForm(jtnode);
                }
                if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs("ActiveNodeChanged", jtnode)); }
                jtcontain.lab_headermiddle.Text = " " +
                    NordeNia.cJTApplicationText.GetUserMessage("LBLSEARCHRESULT");
                if (jtupdatestatusbar != null) { jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("Search", s_nosobjects)); }
                // Marks the list as holding a search result, so the next tree selection compares
                // its key with this marker.
                s_currentobjectinlist = "6-LASTSEARCH-M";
            }
            catch (System.Exception x)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(x);
            }
        }
        /// <summary>
        /// Returns the user's answer about pending edits: "OK" when nothing asked, or the answer
        /// from SaveChanges. The detail view is asked first and then the detail form, so when both
        /// exist the form's answer is the one returned. In read-only mode neither is asked. Callers
        /// stop the navigation when the result is "Cancel".
        /// </summary>
        private string CheckDetailForm()
        {
            // Check if any changes are made to data
            string s_save = "OK";

            if (pan_detailview != null)
            {
                if (!NordeNia.cStartData.JTReadOnly)
                {
                    s_save = this.pan_detailview.SaveChanges();
                    if (s_save == "Save")
                    {
                        this.pan_detailview.Save();
                    }
                }
            }

            if (ctl_detform != null)
            {
                // An empty form holds no data, so it is never asked.
                if (ctl_detform.GetType() != typeof(cEmptyForm))
                {
                    if (!NordeNia.cStartData.JTReadOnly)
                    {
                        s_save = this.ctl_detform.SaveChanges();
                        if (s_save == "Save")
                        {
                            // Every answer other than "Save" and "Cancel" discards the form's
                            // data. With "Cancel" the form keeps showing with its edits, and the
                            // caller must not replace it.
                            this.ctl_detform.Save();
                        }
                        else if (s_save == "Reset")
                        {
                            // A "Reset" answer drops the form's data the same way as any other
                            // answer that is not handled above.
                            this.ctl_detform.ClearDataSet();
                            
                        }
                        else if (s_save == "Cancel")
                        {
                            // The edits stay, as the user goes on with the form.
                        }
                        else
                        {
                            this.ctl_detform.ClearDataSet();
                        }
                    }

                }
            }
            return s_save;
        }

        /// <summary>
        /// Shows the given node in the detail form, or an empty form for null. The previous form is
        /// kept only when both the old and the new type are "LEALEASEGet"; then b_datachanged is
        /// set and only its data is reloaded. Otherwise the old form is unwired, closed and
        /// disposed, and a new one is built. Example: two lease rows in a row keep one form and
        /// call GetData with the second row's NodeCode, while two rows of any other equal type get
        /// two separate forms.
        /// </summary>
        private void UpdateDetailForm(WELDEBEX.cNodeType chosennode)
        {
            try
            {
            bool b_datachanged = false;
            cForm new_form = null;

            string new_type = null;
            if (chosennode != null)
            {
                // The form type depends on the node's category and on the "Get" mode.
                new_type = cDetails.GetDetailFormType(JTDBConn.cActiveConn.ActiveConn, chosennode.ObjectCategory,
                    chosennode,"Get");
            }
            else
            {
                new_type = "EMPTY";
            }



            bool remove_prev_form = true;
            if (ctl_detform != null)
            {
                if (new_type == ctl_detform.DetailType)
                {
                    if (new_type == "LEALEASEGet")
                    {
                        remove_prev_form = false; 
                    }
                }
            }


            // The form and the toolbar are taken off the panel and the form's event handler is
            // removed before disposal, so the disposed form raises nothing into ExplorerEvent.
            if (ctl_detform != null && remove_prev_form)
            {
                if (pan_detformpanel.Controls.Contains(ctl_detform))
                {
                    pan_detformpanel.Controls.Remove(ctl_detform);
                }
                if (pan_detformpanel.Controls.Contains(det_tstr))
                {
                    pan_detformpanel.Controls.Remove(det_tstr);
                }
                ctl_detform.jtformupdated -= new EventHandler(this.ExplorerEvent);
                ctl_detform.CloseForm("Close");
                ctl_detform.Dispose();
                ctl_detform = null;
            }

            // After the removal above ctl_detform is null, so a new form is built in every case
            // except a kept lease form.
            if (ctl_detform == null || new_type != ctl_detform.DetailType)
            {
                if (new_type == "EMPTY")
                {
                    new_form = new cEmptyForm(JTDBConn.cActiveConn.ActiveConn);
                    new_form.DetailType = "EMPTY";

                }
                else if (chosennode == null)
                {
                    new_form = new cEmptyForm(JTDBConn.cActiveConn.ActiveConn);
                    new_form.DetailType = "EMPTY";
                }
                else if (chosennode != null)
                {
                    // Saved-query nodes have no detail form.
                    if (chosennode.NodeType == "USERQUERY")
                    {
                        new_form = new cEmptyForm(JTDBConn.cActiveConn.ActiveConn);
                        new_form.DetailType = "EMPTY";
                    }
                    else
                    {
                        new_form = cDetails.DetailType(JTDBConn.cActiveConn.ActiveConn, chosennode, "Get");
                        // A form that the factory has already disposed is marked EMPTY.
                        if (new_form.IsDisposed)
                        {
                            new_form.DetailType = "EMPTY"; ;
                        }
                    }
                }

            }
            else
            {
                b_datachanged = true; 
            }
            // Kept even when the form was not replaced. The routing step of ExplorerEvent sends
            // commands with this node when the detail form is shown.
            active_detail_node = chosennode;

            // Retrieve data
            if (new_form != null)
            {
                // Layout is suspended while the form is docked and added, then resumed before the
                // form is redrawn.
                pan_detformpanel.SuspendLayout();
                
                new_form.Dock = DockStyle.Fill;
                ctl_detform = new_form;
                ctl_detform.jtformupdated += new EventHandler(this.ExplorerEvent);
                pan_detformpanel.Controls.Add(ctl_detform);
                pan_detformpanel.ResumeLayout();
                ctl_detform.Refresh();

                // A toolbar still on the panel belonged to the old form, so it is disposed and
                // cleared, and the next AddDetToolbar builds one for the new node.
                if (det_tstr != null)
                {
                    if (pan_detformpanel.Controls.Contains(det_tstr))
                    {
                        pan_detformpanel.Controls.Remove(det_tstr);
                        det_tstr.Dispose();
                        det_tstr = null;
                    }
                }
            }
                    // Runs only for a kept form, whose data must be read again for the new node.
                    if (b_datachanged)
                    {
                        
                        // Form of same type
                        if (ctl_detform.GetType().ToString() == "SeldaNex.cEmptyForm")
                        {
                           
                         // An empty form keeps the EMPTY type, so no data load is tried for it.
                         ctl_detform.DetailType = "EMPTY";
                        }

                        if (this.ctl_detform.DetailType != "EMPTY")
                        {
                                // These categories load their form by the fixed key "KODER"
                                // instead of the node code.
                                if (chosennode.ObjectCategory == "QUAL" || chosennode.ObjectCategory == "DBJOBS" ||
                         chosennode.ObjectCategory == "JTMT" || chosennode.ObjectCategory == "MDSKJEMA")
                                {
                                    ctl_detform.GetData("KODER");
                                }
                            else
                                {
                                    // If no data is found for the code, the form is marked EMPTY.
                                    if (!ctl_detform.GetData(chosennode.NodeCode))
                                    {
                                        ctl_detform.DetailType = "EMPTY";
                                    }
                                }
                        }

                    }

                    if (ctl_detform != null)
                    {
                        // Every form, whether new or kept, is validated in "Get" mode.
                        ctl_detform.ValidateForm("Get");
                    }
                
                if (s_currentview == "TreeDetail")
                {
                    // In TreeDetail the middle header names the node shown.
                    jtcontain.lab_headermiddle.Text = NewListeHeader(chosennode);
                }
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            } 
        }
        /// <summary>
        /// Loads the saved query whose index equals s_id and returns it as a node. The id must
        /// parse as an invariant decimal, so the SQL text only ever holds a number; for example
        /// "1,005" parses to 1005, while "abc" returns null without a query. If several rows match,
        /// the last one is returned, and no rows give null. Database and other errors are shown to
        /// the user and give null.
        /// </summary>
        private WELDEBEX.cNodeType GetUserQueryNode(string s_id)
        {
            WELDEBEX.cNodeType jtreturnnode = null;
            try
            {
                DataSet tmpds = null;
                tmpds = new DataSet();
                // Find query
                decimal d_id;
                if (!decimal.TryParse(s_id, System.Globalization.NumberStyles.Number,
                    System.Globalization.CultureInfo.InvariantCulture, out d_id))
                {
                    return null;
                }
                string s_command;
                s_command = "select brukerid, indeks, kategori, navn, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, " +
                    "xml_id, parent_objectid, objvariant, sql_tekst, objtabell from brukersporringer where indeks = " +
                    d_id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string s_message = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref tmpds, "brukersporringer", s_command);
                // Any answer other than "OK" from GetDataSet is turned into a cDBException, which
                // the first catch below shows.
                if (s_message != "OK")
                {
                    throw new JTDBConn.cDBException(s_message);
                }

                if (tmpds.Tables[0] != null)
                {
                    foreach (DataRow data_row in tmpds.Tables[0].Rows)
                    {
                        jtreturnnode = new WELDEBEX.cNodeType(JTDBConn.cActiveConn.ActiveConn, data_row, "brukersporringer");
                    }
                }
            }
            catch (JTDBConn.cDBException dbe)
            {
                JTUserMessage.cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (System.Exception et)
            {
                JTUserMessage.cUserMessage.ShowMessage(et.Message);
            }

            return jtreturnnode; 
        }


        /// <summary>
        /// Fills the list from a tree node and refreshes what follows from it. Views without a list
        /// return to "Folders" first. When update_listdata is true the grid reloads: a TREEQUERY
        /// node is first resolved through GetUserQueryNode, and the list stays unchanged if that
        /// lookup gives null. The detail form then follows the grid's first selected row, the
        /// header is renamed, and the status bar gets either the row count or debug timing text.
        /// </summary>
        private void UpdateListGridFromTree(bool update_listdata, WELDEBEX.cNodeType chosennode)
        {
            try
            {
                DateTime t1 = System.DateTime.Now;
                string s_nosobjects = "";
                if (ctl_listgrid == null)
                {
                    ShowList();
                }

                if (s_currentview == "WebView" || s_currentview == "CadView" || s_currentview == "BIMView" ||
                    s_currentview == "Home" || s_currentview == "DetailView" || s_currentview == "Admin")
                {
                    s_currentview = "Folders";
                    this.PanelSetup();

                }

                // Update list
                if (update_listdata)
                {
                    // A saved query in the RCMJP module is loaded with the second flag set to true
                    // and without a menu notice.
                    if (chosennode.NodeType == "USERQUERY" && jtcontain.ActiveModule == "RCMJP")
                    {
                        ctl_listgrid.UpdateFromNode(chosennode, true, true);
                    }
                    else
                    {
                        if (chosennode.NodeType == "TREEQUERY")
                        {
                            if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs("ListGridChanged", chosennode)); }
                            WELDEBEX.cNodeType usernode = GetUserQueryNode(chosennode.NodeCode);
                            if (usernode != null)
                            {
                                ctl_listgrid.UpdateFromNode(usernode, true, false);
                            }
                        }
                        else
                        {
                            if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs("ListGridChanged", chosennode)); }
                            ctl_listgrid.UpdateFromNode(chosennode, true, false);
                        }

                        
                    }
                    
                    // Stays empty when the list was not reloaded, so the status bar then gets an
                    // empty count.
                    s_nosobjects = ctl_listgrid.RowsCount.ToString();
                }

                WELDEBEX.cNodeType jtnode = null;
                jtnode = ctl_listgrid.FirstSelectedRowNode;
                // With three panels, the detail form is rebuilt only when the first row differs
                // from the last list node in NodeCode, JSCounter or NodeType. This avoids a reload
                // and a save question when the same row stays selected; an empty list gives an
                // empty form.
                if (i_panels == 3)
                {
                    if (jtnode != null)
                    {
                        if (active_list_node == null)
                        {
                            UpdateDetailForm(jtnode);
                        }
                        else
                        {
                            if (active_list_node.NodeCode != jtnode.NodeCode ||
                                active_list_node.JSCounter != jtnode.JSCounter ||
                                active_list_node.NodeType != jtnode.NodeType)
                            {
                                UpdateDetailForm(jtnode);
                            }
                        }
                    }
                    else
                    {
                        UpdateDetailForm(null);
                    }
                }

                active_list_node = jtnode;

                if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs("ActiveNodeChanged", jtnode)); }

                jtcontain.lab_headermiddle.Text = this.NewListeHeader(chosennode); 
                DateTime t2 = System.DateTime.Now;

                string s_statustext = jtcontain.lab_headermiddle.Text + " (Totalt): " + (t2-t1).TotalMilliseconds.ToString() + " ms";
                // A debug flag of "J" sends timing and row counts to the status bar in place of
                // the plain row count.
                if (NordeNia.cStartData.JTDebug == "J")
                {
                    s_statustext = s_statustext + ", Antall funnet: " + s_nosobjects + ", " + ctl_listgrid.TimeMessage + " ms";
                    if (jtupdatestatusbar != null) { jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("Debug", s_statustext)); }
                }
                else
                {
                    if (jtupdatestatusbar != null) { jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("List", s_nosobjects)); }
                }
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }
        }
        /// <summary>
        /// Shows a list node in the detail view or the detail form. The node is handled when no
        /// list node is active, or when it is non-null and either differs from the active node or
        /// b_asksave is false. So a repeated selection of the same node with asking enabled does
        /// nothing, while ListNodeUpdated, which passes false, always refreshes it. With b_asksave,
        /// a "Cancel" answer from CheckDetailForm leaves the old form in place.
        /// </summary>
        private void UpdateFromList(WELDEBEX.cNodeType thisnode, bool b_asksave)
        {
            try
            {
                s_focusedcontrol = "List";
                // Check that new node
                if (active_list_node == null ||
                (thisnode != null &&
                (active_list_node != thisnode || !b_asksave)))
                {
                    // The active list node changes before the save question, so it already points
                    // to the new node even when the user cancels.
                    active_list_node = thisnode;
                    // The search layout shows the node in the detail view panel on the right.
                    if (s_currentview == "SearchDetails")
                    {
                        if (pan_detailview != null)
                        {
                            pan_detailview.UpdateFromTree(thisnode);
                        }
                    }

                    else if (s_currentview == "TreeDetail" || s_currentview == "ListDetail" || i_panels == 3)
                    {
                        WELDEBEX.cNodeType tmpnode = thisnode;

                        // Outside TreeDetail, the node reaches the form only if it is the grid's
                        // CurrentNewNode; otherwise the form is emptied.
                        if (s_currentview != "TreeDetail")
                        {
                            if (ctl_listgrid == null)
                            {
                                tmpnode = null;
                            }
                            else
                            {
                                if (tmpnode != ctl_listgrid.CurrentNewNode)
                                {
                                    tmpnode = null;
                                }
                            }
                        }

                        if (b_asksave)
                        {
                            string s_save = CheckDetailForm();

                            if (s_save != "Cancel")
                            {
                                UpdateDetailForm(tmpnode); 
                            }
                        }
                        else
                        {
                            UpdateDetailForm(tmpnode); 
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }
        }
        /// <summary>
        /// Shows a node chosen in the tree. It asks about pending edits, and on "Cancel" the tree
        /// is sent back to the node still shown. Otherwise NewViewType chooses the view, PanelSetup
        /// rebuilds the panels when the view changes, and the node goes to the panel of that view.
        /// bChanged, true for TreeNodeChanged, forces the list to reload even when it already holds
        /// this node.
        /// </summary>
        private void UpdateFromTree(bool bChanged, WELDEBEX.cNodeType thisnode)
        {
            // The tree going back to the node still shown, after Cancel, is no new navigation.
            if (b_backoncancel)
            {
                // Set only during the call to UpdateCurrentTree("Cancel"). A selection event
                // raised by that call comes back here and must not ask again or change the view.
                return;
            }
            // Update list and details with the new tree node
            try
            {
                // Only a selection made in the tree puts the focus on the tree; GoToTreeNode and
                // other origins leave it on the list.
                if (thisnode.NodeEvent == "TreeNodeSelectedFromTree")
                {
                    s_focusedcontrol = "Tree";
                }
                else
                {
                    s_focusedcontrol = "List";
                }
                
                // Paired with EndInit in the finally block, so every return and exception ends the
                // init state.
                this.BeginInit();
                
                if (thisnode != null)
                {
                    string s_save = CheckDetailForm();
                    
                    if (s_save != "Cancel")
                    {
                        active_tree_node = thisnode;

                        string new_type = NewViewType(thisnode);
                        if (s_currentview != new_type)
                        {
                            // The detail view is cleared before the layout changes away from it.
                            if (s_currentview == "DetailView")
                            {
                                pan_detailview.UpdateFromTree(null);

                            }
                            s_currentview = new_type;

                            
                            this.PanelSetup();
                        }
                        else if (s_currentview == "WebView")
                        {

                            // Staying in WebView still loads the new node's URL, which NewViewType
                            // has just stored.
                            web_viewer.JTNavigate(s_currenturl);
                        }

                        if (s_currentview == "Admin")
                        {
                            if (pan_viewadmin != null)
                            {
                                pan_viewadmin.UpdateFromTree(thisnode);
                            }
                        }
                        else if (s_currentview == "DetailView")
                        {
                            if (pan_detailview != null)
                            {
                                jtcontain.lab_headermiddle.Text = thisnode.NodeFullName;
                                pan_detailview.UpdateFromTree(thisnode);
                            }
                        }
                        else if (s_currentview == "TreeDetail")
                        {
                            UpdateDetailForm(thisnode);
                        }
                        else if (s_currentview == "Home")
                        {
                            pan_viewhome.UpdateHomeData("Update", thisnode);
                        }
                        else if (s_currentview == "Folders" || s_currentview == "TreeList" )
                        {
                                // The list reloads only when the node's "code-type-category" key
                                // differs from what the list holds, or when bChanged is set.
                                if (s_currentobjectinlist != thisnode.NodeCode + "-" + thisnode.NodeType + "-" + thisnode.ObjectCategory || bChanged)
                            {
                                UpdateListGridFromTree(true, thisnode);
                            }
                            else
                            {
                                UpdateListGridFromTree(false, thisnode);
                            }
                        }
                        else if (s_currentview == "WebView" || s_currentview == "CadView" || s_currentview == "BIMView")
                        {
                            // The web, CAD and BIM views only retitle the header: with the
                            // full-code setting it shows the full name, otherwise the display
                            // name.
                            if (NordeNia.cStartData.GetJTParameterBool("ListHeaderIncludeFullCode"))
                            {
                                jtcontain.lab_headermiddle.Text = " " + thisnode.NodeFullName;
                            }
                            else
                            {
                                jtcontain.lab_headermiddle.Text = " " + thisnode.DspName;
                            }
                        }
                        // Tells a NavGroupChanged event that this method already ran during the
                        // tree refresh.
                        b_treeupdatedwhennavchanged = true;
                    }
                    else
                    {
                        // The flag makes the reselection raised by the tree on "Cancel" return at
                        // once from this method.
                        b_backoncancel = true;
                        jtcontain.nav_main.UpdateCurrentTree("Cancel", active_tree_node);
                        b_backoncancel = false;
                    }
                }
                else
                {
                    // A null node clears the list key, so the next node always reloads the list.
                    s_currentobjectinlist = "Null-Null-Null" ;
                }
                return;
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
                return;
            }
            finally
            {
                this.EndInit();
            }
        }
        /// <summary>
        /// Selects the given list node in the navigator tree, using the node's NodeEvent as the
        /// tree command. Pending edits are asked about first, and "Cancel" keeps the tree where it
        /// is.
        /// </summary>
        private void ChangeTreeFromList(bool p, WELDEBEX.cNodeType toNode)
        {
            try
            {
                this.BeginInit();
                if (toNode != null)
                {
                    string s_save = CheckDetailForm();

                    if (s_save != "Cancel")
                    {

                        jtcontain.nav_main.UpdateCurrentTree(toNode.NodeEvent, toNode);
                    }
                }
                return;
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
                return;
            }
            finally
            {
                this.EndInit();
            }
        }

        /// <summary>
        /// Builds the middle header for a node. The base name is the full name when the
        /// "ListHeaderIncludeFullCode" setting is on, otherwise the display name, and a localized
        /// prefix is chosen by NodeEvent. Example: NodeEvent "ShowList_DOC_U" with display name
        /// "Pump 1" gives the DOCSFOR text, a space and "Pump 1". A null node gives an empty
        /// header.
        /// </summary>
        private string NewListeHeader(WELDEBEX.cNodeType sel_node)
        {
            /*******************************
            * Change title of list
            * ******************************/

            if (sel_node != null)
            {
                string s_new_heading = "";


                if (NordeNia.cStartData.GetJTParameterBool("ListHeaderIncludeFullCode"))
                {
                    s_new_heading = sel_node.NodeFullName;
                }
                else
                {
                    s_new_heading = sel_node.DspName;
                }
                // Only the image event is matched by prefix, so longer events that start with
                // "ShowList_IMG_U" get the image heading too; the others must match exactly.
                if (sel_node.NodeEvent.StartsWith("ShowList_IMG_U"))
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("IMAGESFOR") +
                        " " + s_new_heading;
                }
                else if (sel_node.NodeEvent == "ShowList_DOC_U")
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("DOCSFOR") +
                        " " + s_new_heading;
                }
                else if (sel_node.NodeEvent == "ShowList_JOBSPE_ACC")
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("JSFOR") +
                        " " + s_new_heading;
                }
                else if (sel_node.NodeEvent == "ShowList_HIST_ACC")
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("HISTFOR") +
                        " " + s_new_heading;
                }
                else if (sel_node.NodeEvent == "ShowList_WORKO_ACC")
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("WOFOR") +
                        " " + s_new_heading;
                }
                else if (sel_node.NodeEvent == "ShowList_U")
                {
                    return NordeNia.cJTApplicationText.GetUserMessage("EQUIPFOR") +
                        " " + s_new_heading;
                }
                else
                {

                    // Nodes with no special list event get the name after a leading space, the
                    // same spacing that the prefixed headings have.
                    return " " + s_new_heading;

                }
            
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Chooses the view for a tree node and returns its name. A web URL is tried first;
        /// otherwise the checks below run in order and the first match wins. The method also has
        /// side effects: it stores s_currenturl, may set s_currenthometype, and for list views sets
        /// s_listview and may set s_currentview to "New" so that the caller runs PanelSetup. It
        /// returns "" when no rule matches, for example a node without a list in a list-window
        /// layout.
        /// </summary>
        private string NewViewType(WELDEBEX.cNodeType thisnode)
        {
            bool bWebspecialcase = false;
            string new_type = "";

            // The URL is looked up when web viewing is on or for "KOMM" nodes, and it is kept in
            // s_currenturl even when empty.
            if (b_showweb || thisnode.ObjectCategory == "KOMM")
            {
                s_currenturl = WELDEBEX.cObject.GetUrl(JTDBConn.cActiveConn.ActiveConn, thisnode);
                if (s_currenturl.Length > 0)
                {
                    new_type = "WebView"; ;
                    bWebspecialcase = true;
                }
            }

            if (!bWebspecialcase)
            {
                // Nodes that ask for a detail form use the detail view panel, ahead of every
                // category rule below.
                if (thisnode.ShowDetailForm)
                {
                    new_type = "DetailView";
                }
                else if (thisnode.NodeType.StartsWith("ISYE"))
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "HOME")
                {
                    new_type = "Home";
                }
                else if (thisnode.ObjectCatType == "OBJECTHOME")
                {
                    // An object home page gets its own home type, "OBJECTHOME_" followed by the
                    // node code, so each object keeps its own cached home panel.
                    new_type = "Home";
                    s_currenthometype = "OBJECTHOME_" + thisnode.NodeCode;
                }
                else if (thisnode.IsCodeRow ||
                    thisnode.NodeType == "BRUKERE_OLD" ||
                    thisnode.NodeType == "KODER" ||
                    thisnode.NodeType == "KONFIG" ||
                    thisnode.NodeType == "ISYKODER")
                {
                    // Code rows and user, code and configuration nodes open the admin panel.
                    new_type = "Admin";
                }
                else if (thisnode.NodeType == "USERQUERY" || thisnode.ObjectCategory == "JP")
                {
                    new_type = "TreeList";
                }
                else if (thisnode.ObjectCategory == "LAGER")
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory.Length > 3 && thisnode.ObjectCategory.Substring(0, 4) == "KOST" ||
                    thisnode.ObjectCategory.Length > 3 && thisnode.ObjectCategory.Substring(0, 4) == "COST")
                {
                    // The Length > 3 guards make Substring(0, 4) safe, and each guard binds to its
                    // own test because && binds tighter than ||. Example: "KOSTSTED" matches and
                    // gives TreeDetail, while "KOS" fails the guard and goes on to later rules.
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "QUAL")
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "MDSKJEMA")
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "MDGRAPHIC")
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "DBJOBS")
                {
                    new_type = "TreeDetail";
                }
                else if (thisnode.ObjectCategory == "JTMT")
                {
                    new_type = "TreeDetail";
                }
                else if (!thisnode.ShowList)
                {
                    // A node that shows no list gets TreeDetail in any of the three tree layouts.
                    if (s_panelview == "ShowTreeListDetail")
                    {
                        new_type = "TreeDetail";
                    }
                    else if (s_panelview == "ShowTreeList")
                    {
                        new_type = "TreeDetail";
                    }
                    else if (s_panelview == "ShowTreeDetail")
                    {
                        new_type = "TreeDetail";
                    }
                }
                else if (s_currenthometype == "TreeList")
                {
                    // The tree-list home type keeps nodes in the TreeList view.
                    new_type = "TreeList";
                }
                else if(s_panelview == "ShowTreeListDetail")
                {
                    new_type = "Folders";
                }
                else if (s_panelview == "ShowTreeList")
                {
                    new_type = "Folders";
                }
                else if (s_panelview == "ShowTreeDetail")
                {
                    new_type = "TreeDetail";
                }
            }

            // Only views that show the list set the view type. Images follow the image default and
            // documents the document default, and other lists use Details. Example: an image node
            // with a Thumbnails default while the list shows Details sets s_currentview to "New"
            // and s_listview to "Thumbnails". UpdateFromTree then sees a view change and calls
            // PanelSetup, whose ShowList applies Thumbnails.
            if (new_type == "Folders" || new_type == "TreeList")
            {
                if (thisnode.ObjectCategory == "IQ" || thisnode.ObjectCategory == "M" ||
                    thisnode.ObjectCategory == "AVDM" || thisnode.ObjectCategory.StartsWith("IMAGES") ||
                    thisnode.ObjectCategory.EndsWith("_IMG"))
                {
                    if (NordeNia.cStartData.ImageDefaultViewType == "Thumbnails")
                    {
                        if (s_listview == "Details")
                        {
                            s_currentview = "New";
                        }
                        s_listview = "Thumbnails";
                    }
                    else
                    {
                        if (s_listview == "Thumbnails")
                        {
                            s_currentview = "New";
                        }
                        s_listview = "Details";
                    }
                }
                else if (thisnode.ObjectCategory == "DQ" || thisnode.ObjectCategory == "MD" ||
                    thisnode.ObjectCategory == "MDM" || thisnode.ObjectCategory == "AVDMD" ||
                    thisnode.ObjectCategory.StartsWith("DOCS_ACC"))
                {
                    if (NordeNia.cStartData.DocumentDefaultViewType == "Thumbnails")
                    {
                        if (s_listview == "Details")
                        {
                            s_currentview = "New";
                        }
                        s_listview = "Thumbnails";
                    }
                    else
                    {
                        if (s_listview == "Thumbnails")
                        {
                            s_currentview = "New";
                        }
                        s_listview = "Details";
                    }
                }
                else
                {
                    if (s_listview == "Thumbnails")
                    {
                        s_currentview = "New";
                    }
                    s_listview = "Details";
                }
            }
            return new_type;
        }
         /// <summary>
         /// Same as PanelSetup(false) and used for every change after start-up.
         /// </summary>
         private void PanelSetup()
         {
             PanelSetup(false);
         }
        /// <summary>
        /// Rebuilds the layout from s_currentview and s_panelview. It sets the panel count, resizes
        /// the container only when that count changes, puts each view's control into the left,
        /// middle or right panel, restores the splitters and tells the navigator the layout.
        /// Controls are created on first use. Exceptions go to ExceptionHandling, and the layout
        /// may then be left part-way changed.
        /// </summary>
        private void PanelSetup(bool b_initialize)
        {
            try
            {
                // Set number of panels
                bool rebuildhomepage = false;
                // Home, admin and list windows have no middle panel header.
                if (s_currentview == "Home" || s_currentview == "Admin" || s_currentview == "ListDetail" || s_currentview == "ListEdit" || s_currentview == "List")
                {
                    jtcontain.b_showpanelheadersmiddle = false;
                }
                else
                {
                    jtcontain.b_showpanelheadersmiddle = true;
                }






                // Folders takes its count from the pane layout. Example: with "ShowTreeDetail" the
                // view becomes "TreeDetail", and the rule below then gives 2 panels with the
                // detail form in the middle.
                if (s_currentview == "Folders")
                {
                    if (s_panelview == "ShowTreeListDetail")
                    {
                        i_panels = 3;
                    }
                    else if (s_panelview == "ShowTreeList")
                    {
                        i_panels = 2;
                    }
                    else if (s_panelview == "ShowTreeDetail")
                    {
                        i_panels = 2;
                        s_currentview = "TreeDetail";
                    }
                }
                // Every view except Folders and SearchDetails has 2 panels, and the list windows
                // drop to 1 below. SearchDetails keeps the 3 set by the search command, and
                // Folders with a layout not named above keeps the previous count.
                if (s_currentview != "Folders" && s_currentview != "SearchDetails")
                {
                    i_panels = 2;
                }

                if (s_currentview == "ListEdit")
                {
                    i_panels = 1;
                }

                if (s_currentview == "List")
                {
                    i_panels = 1;
                }

                // SetPanels runs only when the count changes, so the container is not rebuilt for
                // the same count.
                if (jtcontain.activepanels != i_panels)
                {
                    jtcontain.SetPanels(i_panels);
                }

                if (s_currentview == "TreeDetail")
                {
                    jtcontain.AddControlToMiddlePanel(pan_detformpanel);
                }
                else if (s_currentview == "ListDetail")
                {
                    ShowList();
                    jtcontain.AddControlToLeftPanel(ctl_listgrid);
                    jtcontain.AddControlToMiddlePanel(pan_detformpanel);
                }
                else if (s_currentview == "ListEdit")
                {
                    ShowList();
                    jtcontain.AddControlToLeftPanel(ctl_listgrid);
                }
                else if (s_currentview == "List")
                {
                    ShowList();
                    jtcontain.AddControlToLeftPanel(ctl_listgrid);
                }
                else if (s_currentview == "Home")
                {
                    // The home panel is swapped only when none exists, when its Name differs from
                    // the wanted home type, or when setup parameters are given.
                    if (pan_viewhome == null || s_currenthometype != pan_viewhome.Name || s_setuphomeparams != null)
                    {
                        if (pan_viewhome != null)
                        {
                            pan_homepanel.Controls.Remove(pan_viewhome); 
                        }
                        if (ht_homepanels == null)
                        {
                            ht_homepanels = new Hashtable();
                        }

                        if (pan_viewhome != null)
                        {
                            // The outgoing panel is cached under its Name, unless it is a setup
                            // preview. The ContainsKey test is needed because Hashtable.Add throws
                            // on a key that already exists, and a panel taken from the cache stays
                            // in it.
                            if (!ht_homepanels.ContainsKey(pan_viewhome.Name) && s_setuphomeparams == null)
                            {
                                ht_homepanels.Add(pan_viewhome.Name, pan_viewhome);
                            }
                        }

                        pan_viewhome = null;


                        // The cache key and the new panel's Name are the setup parameters when
                        // present, otherwise the home type. Example: leaving "Home" for
                        // "OBJECTHOME_12" caches "Home" and builds "OBJECTHOME_12", and going back
                        // takes "Home" from the cache.
                        string s_type = s_currenthometype;
                        if (s_setuphomeparams != null)
                        {
                            s_type = s_setuphomeparams;
                        }
                        if (ht_homepanels.ContainsKey(s_type))
                        {
                            pan_viewhome = (cJTHome)ht_homepanels[s_type];
                        }
                        else
                        {
                            pan_viewhome = new cJTHome(JTDBConn.cActiveConn.ActiveConn, s_expltype, s_currenthometype,s_setuphomeparams);
                            rebuildhomepage = true;
                            if (s_setuphomeparams != null)
                            {
                                pan_viewhome.Name = s_setuphomeparams;
                            }
                            else
                            {
                                pan_viewhome.Name = s_currenthometype;
                            }

                            pan_viewhome.Dock = DockStyle.Fill;
                            pan_viewhome.homeclick += new EventHandler(this.ExplorerEvent);
                        }
                        pan_homepanel.Controls.Add(pan_viewhome);


                    }
                    // Splitter distances are set on every Home setup, including for a cached
                    // panel.
                    jtcontain.AddControlToMiddlePanel(pan_homepanel);
                    pan_viewhome.SetSplitterDistances();
                }
                else if (s_currentview == "Admin")
                {
                    // The admin panel is built once and its change event is forwarded to the tree.
                    if (pan_viewadmin == null)
                    {
                        pan_viewadmin = new cJTAdminPanel(JTDBConn.cActiveConn.ActiveConn);
                        pan_viewadmin.jtadminpanelchanged += new EventHandler(pan_viewadmin_jtadminpanelchanged);
                        pan_viewadmin.Dock = DockStyle.Fill;
                        pan_adminpanel.Controls.Add(pan_viewadmin);
                    }
                    jtcontain.AddControlToMiddlePanel(pan_adminpanel);
                }
                else if (s_currentview == "DetailView")
                {
                    if (pan_detailview == null)
                    {
                        CreateGARDETODetailViewPanel();
                    }
                    jtcontain.AddControlToMiddlePanel(pan_detailviewpanel);
                }

                else if (s_currentview == "SearchDetails")
                {
                    if (pan_detailview == null)
                    {
                        CreateGARDETODetailViewPanel();
                    }
                    jtcontain.AddControlToRightPanel(pan_detailviewpanel);
                }
                else if (s_currentview == "WebView")
                {
                    // The web viewer is built once. Each setup loads s_currenturl, or a fixed
                    // start page when no URL is known.
                    if (web_viewer == null)
                    {
                        web_viewer = new cJTWebBrowser();
                        web_viewer.Name = "web_viewer";
                        web_viewer.jtwebnavigate += new EventHandler(this.ExplorerEvent);
                        web_viewer.Dock = DockStyle.Fill;
                        if (s_currenturl.Length > 0)
                        {
                            web_viewer.JTNavigate(s_currenturl);
                        }
                        else
                        {
                            web_viewer.JTNavigate("http://www.welralio.no");
                        }
                    }
                    else if (s_currenturl != null && s_currenturl.Length > 0)
                    {
                        web_viewer.JTNavigate(s_currenturl);

                    }
                    else
                    {
                        web_viewer.JTNavigate("http://www.welralio.no");
                    }
                    jtcontain.AddControlToMiddlePanel(web_viewer);
                }
                else
                {
                    // Default for Folders, TreeList, ShowSearch, Search and "New": the list goes
                    // in the middle, and the detail form goes on the right only with three panels.
                    ShowList();
                    jtcontain.AddControlToMiddlePanel(ctl_listgrid);
                    if (i_panels == 3)
                    {
                        jtcontain.AddControlToRightPanel(pan_detformpanel);
                    }

                }

                // Splitters are set after the panels exist, then the navigator is given the layout
                // and home type.
                SetSplitPosition();

                jtcontain.nav_main.ChangeExplorerConfig("PanelSetup", s_panelview, s_currenthometype);
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }
        }

        /// <summary>
        /// Switches the list between Details and Thumbnails and refills the grid from the arguments
        /// of its last PopulateList. The choice is stored as the image default whatever the list
        /// holds.
        /// </summary>
        void ChangeListViewType(string sparam)
        {
            try
            {
                if (s_listview == "Details")
                {
                    s_listview = "Thumbnails";
                    ShowList();
                    ctl_listgrid.PopulateList(ctl_listgrid.LastPop.S_type,
                        ctl_listgrid.LastPop.Ds,
                        ctl_listgrid.LastPop.S_listtable,
                        ctl_listgrid.LastPop.B_edit);
                    NordeNia.cStartData.ImageDefaultViewType = "Thumbnails";
                }
                else
                {
                    s_listview = "Details";
                    ShowList();
                    ctl_listgrid.PopulateList(ctl_listgrid.LastPop.S_type,
                        ctl_listgrid.LastPop.Ds,
                        ctl_listgrid.LastPop.S_listtable,
                        ctl_listgrid.LastPop.B_edit);
                    NordeNia.cStartData.ImageDefaultViewType = "Details";
                }
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.Message);
            }
        }
        /// <summary>
        /// Handles an "Explorer" command given as "Action" or "Action_Param", split at the first
        /// underscore. Example: "WebView_On" gives action "WebView" with parameter "On", while
        /// "ShowTreeDetail" has no underscore and has no parameter. Before anything else the
        /// splitter positions are saved so that PanelSetup can restore them, and at the end the
        /// menus are told the action and parameter.
        /// </summary>
        private void ChangeExplorer(string s_event, string s_param)
        {

            // Save current HPO's
            cJTWinLayout.SplitPosTree = jtcontain.ctl_main_splitcontainer.SplitterPosition;

            // The list splitter is saved only in the three-panel tree layout, where it is shown.
            if (i_panels == 3 && s_panelview == "ShowTreeListDetail")
            {
                cJTWinLayout.SplitPosList = jtcontain.ctl_list_det_splitter.SplitterPosition;
            }

            string s_action = s_param;
            string s_param2 = null;
            
            int n_pos = s_param.IndexOf("_");

            // The test n_pos > 0 means a leading underscore does not split the text.
            if (n_pos > 0)
            {
                s_action = s_param.Substring(0,n_pos);
                s_param2 = s_param.Substring(n_pos + 1);
            }


            switch (s_action)
            {
                case "ShowForm":
                    if (s_param2 != null)
                    {
                        // Only the job plan form is handled: a JPFORM node is built and passed to
                        // a new cJTEvent.
                        if (s_param2 == "ShowJobPlan")
                        {
                            WELDEBEX.cNodeType jpnode = new WELDEBEX.cNodeType();
                            jpnode.NodeType = "JPFORM";
                            jpnode.ObjectCategory = "JPFORM";
                            ArrayList parnodes = new ArrayList();
                            parnodes.Add(jpnode);
                            cJTEvent PerformClass = new cJTEvent();
                            PerformClass.PerformEvent(s_param2, parnodes); 
                        }
                    }
                    break;
                case "View":
                    break;
                case "WebView":
                    // A parameter other than "false" or "Off" turns web viewing on; the view
                    // switches only from Folders, and only back from WebView when turned off. The
                    // tree refresh then runs the current node through the new view. The CadView
                    // and BIMView cases below work the same way and also set b_showweb.
                    if (s_param2 != null)
                    {
                        if (s_param2 != "false" && s_param2 != "Off")
                        {
                            b_showweb = true;
                            if (s_currentview == "Folders")
                            {
                                s_currentview = "WebView";
                                cJTEvent.ShowListInWindow = true;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                        else
                        {
                            b_showweb = false;
                            if (s_currentview == "WebView")
                            {
                                s_currentview = "Folders";
                                cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                    }
                    break;

                case "CadView":
                    if (s_param2 != null)
                    {
                        if (s_param2 != "false" && s_param2 != "Off")
                        {
                            b_showweb = true;
                            if (s_currentview == "Folders")
                            {
                                s_currentview = "CadView";
                                cJTEvent.ShowListInWindow = true;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                        else
                        {
                            b_showweb = false;
                            if (s_currentview == "CadView")
                            {
                                s_currentview = "Folders";
                                cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                    }
                    break;

                case "BIMView":
                    if (s_param2 != null)
                    {
                        if (s_param2 != "false" && s_param2 != "Off")
                        {
                            b_showweb = true;
                            if (s_currentview == "Folders")
                            {
                                s_currentview = "BIMView";
                                cJTEvent.ShowListInWindow = true;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                        else
                        {
                            b_showweb = false;
                            if (s_currentview == "BIMView")
                            {
                                s_currentview = "Folders";
                                cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                                this.PanelSetup();
                                jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                            }
                        }
                    }
                    break;
                // Moves to tree, list and detail only from TreeDetail or from the two-panel
                // Folders layout; other views just keep the new layout for later.
                case "ShowTreeListDetail":
                    s_panelview = "ShowTreeListDetail";
                    if (s_currentview == "TreeDetail" ||
                        (s_currentview == "Folders" && i_panels == 2))
                    {
                        s_currentview = "Folders";
                        cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                        i_panels = 3;
                        this.PanelSetup();

                    }
                    break;
                // Moves to tree and list only from TreeDetail or from the three-panel Folders
                // layout.
                case "ShowTreeList":
                    s_panelview = "ShowTreeList";
                    if (s_currentview == "TreeDetail" ||
                        (s_currentview == "Folders" && i_panels == 3))
                    {
                        s_currentview = "Folders";
                        cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                        i_panels = 2;
                        this.PanelSetup();
                    }
                    break;
                // Only Folders changes to TreeDetail at once; in other views the layout is kept
                // for later nodes.
                case "ShowTreeDetail":
                    s_panelview = "ShowTreeDetail";
                    if (s_currentview == "Folders")
                    {
                        s_currentview = "TreeDetail";
                        cJTEvent.ShowListInWindow = true;
                        i_panels = 2;
                        this.PanelSetup();
                    }
                    break;
                // The panel count comes from the stored pane layout: 3 for "ShowTreeListDetail",
                // otherwise 2.
                case "Folders":
                    if (s_currentview != "Folders")
                    {
                        s_currentview = "Folders";
                        cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                        if (s_panelview == "ShowTreeListDetail")
                        {
                            i_panels = 3;
                        }
                        else
                        {
                            i_panels = 2;
                        }
                        this.PanelSetup();
                    }
                    break;
                case "Home":
                    // Home is set up again when it is not shown, when another home type is wanted,
                    // or when setup parameters are waiting.
                    if (s_currentview != "Home" ||
                        pan_viewhome == null ||
                        s_currenthometype != pan_viewhome.Name ||
                        s_setuphomeparams != null)
                    {
                        s_currentview = "Home";
                        cJTEvent.ShowListInWindow = true;
                        this.PanelSetup();
                    }
                    break;
                case "TreeListView":
                    // The media and document windows have no home panel.
                    if (s_currentview != "TreeList" || pan_viewhome == null ||
                        s_currenthometype != pan_viewhome.Name)
                    {
                        s_currentview = "TreeList";
                        cJTEvent.ShowListInWindow = NordeNia.cStartData.ShowListInWindow;
                        this.PanelSetup();
                    }
                    break;
                            
                // Views without a list show lists in a separate window, so ShowListInWindow is set
                // to true here and for the other such views.
                case "Admin":
                        if (s_currentview != "Admin")
                        {
                            s_currentview = "Admin";
                            cJTEvent.ShowListInWindow = true;
                            this.PanelSetup();
                        }
                        break;
            }
            // The menus get the action and its parameter even when no case matched.
            if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs(s_action, s_param2)); }
        }
        private void bim_viewer_isybimobjectchanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards the admin panel's change, with its event type and two parameters, to the
        /// navigator's user tree. e must be a cJTEventArgs.
        /// </summary>
        private void pan_viewadmin_jtadminpanelchanged(object sender, EventArgs e)
        {
            jtcontain.nav_main.UpdateUserTree(((WELDEBEX.cJTEventArgs)e).EventType, ((WELDEBEX.cJTEventArgs)e).EventParameter, ((WELDEBEX.cJTEventArgs)e).EventParameter2);
        }

        /// <summary>
        /// Same forwarding for the detail view panel, so changes made there are shown in the user
        /// tree.
        /// </summary>
        private void pan_detailview_jtdetailviewpanelchanged(object sender, EventArgs e)
        {
            jtcontain.nav_main.UpdateUserTree(((WELDEBEX.cJTEventArgs)e).EventType, ((WELDEBEX.cJTEventArgs)e).EventParameter, ((WELDEBEX.cJTEventArgs)e).EventParameter2);

        }

        /// <summary>
        /// Before the grid performs its action, edits pending in the detail form are saved, and
        /// every other answer is ignored. "FindTreeNode" then selects the node in the tree;
        /// "ExportToNS3459" is run here as from the ribbon (cJTEvent has no such event).
        /// </summary>
        private void ctl_listgrid_jtlistgridperformevent(object sender, EventArgs e)
        {
             if (ctl_detform != null)
            {
                string s_save = this.ctl_detform.SaveChanges();
                
                if (s_save == "Save")
                {
                    this.ctl_detform.Save();
                }

            }
             if (((WELDEBEX.cJTEventArgs)e).EventType == "FindTreeNode")
             {
                 jtcontain.nav_main.UpdateCurrentTree("FindTreeNode", ((WELDEBEX.cJTEventArgs)e).EventNode);
             }
             else if (((WELDEBEX.cJTEventArgs)e).EventType == "ExportToNS3459")
             {
                 ExplorerEvent(sender, e);
             }
        }
        /// <summary>
        /// Doubles single quotes so that a value can sit inside a '...' SQL literal. Example:
        /// "it's" becomes "it''s". Null stays null, and string concatenation writes it as nothing.
        /// </summary>
        private static string SqlText(string s_value)
        {
            return s_value == null ? null : s_value.Replace("'", "''");
        }
        /// <summary>
        /// Runs before the explorer closes. It closes the detail view, asks about edits in the
        /// detail form (any answer except "Save" discards them, and there is no Cancel here) or
        /// saves an edit list, and for the main window types closes the other open forms and stores
        /// the window and layout settings. Errors are shown and leave CloseDataSaved false.
        /// </summary>
        private void BeforeClose()
        {
            try
            {

                // Check if any unsaved changes
                if (pan_detailview != null)
                {
                    pan_detailview.Close();
                }
                // In read-only mode the detail form is skipped, and so is the list-edit branch
                // below.
                if (ctl_detform != null && !NordeNia.cStartData.JTReadOnly)
                {
                    string s_save = ctl_detform.SaveChanges();

                    if (s_save == "Save")
                    {
                        ctl_detform.Save();
                    }
                    else
                    {
                        ctl_detform.ClearDataSet();
                    }
                }
                else if (s_currentview == "ListEdit")
                {
                    if (ctl_listgrid.SaveChanges() == "Save")
                    {
                        ctl_listgrid.Save();
                    }
                }

                // Only the main window types save settings; picker and list windows close without
                // writing.
                if (s_expltype == "FENRIVIO" || s_expltype == "GARDETOEiendom" || s_expltype == "FentaFen" || s_expltype == "JTRCM"
                    || s_expltype == "JTMaledata" || s_expltype == "JTMyPageSetup")
                {
                    // Every open form except the two main windows is closed.
                    for (int i_cnt = 0; i_cnt < Application.OpenForms.Count; i_cnt++)
                    {
                        if (Application.OpenForms[i_cnt].Name.ToString() != "JTMainMedia" &&
                            Application.OpenForms[i_cnt].Name.ToString() != "GARDETOMain")
                        {
                            Application.OpenForms[i_cnt].Close();
                        }
                    }

                    int iRows = 0;
                    string s_message = "OK";

                    int i_split1 = jtcontain.ctl_main_splitcontainer.SplitterPosition;
                    int i_split2 = jtcontain.ctl_main_splitcontainer.SplitterPosition;
                    int i_split3 = jtcontain.ctl_list_det_splitter.SplitterPosition;

                    // The splitter of the view on screen is read live and the other splitters come
                    // from the saved layout. In Search the search splitter is live; otherwise the
                    // tree and list splitters are live.
                    if (s_currentview == "Search")
                    {
                        i_split2 = cJTWinLayout.SplitPosTree;
                        i_split3 = cJTWinLayout.SplitPosList;
                    }
                    else
                    {
                        i_split1 = cJTWinLayout.SplitPosSearch;
                    }

                    // Positions under 40 pixels are replaced by defaults. Example: a WindowWidth
                    // of 1200 gives a tree position of 180, and list and search get DetailWidth
                    // plus 24.
                    if (i_split2 < 40)
                    {
                        i_split2 = Convert.ToInt32(cJTWinLayout.WindowWidth * 0.15);
                    }
                    if (i_split3 < 40)
                    {
                        i_split3 = Convert.ToInt32(cJTWinLayout.DetailWidth + 24);
                    }
                    if (i_split1 < 40)
                    {
                        i_split1 = Convert.ToInt32(cJTWinLayout.DetailWidth + 24);
                    }
                    // The user image is written into the SQL without quotes, so anything that is
                    // not a whole number becomes "0".
                    if (NordeNia.cStartData.UserImage == null || NordeNia.cStartData.UserImage.Length == 0)
                    {
                        NordeNia.cStartData.UserImage = "0";
                    }
                    string s_userimage = NordeNia.cStartData.UserImage;
                    long l_userimage;
                    if (!long.TryParse(s_userimage, out l_userimage))
                    {
                        s_userimage = "0";
                    }
                    string s_showobjinmodulefolder = "N";
                    if (NordeNia.cStartData.ShowObjFolders)
                    {
                        s_showobjinmodulefolder = "Y";
                    }
                    if (JTDBConn.cActiveConn.ActiveConn != null)
                    {
                        // Settings are saved only when a connection exists and reports "OK".
                        if (JTDBConn.cActiveConn.ActiveConn.DBStatus() == "OK")
                        {
                            // Save current form properties
                            JTDBConn.cActiveConn.ActiveConn.BeginTransaction();
                            string s_update = null;

                            // Position, size and splitters come from the host form. Text values
                            // pass through SqlText, and the stored height is 94 less than the form
                            // height.
                            System.Windows.Forms.Form cfrm = (Form)mainobject;
                            s_update = "update t11bruker set wstate = '" + cfrm.WindowState.ToString()
                                + "',x_pos = '" + cfrm.Left.ToString()
                                + "',y_pos = '" + cfrm.Top.ToString()
                                + "',width = '" + cfrm.Width.ToString()
                                + "',height = '" + (cfrm.Height - 94).ToString()
                                + "',splittree = '" + i_split2.ToString()
                                + "',splitlist = '" + i_split3.ToString()
                                + "',splitsearch = '" + i_split1.ToString()
                                + "',panelsetup = '" + SqlText(s_panelview)
                                + "',fontsize = '" + NordeNia.cJTFonts.JTFontSize.ToString()
                                + "',jtcolors = '" + SqlText(cJTWinLayout.JTSkinColors)
                                + "', sprak = '" + SqlText(NordeNia.cStartData.UserLanguage)
                                + "', repfilename = '" + SqlText(NordeNia.cStartData.JTReportPath)
                                + "', repfiletype = '" + SqlText(NordeNia.cStartData.JTReportFileType)
                                + "', samlemapper = '" + s_showobjinmodulefolder
                                + "', pictureviewer = '" + SqlText(NordeNia.cStartData.ShowWindowsPictureViewerText)
                                + "', userimage = " + s_userimage
                                + " where upper(brukerid) = '"
                                + SqlText(NordeNia.cStartData.JTUser.ToUpper()) + "'";
                            if (s_update != null)
                            {
                                JTDBConn.cActiveConn.ActiveConn.NewUpdateCommand(s_update);
                                s_message = JTDBConn.cActiveConn.ActiveConn.ExecuteUpdateSQL(ref iRows);

                                // A failed update is rolled back and reported as a cDBException,
                                // so the commit runs only after success.
                                if (s_message != "OK")
                                {
                                    JTDBConn.cActiveConn.ActiveConn.Rollback();
                                    throw new JTDBConn.cDBException(s_message);
                                }
                                JTDBConn.cActiveConn.ActiveConn.Commit();
                            }
                        }
                    }
                }
                // Reached only when nothing above threw.
                b_closedatasaved = true;
            }
            catch (JTDBConn.cDBException dbe)
            {
                JTUserMessage.cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (System.Exception e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.Message);
            }
        }
        /// <summary>
        /// Saves the view on screen: the admin panel, the detail view, the edit list, the home
        /// panel (through a "Save" event) or, for the other views, the detail form. It returns true
        /// only when a save reported success; Home always gives false. ExplorerEvent raises
        /// jtcurrentdetailviewsaved only after true.
        /// </summary>
        private bool Save()
        {
            bool b_saved = false;
            if (s_currentview == "Admin")
            {
                if (pan_adminpanel != null)
                {
                    b_saved = pan_viewadmin.Save();
                }
            }
            else if (s_currentview == "DetailView")
            {
                if (pan_detailview != null)
                {
                    b_saved = pan_detailview.Save();
                }
            }
            else if (s_currentview == "ListEdit")
            {
                if (ctl_listgrid != null)
                {
                    b_saved = ctl_listgrid.Save();
                }
            }
            else if (s_currentview == "Home")
            {
                if (pan_viewhome != null)
                {
                    pan_viewhome.PerformEvent(new WELDEBEX.cJTEventArgs("Save"));
                }
            }
            else
            {
                if (ctl_detform != null)
                {
                    b_saved = ctl_detform.Save();
                }
            }

            return b_saved;
        }

        /// <summary>
        /// Start-up timing of the explorer followed by the container's. Reading it before
        /// InitializeJTExplorer fails, because jtcontain is still null.
        /// </summary>
        public string TimeMessage
        {
            get
            {
                return timemessage + jtcontain.TimeMessage; 
            }

        }

        #endregion

        /// <summary>
        /// Central handler for every event from the menus, navigator, list, forms and cJTEvent. It
        /// splits "Type_Param", lets the first chain translate NavGroupChanged, MyPageSetupChanged
        /// and similar events into explorer commands, and then lets the second chain act on the
        /// result. Commands without their own branch are routed by view and focus. When
        /// b_performedevent is set, the menus are told what happened. Errors are shown, and the
        /// cursor is restored in every case.
        /// </summary>
        public void ExplorerEvent(object sender, System.EventArgs e)
        {
            // Set again to the default in the finally block.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Save current HPO's
                cJTWinLayout.SplitPosTree = jtcontain.ctl_main_splitcontainer.SplitterPosition;

                // The inner try makes any sender, including a null or a non-control one, count as
                // the main menu instead of ending the handler.
                try
                {
                    string s_test = sender.GetType().ToString();

                    // Senders from the ribbon, bar items or cJTEvent count as the main menu; any
                    // other sender is a control and its Name is used.
                    if (s_test.IndexOf("RibbonBarManager") > -1 || s_test.IndexOf("JTEvent") > -1)
                    {
                        s_eventcontrol = "MainMenu";
                    }
                    else if (s_test.IndexOf("BarEditItem") > -1 || s_test.IndexOf("JTEvent") > -1)
                    {
                        s_eventcontrol = "MainMenu";
                    }

                    else
                    {
                        s_eventcontrol = ((Control)sender).Name;
                    }

                }
                catch
                {
                    s_eventcontrol = "MainMenu";
                }

                bool b_performedevent = false;
                string s_performedevent="";
                // Cleared so that only an UpdateFromTree run during this event can set it.
                b_treeupdatedwhennavchanged = false;

                // e must be a cJTEventArgs, or the outer catch shows the cast error.
                WELDEBEX.cJTEventArgs eventargs = (WELDEBEX.cJTEventArgs)e;
                string evttype = eventargs.EventType;
                string evtparameter = null;
                // An event type "Type_Param" is split at its first underscore. Example:
                // "Explorer_Home" gives type "Explorer" and parameter "Home"; without an
                // underscore the parameter comes from EventParameter.
                int n_pos = eventargs.EventType.IndexOf("_");

                if (n_pos > 0)
                {
                    evttype = eventargs.EventType.Substring(0, n_pos);
                    evtparameter = eventargs.EventType.Substring(n_pos + 1);
                }
                else
                {
                    evtparameter = eventargs.EventParameter;
                }


                // A module change in the navigator. It is rewritten here into an Explorer or
                // Search command that the second chain below carries out, under a wait form.
                if (evttype == "NavGroupChanged")
                {
                    JTWaitForm f_wait = null;
                    try
                    {
                        f_wait = new JTWaitForm((NordeNia.cJTApplicationText.GetUserMessage("LOADINGDATA")));
                        f_wait.Show();
                        f_wait.Refresh();
                        
                        // Lists appear inside the explorer again after a module change.
                        cJTEvent.ShowListInWindow = false;

                        // "Minemapper" opens the plain home page and drops any setup preview.
                        if (evtparameter == "Minemapper")
                        {
                            evttype = "Explorer";
                            evtparameter = "Home";
                            s_currenthometype = "Home";
                            s_setuphomeparams = null;
                        }
                        else if (evtparameter == "ModuleHome")
                        {
                            // The module's home page uses the module name as the home type.
                            evttype = "Explorer";
                            evtparameter = "Home";
                            s_currenthometype = jtcontain.ActiveModule;
                            eventargs.EventParameter2 = s_currenthometype;
                        }
                        else if (evtparameter == "Jobbplan")
                        {
                            evttype = "Explorer";
                            evtparameter = "Folders";
                        }
                        else if (evtparameter == "RCM")
                        {
                            evttype = "Explorer";
                            evtparameter = "ShowTreeList";
                        }
                        else if (evtparameter == "TreeList")
                        {
                            evttype = "Explorer";
                            evtparameter = "TreeListView";
                            s_currenthometype = "TreeList";
                            eventargs.EventParameter2 = jtcontain.ActiveModule;
                            if (jtcontain.ActiveModule == "Jobbplan")
                            {
                                eventargs.EventParameter3 = s_currentjptype;
                            }
                        }
                        else if (evtparameter == "Search")
                        {
                            evttype = "Search";
                            evtparameter = "EnterSearch";
                        }
                        else if (evtparameter == "EiendomKart")
                        {
                            evttype = "Explorer";
                            evtparameter = "WebView_On";
                            jtcontain.nav_main.UpdateCurrentTree("SelectNode", null);
                        }
                        else
                        {
                            // Any other module opens its folder tree with home type "Module".
                            evttype = "Explorer";
                            evtparameter = "Folders";
                            s_currenthometype = "Module";
                            eventargs.EventParameter2 = jtcontain.ActiveModule;
                        }


                        // Both nodes are cleared so the first selection in the new module is
                        // treated as new.
                        active_tree_node = null;
                        active_list_node = null;

                        // Every result except Home refreshes the tree. When that refresh reports
                        // false, the list is filled from an empty DataSet, the header is cleared
                        // and the detail form is emptied.
                        if (evttype != "Explorer" || evtparameter != "Home")
                        {
                            if (!jtcontain.nav_main.UpdateCurrentTree("Refresh", null))
                            {
                                if (ctl_listgrid != null)
                                {
                                    DataSet dsinput = new DataSet();

                                    ctl_listgrid.PopulateList("", dsinput, null, false);
                                    jtcontain.lab_headermiddle.Text = "";
                                    
                                }
                                UpdateDetailForm(null);
                            }
                        }

                        // Update status bar
                        if (jtupdatestatusbar != null)
                        {
                            // The status bar selection text is cleared for the new module.
                            jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("ListSelectionChanged", ""));
                        }
                        b_performedevent = true;
                        s_performedevent = "NavGroupChanged";
                        
                        // If the tree refresh already reached UpdateFromTree, the menus get
                        // "Finished", and the cleared parameter makes the Explorer step below
                        // change no view.
                        if (evttype == "Explorer" && b_treeupdatedwhennavchanged)
                        {
                            s_performedevent = "Finished"; evtparameter = "";
                        }
                    }
                    catch (System.Exception t)
                    {

                        JTUserMessage.cUserMessage.ShowMessage(t.Message);
                        // After an error the menus still get "Finished".
                        b_performedevent = true;
                        s_performedevent = "Finished";
                    }
                    finally
                    {
                        // The wait form is closed in every case.
                        f_wait.Close();
                    }
                }
                else if (evttype == "GotoModule")
                {
                    // Switches the navigator to another module; the menus are not notified here.
                    jtcontain.SetModule(evtparameter);
                    s_performedevent = "Finished";
                }
                else if (evttype == "QuerySaved")
                {
                    // A saved query changed, so the saved-search list in the navigator is
                    // reloaded.
                    jtcontain.nav_main.UpdateSavedSearches();
                    s_performedevent = "Finished";
                }
                else if (evttype == "MyPageSetupChanged")
                {
                    //the navigator is used in mypagesetup editing to demonstrate the result
                    cJTEvent.ShowListInWindow = false;
                    // The navigator previews a page setup as the home page; PanelSetup builds it
                    // from these parameters.
                    s_setuphomeparams = evtparameter;

                    evttype = "Explorer";
                    evtparameter = "Home";
                    s_currenthometype = "Home";
                    s_performedevent = "MyPageSetupChanged";
                }
        
                 // Tree events
                if (evttype == "TreeNodeSelectedFromTree")
                {
                    // NodeEvent records the origin, so UpdateFromTree puts the focus on the tree.
                    if (eventargs.EventNode != null)
                    {
                        eventargs.EventNode.NodeEvent = evttype;
                        UpdateFromTree(false, eventargs.EventNode);
                        b_performedevent = true;
                        s_performedevent = "ActiveNodeChanged";
                    }
                }
                else if (evttype == "RefreshListFromTree")
                {
                    // The tree refresh reselects its node, which refills the list.
                    jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                }
                else if (evttype == "GoToTreeNode")
                {
                    // A list row asks for its node to be selected in the tree.
                    eventargs.EventNode.NodeEvent = "GoToTreeNode";
                    ChangeTreeFromList(false, eventargs.EventNode);
                    b_performedevent = true;
                    s_performedevent = "ActiveNodeChanged";
                }
                else if (evttype == "ListNodeDeleted")
                {
                    // The node is only marked; the menus are notified with an empty event type.
                    eventargs.EventNode.NodeEvent = "Delete";
                    b_performedevent = true;
                }
                else if (evttype == "TreeNodeChanged")
                {
                    // The node's data changed, so bChanged is true and the list reloads even for
                    // the same node.
                    eventargs.EventNode.NodeEvent = "TreeNodeChanged"; 
                    UpdateFromTree(true, eventargs.EventNode);
                    b_performedevent = true;
                    s_performedevent = "ActiveNodeChanged";
                }

                // List events
                else if (evttype == "ListSelectionChanged")
                {
                    // A new row in the list, shown after the save question. Extra text in
                    // EventParameter3 goes to the status bar.
                    eventargs.EventNode.NodeEvent = "ListSelectionChanged"; 
                    UpdateFromList(eventargs.EventNode, true);
                    if (eventargs.EventParameter3 != null)
                    {
                        if (jtupdatestatusbar != null)
                        {
                            jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("ListSelectionChanged", eventargs.EventParameter3));
                        }
                    }
                    b_performedevent = true;
                    s_performedevent = "ActiveNodeChanged";
                }
                else if (evttype == "ListSelectedUpdateStatusBar")
                {
                    // Only updates the status bar text from EventParameter3.
                    if (eventargs.EventParameter3 != null)
                    {
                        if (jtupdatestatusbar != null)
                        {
                            jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("ListSelectionChanged", eventargs.EventParameter3));
                        }
                    }
                    b_performedevent = true;
                    s_performedevent = "Finished";
                }
                else if (evttype == "ListNodeUpdated")
                {
                    // The same row was updated, so it is shown again without a save question.
                    UpdateFromList(eventargs.EventNode, false);
                }
                else if (evttype == "NodeAddedFromTree" || evttype == "BIMFolderExpanded")
                {
                }



                // Plugin more - events
                else if (evttype == "NewDBDoc")
                {
                    // A cJTEvent carries out "New_" plus the parameter, and its finished event is
                    // wired back into this handler.
                    cJTEvent jtevent = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                    jtevent.jteventfinished += new EventHandler(ExplorerEvent); 
                    jtevent.PerformEvent("New_" + evtparameter);
                }
                else if (evttype == "RegMyResUse")
                {
                    // Registers resource use, and on "OK" updates the cached calendar home panel
                    // if it has been built.
                    cJTNewResource tobj = new cJTNewResource(JTDBConn.cActiveConn.ActiveConn);
                    if (tobj.RegistrateMyResources() == "OK")
                    {
                        if (ht_homepanels != null)
                        {
                            // Only a calendar home panel that is already cached is updated; a new
                            // one would load current data anyway.
                            if (ht_homepanels.ContainsKey("MinKalend"))
                            {
                                ((cJTHome)ht_homepanels["MinKalend"]).UpdateHomeData("RegMyResUse", "CalendarItemAdded");
                            }
                        }
                    }
                }
                else if (evttype == "ExportData")
                {
                    // Type and parameter are joined again because cJTEvent takes the "Type_Param"
                    // form.
                    cJTEvent jtevent = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                    jtevent.jteventfinished+=new EventHandler(ExplorerEvent); 
                    jtevent.PerformEvent(evttype + "_" + evtparameter);
                }
                else if (evttype == "JTReports")
                {
                    // Reports run on the event's node through cJTEvent.
                    ArrayList parnodes = new ArrayList();
                    parnodes.Add(eventargs.EventNode);
                    cJTEvent jtevent = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                    jtevent.jteventfinished+=new EventHandler(ExplorerEvent); 
                    jtevent.PerformEvent(evttype + "_" + evtparameter, parnodes);
                }
                else if (evttype == "SetDortaZaSkin")
                {
                    ((GARDETOMain)mainobject).SetDortaZaSkin();
                }
                else if (evttype == "SetDortaZaLanguage")
                {
                    ((GARDETOMain)mainobject).SetDortaZaLanguage();
                }
                else if (evttype == "ShowDataForNode")
                {
                    // Only the "List" explorer type has the header label.
                    if (lab_header != null)
                    {
                        lab_header.Text = eventargs.EventNode.NodeName;
                    }
                    this.UpdateListGridFromTree(true, eventargs.EventNode);
                }
                // Search events
                else if (evttype == "ShowDataFromSearchAndEdit")
                {
                    // The event must be a cJTSearchEventArgs; the result is shown in edit mode.
                    WELDEBEX.cJTSearchEventArgs srcargs = (WELDEBEX.cJTSearchEventArgs)eventargs;
                    this.UpdateListGridFromSearch(srcargs.SearchDS, srcargs.SearchCat, srcargs.QryList, true);
                }
                else if (evttype == "ConnectedToMap")
                {
                }
                else if (evttype == "AfterMapNavigate")
                {
                    // A map page reports a map object to link. Only a parameter that contains
                    // "connectToMap" and neither "viewFromWarrent" nor "viewFromMap" is handled.
                    string s_evtparameter = evtparameter;
                    if (s_evtparameter.IndexOf("viewFromWarrent")<=-1 &&
                        s_evtparameter.IndexOf("viewFromMap") <= -1 &&
                        s_evtparameter.IndexOf("connectToMap") > -1)
                    {
                        //Kartobjekt valgt

                        int nNoPos = 0;
                        // Each value runs from one character after its marker up to the next
                        // marker. Example: "gisid=42table=pipesdb=maingisidfield=idend" gives id
                        // 42, table "pipes", database "main" and field "id", and
                        // "JTCODESTART:17JTCODESTARTEND" gives code 17. Each marker is found at
                        // its first occurrence.
                        int nNoPosSlutt = 0;
                        nNoPos = s_evtparameter.IndexOf("gisid");
                        nNoPosSlutt = s_evtparameter.IndexOf("table");
                        double i_gisid = Convert.ToDouble(s_evtparameter.Substring(nNoPos + 6, nNoPosSlutt - (nNoPos + 6)));
                        nNoPos = s_evtparameter.IndexOf("table");
                        nNoPosSlutt = s_evtparameter.IndexOf("db");
                        string s_maptable = s_evtparameter.Substring(nNoPos + 6, nNoPosSlutt - (nNoPos + 6));
                        nNoPos = s_evtparameter.IndexOf("db");
                        nNoPosSlutt = s_evtparameter.IndexOf("gisidfield");
                        string s_mapdb = s_evtparameter.Substring(nNoPos + 3, nNoPosSlutt - (nNoPos + 3));
                        nNoPos = s_evtparameter.IndexOf("gisidfield");
                        nNoPosSlutt = s_evtparameter.IndexOf("end");
                        string s_gisidfield = s_evtparameter.Substring(nNoPos + 11, nNoPosSlutt - (nNoPos + 11));
                        nNoPos = s_evtparameter.IndexOf("JTCODESTART:");
                        nNoPosSlutt = s_evtparameter.IndexOf("JTCODESTARTEND");
                        double dcode = Convert.ToDouble(s_evtparameter.Substring(nNoPos+12, nNoPosSlutt - (nNoPos+12)));
                        
                        // The link is made only after the user answers Yes.
                        if (JTUserMessage.cUserMessage.AskMessageYesNo(
                            (NordeNia.cJTApplicationText.GetUserMessage("CONNECTMAP1")), NordeNia.cStartData.JTFormTitle) == "Yes")
                        {
                            string s_message = WELDEBEX.cEquipment.CheckMapLink(JTDBConn.cActiveConn.ActiveConn, dcode, i_gisid, s_maptable, s_mapdb, s_gisidfield);
                            // "1" from CheckMapLink shows the CONNECTMAP2 message and saves
                            // nothing; otherwise SaveMapLink writes the link.
                            if (s_message == "1")
                            {
                                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("CONNECTMAP2"), NordeNia.cStartData.JTFormTitle);
                             }
                            else
                            {
                                // A failed save is shown and thrown as a cDBException, which the
                                // outer catch handles.
                                s_message = WELDEBEX.cEquipment.SaveMapLink(JTDBConn.cActiveConn.ActiveConn, dcode, i_gisid, s_maptable, s_mapdb, s_gisidfield);
                                if (s_message != "OK")
                                {
                                    JTUserMessage.cUserMessage.ShowMessage(s_message, NordeNia.cStartData.JTFormTitle);
                                    throw new JTDBConn.cDBException(s_message);
                                }
                                else
                                {
                                    JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("CONNECTMAP3"), NordeNia.cStartData.JTFormTitle);
                                }
                            }
                        }
                        else
                        {
                            JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("CONNECTMAP4"), NordeNia.cStartData.JTFormTitle);
                        }
                    }
                }
                else if (evttype == "WebNavigateFromMap")
                {
                    // Passes the map's text to the web viewer, which exists only after the WebView
                    // has been shown.
                    string s_evtparameter = evtparameter;

                    web_viewer.sendWarrentlist(web_viewer, s_evtparameter);

                }
                else if (evttype == "ShowWarrentFromMap")
                {
                    int nNoPos = 0;
                    int nNoPosSlutt = 0;
                    string s_evtparameter = evtparameter;
                    // The key lies between "warrentid:" and "end". Example: "warrentid:A17end"
                    // gives "A17". Without either marker, nothing happens.
                    nNoPos = s_evtparameter.IndexOf("warrentid:");
                    if (nNoPos > -1)
                    {
                        nNoPosSlutt = s_evtparameter.IndexOf("end");
                        if (nNoPosSlutt > -1)
                        {
                            string s_systemkey = s_evtparameter.Substring(nNoPos + 10, nNoPosSlutt - (nNoPos + 10));
                            // A node is built for the key and opened with "Get" through a cJTEvent
                            // that has this explorer as its owner.
                            WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
                            jtnode.NodeName = NordeNia.cJTApplicationText.GetUserMessage("RETT1");
                            jtnode.NodeType = "UTSTYR";
                            jtnode.ObjectCategory = "R";
                            jtnode.NodeLevel = 3;
                            jtnode.ObjectOwner = NordeNia.cStartData.JTUser;
                            jtnode.NodeCode = s_systemkey;
                            cJTEvent l = new cJTEvent(JTDBConn.cActiveConn.ActiveConn,this);
                            l.jteventfinished += new EventHandler(ExplorerEvent);
                            ArrayList al_nodes = new ArrayList();
                            al_nodes.Add(jtnode);
                            l.PerformEvent("Get", al_nodes);
                        }
                    }
                }
                else if (evttype == "ShowWarrants")
                {
                    // Saved query 105 is loaded and wrapped in a search node, which is then opened
                    // as a warrant list module.
                    WELDEBEX.cUserQuery qry = new WELDEBEX.cUserQuery(JTDBConn.cActiveConn.ActiveConn,"105");

                    WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
                    jtnode.NodeName = NordeNia.cJTApplicationText.GetUserMessage("RETT1");
                    jtnode.NodeType = "USERQUERY";
                    jtnode.ObjectCategory = "R";
                    jtnode.NodeLevel = 1;
                    jtnode.NodeIconName = "BlueF";
                    jtnode.ObjectCatType = "SEARCH";
                    jtnode.ObjectOwner = NordeNia.cStartData.JTUser;
                    jtnode.ShowList = true;
                    jtnode.NodeCode = "105";
                    jtnode.SQLText = qry.SQLText;
                    jtnode.ObjTable = qry.ObjectTypeName;

                    cJTEvent eventele = new cJTEvent(JTDBConn.cActiveConn.ActiveConn,this);
                    eventele.jteventfinished += new EventHandler(ExplorerEvent);
                    ArrayList al_nodes = new ArrayList();
                    al_nodes.Add(jtnode);
                    eventele.PerformEvent("ShowListInModule_WARRANT", al_nodes);
                }
                else if (evttype == "ShowObjFolders")
                {
                    // "Off" turns object folders off and any other value turns them on.
                    // BeforeClose stores this as samlemapper.
                    if (evtparameter == "Off")
                    {
                        NordeNia.cStartData.ShowObjFolders = false;
                    }
                    else
                    {
                        NordeNia.cStartData.ShowObjFolders = true;
                    }
                }
                else if (evttype == "ShowMyPageAdminTool")
                {
                    // Tool windows open as modal dialogs and are disposed when closed.
                    GARDETOMain jfrm = new GARDETOMain("JTMyPageSetup");
                    jfrm.ShowDialog();
                    jfrm.Dispose();
                }
                else if (evttype == "ShowDBAdminTool")
                {
                    cDortaZaDBUpdateForm ifrm = new cDortaZaDBUpdateForm();
                    ifrm.ShowDialog();
                    ifrm.Dispose();
                }
                else if (evttype == "ShowDBTestTool")
                {
                    cDortaZaTestAndDebugTool dtfrm = new cDortaZaTestAndDebugTool();
                    dtfrm.ShowDialog();
                    dtfrm.Dispose();
                }
                else if (evttype == "GenerateKPI")
                {
                    cDortaZaGenKPI kpiForm = new cDortaZaGenKPI(JTDBConn.cActiveConn.ActiveConn);
                    kpiForm.ShowDialog();
                    kpiForm.Dispose();
                }
                else if (evttype == "GenerateMIBEDEX")
                {
                   cDortaZaGenCustomerSpecific cSpFrm = new cDortaZaGenCustomerSpecific(JTDBConn.cActiveConn.ActiveConn);
                   cSpFrm.ShowDialog();
                   cSpFrm.Dispose();
                }
                else if (evttype == "SyncEquipTable")
                {
                    // Runs the equipment synchronization at once, on this thread.
                    ModuleSynchronization.Controller.EquipmentSyncController equipmentSyncController = new ModuleSynchronization.Controller.EquipmentSyncController();
                    equipmentSyncController.UpdateAllObjects();
                }
                else if (evttype == "ExportToNS3459")
                {
                    // Also reached from the list grid's perform event.
                    NS3459Export.View.ExportWizard nS3459ExportWizard = new NS3459Export.View.ExportWizard();
                    nS3459ExportWizard.ShowDialog();
                    nS3459ExportWizard.Dispose();
                }
                else if (evttype == "GenerateScript")
                {
                    cJTGenerateScript gsfrm = new cJTGenerateScript();
                    gsfrm.ShowDialog();
                    gsfrm.Dispose();
                }
                else if (evttype == "RunSQLCode")
                {
                    cJTRunSQL gsfrm = new cJTRunSQL();
                    gsfrm.ShowDialog();
                    gsfrm.Dispose();
                }
                else if (evttype == "ResourcePlan")
                {
                    // The parameter becomes the event type, and only a calendar home page on
                    // screen receives it.
                    eventargs.EventType = evtparameter;
                    if (s_currentview == "Home")
                    {
                        if (s_currenthometype == "MinKalend")
                        {
                            pan_viewhome.UpdateHomeData(evttype,eventargs.EventType);
                        }
                    }    
                }
                else if (evttype == "JobPlan")
                {
                // Only "GenJobPlan" is handled; any other parameter does nothing.
                switch (evtparameter)
                {
                    case "GenJobPlan":
                        JobPlanGeneration.Controller.JobPlanGenerationController jobPlanGenerationController = new JobPlanGeneration.Controller.JobPlanGenerationController();
                        jobPlanGenerationController.PerformGeneration();
                        break;
                    }

                }
                else if (evttype == "ImageViewer")
                {
                    // "Off" turns the picture viewer off and any other value turns it on.
                    if (evtparameter == "Off")
                    {
                        NordeNia.cStartData.ShowWindowsPictureViewer = false;
                    }
                    else
                    {
                        NordeNia.cStartData.ShowWindowsPictureViewer = true;
                    }
                }
                else if (evttype == "ShowSearchInExplorer")
                {
                    // The tree refresh is held off while the list fills. TreeDetail shows no list,
                    // so it changes to TreeList first.
                    b_updatetree = false;
                    WELDEBEX.cNodeType jtnode = eventargs.EventNode;
                    if (s_currentview == "TreeDetail")
                    {
                        s_currentview = "TreeList";
                        this.PanelSetup();
                    }


                    this.UpdateListGridFromSearch(((WELDEBEX.cJTSearchEventArgs)eventargs).SearchDS,
                        ((WELDEBEX.cJTSearchEventArgs)eventargs).SearchCat, ((WELDEBEX.cJTSearchEventArgs)eventargs).QryList, false);
                    b_updatetree = true;
                }
                else if (evttype == "ShowListInExplorer")
                {
                    // Same guard as above. Image and document lists follow their Thumbnails
                    // defaults, and any other list returns to Details; PanelSetup then applies the
                    // view type through ShowList.
                    b_updatetree = false;
                    WELDEBEX.cNodeType jtnode = eventargs.EventNode;
                    if (s_currentview == "TreeDetail")
                    {
                        s_currentview = "TreeList";
                        this.PanelSetup();
                    }
                    // A node event is read as image or document by its "ShowList_" prefix together
                    // with "IMG_U" or "DOC_U".
                    if ((jtnode.NodeEvent.StartsWith("ShowList_") && jtnode.NodeEvent.Contains("IMG_U") && NordeNia.cStartData.ImageDefaultViewType == "Thumbnails") ||
                        jtnode.NodeEvent.StartsWith("ShowList_") && jtnode.NodeEvent.Contains("DOC_U") && NordeNia.cStartData.DocumentDefaultViewType == "Thumbnails")
                    {
                        if (s_listview == "Details")
                        {
                            s_listview = "Thumbnails";
                            this.PanelSetup();
                        }
                    }
                    else
                    {
                        if (s_listview == "Thumbnails")
                        {
                            s_listview = "Details";
                            this.PanelSetup();
                        }
                    }
                    // Reloads the list for the node whatever it held before.
                    this.UpdateListGridFromTree(true, jtnode);
                    b_updatetree = true;
                }
                else if (evttype == "ChangeViewType")
                {
                    // Toggles between Details and Thumbnails for the list on screen.
                    ChangeListViewType(evtparameter);
                }
                else if (evttype == "ShowListInModule")
                {
 
                    // The node's list is added to the navigator as a module of its own.
                    WELDEBEX.cNodeType jtnode = eventargs.EventNode;
                    jtcontain.nav_main.UpdateCurrentTree("AddListModule", jtnode);

                }
                else if (evttype == "ShowCurrentListInWindow")
                {
                    // Opens the current tree node's list in a new list-and-detail window; a
                    // setting of "J" makes it modal.
                    GARDETOMain jfrm = new GARDETOMain("ListDetail");
                    jfrm.UpdateList(active_tree_node);
                    if (NordeNia.cStartData.ShowAllWindowsAsDialog == "J")
                    {
                        jfrm.ShowDialog();
                    }
                    else
                    {
                        jfrm.Show();
                    }
                    jfrm.Focus();
                    jfrm = null;
                 }
                else if (evttype == "ShowUserQuery")
                {
                 
                    // The query node is added to the navigator's shortcuts.
                    WELDEBEX.cNodeType jtnode = eventargs.EventNode;
                    jtcontain.nav_main.UpdateCurrentTree("AddShortcut", jtnode);

                }
                else if (evttype == "Search" || evttype == "ShowSearchResult")
                {
                    // OK when invoked from navbar och maximize edit data
                    if (evttype == "Search" || evtparameter == "GoToSearch")
                    {
                        // ShowSearchResult reaches this branch only with "GoToSearch" and is then
                        // treated as "EnterSearch".
                        string s_param = evtparameter;

                        if (evttype == "ShowSearchResult")
                        {
                            s_param = "EnterSearch";
                        }

                        switch (s_param)
                        {
                            // Shows the active list node in a detail view on the right, with three
                            // panels and no save question.
                            case "ShowDetails":
                                s_currentview = "SearchDetails";
                                i_panels = 3;
                                this.PanelSetup();
                                this.UpdateFromList(active_list_node, false);
                                break;


                            case "EnterSearch":

                                // Goto search form
                                if (s_currentview != "Search")
                                {
                                    // Opens the search form: the tree splitter is saved, and the
                                    // main splitter is set to 400 for the search panel.
                                    jtcontain.nav_main.ChangeExplorerConfig("PanelSetup" , "Search", null);  
                                    s_currentview = "Search";
                                    jtcontain.lab_headermiddle.Text = " " + NordeNia.cJTApplicationText.GetUserMessage("LBLSEARCHRESULT");
                                    cJTWinLayout.SplitPosTree = jtcontain.ctl_main_splitcontainer.SplitterPosition;
                                    jtcontain.ctl_main_splitcontainer.SplitterPosition = 400;
                                    i_panels = 2;
                                    PanelSetup();
                                }

                                // The menus show the search buttons even when the search form was
                                // already open.
                                if (jtmainmenuupdate != null) { jtmainmenuupdate(this, new WELDEBEX.cJTEventArgs("ShowSearchButtons")); }


                                break;

                            // These three commands are passed on to the navigator's search, named
                            // by the command.
                            case "PerformSearch":
                                // Pull wanted data
                                jtcontain.nav_main.PerformSearch(s_param);
                                break;
                            case "EditSearchData":
                                jtcontain.nav_main.PerformSearch(s_param);
                                break;
                            case "ExportSearchedTasks":
                                jtcontain.nav_main.PerformSearch(s_param);
                                break;
                        }
                    }
                    else
                    {
                        // A search result needs the list, so views without one return to Folders.
                        if (s_currentview == "TreeDetail" ||
                            s_currentview == "WebView" ||
                            s_currentview == "CadView" ||
                            s_currentview == "BIMView" ||
                            s_currentview == "Admin" ||
                            s_currentview == "Home"
                            )
                        {
                            s_currentview = "Folders";
                            PanelSetup();
                        }

                    }
                    if (evttype == "ShowSearchResult")
                    {
                        // From the main home page the navigator switches to its shortcuts to show
                        // the result.
                        if (s_currenthometype == "Home" && s_currentview == "Folders")
                        {
                            //Show searchresult
                            jtcontain.nav_main.ChangeExplorerConfig("PanelSetup", "Shortcuts", "ShowSearchResult");
                        }
                        
                        this.UpdateListGridFromSearch(((WELDEBEX.cJTSearchEventArgs)eventargs).SearchDS,
                            ((WELDEBEX.cJTSearchEventArgs)eventargs).SearchCat, ((WELDEBEX.cJTSearchEventArgs)eventargs).QryList, false);
                        // The menus get the list's first row, as UpdateListGridFromSearch reported it.
                        eventargs.EventNode = active_list_node;
                        b_performedevent = true;
                        s_performedevent = "ActiveNodeChanged";

                    }
                }
                else if (evttype == "ShowSearchResultAndEdit")
                {
                    // Create edit window
                    GARDETOMain jfrm = new GARDETOMain("ListEdit");
                    // Must be set here to refresh data
                    jfrm.UpdateListAndEdit(((WELDEBEX.cJTSearchEventArgs)eventargs).SearchDS,
                        ((WELDEBEX.cJTSearchEventArgs)eventargs).SearchCat);
                    if (NordeNia.cStartData.ShowAllWindowsAsDialog == "J")
                    {
                        jfrm.ShowDialog();
                    }
                    else
                    {
                        jfrm.Show();
                    }
                    jfrm.Focus();
                    jfrm = null;
                }
                    // Events initiated from navbar
                else if (evttype == "TreeNameChanged")
                {
                    // The middle header takes the new tree name from EventParameter.
                    jtcontain.lab_headermiddle.Text = ((WELDEBEX.cJTEventArgs)e).EventParameter;
                }
                else if (evttype == "Explorer")
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Explorer commands are handled by ChangeExplorer. Home also gives the
                    // navigator the home type.
                    ChangeExplorer(evttype, evtparameter);
                    if (evtparameter == "Home")
                    {
                        jtcontain.nav_main.ChangeExplorerConfig("PanelSetup", evtparameter, s_currenthometype);
                    }
                    this.Cursor = Cursors.Default;
                }
                else if (evttype == "Font")
                {
                    // Applies the font change through the container.
                    jtcontain.SetFont(evttype, evtparameter);
                }
                else if (evttype == "ShowNavigator")
                {
                    // "On" shows the navigator and any other value hides it.
                    if (evtparameter == "On")
                    {
                        jtcontain.ToggleNavigator(true);
                    }
                    else
                    {
                        jtcontain.ToggleNavigator(false);
                    }
                }
                else if (evttype == "Help")
                {
                    try
                    {
                        // The last 13 characters of the assembly path are removed, which leaves
                        // its folder only when the file name, with its extension, is exactly 13
                        // characters long.
                        string s_pathname = System.Reflection.Assembly.GetExecutingAssembly().Location;
                        s_pathname = s_pathname.Substring(0, s_pathname.Length - 13);
                        // The manual in the user's language is opened first, then the English one;
                        // if neither exists, an exception reports the path, and the catch below
                        // shows it.
                        if (System.IO.File.Exists(s_pathname + "Refman_" + NordeNia.cStartData.LangSuffix + ".chm"))
                        {

                            System.Diagnostics.Process.Start(s_pathname + "Refman_" + NordeNia.cStartData.LangSuffix + ".chm");
                        }
                        else if (System.IO.File.Exists(s_pathname + "Refman_en.chm"))
                        {
                            System.Diagnostics.Process.Start(s_pathname + "Refman_en.chm");
                        }
                        else
                        {
                            throw new System.Exception(NordeNia.cJTApplicationText.GetUserMessage("PATHNOTFOUND") + " " + s_pathname + "Refman_" + NordeNia.cStartData.LangSuffix + ".chm");
                        }
                    }
                    catch (System.Exception e1)
                    {
                        JTUserMessage.cUserMessage.ShowMessage(e1.Message);
                    }
                }
                else if (evttype == "NewEvent" && (evtparameter == null || evtparameter.Length == 0))
                {
                    // A new-item command without a parameter uses the active module's function,
                    // and an empty function name does nothing.
                    string s_function = NordeNia.cFunctions.GetNewEventForModule(jtcontain.ActiveModule);
                    if (s_function.Length > 0)
                    {
                        cJTEvent jtevent = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                        jtevent.jteventfinished +=new EventHandler(ExplorerEvent); 
                        jtevent.PerformEvent(s_function);
                    }
                }
                else
                {
                        // evtparameter is code or other info
                        eventargs.EventType = evttype;
                        // The split type and parameter are written back, so the handlers below and
                        // the objects given eventargs see the short form.
                        eventargs.EventParameter = evtparameter;
                        if (eventargs.EventType == "Save")
                        {
                            // After a successful save, three-panel Folders updates the saved row
                            // in the list and TreeDetail refreshes the tree; the host is told in
                            // every case.
                            if (Save())
                            {
                                if (jtcurrentdetailviewsaved != null) { jtcurrentdetailviewsaved(this, new WELDEBEX.cJTEventArgs("DetailViewSaved")); }
                                if (s_currentview == "Folders" && i_panels == 3)
                                {
                                    if (ctl_listgrid != null)
                                    {
                                        ctl_listgrid.UpdateOneRow(eventargs.EventNode);
                                    }
                                }
                                else if (s_currentview == "TreeDetail")
                                {
                                    jtcontain.nav_main.UpdateCurrentTree("DetailViewSaved", null);
                                }
                            }
                        }
                        else if (eventargs.EventType == "Rename")
                        {
                            // A rename clears all three nodes so the renamed node loads anew, from
                            // the home page or from the tree.
                            active_detail_node = null;
                            active_list_node = null;
                            active_tree_node = null;
                            if (s_currentview == "Home")
                            {
                                pan_viewhome.UpdateHomeData();
                            }
                            else
                            {
                                jtcontain.nav_main.UpdateCurrentTree("Rename", null);
                            }
                        }
                        else if (eventargs.EventType == "Refresh")
                        {
                            // A refresh reloads the view on screen under a wait form. Outside Home
                            // and DetailView the tree is refreshed only while b_updatetree is
                            // true.
                            JTWaitForm f_wait = null;
                            try
                            {
                                f_wait = new JTWaitForm((NordeNia.cJTApplicationText.GetUserMessage("LOADINGDATA")));
                                f_wait.Show();
                                f_wait.Refresh();

                                // Cleared so the reselected nodes count as new and their data is
                                // read again.
                                active_detail_node = null;
                                active_list_node = null;
                                active_tree_node = null;
                                if (s_currentview == "Home")
                                {
                                    pan_viewhome.UpdateHomeData(eventargs.EventType, eventargs.EventParameter);
                                    if (jtupdatestatusbar != null) { jtupdatestatusbar(this, new WELDEBEX.cJTEventArgs("Home", "0")); }
                                }
                                else if (s_currentview == "DetailView")
                                {
                                    pan_detailview.Refresh();
                                }
                                else if (b_updatetree)
                                {
                                    jtcontain.nav_main.UpdateCurrentTree("Refresh", null);
                                }
                            }
                            catch (System.Exception t)
                            {
                                JTUserMessage.cUserMessage.ShowMessage(t.Message);
                            }
                            finally
                            {
                                f_wait.Close();
                            }
                        }
                        else if (eventargs.EventType == "Exit")
                        {
                            // Pending edits and settings are handled before the host hears of the
                            // close.
                            this.BeforeClose();
                            if (jtexpl_closes != null)
                            {
                                try
                                {
                                    System.Collections.ArrayList al_nodes = null;
                                    bool b_messageshown = false;
                                    // "Return" hands back the selected rows. A media picker
                                    // refuses a row without an image unless it is an image series,
                                    // and a document picker refuses an id of "0"; the error is
                                    // shown and the window stays open.
                                    if (eventargs.EventParameter == "Return")
                                    {
                                        if (ctl_listgrid != null)
                                        {
                                            al_nodes = ctl_listgrid.SelectedRowNodes;
                                        }

                                        if (al_nodes.Count > 0)
                                        {
                                            if (s_expltype == "JTMedia" || s_expltype == "JTMediaS")
                                            {
                                                int i_image = ((WELDEBEX.cNodeType)al_nodes[0]).NodeImage;
                                                if (i_image.ToString() == "0" && ((WELDEBEX.cNodeType)al_nodes[0]).ObjectCatType2 != "BILDESERIE")
                                                {
                                                    throw new System.Exception(NordeNia.cJTApplicationText.GetUserMessage("COULDNOTCHOOSEMAGE"));
                                                }
                                            }
                                            else if (s_expltype == "JTDocS")
                                            {
                                                string s_objcode = NordeNia.cFunctions.ObjectIdToString(((WELDEBEX.cNodeType)al_nodes[0]).NodeCode);
                                                if (s_objcode == "0")
                                                {
                                                    throw new System.Exception(NordeNia.cJTApplicationText.GetUserMessage("INVALIDDOC"));
                                                }
                                            }
                                        }
                                        eventargs = new WELDEBEX.cJTEventArgs("Exit", al_nodes);
                                    }
                                    else if (eventargs.EventParameter == "Return_Revisions")
                                    {
                                        // "Return_Revisions" lets the user pick a revision of a
                                        // selected document. Only OK on that dialog returns the
                                        // revision; any other case sets b_messageshown and the
                                        // window stays open.
                                        if (ctl_listgrid != null)
                                        {
                                            al_nodes = ctl_listgrid.SelectedRowNodes;
                                        }

                                        if (al_nodes.Count > 0)
                                        {
                                            WELDEBEX.cNodeType jtnode = (WELDEBEX.cNodeType)al_nodes[0];
                                            if (jtnode.ObjectCategory == "D")
                                            {
                                                // The revision dialog is modal, centred on this
                                                // window, and disposed by the using block.
                                                using (SeldaNex.cChooseDocRevision choosedocuments = new SeldaNex.cChooseDocRevision(JTDBConn.cActiveConn.ActiveConn, jtnode))
                                                {
                                                    choosedocuments.StartPosition = FormStartPosition.CenterParent;
                                                    choosedocuments.ShowDialog();
                                                    if (choosedocuments.DialogResult == DialogResult.OK)
                                                    {
                                                        if (al_nodes == null)
                                                        {
                                                            al_nodes = new ArrayList();
                                                        }
                                                        else
                                                        {
                                                            al_nodes.Clear();
                                                        }
                                                        al_nodes.Add(choosedocuments.SelectedNode);
                                                    }
                                                    else
                                                    {
                                                        b_messageshown = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                b_messageshown = true;
                                            }
                                        }
                                        else
                                        {
                                            b_messageshown = true;
                                        }
                                        eventargs = new WELDEBEX.cJTEventArgs("Exit", al_nodes);

                                    }
                                    else
                                    {
                                        eventargs = new WELDEBEX.cJTEventArgs("Exit");
                                    }
                                    // The host is told only when no step above has stopped the
                                    // close.
                                    if (!b_messageshown)
                                    {
                                        jtexpl_closes(this, eventargs);
                                    }
                                }
                                catch (System.Exception e1)
                                {
                                    JTUserMessage.cUserMessage.ShowMessage(e1.Message);
                                }
                            }
                        }
                        else if (eventargs.EventType == "About")
                        {
                            cJTAbout froh = new cJTAbout(NordeNia.cStartData.JTAppType);
                            froh.ShowDialog();
                            froh.Dispose();
                        }
                        else if (eventargs.EventType == "ConfigChangeRequested")
                        {
                            jtcontain.nav_main.ChangeExplorerConfig(eventargs.EventType, eventargs.EventParameter, eventargs.EventParameter2);
                        }
                        else
                        {
                        try
                        {
                            // The command text becomes "Type" or "Type_Param" again for the
                            // receivers below.
                            string s_message = eventargs.EventType;

                            if (eventargs.EventParameter != null)
                            {
                                s_message = eventargs.EventType + "_" + eventargs.EventParameter;
                            }
                            // On Home a NewWizard with a node goes through cJTEvent, and
                            // everything else goes to the home panel.
                            if (s_currentview == "Home")
                            {
                                if (eventargs.EventType == "NewWizard" && eventargs.EventNode != null )
                                {
                                    cJTEvent cal = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                                    cal.jteventfinished += new EventHandler(ExplorerEvent); 
                                    ArrayList al_nodes = new ArrayList();
                                    al_nodes.Add(eventargs.EventNode);
                                    cal.PerformEvent(s_message, al_nodes);
                                }
                                else
                                {
                                    pan_viewhome.PerformEvent(eventargs);  
                                }
                            }
                            else if (s_currentview == "Admin")
                            {
                                pan_viewadmin.PerformEvent(s_message);
                            }
                            else if (s_currentview == "ListEdit" || s_currentview == "List" ||
                                ((s_currentview == "Search" || s_currentview == "ShowSearch" || s_currentview == "Folders")
                                && (s_eventcontrol == "ctl_list" || s_focusedcontrol == "List")))
                            {
                                // With the list in focus, the command goes to the grid; the detail
                                // form gets it only when no grid exists and its layout shows the
                                // form.
                                if (s_currentview == "Folders" || s_currentview == "ShowSearch" || s_currentview == "Search" || s_currentview == "ListEdit" || s_currentview == "List")
                                {
                                    if (ctl_listgrid != null)
                                    {
                                        int iSelRows = ctl_listgrid.SelectedRowsCount;
                                        ctl_listgrid.ViewJTItem(s_message);
                                    }
                                    else if (ctl_detform != null)
                                    {
                                        if (s_panelview == "ShowTreeListDetail" || s_panelview == "ShowTreeDetail")
                                        {
                                            ctl_detform.PerformEvent(s_message);
                                        }
                                    }

                                }
                            }
                            else if (s_eventcontrol == "ctl_tree" || s_focusedcontrol == "Tree")
                            {
                                // Event on tree
                              
                                if (s_message != null && s_message.Length > 5 && s_message.Substring(0, 6) == "Print_" && ctl_listgrid != null)
                                {
                                    // Print commands are run on the list rows even when the tree
                                    // has focus; the length check keeps Substring(0, 6) valid.
                                    // Example: "Print_Label" goes to the grid, and other commands
                                    // go to the tree.
                                    int iSelRows = ctl_listgrid.SelectedRowsCount;
                                    ctl_listgrid.ViewJTItem(s_message);
                                }
                                else
                                {

                                    jtcontain.nav_main.UpdateCurrentTree(s_message, null);
                                }
                            }
                            else if (s_currentview == "TreeList" && s_focusedcontrol == "List")
                            {
                               // In TreeList with the list in focus, the grid runs the command.
                               if (ctl_listgrid != null)
                                    {
                                        int iSelRows = ctl_listgrid.SelectedRowsCount;
                                        ctl_listgrid.ViewJTItem(s_message);
                                    }
                            }
                            else
                            {
                                // Event on list or detail
                                if (active_detail_node != null)
                                {
                                    // When the detail form is shown, the command is performed on
                                    // the detail node; otherwise cJTEvent gets it with no nodes.
                                    if ((s_currentview == "Folders" && i_panels == 3) || s_currentview == "TreeDetail")
                                    {
                                        // Focus is on detail
                                        ArrayList Nodes = new ArrayList();
                                        Nodes.Add(active_detail_node);
                                        cJTEvent df = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                                        df.jteventfinished += new EventHandler(ExplorerEvent);
                                        df.PerformEvent(s_message, Nodes);
                                    }
                                    else
                                    {
                                        // Focus is on list
                                        cJTEvent jtne = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                                        jtne.jteventfinished += new EventHandler(ExplorerEvent);
                                        jtne.PerformEvent(s_message);
                                    }
                                }
                                else
                                {
                                    // Focus is on detailform
                                    cJTEvent jtne = new cJTEvent(JTDBConn.cActiveConn.ActiveConn);
                                    jtne.jteventfinished += new EventHandler(ExplorerEvent);
                                    jtne.PerformEvent(s_message);
                                }
                                // The detail form also receives the command in layouts that show
                                // it.
                                if (ctl_detform != null)
                                {
                                    if (s_panelview == "ShowTreeListDetail" || s_panelview == "ShowTreeDetail")
                                    {
                                        ctl_detform.PerformEvent(s_message);
                                    }
                                }
                            }
                            
                        }
                        catch (System.Exception t)
                        {
                            JTUserMessage.cUserMessage.ExceptionHandling(t);
                        }
                    }

                }
                // The menus get the outcome name in place of the event type, with the original
                // sender.
                if (b_performedevent)
                {
                    eventargs.EventType = s_performedevent;
                    if (jtmainmenuupdate != null) { jtmainmenuupdate(sender, eventargs); }
                }
            }
            catch (System.Exception t)
            {
                JTUserMessage.cUserMessage.ShowMessage(t.Message);
            }
            finally
            {
                // Runs after every path, including errors, so the wait cursor never stays.
                this.Cursor = Cursors.Default;
            }
            
        }
    }
}
