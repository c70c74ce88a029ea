/*
 * Builds one shared SQL query for budget messages and runs it with search filters, and separately
 * defines a three-table DataSet for Gantt chart data. The query is assembled once, when the type
 * is first initialized, from values in NordeNia.cStartData. It joins message_base to
 * budget_message_detail and to the equipment table, with subqueries that add readable descriptions
 * for codes. Both search methods add a where clause that keeps only 'BUD' messages whose status is
 * not 'D'. They pass the query through cJTGetDataLists.ReplaceCodeAndName and load the rows into a
 * "BUDGETMESSAGE" table of the caller's DataSet. GanttViewDataSet creates the Tasks,
 * TaskDependencies and Resources tables in its constructor, and FillData loads Tasks through the
 * active connection.
 */
using System;
using System.Collections;
using System.Data;
using CommonLibraries.DatabaseManager;

namespace WELDEBEX.Objektklasser
{
    /// <summary>
    /// Has only static search members plus the shared query string; the empty instance constructor
    /// adds nothing to cObject.
    /// </summary>
    public class BudgetMessage: cObject
    {
        public BudgetMessage()
        {
        }

        /// <summary>
        /// True when UseCodeAndName is anything other than "1". It must stay declared above
        /// budgetMessageSQL, because static field initializers run in text order; if moved below,
        /// budgetMessageSQL would read it as false and always take the raw-column branch.
        /// </summary>
        private static bool showutsname = NordeNia.cStartData.UseCodeAndName != "1";

        /// <summary>
        /// Built once per process, so the LangSuffix picked into the column names (beskrivelse_ or
        /// ledetekst_ plus suffix) and the showutsname branch are fixed at first use of the type.
        /// The left joins keep messages that have no detail or equipment row, and their detail
        /// columns come back null. Each decode returns 'J' for 1 and 'N' for anything else,
        /// including null. With showutsname true, k1..k10 come from the matching hierarchy rows at
        /// levels 1 to 10 for the message's equipment. Otherwise they are the equipment row's own
        /// k1..k10 plus its navn as utstyrnavn.
        /// </summary>
        public static string budgetMessageSQL = "select 'CoinSmall' foldericon, message_base.*, budget_message_detail.*," +
                                                "(select description from message_status where code=status_code and message_type_code='BUD') status," +
                                                string.Format("(select beskrivelse_{0} applies_to from t23jobb_kategori where jobbkat_k = message_base.department_code) applies_to , ", NordeNia.cStartData.LangSuffix) +
                                                string.Format("(select ledetekst_{0} from jtprioritet where kategori = 'J' and kode = budget_message_detail.PRIORITY_CODE) priority, ", NordeNia.cStartData.LangSuffix) +
                                                string.Format("(select ledetekst_{0} from jtprioritet where kategori = 'BUDGET_INT' and kode = budget_message_detail.INTERNAL_PRIORITY_CODE) budget_internal_priority, ", NordeNia.cStartData.LangSuffix) +
                                                string.Format("(select ledetekst_{0} from jtprioritet where kategori = 'BUDGET' and kode = budget_message_detail.BUDGET_PRIORITY_CODE) budget_priority, ", NordeNia.cStartData.LangSuffix) +
                                                string.Format("(select beskrivelse_{0} from t23jobb_kategori where jobbkat_k = message_base.department_code) notifies_to, ", NordeNia.cStartData.LangSuffix) +
                                                "(select person_t from t146person where firma_k = 'INTERN' and person_k=budget_message_detail.EVALUATION_RESPONSIBLE) evaluation_responsible_person, " +
                                                string.Format("(select beskrivelse_{0} from t124arsak where arsak_k = budget_message_detail.CAUSE_CODE) cause, ", NordeNia.cStartData.LangSuffix) +
                                                "decode(budget_message_detail.revision, 1, 'J', 'N') revision_portal, decode(budget_message_detail.downtime_needed, 1, 'J', 'N') out, " +
                                                string.Format("(select beskrivelse_{0} from tidsenheter where kode = budget_message_detail.DOWNTIME_UNIT) downtimeunit, ", NordeNia.cStartData.LangSuffix) +
                                                string.Format("(select beskrivelse_{0} from t123omstendighet where omstendig_k = budget_message_detail.circumstance_code) circumstance, ", NordeNia.cStartData.LangSuffix) +
                                                "decode(budget_message_detail.SHA_COORDINATOR_NEEDED, 1, 'J', 'N') sha, gardeto_util.GetMonthByNumer(budget_message_detail.OPTIMAL_START_MONTH) start_month, gardeto_util.GetMonthByNumer(budget_message_detail.OPTIMAL_COMPLETION_MONTH) completion_month, (select navn from t154aktivitetskode where kode = budget_message_detail.activity_code) activity, " +
                                                (showutsname ?
                                                     "case when equipment_id = null then null else (select replacetextnavn1 from utstyr h, utstyr uts where h.kategori = uts.kategori and h.nivaa = 1 and h.k1 = uts.k1 and uts.objid = equipment_id) end as k1, case when equipment_id = null then null else (select replacetextnavn2 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 2 and h.k1 = uts.k1 and h.k2 = uts.k2 and uts.objid = equipment_id) end as k2, case when equipment_id = null then null else (select replacetextnavn3 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 3 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and uts.objid = equipment_id) end as k3, case when equipment_id = null then null else (select replacetextnavn4 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 4 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and uts.objid = equipment_id) end as k4, case when equipment_id = null then null else (select replacetextnavn5 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 5 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and uts.objid = equipment_id) end as k5, case when equipment_id = null then null else (select replacetextnavn6 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 6 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and h.k6 = uts.k6 and uts.objid = equipment_id) end as k6, case when equipment_id = null then null else (select replacetextnavn7 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 7 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and h.k6 = uts.k6 and h.k7 = uts.k7 and uts.objid = equipment_id) end as k7, case when equipment_id = null then null else (select replacetextnavn8 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 8 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and h.k6 = uts.k6 and h.k7 = uts.k7 and h.k8 = uts.k8 and uts.objid = equipment_id) end as k8, case when equipment_id = null then null else (select replacetextnavn9 from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 9 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and h.k6 = uts.k6 and h.k7 = uts.k7 and h.k8 = uts.k8 and h.k9 = uts.k9 and uts.objid = equipment_id) end as k9, case when equipment_id = null then null else (select replacetextnavnA from utstyr h, utstyr uts where h.kategori =  uts.kategori and h.nivaa = 10 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and h.k4 = uts.k4 and h.k5 = uts.k5 and h.k6 = uts.k6 and h.k7 = uts.k7 and h.k8 = uts.k8 and h.k9 = uts.k9 and h.k10 = uts.k10 and uts.objid = equipment_id) end as k10 " :
                                                "u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, u.navn utstyrnavn ") + "from message_base left join budget_message_detail on message_base.id = budget_message_detail.id left join utstyr u on message_base.equipment_id = u.objid";

