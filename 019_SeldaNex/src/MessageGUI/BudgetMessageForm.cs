using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using SeldaNex.MessageGUI.Utilities;
using SeldaNex.MessageGUI.UserDialogs;
using SeldaNex.MessageGUI.UserControls;
using MessageDataManagement;
using MessageDataManagement.Models;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using NordeNia;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;

namespace SeldaNex.MessageGUI
{
    public partial class BudgetMessageForm : MessageFormBase
    {
        
        private DXValidationProvider validationProvider = new DXValidationProvider() { ValidationMode = ValidationMode.Auto };

        

        /// <summary>
        /// Any code that rebinds or resets the binding source must set this to false first and back
        /// to true afterwards, or the form will report changes the user never made.
        /// </summary>
        private bool currencyManagerItemChangedIsEnabled = true; //When calling binding.ResetBindings() the CurrencyManager.ItemChanged() method is also called, and that sets the "hasChanges" variable to true (incorrectly). This is a workaround.

        private bool messageHasChanges; //Meldingen har endringer som måtte lagres
        private bool statusHasChanges; //Tilstanden har endringer som måtte lagres
        private bool assignedToChanged; //Den tildelte personen har endringer som må lagres
        private string leaderPersonCode; //Personkode til lederen til den som opprettet meldingen
        private string toDepartmentLeader; //Personkode til lederen i avdelingen den skal til

        //Will be used to check if investigator or project should be set as readonly
        private string originalEvaluationResponsibleCode;
        private string originalStatusCode;

        /// <summary>
        /// The budget message shown in the form
        /// </summary>
        public BudgetMessage BudgetObject { get; set; }

        /// <summary>
        /// This forwards events from the child controls, which let the host handle requests such as
        /// adding orders, documents or images.
        /// </summary>
        public event EventHandler gardetoWinFormEvent;

        
        /// <summary>
        /// Main constructor for the message form, with the selected message as a parameter
        /// </summary>
        /// <param name="budgetObj"></param>
        public BudgetMessageForm(BudgetMessage budgetObj)
        {
            // The message is reloaded by Id together with its resources, so the passed instance is
            // used only for its Id and any unsaved state on it is ignored.
            BudgetObject = MessageDataManagement.MessageDatabaseHandler.Instance.GetMessageWithResources(budgetObj.Id);
            originalEvaluationResponsibleCode = BudgetObject.EvaluationResponsibleCode;
            originalStatusCode = BudgetObject.StatusCode;

            // Equipment is fetched separately when only the foreign key is set. An EquipmentId of
            // 0 means there is no equipment.
            if (BudgetObject.Equipment == null && BudgetObject.EquipmentId != 0)
            {
                BudgetObject.Equipment = MessageDataManagement.MessageDatabaseHandler.Instance.GetEquipmentWithId(BudgetObject.EquipmentId);
            }

            InitializeComponent();

            this.Load += BudgetMessageForm_Load;
            this.FormClosing += BudgetMessageForm_FormClosing;

            // The data source must be assigned before InitMainGroup and AddTabContents, because
            // both bind child controls to this binding source.
            budgetMessageBindingSource.DataSource = BudgetObject;

            InitMainGroup();

            tabPageOrders1.ShouldShowJobApproval = cStartData.JobApproval;
            tabPageOrders1.ShowNewOrderButton = cStartData.CheckModule("JOBBESTILLING");

            AddTabContents();

            // Read-only mode is applied last, after every control has been created and bound.
            if (cStartData.OnlyReadOnlyAccessToModule("budget_request"))
                SetFormToReadOnly();
        }

        /// <summary>
        /// Alternate constructor for the message form, with the id of the message as a parameter
        /// </summary>
        /// <param name="budgetMessageID"></param>
        public BudgetMessageForm(int budgetMessageID)
        {
            BudgetObject = MessageDataManagement.MessageDatabaseHandler.Instance.GetMessageWithResources(budgetMessageID);
            originalEvaluationResponsibleCode = BudgetObject.EvaluationResponsibleCode;
            originalStatusCode = BudgetObject.StatusCode;

            if (BudgetObject.Equipment == null && BudgetObject.EquipmentId != 0)
            {
                BudgetObject.Equipment = MessageDataManagement.MessageDatabaseHandler.Instance.GetEquipmentWithId(BudgetObject.EquipmentId);
            }

            InitializeComponent();

            this.Load += BudgetMessageForm_Load;
            this.FormClosing += BudgetMessageForm_FormClosing;

            budgetMessageBindingSource.DataSource = BudgetObject;

            InitMainGroup();

            AddTabContents();

            if (cStartData.OnlyReadOnlyAccessToModule("budget_request"))
                SetFormToReadOnly();
        }

        /// <summary>
        /// Checks if any fields are unsaved, and gives the option to save them if they are
        /// </summary>
        private void BudgetMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validate() and the DXValidationProvider are both run before any early return, so a
            // field failing either check counts as an unsaved change and triggers the save prompt.
            var fieldsAreVerified = Validate();
            var valPage = validationProvider.Validate();

