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
	/// Editing grid of the maturity codes. New adds a row, Delete queues the chosen rows for
	/// deletion; Save sends the deletions, then the added and modified rows.
	/// </summary>
	public class MaturityCodeGrid : XtraUserControl {
		private bool hasChanges = false;
		private readonly GridControl gridControl1;
		private readonly GridView gridView1;

		public bool HasChanges {
			get { return hasChanges || DeletedItems.Count > 0; }
		}

		public List<MaturityCode> CodeItems { get; set; }
		public List<MaturityCode> ChosenItems { get; set; }
		public List<MaturityCode> DeletedItems { get; set; }

		public MaturityCodeGrid() {
			DeletedItems = new List<MaturityCode>();

			gridControl1 = new GridControl();
			gridView1 = new GridView();
			gridControl1.MainView = gridView1;
			gridControl1.Dock = DockStyle.Fill;
			AddColumn("Code");
			AddColumn("Description");
			AddColumn("Activated");
			gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
			this.Controls.Add(gridControl1);

			cJTDevExToolStrip tsDet = new cJTDevExToolStrip(
						ActiveDatabase.DatabaseHandler, "DETAIL", "KODE_MATURITYCODE");
			tsDet.ItemClicked += new EventHandler(Det_toolstrip_ItemClicked);
			tsDet.Dock = DockStyle.Top;
			this.Controls.Add(tsDet);

			CodeItems = MessageDataManagement.MessageDatabaseHandler.Instance.MaturityCodes.ToList();
			gridControl1.DataSource = CodeItems;
		}

		public bool Save() {
			gridView1.CloseEditor();
			if (gridView1.UpdateCurrentRow()) {
				foreach (MaturityCode item in DeletedItems)
					MessageDataManagement.MessageDatabaseHandler.Instance.DeleteMaturityCodeItem(item.Code);
				DeletedItems.Clear();
				CodeItems = MessageDataManagement.MessageDatabaseHandler.Instance.UpdateMaturityCodeItems(CodeItems);
				gridControl1.DataSource = CodeItems;
				gridControl1.RefreshDataSource();
				hasChanges = false;
			}
			return true;
		}

		private void AddColumn(string fieldName) {
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = fieldName;
			column.Visible = true;
			gridView1.Columns.Add(column);
		}

		private void SetChosenObjects() {
			ChosenItems = new List<MaturityCode>();
			foreach (int rowHandle in gridView1.GetSelectedRows()) {
				MaturityCode item = gridView1.GetRow(rowHandle) as MaturityCode;
				if (item != null)
					ChosenItems.Add(item);
			}
		}

		private void Det_toolstrip_ItemClicked(object sender, EventArgs e) {
			string key = ((ItemClickEventArgs)e).Item.Tag.ToString();
			if (key.StartsWith("New")) {
				CodeItems.Add(new MaturityCode { StateText = "Added" });
				gridControl1.RefreshDataSource();
				hasChanges = true;
			} else if (key == "Delete") {
				SetChosenObjects();
				foreach (MaturityCode item in ChosenItems) {
					CodeItems.Remove(item);
					// A row that was never saved has nothing to delete in the database.
					if (item.StateText != "Added")
						DeletedItems.Add(item);
				}
				gridControl1.RefreshDataSource();
			}
		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			hasChanges = true;
			MaturityCode item = gridView1.GetRow(e.RowHandle) as MaturityCode;
			// Rows read from the database become "Modified"; new rows stay "Added".
			if (item != null && String.IsNullOrEmpty(item.StateText))
				item.StateText = "Modified";
		}
	}
}
