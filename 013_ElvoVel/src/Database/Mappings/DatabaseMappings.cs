/*
 * Builds dictionaries that pair model property names (keys) with database column names (values).
 * The DataTable and DataRow ToList extensions read each mapped column into its property, and
 * WorkOrderHandler.SetDataRow writes properties back through the same dictionaries, so one mapping
 * drives both loading and saving. Each call returns a new dictionary, so a caller may change it
 * without affecting others. Both directions skip any entry whose column is missing from the table
 * at hand, which lets one mapping serve queries that select only some columns.
 */
using System;
using System.Collections.Generic;

using ElvoVel.Model.WorkOrderModels;
using ElvoVel.Model.CommonModels;
using ElvoVel.Model.RecordModels;
using ElvoVel.Model.DocImage;

namespace ElvoVel.Database.Mappings
{
    public static partial class DatabaseMappings
    {
        #region PersonnelCategoryMapping

        /// <summary>
        /// ParkWorkOrderHandler reads with false and SavePersons writes with false, so only the
        /// three key columns are loaded or saved there; the estimate and hour columns are not. With
        /// false the dictionary has 3 entries, with true 9.
        /// </summary>
        public static Dictionary<string, string> PersonCategoryMapping(bool includeAll)
        {
            // Personnell category - t41personell_kategori
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            // WorkOrderID reads the objectid column of t135ressurser, which the persons query
            // selects as r.objectid; child rows are matched to their work order on this value.
            mappings.Add("WorkOrderID", "objectid");
            mappings.Add("ResourceID", "ressnr");
            mappings.Add("Category", "kode");

            if (includeAll)
            {
                mappings.Add("Employee", "bruker_id");
                mappings.Add("UnitsEstimated", "antall_est");
                mappings.Add("Units", "antall");
                mappings.Add("HoursEstimated", "timer_est");
                mappings.Add("HoursOnJob", "timer");
                mappings.Add("ResourceType", "restype");
            }

            return mappings;
        }
        #endregion

        #region ImagesMapping

        /// <summary>
        /// The keys match the three columns the images query in ParkWorkOrderHandler selects, so
        /// every mapped property is filled there.
        /// </summary>
        public static Dictionary<string, string> ImagesMapping()
        {
            // Dokument images -t 113doc_doc - t110dok_dokument
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("ObjectID", "objectid");
            mappings.Add("Title", "dok_tittel");
            mappings.Add("ImageID", "image_id");

            return mappings;
        }
        #endregion

        #region DocumentsMapping

        public static Dictionary<string, string> DocumentsMapping()
        {
            // Dokument images -t 113doc_doc - t110dok_dokument
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("ObjectID", "objectid");
            mappings.Add("Title", "dok_tittel");
            mappings.Add("Filename", "dok_filnavn");
            mappings.Add("Category", "dok_kategori");
            // DocumentID reads doc_id, the column the documents query selects.
            mappings.Add("DocumentID", "doc_id");

            return mappings;
        }
        #endregion

        #region TasksMapping

        /// <summary>
        /// The tasks query in ParkWorkOrderHandler selects no verdi_tekst, avvik_tekst or sortering
        /// column. Through that query, TaskDesc, TaskDeviation and TaskSorting keep their default
        /// values, because the column check skips them instead of failing.
        /// </summary>
        public static Dictionary<string, string> TasksMapping()
        {
            // Tasks
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("WorkOrderID", "job_objectid");
            mappings.Add("TaskID", "tilst_objectid");
            mappings.Add("ParamNr", "paramnr");
            mappings.Add("TaskSeqNr", "verdinr");
            mappings.Add("TaskTitle", "beskrivelse");
            mappings.Add("TaskDesc", "verdi_tekst");
            mappings.Add("TaskDeviation", "avvik_tekst");
            mappings.Add("TaskSorting", "sortering");

            return mappings;
        }
        #endregion

        #region WorkOrderMapping

