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
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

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
        public object MenuManager { get; set; }

        /// <summary>A record navigator over the grid's rows.</summary>
        public BindingNavigator EmbeddedNavigator
        {
            // The navigator is made on first use but is never placed on the grid or bound to its
            // rows in this stub. In DevExpress, the embedded navigator is drawn inside the grid
            // and moves through its records once UseEmbeddedNavigator is set.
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
        /// <summary>
        /// This stub ignores the value given to the FocusedView setter, so the focused view is
        /// always MainView. In DevExpress, setting FocusedView moves focus to the given view, for
        /// example a detail view.
        /// </summary>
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
            set
            {
                base.DataMember = value;
                if (dataSource is DataSet) BindData();
            }
        }

        private void BindData()
        {
            if (updateDepth > 0) return;
            var view = MainView as ColumnView;
            if (view != null && (view.Columns.Count == 0 || view.ColumnsFromSource) && dataSource != null)
                view.PopulateColumns(dataSource);
            RebuildColumns();
            if (view != null) view.ForgetFocus();
            base.DataSource = dataSource;
            if (view != null) view.OnDataBound();
            if (view != null) view.EnsureNewItemRow();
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

        /// <summary>
        /// In this stub the xlsx exports write the same tab-separated text as ExportToXls, and the
        /// overloads that take options ignore them. In DevExpress, ExportToXlsx writes an Office
        /// Open XML workbook and applies the export options given.
        /// </summary>
        public void ExportToXlsx(string filePath) { ExportToXls(filePath); }
        public void ExportToXls(string filePath, object options) { ExportToXls(filePath); }
        public void ExportToXlsx(string filePath, object options) { ExportToXls(filePath); }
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
        public bool TabStop { get; set; } = true;
        public DefaultBoolean AllowIncrementalSearch { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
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
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public UnboundColumnType UnboundType { get; set; }
        public FixedStyle Fixed { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridColumnSummaryItemCollection Summary { get; private set; }
        public ColumnView View { get; internal set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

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
            var check = ColumnEdit as RepositoryItemCheckEdit;
            var button = ColumnEdit as RepositoryItemButtonEdit;
            if (check != null)
                col = new DataGridViewCheckBoxColumn();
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
            // Only a column fixed to the left is frozen here. A column with Fixed set to Right
            // scrolls with the others in this stub, whereas DevExpress keeps it pinned at the
            // right edge of the view.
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
        /// <summary>Holds the rows while the data source changes; EndDataUpdate binds them again.</summary>
        public void BeginDataUpdate() { if (GridControl != null) GridControl.BeginUpdate(); }
        public void EndDataUpdate() { if (GridControl != null) GridControl.EndUpdate(); }
        public void LayoutChanged() { if (GridControl != null) GridControl.RebuildColumns(); }
        public void Invalidate() { if (GridControl != null) GridControl.Invalidate(); }
        public void Focus() { if (GridControl != null) GridControl.Focus(); }
        /// <summary>A view without rows of its own has no row edit to end.</summary>
        public virtual bool UpdateCurrentRow() { return true; }

        /// <summary>A view without cells of its own has no cell editor to close.</summary>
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
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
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
        public DefaultBoolean ShowHorzLines { get; set; }
        public DefaultBoolean ShowVertLines { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowButtonMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool ShowHeaderPanel { get; set; }
        public bool ShowEmptyFields { get; set; } = true;
        public LayoutViewMode ViewMode { get; set; }
    }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public class ColumnViewOptionsMenu
    {
        public bool ShowGroupSummaryEditorItem { get; set; }
        public bool ShowConditionalFormattingItem { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }

    public class ColumnViewOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool PrintFilterInfo { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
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
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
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
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public int RowHeight { get; set; } = -1;
        /// <summary>
        /// GroupIndex values are kept and counted, and ApplySort sorts by them first, but the rows
        /// are never split into groups in this stub. In DevExpress, a column with a GroupIndex of 0
        /// or more groups the rows and adds group rows.
        /// </summary>
        public int GroupCount { get { return Columns.Count(c => c.GroupIndex >= 0); } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event EventHandler ShownEditor;
        public event CancelEventHandler ShowingEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event RowObjectEventHandler RowUpdated;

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
                // Any handle outside 0 to RowCount - 1 is ignored here, including
                // GridControl.NewItemRowHandle and AutoFilterRowHandle. In DevExpress, setting
                // those special handles focuses the new item row or the auto filter row.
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

        public int RowCount { get { return GridControl == null ? 0 : GridControl.Rows.Count; } }
        /// <summary>
        /// DataRowCount always equals RowCount in this stub, because no group rows exist. In
        /// DevExpress, RowCount also counts visible group rows, so the two differ once rows are
        /// grouped.
        /// </summary>
        public int DataRowCount { get { return RowCount; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>The editor of the cell being edited, if any (the DataGridView's editing control).</summary>
        public Control ActiveEditor { get { return GridControl == null ? null : GridControl.EditingControl; } }

        /// <summary>
        /// ActiveEditor is the DataGridView's editing control, and EditingValue is always that
        /// control's text as a string; a set value is turned into text. In DevExpress, EditingValue
        /// is the active editor's edit value in its own type, for example a bool for a check editor
        /// or a key for a lookup.
        /// </summary>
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
                if (newItem != null && !newItem.IsNew)
                {
                    if (grid.IsHandleCreated) grid.BeginInvoke(new MethodInvoker(CheckNewItemRow));
                    else CheckNewItemRow();
                }
            };
            grid.SelectionChanged += (s, e) => { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs()); };
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || populating) return;
                if (newItem != null && grid.Rows[e.RowIndex].DataBoundItem == newItem) newItemEdited = true;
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
            grid.CellParsing += (s, e) => ParseCell(e);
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
            grid.CellValidating += (s, e) =>
            {
                if (ValidatingEditor == null || !grid.IsCurrentCellDirty) return;
                var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
                ValidatingEditor(this, args);
                grid.Rows[e.RowIndex].ErrorText = args.Valid ? string.Empty : args.ErrorText ?? string.Empty;
                if (!args.Valid)
                {
                    // The value the handler gives back is shown again, and the edit stays open.
                    if (grid.EditingControl != null) grid.EditingControl.Text = Convert.ToString(args.Value);
                    e.Cancel = true;
                }
            };
            grid.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            grid.Click += (s, e) => { if (Click != null) Click(this, e); };
            grid.KeyDown += (s, e) =>
            {
                if (KeyDown == null) return;
                try { KeyDown(this, e); }
                catch (HideException) { e.Handled = true; }
            };
            grid.MouseDown += (s, e) => { OnGridMouseDown(e); if (MouseDown != null) MouseDown(this, e); };
            grid.MouseUp += (s, e) => { if (MouseUp != null) MouseUp(this, e); };
            grid.MouseMove += (s, e) => { if (MouseMove != null) MouseMove(this, e); };
            grid.DataBindingComplete += (s, e) => FillUnboundColumns();
        }

        protected virtual void OnGridMouseDown(MouseEventArgs e) { }

        /// <summary>
        /// The new item row: a row the data source's DataView adds with AddNew, shown last and not
        /// in the table until a value is entered in it and it is left (Mono's DataGridView loses
        /// or doubles the rows its own new row adds). Left without a value, it stays out of the table.
        /// </summary>
        private DataRowView newItem;
        private bool newItemEdited;

        internal void EnsureNewItemRow()
        {
            var g = GridControl;
            var dv = g == null ? null : ListOf(g.DataSource) as DataView;
            // Top and Bottom both give a new item row at the end of the rows in this stub, because
            // the row comes from DataView.AddNew. DevExpress shows a Top new item row above the
            // data rows.
            bool wanted = dv != null && dv.AllowNew && OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
            if (newItem != null && newItem.IsNew && (!wanted || newItem.DataView != dv)) newItem.CancelEdit();
            if (newItem != null && newItem.IsNew && wanted && newItem.DataView == dv) return;
            newItem = wanted ? dv.AddNew() : null;
            newItemEdited = false;
        }

        /// <summary>Whether the row is the new item row, not yet in the table.</summary>
        public bool IsNewItemRow(int rowHandle)
        {
            // The new item row has an ordinary row handle here, the index of the last row. So
            // IsNewItemRow(GridControl.NewItemRowHandle) gives false, because GetRow returns null
            // for a negative handle. In DevExpress, that special handle is the new item row's
            // handle.
            return newItem != null && newItem.IsNew && GetRow(rowHandle) == newItem;
        }

        /// <summary>
        /// After the new item row was left (the grid's binding ended its edit, adding it to the
        /// table): an untouched one is taken out again; the grid shows the rows anew with a new one.
        /// </summary>
        private void CheckNewItemRow()
        {
            if (newItem == null || newItem.IsNew || GridControl == null) return;
            DataRow dr = newItem.Row;
            newItem = null;
            if (!newItemEdited && dr.RowState == DataRowState.Added) dr.Delete();
            var g = GridControl;
            int row = FocusedRowHandle;
            int col = g.CurrentCell != null ? g.CurrentCell.ColumnIndex : 0;
            g.RefreshDataSource();
            EnsureNewItemRow();
            row = Math.Min(row, RowCount - 1);
            if (row < 0) return;
            try { g.CurrentCell = g.Rows[row].Cells[Math.Min(col, g.Columns.Count - 1)]; }
            catch (InvalidOperationException) { }
            ChangeFocus(row);
        }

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
        }

        /// <summary>Before the rows are bound again: the row focused next is announced even at the same handle.</summary>
        internal void ForgetFocus()
        {
            lastFocusedRow = int.MaxValue;
        }

        internal void ColumnsChanged()
        {
            if (!populating) ColumnsFromSource = false;
            if (GridControl != null && !IsLoading) GridControl.RebuildColumns();
        }

        /// <summary>Applies the view's options to the DataGridView.</summary>
        internal virtual void ApplyOptions()
        {
            // Only the options applied below reach the DataGridView. Others, such as
            // ShowGroupPanel, ShowFooter, ShowAutoFilterRow, EnableAppearanceOddRow and
            // ShowHorzLines, are kept but change nothing in this stub. DevExpress draws the group
            // panel, the footer with its summaries and the auto filter row when these are set.
            var g = GridControl;
            g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            g.MultiSelect = OptionsSelection.MultiSelect;
            // CheckBoxRowSelect falls through to FullRowSelect here, so no check box column
            // appears. In DevExpress, that mode adds a column of check boxes that select rows.
            g.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            // The new item row is the view's own (EnsureNewItemRow), not the DataGridView's.
            g.AllowUserToAddRows = false;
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
            // Only a DataView source, which a DataTable or DataSet also gives, is sorted in this
            // stub; rows of any other list keep their order. A sort column whose FieldName is not
            // in the table is skipped. DevExpress sorts the rows of any data source by the
            // columns' sort orders.
            if (dv != null && sorted.Count > 0)
            {
                string sort = string.Join(", ", sorted.Where(c => dv.Table.Columns.Contains(c.FieldName))
                    .Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : "")));
                if (sort.Length > 0) dv.Sort = sort;
            }
        }

        /// <summary>The list of rows a data source gives (a DataSet gives the table DataMember names).</summary>
        private IList ListOf(object dataSource)
        {
            var set = dataSource as DataSet;
            if (set != null)
            {
                string member = GridControl == null ? null : GridControl.DataMember;
                dataSource = !string.IsNullOrEmpty(member) && set.Tables.Contains(member) ? set.Tables[member] : set.Tables.Count > 0 ? set.Tables[0] : null;
            }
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

        /// <summary>Whether the columns were made from the data source's fields (and are made again for another source).</summary>
        internal bool ColumnsFromSource { get; private set; }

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
            Columns.Clear();
            int i = 0;
            foreach (PropertyDescriptor p in props)
                Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
            ColumnsFromSource = true;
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
                        // The index passed as ListSourceRowIndex is the displayed row index in
                        // this stub. In DevExpress, it is the row's index in the data source,
                        // which differs once rows are sorted. The values are asked for only after
                        // binding and are then kept in the cells.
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
            if (col == null) return;
            RepositoryItem edit = GetRowCellRepositoryItem(e.RowIndex, col);
            if (g.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                var check = edit as RepositoryItemCheckEdit;
                e.Value = check != null ? check.IsChecked(e.Value) : e.Value is bool && (bool)e.Value;
                e.FormattingApplied = true;
                return;
            }
            string text = null;
            if (edit != null && !(edit is RepositoryItemTextEdit && edit.GetType() == typeof(RepositoryItemTextEdit) && string.IsNullOrEmpty(col.DisplayFormat.FormatString)))
                text = edit.GetDisplayText(e.Value);
            if (!string.IsNullOrEmpty(col.DisplayFormat.FormatString))
                text = col.DisplayFormat.GetDisplayText(e.Value);
            if (text != null)
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
        }

        /// <summary>What the user entered in a cell becomes the value its editor holds: a lookup's key, a check edit's value.</summary>
        private void ParseCell(DataGridViewCellParsingEventArgs e)
        {
            var g = GridControl;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = g.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItem edit = col == null ? null : GetRowCellRepositoryItem(e.RowIndex, col);
            var check = edit as RepositoryItemCheckEdit;
            var lookup = edit as RepositoryItemLookUpEditBase;
            if (check != null && e.Value is bool)
            {
                e.Value = check.ValueOf((bool)e.Value ? CheckState.Checked : CheckState.Unchecked, this);
                e.ParsingApplied = true;
            }
            else if (lookup != null && e.Value is string)
            {
                object key = lookup.GetKeyValueByDisplayText((string)e.Value);
                if (key != null)
                {
                    e.Value = key;
                    e.ParsingApplied = true;
                }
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

        /// <summary>
        /// The visible index is returned unchanged as the row handle, because every row is a data
        /// row shown in order here. In DevExpress, the visible index maps to a negative handle when
        /// it falls on a group row.
        /// </summary>
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex; }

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

        public void UnselectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.Rows[rowHandle].Selected = false;
        }

        public void SelectAll() { if (GridControl != null) GridControl.SelectAll(); }
        public void ClearSelection() { if (GridControl != null) GridControl.ClearSelection(); }

        /// <summary>Removes a row from the data source.</summary>
        public void DeleteRow(int rowHandle)
        {
            var g = GridControl;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count || g.Rows[rowHandle].IsNewRow || IsNewItemRow(rowHandle)) return;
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

        /// <summary>Ends the edit of the focused row and writes it to the data source; false if the row is refused.</summary>
        public override bool UpdateCurrentRow()
        {
            if (GridControl == null) return true;
            if (!GridControl.EndEdit()) return false;
            int row = FocusedRowHandle;
            if (row >= 0 && GridControl.IsCurrentRowDirty && !RaiseValidateRow(row)) return false;
            var cm = GridControl.BindingContext == null || GridControl.DataSource == null ? null : GridControl.BindingContext[GridControl.DataSource, GridControl.DataMember];
            // An untouched new item row stays out of the table.
            if (cm != null && !(IsNewItemRow(row) && !newItemEdited)) cm.EndCurrentEdit();
            CheckNewItemRow();
            return true;
        }

        public bool PostEditor()
        {
            if (GridControl == null || !GridControl.IsCurrentCellInEditMode) return true;
            return GridControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public override void CloseEditor() { if (GridControl != null && GridControl.IsCurrentCellInEditMode) GridControl.EndEdit(); }
        public void RefreshData() { if (GridControl != null) GridControl.RefreshDataSource(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }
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
        public void BestFitColumns() { if (GridControl != null) GridControl.AutoResizeColumns(); }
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
        public object Row { get; private set; }
        public int RowHandle { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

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

    public class SelectionChangedEventArgs : EventArgs
    {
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

        public GroupFooterShowMode GroupFooterShowMode { get { return OptionsView.GroupFooterShowMode; } set { OptionsView.GroupFooterShowMode = value; } }
        public string GroupFormat { get; set; }
        public VertScrollVisibility VertScrollVisibility { get; set; }

        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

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

        /// <summary>No column groups the rows any more.</summary>
        public void ClearGrouping()
        {
            foreach (var c in Columns) c.GroupIndex = -1;
        }

        // The rows are shown flat, not grouped and without detail rows, so every row is already
        // shown: expanding and collapsing groups or master rows changes nothing.
        public void ExpandAllGroups() { }
        public void ExpandMasterRow(int rowHandle) { }
        public void CollapseMasterRow(int rowHandle) { }
        public void MakeRowVisible(int rowHandle) { MakeRowVisible(rowHandle, false); }
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < RowCount) GridControl.FirstDisplayedScrollingRowIndex = rowHandle;
        }
    }

    public enum VertScrollVisibility { Never, Always, Auto }

    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle) { Appearance = appearance; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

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
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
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
    }

    public class GridBandCollection : List<GridBand>
    {
        public void AddRange(GridBand[] bands) { base.AddRange(bands); }
    }

    public class BandedGridColumn : GridColumn
    {
        public int RowIndex { get; set; }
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
    }

}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>A card per record; here the records are shown as table rows.</summary>
    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) { grid.MainView = this; }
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
    }

    /// <summary>The card template: the fields it holds.</summary>
    public class LayoutViewCard
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public GroupBordersVisibility GroupBordersVisible { get; set; }
        public List<LayoutViewField> Items { get; } = new List<LayoutViewField>();
    }

    public enum GroupBordersVisibility { Default, True, False }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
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
