/*
 * Holds one RCM analysis record as a plain data object with settable auto-properties: identifying
 * text, failure and risk descriptions, audit names and dates, and seven lists of related child
 * records. It has no logic of its own; callers fill it, and the report controller collects
 * instances into its report data source.
 */
using System;
using System.Collections.Generic;

namespace JTReports
{
    public class RcmAnalysis
    {
        public int AnalysisId
        {
            get;
            set;
        }
        public string Revision
        {
            get;
            set;
        }
        public string FunctionalLocation
        {
            get;
            set;
        }
        public string Comment
        {
            get;
            set;
        }
        public string ComponentManufacturer
        {
            get;
            set;
        }
        public string ComponentType
        {
            get;
            set;
        }
        public string ComponentSerialNo
        {
            get;
            set;
        }
        public string ComponentLifeTime
        {
            get;
            set;
        }
        public string MaintenanceActionFromDecisionTree
        {
            get;
            set;
        }
        public string Function
        {
            get;
            set;
        }
        public string FunctionFailure
        {
            get;
            set;
        }
        public string FailureMode
        {
            get;
            set;
        }
        public string FailureCause
        {
            get;
            set;
        }
        public string HiddenFunctionalFailure
        {
            get;
            set;
        }
        public string FailureDetection
        {
            get;
            set;
        }
        /// <summary>
        /// These values are stored as text rather than numbers, so whatever format the caller
        /// supplies is kept as is and no numeric checks apply.
        /// </summary>
        public string Mtbf
        {
            get;
            set;
        }
        public string Mdt
        {
            get;
            set;
        }
        public string DownTimeAppliesTo
        {
            get;
            set;
        }
        public string UpTime
        {
            get;
            set;
        }
        public string LifeCycle
        {
            get;
            set;
        }
        public string FailureConsequency
        {
            get;
            set;
        }
        /// <summary>
        /// This is nullable, so an analysis with no risk value stays null rather than reading as
        /// zero; the two threshold values below follow the same rule.
        /// </summary>
        public int? HighestRisk
        {
            get;
            set;
        }
        public string HighestRiskDescription
        {
            get;
            set;
        }
        public int? AcceptableRiskThresholdValue { get; set; }
        public int? UnacceptableRiskThresholdValue { get; set; }

        public string ExecutedBy { get; set; }
        /// <summary>
        /// These dates are not nullable, so if they are never set they hold DateTime.MinValue
        /// rather than an empty value.
        /// </summary>
        public DateTime ExecutedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// None of the list properties is initialized here, so each starts as null until a caller
        /// assigns it; code reading these lists must handle null as well as empty.
        /// </summary>
        public List<RcmAnalysisRisk> RcmAnalysisRiskList
        {
            get;
            set;
        }
        public List<RcmAnalysisMaintenanceAction> RcmAnalysisMaintenanceActionList
        {
            get;
            set;
        }
        public List<RcmAnalysisWos> RcmAnalysisWosList
        {
            get;
            set;
        }
        public List<RcmAnalysisWo> RcmAnalysisWoList
        {
            get;
            set;
        }
        public List<RcmAnalysisHistory> RcmAnalysisHistoryList
        {
            get;
            set;
        }
        public List<RcmAnalysisComment> RcmAnalysisCommentList { get; set; }
        public List<RcmAnalysisEquipmentComment> RcmAnalysisEquipmentCommentList { get; set; }
    }
}
