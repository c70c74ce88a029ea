/*
 * Reads work-order report data from the database and turns it into model objects: work orders from
 * the history, specification and plan tables, their child collections, details of the previous
 * order in the same series, and code-to-text lookups. Public entry points first normalise incoming
 * ids through SqlNumber. They then splice the ids into SQL text, fetch a DataTable through the
 * inherited DatabaseHandler and map the rows with DatabaseMappings. Most mapped objects get a
 * reference back to this handler or to DatabaseHandler. Lookup tables are loaded into private
 * lists on first use and kept for the life of the instance, and noOfElements is shared between
 * GetPreviousConditions and NoOfOldCondValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoVel.BaseReport.Database;
using CommonLibraries.DatabaseManager;
using System.Data;
using ElvoVel.WorkOrderReport.Model;
using ElvoVel.BaseReport;
using NordeNia;
using System.Security.Principal;

namespace ElvoVel.WorkOrderReport.Database
{
    /// <summary>
    /// Work-order specialisation of ReportDatabaseHandler; every query goes through the inherited
    /// DatabaseHandler, and language-dependent columns use the inherited GetLangSuffix.
    /// </summary>
    public class WorkOrderReportDatabaseHandler : ReportDatabaseHandler
    {
        /// <summary>
        /// Lazy caches for the lookup methods below. Each stays null until its first lookup, is
        /// then filled from one query and is never refreshed, so code-table changes made later are
        /// not seen by this instance.
        /// </summary>
        List<PersonnellCategory> personnellcategories;
        List<Article> articles;
        List<Article> tools;

        /// <summary>
        /// Same lazy-cache pattern for code tables. statuses and statusTexts are filled by the same
        /// query but kept apart by GetStatuses and GetStatusText.
        /// </summary>
        List<BaseReport.Model.Code> causes;
        List<BaseReport.Model.Code> conditions;
        List<BaseReport.Model.Code> priorities;
        List<BaseReport.Model.Code> statusTexts;
        List<BaseReport.Model.Code> requirements;
        List<BaseReport.Model.Code> projects;
        List<BaseReport.Model.Code> statuses;
        List<BaseReport.Model.Code> suppliers;

        /// <summary>
        /// Number of old condition readings to return, where 0 means not read yet.
        /// NoOfOldCondValues fills it from jtparameters, and GetPreviousConditions overwrites it
        /// with a value of at least 1, so after the first GetPreviousConditions call the parameter
        /// is not queried again.
        /// </summary>
        int noOfElements = 0;

        public WorkOrderReportDatabaseHandler(DatabaseHandler databaseHandler) : base(databaseHandler) { }

        /// <summary>
        /// Normalises an id before it is concatenated into SQL. null stays null so callers can tell
        /// "no id" apart. A parsable integer is printed again, so " 0042" becomes "42" and "-7"
        /// stays "-7". Anything else, such as "12a" or a value beyond long range, becomes the
        /// literal text null, which makes a comparison like "j.objectid = null" match no rows.
        /// Applying it twice gives the same result, so the second call inside GetWorkOrderList
        /// leaves the value unchanged.
        /// </summary>
        static string SqlNumber(string value)
        {
            if (value == null)
                return null;

            long number;
            return long.TryParse(value, out number) ? number.ToString() : "null";
        }

        /// <summary>
        /// Loads the history work orders for one id and attaches every child collection to each of
        /// them. A non-numeric id turns into "null", the list query returns no rows and the loop
        /// never runs. Each child query uses the requested id string, and each child method parses
        /// that string with int.Parse, so the id must also fit in an int.
        /// </summary>
        public List<DravoRiaWorkOrder> GetWorkOrders(string workOrderId)
        {
            workOrderId = SqlNumber(workOrderId);

            List<DravoRiaWorkOrder> workorders = GetWorkOrderList(workOrderId, null);

            if (workorders != null)
            {
                // Rows read from t24jobb_historikk are flagged as persisted before their child
                // lists are attached.
                foreach (DravoRiaWorkOrder wo in workorders)
                {
                    wo.ExistsInDatabase = true;
                    wo.Persons = workOrderPersonsList(workOrderId);
                    wo.Resources = workOrderResourcesList(workOrderId);
                    wo.JSAItems = workOrderJSAItemsList(workOrderId);
                    wo.RelatedWorkOrders = workOrderRelatedWorkOrdersList(workOrderId);
                    wo.Tasks = workOrderTasksList(workOrderId);
                    wo.Conditions = workOrderConditionsList(workOrderId);
                    wo.RelatedImages = workOrderRelatedImagesList(workOrderId);
                    wo.RelatedDocuments = workOrderRelatedDocumentsList(workOrderId);
                }
            }

            return workorders;
        }

        public List<DravoRiaWorkOrder> GetWorkOrderList(string objectid, string where)
        {
            objectid = SqlNumber(objectid);

            // Shared shape with the template and plan variants: j.* plus equipment data through a
            // left outer join, so an order without a matching utstyr row still comes back, with
            // null equipment columns. Each kN_n subquery takes min(navn) of the utstyr row at
            // level N whose k1..kN match the order's equipment. When u.kN is '.' the condition
            // fails and kN_n is null; equipment with k1 'A', k2 'B', k3 '.' gets k1_n and k2_n but
            // a null k3_n. The filter is "where j.objectid = id" or else the caller's where text
            // verbatim, which must carry its own where keyword; with neither, every row is read.
            string query =
            "select j.*, 0 js_teller, u.navn uts_navn, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
            "(select min(navn) from utstyr where nivaa = 1 and k1 = u.k1 and u.k1 != '.' and kategori = 'U') k1_n, " +
            "(select min(navn) from utstyr where nivaa = 2 and k1 = u.k1 and k2 = u.k2 and u.k2 != '.' and kategori = 'U') k2_n, " +
            "(select min(navn) from utstyr where nivaa = 3 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and u.k3 != '.' and kategori = 'U') k3_n, " +
            "(select min(navn) from utstyr where nivaa = 4 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and u.k4 != '.' and kategori = 'U') k4_n, " +
            "(select min(navn) from utstyr where nivaa = 5 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and u.k5 != '.' and kategori = 'U') k5_n, " +
            "(select min(navn) from utstyr where nivaa = 6 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and u.k6 != '.' and kategori = 'U') k6_n, " +
            "(select min(navn) from utstyr where nivaa = 7 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and u.k7 != '.' and kategori = 'U') k7_n, " +
            "(select min(navn) from utstyr where nivaa = 8 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and u.k8 != '.' and kategori = 'U') k8_n, " +
            "(select min(navn) from utstyr where nivaa = 9 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and u.k9 != '.' and kategori = 'U') k9_n, " +
            "(select min(navn) from utstyr where nivaa = 10 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and k10 = u.k10 and u.k10 != '.' and kategori = 'U') k10_n, " +
            "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, " +
            "(select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, " +
            "(select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
            "u.nivaa, u.utstyr_k " +
            "from t24jobb_historikk j left outer join utstyr u on j.objid = u.objid " +
            (objectid != null ? " where j.objectid = " + objectid : where != null ? where : "");

            // The query text runs exactly as built; DravoRiaWorkOrderMapping is shared by all
            // three list methods, so the column aliases in their queries must match the names it
            // reads.
            DataTable dt = DatabaseHandler.GetDataTable(query);

            List<DravoRiaWorkOrder> workorders = dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            // Work orders get DatabaseHandler itself, while the child objects below get this
            // report handler.
            workorders.ForEach(x => x.DatabaseHandler = DatabaseHandler);

            return workorders;
        }

        /// <summary>
        /// Loads time entries for the order together with the person's user id and name; the inner
        /// join drops entries whose person_k has no t146person row.
        /// </summary>
        List<WorkOrderPerson> workOrderPersonsList(string workOrderId)
        {
            string query =
                "select pt.objectid, pt.startdate, pt.enddate, pt.allday, pt.dayofwork, pt.timer_est, pt.timer, p.brukerid, p.person_t " +
                "from t219person_timer pt inner join t146person p on pt.person_k = p.person_k where pt.objectid = {0}";

            // string.Format splices the id in as text, so it must already be normalised by
            // SqlNumber, as GetWorkOrders does.
            string queryString = string.Format(query, workOrderId);

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<WorkOrderPerson> workorderpersons = dt.ToList<WorkOrderPerson>(DatabaseMappings.PersonMapping());

            workorderpersons.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            // Keeps only rows whose mapped WorkOrderID equals the parsed id; int.Parse throws
            // FormatException or OverflowException when the id is not a decimal integer within int
            // range.
            workorderpersons = workorderpersons.Where(i => i.WorkOrderID == int.Parse(workOrderId)).ToList();

            return workorderpersons;
        }

        /// <summary>
        /// Builds a resource list for one order. A single WorkOrderResources entry is created for
        /// the id, GetResources appends every t135ressurser row for that objectid into four typed
        /// lists, and each list is filtered again by WorkOrderID before it is attached to the
        /// entry.
        /// </summary>
        List<WorkOrderResources> workOrderResourcesList(string workOrderId)
        {
            List<WorkOrderResources> pResources = new List<WorkOrderResources>();

            pResources.Add(new WorkOrderResources(workOrderId));

            List<ResourcePersonnell> personnell = new List<ResourcePersonnell>();
            List<ResourceArticles> articles = new List<ResourceArticles>();
            List<ResourceTools> tools = new List<ResourceTools>();
            List<Resource> othercosts = new List<Resource>();

            // The four lists start empty and GetResources only appends to them, so afterwards they
            // hold exactly the rows read for this id.
            GetResources(workOrderId, null, ref personnell, ref articles, ref tools, ref othercosts);

            // Find returns the single entry created above for this id.
            pResources.Find(x => x.ID == int.Parse(workOrderId)).Personnell = personnell.Where(p => p.WorkOrderID == int.Parse(workOrderId)).ToList();
            pResources.Find(x => x.ID == int.Parse(workOrderId)).Articles = articles.Where(p => p.WorkOrderID == int.Parse(workOrderId)).ToList();
            pResources.Find(x => x.ID == int.Parse(workOrderId)).Tools = tools.Where(p => p.WorkOrderID == int.Parse(workOrderId)).ToList();
            pResources.Find(x => x.ID == int.Parse(workOrderId)).OtherCosts = othercosts.Where(p => p.WorkOrderID == int.Parse(workOrderId)).ToList();
            
            // Keeps the entry only if its ID equals the parsed id, so the result has at most one
            // element.
            pResources = pResources.Where(i => i.ID == int.Parse(workOrderId)).ToList();            

            return pResources;
        }

        List<WorkOrderJSAItem> workOrderJSAItemsList(string workOrderId)
        {
            // {1} selects the language-specific beskrivelse_ column of t239sja_konf and aliases it
            // to beskrivelse, so the mapping sees one column name for every language. Rows whose
            // sjapkt_nr has no t239sja_konf entry are dropped by the inner join.
            string query =
                "select t238sja_jobb.*, t239sja_konf.beskrivelse_{1} beskrivelse, t239sja_konf.sja_beskrivelse from t238sja_jobb inner join t239sja_konf on t238sja_jobb.sjapkt_nr = t239sja_konf.sjapkt_nr where t238sja_jobb.objectid = {0}";

            string queryString = string.Format(query, workOrderId, GetLangSuffix());

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<WorkOrderJSAItem> jsaItems = dt.ToList<WorkOrderJSAItem>(DatabaseMappings.JSAMapping());

            jsaItems.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            jsaItems = jsaItems.Where(i => i.WorkOrderId == int.Parse(workOrderId)).ToList();   
 
            return jsaItems;
        }

        List<WorkOrder> workOrderRelatedWorkOrdersList(string workOrderId)
        {
            // Selects the orders on the b side of t231jobb_rel for this order on the a side;
            // a_objectid is returned as parent_objectid so the ParentID filter below can check it.
            string query = "select jr.a_objectid parent_objectid, jh.objectid, jh.objid, jh.navn from t24jobb_historikk jh inner join t231jobb_rel jr on jh.objectid = jr.b_objectid where jr.a_objectid = {0}";

            string queryString = string.Format(query, workOrderId);

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<WorkOrder> relatedWorkOrders = dt.ToList<WorkOrder>(DatabaseMappings.WorkOrderMapping());

            relatedWorkOrders.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            relatedWorkOrders = relatedWorkOrders.Where(i => i.ParentID == int.Parse(workOrderId)).ToList();

            return relatedWorkOrders;
        }

        List<WorkOrderTasks> workOrderTasksList(string workOrderId)
        {
            // Same query text as workOrderConditionsList; only the paramnr filter placed in {2}
            // differs. The description is the expression gardetoDBC.gardetoNvl builds from
            // t.beskrivelse and the language column p.beskrivelse_{1}. The {1} inside it is filled
            // by string.Format afterwards, so that expression must not contain other braces.
            string query =
                    "select tv.tilst_objectid, tv.verdinr, tv.job_objectid, t.paramnr, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_{1}") + " as beskrivelse, tv.avlest_dato, tv.avlest_av, tv.verdi, tv.verdi_tekst, t.ovre_verdi, t.nedre_verdi, t.uts_objectid, p.maletype, p.benevning, mt.verditype, t.siste_dato, t.siste_verdi " +
                    "from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid " +
                    "inner join t159tilstandsparam p on t.paramnr = p.paramnr " +
                    "inner join t157maletype mt on p.maletype = mt.maletype " +
                    "where {2} and tv.job_objectid = {0}";

                    // Tasks are rows with paramnr below -2 and conditions are rows above -3, so
                    // together the two lists cover every integer paramnr without overlap: -3 and
                    // -10 are tasks, while -2, 0 and 5 are conditions.
                    string queryString = string.Format(query, workOrderId, GetLangSuffix(), "t.paramnr < -2");

                    DataTable dt = DatabaseHandler.GetDataTable(queryString);

                    List<WorkOrderTasks> tasksItems = dt.ToList<WorkOrderTasks>(DatabaseMappings.TasksMapping());

                    tasksItems.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

                    tasksItems = tasksItems.Where(i => i.WorkOrderID == int.Parse(workOrderId)).ToList();

            return tasksItems;
        }

        List<WorkOrderConditions> workOrderConditionsList(string workOrderId)
        {
            string query =
                    "select tv.tilst_objectid, tv.verdinr, tv.job_objectid, t.paramnr, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_{1}") + " as beskrivelse, tv.avlest_dato, tv.avlest_av, tv.verdi, tv.verdi_tekst, t.ovre_verdi, t.nedre_verdi, t.uts_objectid, p.maletype, p.benevning, mt.verditype, t.siste_dato, t.siste_verdi " +
                    "from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid " +
                    "inner join t159tilstandsparam p on t.paramnr = p.paramnr " +
                    "inner join t157maletype mt on p.maletype = mt.maletype " +
                    "where {2} and tv.job_objectid = {0}";

            // Complement of the task filter, covering paramnr -2 and above.
            string queryString = string.Format(query, workOrderId, GetLangSuffix(), "t.paramnr > -3");

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<WorkOrderConditions> conditionsItems = dt.ToList<WorkOrderConditions>(DatabaseMappings.ConditionsMapping());

            conditionsItems.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            conditionsItems = conditionsItems.Where(i => i.WorkOrderID == int.Parse(workOrderId)).ToList();

            return conditionsItems;
        }

        List<ElvoVel.BaseReport.DocImage.ObjectImage> workOrderRelatedImagesList(string workOrderId)
        {
            // Image links are t132dok_jobb rows for the order joined to the matching document
            // revision in t110dok_dokument, keeping only entries registered as 'BILDE'; only the
            // title and image_id are read.
            string query = "select dj.objectid, d.dok_tittel, d.image_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'BILDE' and dj.objectid = {0}";

            string queryString = string.Format(query, workOrderId);

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<ElvoVel.BaseReport.DocImage.ObjectImage> images = dt.ToList<ElvoVel.BaseReport.DocImage.ObjectImage>(DatabaseMappings.ImagesMapping());

            images.ForEach(x => x.ReportDatabaseHandler = this);

            images = images.Where(i => i.ObjectID == int.Parse(workOrderId)).ToList();

            return images;
        }

        List<ElvoVel.BaseReport.DocImage.ObjectDocument> workOrderRelatedDocumentsList(string workOrderId)
        {
            // Same link table as the images, but for entries registered as 'Dokument'. d.objectid
            // is aliased doc_id so it does not clash with dj.objectid, the order id used by the
            // filter below.
            string query = "select dj.objectid, dj.dok_ref, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.objectid as doc_id, dj.skriv_ut from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'Dokument' and dj.objectid = {0}";

            string queryString = string.Format(query, workOrderId);

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<ElvoVel.BaseReport.DocImage.ObjectDocument> documents = dt.ToList<ElvoVel.BaseReport.DocImage.ObjectDocument>(DatabaseMappings.DocumentsMapping());

            documents.ForEach(x => x.ReportDatabaseHandler = this);

            documents = documents.Where(i => i.ObjectID == int.Parse(workOrderId)).ToList();

            return documents;
        }

        /// <summary>
        /// Appends resource rows from t135ressurser to the four caller-owned lists. The filter has
        /// three cases: an objectid compares r.objectid directly; otherwise a where clause is
        /// wrapped in an exists over t24jobb_historikk aliased j, so it must start with where and
        /// may refer to j; with neither, every resource row is read.
        /// </summary>
        void GetResources(string objectid, string whereClause, ref List<ResourcePersonnell> personnell, ref List<ResourceArticles> articles, ref List<ResourceTools> tools, ref List<Resource> othercosts)
        {

            string query = "";

            if (objectid != null)
                query = " where r.objectid = " + objectid;
            else if (whereClause != null)
                query = "where exists (select 1 from t24jobb_historikk j " + whereClause + " and j.objectid = r.objectid)";

            DataTable dt = DatabaseHandler.GetDataTable("select * from t135ressurser r  " + query);

            if (dt != null && dt.Rows.Count > 0)
            {
                // DataTable.Select filters the loaded rows in memory by restype: 'P' personnel,
                // 'R' articles, 'S' tools, 'D' other costs; rows with any other restype are
                // ignored. AddRange appends, so content the lists already hold is kept, which
                // GetWorkOrderInstanceList uses to merge two sources.
                personnell.AddRange(dt.Select("restype = 'P'").ToList<ResourcePersonnell>(DatabaseMappings.PersonCategoryMapping(false)));
                articles.AddRange(dt.Select("restype = 'R'").ToList<ResourceArticles>(DatabaseMappings.ArticleMapping(false)));
                tools.AddRange(dt.Select("restype = 'S'").ToList<ResourceTools>(DatabaseMappings.ToolMapping(false)));
                othercosts.AddRange(dt.Select("restype = 'D'").ToList<Resource>(DatabaseMappings.ResourceMapping(false)));

                // The handler reference is set on every element of each list, including elements
                // that were already there before the call.
                personnell.ForEach(x => x.WorkOrderReportDatabaseHandler = this);
                articles.ForEach(x => x.WorkOrderReportDatabaseHandler = this);
                tools.ForEach(x => x.workOrderReportDatabaseHandler = this);
                othercosts.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            }
        }

        public List<WorkOrderConditions> GetPreviousConditions(WorkOrderConditions cond)
        {
            // Reads the past readings of one condition that have a date and at least one value,
            // newest first.
            string query =
            "select tv.tilst_objectid, tv.verdinr, " +
            " tv.job_objectid, " +
            " tv.avlest_dato, " +
            " tv.avlest_av, " +
            " tv.verdi_tekst, " +
            " tv.verdi, " +
            " mt.verditype, p.maletype, p.benevning " +
            "from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid " +
            "inner join t159tilstandsparam p on t.paramnr = p.paramnr " +
            "inner join t157maletype mt on p.maletype = mt.maletype " +
            "where tv.avlest_dato is not null and (tv.verdi is not null or tv.verdi_tekst is not null) and tv.tilst_objectid = {0} order by avlest_dato desc";

            string queryString = string.Format(query, cond.ID.ToString());

            DataTable dt = DatabaseHandler.GetDataTable(queryString);

            List<WorkOrderConditions> prevConditionValues = dt.ToList<WorkOrderConditions>(DatabaseMappings.ConditionValueMapping());

            prevConditionValues.ForEach(x => x.WorkOrderReportDatabaseHandler = this);

            // The reading count is at least 1. A parameter value of 0 or below gives 1, and any
            // exception while reading it also gives 1; a parameter of 3 with five readings returns
            // the newest three. Because noOfElements is written here, NoOfOldCondValues returns
            // this stored value on later calls instead of querying again.
            try
            {
                noOfElements = (new int[] { NoOfOldCondValues(), 1 }).Max();
            }
            catch
            {
                noOfElements = 1;
            }

            // Take returns all readings when fewer than noOfElements exist.
            List<WorkOrderConditions> result = prevConditionValues.Take(noOfElements).ToList();

            // Copies the name and parameter of the condition being reported onto each returned
            // reading.
            foreach (WorkOrderConditions item in result)
            {
                item.Name = cond.Name;
                item.Parameter = cond.Parameter;
            }

            
            return result;
        }

        /// <summary>
        /// Finds work orders linked to a defect through t121feiljob, where j_objectid matches the
        /// order and f_objectid the defect. The objectid argument is null so GetWorkOrderList uses
        /// this where text, and a non-numeric defect id becomes null in the SQL and matches
        /// nothing.
        /// </summary>
        public List<DravoRiaWorkOrder> GetWorkOrdersForDefect(string defobjectid)
        {
            defobjectid = SqlNumber(defobjectid);

            string where = " where exists (select 1 from t121feiljob where j_objectid = j.objectid and f_objectid = " + defobjectid + ")";

            return GetWorkOrderList(null, where);
        }

        /// <summary>
        /// Loads work-order specifications from t29jobb_spesifikasjon in the shape of history work
        /// orders and attaches resources from t186ant_js_ressurser to each row, matched by ID.
        /// </summary>
        public List<DravoRiaWorkOrder> GetWorkOrderTemplateList(string objectid, string where)
        {
            objectid = SqlNumber(objectid);

            // Aliases map specification columns onto the names the shared mapping reads: the
            // spec's own objectid as js_objectid, omstendig_k1 as omstendig_k, ansvarlig_person as
            // ansvarlig, ovskrift as navn, and a constant 'B' as status_k.
            string query =
            "select j.*, j.objectid js_objectid, 0 js_teller, j.omstendig_k1 omstendig_k, j.ansvarlig_person ansvarlig, j.ovskrift navn, u.navn uts_navn, 'B' status_k, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
            "(select min(navn) from utstyr where nivaa = 1 and k1 = u.k1 and u.k1 != '.' and kategori = 'U') k1_n, " +
            "(select min(navn) from utstyr where nivaa = 2 and k1 = u.k1 and k2 = u.k2 and u.k2 != '.' and kategori = 'U') k2_n, " +
            "(select min(navn) from utstyr where nivaa = 3 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and u.k3 != '.' and kategori = 'U') k3_n, " +
            "(select min(navn) from utstyr where nivaa = 4 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and u.k4 != '.' and kategori = 'U') k4_n, " +
            "(select min(navn) from utstyr where nivaa = 5 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and u.k5 != '.' and kategori = 'U') k5_n, " +
            "(select min(navn) from utstyr where nivaa = 6 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and u.k6 != '.' and kategori = 'U') k6_n, " +
            "(select min(navn) from utstyr where nivaa = 7 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and u.k7 != '.' and kategori = 'U') k7_n, " +
            "(select min(navn) from utstyr where nivaa = 8 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and u.k8 != '.' and kategori = 'U') k8_n, " +
            "(select min(navn) from utstyr where nivaa = 9 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and u.k9 != '.' and kategori = 'U') k9_n, " +
            "(select min(navn) from utstyr where nivaa = 10 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and k10 = u.k10 and u.k10 != '.' and kategori = 'U') k10_n, " +
            "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, " +
            "(select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, " +
            "(select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
            "u.nivaa, u.utstyr_k " +
            "from t29jobb_spesifikasjon j left outer join utstyr u on j.objid = u.objid " + 
            (objectid != null ? " where j.objectid = " + objectid : where != null ? where : "");

            DataTable dt = DatabaseHandler.GetDataTable(query);

            List<DravoRiaWorkOrder> workorders = dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            List<WorkOrderResources> pResources = new List<WorkOrderResources>();

            // With a single objectid, one resources entry is created up front; otherwise entries
            // are created per row inside the loop.
            if (objectid != null)
                pResources.Add(new WorkOrderResources(objectid));

            List<ResourcePersonnell> personnell = new List<ResourcePersonnell>();
            List<ResourceArticles> articles = new List<ResourceArticles>();
            List<ResourceTools> tools = new List<ResourceTools>();
            List<Resource> othercosts = new List<Resource>();

            // Resource rows for all selected specifications are read in one query and split per
            // row below.
            GetTemplateResources(objectid, where, ref personnell, ref articles, ref tools, ref othercosts);

            foreach (DravoRiaWorkOrder wo in workorders)
            {
                wo.ExistsInDatabase = true;

                // Resources are matched to each row by its own ID. Each row fills the entry whose
                // ID equals its own; without objectid an entry is added for every row.
                if (objectid == null)
                    pResources.Add(new WorkOrderResources(wo.ID.ToString()));
                // Each typed list is filtered by WorkOrderID, so a row only receives its own
                // resources.
                pResources.Find(x => x.ID == wo.ID).Personnell = personnell.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).Articles = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).Tools = tools.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();

                // Resources becomes a list holding this row's entry.
                wo.Resources = pResources.Where(i => i.ID == wo.ID).ToList();
            }

            return workorders;
        }

        /// <summary>
        /// Loads planned work orders from t100jobbplan in the same shape. forfdato is returned both
        /// as forf_dato and as plan_dato, overskrift is returned as navn, and resources are merged
        /// from both resource tables.
        /// </summary>
        public List<DravoRiaWorkOrder> GetWorkOrderInstanceList(string objectid, string where)
        {
            objectid = SqlNumber(objectid);

            string query =
            "select j.*, j.omstendig_k1 omstendig_k, j.forfdato forf_dato, j.forfdato plan_dato, j.overskrift navn, u.navn uts_navn, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
            "(select min(navn) from utstyr where nivaa = 1 and k1 = u.k1 and u.k1 != '.' and kategori = 'U') k1_n, " +
            "(select min(navn) from utstyr where nivaa = 2 and k1 = u.k1 and k2 = u.k2 and u.k2 != '.' and kategori = 'U') k2_n, " +
            "(select min(navn) from utstyr where nivaa = 3 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and u.k3 != '.' and kategori = 'U') k3_n, " +
            "(select min(navn) from utstyr where nivaa = 4 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and u.k4 != '.' and kategori = 'U') k4_n, " +
            "(select min(navn) from utstyr where nivaa = 5 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and u.k5 != '.' and kategori = 'U') k5_n, " +
            "(select min(navn) from utstyr where nivaa = 6 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and u.k6 != '.' and kategori = 'U') k6_n, " +
            "(select min(navn) from utstyr where nivaa = 7 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and u.k7 != '.' and kategori = 'U') k7_n, " +
            "(select min(navn) from utstyr where nivaa = 8 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and u.k8 != '.' and kategori = 'U') k8_n, " +
            "(select min(navn) from utstyr where nivaa = 9 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and u.k9 != '.' and kategori = 'U') k9_n, " +
            "(select min(navn) from utstyr where nivaa = 10 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and k10 = u.k10 and u.k10 != '.' and kategori = 'U') k10_n, " +
            "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, " +
            "(select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, " +
            "(select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
            "u.nivaa, u.utstyr_k " +
            "from t100jobbplan j left outer join utstyr u on j.objid = u.objid " +
            (objectid != null ? " where j.objectid = " + objectid : where != null ? where : "");

            DataTable dt = DatabaseHandler.GetDataTable(query);

            List<DravoRiaWorkOrder> workorders = dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            List<WorkOrderResources> pResources = new List<WorkOrderResources>();

            if (objectid != null)
                pResources.Add(new WorkOrderResources(objectid));

            List<ResourcePersonnell> personnell = new List<ResourcePersonnell>();
            List<ResourceArticles> articles = new List<ResourceArticles>();
            List<ResourceTools> tools = new List<ResourceTools>();
            List<Resource> othercosts = new List<Resource>();

            // Both calls append into the same lists, so each row's resources are its t135ressurser
            // rows followed by its t186ant_js_ressurser rows. Without objectid, the caller's where
            // is evaluated inside exists subqueries over t24jobb_historikk and
            // t29jobb_spesifikasjon respectively, not over t100jobbplan.
            GetResources(objectid, where, ref personnell, ref articles, ref tools, ref othercosts);
            GetTemplateResources(objectid, where, ref personnell, ref articles, ref tools, ref othercosts);

            foreach (DravoRiaWorkOrder wo in workorders)
            {
                wo.ExistsInDatabase = true;

                if (objectid == null)
                    pResources.Add(new WorkOrderResources(wo.ID.ToString()));
                pResources.Find(x => x.ID == wo.ID).Personnell = personnell.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).Articles = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).Tools = tools.Where(p => p.WorkOrderID == wo.ID).ToList();
                pResources.Find(x => x.ID == wo.ID).OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.Resources = pResources.Where(i => i.ID == wo.ID).ToList();
            }

            return workorders;
        }



        /// <summary>
        /// Template counterpart of GetResources over t186ant_js_ressurser, with the mappings called
        /// with true. A where clause runs against t29jobb_spesifikasjon aliased j after every
        /// occurrence of js_objectid is replaced by objectid, so " where j.js_objectid = 5" becomes
        /// " where j.objectid = 5". The handler reference is not set on the rows added here.
        /// </summary>
        void GetTemplateResources(string objectid, string whereClause, ref List<ResourcePersonnell> personnell, ref List<ResourceArticles> articles, ref List<ResourceTools> tools, ref List<Resource> othercosts)
        {

            string query = "";

            if (objectid != null)
                query = " where r.objectid = " + objectid;
            else if (whereClause != null)
                query = "where exists (select 1 from t29jobb_spesifikasjon j " + whereClause.Replace("js_objectid","objectid") + " and j.objectid = r.objectid)";

            DataTable dt = DatabaseHandler.GetDataTable("select * from t186ant_js_ressurser r  " + query);

            if (dt != null && dt.Rows.Count > 0)
            {
                personnell.AddRange(dt.Select("restype = 'P'").ToList<ResourcePersonnell>(DatabaseMappings.PersonCategoryMapping(true)));
                articles.AddRange(dt.Select("restype = 'R'").ToList<ResourceArticles>(DatabaseMappings.ArticleMapping(true)));
                tools.AddRange(dt.Select("restype = 'S'").ToList<ResourceTools>(DatabaseMappings.ToolMapping(true)));
                othercosts.AddRange(dt.Select("restype = 'D'").ToList<Resource>(DatabaseMappings.ResourceMapping(true)));
            }
        }

        /// <summary>
        /// Returns who executed the previous order in the same series as this one, or null. The
        /// previous order is found in two steps, repeated in the three methods below.
        /// </summary>
        public string GetLastExecutedBy(string objectid)
        {
            objectid = SqlNumber(objectid);

            // Gets the highest jobbordre among other history rows that share this row's
            // js_objectid and have a lower jobbordre; for a series with jobbordre 10, 11 and 12,
            // asking for the row with 12 gives 11.
            int previousWorkOrder = DatabaseHandler.GetInteger(
                "select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + objectid + " and j1.objectid <> " + objectid);

            // Maps that jobbordre back to the objectid of the row in the same series.
            int previousObjectId = DatabaseHandler.GetInteger(
                "select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid where j2.objectid = " + objectid + " and j1.jobbordre = " +
                previousWorkOrder);

            string executedBy = "";

            DatabaseHandler.GetText("select utfor_id from t24jobb_historikk where objectid = " + previousObjectId, ref executedBy);

            // Empty text, as initialised above, and the marker NOTVALID both mean no value and are
            // returned as null.
            if (executedBy.Length == 0 || executedBy == "NOTVALID")
                return null;
            else
                return executedBy;
        }

        /// <summary>
        /// Start date of the previous order in the same series, found the same two-step way as in
        /// GetLastExecutedBy.
        /// </summary>
        public DateTime? GetLastExecutedDate(string objectid)
        {
            objectid = SqlNumber(objectid);

            int previousWorkOrder = DatabaseHandler.GetInteger(
                "select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + objectid + " and j1.objectid <> " + objectid);

            int previousObjectId = DatabaseHandler.GetInteger(
                "select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid where j2.objectid = " + objectid + " and j1.jobbordre = " +
                previousWorkOrder);

            string executedOn = "";

            DatabaseHandler.GetText("select pabegynt_dato from t24jobb_historikk where objectid = " + previousObjectId, ref executedOn);

            if (executedOn.Length == 0 || executedOn == "NOTVALID")
                return null;
            else
            {
                // Convert.ToDateTime parses the text with the current culture, so the text must be
                // in a format that culture accepts.
                return Convert.ToDateTime(executedOn);
            }
        }

        /// <summary>
        /// Returns the RTF text of column TEKST of the previous order in the series, read through
        /// the inherited GetRTFText.
        /// </summary>
        public string GetPreviousWorkOrderText(string objectid)
        {
            objectid = SqlNumber(objectid);

            int previousWorkOrder = DatabaseHandler.GetInteger(
                "select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + objectid + " and j1.objectid <> " + objectid);

            int previousObjectId = DatabaseHandler.GetInteger(
                "select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid where j2.objectid = " + objectid + " and j1.jobbordre = " +
                previousWorkOrder);

            // The previous objectid, found the same two-step way, is passed as the only key.
            string text = GetRTFText(new string[] { previousObjectId.ToString() }, "T24JOBB_HISTORIKK", "TEKST");
            
            return text;
        }

        /// <summary>
        /// Signing text kvittert_tekst of the previous order in the same series, or null when it is
        /// empty or NOTVALID.
        /// </summary>
        public string GetPreviousSigningText(string objectid)
        {
            objectid = SqlNumber(objectid);

            int previousWorkOrder = DatabaseHandler.GetInteger(
                "select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + objectid + " and j1.objectid <> " + objectid);

            int previousObjectId = DatabaseHandler.GetInteger(
                "select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on j1.js_objectid = j2.js_objectid where j2.objectid = " + objectid + " and j1.jobbordre = " +
                previousWorkOrder);

            string text = "";

            DatabaseHandler.GetText("select kvittert_tekst from t24jobb_historikk where objectid = " + previousObjectId, ref text);

            if (text.Length == 0 || text == "NOTVALID")
                return null;

            return text;
        }

        /// <summary>
        /// Returns "code - description" for a t268personsikkerhet code from the cached requirements
        /// list; an unknown code, a null code or an empty table gives "".
        /// </summary>
        public string GetRequirement(string code)
        {
            if (requirements == null)
            {
                requirements = new List<BaseReport.Model.Code>();
                // Loaded once per instance and ordered by kode; the description column is chosen
                // by language suffix.
                DataTable dt = DatabaseHandler.GetDataTable("select * from t268personsikkerhet order by kode");
                
                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["kode"].ToString();
                    // DBNull.ToString gives "", so a missing description shows as "code - ".
                    x1.Description = dr["beskrivelse_" + GetLangSuffix()].ToString();
                    
                    requirements.Add(x1);
                }
            }

            if (requirements.Count > 0)
            {
                // When codes repeat, the first match wins.
                var result = requirements.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Same pattern for projects from t112dok_prosjekt, keyed by prosj_ref and described by
        /// prosj_navn, without a language suffix.
        /// </summary>
        public string GetProject(string code)
        {
            if (projects == null)
            {
                projects = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t112dok_prosjekt order by prosj_ref");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["prosj_ref"].ToString();
                    x1.Description = dr["prosj_navn"].ToString();

                    projects.Add(x1);
                }
            }

            if (projects.Count > 0)
            {
                var result = projects.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Same pattern for suppliers from t33leverandor, keyed by lev_k with levnavn as the
        /// description.
        /// </summary>
        public string GetSupplier(string code)
        {
            if (suppliers == null)
            {
                suppliers = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t33leverandor order by lev_k");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["lev_k"].ToString();
                    x1.Description = dr["levnavn"].ToString();

                    suppliers.Add(x1);
                }
            }

            if (suppliers.Count > 0)
            {
                var result = suppliers.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the cached personnel category for a code, or null when none matches;
        /// GetPersonCategoryPrice and GetPersonCategoryName share this cache.
        /// </summary>
        public PersonnellCategory GetPersonnellCategoryForCode(string code)
        {
            if (personnellcategories == null)
            {
                personnellcategories = new List<PersonnellCategory>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t41personell_kategori order by perskat_k");

                foreach (DataRow dr in dt.Rows)
                {
                    PersonnellCategory x1 = new PersonnellCategory();

                    x1.Code = dr["perskat_k"].ToString();
                    x1.Name = dr["beskrivelse_" + GetLangSuffix()].ToString();
                    // An empty pris, including DBNull whose ToString is "", gives price 0.
                    x1.PricePrHour = (dr["pris"].ToString().Length > 0 ? Convert.ToDecimal(dr["pris"]) : 0);

                    personnellcategories.Add(x1);
                }

            }

            if (personnellcategories.Count > 0)
            {
                var result = personnellcategories.Where(p => p.Code == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Hourly price, 0 for an unknown code or a missing price.
        /// </summary>
        public decimal GetPersonCategoryPrice(string code)
        {
            PersonnellCategory result = GetPersonnellCategoryForCode(code);

            if (result != null)
                return (result.PricePrHour.HasValue ? result.PricePrHour.Value : 0);

            return 0;
        }

        public string GetPersonCategoryName(string code)
        {
            PersonnellCategory result = GetPersonnellCategoryForCode(code);

            if (result != null)
                return result.Name;

            return "";
        }

        /// <summary>
        /// Article cache from t45reserve_del joined with its stock entries and store name. The
        /// inner joins drop articles with no stock entry, and an article stocked in two stores
        /// appears twice. Lookups then return the first row read, so StoreName is that row's store.
        /// </summary>
        Article GetArticleForCode(string code)
        {
            if (articles == null)
            {
                articles = new List<Article>();
                DataTable dt = DatabaseHandler.GetDataTable(
                    "select rd.resdel_k, rd.navn, rd.enhet, rd.pris, l.navn as lagernavn from t45reserve_del rd inner join t45reserve_del_pa_lager rdl " +
                    "on rd.resdel_k = rdl.resdel_k inner join t90lager l on rdl.reslager_k = l.reslager_k order by rd.resdel_k");

                foreach (DataRow dr in dt.Rows)
                {
                    Article x1 = new Article();

                    x1.Code = dr["resdel_k"].ToString();
                    x1.Name = dr["navn"].ToString();
                    x1.Unit = dr["enhet"].ToString();
                    // An empty price gives 0, as for personnel categories.
                    x1.PricePrUnit = (dr["pris"].ToString().Length > 0 ? Convert.ToDecimal(dr["pris"]) : 0);
                    x1.StoreName = dr["lagernavn"].ToString();

                    articles.Add(x1);
                }

            }

            if (articles.Count > 0)
            {
                var result = articles.Where(p => p.Code == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0];
                }
            }

            return null;
        }

        public decimal GetArticlePrice(string code)
        {
            Article result = GetArticleForCode(code);

            if (result != null)
                return (result.PricePrUnit.HasValue ? result.PricePrUnit.Value : 0);

            return 0;
        }

        /// <summary>
        /// Each article accessor calls GetArticleForCode, so whichever runs first loads the cache;
        /// unknown codes give "" or 0.
        /// </summary>
        public string GetArticleName(string code)
        {
            Article result = GetArticleForCode(code);

            if (result != null)
                return result.Name;

            return "";
        }

        public string GetArticleUnit(string code)
        {
            Article result = GetArticleForCode(code);

            if (result != null)
                return result.Unit;

            return "";
        }

        public string GetArticleStoreName(string code)
        {
            Article result = GetArticleForCode(code);

            if (result != null)
                return result.StoreName;

            return "";
        }

        /// <summary>
        /// Tool cache from t51spesial_verktoy with the name of its store; only tools whose
        /// reslager_k matches a t90lager row are included, and Unit is never set here.
        /// </summary>
        Article GetToolForCode(string code)
        {
            if (tools == null)
            {
                tools = new List<Article>();
                DataTable dt = DatabaseHandler.GetDataTable(
                    "select sv.sverk_k, sv.navn, sv.pris, l.navn as lagernavn from t51spesial_verktoy sv inner join t90lager l on sv.reslager_k = l.reslager_k order by sv.sverk_k");

                foreach (DataRow dr in dt.Rows)
                {
                    Article x1 = new Article();

                    x1.Code = dr["sverk_k"].ToString();
                    x1.Name = dr["navn"].ToString();
                    x1.PricePrUnit = (dr["pris"].ToString().Length > 0 ? Convert.ToDecimal(dr["pris"]) : 0);
                    x1.StoreName = dr["lagernavn"].ToString();

                    tools.Add(x1);
                }

            }

            if (tools.Count > 0)
            {
                var result = tools.Where(p => p.Code == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Tool name, or "" for an unknown code.
        /// </summary>
        public string GetToolName(string code)
        {
            Article result = GetToolForCode(code);

            if (result != null)
                return result.Name;

            return "";
        }

        public string GetToolStoreName(string code)
        {
            Article result = GetToolForCode(code);

            if (result != null)
                return result.StoreName;

            return "";
        }

        /// <summary>
        /// Returns the status description alone from jtjobbstatusnavn, without the code prefix the
        /// other lookups add.
        /// </summary>
        public string GetStatuses(string code)
        {
            if (statuses == null)
            {
                statuses = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from jtjobbstatusnavn order by kode");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["kode"].ToString();
                    x1.Description = dr["beskrivelse_" + GetLangSuffix()].ToString();

                    statuses.Add(x1);
                }
            }

            if (statuses.Count > 0)
            {
                var result = statuses.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Same lookup as GetStatuses but over its own cache, so the same table can be read twice
        /// per instance.
        /// </summary>
        public string GetStatusText(string code)
        {
            if (statusTexts == null)
            {
                statusTexts = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from jtjobbstatusnavn order by kode");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["kode"].ToString();
                    x1.Description = dr["beskrivelse_" + GetLangSuffix()].ToString();

                    statusTexts.Add(x1);
                }
            }

            if (statusTexts.Count > 0)
            {
                var result = statusTexts.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Cause lookup from t124arsak keyed by arsak_k, returned as "code - description".
        /// </summary>
        public string GetCause(string code)
        {
            if (causes == null)
            {
                causes = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t124arsak order by arsak_k");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["arsak_k"].ToString();
                    x1.Description = dr["beskrivelse_" + GetLangSuffix()].ToString();

                    causes.Add(x1);
                }
            }

            if (causes.Count > 0)
            {
                var result = causes.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Lookup from t123omstendighet keyed by omstendig_k; it reads a different table from the
        /// condition readings above.
        /// </summary>
        public string GetCondition(string code)
        {
            if (conditions == null)
            {
                conditions = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from t123omstendighet order by omstendig_k");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["omstendig_k"].ToString();
                    x1.Description = dr["beskrivelse_" + GetLangSuffix()].ToString();

                    conditions.Add(x1);
                }
            }

            if (conditions.Count > 0)
            {
                var result = conditions.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// Priorities are limited to kategori 'J' and described by the language-specific ledetekst_
        /// column.
        /// </summary>
        public string GetPriority(string code)
        {
            if (priorities == null)
            {
                priorities = new List<BaseReport.Model.Code>();
                DataTable dt = DatabaseHandler.GetDataTable("select * from jtprioritet where kategori = 'J' order by kode");

                foreach (DataRow dr in dt.Rows)
                {
                    BaseReport.Model.Code x1 = new BaseReport.Model.Code();

                    x1.CodeValue = dr["kode"].ToString();
                    x1.Description = dr["ledetekst_" + GetLangSuffix()].ToString();

                    priorities.Add(x1);
                }
            }

            if (priorities.Count > 0)
            {
                var result = priorities.Where(p => p.CodeValue == code).ToList();

                if (result != null && result.Count > 0)
                {
                    return result[0].CodeValue + " - " + result[0].Description;
                }
            }

            return "";
        }

        /// <summary>
        /// True when the specification of the order has styringstype "1".
        /// </summary>
        public bool IsPeriodic(string objectid)
        {
            objectid = SqlNumber(objectid);

            // (+) makes the specification side optional in an outer join, so an order without a
            // specification still returns a row with an empty styringstype and gives false.
            // Rows[0] expects the history row to exist; with no rows, for example when a
            // non-numeric id was turned into null, it throws IndexOutOfRangeException.
            DataTable dt =
                DatabaseHandler.GetDataTable(
                "select js.styringstype from t24jobb_historikk jp, t29jobb_spesifikasjon js where jp.objectid = " + objectid + " and jp.js_objectid = js.objectid(+)");

            string code = dt.Rows[0]["styringstype"].ToString();

            return code == "1";
        }

        /// <summary>
        /// True only when the DYNFOTNOTE parameter is exactly "Yes"; the comparison is
        /// case-sensitive, and Rows[0] needs the parameter row to exist.
        /// </summary>
        public bool UseDynamicFootnote()
        {
            DataTable dt =
                DatabaseHandler.GetDataTable(
                "select parametervalue from jtparameters where parametername = 'DYNFOTNOTE'");

            bool result = dt.Rows[0]["parametervalue"].ToString() == "Yes";

            return result;
        }

        /// <summary>
        /// Same check for JOBAPPROV, which must equal "J".
        /// </summary>
        public bool UseApprovedField()
        {
            DataTable dt =
                DatabaseHandler.GetDataTable(
                "select parametervalue from jtparameters where parametername = 'JOBAPPROV'");

            bool result = dt.Rows[0]["parametervalue"].ToString() == "J";

            return result;
        }

        /// <summary>
        /// Reads NoOfOldCondValuesReport from jtparameters while the stored count is 0, so a stored
        /// 0 is queried again on each call. GetPreviousConditions also writes the field, so after
        /// it runs this returns its value of at least 1.
        /// </summary>
        public int NoOfOldCondValues()
        {
            if (noOfElements == 0)
                noOfElements = DatabaseHandler.GetInteger("select parametervalue from jtparameters where parametername = 'NoOfOldCondValuesReport'");

            return noOfElements;
        }


    }
}
