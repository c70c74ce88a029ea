/*
 * Edits one operation message in a ribbon form whose header controls and three tabs (main data,
 * orders, defects) all bind to one shared binding source. The constructor loads the missing
 * equipment, wires the tabs and applies read-only access, and Load fetches the associated defects
 * on a background worker. Edits raised by the binding source or the tabs set a dirty flag that
 * enables the save button. Saving validates, checks the update privilege, writes through the
 * database handler and rebinds everything to the returned object. Tab requests are forwarded to
 * the host through an event, and the host calls back through RefreshData.
 */
using DatabaseManager.Models;
using NordeNia;
using SeldaNex.MessageGUI.Interfaces;
using SeldaNex.MessageGUI.Utilities;
using MessageDataManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SeldaNex.MessageGUI.UserControls;

namespace SeldaNex.MessageGUI
{
	public class OperationMessageForm : MessageFormBase, IISYRefreshable
	{
		public OperationMessage OperationMessageObject { get; set; }

		private bool messageHasChanges = false;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider()
			{ ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto };

		public OperationMessageForm(OperationMessage operationMessageObject)
		{
			OperationMessageObject = operationMessageObject;
			// Equipment is fetched by id only when the object lacks it; an EquipmentId of 0 is
			// treated as having no equipment.
			if ((OperationMessageObject.Equipment == null) && (OperationMessageObject.EquipmentId != 0))
			{
				OperationMessageObject.Equipment = MessageDatabaseHandler.Instance.GetEquipmentWithId(OperationMessageObject.EquipmentId);
			}

			InitializeComponent();
			Load += OperationMessageForm_Load;
			FormClosing += OperationMessageForm_FormClosing;
			operationMessageBindingSource.DataSource = OperationMessageObject;
			tabPageOrders1.ShouldShowJobApproval = cStartData.JobApproval;
			tabPageOrders1.ShowNewOrderButton = true;
			InitEquipmentRelationView();
			// The save button starts disabled, since nothing has been edited yet.
			barButtonSaveOperationMessage.Enabled = messageHasChanges;
			AddTabContents();
			if (cStartData.OnlyReadOnlyAccessToModule("maintenance_notification"))
				SetFormToReadOnly();
		}

		/// <summary>
		/// Asks about saving only when validation fails or edits exist. Yes with invalid input, or
		/// a failed save, keeps the form open. No reloads the database values, and Cancel keeps the
		/// form open.
		/// </summary>
		void OperationMessageForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			bool thisValidate = Validate();
			bool providerValidate = validationProvider.Validate();
			operationMessageBindingSource.EndEdit();

			string str = cJTApplicationText.GetUserMessage("ASKSAVE");
			if (!thisValidate || !providerValidate || messageHasChanges)
			{
				DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(str, cStartData.JTAppMainName, MessageBoxButtons.YesNoCancel);
				if (result == DialogResult.Yes)
				{
					if (!thisValidate || !providerValidate)
					{
						e.Cancel = true;
						return;
					}
					else if (!Save())
					{
						e.Cancel = true;
						return;
					}
				}
				else if (result == DialogResult.No)
				{
					// Discards the edits by replacing the bound object with a fresh copy of the
					// stored message.
					ResetData();
					return;
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		void ResetData()
		{
			OperationMessageObject = MessageDatabaseHandler.Instance.ResetOperationMessageToOriginalValues(OperationMessageObject.Id);
			operationMessageBindingSource.DataSource = OperationMessageObject;
			messageHasChanges = false;
		}

		void OperationMessageForm_Load(object sender, EventArgs e)
		{
			// From here on, any item change in the binding source marks the form dirty through
			// FormDataChanged.
			operationMessageBindingSource.CurrencyManager.ItemChanged += CurrencyManager_ItemChanged;
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
			worker.RunWorkerAsync();
		}

		void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Result is read only when Error is null, because reading Result after a failed worker
			// throws; a failed load leaves the defects tab untouched.
			IEnumerable<MessageDefect> defects = e.Error == null ? e.Result as IEnumerable<MessageDefect> : null;
			if (defects != null)
			{
				OperationMessageObject.AssosicatedDefects = defects.ToList();
				tabPageDefects1.SetData(operationMessageBindingSource);
				tabPageDefects1.RefreshData();
			}
		}

		void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs off the UI thread, so it only reads the message id and hands the list back
			// through e.Result for the completed handler to apply.
			IEnumerable<MessageDefect> messageDefects = MessageDatabaseHandler.Instance.GetAssociatedDefects(OperationMessageObject.Id);
			e.Result = messageDefects;
		}

