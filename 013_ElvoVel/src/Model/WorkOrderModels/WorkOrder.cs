/*
 * Central work order model. Most coded fields are stored raw in private fields and translated to
 * display text through WorkOrderCodesDatabasHandler or CodeDatabaseHandler on every read. The long
 * texts load lazily through WorkOrderHandler keyed by ID and stay cached. The Status code decides
 * whether the order counts as template, ordered or executed, which selects the text source and the
 * next-event message. The three resource lists merge once into AllResources, and Save hands the
 * whole object to WorkOrderHandler. ID and Status should be set before the lazy text properties
 * are first read, since the first read fixes the cached value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.WorkOrderHandlers;
using NordeNia;
using CommonLibraries.DatabaseManager;

namespace ElvoVel.Model.WorkOrderModels
{
    public class WorkOrder : IComparable
    {
        /// <summary>
        /// Null means not yet loaded; the getter below fills it on the first read.
        /// </summary>
        private string _PreviousSigningText = null;
        public bool ExistsInDatabase { get; set; }

        private string _Supplier;
        private string _WorkGroup;
        private string _ExecutingDepartment;
        private string _ResponsibleDepartment;
        private string _Condition;
        private string _Requirements;
        private string _Cause;
        private string _Priority;

        private string _CreatedBy;
        private string _ChangedBy;
        private int _Duration;
        private DateTime? _EstimatedFinishDate;

        private string _Name;

        /// <summary>
        /// Null means the text is derived from Status; any other value overrides that derivation.
        /// </summary>
        private string nextEventText = null;

        private string _StandardDescription;
        private string _WorkDescription;
        private string _PreviousWorkDescription;
        private string _HESText;

        public int ID { get; set; }
        public int EquipmentID { get; set; }
        public int TemplateID { get; set; }
        public int InstanceID { get; set; }
        [Display(Order = 0, Name = "Object")]
        public string ObjectName { get; set; }
        public string Category { get; set; }
        public string JobCode { get; set; }
        public int JobNumber { get; set; }
        public string Name
        {
            get
            {
                // Never returns null: an unset name reads as "".
                return _Name ?? "";
            }
            set
            {
                _Name = value;
            }
        }
        public string NameAndCode
        {
            get
            {
                // The listed codes are left out of the text, e.g. JobCode "AB12" and Name "Check"
                // give "AB12 - Check", while JobCode "**" gives just "Check"; a null JobCode
                // passes every test and yields " - Check".
                if (JobCode != "++" && JobCode != "**" && JobCode != "§*" && JobCode != "§?" && JobCode != "+++")
                    return JobCode + " - " + Name;
                else
                    return Name;
            }
        }
        public string Status { get; set; }
        public string SystemStatus { get; set; }
        public string StatusText
        {
            get
            {
                // Looked up on every read and not cached.
                return WorkOrderCodesDatabasHandler.GetStatusText(Status);
            }
        }
        public string SystemStatusText
        {
            get
            {
                // System statuses share the same lookup with a "SYS" prefix, e.g. SystemStatus "5"
                // is looked up as "SYS5".
                return WorkOrderCodesDatabasHandler.GetStatusText("SYS" + SystemStatus);
            }
        }
        public string AlternativeJobCode { get; set; }
        /// <summary>
        /// The getter returns translated text while the setter stores a raw code, so copying Cause
        /// from one order to another stores the text as the code; Condition, Requirements,
        /// Priority, WorkGroup, Supplier, CreatedBy and ChangedBy behave the same way.
        /// </summary>
        public string Cause 
        { 
            get
            {
                return WorkOrderCodesDatabasHandler.GetCause(_Cause); 
            }
            set
            {
                _Cause = value;
            }
        }
        public string Condition
        {
            get
            {
                return WorkOrderCodesDatabasHandler.GetCondition(_Condition); 
            }
            set
            {
                _Condition = value;
            }
        }
        public string Requirements
        {
            get
            {
                return CodeDatabaseHandler.GetRequirement(_Requirements); 
            }
            set
            {
                _Requirements = value;
            }
        }
        public string Project { get; set; }
        public string Priority
        {
            get
            {
                return WorkOrderCodesDatabasHandler.GetPriority(_Priority);
            }
            set
            {
                _Priority = value;
            }
        }
        public string ResponsiblePerson { get; set; }
        /// <summary>
        /// Departments expose both forms: this property gives the translated text, and
        /// ResponsibleDepartment gives the raw code that the setter stores.
        /// </summary>
        public string ResponsibleDepartmentText
        {
            get
            {
                return CodeDatabaseHandler.GetDepartment(_ResponsibleDepartment); 
            }
        }
        public string ResponsibleDepartment
        {
            get
            {
                return _ResponsibleDepartment;
            }
            set 
            {
                _ResponsibleDepartment = value;
            }
        }
        public string ExecutingPerson { get; set; }
        public string ExecutingDepartmentText
        {
            get
            {
                return CodeDatabaseHandler.GetDepartment(_ExecutingDepartment); 
            }
        }
        public string ExecutingDepartment
        {
            get
            {
                return _ExecutingDepartment;
            }
            set
            {
                _ExecutingDepartment = value;
            }
        }

        public string WorkGroup
        {
            get
            {
                return CodeDatabaseHandler.GetWorkGroup(_WorkGroup); 
            }
            set
            {
                _WorkGroup = value;
            }
        }
        public string Supplier
        {
            get
            {
                return CodeDatabaseHandler.GetSupplier(_Supplier); 
            }
            set
            {
                _Supplier = value;
            }
        }
        public string PersonResponsibleForExecution { get; set; }
        public string SafetyResponsible { get; set; }

        /// <summary>
        /// Order -1 places this date ahead of the other dates, which all use 0, for consumers that
        /// honour Display ordering.
        /// </summary>
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = -1, Name = "Estimert systemdato")]
        public DateTime? JobPlanDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Ønsket startdato")]
        public DateTime? EstimatedStartDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Frist ferdig dato")]
        public DateTime? EstimatedFinishDate
        {
            get
            {
                return _EstimatedFinishDate;
            }
            set
            {
                _EstimatedFinishDate = value;
            }
        }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Planlagt startdato")]
        public DateTime? PlannedStartDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Planlagt ferdigdato")]
        public DateTime? PlannedFinishDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Faktisk startdato")]
        public DateTime? ActualStartDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Avsluttet dato")]
        public DateTime? ActualFinishDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Kvittert dato")]
        public DateTime? ExecutedDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Signeringsdato")]
        public DateTime? DateOfFinishedStatus { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Opprettet dato")]
        public DateTime? CreatedDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Endret dato")]
        public DateTime? ChangedDate { get; set; }

        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Planleggingsdato")]
        public DateTime? DateOfPlannedStatus { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Bestillingsdato")]
        public DateTime? DateOfOrderedStatus { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Kontrakt signert dato")]
        public DateTime? ContractSignedDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "E-post sendt dato")]
        public DateTime? EMailSentDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss"), Display(Order = 0, Name = "Utskriftdato")]
        public DateTime? PrintedDate { get; set; }
        public int Duration
        {
            get
            {
                return _Duration;
            }
            set
            {
                _Duration = value;
            }
        }
        public string OrderedBy { get; set; }
        public string PlannedBy { get; set; }
        public string SignedBy { get; set; }
        public string PrintedBy { get; set; }
        public string EMailedBy { get; set; }
        public string ExecutedBy { get; set; }
        public string WorkOrderType { get; set; }
        public int DownTimeValue { get; set; }
        public string DownTimeUnit { get; set; }
        public string DownTimeText { get; set; }
        public int RepairTimeValue { get; set; }
        public string RepairTimeUnit { get; set; }
        public string RepairTimeText { get; set; }
        public string StatusChangedBy { get; set; }
        public string ReminderText { get; set; }
        public string SigningText { get; set; }
        public string PreviousSigningText
        {
            get
            {
                // The previous signing text is keyed by the ID at the moment of the first read, so
                // ID must be set before that read.
                if (_PreviousSigningText == null)
                    _PreviousSigningText = WorkOrderHandler.GetPreviousSigningText(ID.ToString());

                return _PreviousSigningText;
            }
            set
            {
                _PreviousSigningText = value;
            }
        }
        public string CreatedBy
        {
            get
            {
                return CodeDatabaseHandler.GetUserName(_CreatedBy);
            }
            set
            {
                _CreatedBy = value;
            }
        }
        public string ChangedBy
        {
            get
            {
                return CodeDatabaseHandler.GetUserName(_ChangedBy);
            }
            set
            {
                _ChangedBy = value;
            }
        }
        public bool PerformJSA { get; set; }
        public int JSAId { get; set; }
        /// <summary>
        /// This date and JSAApprovedDate are not nullable, so unset values read as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime JSAChangedDate { get; set; }
        public string JSAChangedBy { get; set; }
        public bool JSAApproved { get; set; }
        public DateTime JSAApprovedDate { get; set; }
        public string JSAApprovedBy { get; set; }
        public string JSAApprovedId { get; set; }
        public string JSAComments { get; set; }
        public string JSAPartipicents { get; set; }
        public string OrderText {get;set;}
        public string TypeText
        {
            get
            {
                // The two lookups differ by whether ID equals TemplateID; both use the active
                // database and the ID as a string, and neither result is cached.
                if (ID == TemplateID)
                    return cFunctions.WorkOrderSpecControlType(DatabaseManager.ActiveDatabase.DatabaseHandler, ID.ToString());
                else
                    return cFunctions.WorkOrderControlType(DatabaseManager.ActiveDatabase.DatabaseHandler, ID.ToString());
            }
        }

        public List<JSAItem> JSAItems { get; set; }
        [Display(Order = -1)]
        public List<PersonnellResource> PersonnellUse { get; set; }
        public List<ArticleResource> ArticleUse { get; set; }
        public List<Resource> OtherCosts { get; set; }
        List<Resource> totalCosts;
        public List<Resource> AllResources 
        { 
            get 
            {
                // The list is built once, in the order personnel, articles and then other costs,
                // skipping null lists; later changes to those lists are not reflected until
                // AllResources is set to null, which makes the next read rebuild it.
                if (totalCosts == null)
                {
                    totalCosts = new List<Resource>();
                    if (PersonnellUse != null)
                    {
                        foreach (Resource resource in PersonnellUse)
                        {
                            totalCosts.Add(resource);
                        }
                    }
                    if (ArticleUse != null)
                    {
                        foreach (Resource resource in ArticleUse)
                        {
                            totalCosts.Add(resource);
                        }
                    }
                    if (OtherCosts != null)
                    {
                        foreach (Resource resource in OtherCosts)
                        {
                            totalCosts.Add(resource);
                        }
                    }
                }
                return totalCosts;
            }
            set 
            {
                totalCosts = value;
            }
        }



        public List<DocImage.ObjectImage> RelatedImages { get; set; }
        public List<DocImage.ObjectDocument> RelatedDocuments { get; set; }

        public List<WorkOrderConditions> Conditions { get; set; }
        public List<WorkOrderTasks> Tasks { get; set; }

        public bool FromTemplate
        {
            // Status "B" or "F" marks a template order; this flag picks the template sources for
            // WorkDescription and HESText.
            get { return this.Status == "B" || this.Status == "F"; }
        }

        public bool IsOrdered
        {
            get
            {
                return this.Status == "C";
            }
        }

        public bool IsExecuted
        {
            get
            {
                // "U", "D" and "I" count as executed, and an executed order gets no next-event
                // text.
                return this.Status == "U" || this.Status == "D" || this.Status == "I";
            }
        }

        public string NextEventText
        {
            get
            {
                // An assigned value always wins; assigning null brings back the status-derived
                // text.
                if (this.nextEventText != null)
                    return this.nextEventText;

                // The checks run in order: Status "C" gives the "TBMPlan" message, null or an
                // unlisted status gives "TBMExecute", and "U" gives "".
                if (FromTemplate || this.IsOrdered)
                    return cJTApplicationText.GetUserMessage("TBMPlan");
                else if (!this.IsExecuted)
                    return cJTApplicationText.GetUserMessage("TBMExecute");
                else
                    return "";
            }
            set
            {
                this.nextEventText = value;
            }
        }

        public string StandardDescription
        {
            get
            {
                // Cached after the first load, so later changes to ID do not reload it.
                if (_StandardDescription == null)
                    _StandardDescription = WorkOrderHandler.GetWorkOrderStandardText(ID.ToString());
                return _StandardDescription;
            }
            set
            {
                _StandardDescription = value;
            }
        }
        public string WorkDescription
        {
            get
            {
                if (_WorkDescription == null)
                {
                    // With a null Status nothing loads and the field stays null, so a read after
                    // Status is set still loads; once text is loaded, later Status changes do not
                    // switch its source.
                    if (Status != null)
                    {

                        if (FromTemplate)
                            _WorkDescription = WorkOrderHandler.GetWorkOrderTemplateText(ID.ToString());
                        else
                            _WorkDescription = WorkOrderHandler.GetWorkOrderText(ID.ToString());
                    }
                }
                return _WorkDescription;
            }
            set
            {
                _WorkDescription = value;
            }
        }
        public string PreviousWorkDescription
        {
            get
            {
                if (_PreviousWorkDescription == null)
                    _PreviousWorkDescription = WorkOrderHandler.GetPreviousWorkOrderText(ID.ToString());
                return _PreviousWorkDescription;
            }
            set
            {
                _PreviousWorkDescription = value;
            }
        }
        public string HESText
        {
            get
            {
                if (_HESText == null)
                {
                    // Unlike WorkDescription, there is no Status check here, so a null Status
                    // counts as not template and loads through GetHESText.
                    if (FromTemplate)
                        _HESText = WorkOrderHandler.GetTemplateHESText(ID.ToString());
                    else
                        _HESText = WorkOrderHandler.GetHESText(ID.ToString());
                }
                return _HESText;
            }
            set
            {
                _HESText = value;
            }
        }

        public override string ToString()
        {
            return NameAndCode;
        }

        public string Save()
        {
            // Returns "OK" whenever SaveWorkOrder returns without throwing.
            WorkOrderHandler.SaveWorkOrder(this);
            return "OK";
        }

        public virtual int CompareTo(object obj)
        {
            // A null argument compares as "", so any order with a non-empty display text sorts
            // after null.
            string compareto = "";
            if (obj != null)
            {
                WorkOrder wo = obj as WorkOrder;
                compareto = wo.ToString();
            }
            string tis = ToString();

            return tis.CompareTo(compareto);
        }
    }
}
