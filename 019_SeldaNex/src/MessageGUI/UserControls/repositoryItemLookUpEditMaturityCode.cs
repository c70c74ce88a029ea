/*
 * Sets up a grid lookup editor for maturity codes, ordered by Code. The list holds the activated
 * codes plus the one code passed in, so a record that already holds a deactivated code can still
 * show that code's description.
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
	public class repositoryItemLookUpEditMaturityCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditMaturityCode(string activeCode)
		{
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});

			// For example, if activeCode is "X" and X is deactivated, X is still listed alongside
			// the activated codes. If activeCode is null, only activated codes are listed.
			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.MaturityCodes.Where(m => m.Activated || (activeCode != null && m.Code == activeCode)).OrderBy(m => m.Code);
			DisplayMember = "Description";
			NullText = "";
			ValueMember = "Code";
		}

	}
}