		/// <summary>
		/// Cleared by Save while it rebinds, so that swapping in the saved object does not mark the
		/// form dirty again.
		/// </summary>
		bool currencyManagerItemChangedIsEnabled = true;
		void CurrencyManager_ItemChanged(object sender, ItemChangedEventArgs e)
		{
			if (currencyManagerItemChangedIsEnabled)
			{
				FormDataChanged();
			}
		}

		/// <summary>
		/// Carries requests from the tabs and the equipment view up to whatever hosts this form.
		/// </summary>
		public event EventHandler gardetoWinFormEvent;

		void FormDataChanged()
		{
			messageHasChanges = true;
			barButtonSaveOperationMessage.Enabled = messageHasChanges;
		}

		void InitEquipmentRelationView()
		{
			equipmentRelation.InitFields();
			equipmentRelation.SetDataSource(OperationMessageObject);
			equipmentRelation.gardetoWinFormEvent += EquipmentRelation_gardetoWinFormEvent;
		}

		void EquipmentRelation_gardetoWinFormEvent(object sender, EventArgs e)
		{
			if (gardetoWinFormEvent != null)
				gardetoWinFormEvent(sender, e);
		}

		void AddTabContents()
		{
			tabPageOperationMessageMainData1.SetData(operationMessageBindingSource, OperationMessageObject);
			tabPageOrders1.SetData(operationMessageBindingSource);
		}

		void UpdateBindings()
		{
			tabPageOperationMessageMainData1.UpdateBinding(operationMessageBindingSource);
			tabPageOrders1.SetData(operationMessageBindingSource);
		}