                #region static methods ---------------------------------------
		/// <summary>
		/// Returns "OK" on success, or the database message on failure. A DatabaseException is
		/// caught here and not passed on, but other exceptions still reach the caller. Results go
		/// into the "BUDGETMESSAGE" table of resultDataset.
		/// </summary>
		public static string AdvancedSearch(DatabaseHandler connection, 
                                            ref System.Data.DataSet resultDataset, 
                                            ArrayList queryList)
        {
            string res = "OK";

            try
            {
                string restSQL;
                string whereString = string.Empty;

                // Turns the criteria in queryList into a SQL condition, using the "BUD_REQ" values
                // for both of the named arguments shown and an empty last argument.
                whereString = cObject.BuildAdvancedSearchWhere(queryList, 
                                                               "BUD_REQ", 
                                                               "BUD_REQ", 
                                                               ""); 
            
                // The budget-type and status filter is always added, so a search with no criteria
                // still returns only non-'D' budget messages. For example, a built condition c
                // gives "c and message_type_code = 'BUD' and status_code not in ('D')".
                if (string.IsNullOrEmpty(whereString))
                {
                    whereString = "message_type_code = 'BUD' and status_code not in ('D')";
                }
                else
                {
                    whereString = whereString + " and message_type_code = 'BUD' and status_code not in ('D')";
                }

                // ReplaceCodeAndName runs on every call, but the shared budgetMessageSQL string
                // itself is not changed.
                restSQL = cJTGetDataLists.ReplaceCodeAndName(budgetMessageSQL) +
                          " where " + whereString;

                res = connection.GetDataSet(ref resultDataset, "BUDGETMESSAGE", restSQL);
                
                // A non-"OK" result is thrown as a DatabaseException so the catch below can turn
                // it into the returned DatabaseMessage.
                if (res != "OK")
                {
                    throw new DatabaseException(res);
                }
            }
            catch (DatabaseException dbExc)
            {
                res = dbExc.DatabaseMessage;
            }

            return res;
        }

        /// <summary>
        /// When s_value is empty, nothing is queried, ds is left untouched and "OK" is returned. A
        /// null s_value throws on the Length check. Unlike AdvancedSearch, a failed GetDataSet
        /// throws a DatabaseException out to the caller instead of returning the message.
        /// </summary>
        public static string SimpleSearch(DatabaseHandler conn, 
                                          ref System.Data.DataSet ds,
                                          string s_value, 
                                          cUserQuery usr_qry)
        {
            string error_message = "OK";

            if (s_value.Length > 0)
            {
                // Builds the condition from the typed value and the user query settings, with the
                // "BUD_REQ" argument and an empty last argument.
                string whereString = cObject.BuildSimpleSearchWhere(s_value, 
                                                                    usr_qry,
                                                                    "BUD_REQ",
                                                                    ""); 
                
                // Same fallback and suffix as AdvancedSearch, so both searches share one fixed
                // filter on type and status.
                if (string.IsNullOrEmpty(whereString))
                {
                    whereString = "message_type_code = 'BUD' and status_code not in ('D')";
                }
                else
                {
                    whereString = whereString + " and message_type_code = 'BUD' and status_code not in ('D')";
                }

                if (whereString.Length > 0)
                {
                    string selectionSql = cJTGetDataLists.ReplaceCodeAndName(budgetMessageSQL) + " where " +
                        whereString;
                    // Fills the "BUDGETMESSAGE" table of ds, using the same table name as
                    // AdvancedSearch.
                    error_message = conn.GetDataSet(ref ds, "BUDGETMESSAGE", selectionSql);
                    if (error_message != "OK")
                    {
                        throw new DatabaseException(error_message);
                    }
                }
            }
            return error_message;
        }
        #endregion

    }

