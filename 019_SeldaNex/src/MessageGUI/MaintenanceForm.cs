/*
 * Shows one maintenance message in an editable form and keeps its save state in step with edits.
 * The constructor binds the message to a single BindingSource that the header controls and tab
 * pages share. Any edit, whether from that source or a child tab, goes through FormDataChanged,
 * which sets HasChanges and enables the save button. Job specifications load on a background
 * worker after the form loads. Child events are relayed to the owner with the message attached.
 * RefreshData, called when a spawned form returns, reloads the affected lists and rebinds without
 * counting the rebind as an edit.
 */
using DatabaseManager.Models;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NordeNia;
using SeldaNex.MessageGUI.Utilities;
using MessageDataManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SeldaNex.MessageGUI.Interfaces;

namespace SeldaNex.MessageGUI
{
    public partial class MaintenanceForm : MessageFormBase, IISYRefreshable
    {
        /// <summary>
        /// Manual mode means no rule is checked as the user types; checks happen only where
        /// Validate() is called, in Save and when the form closes.
        /// </summary>
        private readonly DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider
        {
            ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual
        };

        public bool JobSpecificationFirstLoad { get; set; } = true;
        public MaintenanceMessage MaintenanceMessage { get; set; }

        /// <summary>
        /// Gate for CurrencyManager_ItemChanged: RefreshBindings sets it to false while it swaps
        /// the data source, so the rebind does not mark the form dirty.
        /// </summary>
        public bool CurrencyManagerEnabled { get; set; } = true;

        private bool HasChanges { get; set; }

        public MaintenanceForm(MaintenanceMessage maintenanceMessageObject)
        {
            MaintenanceMessage = maintenanceMessageObject;

            // Equipment is fetched only when the message has an id but no loaded object; an
            // EquipmentId of 0 leaves Equipment null.
            if (MaintenanceMessage.Equipment == null && MaintenanceMessage.EquipmentId != 0)
            {
                MaintenanceMessage.Equipment = MessageDatabaseHandler.Instance.GetEquipmentWithId(MaintenanceMessage.EquipmentId);
            }

            InitializeComponent();

            Load += MaintenanceForm_Load;

            // The designer gave this source only a type; the live object must be set before
            // ItemChanged is hooked and before the tabs receive the source.
            maintenanceMessageBindingSource.DataSource = MaintenanceMessage;
            maintenanceMessageBindingSource.CurrencyManager.ItemChanged += CurrencyManager_ItemChanged;

            tabPageOrders1.ShouldShowJobApproval = cStartData.JobApproval;
            tabPageOrders1.ShowNewOrderButton = cStartData.CheckModule("JOBBESTILLING");

            InitEquipmentRelationView();

            // HasChanges is still false here, so a freshly opened form starts with save disabled.
            saveBarButtonItem.Enabled = HasChanges;

            AddTabContents();

            // Read-only mode is applied last, after every tab has its data.
            if (cStartData.OnlyReadOnlyAccessToModule("maintenance_notification"))
            {
                SetFormToReadOnly();
            }
        }

        private void MaintenanceForm_Load(object sender, EventArgs e)
        {
            // Job specifications are fetched off the UI thread so the form can show before that
            // query finishes.
            worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed fetch gives a null item, so the specifications tab keeps whatever it had.
            var item = e.Error == null ? e.Result as IEnumerable<MessageJobSpecification> : null;
            if ((item != null) && (maintenanceMessageBindingSource.DataSource != null))
            {
                MaintenanceMessage.AssociatedJobSpecifications = item.ToList();
                tabPageWorkOrderSpecifations1.SetData(maintenanceMessageBindingSource);
                tabPageWorkOrderSpecifations1.RefreshData();
            }
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var jobspec = MessageDatabaseHandler.Instance.GetAssociatedJobSpecifications(MaintenanceMessage.Id);
            e.Result = jobspec;
        }

        /// <summary>
        /// Relays requests from the child views to whoever opened this form, usually with the
        /// current message attached.
        /// </summary>
        public event EventHandler gardetoWinFormEvent;

