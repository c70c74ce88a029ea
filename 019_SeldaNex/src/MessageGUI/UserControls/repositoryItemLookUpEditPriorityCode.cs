/*
 * Sets up a grid lookup editor for work-order priorities. Its drop-down shows Code and
 * Description, the cell displays the Description, and the cell stores the Code. Here the data
 * source and members are assigned before the columns are added.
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
	public class repositoryItemLookUpEditPriorityCode : RepositoryItemLookUpEdit
	{
		public repositoryItemLookUpEditPriorityCode()
		{
			// The rows come from the handler's work-order priority query rather than from a fixed
			// category, unlike the budget priority editors.
			DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.GetPriorityForWorkOrders();

			DisplayMember = "Description";
			NullText = "";
			ValueMember = "Code";
			this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});

		}
	}
}
