/*
 * Maps the budget-specific detail columns of a message and inherits the shared message fields from
 * MessageBase. Scalar columns hold codes and amounts. Navigation properties let Entity Framework
 * resolve those codes to department, person and time-unit rows through the named foreign-key
 * properties. The department and both person navigations are excluded from JSON and data-contract
 * serialization, so serialized messages carry only the codes. The collections of estimates,
 * allocations and checklist items are not excluded and are serialized whenever they are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.BUDGET_MESSAGE_DETAIL")]
    public class BudgetMessage : MessageBase
    {
        /// <summary>
        /// Type tag for budget messages; as a const it is static and is never a column.
        /// </summary>
        [NotMapped]
        public const string MessageType = "BUD";

        [Column("TO_DEPARTMENT")][StringLength(10)] public string ToDepartment { get; set; }
        /// <summary>
        /// Hidden from both serializers, so only ToDepartment travels; virtual lets EF6 load it
        /// lazily.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("ToDepartment")]
        public virtual DepartmentCode GoesToDepartment { get; set; }

        [Column("CAUSE_CODE")][StringLength(10)] public string CauseCode { get; set; }
        [Column("PRIORITY_CODE")][StringLength(2)] public string PriorityCode { get; set; }
        [Column("PRIORITY_CATEGORY")][StringLength(10)] public string PriorityCategory { get; set; }
        [Column("OBJECT_DESCRIPTION")][StringLength(500)] public string ObjectDescription { get; set; }
        [Column("OBJECT_CODE")][StringLength(4)] public string ObjectCode { get; set; }
        [Column("OBJECT_MISSING")][StringLength(500)] public string ObjectMissing { get; set; }
        [Column("EXTERNAL_SERVICE_DESCRIPTION")][StringLength(2000)] public string ExternalServiceDescription { get; set; }
        [Column("MATERIAL_DESCRIPTION")][StringLength(2000)] public string MaterialDescription { get; set; }
        /// <summary>
        /// Non-nullable, so a message without a stated cost stores 0.
        /// </summary>
        [Column("ESTIMATED_COST")] public decimal EstimatedCost { get; set; }
        /// <summary>
        /// Month and year parts are separate nullable integers, and this class does not check their
        /// ranges.
        /// </summary>
        [Column("OPTIMAL_START_MONTH")] public int? OptimalStartMonth { get; set; }
        [Column("OPTIMAL_COMPLETION_MONTH")] public int? OptimalCompletionMonth { get; set; }
        [Column("OPTIMAL_COMPLETION_YEAR")] public int? OptimalCompletionYear { get; set; }
        [Column("EVALUATION_RESPONSIBLE")][StringLength(30)] public string EvaluationResponsibleCode { get; set; }
        [Column("EVALUATION_RESPONSIBLE_FIRM")][StringLength(30)] public string EvaluationResponsibleCompanyCode { get; set; }
        /// <summary>
        /// Two-part key: the person is found by company code and person code together, so both
        /// columns must be set for the link to resolve.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("EvaluationResponsibleCompanyCode, EvaluationResponsibleCode")]
        public virtual Person EvaluationResponsible { get; set; }

        [Column("CASEHANDLER")][StringLength(30)] public string CaseHandlerCode { get; set; }
        [Column("CASEHANDLER_FIRM")][StringLength(30)] public string CaseHandlerCompanyCode { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("CaseHandlerCompanyCode, CaseHandlerCode")]
        public virtual Person CaseHandler { get; set; }

        [Column("REVISION")] public bool ReportToRevision { get; set; }
        [Column("EXPECTED_DOWNTIME")] public double? ExpectedDowntime { get; set; }
        [Column("DOWNTIME_UNIT")] [StringLength(10)]public string DowntimeUnitCode { get; set; }
        [Column("BUDGET_PRIORITY_CODE")][StringLength(2)] public string BudgetPriorityCode { get; set; }
        [Column("BUDGET_PRIORITY_CATEGORY")][StringLength(10)] public string BudgetPriorityCategory { get; set; }
        [Column("INTERNAL_PRIORITY_CODE")][StringLength(2)] public string InternalPriorityCode { get; set; }
        [Column("INTERNAL_PRIORITY_CATEGORY")][StringLength(10)] public string InternalPriorityCategory { get; set; }
        [Column("MESSAGECATEGORY_CODE")][StringLength(10)] public string MessageCategoryCode { get; set; }
        [Column("ACTIVITY_CODE")][StringLength(10)] public string ActivityCode { get; set; }
        [Column("COORDINATION")] public bool NeedsCoordination { get; set; }
        [Column("DOWNTIME_NEEDED")] public bool NeedsDownTime { get; set; }
        [Column("CIRCUMSTANCE_CODE")][StringLength(10)] public string CircumstanceCode { get; set; }
        [Column("MATURITY_CODE")][StringLength(10)] public string MaturityCode { get; set; }
        [Column("SHA_COORDINATOR_NEEDED")] public bool SHACoordinatorNeeded { get; set; }
        /// <summary>
        /// Raw bytes of the rich-text description, stored as a binary column.
        /// </summary>
        [Column("RTF_DESCRIPTION")] public byte[] RichTextDescription { get; set; }
        [Column("EVALUATION_REQUESTTEXT")][StringLength(4000)]
        public string EvaluationRequestText { get; set; }
        [Column("EVALUATION_DUEDATE")] public DateTime? EvalutationDueDate { get; set; }
        [Column("WORKORDERID")][StringLength(30)] public string WorkOrderId { get; set; }
        [Column("ACCOUNT_HOURS")] public int? AccountForHours { get; set; }
        [Column("ACCOUNT_MATERIALS")] public int? AccountForMaterials { get; set; }
        [Column("PROJECT_NUMBER")] public int? ProjectNumber { get; set; }

        /// <summary>
        /// New instances start with a factor of 1; a value read from the database replaces it, and
        /// null remains possible.
        /// </summary>
        [Column("RISK_FACTOR")] public double? RiskFactor { get; set; } = 1;

        /// <summary>
        /// Virtual collections can be lazy-loaded by EF6; otherwise they stay null unless loaded or
        /// set.
        /// </summary>
        public virtual ICollection<ResourceEstimate> ResourceEstimates { get; set; }
        public virtual ICollection<ResourceAllocation> ResourceAllocations { get; set; }
        public virtual ICollection<DepartmentResourceEstimate> DepartmentResourceEstimates { get; set; }

        public virtual ICollection<EvalutationCheckListItem> EvalutationCheckListItems { get; set; }

        /// <summary>
        /// Unlike the other navigations, this one is not hidden from serializers, so a loaded time
        /// unit is serialized with the message.
        /// </summary>
        [ForeignKey("DowntimeUnitCode")]
        public virtual TimeUnit TimeUnit { get; set; }
    }
}