        private void CurrencyManager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            if (!CurrencyManagerEnabled)
            {
                return;
            }

            FormDataChanged();
        }

        /// <summary>
        /// Single place that marks the form dirty; the three change sources (binding edits, orders
        /// tab, specifications tab) all go through it.
        /// </summary>
        private void FormDataChanged()
        {
            HasChanges = true;
            saveBarButtonItem.Enabled = HasChanges;
        }

        private void InitEquipmentRelationView()
        {
            equipmentRelationView.InitFields();
            equipmentRelationView.SetDataSource(MaintenanceMessage);
            equipmentRelationView.gardetoWinFormEvent += EquipmentRelation_gardetoWinFormEvent;
        }

        /// <summary>
        /// Passes the equipment view's events on unchanged; nothing happens if no one is
        /// subscribed.
        /// </summary>
        private void EquipmentRelation_gardetoWinFormEvent(object sender, EventArgs e) => gardetoWinFormEvent?.Invoke(sender, e);

        private void AddTabContents()
        {
            tabPageMaintenanceMessageMainData1.SetData(maintenanceMessageBindingSource, MaintenanceMessage);
            tabPageOrders1.SetData(maintenanceMessageBindingSource);
        }

        private void saveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Metode for å lagre endringer...
        /// </summary>
        private bool Save()
        {
            // The privilege check comes before validation, so a user without update rights gets
            // the message even when the data is valid. The false result is what FormClosing relies
            // on to keep the form open.
            if (!cStartData.CheckUpdatePriv("MAINTENANCE_NOTIFICATION"))
            {
                _ = XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                return false;
            }

            if (Validate() && validationProvider.Validate())
            {
                // EndEdit pushes any pending control edit into MaintenanceMessage before it is
                // sent to the database.
                maintenanceMessageBindingSource.EndEdit();
                
                // The update returns a new object, so the binding source, each tab and the
                // equipment view must be pointed at it; otherwise they would keep editing the old
                // instance.
                MaintenanceMessage = MessageDatabaseHandler.Instance.UpdateMaintenanceMessage(MaintenanceMessage);
                maintenanceMessageBindingSource.DataSource = MaintenanceMessage;
                AddTabContents();
                equipmentRelationView.SetDataSource(MaintenanceMessage);

                maintenanceMessageBindingSource.ResetBindings(false);

                HasChanges = false;
                saveBarButtonItem.Enabled = HasChanges;
                return true;
            }

            return false;
        }

        private void ResetData()
        {
            // Discards in-memory edits by reloading the message by id and rebinding to it.
            MaintenanceMessage = MessageDatabaseHandler.Instance.GetMessage<MaintenanceMessage>(MaintenanceMessage.Id);
            maintenanceMessageBindingSource.DataSource = MaintenanceMessage;
            HasChanges = false;
        }

        private void tabPageOrders1_gardetoWinFormEvent(object sender, EventArgs e)
        {
            var returnArgs = e as MessageEventArgs;

            // "AddNewOrder" is renamed to "AddNewOrderToBudgetMessage" before it goes upward,
            // while "AddNewWorkOrder" below keeps its name; both get the message attached.
            if (returnArgs?.EventType == "AddNewOrder")
            {
                returnArgs.Message = MaintenanceMessage;
                returnArgs.EventType = "AddNewOrderToBudgetMessage";
                gardetoWinFormEvent(sender, returnArgs);
                return;
            }

            if (returnArgs?.EventType == "AddNewWorkOrder")
            {
                returnArgs.Message = MaintenanceMessage;
                gardetoWinFormEvent(sender, returnArgs);
                return;
            }
            
            // Events of any other type, or args that are not MessageEventArgs, pass through
            // untouched.
            gardetoWinFormEvent?.Invoke(sender, e);
        }

        private void tabPageOrders1_HasChanged(object sender, EventArgs e)
        {
            FormDataChanged();
        }

