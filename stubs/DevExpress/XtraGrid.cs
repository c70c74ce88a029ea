// Stand-in for DevExpress.XtraGrid (DevExpress WinForms grid) and its views: GridControl is a
// DataGridView that shows the rows of its DataSource; its MainView (a GridView, LayoutView,
// CardView or BandedGridView) holds the columns and reports the focused row, with row handles
// that are the DataGridView's row indexes. Column editors (RepositoryItems) give the text shown,
// lookups become combo box columns, check edits check box columns and button edits buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    /// <summary>The grid: a DataGridView that shows the rows of DataSource through its MainView.</summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private BaseView mainView;
        private object dataSource;
        private int updateDepth;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            ViewCollection = new ViewCollection();
            RepositoryItems = new RepositoryItemCollection();
            LevelTree = new GridLevelNode();
            DataError += (s, e) => e.ThrowException = false;
        }

        public ViewCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public GridLevelNode LevelTree { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool UseEmbeddedNavigator { get; set; }
        public object MenuManager { get; set; }

        /// <summary>A record navigator over the grid's rows.</summary>
        public BindingNavigator EmbeddedNavigator
        {
            get { return navigator ?? (navigator = new BindingNavigator(true)); }
        }

        private BindingNavigator navigator;

        public event EventHandler Load;
        public event KeyEventHandler ProcessGridKey;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Load != null) Load(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ProcessGridKey != null) ProcessGridKey(this, e);
            if (!e.Handled) base.OnKeyDown(e);
        }
        public DefaultBoolean ShowOnlyPredefinedDetails { get; set; }
        public PersistentRepository ExternalRepository { get; set; }

        /// <summary>The view that shows the rows.</summary>
        public BaseView MainView
        {
            get
            {
                if (mainView == null) MainView = new GridView();
                return mainView;
            }
            set
            {
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    value.Attach(this);
                    RebuildColumns();
                }
            }
        }

        public BaseView DefaultView { get { return MainView; } }
        public BaseView FocusedView { get { return MainView; } set { } }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BindData();
            }
        }

        public new string DataMember
        {
            get { return base.DataMember; }
            set { base.DataMember = value; }
        }

        private void BindData()
        {
            if (updateDepth > 0) return;
            var view = MainView as ColumnView;
            if (view != null && view.Columns.Count == 0 && dataSource != null)
                view.PopulateColumns(dataSource);
            RebuildColumns();
            if (view != null) view.ForgetFocus();
            base.DataSource = dataSource;
            if (view != null) view.OnDataBound();
        }

        /// <summary>Makes the DataGridView's columns those of the view.</summary>
        internal void RebuildColumns()
        {
            var view = mainView as ColumnView;
            if (view == null || updateDepth > 0) return;
            Columns.Clear();
            foreach (GridColumn c in view.Columns.Where(c => c.Visible || c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
                Columns.Add(c.CreateGridViewColumn(view));
            view.ApplyOptions();
        }

        public void RefreshDataSource()
        {
            var view = MainView as ColumnView;
            object ds = dataSource;
            if (view != null) view.ForgetFocus();
            base.DataSource = null;
            base.DataSource = ds;
            if (view != null) view.OnDataBound();
        }

        public void BeginUpdate() { updateDepth++; }
        public void EndUpdate()
        {
            if (updateDepth > 0) updateDepth--;
            if (updateDepth == 0) BindData();
        }

        public void ForceInitialize() { BindData(); }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>Writes the rows shown as tab-separated text that Excel opens.</summary>
        public void ExportToXls(string filePath)
        {
            ExportText(filePath, "\t");
        }

        public void ExportToXlsx(string filePath) { ExportToXls(filePath); }
        public void ExportToXls(string filePath, object options) { ExportToXls(filePath); }
        public void ExportToXlsx(string filePath, object options) { ExportToXls(filePath); }
        public void ExportToCsv(string filePath) { ExportText(filePath, ";"); }
        public void ExportToText(string filePath) { ExportText(filePath, "\t"); }

        private void ExportText(string filePath, string separator)
        {
            var sb = new StringBuilder();
            var cols = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            sb.AppendLine(string.Join(separator, cols.Select(c => c.HeaderText)));
            foreach (DataGridViewRow row in Rows)
            {
                if (row.IsNewRow) continue;
                sb.AppendLine(string.Join(separator, cols.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue))));
            }
            File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Prints the rows shown (a plain text page).</summary>
        public void Print()
        {
            using (var doc = CreatePrintDocument()) doc.Print();
        }

        public void ShowPrintPreview()
        {
            using (var doc = CreatePrintDocument())
            using (var dlg = new PrintPreviewDialog { Document = doc })
                dlg.ShowDialog();
        }

        public void ShowRibbonPrintPreview() { ShowPrintPreview(); }

        private System.Drawing.Printing.PrintDocument CreatePrintDocument()
        {
            var doc = new System.Drawing.Printing.PrintDocument();
            int next = 0;
            doc.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                var cols = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                if (next == 0)
                {
                    e.Graphics.DrawString(string.Join("  ", cols.Select(c => c.HeaderText)), Font, Brushes.Black, e.MarginBounds.Left, y);
                    y += Font.GetHeight(e.Graphics) * 1.5f;
                }
                while (next < Rows.Count && y < e.MarginBounds.Bottom)
                {
                    var row = Rows[next++];
                    e.Graphics.DrawString(string.Join("  ", cols.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue))), Font, Brushes.Black, e.MarginBounds.Left, y);
                    y += Font.GetHeight(e.Graphics);
                }
                e.HasMorePages = next < Rows.Count;
            };
            return doc;
        }
    }

    public class ViewCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }

    /// <summary>Detail levels (master-detail); kept, not shown.</summary>
    public class GridLevelNode
    {
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
    }

    /// <summary>A summary shown under a group of rows.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }

        /// <summary>The summary of the field over the rows given.</summary>
        public object Calculate(IEnumerable<object> values)
        {
            var list = values.Where(v => v != null && v != DBNull.Value).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: return list.Count;
                case SummaryItemType.Sum: return list.Sum(v => Convert.ToDecimal(v));
                case SummaryItemType.Average: return list.Count == 0 ? 0m : list.Average(v => Convert.ToDecimal(v));
                case SummaryItemType.Min: return list.Count == 0 ? null : list.Min();
                case SummaryItemType.Max: return list.Count == 0 ? null : list.Max();
                default: return null;
            }
        }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType) { SummaryType = summaryType; }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            var item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
            Add(item);
            return item;
        }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
        public GridColumnSummaryItem Add(SummaryItemType summaryType) { var i = new GridColumnSummaryItem(summaryType); Add(i); return i; }
        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat) { var i = new GridColumnSummaryItem(summaryType, fieldName, displayFormat); Add(i); return i; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public bool TabStop { get; set; } = true;
        public DefaultBoolean AllowIncrementalSearch { get; set; }
        public DefaultBoolean Printable { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    /// <summary>A column of a view: the field it shows and how.</summary>
    public class GridColumn : Component
    {
        private int visibleIndex = -1;
        private bool visible;
        private string caption;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            Summary = new GridColumnSummaryItemCollection();
        }

        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get { return caption ?? FieldName; } set { caption = value; } }
        public string CustomizationCaption { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public RepositoryItem RealColumnEdit { get { return ColumnEdit ?? new RepositoryItemTextEdit(); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public ColumnGroupInterval GroupInterval { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public FixedStyle Fixed { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridColumnSummaryItemCollection Summary { get; private set; }
        public GridColumnSummaryItem SummaryItem { get { if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem()); return (GridColumnSummaryItem)Summary[0]; } }
        public ColumnView View { get; internal set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int ColumnHandle { get { return AbsoluteIndex; } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Count(c => c.VisibleIndex >= 0);
                if (!value) visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        private void Changed()
        {
            if (View != null) View.ColumnsChanged();
        }

        public void BestFit()
        {
            var grid = View == null ? null : View.GridControl;
            var col = grid == null ? null : grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == this);
            if (col != null) col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }

        public override string ToString() { return Caption; }

        /// <summary>The DataGridView column that shows this one.</summary>
        internal DataGridViewColumn CreateGridViewColumn(ColumnView view)
        {
            DataGridViewColumn col;
            var lookup = ColumnEdit as RepositoryItemLookUpEditBase;
            var check = ColumnEdit as RepositoryItemCheckEdit;
            var button = ColumnEdit as RepositoryItemButtonEdit;
            if (lookup != null && lookup.DataSource != null && !string.IsNullOrEmpty(lookup.ValueMember))
                col = new DataGridViewComboBoxColumn
                {
                    DataSource = lookup.Rows(),
                    ValueMember = lookup.ValueMember,
                    DisplayMember = lookup.DisplayMember.Length > 0 ? lookup.DisplayMember : lookup.ValueMember,
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                    FlatStyle = FlatStyle.Flat
                };
            else if (check != null)
                col = new DataGridViewCheckBoxColumn { TrueValue = check.ValueChecked, FalseValue = check.ValueUnchecked };
            else if (button != null && button.TextEditStyle == TextEditStyles.HideTextEditor && !(button is RepositoryItemPopupBase))
                col = new DataGridViewButtonColumn();
            else
                col = new DataGridViewTextBoxColumn();
            col.Name = string.IsNullOrEmpty(Name) ? FieldName : Name;
            col.HeaderText = Caption;
            col.Tag = this;
            if (UnboundType == UnboundColumnType.Bound) col.DataPropertyName = FieldName;
            if (Width > 0) col.Width = Width;
            if (MinWidth > 0) col.MinimumWidth = MinWidth;
            col.ReadOnly = !OptionsColumn.AllowEdit || OptionsColumn.ReadOnly || (ColumnEdit != null && ColumnEdit.ReadOnly);
            col.Resizable = OptionsColumn.AllowSize && !OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
            col.SortMode = OptionsColumn.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            col.Frozen = Fixed == FixedStyle.Left;
            col.ToolTipText = ToolTip;
            if (AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            if (!AppearanceCell.BackColor.IsEmpty) col.DefaultCellStyle.BackColor = AppearanceCell.BackColor;
            if (!AppearanceCell.ForeColor.IsEmpty) col.DefaultCellStyle.ForeColor = AppearanceCell.ForeColor;
            if (AppearanceCell.Font != null) col.DefaultCellStyle.Font = AppearanceCell.Font;
            return col;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName };
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns) Items.Add(Attach(c));
            view.ColumnsChanged();
        }

        private GridColumn Attach(GridColumn c) { c.View = view; return c; }

        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, Attach(item)); view.ColumnsChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); view.ColumnsChanged(); }
        protected override void ClearItems() { base.ClearItems(); view.ColumnsChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        private readonly ColumnView view;
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public void AddRange(GridColumnSortInfo[] sortInfos) { AddRange(sortInfos, 0); }

        public void AddRange(GridColumnSortInfo[] sortInfos, int groupCount)
        {
            base.AddRange(sortInfos);
            for (int i = 0; i < sortInfos.Length; i++)
            {
                sortInfos[i].Column.SortOrder = sortInfos[i].SortOrder;
                sortInfos[i].Column.SortIndex = i;
                if (i < groupCount) sortInfos[i].Column.GroupIndex = i;
            }
            view.ApplySort();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos) { Clear(); AddRange(sortInfos); }
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos, int groupCount) { Clear(); AddRange(sortInfos, groupCount); }
    }

    public class LayoutViewColumn : GridColumn
    {
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The base of a grid's views.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>The grid this view belongs to; the grid's MainView is the one it shows.</summary>
        public GridControl GridControl
        {
            get { return grid; }
            set { grid = value; }
        }

        private GridControl grid;

        /// <summary>The bound item of a row: a DataRowView or the list's object.</summary>
        public object GetRow(int rowHandle)
        {
            var g = GridControl;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count) return null;
            return g.Rows[rowHandle].DataBoundItem;
        }

        public string ViewCaption { get; set; }
        public bool IsLoading { get; private set; }

        internal virtual void Attach(GridControl grid)
        {
            this.grid = grid;
        }

        public virtual void BeginInit() { IsLoading = true; }
        public virtual void EndInit() { IsLoading = false; if (GridControl != null) GridControl.RebuildColumns(); }
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }
        public void BeginDataUpdate() { }
        public void EndDataUpdate() { if (GridControl != null) GridControl.RefreshDataSource(); }
        public void LayoutChanged() { if (GridControl != null) GridControl.RebuildColumns(); }
        public void Invalidate() { if (GridControl != null) GridControl.Invalidate(); }
        public void Focus() { if (GridControl != null) GridControl.Focus(); }
        public virtual bool UpdateCurrentRow() { return true; }
        public virtual void CloseEditor() { }

        public void ExportToXls(string filePath) { if (GridControl != null) GridControl.ExportToXls(filePath); }
        public void ExportToXlsx(string filePath) { if (GridControl != null) GridControl.ExportToXls(filePath); }
        public void ExportToXls(string filePath, object options) { ExportToXls(filePath); }
        public void ExportToXlsx(string filePath, object options) { ExportToXls(filePath); }
        public void ShowPrintPreview() { if (GridControl != null) GridControl.ShowPrintPreview(); }
        public void Print() { if (GridControl != null) GridControl.Print(); }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowFixedGroups { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public DefaultBoolean ShowHorzLines { get; set; }
        public DefaultBoolean ShowVertLines { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFilterPanel { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowButtonMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool ShowQuickCustomizeButtons { get; set; }
        public bool ShowHeaderPanel { get; set; }
        public bool ShowCardExpandButton { get; set; }
        public bool ShowEmptyFields { get; set; } = true;
        public bool ShowFieldCaptions { get; set; } = true;
        public bool ShowBands { get; set; } = true;
        public LayoutViewMode ViewMode { get; set; }
        public int CardColumnCount { get; set; }
    }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class ColumnViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowGroupSummaryEditorItem { get; set; }
        public bool ShowConditionalFormattingItem { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
    }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowChangeColumnParent { get; set; }
        public bool AllowRuntimeCustomization { get; set; }
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public class ColumnViewOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool UsePrintStyles { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
        public bool PrintFilterInfo { get; set; }
    }

    public class ColumnViewOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowZoomDetail { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
    }

    public class ColumnViewOptionsLayout
    {
        public bool StoreAllOptions { get; set; }
    }

    /// <summary>Appearances of the parts of a grid view; colours of Row, EvenRow and FocusedRow are used.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A view of columns over the rows of the grid's data source. Row handles are the
    /// DataGridView's row indexes; the data rows are the DataGridView's bound items.
    /// </summary>
    public class ColumnView : BaseView
    {
        private int lastFocusedRow = GridControl.InvalidRowHandle;
        private bool populating;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            GroupSummary = new GridGroupSummaryItemCollection();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsPrint OptionsPrint { get; } = new ColumnViewOptionsPrint();
        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsLayout OptionsLayout { get; } = new ColumnViewOptionsLayout();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public string ActiveFilterString { get; set; }
        public bool ActiveFilterEnabled { get; set; } = true;
        public int RowHeight { get; set; } = -1;
        public int GroupCount { get { return Columns.Count(c => c.GroupIndex >= 0); } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event EventHandler ShownEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event RowObjectEventHandler RowUpdated;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler DataSourceChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler Layout;

        /// <summary>The handle of the focused row; InvalidRowHandle if there is none.</summary>
        public int FocusedRowHandle
        {
            get
            {
                var g = GridControl;
                if (g == null || g.CurrentCell == null) return g != null && g.Rows.Count > 0 && lastFocusedRow >= 0 && lastFocusedRow < g.Rows.Count ? lastFocusedRow : GridControl.InvalidRowHandle;
                return g.CurrentCell.RowIndex;
            }
            set
            {
                var g = GridControl;
                if (g == null || value < 0 || value >= g.Rows.Count) return;
                var col = g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
                if (col == null) { ChangeFocus(value); return; }
                int colIndex = g.CurrentCell != null ? g.CurrentCell.ColumnIndex : col.Index;
                try { g.CurrentCell = g.Rows[value].Cells[colIndex]; }
                catch (InvalidOperationException) { }
                if (!OptionsSelection.MultiSelect) { g.ClearSelection(); g.Rows[value].Selected = true; }
                ChangeFocus(value);
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                var g = GridControl;
                if (g == null || g.CurrentCell == null) return null;
                return g.Columns[g.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                var g = GridControl;
                int row = FocusedRowHandle;
                var col = g == null ? null : g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
                if (col != null && row >= 0) g.CurrentCell = g.Rows[row].Cells[col.Index];
            }
        }

        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }

        public int RowCount { get { return GridControl == null ? 0 : GridControl.Rows.Count; } }
        public int DataRowCount { get { return RowCount; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsEditing { get { return GridControl != null && GridControl.IsCurrentCellInEditMode; } }
        public bool IsFocusedView { get { return GridControl != null && GridControl.Focused; } }

        /// <summary>The editor of the cell being edited, if any (the DataGridView's editing control).</summary>
        public Control ActiveEditor { get { return GridControl == null ? null : GridControl.EditingControl; } }

        public object EditingValue
        {
            get { return ActiveEditor == null ? null : ActiveEditor.Text; }
            set { if (ActiveEditor != null) ActiveEditor.Text = Convert.ToString(value); }
        }

        private GridControl hookedTo;

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            if (hookedTo == grid) return;
            hookedTo = grid;
            grid.CurrentCellChanged += (s, e) =>
            {
                if (grid.CurrentCell != null) ChangeFocus(grid.CurrentCell.RowIndex);
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(null, FocusedColumn));
            };
            grid.SelectionChanged += (s, e) => { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs()); };
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || populating) return;
                var col = grid.Columns[e.ColumnIndex].Tag as GridColumn;
                if (col != null && col.UnboundType != UnboundColumnType.Bound) RaiseUnboundSet(e.RowIndex, col, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(e.RowIndex, col, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (!grid.IsCurrentCellDirty || grid.CurrentCell == null) return;
                if (CellValueChanging != null)
                    CellValueChanging(this, new CellValueChangedEventArgs(grid.CurrentCell.RowIndex, FocusedColumn, grid.CurrentCell.EditedFormattedValue));
                if (grid.CurrentCell is DataGridViewCheckBoxCell || grid.CurrentCell is DataGridViewComboBoxCell)
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var col = grid.Columns[e.ColumnIndex].Tag as GridColumn;
                var button = col == null ? null : col.ColumnEdit as RepositoryItemButtonEdit;
                if (button != null && grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && button.Buttons.Count > 0)
                {
                    var args = new ButtonPressedEventArgs(button.Buttons[0]);
                    button.RaiseButtonPressed(this, args);
                    button.RaiseButtonClick(this, args);
                }
            };
            grid.CellFormatting += (s, e) => FormatCell(e);
            grid.RowPrePaint += (s, e) => StyleRow(e);
            grid.RowValidating += (s, e) =>
            {
                if (populating || e.RowIndex < 0 || e.RowIndex >= grid.Rows.Count || !grid.IsCurrentRowDirty) return;
                if (!RaiseValidateRow(e.RowIndex)) e.Cancel = true;
            };
            grid.RowValidated += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count && RowUpdated != null)
                    RowUpdated(this, new RowObjectEventArgs(e.RowIndex, GetRow(e.RowIndex)));
            };
            grid.CellBeginEdit += (s, e) =>
            {
                if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly) { e.Cancel = true; return; }
                var c = new CancelEventArgs();
                if (ShowingEditor != null) ShowingEditor(this, c);
                e.Cancel = c.Cancel;
            };
            grid.EditingControlShowing += (s, e) => { if (ShownEditor != null) ShownEditor(this, EventArgs.Empty); };
            grid.CellEndEdit += (s, e) => { if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty); };
            grid.CellValidating += (s, e) =>
            {
                if (ValidatingEditor == null || !grid.IsCurrentCellDirty) return;
                var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
                ValidatingEditor(this, args);
                if (!args.Valid)
                {
                    e.Cancel = true;
                    grid.Rows[e.RowIndex].ErrorText = args.ErrorText;
                }
            };
            grid.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            grid.Click += (s, e) => { if (Click != null) Click(this, e); };
            grid.KeyDown += (s, e) => { if (KeyDown != null) KeyDown(this, e); };
            grid.KeyUp += (s, e) => { if (KeyUp != null) KeyUp(this, e); };
            grid.KeyPress += (s, e) => { if (KeyPress != null) KeyPress(this, e); };
            grid.MouseDown += (s, e) => { OnGridMouseDown(e); if (MouseDown != null) MouseDown(this, e); };
            grid.MouseUp += (s, e) => { if (MouseUp != null) MouseUp(this, e); };
            grid.MouseMove += (s, e) => { if (MouseMove != null) MouseMove(this, e); };
            grid.DataBindingComplete += (s, e) => FillUnboundColumns();
            grid.Layout += (s, e) => { if (Layout != null) Layout(this, e); };
        }

        protected virtual void OnGridMouseDown(MouseEventArgs e) { }

        private void ChangeFocus(int row)
        {
            if (row == lastFocusedRow) return;
            int prev = lastFocusedRow;
            lastFocusedRow = row;
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, row));
        }

        /// <summary>Called when the grid has bound its rows.</summary>
        internal void OnDataBound()
        {
            ApplySort();
            FillUnboundColumns();
            int row = GridControl.CurrentCell != null ? GridControl.CurrentCell.RowIndex : RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            ChangeFocus(row);
            if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
        }

        /// <summary>Before the rows are bound again: the row focused next is announced even at the same handle.</summary>
        internal void ForgetFocus()
        {
            lastFocusedRow = int.MaxValue;
        }

        internal void ColumnsChanged()
        {
            if (GridControl != null && !IsLoading) GridControl.RebuildColumns();
        }

        /// <summary>Applies the view's options to the DataGridView.</summary>
        internal virtual void ApplyOptions()
        {
            var g = GridControl;
            g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            g.AllowUserToAddRows = OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && g.DataSource != null;
            if (RowHeight > 0) g.RowTemplate.Height = RowHeight;
            if (!Appearance.HeaderPanel.BackColor.IsEmpty) g.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            if (Appearance.HeaderPanel.Font != null) g.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (!Appearance.Row.BackColor.IsEmpty) g.DefaultCellStyle.BackColor = Appearance.Row.BackColor;
            if (Appearance.Row.Font != null) g.DefaultCellStyle.Font = Appearance.Row.Font;
            if (!Appearance.FocusedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (!Appearance.FocusedRow.ForeColor.IsEmpty) g.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            if (OptionsView.EnableAppearanceEvenRow && !Appearance.EvenRow.BackColor.IsEmpty) g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
        }

        /// <summary>Sorts the rows by the columns that have a sort order.</summary>
        internal void ApplySort()
        {
            var g = GridControl;
            if (g == null) return;
            var sorted = Columns.Where(c => c.SortOrder != ColumnSortOrder.None && !string.IsNullOrEmpty(c.FieldName))
                .OrderBy(c => c.GroupIndex >= 0 ? c.GroupIndex : 1000 + Math.Max(0, c.SortIndex)).ToList();
            var view = ListOf(g.DataSource) as IBindingListView;
            var dv = view as DataView;
            if (dv != null && sorted.Count > 0)
            {
                string sort = string.Join(", ", sorted.Where(c => dv.Table.Columns.Contains(c.FieldName))
                    .Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : "")));
                if (sort.Length > 0) dv.Sort = sort;
            }
        }

        private static IList ListOf(object dataSource)
        {
            var dt = dataSource as DataTable;
            if (dt != null) return dt.DefaultView;
            var src = dataSource as IListSource;
            if (src != null) return src.GetList();
            return dataSource as IList;
        }

        /// <summary>Makes a column for each field of the data source (when the view has none).</summary>
        internal void PopulateColumns(object dataSource)
        {
            if (!OptionsBehavior.AutoPopulateColumns) return;
            PopulateColumnsFrom(dataSource);
        }

        public void PopulateColumns()
        {
            if (GridControl != null) PopulateColumnsFrom(GridControl.DataSource);
        }

        private void PopulateColumnsFrom(object dataSource)
        {
            var list = ListOf(dataSource);
            if (list == null) return;
            PropertyDescriptorCollection props;
            var typed = list as ITypedList;
            if (typed != null) props = typed.GetItemProperties(null);
            else if (list.Count > 0) props = TypeDescriptor.GetProperties(list[0]);
            else
            {
                var itemProp = list.GetType().GetProperty("Item", new[] { typeof(int) });
                props = itemProp == null ? null : TypeDescriptor.GetProperties(itemProp.PropertyType);
            }
            if (props == null) return;
            populating = true;
            BeginInit();
            int i = 0;
            foreach (PropertyDescriptor p in props)
                Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
            IsLoadingEnd();
            populating = false;
        }

        private void IsLoadingEnd() { base.EndInit(); }

        private void FillUnboundColumns()
        {
            var g = GridControl;
            if (g == null) return;
            var unbound = g.Columns.Cast<DataGridViewColumn>().Where(c => c.Tag is GridColumn && ((GridColumn)c.Tag).UnboundType != UnboundColumnType.Bound).ToList();
            if (unbound.Count == 0 || CustomUnboundColumnData == null) return;
            populating = true;
            try
            {
                foreach (DataGridViewRow row in g.Rows)
                {
                    if (row.IsNewRow) continue;
                    foreach (var c in unbound)
                    {
                        var e = new CustomColumnDataEventArgs((GridColumn)c.Tag, row.Index, GetRow(row.Index), null, true);
                        CustomUnboundColumnData(this, e);
                        row.Cells[c.Index].Value = e.Value;
                    }
                }
            }
            finally { populating = false; }
        }

        private void RaiseUnboundSet(int rowHandle, GridColumn column, object value)
        {
            if (CustomUnboundColumnData != null)
                CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, rowHandle, GetRow(rowHandle), value, false));
        }

        /// <summary>Gives a cell the text of its column's editor and display format.</summary>
        private void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            var g = GridControl;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = g.Columns[e.ColumnIndex].Tag as GridColumn;
            if (col == null || g.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn || g.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn) return;
            RepositoryItem edit = GetRowCellRepositoryItem(e.RowIndex, col);
            string text = null;
            if (edit != null && !(edit is RepositoryItemTextEdit && edit.GetType() == typeof(RepositoryItemTextEdit) && string.IsNullOrEmpty(col.DisplayFormat.FormatString)))
                text = edit.GetDisplayText(e.Value);
            if (!string.IsNullOrEmpty(col.DisplayFormat.FormatString))
                text = col.DisplayFormat.GetDisplayText(e.Value);
            if (CustomColumnDisplayText != null)
            {
                var args = new CustomColumnDisplayTextEventArgs(col, e.Value, text ?? Convert.ToString(e.Value), e.RowIndex);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            if (text != null)
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
        }

        /// <summary>The editor of a cell: the column's, or what a handler of CustomRowCellEdit chooses.</summary>
        protected virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            return column.ColumnEdit;
        }

        protected virtual void StyleRow(DataGridViewRowPrePaintEventArgs e) { }

        private bool RaiseValidateRow(int rowHandle)
        {
            if (ValidateRow == null) return true;
            var args = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow(this, args);
            if (args.Valid) return true;
            var ex = new InvalidRowExceptionEventArgs(args.ErrorText, GetRow(rowHandle), rowHandle);
            if (InvalidRowException != null) InvalidRowException(this, ex);
            if (ex.ExceptionMode == ExceptionMode.DisplayError || ex.ExceptionMode == ExceptionMode.Default)
                MessageBox.Show(args.ErrorText ?? "Invalid row");
            return ex.ExceptionMode == ExceptionMode.Ignore;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public DataRow GetDataRow(int rowHandle)
        {
            var drv = GetRow(rowHandle) as DataRowView;
            return drv == null ? null : drv.Row;
        }

        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            var g = GridControl;
            var list = g == null ? null : ListOf(g.DataSource);
            object row = GetRow(rowHandle);
            if (list == null || row == null) return rowHandle;
            var drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Rows.IndexOf(drv.Row);
            return list.IndexOf(row);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            var g = GridControl;
            if (g == null) return GridControl.InvalidRowHandle;
            for (int i = 0; i < g.Rows.Count; i++)
                if (GetDataSourceRowIndex(i) == dataSourceIndex) return i;
            return GridControl.InvalidRowHandle;
        }

        public int GetVisibleIndex(int rowHandle) { return rowHandle; }
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex; }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }
        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle || (GridControl != null && rowHandle >= 0 && rowHandle < RowCount && GridControl.Rows[rowHandle].IsNewRow); }
        public bool IsGroupRow(int rowHandle) { return false; }

        /// <summary>The value of a field in a row (bound or unbound column).</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (column.UnboundType != UnboundColumnType.Bound && GridControl != null && rowHandle >= 0 && rowHandle < RowCount)
            {
                var col = GridControl.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
                if (col != null) return GridControl.Rows[rowHandle].Cells[col.Index].Value;
            }
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            var drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
            var prop = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return prop == null ? null : prop.GetValue(row);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            var edit = column == null ? null : GetRowCellRepositoryItem(rowHandle, column);
            if (column != null && !string.IsNullOrEmpty(column.DisplayFormat.FormatString)) return column.DisplayFormat.GetDisplayText(v);
            return edit != null ? edit.GetDisplayText(v) : (v == null || v == DBNull.Value ? string.Empty : v.ToString());
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }); }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }

        /// <summary>Sets a field of a row and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            object row = GetRow(rowHandle);
            if (row == null) return;
            var drv = row as DataRowView;
            if (drv != null)
            {
                if (drv.Row.Table.Columns.Contains(column.FieldName)) drv[column.FieldName] = value ?? DBNull.Value;
            }
            else
            {
                var prop = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
                if (prop != null && !prop.IsReadOnly) prop.SetValue(row, value);
            }
            var col = GridControl.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (col != null && column.UnboundType != UnboundColumnType.Bound) GridControl.Rows[rowHandle].Cells[col.Index].Value = value;
            else
            {
                GridControl.InvalidateRow(rowHandle);
                if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            }
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName, View = this }, value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedValue(object value) { SetRowCellValue(FocusedRowHandle, FocusedColumn, value); }

        public int[] GetSelectedRows()
        {
            var g = GridControl;
            if (g == null) return new int[0];
            var rows = g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                .Concat(g.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).Distinct().OrderBy(i => i).ToArray();
            if (rows.Length == 0 && FocusedRowHandle >= 0) rows = new[] { FocusedRowHandle };
            return rows;
        }

        public bool IsRowSelected(int rowHandle) { return GetSelectedRows().Contains(rowHandle); }

        public void SelectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.Rows[rowHandle].Selected = true;
        }

        public void UnselectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.Rows[rowHandle].Selected = false;
        }

        public void SelectAll() { if (GridControl != null) GridControl.SelectAll(); }
        public void ClearSelection() { if (GridControl != null) GridControl.ClearSelection(); }
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) SelectRow(i);
        }

        /// <summary>Removes a row from the data source.</summary>
        public void DeleteRow(int rowHandle)
        {
            var g = GridControl;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count || g.Rows[rowHandle].IsNewRow) return;
            var drv = GetRow(rowHandle) as DataRowView;
            if (drv != null) { drv.Delete(); return; }
            var list = ListOf(g.DataSource);
            if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(GetRow(rowHandle));
            else g.Rows.RemoveAt(rowHandle);
            g.Refresh();
        }

        public void DeleteSelectedRows()
        {
            foreach (int r in GetSelectedRows().OrderByDescending(i => i)) DeleteRow(r);
        }

        /// <summary>Adds a new row to the data source and focuses it.</summary>
        public void AddNewRow()
        {
            var g = GridControl;
            var list = g == null ? null : ListOf(g.DataSource) as IBindingList;
            if (list == null || !list.AllowNew) return;
            list.AddNew();
            int handle = g.Rows.Count - 1;
            if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(handle));
            FocusedRowHandle = handle;
        }

        /// <summary>Ends the edit of the focused row and writes it to the data source; false if the row is refused.</summary>
        public override bool UpdateCurrentRow()
        {
            if (GridControl == null) return true;
            if (!GridControl.EndEdit()) return false;
            int row = FocusedRowHandle;
            if (row >= 0 && GridControl.IsCurrentRowDirty && !RaiseValidateRow(row)) return false;
            var cm = GridControl.BindingContext == null || GridControl.DataSource == null ? null : GridControl.BindingContext[GridControl.DataSource, GridControl.DataMember];
            if (cm != null) cm.EndCurrentEdit();
            return true;
        }

        public bool PostEditor()
        {
            if (GridControl == null || !GridControl.IsCurrentCellInEditMode) return true;
            return GridControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public override void CloseEditor() { if (GridControl != null && GridControl.IsCurrentCellInEditMode) GridControl.EndEdit(); }
        public void HideEditor() { if (GridControl != null) GridControl.CancelEdit(); }
        public void ShowEditor() { if (GridControl != null) GridControl.BeginEdit(true); }
        public void CancelUpdateCurrentRow() { if (GridControl != null) GridControl.CancelEdit(); }
        public void RefreshData() { if (GridControl != null) GridControl.RefreshDataSource(); }
        public void RefreshRow(int rowHandle) { if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.InvalidateRow(rowHandle); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = FocusedRowHandle - 1; }
        public void ClearColumnErrors() { if (GridControl != null) foreach (DataGridViewRow r in GridControl.Rows) r.ErrorText = string.Empty; }
        public void SetColumnError(GridColumn column, string errorText)
        {
            if (GridControl != null && FocusedRowHandle >= 0) GridControl.Rows[FocusedRowHandle].ErrorText = errorText ?? string.Empty;
        }
        public void ClearSorting()
        {
            foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None;
            SortInfo.Clear();
        }
        public void ClearColumnsFilter() { ActiveFilterString = null; }
        public void BestFitColumns() { if (GridControl != null) GridControl.AutoResizeColumns(); }
        public void CopyToClipboard()
        {
            if (GridControl == null) return;
            var content = GridControl.GetClipboardContent();
            if (content != null) Clipboard.SetDataObject(content);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn;
            FocusedColumn = focusedColumn;
        }

        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) : base(rowHandle)
        {
            Column = column;
            Value = value;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; private set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { Valid = true; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row, int rowHandle)
        {
            ErrorText = errorText;
            Row = row;
            RowHandle = rowHandle;
        }

        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public object Row { get; private set; }
        public int RowHandle { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class InitNewRowEventArgs : RowEventArgs
    {
        public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    /// <summary>A value of an unbound column asked for (IsGetData) or given back (IsSetData).</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public int ControllerRow { get; set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum NewItemRowPosition { None, Top, Bottom }

    /// <summary>The table view of a grid.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { grid.MainView = this; }

        public int GroupRowHeight { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get { return OptionsView.GroupFooterShowMode; } set { OptionsView.GroupFooterShowMode = value; } }
        public int IndicatorWidth { get; set; }
        public int FooterPanelHeight { get; set; }
        public string GroupFormat { get; set; }
        public string PreviewFieldName { get; set; }
        public int LevelIndent { get; set; }
        public VertScrollVisibility VertScrollVisibility { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public GridColumn GroupedColumns { get { return Columns.FirstOrDefault(c => c.GroupIndex >= 0); } }

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event DevExpress.XtraGrid.Views.Grid.RowCellCustomDrawEventHandler CustomDrawCell;
        public event DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event EventHandler GroupRowExpanded;

        private GridControl rowEventsOf;

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            if (rowEventsOf == grid) return;
            rowEventsOf = grid;
            grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                if (RowClick != null) RowClick(this, new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex));
                if (RowCellClick != null && e.ColumnIndex >= 0)
                    RowCellClick(this, new RowCellClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn));
            };
            grid.CellFormatting += (s, e) =>
            {
                if (RowCellStyle == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
                var app = new AppearanceObject();
                RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn, app));
                if (!app.BackColor.IsEmpty) e.CellStyle.BackColor = app.BackColor;
                if (!app.ForeColor.IsEmpty) e.CellStyle.ForeColor = app.ForeColor;
                if (app.Font != null) e.CellStyle.Font = app.Font;
            };
        }

        /// <summary>Right click: the row menu (PopupMenuShowing), as the grid offers it.</summary>
        protected override void OnGridMouseDown(MouseEventArgs e)
        {
            var g = GridControl;
            var hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right && hit.InRow && !IsRowSelected(hit.RowHandle))
                FocusedRowHandle = hit.RowHandle;
            if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
            var menuType = hit.InColumn ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : hit.HitTest == GridHitTest.GroupPanel ? GridMenuType.Group : GridMenuType.User;
            var menu = new DevExpress.XtraGrid.Menu.GridViewMenu(this);
            var args = new PopupMenuShowingEventArgs(menuType, menu, hit, e.Location);
            PopupMenuShowing(this, args);
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
                args.Menu.ShowPopup(g, e.Location);
        }

        protected override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = column.ColumnEdit;
            if (CustomRowCellEdit != null)
            {
                var args = new CustomRowCellEditEventArgs(rowHandle, column, item);
                CustomRowCellEdit(this, args);
                item = args.RepositoryItem;
            }
            return item;
        }

        protected override void StyleRow(DataGridViewRowPrePaintEventArgs e)
        {
            if (RowStyle == null || e.RowIndex < 0) return;
            var app = new AppearanceObject();
            var args = new RowStyleEventArgs(e.RowIndex, app);
            RowStyle(this, args);
            var style = GridControl.Rows[e.RowIndex].DefaultCellStyle;
            if (!app.BackColor.IsEmpty) style.BackColor = app.BackColor;
            if (!app.ForeColor.IsEmpty) style.ForeColor = app.ForeColor;
            if (app.Font != null) style.Font = app.Font;
        }

        /// <summary>What lies at a point of the grid.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo();
            var g = GridControl;
            if (g == null) return info;
            var hit = g.HitTest(pt.X, pt.Y);
            info.HitPoint = pt;
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControl.InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 ? g.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.RowHeader: info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.None: info.HitTest = GridHitTest.EmptyRow; break;
                default: info.HitTest = GridHitTest.None; break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ExpandMasterRow(int rowHandle) { }
        public void CollapseMasterRow(int rowHandle) { }
        public bool GetRowExpanded(int rowHandle) { return true; }
        public void SetRowExpanded(int rowHandle, bool expanded) { }
        public void MakeRowVisible(int rowHandle) { MakeRowVisible(rowHandle, false); }
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.FirstDisplayedScrollingRowIndex = rowHandle;
        }
        public int TopRowIndex
        {
            get { return GridControl == null ? 0 : Math.Max(0, GridControl.FirstDisplayedScrollingRowIndex); }
            set { MakeRowVisible(value); }
        }
        public void ShowCustomization() { }
        public void HideCustomization() { }
        public void SelectCell(int rowHandle, GridColumn column)
        {
            var col = GridControl == null ? null : GridControl.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (col != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.Rows[rowHandle].Cells[col.Index].Selected = true;
        }
        public GridCell[] GetSelectedCells()
        {
            if (GridControl == null) return new GridCell[0];
            return GridControl.SelectedCells.Cast<DataGridViewCell>().Select(c => new GridCell(c.RowIndex, GridControl.Columns[c.ColumnIndex].Tag as GridColumn)).ToArray();
        }
    }

    public enum ScrollVisibility { Never, Always, Auto }
    public enum VertScrollVisibility { Never, Always, Auto }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle) { Appearance = appearance; }
        public AppearanceObject Appearance { get; private set; }
        public bool HighPriority { get; set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : RowEventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle) { Column = column; Appearance = appearance; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CustomRowCellEditEventArgs : RowEventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) : base(rowHandle)
        {
            Column = column;
            RepositoryItem = item;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs e, int rowHandle, GridColumn column) : base(e, rowHandle) { Column = column; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public object CellValue { get; set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public enum GridHitTest { None, Column, ColumnEdge, ColumnButton, ColumnFilterButton, ColumnPanel, RowCell, RowIndicator, RowGroupButton, Row, RowPreview, RowDetail, EmptyRow, GroupPanel, GroupPanelColumn, Footer, FilterPanel }

    /// <summary>What lies at a point of a grid view.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public bool InRow { get { return RowHandle >= 0 && (HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row); } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel; } }
        public bool InGroupRow { get { return false; } }
        public bool InDataRow { get { return InRow; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DevExpress.XtraGrid.Menu.GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public DevExpress.XtraGrid.Menu.GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo : DevExpress.XtraGrid.Views.Grid.GridHitInfo
    {
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The popup menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(DevExpress.XtraGrid.Views.Grid.GridView view) { View = view; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A band: a header over a group of columns.</summary>
    public class GridBand : Component
    {
        public GridBand() { Columns = new BandedGridColumnCollection(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public BandedGridColumnCollection Columns { get; private set; }
        public GridBandCollection Children { get; } = new GridBandCollection();
    }

    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool AllowPress { get; set; } = true;
    }

    public class GridBandCollection : List<GridBand>
    {
        public void AddRange(GridBand[] bands) { base.AddRange(bands); }
        public GridBand AddBand(string caption) { var b = new GridBand { Caption = caption }; Add(b); return b; }
    }

    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; set; }
        public int RowIndex { get; set; }
        public int ColVIndex { get; set; }
        public bool AutoFillDown { get; set; }
    }

    public class BandedGridColumnCollection : List<BandedGridColumn>
    {
        public new void Add(BandedGridColumn column) { base.Add(column); }
        public void AddRange(BandedGridColumn[] columns) { base.AddRange(columns); }
    }

    /// <summary>A grid view whose columns sit under bands; here shown as a plain table.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { }
        public BandedGridView(GridControl grid) : base(grid) { }
        public GridBandCollection Bands { get; } = new GridBandCollection();
        public int BandPanelRowHeight { get; set; }
    }

    public class AdvBandedGridView : BandedGridView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>A card per record; here the records are shown as table rows.</summary>
    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) { grid.MainView = this; }
        public LayoutViewCard TemplateCard { get; set; }
        public Size CardMinSize { get; set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewOptionsView OptionsLayoutView { get; } = new LayoutViewOptionsView();
        public object HiddenItems { get; set; }
        public void ShowCustomization() { }
    }

    public class LayoutViewOptionsView
    {
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowHeaderPanel { get; set; } = true;
        public DevExpress.XtraGrid.Views.Base.LayoutViewMode ViewMode { get; set; }
    }

    /// <summary>The place of a column on a card.</summary>
    public class LayoutViewField
    {
        public string Name { get; set; }
        public string ColumnName { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
    }

    /// <summary>The card template: the fields it holds.</summary>
    public class LayoutViewCard
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public GroupBordersVisibility GroupBordersVisible { get; set; }
        public List<LayoutViewField> Items { get; } = new List<LayoutViewField>();
    }

    public enum GroupBordersVisibility { Default, True, False }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo : DevExpress.XtraGrid.Views.Grid.GridHitInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>A card per record; here the records are shown as table rows.</summary>
    public class CardView : ColumnView
    {
        public CardView() { }
        public CardView(GridControl grid) { grid.MainView = this; }
        public int CardWidth { get; set; }
        public string CardCaptionFormat { get; set; }
        public int MaximumCardColumns { get; set; }
        public int MaximumCardRows { get; set; }
        public Card.CardViewOptionsView OptionsCardView { get; } = new CardViewOptionsView();
    }

    public class CardViewOptionsView
    {
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowQuickCustomizeButton { get; set; } = true;
        public bool ShowEmptyFields { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Painters
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
