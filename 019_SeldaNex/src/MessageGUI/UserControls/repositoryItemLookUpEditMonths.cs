/*
 * Sets up a grid lookup editor for calendar months from a fixed list of twelve items built in code
 * rather than read from the database. Only the Description column appears in the drop-down. The
 * cell shows the month name and stores its number as a string.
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
    public class repositoryItemLookUpEditMonths : RepositoryItemLookUpEdit
    {

        public repositoryItemLookUpEditMonths()
        {

            this.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                     new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "", 100, FormatType.None, "", true, HorzAlignment.Near)});


            // The codes are the strings "1" to "12", not integers, so a bound field must hold the
            // month as text in that form. For example, March is stored as "3" and displayed as
            // "Mars".
            var list = new List<ComboBoxListItem>();
            list.Add(new ComboBoxListItem("1", "Januar"));
            list.Add(new ComboBoxListItem("2", "Februar"));
            list.Add(new ComboBoxListItem("3", "Mars"));
            list.Add(new ComboBoxListItem("4", "April"));
            list.Add(new ComboBoxListItem("5", "Mai"));
            list.Add(new ComboBoxListItem("6", "Juni"));
            list.Add(new ComboBoxListItem("7", "Juli"));
            list.Add(new ComboBoxListItem("8", "August"));
            list.Add(new ComboBoxListItem("9", "September"));
            list.Add(new ComboBoxListItem("10", "Oktober"));
            list.Add(new ComboBoxListItem("11", "November"));
            list.Add(new ComboBoxListItem("12", "Desember"));

            DataSource = list;
            DisplayMember = "Description";
            NullText = "";
            ValueMember = "Code";
        }

        /// <summary>
        /// Private item type used only by this editor. Its Code and Description properties are the
        /// names that ValueMember and DisplayMember refer to, so renaming either property breaks
        /// the binding.
        /// </summary>
        class ComboBoxListItem
        {
            public string Code { get; set; }
            public string Description { get; set; }

            public ComboBoxListItem(string code, string description)
            {
                Code = code;
                Description = description;

            }

            /// <summary>
            /// Returns the month name, so any code that turns an item into a string shows the same
            /// text as the cell.
            /// </summary>
            public override string ToString()
            {
                return Description;
            }
        }

    }
}
