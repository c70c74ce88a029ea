/*
 * Sets up a grid lookup editor for budget message statuses ordered by Description. The cell shows
 * a status's Description and stores its Code.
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
	public class repositoryItemLookUpEditStatusCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditStatusCode()
		{
			// The Code column is not visible and only 5 wide, so the drop-down effectively lists
			// descriptions alone.
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 5, FormatType.None, "", false, HorzAlignment.Near),
                      new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 100, FormatType.None, "", true, HorzAlignment.Near)});


			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.BudgetMessageStatuses.OrderBy(x => x.Description);
			DisplayMember = "Description";
			NullText = "";
			ValueMember = "Code";
		}

	}
}
