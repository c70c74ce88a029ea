/*
 * Loads park work orders together with their personnel resources, images, documents and tasks.
 * GetWorkOrders runs five independent queries, either over all rows or narrowed to one work order
 * id. It maps each DataTable to model objects through the DatabaseMappings dictionaries. It then
 * attaches the child lists to each order by comparing each child's work order id with the order's
 * ID. Ids pass through the inherited ToSqlNumber before they are placed in SQL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NordeNia;
using ElvoVel.Database;
using ElvoVel.Database.Mappings;
using ElvoVel.Database.Extensions;
using CommonLibraries.DatabaseManager.DatabaseHandlers;
using CommonLibraries.DatabaseManager;
using ElvoVel.Model.WorkOrderModels;
using ElvoVel.Model.CommonModels;
using ElvoVel.Model.DocImage;

namespace ElvoVel.Database.WorkOrderHandlers
{
    public class ParkWorkOrderHandler : WorkOrderHandler
    {
        #region Get park workorders

        /// <summary>
        /// A null id leaves every query unfiltered, so all work orders and all of their child rows
        /// are loaded.
        /// </summary>
        public static List<ParkWorkOrder> GetWorkOrders()
        {
            return GetWorkOrders(null);
        }

        /// <summary>
        /// A non-numeric objectid becomes SQL null, so every filter matches nothing and the method
        /// returns an empty list.
        /// </summary>
        public static List<ParkWorkOrder> GetWorkOrders(string objectid)
        {

            // The subselects find a site name and address in two ways. When objid is a UTEOBJ
            // utstyr row, they go through its parent. When objid is itself a PROLAND utstyr or
            // proland row, they read it directly. A subselect yields NULL when its case does not
            // apply.
            string sqlWorkorder =

                  "select t24jobb_historikk.*, "
                   + "(select u2.navn from utstyr u1 inner join utstyr u2 on u1.parent_objid = u2.objid where u1.kategori = 'UTEOBJ' and u1.objid = t24jobb_historikk.objid) anleggnavn, "
                   + "(select p.address_1 from utstyr u1 inner join proland p on u1.parent_objid = p.objectid where u1.kategori = 'UTEOBJ' and u1.objid = t24jobb_historikk.objid) anleggaddresse, "
                   + "(select navn from utstyr where kategori = 'U' and utstyr_k = 'PROLAND' and utstyr.objid = t24jobb_historikk.objid) anleggnavndirekte, "
                   + "(select address_1 from proland where proland.objectid = t24jobb_historikk.objid) anleggadressedirekte, "
                   + "(select navn from utstyr where kategori = 'UTEOBJ' and utstyr.objid = t24jobb_historikk.objid) utstyrnavn "
                   + "from t24jobb_historikk" + (objectid != null ? " where objectid = " + ToSqlNumber(objectid) : "");
            
            DataTable dtWorkOrder = HelpClasses.GetDataTable(sqlWorkorder);

            // Get person categories related to workorders
            string sqlPersons = "select r.ressnr, r.restype, r.objectid, r.kode, r.antall_est, r.antall, r.timer_est, r.timer, k.beskrivelse_no from t135ressurser r inner join t41personell_kategori k on r.kode = k.perskat_k where r.restype = 'P'"
                                    + (objectid != null ? " and r.objectid = " + ToSqlNumber(objectid) : "");

            // Only resources with restype 'P' are loaded. beskrivelse_no is selected, but
            // PersonCategoryMapping(false) has no entry for it, so it is not read.
            DataTable dtPersons = HelpClasses.GetDataTable(sqlPersons);

            // Get document images related to workorders
            string sqlImages = "select dj.objectid, d.dok_tittel, d.image_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'BILDE' "
                                    + (objectid != null ? " and dj.objectid = " + ToSqlNumber(objectid) : "");

            // Images and documents come from the same join and differ only in reg_som: 'BILDE'
            // versus 'Dokument'.
            DataTable dtImages = HelpClasses.GetDataTable(sqlImages);

            // Get "normal" documents related to workorders
            string sqlDocuments = "select dj.objectid, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.doc_id from t132dok_jobb dj inner join t110dok_dokument d on dj.dok_ref = d.dok_ref and dj.rev = d.rev where d.reg_som = 'Dokument' "
                                    + (objectid != null ? " and dj.objectid = " + ToSqlNumber(objectid) : "");

            DataTable dtDocuments = HelpClasses.GetDataTable(sqlDocuments);

            // Get tasks related to workorders
            string sqlTasks = "select tv.tilst_objectid, tv.verdinr, tv.job_objectid, t.paramnr, t.beskrivelse, tv.avlest_dato, tv.avlest_av, tv.verdi from t161tilstander_verdi tv inner join t160tilstander t on tv.tilst_objectid = t.objectid "
                                    + (objectid != null ? " where tv.job_objectid = " + ToSqlNumber(objectid) : "");

            // The tasks filter starts with where because this query has no where clause of its
            // own, unlike the three before it.
            DataTable dtTasks = HelpClasses.GetDataTable(sqlTasks);

            // ToList builds a List<T> internally, so each as cast yields the list rather than
            // null.
            List<ParkWorkOrder> results = dtWorkOrder.ToList<ParkWorkOrder>(DatabaseMappings.ParkWorkOrderMapping()) as List<ParkWorkOrder>;
            List<PersonnellResource> persons = dtPersons.ToList<PersonnellResource>(DatabaseMappings.PersonCategoryMapping(false)) as List<PersonnellResource>;
            List<ObjectImage> images = dtImages.ToList<ObjectImage>(DatabaseMappings.ImagesMapping()) as List<ObjectImage>;
            List<ObjectDocument> documents = dtDocuments.ToList<ObjectDocument>(DatabaseMappings.DocumentsMapping()) as List<ObjectDocument>;
            List<WorkOrderTasks> tasks = dtTasks.ToList<WorkOrderTasks>(DatabaseMappings.TasksMapping()) as List<WorkOrderTasks>;

            // Set returned workorders to exists in database
            foreach (WorkOrder wo in results)
            {
                wo.ExistsInDatabase = true;
                // Each child list is scanned once per order, so the cost grows with orders times
                // child rows. An order with no matching children gets an empty list, not null.
                wo.PersonnellUse = persons.Where(p => p.WorkOrderID == wo.ID).ToList<PersonnellResource>();
                wo.RelatedImages = images.Where(i => i.ObjectID == wo.ID).ToList<ObjectImage>();
                wo.RelatedDocuments = documents.Where(i => i.ObjectID == wo.ID).ToList<ObjectDocument>();
                wo.Tasks = tasks.Where(i => i.WorkOrderID == wo.ID).ToList<WorkOrderTasks>();
            }


            return results;
        }

        #endregion

    }
}