        /// <summary>
        /// SaveWorkOrder uses this mapping to copy every mapped property into the t24jobb_historikk
        /// row it updates or inserts. Dictionary.Add throws ArgumentException on a repeated key, so
        /// each property name may appear only once here.
        /// </summary>
        public static Dictionary<string, string> WorkOrderMapping()
        {
            // WorkOrder
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            // SaveWorkOrder finds the existing row by ID, and the children loaded in
            // ParkWorkOrderHandler are attached to an order by comparing against it.
            mappings.Add("ID", "objectid");
            mappings.Add("Category", "kategori");
            mappings.Add("SeqNo", "seq_no");
            mappings.Add("PlaceOrderDepartment", "bestillende_avd");
            mappings.Add("PerformingDepartment", "utforende_avd");
            mappings.Add("WorkOrderNo", "jobbordre");
            mappings.Add("ObjectID", "objid");
            mappings.Add("WorkOrderDate", "jobbdato");
            mappings.Add("AlternativeID", "alt_objektnr");
            mappings.Add("BM", "bm");
            mappings.Add("StartDate", "start_dato");
            mappings.Add("StartTime", "start_tid");
            mappings.Add("ResponseTime", "responstid");
            mappings.Add("CompletionDate", "fram_dato");
            mappings.Add("CompletionTime", "fram_tid");
            mappings.Add("ClosedDate", "lukket_dato");
            mappings.Add("ClosedTime", "lukket_tid");
            mappings.Add("Author", "bruker_id");
            mappings.Add("ActualCost", "faktisk_pris");
            mappings.Add("EstimatedCost", "pris_est");
            mappings.Add("JobInOrderPlan", "ordreplanlagt");
            // WorkOrderHandler also reads tekst, jobspes_t and HMS_TEKST as RTF through its text
            // getters; here they are moved as ordinary column values.
            mappings.Add("WorkOrderText", "tekst");
            mappings.Add("ActualCostComment", "faktisk_pris_kom");
            mappings.Add("ShortDescrWorkOrder", "beskrivelse1");
            mappings.Add("DescrWorkOrder", "beskrivelse2");
            mappings.Add("DeviationComment", "avvik_kommentar");
            mappings.Add("StandardizedWorkOrder", "standardisert_jobb");
            mappings.Add("ReceiptText", "kvittert_tekst");
            mappings.Add("ReceiptDate", "kvittert_dato");
            mappings.Add("Reference", "referanse");
            mappings.Add("ReceiptUserID", "kvittert_bruker");
            mappings.Add("ReportType", "rapportadresse_type");
            mappings.Add("printjg", "printjg");
            mappings.Add("ReportAddress", "rapportadresse");
            mappings.Add("WorkStarted", "pabegynt");
            mappings.Add("CompletedDate", "ferdigdato");
            mappings.Add("CompletedUserID", "ferdigb");
            mappings.Add("WorkOrderStandardText", "jobspes_t");
            mappings.Add("HESText", "HMS_TEKST");
            mappings.Add("ReceiptRating", "kvit_vurd");
            mappings.Add("CreateDate", "opprettet");
            mappings.Add("CreateUserID", "opprettet_av");
            mappings.Add("ChangeDate", "endret_dato");
            mappings.Add("ChangeUserID", "endret_av");
            mappings.Add("OriginalWorkOrderID", "arvet_fra_objid");
            mappings.Add("BonusOrderComment", "bonus_kommentar");
            mappings.Add("DescriptionFreeText", "js_fastetekst");
            mappings.Add("CostPlace", "kost_sted");
            mappings.Add("CostLocation", "koststed");
            mappings.Add("Costs", "kostnader");
            mappings.Add("RefMeter", "videreforing_meter");
            mappings.Add("RefWO", "videreforing_jo");
            mappings.Add("DoubleAddressColumn", "dobbeltsp");
            mappings.Add("UpdateChange", "oppdateringsendring");
            mappings.Add("ClosingDate", "lukkedato");
            mappings.Add("YearCategory", "arkorr");
            mappings.Add("Description", "js_fri_tekst");
            mappings.Add("ReceiptComment", "kvittert_bem");
            mappings.Add("CalculateCost", "fakt_avg");
            mappings.Add("InvoiceInfo", "fakt_reg_tekst");
            mappings.Add("ExternalJob", "for_sluttbru");
            mappings.Add("Department", "avdeling");
            mappings.Add("InternalBConsumption", "int_eme");
            mappings.Add("InternalEConsumption", "int_cemt");
            mappings.Add("OriginalAverageAdjustment", "ork_cmore");
            mappings.Add("OriginalAverageAdjPercent", "ok_m_pro");
            mappings.Add("DepreciationPercent", "do_pro");
            mappings.Add("RenovationPercentage", "ao_pro");
            mappings.Add("PersonnellPercentage", "bare_p_ps");
            mappings.Add("NormalLoadHour", "norm_t_as_ul");
            mappings.Add("OutlayPercentage", "vare_p_pro");
            mappings.Add("SalesBonusPercentageOutlays", "to_m_pp");
            mappings.Add("BonusOutlayPercentage", "vb_pro");
            mappings.Add("ForemanPercentageOvertimeHours", "f_pro_at_as_ul");
            mappings.Add("SalesBonusPercentagePerson", "to_m_kk");
            mappings.Add("ConsumptionPercentage", "fb_pro");
            mappings.Add("ConsumptionSalesPercentage", "ob_pro");
            mappings.Add("ForemanPercentageNormalHours", "f_pro_at_as_ul_054");
            mappings.Add("Version", "versjonsnr");
            // These two properties map to an empty column name, which matches no table column, so
            // they are neither read nor written through this mapping. GetWorkOrders sets
            // ExistsInDatabase itself after loading.
            mappings.Add("IsDirty", "");
            mappings.Add("ProlandID", "proland_objectid");
            mappings.Add("ExistsInDatabase", "");
            // anleggnavndirekte is an alias computed by the park work order query. SaveWorkOrder's
            // update path fills a row read by select * on t24jobb_historikk, so the column check
            // skips it there.
            mappings.Add("ProlandName", "anleggnavndirekte");

            return mappings;
        }
    
        #endregion
    }
}
