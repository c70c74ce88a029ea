using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoVel.Database.Mappings
{
    /// <summary>
    /// Each mapping is keyed by model property name, and the value is the DataTable column name.
    /// Every call builds a new dictionary, so callers can add entries to the result without
    /// affecting other callers.
    /// </summary>
    public class DatabaseMappings
    {
        /// <summary>
        /// Map the fields in the datatable
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> DefectMapping()
        {
            // DefectMapping extends the base set with four columns. Adding a key the base already
            // has would make Dictionary.Add throw ArgumentException.
            var q = DefectBaseMapping();
            q.Add("DefectMode", "feilmodus");
            q.Add("DefectCause", "feilaarsak");
            q.Add("DefectDetection", "deteksjon");
            q.Add("TurnOutType", "utrykning");
            return q;
        }

        /// <summary>
        /// Defect fields without additional fields that might not exist on earlier versions of DravoRia (feilmodus, feilaarsak, deteksjon and utrykning)
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> DefectBaseMapping()
        {
            // Keep this set limited to columns that every defect table has. The four optional
            // columns are added only in DefectMapping.
            var q = new Dictionary<string, string>();
            q.Add("ID", "objectid");
            q.Add("EquipmentID", "objid");
            q.Add("Name", "navn");
            q.Add("Comment", "feiltekst");
            q.Add("DefectDate", "dato");
            q.Add("DefectTime", "tidspunkt");
            q.Add("TimeDescription", "tid");
            q.Add("Corrected", "rettet");       //Y or N to indicate if the defect is corrected or not
            q.Add("Priority", "prioritet");
            q.Add("DefectResponsible", "ansvarlig");
            q.Add("Department", "avd");
            q.Add("WorkGroup", "arbeidsgruppe");
            q.Add("DownTime", "nedetid");
            q.Add("DownTimeUnit", "ned_enh");    //How the down time was measured
            q.Add("ProductionBefore", "prodbefore");    //Y or N to indicate if the defect was produced before
            q.Add("ProductionAfter", "prodafter");      //Y or N to indicate if this defect table was produced after the defect was fixed
            q.Add("CreatedBy", "opprettet_av");
            q.Add("CreatedDate", "opprettet_dato");
            q.Add("Closed", "lukket");    //Is the defect closed or not
            q.Add("RejectedBy", "avvist_av");   //Has this defect been rejected?
            q.Add("DefectNumber", "lopenr");    //Defect no
            q.Add("Status", "status");
            q.Add("StatusDate", "statusdato");
            q.Add("ChangedBy", "endret_av");
            q.Add("ChangedDate", "endret_dato");
            q.Add("GoalDefectJob", "feiljobb");         //Y or N goal of defect job
            q.Add("GoalCorrectiveActions", "korrtilt");     //Tilltak
            q.Add("DefectComponentManufacturer", "komp_fabrikat");
            q.Add("DefectComponentType", "komp_type_bet");
            q.Add("DefectComponentSerialNumber", "komp_serienr");
            return q;
        }


        /// <summary>
        /// Map a number of fields from the Equipment component
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> EquipmentItemMapping()
        {
            // The level codes and names line up with k1..k10 and k1_n..k10_n in the defect query.
            // Level N's name is looked up with nivaa = N and the codes k1..kN.
            var q = new Dictionary<string, string>();
            //Level codes
            q.Add("Level1Code", "k1");
            q.Add("Level2Code", "k2");
            q.Add("Level3Code", "k3");
            q.Add("Level4Code", "k4");
            q.Add("Level5Code", "k5");
            q.Add("Level6Code", "k6");
            q.Add("Level7Code", "k7");
            q.Add("Level8Code", "k8");
            q.Add("Level9Code", "k9");
            q.Add("Level10Code", "k10");

            //Level names
            q.Add("Level1Name", "k1_n");
            q.Add("Level2Name", "k2_n");
            q.Add("Level3Name", "k3_n");
            q.Add("Level4Name", "k4_n");
            q.Add("Level5Name", "k5_n");
            q.Add("Level6Name", "k6_n");
            q.Add("Level7Name", "k7_n");
            q.Add("Level8Name", "k8_n");
            q.Add("Level9Name", "k9_n");
            q.Add("Level10Name", "k10_n");

            //Equipment component
            q.Add("EquipmentComponentManufacturer", "uts_fabrikat");
            q.Add("EquipmentComponentType", "uts_type_bet");
            q.Add("EquipmentComponentSerialNumber", "uts_serienr");

            //Computed columns
            q.Add("EquipmentLevel", "nivaa");
            q.Add("EquipmentName", "uts_navn");
            q.Add("EquipmentCategory", "utstyr_k");
            return q;
        }


        /// <summary>
        /// Map a number of fields from the WorkOrder component
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> DravoRiaWorkOrderMapping()
        {
            // DravoRiaWorkOrderMapping adds the component columns to the shared work order set.
            // None of those keys may already exist in WorkOrderMapping, or Add throws.
            var q = WorkOrderMapping();            
            q.Add("JobComponentManufacturer", "komp_fabrikat");
            q.Add("JobComponentType", "komp_type_bet");
            q.Add("JobComponentSerialNumber", "komp_serienr");
            return q;
        }


        /// <summary>
        /// Map a number of fields from the WorkOrderView
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> ParkWorkOrderMapping()
        {
            // These keys are added on top of WorkOrderMapping and must not repeat its keys.
            var q = WorkOrderMapping();
            q.Add("PlantName", "anleggnavn"); //Plant name
            q.Add("PlantNameDirect", "anleggnavndirekte");    //According to database; work order plant name directly
            q.Add("PlantAddress", "anleggaddresse"); //Plant address
            q.Add("PlantAddressDirect", "anleggadressedirekte"); //According to database; work order plant address directly
            q.Add("ObjectName", "utstyrnavn");
            return q;
        }

        /// <summary>
        /// Maps field fields from WorkOrder view and class
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> WorkOrderMapping()
        {
            // This is the shared base for the DravoRia and Park work order mappings. Keys added
            // here can't be added again by the derived mappings.
            var q = new Dictionary<string, string>();

            //Work order fields
            q.Add("ID", "objectid");                    //Object ID for the actual job
            q.Add("EquipmentID", "objid");              //Equipment object Id
            q.Add("TemplateID", "js_objectid");           //Object ID on the job template
            q.Add("InstanceID", "js_teller");            //Item number for all job orders made on a job template
            q.Add("JobCode", "jobbspes_k");                //Job code
            q.Add("JobNumber", "jobbordre");          //Job number
            q.Add("Name", "navn");
            q.Add("AlternativeJobCode", "altjobb_k");         //Alternative job code
            // Status holds a code such as PLAN or LUKK, not a display text.
            q.Add("Status", "status_k");                    //job status code PLAN, ORD, UTFØ. APNET,KONT, LUKK
            q.Add("SystemStatus", "systemstatus");          //Can contain a number of extra flags. Full job description, printed, printed full description, full description and printed
            q.Add("Cause", "arsak_k"); 
            q.Add("Condition", "omstendig_k");                //Condition code
            q.Add("Requirements", "sikkerhet_k");                 //Requirements code
            q.Add("Project", "prosjekt_k");                   //Project code
            // Priority is read as stored, in the range 1-5.
            q.Add("Priority", "prioritet");                 //Priority, 1-5
            q.Add("ResponsibleDepartment", "jobbkat_k");          //Responsible department
            q.Add("ExecutingDepartment", "utf_avd");           //Responsible department for job execution
            q.Add("ResponsiblePerson", "ansvarlig");           //Person responsible for the job
            q.Add("ExecutingPerson", "ansv_utf");             //Person responsible for job execution
            q.Add("PersonResponsibleForExecution", "ansv_utforelse"); //tekst1, also appears to be an executor. Used in database, but not in JT

            q.Add("SafetyResponsible", "leder_sikk");          //Responsible for safety
            q.Add("WorkGroup", "arbeidsgruppe");               //Work gruop
            q.Add("Supplier", "lev_k");                         //Supplier code



            // Two properties read the same column, forf_dato. Duplicate values are allowed; only
            // duplicate keys throw.
            q.Add("JobPlanDate", "forf_dato");            //Initially 30-12-1899 (?), new value in forf_dato after change
            q.Add("EstimatedStartDate", "forf_dato");
            q.Add("EstimatedFinishDate", "frist_ferdig_dato");   //Date of estimated finish
            q.Add("PlannedStartDate", "plan_dato");        //Schedule start date
            q.Add("PlannedFinishDate", "ferdig_dato");           //Schedule finish date
            q.Add("ActualStartDate", "startet_dato");        //Actual start date
            q.Add("ActualFinishDate", "slutt_dato");        //Actual finish date
            q.Add("ExecutedDate", "pabegynt_dato");          //Date for when a work order has been conducted - all work order has a date here, even if they are just made ready
            q.Add("Duration", "varighet");

            q.Add("DateOfFinishedStatus", "rapp_dato");      //Date of job complete
            q.Add("CreatedDate", "opprettet_dato");
            q.Add("ChangedDate", "endret_dato");
            q.Add("DateOfPlannedStatus", "ordre_dato");       //Date when job status switches to order
            q.Add("DateOfOrderedStatus", "best_dato");          //Date the job status switches to BEST/APEN
            q.Add("ContractSignedDate", "kontr_dato");          //Date the job status switches to contract signed
            q.Add("EMailSentDate", "epost_dato");          //Date for e mail sending
            q.Add("PrintedDate", "uts_tid");                //Job order print date           
            
            q.Add("DownTimeValue", "nedetid");                 //Down time
            q.Add("DownTimeUnit", "ned_enh");
            q.Add("RepairTimeValue", "reptid");              //Repair time
            q.Add("RepairTimeUnit", "rep_enh");

            //User Fields in job orders
            q.Add("OrderedBy", "best_id");              //Who approved the job order                
            q.Add("PlannedBy", "ordre_id");                 //Who planned the job order
            q.Add("SignedBy", "rapp_id");               //Who signed off the work order
            q.Add("PrintedBy", "uts_id");               //Who printed the job order - Except if you use the print function
            q.Add("EMailedBy", "epost_id");                 //Who sent the order by email
            q.Add("ExecutedBy", "utfor_id");                //Who executed the job - This person SHOULD have planned it or changed status to UTFØ
            q.Add("StatusChangedBy", "status_id");              //PErson who last changed the staus of the job order
            q.Add("CreatedBy", "opprettet_av");             //Person who created the job order
            q.Add("ChangedBy", "endret_av");             //Person who last changed the job order
            

            //Tasks and job descriptions not returning parseable feedback
            q.Add("ReminderText", "huskeliste");    //Huskeliste, not really used by anyone
            q.Add("SigningText", "kvittert_tekst");     //Kvittert tekst (not really used by current users)

            //Safety
            q.Add("PerformJSA", "sja");             //Sja = Perform JSA risk analysis?
            q.Add("JSAId", "sja_id");        //ID of JSA
            q.Add("JSAChangedDate", "sja_endret_dato");
            q.Add("JSAChangedBy", "sja_endret_id");          //JSA was changed by
            q.Add("JSAApproved", "sja_godkjent");          //JSA was approved
            q.Add("JSAApprovedDate", "sja_godkjent_dato");
            q.Add("JSAApprovedId", "sja_godkjent_id");       //JSA was approved by id
            q.Add("JSAApprovedBy", "sja_godkjent_av");          //JSA was approved by
            q.Add("JSAComments", "sja_kommentar");      //Comments
                q.Add("JSAPartipicents", "sja_deltakere");  //Participents

            //WorkOrder class only fields
            q.Add("OrderText", "bestilling");           //Work order order text section, not used by old staff
            q.Add("Category", "kategori");              //Work order category (DEF, PM and so on). No longer used in this software

            return q;
        }

        /// <summary>
        /// Mapping for work order resource and is values
        /// </summary>
        /// <param name="estimated"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ArticleMapping(bool estimated)
        {
            // This builds on ResourceMapping, which differs by the estimated flag in the
            // ResourceID column and in whether UsedAmount is mapped.
            var q = ResourceMapping(estimated);
            // For actual resources, antall is the used count and antall_est holds the estimate.
            // For estimated resources, antall itself is the estimate. Example: estimated=false
            // gives NoOfArticleEstimated→antall_est and NoOfArticleUsed→antall; estimated=true
            // gives only NoOfArticleEstimated→antall.
            if (!estimated)
            {
                q.Add("NoOfArticleEstimated", "antall_est");
                q.Add("NoOfArticleUsed", "antall");
            }
            else
            {
                q.Add("NoOfArticleEstimated", "antall");
            }
            q.Add("StoreCode", "lager");    //The store where the article is from    
            return q;
        }

        /// <summary>
        /// Mapping for work order resource and its values
        /// </summary>
        /// <param name="estimated"></param>
        /// <returns></returns>
        public static Dictionary<string, string> PersonCategoryMapping(bool estimated)
        {
            // This follows the same estimated/actual split as ArticleMapping, applied to both
            // hours and number of persons.
            var q = ResourceMapping(estimated);

            //This is stored in "amount" in the table, so no additional operations are needed
            if (!estimated)
            {
                q.Add("HoursEstimated", "timer_est");
                q.Add("HoursUsed", "timer");
            }
            else
            {
                q.Add("HoursEstimated", "timer");
            }
            

            // Persons follow the same rule: antall_est and antall for actual rows, and only antall
            // for estimated rows.
            if (!estimated)
            {
                q.Add("NoOfPersonsEstimated", "antall_est");
                q.Add("NoOfPersonsUsed", "antall");
            }
            else
            {
                q.Add("NoOfPersonsEstimated", "antall");
            }

            return q;
        }

        /// <summary>
        /// Mapping for work order resource and its values
        /// </summary>
        /// <param name="estimated"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ResourceMapping(bool estimated)
        {
            var q = new Dictionary<string, string>();
            q.Add("WorkOrderID", "objectid");            
            // The item number column is spelled ressnr for actual resources and resnr for
            // estimated ones.
            if (!estimated)
                q.Add("ResourceID", "ressnr");      //Item number
            else
                q.Add("ResourceID", "resnr");      //Item number
            q.Add("Code", "kode");     //The resource code for the person, lahstfordeling or article
            q.Add("Note", "merknad");	//Used by persons registered with cost distribution

            // restype tells persons, cost distribution and articles apart. Code and Note are read
            // the same way for all three.
            q.Add("Category", "restype"); //Arbeider, Lønnsartsfordeling, Artikkel
            
            //Pris = used amount
            if(!estimated)
                q.Add("UsedAmount", "basval_pris"); //Value of the resource (Person: Hourly wage, Cost distribution: totalt kr, Article: Stk pris)
            // UnitAmount reads pris for both estimated and actual rows.
            q.Add("UnitAmount", "pris"); //Value of the resource * no per item (Person: Hourly wage, Cost distribution: totalt kr, Article: Stk pris),            
            return q;
        }

        /// <summary>
        /// Map ObjectImages generated from image tables
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string,string> ImagesMapping()
        {
            var q = new Dictionary<string, string>();
            // ObjectID is the aliased objectid1 from the relation table, not the document's own
            // objectid. That alias is what links each image to its defect.
            q.Add("ObjectID", "objectid");
            q.Add("Name", "dok_tittel");
            q.Add("ImageId", "image_id");
            return q;
        }

        /// <summary>
        /// Map ObjectDocuments generated from document tables
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> DocumentsMapping()
        {
            var q = new Dictionary<string, string>();
            // Here too, ObjectID is the owning object's id taken from the relation alias.
            q.Add("ObjectID", "objectid");
            q.Add("Name", "dok_tittel");
            q.Add("DocumentID", "doc_id");
            q.Add("FileName", "dok_filnavn");
            q.Add("DocumentCategory", "dok_kategori");
            return q;
        }

        /// <summary>
        /// Map the fields in the datatable used to read object conditions and limits
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> ConditionsMapping()
        {
            //We can use the task mapping and add to it
            Dictionary<string, string> lstTaskDescriptiveMapping = TasksMapping();

            //Add the additional info (upper and lower limits)
            lstTaskDescriptiveMapping.Add("UpperLimit", "ovre_verdi");
            lstTaskDescriptiveMapping.Add("LowerLimit", "nedre_verdi");

            //Return the mapping
            return lstTaskDescriptiveMapping;
        }

        /// <summary>
        /// Map the fields in the datatable used to read object conditions, limits and read values
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> TasksMapping()
        {
            var q = new Dictionary<string, string>();
            q.Add("WorkOrderID", "job_objectid"); //Work order the condition is attached to
            // tilst_objectid is mapped to ID, while the work order and equipment ids go to their
            // own properties.
            q.Add("ID", "tilst_objectid");         //Tilstand object id (can be used to link to values, pictures or documents)
            q.Add("EquipmentID", "uts_objectid");   //Equipment the task is realted to            
            // ValueNumber together with WorkOrderID is the pair these readings share with
            // ConditionValueMapping.
            q.Add("ValueNumber", "verdinr");          //Condition number (for example 1)
            q.Add("Parameter", "paramnr");       //Parametrer nr (for example 10)            
            q.Add("Description", "beskrivelse");    //Description of tilstand (tilstand = condition)
            q.Add("DateOfReading", "avlest_dato"); //Date of reading
            q.Add("ReadBy", "avlest_av");           //Who read the condition (name)
            q.Add("Value", "verdi");                 //Value of the condition task (tilstandsverdi, 0, 1 etc)
            q.Add("ReadingDescription", "verdi_tekst"); //Read value description (Wild spot etc)            
            q.Add("MeasurementType", "maletype");    //Measurement type
            q.Add("ValueType", "verditype");     //Value type
            
            return q;
        }

        /// <summary>
        /// Map the fields in the datatable used to read object values
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> ConditionValueMapping()
        {
            // This is a subset of TasksMapping: only the reading fields, without description,
            // parameter or type.
            var q = new Dictionary<string, string>();
            q.Add("WorkOrderID", "job_objectid"); //Work order the condition is attached to            
            q.Add("ValueNumber", "verdinr");          //Condition number (for example 1)            
            q.Add("DateOfReading", "avlest_dato"); //Date of reading
            q.Add("ReadBy", "avlest_av");           //Who read the condition (name)                           
            q.Add("Value", "verdi");                 //Value of the condition task (tilstandsverdi, 0, 1 etc)            

            return q;
        }

        /// <summary>
        /// Map fields in JSA database
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> JSAMapping()
        {
            var q = new Dictionary<string, string>();
            // The property is WorkOrderId, with a lower-case d, unlike WorkOrderID in the other
            // mappings. Keys must match the model property names exactly.
            q.Add("WorkOrderId", "objectid");
            q.Add("JSAId", "sja_nr");
            q.Add("JSAItemId", "sjapkt_nr");
            q.Add("JSAAnswer", "svar");
            q.Add("JSARiskDescription", "risiko");
            q.Add("JSAActionDescription", "tiltak");
            // JSAItemName and JSAItemDescription read two different columns, sja_beskrivelse and
            // beskrivelse.
            q.Add("JSAItemName", "sja_beskrivelse");
            q.Add("JSAItemDescription", "beskrivelse");
            return q;
        }
    }
}