    //For Gantt Chart

    public class GanttViewDataSet : DataSet
    {
        /// <summary>
        /// Set up in the constructor and added to Tables there. Assigning a new table through a
        /// property setter changes only the field, so Tables keeps the old instance.
        /// </summary>
        private DataTable tasks;
        private DataTable tasksdependencies;
        private DataTable resources;

        public event EventHandler ganttviewdataupdated;

        public DataTable Tasks
        {
            get
            {
                return tasks;
            }
            set
            {
                tasks = value;
            }
        }

        public DataTable TaskDependencies
        {
            get
            {
                return tasksdependencies;
            }
            set
            {
                tasksdependencies = value;
            }
        }

        public DataTable Resources
        {
            get
            {
                return resources;
            }
            set
            {
                resources = value;
            }
        }

        /// <summary>
        /// Sends tasks by reference to the helper along with the active connection and the local
        /// query string, so the helper can fill or replace the Tasks table. If it replaces the
        /// reference, Tables still holds the original table.
        /// </summary>
        public void FillData()
        {
            string queryString = "";

            NordeNia.HelpClasses.GetDataForTable(JTDBConn.cActiveConn.ActiveConn, ref tasks, queryString);
        }

        public void CommitTasks()
        {
            
        }

        public void CommitTaskDependencies()
        {

        }

        /// <summary>
        /// Only sets up empty tables with typed columns; no rows, primary keys or relations are
        /// created.
        /// </summary>
        public GanttViewDataSet()
        {
            // The name of the DataSet.
            this.DataSetName = "TasksDataSet";
            // Put the schema at the begining of the serialization process.
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            //New Table Tasks
            tasks = new DataTable("Tasks");
            // The Tasks columns use Int32 for ids, label, percent and event type, DateTime for the
            // start and end, and bool for AllDay. Values added to rows must convert to these types
            // or the DataTable rejects them.
            tasks.Columns.Add(new DataColumn("Id", typeof(Int32)));
            tasks.Columns.Add(new DataColumn("ResourceId", typeof(Int32)));
            tasks.Columns.Add(new DataColumn("Subject", typeof(string)));
            tasks.Columns.Add(new DataColumn("Description", typeof(string)));
            tasks.Columns.Add(new DataColumn("StartTime", typeof(DateTime)));
            tasks.Columns.Add(new DataColumn("EndTime", typeof(DateTime)));
            tasks.Columns.Add(new DataColumn("AllDay", typeof(bool)));
            tasks.Columns.Add(new DataColumn("Label", typeof(Int32)));
            tasks.Columns.Add(new DataColumn("Location", typeof(string)));
            tasks.Columns.Add(new DataColumn("PercentComplete", typeof(Int32)));
            tasks.Columns.Add(new DataColumn("RecurrenceInfo", typeof(string)));
            tasks.Columns.Add(new DataColumn("ReminderInfo", typeof(string)));
            tasks.Columns.Add(new DataColumn("EventType", typeof(Int32)));
            
            // No DataRelation or constraint links Parent and Dependent to Tasks.Id, so dependency
            // rows are not checked against existing tasks.
            tasksdependencies = new DataTable("TaskDependencies");
            tasksdependencies.Columns.Add(new DataColumn("Id", typeof(Int32)));
            tasksdependencies.Columns.Add(new DataColumn("Parent", typeof(Int32)));
            tasksdependencies.Columns.Add(new DataColumn("Dependent", typeof(Int32)));
            tasksdependencies.Columns.Add(new DataColumn("Type", typeof(Int32)));

            // ParentId is a plain Int32 column; nothing here enforces that it refers to another
            // resource Id.
            resources = new DataTable("Resources");
            resources.Columns.Add(new DataColumn("Id", typeof(Int32)));
            resources.Columns.Add(new DataColumn("ParentId", typeof(Int32)));
            resources.Columns.Add(new DataColumn("Description", typeof(System.String)));
            resources.Columns.Add(new DataColumn("DaysPlanned", typeof(Int32)));

            // Adding the tables after their columns are defined puts them into the schema that
            // IncludeSchema writes out. They are the same objects the properties return, unless a
            // setter replaces them later.
            this.Tables.Add(tasks);
            this.Tables.Add(tasksdependencies);
            this.Tables.Add(resources);
        }
    }
}
