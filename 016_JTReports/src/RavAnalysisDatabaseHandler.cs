/*
 * Loads one analysis and its related records from the database and turns them into plain objects
 * for a report. GetRavAnalysis is the only public entry point. It reads the main analysis row
 * first and, only when that row exists, runs six more queries for risk rows, WOS rows, WO rows,
 * history, comments and equipment comments, attaching each result list to the analysis. Every
 * query is built with string.Format: the analysis id goes through GetSqlNumber, and
 * cStartData.LangSuffix is appended to description column names. Each query has a FromDataRow
 * method that copies columns into a model, skips DBNull for numeric and date fields, and joins
 * codes with their descriptions.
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
    /// Static query-and-map helpers; nothing is cached between calls, so each GetRavAnalysis call
    /// runs up to seven queries against ActiveDatabase.DatabaseHandler.
    /// </summary>
    public class RavAnalysisDatabaseHandler : ReportDatabaseHandler
    {
        /// <summary>
        /// Returns null when no main row matches the id, including when the id is not an integer.
        /// Otherwise it returns the analysis with all six lists set; a list with no matching rows
        /// is empty, not null.
        /// </summary>
        public static RavAnalysis GetRavAnalysis(string analysisId)
        {
            RavAnalysis ravAnalysis = GetRavAnalysisMain(analysisId);

            // Child lists are loaded only for an existing analysis. This avoids six queries that
            // would return nothing anyway, and leaves a null return with no half-filled object.
            if (ravAnalysis != null)
            {
                ravAnalysis.RavAnalysisRiskList = GetRavAnalysisRiskList(analysisId);
                ravAnalysis.RavAnalysisWosList = GetRavAnalysisWosList(analysisId);
                ravAnalysis.RavAnalysisWoList = GetRavAnalysisWoList(analysisId);
                ravAnalysis.RavAnalysisHistoryList = GetRavAnalysisHistoryList(analysisId);
                ravAnalysis.RavAnalysisCommentList = GetRavAnalysisCommentList(analysisId);
                ravAnalysis.RavAnalysisEquipmentCommentList = GetRavAnalysisEquipmentCommentList(analysisId);
            }

            return ravAnalysis;
        }

        /// <summary>
        /// Turns the caller's id string into the text spliced into the SQL, so only an integer
        /// literal or the word null ever reaches the query.
        /// </summary>
        private static string GetSqlNumber(string value)
        {
            long number;
            // long.TryParse uses NumberStyles.Integer, which allows surrounding whitespace and a
            // sign. For example, " 0042 " becomes "42", while "4.2", "" or null fail and fall
            // through.
            if (long.TryParse(value, out number))
            {
                // InvariantCulture keeps the literal free of culture-specific formatting, so it is
                // always plain digits with an optional minus sign.
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // The literal null makes every "analyse_id = null" filter unknown in SQL, so the
            // queries return no rows. The main lookup then yields null and GetRavAnalysis returns
            // null.
            return "null";
        }

        /// <summary>
        /// Runs the main query and maps only the first row; an empty result gives null, which
        /// callers use as the "not found" signal.
        /// </summary>
        private static RavAnalysis GetRavAnalysisMain(string analysisId)
        {
            RavAnalysis ravAnalysis = null;

            // {0} is cStartData.LangSuffix, appended to beskrivelse_ and used in the description
            // lookups. {1} is the id from GetSqlNumber. highest_risk is the maximum over this
            // analysis's risk rows, and is null when it has none. The left outer join keeps the
            // analysis even when its matrix category has no row, leaving both thresholds null.
            string sqlReport = string.Format(@"select 
    analyse_id as analysis_id, 
    revisjon as revision,
    objid as equipment_id,
    parent_objectid as analysis_object_id,
    kommentar as comment_text,
    roshendelse as event_code,
    (select beskrivelse_{0} from roshendelse where kode = ra.roshendelse) as event_description,
    rosarsaksgrp as cause_group_code,
    (select beskrivelse_{0} from rosarsaksgrp where kode = ra.rosarsaksgrp) as cause_group_description,
    rosarsak as cause_code,
    (select beskrivelse_{0} from rosarsak where kode = ra.rosarsak) as cause_description,
    trunc(mtbf) as event_interval_value,
    mtbf_enh as event_interval_unit,
    rosstyrbarhet as dirigibility_code,
    (select beskrivelse_{0} from rosstyrbarhet where kode = ra.rosstyrbarhet) as dirigibility_description,
    rosoppfolging as followup_code,
    (select beskrivelse_{0} from rosoppfolging where kode = ra.rosoppfolging) as followup_description,
    person_k as responsible_person_code,
    (select person_t from t146person where firma_k = 'INTERN' and person_k = ra.person_k) as responsible_person_name,
    prosj_ref as project_code,
    (select prosj_navn from t112dok_prosjekt where prosj_ref = ra.prosj_ref) as project_name,
    hendelse_tekst as event_text,
    konsekvens_tekst as consequence_text,
    roseksisterende as measures_text,
    rosargumenter as experience_text,
    (select max(to_number(risiko)) from t166rcm_risiko where analyse_id = ra.analyse_id) as highest_risk,
    to_number(ak.aks_risiko) as acceptable_risk_thresh_value,
    to_number(ak.uaks_risiko) as unacceptable_risk_thresh_value,
    utfort_av as executed_by,
    utfort_dato as executed_date, 
    endret_av as modified_by,
    endret_dato as modified_date 
from t163rcm_analyse ra left outer join t233analysekategori ak 
    on ra.risiko_matrise_kategori = ak.kode
where analyse_id = {1}", cStartData.LangSuffix, GetSqlNumber(analysisId));

            // An id that matches nothing gives an empty table, not an exception, so the row count
            // check below decides the result.
            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            if (dataTable.Rows.Count > 0)
            {
                ravAnalysis = GetRavAnalysisMainFromDataRow(dataTable.Rows[0]);
            }

            return ravAnalysis;
        }

        /// <summary>
        /// Fills a RavAnalysis from one main-query row. Lookup pairs become "code - description"
        /// when the description is non-empty and the bare code otherwise. For example, event_code
        /// "E1" with description "Leak" gives "E1 - Leak", while a missing description gives "E1".
        /// </summary>
        private static RavAnalysis GetRavAnalysisMainFromDataRow(DataRow dataRow)
        {
            RavAnalysis ravAnalysis = new RavAnalysis();

            // analysis_id is converted through its string form. When the column is DBNull,
            // AnalysisId stays 0, and that 0 is later passed to
            // GetAnalysisRiskParametersHavingRiskValue.
            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysis.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            ravAnalysis.Revision = dataRow["revision"].ToString();
            // equipment_id and analysis_object_id are passed as strings; a DBNull column becomes
            // an empty string here because DBNull.ToString returns "".
            ravAnalysis.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), dataRow["analysis_object_id"].ToString());
            ravAnalysis.Comment = dataRow["comment_text"].ToString();
            string eventCode = dataRow["event_code"].ToString();
            string eventDescription = dataRow["event_description"].ToString();
            // The subselect returns null when the code has no match in the lookup table, and
            // ToString turns that into "", so unmatched or empty codes show the code alone.
            if (string.IsNullOrEmpty(eventDescription))
            {
                ravAnalysis.Event = eventCode;
            }
            else
            {
                ravAnalysis.Event = string.Format("{0} - {1}", eventCode, eventDescription);
            }
            string causeGroupCode = dataRow["cause_group_code"].ToString();
            string causeGroupDescription = dataRow["cause_group_description"].ToString();
            if (string.IsNullOrEmpty(causeGroupDescription))
            {
                ravAnalysis.CauseGroup = causeGroupCode;
            }
            else
            {
                ravAnalysis.CauseGroup = string.Format("{0} - {1}", causeGroupCode, causeGroupDescription);
            }
            string causeCode = dataRow["cause_code"].ToString();
            string causeDescription = dataRow["cause_description"].ToString();
            if (string.IsNullOrEmpty(causeDescription))
            {
                ravAnalysis.Cause = causeCode;
            }
            else
            {
                ravAnalysis.Cause = string.Format("{0} - {1}", causeCode, causeDescription);
            }
            // event_interval_value is trunc(mtbf) from the query, so any fraction is already
            // dropped. For example, 12.7 is shown as "12".
            string eventIntervalValue = dataRow["event_interval_value"].ToString();
            // The unit code is turned into a display label from the COMBOTIME resource group. A
            // label of L gives "12 L"; an empty label leaves just the number.
            string eventIntervalUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["event_interval_unit"].ToString());
            if (string.IsNullOrEmpty(eventIntervalUnit))
            {
                ravAnalysis.EventInterval = eventIntervalValue;
            }
            else
            {
                ravAnalysis.EventInterval = string.Format("{0} {1}", eventIntervalValue, eventIntervalUnit);
            }
            string dirigibilityCode = dataRow["dirigibility_code"].ToString();
            string dirigibilityDescription = dataRow["dirigibility_description"].ToString();
            if (string.IsNullOrEmpty(dirigibilityDescription))
            {
                ravAnalysis.Dirigibility = dirigibilityCode;
            }
            else
            {
                ravAnalysis.Dirigibility = string.Format("{0} - {1}", dirigibilityCode, dirigibilityDescription);
            }
            string followupCode = dataRow["followup_code"].ToString();
            string followupDescription = dataRow["followup_description"].ToString();
            if (string.IsNullOrEmpty(followupDescription))
            {
                ravAnalysis.Followup = followupCode;
            }
            else
            {
                ravAnalysis.Followup = string.Format("{0} - {1}", followupCode, followupDescription);
            }
            string responsiblePersonCode = dataRow["responsible_person_code"].ToString();
            string responsiblePersonName = dataRow["responsible_person_name"].ToString();
            if (string.IsNullOrEmpty(responsiblePersonName))
            {
                ravAnalysis.ResponsiblePerson = responsiblePersonCode;
            }
            else
            {
                ravAnalysis.ResponsiblePerson = string.Format("{0} - {1}", responsiblePersonCode, responsiblePersonName);
            }
            string projectCode = dataRow["project_code"].ToString();
            string projectName = dataRow["project_name"].ToString();
            if (string.IsNullOrEmpty(projectName))
            {
                ravAnalysis.Project = projectCode;
            }
            else
            {
                ravAnalysis.Project = string.Format("{0} - {1}", projectCode, projectName);
            }
            ravAnalysis.EventText = dataRow["event_text"].ToString();
            ravAnalysis.ConsequenceText = dataRow["consequence_text"].ToString();
            ravAnalysis.MeasuresText = dataRow["measures_text"].ToString();
            ravAnalysis.ExperienceText = dataRow["experience_text"].ToString();
            // highest_risk is DBNull when the analysis has no risk rows, so HighestRisk stays null
            // in that case.
            if (dataRow["highest_risk"] != DBNull.Value)
            {
                ravAnalysis.HighestRisk = Convert.ToInt32(dataRow["highest_risk"].ToString());
            }
            // Called even when HighestRisk is null. It uses AnalysisId, so it depends on the
            // assignment made at the top of this method.
            ravAnalysis.HighestRiskDescription = cAnalysis.GetAnalysisRiskParametersHavingRiskValue(ravAnalysis.AnalysisId, ravAnalysis.HighestRisk);
            // Both thresholds come from the left-joined category row and stay null when the
            // analysis has no matching category.
            if (dataRow["acceptable_risk_thresh_value"] != DBNull.Value)
            {
                ravAnalysis.AcceptableRiskThresholdValue = Convert.ToInt32(dataRow["acceptable_risk_thresh_value"].ToString());
            }
            if (dataRow["unacceptable_risk_thresh_value"] != DBNull.Value)
            {
                ravAnalysis.UnacceptableRiskThresholdValue = Convert.ToInt32(dataRow["unacceptable_risk_thresh_value"].ToString());
            }
            ravAnalysis.ExecutedBy = dataRow["executed_by"].ToString();
            // ExecutedDate and ModifiedDate are non-nullable, so a DBNull date leaves
            // DateTime.MinValue in the model.
            if (dataRow["executed_date"] != DBNull.Value)
            {
                ravAnalysis.ExecutedDate = Convert.ToDateTime(dataRow["executed_date"]);
            }
            ravAnalysis.ModifiedBy = dataRow["modified_by"].ToString();
            if (dataRow["modified_date"] != DBNull.Value)
            {
                ravAnalysis.ModifiedDate = Convert.ToDateTime(dataRow["modified_date"]);
            }
            return ravAnalysis;
        }

        /// <summary>
        /// Loads the risk rows for the analysis, ordered by risk_parameter_no, one RavAnalysisRisk
        /// per row.
        /// </summary>
        private static List<RavAnalysisRisk> GetRavAnalysisRiskList(string analysisId)
        {
            // The join to t163rcm_analyse exists only to reach the category, so every row carries
            // the same acceptable and unacceptable thresholds as the main analysis. The names and
            // descriptions of the risk parameters use the {0} suffix, like the main query.
            string sqlReport = string.Format(@"select 
    rr.analyse_id as analysis_id,
    rr.risikopar as risk_parameter_no,
    (select ledetekst_{0} from t178rcm_risikokonf where par_nr = rr.risikopar) as risk_parameter_name,
    (select beskrivelse_{0} from t178rcm_risikokonf where par_nr = rr.risikopar) as risk_parameter_description,
    rr.konsekvens as consequency,
    rr.sannsynlighet as probability,
    to_number(rr.risiko) as risk,
    to_number(ak.aks_risiko) as acceptable_risk_thresh_value,
    to_number(ak.uaks_risiko) as unacceptable_risk_thresh_value,
    rr.kommentar as comment_text 
from t166rcm_risiko rr       
    join t163rcm_analyse ra on rr.analyse_id = ra.analyse_id
    left outer join t233analysekategori ak on ra.risiko_matrise_kategori = ak.kode
where rr.analyse_id = {1} 
order by risk_parameter_no", cStartData.LangSuffix, GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisRisk> ravAnalysisRiskList = new List<RavAnalysisRisk>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisRisk ravAnalysisRisk = GetRavAnalysisRiskFromDataRow(dataRow);
                ravAnalysisRiskList.Add(ravAnalysisRisk);
            }
            return ravAnalysisRiskList;
        }

        /// <summary>
        /// Numeric columns are copied only when not DBNull, leaving their default otherwise.
        /// consequency and probability are copied as strings, unconverted.
        /// </summary>
        private static RavAnalysisRisk GetRavAnalysisRiskFromDataRow(DataRow dataRow)
        {
            RavAnalysisRisk ravAnalysisRisk = new RavAnalysisRisk();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisRisk.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["risk_parameter_no"] != DBNull.Value)
            {
                ravAnalysisRisk.RiskParameterNo = Convert.ToInt32(dataRow["risk_parameter_no"].ToString());
            }
            ravAnalysisRisk.RiskParameterName = dataRow["risk_parameter_name"].ToString();
            ravAnalysisRisk.RiskParameterDescription = dataRow["risk_parameter_description"].ToString();
            ravAnalysisRisk.Consequency = dataRow["consequency"].ToString();
            ravAnalysisRisk.Probability = dataRow["probability"].ToString();
            if (dataRow["risk"] != DBNull.Value)
            {
                ravAnalysisRisk.Risk = Convert.ToInt32(dataRow["risk"].ToString());
            }
            if (dataRow["acceptable_risk_thresh_value"] != DBNull.Value)
            {
                ravAnalysisRisk.AcceptableRiskThresholdValue = Convert.ToInt32(dataRow["acceptable_risk_thresh_value"].ToString());
            }
            if (dataRow["unacceptable_risk_thresh_value"] != DBNull.Value)
            {
                ravAnalysisRisk.UnacceptableRiskThresholdValue = Convert.ToInt32(dataRow["unacceptable_risk_thresh_value"].ToString());
            }
            ravAnalysisRisk.Comment = dataRow["comment_text"].ToString();

            return ravAnalysisRisk;
        }

        /// <summary>
        /// Loads the WOS rows linked to the analysis through t168rcm_jobb. The inner join drops
        /// link rows whose objectid has no matching t29jobb_spesifikasjon row. There is no order
        /// by, so rows come back in whatever order the database returns.
        /// </summary>
        private static List<RavAnalysisWos> GetRavAnalysisWosList(string analysisId)
        {
            string sqlReport = string.Format(@"select 
    rj.analyse_id as analysis_id,
    js.objectid as wos_id,
    js.jobbspes_k as wos_code,
    js.ovskrift as wos_name,
    js.objid as equipment_id,
    js.styringstype as control_type,
    js.tidant_forf as interval_value,
    js.hvatid_forf as interval_unit,
    js.nedetid as down_time_value,
    js.ned_enh as down_time_unit, 
    js.jobbkat_k as responsible_dept_code,
    (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.jobbkat_k) as responsible_dept_description,
    js.utf_avd as executing_dept_code,
    (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.utf_avd) as executing_dept_description
from t168rcm_jobb rj 
    inner join t29jobb_spesifikasjon js on rj.objectid = js.objectid 
where rj.analyse_id = {1}", cStartData.LangSuffix, GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisWos> ravAnalysisWosList = new List<RavAnalysisWos>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisWos ravAnalysisWos = GetRavAnalysisWosFromDataRow(dataRow);
                ravAnalysisWosList.Add(ravAnalysisWos);
            }
            return ravAnalysisWosList;
        }

        /// <summary>
        /// Maps one WOS row. Both department fields follow the "code - description" rule, and the
        /// interval and down time use "value unit" only when a unit label exists.
        /// </summary>
        private static RavAnalysisWos GetRavAnalysisWosFromDataRow(DataRow dataRow)
        {
            RavAnalysisWos ravAnalysisWos = new RavAnalysisWos();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisWos.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["wos_id"] != DBNull.Value)
            {
                ravAnalysisWos.WosId = Convert.ToInt32(dataRow["wos_id"].ToString());
            }
            ravAnalysisWos.WosCode = dataRow["wos_code"].ToString();
            ravAnalysisWos.WosName = dataRow["wos_name"].ToString();
            // Unlike the main analysis, only the equipment id is passed; the second argument is
            // null.
            ravAnalysisWos.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), null);
            // control_type is stored as a code and shown through the COMBOCONTROLTYPE resource
            // label; the raw code is not kept in the model.
            ravAnalysisWos.ControlType = ReportUtil.GetResourceLabel("COMBOCONTROLTYPE", dataRow["control_type"].ToString());
            string intervalValue = dataRow["interval_value"].ToString();
            // The interval unit uses the COMBOTIME1 resource group, while down time below uses
            // COMBOTIME. The two unit codes are resolved against different label sets.
            string intervalUnit = ReportUtil.GetResourceLabel("COMBOTIME1", dataRow["interval_unit"].ToString());
            if (string.IsNullOrEmpty(intervalUnit))
            {
                ravAnalysisWos.Interval = intervalValue;
            }
            else
            {
                ravAnalysisWos.Interval = string.Format("{0} {1}", intervalValue, intervalUnit);
            }
            string downTimeValue = dataRow["down_time_value"].ToString();
            string downTimeUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["down_time_unit"].ToString());
            if (string.IsNullOrEmpty(downTimeUnit))
            {
                ravAnalysisWos.DownTime = downTimeValue;
            }
            else
            {
                ravAnalysisWos.DownTime = string.Format("{0} {1}", downTimeValue, downTimeUnit);
            }
            string responsibleDept = dataRow["responsible_dept_code"].ToString();
            string responsibleDeptDescription = dataRow["responsible_dept_description"].ToString();
            if (string.IsNullOrEmpty(responsibleDeptDescription))
            {
                ravAnalysisWos.ResponsibleDepartment = responsibleDept;
            }
            else
            {
                ravAnalysisWos.ResponsibleDepartment = string.Format("{0} - {1}", responsibleDept, responsibleDeptDescription);
            }
            string executingDept = dataRow["executing_dept_code"].ToString();
            string executingDeptDescription = dataRow["executing_dept_description"].ToString();
            if (string.IsNullOrEmpty(executingDeptDescription))
            {
                ravAnalysisWos.ExecutingDepartment = executingDept;
            }
            else
            {
                ravAnalysisWos.ExecutingDepartment = string.Format("{0} - {1}", executingDept, executingDeptDescription);
            }

            return ravAnalysisWos;
        }

        /// <summary>
        /// Loads the WO rows linked to the analysis through the same t168rcm_jobb link table, but
        /// joined to t24jobb_historikk. Only rows whose jobbspes_k equals the literal '++' are
        /// kept.
        /// </summary>
        private static List<RavAnalysisWo> GetRavAnalysisWoList(string analysisId)
        {
            // {0} is the suffix for the two department descriptions, and {1} is the id. The rows
            // are not ordered.
            string sqlReport = string.Format(@"select 
    rj.analyse_id as analysis_id,
    jh.objectid as wo_id,
    jh.navn as wo_name,
    jh.objid as equipment_id,
    jh.nedetid as down_time_value,
    jh.ned_enh as down_time_unit,
    jh.jobbkat_k as responsible_dept_code, 
    (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.jobbkat_k) as responsible_dept_description,
    jh.utf_avd as executing_dept_code,
    (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.utf_avd) as executing_dept_description,
    jh.status_k as status     
from t168rcm_jobb rj 
    inner join t24jobb_historikk jh on rj.objectid = jh.objectid 
where rj.analyse_id = {1} and jh.jobbspes_k = '++'", cStartData.LangSuffix, GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisWo> ravAnalysisWoList = new List<RavAnalysisWo>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisWo ravAnalysisWo = GetRavAnalysisWoFromDataRow(dataRow);
                ravAnalysisWoList.Add(ravAnalysisWo);
            }
            return ravAnalysisWoList;
        }

        /// <summary>
        /// Maps one WO row with the same department and down-time formatting rules as the WOS
        /// mapping, plus a status lookup.
        /// </summary>
        private static RavAnalysisWo GetRavAnalysisWoFromDataRow(DataRow dataRow)
        {
            RavAnalysisWo ravAnalysisWo = new RavAnalysisWo();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisWo.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["wo_id"] != DBNull.Value)
            {
                ravAnalysisWo.WoId = Convert.ToInt32(dataRow["wo_id"].ToString());
            }
            ravAnalysisWo.WoName = dataRow["wo_name"].ToString();
            ravAnalysisWo.FunctionalLocation = cAnalysis.AnalysisObjectName(ActiveDatabase.DatabaseHandler, dataRow["equipment_id"].ToString(), null);
            string downTimeValue = dataRow["down_time_value"].ToString();
            string downTimeUnit = ReportUtil.GetResourceLabel("COMBOTIME", dataRow["down_time_unit"].ToString());
            if (string.IsNullOrEmpty(downTimeUnit))
            {
                ravAnalysisWo.DownTime = downTimeValue;
            }
            else
            {
                ravAnalysisWo.DownTime = string.Format("{0} {1}", downTimeValue, downTimeUnit);
            }
            string responsibleDept = dataRow["responsible_dept_code"].ToString();
            string responsibleDeptDescription = dataRow["responsible_dept_description"].ToString();
            if (string.IsNullOrEmpty(responsibleDeptDescription))
            {
                ravAnalysisWo.ResponsibleDepartment = responsibleDept;
            }
            else
            {
                ravAnalysisWo.ResponsibleDepartment = string.Format("{0} - {1}", responsibleDept, responsibleDeptDescription);
            }
            string executingDept = dataRow["executing_dept_code"].ToString();
            string executingDeptDescription = dataRow["executing_dept_description"].ToString();
            if (string.IsNullOrEmpty(executingDeptDescription))
            {
                ravAnalysisWo.ExecutingDepartment = executingDept;
            }
            else
            {
                ravAnalysisWo.ExecutingDepartment = string.Format("{0} - {1}", executingDept, executingDeptDescription);
            }
            // Status is resolved through cCommonSQL.JobStatus only for a non-empty status code; a
            // DBNull or empty code leaves Status at its default.
            if (!string.IsNullOrEmpty(dataRow["status"].ToString()))
            {
                ravAnalysisWo.Status = cCommonSQL.JobStatus (ActiveDatabase.DatabaseHandler, dataRow["status"].ToString ());
            }
            return ravAnalysisWo;
        }

        /// <summary>
        /// Loads the history entries for the analysis, ordered by comment_no. This query reads no
        /// descriptions, so its only format argument is the id, in slot {0}.
        /// </summary>
        private static List<RavAnalysisHistory> GetRavAnalysisHistoryList(string analysisId)
        {
            string sqlReport = string.Format(@"select 
    analyse_id as analysis_id,
    indeks as comment_no,
    dato as comment_date,
    brukerid as registered_by,
    deltakere as participants,   
    kommentar as comment_text
from analysehistorikk 
where analyse_id = {0} 
order by comment_no", GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisHistory> ravAnalysisHistoryList = new List<RavAnalysisHistory>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisHistory ravAnalysisHistory = GetRavAnalysisHistoryFromDataRow(dataRow);
                ravAnalysisHistoryList.Add(ravAnalysisHistory);
            }
            return ravAnalysisHistoryList;
        }

        /// <summary>
        /// CommentDate stays DateTime.MinValue when dato is DBNull; the three text fields become ""
        /// for DBNull.
        /// </summary>
        private static RavAnalysisHistory GetRavAnalysisHistoryFromDataRow(DataRow dataRow)
        {
            RavAnalysisHistory ravAnalysisHistory = new RavAnalysisHistory();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisHistory.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["comment_no"] != DBNull.Value)
            {
                ravAnalysisHistory.CommentNo = Convert.ToInt32(dataRow["comment_no"].ToString());
            }
            if (dataRow["comment_date"] != DBNull.Value)
            {
                ravAnalysisHistory.CommentDate = Convert.ToDateTime(dataRow["comment_date"]);
            }
            ravAnalysisHistory.RegisteredBy = dataRow["registered_by"].ToString();
            ravAnalysisHistory.Participants = dataRow["participants"].ToString();
            ravAnalysisHistory.CommentText = dataRow["comment_text"].ToString();

            return ravAnalysisHistory;
        }

        /// <summary>
        /// Reads three text columns from the same t163rcm_analyse table as the main query,
        /// returning one RavAnalysisComment per row that matches the id.
        /// </summary>
        private static List<RavAnalysisComment> GetRavAnalysisCommentList(string analysisId)
        {
            string sqlReport = string.Format(@"select 
    analyse_id as analysis_id,
    rcm_anb as recommended_design_changes,
    rcm_innf as executed_design_changes,
    rcm_spm as analysis_questions   
from t163rcm_analyse 
where analyse_id = {0}", GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisComment> ravAnalysisCommentList = new List<RavAnalysisComment>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisComment ravAnalysisComment = GetRavAnalysisCommentFromDataRow(dataRow);
                ravAnalysisCommentList.Add(ravAnalysisComment);
            }
            return ravAnalysisCommentList;
        }

        /// <summary>
        /// A plain copy of the three text columns; DBNull becomes an empty string.
        /// </summary>
        private static RavAnalysisComment GetRavAnalysisCommentFromDataRow(DataRow dataRow)
        {
            RavAnalysisComment ravAnalysisComment = new RavAnalysisComment();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisComment.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            ravAnalysisComment.RecommendedDesignChanges = dataRow["recommended_design_changes"].ToString();
            ravAnalysisComment.ExecutedDesignChanges = dataRow["executed_design_changes"].ToString();
            ravAnalysisComment.AnalysisQuestions = dataRow["analysis_questions"].ToString();

            return ravAnalysisComment;
        }

        /// <summary>
        /// Joins the analysis to utstyr on objid, so an analysis whose objid has no utstyr row
        /// gives an empty list. Several utstyr rows with the same objid would each give an entry.
        /// </summary>
        private static List<RavAnalysisEquipmentComment> GetRavAnalysisEquipmentCommentList(string analysisId)
        {
            string sqlReport = string.Format(@"select 
    ra.analyse_id as analysis_id,
    u.objid as equipment_id,
    u.rcm_anb as recommended_design_changes,
    u.rcm_innf as executed_design_changes,
    u.rcm_spm as analysis_questions 
from t163rcm_analyse ra 
    inner join utstyr u on ra.objid = u.objid 
where ra.analyse_id = {0}", GetSqlNumber(analysisId));

            DataTable dataTable = ActiveDatabase.DatabaseHandler.GetDataTable(sqlReport);

            List<RavAnalysisEquipmentComment> ravAnalysisEquipmentCommentList = new List<RavAnalysisEquipmentComment>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                RavAnalysisEquipmentComment ravAnalysisEquipmentComment = GetRavAnalysisEquipmentCommentFromDataRow(dataRow);
                ravAnalysisEquipmentCommentList.Add(ravAnalysisEquipmentComment);
            }
            return ravAnalysisEquipmentCommentList;
        }

        /// <summary>
        /// EquipmentId is converted through its string form and stays 0 when equipment_id is
        /// DBNull.
        /// </summary>
        private static RavAnalysisEquipmentComment GetRavAnalysisEquipmentCommentFromDataRow(DataRow dataRow)
        {
            RavAnalysisEquipmentComment ravAnalysisEquipmentComment = new RavAnalysisEquipmentComment();

            if (dataRow["analysis_id"] != DBNull.Value)
            {
                ravAnalysisEquipmentComment.AnalysisId = Convert.ToInt32(dataRow["analysis_id"].ToString());
            }
            if (dataRow["equipment_id"] != DBNull.Value)
            {
                ravAnalysisEquipmentComment.EquipmentId = Convert.ToInt32(dataRow["equipment_id"].ToString());
            }
            ravAnalysisEquipmentComment.RecommendedDesignChanges = dataRow["recommended_design_changes"].ToString();
            ravAnalysisEquipmentComment.ExecutedDesignChanges = dataRow["executed_design_changes"].ToString();
            ravAnalysisEquipmentComment.AnalysisQuestions = dataRow["analysis_questions"].ToString();

            return ravAnalysisEquipmentComment;
        }
    }

    /// <summary>
    /// Report model filled by RavAnalysisDatabaseHandler.GetRavAnalysis. Lookup fields such as
    /// Event, Cause and Project hold ready-to-print "code - description" text rather than separate
    /// codes. The int? fields stay null when the database value is DBNull, and the six lists are
    /// null until GetRavAnalysis sets them.
    /// </summary>
    public class RavAnalysis
    {
        public int AnalysisId { get; set; }
        public string Revision { get; set; }
        public string FunctionalLocation { get; set; }
        public string Comment { get; set; }
        public string Event { get; set; }
        public string CauseGroup { get; set; }
        public string Cause { get; set; }
        public string EventInterval { get; set; }
        public string Dirigibility { get; set; }
        public string Followup { get; set; }
        public string ResponsiblePerson { get; set; }
        public string Project { get; set; }
        public string EventText { get; set; }
        public string ConsequenceText { get; set; }
        public string MeasuresText { get; set; }
        public string ExperienceText { get; set; }
        /// <summary>
        /// Maximum numeric risk over the analysis's risk rows; null when there are none.
        /// </summary>
        public int? HighestRisk { get; set; }
        public string HighestRiskDescription { get; set; }
        public int? AcceptableRiskThresholdValue { get; set; }
        public int? UnacceptableRiskThresholdValue { get; set; }
        public string ExecutedBy { get; set; }
        /// <summary>
        /// Non-nullable, so a missing database date shows up as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ExecutedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Set only by GetRavAnalysis after the main row is found; a RavAnalysis built elsewhere
        /// leaves these lists null.
        /// </summary>
        public List<RavAnalysisRisk> RavAnalysisRiskList { get; set; }
        public List<RavAnalysisWos> RavAnalysisWosList { get; set; }
        public List<RavAnalysisWo> RavAnalysisWoList { get; set; }
        public List<RavAnalysisHistory> RavAnalysisHistoryList { get; set; }
        public List<RavAnalysisComment> RavAnalysisCommentList { get; set; }
        public List<RavAnalysisEquipmentComment> RavAnalysisEquipmentCommentList { get; set; }
    }

    /// <summary>
    /// One entry per matching t163rcm_analyse row, holding the analysis-level versions of the three
    /// text fields also found on RavAnalysisEquipmentComment.
    /// </summary>
    public class RavAnalysisComment
    {
        public int AnalysisId { get; set; }
        public string RecommendedDesignChanges { get; set; }
        public string ExecutedDesignChanges { get; set; }
        public string AnalysisQuestions { get; set; }
    }

    /// <summary>
    /// Same three text fields as RavAnalysisComment, but read from the equipment row joined to the
    /// analysis, with that equipment's id.
    /// </summary>
    public class RavAnalysisEquipmentComment
    {
        public int AnalysisId { get; set; }
        public int EquipmentId { get; set; }
        public string RecommendedDesignChanges { get; set; }
        public string ExecutedDesignChanges { get; set; }
        public string AnalysisQuestions { get; set; }
    }

    /// <summary>
    /// One history entry. CommentNo gives the order used by the query, and CommentDate is
    /// DateTime.MinValue when the date is missing.
    /// </summary>
    public class RavAnalysisHistory
    {
        public int AnalysisId { get; set; }
        public int CommentNo { get; set; }
        public DateTime CommentDate { get; set; }
        public string RegisteredBy { get; set; }
        public string Participants { get; set; }
        public string CommentText { get; set; }
    }
}
