/*
 * Shows a fixed-size configuration window for one ObjectView, with an Updatability group of three
 * check boxes, an auto generate check box and a columns grid. The constructor builds the controls
 * and keeps the view. The three updatability boxes are bound to the view's AllowNew, AllowEdit and
 * AllowRemove properties only when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ObjectViews.Design {
	public class ObjectViewConfigurationDialog : Form {
		private ObjectView objectView;		
		private System.Windows.Forms.CheckBox allowNewCheckBox;
		private System.Windows.Forms.CheckBox allowEditCheckBox;
		private System.Windows.Forms.CheckBox allowRemoveCheckBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid columnsGrid;
		private System.Windows.Forms.CheckBox autoGenerateColumnsCheckBox;
		private System.ComponentModel.Container components = null;

		public ObjectViewConfigurationDialog(ObjectView objectView) {
			InitializeComponent();	
			this.objectView = objectView;			
		}

		protected override void Dispose(bool disposing) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.allowNewCheckBox = new System.Windows.Forms.CheckBox();
			this.allowEditCheckBox = new System.Windows.Forms.CheckBox();
			this.allowRemoveCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.columnsGrid = new System.Windows.Forms.DataGrid();
			this.autoGenerateColumnsCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnsGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// allowNewCheckBox
			// 
			this.allowNewCheckBox.Location = new System.Drawing.Point(8, 16);
			this.allowNewCheckBox.Name = "allowNewCheckBox";
			this.allowNewCheckBox.Size = new System.Drawing.Size(104, 20);
			this.allowNewCheckBox.TabIndex = 0;
			this.allowNewCheckBox.Text = "Allow New";
			// 
			// allowEditCheckBox
			// 
			this.allowEditCheckBox.Location = new System.Drawing.Point(8, 40);
			this.allowEditCheckBox.Name = "allowEditCheckBox";
			this.allowEditCheckBox.Size = new System.Drawing.Size(104, 20);
			this.allowEditCheckBox.TabIndex = 1;
			this.allowEditCheckBox.Text = "Allow Edit";
			// 
			// allowRemoveCheckBox
			// 
			this.allowRemoveCheckBox.Location = new System.Drawing.Point(8, 64);
			this.allowRemoveCheckBox.Name = "allowRemoveCheckBox";
			this.allowRemoveCheckBox.TabIndex = 2;
			this.allowRemoveCheckBox.Text = "Allow Remove";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.allowNewCheckBox,
																					this.allowRemoveCheckBox,
																					this.allowEditCheckBox});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(116, 92);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Updatability";
			// 
			// columnsGrid
			// 
			this.columnsGrid.CaptionText = "Columns";
			this.columnsGrid.DataMember = "";
			this.columnsGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.columnsGrid.Location = new System.Drawing.Point(136, 36);
			this.columnsGrid.Name = "columnsGrid";
			this.columnsGrid.Size = new System.Drawing.Size(616, 320);
			this.columnsGrid.TabIndex = 4;
			// 
			// autoGenerateColumnsCheckBox
			// 
			this.autoGenerateColumnsCheckBox.Location = new System.Drawing.Point(136, 8);
			this.autoGenerateColumnsCheckBox.Name = "autoGenerateColumnsCheckBox";
			this.autoGenerateColumnsCheckBox.Size = new System.Drawing.Size(192, 24);
			this.autoGenerateColumnsCheckBox.TabIndex = 5;
			this.autoGenerateColumnsCheckBox.Text = "Auto Generate Columns";
			// 
			// ObjectViewConfigurationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(762, 368);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.autoGenerateColumnsCheckBox,
																		  this.columnsGrid,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ObjectViewConfigurationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ObjectView Configuration";
			this.Load += new System.EventHandler(this.ObjectViewConfigurationDialog_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.columnsGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void ObjectViewConfigurationDialog_Load(object sender, System.EventArgs e) {
		
			// Each binding ties a box's Checked state to the named view property, so the box shows
			// that property's current value when the dialog opens.
			allowNewCheckBox.DataBindings.Add("Checked", objectView, "AllowNew");
			allowEditCheckBox.DataBindings.Add("Checked", objectView, "AllowEdit");
			allowRemoveCheckBox.DataBindings.Add("Checked", objectView, "AllowRemove");
		}
	}
}
