/*
 * The constructor builds the fields through the base class and places a check list grid below
 * them. SetData fills every lookup from MessageDatabaseHandler and then calls UpdateBinding, which
 * binds the fields and gives the grid the message's check list. Check list edits act on the
 * message's own list, which EvalutationCheckListItems returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MessageDataManagement;
using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The main data tab of a budget message: categorisation, priorities, the evaluation
    /// responsible (locked while InvestigatorReadOnly) and the evaluation check list. A new
    /// message category is reported through isylookupmessageCategoryEditValueChanged with the code
    /// in EventParameters; a change in the check list through gardetoBudgetresourcesChanged.
    /// </summary>
    public class TabPageMainData : MessageFieldsTabPageBase
    {
        /// <summary>
        /// Kept so its value changes can be reported.
        /// </summary>
        private readonly LookUpEdit messageCategoryLookUp;
        /// <summary>
        /// Kept so InvestigatorReadOnly can lock it.
        /// </summary>
        private readonly LookUpEdit evaluationResponsibleLookUp;
        private readonly GridControl checkListGrid;
        private readonly GridView checkListView;
        private BudgetMessage message;

        /// <summary>
        /// Raised on every EditValue change of the category field.
        /// </summary>
        public event EventHandler isylookupmessageCategoryEditValueChanged;

        /// <summary>
        /// Only check list cell edits raise it; field edits do not.
        /// </summary>
        public event EventHandler gardetoBudgetresourcesChanged;

        public TabPageMainData()
        {
            // AddField returns the created edit; it is kept only for the two fields this class
            // acts on.
            messageCategoryLookUp = AddField("Meldingskategori:", "MessageCategoryCode", new LookUpEdit(), 0);
            messageCategoryLookUp.EditValueChanged += MessageCategoryLookUp_EditValueChanged;
            AddField("Til avdeling:", "ToDepartment", new LookUpEdit(), 0);
            AddField("Årsak:", "CauseCode", new LookUpEdit(), 0);
            AddField("Aktivitet:", "ActivityCode", new LookUpEdit(), 0);
            AddField("Modenhet:", "MaturityCode", new LookUpEdit(), 0);
            AddField("Tilstand:", "CircumstanceCode", new LookUpEdit(), 0);
            AddField("Prioritet:", "PriorityCode", new LookUpEdit(), 0);
            evaluationResponsibleLookUp = AddField("Utredningsansvarlig:", "EvaluationResponsibleCode", new LookUpEdit(), 1);
            AddField("Saksbehandler:", "CaseHandlerCode", new LookUpEdit(), 1);
            AddField("Frist utredning:", "EvalutationDueDate", new DateEdit(), 1);
            AddField("Utredningsbestilling:", "EvaluationRequestText", new MemoEdit(), 1);
            AddField("Krever koordinering:", "NeedsCoordination", new CheckEdit(), 1);
            AddField("SHA-koordinator:", "SHACoordinatorNeeded", new CheckEdit(), 1);
            AddField("Rapporteres til revisjon:", "ReportToRevision", new CheckEdit(), 1);

            checkListGrid = new GridControl();
            checkListView = new GridView();
            checkListGrid.MainView = checkListView;
            checkListGrid.Dock = DockStyle.Bottom;
            checkListGrid.Height = 220;
            // The check point text is read-only; only the three flags can be changed.
            checkListView.Columns.AddVisible("Text", "Sjekkpunkt").ReadOnly = true;
            checkListView.Columns.AddVisible("Checked", "Vurdert");
            checkListView.Columns.AddVisible("Executed", "Utført");
            checkListView.Columns.AddVisible("NotExecuted", "Ikke utført");
            checkListView.CellValueChanged += (s, e) => gardetoBudgetresourcesChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(checkListGrid);
        }

        public bool InvestigatorReadOnly
        {
            // There is no backing field: the value is the lookup's own ReadOnly setting.
            get { return evaluationResponsibleLookUp.Properties.ReadOnly; }
            set { evaluationResponsibleLookUp.Properties.ReadOnly = value; }
        }

        public ICollection<EvalutationCheckListItem> EvalutationCheckListItems
        {
            // Null until UpdateBinding sets the data source. After that it is the message's sorted
            // list itself, so grid edits show up on the message.
            get { return checkListGrid.DataSource as List<EvalutationCheckListItem>; }
        }

        public void SetData(BindingSource bindingSource, BudgetMessage budgetMessage)
        {
            var handler = MessageDatabaseHandler.Instance;
            // Inactive categories are left out, except the message's current one, so a message
            // keeps showing a deactivated category. With A active and B inactive, a new message is
            // offered A, and a message in B is offered A and B.
            SetLookUp("MessageCategoryCode", handler.MessageCategories.Where(c => c.Activated || c.Code == budgetMessage.MessageCategoryCode).ToList(), "Description", "Code");
            SetLookUp("ToDepartment", handler.DepartmentCodes.OrderBy(d => d.Description).ToList(), "Description", "Code");
            SetLookUp("CauseCode", handler.CauseCodes, "Description", "Code");
            SetLookUp("ActivityCode", handler.ActivityCodes, "Description", "Code");
            SetLookUp("MaturityCode", handler.MaturityCodes, "Description", "Code");
            SetLookUp("CircumstanceCode", handler.JobConditionCodes, "Description", "Code");
            SetLookUp("PriorityCode", handler.GetPriorityForWorkOrders(), "Description", "Code");
            // Persons are listed by name, and the same active person list feeds both the
            // responsible and the case handler field.
            SetLookUp("EvaluationResponsibleCode", handler.ActivePersons.OrderBy(p => p.Name).ToList(), "Name", "PersonCode");
            SetLookUp("CaseHandlerCode", handler.ActivePersons.OrderBy(p => p.Name).ToList(), "Name", "PersonCode");
            // Binding comes last, after every lookup has its data source.
            UpdateBinding(bindingSource, budgetMessage);
        }

        /// <summary>
        /// Binds the fields and the check list to the (saved) message.
        /// </summary>
        public void UpdateBinding(BindingSource bindingSource, BudgetMessage budgetMessage)
        {
            message = budgetMessage;
            BindFields(bindingSource);
            // The items are ordered by Sorting and the ordered copy is put back on the message, so
            // grid and message share one list. A null list becomes an empty one.
            message.EvalutationCheckListItems = (message.EvalutationCheckListItems ?? new List<EvalutationCheckListItem>()).OrderBy(i => i.Sorting).ToList();
            checkListGrid.DataSource = message.EvalutationCheckListItems;
        }

        private void SetLookUp(string fieldName, object dataSource, string displayMember, string valueMember)
        {
            // The cast throws InvalidCastException if the named field was not created as a
            // LookUpEdit.
            var edit = (LookUpEdit)GetEdit(fieldName);
            edit.Properties.DataSource = dataSource;
            edit.Properties.DisplayMember = displayMember;
            edit.Properties.ValueMember = valueMember;
            // An empty NullText shows a blank field when no code is set.
            edit.Properties.NullText = "";
        }

        private void MessageCategoryLookUp_EditValueChanged(object sender, EventArgs e)
        {
            // The raw EditValue, the selected Code, is passed as EventParameters.
            isylookupmessageCategoryEditValueChanged?.Invoke(this, new MessageEventArgs { EventParameters = messageCategoryLookUp.EditValue });
        }
    }
}
