/*
 * Builds a navigation-bar group for budget messages whose container holds role-filtered links, a
 * button that opens a list editor, and a docked grid covering the listed statuses. One cached list
 * of budget messages with resources, loaded from the database singleton by SetData, feeds both the
 * docked grid and each modal grid opened from a link. Grid events are forwarded to subscribers of
 * gardetoWinFormEvent. The answers come back through RefreshData, which uses the
 * gardetoWinFormEventCaller field to route them either to the list editor or to the docked and
 * open dialog grids. Messages reported as updated are written back into the cache, so filters run
 * later see the new version.
 */
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using NordeNia;
using SeldaNex.MessageGUI.UserDialogs;
using SeldaNex.MessageGUI.Utilities;
using MessageDataManagement;
using MessageDataManagement.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GaldeVik;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// This class builds the Budsjett navigation group: role-based links open filtered modal grids
    /// over allMessages, and AllMessagesGrid shows every listed status. Grid events are passed on
    /// through gardetoWinFormEvent, and the results come back through RefreshData.
    /// </summary>
    public class BudgetGroupControl : MessageGroupControlBase
    {
        /// <summary>
        /// Panel that hosts AllMessagesGrid; it is handed to NavigationContainer as
        /// BelongingGridPanelControl rather than added to the group itself.
        /// </summary>
        private DevExpress.XtraEditors.XtraUserControl gridPanelControl;

        /// <summary>
        /// Docked grid bound to GetDataForAllStatuses; SetData rebinds it, and RefreshData reaches
        /// it unless the edit list owns the current event.
        /// </summary>
        private BudgetMessageGrid AllMessagesGrid;
        /// <summary>
        /// Most recently opened list editor; it is kept after its dialog closes, so RefreshData can
        /// still reach it while the caller field says "EditList".
        /// </summary>
        private BudgetMessageListEdit budgetMessageEditList;

        /// <summary>
        /// Either null or "EditList". The list editor's event sets it, any grid event clears it,
        /// and it decides where RefreshData sends results.
        /// </summary>
        private string gardetoWinFormEventCaller;

        public event EventHandler gardetoWinFormEvent;

        /// <summary>
        /// Cache filled by SetData; the link handlers filter it in memory and
        /// UpdateAllMessagesWithMessage replaces entries in place.
        /// </summary>
        private List<MessageDataManagement.Models.BudgetMessageWithResources> allMessages;
        /// <summary>
        /// Non-null only while ShowMessagesInDialog's modal form is open, so RefreshData reaches a
        /// dialog grid only during that time.
        /// </summary>
        private BudgetMessageGrid ActiveDialogGrid;

        /// <summary>
        /// Flipped on every visibility change of AllMessagesGrid; AllMessagesGrid_VisibleChanged
        /// uses it to decide which changes trigger a reload.
        /// </summary>
        private bool ShouldRefreshData;

        public DevExpress.XtraNavBar.NavBarGroup NavigationGroup { get; set; }
        public NavigatorControlContainerBase NavigationContainer { get; set; }

        /// <summary>
        /// Builds the controls in dependency order and then loads the data. The links and button
        /// need NavigationContainer, and SetData needs AllMessagesGrid, so those objects are
        /// created first.
        /// </summary>
        public BudgetGroupControl()
        {
            NavigationGroup = new DevExpress.XtraNavBar.NavBarGroup();
            NavigationGroup.SmallImageIndex = cJTIconLists.GetMenuIconIndex("CoinSmall");
            NavigationGroup.GroupClientHeight = 10;
            NavigationGroup.GroupStyle = NavBarGroupStyle.ControlContainer;
            NavigationGroup.Tag = "ObjectModelGroup_Budsjett";

            NavigationContainer = new NavigatorControlContainerBase();
            NavigationContainer.Name = "Budsjett";
            NavigationContainer.refreshcalled += new EventHandler(NavigationContainer_refreshcalled);
            NavigationContainer.ShowFocusedObject += new EventHandler(NavigationContainer_ShowFocusedObject);

            // Links are stacked 30 pixels apart starting at 30. The second argument is the tag
            // that ParkedMessagesLink_Click switches on, so a new link needs a matching case
            // there.
            AddHyperLink("Teamleader – Innkommende saker (Registrert / til behandling)", "TeamLeaderIncoming", 30);
            AddHyperLink("Fagansvarlig – Innkommende saker (Registrert / til behandling)", "ResponsibleLeaderIncoming", 60);
            AddHyperLink("Utredningsansvarlig – Innkommende saker (Registrert / til behandling)", "EvaluationResponsibleIncoming", 90);
            AddHyperLink("Fagansvarlig – Under behandling av meg eller min enhet", "EvaluationResponsibleOrResponsibleLeader", 120);
            AddHyperLink("Utredningsansvarlig – Under behandling av meg", "EvaluationResponsibleInProgress", 150);
            AddHyperLink("Fagansvarlig – Anbefalinger", "ResponsibleLeaderRecommandations", 180);
            AddHyperLink("Oversikt alle saker, alle statuser", "AllStatuses", 210);
            AddHyperLink("Rebudsjettering", "DecidedTag", 240);
            
            SimpleButton ShowEditListBtn = new DevExpress.XtraEditors.SimpleButton();
            ShowEditListBtn.Text = "Rediger budsjettmeldinger i liste";
            ShowEditListBtn.Size = new Size(200, 35);
            ShowEditListBtn.Location = new Point(20, 30);
            ShowEditListBtn.Image = JTImageRes.cJTImageRes.GetJTImage("PropLarge");
            ShowEditListBtn.Click += new System.EventHandler(ShowEditListBtn_Click);
            // The button goes in Panel2, while AddHyperLink puts the links in Panel1 of the same
            // container.
            NavigationContainer.Panel2.Controls.Add(ShowEditListBtn);
            
            NavigationGroup.Caption = "Budsjett";
            NavigationGroup.ControlContainer = NavigationContainer;
            NavigationGroup.Name = "Budsjett";

            gridPanelControl = new DevExpress.XtraEditors.XtraUserControl();
            gridPanelControl.Dock = DockStyle.Fill;

            NavigationContainer.BelongingGridPanelControl = gridPanelControl;

            AllMessagesGrid = new BudgetMessageGrid("BUDGETMESSAGE");
            // Events from the docked grid take the same path as those from dialog grids, through
            // Messages_gardetoWinFormEvent.
            AllMessagesGrid.gardetoWinFormEvent += new System.EventHandler(Messages_gardetoWinFormEvent);
            AllMessagesGrid.Dock = DockStyle.Fill;
            AllMessagesGrid.VisibleChanged += new System.EventHandler(AllMessagesGrid_VisibleChanged);
            gridPanelControl.Controls.Add(AllMessagesGrid);

            // A failure in either the access check or the load in SetData is rethrown as a
            // DatabaseException tagged "DBConnect" that carries only the original message, so
            // construction fails instead of leaving an empty group.
            try
            {
                if (!(MessageDatabaseHandler.Instance.ValidAccess))
                {
                    throw new System.Exception("No access to dataservice");
                }
                SetData();
            }
            catch (System.Exception exc)
            {
                throw new DatabaseException(exc.Message, "DBConnect");
            }
        }

        private void NavigationContainer_ShowFocusedObject(object sender, EventArgs e)
        {
            // Passes the container's focused-object request on to the docked grid.
            AllMessagesGrid.ShowChosenObject();
        }

        private void AllMessagesGrid_VisibleChanged(object sender, EventArgs e)
        {
            // Check if the data in the AllMessagesGrid should be refreshed.
            // Needed because the grid is showed by the navigation pane, and may be hidden by
            // other navigation buttons, and data could be refreshed from a budget message edit list
            if (ShouldRefreshData)
            {
                // Refresh paints the wait form at once, because SetData runs synchronously in this
                // handler and nothing is repainted until it returns.
                var wf = new JTWaitForm(cJTApplicationText.GetUserMessage("LOADINGDATA"));
                wf.Show();
                wf.Refresh();

                SetData();
                wf.Close();
            }
            // The flag flips after every change, so starting from false the reload happens on
            // every second change. The first change leaves the data as it is and sets true; the
            // next one reloads and sets false again.
            ShouldRefreshData = !ShouldRefreshData;
        }

        private void ShowEditListBtn_Click(object sender, System.EventArgs e)
        {
            // A new editor is made on each click and kept in budgetMessageEditList; ShowDialog
            // blocks until the user closes it.
            budgetMessageEditList = new BudgetMessageListEdit();
            budgetMessageEditList.gardetoWinFormEvent += new System.EventHandler(this.Frm_gardetoWinFormEvent);
            budgetMessageEditList.ShowDialog();
        }

        private void Frm_gardetoWinFormEvent(object sender, EventArgs e)
        {
            // Set before raising the event, so a RefreshData that arrives in answer is routed to
            // the edit list rather than the grids.
            gardetoWinFormEventCaller = "EditList";
            if (gardetoWinFormEvent != null)
            {
                // Forwarded with this control as sender, so subscribers see the group control, not
                // the editor.
                gardetoWinFormEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// Adds one read-only hyperlink to Panel1 at the given vertical position; the tag, not the
        /// label, decides which filter a click opens.
        /// </summary>
        private void AddHyperLink(string label, string tag, int ypos)
        {
            DevExpress.XtraEditors.HyperLinkEdit messagesLink = new DevExpress.XtraEditors.HyperLinkEdit();
            messagesLink.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            messagesLink.BackColor = Color.Transparent;
            messagesLink.Properties.ReadOnly = true;
            messagesLink.Left = 10;
            messagesLink.Top = ypos;
            // Every link gets this same name, so links are told apart only by Tag.
            messagesLink.Name = "messagesLink";
            messagesLink.Tag = tag;
            // Anchored left and right, so the 200-pixel width stretches with the panel.
            messagesLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            messagesLink.Text = label;
            messagesLink.ToolTip = label;
            messagesLink.Width = 200;
            // All links share one handler, which reads back the tag set above.
            messagesLink.Click += new System.EventHandler(ParkedMessagesLink_Click);
            NavigationContainer.Panel1.Controls.Add(messagesLink);
        }

        /// <summary>
        /// Maps the clicked control's Tag to a filter over allMessages and a dialog title; a tag
        /// with no matching case does nothing. The filters read the cache as last loaded or
        /// patched, not the database.
        /// </summary>
        private void ParkedMessagesLink_Click(object sender, System.EventArgs e)
        {
            var buttonTag = (((System.Windows.Forms.Control)(sender)).Tag.ToString() ?? string.Empty);
            switch (buttonTag)
            {
                case "Budget":
                    {
                        // These single-status cases filter allMessages directly, with no user
                        // lookup and no ordering; OfType also skips null entries in the list.
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "BP"), "Budsjettforslag til behandling");
                        break;
                    }
                case "Set":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "S"), "Innstilte budsjettforslag");
                        break;
                    }
                case "Decided":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "DEC"), "Vedtatte budsjettforslag");
                        break;
                    }
                case "Finished":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "EX"), "Utførte budsjettforslag");
                        break;
                    }
                case "Rebudget":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "RB"), "Rebudsjetterte budsjettforslag");
                        break;
                    }
                case "NotRec":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "NREC"), "Ikke anbefalte budsjettmeldinger");
                        break;
                    }
                case "Parked":
                    {
                        ShowMessagesInDialog(allMessages.OfType<BudgetMessageWithResources>().Where(m => m.StatusCode == "PA"), "Parkerte meldinger");
                        break;
                    }
                case "TeamLeaderIncoming":
                    {
                        // The remaining cases use the GetDataFor helpers, which order their
                        // results and, in the role-based ones, return null when the current user
                        // or department cannot be resolved.
                        ShowMessagesInDialog(GetDataForTeamLeader(), "Teamleader – Innkommende saker (Registrert / til behandling)");
                        break;
                    }
                case "ResponsibleLeaderIncoming":
                    {
                        ShowMessagesInDialog(GetDataForResponsibleLeader(), "Fagansvarlig – Innkommende saker (Registrert / til behandling)");
                        break;
                    }
                case "EvaluationResponsibleIncoming":
                    {
                        ShowMessagesInDialog(GetDataForEvaluationResponsibleIncoming(), "Utredningsansvarlig – Innkommende saker (Registrert / til behandling)");
                        break;
                    }
                case "EvaluationResponsibleOrResponsibleLeader":
                    {
                        ShowMessagesInDialog(GetDataForEvaluationResponsibleOrResponsibleLeader(), "Fagansvarlig – Under behandling av meg eller min enhet");
                        break;
                    }
                case "EvaluationResponsibleInProgress":
                    {
                        ShowMessagesInDialog(GetDataForEvaluationResponsibleInProgress(), "Utredningsansvarlig – Under behandling av meg");
                        break;
                    }
                case "ResponsibleLeaderRecommandations":
                    {
                        ShowMessagesInDialog(GetDataForResponsibleLeaderRecommandations(), "Fagansvarlig – Anbefalinger");
                        break;
                    }
                case "AllStatuses":
                    {
                        ShowMessagesInDialog(GetDataForAllStatuses(), "Oversikt alle saker, alle statuser");
                        break;
                    }
                case "DecidedTag":
                    {
                        ShowMessagesInDialog(GetDataForDecied(), "Rebudsjettering");
                        break;
                    }
            }
        }

        /// <summary>
        /// Looks up the logged-in user by JTUser and then the user's department, returning null if
        /// either is missing. A message passes when its status is R or PP, its DepartmentCode is
        /// the user's department, and the user is that department's leader. Example: a user whose
        /// PersonCode differs from the department's DepartmentLeaderCode gets an empty list,
        /// because that test does not depend on the message.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForTeamLeader()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            var department = MessageDatabaseHandler.Instance.DepartmentCodes.FirstOrDefault(d => d.Code == currentPerson?.Department);
            if(currentPerson == null || department == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "R" || m.StatusCode == "PP") && m.DepartmentCode == currentPerson.Department && department.DepartmentLeaderCode == currentPerson.PersonCode)
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Same lookups and leader test as GetDataForTeamLeader, but compares the message's
        /// ToDepartment instead of DepartmentCode.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForResponsibleLeader()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            var department = MessageDatabaseHandler.Instance.DepartmentCodes.FirstOrDefault(d => d.Code == currentPerson?.Department);
            if(currentPerson == null || department == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "R" || m.StatusCode == "PP") && m.ToDepartment == currentPerson.Department && department.DepartmentLeaderCode == currentPerson.PersonCode)
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Needs only the person, not the department. Messages in status R or PP pass when the user
        /// is their evaluation responsible, whatever department they belong to.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForEvaluationResponsibleIncoming()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            if(currentPerson == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "R" || m.StatusCode == "PP") && m.EvaluationResponsibleCode == currentPerson.PersonCode)
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Same person lookup as GetDataForEvaluationResponsibleIncoming, restricted to status IP.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForEvaluationResponsibleInProgress()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            if(currentPerson == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "IP") && m.EvaluationResponsibleCode == currentPerson.PersonCode)
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so an IP message passes if its ToDepartment is the
        /// user's department and the user leads it, or if the user is its evaluation responsible.
        /// If the department cannot be found, the method still returns null, even for messages that
        /// would pass through the second branch.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForEvaluationResponsibleOrResponsibleLeader()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            var department = MessageDatabaseHandler.Instance.DepartmentCodes.FirstOrDefault(d => d.Code == currentPerson?.Department);
            if(currentPerson == null || department == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "IP") && (m.ToDepartment == currentPerson.Department && department.DepartmentLeaderCode == currentPerson.PersonCode || m.EvaluationResponsibleCode == currentPerson.PersonCode))
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Same department-leader filter as GetDataForResponsibleLeader, applied to status REC or
        /// NREC.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForResponsibleLeaderRecommandations()
        {
            var currentPerson = MessageDatabaseHandler.Instance.ActivePersons.FirstOrDefault(p => p.UserId == cStartData.JTUser);
            var department = MessageDatabaseHandler.Instance.DepartmentCodes.FirstOrDefault(d => d.Code == currentPerson?.Department);
            if(currentPerson == null || department == null)
            {
                return null;
            }
            var dt = allMessages
                .Where(m => (m.StatusCode == "REC" || m.StatusCode == "NREC") && m.ToDepartment == currentPerson.Department && department.DepartmentLeaderCode == currentPerson.PersonCode)
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Needs no user lookup and never returns null. It keeps eleven status codes and drops any
        /// other; it feeds both the docked grid and the "AllStatuses" link.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForAllStatuses()
        {
            var dt = allMessages.Where(m =>
                    (m.StatusCode == "REC"
                    || m.StatusCode == "NREC"
                    || m.StatusCode == "R"
                    || m.StatusCode == "IP"
                    || m.StatusCode == "PP"
                    || m.StatusCode == "BP"
                    || m.StatusCode == "DEC"
                    || m.StatusCode == "EX"
                    || m.StatusCode == "S"
                    || m.StatusCode == "RB"
                    || m.StatusCode == "PA")).OrderMessages();

            return dt;
        }

        /// <summary>
        /// Keeps status DEC only, ordered like the other helpers and with no user check; it backs
        /// the "DecidedTag" link.
        /// </summary>
        private IEnumerable<BudgetMessageWithResources> GetDataForDecied()
        {
            var dt = allMessages
                .Where(m => m.StatusCode == "DEC")
                .OrderMessages();

            return dt;
        }

        /// <summary>
        /// Builds a fresh grid inside a modal form on each call; dataSource is null when a role
        /// filter could not resolve the user.
        /// </summary>
        private void ShowMessagesInDialog(object dataSource, string gridLabel)
        {
            var grid = new BudgetMessageGrid("BUDGETMESSAGE");
            grid.Dock = DockStyle.Fill;
            grid.SetDataSource(dataSource);
            grid.Label = gridLabel;
            grid.gardetoWinFormEvent += new System.EventHandler(Messages_gardetoWinFormEvent);
            // Exposed to RefreshData only while the dialog is open; ShowDialog blocks, and the
            // field is cleared once the form closes.
            ActiveDialogGrid = grid;

            XtraForm frm = new XtraForm() { StartPosition = FormStartPosition.CenterParent, Size = new Size(1200, 1000), Controls = { grid }, Icon = JTImageRes.cJTImageRes.GetJTIcon("DravoRia") };
            frm.ShowDialog();
            ActiveDialogGrid = null;
        }

        private void NavigationContainer_refreshcalled(object sender, EventArgs e)
        {
            // Reconnects before reloading, so SetData reads through the renewed connection.
            MessageDatabaseHandler.Instance.RefreshConnection();
            SetData();
        }

        /// <summary>
        /// Reloads the whole cache from the database, then rebinds the docked grid. The
        /// constructor, the refresh handler and the visibility handler all call it.
        /// </summary>
        private void SetData()
        {
            allMessages = MessageDatabaseHandler.Instance.GetAllBudgetMessagesWithResources();
            AllMessagesGrid.SetDataSource(GetDataForAllStatuses());
            AllMessagesGrid.Label = "Oversikt alle saker, alle statuser";
        }
    
        public override void RefreshData(MessageEventArgs returnArgs)
        {
            // While gardetoWinFormEventCaller is "EditList", events go only to the edit list. A
            // grid event clears the field, so refreshes after it reach AllMessagesGrid and
            // ActiveDialogGrid again. If budgetMessageEditList is
            // null in that state, nothing is refreshed.
            if(gardetoWinFormEventCaller != null && gardetoWinFormEventCaller == "EditList")
            {
                if(budgetMessageEditList != null)
                {
                    budgetMessageEditList.RefreshFromEvent(returnArgs);
                    return;
                }
            }
            else
            {
                // Null-conditional calls, since ActiveDialogGrid is null whenever no dialog is
                // open.
                AllMessagesGrid?.RefreshData(returnArgs);
                ActiveDialogGrid?.RefreshData(returnArgs);
            }
        }

        /// <summary>
        /// Replaces the cached entry with the message carried by the event. Example: a cached
        /// message with Id 7 is replaced by an incoming Id 7 whose ModifiedDate differs, but not by
        /// one with the same ModifiedDate. An Id not in the cache is not added, and events without
        /// a BudgetMessageWithResources do nothing.
        /// </summary>
        private void UpdateAllMessagesWithMessage(MessageEventArgs e)
        {
            var newMessage = e?.Message as BudgetMessageWithResources;
            if(newMessage == null)
            {
                return;
            }

            var index = allMessages.FindIndex(b => b.Id == newMessage.Id && b.ModifiedDate != newMessage.ModifiedDate);
            if(index >= 0)
            {
                allMessages[index] = newMessage;
            }
        }

        private void Messages_gardetoWinFormEvent(object sender, EventArgs e)
        {
            var returnArgs = e as MessageEventArgs;
            // Clearing the caller marks the grids as the source, so the next RefreshData goes to
            // AllMessagesGrid and ActiveDialogGrid.
            gardetoWinFormEventCaller = null;
            if(returnArgs?.EventType == "UpdateListWithUpdatedMessage")
            {
                // The cache is patched before the event is forwarded, so it already holds the new
                // message when subscribers are told.
                UpdateAllMessagesWithMessage(returnArgs);
            }
            if(gardetoWinFormEvent != null)
            {
                gardetoWinFormEvent.Invoke(this, e);
            }
        }
        
        /// <summary>
        /// Raises TriggerEventInSeldaNexs with this control as sender when a handler is attached.
        /// It is virtual, so subclasses can change how the event is raised.
        /// </summary>
        protected virtual void OnAddDocuments(EventArgs e)
        {
            if (TriggerEventInSeldaNexs != null)
            {
                TriggerEventInSeldaNexs(this, e);
            }
        }
        public event EventHandler TriggerEventInSeldaNexs;
    }
}
