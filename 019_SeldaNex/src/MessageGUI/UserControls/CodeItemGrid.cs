using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DatabaseManager.Models;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CommonLibraries.DatabaseManager;

namespace SeldaNex.MessageGUI.UserControls {
	/// <summary>
	/// Editing grid of one code list of the message module. New adds a row, Delete queues the
	/// chosen rows for deletion; Save sends the deletions, then the added and modified rows.
	/// The derived grids say which list they edit and how it is read and stored.
	/// </summary>
	public abstract class CodeItemGrid<T> : XtraUserControl where T : class, new() {
		private bool hasChanges = false;
		private readonly GridControl gridControl1;
		private readonly GridView gridView1;

		public bool HasChanges {
			get { return hasChanges || DeletedItems.Count > 0; }
		}

		public List<T> CodeItems { get; set; }
		public List<T> ChosenItems { get; set; }
		public List<T> DeletedItems { get; set; }

		protected CodeItemGrid(string listName, params string[] columns) {
			DeletedItems = new List<T>();

			gridControl1 = new GridControl();
			gridView1 = new GridView();
			gridControl1.MainView = gridView1;
			gridControl1.Dock = DockStyle.Fill;
			foreach (string column in columns)
				AddColumn(column);
			gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
			this.Controls.Add(gridControl1);

			cJTDevExToolStrip tsDet = new cJTDevExToolStrip(
						ActiveDatabase.DatabaseHandler, "DETAIL", listName);
			tsDet.ItemClicked += new EventHandler(Det_toolstrip_ItemClicked);
			tsDet.Dock = DockStyle.Top;
			this.Controls.Add(tsDet);

			CodeItems = LoadItems();
			gridControl1.DataSource = CodeItems;
		}

		public bool Save() {
			gridView1.CloseEditor();
			if (gridView1.UpdateCurrentRow()) {
				foreach (T item in DeletedItems)
					DeleteItem(item);
				DeletedItems.Clear();
				CodeItems = UpdateItems(CodeItems);
				gridControl1.DataSource = CodeItems;
				gridControl1.RefreshDataSource();
				hasChanges = false;
				return true;
			}
			return false;
		}

		private void AddColumn(string fieldName) {
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = fieldName;
			column.Visible = true;
			gridView1.Columns.Add(column);
		}

		private void SetChosenObjects() {
			ChosenItems = new List<T>();
			foreach (int rowHandle in gridView1.GetSelectedRows()) {
				T item = gridView1.GetRow(rowHandle) as T;
				if (item != null)
					ChosenItems.Add(item);
			}
		}

		private void Det_toolstrip_ItemClicked(object sender, EventArgs e) {
			string key = ((ItemClickEventArgs)e).Item.Tag.ToString();
			if (key.StartsWith("New")) {
				T added = new T();
				SetState(added, "Added");
				CodeItems.Add(added);
				gridControl1.RefreshDataSource();
				hasChanges = true;
			} else if (key == "Delete") {
				SetChosenObjects();
				foreach (T item in ChosenItems) {
					CodeItems.Remove(item);
					// A row that was never saved has nothing to delete in the database.
					if (GetState(item) != "Added")
						DeletedItems.Add(item);
				}
				gridControl1.RefreshDataSource();
			}
		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			hasChanges = true;
			T item = gridView1.GetRow(e.RowHandle) as T;
			// Rows read from the database become "Modified"; new rows stay "Added".
			if (item != null && String.IsNullOrEmpty(GetState(item)))
				SetState(item, "Modified");
		}

		protected abstract List<T> LoadItems();
		protected abstract void DeleteItem(T item);
		protected abstract List<T> UpdateItems(List<T> items);
		protected abstract string GetState(T item);
		protected abstract void SetState(T item, string state);
	}
}
