/*
 * Builds a navigation-bar group and a two-panel grid view, loading maintenance and operation
 * messages from the message database singleton. The full lists are cached in fields, while each
 * grid is given only the entries with type code MAIN or OPS. Events from either grid first patch
 * the cached list when they carry an updated message, then are re-raised to this control's own
 * subscribers. A navigation refresh reconnects and reloads both lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SeldaNex.MessageGUI.Utilities;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraNavBar;
using DatabaseManager.Models;
using MessageDataManagement;

namespace SeldaNex.MessageGUI
{
  public class MaintenanceNotificationGroupControl : MessageGroupControlBase
  {
    private MaintenanceNotificationGridControl maintenanceNotificationGridControl;
    private MaintenanceMessageGrid recommendedMessages;
    private OperationMessageGrid messagesForExecution;

    /// <summary>
    /// Unfiltered results of the last SetData call, kept so that UpdateAllMessagesWithMessage can
    /// swap in newer copies of messages by Id.
    /// </summary>
    private List<MaintenanceMessage> allMaintenanceMessages;
    private List<MessageBase> allOperationMessages;

    /// <summary>
    /// Raised again for every event from either grid, with this control as sender and the original
    /// args unchanged.
    /// </summary>
    public event EventHandler gardetoWinFormEvent;

    public MaintenanceNotificationGroupControl()
    {
      // Navigation GUI
      NavigationGroup = new NavBarGroup();
      NavigationGroup.SmallImageIndex = cJTIconLists.GetMenuIconIndex("CoinSmall");
      NavigationGroup.GroupClientHeight = 10;
      NavigationGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
      NavigationGroup.Tag = "ObjectModelGroup_MaintenanceNotification";
      NavigationContainer = new NavigatorControlContainerBase();
      NavigationContainer.Name = "MaintenanceNotification";
      NavigationContainer.refreshcalled += NavigationContainer_refreshcalled;
      NavigationContainer.ShowFocusedObject += NavigationContainer_ShowFocusedObject;
      NavigationGroup.Caption = "Forbedringsforslag vedlikehold og driftssak";
      NavigationGroup.ControlContainer = NavigationContainer;
      NavigationGroup.Name = "Forbedringsforslag vedlikehold og driftssak";

      // Grid GUI
      maintenanceNotificationGridControl = new MaintenanceNotificationGridControl();
      maintenanceNotificationGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      NavigationContainer.BelongingGridPanelControl = maintenanceNotificationGridControl;
      recommendedMessages = new MaintenanceMessageGrid("MAINTENANCEMESSAGE");
      recommendedMessages.Dock = System.Windows.Forms.DockStyle.Fill;
      recommendedMessages.gardetoWinFormEvent += RecommendedMessages_gardetoWinFormEvent;
      maintenanceNotificationGridControl.MaintenanceMessagePanel.Controls.Add(recommendedMessages);
      messagesForExecution = new OperationMessageGrid("OPERATIONMESSAGE");
      messagesForExecution.Dock = System.Windows.Forms.DockStyle.Fill;
      messagesForExecution.gardetoWinFormEvent += MessagesForExecution_gardetoWinFormEvent;
      maintenanceNotificationGridControl.OperationMessagePanel.Controls.Add(messagesForExecution);

      // Data is loaded only after both grids exist, because SetData fills them. Lack of access is
      // raised as an exception so it takes the same path as a failed load.
      try
      {
        if (!MessageDatabaseHandler.Instance.ValidAccess)
        {
          throw new Exception("No access to dataservice");
        }

        SetData();
      }
      catch (Exception ex)
      {
        // Only the message text is carried over, tagged DBConnect, so any failure while loading
        // surfaces as a DatabaseException to whoever creates this control.
        throw new DatabaseException(ex.Message, "DBConnect");
      }
    }

    public NavBarGroup NavigationGroup { get; set; }

    public NavigatorControlContainerBase NavigationContainer { get; set; }

    private void NavigationContainer_ShowFocusedObject(object sender, EventArgs e)
    {
      // The maintenance grid takes precedence over the operation grid, and if neither holds an
      // active control nothing is shown.
      if (recommendedMessages.ActiveControl != null)
      {
        recommendedMessages.ShowChosenObject();
      }
      else if (messagesForExecution.ActiveControl != null)
      {
        messagesForExecution.ShowChosenObject();
      }
    }

    private void MessagesForExecution_gardetoWinFormEvent(object sender, EventArgs e)
    {
      // Args of another type, or with a different EventType, skip the cache update but are still
      // forwarded below.
      var eventArgs = e as MessageEventArgs;
      if (eventArgs?.EventType == "UpdateListWithUpdatedMessage")
      {
        UpdateAllMessagesWithMessage(eventArgs);
      }

      if (gardetoWinFormEvent != null)
      {
        gardetoWinFormEvent(this, e);
      }
    }

    private void RecommendedMessages_gardetoWinFormEvent(object sender, EventArgs e)
    {
      var eventArgs = e as MessageEventArgs;
      if (eventArgs?.EventType == "UpdateListWithUpdatedMessage")
      {
        UpdateAllMessagesWithMessage(eventArgs);
      }

      if (gardetoWinFormEvent != null)
      {
        gardetoWinFormEvent(this, e);
      }
    }

    private void UpdateAllMessagesWithMessage(MessageEventArgs eventArgs)
    {
      var message = eventArgs?.Message;

      if (message == null)
      {
        return;
      }

      if (message is MaintenanceMessage)
      {
        // A match needs the same Id and a different ModifiedDate. For example, a cached Id 7 is
        // replaced by an incoming Id 7 with another date but not by one with the same date, and an
        // unknown Id gives -1, so nothing is added. Only the first match is replaced.
        var index = allMaintenanceMessages.FindIndex(b => (b.Id == message.Id) && (b.ModifiedDate != message.ModifiedDate));
        if (index >= 0)
        {
          allMaintenanceMessages[index] = message as MaintenanceMessage;
        }
      }
      else if (message is OperationMessage)
      {
        // The list holds MessageBase, but only OperationMessage instances reach this branch; other
        // message types are ignored.
        var index = allOperationMessages.FindIndex(b => (b.Id == message.Id) && (b.ModifiedDate != message.ModifiedDate));
        if (index >= 0)
        {
          allOperationMessages[index] = message as OperationMessage;
        }
      }
    }

    public override void RefreshData(MessageEventArgs returnArgs)
    {
      this.recommendedMessages.RefreshData(returnArgs);
      this.messagesForExecution.RefreshData(returnArgs);
    }

    private void NavigationContainer_refreshcalled(object sender, EventArgs e)
    {
      // The connection is renewed first so that the queries in SetData run on it.
      MessageDatabaseHandler.Instance.RefreshConnection();
      SetData();
    }

    private void SetData()
    {
      // Each call replaces the cached lists, discarding earlier in-place updates. Where is
      // deferred, so a grid that enumerates its source again reads the lists' current contents.
      allMaintenanceMessages = MessageDatabaseHandler.Instance.GetAllMaintenanceMessages().ToList();
      this.recommendedMessages.SetDataSource(allMaintenanceMessages.Where(m => m.MessageTypeCode == "MAIN"));
      this.recommendedMessages.Label = "Nye forbedringsforslag vedlikehold";

      allOperationMessages = MessageDatabaseHandler.Instance.GetAllOperationMessages().ToList();
      this.messagesForExecution.SetDataSource(allOperationMessages.Where(m => m.MessageTypeCode == "OPS"));
      this.messagesForExecution.Label = "Nye driftssaker";
    }
  }
}
