namespace SeldaNex.MessageGUI.UserControls
{
    partial class TabPageOperationMessageMainData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Koden som Windowsskjemadesigneren genererte

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControlOperationMessageMainData = new DevExpress.XtraEditors.PanelControl();
            this.groupControlDescription = new DevExpress.XtraEditors.GroupControl();
            this.memoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.groupControlOperationMessageCategorization = new DevExpress.XtraEditors.GroupControl();
            this.checkEditRegisterAsError = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gardetoLookUpEditAppliesToDepartment = new GardetoLookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textCreatedDate = new DevExpress.XtraEditors.TextEdit();
            this.labelCreated = new DevExpress.XtraEditors.LabelControl();
            this.labelModified = new DevExpress.XtraEditors.LabelControl();
            this.textCreatedBy = new DevExpress.XtraEditors.TextEdit();
            this.textModifiedBy = new DevExpress.XtraEditors.TextEdit();
            this.textModifiedDate = new DevExpress.XtraEditors.TextEdit();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOperationMessageMainData)).BeginInit();
            this.panelControlOperationMessageMainData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).BeginInit();
            this.groupControlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOperationMessageCategorization)).BeginInit();
            this.groupControlOperationMessageCategorization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterAsError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gardetoLookUpEditAppliesToDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCreatedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCreatedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textModifiedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textModifiedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlOperationMessageMainData
            // 
            this.panelControlOperationMessageMainData.Controls.Add(this.groupControlDescription);
            this.panelControlOperationMessageMainData.Controls.Add(this.groupControlOperationMessageCategorization);
            this.panelControlOperationMessageMainData.Controls.Add(this.groupControl1);
            this.panelControlOperationMessageMainData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlOperationMessageMainData.Location = new System.Drawing.Point(0, 0);
            this.panelControlOperationMessageMainData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControlOperationMessageMainData.Name = "panelControlOperationMessageMainData";
            this.panelControlOperationMessageMainData.Size = new System.Drawing.Size(1131, 632);
            this.panelControlOperationMessageMainData.TabIndex = 0;
            // 
            // groupControlDescription
            // 
            this.groupControlDescription.Controls.Add(this.memoEditDescription);
            this.groupControlDescription.Location = new System.Drawing.Point(21, 11);
            this.groupControlDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControlDescription.Name = "groupControlDescription";
            this.groupControlDescription.Size = new System.Drawing.Size(1088, 120);
            this.groupControlDescription.TabIndex = 1;
            this.groupControlDescription.Text = "Beskrivelse";
            // 
            // memoEditDescription
            // 
            this.memoEditDescription.Location = new System.Drawing.Point(5, 22);
            this.memoEditDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.memoEditDescription.Name = "memoEditDescription";
            this.memoEditDescription.Size = new System.Drawing.Size(1078, 94);
            this.memoEditDescription.TabIndex = 0;
            // 
            // groupControlOperationMessageCategorization
            // 
            this.groupControlOperationMessageCategorization.Controls.Add(this.checkEditRegisterAsError);
            this.groupControlOperationMessageCategorization.Controls.Add(this.labelControl2);
            this.groupControlOperationMessageCategorization.Controls.Add(this.gardetoLookUpEditAppliesToDepartment);
            this.groupControlOperationMessageCategorization.Controls.Add(this.labelControl1);
            this.groupControlOperationMessageCategorization.Location = new System.Drawing.Point(21, 137);
            this.groupControlOperationMessageCategorization.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControlOperationMessageCategorization.Name = "groupControlOperationMessageCategorization";
            this.groupControlOperationMessageCategorization.Size = new System.Drawing.Size(763, 90);
            this.groupControlOperationMessageCategorization.TabIndex = 2;
            this.groupControlOperationMessageCategorization.Text = "Kategorisering";
            // 
            // checkEditRegisterAsError
            // 
            this.checkEditRegisterAsError.Enabled = false;
            this.checkEditRegisterAsError.Location = new System.Drawing.Point(694, 32);
            this.checkEditRegisterAsError.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkEditRegisterAsError.Name = "checkEditRegisterAsError";
            this.checkEditRegisterAsError.Properties.Caption = "Ja/Nei";
            this.checkEditRegisterAsError.Size = new System.Drawing.Size(64, 19);
            this.checkEditRegisterAsError.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(567, 32);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(118, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Registreres i feilregister:";
            // 
            // gardetoLookUpEditAppliesToDepartment
            // 
            this.gardetoLookUpEditAppliesToDepartment.Location = new System.Drawing.Point(93, 31);
            this.gardetoLookUpEditAppliesToDepartment.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gardetoLookUpEditAppliesToDepartment.Name = "gardetoLookUpEditAppliesToDepartment";
            this.gardetoLookUpEditAppliesToDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gardetoLookUpEditAppliesToDepartment.Size = new System.Drawing.Size(412, 20);
            this.gardetoLookUpEditAppliesToDepartment.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 33);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(81, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Gjelder avdeling:";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.textCreatedDate);
            this.groupControl1.Controls.Add(this.labelCreated);
            this.groupControl1.Controls.Add(this.labelModified);
            this.groupControl1.Controls.Add(this.textCreatedBy);
            this.groupControl1.Controls.Add(this.textModifiedBy);
            this.groupControl1.Controls.Add(this.textModifiedDate);
            this.groupControl1.Location = new System.Drawing.Point(789, 137);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(320, 90);
            this.groupControl1.TabIndex = 3;
            // 
            // textCreatedDate
            // 
            this.textCreatedDate.Location = new System.Drawing.Point(150, 30);
            this.textCreatedDate.Name = "textCreatedDate";
            this.textCreatedDate.Properties.ReadOnly = true;
            this.textCreatedDate.Size = new System.Drawing.Size(160, 20);
            this.textCreatedDate.TabIndex = 5;
            // 
            // labelCreated
            // 
            this.labelCreated.Location = new System.Drawing.Point(10, 30);
            this.labelCreated.Name = "labelCreated";
            this.labelCreated.Size = new System.Drawing.Size(52, 13);
            this.labelCreated.TabIndex = 38;
            this.labelCreated.Text = "Opprettet:";
            // 
            // labelModified
            // 
            this.labelModified.Location = new System.Drawing.Point(10, 60);
            this.labelModified.Name = "labelModified";
            this.labelModified.Size = new System.Drawing.Size(36, 13);
            this.labelModified.TabIndex = 39;
            this.labelModified.Text = "Endret:";
            // 
            // textCreatedBy
            // 
            this.textCreatedBy.Location = new System.Drawing.Point(90, 30);
            this.textCreatedBy.Name = "textCreatedBy";
            this.textCreatedBy.Properties.ReadOnly = true;
            this.textCreatedBy.Size = new System.Drawing.Size(60, 20);
            this.textCreatedBy.TabIndex = 4;
            // 
            // textModifiedBy
            // 
            this.textModifiedBy.Location = new System.Drawing.Point(90, 60);
            this.textModifiedBy.Name = "textModifiedBy";
            this.textModifiedBy.Properties.ReadOnly = true;
            this.textModifiedBy.Size = new System.Drawing.Size(60, 20);
            this.textModifiedBy.TabIndex = 6;
            // 
            // textModifiedDate
            // 
            this.textModifiedDate.Location = new System.Drawing.Point(150, 60);
            this.textModifiedDate.Name = "textModifiedDate";
            this.textModifiedDate.Properties.ReadOnly = true;
            this.textModifiedDate.Size = new System.Drawing.Size(160, 20);
            this.textModifiedDate.TabIndex = 7;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(DatabaseManager.Models.OperationMessage);
            // 
            // TabPageOperationMessageMainData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlOperationMessageMainData);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TabPageOperationMessageMainData";
            this.Size = new System.Drawing.Size(1131, 632);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOperationMessageMainData)).EndInit();
            this.panelControlOperationMessageMainData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).EndInit();
            this.groupControlDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOperationMessageCategorization)).EndInit();
            this.groupControlOperationMessageCategorization.ResumeLayout(false);
            this.groupControlOperationMessageCategorization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterAsError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gardetoLookUpEditAppliesToDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCreatedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCreatedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textModifiedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textModifiedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource operationMessageBindingSource;
        private DevExpress.XtraEditors.PanelControl panelControlOperationMessageMainData;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit textCreatedDate;
        private DevExpress.XtraEditors.LabelControl labelCreated;
        private DevExpress.XtraEditors.LabelControl labelModified;
        private DevExpress.XtraEditors.TextEdit textCreatedBy;
        private DevExpress.XtraEditors.TextEdit textModifiedBy;
        private DevExpress.XtraEditors.TextEdit textModifiedDate;
        private DevExpress.XtraEditors.GroupControl groupControlOperationMessageCategorization;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private GardetoLookUpEdit gardetoLookUpEditAppliesToDepartment;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEditRegisterAsError;
        private DevExpress.XtraEditors.GroupControl groupControlDescription;
        private DevExpress.XtraEditors.MemoEdit memoEditDescription;
        private System.Windows.Forms.BindingSource bindingSource1;
    }
}
