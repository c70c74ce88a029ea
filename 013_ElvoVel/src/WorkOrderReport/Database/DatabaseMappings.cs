/*
 * Supplies dictionaries that pair a model property name (for example Defect.ID or
 * ObjectImage.ObjectID) with the column or query alias that fills it. DefectHandler passes
 * DefectMapping, ImagesMapping and DocumentsMapping to DataTable.ToList. Every method builds and
 * returns a new dictionary, so callers may add to the result without affecting other calls.
 * Composite mappings start from a base method and add entries. Dictionary.Add throws on a
 * duplicate key, so an extension may only add keys its base lacks.
 */
using System;
using System.Collections.Generic;

using NordeNia;

namespace ElvoVel.WorkOrderReport.Database
{
    public class DatabaseMappings
    {
        /// <summary>
        /// Extends DefectBaseMapping's 30 entries with 4 more, for 34 in all.
        /// DefectHandler.GetDefectList passes it when mapping its rows to Defect.
        /// </summary>
        public static Dictionary<string, string> DefectMapping()
        {
            Dictionary<string, string> defectMapping = new Dictionary<string, string>();

            defectMapping = DefectBaseMapping();
            defectMapping.Add("DefectMode", "feilmodus");
            defectMapping.Add("DefectCause", "feilaarsak");
            defectMapping.Add("DefectDetection", "deteksjon");
            defectMapping.Add("TurnOutType", "utrykning");

            return defectMapping;
        }
        /// <summary>
        /// Defect fields shared by every defect mapping; the component columns use the same names
        /// as DravoRiaWorkOrderMapping, so both tables expose komp_fabrikat, komp_type_bet and
        /// komp_serienr.
        /// </summary>
        public static Dictionary<string, string> DefectBaseMapping()
        {
            Dictionary<string, string> defectMapping = new Dictionary<string, string>();

            // ID maps to objectid. This is the column GetDefectList filters on, and the value
            // DefectHandler compares with each image's and document's ObjectID.
            defectMapping.Add("ID", "objectid");
            defectMapping.Add("EquipmentID", "objid");
            defectMapping.Add("Name", "navn");
            defectMapping.Add("Comment", "feiltekst");
            defectMapping.Add("DefectDate", "dato");
            defectMapping.Add("DefectTime", "tidspunkt");
            defectMapping.Add("TimeDescription", "tid");
            defectMapping.Add("Corrected", "rettet");
            defectMapping.Add("Priority", "prioritet");
            defectMapping.Add("DefectResponsible", "ansvarlig");
            defectMapping.Add("Department", "avd");
            defectMapping.Add("WorkGroup", "arbeidsgruppe");
            defectMapping.Add("DownTime", "nedetid");
            defectMapping.Add("DownTimeUnit", "ned_enh");
            defectMapping.Add("ProductionBefore", "prodbefore");
            defectMapping.Add("ProductionAfter", "prodafter");
            defectMapping.Add("CreatedBy", "opprettet_av");
            defectMapping.Add("CreatedDate", "opprettet_dato");
            defectMapping.Add("Closed", "lukket");
            defectMapping.Add("RejectedBy", "avvist_av");
            defectMapping.Add("DefectNumber", "lopenr");
            defectMapping.Add("Status", "status");
            defectMapping.Add("StatusDate", "statusdato");
            defectMapping.Add("ChangedBy", "endret_av");
            defectMapping.Add("ChangedDate", "endret_dato");
            defectMapping.Add("GoalDefectJob", "feiljobb");
            defectMapping.Add("GoalCorrectiveActions", "korrtilt");
            defectMapping.Add("DefectComponentManufacturer", "komp_fabrikat");
            defectMapping.Add("DefectComponentType", "komp_type_bet");
            defectMapping.Add("DefectComponentSerialNumber", "komp_serienr");

            return defectMapping;
        }

