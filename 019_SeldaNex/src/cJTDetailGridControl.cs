using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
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
    /// Grid of an object's detail rows (a DETAIL field of a detail panel, or a grid of a
    /// dialog), with a tool bar above it in the host control. The columns come from the
    /// listledetekster rows with listtype 'DETAIL' and the list's name. The grid shows the table
    /// of the data set named by the list (or by the setup's tabellnavn); given an object id
    /// and no such table, it reads the rows with the setup's listsql, {objectid} or
    /// p_objectid_p standing for the object. The bar holds NewRel, Delete and the list's
    /// jtmenyelementer buttons; a button raises jttoolbarclicked with a cJTEventArgs whose
    /// EventType is the button's tag, and while HandleToolbarEvent is set the grid carries the
    /// event out (see PerformToolbarEvent). A double click runs Get for the focused row unless
    /// RemoveDoubleClickEvent took that away.
    /// </summary>
    public class cJTDetailGridControl : cJTGridControl
    {
        private const string ListMode = "DETAIL";

        protected cDBConn activeconn;
        private DataSet ds_data;
        private string s_listtype;
        private string s_tablename;
        private string s_objectid;
        private string s_category;
        private string s_variant;
        private bool b_readonly;
        private bool b_readfromdb;
        private string s_listsql;
        private cJTDevExToolStrip tool_strip;
        private readonly List<BarItem> l_toolitems = new List<BarItem>();
        private cJTGridView grid_view;
        private DevExpress.XtraGrid.Views.Card.CardView card_view;
        private cJTGridSupport grid_support;
        private int i_lastdsindex = -1;
        private bool b_dblclick = true;

        public event EventHandler jttoolbarclicked;
        public event EventHandler jtaftertoolbarevent;
        public event EventHandler jtafterpopupevent;
        public event EventHandler jtcheckboxchanged;
        public event EventHandler jtcreaterowevent;
        public event EventHandler jtdetaillistviewupdated;
        public event EventHandler jtgridcellvalidating;
        public event EventHandler jtgridcombochanged;
        public event EventHandler jtgridrowchanged;
        public event EventHandler jthyperlinkclicked;

        #region Constructors
        public cJTDetailGridControl(ref DataSet ds, string s_list, ref XtraUserControl host)
            : this(ref ds, s_list, ref host, null, false, false)
        {
        }

        public cJTDetailGridControl(ref DataSet ds, string s_list, ref XtraUserControl host, string s_table, bool b_ro)
            : this(ref ds, s_list, ref host, s_table, b_ro, false)
        {
        }

        /// <summary>
        /// A grid of rows already in ds. s_table names the table when it is neither the list's
        /// name nor the setup's tabellnavn; b_ro makes the grid read-only; b_nostandard leaves
        /// the standard buttons (NewRel, Delete) out of the bar.
        /// </summary>
        public cJTDetailGridControl(ref DataSet ds, string s_list, ref XtraUserControl host, string s_table, bool b_ro, bool b_nostandard)
        {
            Init(cActiveConn.ActiveConn, ds, null, s_list, s_table, b_ro, !b_nostandard && !b_ro, ref host, null);
        }

        public cJTDetailGridControl(cDBConn conn, ref DataSet ds, string s_objid, string s_cat, string s_var, string s_list,
            bool b_ro, int i_width, bool b_nostandard, ref XtraUserControl host)
            : this(conn, ref ds, s_objid, s_cat, s_var, s_list, b_ro, i_width, b_nostandard, ref host, null, null)
        {
        }

        /// <summary>
        /// A grid of an object's detail rows: s_objid the object, s_cat and s_var the panel's
        /// category and variant (handed on to the bar's events), s_list the list (listledetekster DETAIL), i_width the width at
        /// hand. With a master binding, the rows follow the master grid's focused row through
        /// the data set's relation between the two tables.
        /// </summary>
        public cJTDetailGridControl(cDBConn conn, ref DataSet ds, string s_objid, string s_cat, string s_var, string s_list,
            bool b_ro, int i_width, bool b_nostandard, ref XtraUserControl host, BindingSource master, string s_mastercat)
        {
            if (ds == null)
            {
                ds = new DataSet();
            }
            s_category = s_cat;
            s_variant = s_var;
            Init(conn, ds, s_objid, s_list, null, b_ro, !b_nostandard && !b_ro, ref host, master);
            if (i_width > 0 && host.Width < i_width)
            {
                host.Width = i_width;
            }
        }
        #endregion

        private void Init(cDBConn conn, DataSet ds, string s_objid, string s_list,
            string s_table, bool b_ro, bool b_standard, ref XtraUserControl host, BindingSource master)
        {
            activeconn = conn;
            ds_data = ds;
            s_listtype = s_list;
            s_objectid = s_objid;
            b_readonly = b_ro;
            HandleToolbarEvent = true;

            grid_view = new cJTGridView();
            base.MainView = grid_view;
            grid_support = new cJTGridSupport(this, activeconn, ds_data, s_listtype);
            if (activeconn != null)
            {
                grid_support.CreateColumns(grid_view, ListMode, b_ro);
                // The select as the lists use it: the setup's listsql, or one built from the
                // columns of the setup's table, keyed on the first column.
                string s_list_in = s_listtype, s_objtab, s_acc;
                cJTGetDataLists.GetListConfigData(activeconn, ListMode, ref s_list_in, out s_listsql, out s_objtab, out s_acc, null, "ShowList");
            }
            s_tablename = ChooseTable(s_table);
            if (s_objid != null && !String.IsNullOrEmpty(s_listsql) && !ds_data.Tables.Contains(s_tablename))
            {
                b_readfromdb = true;
                ReadRows();
            }
            if (!ds_data.Tables.Contains(s_tablename))
            {
                ds_data.Tables.Add(s_tablename);
            }

            DataRelation rel = null;
            if (master != null)
            {
                rel = ds_data.Relations.Cast<DataRelation>().FirstOrDefault(r => String.Equals(r.ChildTable.TableName, s_tablename, StringComparison.OrdinalIgnoreCase));
            }
            GridBindingSource = rel != null ? new BindingSource(master, rel.RelationName) : new BindingSource(ds_data, s_tablename);
            this.DataSource = GridBindingSource;
            grid_view.OptionsBehavior.Editable = !b_ro;
            grid_view.FocusedRowChanged += new FocusedRowChangedEventHandler(grid_view_FocusedRowChanged);
            grid_view.CellValueChanged += new CellValueChangedEventHandler(grid_view_CellValueChanged);
            grid_view.DoubleClick += new EventHandler(grid_view_DoubleClick);
            grid_view.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(grid_view_ValidatingEditor);
            tool_strip = new cJTDevExToolStrip(activeconn, "MANUAL");
            tool_strip.Dock = DockStyle.Top;
            tool_strip.ItemClicked += new EventHandler(tool_strip_ItemClicked);
            if (b_standard)
            {
                AddToolbarItem("NewRel", cJTApplicationText.GetUserMessage(activeconn, "MNew"), "NewSmall");
                AddToolbarItem("Delete", cJTApplicationText.GetUserMessage(activeconn, "MDelete"), "DeleteSmall");
                if (activeconn != null)
                {
                    // The list's own buttons: jtmenyelementer rows of the list's category shown
                    // in tool bars, for all users ('%') or this one.
                    DataTable dt_items = cDBQuery.Select(activeconn, "select * from jtmenyelementer where kategori = ? and variant = 'STD' "
                        + "and (menytype = 'TOOLBAR' or menytype = 'POPUPANDTOOLBAR') and brukerid in ('%', ?) order by sortering",
                        s_listtype, cStartData.JTUser ?? "");
                    foreach (DataRow dr in dt_items.Rows)
                    {
                        string s_caption = dt_items.Columns.Contains("ledetekst_" + cStartData.LangSuffix) ? dr["ledetekst_" + cStartData.LangSuffix].ToString() : "";
                        AddToolbarItem(dr["hendelse"].ToString(), s_caption, dr["ikon"].ToString());
                    }
                }
            }
            this.Dock = DockStyle.Fill;
            grid_host = s_objid != null ? host : null;
            host.Controls.Add(this);
            host.Controls.Add(tool_strip);
        }

        /// <summary>
        /// The table shown: the given one, else a table of the data set named as the list, else
        /// the setup's tabellnavn, else the list's name.
        /// </summary>
        private string ChooseTable(string s_table)
        {
            if (!String.IsNullOrEmpty(s_table))
            {
                return s_table;
            }
            if (ds_data.Tables.Contains(s_listtype))
            {
                return s_listtype;
            }
            if (!String.IsNullOrEmpty(grid_support.TableName))
            {
                return grid_support.TableName;
            }
            return s_listtype;
        }

        private void ReadRows()
        {
            string s_sql = s_listsql.Replace("'p_objectid_p'", "?").Replace("p_objectid_p", "?");
            s_sql = System.Text.RegularExpressions.Regex.Replace(s_sql, System.Text.RegularExpressions.Regex.Escape("'{objectid}'"), "?",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s_sql = System.Text.RegularExpressions.Regex.Replace(s_sql, System.Text.RegularExpressions.Regex.Escape("{objectid}"), "?",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            int i_params = s_sql.Count(c => c == '?');
            activeconn.NewSelectCommand(s_sql);
            for (int i = 0; i < i_params; i++)
            {
                activeconn.NewParameterValue("Select", "p" + i, "varchar2", 50, s_objectid);
            }
            if (ds_data.Tables.Contains(s_tablename))
            {
                ds_data.Tables[s_tablename].Clear();
            }
            string s_ret = activeconn.GetDataSetForSelectCommand(ref ds_data, s_tablename);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
        }

        #region Properties
        /// <summary>
        /// The object the grid's rows belong to. Given the object, a grid whose list has a
        /// panel set up (objektledetekster rows of the list's category) gets that panel below
        /// it, bound through GridBindingSource, as GridControlDetPanel.
        /// </summary>
        public cObject DBValObject
        {
            get { return dbval_object; }
            set
            {
                dbval_object = value;
                if (GridControlDetPanel == null && value != null && grid_host != null && activeconn != null
                    && cDBQuery.Text(activeconn, "select count(*) from objektledetekster where kategori = ?", s_listtype) != "0")
                {
                    cObject obj = value;
                    GridControlDetPanel = new cDetPanel(activeconn, b_readonly, "Update", s_listtype, "1", "STD", s_tablename,
                        ref obj, false, s_objectid, "0", "", GridBindingSource, s_listtype);
                    GridControlDetPanel.Dock = DockStyle.Bottom;
                    grid_host.Controls.Add(GridControlDetPanel);
                }
            }
        }

        private cObject dbval_object;
        private XtraUserControl grid_host;

        /// <summary>The type of the form the grid stands in.</summary>
        public string ParentFormType { get; set; }

        /// <summary>The list (listledetekster listnavn) the grid shows.</summary>
        public string ShowedListtype { get { return s_listtype; } }

        /// <summary>The binding the grid's rows go through; detail grids of this grid bind to it.</summary>
        public BindingSource GridBindingSource { get; private set; }

        /// <summary>The detail panel that shows the fields of the focused row, where one is set up.</summary>
        public cDetPanel GridControlDetPanel { get; set; }

        /// <summary>While set, the grid carries out its bar's events itself (see PerformToolbarEvent).</summary>
        public bool HandleToolbarEvent { get; set; }

        public new cJTGridView MainView
        {
            get { return base.MainView as cJTGridView ?? grid_view; }
        }

        public bool ShowGridGroupPanel
        {
            get { return grid_view.OptionsView.ShowGroupPanel; }
            set { grid_view.OptionsView.ShowGroupPanel = value; }
        }

        public bool ShowGridAutoFilterRow
        {
            get { return grid_view.OptionsView.ShowAutoFilterRow; }
            set { grid_view.OptionsView.ShowAutoFilterRow = value; }
        }

        public new bool MultiSelect
        {
            get { return grid_view.OptionsSelection.MultiSelect; }
            set { grid_view.OptionsSelection.MultiSelect = value; base.MultiSelect = value; }
        }

        /// <summary>The index in the table of the focused row; -1 when none is focused.</summary>
        public int FocusedRowDSIndex
        {
            get { return RowDSIndex(grid_view.FocusedRowHandle); }
        }

        /// <summary>The focused row as a node; null when none is focused.</summary>
        public cNodeType FocusedRowNode
        {
            get { return RowNode(grid_view.FocusedRowHandle); }
        }

        /// <summary>The row handle of the first selected row (the focused one if none is selected); -1 if none.</summary>
        public int FirstSelectedRowIndex
        {
            get
            {
                int[] rows = grid_view.GetSelectedRows();
                if (rows.Length > 0)
                {
                    return rows.Min();
                }
                return grid_view.FocusedRowHandle >= 0 ? grid_view.FocusedRowHandle : -1;
            }
        }

        /// <summary>The first selected row as a node; null if none.</summary>
        public cNodeType FirstSelectedRowNode
        {
            get { return RowNode(FirstSelectedRowIndex); }
        }

        /// <summary>The table indexes of the selected rows.</summary>
        public int[] SelectRowsIndexes
        {
            get
            {
                int[] rows = grid_view.GetSelectedRows();
                if (rows.Length == 0 && grid_view.FocusedRowHandle >= 0)
                {
                    rows = new int[] { grid_view.FocusedRowHandle };
                }
                return rows.OrderBy(r => r).Select(r => RowDSIndex(r)).Where(i => i > -1).ToArray();
            }
        }
        #endregion

        private int RowDSIndex(int i_handle)
        {
            DataRow dr = i_handle >= 0 ? grid_view.GetDataRow(i_handle) : null;
            if (dr == null)
            {
                return -1;
            }
            return dr.Table.Rows.IndexOf(dr);
        }

        private cNodeType RowNode(int i_handle)
        {
            DataRow dr = i_handle >= 0 ? grid_view.GetDataRow(i_handle) : null;
            if (dr == null)
            {
                return null;
            }
            cNodeType node = new cNodeType();
            node.NodeRow = dr;
            node.ObjectCategory = s_listtype;
            node.NodeType = s_listtype;
            if (dr.Table.Columns.Contains("objectid"))
            {
                node.NodeCode = dr["objectid"].ToString();
            }
            else if (dr.Table.Columns.Count > 0)
            {
                node.NodeCode = dr[0].ToString();
            }
            return node;
        }

        #region Toolbar
        public BarButtonItem AddToolbarItem(string s_tag, string s_text, string s_image)
        {
            BarButtonItem item = tool_strip.AddToolbarItem(s_tag, s_text, s_image);
            l_toolitems.Add(item);
            return item;
        }

        private IEnumerable<BarItem> ToolbarItems(string s_tag)
        {
            return l_toolitems.Where(item => String.Equals(item.Tag as string, s_tag));
        }

        public void HideToolbarItem(string s_tag)
        {
            foreach (BarItem item in ToolbarItems(s_tag))
            {
                item.Visibility = BarItemVisibility.Never;
            }
        }

        public void EnableToolbarItem(string s_tag, bool b_enabled)
        {
            foreach (BarItem item in ToolbarItems(s_tag))
            {
                item.Enabled = b_enabled;
            }
        }

        /// <summary>Gives the button s_tag a new tag, caption and image, and shows or hides it.</summary>
        public void ChangeToolbarItem(string s_tag, string s_newtag, string s_text, string s_image, bool b_visible)
        {
            foreach (BarItem item in ToolbarItems(s_tag).ToList())
            {
                item.Tag = s_newtag;
                item.Caption = s_text;
                item.Hint = s_text;
                item.Glyph = JTImageRes.cJTImageRes.GetJTImage(s_image);
                item.Visibility = b_visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        private void tool_strip_ItemClicked(object sender, EventArgs e)
        {
            string s_event = ((ItemClickEventArgs)e).Item.Tag as string;
            if (s_event != null)
            {
                PerformToolbarEvent(s_event);
            }
        }

        /// <summary>
        /// Runs a bar button's event: jttoolbarclicked first; then, while HandleToolbarEvent is
        /// set and the grid may be changed, Delete deletes the focused row (NodeDeleted) and any
        /// other event is carried out by cJTEvent for the grid's object, table and list (NewRel
        /// adds a row through CreateNewRow). Its result (NewRowAdded, NodeAdded ...) is handed
        /// on by jtaftertoolbarevent; a new row also raises jtcreaterowevent.
        /// </summary>
        public void PerformToolbarEvent(string s_event)
        {
            try
            {
                if (jttoolbarclicked != null)
                {
                    jttoolbarclicked(this, new cJTEventArgs(s_event, this, this.GetType().FullName, this.Name));
                }
                if (!HandleToolbarEvent || b_readonly)
                {
                    return;
                }
                PostDataChanges();
                string s_result;
                if (s_event == "Delete")
                {
                    DataRow dr = grid_view.GetFocusedDataRow();
                    if (dr == null)
                    {
                        return;
                    }
                    dr.Delete();
                    s_result = "NodeDeleted";
                }
                else
                {
                    s_result = GridEvent().PerformEvent(s_event);
                }
                if (s_result == "NewRowAdded" || s_result == "NodeAdded")
                {
                    grid_view.MoveLast();
                    if (jtcreaterowevent != null)
                    {
                        jtcreaterowevent(this, new cJTEventArgs(s_result, this, this.GetType().FullName, this.Name));
                    }
                }
                if (s_result != null)
                {
                    AfterToolbarEvent(s_result);
                }
            }
            catch (cDBException exc)
            {
                cUserMessage.ShowMessage(exc.JTMessage);
            }
            catch (Exception exc)
            {
                cUserMessage.ExceptionHandling(exc);
            }
        }

        /// <summary>An event handler for the grid's object, table, category, variant and list.</summary>
        private cJTEvent GridEvent()
        {
            if (dbval_object != null)
            {
                cObject obj = dbval_object;
                return new cJTEvent(activeconn, this, ref obj, s_tablename, s_objectid, s_category, s_variant, s_listtype);
            }
            return new cJTEvent(activeconn, this, ref ds_data, s_tablename, s_objectid, s_category, s_variant, s_listtype);
        }

        private void AfterToolbarEvent(string s_event)
        {
            cJTEventArgs args = new cJTEventArgs(s_event, this, this.GetType().FullName, this.Name);
            if (jtaftertoolbarevent != null)
            {
                jtaftertoolbarevent(this, args);
            }
            if (jtafterpopupevent != null)
            {
                jtafterpopupevent(this, args);
            }
        }
        #endregion

        #region Grid events
        private void grid_view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            int i_new = FocusedRowDSIndex;
            cJTEventArgs args = new cJTEventArgs("RowChanged", this, this.GetType().FullName, this.Name);
            args.EventParameter = i_new.ToString();
            args.EventParameter2 = i_lastdsindex.ToString();
            args.EventNode = FocusedRowNode;
            i_lastdsindex = i_new;
            if (jtgridrowchanged != null)
            {
                jtgridrowchanged(this, args);
            }
        }

        /// <summary>
        /// A changed cell: a check box column raises jtcheckboxchanged (sender a check edit
        /// holding the new value), a lookup column jtgridcombochanged (EventNode the chosen
        /// list row).
        /// </summary>
        private void grid_view_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            RepositoryItem edit = e.Column == null ? null : e.Column.ColumnEdit;
            RepositoryItemCheckEdit rep_check = edit as RepositoryItemCheckEdit;
            if (rep_check != null && jtcheckboxchanged != null)
            {
                CheckEdit chk = new CheckEdit();
                chk.Properties.ValueChecked = rep_check.ValueChecked;
                chk.Properties.ValueUnchecked = rep_check.ValueUnchecked;
                chk.EditValue = e.Value;
                jtcheckboxchanged(chk, e);
            }
            cJTRepositoryItemLookUpEditor rep_lookup = edit as cJTRepositoryItemLookUpEditor;
            if (rep_lookup != null && jtgridcombochanged != null)
            {
                cJTEventArgs args = new cJTEventArgs("ComboChanged", e.Value, e.Column.FieldName);
                DataRowView drv = rep_lookup.GetDataSourceRowByKeyValue(e.Value) as DataRowView;
                if (drv != null)
                {
                    cNodeType node = new cNodeType();
                    node.NodeRow = drv.Row;
                    node.NodeCode = drv.Row[0].ToString();
                    args.EventNode = node;
                }
                jtgridcombochanged(this, args);
            }
        }

        /// <summary>An edited cell is checked by jtgridcellvalidating, which may refuse the value.</summary>
        private void grid_view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (jtgridcellvalidating != null)
            {
                jtgridcellvalidating(this, e);
            }
        }

        /// <summary>
        /// The arguments of a click on a HYPERLINK cell: event type "HyperLinkClick_" and the
        /// column's list type (its field name when it has none), EventParameter the cell's value,
        /// EventParameter2 the field name, EventNode the row.
        /// </summary>
        internal static cJTEventArgs HyperLinkArgs(cControl ctl, object o_value, cNodeType node)
        {
            string s_link = String.IsNullOrEmpty(ctl.ControlLOVType) ? ctl.FieldName : ctl.ControlLOVType;
            cJTEventArgs args = new cJTEventArgs("HyperLinkClick_" + s_link, o_value == null ? "" : o_value.ToString());
            args.EventParameter2 = ctl.FieldName;
            args.EventNode = node;
            return args;
        }

        /// <summary>A click on a hyperlink cell raises jthyperlinkclicked.</summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || jthyperlinkclicked == null)
            {
                return;
            }
            GridColumn col = grid_view.Columns.FirstOrDefault(c => c.FieldName == this.Columns[e.ColumnIndex].DataPropertyName);
            cControl ctl = col == null ? null : col.Tag as cControl;
            if (ctl != null && ctl.FieldType.StartsWith("HYPERLINK"))
            {
                jthyperlinkclicked(this, HyperLinkArgs(ctl, this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, RowNode(e.RowIndex)));
            }
        }

        /// <summary>A double click runs Get for the focused row, in the grid's context.</summary>
        private void grid_view_DoubleClick(object sender, EventArgs e)
        {
            cNodeType node = FocusedRowNode;
            if (!b_dblclick || node == null)
            {
                return;
            }
            try
            {
                GridEvent().PerformEvent("Get", node);
            }
            catch (cDBException exc)
            {
                cUserMessage.ShowMessage(exc.JTMessage);
            }
        }

        /// <summary>Takes away the grid's own double click (Get for the row).</summary>
        public void RemoveDoubleClickEvent()
        {
            b_dblclick = false;
        }
        #endregion

        #region View
        public void GroupByColumn(string s_field, ColumnGroupInterval interval, ColumnSortOrder sortorder)
        {
            GridColumn col = grid_view.Columns[s_field];
            if (col == null)
            {
                return;
            }
            col.SortOrder = sortorder;
            col.GroupIndex = grid_view.GroupCount;
            grid_view.LayoutChanged();
        }

        /// <summary>Shows the rows as cards instead of lines, or back again.</summary>
        public void ToggleListView()
        {
            if (base.MainView == grid_view)
            {
                if (card_view == null)
                {
                    card_view = new DevExpress.XtraGrid.Views.Card.CardView();
                    foreach (GridColumn col in grid_view.Columns)
                    {
                        GridColumn c = card_view.Columns.AddVisible(col.FieldName, col.Caption);
                        c.Tag = col.Tag;
                        c.ColumnEdit = col.ColumnEdit;
                        c.OptionsColumn.AllowEdit = col.OptionsColumn.AllowEdit;
                    }
                }
                base.MainView = card_view;
            }
            else
            {
                base.MainView = grid_view;
            }
            this.DataSource = GridBindingSource;
            if (jtdetaillistviewupdated != null)
            {
                jtdetaillistviewupdated(this, new cJTEventArgs("ListViewToggled", this, this.GetType().FullName, this.Name));
            }
        }

        public void SetReadOnly()
        {
            grid_view.OptionsBehavior.Editable = false;
            this.ReadOnly = true;
            EnableToolbarItem("NewRel", false);
            EnableToolbarItem("Delete", false);
        }

        public void SetReadWrite()
        {
            if (b_readonly)
            {
                return;
            }
            grid_view.OptionsBehavior.Editable = true;
            this.ReadOnly = false;
            EnableToolbarItem("NewRel", true);
            EnableToolbarItem("Delete", true);
        }

        /// <summary>Keeps the order, widths, sorting and grouping of the columns for the list.</summary>
        public void SaveLayout()
        {
            cJTGridSupport.SaveLayout(grid_view, ListMode + "_" + s_listtype);
        }

        /// <summary>Gives the columns the layout SaveLayout kept for the list.</summary>
        public void RestoreLayout()
        {
            cJTGridSupport.RestoreLayout(grid_view, ListMode + "_" + s_listtype);
        }
        #endregion

        #region Data
        /// <summary>Ends the edit in progress, so the last changed cell is in the table.</summary>
        public void PostDataChanges()
        {
            grid_view.CloseEditor();
            grid_view.UpdateCurrentRow();
            if (GridBindingSource != null)
            {
                GridBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Shows the rows of another object: a grid that reads its own rows reads them again;
        /// one on the object's data set binds to its table again.
        /// </summary>
        public void UpdateData(string s_objid)
        {
            s_objectid = s_objid;
            if (b_readfromdb && activeconn != null)
            {
                ReadRows();
            }
            if (GridBindingSource != null && GridBindingSource.DataSource == ds_data)
            {
                GridBindingSource.DataMember = s_tablename;
            }
            this.RefreshDataSource();
        }

        /// <summary>
        /// Checks that every row has the columns set up as mandatory (obligatorisk = 'J');
        /// returns "OK" or the message naming the first missing column.
        /// </summary>
        public string Validate(string s_event)
        {
            PostDataChanges();
            if (!ds_data.Tables.Contains(s_tablename))
            {
                return "OK";
            }
            return cJTGridSupport.CheckMandatory(activeconn, grid_view, ds_data.Tables[s_tablename]);
        }
        #endregion
    }
}
