/*
 * Sets up a grid lookup editor for message categories, ordered by Description. The list holds the
 * activated categories plus the category passed in, so a record that already holds a deactivated
 * category can still show it.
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
	public class repositoryItemLookUpEditMessageCategoryCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditMessageCategoryCode(string activeCode)
		{
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});


			// When activeCode is null or matches no category, only activated categories are
			// listed. When it names a deactivated category, that category is included and sorted
			// among the rest by Description.
			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.MessageCategories.Where(x => x.Activated  || (activeCode != null && x.Code == activeCode)).OrderBy(x => x.Description);
			DisplayMember = "Description";
			NullText = "";
			ValueMember = "Code";
		}

	}
}
