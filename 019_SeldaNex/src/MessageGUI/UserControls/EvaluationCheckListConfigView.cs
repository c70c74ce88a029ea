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
			// Acts only when the grid reports edits or pending deletes; when asked to prompt, it
			// saves only on Yes. "OK" is returned whether the user answers Yes or No.
			if (grid.HasChanges) {
				if (!b_ask || DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"),
					cStartData.JTAppMainName, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					grid.Save();
				}
			}
			return "OK";
		}



	}
}