		/// <summary>
		/// Both validations must pass before EndEdit pushes pending editor values into the object
		/// and Save runs.
		/// </summary>
		private void barButtonSaveOperationMessage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!Validate())
				return;
			if (!validationProvider.Validate())
				return;
			operationMessageBindingSource.EndEdit();
			Save();
		}

		/// <summary>
		/// Writes only when CheckForChanges returns false, which happens when validation fails or
		/// the dirty flag is set; otherwise it returns false without saving. Any exception is shown
		/// to the user and also yields false, so a close from FormClosing is cancelled.
		/// </summary>
		bool Save()
		{
			try
			{
				if (!CheckForChanges())
				{
					if (!cStartData.CheckUpdatePriv("MAINTENANCE_NOTIFICATION"))
					{
						DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
						return false;
					}
					// The object returned by the update replaces the edited one, so the source,
					// tabs and equipment view are all rebound to it before the dirty flag is
					// cleared.
					OperationMessageObject = SaveOperationMessage();
					currencyManagerItemChangedIsEnabled = false;
					operationMessageBindingSource.DataSource = OperationMessageObject;
					UpdateBindings();
					equipmentRelation.SetDataSource(OperationMessageObject);
					operationMessageBindingSource.ResetBindings(false);
					currencyManagerItemChangedIsEnabled = true;
					messageHasChanges = false;
					barButtonSaveOperationMessage.Enabled = messageHasChanges;
					return true;
				}
			}
			catch (Exception ex)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, cStartData.JTAppMainName);
			}
			return false;
		}

		/// <summary>
		/// A null message is returned unchanged without calling the database.
		/// </summary>
		OperationMessage SaveOperationMessage()
		{
			if (OperationMessageObject != null)
			{
				OperationMessageObject = MessageDatabaseHandler.Instance.UpdateOperationMessage(OperationMessageObject);
			}
			return OperationMessageObject;
		}

		/// <summary>
		/// Returns false when either validation fails or edits exist, and true only for a valid,
		/// unchanged form.
		/// </summary>
		bool CheckForChanges()
		{
			bool thisValidate = Validate();
			bool providerValidate = validationProvider.Validate();
			operationMessageBindingSource.EndEdit();
			if (!thisValidate || !providerValidate || messageHasChanges)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// An "AddNewOrder" request is renamed to "AddNewOrderToBudgetMessage" and an
		/// "AddNewWorkOrder" request keeps its type; both get this message attached before
		/// forwarding. Any other event is passed on as received.
		/// </summary>
		private void tabPageOrders1_gardetoWinFormEvent(object sender, EventArgs e)
		{
			MessageEventArgs returnArgs = e as MessageEventArgs;
			if (returnArgs?.EventType == "AddNewOrder")
			{
				returnArgs.Message = OperationMessageObject;
				returnArgs.EventType = "AddNewOrderToBudgetMessage";
				gardetoWinFormEvent(sender, returnArgs);
			}
			else if (returnArgs?.EventType == "AddNewWorkOrder")
			{
				returnArgs.Message = OperationMessageObject;
				gardetoWinFormEvent(sender, returnArgs);
			}
			else
				gardetoWinFormEvent?.Invoke(sender, e);
		}

		private void tabPageOrders1_HasChanged(object sender, EventArgs e)
		{
			FormDataChanged();
		}

		/// <summary>
		/// Applies the host's answer to an earlier request. For "OrderAdded" and "AddedNewDefect"
		/// the related list is reloaded only when Codes is non-empty; "OrderUpdated" writes the
		/// Order carried in EventParameters. The equipment is then refreshed, and a change there
		/// marks the form dirty.
		/// </summary>
		public void RefreshData(MessageEventArgs returnArgs)
		{
			if (returnArgs != null)
			{
				if (returnArgs.EventType == "OrderAdded")
				{
					if ((returnArgs.Codes != null) && (returnArgs.Codes.Count > 0))
					{
						var associatedOrders = MessageDatabaseHandler.Instance.GetAssociatedOrders(OperationMessageObject.Id);
						if (associatedOrders != null)
						{
							OperationMessageObject.AssociatedOrders = associatedOrders.ToList();
						}
					}
					// The orders tab is rebound even when no codes came back, so it always redraws
					// after an "OrderAdded" event.
					tabPageOrders1.SetData(operationMessageBindingSource);
					tabPageOrders1.RefreshData();
				}
				else if (returnArgs.EventType == "OrderUpdated")
				{
					if (returnArgs.EventParameters != null)
					{
						MessageDatabaseHandler.Instance.UpdateOrderData((Order)returnArgs.EventParameters);
					}
					tabPageOrders1.SetData(operationMessageBindingSource);
					tabPageOrders1.RefreshData();
				}
				else if (returnArgs?.EventType == "AddedNewDefect")
				{
					if (returnArgs.Codes?.Count > 0)
					{
						var associatedDefects = MessageDatabaseHandler.Instance.GetAssociatedDefects(OperationMessageObject.Id);
						if (associatedDefects != null)
						{
							OperationMessageObject.AssosicatedDefects = associatedDefects.ToList();
						}

						tabPageDefects1.SetData(operationMessageBindingSource);
						tabPageDefects1.RefreshData();
					}
				}
			}

			if (RefreshEquipmentForMessage(OperationMessageObject))
			{
				FormDataChanged();
			}

			// Runs for every call, including a null argument, so the bindings always reflect the
			// current object.
			RefreshBindings();
		}

		void RefreshBindings()
		{
			// Binding is suspended while the data source is swapped, so controls are not pushed
			// through an intermediate state.
			operationMessageBindingSource.SuspendBinding();
			operationMessageBindingSource.DataSource = OperationMessageObject;
			operationMessageBindingSource.ResumeBinding();
			equipmentRelation.RefreshData();
		}

		private void tabPageDefects1_gardetoWinFormEvent(object sender, EventArgs e)
		{
			MessageEventArgs returnArgs = e as MessageEventArgs;

			// Only "AddNewDefect" gets this message attached; every other defect event is
			// forwarded unchanged.
			if (returnArgs.EventType == "AddNewDefect")
			{
				returnArgs.Message = OperationMessageObject;
			}

			gardetoWinFormEvent?.Invoke(sender, returnArgs);
		}

		private void tabPageDefects1_HasChanged(object sender, EventArgs e)
		{
			FormDataChanged();
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the ribbon with one save button, the header panel with the id, title and
		/// equipment view, and the three tab pages, and subscribes to the order and defect tabs'
		/// events.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationMessageForm));
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.barButtonSaveOperationMessage = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupSave = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.labelOperationMessageId = new DevExpress.XtraEditors.LabelControl();
			this.textEditOperationMessageId = new DevExpress.XtraEditors.TextEdit();
			this.operationMessageBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.groupControlOperationMessage = new DevExpress.XtraEditors.GroupControl();
			this.memoEdit3 = new DevExpress.XtraEditors.MemoEdit();
			this.labelMessageTitle = new DevExpress.XtraEditors.LabelControl();
			this.equipmentRelation = new SeldaNex.MessageGUI.UserControls.EquipmentRelationView();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabControlOperationMessage = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageMainData = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageOperationMessageMainData1 = new SeldaNex.MessageGUI.UserControls.TabPageOperationMessageMainData();
			this.xtraTabPageRelatedWorkOrders = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageOrders1 = new SeldaNex.MessageGUI.UserControls.TabPageOrders();
			this.xtraTabPageRelatedDefects = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageDefects1 = new SeldaNex.MessageGUI.UserControls.TabPageDefects();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditOperationMessageId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operationMessageBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOperationMessage)).BeginInit();
			this.groupControlOperationMessage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlOperationMessage)).BeginInit();
			this.xtraTabControlOperationMessage.SuspendLayout();
			this.xtraTabPageMainData.SuspendLayout();
			this.xtraTabPageRelatedWorkOrders.SuspendLayout();
			this.xtraTabPageRelatedDefects.SuspendLayout();
			this.SuspendLayout();
			// 
			// ribbonControl1
			// 
			this.ribbonControl1.ExpandCollapseItem.Id = 0;
			this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.ribbonControl1.ExpandCollapseItem,
			this.barButtonSaveOperationMessage});
			this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
			this.ribbonControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.ribbonControl1.MaxItemId = 3;
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
			this.ribbonPage1});
			this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
			this.ribbonControl1.ShowQatLocationSelector = false;
			this.ribbonControl1.ShowToolbarCustomizeItem = false;
			this.ribbonControl1.Size = new System.Drawing.Size(1143, 95);
			this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
			this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// 
			// barButtonSaveOperationMessage
			// 
			this.barButtonSaveOperationMessage.Caption = "Lagre";
			this.barButtonSaveOperationMessage.Id = 1;
			this.barButtonSaveOperationMessage.ImageOptions.LargeImage = global::SeldaNex.Properties.Resources.SaveLarge;
			this.barButtonSaveOperationMessage.Name = "barButtonSaveOperationMessage";
			this.barButtonSaveOperationMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveOperationMessage_ItemClick);
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.ribbonPageGroupSave});
			this.ribbonPage1.Name = "ribbonPage1";
			this.ribbonPage1.Text = "ribbonPage1";
			// 
			// ribbonPageGroupSave
			// 
			this.ribbonPageGroupSave.ItemLinks.Add(this.barButtonSaveOperationMessage);
			this.ribbonPageGroupSave.Name = "ribbonPageGroupSave";
			this.ribbonPageGroupSave.Text = "Lagre";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.groupControl1);
			this.panelControl1.Controls.Add(this.groupControlOperationMessage);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 95);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(1143, 250);
			this.panelControl1.TabIndex = 1;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.labelOperationMessageId);
			this.groupControl1.Controls.Add(this.textEditOperationMessageId);
			this.groupControl1.Location = new System.Drawing.Point(819, 40);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(310, 190);
			this.groupControl1.TabIndex = 2;
			// 
			// labelOperationMessageId
			// 
			this.labelOperationMessageId.Location = new System.Drawing.Point(10, 30);
			this.labelOperationMessageId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.labelOperationMessageId.Name = "labelOperationMessageId";
			this.labelOperationMessageId.Size = new System.Drawing.Size(14, 13);
			this.labelOperationMessageId.TabIndex = 8;
			this.labelOperationMessageId.Text = "Id:";
			// 
			// textEditOperationMessageId
			// 
			this.textEditOperationMessageId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.operationMessageBindingSource, "Id", true));
			this.textEditOperationMessageId.Location = new System.Drawing.Point(100, 27);
			this.textEditOperationMessageId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textEditOperationMessageId.Name = "textEditOperationMessageId";
			this.textEditOperationMessageId.Properties.ReadOnly = true;
			this.textEditOperationMessageId.Size = new System.Drawing.Size(200, 20);
			this.textEditOperationMessageId.TabIndex = 7;
			// 
			// operationMessageBindingSource
			// 
			this.operationMessageBindingSource.DataSource = typeof(DatabaseManager.Models.OperationMessage);
			// 
			// groupControlOperationMessage
			// 
			this.groupControlOperationMessage.Controls.Add(this.memoEdit3);
			this.groupControlOperationMessage.Controls.Add(this.labelMessageTitle);
			this.groupControlOperationMessage.Controls.Add(this.equipmentRelation);
			this.groupControlOperationMessage.Location = new System.Drawing.Point(10, 40);
			this.groupControlOperationMessage.Name = "groupControlOperationMessage";
			this.groupControlOperationMessage.Size = new System.Drawing.Size(796, 190);
			this.groupControlOperationMessage.TabIndex = 1;
			this.groupControlOperationMessage.Text = "Overordnet informasjon";
			// 
			// memoEdit3
			// 
			this.memoEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.operationMessageBindingSource, "Name", true));
			this.memoEdit3.Location = new System.Drawing.Point(372, 45);
			this.memoEdit3.Name = "memoEdit3";
			this.memoEdit3.Size = new System.Drawing.Size(414, 59);
			this.memoEdit3.TabIndex = 7;
			// 
			// labelMessageTitle
			// 
			this.labelMessageTitle.Location = new System.Drawing.Point(372, 29);
			this.labelMessageTitle.Name = "labelMessageTitle";
			this.labelMessageTitle.Size = new System.Drawing.Size(28, 13);
			this.labelMessageTitle.TabIndex = 6;
			this.labelMessageTitle.Text = "Tittel:";
			// 
			// equipmentRelation
			// 
			this.equipmentRelation.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.equipmentRelation.Appearance.Options.UseBackColor = true;
			this.equipmentRelation.Location = new System.Drawing.Point(16, 29);
			this.equipmentRelation.Message = null;
			this.equipmentRelation.Name = "equipmentRelation";
			this.equipmentRelation.Size = new System.Drawing.Size(351, 84);
			this.equipmentRelation.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.operationMessageBindingSource, "Name", true));
			this.labelControl1.Location = new System.Drawing.Point(10, 10);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(266, 23);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Driftssaksbeskrivelse - xxxx";
			// 
			// xtraTabControlOperationMessage
			// 
			this.xtraTabControlOperationMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControlOperationMessage.Location = new System.Drawing.Point(0, 345);
			this.xtraTabControlOperationMessage.Name = "xtraTabControlOperationMessage";
			this.xtraTabControlOperationMessage.SelectedTabPage = this.xtraTabPageMainData;
			this.xtraTabControlOperationMessage.Size = new System.Drawing.Size(1143, 619);
			this.xtraTabControlOperationMessage.TabIndex = 3;
			this.xtraTabControlOperationMessage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xtraTabPageMainData,
			this.xtraTabPageRelatedWorkOrders,
			this.xtraTabPageRelatedDefects});
			// 
			// xtraTabPageMainData
			// 
			this.xtraTabPageMainData.Controls.Add(this.tabPageOperationMessageMainData1);
			this.xtraTabPageMainData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPageMainData.Name = "xtraTabPageMainData";
			this.xtraTabPageMainData.Size = new System.Drawing.Size(1137, 591);
			this.xtraTabPageMainData.Text = "Hovedata";
			// 
			// tabPageOperationMessageMainData1
			// 
			this.tabPageOperationMessageMainData1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageOperationMessageMainData1.Location = new System.Drawing.Point(0, 0);
			this.tabPageOperationMessageMainData1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.tabPageOperationMessageMainData1.Name = "tabPageOperationMessageMainData1";
			this.tabPageOperationMessageMainData1.Size = new System.Drawing.Size(1137, 591);
			this.tabPageOperationMessageMainData1.TabIndex = 0;
			// 
			// xtraTabPageRelatedWorkOrders
			// 
			this.xtraTabPageRelatedWorkOrders.Controls.Add(this.tabPageOrders1);
			this.xtraTabPageRelatedWorkOrders.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPageRelatedWorkOrders.Name = "xtraTabPageRelatedWorkOrders";
			this.xtraTabPageRelatedWorkOrders.Size = new System.Drawing.Size(1137, 591);
			this.xtraTabPageRelatedWorkOrders.Text = "Relaterte arbeidsordre";
			// 
			// tabPageOrders1
			// 
			this.tabPageOrders1.ChosenOrders = null;
			this.tabPageOrders1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageOrders1.Location = new System.Drawing.Point(0, 0);
			this.tabPageOrders1.Name = "tabPageOrders1";
			this.tabPageOrders1.OrdersHasChanges = false;
			this.tabPageOrders1.ShouldShowJobApproval = false;
			this.tabPageOrders1.ShowNewOrderButton = false;
			this.tabPageOrders1.Size = new System.Drawing.Size(1137, 591);
			this.tabPageOrders1.TabIndex = 0;
			this.tabPageOrders1.gardetoWinFormEvent += new System.EventHandler(this.tabPageOrders1_gardetoWinFormEvent);
			this.tabPageOrders1.HasChanged += new System.EventHandler(this.tabPageOrders1_HasChanged);
			// 
			// xtraTabPageRelatedDefects
			// 
			this.xtraTabPageRelatedDefects.Controls.Add(this.tabPageDefects1);
			this.xtraTabPageRelatedDefects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPageRelatedDefects.Name = "xtraTabPageRelatedDefects";
			this.xtraTabPageRelatedDefects.Size = new System.Drawing.Size(1137, 591);
			this.xtraTabPageRelatedDefects.Text = "Relaterte feil";
			// 
			// tabPageDefects1
			// 
			this.tabPageDefects1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPageDefects1.Location = new System.Drawing.Point(0, 0);
			this.tabPageDefects1.Name = "tabPageDefects1";
			this.tabPageDefects1.Size = new System.Drawing.Size(1137, 591);
			this.tabPageDefects1.TabIndex = 0;
			this.tabPageDefects1.gardetoWinFormEvent += new System.EventHandler(this.tabPageDefects1_gardetoWinFormEvent);
			this.tabPageDefects1.HasChanged += new System.EventHandler(this.tabPageDefects1_HasChanged);
			// 
			// OperationMessageForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1143, 964);
			this.Controls.Add(this.xtraTabControlOperationMessage);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.ribbonControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "OperationMessageForm";
			this.Text = "Driftssak";
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditOperationMessageId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operationMessageBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOperationMessage)).EndInit();
			this.groupControlOperationMessage.ResumeLayout(false);
			this.groupControlOperationMessage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlOperationMessage)).EndInit();
			this.xtraTabControlOperationMessage.ResumeLayout(false);
			this.xtraTabPageMainData.ResumeLayout(false);
			this.xtraTabPageRelatedWorkOrders.ResumeLayout(false);
			this.xtraTabPageRelatedDefects.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
		private DevExpress.XtraBars.BarButtonItem barButtonSaveOperationMessage;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSave;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// The single source shared by the header and all tabs; reassigning its DataSource is how
		/// the form moves to a reloaded or saved object.
		/// </summary>
		private System.Windows.Forms.BindingSource operationMessageBindingSource;
		private DevExpress.XtraEditors.GroupControl groupControlOperationMessage;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.TextEdit textEditOperationMessageId;
		private DevExpress.XtraEditors.LabelControl labelOperationMessageId;
		private DevExpress.XtraTab.XtraTabControl xtraTabControlOperationMessage;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageMainData;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageRelatedWorkOrders;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageRelatedDefects;
		private EquipmentRelationView equipmentRelation;
		private TabPageOperationMessageMainData tabPageOperationMessageMainData1;
		private DevExpress.XtraEditors.MemoEdit memoEdit3;
		private DevExpress.XtraEditors.LabelControl labelMessageTitle;
		private TabPageOrders tabPageOrders1;
		private TabPageDefects tabPageDefects1;
	}
}
