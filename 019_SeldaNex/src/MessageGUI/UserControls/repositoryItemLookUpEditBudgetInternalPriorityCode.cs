/*
 * Sets up a grid lookup editor for priorities in the BUDGET_INT category, ordered by their Sorting
 * value. The cell shows a priority's Description and stores its Code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors.Repository;
using MessageDataManagement;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
	public class repositoryItemLookUpEditBudgetInternalPriorityCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditBudgetInternalPriorityCode()
		{
			// The Code column is added as not visible, so the drop-down lists only descriptions
			// while Code still serves as the value member.
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", false, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});


			// The rows are ordered by Sorting rather than by Code or Description, so the priority
			// records set the order of the list.
			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.GetPriorityForCategory("BUDGET_INT").OrderBy(x => x.Sorting);
			DisplayMember = "Description";
			NullText = "";
			ValueMember = "Code";
		}

	}
}
