/*
 * Sets up a grid lookup editor for project codes ordered by Code. Its drop-down shows Code and
 * Name, the cell displays the Name, and the cell stores the Code.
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
	public class repositoryItemLookUpEditProjectCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditProjectCode(string activeCode)
		{
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 150, FormatType.None, "", true, HorzAlignment.Near)});


			// Only projects with Status "A" are listed, plus the project passed in. For example, a
			// record holding project P with Status "C" still lists P, while a null activeCode
			// leaves only Status "A" projects.
			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.ProjectCodes.Where(x => x.Status == "A" || (activeCode != null && x.Code == activeCode)).OrderBy(x => x.Code);
			DisplayMember = "Name";
			NullText = "";
			ValueMember = "Code";
		}

	}
}
