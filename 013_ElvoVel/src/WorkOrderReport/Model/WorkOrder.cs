/*
 * Holds one work order's data for a report and turns stored raw values into display text. Most
 * string properties keep the raw value in a private field and pass it to
 * WorkOrderReportDatabaseHandler on every read. That handler is created by the constructor that
 * takes a DatabaseHandler or by setting DatabaseHandler, so one of these must happen before the
 * computed getters are read. Several long texts are fetched by ID on their first read and cached
 * in their backing fields; assigning them first skips the query. Status decides FromTemplate,
 * IsOrdered and IsExecuted, which in turn pick the source table for description texts and the
 * default NextEventText.
 */
using System;
using System.Collections.Generic;
using CommonLibraries.DatabaseManager;
using System.ComponentModel.DataAnnotations;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrder : IComparable
    {
        private string _CreatedBy;
        private string _ChangedBy;
        private string _Condition;
        private string _Requirements;
        private string _Priority;
        private string _Cause;
        private string _ExecutingDepartment;
        private string _ResponsibleDepartment;
        private string _Project;
        private string _WorkGroup;
        private string _Supplier;
        private string _StandardDescription;
        private string _WorkDescription;
        private string _LastExecutedBy;
        private DateTime? _LastExecutedDate;
        private string _PreviousWorkDescription;
        private string _PreviousSigningText;
        private string _SignedBy;
        private string _FollowUp;
        private string _HESText;
        private DateTime? _JSAApprovedDate;
        private DateTime? _JSAChangedDate;
        private List<Model.Resource> _totalCosts;
        private string _SignatureText;

        /// <summary>
        /// The setter also rebuilds WorkOrderReportDatabaseHandler around the new value, so after
        /// each assignment the lookup handler wraps the same DatabaseHandler; assigning
        /// WorkOrderReportDatabaseHandler directly later breaks that pairing.
        /// </summary>
        private DatabaseHandler _DatabaseHandler;
        public DatabaseHandler DatabaseHandler
        {
            get
            {
                return _DatabaseHandler;
            }
            set
            {
                _DatabaseHandler = value;
                WorkOrderReportDatabaseHandler = new Database.WorkOrderReportDatabaseHandler(value);
            }
        }

        public Database.WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }

        /// <summary>
        /// Creates the lookup handler at once; the parameterless constructor leaves both handlers
        /// null, so DatabaseHandler must be set before any getter that queries is read.
        /// </summary>
        public WorkOrder(CommonLibraries.DatabaseManager.DatabaseHandler databaseHandler)
        {
            _DatabaseHandler = databaseHandler;
            WorkOrderReportDatabaseHandler = new Database.WorkOrderReportDatabaseHandler(databaseHandler);
        }

        public WorkOrder()
        {
        }

        public int ID { get; set; }
        public int ParentID { get; set; }
        public int EquipmentID { get; set; }
        /// <summary>
        /// An EquipmentID of 0 counts as no equipment and returns an empty string without querying.
        /// </summary>
        public string EquipmentName
        {
            get
            {
                if (EquipmentID != 0)
                {
                    return WorkOrderReportDatabaseHandler.GetEquipmentName(EquipmentID.ToString());
                }
                return "";
            }
        }
        public int TemplateID { get; set; }
        public int InstanceID { get; set; }
        [Display(Order = 0, Name = "Object")]
        public string ObjectName { get; set; }
        public string Category { get; set; }
        public string JobCode { get; set; }
        public int JobNumber { get; set; }
        public string Name { get; set; }

        public string NameAndCodeAndNumber
        {
            // Example: JobCode "AB", Name "Pump" and JobNumber 12 give "AB - Pump - 12"; a null
            // code or name becomes empty text between the separators.
            get { return JobCode + " - " + Name + " - " + JobNumber; }
        }
        public string Status { get; set; }
        public string StatusText
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetStatusText(Status);
            }
        }
        public string SystemStatus { get; set; }
        public string SystemStatusText
        {
            get
            {
                // System status codes use the same lookup as Status but with the prefix "SYS", so
                // SystemStatus "3" is looked up as "SYS3" and cannot collide with an ordinary
                // status code "3".
                return WorkOrderReportDatabaseHandler.GetStatusText("SYS" + SystemStatus);
            }
        }
        public string WorkOrderType
        {
            get
            {
                // When ID equals TemplateID the order is its own template and the spec control
                // type routine is used; otherwise the order control type routine is used. Both
                // receive the raw DatabaseHandler, not the report handler.
                if (ID == TemplateID)
                    return NordeNia.cFunctions.WorkOrderSpecControlType(DatabaseHandler, ID.ToString());
                else
                    return NordeNia.cFunctions.WorkOrderControlType(DatabaseHandler, ID.ToString());
            }
        }
        public string AlternativeJobCode { get; set; }
        /// <summary>
        /// The setter stores the raw value and the getter returns GetUserName's result for it, so
        /// reading back does not give what was assigned.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetUserName(_CreatedBy);
            }
            set
            {
                _CreatedBy = value;
            }
        }
        public DateTime? CreatedDate { get; set; }
        public string ChangedBy
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetUserName(_ChangedBy);
            }
            set
            {
                _ChangedBy = value;
            }
        }
        public DateTime? ChangedDate { get; set; }
        public DateTime? EstimatedStartDate { get; set; }
        public DateTime? EstimatedFinishDate { get; set; }
        public DateTime? PlannedStartDate { get; set; }
        public DateTime? PlannedFinishDate { get; set; }
        public int Duration { get; set; }
        /// <summary>
        /// Like CreatedBy, this property and the Requirements, Priority, Cause, department,
        /// Project, WorkGroup and Supplier properties resolve their stored value through the
        /// handler on each read, with no caching.
        /// </summary>
        public string Condition
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetCondition(_Condition);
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
                return WorkOrderReportDatabaseHandler.GetRequirement(_Requirements);
            }
            set
            {
                _Requirements = value;
            }
        }
        public string Priority
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetPriority(_Priority);
            }
            set
            {
                _Priority = value;
            }
        }
        public string Cause
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetCause(_Cause);
            }
            set
            {
                _Cause = value;
            }
        }
        public string ResponsiblePerson { get; set; }
        public string ResponsibleDepartment
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetDepartment(_ResponsibleDepartment);
            }
            set
            {
                _ResponsibleDepartment = value;
            }
        }
        public string ExecutingPerson { get; set; }
        public string ExecutingDepartment
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetDepartment(_ExecutingDepartment);
            }
            set
            {
                _ExecutingDepartment = value;
            }
        }
        public string PersonResponsibleForExecution { get; set; }
        public string SafetyResponsible { get; set; }
        public decimal? DownTimeValue { get; set; }
        public string DownTimeUnit { get; set; }
        /// <summary>
        /// Formats with "0.##", so 2.5 gives "2.5" and 3.00 gives "3", followed by a space and the
        /// TimeUnit result for DownTimeUnit. A null value returns "" without looking up the unit.
        /// The decimal separator follows the current culture.
        /// </summary>
        public string DownTime
        {
            get
            {
                if (DownTimeValue != null)
                {
                    return DownTimeValue.Value.ToString("0.##") + " " + WorkOrderReportDatabaseHandler.TimeUnit(DownTimeUnit);
                }
                return "";
            }

        }
        public decimal? RepairTimeValue { get; set; }
        public string RepairTimeUnit { get; set; }
        /// <summary>
        /// Uses the same format and null rule as DownTime, with the repair time value and unit.
        /// </summary>
        public string RepairTime
        {
            get
            {
                if (RepairTimeValue != null)
                {
                    return RepairTimeValue.Value.ToString("0.##") + " " + WorkOrderReportDatabaseHandler.TimeUnit(RepairTimeUnit);
                }
                return "";
            }
        }
        public string Project
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetProject(_Project);
            }
            set
            {
                _Project = value;
            }
        }
        public string WorkGroup
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetWorkGroup(_WorkGroup);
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
                return WorkOrderReportDatabaseHandler.GetSupplier(_Supplier);
            }
            set
            {
                _Supplier = value;
            }
        }
        public DateTime? StartedDate { get; set; }
        public DateTime? ExecutedDate { get; set; }
        public string ExecutedBy { get; set; }
        public DateTime? DateOfFinishedStatus { get; set; }
        public string SignedBy
        {
            get
            {
                return WorkOrderReportDatabaseHandler.GetUserName(_SignedBy);
            }
            set
            {
                _SignedBy = value;
            }
        }
        public string SigningText { get; set; }
        /// <summary>
        /// A null backing field means the text is not loaded yet. The first read fetches it by ID
        /// and caches it. If the fetch returns null, each later read queries again, and assigning
        /// null forces a reload.
        /// </summary>
        public string PreviousSigningText
        {
            get
            {
                if (_PreviousSigningText == null)
                    _PreviousSigningText = WorkOrderReportDatabaseHandler.GetPreviousSigningText(ID.ToString());
                return _PreviousSigningText;
            }
            set
            {
                _PreviousSigningText = value;
            }
        }
        public string LastExecutedBy
        {
            get
            {
                if (_LastExecutedBy == null)
                    _LastExecutedBy = WorkOrderReportDatabaseHandler.GetLastExecutedBy(ID.ToString());
                return _LastExecutedBy;
            }
            set
            {
                _LastExecutedBy = value;
            }
        }
        public DateTime? LastExecutedDate
        {
            get
            {
                // A date with no value triggers the query, so a date set to null is fetched again
                // on the next read.
                if (!_LastExecutedDate.HasValue)
                    _LastExecutedDate = WorkOrderReportDatabaseHandler.GetLastExecutedDate(ID.ToString());
                return _LastExecutedDate;
            }
            set
            {
                _LastExecutedDate = value;
            }
        }

        public string FollowUp
        {
            get
            {
                // Only an exact stored "J" counts as yes; every other value, including null, reads
                // as no. A language suffix of "en" selects "Yes"/"No", and any other suffix
                // selects "Ja"/"Nei".
                if (_FollowUp == "J")
                    if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                        return "Yes";
                    else
                        return "Ja";
                else
                    if (WorkOrderReportDatabaseHandler.GetLangSuffix() == "en")
                        return "No";
                    else
                        return "Nei";
            }
            set { _FollowUp = value; }
        }
        public string CustomisedProperty1 { get; set; }
        public string CustomisedProperty2 { get; set; }
        public string CustomisedProperty3 { get; set; }
        public bool PerformJSA { get; set; }
        public int JSAId { get; set; }
        public DateTime? JSAChangedDate
        {
            get
            {
                // new DateTime(1, 1, 1) equals DateTime.MinValue, the default of an unset
                // DateTime. It is returned as null, like a missing date, so the report shows no
                // date.
                if (_JSAChangedDate != null && _JSAChangedDate != new DateTime(1, 1, 1))
                    return _JSAChangedDate;
                else
                    return null;
            }
            set { _JSAChangedDate = value; }
        }
        public string JSAChangedBy { get; set; }
        public bool JSAApproved { get; set; }
        public string JSAApprovedText
        {
            get
            {
                return WorkOrderReportDatabaseHandler.BoolToYesNo(JSAApproved);
            }
        }
        public DateTime? JSAApprovedDate
        {
            get
            {
                if (_JSAApprovedDate != null && _JSAApprovedDate != new DateTime(1, 1, 1))
                    return _JSAApprovedDate;
                else
                    return null;
            }
            set { _JSAApprovedDate = value; }
        }
        public string JSAApprovedBy { get; set; }
        public string JSAApprovedId { get; set; }
        public string JSAComments { get; set; }
        public string JSAPartipicents { get; set; }
        public string OrderText { get; set; }
        public List<WorkOrderJSAItem> JSAItems { get; set; }
        public string ReminderText { get; set; }
        /// <summary>
        /// Loaded on first read from column JOBSPES_T of T24JOBB_HISTORIKK, keyed by ID, then
        /// cached.
        /// </summary>
        public string StandardDescription
        {
            get
            {
                if (_StandardDescription == null)
                    _StandardDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T24JOBB_HISTORIKK", "JOBSPES_T");
                return _StandardDescription;
            }
            set { _StandardDescription = value; }
        }

        /// <summary>
        /// The label depends on IsPeriodic. Periodic orders label this text with the
        /// "WorkOrderWorkDescription" key, and other orders with "WorkOrderStandardDescription";
        /// each key is passed together with a default text. The localized texts are fetched again
        /// on every read.
        /// </summary>
        public string StandardDescriptionHeader
        {
            get
            {
                List<BaseReport.Model.LocalizedText> lt = WorkOrderReportDatabaseHandler.GetLocalizedTexts("WorkOrderReport");
                if (WorkOrderReportDatabaseHandler.IsPeriodic(this.ID.ToString()))
                    return BaseReport.ReportUtil.GetLocalizedText(lt, "WorkOrderWorkDescription", "Arbeidsbeskrivelse");
                else
                    return BaseReport.ReportUtil.GetLocalizedText(lt, "WorkOrderStandardDescription", "Bestillingsbeskrivelse");
            }
        }

        /// <summary>
        /// The query runs only when Status is set. With a null Status, null is returned and nothing
        /// is cached, so a read after Status is assigned can still load the text. Orders whose
        /// status marks them as templates (B or F) read TEKST from T29JOBB_SPESIFIKASJON, and all
        /// others read it from T24JOBB_HISTORIKK.
        /// </summary>
        public string WorkDescription
        {
            get
            {
                if (_WorkDescription == null)
                {
                    if (Status != null)
                    {
                        if (FromTemplate)
                            _WorkDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T29JOBB_SPESIFIKASJON", "TEKST");
                        else
                            _WorkDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T24JOBB_HISTORIKK", "TEKST");
                    }
                }
                return _WorkDescription;
            }
            set
            {
                _WorkDescription = value;
            }
        }

        /// <summary>
        /// Mirrors StandardDescriptionHeader. For periodic orders the work description key already
        /// labels the standard description, so this section uses the extra text key instead.
        /// </summary>
        public string WorkDescriptionHeader
        {
            get
            {
                List<BaseReport.Model.LocalizedText> lt = WorkOrderReportDatabaseHandler.GetLocalizedTexts("WorkOrderReport");
                if (WorkOrderReportDatabaseHandler.IsPeriodic(this.ID.ToString()))
                    return BaseReport.ReportUtil.GetLocalizedText(lt, "WorkOrderExtraDescription", "Tilleggstekst");
                else
                    return BaseReport.ReportUtil.GetLocalizedText(lt, "WorkOrderWorkDescription", "Arbeidsbeskrivelse");
            }
        }

        public string PreviousWorkDescription
        {
            get
            {
                if (_PreviousWorkDescription == null)
                    _PreviousWorkDescription = WorkOrderReportDatabaseHandler.GetPreviousWorkOrderText(ID.ToString());
                return _PreviousWorkDescription;
            }
            set
            {
                _PreviousWorkDescription = value;
            }
        }

        /// <summary>
        /// Chooses the table the same way as WorkDescription but has no Status check, so an order
        /// with a null Status reads HMS_TEKST from the history table.
        /// </summary>
        public string HESText
        {
            get
            {
                if (_HESText == null)
                {
                    if (FromTemplate)
                        _HESText = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T29JOBB_SPESIFIKASJON", "HMS_TEKST");
                    else
                        _HESText = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T24JOBB_HISTORIKK", "HMS_TEKST");
                }
                return _HESText;
            }
            set { _HESText = value; }
        }
        public List<WorkOrderPerson> Persons { get; set; }
        public List<WorkOrderResources> Resources { get; set; }
        /// <summary>
        /// Builds a flat list, once, from the Resources entry whose ID equals this order's ID:
        /// personnel first, then articles, then other costs, skipping any of the three that is
        /// null. The list is cached in _totalCosts, so later changes to Resources are not reflected
        /// until AllResources is set to null to force a rebuild. Resources must be non-null and
        /// must contain an entry with this ID before the first read.
        /// </summary>
        public List<Model.Resource> AllResources
        {
            get
            {
                if (_totalCosts == null)
                {
                    _totalCosts = new List<Model.Resource>();
                    if (Resources.Find(x => x.ID == ID).Personnell != null)
                        foreach (Resource item in Resources.Find(x => x.ID == ID).Personnell)
                        {
                            _totalCosts.Add(item);
                        }
                    if (Resources.Find(x => x.ID == ID).Articles != null)
                        foreach (Resource item in Resources.Find(x => x.ID == ID).Articles)
                        {
                            _totalCosts.Add(item);
                        }
                    if (Resources.Find(x => x.ID == ID).OtherCosts != null)
                        foreach (Resource item in Resources.Find(x => x.ID == ID).OtherCosts)
                        {
                            _totalCosts.Add(item);
                        }
                }
                return _totalCosts;
            }
            set
            {
                _totalCosts = value;
            }
        }
        public List<WorkOrderConditions> Conditions { get; set; }
        public List<WorkOrder> RelatedWorkOrders { get; set; }
        public List<WorkOrderTasks> Tasks { get; set; }
        public List<BaseReport.DocImage.ObjectImage> RelatedImages { get; set; }
        public List<BaseReport.DocImage.ObjectDocument> RelatedDocuments { get; set; }
        /// <summary>
        /// The footnote is loaded from JT_KUNDE.WOFOOTNOTE only while UseDynamicFootnote is true;
        /// otherwise the getter returns whatever was assigned, or null. The flag is checked on
        /// every read, but once loaded the text stays cached.
        /// </summary>
        public string SignatureText
        {
            get
            {
                if (WorkOrderReportDatabaseHandler.UseDynamicFootnote())
                {

                    if (_SignatureText == null)
                    {
                        _SignatureText = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { this.ID.ToString() }, "JT_KUNDE", "WOFOOTNOTE");
                    }
                }
                return _SignatureText;
            }
            set
            {
                _SignatureText = value;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Compares the ToString results of both objects with culture-sensitive string comparison,
        /// and a null argument counts as an empty string. This class does not override ToString, so
        /// object.ToString yields the type name and two plain WorkOrder instances compare equal; a
        /// subclass override decides the real order.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            string otherString = "";
            if (obj != null)
            {
                WorkOrder otherWorkOrder = obj as WorkOrder;
                otherString = otherWorkOrder.ToString();
            }
            string thisString = ToString();
            return thisString.CompareTo(otherString);
        }

        #endregion

        #region Application Specific Properties

        public bool ExistsInDatabase { get; set; }

        /// <summary>
        /// Status B or F marks an order whose texts come from the template specification table.
        /// WorkDescription and HESText use this to choose their table.
        /// </summary>
        public bool FromTemplate
        {
            get
            {
                return Status == "B" || Status == "F";
            }
        }

        public bool IsOrdered
        {
            get
            {
                return Status == "C";
            }
        }

        public bool IsExecuted
        {
            get
            {
                return Status == "U" || Status == "D" || Status == "I";
            }
        }


        string nextEventText;
        /// <summary>
        /// An assigned value always wins. Otherwise, template or ordered orders get the "TBMPlan"
        /// message, other orders that are not executed get "TBMExecute", and executed orders get an
        /// empty string.
        /// </summary>
        public string NextEventText
        {
            get {
                if (nextEventText != null)
                    return nextEventText;
                else
                {
                    if (FromTemplate || IsOrdered)
                        return NordeNia.cJTApplicationText.GetUserMessage("TBMPlan");
                    else
                        if (!IsExecuted)
                            return NordeNia.cJTApplicationText.GetUserMessage("TBMExecute");
                        else
                            return "";
                }
            }
            set { nextEventText = value; }
        }

        #endregion

    }
}