        /// <summary>
        /// Pairs LevelNCode with column kN and LevelNName with alias kN_n for N from 1 to 10, the
        /// names DefectHandler.GetDefectList gives its per-level subqueries. uts_fabrikat,
        /// uts_type_bet and uts_serienr match that query's t243individ aliases, and nivaa and
        /// utstyr_k match its utstyr columns.
        /// </summary>
        public static Dictionary<string, string> EquipmentItemMapping()
        {
            Dictionary<string, string> equipmentItemsMapping = new Dictionary<string, string>();

            equipmentItemsMapping.Add("Level1Code", "k1");
            equipmentItemsMapping.Add("Level2Code", "k2");
            equipmentItemsMapping.Add("Level3Code", "k3");
            equipmentItemsMapping.Add("Level4Code", "k4");
            equipmentItemsMapping.Add("Level5Code", "k5");
            equipmentItemsMapping.Add("Level6Code", "k6");
            equipmentItemsMapping.Add("Level7Code", "k7");
            equipmentItemsMapping.Add("Level8Code", "k8");
            equipmentItemsMapping.Add("Level9Code", "k9");
            equipmentItemsMapping.Add("Level10Code", "k10");
            equipmentItemsMapping.Add("Level1Name", "k1_n");
            equipmentItemsMapping.Add("Level2Name", "k2_n");
            equipmentItemsMapping.Add("Level3Name", "k3_n");
            equipmentItemsMapping.Add("Level4Name", "k4_n");
            equipmentItemsMapping.Add("Level5Name", "k5_n");
            equipmentItemsMapping.Add("Level6Name", "k6_n");
            equipmentItemsMapping.Add("Level7Name", "k7_n");
            equipmentItemsMapping.Add("Level8Name", "k8_n");
            equipmentItemsMapping.Add("Level9Name", "k9_n");
            equipmentItemsMapping.Add("Level10Name", "k10_n");
            equipmentItemsMapping.Add("EquipmentComponentManufacturer", "uts_fabrikat");
            equipmentItemsMapping.Add("EquipmentComponentType", "uts_type_bet");
            equipmentItemsMapping.Add("EquipmentComponentSerialNumber", "uts_serienr");
            equipmentItemsMapping.Add("EquipmentLevel", "nivaa");
            equipmentItemsMapping.Add("EquipmentName", "uts_navn");
            equipmentItemsMapping.Add("EquipmentCategory", "utstyr_k");

            return equipmentItemsMapping;
        }
        /// <summary>
        /// Starts from WorkOrderMapping's 60 entries and adds three Job* properties on komp_
        /// columns, 63 in all. The added keys must stay absent from WorkOrderMapping, or Add
        /// throws.
        /// </summary>
        public static Dictionary<string, string> DravoRiaWorkOrderMapping()
        {
            Dictionary<string, string> workOrderMapping = new Dictionary<string, string>();

            workOrderMapping = WorkOrderMapping();
            workOrderMapping.Add("JobComponentManufacturer", "komp_fabrikat");
            workOrderMapping.Add("JobComponentType", "komp_type_bet");
            workOrderMapping.Add("JobComponentSerialNumber", "komp_serienr");


            return workOrderMapping;
        }