            budgetMessageBindingSource.EndEdit();

            string message = cJTApplicationText.GetUserMessage("ASKSAVE");
            // This check matches CheckForChanges, so edits made only in the rich text editor also
            // raise the save prompt on close.
            if (!fieldsAreVerified || !valPage || messageHasChanges || statusHasChanges || assignedToChanged || messageRichTextEditor1.HasChanges || tabPageOrders1.OrdersHasChanges || documentAttachmentGrid1.AttachmentsHasChanges || imageAttachmentGrid1.AttachmentsHasChanges)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, cStartData.JTAppMainName, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    // Answering Yes while validation fails cancels the close so the user can
                    // correct the fields, rather than saving or discarding.
                    if (!fieldsAreVerified || !valPage)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // If the save fails, the form stays open with the edits, so the user can try
                    // again or close without saving.
                    if (!Save())
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.No)
                {
                    ResetData();
                }else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Resets all the information changed by the user in the control boxes,
        /// and updates the toolbar
        /// </summary>
        private void ResetData()
        {
            BudgetObject = MessageDataManagement.MessageDatabaseHandler.Instance.ResetToOriginalValuesWithResources(BudgetObject.Id);
            budgetMessageBindingSource.DataSource = BudgetObject;

            statusHasChanges = false;
            messageHasChanges = false;
            assignedToChanged = false;

            UpdateToolbar();
        }

        /// <summary>
        /// Sets the data source for the lookupedit (combobox) widget, and starts/updates the toolbar
        /// </summary>
        private void BudgetMessageForm_Load(object sender, EventArgs e)
        {
            statusLookUpEdit.Properties.DataSource = MessageDatabaseHandler.Instance.BudgetMessageStatuses;

            // The ItemChanged handler is attached on Load, after the constructor's bindings are in
            // place, so the initial binding is not counted as a user change.
            budgetMessageBindingSource.CurrencyManager.ItemChanged += new ItemChangedEventHandler(CurrencyManager_ItemChanged);

            UpdateToolbar();
        }

