using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The explorer tree of a module as a plain tree view (the navigation groups whose type holds
    /// "Tree"). Each tree node carries its cNodeType in Tag; children are read when a node is first
    /// expanded, as the tree list does (cJTGetDataLists.ChilddataForTree). Without ExpandListData
    /// only the children that can be expanded themselves (folders, equipment ...) are shown in the
    /// tree; the objects are then shown in the list beside it. Selecting a node, and the events
    /// performed on it (ViewJTItem), are told to the owner through jttreeupdated. A right-click
    /// selects the node under the mouse and opens its menu, as the tree list's (a list-of-values
    /// tree has none); a node dropped on another node of the tree opens the drop menu there.
    /// </summary>
    public class cJTTreeView : TreeView, IJTHasPopUp
    {
        private cJTGetDataLists getdlists = new cJTGetDataLists();
        private cJTImageList jtimages;
        private bool b_islistofvalues;
        private string s_prev_event;
        private ArrayList al_found = new ArrayList();
        private int i_found = -1;
        private cJTPopupMenu mnu_popup_tree;
        private cJTPopupMenu mnu_drop;
        private TreeNode tn_cut;

        public event EventHandler jttreeupdated;

        public cJTTreeView() : this(false)
        {
        }

        public cJTTreeView(bool b_islov)
        {
            b_islistofvalues = b_islov;
            this.HideSelection = false;
            this.BeforeExpand += new TreeViewCancelEventHandler(cJTTreeView_BeforeExpand);
            this.AfterSelect += new TreeViewEventHandler(cJTTreeView_AfterSelect);
            this.AllowDrop = true;
            mnu_popup_tree = new cJTPopupMenu("treeview", this);
            this.ContextMenuStrip = mnu_popup_tree;
            mnu_popup_tree.Opening += new CancelEventHandler(mnu_popup_tree_Opening);
            this.MouseDown += new MouseEventHandler(cJTTreeView_MouseDown);
            this.ItemDrag += new ItemDragEventHandler(cJTTreeView_ItemDrag);
            this.DragOver += new DragEventHandler(cJTTreeView_DragOver);
            this.DragDrop += new DragEventHandler(cJTTreeView_DragDrop);
        }

        public string GARDETOModule { get; set; }

        public bool ExpandListData { get; set; }

        public cJTImageList JTImageList
        {
            get { return jtimages; }
            set
            {
                jtimages = value;
                this.ImageList = value == null ? null : value.JTImageList;
            }
        }

        /// <summary>
        /// "i/n" for the search hit shown now, empty when there is none.
        /// </summary>
        public string FindText
        {
            get { return i_found < 0 ? "" : (i_found + 1).ToString() + "/" + al_found.Count.ToString(); }
        }

        #region Nodes

        public void AddNodeToJTTreeView(cNodeType jtnode)
        {
            this.Nodes.Add(MakeTreeNode(jtnode));
        }

        private TreeNode MakeTreeNode(cNodeType jtnode)
        {
            TreeNode tn = new TreeNode(string.IsNullOrEmpty(jtnode.DspName) ? jtnode.NodeName : jtnode.DspName);
            tn.Tag = jtnode;
            if (jtimages != null)
            {
                int i_image = jtimages.AddImage(jtnode.NodeIconName);
                if (i_image >= 0)
                {
                    tn.ImageIndex = i_image;
                    tn.SelectedImageIndex = i_image;
                }
            }
            // An expandable node gets a placeholder child so that it shows as expandable; the
            // children are read when it is expanded.
            if (jtnode.CanExpand)
            {
                tn.Nodes.Add(new TreeNode());
            }
            return tn;
        }

        private void LoadChildren(TreeNode tn)
        {
            cNodeType treenode = (cNodeType)tn.Tag;
            this.BeginUpdate();
            try
            {
                tn.Nodes.Clear();
                DataSet ds = getdlists.ChilddataForTree(treenode);
                foreach (DataTable table in ds.Tables)
                {
                    // A row without a category of its own has its table's (as in the list); it can
                    // be expanded when that category has tree children.
                    string s_tabcat = table.TableName.ToUpper();
                    bool b_tabexpand = cDBQuery.Text(cActiveConn.ActiveConn, "select count(*) from objektklassedefinisjon where kategori = ? and child_kategori <> kategori and node in ('J','T')", s_tabcat) != "0";
                    foreach (DataRow dr in table.Rows)
                    {
                        cNodeType newnode = new cNodeType(cActiveConn.ActiveConn, dr, table.TableName, null, treenode);
                        if (String.IsNullOrEmpty(newnode.ObjectCategory))
                        {
                            newnode.ObjectCategory = s_tabcat;
                            newnode.CanExpand = b_tabexpand;
                        }
                        if (ExpandListData || newnode.CanExpand || newnode.NodeType == "UTSTYR" || newnode.NodeType == "OBJEKTER" || newnode.NodeType == "OBJFOLDERS")
                        {
                            newnode.CanExpand = newnode.CanExpand || newnode.NodeType == "UTSTYR" || newnode.NodeType == "OBJEKTER";
                            tn.Nodes.Add(MakeTreeNode(newnode));
                        }
                    }
                }
                ds.Dispose();
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private void cJTTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                LoadChildren(e.Node);
            }
        }

        private void cJTTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeUpdated(new cJTEventArgs(b_islistofvalues ? "NodeChosen" : "TreeNodeSelectedFromTree"));
        }

        private void TreeUpdated(cJTEventArgs je)
        {
            if (jttreeupdated != null)
            {
                s_prev_event = je.EventType;
                if (je.EventNode == null && this.SelectedNode != null)
                {
                    je.EventNode = (cNodeType)this.SelectedNode.Tag;
                }
                jttreeupdated(this, je);
            }
        }

        /// <summary>
        /// Reads the children of the selected node again and repeats the last event told.
        /// </summary>
        public void RefreshTree()
        {
            // The clipboard tells the tree a node was cut from once it is pasted: it leaves its
            // old parent.
            if (tn_cut != null && cClipBoard.CutItem == this && !cClipBoard.Cut)
            {
                TreeNode tn = tn_cut;
                tn_cut = null;
                if (tn.TreeView == this && tn.Parent != null)
                {
                    ReadAgain(tn.Parent);
                }
            }
            if (this.SelectedNode != null)
            {
                if (((cNodeType)this.SelectedNode.Tag).CanExpand)
                {
                    LoadChildren(this.SelectedNode);
                }
                TreeUpdated(new cJTEventArgs(s_prev_event ?? "TreeNodeSelectedFromTree"));
            }
        }

        /// <summary>
        /// Removes the folder nodes the setting "Hide&lt;type&gt;" hides: nodes of that node type
        /// or variant.
        /// </summary>
        public void RemoveFolderNodes(string s_param)
        {
            string s_type = s_param.Substring(4);
            RemoveNodes(this.Nodes, s_type);
        }

        private void RemoveNodes(TreeNodeCollection nodes, string s_type)
        {
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                cNodeType jtnode = nodes[i].Tag as cNodeType;
                if (jtnode != null && (jtnode.NodeType == s_type || jtnode.ObjectCatType == s_type))
                {
                    nodes.RemoveAt(i);
                }
                else
                {
                    RemoveNodes(nodes[i].Nodes, s_type);
                }
            }
        }

        /// <summary>
        /// Brings the tree up to date after a change made elsewhere: s_param is the code of the
        /// node changed. A deleted node is taken out; otherwise the children of the node's parent
        /// are read again. Without a node found, the selected node is refreshed.
        /// </summary>
        public void UpdateUserTree(string s_event, string s_param, string s_param2)
        {
            TreeNode tn = FindNode(this.Nodes, s_param);
            if (tn == null)
            {
                RefreshTree();
            }
            else if (s_event != null && s_event.IndexOf("Delete") > -1)
            {
                tn.Remove();
            }
            else if (tn.Parent != null)
            {
                LoadChildren(tn.Parent);
                tn.Parent.Expand();
            }
        }

        /// <summary>
        /// Shows the saved values of the selected node's object: its name is read again.
        /// </summary>
        public void UpdateCurrentNode(cDBConn conn)
        {
            if (this.SelectedNode != null)
            {
                cNodeType jtnode = (cNodeType)this.SelectedNode.Tag;
                long l_id;
                long.TryParse(jtnode.NodeCode, out l_id);
                string s_name = jtnode.NodeType == "UTSTYR" ? cCommonSQL.EquipmentName(conn, jtnode.NodeCode, false)
                    : cDBQuery.Text(conn, "select navn from objekter where objectid = ?", l_id);
                if (s_name.Length > 0)
                {
                    jtnode.NodeName = s_name;
                    jtnode.DspName = s_name;
                    this.SelectedNode.Text = s_name;
                }
            }
        }

        /// <summary>
        /// Lets the user edit the selected node's text; the new name is kept in its cNodeType.
        /// </summary>
        public void RenameNode()
        {
            if (this.SelectedNode != null)
            {
                this.LabelEdit = true;
                this.AfterLabelEdit -= new NodeLabelEditEventHandler(cJTTreeView_AfterLabelEdit);
                this.AfterLabelEdit += new NodeLabelEditEventHandler(cJTTreeView_AfterLabelEdit);
                this.SelectedNode.BeginEdit();
            }
        }

        private void cJTTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            this.LabelEdit = false;
            if (e.Label != null && e.Label.Trim().Length > 0)
            {
                cNodeType jtnode = (cNodeType)e.Node.Tag;
                jtnode.NodeName = e.Label;
                jtnode.DspName = e.Label;
                TreeUpdated(new cJTEventArgs("Rename", jtnode));
            }
        }

        #endregion

        #region Finding nodes

        private static TreeNode FindNode(TreeNodeCollection nodes, string s_code)
        {
            if (string.IsNullOrEmpty(s_code))
            {
                return null;
            }
            foreach (TreeNode tn in nodes)
            {
                cNodeType jtnode = tn.Tag as cNodeType;
                if (jtnode != null && jtnode.NodeCode == s_code)
                {
                    return tn;
                }
                TreeNode found = FindNode(tn.Nodes, s_code);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the node with the code among the nodes read so far.
        /// </summary>
        public void GoToNode(TreeNodeCollection nodes, string s_code)
        {
            TreeNode tn = FindNode(nodes, s_code);
            if (tn != null)
            {
                this.SelectedNode = tn;
                tn.EnsureVisible();
            }
        }

        /// <summary>
        /// Selects the node of jtnode, expanding its parent (ParentNodeCode) first when the node
        /// has not been read yet. s_from names the view the request came from.
        /// </summary>
        public void GoToNode(TreeNodeCollection nodes, cNodeType jtnode, string s_from)
        {
            TreeNode tn = FindNode(nodes, jtnode.NodeCode);
            if (tn == null)
            {
                TreeNode parent = FindNode(nodes, jtnode.ParentNodeCode);
                if (parent == null && this.SelectedNode != null && s_from == "cListView")
                {
                    parent = this.SelectedNode;
                }
                if (parent != null)
                {
                    parent.Expand();
                    tn = FindNode(parent.Nodes, jtnode.NodeCode);
                }
            }
            if (tn != null)
            {
                this.SelectedNode = tn;
                tn.EnsureVisible();
            }
        }

        /// <summary>
        /// Selects the node with the code (a job's equipment, "Vis nettverksplassering"); an
        /// equipment not read yet is reached through its parents (utstyr.parent_objid), whose
        /// equipment nodes are expanded. Gives whether the node was found.
        /// </summary>
        public bool FindTreeNode(string s_code)
        {
            TreeNode tn = ReadNode(s_code, 0);
            if (tn != null)
            {
                this.SelectedNode = tn;
                tn.EnsureVisible();
            }
            return tn != null;
        }

        private TreeNode ReadNode(string s_code, int i_level)
        {
            TreeNode tn = FindNode(this.Nodes, s_code);
            long l_id;
            if (tn == null && i_level < 100 && long.TryParse(s_code, out l_id) && l_id > 0)
            {
                TreeNode parent = ReadNode(cDBQuery.Text(cActiveConn.ActiveConn, "select parent_objid from utstyr where objid = ?", l_id), i_level + 1);
                if (parent != null && ((cNodeType)parent.Tag).NodeType == "UTSTYR")
                {
                    parent.Expand();
                    tn = FindNode(parent.Nodes, s_code);
                }
            }
            return tn;
        }

        /// <summary>
        /// Takes the node of jtnode out of the tree after s_event "Delete"; other events read the
        /// children of its parent again.
        /// </summary>
        public void UpdateTreeFromList(ArrayList al_nodes, cNodeType jtnode, string s_event)
        {
            TreeNode tn = FindNode(this.Nodes, jtnode.NodeCode);
            if (tn == null)
            {
                return;
            }
            if (s_event == "Delete")
            {
                tn.Remove();
            }
            else if (tn.Parent != null)
            {
                LoadChildren(tn.Parent);
            }
        }

        /// <summary>
        /// Finds the nodes read so far whose text holds s_search and selects the first; gives the
        /// number found. s_param names the module searched in.
        /// </summary>
        public int Search(string s_search, string s_param)
        {
            al_found.Clear();
            i_found = -1;
            if (!string.IsNullOrEmpty(s_search))
            {
                CollectNodes(this.Nodes, s_search.ToUpper());
            }
            if (al_found.Count > 0)
            {
                ShowFound(0);
            }
            return al_found.Count;
        }

        private void CollectNodes(TreeNodeCollection nodes, string s_search)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.Tag != null && tn.Text.ToUpper().IndexOf(s_search) > -1)
                {
                    al_found.Add(tn);
                }
                CollectNodes(tn.Nodes, s_search);
            }
        }

        private void ShowFound(int i_index)
        {
            i_found = i_index;
            TreeNode tn = (TreeNode)al_found[i_index];
            this.SelectedNode = tn;
            tn.EnsureVisible();
        }

        public void FindNext()
        {
            if (i_found + 1 < al_found.Count)
            {
                ShowFound(i_found + 1);
            }
        }

        public void FindPrevious()
        {
            if (i_found > 0)
            {
                ShowFound(i_found - 1);
            }
        }

        #endregion

        #region Menu and drag and drop

        private void cJTTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode tn = this.GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && tn != null && !b_islistofvalues)
            {
                this.SelectedNode = tn;
            }
        }

        private void mnu_popup_tree_Opening(object sender, CancelEventArgs e)
        {
            // A list-of-values tree never opens the context menu.
            if (b_islistofvalues)
            {
                e.Cancel = true;
                return;
            }
            if (this.SelectedNode != null)
            {
                mnu_popup_tree.UpdatePUMenu(cActiveConn.ActiveConn, (cNodeType)this.SelectedNode.Tag, false, null);
            }
            else
            {
                mnu_popup_tree.Items.Clear();
            }
        }

        private void cJTTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!b_islistofvalues && ((TreeNode)e.Item).Tag != null)
            {
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The node of this tree that the dragged node (another node of this tree) is over.
        /// </summary>
        private TreeNode DropTarget(DragEventArgs e, out TreeNode tn_from)
        {
            tn_from = (TreeNode)e.Data.GetData(typeof(TreeNode));
            TreeNode tn_to = this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y)));
            if (tn_from == null || tn_from.TreeView != this || tn_to == null || tn_to == tn_from || tn_to.Tag == null)
            {
                return null;
            }
            return tn_to;
        }

        private void cJTTreeView_DragOver(object sender, DragEventArgs e)
        {
            TreeNode tn_from;
            e.Effect = DropTarget(e, out tn_from) == null ? DragDropEffects.None : DragDropEffects.Move;
        }

        /// <summary>
        /// Opens the drop menu (Kopier, Flytt, Snarvei, Avbryt) on the node dropped on; once an
        /// item is taken, the tree shows the result.
        /// </summary>
        private void cJTTreeView_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode tn_from;
            TreeNode tn_to = DropTarget(e, out tn_from);
            if (tn_to != null)
            {
                this.SelectedNode = tn_to;
                if (mnu_drop != null)
                {
                    mnu_drop.Dispose();
                }
                mnu_drop = new cJTPopupMenu((cNodeType)tn_to.Tag, (cNodeType)tn_from.Tag, "DragDrop");
                mnu_drop.Closed += delegate(object o, ToolStripDropDownClosedEventArgs ce)
                {
                    // The menu may close before the item's click has run: the tree is read after both.
                    if (ce.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate { ShowDropped(tn_from, tn_to); }));
                    }
                };
                mnu_drop.Show(this, this.PointToClient(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Reads the children of tn again and shows them; the node selected before stays
        /// selected, found again by its code where tn held it.
        /// </summary>
        private void ReadAgain(TreeNode tn)
        {
            string s_selected = this.SelectedNode == null ? null : ((cNodeType)this.SelectedNode.Tag).NodeCode;
            LoadChildren(tn);
            tn.Expand();
            if (this.SelectedNode == null || this.SelectedNode.TreeView != this)
            {
                GoToNode(this.Nodes, s_selected);
            }
        }

        /// <summary>
        /// Shows the result of a drop of tn_from on tn_to: the old parent and tn_to are read again.
        /// </summary>
        private void ShowDropped(TreeNode tn_from, TreeNode tn_to)
        {
            string s_to = ((cNodeType)tn_to.Tag).NodeCode;
            if (tn_from.TreeView == this && tn_from.Parent != null)
            {
                ReadAgain(tn_from.Parent);
            }
            TreeNode tn = tn_to.TreeView == this ? tn_to : FindNode(this.Nodes, s_to);
            if (tn != null)
            {
                ReadAgain(tn);
            }
        }

        #endregion

        /// <summary>
        /// Performs s_event on the selected node, as the tree list does.
        /// </summary>
        public void ViewJTItem(string s_event)
        {
            if (this.SelectedNode != null)
            {
                ArrayList array1 = new ArrayList();
                array1.Add(this.SelectedNode.Tag);
                if (s_event == "Cut")
                {
                    cClipBoard.CutItem = this;
                    tn_cut = this.SelectedNode;
                }
                cJTEvent jtevents = new cJTEvent(cActiveConn.ActiveConn, this);
                jtevents.jteventfinished += new EventHandler(jtevents_jteventfinished);
                jtevents.PerformEvent(s_event, array1);
            }
        }

        private void jtevents_jteventfinished(object sender, EventArgs e)
        {
            cJTEventArgs je = (cJTEventArgs)e;
            if (je.EventType == "NodeDeleted" && this.SelectedNode != null)
            {
                this.SelectedNode.Remove();
            }
            else if (je.EventType == "AddNewTreeNode" || je.EventType == "AddPastedNode" || je.EventType == "NodeAdded")
            {
                RefreshTree();
                if (this.SelectedNode != null)
                {
                    this.SelectedNode.Expand();
                }
            }
            else
            {
                TreeUpdated(je);
            }
        }
    }
}
