/*
 * Drives the related-jobs form for one superior work order and its sub-jobs. On load it applies
 * localized labels and columns, then SetGridColumns chooses which columns, buttons and editors are
 * visible or read-only from JobEvent, OrgEvent and the superior order's state. The button and grid
 * handlers check the executed fields and ask the user to confirm. They then pass the superior job,
 * the WorkOrders list or a single sub-job to RelatedJob.SaveData with a method string ("Plan",
 * "Execute" or "ExecuteAndEdit"). Afterwards they either close the dialog or reload through
 * GetAndSetData. Opening a job's property window goes through cJTEvent, whose jteventfinished
 * callback also reloads the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using SeldaNex.RelatedJobs.Model;

using NordeNia;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraVerticalGrid.Rows;

namespace SeldaNex.RelatedJobs.View
{
    public partial class RelatedJobsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Applies visibility and read-only rules in a fixed order: it computes two read-only
        /// flags, checks the JOBAPPROV parameter, runs the mode-specific branches, and only then
        /// applies the flags. This order lets the CallRelatedJobsForm plan branches clear
        /// readOnlyForRelatedExecutedJobs before it takes effect.
        /// </summary>
        void SetGridColumns()
        {
            bool readOnlyForRelatedExecutedJobs = false;
            // A superior system status of "L" makes every header editor read-only, whatever the
            // event.
            bool readOnlyForAll = SuperiorWorkOrder.SystemStatus == "L";
            // In ShowRelatedJobs mode, a superior with status B or F whose ID equals its
            // TemplateID locks both the grid and the header editors.
            if (JobEvent == "ShowRelatedJobs")
            {
                if (SuperiorWorkOrder.Status == "B" ||
                    SuperiorWorkOrder.Status == "F")
                {
                    if (SuperiorWorkOrder.ID == SuperiorWorkOrder.TemplateID)
                    {
                        readOnlyForRelatedExecutedJobs = true;
                        readOnlyForAll = true;
                    }
                }
            }

            // The system status column, text box and label stay visible only when the JOBAPPROV
            // parameter is "J".
            if (cStartData.GetJTParameter("JOBAPPROV") != "J")
            {
                this.colSystemStatusText.Visible = false;
                this.textEditSystemStatus.Visible = false;
                this.labelSystemStatus.Visible = false;
            }

            // This branch handles a superior that was not created from a template; the else branch
            // handles a template superior.
            if (SuperiorWorkOrder != null && !SuperiorWorkOrder.FromTemplate)
            { // Not for superior template

                // Any OrgEvent starting with "Execute" shows the executed-info group and the
                // executed columns, hides Save and the plan-only button, and relabels the main
                // action button with the EXECRELJOBS text.
                if (OrgEvent.StartsWith("Execute"))
                {
                    this.groupExecutedForRelatedJob.Visible = true;

                    this.saveFormBtn.Visible = false;
                    this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("EXECRELJOBS");
                    colSigningText.Visible = true;
                    colExecutedBy.Visible = true;
                    colExecutedDate.Visible = true;
                    this.btnPlanOnlySuperior.Visible = false;
                }
                else
                {
                    // For an ordered superior the signing and executed columns are hidden before
                    // the event-specific branches run.
                    if (SuperiorWorkOrder.IsOrdered)
                    {
                        colSigningText.Visible = false;
                        colExecutedBy.Visible = false;
                        colExecutedDate.Visible = false;
                    }

                    // Finish and ReadyForExec hide both the action button and the Save button,
                    // although a caption is still assigned.
                    if (OrgEvent == "Finish")
                    {
                        this.btnChangeRelatedJobs.Visible = false;
                        this.saveFormBtn.Visible = false;
                        this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("CLOSERELJOBS");
                    }
                    else if (OrgEvent == "ReadyForExec")
                    {
                        this.btnChangeRelatedJobs.Visible = false;
                        this.saveFormBtn.Visible = false;
                        this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("READYRELJOBS");
                    }
                    else if (JobEvent == "ShowRelatedJobs")
                    {
                        // Save is shown only in ShowRelatedJobs mode; for an ordered superior the
                        // planned start and finish editors and their labels are hidden as well.
                        this.saveFormBtn.Visible = true;

                        if (SuperiorWorkOrder.IsOrdered)
                        {
                            this.dateEditPlannedStartMainJob.Visible = false;
                            this.labelPlannedDate.Visible = false;
                            this.labelPlannedFinishedDate.Visible = false;
                            this.dateEditPlannedFinishedDate.Visible = false;
                        }
                    }
                    else if (JobEvent == "CallRelatedJobsForm")
                    {
                        this.saveFormBtn.Visible = false;

                        // With a Plan event, the action button becomes the
                        // plan-superior-and-related-jobs button, detail buttons are enabled on the
                        // master grid, and the grid is kept editable.
                        if (gridControl1.MainView != null && OrgEvent.StartsWith("Plan"))
                        {
                            this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("PLANSUPANDRELJOBS");
                            btnChangeRelatedJobs.Visible = true;
                            ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).OptionsView.ShowDetailButtons = true;
                            readOnlyForRelatedExecutedJobs = false;
                        }
                    }
                    else if (OrgEvent.StartsWith("Plan"))
                    {
                        this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("PLANSUPANDRELJOBS");
                        this.btnChangeRelatedJobs.Visible = false;
                        this.saveFormBtn.Visible = false;
                    }
                }
            }
            else
            {
                // The template branch repeats the CallRelatedJobsForm handling; any other event
                // except ShowRelatedJobs uses the PLANRELJOBS caption and hides both buttons.
                if (JobEvent == "CallRelatedJobsForm")
                {
                    this.saveFormBtn.Visible = false;

                    if (gridControl1.MainView != null && OrgEvent.StartsWith("Plan"))
                    {
                        this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("PLANSUPANDRELJOBS");
                        btnChangeRelatedJobs.Visible = true;
                        ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).OptionsView.ShowDetailButtons = true;
                        readOnlyForRelatedExecutedJobs = false;
                    }
                }
                else if (JobEvent != "ShowRelatedJobs")
                {
                    this.btnChangeRelatedJobs.Text = cJTApplicationText.GetUserMessage("PLANRELJOBS");
                    this.btnChangeRelatedJobs.Visible = false;
                    this.saveFormBtn.Visible = false;

                    if (gridControl1.MainView != null)
                    {
                        ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).OptionsView.ShowDetailButtons = true;
                    }
                }

                // For a template superior the signing, executed and next-event columns are always
                // hidden.
                colSigningText.Visible = false;
                colExecutedBy.Visible = false;
                colExecutedDate.Visible = false;
                colNextEventText.Visible = false;
            }

            // Once the superior is executed, both execute buttons are disabled;
            // btnExecuteSuperior_Click repeats this check after it reloads.
            if (SuperiorWorkOrder.IsExecuted)
            {
                this.btnExecuteSuperior.Enabled = false;
                this.btnExecuteAndEditSuperior.Enabled = false;
            }

            // This is applied after the branches so the CallRelatedJobsForm plan cases can
            // override it; when true, the whole master grid becomes non-editable.
            if (readOnlyForRelatedExecutedJobs)
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).OptionsBehavior.Editable = false;
            }

            // Locks the superior's header editors: the lookups for the responsible person,
            // executing person and departments, and both planned dates.
            if (readOnlyForAll)
            {
                lookUpEditLFSMainJob.Properties.ReadOnly = true;
                lookUpEditRespExecutionMainJob.Properties.ReadOnly = true;
                lookUpEditRespForExecutionMainJob.Properties.ReadOnly = true;
                lookUpEditResponsiblePersonMainJob.Properties.ReadOnly = true;
                dateEditPlannedStartMainJob.Properties.ReadOnly = true;
                dateEditPlannedFinishedDate.Properties.ReadOnly = true;
                lookUpEditExecutableDept.Properties.ReadOnly = true;
                lookUpEditResponsibleDept.Properties.ReadOnly = true;
            }
        }

        /// <summary>
        /// Collects the row handles of every data row by visible index (with three rows, indices
        /// 0..2 give three handles), then expands or collapses each master row. The caption it
        /// writes at the end is the state that toggleDetails_Click reads to choose the next
        /// direction.
        /// </summary>
        void ToggleDetails(bool showdetails)
        {
            int noOfRows = ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).DataRowCount;

            List<int> rowHandles = new List<int>();
            for (int i = 0; i < noOfRows; i++)
            {
                rowHandles.Add(((DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.MainView).GetRowHandle(i));
            }

            if (showdetails)
            {
                foreach (int rowHandle in rowHandles)
                {
                    ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).ExpandMasterRow(rowHandle);
                }

                this.btnToggleDetails.Text = "Skjul detaljer";
            }
            else
            {
                foreach (int rowHandle in rowHandles)
                {
                    ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).CollapseMasterRow(rowHandle);
                }

                this.btnToggleDetails.Text = "Vis detaljer";
            }
        }

        private void toggleDetails_Click(object sender, EventArgs e)
        {
            // Only the exact caption "Vis detaljer" expands; any other caption collapses.
            if (this.btnToggleDetails.Text == "Vis detaljer")
            {
                ToggleDetails(true);
            }
            else
            {
                ToggleDetails(false);
            }
        }

        /// <summary>
        /// Localization of the grid columns and form labels runs before SetGridColumns, so the
        /// visibility choices made there are applied last. initialasing is cleared only after all
        /// setup is done.
        /// </summary>
        private void RelatedJobsForm_Load(object sender, EventArgs e)
        {

            SeldaNex.Localization.FieldInfo.SetGridColumnsForFieldInfoList(masterView, FieldInfosDetail);

            SeldaNex.Localization.FieldInfo.SetLabelsForForm(this, FieldInfosForm);  

            SetGridColumns();
            initialasing = false;
        }

        /// <summary>
        /// Runs the mandatory-field check first, then commits the open grid editor so the bound
        /// RelatedJob objects hold the edit before saving. If OrgEvent is empty, a template
        /// superior or a non-executed superior falls back to "Plan". An executed non-template
        /// superior leaves saveMethod empty, so nothing is saved and the form stays open.
        /// </summary>
        private void btnPlan_Click(object sender, EventArgs e)
        {
            if (AreMandatoryFieldsInWorkOrderSet(SuperiorWorkOrder))
            {
                gridControl1.FocusedView.CloseEditor();
                gridControl1.FocusedView.UpdateCurrentRow();
                string saveMethod = this.OrgEvent;
                if (string.IsNullOrEmpty(saveMethod))
                {
                    if (SuperiorWorkOrder != null && SuperiorWorkOrder.FromTemplate)
                    {
                        saveMethod = "Plan";
                    }
                    else if (SuperiorWorkOrder != null && !SuperiorWorkOrder.IsExecuted)
                    {
                        saveMethod = "Plan";
                    }
                }

                if (!string.IsNullOrEmpty(saveMethod))
                {
                    // Only the exact method "Execute" requires ExecutedBy, SigningText and an
                    // ExecutedDate other than DateTime.MinValue; a failed check shows a message
                    // and keeps the form open.
                    if (saveMethod == "Execute")
                    {
                        if (!string.IsNullOrEmpty(SuperiorWorkOrder.ExecutedBy) && !string.IsNullOrEmpty(SuperiorWorkOrder.SigningText) &&
                                SuperiorWorkOrder.ExecutedDate != null && SuperiorWorkOrder.ExecutedDate != DateTime.MinValue)
                        {
                            // Do nothing, OK
                        }
                        else
                        {
                            XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTEDFIELDSNOTVALID"));

                            return;
                        }
                    }

                    string newSuperiorObjectID = "";
                    // SaveData returns the superior object's ID through the out parameter, and it
                    // is exposed as NewSuperiorObjectId. The change flags are cleared, and the
                    // dialog then returns OK and closes.
                    RelatedJob.SaveData(SuperiorWorkOrder, WorkOrders, saveMethod, null, out newSuperiorObjectID);
                    NewSuperiorObjectId = newSuperiorObjectID;
                    isSuperiorDataChanged = false;
                    isSubDataChanged = false;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Only when CustomerID is "1083" are ResponsiblePerson and ExecutingPerson required. The
        /// first missing one shows its message and returns false; every other customer passes.
        /// </summary>
        private bool AreMandatoryFieldsInWorkOrderSet(RelatedJob superiorJob)
        {
            if (cStartData.CustomerID == "1083")
            {// Sjekk på om alt man har registert for jobben er ok
                if (string.IsNullOrEmpty(superiorJob.ResponsiblePerson))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("RESPONSIBLEPERSONMISSING"), cStartData.JTAppMainName);
                    return false;
                }
                if (string.IsNullOrEmpty(superiorJob.ExecutingPerson))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTINGPERSONMISSING"), cStartData.JTAppMainName);
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// When the focused column is colChosenInstance and the box becomes checked, every other
        /// row in that view is set to false, so only the focused instance stays chosen. The editor
        /// is then committed. Afterwards the selected instance's values are copied into the master
        /// row, the user message and resource summaries are recomputed, the master grid is
        /// refreshed and the sub-data is marked changed.
        /// </summary>
        private void repositoryItemCheckEdit3_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn prevFocusedColumn = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView).FocusedColumn;

            if (prevFocusedColumn != null)
            {
                int prevFocusedRowHandle = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView).FocusedRowHandle;

                if (prevFocusedColumn.Name == "colChosenInstance")
                {
                    if (((DevExpress.XtraEditors.CheckEdit)sender).Checked)
                    {
                        int rowCount = prevFocusedColumn.View.DataRowCount;
                        for (int i = 0; i < rowCount; i++)
                        {
                            int rowHandle = prevFocusedColumn.View.GetRowHandle(i);
                            if (rowHandle != prevFocusedRowHandle)
                            {
                                prevFocusedColumn.View.SetRowCellValue(rowHandle, prevFocusedColumn, false);
                            }
                        }
                    }

                    gridControl1.FocusedView.CloseEditor();
                    gridControl1.FocusedView.UpdateCurrentRow();
                }
            }


            // focusedJob comes from the focused view, which can be a detail view, while masterJob
            // is the focused row of the main grid.
            RelatedJob focusedJob = (RelatedJob)((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.FocusedView).GetFocusedRow();
            RelatedJob masterJob = (RelatedJob)((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetFocusedRow();

            RelatedJob.SetJobValuesFromSelectedInstance(masterJob, focusedJob);

            RelatedJob.SetUserMessage(SuperiorWorkOrder, masterJob, OrgEvent);
            RelatedJob.SetPersonnellResourcesSummary(SuperiorWorkOrder, WorkOrders);
            RelatedJob.SetTotalResourcesSummary(SuperiorWorkOrder, WorkOrders);

            ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).RefreshData();
            isSubDataChanged = true;
        }

        /// <summary>
        /// ChosenWorkOrders is replaced only when at least one row is selected; with no selection
        /// the previous list is kept. Rows for which GetRow returns null are skipped.
        /// </summary>
        public void SetChosenObjects()
        {
            int[] selectedRows = ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetSelectedRows();
            if (selectedRows.Count() > 0)
            {
                ChosenWorkOrders = new List<RelatedJob>();
                foreach (var row in selectedRows)
                {
                    object temp = ((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetRow(row);
                    if (temp != null)
                    {
                        ChosenWorkOrders.Add((RelatedJob)temp);
                    }
                }
            }
        }

        /// <summary>
        /// Every cell change recomputes the user message for the focused master row.
        /// </summary>
        private void masterView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            RelatedJob focusedJob = (RelatedJob)((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetFocusedRow();

            if (focusedJob != null)
            {
                RelatedJob.SetUserMessage(SuperiorWorkOrder, focusedJob, OrgEvent);
            }
        }

        /// <summary>
        /// Opens only the first chosen job through a "Get" event, using category "JS" for jobs made
        /// from a template and "J" otherwise; the form reloads when the event finishes.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            SetChosenObjects();

            if (ChosenWorkOrders != null && ChosenWorkOrders.Count > 0)
            {
                SeldaNex.cJTEvent newev = new SeldaNex.cJTEvent();
                newev.jteventfinished += new EventHandler(Ev_jteventfinished);
                if (ChosenWorkOrders[0].FromTemplate)
                {
                    newev.PerformEvent("Get", "JS", ChosenWorkOrders[0].ID.ToString(), "");
                }
                else
                {
                    newev.PerformEvent("Get", "J", ChosenWorkOrders[0].ID.ToString(), "");
                }
            }
        }

        private void Ev_jteventfinished(object sender, EventArgs e)
        {
            GetAndSetData();
        }

        /// <summary>
        /// Commits the pending edit and rejects executed rows. The action is chosen by comparing
        /// NextEventText with the localized TBMPlan and TBMExecute texts, so both sides must come
        /// from the same messages. The sub-job is saved alone, with the superior passed as the
        /// fourth argument, and the form then reloads.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            gridControl1.FocusedView.CloseEditor();
            gridControl1.FocusedView.UpdateCurrentRow();

            RelatedJob focusedJob = (RelatedJob)((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetFocusedRow();

            if (focusedJob != null)
            {
                if (focusedJob.IsExecuted)
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("AlreadyExecuted"));
                    return;
                }
                if(focusedJob.NextEventText == cJTApplicationText.GetUserMessage("TBMPlan"))
                {
                    if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKPLAN"), "GARDETO DravoRia", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        RelatedJob.SaveData(focusedJob, null, "Plan", SuperiorWorkOrder);
                        GetAndSetData();
                    }
                }
                else if (focusedJob.NextEventText == cJTApplicationText.GetUserMessage("TBMExecute"))
                {
                    if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKEXECUTE"), "GARDETO DravoRia", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {

                        // Same executed-field check as for the superior: ExecutedBy, SigningText
                        // and a real ExecutedDate must all be set before the execute save.
                        if (!string.IsNullOrEmpty(focusedJob.ExecutedBy) && !string.IsNullOrEmpty(focusedJob.SigningText) &&
                                focusedJob.ExecutedDate != null && focusedJob.ExecutedDate != DateTime.MinValue)
                        {
                            // Do nothing, OK
                        }
                        else
                        {
                            XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTEDFIELDSNOTVALID"));

                            return;
                        }

                        RelatedJob.SaveData(focusedJob, null, "Execute", SuperiorWorkOrder);
                        GetAndSetData();
                    }
                }
            }
        }

        /// <summary>
        /// If the AllowExecuteSubJobsFromSuperior parameter is false, any unexecuted sub-job blocks
        /// the action. The executed fields are then checked and the user confirms. When unexecuted
        /// sub-jobs exist, a second confirmation decides whether the superior and all sub-jobs are
        /// saved together; declining saves nothing.
        /// </summary>
        private void btnExecuteSuperior_Click(object sender, EventArgs e)
        {
            if (!cStartData.GetJTParameterBool("AllowExecuteSubJobsFromSuperior"))
            {
                if (WorkOrders.Any(wo => !wo.IsExecuted))
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTESUBJOBSNOTALLOWED"));
                    return;
                }
            }

            if (!string.IsNullOrEmpty(SuperiorWorkOrder.ExecutedBy) && !string.IsNullOrEmpty(SuperiorWorkOrder.SigningText) &&
                                SuperiorWorkOrder.ExecutedDate != null && SuperiorWorkOrder.ExecutedDate != DateTime.MinValue)
            {
                // Do nothing, OK
            }
            else
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTEDFIELDSNOTVALID"));

                return;
            }

            if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKEXECUTE"),
                    "GARDETO DravoRia", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (WorkOrders.Any(wo => !wo.IsExecuted))
                {
                    if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKEXECSUPJOBS"),
                           "GARDETO DravoRia", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        RelatedJob.SaveData(SuperiorWorkOrder, WorkOrders, "Execute", null);
                    }
                   
                } else
                {
                    RelatedJob.SaveData(SuperiorWorkOrder, null, "Execute", null);
                }
                    
                
                // The reload runs whenever the first confirmation was accepted, even if the second
                // one was declined and nothing was saved.
                GetAndSetData();

                
            }

            // Checked again after the reload, so the buttons are disabled as soon as the execution
            // has been stored.
            if (SuperiorWorkOrder.IsExecuted)
            {
                this.btnExecuteSuperior.Enabled = false;
                this.btnExecuteAndEditSuperior.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the superior's property window as a template ("JS") or a job ("J"), and reloads
        /// the form when the event finishes.
        /// </summary>
        private void btnShowPropWindow_Click(object sender, EventArgs e)
        {
            {
                SeldaNex.cJTEvent newev = new SeldaNex.cJTEvent();
                newev.jteventfinished += new EventHandler(Newev_jteventfinished);
                newev.PerformEvent("Get", SuperiorWorkOrder.FromTemplate ? "JS" : "J", SuperiorWorkOrder.ID.ToString(), "");
            }
        }

        private void Newev_jteventfinished(object sender, EventArgs e)
        {
            GetAndSetData();
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves only the superior with "Plan". Unlike btnPlan_Click, it skips the mandatory-field
        /// check, does not commit the grid editor and keeps the form open.
        /// </summary>
        private void btnPlanOnlySuperior_Click(object sender, EventArgs e)
        {
            RelatedJob.SaveData(SuperiorWorkOrder, null, "Plan", null);
            GetAndSetData();
        }

        /// <summary>
        /// Calls the form's own SaveData, then reloads so the grid shows the stored state.
        /// </summary>
        private void saveFormBtn_Click(object sender, EventArgs e)
        {
            // Save data
            SaveData();

            GetAndSetData();
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShowPopUpMenu();
        }

        /// <summary>
        /// Commits the pending edit, then builds a node describing the focused master row. NodeType
        /// is ORDER for an ordered job, otherwise HISTORY if executed and WORKORDER if not. Null
        /// texts become empty strings, and a missing start date becomes DateTime.MinValue. The
        /// popup menu is cleared and rebuilt from this node on the active connection.
        /// </summary>
        private void ShowPopUpMenu()
        {
            gridControl1.FocusedView.CloseEditor();
            gridControl1.FocusedView.UpdateCurrentRow();

            RelatedJob focusedJob = (RelatedJob)((DevExpress.XtraGrid.Views.Grid.GridView)gridControl1.MainView).GetFocusedRow();

            if (focusedJob != null)
            {
                popUpObject = focusedJob;
                mnu_popup_list.Items.Clear();

                popUpNode = new WELDEBEX.cNodeType();

                popUpNode.NodeType = popUpObject.IsOrdered ? "ORDER" : (popUpObject.IsExecuted ? "HISTORY" : "WORKORDER");
                popUpNode.ObjectCategory = "J";
                popUpNode.SystemStatus = popUpObject.SystemStatus ?? "";
                popUpNode.ObjectCatType = popUpObject.Category ?? "";
                popUpNode.ObjectCatType2 = popUpObject.Status ?? "";
                popUpNode.NodeCode = popUpObject.ID.ToString();
                popUpNode.NodeDate = popUpObject.EstimatedStartDate.HasValue ? popUpObject.EstimatedStartDate.Value : DateTime.MinValue;

                mnu_popup_list.UpdatePUMenu(JTDBConn.cActiveConn.ActiveConn, popUpNode, false, "");

            }
        }

        /// <summary>
        /// Uses the same sub-job and executed-field checks as btnExecuteSuperior_Click. It then
        /// saves only the superior with "ExecuteAndEdit", never the sub-jobs, and does not disable
        /// the execute buttons afterwards.
        /// </summary>
        private void btnExecuteAndEditSuperior_Click(object sender, EventArgs e)
        {
            if (!cStartData.GetJTParameterBool("AllowExecuteSubJobsFromSuperior"))
            {
                if (WorkOrders.Any(wo => !wo.IsExecuted))
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTESUBJOBSNOTALLOWED"));
                    return;
                }
            }

            if (!string.IsNullOrEmpty(SuperiorWorkOrder.ExecutedBy) && !string.IsNullOrEmpty(SuperiorWorkOrder.SigningText) &&
                                SuperiorWorkOrder.ExecutedDate != null && SuperiorWorkOrder.ExecutedDate != DateTime.MinValue)
            {
                // Do nothing, OK
            }
            else
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("EXECUTEDFIELDSNOTVALID"));

                return;
            }

            if (XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKEXECUTE"),
                    "GARDETO DravoRia", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                RelatedJob.SaveData(SuperiorWorkOrder, null, "ExecuteAndEdit", null);
                GetAndSetData();
            }
        }
    }
}