        /// <summary>
        /// Holds 60 entries. ID comes from objectid and ParentID from parent_objectid. Each
        /// value-and-unit pair uses two columns (nedetid and ned_enh, reptid and rep_enh). The JSA*
        /// properties come from sja_ columns, separate from the per-item rows of JSAMapping.
        /// </summary>
        public static Dictionary<string, string> WorkOrderMapping()
        {
            Dictionary<string, string> workOrderMapping = new Dictionary<string, string>();

            workOrderMapping.Add("ID", "objectid");
            workOrderMapping.Add("ParentID", "parent_objectid");
            workOrderMapping.Add("EquipmentID", "objid");
            workOrderMapping.Add("TemplateID", "js_objectid");
            workOrderMapping.Add("InstanceID", "js_teller");
            workOrderMapping.Add("JobCode", "jobbspes_k");
            workOrderMapping.Add("JobNumber", "jobbordre");
            workOrderMapping.Add("Name", "navn");
            workOrderMapping.Add("Status", "status_k");
            workOrderMapping.Add("SystemStatus", "systemstatus");
            workOrderMapping.Add("AlternativeJobCode", "altjobb_k");
            workOrderMapping.Add("CreatedBy", "opprettet_av");
            workOrderMapping.Add("CreatedDate", "opprettet_dato");
            workOrderMapping.Add("ChangedBy", "endret_av");
            workOrderMapping.Add("ChangedDate", "endret_dato");
            workOrderMapping.Add("EstimatedStartDate", "forf_dato");
            workOrderMapping.Add("EstimatedFinishDate", "frist_ferdig_dato");
            workOrderMapping.Add("PlannedStartDate", "plan_dato");
            workOrderMapping.Add("PlannedFinishDate", "ferdig_dato");
            workOrderMapping.Add("Duration", "varighet");
            workOrderMapping.Add("Condition", "omstendig_k");
            workOrderMapping.Add("Requirements", "sikkerhet_k");
            workOrderMapping.Add("Priority", "prioritet");
            workOrderMapping.Add("Cause", "arsak_k");
            workOrderMapping.Add("ResponsiblePerson", "ansvarlig");
            workOrderMapping.Add("ResponsibleDepartment", "jobbkat_k");
            workOrderMapping.Add("ExecutingPerson", "ansv_utf");
            workOrderMapping.Add("ExecutingDepartment", "utf_avd");
            workOrderMapping.Add("PersonResponsibleForExecution", "ansv_utforelse");
            workOrderMapping.Add("SafetyResponsible", "leder_sikk");
            workOrderMapping.Add("DownTimeValue", "nedetid");         
            workOrderMapping.Add("DownTimeUnit", "ned_enh");
            workOrderMapping.Add("RepairTimeValue", "reptid");         
            workOrderMapping.Add("RepairTimeUnit", "rep_enh");
            workOrderMapping.Add("Project", "prosjekt_k");
            workOrderMapping.Add("WorkGroup", "arbeidsgruppe");
            workOrderMapping.Add("Supplier", "lev_k");
            workOrderMapping.Add("CustomisedProperty1", "egenskap1");
            workOrderMapping.Add("CustomisedProperty2", "egenskap2");
            workOrderMapping.Add("CustomisedProperty3", "egenskap3");
            workOrderMapping.Add("ReminderText", "huskeliste");
            workOrderMapping.Add("StartedDate", "startet_dato");
            workOrderMapping.Add("ExecutedDate", "pabegynt_dato");
            workOrderMapping.Add("ExecutedBy", "utfor_id");
            workOrderMapping.Add("DateOfFinishedStatus", "rapp_dato");
            workOrderMapping.Add("SignedBy", "rapp_id");
            workOrderMapping.Add("SigningText", "kvittert_tekst");            
            workOrderMapping.Add("FollowUp", "followup");
            workOrderMapping.Add("PerformJSA", "sja");
            workOrderMapping.Add("JSAId", "sja_id");
            workOrderMapping.Add("JSAChangedDate", "sja_endret_dato");
            workOrderMapping.Add("JSAChangedBy", "sja_endret_id");
            workOrderMapping.Add("JSAApproved", "sja_godkjent");
            workOrderMapping.Add("JSAApprovedDate", "sja_godkjent_dato");
            workOrderMapping.Add("JSAApprovedId", "sja_godkjent_id");
            workOrderMapping.Add("JSAApprovedBy", "sja_godkjent_av");
            workOrderMapping.Add("JSAComments", "sja_kommentar");
            workOrderMapping.Add("JSAPartipicents", "sja_deltakere");
            workOrderMapping.Add("OrderText", "bestilling");
            workOrderMapping.Add("Category", "kategori");

            return workOrderMapping;
        }

        /// <summary>
        /// Person rows are tied to their work order by WorkOrderID from objectid. Both hour columns
        /// are read: timer_est into HoursEstimated and timer into HoursUsed.
        /// </summary>
        public static Dictionary<string, string> PersonMapping()
        {
            Dictionary<string, string> personMapping = new Dictionary<string, string>();

            personMapping.Add("WorkOrderID", "objectid");
            personMapping.Add("UserID", "brukerid");
            personMapping.Add("Name", "person_t");
            personMapping.Add("Date", "dayofwork");
            personMapping.Add("HoursEstimated", "timer_est");
            personMapping.Add("HoursUsed", "timer");
            personMapping.Add("StartDate", "startdate");
            personMapping.Add("EndDate", "enddate");
            personMapping.Add("AllDay", "allday");

            return personMapping;
        }

