/*
 * Fills a person lookup from the active persons and reads back the chosen person code. SetData
 * must run before the dialog is shown, because it sets both the list and the starting value.
 * AssignedTo returns whatever the lookup holds when it is read.
 */
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using MessageDataManagement;

namespace SeldaNex.MessageGUI.UserDialogs
{
    /// <summary>
    /// Picks the evaluation responsible of a budget message among the active persons, those of
    /// the message's receiving department first. AssignedTo is the chosen person code, or null.
    /// </summary>
    public class AssignMessageForm : MessageDialogBase
    {
        private readonly LookUpEdit personLookUp;

        public AssignMessageForm()
        {
            Text = "Tildel utredningsansvarlig";
            Size = new System.Drawing.Size(450, 160);

            var label = new LabelControl();
            label.Text = "Utredningsansvarlig:";
            label.Location = new System.Drawing.Point(10, 20);
            Controls.Add(label);

            personLookUp = new LookUpEdit();
            personLookUp.Location = new System.Drawing.Point(140, 17);
            personLookUp.Width = 280;
            personLookUp.Properties.DisplayMember = "Name";
            personLookUp.Properties.ValueMember = "PersonCode";
            personLookUp.Properties.NullText = "";
            Controls.Add(personLookUp);
        }

        public string AssignedTo
        {
            get { return personLookUp.EditValue as string; }
        }

        public void SetData(BindingSource bindingSource, BudgetMessage message)
        {
            // The receiving department falls back to the message's own department when
            // ToDepartment is null or empty. Persons in that department get the sort key 0 and
            // everyone else gets 1, so they come first, and each group is sorted by name.
            string department = string.IsNullOrEmpty(message.ToDepartment) ? message.DepartmentCode : message.ToDepartment;
            personLookUp.Properties.DataSource = MessageDatabaseHandler.Instance.ActivePersons
                .OrderBy(p => p.Department == department ? 0 : 1)
                .ThenBy(p => p.Name)
                .ToList();
            // Preselects the current responsible, so pressing OK without a change keeps that
            // person.
            personLookUp.EditValue = message.EvaluationResponsibleCode;
        }
    }
}
