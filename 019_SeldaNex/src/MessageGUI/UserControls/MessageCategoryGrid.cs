/*
 * Editor for message categories. The generic code item grid is given the table name and columns,
 * including ProjectCode. Each hook maps to one MessageDatabaseHandler call, for loading, deleting
 * by Code and saving a list of categories, and the item state is kept in StateText.
 */
using System.Collections.Generic;
using System.Linq;

using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls {
	/// <summary>
	/// Editing grid of the message categories.
	/// </summary>
	public class MessageCategoryGrid : CodeItemGrid<MessageCategory> {
		public MessageCategoryGrid()
			: base("KODE_MESSAGECATEGORY", "Code", "Description", "ProjectCode", "Activated") {
		}

		protected override List<MessageCategory> LoadItems() {
			return MessageDataManagement.MessageDatabaseHandler.Instance.MessageCategories.ToList();
		}

		protected override void DeleteItem(MessageCategory item) {
			MessageDataManagement.MessageDatabaseHandler.Instance.DeleteMessageCategoryItem(item.Code);
		}

		protected override List<MessageCategory> UpdateItems(List<MessageCategory> items) {
			// The list returned by the handler is passed back, not the list that was sent in.
			return MessageDataManagement.MessageDatabaseHandler.Instance.UpdateMessageCategoryItems(items);
		}

		protected override string GetState(MessageCategory item) {
			return item.StateText;
		}

		protected override void SetState(MessageCategory item, string state) {
			item.StateText = state;
		}
	}
}
