/*
 * Sets up a grid lookup editor for activity codes. Its drop-down shows Code and Description
 * columns, and both the shown text and the stored value are the Code. The rows are read from the
 * shared message database handler when the editor is built.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using CommonLibraries.DatabaseManager;
using DatabaseManager.Models;
using DevExpress.XtraEditors.Repository;
using MessageDataManagement;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
	public class repositoryItemLookUpEditActivityCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditActivityCode()
		{
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});

			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.ActivityCodes;
			DisplayMember = "Code";
			// With NullText empty, a cell that has no code set stays blank.
			NullText = "";
			ValueMember = "Code";
		}

	}
}
