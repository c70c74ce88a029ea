/*
 * Editor for maturity codes. The generic code item grid is given the table name and columns. Each
 * hook maps to one MessageDatabaseHandler call, for loading, deleting by Code and saving a list of
 * maturity codes, and the item state is kept in StateText.
 */
using System.Collections.Generic;
using System.Linq;

using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls {
	/// <summary>
	/// Editing grid of the maturity codes.
	/// </summary>
	public class MaturityCodeGrid : CodeItemGrid<MaturityCode> {
		public MaturityCodeGrid()
			: base("KODE_MATURITYCODE", "Code", "Description", "Activated") {
		}

		protected override List<MaturityCode> LoadItems() {
			return MessageDataManagement.MessageDatabaseHandler.Instance.MaturityCodes.ToList();
		}

		protected override void DeleteItem(MaturityCode item) {
			MessageDataManagement.MessageDatabaseHandler.Instance.DeleteMaturityCodeItem(item.Code);
		}

		protected override List<MaturityCode> UpdateItems(List<MaturityCode> items) {
			// The list returned by the handler is passed back, not the list that was sent in.
			return MessageDataManagement.MessageDatabaseHandler.Instance.UpdateMaturityCodeItems(items);
		}

		protected override string GetState(MaturityCode item) {
			return item.StateText;
		}

		protected override void SetState(MaturityCode item, string state) {
			item.StateText = state;
		}
	}
}
