/*
 * Collects the data for one analysis report into eight typed lists, each filled by one SQL query
 * keyed on the analysis id. The base constructor first loads the logo and localized texts; this
 * constructor then gives every list an empty value. LoadData calls the eight loaders in a fixed
 * order. Each loader formats its SQL with cStartData.LangSuffix and the id quoted by ToSqlLiteral,
 * reads a DataTable through ActiveDatabase.databaseHandler, and throws DatabaseException unless
 * the handler answers "OK". It then turns every row into one item. Lists are replaced whole, never
 * appended to.
 */
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace JTReports
{
    /// <summary>
    /// The properties hand out the list objects themselves, so changes a caller makes to a list
    /// show up in the model until the next LoadData replaces it.
    /// </summary>
    public class RcmAnalysisReportModel : ReportModel
    {
        /// <summary>
        /// Holds rows of t163rcm_analyse for the id, each with its component, failure and risk
        /// codes resolved into text.
        /// </summary>
        public List<RcmAnalysis> RcmAnalysisList { get; private set; }
        public List<RcmAnalysisRisk> RcmAnalysisRiskList { get; private set; }
        /// <summary>
        /// Holds one item per rcm_vedltilt row of the analysis.
        /// </summary>
        public List<RcmAnalysisMaintenanceAction> RcmAnalysisMaintenanceActionList { get; private set; }
        public List<RcmAnalysisWos> RcmAnalysisWosList { get; private set; }
        public List<RcmAnalysisWo> RcmAnalysisWoList { get; private set; }
        public List<RcmAnalysisHistory> RcmAnalysisHistoryList { get; private set; }
        public List<RcmAnalysisComment> RcmAnalysisCommentList { get; private set; }
        public List<RcmAnalysisEquipmentComment> RcmAnalysisEquipmentCommentList { get; private set; }

        /// <summary>
        /// reportName is passed to the base constructor before any list exists, so the logo and
        /// text reads happen first.
        /// </summary>
        public RcmAnalysisReportModel(string reportName)
            : base(reportName)
        {
            // Each list starts empty so readers never meet null, even when LoadData was skipped or
            // failed partway.
            RcmAnalysisList = new List<RcmAnalysis>();
            RcmAnalysisRiskList = new List<RcmAnalysisRisk>();
            RcmAnalysisMaintenanceActionList = new List<RcmAnalysisMaintenanceAction>();
            RcmAnalysisWosList = new List<RcmAnalysisWos>();
            RcmAnalysisWoList = new List<RcmAnalysisWo>();
            RcmAnalysisHistoryList = new List<RcmAnalysisHistory>();
            RcmAnalysisCommentList = new List<RcmAnalysisComment>();
            RcmAnalysisEquipmentCommentList = new List<RcmAnalysisEquipmentComment>();
        }

        /// <summary>
        /// With a null analysisId every query compares analyse_id with SQL null, matches nothing,
        /// and all eight lists end up empty.
        /// </summary>
        public void LoadData(string analysisId)
        {
            // The order matters for failures: an exception stops the remaining loads, leaving
            // later lists with their previous contents beside freshly loaded earlier ones.
            RcmAnalysisList = LoadRcmAnalysisListFromDatabase(analysisId);
            RcmAnalysisRiskList = LoadRcmAnalysisRiskListFromDatabase(analysisId);
            RcmAnalysisMaintenanceActionList = LoadRcmAnalysisMaintenanceActionListFromDatabase(analysisId);
            RcmAnalysisWosList = LoadRcmAnalysisWosListFromDatabase(analysisId);
            RcmAnalysisWoList = LoadRcmAnalysisWoListFromDatabase(analysisId);
            RcmAnalysisHistoryList = LoadRcmAnalysisHistoryListFromDatabase(analysisId);
            RcmAnalysisCommentList = LoadRcmAnalysisCommentListFromDatabase(analysisId);
            RcmAnalysisEquipmentCommentList = LoadRcmAnalysisEquipmentCommentListFromDatabase(analysisId);
        }

        private List<RcmAnalysis> LoadRcmAnalysisListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Four subqueries read t243individ where funksjon_objectid = ra.objid, for
            // manufacturer, type, serial number and truncated life time; each must find at most
            // one row, and finding none yields null. t174rcm_koder is filtered by kodetype 'B' or
            // 'L' before the code is matched. trunc removes fractions from mtbf, mdt and
            // driftstid, so 36.9 becomes 36. highest_risk is the numeric maximum over the
            // analysis's t166rcm_risiko rows, and is null when there are none.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, revisjon as revision, objid as equipment_id, parent_objectid as analysis_object_id, kommentar as comment_text, (select fabrikat from t243individ where funksjon_objectid = ra.objid) as component_manufacturer, (select type_bet from t243individ where funksjon_objectid = ra.objid) as component_type, (select serienr from t243individ where funksjon_objectid = ra.objid) as component_serial_no, (select trunc(levetid) from t243individ where funksjon_objectid = ra.objid) as component_life_time, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'B' and kode = ra.anb_vedltype) as maint_action_from_dec_tree, funksjon as function_code, (select beskrivelse_{0} from t169funksjoner where kode = ra.funksjon) as function_description, funkfeil as function_failure_code, (select beskrivelse_{0} from t170funksjonsfeil where kode = ra.funkfeil) as function_failure_description, feilmode as failure_mode_code, (select beskrivelse_{0} from t116feilmode where kode = ra.feilmode) as failure_mode_description, feilaarsak as failure_cause_code, (select beskrivelse_{0} from t117feilaarsak where kode = ra.feilaarsak) as failure_cause_description, skjult as hidden_functional_failure, deteksjon as failure_detection_code, (select beskrivelse_{0} from t118feildeteksjon where kode = ra.deteksjon) as failure_detection_description, trunc(mtbf) as mtbf_value, mtbf_enh as mtbf_unit, trunc(mdt) as mdt_value, mdt_enh as mdt_unit, gjelder_for as down_time_applies_to, trunc(driftstid) as up_time, levetid as life_cycle_code, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'L' and kode = ra.levetid) as life_cycle_description, feileffekt1 as failure_consequency, (select max(to_number(risiko)) from t166rcm_risiko where analyse_id = ra.analyse_id) as highest_risk, (select aks_risiko from t233analysekategori where kode = ra.kategori) as acceptable_risk_thresh_value, (select uaks_risiko from t233analysekategori where kode = ra.kategori) as unacceptable_risk_thresh_value, utfort_av as executed_by, utfort_dato as executed_date, endret_av as modified_by, endret_dato as modified_date from t163rcm_analyse ra where analyse_id = {1}", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            // The handler writes the result into dataTable via ref and returns a status string;
            // only the exact text "OK" counts as success.
            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                // On failure no list is returned; the handler's text is passed to the exception
                // instead.
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysis> list = new List<RcmAnalysis>();
            // Each DataRow is handed to the item constructor, one item per row; the query's
            // aliases are the column names that row carries.
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysis item = new RcmAnalysis(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisRisk> LoadRcmAnalysisRiskListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Risk rows are sorted by parameter number. Both threshold columns come from a join of
            // the analysis to t233analysekategori, so the same pair repeats on every row. The
            // ledetekst_ and beskrivelse_ columns of t178rcm_risikokonf are picked by the same
            // suffix.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, risikopar as risk_parameter_no, (select ledetekst_{0} from t178rcm_risikokonf where par_nr = t166rcm_risiko.risikopar) as risk_parameter_name, (select beskrivelse_{0} from t178rcm_risikokonf where par_nr = t166rcm_risiko.risikopar) as risk_parameter_description, konsekvens as consequency, sannsynlighet as probability, to_number(risiko) as risk, (select ak.aks_risiko from t163rcm_analyse ra inner join t233analysekategori ak on ra.kategori = ak.kode where ra.analyse_id = {1}) as acceptable_risk_thresh_value, (select ak.uaks_risiko from t163rcm_analyse ra inner join t233analysekategori ak on ra.kategori = ak.kode where ra.analyse_id = {1}) as unacceptable_risk_thresh_value, kommentar as comment_text from t166rcm_risiko where analyse_id = {1} order by risk_parameter_no", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisRisk> list = new List<RcmAnalysisRisk>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisRisk item = new RcmAnalysisRisk(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisMaintenanceAction> LoadRcmAnalysisMaintenanceActionListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Reads the analysis's rcm_vedltilt rows. vedltype is described from t174rcm_koder
            // under kodetype 'B', the department from t23jobb_kategori, and the circumstance from
            // t123omstendighet. Interval and down time are truncated, so an interval of 6.5 is
            // reported as 6. There is no order by, so item order follows whatever the database
            // returns.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, vedltilt_id as maintenance_action_id, valgtype as maintenance_action_source_code, vedltype as maintenance_type_code, (select beskrivelse_{0} from t174rcm_koder where kodetype = 'B' and kode = rv.vedltype) as maintenance_type_description, trunc(interv) as interval_value, interv_enh as interval_unit, trunc(nedetid) as down_time_value, nedetid_enh as down_time_unit, avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = rv.avd) as executing_dept_description, omstendighet as circumstance_code, (select beskrivelse_{0} from t123omstendighet where omstendig_k = rv.omstendighet) as circumstance_description, kommentar as comment_text from rcm_vedltilt rv where rv.analyse_id = {1}", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisMaintenanceAction> list = new List<RcmAnalysisMaintenanceAction>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisMaintenanceAction item = new RcmAnalysisMaintenanceAction(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisWos> LoadRcmAnalysisWosListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Joins the analysis's t168rcm_jobb links to t29jobb_spesifikasjon by objectid; the
            // inner join drops links that have no specification row. Interval and down time are
            // taken as stored, without trunc.
            string sqlSentence = string.Format(@"select rj.analyse_id as analysis_id, js.objectid as wos_id, js.jobbspes_k as wos_code, js.ovskrift as wos_name, js.objid as equipment_id, js.styringstype as control_type, js.tidant_forf as interval_value, js.hvatid_forf as interval_unit, js.nedetid as down_time_value, js.ned_enh as down_time_unit, js.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.jobbkat_k) as responsible_dept_description, js.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.utf_avd) as executing_dept_description from t168rcm_jobb rj inner join t29jobb_spesifikasjon js on rj.objectid = js.objectid where rj.analyse_id = {1}", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisWos> list = new List<RcmAnalysisWos>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisWos item = new RcmAnalysisWos(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisWo> LoadRcmAnalysisWoListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Works like the specification query but reads t24jobb_historikk, keeping only rows
            // whose jobbspes_k equals the literal '++'. status_k is passed through as status.
            string sqlSentence = string.Format(@"select rj.analyse_id as analysis_id, jh.objectid as wo_id, jh.navn as wo_name, jh.objid as equipment_id, jh.nedetid as down_time_value, jh.ned_enh as down_time_unit, jh.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.jobbkat_k) as responsible_dept_description, jh.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.utf_avd) as executing_dept_description, jh.status_k as status from t168rcm_jobb rj inner join t24jobb_historikk jh on rj.objectid = jh.objectid where rj.analyse_id = {1} and jh.jobbspes_k = '++'", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisWo> list = new List<RcmAnalysisWo>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisWo item = new RcmAnalysisWo(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisHistory> LoadRcmAnalysisHistoryListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Only the id is substituted here, as {0}, since no column depends on the suffix;
            // history items are ordered by indeks.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, indeks as comment_no, dato as comment_date, brukerid as registered_by, deltakere as participants, kommentar as comment_text from analysehistorikk where analyse_id = {0} order by comment_no", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisHistory> list = new List<RcmAnalysisHistory>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisHistory item = new RcmAnalysisHistory(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisComment> LoadRcmAnalysisCommentListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Reads the same analysis row as the first query, but only its three free-text
            // columns; an unknown id gives an empty list, not an exception.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, rcm_anb as recommended_design_changes, rcm_innf as executed_design_changes, rcm_spm as analysis_questions from t163rcm_analyse where analyse_id = {0}", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisComment> list = new List<RcmAnalysisComment>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisComment item = new RcmAnalysisComment(r);
                list.Add(item);
            }

            return list;
        }

        private List<RcmAnalysisEquipmentComment> LoadRcmAnalysisEquipmentCommentListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Reads the texts stored on the utstyr row that the analysis's objid points to; if
            // there is no such row, the list is empty.
            string sqlSentence = string.Format(@"select ra.analyse_id as analysis_id, u.objid as equipment_id, u.rcm_anb as recommended_design_changes, u.rcm_innf as executed_design_changes, u.rcm_spm as analysis_questions from t163rcm_analyse ra inner join utstyr u on ra.objid = u.objid where ra.analyse_id = {0}", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RcmAnalysisEquipmentComment> list = new List<RcmAnalysisEquipmentComment>();
            foreach (DataRow r in dataTable.Rows)
            {
                RcmAnalysisEquipmentComment item = new RcmAnalysisEquipmentComment(r);
                list.Add(item);
            }

            return list;
        }
    }
}
