/*
 * Edits the evaluation checklist configuration rows in a DevExpress grid. The constructor adds a
 * toolbar and binds the grid to the rows loaded from the message database handler. A toolbar key
 * starting with "New" appends a row marked "Added", and "Delete" moves the selected rows out of
 * the bound list into DeletedResources. Cell edits raise the change flag and mark untouched rows
 * "Modified". Save deletes the pending rows by id, sends the whole list for update and rebinds to
 * the list that comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CommonLibraries.DatabaseManager;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid; 
using DatabaseManager.Models;

using SeldaNex.Localization;

namespace SeldaNex.MessageGUI.UserControls {
	public partial class EvaluationCheckListConfigGrid : XtraUserControl {
		private bool hasChanges = false;
		public bool HasChanges { 
			// Deleting never sets hasChanges, so pending deletions are counted here.
			get { return hasChanges || DeletedResources.Count > 0; } }

		public List<FieldInfo> FieldInfosDetail {
			get {
				return FieldInfo.GetFieldInfosForCategory("MATURITYCODE");
			}
		}

		public List<EvaluationCheckListConfig> ConfigItems { get; set; }
		public List<EvaluationCheckListConfig> ChosenResources { get; set; }
		public List<EvaluationCheckListConfig> DeletedResources { get; set; }
		
		public EvaluationCheckListConfigGrid() {
			InitializeComponent();
			DeletedResources = new List<EvaluationCheckListConfig>();

			cJTDevExToolStrip tsDet = new cJTDevExToolStrip(
						ActiveDatabase.DatabaseHandler,"DETAIL","KODE_EVALUATIONCHECKLIST_CONFIG");

			tsDet.ItemClicked += new EventHandler(Det_toolstrip_ItemClicked);
			tsDet.Dock = DockStyle.Top;
			tsDet.TabIndex = 0;
			tsDet.Location = new System.Drawing.Point(0, 0);
			this.Controls.Add(tsDet);


			//load data
			ConfigItems = MessageDataManagement.MessageDatabaseHandler.Instance.GetEvaluationCheckListConfigs();
			// An empty list replaces null so that New can append to it and the grid still binds.
			if (ConfigItems == null)
				ConfigItems = new List<EvaluationCheckListConfig>();
			// The grid is bound to this same list instance, so rows added to or removed from
			// ConfigItems show after RefreshDataSource.
			evaluationCheckListConfigBindingSource.DataSource = ConfigItems;
			this.gridControl1.RefreshDataSource();
		}



		public bool Save() {
			gridView1.CloseEditor();
			// CloseEditor pushes any open cell edit into the row first; if the row then fails to
			// update, nothing is saved, deletions stay pending and false is returned.
			if (gridView1.UpdateCurrentRow()) {
				SaveDeletedResources();
				// The returned list replaces ConfigItems and is rebound, so it must not be null.
				ConfigItems = MessageDataManagement.MessageDatabaseHandler.Instance.
					UpdateEvaluationCheckListConfigItem(ConfigItems);
				evaluationCheckListConfigBindingSource.DataSource = ConfigItems;
				this.gridControl1.RefreshDataSource();
				hasChanges = false;
				return true;
			}
			return false;
		}

		public void SetChosenObjects() {
			int[] rows = ((GridView)this.gridControl1.MainView).GetSelectedRows();
			ChosenResources = new List<EvaluationCheckListConfig>();
			if (rows.Count() > 0) {
				foreach (int rowHandle in rows) {
					object obj = ((GridView)gridControl1.MainView).GetRow(rowHandle);
					if (obj != null)
						ChosenResources.Add((EvaluationCheckListConfig)obj);
				}
			}
		}

		private void Det_toolstrip_ItemClicked(object sender, EventArgs e) {
			string key = ((ItemClickEventArgs)(e)).Item.Tag.ToString();
			// The length check keeps Substring from throwing: "New" passes, "Ne" does not.
			if (key.Length > 2 && key.Substring(0, 3) == "New") {
				EvaluationCheckListConfig newItem = new EvaluationCheckListConfig();
				newItem.StateText = "Added";
				ConfigItems.Add(newItem);
				this.gridControl1.RefreshDataSource();
				hasChanges = true;
			} else if (key == "Delete") {
				this.SetChosenObjects();

				// This is ConfigItems itself, so removing here also drops the row from what Save
				// sends.
				var rows = (List<EvaluationCheckListConfig>)this.evaluationCheckListConfigBindingSource.DataSource;
				foreach (var row in ChosenResources) {
					rows.Remove(row);
					DeletedResources.Add(row);
				}
				gridControl1.RefreshDataSource();
			}
		}

		public void SaveDeletedResources() {
			if (DeletedResources.Count > 0) {
				foreach (var row in DeletedResources)
					MessageDataManagement.MessageDatabaseHandler.Instance.DeleteEvaluationCheckListConfigItem(row.Id);
				// The list is cleared only after every delete call returns.
				DeletedResources.Clear();
			}
		}

		/// <summary>
		/// Gives the first selected row that is not null, or null if there is none.
		/// </summary>
		public EvaluationCheckListConfig FindCurrentObject() {
			int[] rows = ((GridView)this.gridControl1.MainView).GetSelectedRows();
			if (rows.Count() > 0) {
				foreach (int rowHandle in rows) {
					object obj = ((GridView)gridControl1.MainView).GetRow(rowHandle);
					if (obj != null)
						return (EvaluationCheckListConfig)obj;
				}
			}
			return null;
		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			hasChanges = true;
			EvaluationCheckListConfig fi = FindCurrentObject();
			// Only rows with no state yet become "Modified"; "Added" rows keep their state.
			if (String.IsNullOrEmpty(fi.StateText)) {
				if ((fi.StateText ?? "") != "Added")
					fi.StateText = "Modified";
			}
		}

		private void gridControl1_Click(object sender, EventArgs e) {

		}
	}
}
