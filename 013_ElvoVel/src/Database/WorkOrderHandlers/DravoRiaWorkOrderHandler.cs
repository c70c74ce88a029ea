/*
 * Loads work orders, work order templates and planned work order instances from the database into
 * DravoRiaWorkOrder objects, and attaches their resources and, optionally, their images,
 * documents, condition readings, tasks and JSA items. Each loader builds a SQL string and runs it
 * through HelpClasses.GetDataTable. It maps the rows with a DatabaseMappings mapping, then loads
 * child rows in one batch query per kind. Each child is attached to an order by matching its
 * WorkOrderID against the order's ID. String object ids go through ToSqlId before reaching SQL,
 * while caller-supplied where clauses are appended as raw text. GetPreviousConditions stands apart
 * and returns the newest stored readings of one condition.
 */
using ElvoVel.Database.Extensions;
using ElvoVel.Database.Mappings;
using ElvoVel.Model.DocImage;
using ElvoVel.Model.WorkOrderModels;
using NordeNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoVel.Database.WorkOrderHandlers
{
    /// <summary>
    /// Every member is static and the class declares no fields, so each call builds and runs its
    /// own queries with no shared state between calls.
    /// </summary>
    public class DravoRiaWorkOrderHandler : WorkOrderHandler
    {
        /// <summary>
        /// Returns the latest stored readings of the condition with cond.ID, newest first, up to a
        /// count read from configuration. Only rows with a read date and a numeric or text value
        /// count. If the parameter is 3 and five readings exist, the three most recent are
        /// returned.
        /// </summary>
        public static List<WorkOrderConditions> GetPreviousConditions(WorkOrderConditions cond)
        {
            // Sorting by avlest_dato descending is what makes the later Take keep the newest
            // readings rather than arbitrary ones.
            String sql = "select tv.tilst_objectid, tv.verdinr,  tv.job_objectid, tv.avlest_dato,  tv.avlest_av,  tv.verdi, tv.verdi_tekst " +
                " from t161tilstander_verdi tv where tv.avlest_dato is not null and (tv.verdi is not null or tv.verdi_tekst is not null) and tv.tilst_objectid = " + cond.ID.ToString() + " order by avlest_dato desc";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(sql);

            List<WorkOrderConditions> prevList = (List<WorkOrderConditions>)dt.ToList<WorkOrderConditions>(DatabaseMappings.ConditionValueMapping());

            // The default of 1 is restored in the catch, so a missing or non-numeric parameter
            // still yields the single latest reading. A value of 0 or below makes Take return an
            // empty list.
            int top = 1;
            try
            {
                top = Convert.ToInt32(cStartData.GetJTParameter("NoOfOldCondValuesReport"));
            }
            catch
            {
                top = 1;
            }
            // Take copes with fewer rows than top, so two readings with top 5 simply return both.
            var prev = prevList.Take(top).ToList();
            foreach (var item in prev)
            {
                // The value query selects no description or parameter columns, so these are copied
                // from the source condition for each returned reading.
                item.Description = cond.Description;
                item.Parameter = cond.Parameter;
            }

            return prev;
        }

        /// <summary>
        /// Passing a null objectid removes the id filter from every query, so all work orders and
        /// all their details are loaded.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrders()
        {
            return GetWorkOrders(null, true);
        }

        /// <summary>
        /// Loads order headers through GetWorkOrderList and, when fetchDetails is true, loads every
        /// detail kind with one query each. The detail rows are then distributed to the orders in
        /// memory. With a null objectid each detail query is unfiltered and the whole table is
        /// read.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrders(string objectid, bool fetchDetails)
        {
            List<DravoRiaWorkOrder> result = GetWorkOrderList(objectid, null);

            if (fetchDetails)
            {
                List<PersonnellResource> persons = new List<PersonnellResource>();
                List<ArticleResource> articles = new List<ArticleResource>();
                List<Resource> othercosts = new List<Resource>();
                // The resource lists assigned in the loop below replace the ones GetWorkOrderList
                // already set on each order.
                GetResources(objectid, null, ref persons, ref articles, ref othercosts);

                // Images and documents come from the same join of t132dok_jobb and
                // t110dok_dokument on dok_ref and rev. They differ only in reg_som, which is
                // 'BILDE' here and 'Dokument' on the next line.
                DataTable images = NordeNia.HelpClasses.GetDataTable("select dj.objectid, d.dok_tittel, d.image_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'BILDE' " + (objectid != null ? " and dj.objectid = " + ToSqlId(objectid) : ""));
                DataTable documents = NordeNia.HelpClasses.GetDataTable("select dj.objectid, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.doc_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'Dokument' " + (objectid != null ? " and dj.objectid = " + ToSqlId(objectid) : ""));
                // One template serves both conditions and tasks, with {0} filled by a paramnr
                // filter. The id text from ToSqlId is digits, a sign or NULL, so it never adds
                // braces that string.Format would misread. The beskrivelse column comes from
                // gardetoDBC.gardetoNvl over t.beskrivelse and the parameter description for the
                // current LangSuffix.
                string sql =
                                   "select tv.tilst_objectid, tv.verdinr, tv.job_objectid, t.paramnr, " +
                                   NordeNia.gardetoDBC.gardetoNvl("t.beskrivelse","p.beskrivelse_" + NordeNia.cStartData.LangSuffix) + " as beskrivelse, tv.avlest_dato, tv.avlest_av, tv.verdi, tv.verdi_tekst, t.ovre_verdi, t.nedre_verdi, t.uts_objectid, " +
                                   "p.maletype, mt.verditype from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid " +
                                   "inner join t159tilstandsparam p on t.paramnr = p.paramnr inner join t157maletype mt on p.maletype = mt.maletype " + (objectid != null ? " where {0} and tv.job_objectid = " + ToSqlId(objectid) : " where {0}");
                // For integer paramnr the two filters split the rows with no overlap. For example,
                // paramnr -2 goes to conditions and -3 goes to tasks.
                DataTable conditions = NordeNia.HelpClasses.GetDataTable(string.Format(sql,"t.paramnr > -3"));
                DataTable tasks = NordeNia.HelpClasses.GetDataTable(string.Format(sql, "t.paramnr < -2"));
                // The JSA description column is picked by the current LangSuffix and aliased to
                // beskrivelse, so the mapping sees one column name whatever the language.
                DataTable jsa = NordeNia.HelpClasses.GetDataTable("select t238sja_jobb.*, t239sja_konf.beskrivelse_" + NordeNia.cStartData.LangSuffix + " beskrivelse, t239sja_konf.sja_beskrivelse from t238sja_jobb inner join t239sja_konf on t238sja_jobb.sjapkt_nr = t239sja_konf.sjapkt_nr " + 
                    (objectid != null ? " where t238sja_jobb.objectid = " + ToSqlId(objectid) : ""));

                // The casts to List<T> require the ToList extension to return a List instance for
                // these mappings.
                List<ObjectImage> relatedImages = (List<ObjectImage>)images.ToList<ObjectImage>(DatabaseMappings.ImagesMapping());
                List<ObjectDocument> relatedDocuments = (List<ObjectDocument>)documents.ToList<ObjectDocument>(DatabaseMappings.DocumentsMapping());
                List<WorkOrderConditions> relatedConds = (List<WorkOrderConditions>)conditions.ToList<WorkOrderConditions>(DatabaseMappings.ConditionsMapping());
                List<WorkOrderTasks> relatedTasks = (List<WorkOrderTasks>)tasks.ToList<WorkOrderTasks>(DatabaseMappings.TasksMapping());
                List<JSAItem> relatedJSA = (List<JSAItem>)jsa.ToList<JSAItem>(DatabaseMappings.JSAMapping());

                // Each detail list is scanned once per order, so the work grows with orders times
                // rows. The JSA match uses the differently cased WorkOrderId property.
                foreach (DravoRiaWorkOrder wo in result)
                {
                    wo.ExistsInDatabase = true;
                    wo.PersonnellUse = persons.Where(p => p.WorkOrderID == wo.ID).ToList();
                    wo.ArticleUse = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                    wo.OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();
                    wo.RelatedImages = relatedImages.Where(i => i.ObjectID == wo.ID).ToList();
                    wo.RelatedDocuments = relatedDocuments.Where(i => i.ObjectID == wo.ID).ToList();
                    wo.Conditions = relatedConds.Where(i => i.WorkOrderID == wo.ID).ToList();
                    wo.Tasks = relatedTasks.Where(i => i.WorkOrderID == wo.ID).ToList();
                    wo.JSAItems = relatedJSA.Where(i => i.WorkOrderId == wo.ID).ToList();
                }
            }

            return result;
        }

        /// <summary>
        /// Turns an id string into SQL text. Anything that parses as a long in the invariant
        /// culture is written back as plain digits. NumberStyles.Integer allows surrounding
        /// whitespace and a leading sign, so " 42" becomes "42" and "-7" stays "-7". Null, empty,
        /// "12a" or a value beyond the long range becomes the literal NULL, and a comparison "=
        /// NULL" matches no rows in SQL.
        /// </summary>
        private static string ToSqlId(string value)
        {
            long id;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Reads t135ressurser rows and splits them by restype. 'P' rows go to persons, 'R' rows to
        /// articles and 'D' rows to other costs, and any other restype is dropped. objectid takes
        /// priority over whereClause, and with both null every row is read. The lists are appended
        /// to, so a second call on the same lists adds to the earlier results.
        /// </summary>
        private static void GetResources(string objectid, string whereClause, ref List<PersonnellResource> persons, ref List<ArticleResource> articles, ref List<Resource> othercosts)
        {
            string whereToUse = "";
            // A whereClause must start with "where" and refer to t24jobb_historikk under alias j,
            // because the code appends " and j.objectid = r.objectid" to it inside the exists
            // subquery.
            if (objectid != null)
                whereToUse = " where r.objectid = " + ToSqlId(objectid);
            else if (whereClause != null)
                whereToUse = "where exists (select 1 from t24jobb_historikk j " + whereClause + " and j.objectid = r.objectid)";

            DataTable res = HelpClasses.GetDataTable("select * from t135ressurser r  " + whereToUse);

            // A null table or one with no rows leaves the caller's lists as they were.
            if (res != null && res.Rows.Count > 0)
            {
                persons.AddRange((List<PersonnellResource>)res.Select("restype = 'P'").ToList<PersonnellResource>(DatabaseMappings.PersonCategoryMapping(false)));
                articles.AddRange((List<ArticleResource>)res.Select("restype = 'R'").ToList<ArticleResource>(DatabaseMappings.ArticleMapping(false)));
                othercosts.AddRange((List<Resource>)res.Select("restype = 'D'").ToList<Resource>(DatabaseMappings.ResourceMapping(false)));
            }
        }

        /// <summary>
        /// Works like GetResources but reads template resources from t186ant_js_ressurser. It
        /// passes true to the mappings and checks any whereClause against t29jobb_spesifikasjon.
        /// </summary>
        private static void GetTemplateResources(string objectid, string whereClause, ref List<PersonnellResource> persons, ref List<ArticleResource> articles, ref List<Resource> othercosts)
        {
            string whereToUse = "";
            if (objectid != null)
                whereToUse = " where r.objectid = " + ToSqlId(objectid);
            else if (whereClause != null)
                whereToUse = "where exists (select 1 from t29jobb_spesifikasjon j " + whereClause.Replace("js_objectid", "objectid") + " and j.objectid = r.objectid)";

            DataTable res = HelpClasses.GetDataTable("select * from t186ant_js_ressurser r  " + whereToUse);

            if (res != null && res.Rows.Count > 0)
            {
                persons.AddRange((List<PersonnellResource>)res.Select("restype = 'P'").ToList<PersonnellResource>(DatabaseMappings.PersonCategoryMapping(true)));
                articles.AddRange((List<ArticleResource>)res.Select("restype = 'R'").ToList<ArticleResource>(DatabaseMappings.ArticleMapping(true)));
                othercosts.AddRange((List<Resource>)res.Select("restype = 'D'").ToList<Resource>(DatabaseMappings.ResourceMapping(true)));
            }
        }

        /// <summary>
        /// The clause refers to alias j, which is the order table in GetWorkOrderList and also the
        /// t24jobb_historikk alias inside GetResources' exists subquery. That is why the same
        /// string can filter both the orders and their resources.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrdersForDefect(string defobjectid)
        {
            string where = " where exists (select 1 from t121feiljob where j_objectid = j.objectid and f_objectid = " + ToSqlId(defobjectid) + ")";

            return GetWorkOrderList(null, where);
        }

        /// <summary>
        /// Loads work order headers with the equipment they point to, plus that equipment's
        /// hierarchy names and the fabrikat, type_bet and serienr values from t243individ. objectid
        /// takes priority over where. A where text must carry its own "where" keyword and a leading
        /// space, since it is appended straight after the join.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrderList(string objectid, string where)
        {
            // Each kN_n subquery finds the name of the level-N equipment sharing k1 to kN with u.
            // It is skipped when u.kN is '.', and min picks one name when several match. For
            // k1='A' and k2='.', k1_n is the level-1 name for 'A' and k2_n is null. The left outer
            // join keeps orders without equipment, with every u column null.
            string sql = "select j.*, 0 js_teller, u.navn uts_navn, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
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
                                   "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, (select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, (select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
                                   "u.nivaa, u.utstyr_k from t24jobb_historikk j left outer join utstyr u on j.objid = u.objid " + (objectid != null ? " where j.objectid = " + ToSqlId(objectid) : (where != null ? where : ""));

            DataTable dt = NordeNia.HelpClasses.GetDataTable(sql);

            List<DravoRiaWorkOrder> result = (List<DravoRiaWorkOrder>)dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            List<PersonnellResource> persons = new List<PersonnellResource>();
            List<ArticleResource> articles = new List<ArticleResource>();
            List<Resource> othercosts = new List<Resource>();
            // Resources use the same objectid or where filter as the headers, so only rows for the
            // loaded orders are read.
            GetResources(objectid, where, ref persons, ref articles, ref othercosts);

            foreach (DravoRiaWorkOrder wo in result)
            {
                wo.ExistsInDatabase = true;
                wo.PersonnellUse = persons.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.ArticleUse = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();
            }

            return result;
        }

        /// <summary>
        /// Reads work order templates into the work order model. The aliases rename template
        /// columns to the names DravoRiaWorkOrderMapping expects, and status_k is fixed at 'B'.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrderTemplateList(string objectid, string where)
        {
            // js_objectid copies the template's own objectid, and the other aliases are described
            // in the summary above.
            string sql = "select j.*, j.objectid js_objectid, 0 js_teller, j.omstendig_k1 omstendig_k, j.ansvarlig_person ansvarlig, j.ovskrift navn, u.navn uts_navn, 'B' status_k, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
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
                                   "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, (select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, (select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
                                   "u.nivaa, u.utstyr_k from t29jobb_spesifikasjon j left outer join utstyr u on j.objid = u.objid " + (objectid != null ? " where j.objectid = " + ToSqlId(objectid) : (where != null ? where : ""));

            DataTable dt = NordeNia.HelpClasses.GetDataTable(sql);

            List<DravoRiaWorkOrder> result = (List<DravoRiaWorkOrder>)dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            List<PersonnellResource> persons = new List<PersonnellResource>();
            List<ArticleResource> articles = new List<ArticleResource>();
            List<Resource> othercosts = new List<Resource>();
            // The where text is passed on unchanged, and GetTemplateResources applies its
            // js_objectid rewrite only to its own resource subquery.
            GetTemplateResources(objectid, where, ref persons, ref articles, ref othercosts);

            foreach (DravoRiaWorkOrder wo in result)
            {
                wo.ExistsInDatabase = true;
                wo.PersonnellUse = persons.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.ArticleUse = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();
            }

            return result;
        }

        /// <summary>
        /// Loads planned work orders from t100jobbplan into the same model. forfdato fills both
        /// forf_dato and plan_dato, and overskrift becomes navn.
        /// </summary>
        public static List<DravoRiaWorkOrder> GetWorkOrderInstanceList(string objectid, string where)
        {
            string sql = "select j.*, j.omstendig_k1 omstendig_k, j.forfdato forf_dato, j.forfdato plan_dato, j.overskrift navn, u.navn uts_navn, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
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
                                   "(select fabrikat from t243individ where funksjon_objectid = j.objid) uts_fabrikat, (select type_bet from t243individ where funksjon_objectid = j.objid) uts_type_bet, (select serienr from t243individ where funksjon_objectid = j.objid) uts_serienr, " +
                                   "u.nivaa, u.utstyr_k from t100jobbplan j left outer join utstyr u on j.objid = u.objid " + (objectid != null ? " where j.objectid = " + ToSqlId(objectid) : (where != null ? where : ""));

            DataTable dt = NordeNia.HelpClasses.GetDataTable(sql);

            List<DravoRiaWorkOrder> result = (List<DravoRiaWorkOrder>)dt.ToList<DravoRiaWorkOrder>(DatabaseMappings.DravoRiaWorkOrderMapping());

            List<PersonnellResource> persons = new List<PersonnellResource>();
            List<ArticleResource> articles = new List<ArticleResource>();
            List<Resource> othercosts = new List<Resource>();
            // Both calls append to the same three lists, so an order collects matching rows from
            // both t135ressurser and t186ant_js_ressurser. A where text is checked against
            // t24jobb_historikk in the first call and t29jobb_spesifikasjon in the second, so it
            // must be valid as alias j for both of those tables and for t100jobbplan.
            GetResources(objectid, where, ref persons, ref articles, ref othercosts);
            GetTemplateResources(objectid, where, ref persons, ref articles, ref othercosts);

            // Orders are matched to resources only by ID, so a resource row from either table
            // whose WorkOrderID equals a plan's ID ends up on that plan.
            foreach (DravoRiaWorkOrder wo in result)
            {
                wo.ExistsInDatabase = true;
                wo.PersonnellUse = persons.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.ArticleUse = articles.Where(p => p.WorkOrderID == wo.ID).ToList();
                wo.OtherCosts = othercosts.Where(p => p.WorkOrderID == wo.ID).ToList();
            }

            return result;
        }

    }
}
