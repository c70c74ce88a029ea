/*
 * Lists the job specifications linked to a message and lets the user unlink one, ask for a new one
 * or open one. The rows are the JobSpecification objects themselves, not the link records, so
 * removing a row means finding its link again by id. Opening one passes its id as text through
 * RaiseEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The job specifications related to a maintenance message. "Ny jobbspesifikasjon" asks for a
    /// new one ("AddNewJS"); a double click opens the chosen one ("ShowJS").
    /// </summary>
    public class TabPageWorkOrderSpecifations : MessageRelationsTabPageBase
    {
        public TabPageWorkOrderSpecifations()
        {
            AddButton("Ny jobbspesifikasjon", (s, e) => RaiseEvent("AddNewJS", null, null));
            AddRemoveButton();

            gridView.Columns.AddVisible("Id", "Id");
            gridView.Columns.AddVisible("AlternativeCode", "Kode");
            gridView.Columns.AddVisible("Name", "Navn");
            gridView.Columns.AddVisible("Interval", "Intervall");
            gridView.Columns.AddVisible("IntervalUnitCode", "Enhet");
            gridView.Columns.AddVisible("TimesExecuted", "Antall utført");

            gridView.DoubleClick += GridView_DoubleClick;
        }

        protected override object CreateRows(MessageBase message)
        {
            // A message with no link list gives an empty list instead of failing. Links whose
            // JobSpecification is not loaded are skipped, so every row is a JobSpecification.
            return (message.AssociatedJobSpecifications ?? new List<MessageJobSpecification>())
                .Where(j => j.JobSpecification != null)
                .Select(j => j.JobSpecification)
                .ToList();
        }

        protected override bool RemoveRelation(MessageBase message, object row)
        {
            var specification = row as JobSpecification;
            if (specification == null || message.AssociatedJobSpecifications == null)
            {
                return false;
            }
            // The match is on the id, because the row is the specification and not the link. If
            // two links point to the same id, only the first one is removed.
            var relation = message.AssociatedJobSpecifications.FirstOrDefault(j => j.JobSpecificationId == specification.Id);
            return relation != null && message.AssociatedJobSpecifications.Remove(relation);
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            var specification = FocusedRow as JobSpecification;
            if (specification != null)
            {
                RaiseEvent("ShowJS", new List<string> { specification.Id.ToString() }, null);
            }
        }
    }
}
