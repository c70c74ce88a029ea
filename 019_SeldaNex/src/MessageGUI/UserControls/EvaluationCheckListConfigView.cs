using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex.MessageGUI.UserControls {
	public partial class EvaluationCheckListConfigView : cForm {
		public EvaluationCheckListConfigView() {
			InitializeComponent();
			grid = new EvaluationCheckListConfigGrid();
			grid.Dock = DockStyle.Fill;
			this.Controls.Add(grid);	
		}

		private EvaluationCheckListConfigGrid grid;

		public override bool Save() {
			return grid.Save();
		}

		public override string SaveChanges(bool b_ask) {
			// The prompt appears only when the grid reports edits or pending deletes; "OK" is
			// returned whether the user answers Yes or No.
			if (grid.HasChanges) {
				if (DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"),
					cStartData.JTAppMainName, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					grid.Save();
				}
			}
			return "OK";
		}



	}
}
