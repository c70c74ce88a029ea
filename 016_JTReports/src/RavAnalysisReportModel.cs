/*
 * Loads every data set for one analysis report from the database into seven typed lists, one list
 * per query. The base constructor runs first and loads the logo and localized texts. This
 * constructor then sets each list to empty, so none is null before LoadData is called. LoadData
 * runs the seven loaders in a fixed sequence. Each loader builds an SQL string with the analysis
 * id quoted by ToSqlLiteral, reads it into a DataTable through ActiveDatabase.databaseHandler, and
 * wraps each row in its item type. A failed read throws DatabaseException and stops the sequence.
 */
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace JTReports
{
    /// <summary>
    /// Holds the result lists for one analysis; LoadData replaces the lists rather than filling
    /// them in place.
    /// </summary>
    public class RavAnalysisReportModel : ReportModel
    {
        /// <summary>
        /// Holds one item per t163rcm_analyse row whose analyse_id matches; the private setter lets
        /// only this class swap in a new list.
        /// </summary>
        public List<RavAnalysis> RavAnalysisList { get; private set; }
        public List<RavAnalysisRisk> RavAnalysisRiskList { get; private set; }
        public List<RavAnalysisWos> RavAnalysisWosList { get; private set; }
        public List<RavAnalysisWo> RavAnalysisWoList { get; private set; }
        public List<RavAnalysisHistory> RavAnalysisHistoryList { get; private set; }
        public List<RavAnalysisComment> RavAnalysisCommentList { get; private set; }
        public List<RavAnalysisEquipmentComment> RavAnalysisEquipmentCommentList { get; private set; }

        /// <summary>
        /// reportName goes to the base constructor, which uses it to pick the localized texts for
        /// this report.
        /// </summary>
        public RavAnalysisReportModel(string reportName) 
            : base(reportName)
        {
            // Empty lists give the report something to enumerate even if LoadData is never called,
            // or throws before reaching a given loader.
            RavAnalysisList = new List<RavAnalysis>();
            RavAnalysisRiskList = new List<RavAnalysisRisk>();
            RavAnalysisWosList = new List<RavAnalysisWos>();
            RavAnalysisWoList = new List<RavAnalysisWo>();
            RavAnalysisHistoryList = new List<RavAnalysisHistory>();
            RavAnalysisCommentList = new List<RavAnalysisComment>();
            RavAnalysisEquipmentCommentList = new List<RavAnalysisEquipmentComment>();
        }

        /// <summary>
        /// analysisId may be null: ToSqlLiteral then inserts the SQL keyword null, and a comparison
        /// with null matches no rows, so each list comes back empty.
        /// </summary>
        public void LoadData(string analysisId)
        {
            // Loads run one after another; if one throws, the lists before it already hold new
            // data while the lists after it keep their earlier contents.
            RavAnalysisList = LoadRavAnalysisListFromDatabase(analysisId);
            RavAnalysisRiskList = LoadRavAnalysisRiskListFromDatabase(analysisId);
            RavAnalysisWosList = LoadRavAnalysisWosListFromDatabase(analysisId);
            RavAnalysisWoList = LoadRavAnalysisWoListFromDatabase(analysisId);
            RavAnalysisHistoryList = LoadRavAnalysisHistoryListFromDatabase(analysisId);
            RavAnalysisCommentList = LoadRavAnalysisCommentListFromDatabase(analysisId);
            RavAnalysisEquipmentCommentList = LoadRavAnalysisEquipmentCommentListFromDatabase(analysisId);
        }

        private List<RavAnalysis> LoadRavAnalysisListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Each scalar subquery turns a code into its text from the beskrivelse_ column named
            // by cStartData.LangSuffix; a code with no row yields null, and each lookup must find
            // at most one row per code. trunc(mtbf) drops the fraction, so 12.7 becomes 12.
            // to_number makes highest_risk a numeric maximum, so risks 9 and 12 give 12; with no
            // risk rows it is null.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, revisjon as revision, objid as equipment_id, parent_objectid as analysis_object_id, kommentar as comment_text, roshendelse as event_code, (select beskrivelse_{0} from roshendelse where kode = ra.roshendelse) as event_description, rosarsaksgrp as cause_group_code, (select beskrivelse_{0} from rosarsaksgrp where kode = ra.rosarsaksgrp) as cause_group_description, rosarsak as cause_code, (select beskrivelse_{0} from rosarsak where kode = ra.rosarsak) as cause_description, rosstyrbarhet as dirigibility_code, (select beskrivelse_{0} from rosstyrbarhet where kode = ra.rosstyrbarhet) as dirigibility_description, rosoppfolging as followup_code, (select beskrivelse_{0} from rosoppfolging where kode = ra.rosoppfolging) as followup_description, trunc(mtbf) as event_interval_value, mtbf_enh as event_interval_unit, hendelse_tekst as event_text, konsekvens_tekst as consequence_text, roseksisterende as measures_text, rosargumenter as experience_text, (select max(to_number(risiko)) from t166rcm_risiko where analyse_id = ra.analyse_id) as highest_risk, (select aks_risiko from t233analysekategori where kode = ra.kategori) as acceptable_risk_thresh_value, (select uaks_risiko from t233analysekategori where kode = ra.kategori) as unacceptable_risk_thresh_value, utfort_av as executed_by, utfort_dato as executed_date, endret_av as modified_by, endret_dato as modified_date from t163rcm_analyse ra where analyse_id = {1}", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            // GetDataTable fills dataTable through the ref argument and reports the outcome as
            // text; anything other than "OK" is treated as failure.
            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                // The handler's returned text becomes the exception's argument, so the caller gets
                // that message and no partial list.
                throw new DatabaseException(retVal);
            }

            List<RavAnalysis> list = new List<RavAnalysis>();
            // Rows are wrapped in the order the database returns them; this query has no order by,
            // so that order is not fixed.
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysis item = new RavAnalysis(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisRisk> LoadRavAnalysisRiskListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // The two threshold subqueries look up the analysis's category through
            // t163rcm_analyse, so every risk row carries the same acceptable and unacceptable
            // values. Rows are sorted by the risk_parameter_no alias, and to_number(risiko)
            // returns each risk as a number.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, risikopar as risk_parameter_no, (select ledetekst_{0} from t178rcm_risikokonf where par_nr = t166rcm_risiko.risikopar) as risk_parameter_name, (select beskrivelse_{0} from t178rcm_risikokonf where par_nr = t166rcm_risiko.risikopar) as risk_parameter_description, konsekvens as consequency, sannsynlighet as probability, to_number(risiko) as risk, (select ak.aks_risiko from t163rcm_analyse ra inner join t233analysekategori ak on ra.kategori = ak.kode where ra.analyse_id = {1}) as acceptable_risk_thresh_value, (select ak.uaks_risiko from t163rcm_analyse ra inner join t233analysekategori ak on ra.kategori = ak.kode where ra.analyse_id = {1}) as unacceptable_risk_thresh_value, kommentar as comment_text from t166rcm_risiko where analyse_id = {1} order by risk_parameter_no", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisRisk> list = new List<RavAnalysisRisk>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisRisk item = new RavAnalysisRisk(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisWos> LoadRavAnalysisWosListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // The inner join keeps only t168rcm_jobb links whose objectid has a row in
            // t29jobb_spesifikasjon, so a link without one adds no item. Department descriptions
            // come from t23jobb_kategori, looked up once for the responsible code and once for the
            // executing code.
            string sqlSentence = string.Format(@"select rj.analyse_id as analysis_id, js.objectid as wos_id, js.jobbspes_k as wos_code, js.ovskrift as wos_name, js.objid as equipment_id, js.styringstype as control_type, js.tidant_forf as interval_value, js.hvatid_forf as interval_unit, js.nedetid as down_time_value, js.ned_enh as down_time_unit, js.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.jobbkat_k) as responsible_dept_description, js.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = js.utf_avd) as executing_dept_description from t168rcm_jobb rj inner join t29jobb_spesifikasjon js on rj.objectid = js.objectid where rj.analyse_id = {1}", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisWos> list = new List<RavAnalysisWos>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisWos item = new RavAnalysisWos(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisWo> LoadRavAnalysisWoListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Uses the same link table as the Wos query, but joins it to t24jobb_historikk and
            // keeps only rows where jh.jobbspes_k equals the literal '++'. History rows with any
            // other value there add no item.
            string sqlSentence = string.Format(@"select rj.analyse_id as analysis_id, jh.objectid as wo_id, jh.navn as wo_name, jh.objid as equipment_id, jh.nedetid as down_time_value, jh.ned_enh as down_time_unit, jh.jobbkat_k as responsible_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.jobbkat_k) as responsible_dept_description, jh.utf_avd as executing_dept_code, (select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = jh.utf_avd) as executing_dept_description, jh.status_k as status from t168rcm_jobb rj inner join t24jobb_historikk jh on rj.objectid = jh.objectid where rj.analyse_id = {1} and jh.jobbspes_k = '++'", cStartData.LangSuffix, ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisWo> list = new List<RavAnalysisWo>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisWo item = new RavAnalysisWo(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisHistory> LoadRavAnalysisHistoryListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // No column here depends on the suffix, so only the id is formatted in, as {0}. Items
            // come out sorted by indeks under its alias comment_no.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, indeks as comment_no, dato as comment_date, brukerid as registered_by, deltakere as participants, kommentar as comment_text from analysehistorikk where analyse_id = {0} order by comment_no", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisHistory> list = new List<RavAnalysisHistory>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisHistory item = new RavAnalysisHistory(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisComment> LoadRavAnalysisCommentListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Reads the three text columns of the same t163rcm_analyse row as the first query,
            // giving one item per matching analysis row.
            string sqlSentence = string.Format(@"select analyse_id as analysis_id, rcm_anb as recommended_design_changes, rcm_innf as executed_design_changes, rcm_spm as analysis_questions from t163rcm_analyse where analyse_id = {0}", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisComment> list = new List<RavAnalysisComment>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisComment item = new RavAnalysisComment(r);
                list.Add(item);
            }

            return list;
        }

        private List<RavAnalysisEquipmentComment> LoadRavAnalysisEquipmentCommentListFromDatabase(string analysisId)
        {
            DataTable dataTable = new DataTable();
            // Joins the analysis to utstyr on objid, so these texts are the ones stored on the
            // equipment, not on the analysis. An analysis whose objid has no utstyr row gives an
            // empty list.
            string sqlSentence = string.Format(@"select ra.analyse_id as analysis_id, u.objid as equipment_id, u.rcm_anb as recommended_design_changes, u.rcm_innf as executed_design_changes, u.rcm_spm as analysis_questions from t163rcm_analyse ra inner join utstyr u on ra.objid = u.objid where ra.analyse_id = {0}", ToSqlLiteral(analysisId));

            string retVal = ActiveDatabase.databaseHandler.GetDataTable(ref dataTable, sqlSentence);
            if (retVal != "OK")
            {
                throw new DatabaseException(retVal);
            }

            List<RavAnalysisEquipmentComment> list = new List<RavAnalysisEquipmentComment>();
            foreach (DataRow r in dataTable.Rows)
            {
                RavAnalysisEquipmentComment item = new RavAnalysisEquipmentComment(r);
                list.Add(item);
            }

            return list;
        }
    }
}
