/*
 * Handles the editing behaviour of the related-jobs form: the main job's person and date editors
 * and the sub-job grid. When a person lookup changes, the code reads that person's department from
 * t146person and stores it on the superior order or on the focused RelatedJob. CustomRowCellEdit
 * swaps in row-specific person and department lookups so a row's current value stays listed even
 * when the filters would drop it. Rows with SystemStatus "L" are greyed out and cannot be edited.
 * A change to the main job's planned start can shift every sub-job's dates, using oldPlannedDate
 * captured in the Changing event before the Changed event runs. Handlers share the initialasing
 * guard and set the isSubDataChanged flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLibraries;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ElvoVel.BaseReport.Database;
using ElvoVel.BaseReport.Model;
using ElvoVel.WorkOrderReport.Model;
using JTUserMessage;
using NordeNia;
using SeldaNex;
using SeldaNex.RelatedJobs.Model;

namespace SeldaNex.RelatedJobs.View
{
    using DatabaseManager = CommonLibraries.DatabaseManager;
    public partial class RelatedJobsForm : XtraForm
    {
        /// <summary>
        /// Runs when a grid check box toggles. In the chosen-instance column, ticking a row created
        /// from a template asks the user when the superior order is neither ordered nor executed:
        /// Yes sets NextEventText to "PlanAndRelate" and No reverts the tick. Unticking asks for
        /// confirmation when the superior order is not from a template, and No re-ticks the box.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes every grid row is a RelatedJob; the row is read before the column
            // test.
            RelatedJob workOrder = (RelatedJob)((ColumnView)gridControl1.MainView).GetFocusedRow();
            GridColumn col = ((ColumnView)gridControl1.MainView).FocusedColumn;
            if (col != null)
            {
                int rowHandle = ((ColumnView)gridControl1.MainView).FocusedRowHandle;
                // Only this column triggers prompts; toggles in other columns just set the change
                // flag below.
                if (col.Name == "colChosenInstance1")
                {
                    if (((CheckEdit)sender).Checked)
                    {
                        if (workOrder.FromTemplate && !SuperiorWorkOrder.IsOrdered && !SuperiorWorkOrder.IsExecuted)
                        {
                            if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("PLANTOREL"), "GARDETO DravoRia", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                workOrder.NextEventText = "PlanAndRelate";
                            }
                            else
                            {
                                ((CheckEdit)sender).Checked = false;
                            }
                        }
                    }
                    else
                    {
                        if (!SuperiorWorkOrder.FromTemplate)
                        {
                            if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("REMOVEREL"), "GARDETO DravoRia", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                ((CheckEdit)sender).Checked = true;
                            }
                        }
                    }
                }
            }

            isSubDataChanged = true;    // To force recalculation when saving
        }

        /// <summary>
        /// Fires once a row's edits are committed, so any cell change, not only a check-box toggle,
        /// marks the sub-job data as changed.
        /// </summary>
        private void masterView_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            isSubDataChanged = true;    // To force recalculation when saving - eg. when updating PlannedStartDate
        }

        /// <summary>
        /// Copies the department of the newly chosen responsible person (column avd of t146person,
        /// matched on person_t) to the superior order's ResponsibleDepartment. It does nothing
        /// while initialasing is set, so loading the form does not overwrite stored departments. It
        /// also does nothing when the value is cleared to null, so the department keeps its old
        /// value.
        /// </summary>
        private void lookUpEditResponsiblePersonMainJob_EditValueChanged(object sender, EventArgs e)
        {
            if (initialasing)
                return;
            if (((BaseEdit)sender).EditValue != null)
            {
                string selectedValue = ((BaseEdit)sender).EditValue.ToString();               
                // Single quotes are doubled before the name is put into the query text, so O'Neil
                // becomes O''Neil. ToString is called on the result, so a null return from
                // GetDBText would throw here.
                string selectedDepartment = HelpClasses.GetDBText("select avd from t146person where person_t = '" + selectedValue.Replace("'", "''") + "'").ToString();
                SuperiorWorkOrder.ResponsibleDepartment = selectedDepartment;
            }
        }

        /// <summary>
        /// Same lookup as the responsible-person handler above, but the department is written to
        /// the superior order's ExecutingDepartment.
        /// </summary>
        private void lookUpEditRespExecutionMainJob_EditValueChanged(object sender, EventArgs e)
        {
            if (initialasing)
                return;
            if (((BaseEdit)sender).EditValue != null)
            {
                string selectedValue = ((BaseEdit)sender).EditValue.ToString();
                string selectedDepartment = HelpClasses.GetDBText("select avd from t146person where person_t = '" + selectedValue.Replace("'", "''") + "'").ToString();
                SuperiorWorkOrder.ExecutingDepartment = selectedDepartment;
            }
        }

        /// <summary>
        /// Grid counterpart for role "B" editors, which GetPersonEditorForRow attaches here. It
        /// writes the person's department to the focused RelatedJob's ResponsibleDepartment and
        /// does nothing when no row is focused.
        /// </summary>
        private void repositoryItemLookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (initialasing)
                return;
            if (((BaseEdit)sender).EditValue != null)
            {
                object w = ((ColumnView)gridControl1.MainView).GetFocusedRow();
                if(w != null)
                {
                    string selectedValue = ((BaseEdit)sender).EditValue.ToString();
                    string selectedDepartment = HelpClasses.GetDBText("select avd from t146person where person_t = '" + selectedValue.Replace("'", "''") + "'").ToString();
                    ((RelatedJob)w).ResponsibleDepartment = selectedDepartment;
                }
            }
        }

        /// <summary>
        /// Attached to role "U" editors, which CustomRowCellEdit uses for the
        /// colPersonResponsibleForExecution column. It writes the person's department to the
        /// focused row's ExecutingDepartment.
        /// </summary>
        private void repositoryItemLookUpEdit2_EditValueChanged(object sender, EventArgs e)
        {
            if (initialasing)
                return;
            if (((BaseEdit)sender).EditValue != null)
            {
                object w = ((ColumnView)gridControl1.MainView).GetFocusedRow();
                if (w != null)
                {
                    string selectedValue = ((BaseEdit)sender).EditValue.ToString();
                    string selectedDepartment = HelpClasses.GetDBText("select avd from t146person where person_t = '" + selectedValue.Replace("'", "''") + "'").ToString();
                    ((RelatedJob)w).ExecutingDepartment = selectedDepartment;
                }
            }
        }

        /// <summary>
        /// Cancelling ShowingEditor makes every cell of a row with SystemStatus "L" read-only.
        /// RowStyle below gives the same rows the system control colour, so the lock can be seen.
        /// </summary>
        private void masterView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            object w = ((ColumnView)gridControl1.MainView).GetFocusedRow();
            if (w != null)
            {
                if (((RelatedJob)w).SystemStatus == "L")
                {
                    e.Cancel = true;
                }
            }
        }

        private void masterView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // GetRow with e.RowHandle is used here, not the focused row, because styling runs once
            // for each row being drawn.
            object w = ((ColumnView)sender).GetRow(e.RowHandle);
            if (w != null)
            {
                if (((RelatedJob)w).SystemStatus == "L")
                {
                    e.Appearance.BackColor = SystemColors.Control;
                }
            }
        }

        /// <summary>
        /// Shared KeyDown handler for the lookup editors: Delete or Backspace sets the value to
        /// null. The department handlers skip null values, so clearing a person leaves the
        /// department as it was.
        /// </summary>
        private void DeleteControlContent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                ((BaseEdit)sender).EditValue = null;
        }


        /// <summary>
        /// Builds a new lookup for each call. It stores CodeValue, shows Description, and lists
        /// departments with Status "A" plus the row's current department. A department with another
        /// status therefore still shows for rows that already hold it.
        /// </summary>
        private RepositoryItemLookUpEdit GetDepartmentEditorForRow(string selectedDepartment)
        {
            RepositoryItemLookUpEdit editor = new RepositoryItemLookUpEdit();
            editor.AutoHeight = false;
            editor.Columns.AddRange(new LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CodeValue", "", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 100, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
         
            ReportDatabaseHandler dbHandler = new ReportDatabaseHandler(DatabaseManager.ActiveDatabase.DatabaseHandler);
            // Where is deferred, so the filter is applied when the lookup enumerates its data
            // source.
            editor.DataSource = dbHandler.AllDepartments.Where(c => c.Status == "A" || c.CodeValue == selectedDepartment);
            editor.DisplayMember = "Description";
            editor.Name = "repositoryItemLookUpEdit5";
            editor.NullText = "";
            editor.ValueMember = "CodeValue";
            editor.KeyDown += new System.Windows.Forms.KeyEventHandler(DeleteControlContent);
            return editor;
        }

        /// <summary>
        /// Builds a person lookup whose list depends on role. "B" keeps active persons who can be
        /// responsible, "A" those who can be responsible for execution, "U" those who can execute,
        /// and "L" all active persons. The currently selected person is kept in every case, even if
        /// inactive. Any other role leaves DataSource unset.
        /// </summary>
        private RepositoryItemLookUpEdit GetPersonEditorForRow(string selectedPerson, string role)
        {
            RepositoryItemLookUpEdit editor = new RepositoryItemLookUpEdit();
            editor.AutoHeight = false;
            editor.Columns.AddRange(new LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 48, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 37, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("IsActive", "Is Active", 52, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CanBeResponsiblePerson", "Can Be Responsible Person", 140, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CanBeResponsibleForExecution", "Can Be Responsible For Execution", 173, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CanExecute", "Can Execute", 71, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near)});
            ReportDatabaseHandler dbHandler = new ReportDatabaseHandler(DatabaseManager.ActiveDatabase.DatabaseHandler);
            if(role == "B")
                editor.DataSource = dbHandler.AllPersons.Where(p => p.Name == selectedPerson || (p.CanBeResponsiblePerson && p.IsActive));
            else if(role == "A")
                editor.DataSource = dbHandler.AllPersons.Where(p => p.Name == selectedPerson || (p.CanBeResponsibleForExecution && p.IsActive));
            else if (role == "U")
                editor.DataSource = dbHandler.AllPersons.Where(p => p.Name == selectedPerson || (p.CanExecute && p.IsActive));
            else if (role == "L")
                editor.DataSource = dbHandler.AllPersons.Where(p => p.Name == selectedPerson || p.IsActive);            
            // Persons are shown and stored by Name, so the selected value and the department
            // queries above both use the name.
            editor.DisplayMember = "Name";
            editor.Name = "repositoryItemLookUpEdit";
            editor.NullText = "";
            editor.ValueMember = "Name";
            // Only "B" and "U" editors get a handler that fills in a department; changes made with
            // "A" and "L" editors leave departments unchanged.
            if (role == "B")
                editor.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit1_EditValueChanged);
            else if (role == "U")
                editor.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit2_EditValueChanged);
            editor.KeyDown += new System.Windows.Forms.KeyEventHandler(DeleteControlContent);
            return editor;
        }

        /// <summary>
        /// Replaces the default editor of the person and department columns with a row-specific
        /// lookup. When the tested field is null or empty, no editor is assigned and the column
        /// keeps its default repository item.
        /// </summary>
        private void masterView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            object w = ((ColumnView)gridControl1.MainView).GetFocusedRow();
            if (w != null)
            {
                RelatedJob workOrder = (RelatedJob)w;
                // Each of the four person branches requires ResponsiblePerson to be non-empty; the
                // two department branches test their own department field instead.
                if (e.Column.Name == "colResponsiblePerson")
                {
                    if (!string.IsNullOrEmpty(workOrder.ResponsiblePerson))
                    {
                        e.RepositoryItem = GetPersonEditorForRow(workOrder.ResponsiblePerson, "B");
                    }
                }
                else if(e.Column.Name == "colExecutingPerson")
                {
                    if (!string.IsNullOrEmpty(workOrder.ResponsiblePerson))
                    {
                        // colExecutingPerson uses role "A", so its list filters on
                        // CanBeResponsibleForExecution and its editor has no department handler.
                        e.RepositoryItem = GetPersonEditorForRow(workOrder.ExecutingPerson, "A");
                    }
                }
                else if (e.Column.Name == "colPersonResponsibleForExecution")
                {
                    if (!string.IsNullOrEmpty(workOrder.ResponsiblePerson))
                    {
                        e.RepositoryItem = GetPersonEditorForRow(workOrder.PersonResponsibleForExecution, "U");
                    }
                }
                else if (e.Column.Name == "colSafetyResponsible")
                {
                    if (!string.IsNullOrEmpty(workOrder.ResponsiblePerson))
                    {
                        e.RepositoryItem = GetPersonEditorForRow(workOrder.SafetyResponsible, "L");
                    }
                }
                else if (e.Column.Name == "colResponsibleDepartment")
                {
                    if (!string.IsNullOrEmpty(workOrder.ResponsibleDepartment))
                    {
                        e.RepositoryItem = GetDepartmentEditorForRow(workOrder.ResponsibleDepartment);
                    }
                }
                else if (e.Column.Name == "colExecutingDepartment")
                {
                    if (!string.IsNullOrEmpty(workOrder.ExecutingDepartment))
                    {
                        e.RepositoryItem = GetDepartmentEditorForRow(workOrder.ExecutingDepartment);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the main job is its own template (TemplateID equals ID), both dates are
        /// known, and the date part really changed. If the user answers "Yes", every sub-job's
        /// planned start and finish move by the same number of days. A null old value, set by the
        /// Changing handler, skips the whole shift.
        /// </summary>
        private void dateEditPlannedStartMainJob_EditValueChanged(object sender, EventArgs e)
        {
            if(!initialasing)
            {
                if (SuperiorWorkOrder.TemplateID == SuperiorWorkOrder.ID && oldPlannedDate != null && dateEditPlannedStartMainJob.EditValue != null)
                {
                    if (Convert.ToDateTime(oldPlannedDate).Date != Convert.ToDateTime(dateEditPlannedStartMainJob.EditValue).Date)
                    {
                        if(cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKCHANGESUBJOBS"), "GARDETO DravoRia") == "Yes")
                        {
                            // Days counts whole 24-hour spans. Moving from 10 March to 13 March at
                            // the same time gives 3, and moving back gives -3. Moving from 10
                            // March 14:00 to 13 March 08:00 gives 2.
                            int r_CountDays = (Convert.ToDateTime(dateEditPlannedStartMainJob.EditValue) - Convert.ToDateTime(oldPlannedDate)).Days;
                            foreach (RelatedJob subOrder in WorkOrders)
                            {
                                // Only dates that have a value are shifted; missing start or
                                // finish dates stay null.
                                if (subOrder.PlannedStartDate.HasValue)
                                {
                                    subOrder.PlannedStartDate = Convert.ToDateTime(subOrder.PlannedStartDate).AddDays(r_CountDays);
                                }
                                if (subOrder.PlannedFinishDate.HasValue)
                                {
                                    subOrder.PlannedFinishDate = Convert.ToDateTime(subOrder.PlannedFinishDate).AddDays(r_CountDays);
                                }
                            }
                            // The dates were changed directly on the bound objects, so the grid is
                            // refreshed to show them.
                            gridControl1.RefreshDataSource();
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Fires before EditValueChanged and stores the previous date there, so the Changed handler
        /// can work out the shift. A null old value clears oldPlannedDate.
        /// </summary>
        private void dateEditPlannedStartMainJob_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.OldValue != null)
                oldPlannedDate = Convert.ToDateTime(e.OldValue);
            else
                oldPlannedDate = null;
        }

        /// <summary>
        /// Disposes the designer's components container only on explicit disposal, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
