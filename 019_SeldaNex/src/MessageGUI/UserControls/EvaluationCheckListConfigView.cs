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
			// saves only on Yes. A failed save gives "Cancel", so the caller keeps the view, and
			// No gives "Reset".
			if (grid.HasChanges) {
				if (!b_ask || DevExpress.XtraEditors.XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"),
					cStartData.JTAppMainName, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					if (!grid.Save()) {
						return "Cancel";
					}
				} else {
					return "Reset";
				}
			}
			return "OK";
		}



	}
}