        /// <summary>
        /// Common base of the resource mappings. With estimated false it holds 8 entries: the six
        /// shared ones, ResourceID from ressnr and UsedAmount from basval_pris. With estimated true
        /// it holds 7: ResourceID comes from resnr, with one s, and there is no UsedAmount entry.
        /// </summary>
        public static Dictionary<string, string> ResourceMapping(bool estimated)
        {
            Dictionary<string, string> resourceMapping = new Dictionary<string, string>();

            resourceMapping.Add("WorkOrderID", "objectid");
            resourceMapping.Add("Code", "kode");
            resourceMapping.Add("Category", "restype");
            resourceMapping.Add("Note", "merknad");
            resourceMapping.Add("UnitAmount", "pris");
            resourceMapping.Add("Date", "dato");

            if (estimated == false)
                resourceMapping.Add("ResourceID", "ressnr");
            else
                resourceMapping.Add("ResourceID", "resnr");

            if (estimated == false )
                resourceMapping.Add("UsedAmount", "basval_pris");

            return resourceMapping;
        }

        /// <summary>
        /// In used mode, timer_est and antall_est feed the estimates, and timer and antall feed the
        /// used values. In estimated mode, the plain timer and antall feed the estimates and no
        /// Used property is mapped. Example: estimated true gives 7 + 2 = 9 entries, and false
        /// gives 8 + 4 = 12.
        /// </summary>
        public static Dictionary<string, string> PersonCategoryMapping(bool estimated)
        {
            Dictionary<string, string> resourceMapping = ResourceMapping(estimated);

            if (estimated == false )
            {
                resourceMapping.Add("HoursEstimated", "timer_est");
                resourceMapping.Add("HoursUsed", "timer");
                resourceMapping.Add("NoOfPersonsEstimated", "antall_est");
                resourceMapping.Add("NoOfPersonsUsed", "antall");
            }
            else
            {
                resourceMapping.Add("HoursEstimated", "timer");
                resourceMapping.Add("NoOfPersonsEstimated", "antall");
            }
            
            return resourceMapping;
        }

        /// <summary>
        /// Uses the same split as PersonCategoryMapping for article counts: antall is the used
        /// count in used mode but the estimated count in estimated mode. This gives 10 entries when
        /// estimated is false and 8 when it is true.
        /// </summary>
        public static Dictionary<string, string> ArticleMapping(bool estimated)
        {
            Dictionary<string, string> resourceMapping = ResourceMapping(estimated);

            if (estimated == false)
            {
                resourceMapping.Add("NoOfArticlesEstimated", "antall_est");
                resourceMapping.Add("NoOfArticlesUsed", "antall");
            }
            else
            {
               resourceMapping.Add("NoOfArticlesEstimated", "antall");
            }

            return resourceMapping;
        }

        /// <summary>
        /// The three booking entries are added in both modes, giving 11 entries when estimated is
        /// false and 10 when it is true.
        /// </summary>
        public static Dictionary<string, string> ToolMapping(bool estimated)
        {
            Dictionary<string, string> resourceMapping = ResourceMapping(estimated);

            resourceMapping.Add("Booked", "reservert");
            resourceMapping.Add("BookedFromDate", "fra_dato");
            resourceMapping.Add("BookedToDate", "til_dato");

            return resourceMapping;
        }

        /// <summary>
        /// Eight entries for JSA item rows. The work order is reached through objectid, JSAId comes
        /// from sja_nr and JSAItemId comes from sjapkt_nr.
        /// </summary>
        public static Dictionary<string, string> JSAMapping()
        {
            Dictionary<string, string> jsaMapping = new Dictionary<string, string>();
            jsaMapping.Add("WorkOrderId", "objectid");
            jsaMapping.Add("JSAId", "sja_nr");
            jsaMapping.Add("JSAItemId", "sjapkt_nr");
            jsaMapping.Add("JSAAnswer", "svar");
            jsaMapping.Add("JSARiskDescription", "risiko");
            jsaMapping.Add("JSAActionDescription", "tiltak");
            jsaMapping.Add("JSAItemName", "sja_beskrivelse");
            jsaMapping.Add("JSAItemDescription", "beskrivelse");
            return jsaMapping;
        }

