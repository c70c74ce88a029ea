/*
 * Implements a DevExpress TreeList that builds an unbound tree of cNodeType objects and loads each
 * node's children only when it is first expanded. Columns come from listledetekster configuration
 * rows through GetColumnSetup. PopuLateList or AddStartNodeToJTTreeList place the root nodes, and
 * the BeforeExpand handler calls Expand, which picks a child data source from the node's NodeType
 * and adds each row through AddNodeToJTTreeList. Every node keeps its cNodeType in Tag, and
 * SelectedNode, search navigation and the popup menu read it back from there. Check-state changes
 * cascade by tree name, and focus changes and finished events reach subscribers through
 * jttreeupdated, which also records the last event type for RefreshTree to replay.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using NordeNia;
using JTDBConn;
using WELDEBEX;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex
{
    /// <summary>
    /// Behaviour depends on the name passed to the constructor (s_treelistname), which selects the
    /// check-cascade rules and the TEKOKOBJ setup. It also depends on the list type set by
    /// PopuLateList or AddStartNodeToJTTreeList (s_treelisttype), which selects the columns and how
    /// node values are built.
    /// </summary>
    public class cJTTreeList : DevExpress.XtraTreeList.TreeList, IJTHasPopUp
    {
        /// <summary>
        /// When true, expansion, population and image-list assignment do nothing, and SelectedNode
        /// builds its cNodeType from the dt_boundeddata row at the node's Id instead of reading the
        /// node's Tag.
        /// </summary>
        private bool b_bounded;
        /// <summary>
        /// Expand loads children only for nodes whose NodeLevel is below this value. With the
        /// default of 10, a node at level 10 gets no children and Expand returns false for it.
        /// </summary>
        private int i_maxlevel = 10;
        /// <summary>
        /// Holds the check state from the last PopuLateList call; only the MASTERBYGG branch of
        /// Expand applies it to the children it loads.
        /// </summary>
        private bool b_checkonexpand;
        /// <summary>
        /// Passes straight through to the cJTGetDataLists instance created in the constructor, so
        /// the value is held there and not in this control.
        /// </summary>
        public bool ExpandListData
        {
            set
            {
                this.getdlists.ExpandListData = value;
            }
            get
            {
                return getdlists.ExpandListData;
            }
        }

        private string slov;

        /// <summary>
        /// Stored value only; the constructor starts it as an empty string, so the getter does not
        /// return null unless null is assigned.
        /// </summary>
        public string LOVTree
        {
            set
            {
                slov = value;
            }
            get
            {
                return slov;
            }
        }

        /// <summary>
        /// A new value affects only later Expand calls; nodes that were already loaded keep their
        /// children.
        /// </summary>
        public int MaxLevel
        {
            set
            {
                i_maxlevel = value;
            }
            get
            {
                return i_maxlevel;
            }
        }

        /// <summary>
        /// Context menu whose items are rebuilt from the selected node each time it opens (see
        /// mnu_popup_tree_Opening).
        /// </summary>
        cJTPopupMenu mnu_popup_tree;

        /// <summary>
        /// Holds the last event type passed through TreeUpdated, or the last ShowList event sent by
        /// ViewJTItem. RefreshTree raises it again after reloading a node.
        /// </summary>
        private string s_prev_event;

        /// <summary>
        /// A null name matches none of the named branches (TEKOKOBJ, OBJECTTEMPLATES, MASTERBYGG),
        /// so the default check rules apply.
        /// </summary>
        public cJTTreeList() : this(null) { }

        public cJTTreeList(string s_name) : this(s_name, false) { }

        /// <summary>
        /// s_name selects the name-specific behaviour and b_islov marks the tree as a list of
        /// values, which stops its context menu from opening. getdlists must be created here
        /// because ExpandListData and most Expand branches use it.
        /// </summary>
        public cJTTreeList(string s_name, bool b_islov)
        {
            this.Width = 400;

            s_treelistname = s_name;
            getdlists = new cJTGetDataLists();
            b_islistofvales = b_islov;

            this.AllowDrop = true;
            //
            //add context menu
            //
            mnu_popup_tree = new cJTPopupMenu("treeview", this);
            this.ContextMenuStrip = mnu_popup_tree;
            mnu_popup_tree.Opening += new CancelEventHandler(mnu_popup_tree_Opening);
            // Every expand attempt calls Expand. Children are fetched only for nodes that have
            // none yet, so later expansions of the same node do not query again.
            this.BeforeExpand += new BeforeExpandEventHandler(cJTTreeList_BeforeExpand);
            this.AfterFocusNode += new NodeEventHandler(cJTTreeList_AfterFocusNode);
            this.OptionsView.ShowIndicator = false;
            this.OptionsView.AutoWidth = false;
            // Keeps dragged nodes from being reparented automatically by the control.
            this.OptionsBehavior.AutoChangeParent = false;
            this.TreeLevelWidth = 12;
            // The NodeChanged handler runs the check-state cascade rules in
            // cJTTreeList_NodeChanged.
            this.NodeChanged += new NodeChangedEventHandler(cJTTreeList_NodeChanged);

            this.CellValueChanging += new CellValueChangedEventHandler(cJTTreeList_CellValueChanging);

            slov = "";
            // The TEKOKOBJ tree gets a two-image select list, so that AddNodeToJTTreeList can show
            // the second image for nodes whose NodeProperty1 is "1". It also gets an empty
            // tekokanlegg table as dt_boundeddata, which Search and the TEKOKOBJ branch of Expand
            // read.
            if (s_treelistname == "TEKOKOBJ")
            {
                this.jtstateimagelist = new cJTImageList();
                this.jtstateimagelist.AddImageOrDefault("isye0");
                this.jtstateimagelist.AddImageOrDefault("isye123");
                this.SelectImageList = jtstateimagelist.JTImageList;
                this.dt_boundeddata = new DataTable("tekokanlegg");
            }
        }

        private void cJTTreeList_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            if (s_treelistname == "TEKOKOBJ" && e.Column.AbsoluteIndex == 1)
            {
                if (e.Value.ToString().Length > 0)
                {
                }
            }
        }

        /// <summary>
        /// Editing a cell to any non-empty text checks its node. An empty string leaves the check
        /// state as it is.
        /// </summary>
        private void cJTTreeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {

            object val = e.Value;
            if (e.Value.ToString().Length > 0)
            {
                if (!e.Node.Checked)
                {
                    e.Node.Checked = true;
                }
            }
            // Writes the new value into the node by the column's absolute index while the change
            // is still in progress.
            e.Node.SetValue(e.Column.AbsoluteIndex, val);
        }

        /// <summary>
        /// Depth-first recursion that copies the node's Checked value to every descendant that is
        /// already loaded. For example, unchecking a node with two children that each have one
        /// child unchecks all four. Nodes that have not been expanded have no child nodes, so
        /// nothing deeper is touched.
        /// </summary>
        private void SetCheckStateChildren(TreeListNode node)
        {
            if (node.Nodes.Count > 0)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    node.Nodes[i].Checked = node.Checked;
                    SetCheckStateChildren(node.Nodes[i]);
                }
            }
        }

        /// <summary>
        /// Reacts only to check-state changes. OBJECTTEMPLATES and MASTERBYGG trees fill a default
        /// quantity and expand the node when it is checked, and clear its descendants when it is
        /// unchecked. Every other tree keeps root nodes checked and copies a child node's state
        /// down to its descendants.
        /// </summary>
        private void cJTTreeList_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType == NodeChangeTypeEnum.CheckedState)
            {
                if (s_treelistname != null && s_treelistname == "OBJECTTEMPLATES")
                {
                    if (e.Node.Checked)
                    {
                        // Needs a non-empty key in column 0 and at least two columns. A quantity
                        // of "" or "0" in column 1 becomes "1", while "3" is left as it is.
                        if (Convert.ToString(e.Node.GetValue(0)).Length > 0 && e.Node.TreeList.Columns.Count > 1)
                        {
                            string s_kvantum = Convert.ToString(e.Node.GetValue(1));
                            if (s_kvantum.Length == 0 || s_kvantum == "0")
                            { 
                                e.Node.SetValue(1, "1"); 
                            }
                        }
                        // Expanding first lets the BeforeExpand handler load the children, so the
                        // first child can be checked in the next step.
                        e.Node.Expanded = true;
                        if (e.Node.Nodes.Count > 0)
                            e.Node.Nodes[0].Checked = true;
                    }
                    else //if none
                    {
                        SetCheckStateChildren(e.Node);
                    }
                }
                else if (s_treelistname != null && s_treelistname == "MASTERBYGG")
                {
                    if (e.Node.Checked)
                    {
                        // Column 2 must exist and hold exactly "0" to be set to "1". A null value
                        // or any other value, such as "5", is left untouched.
                        if (e.Node.GetValue(0) != null && e.Node.GetValue(0).ToString().Length > 0  && e.Node.TreeList.Columns.Count > 2 && e.Node.GetValue(2) != null && e.Node.GetValue(2).ToString() == "0")
                        {
                            e.Node.SetValue(2, "1");
                        }
                        e.Node.Expanded = true;
                        int i_count = e.Node.Nodes.Count;
                    }
                    else //if none
                    {
                        SetCheckStateChildren(e.Node);
                    }
                }
                else
                {
                    // A root node cannot stay unchecked here: unchecking it sets it back to
                    // checked, and roots never cascade in this branch.
                    if (e.Node.ParentNode == null)
                    {
                        if (!e.Node.Checked)
                        {
                            e.Node.Checked = true;
                        }
                    }
                    else
                    {
                        SetCheckStateChildren(e.Node);
                    }
                }
            }
        }

        /// <summary>
        /// A list-of-values tree never shows the menu. Otherwise the items are rebuilt for the
        /// current selection, and with no selection the menu is emptied.
        /// </summary>
        private void mnu_popup_tree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (b_islistofvales)
            {
                e.Cancel = true;
                return;
            }

            if (this.SelectedNode != null)
            {
                mnu_popup_tree.UpdatePUMenu(cActiveConn.ActiveConn, this.SelectedNode, false, null);
            }
            else
            {
                mnu_popup_tree.Items.Clear();
            }
        }

        /// <summary>
        /// Each focus change reports TreeNodeSelectedFromTree. The event type is stored in
        /// s_prev_event only when jttreeupdated has subscribers.
        /// </summary>
        private void cJTTreeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            TreeUpdated(new cJTEventArgs("TreeNodeSelectedFromTree"));
        }

        /// <summary>
        /// Loads the node's children lazily just before the control expands it.
        /// </summary>
        void cJTTreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (!b_bounded)
            {
                Expand(e.Node);
            }
        }

        #region BindingNavigator support
        /// <summary>
        /// Acts only when a node is selected, and always sends that single node to cJTEvent as a
        /// one-element list. When the event finishes, control returns through
        /// newevent_jteventfinished.
        /// </summary>
        public void ViewJTItem(string s_event)
        {
            if (this.SelectedNode != null)
            {
                ArrayList array1 = new ArrayList();
                array1.Add(SelectedNode);

                // "Cut" also registers this tree as the clipboard's cut source before the event
                // itself is sent.
                if (s_event == "Cut")
                {
                    cClipBoard.CutItem = this;
                }

                // IndexOf returns -1 when "RCM_" is absent, so any event name that contains "RCM_"
                // anywhere is not sent from here.
                if (s_event.IndexOf("RCM_") <= -1)
                {
                    cJTEvent jtevents = new cJTEvent(cActiveConn.ActiveConn, this);
                    jtevents.jteventfinished += new EventHandler(newevent_jteventfinished);
                    jtevents.PerformEvent(s_event, array1);

                    // The length test protects Substring(0, 8). "ShowList" (8 characters) passes,
                    // "Show" is skipped, and "ShowListA" is recorded. Because it is set after
                    // PerformEvent returns, it replaces any event type that TreeUpdated stored
                    // during the call.
                    if (s_event.Length > 7 && s_event.Substring(0, 8) == "ShowList")
                    {
                        s_prev_event = s_event;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Node structure events (add, delete, paste) are not passed on to subscribers; every other
        /// finished event is. The cast expects e to be a cJTEventArgs.
        /// </summary>
        private void newevent_jteventfinished(object sender, EventArgs e)
        {
            cJTEventArgs je = (cJTEventArgs)e;

            if (je.EventType != "AddNewTreeNode" && je.EventType != "NodeDeleted" && je.EventType != "AddPastedNode" && je.EventType != "NodeAdded")
            {
                TreeUpdated(e);
            }
        }

        #region jttreeupdated event
        public event EventHandler jttreeupdated;

        /// <summary>
        /// Does nothing without subscribers. Otherwise it records the event type for RefreshTree
        /// and fills a missing EventNode with the current SelectedNode before raising the event.
        /// The cast expects e to be a cJTEventArgs.
        /// </summary>
        private void TreeUpdated(System.EventArgs e)
        {
            if (jttreeupdated != null)
            {
                cJTEventArgs je = (cJTEventArgs)e;
                s_prev_event = je.EventType;
                if (je.EventNode == null)
                {
                    je.EventNode = this.SelectedNode;
                }
                jttreeupdated(this, je);
            }
        }
        #endregion

        /// <summary>
        /// This procedure is added to create a tree of selected objects which is used upon coping objects.
        /// A starting node from the current tree of the object is inserted into the tree- and column-definition of the control
        /// for the new tree object.
        /// </summary>
        /// <param name="jtnewnode">The root node</param>
        /// <param name="chkstat">Check state of the root node</param>
        /// <param name="s_listname">Name of the list of the list control element defined in listnavne</param>
        public void AddStartNodeToJTTreeList(cNodeType jtnewnode, bool chkstat, string s_listname)
        {
            // Columns are built only while the tree has neither nodes nor columns. Later calls add
            // more roots under the existing columns and keep the list type chosen by the first
            // call.
            if (this.Nodes.Count == 0 && this.Columns.Count == 0)
            {
                if (s_listname != null)
                {
                    s_treelisttype = s_listname;
                }
                else
                {
                    // With no list name given, the node's ObjectCategory names the column
                    // configuration.
                    s_treelisttype = jtnewnode.ObjectCategory;
                }

                // grid_support is created before the columns so that GetListObject can format DSP
                // and formatted-text columns for rows added later.
                grid_support = new cJTGridSupport(null, cActiveConn.ActiveConn, null, this.s_treelisttype);
                ArrayList array1 = new ArrayList();

                // Field names are uppercased. This call also sets s_tablename and b_usecheckedit
                // when the configuration has an indeks 0 row.
                array1 = GetColumnSetup("TREELIST", s_treelisttype, true);
                if (array1.Count > 0)
                {
                    this.OptionsView.AutoWidth = false;
                    for (int i = 0; i < array1.Count; i++)
                    {
                        NewColums cnew = (NewColums)array1[i];
                        TreeListColumn[] columns1 = new TreeListColumn[] { ((TreeListColumn)cnew.Col) };
                        this.Columns.AddRange(columns1);
                    }
                    this.i_columns = array1.Count;
                }
            }
            // The node is always added as a root. With no DataRow its cell values come from the
            // node's own text, chosen by list type in AddNodeToJTTreeList.
            AddNodeToJTTreeList(null, jtnewnode, null, chkstat, false);
        }

        /// <summary>
        /// Searches only dt_boundeddata, matching navn anywhere in the text and sorting hits by
        /// navn. For example, O'Brien becomes navn like '%O''Brien%'. It shows the hit count, then
        /// tries hits in order until one can be navigated to in the tree. The return value is the
        /// hit count, not whether a node was focused. With no rows, searchresults keeps its
        /// previous value and 0 is returned.
        /// </summary>
        public int Search(string s_search)
        {
            int i_result = 0;
            //search in navn
            if (dt_boundeddata != null && dt_boundeddata.Rows.Count > 0)
            {
                string s_filtervalue = (s_search ?? "").Replace("'", "''");
                this.searchresults = dt_boundeddata.Select("navn like '%" + s_filtervalue + "%'", "navn");
                i_result = this.searchresults.Length;
                System.Windows.Forms.MessageBox.Show(this.searchresults.Length.ToString() + " " + cJTApplicationText.GetUserMessage("RECORDSFOUND"));
                if (i_result > 0)
                {
                    this.i_currentsearchrow = 0;
                    bool b_found = false;
                    while (this.i_currentsearchrow < this.searchresults.Length && !b_found)
                    {
                        GoToSearchResult(ref b_found);
                        if (!b_found)
                        {
                            i_currentsearchrow++;
                        }
                    }
                }
            }
            return i_result;
        }

        /// <summary>
        /// Relies on a previous Search having filled searchresults. It moves past the current hit
        /// and tries each later hit in turn. Once past the last hit the index stays at Length and
        /// nothing is focused.
        /// </summary>
        public void FindNext()
        {
            i_currentsearchrow++;
            bool b_found = false;
            while (this.i_currentsearchrow < this.searchresults.Length && !b_found)
            {
                GoToSearchResult(ref b_found);
                if (!b_found)
                {
                    i_currentsearchrow++;
                }
            }
        }

        /// <summary>
        /// Builds the ancestor chain root-first, because the recursion runs before the Add. For
        /// example, if row 3 has parent 1 and row 1 has parent 0, and no row has objid 0, then
        /// FindParents("3") yields [1, 3]. The chain stops when an id does not match exactly one
        /// row, and the recursion stops at depth 100. objid is put into the filter unquoted, so ids
        /// must be numeric.
        /// </summary>
        private void FindParents(ref ArrayList al_parents, string s_objid, ref int i_level)
        {
            DataRow[] dr = dt_boundeddata.Select("objid = " + s_objid);
            if (dr.Length == 1)
            {
                i_level = i_level + 1;
                if (i_level < 100)
                {
                    FindParents(ref al_parents, dr[0]["parent_objid"].ToString(), ref i_level);
                }
                al_parents.Add(s_objid);
            }
        }

        /// <summary>
        /// Walks down from startnode, loading children where needed. At each level it follows the
        /// child whose NodeCode equals nodepath[i_level], and it focuses the node whose code is
        /// s_endnodecode. If no child matches, it returns with b_found unchanged, so the caller
        /// tries the next search hit. Every child's Tag is cast to cNodeType.
        /// </summary>
        private void NavigateToNode(TreeListNode startnode, ArrayList nodepath, string s_endnodecode, ref int i_level, ref bool b_found)
        {
            if (startnode.Tag != null)
            {
                cNodeType treenode = (cNodeType)startnode.Tag;
                if (s_endnodecode == treenode.NodeCode)
                {
                    SetFocusedNode(startnode);
                    b_found = true;
                    return;
                }
                else
                {
                    if (startnode.Nodes.Count == 0)
                    {
                        // Loads the children of nodes that have not been expanded yet, so a hit
                        // deep in an unopened branch can still be reached.
                        this.Expand(startnode);
                    }

                    if (startnode.Nodes.Count > 0)
                    {
                        foreach (TreeListNode node in startnode.Nodes)
                        {
                            if (((cNodeType)node.Tag).NodeCode == nodepath[i_level].ToString())
                            {
                                if (i_level > nodepath.Count)
                                {
                                    break;
                                }
                                else
                                {
                                    // i_level doubles as the path index and the depth counter, and
                                    // descent stops at 100 levels.
                                    i_level = i_level + 1;
                                    if (i_level < 100)
                                    {
                                        NavigateToNode(node, nodepath, s_endnodecode, ref i_level, ref b_found);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the hit's ancestor ids with its own objid, for example [1, 3] plus 7 gives [1,
        /// 3, 7]. It then navigates from the first root node, so the tree must have at least one
        /// root.
        /// </summary>
        private void GoToSearchResult(ref bool b_found)
        {
            if (searchresults != null && i_currentsearchrow > -1 && i_currentsearchrow < searchresults.Length)
            {
                string s_objid = searchresults[i_currentsearchrow]["objid"].ToString();
                ArrayList nodepath = new ArrayList();
                int i_level = 0;
                FindParents(ref nodepath, searchresults[i_currentsearchrow]["parent_objid"].ToString(), ref i_level);
                nodepath.Add(s_objid);

                if (nodepath.Count > 0)
                {
                    i_level = 0;
                    NavigateToNode(this.Nodes[0], nodepath, s_objid, ref i_level, ref b_found);
                }
            }
        }

        #region Get list object for Column.Tag
        /// <summary>
        /// Returns one value per tree column for the row, read through the cControl stored in each
        /// column's Tag. Columns whose field is missing from the row stay null.
        /// </summary>
        public object[] GetListObject(DataRow dr)
        {
            object[] ret = new object[this.Columns.Count];
            for (int i1 = 0; i1 < this.Columns.Count; i1++)
            {
                cControl ctr_def = (cControl)this.Columns[i1].Tag;
                string s_fld = ctr_def.FieldName;
                // For objfolders rows, the navn column reads the folder's language field instead.
                // For example, LangSuffix "en" gives mappenavn_en.
                if (ctr_def.FieldName.ToLower() == "navn" && dr.Table.TableName.ToLower() == "objfolders")
                {
                    s_fld = "mappenavn_" + cStartData.LangSuffix;
                }
                if (ctr_def != null)
                {
                    // DSP and TEKST_FORMATTED fields are rendered as text through grid_support,
                    // which is created when the columns are built.
                    if (ctr_def.FieldType.StartsWith("DSP") || ctr_def.FieldType.IndexOf("TEKST_FORMATTED") > -1)
                    {
                        ret[i1] = grid_support.Formdatacell_BeforePrint(ctr_def, dr).ToString();
                        continue;
                    }
                }

                if (dr.Table.Columns.Contains(s_fld))
                {
                    ret[i1] = dr[s_fld];
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Does nothing in bound mode or when the node is not AllowShow. The values come from the
        /// row through GetListObject when the row belongs to the configured base table
        /// (s_tablename) or when b_usetable is true; otherwise they come from the node's text,
        /// chosen by list type. Every added node gets HasChildren = true, so it shows an expand
        /// button until expansion finds nothing.
        /// </summary>
        public void AddNodeToJTTreeList(TreeListNode parentnode, cNodeType jtnewnode, DataRow dr, bool chkstat, bool b_usetable)
        {
            TreeListNode newnode;
            if (!b_bounded && jtnewnode.AllowShow)
            {
                jtnewnode.ShownIn = "Tree";
                if (dr == null || dr.Table.TableName.ToLower() != this.s_tablename.ToLower())
                {
                    if (!b_usetable)
                    {
                        string s_navnseq = jtnewnode.ToString();

                        // COPYRCM trees show the level code and the text in two columns, with the
                        // icon name chosen by ObjectCategory.
                        if (s_treelisttype == "COPYRCM")
                        {
                            if (jtnewnode.ObjectCategory == "RCM")
                            {
                                jtnewnode.NodeIconName = "RedF";
                            }
                            else
                            {
                                jtnewnode.NodeIconName = "OrangeF";
                            }
                            if (parentnode == null)
                            {
                                newnode = AppendNode(new object[] { jtnewnode.LevelCode, s_navnseq }, parentnode);
                            }
                            else
                            {
                                newnode = AppendNode(new object[] { jtnewnode.LevelCode, s_navnseq }, parentnode);
                            }
                        }
                        else if (s_treelisttype.StartsWith("J") && s_treelisttype.EndsWith("PACKAGELIST"))
                        {
                            newnode = AppendNode(new object[] { s_navnseq, jtnewnode.NodeDate }, parentnode);
                        }
                        else
                        {
                            // Search results show the full name only for root nodes; deeper nodes
                            // keep their normal text.
                            if (b_fromsearch)
                            {
                                if (parentnode == null)
                                {
                                    s_navnseq = jtnewnode.NodeFullName;
                                }
                            }
                            newnode = AppendNode(new object[] { s_navnseq }, parentnode);
                        }
                    }
                    else
                    {
                        newnode = AppendNode(GetListObject(dr), parentnode);
                    }
                }
                else
                {
                    newnode = AppendNode(GetListObject(dr), parentnode);
                }

                // Every reader of a node's data (SelectedNode, Expand, NavigateToNode,
                // SaveChildsToTempTable) casts this Tag back to cNodeType.
                newnode.Tag = jtnewnode;
                if (((cNodeType)newnode.Tag).NodeIconName == "CustIcon")
                {
                    // CustIcon fetches its image index from the database through jtimagelist, so
                    // JTImageList must be assigned before such nodes are added.
                    newnode.ImageIndex = this.jtimagelist.FetchIconFromdb(cActiveConn.ActiveConn);
                    newnode.StateImageIndex = newnode.ImageIndex;
                }
                else
                {
                    // A named icon takes precedence over the numeric NodeIcon. A NodeIcon of -1
                    // with no name leaves the default state image.
                    if (((cNodeType)newnode.Tag).NodeIconName != null && ((cNodeType)newnode.Tag).NodeIconName.Length > 0)
                    {
                        newnode.StateImageIndex = JTImageList.GetImageListIndex(((cNodeType)newnode.Tag).NodeIconName);
                    }
                    else if (((cNodeType)newnode.Tag).NodeIcon > -1)
                    {
                        newnode.StateImageIndex = ((cNodeType)newnode.Tag).NodeIcon;
                    }

                    // Only the TEKOKOBJ tree has jtstateimagelist, and there NodeProperty1 "1"
                    // selects the second image of the select list.
                    if (jtstateimagelist != null && ((cNodeType)newnode.Tag).NodeProperty1 == "1")
                    {
                        newnode.SelectImageIndex = 1;
                    }
                }

                // When the first configured column is CHECKEDIT_NODB, the check state is stored as
                // the value of column 0 instead of the node's Checked flag.
                if (b_usecheckedit)
                {
                    newnode[0] = chkstat;
                }
                else
                {
                    newnode.Checked = chkstat;
                }

                newnode.HasChildren = true;
            }
        }

        /// <summary>
        /// Clears all nodes and columns, rebuilds the columns for s_treetype, and adds one root per
        /// row across every table in ds, with BeginUnboundLoad/EndUnboundLoad around the whole
        /// load. In bound mode only b_checked is recorded. grid_support is replaced only when the
        /// configuration returns columns.
        /// </summary>
        public void PopuLateList(DataSet ds, string s_treetype, bool b_search, bool b_checked)
        {
            b_checkonexpand = b_checked;
            if (!b_bounded)
            {
                b_fromsearch = b_search;
                this.Nodes.Clear();
                this.Columns.Clear();
                BeginUnboundLoad();
                ArrayList array1 = new ArrayList();

                array1 = GetColumnSetup("TREELIST", s_treetype, true);
                s_treelisttype = s_treetype;
                if (array1.Count > 0)
                {
                    for (int i = 0; i < array1.Count; i++)
                    {
                        NewColums cnew = (NewColums)array1[i];
                        TreeListColumn[] columns1 = new TreeListColumn[] { ((TreeListColumn)cnew.Col) };
                        this.Columns.AddRange(columns1);
                    }
                    grid_support = new cJTGridSupport(null, cActiveConn.ActiveConn, null, s_treetype);
                    i_columns = array1.Count;
                }

                foreach (DataTable table in ds.Tables)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        // Tags the node by tree type. RCM and GROV set ObjectCategory, and the two
                        // package lists copy their relation column, when present, into
                        // NodeProperty1.
                        cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, table.TableName);
                        if (s_treetype == "RCM")
                        {
                            newnode.ObjectCategory = "RCM";
                        }
                        else if (s_treetype == "GROV")
                        {
                            newnode.ObjectCategory = "GROV";
                        }
                        else if (s_treetype == "JOBPACKAGELIST")
                        {
                            if (dr.Table.Columns.Contains("rel_k"))
                            {
                                newnode.NodeProperty1 = dr["rel_k"].ToString();
                            }
                        }
                        else if (s_treetype == "JPACKAGELIST")
                        {
                            if (dr.Table.Columns.Contains("reltype"))
                            {
                                newnode.NodeProperty1 = dr["reltype"].ToString();
                            }

                        }

                        // A row from the configured base table gets its cell values from
                        // GetListObject; rows from other tables show the node's text.
                        AddNodeToJTTreeList(null, newnode, dr, b_checked, false);
                    }
                }
                EndUnboundLoad();
            }
        }

        /// <summary>
        /// A null node expands every root. Each node is loaded through Expand and opened, then its
        /// children are visited in turn. The recursion ends where Expand loads nothing, for example
        /// at MaxLevel.
        /// </summary>
        public void ExpandAll(TreeListNode node)
        {
            if (!b_bounded)
            {
                TreeListNode checknode = node;
                if (checknode == null)
                {
                    if (this.Nodes.Count > 0)
                    {
                        foreach (TreeListNode root in this.Nodes)
                        {
                            ExpandAll(root);
                        }
                    }
                }
                if (checknode != null)
                {
                    this.Expand(checknode);
                    checknode.Expanded = true;

                    if (checknode.Nodes.Count > 0)
                    {
                        for (int i = 0; i < checknode.Nodes.Count; i++)
                        {
                            ExpandAll(checknode.Nodes[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a node's children when it has none yet, choosing the data source by NodeType. It
        /// returns false in bound mode or when the node's level has reached MaxLevel, and true
        /// otherwise, even when no rows were found. Because nodes with children are skipped,
        /// RefreshTree clears a node before calling this. BeginUpdate/EndUpdate hold redrawing
        /// until all children are added.
        /// </summary>
        public bool Expand(TreeListNode node)
        {
            if (!b_bounded)
            {
                bool b_ret = true;
                cNodeType treenode = (cNodeType)node.Tag;
                this.BeginUpdate();
                if (treenode.NodeLevel < i_maxlevel)
                {
                    if (node.Nodes.Count == 0)
                    {
                        string s_parent = treenode.NodeCode;
                        // Child objects and equipment inherit the parent's check state.
                        if (treenode.NodeType == "UTSTYR" || treenode.NodeType == "OBJEKTER")
                        {
                            DataSet ds = getdlists.ChilddataForTree(treenode);

                            int i_nodecount = node.Nodes.Count;

                            foreach (DataTable table in ds.Tables)
                            {
                                foreach (DataRow dr in table.Rows)
                                {
                                    cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, table.TableName);
                                    // t163rcm_analyse rows are kept only when their own
                                    // ParentNodeCode matches this node. Rows from every other
                                    // table are attached to this node.
                                    if (table.TableName.ToLower() == "t163rcm_analyse")
                                    {
                                        if (newnode.ParentNodeCode == s_parent)
                                        {
                                            AddNodeToJTTreeList(node, newnode, dr, node.Checked, false);
                                        }
                                    }
                                    else
                                    {
                                        newnode.ParentNodeCode = s_parent;
                                        AddNodeToJTTreeList(node, newnode, dr, node.Checked, false);
                                    }
                                }
                            }
                            ds.Dispose();
                        }
                        else if (treenode.NodeType == "JOBBSPES")
                        {
                            cJobPlan newjobplan = new cJobPlan(cActiveConn.ActiveConn);
                            newjobplan.GetJobSpecJobPlanData(treenode.NodeCode);
                            DataSet ds = newjobplan.DSObject;

                            int i_nodecount = node.Nodes.Count;
                            // The flag spans all tables, so with estimated jobs A and B in two
                            // tables only A is added.
                            bool isestjob = true;
                            foreach (DataTable table in ds.Tables)
                            {
                                if (table.Rows.Count > 0)
                                {
                                    bool addchecknode = false;
                                    foreach (DataRow dr in table.Rows)
                                    {
                                        if (dr.Table.Columns.Contains("FORFDATO"))
                                        {
                                            if (dr["FORFDATO"].ToString().Length > 0)
                                            {
                                                cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, table.TableName);
                                                if (newnode.NodeType != "HISTORY")
                                                {
                                                    if (isestjob || newnode.NodeType != "ESTIMATEDJOB")
                                                    {
                                                        if (newnode.NodeType == "ESTIMATEDJOB")
                                                        {
                                                            isestjob = false;
                                                        }
                                                        newnode.ParentNodeCode = s_parent;
                                                        AddNodeToJTTreeList(node, newnode, dr, false, true);
                                                        addchecknode = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A table with rows that added nothing, or a table with no
                                    // rows, marks the job spec node itself as checked.
                                    if (!addchecknode)
                                    {
                                        if (b_usecheckedit)
                                        {
                                            node[0] = true;
                                        }
                                        else
                                        {
                                            node.Checked = true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (b_usecheckedit)
                                    {
                                        node[0] = true;
                                    }
                                    else
                                    {
                                        node.Checked = true;
                                    }
                                }
                            }
                            newjobplan.Dispose();
                        }
                        else if (treenode.NodeType.ToUpper() == "OBJGRPTYPE")
                        {
                            DataSet ds = new DataSet();
                            string s_objgroup = treenode.NodeCode;
                            DataRow dr_gt = (DataRow)((cNodeType)node.Tag).NodeRow;
                            string s_unittype = "";
                            if (dr_gt != null)
                            {
                                s_unittype = dr_gt["unittype"].ToString();
                            }
                            string s_where = "objgrp_code = '" + EscapeSqlText(s_objgroup) + "'";
                            int i_pos = s_objgroup.IndexOf("->");
                            if (i_pos > -1)
                            {
                                s_objgroup = s_objgroup.Substring(0, i_pos);
                                s_where = "objgrp_code = '" + EscapeSqlText(s_objgroup) + "'";
                                if (s_objgroup == "ZB")
                                {
                                    s_where = "objgrp_code = '" + EscapeSqlText(s_objgroup) + "' and objgrp_type = '" + EscapeSqlText(treenode.NodeCode.Substring(4)) + "'";
                                }
                                else if (s_objgroup.StartsWith("ZJ4.21"))
                                {
                                    s_where = "objgrp_code = '" + EscapeSqlText(s_objgroup) + "' and objgrp_type = '" + EscapeSqlText(treenode.NodeCode.Substring(8)) + "'";
                                }
                            }

                            // Returns the group code as a literal together with empty editor
                            // columns, and takes the name from the description column for the
                            // current language suffix.
                            string sql3 = "select '" + EscapeSqlText(s_objgroup) + "' as objgrp_code, '' as objgrp_type, '' as objgrptype_name, taskproc_code, description_" +
                                cStartData.LangSuffix + " as taskproc_name, '' as velg, '' as unittype, 'N' as existing, '' as antallobj" +
                                " from std_taskproc where " + s_where + " order by taskproc_code";

                            cActiveConn.ActiveConn.GetDataSet(ref ds, "std_taskproc", sql3);
                            foreach (DataRow table in ds.Tables["std_taskproc"].Rows)
                            {
                                cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, table, ds.Tables["std_taskproc"].TableName,
                                    null, treenode);
                                newnode.ParentNodeCode = s_objgroup;
                                AddNodeToJTTreeList(node, newnode, table, false, true);
                            }
                        }
                        else if (treenode.NodeType.ToUpper() == "MASTERBYGG")
                        {
                            DataSet ds = new DataSet();
                            string s_objgroup = treenode.NodeCode;
                            DataRow dr_gt = (DataRow)((cNodeType)node.Tag).NodeRow;

                            // kode takes the key column that matches the row's level. For example,
                            // nivaa 3 gives k3, and a level outside 1–10 gives an empty string.
                            string sql3 = "select objid as objectid, parent_objid as parent_objid, nivaa, navn, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, " +
                                "case when nivaa = 1 then k1 when nivaa = 2 then k2 when nivaa = 3 then k3 when nivaa = 4 then k4 " +
                                "when nivaa = 5 then k5 when nivaa = 6 then k6 when nivaa = 7 then k7 when nivaa = 8 then k8 " +
                                "when nivaa = 9 then k9 when nivaa = 10 then k10 else '' end as kode, '' as velg, 'N' as existing, '0' as antallobj, 'U' as objtype " +
                                "from utstyr where kategori = 'MASTERB' and parent_objid = '" + EscapeSqlText(s_objgroup) + "' order by k1,k2,k3,k4,k5,k6,k7,k8,k9,k10";

                            cActiveConn.ActiveConn.GetDataSet(ref ds, "masterbygg", sql3);
                            foreach (DataRow table in ds.Tables["masterbygg"].Rows)
                            {
                                cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, table, ds.Tables["masterbygg"].TableName,
                                    null, treenode);
                                newnode.ParentNodeCode = s_objgroup;
                                AddNodeToJTTreeList(node, newnode, table, b_checkonexpand, true);
                            }

                            // Job specification rows are labelled with objtype T, against U for
                            // the equipment rows above.
                            string sql4 = "select objectid, objid as parent_objid, 0 as nivaa, ovskrift as navn, '' as k1, '' as k2, '' as k3, '' as k4, '' as k5, '' as k6, '' as k7, '' as k8, '' as k9, '' as k10, " +
                                "jobbspes_k as kode, '' as velg, 'N' as existing, '' as antallobj, 'T' as objtype " +
                                "from t29jobb_spesifikasjon where objid = '" + EscapeSqlText(s_objgroup) + "' order by jobbspes_k";

                            cActiveConn.ActiveConn.GetDataSet(ref ds, "jobbkort", sql4);
                            foreach (DataRow table in ds.Tables["jobbkort"].Rows)
                            {
                                cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, table, ds.Tables["jobbkort"].TableName,
                                    null, treenode);
                                newnode.ParentNodeCode = s_objgroup;
                                AddNodeToJTTreeList(node, newnode, table, b_checkonexpand, true);
                            }
                        }
                        else if (treenode.NodeType.ToUpper() == "TEKOKOBJ")
                        {
                            if (this.dt_boundeddata != null && dt_boundeddata.Rows.Count > 0)
                            {
                                DataSet ds = null;

                                ds = getdlists.ChilddataForTree(treenode);
                                int i_nodecount = node.Nodes.Count;
                                if (ds.Tables.Contains("OBJFOLDERS"))
                                {
                                    foreach (DataRow dr in ds.Tables["OBJFOLDERS"].Rows)
                                    {
                                        cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, ds.Tables["OBJFOLDERS"].TableName, null, treenode);
                                        newnode.ParentNodeCode = s_parent;
                                        AddNodeToJTTreeList(node, newnode, dr, false, true);
                                    }
                                }
                                string sparentobject_name = treenode.NodeCode;
                                if (treenode.NodeCode == "60001")
                                {
                                    sparentobject_name = "0";
                                }
                                foreach (DataRow dr in dt_boundeddata.Select("parent_objid = " + sparentobject_name))
                                {
                                    cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, "tekokanlegg", null, treenode);
                                    AddNodeToJTTreeList(node, newnode, dr, false, true);
                                }
                            }
                        }
                        else
                        {
                            DataSet ds = null;
                            if (treenode.NodeType.StartsWith("ISYE"))
                            {
                                ds = cISYEObject.GetISYETreeDataset(treenode);
                            }
                            else
                            {
                                ds = getdlists.ChilddataForTree(treenode);
                            }
                            int i_nodecount = node.Nodes.Count;
                            if (ds.Tables.Contains("OBJFOLDERS"))
                            {
                                foreach (DataRow dr in ds.Tables["OBJFOLDERS"].Rows)
                                {
                                    cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, ds.Tables["OBJFOLDERS"].TableName, null, treenode);
                                    newnode.ParentNodeCode = s_parent;
                                    AddNodeToJTTreeList(node, newnode, dr, false, true);
                                }
                            }
                            foreach (DataTable table in ds.Tables)
                            {
                                if (table.TableName.ToUpper() != "OBJFOLDERS")
                                {
                                    foreach (DataRow dr in table.Rows)
                                    {
                                        cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, table.TableName,
                                            null, treenode);
                                        newnode.ParentNodeCode = s_parent;
                                        AddNodeToJTTreeList(node, newnode, dr, false, true);
                                    }
                                }
                            }
                            ds.Dispose();
                        }
                    }
                }
                else
                {
                    b_ret = false;
                }
                this.EndUpdate();
                return b_ret;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the first selected node; with no selection nothing happens.
        /// </summary>
        public void RefreshTree()
        {
            if (this.Selection.Count > 0)
            {
                RefreshTree(this.Selection[0]);
            }
        }

        /// <summary>
        /// Reloads a node's children and then raises jttreeupdated with the last recorded event
        /// type, or TreeNodeSelectedFromTree if none is recorded. Refreshing a TEKOKOBJ root
        /// replaces dt_boundeddata with an empty table, which Search and the TEKOKOBJ branch of
        /// Expand then treat as having no data.
        /// </summary>
        public void RefreshTree(TreeListNode node)
        {
            if (!b_bounded && node != null)
            {
                if (node.ParentNode == null && s_treelistname == "TEKOKOBJ")
                {
                    dt_boundeddata = new DataTable("tekokanlegg");
                }
                string eventtype = "TreeNodeSelectedFromTree";
                if (s_prev_event != null)
                {
                    eventtype = s_prev_event;
                }
                // Clearing is needed because Expand only loads into nodes that have no children.
                node.Nodes.Clear();
                Expand(node);
                TreeUpdated(new cJTEventArgs(eventtype));
            }
        }
        /// <summary>
        /// This procedure copies all childnodes to tempextobjctes table in order to be used for export in a where statement
        /// </summary>
        /// <param name="activenode"></param>
        /// <param name="s_obj"></param>        
        public static string SaveChildsToTempTable(TreeListNode activenode, string s_obj)
        {
            // Inserts s_obj and then recurses through the node's loaded children using their
            // NodeCode. Branches that were never expanded have no child nodes and are not written.
            // Returns OK or the exception message from this node's insert.
            string ret = "OK";
            try
            {
                // objid is written into the SQL without quotes, so it must be numeric. Child rows
                // use the object id of their node (NodeCode).
                cActiveConn.ActiveConn.NewInsertCommand("Insert into temp_extobjects (objid) values (" + s_obj + ")");
                int i1 = 0;
                ret = cActiveConn.ActiveConn.ExecuteInsertSQL(ref i1);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }

                if (activenode.Nodes.Count > 0)
                {
                    foreach (TreeListNode childnode in activenode.Nodes)
                    {
                        string newobj = ((cNodeType)childnode.Tag).NodeCode;
                        SaveChildsToTempTable(childnode, newobj);
                    }
                }
            }
            catch (Exception ex)
            {
                ret = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Empties temp_extobjects first, then writes the selected node and its loaded descendants.
        /// The node comes from Selection[0] and its id from SelectedNode.NodeCode.
        /// </summary>
        private void SaveChildIds()
        {
            string ret = "OK";
            try
            {
                if (SelectedNode != null)
                {
                    TreeListNode activenode = this.Selection[0];
                    string s_obj = SelectedNode.NodeCode;
                    int i1 = 0;
                    cActiveConn.ActiveConn.NewDeleteCommand("delete from temp_extobjects");
                    ret = cActiveConn.ActiveConn.ExecuteDeleteSQL(ref i1);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    SaveChildsToTempTable(activenode, s_obj);
                }
            }
            catch (Exception ex)
            {
                ret = ex.Message;
            }

        }
        #region Properties fields
        /// <summary>
        /// Returns null when nothing is selected. Otherwise it returns the first selected node's
        /// Tag, or in bound mode a new cNodeType built from the dt_boundeddata row at that node's
        /// Id.
        /// </summary>
        public cNodeType SelectedNode
        {
            get
            {
                if (this.Selection.Count > 0)
                {
                    cNodeType crow = (cNodeType)this.Selection[0].Tag;
                    if (b_bounded)
                    {
                        DataRow crow1 = dt_boundeddata.Rows[this.Selection[0].Id];
                        crow = new cNodeType(cActiveConn.ActiveConn, crow1, crow1.Table.TableName);
                    }
                    return crow;
                }
                return null;
            }
        }

        /// <summary>
        /// Ignored in bound mode. Otherwise the list becomes the state image list and loads the
        /// tree icons. AddNodeToJTTreeList resolves named icons through it, so it should be set
        /// before nodes are added.
        /// </summary>
        public cJTImageList JTImageList
        {
            set
            {
                if (!b_bounded)
                {
                    jtimagelist = value;
                    this.StateImageList = jtimagelist.JTImageList;
                    jtimagelist.LoadTreeIcons();
                }
            }
            get
            {
                return jtimagelist;
            }
        }
        #endregion
        #region Private Fields
        private cJTImageList jtimagelist;
        /// <summary>
        /// Exists only for the TEKOKOBJ tree, and serves as the select image list used when
        /// NodeProperty1 is "1".
        /// </summary>
        private cJTImageList jtstateimagelist;
        private bool b_islistofvales;
        /// <summary>
        /// Number of visible configured columns from the last column build.
        /// </summary>
        private int i_columns;
        /// <summary>
        /// Table name from the configuration row with indeks 0; rows from this table get their cell
        /// values from GetListObject.
        /// </summary>
        private string s_tablename;
        /// <summary>
        /// List name used for the column configuration and for the list-type branches in
        /// AddNodeToJTTreeList.
        /// </summary>
        private string s_treelisttype;
        private string s_treelistname;

        /// <summary>
        /// Set by GetColumnSetup when the first configured column is CHECKEDIT_NODB, and never
        /// reset afterwards.
        /// </summary>
        bool b_usecheckedit = false;
        #endregion

        private cJTGridSupport grid_support;

        cJTGetDataLists getdlists;
        DataTable dt_boundeddata;
        /// <summary>
        /// Set by PopuLateList; makes root nodes show their full name.
        /// </summary>
        bool b_fromsearch = false;
        /// <summary>
        /// Hits from the last Search, walked by index through GoToSearchResult and FindNext.
        /// </summary>
        DataRow[] searchresults;
        int i_currentsearchrow = 0;

        /// <summary>
        /// Reads the listledetekster rows for the list type and name, ordered by indeks, and builds
        /// one TreeListColumn per row. Only columns whose vis is not N are returned, each wrapped
        /// in NewColums. As side effects it sets s_tablename and b_usecheckedit, adds editors to
        /// RepositoryItems and may set RowHeight. Any exception is passed to ExceptionHandling, and
        /// the columns built up to that point are returned.
        /// </summary>
        internal ArrayList GetColumnSetup(string s_listtype, string s_listnavn, bool b_uppercase)
        {
            ArrayList ret = new ArrayList();
            try
            {
                string s_err = "OK";
                string tekstxls;
                string s_dspsql = "";
                string s_objectname;
                string s_defaultvalue;

                int i1;

                string s_labeltext;
                string s_feltnavn;
                string s_feltnavn_ltip;
                string s_felttype;
                s_objectname = string.Empty;
                string s_tabellnavn = string.Empty;
                string s_validatetype;
                string s_validatesql;
                string s_lovtype;
                string s_lovsql;
                string s_obligatorisk = string.Empty;
                int i_radindeks;
                int i_sortindeks;
                string s_sorteringsretning = string.Empty;
                
                string s_calculate = string.Empty;

                DataSet ds1 = new DataSet();

                tekstxls = "select listnavn, indeks, overskrift_no, overskrift_en, overskrift_se, " +
                    "overskrift_de, overskrift_es, overskrift_fr, " +
                "tabellnavn, feltnavn, felttype, xpos, ypos, bredde, hoyde, xpos_l, " +
                "ypos_l, bredde_l, hoyde_l, dspsql, listsql, defaultvalue, " +
                "obligatorisk, validatetype, validatesql, lovtype, lovsql, maxlength, ikonnavn, calculate, " +
                "tooltip_no, tooltip_en, tooltip_se, tooltip_de, tooltip_es, tooltip_fr, " +
                "radindeks, sorteringsindeks, sorteringsretning, vis " +
                " from listledetekster";

                string whr = "listtype = '" + EscapeSqlText(s_listtype) + "' and listnavn = '" + EscapeSqlText(s_listnavn) + "'";
                string ordby = "order by indeks";
                s_err = cActiveConn.ActiveConn.GetConfigDataSet(ref ds1, "listledetekster", "listledetekster",
                    tekstxls, whr, ordby, cStartData.ConfigType);
                if (s_err != "OK")
                {
                    throw new cDBException(s_err);
                }

                DataTable table1 = ds1.Tables[0];
                if (table1.Rows.Count > 0)
                {
                    foreach (DataRowView dv in table1.DefaultView)
                    {
                        DataRow dr1 = dv.Row;
                        i1 = cFunctions.ObjectIdToInt(dr1["indeks"]);
                        // The current language suffix picks both the caption column and the
                        // tooltip column.
                        s_labeltext = dr1["overskrift_" + cStartData.LangSuffix].ToString();
                        s_feltnavn = dr1["feltnavn"].ToString();
                        // Field names ending in _lang get the language suffix. For example,
                        // navn_lang with suffix en becomes navn_en.
                        if (s_feltnavn.EndsWith("_lang"))
                        {
                            s_feltnavn = s_feltnavn.Replace("_lang", "_" + cStartData.LangSuffix);
                        }
                        string s_tablename = dr1["tabellnavn"].ToString();
                        s_felttype = dr1["felttype"].ToString();
                        s_dspsql = dr1["dspsql"].ToString();
                        s_defaultvalue = dr1["defaultvalue"].ToString();
                        s_validatetype = dr1["validatetype"].ToString();
                        s_validatesql = dr1["validatesql"].ToString();
                        s_lovtype = dr1["lovtype"].ToString();
                        s_lovsql = dr1["lovsql"].ToString();
                        s_feltnavn_ltip = dr1["tooltip_" + cStartData.LangSuffix].ToString();
                        string s_ikonnavn = dr1["ikonnavn"].ToString();
                        s_calculate = dr1["calculate"].ToString();
                        s_obligatorisk = dr1["obligatorisk"].ToString();
                        // bredde must hold an integer. An empty or non-numeric value throws, and
                        // the catch below ends the whole build at that row.
                        int i_bred = System.Convert.ToInt32(dr1["bredde"].ToString());
                        s_sorteringsretning = dr1["sorteringsretning"].ToString();

                        //xpos 
                        if (dr1["xpos"].ToString().Length > 0)
                        {
                            int i_xpos = System.Convert.ToInt32(dr1["xpos"].ToString());
                        }

                        //ypos
                        if (dr1["ypos"].ToString().Length > 0)
                        {
                            int i_ypos = System.Convert.ToInt32(dr1["ypos"].ToString());
                        }

                        //bredde
                        if (dr1["bredde"].ToString().Length > 0)
                        {
                            int i_bredde = System.Convert.ToInt32(dr1["bredde"].ToString());
                        }

                        //hoyde
                        if (dr1["hoyde"].ToString().Length > 0)
                        {
                            int i_hoyde = System.Convert.ToInt32(dr1["hoyde"].ToString());
                        }

                        //xpos_l
                        if (dr1["xpos_l"].ToString().Length > 0)
                        {
                            int i_xpos_l = System.Convert.ToInt32(dr1["xpos_l"].ToString());
                        }

                        //ypos_l
                        if (dr1["ypos_l"].ToString().Length > 0)
                        {
                            int i_ypos_l = System.Convert.ToInt32(dr1["ypos_l"].ToString());
                        }

                        //bredde_l
                        if (dr1["bredde_l"].ToString().Length > 0)
                        {
                            int i_bredde_l = System.Convert.ToInt32(dr1["bredde_l"].ToString());
                        }

                        //hoyde_l
                        if (dr1["hoyde_l"].ToString().Length > 0)
                        {
                            int i_hoyde_l = System.Convert.ToInt32(dr1["hoyde_l"].ToString());
                        }

                        //sorteringsindeks
                        if (dr1["sorteringsindeks"].ToString().Length > 0)
                        {
                            // An empty sorteringsindeks gives -1, which leaves the column
                            // unsorted.
                            i_sortindeks = System.Convert.ToInt32(dr1["sorteringsindeks"].ToString());
                        }
                        else
                        {
                            i_sortindeks = -1;
                        }

                        //radindeks
                        if (dr1["radindeks"].ToString().Length > 0)
                        {
                            i_radindeks = System.Convert.ToInt32(dr1["radindeks"].ToString());
                        }
                        
                        //only for memo editors
                        if (dr1["maxlength"] != null && dr1["maxlength"].ToString().Length > 0)
                        {
                            int i_maxlen = System.Convert.ToInt32(dr1["maxlength"].ToString());
                        }

                        // The indeks 0 row names the base table. A local s_tablename is declared
                        // above in this loop, so this.s_tablename is needed to reach the field.
                        if (dr1["indeks"].ToString() == "0")
                        {
                            s_tabellnavn = dr1["tabellnavn"].ToString();
                            this.s_tablename = s_tabellnavn;
                        }

                        // A vis of N hides the column by leaving it out of the result, but its
                        // editor is still added to RepositoryItems.
                        bool b_visinvisible = false;
                        if (dr1["vis"].ToString() == "N")
                        {
                            b_visinvisible = true;
                        }

                        //create new column
                        TreeListColumn newcol;
                        newcol = new TreeListColumn();
                        if (b_uppercase)
                        {
                            newcol.FieldName = s_feltnavn.ToUpper();
                        }
                        else
                        {
                            newcol.FieldName = s_feltnavn;
                        }

                        if (s_labeltext.Length > 0)
                            newcol.Caption = s_labeltext;

                        // For example, sorteringsindeks 0 with DESC makes this the first sort
                        // column, in descending order; any other direction value sorts ascending.
                        if (i_sortindeks > -1)
                        {
                            newcol.SortIndex = i_sortindeks;
                            if (s_sorteringsretning.ToUpper() == "DESC")
                            {
                                newcol.SortOrder = System.Windows.Forms.SortOrder.Descending;
                            }
                            else
                            {
                                newcol.SortOrder = System.Windows.Forms.SortOrder.Ascending;
                            }
                        }
                        newcol.Width = i_bred;

                        // The configuration index becomes the column's display position.
                        newcol.VisibleIndex = i1;

                        // GetListObject later reads this cControl from the column's Tag to find
                        // the field and its type.
                        cControl clscontrol = new cControl(s_tablename, s_feltnavn, false, s_felttype, s_lovtype, s_lovsql, s_validatetype,
                            s_validatesql, s_obligatorisk, null, s_dspsql, null);

                        newcol.Tag = clscontrol;

                        if (clscontrol.FieldType == "DATE")
                        {
                            RepositoryItemDateEdit rep_itm = new RepositoryItemDateEdit();
                            this.RepositoryItems.Add(rep_itm);
                            newcol.ColumnEdit = rep_itm;
                        }
                        else if (clscontrol.FieldType == "Tekst2")
                        {
                            RepositoryItemMemoEdit rep_itm = new RepositoryItemMemoEdit();
                            this.RepositoryItems.Add(rep_itm);
                            newcol.ColumnEdit = rep_itm;
                            this.RowHeight = 60;
                        }
                        else if (clscontrol.FieldType == "CHECKEDIT_NODB")
                        {
                            RepositoryItemCheckEdit rep_itm = new RepositoryItemCheckEdit();
                            rep_itm.CheckedChanged += new EventHandler(rep_itm_CheckedChanged);
                            this.RepositoryItems.Add(rep_itm);
                            newcol.ColumnEdit = rep_itm;
                            newcol.Width = 100;
                            if (dr1["indeks"].ToString() == "0")
                            {
                                b_usecheckedit = true;
                            }
                        }

                        if (!b_visinvisible)
                        {
                            NewColums newcolumns = new NewColums();
                            if (s_calculate.Length > 0)
                            {
                                newcolumns.ColType = "Column_" + s_calculate;
                            }
                            else
                            {
                                newcolumns.ColType = "Column";
                            }
                            // DSP fields and any type containing _RO, such as TEKST_RO, are
                            // read-only, and DSP_NR is right-aligned.
                            if (s_felttype.StartsWith("DSP") || s_felttype.Contains("_RO"))
                            {
                                newcol.OptionsColumn.AllowEdit = false;

                                if (s_felttype == "DSP_NR")
                                {

                                    newcol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                                }

                            }
                            else
                            {
                                newcol.OptionsColumn.AllowEdit = true;
                            }
                            newcolumns.Col = newcol;

                            ret.Add(newcolumns);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(ex);
            }
            return ret;
        }
        /// <summary>
        /// Col holds a TreeListColumn as object, and callers cast it back before adding it to
        /// Columns.
        /// </summary>
        protected struct NewColums
        {
            public string ColType;
            public object Col;
        }

        /// <summary>
        /// Expanding the focused node runs the BeforeExpand handler, which loads its children.
        /// </summary>
        private void rep_itm_CheckedChanged(object sender, EventArgs e)
        {
            this.FocusedNode.Expanded = true;
        }

        /// <summary>
        /// Doubles single quotes and turns null into an empty string, so O'Neil becomes O''Neil. It
        /// adds no surrounding quotes; each caller writes those itself.
        /// </summary>
        private static string EscapeSqlText(string s_value)
        {
            return (s_value ?? "").Replace("'", "''");
        }
    }
}
