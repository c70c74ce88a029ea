using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The list of the explorer, the home page and the search: shows the objects of a node (as
    /// cJTGetDataLists finds them) or a given data set, with the columns of the listledetekster
    /// rows of listtype 'LIST' and the list's name (all the table's columns when none are set
    /// up). A changed selection raises jtlistgridupdated (ListSelectionChanged, with the first
    /// selected row as node); a double click raises jtlistgridperformevent (Get) and opens the
    /// row's object. A list in mode EDIT (an edited list, as cJTGetDataLists gives a
    /// ShowEditList_ event) lets the user change cells, add rows and delete them (Delete); Save
    /// writes them to the table.
    /// </summary>
    public class cJTListGrid : GridControl, IJTHasPopUp
    {
        /// <summary>
        /// Menu events the list's owner carries out itself (tree search, shortcuts, the user's
        /// queries, the explorer's NS 3459 export); all others are run on the selected objects.
        /// </summary>
        private static readonly string[] OwnerEvents = { "FindTreeNode", "ShowAsShortcut", "RemoveFromShortcut", "EditQuery", "ExportToNS3459" };

        /// <summary>The list and table shown last in any list, for the "last query" dialog.</summary>
        public static string LastShownListType;
        public static string LastShownTableName;

        protected cDBConn activeconn;
        private cJTGridView grid_view;
        private DataSet ds_list;
        private string s_tablename;
        private string s_listtype;
        private cNodeType shown_node;

        public event EventHandler jthyperlinkclicked;
        public event EventHandler jtlistgridperformevent;
        public event EventHandler jtlistgridupdated;

        /// <summary>The arguments of the last PopulateList, to show the same list again.</summary>
        public class PopulateArgs
        {
            public string S_type;
            public DataSet Ds;
            public string S_listtable;
            public bool B_edit;
        }

        public cJTListGrid(cDBConn conn)
        {
            activeconn = conn;
            grid_view = new cJTGridView();
            this.MainView = grid_view;
            grid_view.OptionsBehavior.Editable = false;
            grid_view.OptionsSelection.MultiSelect = true;
            this.MultiSelect = true;
            grid_view.FocusedRowChanged += new FocusedRowChangedEventHandler(grid_view_FocusedRowChanged);
            grid_view.DoubleClick += new EventHandler(grid_view_DoubleClick);
            mnu_popup = new cJTPopupMenu("listview", this);
            this.ContextMenuStrip = mnu_popup;
            mnu_popup.Opening += new System.ComponentModel.CancelEventHandler(mnu_popup_Opening);
        }

        private cJTPopupMenu mnu_popup;

        #region Properties
        public PopulateArgs LastPop { get; private set; }
        public string ParentFormType { get; set; }
        /// <summary>A list inside a detail panel shows no group panel.</summary>
        public bool ShownInDetPanel
        {
            get { return b_indetpanel; }
            set { b_indetpanel = value; grid_view.OptionsView.ShowGroupPanel = !value; }
        }

        private bool b_indetpanel;
        public ArrayList SearchParams { get; set; }
        public string SearchType { get; set; }
        /// <summary>Milliseconds the last fetch took.</summary>
        public long TimeMessage { get; private set; }

        public new cJTGridView MainView
        {
            get { return (cJTGridView)base.MainView; }
            set { base.MainView = value; }
        }

        public int RowsCount
        {
            get { return ds_list != null && s_tablename != null && ds_list.Tables.Contains(s_tablename) ? ds_list.Tables[s_tablename].Rows.Count : 0; }
        }

        public int SelectedRowsCount
        {
            get { return SelectedRowNodes.Count; }
        }

        /// <summary>The focused row as a node; null when the list is empty.</summary>
        public cNodeType CurrentNewNode
        {
            get { return RowNode(grid_view.FocusedRowHandle); }
        }

        public cNodeType FirstSelectedRowNode
        {
            get
            {
                ArrayList nodes = SelectedRowNodes;
                return nodes.Count > 0 ? (cNodeType)nodes[0] : null;
            }
        }

        /// <summary>The selected rows as nodes (the focused row when none is selected).</summary>
        public ArrayList SelectedRowNodes
        {
            get
            {
                ArrayList nodes = new ArrayList();
                int[] rows = grid_view.GetSelectedRows();
                if (rows.Length == 0 && grid_view.FocusedRowHandle >= 0)
                {
                    rows = new int[] { grid_view.FocusedRowHandle };
                }
                foreach (int i_row in rows.OrderBy(r => r))
                {
                    cNodeType node = RowNode(i_row);
                    if (node != null)
                    {
                        nodes.Add(node);
                    }
                }
                return nodes;
            }
        }
        #endregion

        /// <summary>
        /// One node a row while the list shows it: the node the list hands on with an event is the
        /// one CurrentNewNode gives, which the explorer compares it with.
        /// </summary>
        private System.Collections.Generic.Dictionary<DataRow, cNodeType> row_nodes = new System.Collections.Generic.Dictionary<DataRow, cNodeType>();

        private cNodeType RowNode(int i_handle)
        {
            DataRow dr = i_handle >= 0 ? grid_view.GetDataRow(i_handle) : null;
            if (dr == null)
            {
                return null;
            }
            cNodeType node;
            if (row_nodes.TryGetValue(dr, out node))
            {
                return node;
            }
            node = new cNodeType(activeconn, dr, dr.Table.TableName);
            if (String.IsNullOrEmpty(node.ObjectCategory))
            {
                node.ObjectCategory = s_listtype;
            }
            row_nodes[dr] = node;
            return node;
        }

        #region Populate
        public void PopulateList(string s_type, DataSet ds)
        {
            PopulateList(s_type, ds, null, false, null, false);
        }

        public void PopulateList(string s_type, DataSet ds, string s_listtable, bool b_edit)
        {
            PopulateList(s_type, ds, s_listtable, b_edit, null, false);
        }

        /// <summary>
        /// Shows a table of ds as the list s_type: s_listtable, else the list setup's tabellnavn,
        /// else the first table. b_edit lets the user edit the rows; s_node, when given, is the
        /// category the rows' nodes get; b_search marks the rows as a search result.
        /// </summary>
        public void PopulateList(string s_type, DataSet ds, string s_listtable, bool b_edit, string s_node, bool b_search)
        {
            LastPop = new PopulateArgs { S_type = s_type, Ds = ds, S_listtable = s_listtable, B_edit = b_edit };
            s_listtype = String.IsNullOrEmpty(s_node) ? s_type : s_node;
            ds_list = ds ?? new DataSet();
            row_nodes.Clear();
            this.BeginUpdate();
            try
            {
                grid_view.Columns.Clear();
                string s_cfgtable = "";
                if (activeconn != null && !String.IsNullOrEmpty(s_type))
                {
                    cJTGridSupport support = new cJTGridSupport(this, activeconn, ds_list, s_type);
                    // The list's columns are the listledetekster rows of its list mode (FOLDER, or EDIT for an edited list).
                    support.CreateColumns(grid_view, b_edit ? "EDIT" : "FOLDER", !b_edit);
                    s_cfgtable = support.TableName;
                }
                if (!String.IsNullOrEmpty(s_listtable) && ds_list.Tables.Contains(s_listtable))
                    s_tablename = s_listtable;
                else if (!String.IsNullOrEmpty(s_cfgtable) && ds_list.Tables.Contains(s_cfgtable))
                    s_tablename = s_cfgtable;
                else
                    s_tablename = ds_list.Tables.Count > 0 ? ds_list.Tables[0].TableName : null;
                grid_view.OptionsBehavior.Editable = b_edit;
                grid_view.OptionsView.NewItemRowPosition = b_edit ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
                cJTGridSupport.RestoreLayout(grid_view, "LIST_" + s_type);
                this.DataSource = s_tablename == null ? null : ds_list.Tables[s_tablename];
            }
            finally
            {
                this.EndUpdate();
            }
            if (grid_view.FocusedRowHandle < 0 && grid_view.RowCount > 0)
            {
                grid_view.FocusedRowHandle = 0;
            }
            LastShownListType = s_type;
            LastShownTableName = s_tablename;
            RaiseUpdated();
        }

        /// <summary>
        /// Shows the objects of a node as cJTGetDataLists finds them. b_clear drops the rows
        /// shown before; b_edit, or the list's mode EDIT, lets the user edit the rows.
        /// </summary>
        public void UpdateFromNode(cNodeType jtnode, bool b_clear, bool b_edit)
        {
            if (jtnode == null)
            {
                return;
            }
            if (!b_clear && shown_node == jtnode)
            {
                return;
            }
            Stopwatch watch = Stopwatch.StartNew();
            cJTGetDataLists getlists = new cJTGetDataLists();
            getlists.FromGrid = true;
            DataSet ds = getlists.ChilddataForList(jtnode);
            watch.Stop();
            TimeMessage = watch.ElapsedMilliseconds;
            if (!String.IsNullOrEmpty(getlists.ErrorMessage))
            {
                throw new cDBException(getlists.ErrorMessage);
            }
            shown_node = jtnode;
            PopulateList(getlists.ListListType, ds, getlists.ListTableName, b_edit || getlists.ListMode == "EDIT", null, false);
        }

        public void UpdateFromNode(cNodeType jtnode)
        {
            UpdateFromNode(jtnode, true, false);
        }

        /// <summary>The work orders of a kind (s_mytasktype, a list category) for the user.</summary>
        public void GetWorkOrders(string s_mytasktype)
        {
            cNodeType node = new cNodeType();
            node.NodeCode = cStartData.JTUser;
            node.ObjectCategory = s_mytasktype;
            node.NodeType = "OBJFOLDERS";
            node.NodeEvent = "ShowList_" + s_mytasktype;
            UpdateFromNode(node, true, false);
        }

        /// <summary>Reads the row of a changed object again from the database.</summary>
        public void UpdateOneRow(cNodeType jtnode)
        {
            if (jtnode == null || s_tablename == null || !ds_list.Tables.Contains(s_tablename))
            {
                return;
            }
            DataTable dt = ds_list.Tables[s_tablename];
            if (!dt.Columns.Contains("objectid"))
            {
                return;
            }
            DataRow dr = dt.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && r["objectid"].ToString() == jtnode.NodeCode);
            if (dr == null)
            {
                return;
            }
            DataSet ds = new DataSet();
            activeconn.NewSelectCommand("select * from " + s_tablename + " where objectid = ?");
            activeconn.NewParameterValue("Select", "objectid", "varchar2", 50, jtnode.NodeCode);
            string s_ret = activeconn.GetDataSetForSelectCommand(ref ds, s_tablename);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            if (ds.Tables[s_tablename].Rows.Count > 0)
            {
                DataRow dr_new = ds.Tables[s_tablename].Rows[0];
                foreach (DataColumn col in dt.Columns)
                {
                    if (dr_new.Table.Columns.Contains(col.ColumnName) && !col.ReadOnly)
                    {
                        dr[col] = dr_new[col.ColumnName];
                    }
                }
                dr.AcceptChanges();
                row_nodes.Remove(dr);
            }
        }
        #endregion

        /// <summary>Shows the list as a plain list ("List") or grouped ("Group").</summary>
        public void SetViewType(string s_view)
        {
            grid_view.OptionsView.ShowGroupPanel = s_view != "List";
        }

        private void mnu_popup_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnu_popup.UpdatePUMenu(activeconn, CurrentNewNode, !grid_view.OptionsBehavior.Editable, s_listtype);
        }

        /// <summary>
        /// A menu event: jtlistgridperformevent tells the owner first (so it can save its open
        /// form); then the event runs on the selected objects, unless the owner carries it out
        /// itself (OwnerEvents, and every event of the list of the user's queries).
        /// </summary>
        void IJTHasPopUp.ViewJTItem(string s_event)
        {
            if (jtlistgridperformevent != null)
            {
                cJTEventArgs args = new cJTEventArgs(s_event, CurrentNewNode);
                args.EventObjects = SelectedRowNodes;
                jtlistgridperformevent(this, args);
            }
            if (Array.IndexOf(OwnerEvents, s_event) == -1 && s_listtype != "BRUKERSPORRINGER")
            {
                ViewJTItem(s_event);
            }
        }

        /// <summary>
        /// Runs an event (Get, Print_...) for the selected objects. In an edited list Delete
        /// deletes the selected rows from the list; Save deletes them from the table.
        /// </summary>
        public void ViewJTItem(string s_event)
        {
            if (s_event == "Delete" && grid_view.OptionsBehavior.Editable)
            {
                grid_view.DeleteSelectedRows();
                return;
            }
            ArrayList nodes = SelectedRowNodes;
            if (nodes.Count > 0)
            {
                cJTEvent jte = new cJTEvent();
                // A status event (JobEvent_Execute ...) changed the rows, or its window ("Utfør og
                // rediger" ..., shown as a dialog) saved them: they are read again.
                string s_ret = jte.PerformEvent(s_event, nodes) ?? "";
                if (s_ret.IndexOf("NodeUpdated") > -1 || (s_event.StartsWith("JobEvent_") && s_ret.StartsWith("CallForm")))
                {
                    foreach (cNodeType node in nodes)
                    {
                        UpdateOneRow(node);
                    }
                }
            }
        }

        #region Save
        private bool HasChanges()
        {
            DataTable dt = s_tablename != null && ds_list != null && ds_list.Tables.Contains(s_tablename) ? ds_list.Tables[s_tablename] : null;
            grid_view.CloseEditor();
            grid_view.UpdateCurrentRow();
            return dt != null && dt.GetChanges() != null;
        }

        /// <summary>
        /// Asks whether changed rows are to be saved: "Save", "Reset" (changes dropped),
        /// "Cancel", or "NoChanges".
        /// </summary>
        public string SaveChanges()
        {
            if (!HasChanges())
            {
                return "NoChanges";
            }
            DialogResult res = MessageBox.Show(cJTApplicationText.GetUserMessage("SaveChanges"), "",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                return "Save";
            }
            if (res == DialogResult.No)
            {
                ds_list.Tables[s_tablename].RejectChanges();
                return "Reset";
            }
            return "Cancel";
        }

        /// <summary>
        /// Writes the changed, added and deleted rows, in one transaction, to the table of the
        /// object class whose data set table the list shows (objektklassedefinisjon: db_tabellnavn,
        /// key pk_felt). A row missing a mandatory column stops the save with the message naming
        /// it; a new row without its numeric key gets the next object id, as a new object does.
        /// False when nothing was changed.
        /// </summary>
        public bool Save()
        {
            if (!HasChanges())
            {
                return false;
            }
            DataTable dt = ds_list.Tables[s_tablename];
            string s_ret = cJTGridSupport.CheckMandatory(activeconn, grid_view, dt);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            DataTable dt_def = cDBQuery.Select(activeconn, "select db_tabellnavn, pk_felt from objektklassedefinisjon where ds_tabellnavn = ? and db_tabellnavn is not null", s_tablename);
            string s_dbtable = dt_def.Rows.Count > 0 ? dt_def.Rows[0]["db_tabellnavn"].ToString() : s_tablename;
            string s_key = dt_def.Rows.Count > 0 ? dt_def.Rows[0]["pk_felt"].ToString() : "";
            if (s_key.Length == 0)
            {
                s_key = dt.Columns[0].ColumnName;
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState == DataRowState.Added && dt.Columns.Contains(s_key) && dt.Columns[s_key].DataType != typeof(string) && dr[s_key] == DBNull.Value)
                {
                    dr[s_key] = cDBQuery.NextObjectId(activeconn);
                }
            }
            activeconn.BeginTransaction();
            s_ret = cDBQuery.SaveTable(activeconn, dt, s_dbtable, s_key);
            if (s_ret != "OK")
            {
                activeconn.Rollback();
                throw new cDBException(s_ret);
            }
            activeconn.Commit();
            return true;
        }

        /// <summary>Keeps the layout of the list's columns (under s_file, or the list's name); PopulateList gives it back.</summary>
        public void SaveLayout(string s_file)
        {
            if (String.IsNullOrEmpty(s_file) && String.IsNullOrEmpty(s_listtype))
            {
                return;
            }
            cJTGridSupport.SaveLayout(grid_view, String.IsNullOrEmpty(s_file) ? "LIST_" + s_listtype : s_file);
        }
        #endregion

        #region Events
        /// <summary>
        /// Tells the owner of the new selection (ListSelectionChanged with the first selected
        /// object), or only of the count for the status bar when nothing is selected.
        /// </summary>
        private void RaiseUpdated()
        {
            if (jtlistgridupdated == null)
            {
                return;
            }
            cNodeType node = FirstSelectedRowNode;
            cJTEventArgs args = node != null ? new cJTEventArgs("ListSelectionChanged", node) : new cJTEventArgs("ListSelectedUpdateStatusBar", (cNodeType)null);
            args.EventParameter3 = SelectedRowsCount + " / " + RowsCount;
            jtlistgridupdated(this, args);
        }

        protected virtual void grid_view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RaiseUpdated();
        }

        private void grid_view_DoubleClick(object sender, EventArgs e)
        {
            if (CurrentNewNode != null)
            {
                ((IJTHasPopUp)this).ViewJTItem("Get");
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && jthyperlinkclicked != null)
            {
                GridColumn col = grid_view.Columns.FirstOrDefault(c => c.FieldName == this.Columns[e.ColumnIndex].DataPropertyName);
                cControl ctl = col == null ? null : col.Tag as cControl;
                if (ctl != null && ctl.FieldType.StartsWith("HYPERLINK"))
                {
                    jthyperlinkclicked(this, cJTDetailGridControl.HyperLinkArgs(ctl, this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, RowNode(e.RowIndex)));
                }
            }
        }
        #endregion
    }
}