        private void tabPageWorkOrderSpecifations1_gardetoWinFormEvent(object sender, EventArgs e)
        {
            var returnArgs = e as MessageEventArgs;
            // Only "AddNewJS" gets the message attached; everything else is forwarded as is.
            if (returnArgs?.EventType == "AddNewJS")
            {
                returnArgs.Message = MaintenanceMessage;
                gardetoWinFormEvent(sender, returnArgs);
                return;
            }
            gardetoWinFormEvent?.Invoke(sender, e);
        }

        private void tabPageWorkOrderSpecifations1_HasChanged(object sender, EventArgs e)
        {
            FormDataChanged();
        }

        /// <summary>
        /// Used to refresh data after returning from another form
        /// </summary>
        /// <param name="returnArgs"></param>
        public void RefreshData(MessageEventArgs returnArgs)
        {
            // For "OrderAdded" the orders are reloaded only when Codes has entries, but the orders
            // tab is re-bound in every case. A null result from the database keeps the current
            // list.
            if (returnArgs != null && returnArgs.EventType == "OrderAdded")
            {                    
                if (returnArgs.Codes != null && returnArgs.Codes.Count > 0)
                {
                    var associatedOrders = MessageDatabaseHandler.Instance.GetAssociatedOrders(MaintenanceMessage.Id);
                    if (associatedOrders != null)
                    {
                        MaintenanceMessage.AssociatedOrders = associatedOrders.ToList();
                    }
                }

                tabPageOrders1.SetData(maintenanceMessageBindingSource);
                tabPageOrders1.RefreshData();
            }
            else if (returnArgs != null && returnArgs.EventType == "OrderUpdated")
            {
                if (returnArgs.EventParameters != null)
                {
                    // EventParameters is cast to Order, so the sender must put an Order there for
                    // "OrderUpdated"; any other type makes the cast throw.
                    MessageDatabaseHandler.Instance.UpdateOrderData((Order)returnArgs.EventParameters);
                }
                tabPageOrders1.SetData(maintenanceMessageBindingSource);
                tabPageOrders1.RefreshData();
            }
            else if (returnArgs?.EventType == "AddedJS") // tabPageWorkOrderSpecifations1
            {
                // Unlike the order branch, the specifications tab is refreshed only when Codes is
                // non-empty; an empty or null Codes leaves it untouched.
                if (returnArgs.Codes?.Count > 0)
                {
                    var associatedJobSpec = MessageDatabaseHandler.Instance.GetAssociatedJobSpecifications(MaintenanceMessage.Id);
                    if (associatedJobSpec != null)
                    {
                        MaintenanceMessage.AssociatedJobSpecifications = associatedJobSpec.ToList();
                    }
                    tabPageWorkOrderSpecifations1.SetData(maintenanceMessageBindingSource);
                    tabPageWorkOrderSpecifations1.RefreshData();
                }
            }
            
            // Runs for every event type, including null args. When it reports true, the equipment
            // change counts as an unsaved edit.
            if (RefreshEquipmentForMessage(MaintenanceMessage))
            {
                FormDataChanged();
            }

            RefreshBindings();
        }

