/*
 * Builds a navigation-bar panel whose groups come from database rows. The constructor loads the
 * jtmoduler rows for one application type. For each row the user may see, AddOneButton creates a
 * group holding up to three stacked controls (image view, tree, tree list, link panel, chart,
 * shortcut list or search) in nested split containers. A containertag on each group's container
 * records where each kind of control sits, and FindControlInContainer walks the same nesting to
 * find it again. Public methods such as UpdateCurrentTree and ChangeExplorerConfig route commands
 * to the tree of the active group or of every group, while events from child trees, lists and
 * searches reach subscribers through jtnavtreechanged.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using System.Security.Principal;

using NordeNia;
using JTDBConn;
using WELDEBEX;
using JTWin32;
using JTImageRes;
using JTUserMessage;
using JTCharts;

namespace SeldaNex
{
    /// <summary>
    /// Navigation bar in navigation-pane style whose groups, captions, icons and contents all
    /// depend on jtmoduler and jtrotnoder rows read through activeconn. Nothing is built until the
    /// constructor calls InitializeJTModules.
    /// </summary>
    public class cJTNavBarControl : DevExpress.XtraNavBar.NavBarControl
    {
        /// <summary>
        /// Connection used for every query this control runs and passed into every child control it
        /// creates. It is set once in the constructor, before any module is built.
        /// </summary>
        private cDBConn activeconn;
        /// <summary>
        /// Timing text gathered while groups are built: each module's build time plus the per-part
        /// lines from onebtnmessage, with the total prepended once the constructor finishes.
        /// </summary>
        private string timemessage = "";
        /// <summary>
        /// Per-group timing lines. AddOneButton clears it on entry, so it holds only the parts of
        /// the group just built when InitializeJTModules appends it.
        /// </summary>
        private string onebtnmessage = "";

        /// <summary>
        /// The shortcuts list created by the last "ShortcutsList" group. UpdateCurrentTree's
        /// AddShortcut event does nothing while it is null.
        /// </summary>
        private cSearch ctl_shortcut = null;
        /// <summary>
        /// Application type used to filter jtmoduler rows and handed to every cSearch built here.
        /// </summary>
        private string s_apptype;

        /// <summary>
        /// Chart and link panel taken out of a "LinkChart" group when a link opens a temporary
        /// search. They are held here until btn_Click puts them back, and both are null at other
        /// times.
        /// </summary>
        private cJTPanelControl activepanel = null;
        private cJTKPIChart activechart = null;

        /// <summary>
        /// Image view of the most recently built Image group; the context-menu handler adds the
        /// picture through this field.
        /// </summary>
        private cJTImageView userImageView = null;

        private int no_of_modules = 0;

        /// <summary>
        /// Search button and text box of the last panel made by AddSearchPanel.
        /// </summary>
        private cJTButton btn_sok;
        private cJTTextEdit txb_sok;

        /// <summary>
        /// Raised either with the sender and arguments of events from child trees, list grids,
        /// searches and setup controls, or with new cJTEventArgs for group changes, link clicks and
        /// user queries.
        /// </summary>
        public event System.EventHandler jtnavtreechanged;

        /// <summary>
        /// Prefixes the build timings with a fixed header line. The text is complete only after the
        /// constructor returns.
        /// </summary>
        public String TimeMessage
        {
            get
            {
                return "NavbarControl \n" + this.timemessage;
            }
        }

        /// <summary>
        /// Name of the active group, which AddOneButton sets to the module's modul column, or an
        /// empty string when no group is active.
        /// </summary>
        public String ActiveModule
        {
            get
            {
                if (this.ActiveGroup != null)
                {
                    return this.ActiveGroup.Name;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, and turns
        /// null into an empty string; for example O'Brien becomes O''Brien.
        /// </summary>
        private static string SqlText(string s_value)
        {
            return (s_value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the value as an invariant-culture whole number, or the word NULL when it does
        /// not parse. For example "42" gives 42, while "", "4.2" or "x" give NULL, so a comparison
        /// such as indeks = NULL matches no row.
        /// </summary>
        private static string SqlNumber(string s_value)
        {
            long l_value;
            if (long.TryParse(s_value, out l_value))
            {
                return l_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        /// <summary>
        /// Runs the given SQL and appends one expandable "Q" category node per returned row to the
        /// caller's list. Each node is named from the navn column for the current language and
        /// coded from objectid. Null SQL adds nothing. A database error or any other exception is
        /// shown to the user and leaves the nodes added so far in the list.
        /// </summary>
        private void AddUserQueries(ref ArrayList nodes, string s_sql)
        {
            string errMsg = "OK";
            DataSet ds_qry;

            try
            {
                if (s_sql != null)
                {
                    ds_qry = new DataSet();
                    errMsg = activeconn.GetDataSet(ref ds_qry, "objekter", s_sql);
                    if (errMsg != "OK")
                    {
                        throw new cDBException(errMsg);
                    }

                    // The table name "objekter" given to GetDataSet is the one read back here.
                    foreach (DataRow drow in ds_qry.Tables["objekter"].Rows)
                    {
                        cNodeType jtnode = new cNodeType();
                        jtnode.NodeName = drow["navn_" + cStartData.LangSuffix].ToString();
                        jtnode.DspName = drow["navn_" + cStartData.LangSuffix].ToString();
                        jtnode.ObjectCategory = "Q";
                        jtnode.NodeCode = cFunctions.ObjectIdToString(drow["objectid"]);
                        jtnode.NodeIcon = 2;
                        jtnode.NodeSelectedIcon = 3;
                        jtnode.CanExpand = true;
                        nodes.Add(jtnode);
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Returns the root nodes for module s_newtype and variant s_nodetype ("Node" for trees,
        /// "Link" for link panels) in indeks order, skipping rows whose modulrettighet the user
        /// lacks. The userqueryid of the first allowed row is then expanded into user-query nodes
        /// appended after the roots. Any exception is shown to the user and the nodes gathered so
        /// far are returned, so the result may be partial or empty but is never null.
        /// </summary>
        private ArrayList RootNodes(string s_newtype, string s_nodetype)
        {
            ArrayList nodes = new ArrayList();
            string errMsg = "OK";

            try
            {
                DataSet ds_nodes = new DataSet();
                activeconn.GetDataSet(ref ds_nodes, "jtrotnoder",
                    "select modul, rotnodekategori, rotnodenivaa, rotnodetype, rotnodevariant, rotnodenavn_no, rotnodenavn_en, rotnodenavn_se, rotnodenavn_de, rotnodenavn_es, rotnodenavn_fr, rotnodekode, canexpand, userqueryid, icon1, icon2, modulrettighet, '' as select_stmt, '' as source_table from jtrotnoder" +
                    " where modul = '" + SqlText(s_newtype) + "' and rotnodevariant = '" + SqlText(s_nodetype) + "' order by indeks");

                if (errMsg != "OK")
                {
                    throw new cDBException(errMsg);
                }

                bool bFirstNode = true;
                string s_qryid = "";
                // No rows, or no table, returns the empty list.
                if (ds_nodes.Tables.Count > 0 && ds_nodes.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drow in ds_nodes.Tables[0].Rows)
                    {
                        if (cStartData.CheckModule(drow["modulrettighet"].ToString()))
                        {
                            // Only the first row that passes the module check supplies the query
                            // ids; the userqueryid values of later rows are ignored.
                            if (bFirstNode)
                            {
                                s_qryid = drow["userqueryid"].ToString();
                            }
                            cNodeType jtnode = new cNodeType();
                            jtnode.NodeName = drow["rotnodenavn_" + cStartData.LangSuffix].ToString();
                            jtnode.ObjectCategory = drow["rotnodekategori"].ToString();
                            jtnode.ObjectCatType = drow["rotnodevariant"].ToString();
                            jtnode.NodeType = drow["rotnodetype"].ToString();
                            // Convert.ToInt32 throws on an empty or non-numeric level, which jumps
                            // to the catch below and ends the loop.
                            jtnode.NodeLevel = Convert.ToInt32(drow["rotnodenivaa"].ToString());
                            jtnode.NodeCode = drow["rotnodekode"].ToString();
                            jtnode.ShowList = true;
                            jtnode.DspName = drow["rotnodenavn_" + cStartData.LangSuffix].ToString();
                            jtnode.NodeIconName = drow["icon1"].ToString();
                            jtnode.SQLText = drow["select_stmt"].ToString();
                            jtnode.ObjTable = drow["source_table"].ToString();
                            jtnode.IsRoot = true;
                            if (drow["source_table"].ToString().Length > 0)
                            {
                                jtnode.ObjectFieldName = drow["source_table"].ToString() + "_code";
                            }
                            // Only the exact value "J" makes a node expandable; anything else,
                            // including an empty column, gives false.
                            if (drow["canexpand"].ToString() == "J")
                            {
                                jtnode.CanExpand = true;
                            }
                            else
                            {
                                jtnode.CanExpand = false;
                            }
                            bFirstNode = false;
                            nodes.Add(jtnode);
                        }
                    }
                    // userqueryid may list several ids separated by commas. "5, 7" gives s_id "5"
                    // with "7" left after TrimStart, then "7" with no comma ends the loop, so each
                    // id is looked up once and in order.
                    if (s_qryid.Length > 0)
                    {
                        bool bFinally = false;
                        while (!bFinally)
                        {
                            string s_id = s_qryid;
                            int index = s_qryid.IndexOf(",");
                            // A comma at position 0 is not treated as a separator, so the whole
                            // remaining text is used as the last id.
                            if (index > 0 && s_qryid.Length > index)
                            {
                                s_id = s_qryid.Substring(0,index);
                                s_qryid = s_qryid.Substring(index + 1).TrimStart();
                            }
                            else
                            {
                                bFinally = true;
                            }

                            // ChildObjectsCategory yields the SQL that lists the user's "Q"
                            // children of this id; AddUserQueries skips it when that SQL is null.
                            string sQry = (cObject.ChildObjectsCategory(s_id, "Q", cStartData.JTUser));
                            AddUserQueries(ref nodes,sQry);
                        }
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return nodes;
        }

        /// <summary>
        /// Finds the control at 1-based slot i_index among i_no_of_elements stacked in the layout
        /// AddOneButton builds. With one element, slot 1 is the container's only child. With two,
        /// slots 1 and 2 are Panel1 and Panel2 of the outer split. With three, slot 1 is the outer
        /// Panel1, and slots 2 and 3 are Panel1 and Panel2 of the inner split in the outer Panel2.
        /// Slot 0, or a slot above 3, returns null. Any change to that layout must be matched here.
        /// </summary>
        private Control FindControlInContainer(NavBarGroupControlContainer cont,
            int i_index, int i_no_of_elements)
        {
            Control ret_ctl = null;
            containertag ctag = (containertag)cont.Tag;
            if (i_index > 0)
            {
                if (i_index == 1)
                {
                    if (i_no_of_elements > 1)
                    {
                        // For example TreeIndex 1 with NoElements 2 lands here, while TreeIndex 2
                        // with NoElements 3 takes the inner split's Panel1 below.
                        ret_ctl = ((cJTSplitContainerControl)cont.Controls[0]).Panel1.Controls[0];
                    }
                    else
                    {
                        ret_ctl = cont.Controls[0];
                    }
                }
                else if (i_index == 2)
                {
                    if (i_no_of_elements > 2)
                    {
                        ret_ctl = ((cJTSplitContainerControl)((cJTSplitContainerControl)cont.Controls[0]).Panel2.Controls[0]).Panel1.Controls[0];
                    }
                    else
                    {
                        ret_ctl = ((cJTSplitContainerControl)cont.Controls[0]).Panel2.Controls[0];
                    }
                }
                else if (i_index == 3)
                {
                    ret_ctl = ((cJTSplitContainerControl)((cJTSplitContainerControl)cont.Controls[0]).Panel2.Controls[0]).Panel2.Controls[0];
                }
            }
            return ret_ctl;
        }

        /// <summary>
        /// PanelSetup with Search, Shortcuts, or Home/Home only opens a group and returns. Home
        /// opens "MyPageSetup" when the app type is "JTMyPageSetup" and "Minemapper" otherwise.
        /// Every other event is applied to the tree of each group that has one.
        /// </summary>
        public void ChangeExplorerConfig(string sevent, string sparam, string s_param2)
        {
            if (sevent == "PanelSetup" && sparam == "Search")
            {
                SetActiveModule("Search");
                return;
            }
            if (sevent == "PanelSetup" && sparam == "Shortcuts")
            {
                SetActiveModule("Shortcuts");
                return;
            }
            if (sevent == "PanelSetup" && sparam == "Home" && s_param2 == "Home")
            {
                if (cStartData.JTAppType == "JTMyPageSetup")
                {
                    SetActiveModule("MyPageSetup");
                    
                    return;
                }
                else
                {
                    SetActiveModule("Minemapper");
                    
                    return;
                }
            }

            foreach (NavBarGroup navbarGroup in Groups)
            {
                if (navbarGroup.ControlContainer.Controls.Count > 0)
                {
                    NavBarGroupControlContainer cont = (NavBarGroupControlContainer)navbarGroup.ControlContainer;
                    containertag ctag = (containertag)cont.Tag;

                    cJTTreeView ctl_tree = null;
                    Control ctl_node = FindControlInContainer(navbarGroup.ControlContainer,
                                                              ctag.TreeIndex, ctag.NoElements);
                    if (ctl_node != null)
                    {
                        // The type checks are exact. A tree wrapped by AddSearchPanel is found as
                        // its panel, whose first child is the tree, and a subclass of either type
                        // is neither found nor cast.
                        if (ctl_node.GetType() == typeof(cJTTreeView))
                        {
                            ctl_tree = (cJTTreeView)ctl_node;
                        }
                        else if (ctl_node.GetType() == typeof(cJTPanelControl))
                        {
                            ctl_tree = (cJTTreeView)ctl_node.Controls[0];
                        }
                    }
                    if (ctl_tree != null)
                    {
                        if (sevent == "ConfigChangeRequested")
                        {
                            // Substring(0, 4) needs a parameter of at least four characters.
                            // Parameters starting with "Hide" remove the named folder nodes;
                            // others reload the tree.
                            if (sparam.Substring(0, 4) == "Hide")
                            {
                                ctl_tree.RemoveFolderNodes(sparam);
                            }
                            else
                            {
                                ctl_tree.RefreshTree();
                            }
                        }
                        else if (sevent == "PanelSetup")
                        {
                            // Only "ShowTreeDetail" turns ExpandListData on. The other three
                            // listed layouts turn it off, and unknown values leave it as it is.
                            if (sparam == "ShowTreeListDetail")
                            {
                                ctl_tree.ExpandListData = false;
                            }
                            else if (sparam == "ShowTreeDetail")
                            {
                                ctl_tree.ExpandListData = true;
                            }
                            else if (sparam == "ShowTreeList")
                            {
                                ctl_tree.ExpandListData = false;
                            }
                            else if (sparam == "ShowEditList")
                            {
                                ctl_tree.ExpandListData = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "JobPlanRefreshLastQuery" goes to the search in the active group, and only when that
        /// group is "Jobbplan"; every other parameter goes to the "Search" group's search. Both
        /// expect a cSearch as the group's first control, and any exception is dropped.
        /// </summary>
        public void PerformSearch(String s_param)
        {
            try
            {
                if (s_param == "JobPlanRefreshLastQuery")
                {
                    if (ActiveGroup.Name == "Jobbplan")
                    {
                        ((cSearch)ActiveGroup.ControlContainer.Controls[0]).PerformSearch(s_param);
                    }
                }
                else
                {
                    ((cSearch)this.Groups["Search"].ControlContainer.Controls[0]).PerformSearch(s_param);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps a tree in a panel with a 70-pixel search strip above it: a text box tagged with
        /// the module type, a search button, hidden previous and next buttons, and a result label.
        /// The three buttons share one ArrayList Tag holding, in order, the tree, text box, next
        /// button, label and previous button. Sok and the previous/next handlers read it by these
        /// positions, so its order must stay fixed.
        /// </summary>
        private Control AddSearchPanel(Control ctl_tree, String s_type)
        {
            cJTPanelControl panel_cont = new cJTPanelControl();
            panel_cont.Dock = System.Windows.Forms.DockStyle.Fill;

                cJTPanelControl ctl_panel = new cJTPanelControl();
                ctl_panel.Dock = System.Windows.Forms.DockStyle.Top;
                ctl_panel.Height = 70;

                txb_sok = new cJTTextEdit();
                txb_sok.EnterMoveNextControl = true;
                txb_sok.Location = new System.Drawing.Point(10, 10);
                txb_sok.Width = 150;
                // Sok reads this Tag as the module type it passes to tree-view searches.
                txb_sok.Tag = s_type;

                ctl_panel.Controls.Add(txb_sok);

                btn_sok = new cJTButton();
                btn_sok.Location = new System.Drawing.Point(170, 10);
                btn_sok.Size = new System.Drawing.Size(50, 20);
                btn_sok.Click += new System.EventHandler(btn_sok_Click);

                btn_sok.Text = cJTApplicationText.GetUserMessage("SearchButton");

                cJTButton btn_forrige = new cJTButton();
                btn_forrige.Location = new System.Drawing.Point(230, 10);
                btn_forrige.Size = new System.Drawing.Size(70, 20);
                btn_forrige.Click += new System.EventHandler(btn_forrige_Click);
                btn_forrige.Text = cJTApplicationText.GetUserMessage("SHOWPREVIOUS");
                btn_forrige.Visible = false;

                cJTButton btn_neste = new cJTButton();
                btn_neste.Location = new System.Drawing.Point(230, 40);
                btn_neste.Size = new System.Drawing.Size(70, 20);
                btn_neste.Click += new System.EventHandler(btn_neste_Click);
                btn_neste.Text = cJTApplicationText.GetUserMessage("SHOWNEXT");
                btn_neste.Visible = false;

                cJTLabel label_1 = new cJTLabel();
                label_1.Location = new System.Drawing.Point(10, 40);
                label_1.Width = 150;

            ArrayList al_param = new ArrayList();
            al_param.Add(ctl_tree);
            al_param.Add(txb_sok);
            al_param.Add(btn_neste);
            al_param.Add(label_1);
            al_param.Add(btn_forrige);

            btn_sok.Tag = al_param;
            btn_neste.Tag = al_param;
            btn_forrige.Tag = al_param;

                ctl_panel.Controls.Add(btn_sok);
                ctl_panel.Controls.Add(btn_forrige);
                ctl_panel.Controls.Add(btn_neste);
                ctl_panel.Controls.Add(label_1);

            // Adding the top strip after the filling tree makes WinForms dock the strip first, so
            // the tree fills only the space below it.
            panel_cont.Controls.Add(ctl_tree);        
            panel_cont.Controls.Add(ctl_panel);
            return panel_cont;
        }

        private void txb_sok_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            ((ArrayList)btn_sok.Tag)[1] = sender;
            Sok(btn_sok, new System.EventArgs());
            }
        }

        /// <summary>
        /// Moves a tree-view search to its previous hit and shows the tree's FindText in the label
        /// at position 3 of the shared Tag.
        /// </summary>
        private void btn_forrige_Click(object sender, EventArgs e)
        {
            if (((Control)sender).Tag != null)
            {
                Control ctl_tree = (Control)((ArrayList)((Control)sender).Tag)[0];
                if (ctl_tree.GetType() == typeof(cJTTreeList))
                {
                    cJTTreeList tree_list = (cJTTreeList)ctl_tree;
                }
                else if (ctl_tree.GetType() == typeof(cJTTreeView))
                {
                    cJTTreeView tree_view = (cJTTreeView)ctl_tree;
                    tree_view.FindPrevious();
                    ((cJTLabel)((ArrayList)((Control)sender).Tag)[3]).Text = tree_view.FindText;
                }
            }
        }

        /// <summary>
        /// Moves to the next search hit in either a tree list or a tree view; only the tree view
        /// updates the label.
        /// </summary>
        private void btn_neste_Click(object sender, EventArgs e)
        {
            if (((Control)sender).Tag != null)
            {
                Control ctl_tree = (Control)((ArrayList)((Control)sender).Tag)[0];
                if (ctl_tree.GetType() == typeof(cJTTreeList))
                {
                    cJTTreeList tree_list = (cJTTreeList)ctl_tree;
                    tree_list.FindNext();
                }
                else if (ctl_tree.GetType() == typeof(cJTTreeView))
                {
                    cJTTreeView tree_view = (cJTTreeView)ctl_tree;
                    tree_view.FindNext();
                    ((cJTLabel)((ArrayList)((Control)sender).Tag)[3]).Text = tree_view.FindText;
                }
            }
        }

        private void btn_sok_Click(object sender, EventArgs e)
        {
            Sok(sender, e);
        }

        /// <summary>
        /// Searches the tree at position 0 of the sender's Tag for the text box value, passing the
        /// module type stored in the text box's Tag to tree views. More than one hit shows the next
        /// button, and for tree views also the previous button and the FindText label; one hit or
        /// none changes nothing. Tree views of type "Leiekontrakter" are not searched here.
        /// </summary>
        private void Sok(object sender, EventArgs e)
        {
            if (((Control)sender).Tag != null)
            {
                Control ctl_tree = (Control)((ArrayList)((Control)sender).Tag)[0];
                string s_param = ((Control)((ArrayList)((Control)sender).Tag)[1]).Tag.ToString();

                if (ctl_tree.GetType() == typeof(cJTTreeList))
                {
                    cJTTreeList tree_list = (cJTTreeList)ctl_tree;
                    int cnt = tree_list.Search(
                    Convert.ToString(((DevExpress.XtraEditors.TextEdit)((ArrayList)((Control)sender).Tag)[1]).EditValue));
                    if (cnt > 1)
                    {
                        ((cJTButton)((ArrayList)((Control)sender).Tag)[2]).Visible = true;
                    }
                }
                else if (ctl_tree.GetType() == typeof(cJTTreeView))
                {
                    cJTTreeView tree_view = (cJTTreeView)ctl_tree;
                    if (s_param != "Leiekontrakter")
                    {
                        int cnt = tree_view.Search(
                        Convert.ToString(((DevExpress.XtraEditors.TextEdit)((ArrayList)((Control)sender).Tag)[1]).EditValue), s_param);
                        if (cnt > 1)
                        {
                            ((cJTButton)((ArrayList)((Control)sender).Tag)[2]).Visible = true;
                            ((cJTButton)((ArrayList)((Control)sender).Tag)[4]).Visible = true;
                            ((cJTLabel)((ArrayList)((Control)sender).Tag)[3]).Text = tree_view.FindText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tree view from the nodes with "." as path separator and the module recorded on
        /// it, and forwards its update event through jtnavtreechanged. A null or empty list returns
        /// null, so AddOneButton then adds no tree slot. Only the three "Old" module types get the
        /// search strip, and for them the returned control is the panel, not the tree.
        /// </summary>
        private Control AddNodesToTreeView(ArrayList al_nodes, string s_type)
        {
            if (al_nodes != null && al_nodes.Count > 0)
            {
                cJTTreeView tree_view;

                tree_view = new cJTTreeView(false);
                tree_view.Name = "ctl_tree";
                tree_view.ShowLines = false;
                tree_view.Dock = DockStyle.Fill;
                tree_view.BorderStyle = BorderStyle.None;
                tree_view.PathSeparator = ".";
                tree_view.GARDETOModule = s_type;

                tree_view.JTImageList = new cJTImageList();

                for (int i = 0; i < al_nodes.Count; i++)
                {
                    tree_view.AddNodeToJTTreeView((cNodeType)al_nodes[i]);
                }
                tree_view.jttreeupdated += new EventHandler(ctl_tree_jttreeupdated);

                if (s_type == "EiendommerOld" || s_type == "GrunneiendommerOld" || s_type == "LeiekontrakterOld")
                {
                    return AddSearchPanel(tree_view, s_type);
                }
                else
                {
                    return tree_view;
                }
            }
            else 
            {
                return null;
            }
        }

        /// <summary>
        /// The first node's NodeType chooses the tree list's type and decides whether it gets the
        /// search strip, so a list of mixed nodes is built with the first node's type. A null or
        /// empty list returns null.
        /// </summary>
        private Control AddNodesToTreeList(ArrayList al_nodes)
        {
            if (al_nodes != null && al_nodes.Count > 0)
            {
                string s_type = ((cNodeType)al_nodes[0]).NodeType;
                cJTTreeList tree_list = new cJTTreeList(s_type);

                tree_list.Name = "ctl_tree";
                tree_list.Dock = System.Windows.Forms.DockStyle.Fill;

                tree_list.JTImageList = new cJTImageList();

                for (int i = 0; i < al_nodes.Count; i++)
                {
                    tree_list.AddStartNodeToJTTreeList((cNodeType)al_nodes[i], false, null);
                }
                tree_list.jttreeupdated += new EventHandler(ctl_tree_jttreeupdated);

                if (s_type == "TEKOKOBJ")
                {
                    return AddSearchPanel(tree_list,s_type);
                }
                else
                {
                    return tree_list;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards a child tree's update to subscribers unchanged, and does nothing when there are
        /// none.
        /// </summary>
        private void ctl_tree_jttreeupdated(object sender, EventArgs e)
        {
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }

        private Control FindExternalModule(string s_module, ArrayList al_nodes)
        {
            return null;
        }

        private void tekok_jtextobjchanged(object sender, EventArgs e)
        {
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }

		/// <summary>
		/// Shows a node in the "ListModule" group, creating the group and its list grid the first
		/// time and reusing them afterwards; the group is expanded either way. The local
		/// ActiveGroup hides the control's property of the same name and only marks the group found
		/// or created. Its containertag is all zeros, so tree lookups through
		/// FindControlInContainer return null for this group.
		/// </summary>
		private void AddListModule(cNodeType jtnode)
		{
			NavBarGroup ActiveGroup = null;
            cJTListGrid ctl_listgrid = null;
			foreach (DevExpress.XtraNavBar.NavBarGroup navbarGroup in this.Groups)
			{
                if (navbarGroup.Name == "ListModule")
				{
                    navbarGroup.Expanded = true;
					ActiveGroup = navbarGroup;
                    if (navbarGroup.ControlContainer.Controls.Count > 0)
                    {
                        // The first control of an existing "ListModule" group is taken to be its
                        // list grid.
                        ctl_listgrid = (cJTListGrid)navbarGroup.ControlContainer.Controls[0];
                    }
				}
                
			}
			if (ActiveGroup == null)
			{
				NavBarGroup navbarGroup = new DevExpress.XtraNavBar.NavBarGroup();

				navbarGroup.GroupClientHeight = 10;
                navbarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
				NavBarGroupControlContainer navbarContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
				navbarGroup.Caption = "Valgte objekter";
                navbarGroup.ControlContainer = navbarContainer;
                
				navbarGroup.Tag = "ListModule";
				navbarGroup.Name = "ListModule";

                ctl_listgrid = new cJTListGrid(cActiveConn.ActiveConn);
                ctl_listgrid.Name = "ctl_list";
                ctl_listgrid.Dock = System.Windows.Forms.DockStyle.Fill;
                ctl_listgrid.jtlistgridupdated += new EventHandler(ctl_listgrid_jtlistgridupdated);

                navbarContainer.Controls.Add(ctl_listgrid);
                navbarContainer.Tag = new containertag();
                
                this.Controls.Add(navbarContainer);
                this.Groups.Add(navbarGroup);
				ActiveGroup = navbarGroup;
                ActiveGroup.Expanded = true;
			}

            if (ctl_listgrid != null)
			{
                ctl_listgrid.UpdateFromNode(jtnode);
			}
		}

        private void ctl_listgrid_jtlistgridupdated(object sender, EventArgs e)
        {
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }

        /// <summary>
        /// Passes the event on only when the active group's first control is a tree view named
        /// "ctl_tree", which holds just for groups with a single tree and no search strip; a split
        /// or panel as first control gives nothing. There must be an active group.
        /// </summary>
        public void UpdateUserTree(string s_event, string s_param, string s_param2)
        {
            if (this.ActiveGroup.ControlContainer.Controls.Count > 0)
            {
                Control cont;

                cont = this.ActiveGroup.ControlContainer.Controls[0];
                cJTTreeView ctl_tree = null;
                if (cont.Name == "ctl_tree")
                {
                    ctl_tree = cont as cJTTreeView;
                }
                if (ctl_tree != null)
                {
                    ctl_tree.UpdateUserTree(s_event, s_param, s_param2);
                }
            }
        }

        /// <summary>
        /// Routes one event for the node to the active group. "AddShortcut" and "AddListModule" act
        /// whatever group is active. Other events go to the group's tree view, or else its tree
        /// list; without either, FindTreeNode searches every group and any other event runs as a
        /// cJTEvent. Returns false only when a tree-view refresh finds no selected node. Errors go
        /// to ExceptionHandling, and finally resets the wait cursor even after an exception.
        /// </summary>
        public bool UpdateCurrentTree(string s_inevent, cNodeType jtnode)
        {
            bool ret = true;
            string s_event = s_inevent;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (s_event == "AddShortcut")
                {
                    if (ctl_shortcut != null)
                    {
                        this.Groups["Shortcuts"].Expanded = true;
                        ctl_shortcut.AddShortcutToTree(jtnode);
                    }
                }
                else if (s_event == "AddListModule")
                {
                    AddListModule(jtnode);
                }
                else
                {
                    if (this.ActiveGroup != null)
                    {
                        if (this.ActiveGroup.ControlContainer.Controls.Count > 0)
                        {
                            cJTTreeView ctl_tree = null;
                            cJTTreeList ctl_list = null;

                            containertag ctag = (containertag)this.ActiveGroup.ControlContainer.Tag;
                            Control ctl_node = FindControlInContainer(this.ActiveGroup.ControlContainer,
                                                                      ctag.TreeIndex, ctag.NoElements);
                            if (ctl_node != null)
                            {
                                if (ctl_node.GetType() == typeof(cJTTreeView))
                                {
                                    ctl_tree = (cJTTreeView)ctl_node;
                                }
                                else if (ctl_node.GetType() == typeof(cJTPanelControl))
                                {
                                    ctl_tree = (cJTTreeView)ctl_node.Controls[0];
                                }
                            }
                            if (ctl_tree != null)
                            {
                                if (s_event == "SelectNode")
                                {
                                    // With nothing selected, "SelectNode" selects the first root
                                    // and turns into "Refresh". With a selection it does nothing,
                                    // since the final branch excludes it.
                                    if (ctl_tree.SelectedNode == null && ctl_tree.Nodes.Count > 0)
                                    {
                                        ctl_tree.SelectedNode = ctl_tree.Nodes[0];
                                        s_event = "Refresh";
                                    }
                                }
                                if (s_event == "Refresh")
                                {
                                    if (ctl_tree.SelectedNode != null)
                                    {
                                        ctl_tree.RefreshTree();
                                    }
                                    else
                                    {
                                        ret = false;
                                    }
                                }
                                else if (s_event == "DetailViewSaved")
                                {
                                    ctl_tree.UpdateCurrentNode(activeconn);
                                }
                                else if (s_event == "Rename")
                                {
                                    ctl_tree.RenameNode();
                                }
                                else if (s_event == "Cancel" && jtnode != null)
                                {
                                    ctl_tree.GoToNode(ctl_tree.Nodes, jtnode.NodeCode);
                                }
                                else if (s_event == "GoToTreeNode" && jtnode != null)
                                {
                                    ctl_tree.GoToNode(ctl_tree.Nodes, jtnode, "cListView");
                                }
                                else if (s_event == "FindTreeNode" && jtnode != null)
                                {
                                    ctl_tree.FindTreeNode(jtnode.ParentNodeCode);
                                }
                                else if (s_event == "Delete" && jtnode != null)
                                {
                                    ctl_tree.UpdateTreeFromList(new ArrayList(), jtnode, "Delete");
                                }
                                else if (s_event != "SelectNode")
                                {
                                    ctl_tree.ViewJTItem(s_event);
                                }
                            }
                            else
                            {
                                // A tree list is looked for only when the group has no tree view.
                                Control ctl_node_list = FindControlInContainer(this.ActiveGroup.ControlContainer,
                                                                      ctag.TreeListIndex, ctag.NoElements);
                                if (ctl_node_list != null)
                                {
                                    if (ctl_node_list.GetType() == typeof(cJTTreeList))
                                    {
                                        ctl_list = (cJTTreeList)ctl_node_list;
                                    }
                                    else if (ctl_node_list.GetType() == typeof(cJTPanelControl))
                                    {
                                        ctl_list = (cJTTreeList)ctl_node_list.Controls[0];
                                    }
                                }
                                if (ctl_list != null)
                                {
                                    if (s_event == "SelectNode")
                                    {
                                        if (ctl_list.Selection.Count == 0 && ctl_list.Nodes.Count > 0)
                                        {
                                            ctl_list.Nodes[0].Selected = true;
                                            s_event = "Refresh";
                                        }
                                    }
                                    
                                    if (s_event == "Refresh")
                                    {
                                        // Selection[0] is read right after a "SelectNode" has
                                        // selected the first node, or on a direct "Refresh".
                                        if (ctl_list.Selection[0] != null)
                                        {
                                            ctl_list.RefreshTree();
                                        }
                                        else
                                        {
                                            ret = false;
                                        }
                                    }

                                    else if (s_event == "DetailViewSaved")
                                    {
                                    }
                                    else if (s_event == "Rename")
                                    {
                                    }
                                    else if (s_event == "Cancel" && jtnode != null)
                                    {
                                    }
                                    else if (s_event == "GoToTreeNode" && jtnode != null)
                                    {
                                    }
                                    else if (s_event == "Delete" && jtnode != null)
                                    {
                                    }
                                    else if (s_event != "SelectNode")
                                    {
                                        ctl_list.ViewJTItem(s_event);
                                    }
                                }
                                else if (s_event == "FindTreeNode" && jtnode != null)
                                {
                                    // A group without a tree (links): the group whose tree holds the node is opened.
                                    FindTreeNodeInGroups(jtnode.ParentNodeCode);
                                }
                                else
                                {
                                    cJTEvent jtevent = new cJTEvent(activeconn);
                                    jtevent.PerformEvent(s_event);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                cUserMessage.ExceptionHandling(e);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return ret;
        }

        /// <summary>
        /// Selects the node with the code in the first group's tree that has it, and opens that group.
        /// </summary>
        private void FindTreeNodeInGroups(string s_code)
        {
            // Groups are tried in collection order. A tree wrapped in a search-strip panel is
            // reached through the panel's first child.
            foreach (NavBarGroup navbarGroup in Groups)
            {
                // Groups without a containertag on their container are skipped before the cast
                // below.
                if (navbarGroup.ControlContainer == null || !(navbarGroup.ControlContainer.Tag is containertag))
                {
                    continue;
                }
                containertag ctag = (containertag)navbarGroup.ControlContainer.Tag;
                Control ctl_node = FindControlInContainer(navbarGroup.ControlContainer, ctag.TreeIndex, ctag.NoElements);
                cJTTreeView ctl_tree = ctl_node is cJTPanelControl ? ctl_node.Controls[0] as cJTTreeView : ctl_node as cJTTreeView;
                if (ctl_tree != null && ctl_tree.FindTreeNode(s_code))
                {
                    navbarGroup.Expanded = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Expands the group with the given name when one exists; any exception from the lookup is
        /// ignored.
        /// </summary>
        public void SetActiveModule(string s_module)
        {
            try
            {
                if (this.Groups[s_module] != null)
                {
                    this.Groups[s_module].Expanded = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tells subscribers of the switch with a "NavGroupChanged" cJTEventArgs. It carries the
        /// new group's Tag (its detaljvisning or modul) and, when the group's tree has a selected
        /// node, that node. Every group's container must carry a containertag for the cast.
        /// Switching to "Lager" sets NavigationPaneMaxVisibleGroups to 0 whether or not anyone
        /// listens.
        /// </summary>
        private void cJTNavBarControl_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            if (jtnavtreechanged != null)
            {
                cNodeType jtnode = null;
                containertag ctag = (containertag)e.Group.ControlContainer.Tag;

                cJTTreeView ctl_tree = null;
                Control ctl_node = FindControlInContainer(e.Group.ControlContainer,
                                                          ctag.TreeIndex, ctag.NoElements);
                if (ctl_node != null)
                {
                    if (ctl_node.GetType() == typeof(cJTTreeView))
                    {
                        ctl_tree = (cJTTreeView)ctl_node;
                    }
                    else if (ctl_node.GetType() == typeof(cJTPanelControl))
                    {
                        ctl_tree = (cJTTreeView)ctl_node.Controls[0];
                    }
                }

                if (ctl_tree != null)
                {
                    if (ctl_tree.SelectedNode != null)
                    {
                        jtnode = (cNodeType)ctl_tree.SelectedNode.Tag;
                    }
                }
                string s_mod = e.Group.Tag.ToString();
                
                if (jtnode != null)
                {
                    jtnavtreechanged(sender, new cJTEventArgs("NavGroupChanged", s_mod, jtnode));
                }
                else
                {
                    jtnavtreechanged(sender, new cJTEventArgs("NavGroupChanged", s_mod));
                }
            }
            if (e.Group.Name == "Lager")
            {
                NavigationPaneMaxVisibleGroups = 0;
            }
        }

        private void ctl_search_jtsavedsearchadded(object sender, EventArgs e)
        {
            UpdateSavedSearches();
        }

        /// <summary>
        /// Reloads the shortcut lists of the "Shortcuts" and "Jobbplan" groups, each of which must
        /// have a cSearch as its first control; any failure is ignored.
        /// </summary>
        public void UpdateSavedSearches()
        {
            try
            {
                if (this.Groups["Shortcuts"] != null)
                {
                    ((cSearch)this.Groups["Shortcuts"].ControlContainer.Controls[0]).UpdateShortcutsList();
                }
                if (this.Groups["Jobbplan"] != null)
                {
                    ((cSearch)this.Groups["Jobbplan"].ControlContainer.Controls[0]).UpdateShortcutsList();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// In "RCM" and "Grovanalyse" groups a "ShowSearchResult" event is consumed here. When the
        /// container is "ListGridAsTreeSearch" or "ListGridAsTreeLink", the result set fills the
        /// tree list in the outer split's Panel1; that is slot 1, because AddOneButton places the
        /// tree list before links and search. Any other event, or the same event in any other
        /// group, is forwarded to subscribers.
        /// </summary>
        private void ctl_search_jtperformsearch(object sender, EventArgs e)
        {
            if (this.ActiveGroup.Name == "RCM" || this.ActiveGroup.Name == "Grovanalyse")
            {
                if (((cJTEventArgs)e).EventType == "ShowSearchResult")
                {
                    if (((containertag)this.ActiveGroup.ControlContainer.Tag).Name == "ListGridAsTreeSearch" ||
                        ((containertag)this.ActiveGroup.ControlContainer.Tag).Name == "ListGridAsTreeLink")
                    {
                        ((cJTTreeList)((cJTSplitContainerControl)this.ActiveGroup.ControlContainer.Controls[0]).Panel1.Controls[0]).
                            PopuLateList(((cJTSearchEventArgs)e).SearchDS,"RCM",true,false);
                    }
                    return;
                }
            }
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }

        /// <summary>
        /// Looks up the kategori of user query s_startparam. For "SIMPLE" it returns the fieldvalue
        /// of every query line. For any other category, or when the lookup fails, it returns a list
        /// holding s_startparam alone.
        /// </summary>
        private ArrayList GetSimpleSearchModules(string s_startparam)
        {
            String s_kat = "";
            try
            {
                activeconn.GetText("select kategori from brukersporringer where indeks = " + SqlNumber(s_startparam), ref s_kat);
            }
            catch
            {
            }
            
            ArrayList nodes = new ArrayList();
            if (s_kat == "SIMPLE")
            {
                cUserQuery qs = new cUserQuery(activeconn, s_startparam);
                if (qs != null && qs.QryList != null && qs.QryList.Count > 0)
                {
                    for (int i = 0; i < qs.QryList.Count; i++)
                    {
                        cObject.PanQuery pq = (cObject.PanQuery)qs.QryList[i];
                        nodes.Add(pq.fieldvalue);
                    }
                }
            }
            else
            {
                nodes.Add(s_startparam);
            }
            return nodes;
        }

        /// <summary>
        /// Builds one group from a jtmoduler row. starttype is split at its first underscore into a
        /// layout type and a parameter, and the layout type is matched by substring, so one type
        /// can produce several controls: "TreeSearch" gives a tree and a search. Controls fill
        /// slots in the fixed order image, tree, tree list, external module, links, chart,
        /// shortcuts, search, and their 1-based slots go into the containertag. A single control is
        /// added directly; two or three go into nested splits. Only three slots exist.
        /// </summary>
        private void AddOneButton(DataRow drow, string s_apptype)
        {
            onebtnmessage = "";

            containertag ctag;
            ctag = new containertag();
            ctag.Name = "";
            ctag.ImageIndex = 0;
            ctag.LinkIndex = 0;
            ctag.NoElements = 0;
            ctag.SearchIndex = 0;
            ctag.TreeIndex = 0;
            ctag.TreeListIndex = 0;

            string s_name = drow["modulnavn_" + cStartData.LangSuffix].ToString();
            string s_mod = drow["modul"].ToString();
            string s_ikonnavn = drow["ikonnavn"].ToString();
            string s_startt = drow["starttype"].ToString();
            string s_detvisning = drow["detaljvisning"].ToString();
            string s_param = drow["startparam"].ToString();

            string s_type = s_startt;
            string s_param_onestart = "";
            // For example "TreeSearch_12_300" gives s_type "TreeSearch" and s_param_onestart
            // "12_300". With no underscore the whole value is the type and the parameter stays
            // empty.
            int index = s_startt.IndexOf("_");
            if (index > 0)
            {
                s_type = s_startt.Substring(0, index);
                s_param_onestart = s_startt.Substring(index + 1);
            }
            
            NavBarGroup navbarGroup = new DevExpress.XtraNavBar.NavBarGroup();

            if (s_ikonnavn.Length > 0)
            {
                navbarGroup.SmallImageIndex = cJTIconLists.GetMenuIconIndex(s_ikonnavn);
            }

            navbarGroup.GroupClientHeight = 10;
            navbarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            NavBarGroupControlContainer navbarContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            navbarContainer.Name = s_mod;
            // The container name records the layout type before the MinSide mapping, so a MinSide
            // group keeps "MinSide" while s_type changes.
            ctag.Name = s_type;
            ArrayList al_keys = null;

            // MinSide takes its layout from the ObjectCategory of user query "110". For the
            // image-search and simple-search categories, the query's field values become the
            // search keys. An unmatched category leaves s_type as "MinSide", which matches none of
            // the checks below.
            if (s_type == "MinSide")
            {
                cUserQuery qry_minside = new cUserQuery(activeconn, "110");
                ctag.Name = "MinSide";
                bool b_keys = false;
                if (qry_minside.ObjectCategory == "IMAGE")
                {
                    s_type = "Image";
                }
                else if (qry_minside.ObjectCategory == "IMG_SSEA")
                {
                    s_type = "ImageSearch";
                    b_keys = true;
                }
                else if (qry_minside.ObjectCategory == "SIMPSEARCH")
                {
                    s_type = "Search";
                    b_keys = true;
                }
                else if (qry_minside.ObjectCategory == "SHORTCUTS")
                {
                    s_type = "ShortcutsList";
                }
                if (b_keys && qry_minside.QryList.Count > 0)
                {
                    al_keys = new ArrayList();
                    for (int i = 0; i < qry_minside.QryList.Count; i++)
                    {
                        cObject.PanQuery pq = (cObject.PanQuery)qry_minside.QryList[i];
                        al_keys.Add(pq.fieldvalue);
                    }
                }
            }

            Control ctl_1 = null;
            Control ctl_2 = null;
            Control ctl_3 = null;

            // Slots for up to three controls in layout order, filled through i_index; the same
            // positions index al_sizes.
            ArrayList ctl_al = new ArrayList();
            ctl_al.Add(ctl_1);
            ctl_al.Add(ctl_2);
            ctl_al.Add(ctl_3);
            int i_index = 0;


            ArrayList al_sizes = new ArrayList();
            al_sizes.Add(0);
            al_sizes.Add(0);
            al_sizes.Add(0);

            // Optional sizes follow the second underscore of the parameter: "12_300" gives size
            // 300 for slot 1, and "12_300_200_150" gives 300, 200 and 150. With exactly two sizes,
            // as in "12_300_200", only the first is taken, since the second is read only when
            // another underscore follows it. Non-numeric parts leave that size at 0.
            if (s_param_onestart.IndexOf("_") > -1)
            {
                string sstr = s_param_onestart.Substring(s_param_onestart.IndexOf("_")+1);
                if (sstr.IndexOf("_") > -1)
                {
                    try
                    {
                        al_sizes[0] = Convert.ToInt32(sstr.Substring(0, sstr.IndexOf("_")));
                    }
                    catch
                    {
                    }

                    sstr = sstr.Substring(sstr.IndexOf("_") + 1);
                    if (sstr.IndexOf("_") > -1)
                    {
                        try
                        {
                            al_sizes[1] = Convert.ToInt32(sstr.Substring(0, sstr.IndexOf("_")));
                        }
                        catch
                        {
                        }
                        sstr = sstr.Substring(sstr.IndexOf("_") + 1);
                        if (sstr.Length > 0)
                        {
                            try
                            {
                                al_sizes[2] = Convert.ToInt32(sstr);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else if (sstr.Length > 0)
                {
                    try
                    {
                        al_sizes[0] = Convert.ToInt32(sstr);
                    }
                    catch
                    {
                    }
                }
            }
            if (s_type == "MinSideSetup")
            {
                MyPageSetup ctl_mypage_setup = new MyPageSetup(activeconn);
                ctl_mypage_setup.jtmypagesetupevent += new EventHandler(setup_jtmypagesetupevent);

                ctl_mypage_setup.Dock = DockStyle.Fill;
                i_index++;
                ctl_al[i_index - 1] = ctl_mypage_setup;

                // The sizes are boxed ints, so zero is tested through ToString; a zero size gets
                // the type's default, here 600.
                if (al_sizes[i_index - 1].ToString() == "0")
                {
                    al_sizes[i_index - 1] = 600;
                }

            }
            else if (s_type == "SubModules")
            {
                // A nested navigation bar whose application type is the starttype parameter, so it
                // loads its own jtmoduler rows.
                cJTNavBarControl submodules = new cJTNavBarControl(activeconn, s_param_onestart);

                submodules.Dock = System.Windows.Forms.DockStyle.Fill;
                i_index++;
                ctl_al[i_index - 1] = submodules;

                if (al_sizes[i_index - 1].ToString() == "0")
                {
                    al_sizes[i_index - 1] = 600;
                }
            }
            else
            {
                // "Image" also matches "ImageSearch", which adds the search below the image.
                if (s_type.IndexOf("Image") > -1)
                {

                    DateTime dt = DateTime.Now;
                    userImageView = new cJTImageView("UserImage");

                    userImageView.Dock = DockStyle.Fill;
                    i_index++;
                    ctl_al[i_index - 1] = userImageView;

                    // Slot indices in the containertag are 1-based and 0 means the control is
                    // absent, matching FindControlInContainer.
                    ctag.ImageIndex = i_index;

                    // Every item of this context menu adds a picture through userImageView.
                    navbarContainer.ContextMenuStrip = new ContextMenuStrip();
                    ToolStripMenuItem ctxtAdd = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("LabelAddUserImage"));
                    ctxtAdd.Tag = "AddPersonalImage";
                    navbarContainer.ContextMenuStrip.Items.Add(ctxtAdd);
                    navbarContainer.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);
                    DateTime dt3 = DateTime.Now;
                    this.onebtnmessage += "Personlig bilde : " + (dt3 - dt).TotalMilliseconds.ToString() + "\r\n";
                }

                // "ListGridAsTree" contains "Tree" and is excluded here, so it builds a tree list
                // instead of a tree view.
                if (s_type.IndexOf("Tree") > -1 && s_type.IndexOf("ListGridAsTree") == -1)
                {
                    DateTime dt = DateTime.Now;
                    ArrayList al_nodes2 = RootNodes(s_mod, "Node");
                    Control ctl_tree = AddNodesToTreeView(al_nodes2, s_mod);
                    if (ctl_tree != null)
                    {
                        ctl_tree.Padding = new System.Windows.Forms.Padding(5);
                        ctl_tree.Height = 400;
                        ctl_tree.Dock = DockStyle.Fill;
                        i_index++;
                        ctl_al[i_index - 1] = ctl_tree;

                        if (al_sizes[i_index - 1].ToString() == "0")
                        {
                            al_sizes[i_index - 1] = 400;
                        }

                        // The slot is recorded only when a tree was built. With no root nodes the
                        // tree slot is skipped and later controls move up one slot.
                        ctag.TreeIndex = i_index;
                    }

                    DateTime dt2 = DateTime.Now;
                    this.onebtnmessage += s_type + ": " + (dt2 - dt).TotalMilliseconds.ToString() + "\r\n";
                }
                if (s_type.IndexOf("ListGridAsTree") > -1)
                {
                    ArrayList al_nodes2 = RootNodes(s_mod, "Node");
                    Control ctl_tree = AddNodesToTreeList(al_nodes2);
                    if (ctl_tree != null)
                    {
                        ctl_tree.Padding = new System.Windows.Forms.Padding(5);
                        ctl_tree.Height = 400;
                        ctl_tree.Dock = DockStyle.Fill;
                        i_index++;
                        ctl_al[i_index - 1] = ctl_tree;

                        if (al_sizes[i_index - 1].ToString() == "0")
                        {
                            al_sizes[i_index - 1] = 400;
                        }

                        ctag.TreeListIndex = i_index;
                    }
                }
                if (s_type.IndexOf("ExternalModule") > -1)
                {
                    ArrayList al_nodes2 = RootNodes(s_mod, "Node");
                    Control ctl_interfacename = FindExternalModule(s_type, al_nodes2);

                    if (ctl_interfacename != null)
                    {
                        ctl_interfacename.Padding = new System.Windows.Forms.Padding(5);
                        ctl_interfacename.Height = 400;
                        ctl_interfacename.Dock = DockStyle.Fill;
                        i_index++;
                        ctl_al[i_index - 1] = ctl_interfacename;

                        if (al_sizes[i_index - 1].ToString() == "0")
                        {
                            al_sizes[i_index - 1] = 400;
                        }

                        ctag.TreeListIndex = i_index;
                    }
                }
                if (s_type.IndexOf("Link") > -1)
                {
                    cJTPanelControl panel = new cJTPanelControl();
                    panel.Dock = DockStyle.Fill;
                    // lla_search_Click finds the links by this name to keep them during a search.
                    panel.Name = "LinksPanel";
                    ArrayList al_nodes2 = RootNodes(s_mod, "Link");

                    // Links are placed 30 pixels apart starting at top 20. With no size given, the
                    // slot height is 20 plus 30 per link plus 50, so three links give 160.
                    int i_top = 20;
                    for (int i = 0; i < al_nodes2.Count; i++)
                    {
                        cJTLinkLabel link_ctl = new cJTLinkLabel();
                        link_ctl.Properties.ImageAlignment = DevExpress.Utils.HorzAlignment.Near;
                        link_ctl.Properties.Image = cJTImageRes.GetJTImage(((cNodeType)al_nodes2[i]).NodeIconName);
                        link_ctl.AutoSize = true;
                        link_ctl.Width = 250;
                        link_ctl.Top = i_top;
                        link_ctl.Left = 10;
                        link_ctl.Text = ((cNodeType)al_nodes2[i]).NodeName;
                        link_ctl.Tag = (cNodeType)al_nodes2[i];
                        link_ctl.Click += new EventHandler(lla_search_Click);
                        panel.Controls.Add(link_ctl);

                        i_top += 30;
                    }
                    i_index++;
                    ctl_al[i_index - 1] = panel;

                    if (al_sizes[i_index - 1].ToString() == "0")
                    {
                        al_sizes[i_index - 1] = i_top + 50;
                    }

                    ctag.LinkIndex = i_index;
                }
                if (s_type.IndexOf("Chart") > -1)
                {
                    // startparam "ABC_pie" gives connection key "ABC" and chart type "pie".
                    // Without an underscore the whole value is the key and the type stays
                    // "kpichart". The description from jtmaltallstyper becomes the chart text, and
                    // it stays empty when the lookup fails.
                    string s_charttype = "kpichart";
                    string s_connsql = s_param;
                    index = -1;
                    index = s_param.IndexOf("_");
                    if (index > 0)
                    {
                        s_connsql = s_param.Substring(0, index);
                        s_charttype = s_param.Substring(index + 1);
                    }
                    string s_text = "";
                    try
                    {
                        activeconn.GetText("select beskrivelse_" + cStartData.LangSuffix + " from jtmaltallstyper where type = '" + SqlText(s_connsql) + "'", ref s_text);
                    }
                    catch
                    {
                    }
                    cJTKPIChart kpi_chart = new cJTKPIChart(activeconn, s_connsql, s_charttype, s_text);
                    kpi_chart.Name = "kpichart";
                    // A chart disposed during construction is left out and takes no slot.
                    if (!kpi_chart.IsDisposed)
                    {
                        kpi_chart.Dock = DockStyle.Fill;
                        i_index++;
                        ctl_al[i_index - 1] = kpi_chart;

                        if (al_sizes[i_index - 1].ToString() == "0")
                        {
                            al_sizes[i_index - 1] = 400;
                        }
                    }
                }
                if (s_type.IndexOf("ShortcutsList") > -1)
                {
                    navbarContainer.Name = "ShortcutsList";
                    ctl_shortcut = new cSearch(activeconn, s_apptype, "ShortcutsList",s_mod);
                    ctl_shortcut.Name = "ctl_shortcut";

                    if (ctl_shortcut != null)
                    {
                        ctl_shortcut.jtperformsearch += new EventHandler(ctl_shortcut_jtperformsearch);
                        ctl_shortcut.jtsavedsearchadded += new EventHandler(ctl_search_jtsavedsearchadded);

                        i_index++;
                        ctl_al[i_index - 1] = ctl_shortcut;

                        // The shortcut list always gets 400, ignoring any size from starttype.
                        al_sizes[i_index - 1] = 400;
                    }
                }
                // "Search" also matches "SearchAll", "ImageSearch" and "TreeSearch", so the search
                // takes the last slot after any earlier controls.
                if (s_type.IndexOf("Search") > -1)
                {
                    DateTime dt = DateTime.Now;

                    string s_cardtype = null;
                    String s_startparam = s_param_onestart;
                    String s_spes = "";
                    // The part of the search parameter before its first underscore names the card
                    // type, so "12_300" gives "Search_12".
                    if (s_param_onestart.Length > 0)
                    {
                        index = s_param_onestart.IndexOf("_");
                        if (index > 0)
                        {
                            s_startparam = s_param_onestart.Substring(0, index);
                            s_spes = s_param_onestart.Substring(index + 1);
                        }
                        s_cardtype = "Search_" + s_startparam;
                    }
                    // Keys from MinSide take precedence; otherwise a non-empty startparam is
                    // expanded by GetSimpleSearchModules.
                    if (al_keys == null && s_param.Length > 0)
                    {
                        
                        al_keys = GetSimpleSearchModules(s_param);
                    }

                    string s_tp = "SimpSearch";
                    bool b_cloud = true;
                    if (s_type == "SearchAll")
                    {
                        s_tp = "Search";
                        b_cloud = true;
                    }
                    cSearch ctl_search = new cSearch(activeconn, s_apptype, s_tp, s_mod, al_keys, s_cardtype, b_cloud);
                    if (ctl_search != null)
                    {
                        ctl_search.jtperformsearch += new EventHandler(ctl_search_jtperformsearch);
                        ctl_search.jtsavedsearchadded += new EventHandler(ctl_search_jtsavedsearchadded);
                        ctl_search.SearchEvent = "PerformSearch_InModule";

                        int s_height = 0;

                        if (s_spes.Length > 0 && !s_param_onestart.Contains("_"))
                        {
                            try
                            {
                                s_height = Convert.ToInt32(s_spes);
                            }
                            catch
                            {
                            }

                        }
                        // Without a height the search gets 200. That height also becomes its slot
                        // size, replacing any size parsed from starttype.
                        if (s_height > 0)
                        {
                            ctl_search.Height = s_height;
                        }
                        else
                        {
                            ctl_search.Height = 200;
                            s_height = 200;
                        }
                        if (s_param.Length > 0)
                        {
                            string s_txt = "";
                            try
                            {
                                activeconn.GetText("select navn_" + cStartData.LangSuffix + " from brukersporringer where indeks = " + SqlNumber(s_param), ref s_txt);
                            }
                            catch
                            {
                            }
                            ctl_search.SearchHeader = s_txt;
                        }

                        ctl_search.Dock = DockStyle.Fill;
                        i_index++;
                        ctl_al[i_index - 1] = ctl_search;

                        al_sizes[i_index - 1] = s_height;

                        ctag.SearchIndex = i_index;
                    }
                    DateTime dt2 = DateTime.Now;
                    this.onebtnmessage += s_type + ": " + (dt2 - dt).TotalMilliseconds.ToString() + "\r\n";
                }

                // The Fakt chart is added to the container directly. It is not counted in i_index
                // and has no containertag slot.
                if (s_type.StartsWith("Special") && s_param_onestart == "Fakt")
                {
                    navbarContainer.Controls.Add(new FaktHistChart());
                }

            }

            navbarGroup.Caption = s_name;
            navbarGroup.ControlContainer = navbarContainer;
            // The group Tag is what ActiveGroupChanged reports as the module: detaljvisning when
            // set, else modul.
            if (s_detvisning.Length > 0)
            {
                navbarGroup.Tag = s_detvisning;
            }
            else
            {
                navbarGroup.Tag = s_mod;
            }
            // Two controls share one vertical split, with the first size on its splitter. Three
            // use an outer split whose Panel2 holds a second split, with the first size on the
            // outer splitter and the second on the inner one; this is the nesting
            // FindControlInContainer walks.
            if (i_index > 1)
            {
                cJTSplitContainerControl dc1 = new cJTSplitContainerControl();
                dc1.Horizontal = false;
                dc1.Dock = DockStyle.Fill;
                dc1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;

                if (i_index > 2)
                {
                    cJTSplitContainerControl dc2 = new cJTSplitContainerControl();
                    dc2.Horizontal = false;
                    dc2.Dock = DockStyle.Fill;
                    dc2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;

                    dc2.SplitterPosition = Convert.ToInt32(al_sizes[0]);
                    dc1.SplitterPosition = Convert.ToInt32(al_sizes[1]);

                    if (ctl_al[0] != null)
                    {
                        dc2.Panel1.Controls.Add((Control)ctl_al[0]);
                    }
                    dc2.Panel2.Controls.Add(dc1);
                    if (ctl_al[1] != null)
                    {
                        dc1.Panel1.Controls.Add((Control)ctl_al[1]);
                    }
                    if (ctl_al[2] != null)
                    {
                        dc1.Panel2.Controls.Add((Control)ctl_al[2]);
                    }

                    navbarContainer.Controls.Add(dc2);
                }
                else
                {
                    dc1.SplitterPosition = Convert.ToInt32(al_sizes[0]);

                    if (ctl_al[0] != null)
                    {
                        dc1.Panel1.Controls.Add((Control)ctl_al[0]);
                    }
                    if (ctl_al[1] != null)
                    {
                        dc1.Panel2.Controls.Add((Control)ctl_al[1]);
                    }

                    navbarContainer.Controls.Add(dc1);
                }
            }
            else
            {
                if (ctl_al[0] != null)
                {
                    navbarContainer.Controls.Add((Control)ctl_al[0]);
                }
            }

            // containertag is a struct, so it is stored only after every index is set; changing a
            // copy read from Tag later would need the Tag to be assigned again.
            ctag.NoElements = i_index;
            navbarContainer.Tag = ctag;

            // The group name is the modul value, which the Groups["..."] lookups and ActiveModule
            // use.
            navbarGroup.Name = s_mod;
            this.Controls.Add(navbarContainer);
            this.Groups.Add(navbarGroup);
        }

        /// <summary>
        /// A shortcut that carries a node opens that node's user query by code; other events are
        /// forwarded. The cast needs cJTEventArgs.
        /// </summary>
        private void ctl_shortcut_jtperformsearch(object sender, EventArgs e)
        {
            cJTEventArgs jte = (cJTEventArgs)e;
            if (jte != null && jte.EventNode != null)
            {
                ShowUserQuery(sender, jte.EventNode.NodeCode);
                return;
            }
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }

        /// <summary>
        /// Acts on the clicked link's node according to its NodeType. "USERQUERY" opens the user
        /// query. Types starting with "Search" replace the active group's content with a temporary
        /// cSearch keyed on the node code, under a cancel strip. Types containing "UpdateListGrid"
        /// do nothing. Any other type is sent to subscribers as a cJTEventArgs named after it.
        /// Nothing happens without subscribers.
        /// </summary>
        private void lla_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (jtnavtreechanged != null)
                {
                    cNodeType jtnode = (cNodeType)((Control)sender).Tag;
                    
                    if (jtnode.NodeType.IndexOf("UpdateListGrid") > -1)
                    {
                    }
                    else if (jtnode.NodeType == "USERQUERY")
                    {
                        ShowUserQuery(sender, jtnode.NodeCode);
                    }
                    else if (jtnode.NodeType.Length > 5 && jtnode.NodeType.Substring(0, 6) == "Search")
                    {
                        NavBarGroupControlContainer cont = this.ActiveGroup.ControlContainer;

                        // The chart and link panel are kept so btn_Click can put them back after
                        // the temporary search is cancelled. Together they sit in the group's split
                        // container, so they are looked for at any depth.
                        if (((containertag)cont.Tag).Name == "LinkChart")
                        {
                            foreach (Control ctl in cont.Controls.Find("kpichart", true).Concat(cont.Controls.Find("LinksPanel", true)))
                            {
                                if (ctl.Name == "kpichart")
                                {
                                    activechart = (cJTKPIChart)ctl;
                                }
                                else if (ctl.Name == "LinksPanel")
                                {
                                    activepanel = (cJTPanelControl)ctl;
                                }
                            }
                        }
                        else
                        {
                            activepanel = null;
                            activechart = null;
                        }

                        // Clear detaches the controls without disposing them; the kept chart and
                        // panel are what btn_Click adds back.
                        cont.Controls.Clear();
                        ArrayList al_keys = new ArrayList();
                        al_keys.Add(jtnode.NodeCode);

                        // No module is passed, and the link node's type becomes the card type.
                        cSearch ctl_search = new cSearch(activeconn, s_apptype, "SimpSearch", null, al_keys, jtnode.NodeType);
                        if (ctl_search != null)
                        {
                            ctl_search.jtperformsearch += new EventHandler(ctl_search_jtperformsearch);
                            ctl_search.jtsavedsearchadded += new EventHandler(ctl_search_jtsavedsearchadded);
                            ctl_search.SearchEvent = "PerformSearch_InModule";
                            ctl_search.SearchHeader = jtnode.NodeName;
                            
                            cont.Controls.Add(ctl_search);
                        }
                        cJTPanelControl pan100 = new cJTPanelControl();
                        pan100.Dock = DockStyle.Top;
                        pan100.Height = 50;
                        cJTButton btn100 = new cJTButton();
                        btn100.Text = cJTApplicationText.GetUserMessage("MCancel");
                        btn100.Click +=new EventHandler(btn_Click);
                        btn100.Location = new System.Drawing.Point(10, 10);
                        btn100.Width = 100;
                        pan100.Controls.Add(btn100);

                        // As in AddSearchPanel, adding the top strip last lets it dock above the
                        // filling search.
                        cont.Controls.Add(pan100);

                    }
                    else
                    {
                        cJTEventArgs e2 = new cJTEventArgs(jtnode.NodeType, jtnode);

                        jtnavtreechanged(sender, e2);

                    }
                }
            }
            catch (JTDBConn.cDBException er)
            {
                cUserMessage.ShowMessage(er.JTMessage);
            }
            catch (Exception er)
            {
                cUserMessage.ShowMessage(er.Message);
            }
        }

        /// <summary>
        /// Loads the brukersporringer row whose indeks is s_id, builds a node from each row and
        /// raises "TreeNodeSelectedFromTree" for those whose AllowShow is true. A non-numeric id
        /// becomes NULL and returns no row, so nothing is raised. Errors are shown to the user.
        /// </summary>
        private void ShowUserQuery(object sender, string s_id)
        {
            try
            {
                DataSet ds_qry = new DataSet();
                string s_sql = "select brukerid, indeks, kategori, navn, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, xml_id, parent_objectid, objvariant, sql_tekst, objtabell from brukersporringer where indeks = " + SqlNumber(s_id);
                string errMsg = activeconn.GetDataSet(ref ds_qry, "brukersporringer", s_sql);
                if (errMsg != "OK")
                {
                    throw new cDBException(errMsg);
                }
                if (ds_qry.Tables[0] != null)
                {
                    foreach (DataRow row in ds_qry.Tables[0].Rows)
                    {
                        cNodeType jtnode = new cNodeType(activeconn, row, "brukersporringer");
                        if (jtnode.AllowShow)
                        {
                            jtnavtreechanged(sender, new cJTEventArgs("TreeNodeSelectedFromTree", jtnode));
                        }
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        } 
        
        /// <summary>
        /// Cancels the temporary search: empties the active group and, for a "LinkChart" group,
        /// puts back the kept chart and link panel, then forgets both.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            NavBarGroupControlContainer cont = this.ActiveGroup.ControlContainer;
            cont.Controls.Clear();

            if (((containertag)cont.Tag).Name == "LinkChart")
            {
                // They go back in the split container that still holds them, or alone without one.
                if (activechart != null)
                {
                    cont.Controls.Add(OuterControl(activechart, cont));
                }
                if (activepanel != null)
                {
                    cont.Controls.Add(OuterControl(activepanel, cont));
                }
            }

            activepanel = null;
            activechart = null;
        }

        /// <summary>
        /// The outermost control holding ctl below cont, once the group is cleared: the split
        /// container that held it, or ctl itself.
        /// </summary>
        private static Control OuterControl(Control ctl, Control cont)
        {
            // After the group is cleared, the split container holding ctl has no parent, so the
            // climb stops at it; a control that was added straight to cont stops at itself.
            while (ctl.Parent != null && ctl.Parent != cont)
            {
                ctl = ctl.Parent;
            }
            return ctl;
        }
 
        /// <summary>
        /// Any item of the image context menu runs this.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            userImageView.AddPersonelImage();
        }

        /// <summary>
        /// Loads the jtmoduler rows for this control's application type in indeks order and builds
        /// a group for each row that passes both the jt6modul and modulrettighet checks, appending
        /// its timings. The number of visible group buttons comes from the MaxVisibleGroupButtons
        /// parameter when set, and otherwise from the count of rows with indeks below 100.
        /// Afterwards the first group is expanded and gets the client-height handler. Errors are
        /// shown to the user and leave the groups built so far.
        /// </summary>
        private void InitializeJTModules()
		{
			string errMsg = "OK";

			try
			{
				DataSet ds_modules = new DataSet();
				activeconn.GetDataSet(ref ds_modules, "jtmoduler",
					"select apptype, indeks, modul, modulnavn_no, modulnavn_en, modulnavn_se, modulnavn_de, modulnavn_es, modulnavn_fr, ikonnavn, starttype, detaljvisning, startparam, startsql, jt6modul, modulrettighet from jtmoduler where apptype = '" + SqlText(this.s_apptype) + "' order by indeks");
				if (errMsg != "OK")
				{
					throw new cDBException(errMsg);
				}
                int i_max_indeks = 0;
                
                if (ds_modules.Tables[0].Rows.Count > 0)
				{
                    no_of_modules = ds_modules.Tables[0].Rows.Count;

                    int i_maxbuttons = -1;
                    string s_front = cStartData.GetJTParameter("MaxVisibleGroupButtons");
                    if (s_front != null && s_front.Length > 0)
                    {
                        // A non-numeric parameter throws here and is reported by the catch, so no
                        // group is built.
                        i_maxbuttons = Convert.ToInt32(s_front);
                    }
                    
                    if (i_maxbuttons > -1)
                    {
                        i_max_indeks = i_maxbuttons;
                    }
                    else
                    {
                        // Counts all rows below 100, including those the user may not see.
                        foreach (DataRow dr2 in ds_modules.Tables[0].Rows)
                        {
                            if (Convert.ToInt32(dr2["indeks"]) < 100)
                            {
                                i_max_indeks++;
                            }
                        }
                    }
                    no_of_modules = 850 - (i_max_indeks * 26);

                    foreach (DataRow drow in ds_modules.Tables[0].Rows)
                    {
                        if (cStartData.CheckModule(drow["jt6modul"].ToString()) && cStartData.CheckShowModule(drow["modulrettighet"].ToString()))
                        {
                            DateTime dt = DateTime.Now;
                            AddOneButton(drow, s_apptype);
                            DateTime dt2 = DateTime.Now;
                            timemessage += drow["modul"].ToString() + ": " + (dt2 - dt).TotalMilliseconds.ToString() + "\r\n" + onebtnmessage;
                        }
                    }
                    if (Groups.Count > 0)
                    {
                        Groups[0].Expanded = true;
                        Groups[0].CalcGroupClientHeight += new NavBarCalcGroupClientHeightEventHandler(cJTNavBarControl_CalcGroupClientHeight);
                    }
                    NavigationPaneMaxVisibleGroups = i_max_indeks;
				}
			}
			catch (JTDBConn.cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
			}
        }

        /// <summary>
        /// Attached only to the first group, so the fixed height of 80 applies when that group is
        /// "Minemapper".
        /// </summary>
        private void cJTNavBarControl_CalcGroupClientHeight(object sender, NavBarCalcGroupClientHeightEventArgs e)
        {
            if (e.Group.Name == "Minemapper")
            {
                e.Height = 80; 
            }
        }

        private void setup_jtmypagesetupevent(object sender, EventArgs e)
        {
            if (jtnavtreechanged != null)
            {
                jtnavtreechanged(sender, e);
            }
        }
 
		/// <summary>
		/// Without an application type, SqlText turns null into an empty string, so only jtmoduler
		/// rows with an empty apptype are read.
		/// </summary>
		public cJTNavBarControl(cDBConn conn) : this(conn,null) 	{}
		
		/// <summary>
		/// The fields are set before InitializeJTModules because it reads activeconn and s_apptype.
		/// Layout is suspended while all groups are added and resumed once at the end.
		/// </summary>
		public cJTNavBarControl(cDBConn conn, string s_apptype) 	{
			
            DateTime dt1 = DateTime.Now;

            this.SuspendLayout();
			this.activeconn = conn;
			this.s_apptype = s_apptype;

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            this.OptionsNavPane.ExpandedWidth = 140;
            this.OptionsNavPane.ShowExpandButton = false;
            this.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.Size = new System.Drawing.Size(140, 435);
            this.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            
            this.TabIndex = 0;
            this.Text = "navBarControl1";
            this.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();

			this.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.cJTNavBarControl_ActiveGroupChanged);
            this.Click += new EventHandler(cJTNavBarControl_Click);
            this.SmallImages = cJTIconLists.MenuIcons;

			InitializeJTModules();
            this.ResumeLayout();

            DateTime dt2 = DateTime.Now;
            // The total is prepended after every module's timing has been appended, so it heads
            // TimeMessage's list.
            timemessage = "Total : " + (dt2 - dt1).TotalMilliseconds.ToString() + "\r\n" + timemessage;
        }

        private void cJTNavBarControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Where each kind of control sits in a group's container. The index fields hold 1-based
        /// slots as used by FindControlInContainer, with 0 when that control is absent; NoElements
        /// is the number of stacked controls, and Name is the layout type from starttype. Being a
        /// struct, a copy read from Tag does not change the stored one.
        /// </summary>
        private struct containertag
        {
            public String Name;
            public int TreeIndex;
            public int TreeListIndex;
            public int SearchIndex;
            public int LinkIndex;
            public int ImageIndex;
            public int NoElements;
        }
    }
}
