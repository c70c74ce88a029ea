/*
 * Sets up a grid lookup editor for time units. Its drop-down shows Code and Description, the cell
 * displays the Description, and the cell stores the Code. Rows come from the shared message
 * database handler, unfiltered and in the handler's own order.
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
    public class repositoryItemLookUpTimeUnits : RepositoryItemLookUpEdit
    {
        public repositoryItemLookUpTimeUnits()
        {
            this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "", 50, FormatType.None, "", true, HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 150, FormatType.None, "", true, HorzAlignment.Near)});


            DataSource = MessageDataManagement.MessageDatabaseHandler.Instance.TimeUnits;
            DisplayMember = "Description";
            // With NullText empty, a row that has no time unit shows a blank cell.
            NullText = "";
            ValueMember = "Code";
        }

    }
}
