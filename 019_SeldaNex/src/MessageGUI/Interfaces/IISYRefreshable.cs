using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI.Interfaces
{
    /// <summary>
    /// A message form, grid or group that the message controller refreshes when an event it
    /// raised has been handled.
    /// </summary>
    public interface IISYRefreshable
    {
        void RefreshData(MessageEventArgs returnArgs);
    }
}
