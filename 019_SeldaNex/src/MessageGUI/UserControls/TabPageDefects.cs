/*
 * Defect tab of a message. CreateRows turns the message's defect relations into grid rows, and
 * RemoveRelation removes the relation behind a chosen defect row. Both work only on an
 * OperationMessage; for any other message the grid is empty and nothing is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The defects related to an operation message; "Ny feil" asks for a new defect
    /// ("AddNewDefect") that is linked to the message when it has been created.
    /// </summary>
    public class TabPageDefects : MessageRelationsTabPageBase
    {
        public TabPageDefects()
        {
            AddButton("Ny feil", (s, e) => RaiseEvent("AddNewDefect", null, null));
            AddRemoveButton();

            gridView.Columns.AddVisible("Id", "Id");
            gridView.Columns.AddVisible("Name", "Navn");
            gridView.Columns.AddVisible("DefectDate", "Dato");
            gridView.Columns.AddVisible("StatusCode", "Status");
        }

        protected override object CreateRows(MessageBase message)
        {
            var operationMessage = message as OperationMessage;
            // A message that is not an OperationMessage, or that has no relation list, gives an
            // empty list rather than null.
            if (operationMessage == null || operationMessage.AssosicatedDefects == null)
            {
                return new List<Defect>();
            }
            // Relations whose Defect is not loaded are left out of the rows.
            return operationMessage.AssosicatedDefects.Where(d => d.Defect != null).Select(d => d.Defect).ToList();
        }

        protected override bool RemoveRelation(MessageBase message, object row)
        {
            var operationMessage = message as OperationMessage;
            var defect = row as Defect;
            if (operationMessage == null || defect == null || operationMessage.AssosicatedDefects == null)
            {
                return false;
            }
            // The relation is found by DefectId. With duplicates only the first is removed, and
            // false is returned when none matches.
            var relation = operationMessage.AssosicatedDefects.FirstOrDefault(d => d.DefectId == defect.Id);
            return relation != null && operationMessage.AssosicatedDefects.Remove(relation);
        }
    }
}
