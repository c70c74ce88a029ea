using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The cost tab of a budget message: estimated cost, project and accounts, the descriptions
    /// of external services and materials, and the sum of the estimated hours. The project field
    /// is locked (ProjectReadOnly) when the message category gives the project.
    /// </summary>
    public class TabPageCost : MessageFieldsTabPageBase
    {
        private readonly TextEdit projectTextEdit;
        private readonly TextEdit sumHoursTextEdit;

        public TabPageCost()
        {
            AddField("Estimert kostnad:", "EstimatedCost", new TextEdit(), 0);
            projectTextEdit = AddField("Prosjekt:", "ProjectNumber", new TextEdit(), 0);
            AddField("Konto timer:", "AccountForHours", new TextEdit(), 0);
            AddField("Konto materiell:", "AccountForMaterials", new TextEdit(), 0);
            AddField("Risikofaktor:", "RiskFactor", new TextEdit(), 0);
            AddField("Eksterne tjenester:", "ExternalServiceDescription", new MemoEdit(), 1);
            AddField("Materiell:", "MaterialDescription", new MemoEdit(), 1);

            sumHoursTextEdit = new TextEdit();
            sumHoursTextEdit.Properties.ReadOnly = true;
            AddField("Sum timer:", "SumHoursEKA", sumHoursTextEdit, 0, false);
        }

        public bool ProjectReadOnly
        {
            get { return projectTextEdit.Properties.ReadOnly; }
            set { projectTextEdit.Properties.ReadOnly = value; }
        }

        public object ProjectTextEditEditValue
        {
            get { return projectTextEdit.EditValue; }
            set { projectTextEdit.EditValue = value; }
        }

        /// <summary>
        /// The sum of the hours estimated for the message.
        /// </summary>
        public double SumHoursEKA
        {
            get { return sumHoursTextEdit.EditValue is double ? (double)sumHoursTextEdit.EditValue : 0D; }
            set { sumHoursTextEdit.EditValue = value; }
        }

        public void SetData(BindingSource bindingSource, BudgetMessage budgetMessage)
        {
            BindFields(bindingSource);
            SumHoursEKA = (budgetMessage.ResourceEstimates ?? Enumerable.Empty<ResourceEstimate>()).Sum(r => r.EstimatedHours)
                + (budgetMessage.DepartmentResourceEstimates ?? Enumerable.Empty<DepartmentResourceEstimate>()).Sum(r => r.EstimatedHours);
        }
    }
}
