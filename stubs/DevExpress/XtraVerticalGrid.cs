// Stand-in for DevExpress.XtraVerticalGrid (DevExpress WinForms vertical grid): VGridControl is
// a DataGridView with a row per field (caption, value) of the current record of its data source;
// category rows are shown as bold caption rows above their child rows. Edits are written back to
// the record.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridAppearanceCollection
    {
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    /// <summary>The rows of the grid (or the child rows of a row).</summary>
    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private readonly VGridControl grid;
        private readonly BaseRow parent;

        internal VGridRows(VGridControl grid, BaseRow parent) { this.grid = grid; this.parent = parent; }

        public int Count { get { return rows.Count; } }
        public BaseRow this[int index] { get { return rows[index]; } }

        /// <summary>A row (at any depth) by name.</summary>
        public BaseRow this[string name]
        {
            get
            {
                foreach (var r in rows)
                {
                    if (r.Name == name) return r;
                    var child = r.ChildRows[name];
                    if (child != null) return child;
                }
                return null;
            }
        }

        public void Add(BaseRow row)
        {
            row.ParentRow = parent;
            row.Grid = Grid;
            foreach (var child in row.ChildRows) child.Grid = row.Grid;
            rows.Add(row);
            var g = Grid;
            if (g != null) g.RowsChanged();
        }

        public void AddRange(BaseRow[] newRows) { foreach (var r in newRows) Add(r); }
        public void Remove(BaseRow row) { rows.Remove(row); var g = Grid; if (g != null) g.RowsChanged(); }
        public void Clear() { rows.Clear(); var g = Grid; if (g != null) g.RowsChanged(); }

        internal VGridControl Grid { get { return grid ?? (parent == null ? null : parent.Grid); } }

        public IEnumerator<BaseRow> GetEnumerator() { return rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }

    /// <summary>A grid with a row per field of the current record, on DataGridView.</summary>
    public class VGridControl : DataGridView, ISupportInitialize
    {
        private object dataSource;
        private string dataMember = string.Empty;
        private readonly List<BaseRow> shown = new List<BaseRow>();
        private bool filling;

        public VGridControl()
        {
            Rows = new VGridRows(this, null);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            BackgroundColor = SystemColors.Window;
            base.Columns.Add(new DataGridViewTextBoxColumn { Name = "caption", ReadOnly = true, Width = 120 });
            base.Columns.Add(new DataGridViewTextBoxColumn { Name = "value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            CellEndEdit += (s, e) => WriteBack(e.RowIndex);
            DataError += (s, e) => e.ThrowException = false;
        }

        public new VGridRows Rows { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// Appearance and LookAndFeel are kept in this stub but never applied, unlike DevExpress,
        /// which paints with them. Only a category row's own Appearance.Font is read here, in Fill.
        /// </summary>
        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
        /// <summary>
        /// RecordWidth is stored but ignored in this stub: the value column always fills the
        /// remaining width. In DevExpress it sets the width of a record.
        /// </summary>
        public int RecordWidth { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public int RowHeaderWidth
        {
            get { return base.Columns[0].Width; }
            set { if (value > 0) base.Columns[0].Width = value; }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Fill(); }
        }

        public new string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; Fill(); }
        }

        /// <summary>The record shown: the current row of the data source's table.</summary>
        public object GetRecordObject()
        {
            var list = List();
            if (list == null || list.Count == 0) return null;
            int pos = 0;
            if (BindingContext != null && dataSource != null)
            {
                try { pos = BindingContext[dataSource, dataMember].Position; }
                catch (ArgumentException) { pos = 0; }
            }
            return pos >= 0 && pos < list.Count ? list[pos] : null;
        }

        private IList List()
        {
            object ds = dataSource;
            var set = ds as DataSet;
            if (set != null) ds = dataMember.Length > 0 && set.Tables.Contains(dataMember) ? set.Tables[dataMember] : (set.Tables.Count > 0 ? set.Tables[0] : null);
            var table = ds as DataTable;
            if (table != null) return table.DefaultView;
            var src = ds as IListSource;
            if (src != null) return src.GetList();
            return ds as IList;
        }

        internal void RowsChanged() { Fill(); }

        private IEnumerable<BaseRow> Flatten(IEnumerable<BaseRow> rows)
        {
            foreach (var r in rows)
            {
                // Expanded is never checked, so this stub still shows the child rows of a
                // collapsed row, while DevExpress hides them.
                if (!r.Visible) continue;
                yield return r;
                foreach (var c in Flatten(r.ChildRows)) yield return c;
            }
        }

        /// <summary>Shows a row per visible row with the record's value of its field.</summary>
        private void Fill()
        {
            filling = true;
            try
            {
                base.Rows.Clear();
                shown.Clear();
                object record = GetRecordObject();
                foreach (var r in Flatten(Rows))
                {
                    int i = base.Rows.Add(r.Properties.Caption, r is CategoryRow ? null : r.Properties.GetDisplayText(ValueOf(record, r.Properties.FieldName)));
                    var row = base.Rows[i];
                    shown.Add(r);
                    if (r is CategoryRow)
                    {
                        row.DefaultCellStyle.Font = r.Appearance.Font ?? new Font(Font, FontStyle.Bold);
                        row.DefaultCellStyle.BackColor = SystemColors.Control;
                        row.ReadOnly = true;
                    }
                    else
                    {
                        row.Cells[1].ReadOnly = r.Properties.ReadOnly || (r.Properties.RowEdit != null && r.Properties.RowEdit.ReadOnly);
                        if (r.Height > 0) row.Height = r.Height;
                    }
                }
            }
            finally { filling = false; }
        }

        private static object ValueOf(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            var drv = record as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            var p = TypeDescriptor.GetProperties(record).Find(field, true);
            return p == null ? null : p.GetValue(record);
        }

        private void WriteBack(int rowIndex)
        {
            if (filling || rowIndex < 0 || rowIndex >= shown.Count) return;
            var r = shown[rowIndex];
            object record = GetRecordObject();
            string field = r.Properties.FieldName;
            if (record == null || string.IsNullOrEmpty(field)) return;
            object value = base.Rows[rowIndex].Cells[1].Value;
            // Only a DataRowView record takes the edit in this stub. For a record of any other
            // type, the new value stays in the cell and is lost at the next Fill, whereas
            // DevExpress posts edits to any bound source.
            var drv = record as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(field))
            {
                var col = drv.Row.Table.Columns[field];
                try { drv[field] = value == null || (value is string && ((string)value).Length == 0 && col.DataType != typeof(string)) ? DBNull.Value : Convert.ChangeType(value, col.DataType); }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                drv.EndEdit();
            }
        }

        public BaseRow FocusedRow
        {
            get { return CurrentCell == null || CurrentCell.RowIndex >= shown.Count ? null : shown[CurrentCell.RowIndex]; }
            set { int i = shown.IndexOf(value); if (i >= 0) CurrentCell = base.Rows[i].Cells[1]; }
        }

        public void RefreshDataSource() { Fill(); }
        public void UpdateFocusedRecord() { EndEdit(); }
        public void CloseEditor() { EndEdit(); }
        public void PostEditor() { EndEdit(); }
        /// <summary>
        /// BeginInit and BeginUpdate do nothing in this stub, unlike DevExpress, where BeginUpdate
        /// holds back redraws until EndUpdate. Here every row that is added, removed or cleared
        /// refills the grid at once, and EndInit or EndUpdate refills it once more.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { Fill(); }
        public void BeginUpdate() { }
        public void EndUpdate() { Fill(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>What a row shows: caption, field, editor and format.</summary>
    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public bool ReadOnly { get; set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// Value is a plain stored property in this stub: Fill never reads it and edits never write
        /// it. In DevExpress it gets and sets the row's value in the focused record.
        /// </summary>
        public object Value { get; set; }

        internal string GetDisplayText(object value)
        {
            if (!string.IsNullOrEmpty(Format.FormatString)) return Format.GetDisplayText(value);
            if (RowEdit != null) return RowEdit.GetDisplayText(value);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }
    }

    /// <summary>A row of a vertical grid; ChildRows are shown under it.</summary>
    public class BaseRow : Component
    {
        public BaseRow() { ChildRows = new VGridRows(null, this); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public int Height { get; set; }
        public RowProperties Properties { get; } = new RowProperties();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public VGridRows ChildRows { get; private set; }
        public BaseRow ParentRow { get; internal set; }
        public bool HasChildren { get { return ChildRows.Count > 0; } }

        internal DevExpress.XtraVerticalGrid.VGridControl Grid { get; set; }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; Properties.Caption = fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
}
