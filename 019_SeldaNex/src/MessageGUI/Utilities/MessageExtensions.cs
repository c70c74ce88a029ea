using System.Collections.Generic;
using System.Linq;
using MessageDataManagement.Models;

namespace SeldaNex.MessageGUI.Utilities
{
    public static class MessageExtensions
    {
        /// <summary>
        /// The order the message lists are shown in: newest message first, as in the budget
        /// message list editor.
        /// </summary>
        public static IEnumerable<BudgetMessageWithResources> OrderMessages(this IEnumerable<BudgetMessageWithResources> messages)
        {
            return messages.OrderByDescending(m => m.CreatedDate).ToList();
        }
    }
}