        /// <summary>
        /// Unlike the person and resource mappings, WorkOrderID comes from job_objectid. ID comes
        /// from tilst_objectid and EquipmentID from uts_objectid. TaskDate and TaskValue
        /// (siste_dato, siste_verdi) sit beside the reading fields CondDateOfReading and CondValue
        /// (avlest_dato, verdi). 15 entries in all.
        /// </summary>
        public static Dictionary<string, string> TasksMapping()
        {
            Dictionary<string, string> tasksMapping = new Dictionary<string, string>();

            tasksMapping.Add("WorkOrderID", "job_objectid");
            tasksMapping.Add("ID", "tilst_objectid");
            tasksMapping.Add("EquipmentID", "uts_objectid");
            tasksMapping.Add("ValueNumber", "verdinr");
            tasksMapping.Add("Parameter", "paramnr");
            tasksMapping.Add("MeasurementType", "maletype");
            tasksMapping.Add("ValueType", "verditype");
            tasksMapping.Add("Name", "beskrivelse");
            tasksMapping.Add("TaskDate", "siste_dato");
            tasksMapping.Add("TaskValue", "siste_verdi");
            tasksMapping.Add("CondDateOfReading", "avlest_dato");
            tasksMapping.Add("CondValue", "verdi");
            tasksMapping.Add("Unit", "benevning");
            tasksMapping.Add("CondReadingDescription", "verdi_tekst");
            tasksMapping.Add("CondReadBy", "avlest_av");

            return tasksMapping;
        }
        /// <summary>
        /// TasksMapping's 15 entries plus UpperLimit from ovre_verdi and LowerLimit from
        /// nedre_verdi, 17 in all. Neither added key is in TasksMapping, so Add does not throw.
        /// </summary>
        public static Dictionary<string, string> ConditionsMapping()
        {
            Dictionary<string, string> conditionsMapping = new Dictionary<string, string>();
                      

            conditionsMapping = TasksMapping();
            conditionsMapping.Add("UpperLimit", "ovre_verdi");
            conditionsMapping.Add("LowerLimit", "nedre_verdi");

            return conditionsMapping;
        }

        /// <summary>
        /// Nine entries, each a key of TasksMapping with the same column. It leaves out ID,
        /// EquipmentID, Parameter, Name, TaskDate and TaskValue, and is built from scratch rather
        /// than from TasksMapping.
        /// </summary>
        public static Dictionary<string, string> ConditionValueMapping()
        {
            Dictionary<string, string> conditionsMapping = new Dictionary<string, string>();


            conditionsMapping.Add("WorkOrderID", "job_objectid");
            conditionsMapping.Add("MeasurementType", "maletype");
            conditionsMapping.Add("ValueType", "verditype");
            conditionsMapping.Add("ValueNumber", "verdinr");
            conditionsMapping.Add("CondDateOfReading", "avlest_dato");
            conditionsMapping.Add("CondValue", "verdi");
            conditionsMapping.Add("Unit", "benevning");
            conditionsMapping.Add("CondReadingDescription", "verdi_tekst");
            conditionsMapping.Add("CondReadBy", "avlest_av");
           
            return conditionsMapping;
        }
        /// <summary>
        /// DefectHandler's image query supplies exactly these three columns. objectid is its alias
        /// of objekt_rel.objectid1, so ObjectID holds the id of the defect the image is linked to.
        /// </summary>
        public static Dictionary<string, string> ImagesMapping()
        {
            Dictionary<string, string> jobImagesMapping = new Dictionary<string, string>();
            jobImagesMapping.Add("ObjectID", "objectid");
            jobImagesMapping.Add("Name", "dok_tittel");
            jobImagesMapping.Add("ImageId", "image_id");

            return jobImagesMapping;
        }



        /// <summary>
        /// Seven entries. DefectHandler's document query aliases objekt_rel.objectid1 to objectid,
        /// so ObjectID holds the linked defect's id. That query also selects dok_tittel,
        /// dok_filnavn, dok_kategori and doc_id for Name, FileName, DocumentCategory and
        /// DocumentID.
        /// </summary>
        public static Dictionary<string, string> DocumentsMapping()
        {
            Dictionary<string, string> jobDocumentsMapping = new Dictionary<string, string>();

            jobDocumentsMapping.Add("ObjectID", "objectid");
            jobDocumentsMapping.Add("Name", "dok_tittel");
            jobDocumentsMapping.Add("DocumentID", "doc_id");
            jobDocumentsMapping.Add("FileCode", "dok_ref");
            jobDocumentsMapping.Add("FileName", "dok_filnavn");
            jobDocumentsMapping.Add("DocumentCategory", "dok_kategori");
            jobDocumentsMapping.Add("PrintDocument", "skriv_ut");
            
            return jobDocumentsMapping;
        }
    }
}
