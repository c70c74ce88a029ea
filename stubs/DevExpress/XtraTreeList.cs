// Stand-in for DevExpress.XtraTreeList (DevExpress WinForms tree list): TreeList is a TreeView.
// Each TreeListNode is a TreeNode that holds one value per column; the node shows the values of
// the visible columns side by side. Focus, expand, check and value changes raise the tree list's
// events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum TreeListHitInfoType { None, Cell, Button, StateImage, SelectImage, Column, ColumnEdge, Row, RowIndicator, Empty, CheckBox }
    public enum LineStyle { None, Percent50, Dark, Light, Solid, Large, Wide }

    /// <summary>
    /// Only ShowCheckBoxes has an effect in this stub, where it becomes TreeView.CheckBoxes. The
    /// indicator, grid line and even/odd row options are only stored, whereas DevExpress draws from
    /// them.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>
        /// Setting ShowCheckBoxes alone changes nothing on screen. The value is copied to
        /// CheckBoxes only when the control is created or a column changes, whereas DevExpress
        /// shows or hides the check boxes at once.
        /// </summary>
        public bool ShowCheckBoxes { get; set; }
    }

    /// <summary>
    /// These behavior options are only stored. The stub has no in-place editor, so no cell can be
    /// edited from the UI, whereas DevExpress opens a cell editor when Editable is true.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
    }

    /// <summary>
    /// Appearances are only stored and nothing is drawn from them, unlike DevExpress, which paints
    /// rows, the header panel and focus with these settings.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedNode { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
    }

    /// <summary>The selected nodes.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public void Add(TreeListNode node) { if (node != null && !nodes.Contains(node)) nodes.Add(node); }
        public void Remove(TreeListNode node) { nodes.Remove(node); }
        public void Clear() { nodes.Clear(); }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        internal void Set(TreeListNode node) { nodes.Clear(); Add(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }

    /// <summary>A tree of nodes with column values, on TreeView.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private int nextId;
        private int updateDepth;
        private object dataSource;
        private TreeListNode lastFocused;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null, base.Nodes);
            HideSelection = false;
            FullRowSelect = true;
        }

        public TreeListColumnCollection Columns { get; private set; }
        public new TreeListNodes Nodes { get; private set; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int TreeLevelWidth { get { return Indent; } set { if (value > 0) Indent = value; } }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; }
        public int RowHeight { get { return ItemHeight; } set { if (value > 0) ItemHeight = value; } }
        /// <summary>
        /// FocusedColumn is only stored and moves no focus, unlike DevExpress, where it picks the
        /// focused cell of the focused node.
        /// </summary>
        public TreeListColumn FocusedColumn { get; set; }

        /// <summary>
        /// Any value that is not an ImageList becomes null in this stub, so a DevExpress image
        /// collection, which the real property accepts, gives no state images here.
        /// </summary>
        public object StateImageList
        {
            get { return StateImageListBase; }
            set { StateImageListBase = value as ImageList; }
        }

        private ImageList StateImageListBase { get { return base.StateImageList; } set { base.StateImageList = value; } }

        /// <summary>
        /// Same cast as StateImageList: anything but an ImageList clears the TreeView's ImageList.
        /// </summary>
        public object SelectImageList
        {
            get { return ImageList; }
            set { ImageList = value as ImageList; }
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterCollapse;
        public event NodeEventHandler AfterCheckNode;
        public event BeforeCheckNodeEventHandler BeforeCheckNode;
        public event NodeChangedEventHandler NodeChanged;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event EventHandler SelectionChanged;

        /// <summary>The focused node (the TreeView's selected node).</summary>
        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }

        /// <summary>The rows of DataSource become nodes, nested by KeyFieldName / ParentFieldName.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                LoadDataSource();
            }
        }

        internal int NewId() { return nextId++; }

        private void LoadDataSource()
        {
            ClearNodes();
            // Only a DataTable or a DataView yields nodes in this stub. Any other data source,
            // such as a list or a BindingSource that DevExpress binds to, just clears the tree and
            // leaves it empty.
            var table = dataSource as DataTable ?? (dataSource is DataView ? ((DataView)dataSource).ToTable() : null);
            if (table == null) return;
            if (Columns.Count == 0)
                foreach (DataColumn c in table.Columns)
                    if (c.ColumnName != KeyFieldName && c.ColumnName != ParentFieldName)
                        Columns.Add(new TreeListColumn { FieldName = c.ColumnName, Caption = c.Caption, VisibleIndex = Columns.Count });
            bool hasKeys = table.Columns.Contains(KeyFieldName) && table.Columns.Contains(ParentFieldName);
            var byKey = new Dictionary<string, TreeListNode>();
            BeginUpdate();
            var pending = table.Rows.Cast<DataRow>().ToList();
            bool added = true;
            while (pending.Count > 0 && added)
            {
                added = false;
                foreach (var row in pending.ToList())
                {
                    TreeListNode parent = null;
                    if (hasKeys)
                    {
                        string parentKey = Convert.ToString(row[ParentFieldName]);
                        bool isRoot = row[ParentFieldName] == DBNull.Value || Equals(row[ParentFieldName], RootValue) || parentKey == Convert.ToString(RootValue ?? 0) || !ContainsKey(table, parentKey);
                        if (!isRoot && !byKey.TryGetValue(parentKey, out parent)) continue;
                    }
                    var node = AppendNode(Columns.Select(c => table.Columns.Contains(c.FieldName) ? row[c.FieldName] : null).ToArray(), parent, row);
                    if (hasKeys) byKey[Convert.ToString(row[KeyFieldName])] = node;
                    pending.Remove(row);
                    added = true;
                }
            }
            EndUpdate();
        }

        private bool ContainsKey(DataTable table, string key)
        {
            return table.Rows.Cast<DataRow>().Any(r => Convert.ToString(r[KeyFieldName]) == key);
        }


        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId), null); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var nodes = parentNode == null ? Nodes : parentNode.Nodes;
            var node = new TreeListNode(this, NewId());
            node.SetValues(nodeData);
            node.Tag = tag;
            nodes.AddNode(node);
            return node;
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            Selection.Clear();
            nextId = 0;
        }

        public TreeListNode FindNodeByID(int id) { return AllNodes().FirstOrDefault(n => n.Id == id); }


        /// <summary>All nodes, depth first.</summary>
        public IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var n = stack.Pop();
                yield return n;
                foreach (var c in n.Nodes.Reverse()) stack.Push(c);
            }
        }

        public new void BeginUpdate() { updateDepth++; base.BeginUpdate(); }
        public new void EndUpdate()
        {
            if (updateDepth > 0) updateDepth--;
            base.EndUpdate();
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public void RefreshDataSource() { LoadDataSource(); }
        /// <summary>
        /// PostEditor, CloseEditor, BestFitColumns and ForceInitialize do nothing in this stub. In
        /// DevExpress they save and close the active cell editor, size columns to their content and
        /// finish the control's initialization at once.
        /// </summary>
        public void PostEditor() { }
        public void CloseEditor() { }
        public void BestFitColumns() { }
        public void ForceInitialize() { }
        public void MoveFirst() { if (Nodes.Count > 0) FocusedNode = Nodes[0]; }

        /// <summary>What lies at a point of the tree.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var info = new TreeListHitInfo();
            var hit = HitTest(pt);
            info.Node = hit.Node as TreeListNode;
            info.MousePoint = pt;
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.Label:
                case TreeViewHitTestLocations.RightOfLabel: info.HitInfoType = TreeListHitInfoType.Cell; break;
                case TreeViewHitTestLocations.PlusMinus: info.HitInfoType = TreeListHitInfoType.Button; break;
                case TreeViewHitTestLocations.StateImage: info.HitInfoType = TreeListHitInfoType.CheckBox; break;
                case TreeViewHitTestLocations.Image: info.HitInfoType = TreeListHitInfoType.SelectImage; break;
                case TreeViewHitTestLocations.Indent: info.HitInfoType = TreeListHitInfoType.Row; break;
                default: info.HitInfoType = info.Node == null ? TreeListHitInfoType.Empty : TreeListHitInfoType.Row; break;
            }
            // The label holds all cells as one text, so any hit on a node reports the first
            // visible column, whereas DevExpress gives the column under the point.
            if (info.Node != null && Columns.VisibleColumns.Count > 0) info.Column = Columns.VisibleColumns[0];
            return info;
        }

        /// <summary>Text of a node's cell, through GetNodeDisplayValue.</summary>
        internal object DisplayValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (GetNodeDisplayValue == null) return value;
            var e = new GetNodeDisplayValueEventArgs(node, column, value);
            GetNodeDisplayValue(this, e);
            return e.Value;
        }

        internal void RaiseNodeChanged(TreeListNode node, NodeChangeTypeEnum type)
        {
            if (NodeChanged != null) NodeChanged(this, new NodeChangedEventArgs(node, type));
        }

        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
        {
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(node, column, value));
        }

        internal void RaiseCellValueChanging(TreeListNode node, TreeListColumn column, object value)
        {
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(node, column, value));
        }

        internal void ColumnsChanged()
        {
            CheckBoxes = OptionsView.ShowCheckBoxes;
            foreach (var n in AllNodes()) n.RefreshText();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            CheckBoxes = OptionsView.ShowCheckBoxes;
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (BeforeFocusNode == null) return;
            var args = new BeforeFocusNodeEventArgs(FocusedNode, e.Node as TreeListNode);
            BeforeFocusNode(this, args);
            e.Cancel = !args.CanFocus;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = e.Node as TreeListNode;
            // Ctrl-click only adds to the selection here and Shift selects no range. In DevExpress
            // multi-select, Ctrl toggles a node and Shift selects a range.
            if ((ModifierKeys & Keys.Control) == Keys.Control && OptionsSelection.MultiSelect) Selection.Add(node);
            else Selection.Set(node);
            var old = lastFocused;
            lastFocused = node;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
            if (AfterFocusNode != null) AfterFocusNode(this, new NodeEventArgs(node));
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            var node = e.Node as TreeListNode;
            if (BeforeExpand != null)
            {
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand(this, args);
                e.Cancel = !args.CanExpand;
            }
            // A node marked HasChildren whose children did not come: no expand button any more.
            if (node != null && node.Nodes.Count == 0)
            {
                node.RemovePlaceholder();
                e.Cancel = true;
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(e.Node as TreeListNode));
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse == null) return;
            var args = new BeforeCollapseEventArgs(e.Node as TreeListNode);
            BeforeCollapse(this, args);
            e.Cancel = !args.CanCollapse;
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(e.Node as TreeListNode));
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (BeforeCheckNode == null || e.Action == TreeViewAction.Unknown) return;
            var node = e.Node as TreeListNode;
            var args = new CheckNodeEventArgs(node, node.CheckState, node.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheckNode(this, args);
            e.Cancel = !args.CanCheck;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            var node = e.Node as TreeListNode;
            RaiseNodeChanged(node, NodeChangeTypeEnum.CheckedState);
            if (e.Action != TreeViewAction.Unknown && AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(node));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var node = GetNodeAt(e.Location) as TreeListNode;
            if (e.Button == MouseButtons.Right && node != null) SelectedNode = node;
            base.OnMouseDown(e);
        }
    }

    public class TreeListHitInfo
    {
        public TreeListHitInfoType HitInfoType { get; set; }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public Point MousePoint { get; set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return Node != null && HitInfoType == TreeListHitInfoType.Cell; } }
    }

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Checked, CheckedState, HasChildren, ImageIndex, SelectImageIndex, StateImageIndex, Tag, User1, User2, User3 }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }

    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; CanFocus = true; }
        public TreeListNode OldNode { get; private set; }
        public bool CanFocus { get; set; }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { CanCollapse = true; }
        public bool CanCollapse { get; set; }
    }

    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node)
        {
            PrevState = prevState;
            State = state;
            CanCheck = true;
        }

        public CheckState PrevState { get; private set; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; }
    }

    public delegate void BeforeCheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class GetNodeDisplayValueEventArgs : NodeEventArgs
    {
        public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }
        public object Value { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a tree list: the field its nodes hold a value for.</summary>
    public class TreeListColumn : Component
    {
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; }
        /// <summary>
        /// Width, MinWidth, Caption, SortOrder and SortIndex are only stored. No column header is
        /// drawn and nodes are never sorted, whereas DevExpress sizes, captions and sorts columns
        /// from them.
        /// </summary>
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public SortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public TreeList TreeList { get; internal set; }

        /// <summary>The column's place in its tree list's Columns (the index of its node values).</summary>
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (Visible == value) return;
                VisibleIndex = value ? (TreeList == null ? 0 : TreeList.Columns.VisibleColumns.Count) : -1;
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; if (TreeList != null) TreeList.ColumnsChanged(); }
        }

        /// <summary>
        /// BestFit does nothing in this stub, unlike DevExpress, which resizes the column to fit
        /// its content.
        /// </summary>
        public void BestFit() { }

    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }

        public int Count { get { return columns.Count; } }
        public TreeListColumn this[int index] { get { return columns[index]; } }
        public TreeListColumn this[string fieldName] { get { return columns.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); } }

        public List<TreeListColumn> VisibleColumns { get { return columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList(); } }

        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }

        public void Add(TreeListColumn column)
        {
            column.TreeList = owner;
            columns.Add(column);
            owner.ColumnsChanged();
        }

        public void AddRange(TreeListColumn[] newColumns) { foreach (var c in newColumns) Add(c); }
        public TreeListColumn AddField(string fieldName) { var c = new TreeListColumn { FieldName = fieldName }; Add(c); return c; }
        public TreeListColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public bool Contains(TreeListColumn column) { return columns.Contains(column); }
        public int IndexOf(TreeListColumn column) { return columns.IndexOf(column); }
        public TreeListColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }
        public TreeListColumn ColumnByName(string name) { return columns.FirstOrDefault(c => c.Name == name); }
        public void Remove(TreeListColumn column) { columns.Remove(column); owner.ColumnsChanged(); }
        public void Clear() { columns.Clear(); owner.ColumnsChanged(); }

        public IEnumerator<TreeListColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list: a TreeNode that holds one value per column.</summary>
    public class TreeListNode : TreeNode
    {
        private readonly List<object> values = new List<object>();
        private readonly TreeListNodes nodes;

        public TreeListNode(TreeList treeList, int id)
        {
            TreeList = treeList;
            Id = id;
            nodes = new TreeListNodes(treeList, this, base.Nodes);
        }

        public TreeList TreeList { get; private set; }
        public int Id { get; private set; }
        public new TreeListNodes Nodes { get { return nodes; } }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        public TreeListNodes Owner { get { return ParentNode == null ? (TreeList == null ? null : TreeList.Nodes) : ParentNode.Nodes; } }
        public TreeListNode RootNode { get { var n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        public int Level { get { return base.Level; } }
        public bool HasChildren { get { return nodes.Count > 0 || hasChildrenMark; } set { SetHasChildren(value); } }
        public bool Selected { get { return TreeList != null && TreeList.Selection.Contains(this); } set { if (TreeList == null) return; if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this); } }
        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } }
        /// <summary>
        /// Visible is only stored, so a node set to false is still shown, whereas DevExpress hides
        /// it.
        /// </summary>
        public bool Visible { get; set; } = true;
        public int SelectImageIndex { get { return base.SelectedImageIndex; } set { base.SelectedImageIndex = value; } }
        public int StateImageIndex { get { return base.StateImageIndex; } set { base.StateImageIndex = value; } }
        public new TreeListNode PrevNode { get { return base.PrevNode as TreeListNode; } }
        public new TreeListNode NextNode { get { return base.NextNode as TreeListNode; } }
        public new TreeListNode FirstNode { get { return base.FirstNode as TreeListNode; } }
        public new TreeListNode LastNode { get { return base.LastNode as TreeListNode; } }

        private bool hasChildrenMark;
        private TreeNode placeholder;

        /// <summary>Marks a node that has children not loaded yet: it shows an expand button.</summary>
        private void SetHasChildren(bool value)
        {
            hasChildrenMark = value;
            if (value && base.Nodes.Count == 0)
            {
                placeholder = new TreeNode(string.Empty);
                base.Nodes.Add(placeholder);
            }
            else if (!value && placeholder != null)
            {
                base.Nodes.Remove(placeholder);
                placeholder = null;
            }
        }

        internal void RemovePlaceholder()
        {
            if (placeholder == null) return;
            base.Nodes.Remove(placeholder);
            placeholder = null;
        }

        public new bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public new bool Checked
        {
            get { return base.Checked; }
            set { base.Checked = value; }
        }

        public CheckState CheckState
        {
            // Only Checked and Unchecked exist here because a TreeView check box has no third
            // state. Setting Indeterminate unchecks the node, whereas DevExpress can keep a node
            // Indeterminate.
            get { return base.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { base.Checked = value == CheckState.Checked; }
        }

        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        private int IndexOf(object columnId)
        {
            if (columnId is int) return (int)columnId;
            var column = columnId as TreeListColumn;
            if (column != null) return column.AbsoluteIndex;
            var name = columnId as string;
            if (name != null && TreeList != null)
            {
                var c = TreeList.Columns[name];
                return c == null ? -1 : c.AbsoluteIndex;
            }
            return -1;
        }

        /// <summary>The value of a column (by index, column or field name); a DataRow node reads its row.</summary>
        public object GetValue(object columnId)
        {
            int i = IndexOf(columnId);
            if (i >= 0 && i < values.Count) return values[i];
            var row = Tag as DataRow;
            var name = columnId as string ?? (columnId is TreeListColumn ? ((TreeListColumn)columnId).FieldName : null);
            if (row != null && name != null && row.Table.Columns.Contains(name)) return row[name];
            return null;
        }

        public string GetDisplayText(object columnId)
        {
            object v = GetValue(columnId);
            var column = columnId as TreeListColumn ?? (TreeList != null && IndexOf(columnId) >= 0 && IndexOf(columnId) < TreeList.Columns.Count ? TreeList.Columns[IndexOf(columnId)] : null);
            if (TreeList != null && column != null) v = TreeList.DisplayValue(this, column, v);
            return v == null || v == DBNull.Value ? string.Empty : (column != null ? column.Format.GetDisplayText(v) : v.ToString());
        }

        public void SetValue(object columnId, object value)
        {
            int i = IndexOf(columnId);
            if (i < 0) return;
            var column = TreeList != null && i < TreeList.Columns.Count ? TreeList.Columns[i] : null;
            if (TreeList != null && column != null) TreeList.RaiseCellValueChanging(this, column, value);
            while (values.Count <= i) values.Add(null);
            if (Equals(values[i], value)) return;
            values[i] = value;
            RefreshText();
            if (TreeList != null && column != null) TreeList.RaiseCellValueChanged(this, column, value);
        }

        internal void SetValues(object nodeData)
        {
            values.Clear();
            var array = nodeData as object[];
            var row = nodeData as DataRow;
            if (array != null) values.AddRange(array);
            else if (row != null && TreeList != null) values.AddRange(TreeList.Columns.Select(c => row.Table.Columns.Contains(c.FieldName) ? row[c.FieldName] : null));
            else if (nodeData != null) values.Add(nodeData);
            RefreshText();
        }

        /// <summary>Shows the values of the visible columns (the first column's if none is visible).</summary>
        internal void RefreshText()
        {
            if (TreeList == null) { Text = string.Join("  ", values.Select(v => Convert.ToString(v))); return; }
            var visible = TreeList.Columns.VisibleColumns;
            if (visible.Count == 0)
                Text = values.Count > 0 ? GetDisplayText(0) : string.Empty;
            else
                Text = string.Join("  ", visible.Select(c => GetDisplayText(c)).Where(t => t.Length > 0));
        }

        public void ExpandAll() { base.ExpandAll(); }

    }

    /// <summary>The child nodes of a tree list or of a node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode parent;
        private readonly TreeNodeCollection inner;

        internal TreeListNodes(TreeList treeList, TreeListNode parent, TreeNodeCollection inner)
        {
            this.treeList = treeList;
            this.parent = parent;
            this.inner = inner;
        }

        public int Count { get { return inner.OfType<TreeListNode>().Count(); } }
        public TreeListNode this[int index] { get { return inner.OfType<TreeListNode>().ElementAt(index); } }
        public TreeList TreeList { get { return treeList; } }
        public TreeListNode ParentNode { get { return parent; } }
        public TreeListNode FirstNode { get { return inner.OfType<TreeListNode>().FirstOrDefault(); } }
        public TreeListNode LastNode { get { return inner.OfType<TreeListNode>().LastOrDefault(); } }

        internal void AddNode(TreeListNode node)
        {
            if (parent != null) parent.RemovePlaceholder();
            inner.Add(node);
            if (treeList != null) treeList.RaiseNodeChanged(node, NodeChangeTypeEnum.Add);
        }

        public TreeListNode Add(object nodeData)
        {
            return treeList.AppendNode(nodeData, parent);
        }

        public TreeListNode Add(object[] nodeData) { return treeList.AppendNode(nodeData, parent); }

        public void Remove(TreeListNode node)
        {
            inner.Remove(node);
            if (treeList != null) treeList.RaiseNodeChanged(node, NodeChangeTypeEnum.Remove);
        }

        public void RemoveAt(int index) { Remove(this[index]); }
        public void Clear() { inner.Clear(); }
        public int IndexOf(TreeListNode node) { return inner.OfType<TreeListNode>().ToList().IndexOf(node); }
        public bool Contains(TreeListNode node) { return inner.Contains(node); }
        public TreeListNode[] ToArray() { return inner.OfType<TreeListNode>().ToArray(); }

        public IEnumerator<TreeListNode> GetEnumerator() { return inner.OfType<TreeListNode>().ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
