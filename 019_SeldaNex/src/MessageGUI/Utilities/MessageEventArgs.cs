using System;
using System.Collections.Generic;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.Utilities
{
    /// <summary>
    /// Event data passed between the message forms, grids and the message controller: what
    /// happened (EventType), the message it concerns, the codes picked in a dialog and any
    /// further value (an order, a list of attachments, an object id ...).
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public string EventType { get; set; }

        public MessageBase Message { get; set; }

        public List<string> Codes { get; set; }

        public string ParentCode { get; set; }

        public object EventParameters { get; set; }
    }
}
