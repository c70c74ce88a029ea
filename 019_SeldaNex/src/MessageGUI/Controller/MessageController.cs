/*
 * Connects message grids and group controls to the host application's event system. It opens modal
 * dialogs that list operation, maintenance or budget messages for an equipment object, and it
 * handles the gardetoWinFormEvent raised by those grids and group controls. Each incoming
 * MessageEventArgs is dispatched on its EventType string to a helper. A helper either opens a
 * list-of-values picker, runs a save dialog for documents or images, or builds a cNodeType node
 * and runs a cJTEvent on it. Synchronous helpers fill a fresh returnArgs that goes to the sender's
 * RefreshData, while order, job specification and defect creation report back later through
 * jteventfinished handlers. The messageId and popupNode fields carry state from the call that
 * starts a cJTEvent to the handler that completes it.
 */
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using JTImageRes;
using NordeNia;
using WELDEBEX;
using SeldaNex.MessageGUI.Interfaces;
using SeldaNex.MessageGUI.Models;
using SeldaNex.MessageGUI.Utilities;
using MessageDataManagement;
using MessageDataManagement.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaNex.MessageGUI.Controller
{
    public class MessageController
    {
        /// <summary>
        /// Id of the message whose event node CreateNodeForJtEvent built most recently. The
        /// completion handlers pass it to AddOrderToMessage, AddJobSpecificationToMessage or
        /// AddDefectToMessage. The budget handler clears it before each dispatch; the maintenance
        /// handler does not.
        /// </summary>
        private string messageId;
        /// <summary>
        /// Node for the order whose popup menu was opened last. The menu-click handler and the
        /// event-finished handler read it after ShowPopupForRelatedOrder has returned.
        /// </summary>
        private cNodeType popupNode;
        /// <summary>
        /// Set by CreateBudgetObjectButton and replaced by whichever BudgetGroupControl raised the
        /// latest event. NewOrder_jteventfinished prefers it over the maintenance control whenever
        /// it is non-null.
        /// </summary>
        public BudgetGroupControl BudgetGroupController { get; set; }
        public MaintenanceNotificationGroupControl MaintenanceNotificationGroupControl { get; set; }

        /// <summary>
        /// Loads the object's maintenance notification messages into a grid that fills a modal
        /// dialog of 1200 by 1000, centered on its parent. The grid's events go to the budget
        /// dispatcher, so its document, image and equipment actions run there.
        /// </summary>
        public void ShowMaintenanceNotificationMessagesForEquipment(int objid)
        {
            List<MaintenanceMessage> messageList = MessageDatabaseHandler.Instance.GetObjectsMaintenanceNotificationMessages(objid);
            MaintenanceMessageGrid maintenanceMessageGrid = new MaintenanceMessageGrid("MAINTENANCEMESSAGE");
            maintenanceMessageGrid.Dock = DockStyle.Fill;
            maintenanceMessageGrid.SetDataSource(messageList);
            maintenanceMessageGrid.Label = "Forbedringsforslag vedlikehold for anleggsobjekt";
            // The grid is not a BudgetGroupControl, so its events leave BudgetGroupController
            // unchanged while still refreshing the grid itself.
            maintenanceMessageGrid.gardetoWinFormEvent += BudgetControl_gardetoWinFormEvent;

            XtraForm form = new XtraForm
            {
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(1200, 1000),
                Controls = { maintenanceMessageGrid },
                Icon = cJTImageRes.GetJTIcon("DravoRia")
            };

            // ShowDialog blocks the caller until the user closes the dialog.
            form.ShowDialog();
        }

        /// <summary>
        /// Same dialog pattern for operation messages, with its own grid type and label text.
        /// </summary>
        public void ShowOperationMessagesForObject(int objid)
        {
            List<OperationMessage> messageList = MessageDatabaseHandler.Instance.GetObjectsOperationMessages(objid);
            OperationMessageGrid operationMessageGrid = new OperationMessageGrid("OPERATIONMESSAGE");
            operationMessageGrid.Dock = DockStyle.Fill;
            operationMessageGrid.SetDataSource(messageList);
            operationMessageGrid.Label = "Driftssakmeldinger for anleggsobjekt";
            operationMessageGrid.gardetoWinFormEvent += BudgetControl_gardetoWinFormEvent;

            XtraForm form = new XtraForm
            {
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(1200, 1000),
                Controls = { operationMessageGrid },
                Icon = cJTImageRes.GetJTIcon("DravoRia")
            };

            form.ShowDialog();
        }

        /// <summary>
        /// Same dialog pattern for budget messages.
        /// </summary>
        public void ShowBudgetMessagesForObject(int objid)
        {
            // Unlike the other two dialogs, the budget list passes through OrderMessages before it
            // is bound to the grid.
            IEnumerable<BudgetMessageWithResources> messageList = MessageDatabaseHandler.Instance.GetObjectBudgetMessages(objid).OrderMessages();
            BudgetMessageGrid budgetMessageGrid = new BudgetMessageGrid("BUDGETMESSAGE");
            budgetMessageGrid.Dock = DockStyle.Fill;
            budgetMessageGrid.SetDataSource(messageList);
            budgetMessageGrid.Label = "Budsjettmeldinger for anleggsobjekt";
            budgetMessageGrid.gardetoWinFormEvent += BudgetControl_gardetoWinFormEvent;

            XtraForm form = new XtraForm
            {
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(1200, 1000),
                Controls = { budgetMessageGrid },
                Icon = cJTImageRes.GetJTIcon("DravoRia")
            };

            form.ShowDialog();
        }

        /// <summary>
        /// The group control is created only when the module name is exactly "Budget" (ordinal,
        /// case-sensitive). For any other name nothing happens, and BudgetGroupController keeps its
        /// earlier value, which may be null.
        /// </summary>
        public void CreateBudgetObjectButton(string modulename)
        {
            if (modulename == "Budget")
            {
                BudgetGroupController = new BudgetGroupControl();
                BudgetGroupController.gardetoWinFormEvent += BudgetControl_gardetoWinFormEvent;
            }
        }

        /// <summary>
        /// Always creates a new control and wires it to the maintenance dispatcher, replacing any
        /// control held before.
        /// </summary>
        public void CreateMaintenanceNotificationObjectButton()
        {
            MaintenanceNotificationGroupControl = new MaintenanceNotificationGroupControl();
            MaintenanceNotificationGroupControl.gardetoWinFormEvent += MaintenanceNotificationGroupControl_gardetoWinFormEvent;
        }

        /// <summary>
        /// Dispatches events from the maintenance group control. Each branch returns after its
        /// helper, so exactly one action runs, and unknown event types are ignored.
        /// </summary>
        private void MaintenanceNotificationGroupControl_gardetoWinFormEvent(object sender, EventArgs e)
        {
            // The 'as' cast also accepts subclasses of MessageEventArgs, whereas the budget
            // dispatcher requires the exact type.
            var messageEventArgs = e as MessageEventArgs;

            if (messageEventArgs == null)
            {
                return;
            }

            // This event type is shared with the budget dispatcher. messageId is not cleared here,
            // but CreateNodeForJtEvent overwrites it anyway.
            if (messageEventArgs.EventType == "AddNewOrderToBudgetMessage")
            {
                AddNewOrderToMessage(messageEventArgs);
                return;
            }
            if (messageEventArgs.EventType == "AddNewWorkOrder")
            {
                AddNewWorkOrderToMessage(messageEventArgs);
                return;
            }
            if (messageEventArgs.EventType == "ShowRelatedOrder")
            {
                ShowRelatedOrder(messageEventArgs);
                return;
            }

            if (messageEventArgs.EventType == "AddNewJS")
            {
                AddNewJobSpecificationToMessage(messageEventArgs);
                return;
            }

            if (messageEventArgs.EventType == "ShowJS")
            {
                ShowRelatedJobSpecification(messageEventArgs);
                return;
            }

            if (messageEventArgs.EventType == "AddNewDefect")
            {
                AddNewDefectToMessage(messageEventArgs);
                return;
            }

            // Only this branch refreshes the sender immediately, and it does so with an empty
            // MessageEventArgs. The create branches refresh later, from their completion handlers.
            if (messageEventArgs.EventType == "FindAndUpdateEquipment")
            {
                // FindAndUpdateEquipment writes the picked equipment id into the event's own
                // message, so the refresh that follows sees the new id.
                FindAndUpdateEquipment(messageEventArgs);
                (sender as IISYRefreshable)?.RefreshData(new MessageEventArgs());
            }
        }

        /// <summary>
        /// Dispatcher for BudgetGroupControl and the three message grids. Exactly one matching
        /// helper runs, and then the sender is refreshed with returnArgs.
        /// </summary>
        private void BudgetControl_gardetoWinFormEvent(Object sender, EventArgs e)
        {
            // Exact type comparison: a subclass of MessageEventArgs is ignored here.
            if (e.GetType() == typeof(MessageEventArgs))
            {
                // Remembering the sender makes later completion handlers refresh the budget
                // control that raised the latest event.
                if (sender is BudgetGroupControl)
                {
                    BudgetGroupController = (BudgetGroupControl)sender;
                }

                // Cleared so that an id from an earlier event is not reused. Within this
                // dispatcher, only the AddNewOrderToBudgetMessage branch sets it again, through
                // CreateNodeForJtEvent.
                messageId = null;
                var refreshSender = sender as IISYRefreshable;
                MessageEventArgs messageEventArgs = (MessageEventArgs)e;
                // returnArgs starts empty. Helpers that produce a result set its EventType and
                // either Codes or EventParameters; otherwise the sender is refreshed with the
                // empty args.
                MessageEventArgs returnArgs = new MessageEventArgs();

                if (messageEventArgs.EventType == "FindAndUpdateEquipment")
                {
                    FindAndUpdateEquipment(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ChooseEquipmentObject")
                {
                    // The current equipment id is passed as a string for the picker. When Message
                    // is null, the whole expression yields null.
                    ChooseEquipmentObject(returnArgs, messageEventArgs.Message?.EquipmentId.ToString());
                }
                else if (messageEventArgs.EventType == "DeleteImageFromDb")
                {
                    DeleteImageFromDb(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowPropertiesForDocument")
                {
                    ShowPropertiesForDocument(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowPropertiesForImage")
                {
                    ShowPropertiesForImage(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowDocument")
                {
                    ShowDocument(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowImage")
                {
                    ShowImage(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "AddNewImage")
                {
                    AddNewImage(returnArgs);
                }
                else if (messageEventArgs.EventType == "AddNewImageRelation")
                {
                    AddImageRelation(returnArgs);
                }
                else if (messageEventArgs.EventType == "AddNewDocument")
                {
                    AddNewDocument(returnArgs);
                }
                else if (messageEventArgs.EventType == "AddNewOrderToBudgetMessage")
                {
                    AddNewOrderToMessage(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowRelatedOrder")
                {
                    ShowRelatedOrder(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "ShowPopupForRelatedOrder")
                {
                    ShowPopupForRelatedOrder(messageEventArgs);
                }
                else if (messageEventArgs.EventType == "AddNewDocumentRelation")
                {
                    AddNewDocumentRelation(returnArgs);
                }
                else if (messageEventArgs.EventType == "AddNewDocumentLink")
                {
                    AddNewDocumentLink(returnArgs);
                }
                // Runs once for every event of the exact type, matched or not, whenever the sender
                // implements IISYRefreshable. For example, after AddNewImage saves two images, the
                // sender receives "ImageAdded" with those two codes.
                refreshSender?.RefreshData(returnArgs);
            }
        }

        /// <summary>
        /// Runs the save dialog in the "NewRel_DocLink" mode and reports the saved objects' codes
        /// as "DocumentAdded". Unlike AddNewDocument, it checks no privilege and ignores the
        /// returned status string, so only SavedDocObjects decides what is reported.
        /// </summary>
        private static void AddNewDocumentLink(MessageEventArgs returnArgs)
        {
            cJTSaveDocObject saveDocObject =
                new cJTSaveDocObject(JTDBConn.cActiveConn.ActiveConn);
            int messOutput = 0;
            // messOutput is passed by reference, but its value is not read afterwards.
            saveDocObject.SaveNewDocObject("STD", 0, ref messOutput, "DOCUMENT", "NewRel_DocLink");

            ArrayList savedDocObjs = saveDocObject.SavedDocObjects;
            // A null or empty list leaves returnArgs untouched, so the sender receives an empty
            // refresh.
            if (savedDocObjs != null && savedDocObjs.Count > 0)
            {
                List<string> docCodes = new List<string>();
                returnArgs.EventType = "DocumentAdded";
                for (int i = 0; i < savedDocObjs.Count; i++)
                {
                    // Each element is cast to cNodeType, so the saved list may hold only nodes;
                    // any other element throws InvalidCastException.
                    var doc = (cNodeType)savedDocObjs[i];
                    docCodes.Add(doc.NodeCode);
                }
                returnArgs.Codes = docCodes;
            }
        }

        /// <summary>
        /// Lets the user pick existing documents from the "JTDocS" list of values. Their codes are
        /// reported as "DocumentAdded", the same event type a newly saved document produces, so the
        /// sender handles both alike.
        /// </summary>
        private static void AddNewDocumentRelation(MessageEventArgs returnArgs)
        {
            var items = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "JTDocS");
            if (items != null && items.Count > 0)
            {
                List<string> docCodes = new List<string>();
                returnArgs.EventType = "DocumentAdded";
                for (int i = 0; i < items.Count; i++)
                {
                    var doc = (cNodeType)items[i];
                    docCodes.Add(doc.NodeCode);
                }
                returnArgs.Codes = docCodes;
            }
        }

        /// <summary>
        /// Builds a node for the Order in EventParameters and opens the host's popup menu for it at
        /// the cursor position. The node is kept in popupNode because the menu click arrives later.
        /// Null EventParameters do nothing.
        /// </summary>
        private void ShowPopupForRelatedOrder(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.EventParameters != null)
            {
                // A direct cast, so EventParameters must hold an Order.
                Order newOrder = (Order)budgetEventArgs.EventParameters;
                popupNode = new cNodeType();

                popupNode.NodesObject = newOrder;
                popupNode.ObjectCategory = "J";
                popupNode.ObjectCatType = cFunctions.GetJobVariant(newOrder.Category, newOrder.SpecificationCode,
                    newOrder.StatusCode, newOrder.OrderFlag);
                popupNode.ObjectCatType2 = newOrder.StatusCode;
                popupNode.SystemStatus = newOrder.SystemStatusCode;

                // The status code chooses the node type: any of these five codes gives HISTORY,
                // "C" gives ORDER, and every other code gives WORKORDER. For example, StatusCode
                // "C" with SystemStatusCode "O" yields an ORDER node whose SystemStatus is "B".
                if (newOrder.StatusCode == "U" || newOrder.StatusCode == "I" || newOrder.StatusCode == "D" ||
                    newOrder.StatusCode == "H" || newOrder.StatusCode == "T")
                {
                    popupNode.NodeType = "HISTORY";
                }
                else if (newOrder.StatusCode == "C")
                {
                    popupNode.NodeType = "ORDER";
                    // Only the node's SystemStatus is rewritten; the Order held in NodesObject
                    // keeps its own SystemStatusCode.
                    if (popupNode.SystemStatus == "O")
                    {
                        popupNode.SystemStatus = "B";
                    }
                }
                else
                {
                    popupNode.NodeType = "WORKORDER";
                }

                popupNode.NodeCode = newOrder.Id.ToString();

                cJTPopupMenu jtPopupMenu = new cJTPopupMenu("objectList");
                jtPopupMenu.jtpopupmenuclicked += Mnu_popup_list_jtpopupmenuclicked;
                jtPopupMenu.UpdatePUMenu(JTDBConn.cActiveConn.ActiveConn, popupNode, false, null);
                jtPopupMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Runs the chosen menu item's event type against popupNode, wrapped in an ArrayList. If no
        /// popup node exists, the click does nothing.
        /// </summary>
        private void Mnu_popup_list_jtpopupmenuclicked(object sender, EventArgs e)
        {
            if (popupNode != null)
            {
                // A direct cast, so the menu must raise cJTEventArgs.
                var jtEventArgs = (cJTEventArgs)e;
                ArrayList cNodeArray = new ArrayList();
                cJTEvent newevent = new cJTEvent();
                cNodeArray.Add(popupNode);
                newevent.jteventfinished += Newevent_jteventfinished;
                newevent.PerformEvent(jtEventArgs.EventType, cNodeArray);
            }
        }

        /// <summary>
        /// After the menu action finishes, announces "OrderUpdated" with the node's Order to the
        /// budget control only; the maintenance control is not refreshed here.
        /// </summary>
        private void Newevent_jteventfinished(object sender, EventArgs e)
        {
            if (popupNode != null && popupNode.NodesObject != null)
            {
                var orderEvent = new MessageEventArgs();
                orderEvent.EventType = "OrderUpdated";
                orderEvent.EventParameters = popupNode.NodesObject;
                BudgetGroupController?.RefreshData(orderEvent);
            }
        }

        /// <summary>
        /// Opens the order whose code is the first entry of Codes, so Codes must hold at least one
        /// element. NewOrder_jteventfinished is attached, but it reacts only when the finished
        /// event reports "NodeAdded".
        /// </summary>
        private void ShowRelatedOrder(MessageEventArgs budgetEventArgs)
        {
            var node = new cNodeType();
            node.ObjectCategory = "J";
            node.NodeType = "ORDER";
            node.ObjectCatType = "J";
            node.NodeCode = budgetEventArgs.Codes[0];
            node.ParentNodeCode = budgetEventArgs.ParentCode;
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewOrder_jteventfinished;
            newevent.PerformEvent("Get", node);
        }

        /// <summary>
        /// Same "Get" pattern for a job specification, using the first code and the parent code.
        /// </summary>
        private void ShowRelatedJobSpecification(MessageEventArgs messageEvent)
        {
            var node = new cNodeType
            {
                ObjectCategory = "JS",
                NodeType = "JOBSPEC",
                ObjectCatType = "JS",
                NodeCode = messageEvent.Codes[0],
                ParentNodeCode = messageEvent.ParentCode
            };
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewJobSpecification_jtEventFinished;
            newevent.PerformEvent("Get", node);
        }

        /// <summary>
        /// The four Add methods differ only in event name and completion handler. Each builds its
        /// node through CreateNodeForJtEvent, which also records messageId for that handler.
        /// </summary>
        private void AddNewWorkOrderToMessage(MessageEventArgs messageEventArgs)
        {
            var jtEventNode = CreateNodeForJtEvent(messageEventArgs);
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewOrder_jteventfinished;
            newevent.PerformEvent("New_WorkOrder", jtEventNode);
        }

        /// <summary>
        /// Creates an order; NewOrder_jteventfinished later links it to messageId.
        /// </summary>
        private void AddNewOrderToMessage(MessageEventArgs budgetEventArgs)
        {
            var jtEventNode = CreateNodeForJtEvent(budgetEventArgs);
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewOrder_jteventfinished;
            newevent.PerformEvent("New_Order", jtEventNode);
        }

        /// <summary>
        /// Creates a job specification; it is linked only when a maintenance control exists.
        /// </summary>
        private void AddNewJobSpecificationToMessage(MessageEventArgs messageEventArgs)
        {
            var jtEventNode = CreateNodeForJtEvent(messageEventArgs);
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewJobSpecification_jtEventFinished;
            newevent.PerformEvent("New_JobSpec", jtEventNode);
        }

        /// <summary>
        /// Creates a defect; it is linked only when a maintenance control exists.
        /// </summary>
        private void AddNewDefectToMessage(MessageEventArgs messageEventArgs)
        {
            var jtEventNode = CreateNodeForJtEvent(messageEventArgs);
            cJTEvent newevent = new cJTEvent();
            newevent.jteventfinished += NewDefect_jteventfinished;
            newevent.PerformEvent("New_Defect", jtEventNode);
        }

        /// <summary>
        /// Builds the equipment node that new orders, work orders, job specifications and defects
        /// attach to. A BudgetMessage carries its work order id, name, description, cause and
        /// planned months into a BudgetOrder; any other message passes only its name as the title.
        /// </summary>
        private cNodeType CreateNodeForJtEvent(MessageEventArgs messageEventArgs)
        {
            cNodeType jtEventNode = new cNodeType();
            jtEventNode.ObjectCategory = "U";
            jtEventNode.NodeType = "UTSTYR";
            jtEventNode.ObjectCatType = "EQUIP";
            // Requires messageEventArgs.Message to be set, because its equipment id becomes the
            // node code.
            jtEventNode.NodeCode = messageEventArgs.Message.EquipmentId.ToString();

            var budgetMessage = messageEventArgs.Message as BudgetMessage;

            if (budgetMessage != null)
            {
                jtEventNode.ObjectCatType2 = "BUDGETMESSAGE";
                jtEventNode.NodeProperty1 = budgetMessage.WorkOrderId;

                BudgetOrder budgetOrder = new BudgetOrder
                {
                    WorkOrderCode = budgetMessage.WorkOrderId,
                    Title = budgetMessage.Name,
                    Description = budgetMessage.RichTextDescription,
                    CauseCode = budgetMessage.CauseCode
                };

                // Falls back to the current year when no completion year is set; the start date
                // and the end date both use this one year.
                int year = budgetMessage.OptimalCompletionYear.HasValue ? budgetMessage.OptimalCompletionYear.Value : DateTime.Now.Year;

                if (budgetMessage.OptimalStartMonth.HasValue)
                {
                    // The start date is day 1 of the start month. The month must lie between 1 and
                    // 12, or the DateTime constructor throws ArgumentOutOfRangeException.
                    budgetOrder.StartDate = new DateTime(year, budgetMessage.OptimalStartMonth.Value, 1);
                }

                if (budgetMessage.OptimalCompletionMonth.HasValue)
                {
                    // The end date is the last day of the completion month. DaysInMonth accounts
                    // for leap years, so month 2 ends on day 29 in a leap year and on day 28
                    // otherwise.
                    budgetOrder.EndDate = new DateTime(year, budgetMessage.OptimalCompletionMonth.Value,
                        DateTime.DaysInMonth(year, budgetMessage.OptimalCompletionMonth.Value));
                }

                jtEventNode.NodesObject = budgetOrder;
            }
            else if (messageEventArgs.Message != null)
            {
                jtEventNode.ObjectCatType2 = "MESSAGE";

                BudgetOrder budgetOrder = new BudgetOrder
                {
                    Title = messageEventArgs.Message.Name
                };
                jtEventNode.NodesObject = budgetOrder;
            }
            // Recorded for the completion handler that fires later, so the new item is linked to
            // this message.
            messageId = messageEventArgs.Message.Id.ToString();
            return jtEventNode;
        }

        /// <summary>
        /// Stops with the privilege message when the user lacks document update rights. Otherwise
        /// it runs the save dialog, and any result other than "OK" is shown as text and ends the
        /// method.
        /// </summary>
        private static void AddNewDocument(MessageEventArgs returnArgs)
        {
            if (!cStartData.CheckUpdatePriv("DOKUMENT"))
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                return;
            }

            cJTSaveDocObject saveDocObject = new cJTSaveDocObject(JTDBConn.cActiveConn.ActiveConn);
            int messOutput = 0;
            string doit = saveDocObject.SaveNewDocObject("STD", 0, ref messOutput, "DOCUMENT", "Doc");
            if (doit != "OK")
            {
                XtraMessageBox.Show(doit);
                return;
            }

            ArrayList savedDocObjs = saveDocObject.SavedDocObjects;
            if (savedDocObjs != null && savedDocObjs.Count > 0)
            {
                List<string> docCodes = new List<string>();
                returnArgs.EventType = "DocumentAdded";
                for (int i = 0; i < savedDocObjs.Count; i++)
                {
                    var doc = (cNodeType)savedDocObjs[i];
                    docCodes.Add(doc.NodeCode);
                }
                returnArgs.Codes = docCodes;
            }
        }

        /// <summary>
        /// Lets the user pick existing images from the "JTMediaS" list of values and reports their
        /// codes as "ImageAdded".
        /// </summary>
        private static void AddImageRelation(MessageEventArgs returnArgs)
        {
            var items = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "JTMediaS");
            if (items != null && items.Count > 0)
            {
                List<string> docCodes = new List<string>();
                returnArgs.EventType = "ImageAdded";
                for (int i = 0; i < items.Count; i++)
                {
                    var img = (cNodeType)items[i];
                    docCodes.Add(img.NodeCode);
                }
                returnArgs.Codes = docCodes;
            }
        }

        /// <summary>
        /// Same flow as AddNewDocument, using the media privilege and the default metatype from
        /// cStartData.
        /// </summary>
        private static void AddNewImage(MessageEventArgs returnArgs)
        {
            if (!cStartData.CheckUpdatePriv("MEDIA"))
            {
                XtraMessageBox.Show(cJTApplicationText.GetUserMessage("NOTPRIV"));
                return;
            }
            cJTSaveDocObject saveDocObject = new cJTSaveDocObject(JTDBConn.cActiveConn.ActiveConn);
            int messOutput = 0;
            string doit = saveDocObject.SaveNewDocObject(cStartData.DefaultMetatype, 0, ref messOutput, "IMAGE", "Image");
            // A "CANCEL" result returns silently; any other non-"OK" text is shown to the user.
            if (doit != "OK")
            {
                if (doit != "CANCEL")
                {
                    XtraMessageBox.Show(doit);
                }
                return;
            }

            ArrayList savedDocObjs = saveDocObject.SavedDocObjects;
            if (savedDocObjs != null && savedDocObjs.Count > 0)
            {
                List<string> docCodes = new List<string>();
                returnArgs.EventType = "ImageAdded";
                for (int i = 0; i < savedDocObjs.Count; i++)
                {
                    var img = (cNodeType)savedDocObjs[i];
                    docCodes.Add(img.NodeCode);
                }
                returnArgs.Codes = docCodes;
            }
        }

        /// <summary>
        /// Shows only the first image. Its code is converted with Convert.ToInt32 into NodeImage,
        /// so a non-numeric code throws FormatException. Null or empty Codes do nothing.
        /// </summary>
        private static void ShowImage(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.Codes != null && budgetEventArgs.Codes.Count > 0)
            {
                cNodeType node2Call = new cNodeType();
                node2Call.ObjectCategory = "I";
                node2Call.NodeImage = Convert.ToInt32(budgetEventArgs.Codes[0]);
                cJTEvent newevent = new cJTEvent();
                newevent.PerformEvent("ShowObject", node2Call);
            }
        }

        /// <summary>
        /// A document is passed by its code string in NodeCode instead of NodeImage.
        /// </summary>
        private static void ShowDocument(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.Codes != null && budgetEventArgs.Codes.Count > 0)
            {
                cNodeType node2Call = new cNodeType();
                node2Call.ObjectCategory = "D";
                node2Call.NodeCode = budgetEventArgs.Codes[0];
                cJTEvent newevent = new cJTEvent();
                newevent.PerformEvent("ShowObject", node2Call);
            }
        }

        /// <summary>
        /// Same guard as the show methods, but it runs "Get" so the host opens the properties of
        /// the first document.
        /// </summary>
        private static void ShowPropertiesForDocument(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.Codes != null && budgetEventArgs.Codes.Count > 0)
            {
                var node = new cNodeType();
                node.ObjectCategory = "D";
                node.NodeCode = budgetEventArgs.Codes[0];
                cJTEvent newevent = new cJTEvent();
                newevent.PerformEvent("Get", node);
            }
        }

        /// <summary>
        /// Image counterpart of ShowPropertiesForDocument; it uses the code string rather than a
        /// converted NodeImage.
        /// </summary>
        private static void ShowPropertiesForImage(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.Codes != null && budgetEventArgs.Codes.Count > 0)
            {
                var node = new cNodeType();
                node.ObjectCategory = "I";
                node.NodeCode = budgetEventArgs.Codes[0];
                cJTEvent newevent = new cJTEvent();
                newevent.PerformEvent("Get", node);
            }
        }

        /// <summary>
        /// Deletes all given attachments in a single "Delete" event. Each attachment becomes an
        /// image node whose owner is the metadata creator, whose code is the metadata id and whose
        /// parent is the message id.
        /// </summary>
        private static void DeleteImageFromDb(MessageEventArgs budgetEventArgs)
        {
            if (budgetEventArgs.EventParameters != null)
            {
                // A direct cast, so EventParameters must be a List<MessageAttachment>, and every
                // entry needs DocumentMetadata set.
                var images = (List<MessageAttachment>)budgetEventArgs.EventParameters;
                ArrayList delObjCollection = new ArrayList();

                foreach (var img in images)
                {
                    var delObj = new cNodeType();
                    delObj.ObjectOwner = img.DocumentMetadata.CreatedBy;
                    delObj.NodeType = "DOC";
                    delObj.ObjectCatType2 = "BILDE";
                    delObj.ObjectCategory = "I";
                    delObj.NodeCode = img.DocumentMetadata.Id.ToString();
                    delObj.ParentNodeCode = img.MessageId.ToString();
                    delObjCollection.Add(delObj);
                }

                cJTEvent newevent = new cJTEvent();
                newevent.PerformEvent("Delete", delObjCollection);
            }
        }

        /// <summary>
        /// Lets the user pick an equipment folder and writes the first picked item's id, converted
        /// by ObjectIdToInt, into the event's message. A null picker result leaves the message
        /// unchanged.
        /// </summary>
        private static void FindAndUpdateEquipment(MessageEventArgs budgetEventArgs)
        {
            ArrayList items = null;
            items = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "FOLDER_U");
            if (items != null)
            {
                var objectData = (cNodeType)items[0];
                budgetEventArgs.Message.EquipmentId = cFunctions.ObjectIdToInt(objectData.NodeCode);
            }
        }

        /// <summary>
        /// Same picker, opened with the current equipment id as its last argument. It leaves the
        /// message alone and instead returns the chosen id as "EquipmentFound" in returnArgs.
        /// </summary>
        private static void ChooseEquipmentObject(MessageEventArgs returnArgs, string orgObjid)
        {
            ArrayList items = null;
            items = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "FOLDER_U", null, null, false, orgObjid);
            if (items != null)
            {
                var objectData = (cNodeType)items[0];
                returnArgs.EventType = "EquipmentFound";
                returnArgs.EventParameters = cFunctions.ObjectIdToInt(objectData.NodeCode);
            }
        }

        /// <summary>
        /// Completion handler for creating and showing orders; it acts only on "NodeAdded". The new
        /// code is linked to messageId and announced as "OrderAdded" to the budget control if one
        /// exists, otherwise to the maintenance control, never both.
        /// </summary>
        private void NewOrder_jteventfinished(object sender, EventArgs e)
        {
            if (e is cJTEventArgs e2 && e2.EventType == "NodeAdded")
            {
                var newOrderId = e2.EventNode.NodeCode;
                MessageEventArgs addedEvent = new MessageEventArgs();
                addedEvent.EventType = "OrderAdded";
                addedEvent.Codes = new List<string>() { newOrderId };

                if (BudgetGroupController != null)
                {
                    BudgetGroupController.AddOrderToMessage(messageId, newOrderId);
                    BudgetGroupController.RefreshData(addedEvent);
                }
                else if (MaintenanceNotificationGroupControl != null)
                {
                    MaintenanceNotificationGroupControl.AddOrderToMessage(messageId, newOrderId);
                    MaintenanceNotificationGroupControl.RefreshData(addedEvent);
                }
            }
        }

        /// <summary>
        /// Job specification counterpart, announced as "AddedJS". Only the maintenance control
        /// receives it, so when no maintenance control exists nothing happens.
        /// </summary>
        private void NewJobSpecification_jtEventFinished(object sender, EventArgs e)
        {
            if (e is cJTEventArgs e2 && e2.EventType == "NodeAdded")
            {
                var newOrderId = e2.EventNode.NodeCode;
                MessageEventArgs addedEvent = new MessageEventArgs
                {
                    EventType = "AddedJS",
                    Codes = new List<string>() { newOrderId }
                };

                if (MaintenanceNotificationGroupControl != null)
                {
                    MaintenanceNotificationGroupControl.AddJobSpecificationToMessage(messageId, newOrderId);
                    MaintenanceNotificationGroupControl.RefreshData(addedEvent);
                }
            }
        }

        /// <summary>
        /// Defect counterpart, announced as "AddedNewDefect" to the maintenance control. The local
        /// newOrderId holds the new defect's code.
        /// </summary>
        private void NewDefect_jteventfinished(object sender, EventArgs e)
        {
            if (e is cJTEventArgs e2 && e2.EventType == "NodeAdded")
            {
                var newOrderId = e2.EventNode.NodeCode;
                MessageEventArgs addedEvent = new MessageEventArgs
                {
                    EventType = "AddedNewDefect",
                    Codes = new List<string>() { newOrderId }
                };

                if (MaintenanceNotificationGroupControl != null)
                {
                    MaintenanceNotificationGroupControl.AddDefectToMessage(messageId, newOrderId);
                    MaintenanceNotificationGroupControl.RefreshData(addedEvent);
                }
            }
        }
    }
}
