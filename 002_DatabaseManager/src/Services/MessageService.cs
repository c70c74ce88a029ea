/*
 * Creates, updates, queries and deletes messages and the records linked to them (orders, job
 * specifications, defects, attachments, evaluation checklist items and budget resource rows)
 * through the Entity Framework context inherited from BaseService. Updates take a detached message
 * graph: new child rows get ids from named database sequences, the graph is attached as Modified
 * with the created fields protected, each child's own State is copied onto its tracked entry, and
 * link rows no longer in the message's lists are removed before a single SaveChanges. Attachments
 * go through one path that builds a DocumentMetadata record (plus file or image and thumbnail
 * rows), numbers it with a generated reference and links it to the message. Most methods stamp
 * created or modified fields with the person code of the current thread principal.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DatabaseManager.Models;
using DatabaseManager.Utility;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace DatabaseManager.Services
{
    /// <summary>
    /// Every member works on the shared context from BaseService, so staged changes from one call
    /// (for example SetDeleteStateAttachment) are written by the next SaveChanges made through the
    /// same instance.
    /// </summary>
    public class MessageService : BaseService
    {
        public MessageService(DravoRiaContext context) : base(context)
        {
        }

        /// <summary>
        /// The Add* steps must run before Attach: they give new children (Id 0) sequence ids and
        /// the Added state, while Attach then takes the rest of the graph as Unchanged before the
        /// message is set to Modified.
        /// </summary>
        public BudgetMessage UpdateBudgetMessage(BudgetMessage message, bool statusIsModified)
        {

            AddResourceEstimateToContext(message);
            AddResourceAllocationToContext(message);
            AddDepartmentResourceEstimateToContext(message);
            AddEvalutationCheckListItemToContext(message);

            // Stamped here, before the attach, so the new modified values are part of the Modified
            // entry and get written.
            message.UpdateModifiedDateAndModifiedBy(GetUserIDFromThreadPrincipal());

            context.Messages.Attach(message);
            var entry = context.Entry(message);
            entry.State = EntityState.Modified;
            // StatusCode is written only when the caller asks; otherwise the stored status is kept
            // even if the incoming object carries a different one. CreatedBy and CreatedDate are
            // never overwritten by an update.
            entry.Property(m => m.StatusCode).IsModified = statusIsModified; 
            entry.Property(m => m.CreatedBy).IsModified = false; 
            entry.Property(m => m.CreatedDate).IsModified = false;
            // Runs after Attach because Attach has already taken the attachments in as Unchanged;
            // this switches the ones not yet stored to Added.
            AddAttachmentsToContext(message);

            // Copies each child's own State (for example Deleted or Modified) onto its tracked
            // entry; children added above are skipped because their ids are not yet in the
            // database.
            UpdateResourceEstimateContextState(message);
            UpdateResourceAllocationContextState(message);
            UpdateDepartmentResourceEstimateContextState(message);
            UpdateEvalutationCheckListItemContextState(message);


            // Only order links are trimmed for budget messages; job specification and defect links
            // are handled only by the generic UpdateMessage.
            DeleteAssociatedOrders(message);

            // One SaveChanges writes the message, all child inserts, state changes and link
            // removals together.
            context.SaveChanges();

            // Reloaded after the save because StatusCode may have changed; the status row is found
            // by both status code and message type code.
            message.MessageStatus = context.MessageStatuses.FirstOrDefault(s => s.Code == message.StatusCode && s.MessageTypeCode == message.MessageTypeCode);

            return message;
        }

        /// <summary>
        /// Same as the two-argument form with statusIsModified false, so the stored status is kept.
        /// </summary>
        public BudgetMessage UpdateBudgetMessage(BudgetMessage message)
        {
            return UpdateBudgetMessage(message, false);
        }

        /// <summary>
        /// Operation messages have no budget child collections, so they go through the generic
        /// update that also trims job specification, order and defect links.
        /// </summary>
        public OperationMessage UpdateOperationMessage(OperationMessage message, bool statusIsModified)
        {
            return UpdateMessage(message, statusIsModified);
        }

        public OperationMessage UpdateOperationMessage(OperationMessage message)
        {
            return UpdateMessage(message);
        }

        /// <summary>
        /// Prepares new resource allocations only; rows with a non-zero Id are left for Attach and
        /// UpdateResourceAllocationContextState. A null collection is skipped.
        /// </summary>
        public void AddResourceAllocationToContext(BudgetMessage message)
        {
            if (message.ResourceAllocations != null)
            {
                foreach (var resItem in message.ResourceAllocations)
                {
                    // Id 0 marks a row not yet stored. A row that already has a MessageId keeps
                    // it; otherwise it is tied to the parent message.
                    if (resItem.Id == 0)
                    {
                        if (resItem.MessageId == 0)
                            resItem.MessageId = message.Id;
                        // The id comes from a database sequence before the save, so the row can be
                        // added with its final key.
                        resItem.Id = context.GetNextSequence("RESOURCE_ALLOCATION_SEQ");
                        resItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
                        context.ResourceAllocations.Add(resItem);
                    }
                }
            }
        }

        /// <summary>
        /// For each allocation whose Id already exists in the database, the tracked entry is given
        /// the State the item carries, so callers mark deletions or edits on the item itself.
        /// </summary>
        public void UpdateResourceAllocationContextState(BudgetMessage message)
        {
            if (message.ResourceAllocations != null)
            {
                foreach (ResourceAllocation resAll in message.ResourceAllocations)
                {
                    if (context.ResourceAllocations.Any(a => a.Id == resAll.Id))
                    {
                        // Any and Where each query the database; because the message graph was
                        // attached first, the returned entity is the instance already tracked, so
                        // its entry is the one that gets the new state.
                        var entry = context.Entry(context.ResourceAllocations.Where(a => a.Id == resAll.Id).ToList().First());
                        entry.State = resAll.State;
                    }
                }
            }
        }

        /// <summary>
        /// Works like AddResourceAllocationToContext with its own sequence, and also clears the
        /// personnel category on every estimate, new or old.
        /// </summary>
        public void AddResourceEstimateToContext(BudgetMessage message)
        {
            if (message.ResourceEstimates != null)
            {
                foreach (var resItem in message.ResourceEstimates)
                {
                    if (resItem.Id == 0)
                    {
                        if (resItem.MessageId == 0)
                            resItem.MessageId = message.Id;
                        resItem.Id = context.GetNextSequence("RESOURCE_ESTIMATE_SEQ");
                        resItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
                        context.ResourceEstimates.Add(resItem);
                    }
                    // Clearing this reference before Attach keeps the referenced category object
                    // from being pulled into the context with the graph; the foreign key value, if
                    // kept on the row, is left as it is.
                    resItem.PersonelCategory = null;
                }
            }
        }

        public void UpdateResourceEstimateContextState(BudgetMessage message)
        {
            if (message.ResourceEstimates != null)
            {
                foreach (ResourceEstimate resAll in message.ResourceEstimates)
                {
                    if (context.ResourceEstimates.Any(a => a.Id == resAll.Id))
                    {
                        var entry = context.Entry(context.ResourceEstimates.Where(a => a.Id == resAll.Id).ToList().First());
                        entry.State = resAll.State;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the other Add steps with its own sequence; department, person and personnel
        /// category references are cleared on every row so Attach does not bring those objects in
        /// with the graph.
        /// </summary>
        public void AddDepartmentResourceEstimateToContext(BudgetMessage message)
        {
            if (message.DepartmentResourceEstimates != null)
            {
                foreach (var resItem in message.DepartmentResourceEstimates)
                {
                    if (resItem.Id == 0)
                    {
                        if (resItem.MessageId == 0)
                            resItem.MessageId = message.Id;
                        resItem.Id = context.GetNextSequence("DEP_RES_ESTIMATE_SEQ");
                        resItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
                        context.DepartmentResourceEstimates.Add(resItem);
                    }
                    resItem.Department = null;
                    resItem.Person = null;
                    resItem.PersonelCategory = null;
                }
            }
        }

        /// <summary>
        /// Same state copy as the other Update steps; the collection is copied with ToList first,
        /// so setting an entry to Deleted cannot change the sequence while it is being looped.
        /// </summary>
        public void UpdateDepartmentResourceEstimateContextState(BudgetMessage message)
        {
            if (message.DepartmentResourceEstimates != null)
            {
                foreach (DepartmentResourceEstimate resAll in message.DepartmentResourceEstimates.ToList())
                {
                    if (context.DepartmentResourceEstimates.Any(a => a.Id == resAll.Id))
                    {
                        var entry = context.Entry(context.DepartmentResourceEstimates.Where(a => a.Id == resAll.Id).ToList().First());
                        entry.State = resAll.State;
                    }
                }
            }
        }


        /// <summary>
        /// Prepares new evaluation checklist items with ids from the checklist sequence; existing
        /// items are left for Attach.
        /// </summary>
        public void AddEvalutationCheckListItemToContext(BudgetMessage message)
        {
            if (message.EvalutationCheckListItems != null)
            {
                foreach (var evalItem in message.EvalutationCheckListItems)
                {
                    if (evalItem.Id == 0)
                    {
                        if (evalItem.MessageId == 0)
                            evalItem.MessageId = message.Id;
                        evalItem.Id = context.GetNextSequence("EVALUATIONCHECKLIST_SEQ");
                        evalItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
                        context.EvalutationCheckListItems.Add(evalItem);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each stored item's State onto its entry, and for items marked Modified also
        /// stamps the modified date and person.
        /// </summary>
        public void UpdateEvalutationCheckListItemContextState(BudgetMessage message)
        {
            if (message.EvalutationCheckListItems != null)
            {
                foreach (var evalItem in message.EvalutationCheckListItems)
                {
                    if (context.EvalutationCheckListItems.Any(a => a.Id == evalItem.Id))
                    {
                        var entry = context.Entry(context.EvalutationCheckListItems.Where(a => a.Id == evalItem.Id).ToList().First());
                        entry.State = evalItem.State;
                        if (evalItem.State == EntityState.Modified)
                            evalItem.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());
                    }
                }
            }
           
        }

        /// <summary>
        /// Adds only attachments whose (AttachmentId, MessageId) pair is not in the database yet;
        /// existing pairs keep whatever state Attach gave them.
        /// </summary>
        public void AddAttachmentsToContext<T>(T message) where T : MessageBase
        {
            foreach (var att in message.Attachments)
            {
                // The check queries the database, so a pair added earlier in the same unsaved unit
                // of work is not seen here.
                if (!context.MessageAttachments.Any(a => a.AttachmentId == att.AttachmentId && a.MessageId == att.MessageId))
                {
                    context.MessageAttachments.Add(att);
                    // Adding the attachment would also add its DocumentMetadata as new; setting it
                    // to Unchanged keeps the existing metadata row from being inserted again.
                    var e = context.Entry(att.DocumentMetadata);
                    e.State = EntityState.Unchanged;
                }
            }
        
        }

        /// <summary>
        /// Saves without writing StatusCode; job specification, order and, for operation messages,
        /// defect links absent from the message are removed.
        /// </summary>
        public T UpdateMessage<T>(T message) where T : MessageBase
        {
            return UpdateMessage(message, false);
        }

        /// <summary>
        /// Writes only the message row: no child collections, no link trimming, and no status
        /// reload after the save.
        /// </summary>
        private MessageBase UpdateBudgetMessage(MessageBase message, bool statusIsModified)
        {
            message.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());

            context.Messages.Attach(message);
            var entry = context.Entry(message);
            entry.State = EntityState.Modified;
            entry.Property(m => m.StatusCode).IsModified = statusIsModified;
            entry.Property(m => m.CreatedBy).IsModified = false;
            entry.Property(m => m.CreatedDate).IsModified = false;
            context.SaveChanges();
            return message;
        }

        /// <summary>
        /// Shared update path: attach the detached message as Modified, protect the created fields,
        /// write StatusCode only when asked, trim stale links, save, then reload the status row.
        /// </summary>
        private T UpdateMessage<T>(T message, bool statusIsModified) where T : MessageBase
        {
            message.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());

            context.Messages.Attach(message);
            var entry = context.Entry(message);
            entry.State = EntityState.Modified;
            entry.Property(m => m.StatusCode).IsModified = statusIsModified;
            entry.Property(m => m.CreatedBy).IsModified = false;
            entry.Property(m => m.CreatedDate).IsModified = false;

            // These removals are staged before SaveChanges so the message update and the link
            // deletions are written together.
            DeleteAssociatedJobSpecifications(message);
            DeleteAssociatedOrders(message);
            if(message is OperationMessage)
                DeleteAssociatedDefects(message as OperationMessage);

            context.SaveChanges();

            // Looked up by status code and message type code; the result is null when no status
            // row matches.
            message.MessageStatus = context.MessageStatuses.FirstOrDefault(s => s.Code == message.StatusCode && s.MessageTypeCode == message.MessageTypeCode);

            return message;
        }

        /// <summary>
        /// A null list means the caller did not send links, so nothing is removed; an empty list
        /// removes every job specification link of the message.
        /// </summary>
        private void DeleteAssociatedJobSpecifications<T>(T message) where T : MessageBase
        {
            if (message.AssociatedJobSpecifications == null)
                return;
            var keepList = message.AssociatedJobSpecifications.Select(s => s.JobSpecificationId).ToList();
            // The kept ids are sent into the database query, so only stored links of this message
            // outside the list are loaded and marked for removal. Example: stored links 3, 5, 9
            // with kept 3, 9 removes the link to 5.
            var removeItems = context.MessageJobSpecifications.Where(j => j.MessageId == message.Id && !keepList.Any(s => j.JobSpecificationId == s)).ToList();
            context.MessageJobSpecifications.RemoveRange(removeItems);
        }


        /// <summary>
        /// Same rule as DeleteAssociatedJobSpecifications, applied to order links keyed by OrderId.
        /// </summary>
        private void DeleteAssociatedOrders<T>(T message) where T : MessageBase
        {
            if (message.AssociatedOrders == null)
                return;
            var keepList = message.AssociatedOrders.Select(s => s.OrderId).ToList();
            var removeItems = context.MessageOrders.Where(j => j.MessageId == message.Id && !keepList.Any(s => j.OrderId == s)).ToList();
            context.MessageOrders.RemoveRange(removeItems);
        }


        /// <summary>
        /// Same rule for defect links keyed by DefectId; only operation messages carry this list.
        /// </summary>
        private void DeleteAssociatedDefects<T>(T message) where T : OperationMessage
        {
            if (message.AssosicatedDefects == null)
                return;
            var keepList = message.AssosicatedDefects.Select(s => s.DefectId).ToList();
            var removeItems = context.MessageDefects.Where(j => j.MessageId == message.Id && !keepList.Any(s => j.DefectId == s)).ToList();
            context.MessageDefects.RemoveRange(removeItems);
        }

        /// <summary>
        /// Discards unsaved edits on the message by reloading its scalar values from the database.
        /// </summary>
        public BudgetMessage ResetToOriginalValues(BudgetMessage message)
        {

            return ReloadMessage(message);
        }

        /// <summary>
        /// Attaches the message, then Reload overwrites its values with the stored row and leaves
        /// it Unchanged; the status navigation is then filled from the reloaded codes.
        /// </summary>
        private T ReloadMessage<T>(T message) where T : MessageBase
        {
            context.Messages.Attach(message);
            var entry = context.Entry(message);
            entry.State = EntityState.Modified;
            // Reload replaces property values only; child collections are not reset.
            entry.Reload();
            message.MessageStatus = context.MessageStatuses.FirstOrDefault(s => s.Code == message.StatusCode && s.MessageTypeCode == message.MessageTypeCode);

            return message;
        }


        /// <summary>
        /// Throws away local edits to the order by reloading it from the database.
        /// </summary>
        public Order UpdateOrderData(Order job)
        {
            return ReloadT24OrderMeta(job);
        }

        /// <summary>
        /// Attach followed by Reload replaces the order's values with the stored ones and leaves
        /// the entry Unchanged.
        /// </summary>
        private T ReloadT24OrderMeta<T>(T job) where T : Order
        {
            context.Orders.Attach(job);
            var entry = context.Entry(job);
            entry.State = EntityState.Modified;
            entry.Reload();
            return job;
        }

        /// <summary>
        /// Sets the status code used for registered messages and saves with StatusCode written;
        /// this goes through the generic update, so budget child collections are not added or
        /// re-stated here.
        /// </summary>
        public BudgetMessage RegisterAndSaveMessage(BudgetMessage message)
        {
            message.StatusCode = "R";
            return UpdateMessage(message, true);
        }

        /// <summary>
        /// Generic form of the above for any message type.
        /// </summary>
        public T RegisterAndSaveMessage<T>(T message) where T : MessageBase
        {
            message.StatusCode = "R";
            return UpdateMessage(message, true);
        }

        public DatabaseManager.Models.ThumbnailImage GetThumbnailImage(int id)
        {
            return context.ThumbnailImages.FirstOrDefault(m => m.Id == id);
        }

        public MessageBase GetMessage(int id)
        {
            return context.Messages.FirstOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// Excludes messages with status D, the status CreateMessage gives new drafts; the result
        /// is materialized.
        /// </summary>
        public IEnumerable<MessageBase> GetAllMessages()
        {
            return context.Messages.Where(m => m.StatusCode != "D").ToList();
        }

        /// <summary>
        /// Unlike GetAllMessages, this returns an unexecuted query, so it runs when the caller
        /// enumerates it, while the context is still alive.
        /// </summary>
        public IEnumerable<MessageBase> GetAllUserMessages()
        {
            string userID = GetPersonCodeFromThreadPrincipal();
            return context.Messages.Where(m => m.StatusCode != "D" && m.CreatedBy == userID);
        }


        /// <summary>
        /// Returns messages whose equipment shares the first Level key parts (K1 up to K of that
        /// level) with the chosen equipment. Example: equipment at level 2 with K1 = A and K2 = B
        /// matches every message whose equipment has K1 = A and K2 = B, whatever its deeper keys.
        /// </summary>
        public IEnumerable<MessageBase> GetObjectMessages(int objid)
        {
            Equipment eq = context.Equipment.Where(e => e.Id == objid).FirstOrDefault();
            // Only levels 1 to 8 select messages; level 0 or any other value falls through to the
            // empty list.
            if(eq.Level > 0)
            {
                if (eq.Level == 1)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1);

                else if (eq.Level == 2)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2);

                else if (eq.Level == 3)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3);

                else if (eq.Level == 4)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3 && m.Equipment.K4 == eq.K4);

                else if (eq.Level == 5)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3 && m.Equipment.K4 == eq.K4 && m.Equipment.K5 == eq.K5);

                else if (eq.Level == 6)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3 && m.Equipment.K4 == eq.K4 && m.Equipment.K5 == eq.K5 && m.Equipment.K6 == eq.K6);

                else if (eq.Level == 7)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3 && m.Equipment.K4 == eq.K4 && m.Equipment.K5 == eq.K5 && m.Equipment.K6 == eq.K6 && m.Equipment.K7 == eq.K7);

                else if (eq.Level == 8)
                    return context.Messages.Where(m => m.StatusCode != "D" && m.Equipment.K1 == eq.K1 && m.Equipment.K2 == eq.K2 && m.Equipment.K3 == eq.K3 && m.Equipment.K4 == eq.K4 && m.Equipment.K5 == eq.K5 && m.Equipment.K6 == eq.K6 && m.Equipment.K7 == eq.K7 && m.Equipment.K8 == eq.K8);
            }
            // An empty in-memory list, while the level branches return unexecuted queries.
            return new List<MessageBase>();

        }

        /// <summary>
        /// Drafts are messages with status D created by the current person code.
        /// </summary>
        public IEnumerable<MessageBase> GetUserDrafts()
        {
            string userID = GetPersonCodeFromThreadPrincipal();
            List<MessageBase> messages = context.Messages.Where(m => m.StatusCode == "D" && m.CreatedBy == userID).ToList();
            return messages;
        }

        /// <summary>
        /// Creates and immediately saves an empty draft of the subclass chosen by type code, so the
        /// message has a stored id before any editing.
        /// </summary>
        public MessageBase CreateMessage(string messageTypeCode)
        {
            MessageBase message;
            switch(messageTypeCode)
            {
                case "BUD":
                    message = new BudgetMessage();
                    break;
                case "MAIN":
                    message = new MaintenanceMessage();
                    break;
                case "OPS":
                    message = new OperationMessage();
                    break;
                // Any other type code, including null, yields a plain MessageBase with that type
                // code stored.
                default:
                    message = new MessageBase();
                    break;
            }

            // All message types draw from the same message sequence, so ids are unique across
            // types.
            message.Id = context.GetNextSequence("MESSAGE_SEQ");
            message.StatusCode = "D";
            message.MessageTypeCode = messageTypeCode;
            message.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.Messages.Add(message);
            context.SaveChanges();
            return message;
        }

        /// <summary>
        /// Like CreateMessage("BUD"), but also fills the status navigation after saving.
        /// </summary>
        public DatabaseManager.Models.BudgetMessage CreateBudgetMessage()
        {
            var message = new DatabaseManager.Models.BudgetMessage();
            message.Id = context.GetNextSequence("MESSAGE_SEQ");
            message.StatusCode = "D";
            message.MessageTypeCode = "BUD";
            message.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.Messages.Add(message);
            context.SaveChanges();

            // SingleOrDefault throws if more than one status row matches the code and type pair.
            message.MessageStatus = context.MessageStatuses.SingleOrDefault(s => s.Code == message.StatusCode && s.MessageTypeCode == message.MessageTypeCode);
            return message;
        }

        /// <summary>
        /// Loads the message and lets it decide through IsDeletable; a refused delete throws and
        /// nothing is saved.
        /// </summary>
        public void DeleteMessage(int id)
        {
            var message = context.Messages.SingleOrDefault(m => m.Id == id);
            if(!message.IsDeletable())
                throw new Exception("Message could not be deleted.");
            context.Messages.Remove(message);
            context.SaveChanges();
        }

        /// <summary>
        /// Only a message not yet stored (Id 0) is created; otherwise null is returned and nothing
        /// is written. The new message is saved directly with status R, not as a draft.
        /// </summary>
        public MaintenanceMessage CreateMaintenanceMessage(MaintenanceMessage message)
        {
            if (message.Id != 0)
                return null;

            message.Id = context.GetNextSequence("MESSAGE_SEQ");
            message.StatusCode = "R";
            message.MessageTypeCode = "MAIN";
            message.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.Messages.Add(message);
            context.SaveChanges();
            return message;
        }

        /// <summary>
        /// Same rule as CreateMaintenanceMessage, for operation messages.
        /// </summary>
        public OperationMessage CreateOperationMessage(OperationMessage message)
        {
            if (message.Id != 0)
                return null;

            message.Id = context.GetNextSequence("MESSAGE_SEQ");
            message.StatusCode = "R";
            message.MessageTypeCode = "OPS";
            message.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.Messages.Add(message);
            context.SaveChanges(); 
            return message;
        }


        /// <summary>
        /// The loop runs the query once and fills each link's OrderMetadata with one order lookup
        /// per link.
        /// </summary>
        public IEnumerable<MessageOrder> GetAssociatedOrders(int messageId)
        {
           var list = context.MessageOrders.Where(m => m.MessageId == messageId);
            foreach (var order in list)
            {
                order.OrderMetadata = context.Orders.FirstOrDefault(o => o.Id == order.OrderId);
            }
            // The value returned is the query, not the list filled above, so enumerating it runs
            // the query again.
            return list;
        }

        /// <summary>
        /// Inserts a single message-to-order link stamped with the current person and time.
        /// </summary>
        public MessageOrder SaveOrder(int messageId, int orderId)
        {
            var _ordermeta = new MessageOrder
            {
                MessageId = messageId,
                OrderId = orderId,
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now
            };


            context.MessageOrders.Add(_ordermeta);
            context.SaveChanges();
            return _ordermeta;
        }

        /// <summary>
        /// The file name alone decides the path: allowed image types get an original image,
        /// thumbnail and image reference; anything else is stored as a document.
        /// </summary>
        public MessageAttachment SaveAttachment(int messageId, byte[] data, string fileName)
        {
            if(DocumentType.IsAllowedImageType(fileName))
                return SaveImage(messageId, data, fileName);
            return SaveDocument(messageId, data, fileName);
        }

        /// <summary>
        /// Saves the url in the database with the url as file name,
        /// registered as a document.
        /// </summary>
        /// <param name="messageId">id of the message the url is attached to</param>
        /// <param name="url">the url to save</param>
        /// <param name="name">title of the attachment; the url is used when null</param>
        /// <returns></returns>
        public MessageAttachment SaveAttachmentUrl(int messageId, string url, string name)
        {
            // No Document row is created; the URL itself is kept in FileName and used as the title
            // when no name is given.
            var _document = new DocumentMetadata
            {
                Id = context.GetNextSequence("OBJID_SEQ"),
                FileName = url,
                Timestamp = DateTime.Now.Ticks.ToString(),
                RegisteredAs = "Dokument",
                MetaType = "STD",
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now,
                Title = name ?? url,           
                Revision = "0"
            };
            // GetDocumentReference returns null when the numbering parameters are missing or
            // unusable; the metadata id is then used as the reference.
            _document.DocumentReference = GetDocumentReference() ?? _document.Id.ToString();


            MessageAttachment attachment = CreateMessageAttachment(messageId, _document);

            context.MessageAttachments.Add(attachment);
            context.SaveChanges();

            return attachment;
        }


        /// <summary>
        /// Document and metadata take ids from two different sequences and are linked both by
        /// DocumentId and by the navigation property.
        /// </summary>
        private MessageAttachment SaveDocument(int messageId, byte[] data, string fileName)
        {
            var _file = new Document
            {
                Id = context.GetNextSequence("DOCUMENT_SEQ"),
                File = data,
                FileName = fileName,
                Format = DocumentType.GetFileTypeForFilename(fileName)
            };

            var _document = new DocumentMetadata
            {
                Id = context.GetNextSequence("OBJID_SEQ"),
                DocumentId = _file.Id,
                FileName = fileName,
                Timestamp = DateTime.Now.Ticks.ToString(),
                RegisteredAs = "Dokument",
                MetaType = "STD",
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now,
                Title = fileName,
                Revision = "0"
            };
            // Setting the navigation lets the Add of the attachment add the metadata and document
            // rows as well.
            _document.DocumentReference = GetDocumentReference() ?? _document.Id.ToString();
            _document.Document = _file;




            MessageAttachment attachment = CreateMessageAttachment(messageId, _document);

            // Adding the attachment adds the whole new graph (attachment, metadata, document), and
            // one SaveChanges writes all three.
            context.MessageAttachments.Add(attachment);

            context.SaveChanges();

            return attachment;
        }

        /// <summary>
        /// Only builds the link object; callers add it to the context and save.
        /// </summary>
        private MessageAttachment CreateMessageAttachment(int messageId, DocumentMetadata metaData)
        {
            var _attachment = new MessageAttachment
            {
                MessageId = messageId,
                AttachmentId = metaData.Id,
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now,
                DocumentMetadata = metaData
            };
            return _attachment;
        }

        /// <summary>
        /// Decodes the image twice, once for the original's size and properties and once to draw
        /// the thumbnail, then stores both with one metadata record.
        /// </summary>
        private MessageAttachment SaveImage(int messageId, byte[] data, string fileName)
        {
            var origImage = CreateOriginalImage(data, fileName);
            // The thumbnail takes the original image's id, so the two rows share a key.
            var thumbnailImage = CreateThumbnailImage(origImage);


            var _document = new DocumentMetadata
            {
                Id = context.GetNextSequence("OBJID_SEQ"),
                ImageId = origImage.Id,
                FileName = fileName,
                Timestamp = DateTime.Now.Ticks.ToString(),
                RegisteredAs = "BILDE",
                MetaType = "FDV_KRAFT",
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now,
                Title = fileName,
                Revision = "0"
            };
            // Images are numbered by GetImageReference rather than by the document parameters,
            // with the metadata id as fallback.
            _document.DocumentReference = GetImageReference() ?? _document.Id.ToString();
            _document.OriginalImage = origImage;
            _document.ThumbnailImage = thumbnailImage;




            MessageAttachment attachment = CreateMessageAttachment(messageId, _document);


            context.MessageAttachments.Add(attachment);
            context.SaveChanges();


            return attachment;
        }

        /// <summary>
        /// Links an already stored metadata record to a message; the record is tracked from the
        /// query, so only the attachment row is inserted.
        /// </summary>
        public MessageAttachment SaveAttachmentForDocumentInDatabase(int messageId, int documentId)
        {
            var meta = context.DocumentMetadata.FirstOrDefault(m => m.Id == documentId);
            // A record whose Id is 0 is not linked and null is returned.
            if (meta.Id != 0)
            {

                MessageAttachment attachment = CreateMessageAttachment(messageId, meta);

                context.MessageAttachments.Add(attachment);
                context.SaveChanges();

                return attachment;
            }
            else
            {
                return null;
            }
        }

        public DocumentMetadata GetDocumentOrImageMetaData(int id)
        {
            var meta = context.DocumentMetadata.FirstOrDefault(m => m.Id == id);
            return meta;
        }
        /// <summary>
        /// Loads the file content for the record: the document when DocumentId is set, otherwise
        /// the original image when ImageId is set; with neither, only the metadata is returned.
        /// </summary>
        public DocumentMetadata GetDocumentOrImage(int id)
        {
            var meta = context.DocumentMetadata.FirstOrDefault(m => m.Id == id);
            if (meta.DocumentId != 0)
                context.Entry(meta).Reference(m => m.Document).Load();
            else if (meta.ImageId != 0)
                context.Entry(meta).Reference(m => m.OriginalImage).Load();
            return meta;
        }

        /// <summary>
        /// Builds the next document reference as prefix, zero-padded serial number and suffix,
        /// using the DOK_PREFIX, DOK_SIFFER and DOK_SUFFIX parameters; missing parameters count as
        /// empty strings.
        /// </summary>
        private string GetDocumentReference()
        {
            // SingleOrDefault throws if a parameter name appears more than once.
            string docPrefix = context.Parameters.SingleOrDefault(p => p.Name == "DOK_PREFIX")?.Value ?? string.Empty;
            string digitCount = context.Parameters.SingleOrDefault(p => p.Name == "DOK_SIFFER")?.Value ?? string.Empty;

            string docSuffix = context.Parameters.SingleOrDefault(p => p.Name == "DOK_SUFFIX")?.Value ?? string.Empty;


            //Year as string fix
            if (docSuffix.Contains("YEAR"))
                docSuffix = docSuffix.Replace("YEAR", DateTime.Now.Year.ToString());

            // A missing, non-numeric or zero digit count turns numbering off and returns null, so
            // the caller falls back to the metadata id.
            int digits = 0;
            if (!int.TryParse(digitCount, out digits) || digits == 0)
                return null;

            //Get next available number in a serial
            var result = context.DocumentMetadata.Where(t => t.DocumentReference.Substring(0, docPrefix.Length) == docPrefix &&
                                                             t.DocumentReference.Substring(docPrefix.Length + digits) == docSuffix)
                                                 .Select(t => t.DocumentReference.Substring(docPrefix.Length, digits))
                                                 .OrderByDescending(r => r).FirstOrDefault();
            // The query above finds references with the same prefix and suffix, cuts out the
            // number part and takes the highest as text; zero padding to a fixed width makes text
            // order follow number order. Example: prefix AB, 4 digits, suffix X and highest stored
            // AB0041X gives 0041, so the next reference is AB0042X.
            int highest = 0;
            // No earlier reference leaves highest at 0, so the first one is number 1; a number
            // part that does not parse returns null.
            if (result != null && !int.TryParse(result, out highest))
                return null;

            highest++;

            // PadLeft only adds zeros; a number wider than the digit count is written in full.
            string filename = string.Format("{0}{1}{2}", docPrefix, highest.ToString().PadLeft(digits, '0'), docSuffix);


            return filename;
        }

        /// <summary>
        /// Numbers images as IMG_ followed by six digits: after IMG_000123 the next is IMG_000124,
        /// and the first is IMG_000001. The part after the prefix is compared as text, which
        /// matches numeric order while all numbers have the same width.
        /// </summary>
        private string GetImageReference()
        {

            string imagePrefix = "IMG_";
            

            //Get next available number in a serial
            var result = context.DocumentMetadata.Where(t => t.DocumentReference.Substring(0, imagePrefix.Length) == imagePrefix)
                                                 .Select(t => t.DocumentReference.Substring(imagePrefix.Length))
                                                 .OrderByDescending(r => r).FirstOrDefault();
            int highest = 0;

            // A stored IMG_ reference whose tail is not a number returns null, and the caller uses
            // the metadata id instead.
            if (result != null && !int.TryParse(result, out highest))
                return null;

            highest++;

            string filename = string.Format("{0}{1}", imagePrefix, highest.ToString().PadLeft(6, '0'));


            return filename;
        }

        /// <summary>
        /// Decodes the upload to read its size and the property item with id 272, stored as Model;
        /// Image.FromStream throws if the bytes are not an image format it can decode.
        /// </summary>
        private OriginalImage CreateOriginalImage(byte[] data, string fileName)
        {
            MemoryStream memstream = new MemoryStream(data);
            var image = System.Drawing.Image.FromStream(memstream);

            // The property bytes are decoded as ASCII text; images without that property get a
            // null value.
            string model = image.PropertyItems.SingleOrDefault(p => p.Id == 272)?.Value != null ? System.Text.Encoding.ASCII.GetString(image.GetPropertyItem(272)?.Value) : null;
            string artist = image.PropertyItems.SingleOrDefault(p => p.Id == 315)?.Value != null ? System.Text.Encoding.ASCII.GetString(image.GetPropertyItem(315)?.Value) : null;

            // SizeInKb uses integer division, so 1500 bytes gives 1 and anything under 1024 bytes
            // gives 0.
            var origImage = new OriginalImage
            {
                Id = context.GetNextSequence("IMAGE_SEQ"),
                File = data,
                FileName = fileName,
                Model = model,
                Format = DocumentType.GetFileTypeForFilename(fileName),
                Height = image.Height,
                Width = image.Width,
                SizeInKb = data.Length / 1024
            };
            return origImage;
        }

        /// <summary>
        /// Redraws the stored original bytes as a JPEG thumbnail that shares the original's id.
        /// </summary>
        private ThumbnailImage CreateThumbnailImage(OriginalImage originalImage)
        {
            MemoryStream memstream = new MemoryStream(originalImage.File);
            var image = System.Drawing.Image.FromStream(memstream);

            var origImage = new ThumbnailImage
            {
                Id = originalImage.Id,
                FileName = CreateThumbnailFilename(originalImage.FileName),
                Format = "jpg",
                File = CreateThumbnail(image)
            };

            return origImage;
        }

        /// <summary>
        /// Example: photo.png becomes photo_THB.jpg; the folder and the old extension are dropped.
        /// </summary>
        private string CreateThumbnailFilename(string fileName)
        {
            return string.Format("{0}_THB.jpg", Path.GetFileNameWithoutExtension(fileName));
        }

        /// <summary>
        /// Scales the image so its longer side is 100 pixels and keeps the aspect ratio, with each
        /// side at least 1 pixel.
        /// </summary>
        private byte[] CreateThumbnail(Image image)
        {
            int height;
            int width;
            if (image.Width > image.Height)
            {
                width = 100;
                // Landscape example: 400 x 200 gives 100 x 50; a 1000 x 5 strip gives 100 x 1
                // because the computed 0 is raised to 1.
                height = Math.Max(1, image.Height * 100 / image.Width);
            }
            else
            {
                height = 100;
                // Portrait or square example: 300 x 600 gives 50 x 100 and 250 x 250 gives 100 x
                // 100; the inner Max keeps a zero height from dividing by zero.
                width = Math.Max(1, image.Width * 100 / Math.Max(1, image.Height));
            }

            // The callback and data arguments are the documented null and IntPtr.Zero values for
            // GetThumbnailImage; the result is encoded as JPEG to match the jpg format on the
            // thumbnail row.
            Image thumbnail = image.GetThumbnailImage(width, height, null, IntPtr.Zero);
            MemoryStream outstream = new MemoryStream();
            thumbnail.Save(outstream, ImageFormat.Jpeg);
            outstream.Position = 0;
            return outstream.ToArray();
        }



        /// <summary>
        /// Only marks the attachment Deleted; the row is removed by the next SaveChanges on this
        /// context.
        /// </summary>
        public void SetDeleteStateAttachment(MessageAttachment attachment)
        {
            var local = context.Entry(attachment);
            local.State = EntityState.Deleted;
        }

        /// <summary>
        /// Deletes by key without loading the row: a stub holding only MessageId and AttachmentId
        /// is marked Deleted and saved.
        /// </summary>
        public void DeleteAttachment(int messageId, int attachmentId)
        {
            var attachment = new MessageAttachment
            {
                MessageId = messageId,
                AttachmentId = attachmentId
            };

            context.Entry(attachment).State = EntityState.Deleted;
            context.SaveChanges();
        }

        /// <summary>
        /// Builds a status log entry with a sequence id and the current person and time, but does
        /// not add or save it; the sequence number is used up even if the caller never saves it.
        /// </summary>
        public MessageStatusLog CreateStatusLogItem(int messageId)
        {
            var statusLog = new MessageStatusLog
            {
                MessageId = messageId,
                LogId = context.GetNextSequence("MESSAGE_STATUS_LOG_SEQ"),
                ModifiedBy = GetPersonCodeFromThreadPrincipal(),
                ModifiedDate = DateTime.Now
            };

            return statusLog;
        }

        /// <summary>
        /// Id 0 means a new item to insert; any other id updates the stored item.
        /// </summary>
        public EvalutationCheckListItem SaveEvaluationCheckListItem(EvalutationCheckListItem evaluationcheckListItem)
        {

            if (evaluationcheckListItem.Id == 0)
                return InsertEvaluationCheckListItem(evaluationcheckListItem);
            else
                return UpdateEvaluationCheckListItem(evaluationcheckListItem);

        }

        private EvalutationCheckListItem InsertEvaluationCheckListItem(EvalutationCheckListItem evaluationcheckListItem)
        {
            evaluationcheckListItem.Id = context.GetNextSequence("EVALUATIONCHECKLIST_SEQ");
            evaluationcheckListItem.SetCreatedDateAndCreatedBy(GetPersonCodeFromThreadPrincipal());
            context.EvalutationCheckListItems.Add(evaluationcheckListItem);
            context.SaveChanges();

            return evaluationcheckListItem;
        }

        /// <summary>
        /// Attaches the detached item as fully Modified, so every column is written except the
        /// created fields, which keep their stored values.
        /// </summary>
        private EvalutationCheckListItem UpdateEvaluationCheckListItem(EvalutationCheckListItem evaluationcheckListItem)
        {
            evaluationcheckListItem.UpdateModifiedDateAndModifiedBy(GetPersonCodeFromThreadPrincipal());
            context.EvalutationCheckListItems.Attach(evaluationcheckListItem);
            var entry = context.Entry(evaluationcheckListItem);
            entry.State = EntityState.Modified;
            entry.Property(r => r.CreatedBy).IsModified = false;
            entry.Property(r => r.CreatedDate).IsModified = false;

            context.SaveChanges();
            return evaluationcheckListItem;
        }

        /// <summary>
        /// Deletes by key with a stub holding only the id, without loading the row first.
        /// </summary>
        public void DeleteEvaluationCheckListItem(int id)
        {
            var entity = new EvalutationCheckListItem { Id = id };
            context.Entry(entity).State = EntityState.Deleted;
            context.SaveChanges();
        }


        /// <summary>
        /// Returns an unexecuted query that brings each link's Defect with it when it runs.
        /// </summary>
        public IEnumerable<MessageDefect> GetAssociatedDefects(int messageId)
        {
            var list = context.MessageDefects.Include(m => m.Defect).Where(m => m.MessageId == messageId);
            return list;
        }

        public MessageDefect SaveMessageDefect(MessageDefect messageDefect)
        {
            messageDefect.CreatedBy = GetPersonCodeFromThreadPrincipal();
            messageDefect.CreatedDate = DateTime.Now;

            context.MessageDefects.Add(messageDefect);
            context.SaveChanges();

            return messageDefect;
        }

        /// <summary>
        /// Attach then Reload replaces the defect's values with the stored ones and leaves it
        /// Unchanged.
        /// </summary>
        public Defect ReloadMessageDefect(Defect defect)
        {
            context.Defects.Attach(defect);
            var entry = context.Entry(defect);
            entry.State = EntityState.Modified;
            entry.Reload();
            return defect;
        }

        /// <summary>
        /// Loads the message's job specification links with their specifications, then sets each
        /// specification's TimesExecuted from one grouped count query.
        /// </summary>
        public IEnumerable<MessageJobSpecification> GetAssociatedJobSpecifications(int id)
        {
            var list = context.MessageJobSpecifications.Include(m => m.JobSpecification).Where(m => m.MessageId == id).ToList();
            var timesExecuted = GetTimesExecutedForJobSpecifications(list.Select(z => z.JobSpecificationId));
            // Select only runs through the ToList that follows; it is used here for its side
            // effect of setting TimesExecuted on each loaded specification.
            list.Select(j => {
                j.JobSpecification.TimesExecuted = GetValueFromDictionary(timesExecuted, j.JobSpecificationId);
                return j;
            }).ToList();
            return list;
        }


        public MessageJobSpecification SaveJobSpecification(int messageId, int jobSpecificationId)
        {
            var _messageJobSpec = new MessageJobSpecification
            {
                MessageId = messageId,
                JobSpecificationId = jobSpecificationId,
                CreatedBy = GetPersonCodeFromThreadPrincipal(),
                CreatedDate = DateTime.Now
            };

            context.MessageJobSpecifications.Add(_messageJobSpec);
            context.SaveChanges();
            return _messageJobSpec;
        }

        /// <summary>
        /// Attach then Reload discards local edits to the specification.
        /// </summary>
        public JobSpecification ReloadJobSpecification(JobSpecification specification)
        {
            context.JobSpecifications.Attach(specification);
            var entry = context.Entry(specification);
            entry.State = EntityState.Modified;
            entry.Reload();

            return specification;
        }

        /// <summary>
        /// Counts orders per job specification that have system status L and a status other than I.
        /// Example: ids 5 and 7 with three such orders for 5 and none for 7 gives {5: 3}; 7 is
        /// absent, not 0.
        /// </summary>
        public Dictionary<int, int> GetTimesExecutedForJobSpecifications(IEnumerable<int> jobSpecificationIds)
        {
            // An order without a job specification is compared as 0 in the filter, and grouping on
            // the nullable key means k.Id.Value is read for every group.
            var list = 
                    context.Orders.Where(w => jobSpecificationIds.Contains(w.JobSpecificationId ?? 0) 
                                                && w.SystemStatusCode == "L" && w.StatusCode != "I")
                                                .GroupBy(x => x.JobSpecificationId)
                                                .Select(j => new { Id = j.Key, Count = j.Count() }).ToDictionary(k => k.Id.Value, v => v.Count);
            return list;
        }

        /// <summary>
        /// Returns the count for the key, or 0 when the key is missing, which covers specifications
        /// with no matching orders.
        /// </summary>
        private int GetValueFromDictionary(Dictionary<int, int> dictionary, int key)
        {
            if (dictionary.TryGetValue(key, out int value))
                return value;
            return 0;
        }

    }


}
