/*
 * Order tab of a message. CreateRows wraps each order relation that has loaded metadata in an
 * OrderRow whose properties match the grid columns, and RemoveRelation removes the wrapped
 * relation from the message. Before raising the open and menu events, the focused relation is
 * stored in ChosenOrders so handlers can read it. Any change reported by HasChanged sets
 * OrdersHasChanges, which this class never resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The orders related to a message. "Ny bestilling" (shown when ShowNewOrderButton) asks for
    /// a new order ("AddNewOrder"), "Ny arbeidsordre" for a new work order ("AddNewWorkOrder");
    /// a double click opens the order ("ShowRelatedOrder") and a right click shows its menu
    /// ("ShowPopupForRelatedOrder"). The job approval column is shown when ShouldShowJobApproval.
    /// </summary>
    public class TabPageOrders : MessageRelationsTabPageBase
    {
        private readonly SimpleButton newOrderButton;
        private bool shouldShowJobApproval;

        public TabPageOrders()
        {
            // The button is kept so ShowNewOrderButton can hide or show it.
            newOrderButton = AddButton("Ny bestilling", (s, e) => RaiseEvent("AddNewOrder", null, null));
            AddButton("Ny arbeidsordre", (s, e) => RaiseEvent("AddNewWorkOrder", null, null));
            AddRemoveButton();
            HasChanged += (s, e) => OrdersHasChanges = true;

            gridView.Columns.AddVisible("AlternativeCode", "Arbeidsordre");
            gridView.Columns.AddVisible("Name", "Navn");
            gridView.Columns.AddVisible("Status", "Status");
            gridView.Columns.AddVisible("PlannedDate", "Planlagt");
            gridView.Columns.AddVisible("StartedDate", "Startet");
            gridView.Columns.AddVisible("Responsible", "Ansvarlig");
            // Added as a hidden column; ShouldShowJobApproval makes it visible.
            gridView.Columns.AddField("JobApproval").Caption = "Godkjenning";

            gridView.DoubleClick += GridView_DoubleClick;
            gridView.MouseUp += GridView_MouseUp;
        }

        /// <summary>
        /// The relations chosen in the grid.
        /// </summary>
        public List<MessageOrder> ChosenOrders { get; set; }

        public bool OrdersHasChanges { get; set; }

        public bool ShouldShowJobApproval
        {
            get { return shouldShowJobApproval; }
            set
            {
                shouldShowJobApproval = value;
                // The column is looked up by field name, so it must keep the name JobApproval
                // given in the constructor.
                gridView.Columns["JobApproval"].Visible = value;
            }
        }

        public bool ShowNewOrderButton
        {
            get { return newOrderButton.Visible; }
            set { newOrderButton.Visible = value; }
        }

        protected override object CreateRows(MessageBase message)
        {
            // A null list gives no rows. Relations without OrderMetadata are left out because
            // every OrderRow property reads it.
            return (message.AssociatedOrders ?? new List<MessageOrder>())
                .Where(o => o.OrderMetadata != null)
                .Select(o => new OrderRow(o))
                .ToList();
        }

        protected override bool RemoveRelation(MessageBase message, object row)
        {
            var orderRow = row as OrderRow;
            // Removes the relation object the row wraps; returns false for a row of another type
            // or when the message has no list.
            return orderRow != null && message.AssociatedOrders != null && message.AssociatedOrders.Remove(orderRow.Relation);
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            var row = FocusedRow as OrderRow;
            if (row != null)
            {
                // ChosenOrders is set before the event so its handler sees the double-clicked
                // order; the event carries that OrderId as text.
                ChosenOrders = new List<MessageOrder> { row.Relation };
                RaiseEvent("ShowRelatedOrder", new List<string> { row.Relation.OrderId.ToString() }, null);
            }
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            var row = FocusedRow as OrderRow;
            // Only a right button release with a focused row opens the menu, and the focused row
            // is the one used.
            if (e.Button == MouseButtons.Right && row != null)
            {
                ChosenOrders = new List<MessageOrder> { row.Relation };
                RaiseEvent("ShowPopupForRelatedOrder", null, row.Relation.OrderMetadata);
            }
        }

        /// <summary>
        /// Read-only view of one relation for the grid; each column property reads through
        /// Relation.OrderMetadata.
        /// </summary>
        private class OrderRow
        {
            public OrderRow(MessageOrder relation)
            {
                Relation = relation;
            }

            public MessageOrder Relation { get; private set; }

            public string AlternativeCode { get { return Relation.OrderMetadata.AlternativeCode; } }

            public string Name { get { return Relation.OrderMetadata.Name; } }

            /// <summary>
            /// Falls back to the raw StatusCode when there is no job status description.
            /// </summary>
            public string Status { get { return Relation.OrderMetadata.JobStatusDescription ?? Relation.OrderMetadata.StatusCode; } }

            public DateTime? PlannedDate { get { return Relation.OrderMetadata.PlannedDate; } }

            public DateTime? StartedDate { get { return Relation.OrderMetadata.StartedDate; } }

            public string Responsible { get { return Relation.OrderMetadata.Responsible; } }

            /// <summary>
            /// The approval column shows the order's SystemStatusCode.
            /// </summary>
            public string JobApproval { get { return Relation.OrderMetadata.SystemStatusCode; } }
        }
    }
}
