/*
 * Binds a single budget message to a one-row grid with a read-only estimate column and one
 * editable column per month. SetData must be called first, because both the Fordel button and OK
 * read the message field it sets. Any cell edit or Fordel click sets HasChanges. Clicking OK keeps
 * the dialog open while the message reports an invalid allocation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MessageDataManagement.Models;

namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// Spreads the estimated hours of a budget message over the months of the year. "Fordel"
    /// spreads the total evenly over the valid months; OK is refused while the allocation does
    /// not match the estimate. HasChanges tells whether the allocation was edited.
    /// </summary>
    public class ResourceAllocationForMessage : MessageDialogBase
    {
        /// <summary>
        /// The month names build the bound field names; for example, index 0 gives the column
        /// HoursJanuary. MonthCaptions must keep the same order and length, since both arrays are
        /// indexed by i.
        /// </summary>
        private static readonly string[] Months =
        {
            "January", "February", "March", "April", "May", "June",
            "July", "August", "September", "October", "November", "December"
        };

        private static readonly string[] MonthCaptions =
        {
            "Jan", "Feb", "Mar", "Apr", "Mai", "Jun", "Jul", "Aug", "Sep", "Okt", "Nov", "Des"
        };

        private readonly GridControl gridControl;
        private readonly GridView gridView;
        private BudgetMessageWithResources message;

        public ResourceAllocationForMessage()
        {
            Text = "Ressursfordeling";
            Size = new System.Drawing.Size(1000, 220);
            FormBorderStyle = FormBorderStyle.Sizable;

            gridControl = new GridControl();
            gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridView.Columns.AddVisible("SumInternalHours", "Estimert").ReadOnly = true;
            for (int i = 0; i < Months.Length; i++)
            {
                gridView.Columns.AddVisible("Hours" + Months[i], MonthCaptions[i]);
            }
            gridView.CellValueChanged += (s, e) => HasChanges = true;
            Controls.Add(gridControl);
            gridControl.BringToFront();

            var disperseButton = new SimpleButton();
            disperseButton.Text = "Fordel";
            disperseButton.Dock = DockStyle.Top;
            disperseButton.Click += DisperseButton_Click;
            Controls.Add(disperseButton);

            okButton.Click += OkButton_Click;
        }

        public bool HasChanges { get; private set; }

        public void SetData(BudgetMessage budgetMessage)
        {
            message = budgetMessage as BudgetMessageWithResources;
            if (message == null)
            {
                throw new ArgumentException("The resource allocation needs the message with its resources.");
            }
            // The message is wrapped in a list because the grid takes a list as its data source.
            gridControl.DataSource = new List<BudgetMessageWithResources> { message };
        }

        private void DisperseButton_Click(object sender, EventArgs e)
        {
            message.DisperseHoursToMonths();
            // DisperseHoursToMonths changes the message outside the grid, so the grid is refreshed
            // to stop it showing the old values.
            gridControl.RefreshDataSource();
            HasChanges = true;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!message.HoursAllocationValid)
            {
                XtraMessageBox.Show("Timene er ikke fordelt i samsvar med estimert innsats og gyldige måneder.");
                // Resetting DialogResult to None cancels the close that the OK button's
                // DialogResult would otherwise cause, so the user can correct the hours.
                DialogResult = DialogResult.None;
            }
        }
    }
}
