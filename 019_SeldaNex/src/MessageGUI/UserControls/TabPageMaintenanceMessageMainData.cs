/*
 * Shows one maintenance message in editable DevExpress fields: description, department, extended
 * object description and missing modelling, plus read-only created and modified fields. Every
 * editor binds its EditValue to a property of the message through one BindingSource. That source
 * is typed to MaintenanceMessage at design time and gets a real object only when SetData runs, so
 * SetData must be called before the fields show or save data. SetData also fills the department
 * lookup from MessageDatabaseHandler.
 */
using DatabaseManager.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MessageDataManagement;
using DevExpress.XtraEditors.Controls;

namespace SeldaNex.MessageGUI.UserControls
{
    public class TabPageMaintenanceMessageMainData : DevExpress.XtraEditors.XtraUserControl {

        /// <summary>
        /// Holds one code and description pair for the department lookup. ToString returns
        /// Description, so wherever an item is shown as plain text the description appears, not the
        /// code.
        /// </summary>
        class ComboBoxListItem
        {
            public string Code { get; set; }
            public string Description { get; set; }

            public ComboBoxListItem(string code, string description)
            {
                Code = code;
                Description = description;
            }

            public override string ToString()
            {
                return Description;
            }
        }

        #region Windows Form designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PanelControl panelControl1;
        private GroupControl descriptionGroupControl;
        private MemoEdit descriptionMemoEdit;
        private BindingSource maintenanceMessageBindingSource;
        private GroupControl categoryGroupControl;
        private LabelControl departmentLabel;
        private GardetoLookUpEdit appliesToDepartmentGardetoLookUpEdit;
        private GroupControl createdAndModifiedGroupControl;
        private LabelControl modifiedLabelControl;
        private LabelControl createdLabelControl;
        private TextEdit createdByTextEdit;
        private TextEdit createdDateTextEdit;
        private TextEdit modifiedByTextEdit;
        private TextEdit modifiedDateTextEdit;
        private GroupControl equipmentGroupControl;
        private LabelControl missingModellingLabelControl;
        private LabelControl extendedDescriptionLabelControl;
        private MemoEdit objectMissingMemoEdit;
        private MemoEdit objectDescriptionMemoEdit;

        #endregion

        public TabPageMaintenanceMessageMainData() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Puts the single message object behind the control's own binding source, so every bound
        /// editor reads from it and writes edits back to it. Each call then reloads the department
        /// list.
        /// </summary>
        internal void SetData(BindingSource bindingSource, DatabaseManager.Models.MaintenanceMessage maintenanceMessageObject)
        {
            maintenanceMessageBindingSource.DataSource = maintenanceMessageObject;
            FillDropDownLists();
        }

