namespace SeldaNex.MessageGUI.UserControls {
	partial class EvaluationCheckListConfigGrid {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.evaluationCheckListConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSorting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colParked = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.evaluationCheckListConfigBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// evaluationCheckListConfigBindingSource
			// 
			this.evaluationCheckListConfigBindingSource.DataSource = typeof(DatabaseManager.Models.EvaluationCheckListConfig);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.gridControl1);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(833, 456);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "";
			// 
			// gridControl1
			// 
			this.gridControl1.DataSource = this.evaluationCheckListConfigBindingSource;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(2, 20);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.gridControl1.Size = new System.Drawing.Size(829, 434);
			this.gridControl1.TabIndex = 2;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSorting,
            this.colText,
            this.colParked,
            this.colCreatedBy,
            this.colCreatedDate,
            this.colModifiedBy,
            this.colModifiedDate});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSorting, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			// 
			// colSorting
			// 
			this.colSorting.FieldName = "Sorting";
			this.colSorting.Name = "colSorting";
			this.colSorting.Visible = true;
			this.colSorting.VisibleIndex = 0;
			this.colSorting.Caption = "Sortering";
			// 
			// colText
			// 
			this.colText.FieldName = "Text";
			this.colText.Name = "colText";
			this.colText.Visible = true;
			this.colText.VisibleIndex = 1;
			this.colText.Width = 455;
			this.colText.Caption = "Utredningskrav";
			// 
			// colParked
			// 
			this.colParked.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colParked.FieldName = "Parked";
			this.colParked.Name = "colParked";
			this.colParked.Visible = true;
			this.colParked.VisibleIndex = 2;
			this.colParked.Caption = "Parkert";
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// colCreatedBy
			// 
			this.colCreatedBy.FieldName = "CreatedBy";
			this.colCreatedBy.Name = "colCreatedBy";
			this.colCreatedBy.OptionsColumn.ReadOnly = true;
			this.colCreatedBy.Visible = true;
			this.colCreatedBy.VisibleIndex = 3;
			this.colCreatedBy.Caption = "Opprettet av";
			// 
			// colCreatedDate
			// 
			this.colCreatedDate.FieldName = "CreatedDate";
			this.colCreatedDate.Name = "colCreatedDate";
			this.colCreatedDate.OptionsColumn.ReadOnly = true;
			this.colCreatedDate.Visible = true;
			this.colCreatedDate.VisibleIndex = 4;
			this.colCreatedDate.Caption = "Opprettet dato";
			// 
			// colModifiedBy
			// 
			this.colModifiedBy.FieldName = "ModifiedBy";
			this.colModifiedBy.Name = "colModifiedBy";
			this.colModifiedBy.OptionsColumn.ReadOnly = true;
			this.colModifiedBy.Visible = true;
			this.colModifiedBy.VisibleIndex = 5;
			this.colModifiedBy.Caption = "Endret av";
			// 
			// colModifiedDate
			// 
			this.colModifiedDate.FieldName = "ModifiedDate";
			this.colModifiedDate.Name = "colModifiedDate";
			this.colModifiedDate.OptionsColumn.ReadOnly = true;
			this.colModifiedDate.Visible = true;
			this.colModifiedDate.VisibleIndex = 6;
			this.colModifiedDate.Caption = "Endret dato";
			// 
			// EvaluationCheckListConfigGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl1);
			this.Name = "EvaluationCheckListConfigGrid";
			this.Size = new System.Drawing.Size(833, 456);
			((System.ComponentModel.ISupportInitialize)(this.evaluationCheckListConfigBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.BindingSource evaluationCheckListConfigBindingSource;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colSorting;
		private DevExpress.XtraGrid.Columns.GridColumn colText;
		private DevExpress.XtraGrid.Columns.GridColumn colParked;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedBy;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedDate;
		private DevExpress.XtraGrid.Columns.GridColumn colModifiedBy;
		private DevExpress.XtraGrid.Columns.GridColumn colModifiedDate;
	}
}