        /// <summary>
        /// Sets the message as having unsaved changes, and updates the toolbar
        /// </summary>
        private void CurrencyManager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            if (currencyManagerItemChangedIsEnabled)
            {
                messageHasChanges = true;
                // Undo is enabled directly here because ItemChanged does not call UpdateToolbar.
                undobarButtonItem.Enabled = true;
            }
        }

        /// <summary>
        /// Checks validation on all the fields and runs the save function
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (!Validate())
            {
                return;
            }

            if (!validationProvider.Validate())
            {
                return;
            }

            budgetMessageBindingSource.EndEdit();
            Save();
        }

        /// <summary>
        /// Passes along the event from the equipmentRelation object
        /// </summary>
        private void EquipmentRelation_gardetoWinFormEvent(object sender, EventArgs e)
        {
            if (gardetoWinFormEvent != null)
            {
                gardetoWinFormEvent(sender, e);
            }
        }

        /// <summary>
        /// Checks if any changes has been made
        /// </summary>
        /// <returns> true if all controls are verified, and no changes has been make</returns>
        private bool CheckForChanges()
        {
            var fieldsAreVerified = Validate();
            var valPage = validationProvider.Validate();

            budgetMessageBindingSource.EndEdit();
            if (!fieldsAreVerified || !valPage || messageHasChanges || statusHasChanges || assignedToChanged || messageRichTextEditor1.HasChanges || tabPageOrders1.OrdersHasChanges || documentAttachmentGrid1.AttachmentsHasChanges || imageAttachmentGrid1.AttachmentsHasChanges)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if a new relation to an equipment has been made
        /// </summary>
        protected void RefreshEquipment()
        {
            // The equipment is reloaded when a nonzero id has no loaded object, or when the id no
            // longer matches the loaded object's Id, where a null object counts as 0.
            if ((BudgetObject.Equipment == null && BudgetObject.EquipmentId != 0)
                || BudgetObject.EquipmentId != (BudgetObject.Equipment != null ? BudgetObject.Equipment.Id : 0))
            {
                messageHasChanges = true;
                BudgetObject.Equipment = MessageDataManagement.MessageDatabaseHandler.Instance.GetEquipmentWithId(BudgetObject.EquipmentId);
                // GetEquipmentWithId must return an object for a nonzero id, because its result is
                // dereferenced here.
                BudgetObject.EquipmentCode = BudgetObject.Equipment.GetEquipmentCode();
            }
        }

        /// <summary>
        /// Runs all the code needed to save the relevant information
        /// </summary>
        /// <returns>true if save was a succes</returns>
        private bool Save()
        {
            try
            {
                // CheckForChanges returns true when nothing is dirty and every field is valid, so
                // a save with nothing to store returns false. The close handler then treats that
                // false as a failed save and keeps the form open.
                if (CheckForChanges())
                {
                    return false;
                }
                if (!cStartData.CheckUpdatePriv("BUDGET_REQUEST"))
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    return false;
                }
                // The in-progress check runs only when field data changed. Its SetStatus calls
                // pass unsavedChangesAllowed = true because the message is dirty at this point.
                if (messageHasChanges && !CheckIfInProgressStatusShouldBeSet())
                {
                    return false;
                }

                // The editor and grid deletions are written before SaveBudgetMessage, which
                // replaces BudgetObject with the returned instance. Calls made after that point
                // would act on the new object.
                messageRichTextEditor1.SaveData(BudgetObject);
                documentAttachmentGrid1.SaveDeletedAttachments(BudgetObject);
                imageAttachmentGrid1.SaveDeletedAttachments(BudgetObject);
                tabPageImplemetationTime1.SaveDeletedResources(BudgetObject);

                BudgetObject = SaveBudgetMessage();

                // Swapping the data source and calling ResetBindings raises
                // CurrencyManager.ItemChanged, so change tracking is switched off here and turned
                // back on in both catch blocks. If it stays off after a failure, later edits are
                // never detected.
                currencyManagerItemChangedIsEnabled = false;
                budgetMessageBindingSource.DataSource = BudgetObject;
                tabPageMainData1.UpdateBinding(budgetMessageBindingSource, BudgetObject);
                tabPageImplemetationTime1.UpdateBinding(budgetMessageBindingSource, BudgetObject);
                equipmentRelation.SetDataSource(BudgetObject);
                budgetMessageBindingSource.ResetBindings(false);
                currencyManagerItemChangedIsEnabled = true;

                documentAttachmentGrid1.AttachmentsHasChanges = false;
                imageAttachmentGrid1.AttachmentsHasChanges = false;
                tabPageOrders1.OrdersHasChanges = false;
                messageRichTextEditor1.HasChanges = false;

                messageHasChanges = false;
                statusHasChanges = false;
                assignedToChanged = false;

                UpdateToolbar();

                // E-mail goes out after a successful save and before the original codes are
                // refreshed, because CheckSendEMail compares against the values held before this
                // save.
                CheckSendEMail();

                // These baselines are refreshed only after a successful save, so a failed save
                // leaves the comparison values from the last stored state.
                originalEvaluationResponsibleCode = BudgetObject.EvaluationResponsibleCode;
                originalStatusCode = BudgetObject.StatusCode;

                return true;
            }
            catch (DatabaseException databaseEx)
            {
                currencyManagerItemChangedIsEnabled = true;
                XtraMessageBox.Show(databaseEx.DatabaseMessage, cStartData.JTAppMainName);
            }
            catch (Exception exception)
            {
                currencyManagerItemChangedIsEnabled = true;
                XtraMessageBox.Show(exception.Message, cStartData.JTAppMainName);
            }

            return false;
        }

        /// <summary>
        /// Sends the message to the MessageDatabaseHandler
        /// </summary>
        /// <returns>The updated message</returns>
        private BudgetMessage SaveBudgetMessage()
        {            
            //We need to differentiate between budgetmessages and budgetmessageswithresources, as resources will not be included in a normal budgetmessage object
            if (BudgetObject as BudgetMessageWithResources == null)
            {
                return MessageDatabaseHandler.Instance.UpdateBudgetMessage(BudgetObject, statusHasChanges);
            }
            else
            {
                return MessageDatabaseHandler.Instance.UpdateBudgetMessageWithResources((BudgetMessageWithResources)BudgetObject, statusHasChanges);
            }
        }

        /// <summary>
        /// Sends e-mail to recipients dependent on changes made
        /// </summary>
        private void CheckSendEMail()
        {
            try
            {
                // Null and empty codes are treated as equal, so a change from null to "" does not
                // send mail, and clearing the responsible person never sends it.
                if ((originalEvaluationResponsibleCode ?? "") != (BudgetObject.EvaluationResponsibleCode ?? "") && !string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode))
                {
                    MessageDataManagement.MessageDatabaseHandler.Instance.SendEmailEvaluationResponsibleSetForMessage(BudgetObject.Id);
                }
                // Mail is sent only when the status changed in this save to "REC". If "REC" was
                // already the stored status, no new mail is sent.
                if ((originalStatusCode ?? "") != (BudgetObject.StatusCode ?? "") && BudgetObject.StatusCode == "REC")
                {
                    MessageDataManagement.MessageDatabaseHandler.Instance.SendEmailRecommendedMessage(BudgetObject.Id);
                }
            }
            catch (Exception ex)
            {
                // An e-mail failure is reported but does not undo the save that has already been
                // committed.
                DevExpress.XtraEditors.XtraMessageBox.Show("E-post ble ikke sendt til mottaker. Operasjon er likevel utført: " + ex.Message, cStartData.JTAppMainName);
            }
        }

        /// <summary>
        /// Initiation for main group control
        /// </summary>
        private void InitMainGroup()
        {
            equipmentRelation.InitFields();
            equipmentRelation.SetDataSource(BudgetObject);
            equipmentRelation.gardetoWinFormEvent += EquipmentRelation_gardetoWinFormEvent;
            RefreshBinding();
        }

        /// <summary>
        /// Initiation and setup for the tab page controls
        /// </summary>
        private void AddTabContents()
        {
            if (!cStartData.CheckModule("DOKUMENT") && !cStartData.CheckModule("MEDIA"))
            {
                docAndImageTabPage.PageVisible = false;
            }
            else
            {
                if (!cStartData.CheckModule("DOKUMENT"))
                {
                    groupControlDocuments.Visible = false;
                }
                if (!cStartData.CheckModule("MEDIA"))
                {
                    groupControlImages.Visible = false;
                }
            }

            //Main tab page
            tabPageMainData1.SetData(budgetMessageBindingSource, BudgetObject);

            //Time and resource tab page
            tabPageImplemetationTime1.AddGrids();
            tabPageImplemetationTime1.SetData(budgetMessageBindingSource, BudgetObject);

            tabPageImplemetationTime1.gardetoBudgetresourcesChanged += TabPageImplemetationTime1_gardetoBudgetresourcesChanged;

            //Cost tab page
            tabPageCost1.SetData(budgetMessageBindingSource, BudgetObject);

            //Orders tab page
            tabPageOrders1.gardetoWinFormEvent += TabPageOrders1_gardetoWinFormEvent;
            tabPageOrders1.SetData(budgetMessageBindingSource);

            //Documents tab page
            documentAttachmentGrid1.gardetoWinFormEvent += DocumentAttachmentGrid1_gardetoWinFormEvent;
            // Attachments whose ImageId is 0 are documents and the others are images. Every
            // attachment needs DocumentMetadata, or these filters throw.
            documentAttachmentGrid1.SetData(BudgetObject.Attachments.Where(a => a.DocumentMetadata.ImageId == 0).ToList());

            //Images tab page
            imageAttachmentGrid1.gardetoWinFormEvent += ImageAttachmentGrid1_gardetoWinFormEvent;
            imageAttachmentGrid1.SetData(BudgetObject.Attachments.Where(a => a.DocumentMetadata.ImageId != 0).ToList());

            // The investigator field is read-only only while no evaluation responsible person is
            // set.
            tabPageMainData1.InvestigatorReadOnly = string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode);

            // The project field is locked when the message category has a project code. An unknown
            // category yields null and leaves the field editable.
            tabPageCost1.ProjectReadOnly = !string.IsNullOrEmpty(MessageDatabaseHandler.Instance.MessageCategories.Where(c => c.Code == BudgetObject.MessageCategoryCode).FirstOrDefault()?.ProjectCode);
            tabPageMainData1.gardetoBudgetresourcesChanged += TabPageMainData1_gardetoBudgetresourcesChanged;

            messageRichTextEditor1.SetData(BudgetObject);
        }

        /// <summary>
        /// Updates the data with the modifications made in the main data tab
        /// </summary>
        private void TabPageMainData1_gardetoBudgetresourcesChanged(object sender, EventArgs e)
        {
            messageHasChanges = true;

            BudgetObject.EvalutationCheckListItems = tabPageMainData1.EvalutationCheckListItems;
        }

        /// <summary>
        /// Updates the data with the modifications made in the time and resources tab
        /// </summary>
        private void TabPageImplemetationTime1_gardetoBudgetresourcesChanged(object sender, EventArgs e)
        {

            // This compares the exact runtime type, so subclasses of MessageEventArgs do not open
            // the resource allocation dialog.
            if (e.GetType() == typeof(MessageEventArgs) && ((MessageEventArgs)e).EventType == "ShowResourceAllocation")
            {
                // Resource allocation can be edited only when nothing is unsaved, because
                // cancelling the dialog reloads the whole message through ResetData.
                if(CheckForChanges()) {
                    ResourceAllocationForMessage resourceAllocationForm = new ResourceAllocationForMessage();
                    resourceAllocationForm.SetData(BudgetObject);
                    if (resourceAllocationForm.ShowDialog() == DialogResult.Cancel)
                    {
                        ResetData();
                        return;
                    }
                    // This assignment replaces the flag rather than OR-ing into it. It is reached
                    // only when the form had no pending changes.
                    messageHasChanges = resourceAllocationForm.HasChanges;
                    return;
                } else
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("SAVEBEFORERESALLOCATIONEDIT"));
                    return;
                }
            }            

            messageHasChanges = true;

            BudgetObject.ResourceEstimates = tabPageImplemetationTime1.BudgetResources;
            BudgetObject.DepartmentResourceEstimates = tabPageImplemetationTime1.DepartmentBudgetResources;
        }

        /// <summary>
        /// Handles events from orders grid
        /// </summary>
        private void TabPageOrders1_gardetoWinFormEvent(object sender, EventArgs e)
        {
            // The cast assumes every event from the orders tab is a MessageEventArgs. Other
            // EventArgs types throw here.
            if (((MessageEventArgs)e).EventType == "AddNewOrder")
            {
                MessageEventArgs returnArgs = new MessageEventArgs();
                returnArgs.EventType = "AddNewOrderToBudgetMessage";
                returnArgs.Message = BudgetObject;
                // There is no null check on this event, unlike the other forwarders, so
                // "AddNewOrder" throws if no subscriber is attached.
                gardetoWinFormEvent(sender, returnArgs);
            }
            else
            {
                if (gardetoWinFormEvent != null)
                {
                    gardetoWinFormEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Gets events from image attachment grid
        /// </summary>
        private void ImageAttachmentGrid1_gardetoWinFormEvent(object sender, EventArgs e)
        {
            if (gardetoWinFormEvent != null)
            {
                gardetoWinFormEvent(sender, e);
            }
        }

        /// <summary>
        /// Gets events from document attachment grid
        /// </summary>
        private void DocumentAttachmentGrid1_gardetoWinFormEvent(object sender, EventArgs e)
        {
            if (gardetoWinFormEvent != null)
            {
                gardetoWinFormEvent(sender, e);
            }
        }

        /// <summary>
        /// Create a message attachment
        /// </summary>
        private MessageAttachment CreateMessageAttachment(int messageId, DocumentMetadata metaData)
        {
            return new MessageAttachment()
            {
                MessageId = messageId,
                AttachmentId = metaData.Id,
                CreatedBy = cStartData.JTUser,
                CreatedDate = System.DateTime.Now,
                DocumentMetadata = metaData
            };
        }

        /// <summary>
        /// Handles events to refresh data in message
        /// </summary>
        public void RefreshData(MessageEventArgs returnArgs)
        {
            if (returnArgs != null && (returnArgs.EventType == "DocumentAdded" || returnArgs.EventType == "ImageAdded"))
            {
                // Is newly selected entities (documents or images) in the return event

                if (returnArgs.Codes != null)
                {
                    foreach(var newDoc in returnArgs.Codes)
                    {
                        // Codes holds document ids that must convert to Int32. A value that does
                        // not convert throws FormatException.
                        int newDocId = Convert.ToInt32(newDoc);

                        // Only documents with the same document-ID may be added once
                        if (!BudgetObject.Attachments.Any(a => a.DocumentMetadata != null && a.DocumentMetadata.Id == newDocId))
                        {
                            DocumentMetadata metaData = MessageDatabaseHandler.Instance.GetDocumentOrImage(newDocId);
                            MessageAttachment attachment = CreateMessageAttachment(BudgetObject.Id, metaData);
                            BudgetObject.Attachments.Add(attachment);
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("RelationExists"));
                        }
                    }
                }

                // The grids are rebuilt from the full attachment list so new documents and images
                // land in the matching grid.
                documentAttachmentGrid1.SetData(BudgetObject.Attachments.Where(a => a.DocumentMetadata.ImageId == 0).ToList());
                imageAttachmentGrid1.SetData(BudgetObject.Attachments.Where(a => a.DocumentMetadata.ImageId != 0).ToList());

                documentAttachmentGrid1.RefreshData();
                imageAttachmentGrid1.RefreshData();
            }
            else if (returnArgs != null && returnArgs.EventType == "OrderAdded")
            {
                if (returnArgs.Codes != null && returnArgs.Codes.Count > 0)
                {
                    // We only picked one order from list, so just use one
                    int selectedOrderId = Convert.ToInt32(returnArgs.Codes[0]);

                    // Add new order to AssociatedOrders
                    var ordersList = MessageDatabaseHandler.Instance.GetAssociatedOrders(BudgetObject.Id);
                    if (ordersList != null)
                    {
                        BudgetObject.AssociatedOrders = ordersList.ToList();
                    }

                }
                tabPageOrders1.SetData(budgetMessageBindingSource);
                tabPageOrders1.RefreshData();
            }
            else if (returnArgs != null && returnArgs.EventType == "OrderUpdated")
            {
                if (returnArgs.EventParameters != null)
                {
                    MessageDatabaseHandler.Instance.UpdateOrderData((Order)returnArgs.EventParameters);
                }
                tabPageOrders1.SetData(budgetMessageBindingSource);
                tabPageOrders1.RefreshData();
            }           

            tabPageMainData1.InvestigatorReadOnly = string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode);

            tabPageCost1.ProjectReadOnly = !string.IsNullOrEmpty(MessageDatabaseHandler.Instance.MessageCategories.Where(c => c.Code == BudgetObject.MessageCategoryCode).FirstOrDefault()?.ProjectCode);

            // This picks up a changed equipment relation and marks the message dirty so the change
            // gets saved.
            if (RefreshEquipmentForMessage(BudgetObject))
            {
                messageHasChanges = true;
            }

            RefreshBinding();
            UpdateToolbar();
        }

        /// <summary>
        /// Refreshes data and resumes databinding
        /// </summary>
        private void RefreshBinding()
        {
            // Rebinding fires ItemChanged, which sets messageHasChanges. The three flags are
            // captured here and restored afterwards so a refresh never marks the message as
            // changed.
            var messageChanged = messageHasChanges;
            var statusChanged = statusHasChanges;
            var assignedToHasChanged = assignedToChanged;
            budgetMessageBindingSource.SuspendBinding();
            budgetMessageBindingSource.DataSource = BudgetObject;
            budgetMessageBindingSource.ResumeBinding();
            equipmentRelation.RefreshData();
            messageHasChanges = messageChanged;
            statusHasChanges = statusChanged;
            assignedToChanged = assignedToHasChanged;
        }

        /// <summary>
        /// Function that sets the message as parked, if it isn't already
        /// </summary>
        private void ParkMessage()
        {
            // A parked message ("PA") cannot be parked again. Otherwise the park dialog's comment
            // is written to the status log.
            if (BudgetObject.StatusCode == "PA")
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ALREADYPARKED"));
            }
            else
            {
                ParkMessageForm parkMessageForm = new ParkMessageForm(BudgetObject);
                if (parkMessageForm.ShowDialog() == DialogResult.OK)
                {
                    SetStatus("PA", false, parkMessageForm.CommentToAdd);
                }
            }
        }

        /// <summary>
        /// Checks if the status should be changed from "not in progress" to "in progress", and if it should be changed: does so
        /// </summary>
        /// <returns>true if nothing failed, false if changing status failed</returns>
        private bool CheckIfInProgressStatusShouldBeSet()
        {
            //Sets the status to "In progress" if a investigator is assigned, and the status is "not in progress"
            if (!string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode)
                && BudgetObject.StatusCode == "PP"
                && BudgetObject.EvaluationResponsibleCode == cStartData.MyPersonCode)
            {
                SetStatus("IP", true);
                return true;
            }

            //Checks if the logged in user should be allowed to set the status to in progress
            if (string.IsNullOrEmpty(leaderPersonCode))
            {
                leaderPersonCode = MessageDataManagement.MessageDatabaseHandler.Instance.GetLeader(BudgetObject.CreatedBy);
            }

            if(string.IsNullOrEmpty(toDepartmentLeader))
            {
                if (!string.IsNullOrEmpty(BudgetObject.ToDepartment))
                {
                    // The department leader is looked up only when ToDepartment differs from the
                    // code on GoesToDepartment. A null GoesToDepartment is compared as the string
                    // "NULL".
                    if(BudgetObject.ToDepartment != (BudgetObject.GoesToDepartment != null ? BudgetObject.GoesToDepartment.Code : "NULL"))
                    {
                        toDepartmentLeader = MessageDataManagement.MessageDatabaseHandler.Instance.GetDepartmentLeader(BudgetObject.ToDepartment);
                    }
                }
                else
                {
                    toDepartmentLeader = null;
                }
            }

            // The creator's leader or the leader of the target department moves a "PP" message to
            // "IP". If no investigator is set, they are offered the role, and choosing No keeps
            // the status unchanged.
            if (BudgetObject.StatusCode == "PP" &&
                (leaderPersonCode == cStartData.MyPersonCode || toDepartmentLeader == cStartData.MyPersonCode))
            {
                //Tells the user they should assign the investigator
                if (string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode))
                {
                    DialogResult dialogResult = XtraMessageBox.Show(cJTApplicationText.GetUserMessage("CASEHANDLERNOTADDED"), "GARDETO DravoRia", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        BudgetObject.EvaluationResponsibleCode = cStartData.MyPersonCode;
                        RefreshBinding();
                        SetStatus("IP", true);
                    }
                    
                }
                else
                {
                    SetStatus("IP", true);
                }                
                return true;
            }            

            // Every path returns true, so this check never stops a save.
            return true;
        }

        /// <summary>
        /// Checks if the budget message has unsaved changes, and sets a new status if it doesn't
        /// </summary>
        /// <param name="newStatus">The status you wish to set</param>
        private void SetStatus(string newStatus)
        {
            SetStatus(newStatus, false);
        }

        /// <summary>
        /// Sets a new status for the budget message object and updates the control,
        /// if the user has no unsaved changes or unsavedChangesAllowed is true
        /// </summary>
        /// <param name="newStatus">The status you wish to set</param>
        /// <param name="unsavedChangesAllowed">Pass as true if you want to set a new status, even if the message has unsaved changes</param>
        private void SetStatus(string newStatus, bool unsavedChangesAllowed)
        {
            SetStatus(newStatus, unsavedChangesAllowed, null);
        }

        /// <summary>
        /// Sets a new status for the message object and updates the control,
        /// if the user has no unsaved changes or unsavedChangesAllowed is true
        /// </summary>
        /// <param name="newStatus">The status you wish to set</param>
        /// <param name="unsavedChangesAllowed">Pass as true if you want to set a new status, even if the message has unsaved changes</param>
        /// <param name="note">Note to be included in status history.</param>
        private void SetStatus(string newStatus, bool unsavedChangesAllowed, string note)
        {
            bool allowStatusChange = unsavedChangesAllowed;
            if (!allowStatusChange)
            {
                allowStatusChange = CheckForChanges();
            }

            if (allowStatusChange)
            {
                // A null status log item leaves the status unchanged and shows no message.
                var statusLogItem = MessageDatabaseHandler.Instance.CreateStatusLogItem(BudgetObject.Id);
                if (statusLogItem != null)
                {
                    statusLogItem.NewStatusCode = newStatus;
                    statusLogItem.OldStatusCode = BudgetObject.StatusCode;
                    statusLogItem.Note = note;
                    BudgetObject.StatusHistory.Add(statusLogItem);

                    // The status edit is set and committed with change tracking off, so only
                    // statusHasChanges records the change and messageHasChanges stays as it was.
                    currencyManagerItemChangedIsEnabled = false;
                    statusLookUpEdit.EditValue = newStatus;
                    statusHasChanges = true;
                    budgetMessageBindingSource.EndEdit();
                    currencyManagerItemChangedIsEnabled = true;

                    UpdateToolbar();
                }
            }
            else
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("SAVEBEFORENEXTWORKFLOW"));
            }
        }

        /// <summary>
        /// Updates the toolbar colors,
        /// and sets the buttons to be pressable or not, depending on circumstances
        /// </summary>
        private void UpdateToolbar()
        {
            // Every workflow button starts disabled and is then enabled only for the statuses it
            // applies to. For example, "REC" enables budget, operation, park and don't-recommend.
            saveButtonItem.Enabled = true;
            undobarButtonItem.Enabled = true;

            activateButtonItem.Enabled = false;
            parkButtonItem.Enabled = false;
            assignbarButtonItem.Enabled = false;
            recommendbarButtonItem.Enabled = false;
            dontrecommendbarButtonItem.Enabled = false;
            budgetbarButtonItem.Enabled = false;
            operationButtonItem.Enabled = false;
            park2barButtonItem.Enabled = false;
            nominatebarButtonItem.Enabled = false;
            approveButtonItem.Enabled = false;
            undobarButtonItem.Enabled = false;
            park4barButtonItem.Enabled = false;

            if (BudgetObject != null)
            {
                activateButtonItem.Enabled = BudgetObject.StatusCode == "R" || BudgetObject.StatusCode == "PA";
                parkButtonItem.Enabled = BudgetObject.StatusCode == "R";
                assignbarButtonItem.Enabled = BudgetObject.StatusCode == "PP" && String.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode);
                recommendbarButtonItem.Enabled = BudgetObject.StatusCode == "IP" || BudgetObject.StatusCode == "NREC";
                dontrecommendbarButtonItem.Enabled = BudgetObject.StatusCode == "IP" || BudgetObject.StatusCode == "REC";
                budgetbarButtonItem.Enabled = BudgetObject.StatusCode == "REC" || BudgetObject.StatusCode == "S";
                operationButtonItem.Enabled = BudgetObject.StatusCode == "REC" || BudgetObject.StatusCode == "NREC";
                park2barButtonItem.Enabled = BudgetObject.StatusCode == "REC" || BudgetObject.StatusCode == "NREC";
                nominatebarButtonItem.Enabled = BudgetObject.StatusCode == "BP";
                approveButtonItem.Enabled = BudgetObject.StatusCode == "S";
                park4barButtonItem.Enabled = BudgetObject.StatusCode == "S" || BudgetObject.StatusCode == "BP";
                // These three buttons are not reset above, so when BudgetObject is null they keep
                // their previous state.
                finishbarButtonItem.Enabled = BudgetObject.StatusCode == "DEC";
                park3barButtonItem.Enabled = BudgetObject.StatusCode == "DEC";
                reBudgetedbarButtonItem.Enabled = BudgetObject.StatusCode == "DEC";
                // This flag leaves out messageRichTextEditor1.HasChanges, so edits made only in
                // the rich text editor do not enable Undo.
                undobarButtonItem.Enabled = messageHasChanges || statusHasChanges || assignedToChanged || documentAttachmentGrid1.AttachmentsHasChanges || imageAttachmentGrid1.AttachmentsHasChanges || tabPageOrders1.OrdersHasChanges;
            }
        }

        /// <summary>
        /// Runs the save message method
        /// </summary>
        private void saveButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!Validate())
            {
                return;
            }

            if (!validationProvider.Validate())
            {
                return;
            }

            budgetMessageBindingSource.EndEdit();
            Save();
        }

        /// <summary>
        /// Parks the message
        /// </summary>
        private void parkButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ParkMessage();
        }

        /// <summary>
        /// Resets any changes made in the control form, and updates the toolbar
        /// </summary>
        private void undobarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // EndEdit is called first so a pending edit is committed before the object is
            // discarded and reloaded.
            budgetMessageBindingSource.EndEdit();
            ResetData();
            RefreshBinding();
            UpdateToolbar();
        }

        /// <summary>
        /// Recommends the message using the SetStatus function
        /// </summary>
        private void recommendbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("REC");
        }

        /// <summary>
        /// Activates the message using the SetStatus function
        /// </summary>
        private void activateButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("PP");
        }

        /// <summary>
        /// Doesn't recommend the message using the SetStatus function
        /// </summary>
        private void dontrecommendbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("NREC");
        }

        /// <summary>
        /// Assigns an investigator person to the message
        /// </summary>
        private void assignbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // An investigator can be assigned only when nothing is unsaved. The new assignment is
            // kept in memory as assignedToChanged until it is saved.
            if (CheckForChanges())
            {
                if (!string.IsNullOrEmpty(BudgetObject.EvaluationResponsibleCode))
                {
                    XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ALREADYASSIGNEDTO"));
                }
                else
                {
                    var assignMessageForm = new AssignMessageForm();
                    assignMessageForm.SetData(budgetMessageBindingSource, BudgetObject);
                    if (assignMessageForm.ShowDialog() == DialogResult.OK)
                    {
                        if (assignMessageForm.AssignedTo != null)
                        {
                            BudgetObject.EvaluationResponsibleCode = assignMessageForm.AssignedTo;
                            RefreshBinding();
                            assignedToChanged = true;
                            UpdateToolbar();
                        }
                    }
                }                
            }
            else
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("SAVEBEFORENEXTWORKFLOW"));
            }
        }

        /// <summary>
        /// Parks the message
        /// </summary>
        private void park2barButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ParkMessage();
        }

        /// <summary>
        /// Sets the status of the message as "Decided"
        /// </summary>
        private void approveButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("DEC");
        }

        /// <summary>
        /// Sets the status of the message as "Nominated"
        /// </summary>
        private void nominatebarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("S");
        }

        /// <summary>
        /// Sets the status of the message as "Budget Proposed"
        /// </summary>
        private void budgetbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("BP");
        }

        /// <summary>
        /// Parks the message
        /// </summary>
        private void park3barButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ParkMessage();
        }

        /// <summary>
        /// Creates a new operation request from this budget proposal.
        /// </summary>
        private void operationButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The message is parked through the dialog and then saved before the operation
                // request is created. No request is created if parking was cancelled or the
                // save failed.
                ParkMessage();
                if (BudgetObject.StatusCode != "PA")
                {
                    return;
                }
                if (!Save())
                {
                    return;
                }

                OperationMessage oppRequest = new OperationMessage()
                {
                    Name = BudgetObject.Name,
                    EquipmentId = BudgetObject.EquipmentId,
                    Description = BudgetObject.Description,
                    DepartmentCode = BudgetObject.DepartmentCode,
                    CreatedBy = cStartData.MyPersonCode,
                    CreatedDate = DateTime.Now,
                };

                OperationMessage newOppRequest = MessageDatabaseHandler.Instance.CreateOperationMessage(oppRequest);

                // Each document is linked to the new request by its id. The request's Attachments
                // collection must already be non-null.
                foreach (var attachment in BudgetObject.Attachments)
                {
                    MessageAttachment newOppAttachment
                        = MessageDatabaseHandler.Instance.SaveAttachmentForDocumentInDatabase(newOppRequest.Id, attachment.DocumentMetadata.Id);
                    if (newOppAttachment != null)
                    {
                        newOppRequest.Attachments.Add(newOppAttachment);
                    }
                }

                MessageDatabaseHandler.Instance.UpdateOperationMessage(newOppRequest);


            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, cStartData.JTAppMainName);
            }
        }
        /// <summary>
        /// Sets the status to "Re-budgeted"
        /// </summary>
        private void reBudgetedbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("RB");
        }

        /// <summary>
        /// Sets the status of the message as "Executed"
        /// </summary>
        private void finishbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetStatus("EX");
        }

        /// <summary>
        /// Shows the status log for the message.
        /// </summary>
        private void showStatusLogBtn_Click(object sender, EventArgs e)
        {
            var statusLogForm = new StatusLogForm(BudgetObject.StatusHistory.ToList());
            statusLogForm.ShowDialog();
        }

        /// <summary>
        /// Sets the project from the selected message category, and locks the project field if one was set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPageMainData1_isylookupmessageCategoryEditValueChanged(object sender, EventArgs e)
        {
            var newcode = ((MessageEventArgs)e).EventParameters;
            if (newcode != null && newcode.ToString().Length > 0)
            {   
                // FirstOrDefault() is dereferenced directly here, so a category code that is not
                // in MessageCategories throws.
                var newProject = MessageDatabaseHandler.Instance.MessageCategories.Where(c => c.Code == newcode.ToString()).FirstOrDefault().ProjectCode;
                if (!string.IsNullOrEmpty(newProject))
                {
                    try
                    {
                        // A project code that does not convert to an integer leaves ProjectNumber
                        // unchanged and makes the field editable.
                        BudgetObject.ProjectNumber = Convert.ToInt32(newProject);
                        tabPageCost1.ProjectReadOnly = true;
                    }
                    catch
                    {
                        tabPageCost1.ProjectReadOnly = false;
                    }
                }
                else
                {
                    tabPageCost1.ProjectReadOnly = false;
                }
            }
        }
    }
}
