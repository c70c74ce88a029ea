/*
 * Binds an operation message to the editors of a tab page through a BindingSource supplied by the
 * caller. SetData stores that source, binds the read-only audit fields and the error-register
 * checkbox, loads the department lookup, and then binds the department and description editors,
 * which are the editable fields.
 */
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using MessageDataManagement;

namespace SeldaNex.MessageGUI.UserControls
{
    public partial class TabPageOperationMessageMainData : DevExpress.XtraEditors.XtraUserControl
    {
        public TabPageOperationMessageMainData()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must run only once per control, because a second call adds another binding for the same
        /// editor property, which WinForms rejects.
        /// </summary>
        internal void SetData(BindingSource bindingSource, OperationMessage operationMessageObject)
        {
            this.operationMessageBindingSource = bindingSource;

            this.SetReadOnlyFields();

            this.FillDropDownLists();

            this.gardetoLookUpEditAppliesToDepartment.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "DepartmentCode", true));
            this.memoEditDescription.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "Description", true));

        }

        /// <summary>
        /// Only replaces the stored source; bindings already added keep the source they were
        /// created with.
        /// </summary>
        public void UpdateBinding(BindingSource bindingSource)
        {
            this.operationMessageBindingSource = bindingSource;
        }

        private void SetReadOnlyFields()
        {
            this.textCreatedBy.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "CreatedBy", true));
            this.textCreatedDate.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "CreatedDate", true));
            this.textModifiedBy.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "ModifiedBy", true));
            this.textModifiedDate.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "ModifiedDate", true));
            this.checkEditRegisterAsError.DataBindings.Add(new Binding("EditValue", this.operationMessageBindingSource, "RegisterAsError", true));
        }

        /// <summary>
        /// Lists only department codes whose Status is "A", sorted by description. ValueMember Code
        /// lets the DepartmentCode binding store the code while the description is shown, and the
        /// empty NullText leaves the box blank when no department is set.
        /// </summary>
        private void FillDropDownLists()
        {
            this.gardetoLookUpEditAppliesToDepartment.Properties.DataSource = MessageDatabaseHandler.Instance.DepartmentCodes.Where(x => x.Status == "A").OrderBy(x => x.Description).Select(x => new ComboBoxListItem(x.Code, x.Description)).ToList();
            this.gardetoLookUpEditAppliesToDepartment.Properties.DisplayMember = "Description";
            this.gardetoLookUpEditAppliesToDepartment.Properties.NullText = "";
            this.gardetoLookUpEditAppliesToDepartment.Properties.ValueMember = "Code";
        }

        private class ComboBoxListItem
        {
            public ComboBoxListItem(string code, string description)
            {
                this.Code = code;
                this.Description = description;
            }
            public string Code
            { get; set; }

            public string Description
            { get; set; }

            /// <summary>
            /// Returns Description so that any text rendering of an item shows the department
            /// description.
            /// </summary>
            public override string ToString()
            {
                return this.Description;
            }
        }
    }
}