        private void RefreshBindings()
        {
            // Rebinding raises ItemChanged; turning the gate off first stops that from enabling
            // save for a change the user did not make.
            CurrencyManagerEnabled = false;
            maintenanceMessageBindingSource.SuspendBinding();
            maintenanceMessageBindingSource.DataSource = MaintenanceMessage;
            maintenanceMessageBindingSource.ResumeBinding();
            CurrencyManagerEnabled = true;

            equipmentRelationView.RefreshData();
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {

        }

        /// <summary>
        /// Same reload as the "AddedJS" branch of RefreshData, but with no Codes check. A null
        /// result leaves the current list in place.
        /// </summary>
        private void ReloadAssociatedJobSpecifications()
        {
            var associatedJobSpec = MessageDatabaseHandler.Instance.GetAssociatedJobSpecifications(MaintenanceMessage.Id);
            if (associatedJobSpec != null)
            {
                MaintenanceMessage.AssociatedJobSpecifications = associatedJobSpec.ToList();
            }
            tabPageWorkOrderSpecifations1.SetData(maintenanceMessageBindingSource);
            tabPageWorkOrderSpecifations1.RefreshData();
        }

        private void MaintenanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears if the data is currently invalid or if there are unsaved edits; a
            // clean, valid form closes with no question.
            if (!Validate() || !validationProvider.Validate() || HasChanges)
            {
                // Yes saves and closes, No discards and closes, Cancel keeps the form open.
                var result = XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"), cStartData.JTAppMainName, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    if (Validate() && validationProvider.Validate())
                    {
                        // If Save is refused, for example for lack of update privilege, the
                        // form stays open with the edits, so the user can close without saving.
                        if (!Save())
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Invalid data cannot be saved, so the close is cancelled and the user
                        // stays on the form to correct it.
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.No)
                {
                    // ResetData reloads the stored version, so the in-memory object no longer
                    // holds the discarded edits once the form closes.
                    ResetData();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaintenanceForm));
            maintenanceMessageBindingSource = new BindingSource(components);
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            titleMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            saveBarButtonItem = new BarButtonItem();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            messageIdLabelControl = new DevExpress.XtraEditors.LabelControl();
            messageIdTextEdit = new DevExpress.XtraEditors.TextEdit();
            equipmentRelationView = new SeldaNex.MessageGUI.UserControls.EquipmentRelationView();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            mainDataXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            tabPageMaintenanceMessageMainData1 = new SeldaNex.MessageGUI.UserControls.TabPageMaintenanceMessageMainData();
            relatedWorkOrdersTabPage = new DevExpress.XtraTab.XtraTabPage();
            tabPageOrders1 = new SeldaNex.MessageGUI.UserControls.TabPageOrders();
            maintenanceTabPageSpecifications = new DevExpress.XtraTab.XtraTabPage();
            tabPageWorkOrderSpecifations1 = new SeldaNex.MessageGUI.UserControls.TabPageWorkOrderSpecifations();
            ((ISupportInitialize)maintenanceMessageBindingSource).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)titleMemoEdit.Properties).BeginInit();
            ((ISupportInitialize)ribbonControl1).BeginInit();
            ((ISupportInitialize)messageIdTextEdit.Properties).BeginInit();
            ((ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            mainDataXtraTabPage.SuspendLayout();
            relatedWorkOrdersTabPage.SuspendLayout();
            maintenanceTabPageSpecifications.SuspendLayout();
            SuspendLayout(); 
            // 
            // maintenanceMessageBindingSource
            // 
            maintenanceMessageBindingSource.DataSource = typeof(DatabaseManager.Models.MaintenanceMessage);
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(labelControl1);
            panelControl1.Controls.Add(groupControl1);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl1.Location = new System.Drawing.Point(0, 95);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1120, 237);
            panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", maintenanceMessageBindingSource, "Name", true));
            labelControl1.Location = new System.Drawing.Point(6, 6);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(227, 23);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "Forbedringsforslag - XX";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(titleMemoEdit);
            groupControl1.Controls.Add(titleLabelControl);
            groupControl1.Controls.Add(messageIdLabelControl);
            groupControl1.Controls.Add(messageIdTextEdit);
            groupControl1.Controls.Add(equipmentRelationView);
            groupControl1.Location = new System.Drawing.Point(6, 46);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(1084, 182);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Overordnet informasjon";
            // 
            // titleMemoEdit
            // 
            titleMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", maintenanceMessageBindingSource, "Name", true));
            titleMemoEdit.Location = new System.Drawing.Point(397, 44);
            titleMemoEdit.MenuManager = ribbonControl1;
            titleMemoEdit.Name = "titleMemoEdit";
            titleMemoEdit.Size = new System.Drawing.Size(354, 89);
            titleMemoEdit.TabIndex = 4;
            // 
            // ribbonControl1
            // 
            ribbonControl1.AutoHideEmptyItems = true;
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new BarItem[] { ribbonControl1.ExpandCollapseItem, saveBarButtonItem });
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 2;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1 });
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            ribbonControl1.ShowQatLocationSelector = false;
            ribbonControl1.ShowToolbarCustomizeItem = false;
            ribbonControl1.Size = new System.Drawing.Size(1120, 95);
            ribbonControl1.Toolbar.ShowCustomizeItem = false;
            ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // saveBarButtonItem
            // 
            saveBarButtonItem.Caption = "Lagre";
            saveBarButtonItem.Id = 1;
            saveBarButtonItem.ImageOptions.Image = SeldaNex.Properties.Resources.SaveLarge;
            saveBarButtonItem.ImageOptions.LargeImage = SeldaNex.Properties.Resources.SaveLarge;
            saveBarButtonItem.Name = "saveBarButtonItem";
            saveBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            saveBarButtonItem.ItemClick += saveBarButtonItem_ItemClick;
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.ItemLinks.Add(saveBarButtonItem);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "Lagre";
            // 
            // titleLabelControl
            // 
            titleLabelControl.Location = new System.Drawing.Point(397, 24);
            titleLabelControl.Name = "titleLabelControl";
            titleLabelControl.Size = new System.Drawing.Size(28, 13);
            titleLabelControl.TabIndex = 3;
            titleLabelControl.Text = "Tittel:";
            // 
            // messageIdLabelControl
            // 
            messageIdLabelControl.Location = new System.Drawing.Point(798, 23);
            messageIdLabelControl.Name = "messageIdLabelControl";
            messageIdLabelControl.Size = new System.Drawing.Size(14, 13);
            messageIdLabelControl.TabIndex = 2;
            messageIdLabelControl.Text = "Id:";
            // 
            // messageIdTextEdit
            // 
            messageIdTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", maintenanceMessageBindingSource, "Id", true));
            messageIdTextEdit.Location = new System.Drawing.Point(879, 23);
            messageIdTextEdit.MenuManager = ribbonControl1;
            messageIdTextEdit.Name = "messageIdTextEdit";
            messageIdTextEdit.Properties.ReadOnly = true;
            messageIdTextEdit.Size = new System.Drawing.Size(200, 20);
            messageIdTextEdit.TabIndex = 1;
            // 
            // equipmentRelationView
            // 
            equipmentRelationView.Location = new System.Drawing.Point(6, 24);
            equipmentRelationView.Message = null;
            equipmentRelationView.Name = "equipmentRelationView";
            equipmentRelationView.Size = new System.Drawing.Size(384, 84);
            equipmentRelationView.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(0, 332);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.Padding = new System.Windows.Forms.Padding(5);
            xtraTabControl1.SelectedTabPage = mainDataXtraTabPage;
            xtraTabControl1.Size = new System.Drawing.Size(1120, 560);
            xtraTabControl1.TabIndex = 1;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { mainDataXtraTabPage, relatedWorkOrdersTabPage, maintenanceTabPageSpecifications });
            xtraTabControl1.SelectedPageChanging += xtraTabControl1_SelectedPageChanging;
            // 
            // mainDataXtraTabPage
            // 
            mainDataXtraTabPage.Controls.Add(tabPageMaintenanceMessageMainData1);
            mainDataXtraTabPage.Name = "mainDataXtraTabPage";
            mainDataXtraTabPage.Size = new System.Drawing.Size(1114, 532);
            mainDataXtraTabPage.Text = "Hoveddata";
            // 
            // tabPageMaintenanceMessageMainData1
            // 
            tabPageMaintenanceMessageMainData1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPageMaintenanceMessageMainData1.Location = new System.Drawing.Point(0, 0);
            tabPageMaintenanceMessageMainData1.Name = "tabPageMaintenanceMessageMainData1";
            tabPageMaintenanceMessageMainData1.Size = new System.Drawing.Size(1114, 532);
            tabPageMaintenanceMessageMainData1.TabIndex = 0;
            // 
            // relatedWorkOrdersTabPage
            // 
            relatedWorkOrdersTabPage.Controls.Add(tabPageOrders1);
            relatedWorkOrdersTabPage.Name = "relatedWorkOrdersTabPage";
            relatedWorkOrdersTabPage.Size = new System.Drawing.Size(1114, 532);
            relatedWorkOrdersTabPage.Text = "Relaterte arbeidsordre";
            // 
            // tabPageOrders1
            // 
            tabPageOrders1.ChosenOrders = null;
            tabPageOrders1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPageOrders1.Location = new System.Drawing.Point(0, 0);
            tabPageOrders1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabPageOrders1.Name = "tabPageOrders1";
            tabPageOrders1.OrdersHasChanges = false;
            tabPageOrders1.ShouldShowJobApproval = false;
            tabPageOrders1.ShowNewOrderButton = false;
            tabPageOrders1.Size = new System.Drawing.Size(1114, 532);
            tabPageOrders1.TabIndex = 0;
            tabPageOrders1.gardetoWinFormEvent += tabPageOrders1_gardetoWinFormEvent;
            tabPageOrders1.HasChanged += tabPageOrders1_HasChanged;
            // 
            // maintenanceTabPageSpecifications
            // 
            maintenanceTabPageSpecifications.Controls.Add(tabPageWorkOrderSpecifations1);
            maintenanceTabPageSpecifications.Name = "maintenanceTabPageSpecifications";
            maintenanceTabPageSpecifications.Size = new System.Drawing.Size(1114, 532);
            maintenanceTabPageSpecifications.Text = "Relaterte arbeidsordrespesifikasjoner";
            // 
            // tabPageWorkOrderSpecifations1
            // 
            tabPageWorkOrderSpecifations1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPageWorkOrderSpecifations1.Location = new System.Drawing.Point(0, 0);
            tabPageWorkOrderSpecifations1.Name = "tabPageWorkOrderSpecifations1";
            tabPageWorkOrderSpecifations1.Size = new System.Drawing.Size(1114, 532);
            tabPageWorkOrderSpecifations1.TabIndex = 0;
            tabPageWorkOrderSpecifations1.gardetoWinFormEvent += tabPageWorkOrderSpecifations1_gardetoWinFormEvent;
            tabPageWorkOrderSpecifations1.HasChanged += tabPageWorkOrderSpecifations1_HasChanged;
            // 
            // MaintenanceForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1120, 892);
            Controls.Add(xtraTabControl1);
            Controls.Add(panelControl1);
            Controls.Add(ribbonControl1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "MaintenanceForm";
            Text = "Forbedringsforslag";
            FormClosing += MaintenanceForm_FormClosing;
            ((ISupportInitialize)maintenanceMessageBindingSource).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((ISupportInitialize)titleMemoEdit.Properties).EndInit();
            ((ISupportInitialize)ribbonControl1).EndInit();
            ((ISupportInitialize)messageIdTextEdit.Properties).EndInit();
            ((ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            mainDataXtraTabPage.ResumeLayout(false);
            relatedWorkOrdersTabPage.ResumeLayout(false);
            maintenanceTabPageSpecifications.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage mainDataXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage relatedWorkOrdersTabPage;
        private SeldaNex.MessageGUI.UserControls.TabPageMaintenanceMessageMainData tabPageMaintenanceMessageMainData1;
        private SeldaNex.MessageGUI.UserControls.TabPageOrders tabPageOrders1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem saveBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private SeldaNex.MessageGUI.UserControls.EquipmentRelationView equipmentRelationView;
        private DevExpress.XtraEditors.TextEdit messageIdTextEdit;
        private DevExpress.XtraEditors.LabelControl messageIdLabelControl;
        private DevExpress.XtraEditors.MemoEdit titleMemoEdit;
        private DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraTab.XtraTabPage maintenanceTabPageSpecifications;
        private SeldaNex.MessageGUI.UserControls.TabPageWorkOrderSpecifations tabPageWorkOrderSpecifations1;
        /// <summary>
        /// Created in MaintenanceForm_Load, not by the designer, so it is null until the form has
        /// loaded.
        /// </summary>
        private BackgroundWorker worker;
        private IContainer components;
        /// <summary>
        /// One shared source for the whole form: the header controls bind to it and the tab pages
        /// receive it through SetData, so all of them see the same MaintenanceMessage.
        /// </summary>
        private BindingSource maintenanceMessageBindingSource;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