        private void FillDropDownLists()
        {
            // Lists only departments with Status "A", sorted by description. Because ValueMember
            // is "Code", the lookup's EditValue, which is bound to DepartmentCode, stores the code
            // while the list shows the description.
            appliesToDepartmentGardetoLookUpEdit.Properties.DataSource = MessageDatabaseHandler.Instance.DepartmentCodes
                .Where(x => x.Status == "A").OrderBy(x => x.Description).Select(x => new ComboBoxListItem(x.Code, x.Description)).ToList();
            appliesToDepartmentGardetoLookUpEdit.Properties.DisplayMember = "Description";
            appliesToDepartmentGardetoLookUpEdit.Properties.NullText = "";
            appliesToDepartmentGardetoLookUpEdit.Properties.ValueMember = "Code";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components owns the binding source, which was created with it as its container, so
            // disposing components also disposes the binding source.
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.equipmentGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.objectMissingMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.maintenanceMessageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.objectDescriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.missingModellingLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.extendedDescriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.createdAndModifiedGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.modifiedByTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.modifiedDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createdByTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createdDateTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.modifiedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.createdLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.categoryGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.appliesToDepartmentGardetoLookUpEdit = new GardetoLookUpEdit();
            this.departmentLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.descriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equipmentGroupControl)).BeginInit();
            this.equipmentGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectMissingMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceMessageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDescriptionMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdAndModifiedGroupControl)).BeginInit();
            this.createdAndModifiedGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modifiedByTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modifiedDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryGroupControl)).BeginInit();
            this.categoryGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appliesToDepartmentGardetoLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionGroupControl)).BeginInit();
            this.descriptionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.equipmentGroupControl);
            this.panelControl1.Controls.Add(this.createdAndModifiedGroupControl);
            this.panelControl1.Controls.Add(this.categoryGroupControl);
            this.panelControl1.Controls.Add(this.descriptionGroupControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1189, 531);
            this.panelControl1.TabIndex = 0;
            // 
            // equipmentGroupControl
            // 
            this.equipmentGroupControl.Controls.Add(this.objectMissingMemoEdit);
            this.equipmentGroupControl.Controls.Add(this.objectDescriptionMemoEdit);
            this.equipmentGroupControl.Controls.Add(this.missingModellingLabelControl);
            this.equipmentGroupControl.Controls.Add(this.extendedDescriptionLabelControl);
            this.equipmentGroupControl.Location = new System.Drawing.Point(6, 266);
            this.equipmentGroupControl.Name = "equipmentGroupControl";
            this.equipmentGroupControl.Size = new System.Drawing.Size(960, 248);
            this.equipmentGroupControl.TabIndex = 3;
            this.equipmentGroupControl.Text = "Anleggstilknytning";
            // 
            // objectMissingMemoEdit
            // 
            this.objectMissingMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "ObjectMissing", true));
            this.objectMissingMemoEdit.Location = new System.Drawing.Point(5, 148);
            this.objectMissingMemoEdit.Name = "objectMissingMemoEdit";
            this.objectMissingMemoEdit.Size = new System.Drawing.Size(949, 79);
            this.objectMissingMemoEdit.TabIndex = 3;
            // 
            // maintenanceMessageBindingSource
            // 
            this.maintenanceMessageBindingSource.DataSource = typeof(DatabaseManager.Models.MaintenanceMessage);
            // 
            // objectDescriptionMemoEdit
            // 
            this.objectDescriptionMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "ObjectDescription", true));
            this.objectDescriptionMemoEdit.Location = new System.Drawing.Point(6, 44);
            this.objectDescriptionMemoEdit.Name = "objectDescriptionMemoEdit";
            this.objectDescriptionMemoEdit.Size = new System.Drawing.Size(949, 79);
            this.objectDescriptionMemoEdit.TabIndex = 2;
            // 
            // missingModellingLabelControl
            // 
            this.missingModellingLabelControl.Location = new System.Drawing.Point(6, 129);
            this.missingModellingLabelControl.Name = "missingModellingLabelControl";
            this.missingModellingLabelControl.Size = new System.Drawing.Size(99, 13);
            this.missingModellingLabelControl.TabIndex = 1;
            this.missingModellingLabelControl.Text = "Modellering mangler:";
            // 
            // extendedDescriptionLabelControl
            // 
            this.extendedDescriptionLabelControl.Location = new System.Drawing.Point(6, 24);
            this.extendedDescriptionLabelControl.Name = "extendedDescriptionLabelControl";
            this.extendedDescriptionLabelControl.Size = new System.Drawing.Size(125, 13);
            this.extendedDescriptionLabelControl.TabIndex = 0;
            this.extendedDescriptionLabelControl.Text = "Utvidet objektbeskrivelse:";
            // 
            // createdAndModifiedGroupControl
            // 
            this.createdAndModifiedGroupControl.Controls.Add(this.modifiedByTextEdit);
            this.createdAndModifiedGroupControl.Controls.Add(this.modifiedDateTextEdit);
            this.createdAndModifiedGroupControl.Controls.Add(this.createdByTextEdit);
            this.createdAndModifiedGroupControl.Controls.Add(this.createdDateTextEdit);
            this.createdAndModifiedGroupControl.Controls.Add(this.modifiedLabelControl);
            this.createdAndModifiedGroupControl.Controls.Add(this.createdLabelControl);
            this.createdAndModifiedGroupControl.Location = new System.Drawing.Point(568, 163);
            this.createdAndModifiedGroupControl.Name = "createdAndModifiedGroupControl";
            this.createdAndModifiedGroupControl.Size = new System.Drawing.Size(398, 96);
            this.createdAndModifiedGroupControl.TabIndex = 2;
            // 
            // modifiedByTextEdit
            // 
            this.modifiedByTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "ModifiedBy", true));
            this.modifiedByTextEdit.Location = new System.Drawing.Point(65, 50);
            this.modifiedByTextEdit.Name = "modifiedByTextEdit";
            this.modifiedByTextEdit.Properties.ReadOnly = true;
            this.modifiedByTextEdit.Size = new System.Drawing.Size(100, 20);
            this.modifiedByTextEdit.TabIndex = 5;
            // 
            // modifiedDateTextEdit
            // 
            this.modifiedDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "ModifiedDate", true));
            this.modifiedDateTextEdit.Location = new System.Drawing.Point(165, 50);
            this.modifiedDateTextEdit.Name = "modifiedDateTextEdit";
            this.modifiedDateTextEdit.Properties.ReadOnly = true;
            this.modifiedDateTextEdit.Size = new System.Drawing.Size(227, 20);
            this.modifiedDateTextEdit.TabIndex = 4;
            // 
            // createdByTextEdit
            // 
            this.createdByTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "CreatedBy", true));
            this.createdByTextEdit.Location = new System.Drawing.Point(65, 24);
            this.createdByTextEdit.Name = "createdByTextEdit";
            this.createdByTextEdit.Properties.ReadOnly = true;
            this.createdByTextEdit.Size = new System.Drawing.Size(100, 20);
            this.createdByTextEdit.TabIndex = 3;
            // 
            // createdDateTextEdit
            // 
            this.createdDateTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "CreatedDate", true));
            this.createdDateTextEdit.Location = new System.Drawing.Point(165, 24);
            this.createdDateTextEdit.Name = "createdDateTextEdit";
            this.createdDateTextEdit.Properties.ReadOnly = true;
            this.createdDateTextEdit.Size = new System.Drawing.Size(227, 20);
            this.createdDateTextEdit.TabIndex = 2;
            // 
            // modifiedLabelControl
            // 
            this.modifiedLabelControl.Location = new System.Drawing.Point(6, 53);
            this.modifiedLabelControl.Name = "modifiedLabelControl";
            this.modifiedLabelControl.Size = new System.Drawing.Size(36, 13);
            this.modifiedLabelControl.TabIndex = 1;
            this.modifiedLabelControl.Text = "Endret:";
            // 
            // createdLabelControl
            // 
            this.createdLabelControl.Location = new System.Drawing.Point(6, 24);
            this.createdLabelControl.Name = "createdLabelControl";
            this.createdLabelControl.Size = new System.Drawing.Size(52, 13);
            this.createdLabelControl.TabIndex = 0;
            this.createdLabelControl.Text = "Opprettet:";
            // 
            // categoryGroupControl
            // 
            this.categoryGroupControl.Controls.Add(this.appliesToDepartmentGardetoLookUpEdit);
            this.categoryGroupControl.Controls.Add(this.departmentLabel);
            this.categoryGroupControl.Location = new System.Drawing.Point(6, 163);
            this.categoryGroupControl.Name = "categoryGroupControl";
            this.categoryGroupControl.Size = new System.Drawing.Size(555, 96);
            this.categoryGroupControl.TabIndex = 1;
            this.categoryGroupControl.Text = "Kategorisering";
            // 
            // appliesToDepartmentGardetoLookUpEdit
            // 
            this.appliesToDepartmentGardetoLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "DepartmentCode", true));
            this.appliesToDepartmentGardetoLookUpEdit.Location = new System.Drawing.Point(94, 24);
            this.appliesToDepartmentGardetoLookUpEdit.Name = "appliesToDepartmentGardetoLookUpEdit";
            this.appliesToDepartmentGardetoLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.appliesToDepartmentGardetoLookUpEdit.Size = new System.Drawing.Size(278, 20);
            this.appliesToDepartmentGardetoLookUpEdit.TabIndex = 1;
            // 
            // departmentLabel
            // 
            this.departmentLabel.Location = new System.Drawing.Point(6, 24);
            this.departmentLabel.Name = "departmentLabel";
            this.departmentLabel.Size = new System.Drawing.Size(81, 13);
            this.departmentLabel.TabIndex = 0;
            this.departmentLabel.Text = "Gjelder avdeling:";
            // 
            // descriptionGroupControl
            // 
            this.descriptionGroupControl.Controls.Add(this.descriptionMemoEdit);
            this.descriptionGroupControl.Location = new System.Drawing.Point(6, 6);
            this.descriptionGroupControl.Name = "descriptionGroupControl";
            this.descriptionGroupControl.Size = new System.Drawing.Size(960, 150);
            this.descriptionGroupControl.TabIndex = 0;
            this.descriptionGroupControl.Text = "Beskrivelse";
            // 
            // descriptionMemoEdit
            // 
            this.descriptionMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.maintenanceMessageBindingSource, "Description", true));
            this.descriptionMemoEdit.Location = new System.Drawing.Point(6, 24);
            this.descriptionMemoEdit.Name = "descriptionMemoEdit";
            this.descriptionMemoEdit.Size = new System.Drawing.Size(954, 121);
            this.descriptionMemoEdit.TabIndex = 0;
            // 
            // TabPageMaintenanceMessageMainData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "TabPageMaintenanceMessageMainData";
            this.Size = new System.Drawing.Size(1189, 531);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.equipmentGroupControl)).EndInit();
            this.equipmentGroupControl.ResumeLayout(false);
            this.equipmentGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectMissingMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maintenanceMessageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDescriptionMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdAndModifiedGroupControl)).EndInit();
            this.createdAndModifiedGroupControl.ResumeLayout(false);
            this.createdAndModifiedGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modifiedByTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modifiedDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdByTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createdDateTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryGroupControl)).EndInit();
            this.categoryGroupControl.ResumeLayout(false);
            this.categoryGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appliesToDepartmentGardetoLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionGroupControl)).EndInit();
            this.descriptionGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
