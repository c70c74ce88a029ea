/*
 * Base for message group controls: subclasses supply RefreshData, and the shared helpers store a
 * link between a message and an object through the message database singleton.
 */
using SeldaNex.MessageGUI.Interfaces;
using SeldaNex.MessageGUI.Utilities;
using MessageDataManagement;

namespace SeldaNex.MessageGUI
{
  public abstract class MessageGroupControlBase : IISYRefreshable
  {
    public abstract void RefreshData(MessageEventArgs returnArgs);

    internal void AddOrderToMessage(string budgetMessageId, string objectId)
    {
      // If either id is null, empty or whitespace, nothing is saved and nothing is reported. The
      // same check guards the other two helpers.
      if (!string.IsNullOrWhiteSpace(budgetMessageId) && !string.IsNullOrWhiteSpace(objectId))
      {
        MessageDatabaseHandler.Instance.SaveOrder(budgetMessageId, objectId);
      }
    }

    internal void AddJobSpecificationToMessage(string messageId, string objectId)
    {
      if (!string.IsNullOrWhiteSpace(messageId) && !string.IsNullOrWhiteSpace(objectId))
      {
        MessageDatabaseHandler.Instance.SaveJobSpecificationRelation(messageId, objectId);
      }
    }

    internal void AddDefectToMessage(string messageId, string objectId)
    {
      if (!string.IsNullOrWhiteSpace(messageId) && !string.IsNullOrWhiteSpace(objectId))
      {
        MessageDatabaseHandler.Instance.SaveDefectRelation(messageId, objectId);
      }
    }
  }
}
