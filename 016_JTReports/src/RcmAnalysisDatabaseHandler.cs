/*
 * Builds a fully populated RcmAnalysis for reporting from one analysis id. GetRcmAnalysis
 * normalises the id and loads the main analysis row first. Only if that row exists does it run
 * seven further queries, which fill the risk, maintenance action, work order specification, work
 * order, history, comment and equipment comment lists. Each list loader runs its SQL through
 * ActiveDatabase.DatabaseHandler and maps every returned row with a matching FromDataRow helper.
 * Lookup descriptions come from columns named beskrivelse_ plus cStartData.LangSuffix. Code and
 * description pairs and value and unit pairs are merged into single display strings the same way
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using CommonLibraries.DatabaseManager;
using NordeNia;
using WELDEBEX;

namespace JTReports
{
    /// <summary>
    /// Every member is static, so the class keeps no state of its own between calls. Each query is
    /// built with string.Format and passed to ActiveDatabase.DatabaseHandler.GetDataTable.
    /// </summary>
    public class RcmAnalysisDatabaseHandler : ReportDatabaseHandler
    {
        /// <summary>
        /// Returns null when the id text is not an integer or when no analysis row matches.
        /// Otherwise it returns the analysis with all seven lists assigned, each possibly empty. An
        /// unknown id therefore costs only the one header query.
        /// </summary>
        public static RcmAnalysis GetRcmAnalysis(string analysisId)
        {
            long parsedAnalysisId;
            // NumberStyles.Integer accepts surrounding whitespace and a leading sign, so " 42 "
            // and "+042" both parse to 42. Text such as "4.2", an empty string or null makes the
            // method return null before any query runs.
            if (!long.TryParse(analysisId, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedAnalysisId))
            {
                return null;
            }
            // The id is rewritten from the parsed number with the invariant culture, so every
            // query below receives plain digits, with a minus sign if negative. For example,
            // "+042" becomes "42".
            analysisId = parsedAnalysisId.ToString(CultureInfo.InvariantCulture);

            RcmAnalysis rcmAnalysis = GetRcmAnalysisMain(analysisId);
            // The lists depend on the header existing and are skipped entirely when it is null, so
            // the caller gets either null or a complete object.
            if (rcmAnalysis != null)
            {
                rcmAnalysis.RcmAnalysisRiskList = GetRcmAnalysisRiskList(analysisId);
                rcmAnalysis.RcmAnalysisMaintenanceActionList = GetRcmAnalysisMaintenanceActionList(analysisId);
                rcmAnalysis.RcmAnalysisWosList = GetRcmAnalysisWosList(analysisId);
                rcmAnalysis.RcmAnalysisWoList = GetRcmAnalysisWoList(analysisId);
                rcmAnalysis.RcmAnalysisHistoryList = GetRcmAnalysisHistoryList(analysisId);
                rcmAnalysis.RcmAnalysisCommentList = GetRcmAnalysisCommentList(analysisId);
                rcmAnalysis.RcmAnalysisEquipmentCommentList = GetRcmAnalysisEquipmentCommentList(analysisId);
            }

            return rcmAnalysis;
        }

        /// <summary>
        /// Reads the analysis header. If the query returns several rows only the first is mapped,
        /// and if it returns none the result is null.
        /// </summary>
        private static RcmAnalysis GetRcmAnalysisMain(string analysisId)
        {
            RcmAnalysis rcmAnalysis = null;
            // {0} is the language suffix that selects which beskrivelse_ column each lookup reads,
            // and {1} is the normalised id. Each scalar subquery must match at most one row, or
            // the database rejects the query. The left outer join keeps the analysis row when it
            // has no risk matrix category, leaving both thresholds null. trunc drops fractions, so
            // an mtbf of 12.7 is read as 12. highest_risk is the largest numeric risk among the
            // analysis's risk rows, or null when there are none.
            string sqlCommand = string.Format(@"select analyse_id as analysis_id, revisjon as revision, objid as equipment_id, parent_objectid as analysis_object_id, kommentar as comment_text, (select fabrikat from t243individ where funksjon_objectid = ra.objid) as component_manufacturer, (select type_bet from t243individ where funksjon_objectid = ra.objid) as component_type, (select serienr from t243individ where funksjon_objectid = ra.objid) as component_serial_no, (select trunc(levetid) from t243individ where funksjon_objectid = ra.objid) as component_life_time, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'B' and kode = ra.anb_vedltype) as maint_action_from_dec_tree, funksjon as function_code, (select beskrivelse_{0} from t169funksjoner where kode = ra.funksjon) as function_description, funkfeil as function_failure_code, (select beskrivelse_{0} from t170funksjonsfeil where kode = ra.funkfeil) as function_failure_description, feilmode as failure_mode_code, (select beskrivelse_{0} from t116feilmode where kode = ra.feilmode) as failure_mode_description, feilaarsak as failure_cause_code, (select beskrivelse_{0} from t117feilaarsak where kode = ra.feilaarsak) as failure_cause_description, skjult as hidden_functional_failure, deteksjon as failure_detection_code, (select beskrivelse_{0} from t118feildeteksjon where kode = ra.deteksjon) as failure_detection_description, trunc(mtbf) as mtbf_value, mtbf_enh as mtbf_unit, trunc(mdt) as mdt_value, mdt_enh as mdt_unit, gjelder_for as down_time_applies_to, trunc(driftstid) as up_time, levetid as life_cycle_code, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'L' and kode = ra.levetid) as life_cycle_description, feileffekt1 as failure_consequency, (select max(to_number(risiko)) from t166rcm_risiko where analyse_id = ra.analyse_id) as highest_risk, to_number(ak.aks_risiko) as acceptable_risk_thresh_value, to_number(ak.uaks_risiko) as unacceptable_risk_thresh_value, utfort_av as executed_by, utfort_dato as executed_date, endret_av as modified_by, endret_dato as modified_date from t163rcm_analyse ra left outer join t233analysekategori ak on ra.risiko_matrise_kategori = ak.kode where analyse_id = {1}",
                cStartData.LangSuffix, analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            if (dataTable.Rows.Count > 0)
            {
                rcmAnalysis = GetRcmAnalysisMainFromDataRow(dataTable.Rows[0]);
            }
            return rcmAnalysis;
        }

        /// <summary>
        /// Maps the header row onto a new RcmAnalysis. Text columns go through ToString, so a
        /// database null becomes an empty string. Numeric and date columns are checked against
        /// DBNull first and otherwise keep the property's default.
        /// </summary>
        private static RcmAnalysis GetRcmAnalysisMainFromDataRow(DataRow dataRow)
        {
            RcmAnalysis rcmAnalysis = new RcmAnalysis();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                // The value is converted through its string form, so a fractional or out-of-range
                // number throws instead of being rounded. The same conversion is used for every
                // integer column in this class.
                rcmAnalysis.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            rcmAnalysis.Revision = dataRow["revision"].ToString();
            // The functional location text is produced from both the equipment id and the parent
            // object id. The specification and work order mappers further down pass null as the
            // second argument instead.
            rcmAnalysis.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), dataRow["analysis_object_id"].ToString());
            rcmAnalysis.Comment = dataRow["comment_text"].ToString();
            rcmAnalysis.ComponentManufacturer = dataRow["component_manufacturer"].ToString();
            rcmAnalysis.ComponentType = dataRow["component_type"].ToString();
            rcmAnalysis.ComponentSerialNo = dataRow["component_serial_no"].ToString();
            rcmAnalysis.ComponentLifeTime = dataRow["component_life_time"].ToString();
            rcmAnalysis.MaintenanceActionFromDecisionTree = dataRow["maint_action_from_dec_tree"].ToString();
            // Code and description are merged as "code - description", so code F1 with description
            // Pump gives "F1 - Pump". When the lookup found no description, only the code is
            // shown, and when both are empty the result is empty. Function failure, failure mode,
            // cause, detection and life cycle below follow the same rule.
            string functionCode = dataRow["function_code"].ToString();
            string functionDescription = dataRow["function_description"].ToString();
            if (string.IsNullOrEmpty(functionDescription))
            {
                rcmAnalysis.Function = functionCode;
            }
            else
            {
                rcmAnalysis.Function = string.Format("{0} - {1}", functionCode, functionDescription);
            }
            string functionFailureCode = dataRow["function_failure_code"].ToString();
            string functionFailureDescription = dataRow["function_failure_description"].ToString();
            if (string.IsNullOrEmpty(functionFailureDescription))
            {
                rcmAnalysis.FunctionFailure = functionFailureCode;
            }
            else
            {
                rcmAnalysis.FunctionFailure = string.Format("{0} - {1}", functionFailureCode, functionFailureDescription);
            }
            string failureModeCode = dataRow["failure_mode_code"].ToString();
            string failureModeDescription = dataRow["failure_mode_description"].ToString();
            if (string.IsNullOrEmpty(failureModeDescription))
            {
                rcmAnalysis.FailureMode = failureModeCode;
            }
            else
            {
                rcmAnalysis.FailureMode = string.Format("{0} - {1}", failureModeCode, failureModeDescription);
            }
            string failureCauseCode = dataRow["failure_cause_code"].ToString();
            string failureCauseDescription = dataRow["failure_cause_description"].ToString();
            if (string.IsNullOrEmpty(failureCauseDescription))
            {
                rcmAnalysis.FailureCause = failureCauseCode;
            }
            else
            {
                rcmAnalysis.FailureCause = string.Format("{0} - {1}", failureCauseCode, failureCauseDescription);
            }
            // The stored flag is shown as a label from the YESNO resource group rather than as the
            // raw column value.
            rcmAnalysis.HiddenFunctionalFailure = ReportUtil.GetResourceLabel("YESNO", dataRow["hidden_functional_failure"].ToString());
            string failureDetectionCode = dataRow["failure_detection_code"].ToString();
            string failureDetectionDescription = dataRow["failure_detection_description"].ToString();
            if (string.IsNullOrEmpty(failureDetectionDescription))
            {
                rcmAnalysis.FailureDetection = failureDetectionCode;
            }
            else
            {
                rcmAnalysis.FailureDetection = string.Format("{0} - {1}", failureDetectionCode, failureDetectionDescription);
            }
            // The unit code is turned into a label from the COMBOTIME group. If that label is
            // empty the bare number is shown; otherwise the result is "value label", so 1000 with
            // label X gives "1000 X". A missing value with a known unit gives the label preceded
            // by a space. Mdt below follows the same rule.
            string mtbfValue = dataRow["mtbf_value"].ToString();
            string mtbfUnid = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["mtbf_unit"].ToString());
            if (string.IsNullOrEmpty(mtbfUnid))
            {
                rcmAnalysis.Mtbf = mtbfValue;
            }
            else
            {
                rcmAnalysis.Mtbf = string.Format("{0} {1}", mtbfValue, mtbfUnid);
            }
            string mdtValue = dataRow["mdt_value"].ToString();
            string mdtUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["mdt_unit"].ToString());
            if (string.IsNullOrEmpty(mdtUnit))
            {
                rcmAnalysis.Mdt = mdtValue;
            }
            else
            {
                rcmAnalysis.Mdt = string.Format("{0} {1}", mdtValue, mdtUnit);
            }
            // The applies-to code is shown as its label from the GJELDERFOR resource group.
            rcmAnalysis.DownTimeAppliesTo = ReportUtil.GetResourceLabel("GJELDERFOR", dataRow["down_time_applies_to"].ToString());
            // Up time was truncated in the query, so it is a whole number or an empty string when
            // null.
            rcmAnalysis.UpTime = dataRow["up_time"].ToString();
            string lifeCycleCode = dataRow["life_cycle_code"].ToString();
            string lifeCycleDescription = dataRow["life_cycle_description"].ToString();
            if (string.IsNullOrEmpty(lifeCycleDescription))
            {
                rcmAnalysis.LifeCycle = lifeCycleCode;
            }
            else
            {
                rcmAnalysis.LifeCycle = string.Format("{0} - {1}", lifeCycleCode, lifeCycleDescription);
            }
            rcmAnalysis.FailureConsequency = dataRow["failure_consequency"].ToString();
            // With no risk rows for the analysis, highest_risk is null and HighestRisk keeps its
            // default.
            if (dataRow["highest_risk"] != DBNull.Value)
            {
                rcmAnalysis.HighestRisk = Convert.ToInt32(dataRow["highest_risk"].ToString());
            }
            // This call must stay after AnalysisId and HighestRisk are assigned above, because it
            // reads both. It runs even when the analysis has no risk rows, in which case it
            // receives HighestRisk's default.
            rcmAnalysis.HighestRiskDescription = cAnalysis.GetAnalysisRiskParametersHavingRiskValue(rcmAnalysis.AnalysisId, rcmAnalysis.HighestRisk);
            // Both thresholds are null when the analysis has no matching category in the outer
            // join, and the properties then keep their defaults.
            if (dataRow["acceptable_risk_thresh_value"] != DBNull.Value)
            {
                rcmAnalysis.AcceptableRiskThresholdValue = Convert.ToInt32(dataRow["acceptable_risk_thresh_value"].ToString());
            }
            if (dataRow["unacceptable_risk_thresh_value"] != DBNull.Value)
            {
                rcmAnalysis.UnacceptableRiskThresholdValue = Convert.ToInt32(dataRow["unacceptable_risk_thresh_value"].ToString());
            }
            rcmAnalysis.ExecutedBy = dataRow["executed_by"].ToString();
            // Dates are converted straight from the column value, not through a string, and are
            // left at their default when null.
            if (dataRow["executed_date"] != DBNull.Value)
            {
                rcmAnalysis.ExecutedDate = Convert.ToDateTime(dataRow["executed_date"]);
            }
            rcmAnalysis.ModifiedBy = dataRow["modified_by"].ToString();
            if (dataRow["modified_date"] != DBNull.Value)
            {
                rcmAnalysis.ModifiedDate = Convert.ToDateTime(dataRow["modified_date"]);
            }

            return rcmAnalysis;
        }

        /// <summary>
        /// Loads one RcmAnalysisRisk per risk row of the analysis, sorted by risk parameter number.
        /// An analysis without risk rows yields an empty list.
        /// </summary>
        private static List<RcmAnalysisRisk> GetRcmAnalysisRiskList(string analysisId)
        {
            // The join to t163rcm_analyse is there to reach the analysis's risk matrix category.
            // The left outer join to the category keeps risk rows that have none, so every row of
            // one analysis carries the same pair of thresholds, possibly null. Parameter name and
            // description come from t178rcm_risikokonf in the language selected by {0}.
            string sqlCommand = string.Format(@"select rr.analyse_id as analysis_id, rr.risikopar as risk_parameter_no, (select ledetekst_{0} from t178rcm_risikokonf where par_nr = rr.risikopar) as risk_parameter_name, (select beskrivelse_{0} from t178rcm_risikokonf where par_nr = rr.risikopar) as risk_parameter_description, rr.konsekvens as consequency, rr.sannsynlighet as probability, to_number(rr.risiko) as risk, to_number(ak.aks_risiko) as acceptable_risk_thresh_value, to_number(ak.uaks_risiko) as unacceptable_risk_thresh_value, rr.kommentar as comment_text from t166rcm_risiko rr join t163rcm_analyse ra on rr.analyse_id = ra.analyse_id left outer join t233analysekategori ak on ra.risiko_matrise_kategori = ak.kode where rr.analyse_id = {1} order by risk_parameter_no",
                cStartData.LangSuffix, analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisRiskList = new List<RcmAnalysisRisk>();
            // Rows are mapped in query order, so the list keeps the order by risk_parameter_no.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisRisk rcmAnalysisRisk = GetRcmAnalysisRiskFromDataRow(dataRow);
                rcmAnalysisRiskList.Add(rcmAnalysisRisk);
            }
            return rcmAnalysisRiskList;
        }

        /// <summary>
        /// Integer columns are assigned only when not null. Text columns such as name, consequency
        /// and probability become empty strings when null.
        /// </summary>
        private static RcmAnalysisRisk GetRcmAnalysisRiskFromDataRow(DataRow dataRow)
        {
            RcmAnalysisRisk rcmAnalysisRisk = new RcmAnalysisRisk();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisRisk.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["risk_parameter_no"] != DBNull.Value)
            {
                rcmAnalysisRisk.RiskParameterNo = Convert.ToInt32(dataRow["risk_parameter_no"].ToString());
            }
            rcmAnalysisRisk.RiskParameterName = dataRow["risk_parameter_name"].ToString();
            rcmAnalysisRisk.RiskParameterDescription = dataRow["risk_parameter_description"].ToString();
            rcmAnalysisRisk.Consequency = dataRow["consequency"].ToString();
            rcmAnalysisRisk.Probability = dataRow["probability"].ToString();
            // The risk value was made numeric in the query with to_number, and it is assigned only
            // when present.
            if (dataRow["risk"] != DBNull.Value)
            {
                rcmAnalysisRisk.Risk = Convert.ToInt32(dataRow["risk"].ToString());
            }
            if (dataRow["acceptable_risk_thresh_value"] != DBNull.Value)
            {
                rcmAnalysisRisk.AcceptableRiskThresholdValue = Convert.ToInt32(dataRow["acceptable_risk_thresh_value"].ToString());
            }
            if (dataRow["unacceptable_risk_thresh_value"] != DBNull.Value)
            {
                rcmAnalysisRisk.UnacceptableRiskThresholdValue = Convert.ToInt32(dataRow["unacceptable_risk_thresh_value"].ToString());
            }
            rcmAnalysisRisk.Comment = dataRow["comment_text"].ToString();

            return rcmAnalysisRisk;
        }

        /// <summary>
        /// Loads the maintenance actions recorded for the analysis. The query has no order by, so
        /// they come in whatever order the database returns.
        /// </summary>
        private static List<RcmAnalysisMaintenanceAction> GetRcmAnalysisMaintenanceActionList(string analysisId)
        {
            // The maintenance type description is looked up in t174rcm_koder with kodetype 'B',
            // the same code set the header uses for its decision tree action. Interval and
            // downtime are truncated to whole numbers. Department and circumstance descriptions
            // come from their own lookup tables in the language selected by {0}.
            string sqlCommand = string.Format(@"select analyse_id as analysis_id, vedltilt_id as maintenance_action_id, valgtype as maintenance_action_source_code, vedltype as maintenance_type_code, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'B' and kode = rv.vedltype) as maintenance_type_description, trunc(interv) as interval_value, interv_enh as interval_unit, trunc(nedetid) as down_time_value, nedetid_enh as down_time_unit, avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = rv.avd) as executing_dept_description, omstendighet as circumstance_code, (select beskrivelse_{0} from t123omstendighet where omstendig_k = rv.omstendighet) as circumstance_description, kommentar as comment_text from rcm_vedltilt rv where rv.analyse_id = {1}",
                cStartData.LangSuffix, analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var MaintenanceActionList = new List<RcmAnalysisMaintenanceAction>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisMaintenanceAction rcmAnalysisMaintenanceAction = GetRcmAnalysisMaintenanceActionFromDataRow(dataRow);
                MaintenanceActionList.Add(rcmAnalysisMaintenanceAction);
            }
            return MaintenanceActionList;
        }

        /// <summary>
        /// Maps one maintenance action row. Both ids stay at their default when null, and every
        /// coded field falls back to its bare code when no description was found.
        /// </summary>
        private static RcmAnalysisMaintenanceAction GetRcmAnalysisMaintenanceActionFromDataRow(DataRow dataRow)
        {
            RcmAnalysisMaintenanceAction rcmAnalysisMaintenanceAction = new RcmAnalysisMaintenanceAction();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisMaintenanceAction.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["maintenance_action_id"] != DBNull.Value)
            {
                rcmAnalysisMaintenanceAction.MaintenanceActionId = Convert.ToInt32(dataRow["maintenance_action_id"].ToString());
            }
            // The source code is passed to cAnalysis.MaintenanceChosenFrom and its result is
            // stored directly. It does not get the code and description merge used for the other
            // coded fields.
            rcmAnalysisMaintenanceAction.MaintenanceActionSource = cAnalysis.MaintenanceChosenFrom(dataRow["maintenance_action_source_code"].ToString());
            string maintenanceTypeCode = dataRow["maintenance_type_code"].ToString();
            string maintenanceTypeDescription = dataRow["maintenance_type_description"].ToString();
            if (string.IsNullOrEmpty(maintenanceTypeDescription))
            {
                rcmAnalysisMaintenanceAction.MaintenanceType = maintenanceTypeCode;
            }
            else
            {
                rcmAnalysisMaintenanceAction.MaintenanceType = string.Format("{0} - {1}", maintenanceTypeCode, maintenanceTypeDescription);
            }
            string intervalValue = dataRow["interval_value"].ToString();
            // Interval and downtime units both resolve through COMBOTIME here, while the
            // specification mapper uses COMBOTIME1 for its interval unit.
            string intervalUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["interval_unit"].ToString());
            if (string.IsNullOrEmpty(intervalUnit))
            {
                rcmAnalysisMaintenanceAction.Interval = intervalValue;
            }
            else
            {
                rcmAnalysisMaintenanceAction.Interval = string.Format("{0} {1}", intervalValue, intervalUnit);
            }
            string downTimeValue = dataRow["down_time_value"].ToString();
            string downTimeUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["down_time_unit"].ToString());
            if (string.IsNullOrEmpty(downTimeUnit))
            {
                rcmAnalysisMaintenanceAction.DownTime = downTimeValue;
            }
            else
            {
                rcmAnalysisMaintenanceAction.DownTime = string.Format("{0} {1}", downTimeValue, downTimeUnit);
            }
            // The executing department code is looked up in t23jobb_kategori, and the result is
            // shown as "code - description" or as the bare code.
            string executingDeptCode = dataRow["executing_dept_code"].ToString();
            string executingDeptDescription = dataRow["executing_dept_description"].ToString();
            if (string.IsNullOrEmpty(executingDeptDescription))
            {
                rcmAnalysisMaintenanceAction.ExecutingDepartment = executingDeptCode;
            }
            else
            {
                rcmAnalysisMaintenanceAction.ExecutingDepartment = string.Format("{0} - {1}", executingDeptCode, executingDeptDescription);
            }
            string circumstanceCode = dataRow["circumstance_code"].ToString();
            string circumstanceDescription = dataRow["circumstance_description"].ToString();
            if (string.IsNullOrEmpty(circumstanceDescription))
            {
                rcmAnalysisMaintenanceAction.Circumstance = circumstanceCode;
            }
            else
            {
                rcmAnalysisMaintenanceAction.Circumstance = string.Format("{0} - {1}", circumstanceCode, circumstanceDescription);
            }
            rcmAnalysisMaintenanceAction.Comment = dataRow["comment_text"].ToString();

            return rcmAnalysisMaintenanceAction;
        }

        /// <summary>
        /// Loads the work order specifications linked to the analysis through t168rcm_jobb. The
        /// inner join drops any link with no matching row in t29jobb_spesifikasjon.
        /// </summary>
        private static List<RcmAnalysisWos> GetRcmAnalysisWosList(string analysisId)
        {
            // Unlike the maintenance action query, interval and downtime are read without trunc,
            // so they keep any fractional part. Responsible and executing departments both resolve
            // through t23jobb_kategori, with one subquery per column.
            string sqlCommand = string.Format(@"select rj.analyse_id as analysis_id, js.objectid as wos_id, js.jobbspes_k as wos_code, js.ovskrift as wos_name, js.objid as equipment_id, js.styringstype as control_type, js.tidant_forf as interval_value, js.hvatid_forf as interval_unit, js.nedetid as down_time_value, js.ned_enh as down_time_unit, js.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.jobbkat_k) as responsible_dept_description, js.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.utf_avd) as executing_dept_description from t168rcm_jobb rj inner join t29jobb_spesifikasjon js on rj.objectid = js.objectid where rj.analyse_id = {1}",
                cStartData.LangSuffix, analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisWosList = new List<RcmAnalysisWos>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisWos rcmAnalysisWos = GetRcmAnalysisWosFromDataRow(dataRow);
                rcmAnalysisWosList.Add(rcmAnalysisWos);
            }
            return rcmAnalysisWosList;
        }

        /// <summary>
        /// Maps one specification row. Ids stay at their default when null, and units and
        /// departments fall back to bare values when no label or description is found.
        /// </summary>
        private static RcmAnalysisWos GetRcmAnalysisWosFromDataRow(DataRow dataRow)
        {
            RcmAnalysisWos rcmAnalysisWos = new RcmAnalysisWos();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisWos.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["wos_id"] != DBNull.Value)
            {
                rcmAnalysisWos.WosId = Convert.ToInt32(dataRow["wos_id"].ToString());
            }
            rcmAnalysisWos.WosCode = dataRow["wos_code"].ToString();
            rcmAnalysisWos.WosName = dataRow["wos_name"].ToString();
            // Only the equipment id is passed; the second argument is null, unlike the header
            // mapping.
            rcmAnalysisWos.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), null);
            // The raw control type is replaced by its label from the COMBOCONTROLTYPE resource
            // group.
            rcmAnalysisWos.ControlType = ReportUtil.GetResourceLabel("COMBOCONTROLTYPE", dataRow["control_type"].ToString());
            string intervalValue = dataRow["interval_value"].ToString();
            // The interval unit resolves through COMBOTIME1, while the downtime unit below uses
            // COMBOTIME. As a result, the same stored unit code can be labelled differently in the
            // two fields.
            string intervalUnit = ReportUtil.GetResourceLabel("COMBOTIME1", dataRow["interval_unit"].ToString());
            if (string.IsNullOrEmpty(intervalUnit))
            {
                rcmAnalysisWos.Interval = intervalValue;
            }
            else
            {
                rcmAnalysisWos.Interval = string.Format("{0} {1}", intervalValue, intervalUnit);
            }
            string downTimeValue = dataRow["down_time_value"].ToString();
            string downTimeUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["down_time_unit"].ToString());
            if (string.IsNullOrEmpty(downTimeUnit))
            {
                rcmAnalysisWos.DownTime = downTimeValue;
            }
            else
            {
                rcmAnalysisWos.DownTime = string.Format("{0} {1}", downTimeValue, downTimeUnit);
            }
            string responsibleDeptCode = dataRow["responsible_dept_code"].ToString();
            string responsibleDeptDescription = dataRow["responsible_dept_description"].ToString();
            if (string.IsNullOrEmpty(responsibleDeptDescription))
            {
                rcmAnalysisWos.ResponsibleDepartment = responsibleDeptCode;
            }
            else
            {
                rcmAnalysisWos.ResponsibleDepartment = string.Format("{0} - {1}", responsibleDeptCode, responsibleDeptDescription);
            }
            string executingDeptCode = dataRow["executing_dept_code"].ToString();
            string executingDeptDescription = dataRow["executing_dept_description"].ToString();
            if (string.IsNullOrEmpty(executingDeptDescription))
            {
                rcmAnalysisWos.ExecutingDepartment = executingDeptCode;
            }
            else
            {
                rcmAnalysisWos.ExecutingDepartment = string.Format("{0} - {1}", executingDeptCode, executingDeptDescription);
            }

            return rcmAnalysisWos;
        }

        /// <summary>
        /// Loads the work orders linked through the same t168rcm_jobb table as the specifications.
        /// These are joined to t24jobb_historikk and kept only where jobbspes_k equals the literal
        /// '++'. Rows that fail the join or the filter are left out.
        /// </summary>
        private static List<RcmAnalysisWo> GetRcmAnalysisWoList(string analysisId)
        {
            // Downtime is read without trunc here as well, and status_k is returned raw so the
            // mapper can resolve it.
            string sqlCommand = string.Format(@"select rj.analyse_id as analysis_id, jh.objectid as wo_id, jh.navn as wo_name, jh.objid as equipment_id, jh.nedetid as down_time_value, jh.ned_enh as down_time_unit, jh.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.jobbkat_k) as responsible_dept_description, jh.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.utf_avd) as executing_dept_description, jh.status_k as status from t168rcm_jobb rj inner join t24jobb_historikk jh on rj.objectid = jh.objectid where rj.analyse_id = {1} and jh.jobbspes_k = '++'",
                cStartData.LangSuffix, analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisWoList = new List<RcmAnalysisWo>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisWo rcmAnalysisWo = GetRcmAnalysisWoFromDataRow(dataRow);
                rcmAnalysisWoList.Add(rcmAnalysisWo);
            }
            return rcmAnalysisWoList;
        }

        /// <summary>
        /// Maps one work order row in the same way as the specification mapper, but it has no
        /// interval or control type, and it adds a status.
        /// </summary>
        private static RcmAnalysisWo GetRcmAnalysisWoFromDataRow(DataRow dataRow)
        {
            RcmAnalysisWo rcmAnalysisWo = new RcmAnalysisWo();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisWo.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["wo_id"] != DBNull.Value)
            {
                rcmAnalysisWo.WoId = Convert.ToInt32(dataRow["wo_id"].ToString());
            }
            rcmAnalysisWo.WoName = dataRow["wo_name"].ToString();
            // As with specifications, only the equipment id is passed, with null as the second
            // argument.
            rcmAnalysisWo.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), null);
            string downTimeValue = dataRow["down_time_value"].ToString();
            string downTimeUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["down_time_unit"].ToString());
            if (string.IsNullOrEmpty(downTimeUnit))
            {
                rcmAnalysisWo.DownTime = downTimeValue;
            }
            else
            {
                rcmAnalysisWo.DownTime = string.Format("{0} {1}", downTimeValue, downTimeUnit);
            }
            string responsibleDeptCode = dataRow["responsible_dept_code"].ToString();
            string responsibleDeptDescription = dataRow["responsible_dept_description"].ToString();
            if (string.IsNullOrEmpty(responsibleDeptDescription))
            {
                rcmAnalysisWo.ResponsibleDepartment = responsibleDeptCode;
            }
            else
            {
                rcmAnalysisWo.ResponsibleDepartment = string.Format("{0} - {1}", responsibleDeptCode, responsibleDeptDescription);
            }
            string executingDeptCode = dataRow["executing_dept_code"].ToString();
            string executingDeptDescription = dataRow["executing_dept_description"].ToString();
            if (string.IsNullOrEmpty(executingDeptDescription))
            {
                rcmAnalysisWo.ExecutingDepartment = executingDeptCode;
            }
            else
            {
                rcmAnalysisWo.ExecutingDepartment = string.Format("{0} - {1}", executingDeptCode, executingDeptDescription);
            }
            // Status is resolved through cCommonSQL.JobStatus only when a status code is present.
            // Otherwise it stays null rather than an empty string, unlike the text fields set
            // through ToString.
            if (!string.IsNullOrEmpty(dataRow["status"].ToString()))
            {
                rcmAnalysisWo.Status = cCommonSQL.JobStatus(ActiveDatabase.DatabaseHandler, dataRow["status"].ToString());
            }

            return rcmAnalysisWo;
        }

        /// <summary>
        /// Loads the analysis history entries ordered by their index. The query uses no language
        /// suffix, so the id is format argument {0} here rather than {1}.
        /// </summary>
        private static List<RcmAnalysisHistory> GetRcmAnalysisHistoryList(string analysisId)
        {
            string sqlCommand = string.Format(@"select analyse_id as analysis_id, indeks as comment_no, dato as comment_date, brukerid as registered_by, deltakere as participants, kommentar as comment_text from analysehistorikk where analyse_id = {0} order by comment_no",
                analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisHistList = new List<RcmAnalysisHistory>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisHistory rcmAnalysisHistory = GetRcmAnalysisHistoryFromDataRow(dataRow);
                rcmAnalysisHistList.Add(rcmAnalysisHistory);
            }
            return rcmAnalysisHistList;
        }

        /// <summary>
        /// Maps one history row. The comment number and date are set only when not null, while the
        /// registering user, participants and text become empty strings when null.
        /// </summary>
        private static RcmAnalysisHistory GetRcmAnalysisHistoryFromDataRow(DataRow dataRow)
        {
            RcmAnalysisHistory rcmAnalysisHistory = new RcmAnalysisHistory();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisHistory.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["comment_no"] != DBNull.Value)
            {
                rcmAnalysisHistory.CommentNo = Convert.ToInt32(dataRow["comment_no"].ToString());
            }
            if (dataRow["comment_date"] != DBNull.Value)
            {
                rcmAnalysisHistory.CommentDate = Convert.ToDateTime(dataRow["comment_date"]);
            }
            rcmAnalysisHistory.RegisteredBy = dataRow["registered_by"].ToString();
            rcmAnalysisHistory.Participants = dataRow["participants"].ToString();
            rcmAnalysisHistory.CommentText = dataRow["comment_text"].ToString();

            return rcmAnalysisHistory;
        }

        /// <summary>
        /// Reads the design change and question columns from the same t163rcm_analyse table as the
        /// header, producing one entry per row that matches the id. Because the header was found
        /// first, this normally matches the header's own row.
        /// </summary>
        private static List<RcmAnalysisComment> GetRcmAnalysisCommentList(string analysisId)
        {
            string sqlCommand =
                string.Format(
                    @"select analyse_id as analysis_id, rcm_anb as recommended_design_changes, rcm_innf as executed_design_changes, rcm_spm as analysis_questions from t163rcm_analyse where analyse_id = {0}",
                    analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisCommentList = new List<RcmAnalysisComment>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisComment rcmAnalysisComment = GetRcmAnalysisCommentFromDataRow(dataRow);
                rcmAnalysisCommentList.Add(rcmAnalysisComment);
            }
            return rcmAnalysisCommentList;
        }

        /// <summary>
        /// The analysis id stays at 0 when the column is null. The three text fields are empty
        /// strings when null.
        /// </summary>
        private static RcmAnalysisComment GetRcmAnalysisCommentFromDataRow(DataRow dataRow)
        {
            RcmAnalysisComment rcmAnalysisComment = new RcmAnalysisComment();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisComment.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            rcmAnalysisComment.RecommendedDesignChanges = dataRow["recommended_design_changes"].ToString();
            rcmAnalysisComment.ExecutedDesignChanges = dataRow["executed_design_changes"].ToString();
            rcmAnalysisComment.AnalysisQuestions = dataRow["analysis_questions"].ToString();
            return rcmAnalysisComment;
        }

        /// <summary>
        /// Reads the same three comment columns from utstyr for the equipment the analysis points
        /// to. The inner join on objid yields an empty list when no utstyr row matches the
        /// analysis's equipment.
        /// </summary>
        private static List<RcmAnalysisEquipmentComment> GetRcmAnalysisEquipmentCommentList(string analysisId)
        {
            string sqlCommand =
                string.Format(
                    @"select ra.analyse_id as analysis_id, u.objid as equipment_id, u.rcm_anb as recommended_design_changes, u.rcm_innf as executed_design_changes, u.rcm_spm as analysis_questions from t163rcm_analyse ra inner join utstyr u on ra.objid = u.objid where ra.analyse_id = {0}",
                    analysisId);
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlCommand);
            var rcmAnalysisEqpCommentList = new List<RcmAnalysisEquipmentComment>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RcmAnalysisEquipmentComment rcmAnalysisComment = GetRcmAnalysisEquipmentCommentFromDataRow(dataRow);
                rcmAnalysisEqpCommentList.Add(rcmAnalysisComment);
            }
            return rcmAnalysisEqpCommentList;
        }

        /// <summary>
        /// Maps one equipment comment row, with the same null rules as the analysis comment mapper.
        /// </summary>
        private static RcmAnalysisEquipmentComment GetRcmAnalysisEquipmentCommentFromDataRow(DataRow dataRow)
        {
            RcmAnalysisEquipmentComment rcmAnalysisComment = new RcmAnalysisEquipmentComment();
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                rcmAnalysisComment.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            // EquipmentId is converted through its string form, so a non-integer objid throws, and
            // it stays 0 when the column is null.
            if (dataRow["equipment_id"] != DBNull.Value)
            {
                rcmAnalysisComment.EquipmentId = Convert.ToInt32(dataRow["equipment_id"].ToString());
            }
            rcmAnalysisComment.RecommendedDesignChanges = dataRow["recommended_design_changes"].ToString();
            rcmAnalysisComment.ExecutedDesignChanges = dataRow["executed_design_changes"].ToString();
            rcmAnalysisComment.AnalysisQuestions = dataRow["analysis_questions"].ToString();
            return rcmAnalysisComment;
        }
    }
}
