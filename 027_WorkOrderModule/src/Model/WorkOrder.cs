/*
 * Holds one work order as it was read from the database: the mapped columns as typed properties,
 * lists of child records, and the source row for columns outside the mapping. The *Text and *Name
 * properties ask WorkOrderHandler for a lookup on every read, using the stored code or user ID.
 * The four long texts are fetched by ID on first read and kept in private fields for the life of
 * the instance. Plant and equipment values come from RelatedDataRow through RelatedText, which
 * returns an empty string rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WorkOrderModule.Database;

namespace WorkOrderModule.Model
{
    /// <summary>
    /// One work order (t24jobb_historikk). Code fields hold the stored code; the matching *Text
    /// properties look the text up, so saving writes the code back unchanged. The long texts are
    /// read from the database on first use and then kept.
    /// </summary>
    public class WorkOrder
    {
        /// <summary>
        /// Null means not loaded yet. If the handler returns null, the next read queries again.
        /// </summary>
        private string _StandardText;
        private string _WorkOrderText;
        private string _PreviousWorkOrderText;
        private string _HESText;

        public bool ExistsInDatabase { get; set; }

        /// <summary>
        /// The row the order was read from. It also holds the plant and equipment names that the
        /// select adds to the table's own columns.
        /// </summary>
        public DataRow RelatedDataRow { get; set; }

        /// <summary>
        /// Set this before reading any long text. Those are fetched with ID.ToString() and cached,
        /// so changing ID later doesn't fetch them again.
        /// </summary>
        public int ID { get; set; }
        public int EquipmentID { get; set; }
        public int TemplateID { get; set; }
        public int JobNumber { get; set; }
        public string JobCode { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string Cause { get; set; }
        public string Condition { get; set; }
        public string Requirements { get; set; }
        public string Priority { get; set; }
        public string ResponsibleDepartment { get; set; }
        public string ExecutingDepartment { get; set; }
        public string ResponsiblePerson { get; set; }
        public DateTime? EstimatedFinishDate { get; set; }
        public DateTime? PlannedStartDate { get; set; }
        public DateTime? PlannedFinishDate { get; set; }
        public DateTime? ActualStartDate { get; set; }
        public DateTime? ActualFinishDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ChangedDate { get; set; }
        public string ChangedBy { get; set; }

        /// <summary>
        /// These lists may be null. WorkOrderForm checks each one for null before listing it.
        /// </summary>
        public List<ExecutingPerson> ExecutingPersons { get; set; }
        public List<WorkOrderImage> RelatedImages { get; set; }
        public List<WorkOrderDocument> RelatedDocuments { get; set; }
        public List<WorkOrderTasks> Tasks { get; set; }

        public string NameAndCode
        {
            // JobCode "A1" with Name "Pump" gives "A1 - Pump". A null or empty code gives Name
            // alone, which may itself be null.
            get { return string.IsNullOrEmpty(JobCode) ? Name : JobCode + " - " + Name; }
        }

        /// <summary>
        /// The parent's name for an item placed under a plant, else the object's own name.
        /// </summary>
        public string PlantName
        {
            get
            {
                // Falls back to anleggnavndirekte only when anleggnavn gives an empty string, that
                // is, when it is missing, DBNull or blank.
                string name = RelatedText("anleggnavn");
                return name.Length > 0 ? name : RelatedText("anleggnavndirekte");
            }
        }

        public string PlantAddress
        {
            get
            {
                // Uses the same fallback as PlantName, with the address column pair.
                string address = RelatedText("anleggaddresse");
                return address.Length > 0 ? address : RelatedText("anleggadressedirekte");
            }
        }

        public string EquipmentName
        {
            get { return RelatedText("utstyrnavn"); }
        }

        /// <summary>
        /// Nothing is cached here, so every read is a new handler lookup with the current code.
        /// </summary>
        public string CauseText { get { return WorkOrderHandler.GetCause(Cause); } }
        public string ConditionText { get { return WorkOrderHandler.GetCondition(Condition); } }
        public string RequirementsText { get { return WorkOrderHandler.GetRequirement(Requirements); } }
        public string PriorityText { get { return WorkOrderHandler.GetPriority(Priority); } }
        public string ResponsibleDepartmentText { get { return WorkOrderHandler.GetDepartment(ResponsibleDepartment); } }
        public string ExecutingDepartmentText { get { return WorkOrderHandler.GetDepartment(ExecutingDepartment); } }
        public string ResponsiblePersonName { get { return WorkOrderHandler.GetUserName(ResponsiblePerson); } }
        public string CreatedByName { get { return WorkOrderHandler.GetUserName(CreatedBy); } }
        public string ChangedByName { get { return WorkOrderHandler.GetUserName(ChangedBy); } }

        public string StandardText
        {
            get
            {
                // Lazy load: the first read fetches the text and later reads return the kept
                // value.
                if (_StandardText == null)
                    _StandardText = WorkOrderHandler.GetWorkOrderStandardText(ID.ToString());
                return _StandardText;
            }
        }

        public string WorkOrderText
        {
            get
            {
                if (_WorkOrderText == null)
                    _WorkOrderText = WorkOrderHandler.GetWorkOrderText(ID.ToString());
                return _WorkOrderText;
            }
        }

        public string PreviousWorkOrderText
        {
            get
            {
                if (_PreviousWorkOrderText == null)
                    _PreviousWorkOrderText = WorkOrderHandler.GetPreviousWorkOrderText(ID.ToString());
                return _PreviousWorkOrderText;
            }
        }

        public string HESText
        {
            get
            {
                if (_HESText == null)
                    _HESText = WorkOrderHandler.GetHESText(ID.ToString());
                return _HESText;
            }
        }

        private string RelatedText(string column)
        {
            // Returns an empty string when there is no row, when the select didn't add this
            // column, or when the value is DBNull, so the properties above can test Length without
            // a null check.
            if (RelatedDataRow == null || !RelatedDataRow.Table.Columns.Contains(column) || RelatedDataRow[column] == DBNull.Value)
                return "";
            return RelatedDataRow[column].ToString();
        }

        /// <summary>
        /// Controls that display the object through ToString show code and name, as NameAndCode
        /// formats them.
        /// </summary>
        public override string ToString()
        {
            return NameAndCode;
        }
    }
}
