using ElvoVel.Database.Extensions;
using ElvoVel.Database.WorkOrderHandlers;
using ElvoVel.Model.DefectModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoVel.Database.DefectHandlers
{
    public class DefectHandler
    {        
        /// <summary>
        /// With no id, the filter is skipped and every defect is returned with its images,
        /// documents and work orders.
        /// </summary>
        public static List<Defect> GetDefects()
        {
            return GetDefects(null);
        }

        /// <summary>
        /// Uses a number of methods to retrieve defect information and add to a defect list. 
        /// The method attaches images and documents to the defect. It also attaches
        /// job orders to the defect.
        /// </summary>
        /// <param name="objectid"></param>
        /// <returns></returns>
        public static List<Defect> GetDefects(string objectid)
        {            
            //Get list of defects
            List<Defect> lstDefect = GetDefectList(objectid);

            //Get connected images and documents as DataTables
            DataTable imageTable = NordeNia.HelpClasses.GetDataTable("select dj.objectid1 as objectid, d.dok_tittel, d.image_id"
                + " from objekt_rel dj inner join t110dok_dokument d on dj.objectid2 = d.objectid where dj.reltype = 'DEF_IMAGE'"
                + " " + "and d.reg_som = 'BILDE' " + (objectid != null ? " and dj.objectid1 = " + SqlNumber(objectid) : ""));
            // This mirrors the image query, but uses relation type DEF_DOC and reg_som 'Dokument'
            // with the case as written. With an id, only that defect's links are read; without
            // one, all links are read.
            DataTable documentTable = NordeNia.HelpClasses.GetDataTable("select dj.objectid1 as objectid, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.doc_id"
                + " from objekt_rel dj inner join t110dok_dokument d on dj.objectid2 = d.objectid where dj.reltype = 'DEF_DOC'"
                + " " + "and d.reg_som = 'Dokument' " + (objectid != null ? " and dj.objectid1 = " + SqlNumber(objectid) : ""));

            //Make the Datatables into lists that is easier to parse through
            List<Model.DocImage.ObjectImage> imageList = imageTable.ToList<Model.DocImage.ObjectImage>(Mappings.DatabaseMappings.ImagesMapping()).ToList();
            // ToList fills each property named by a mapping key from the column named by its
            // value.
            List<Model.DocImage.ObjectDocument> documentList = documentTable.ToList<Model.DocImage.ObjectDocument>(Mappings.DatabaseMappings.DocumentsMapping()).ToList();

            //Add documents, images and work orders to the defects            
            foreach (var def in lstDefect)
            {
                // Every defect returned here was read from the table, so each one is flagged as
                // existing in the database.
                def.ExistsInDatabase = true;
                // Images and documents are matched in memory on ObjectID (objekt_rel.objectid1)
                // against the defect ID. A defect with no matches gets an empty list, never null.
                def.RelatedImages = imageList.Where(i => i.ObjectID == def.ID).ToList();
                def.RelatedDocuments = documentList.Where(i => i.ObjectID == def.ID).ToList();
                
                // This runs one work order lookup per defect, so N defects cost N further queries.
                // The id is passed as text.
                def.RelatedWorkOrders = DravoRiaWorkOrderHandler.GetWorkOrdersForDefect(def.ID.ToString());
            }
            
            // When nothing matches, this is an empty list.
            return lstDefect;
        }
        
        /// <summary>
        /// Fetches data from database
        /// </summary>
        /// <param name="objectid"></param>
        /// <returns></returns>
        private static List<Defect> GetDefectList(string objectid)
        {
            //SQL that gets defects
            String sqlStatement = "select f.*, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10,"
            + " (select navn from utstyr where nivaa = 1 and k1 = u.k1) k1_n, (select navn from utstyr where nivaa = 2 and k1 = u.k1 and k2 = u.k2) k2_n,"
            + " (select navn from utstyr where nivaa = 3 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3) k3_n, (select navn from utstyr where nivaa = 4 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4) k4_n,"
            + " (select navn from utstyr where nivaa = 5 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5) k5_n,"
            + " (select navn from utstyr where nivaa = 6 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6) k6_n,"
            + " (select navn from utstyr where nivaa = 7 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7) k7_n,"
            + " (select navn from utstyr where nivaa = 8 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8) k8_n,"
            + " (select navn from utstyr where nivaa = 9 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9) k9_n,"
            + " (select navn from utstyr where nivaa = 10 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and k10 = u.k10) k10_n,"
            + " (select fabrikat from t243individ where funksjon_objectid = f.objid) uts_fabrikat,"
            + " (select type_bet from t243individ where funksjon_objectid = f.objid) uts_type_bet,"
            + " (select serienr from t243individ where funksjon_objectid = f.objid) uts_serienr"            
            + ", u.nivaa, u.utstyr_k from t119feil f left outer join utstyr u on f.objid = u.objid"
            + " " + (objectid != null ? " where f.objectid = " + SqlNumber(objectid) : "");

            //Build a list of defects
            DataTable defectTable = NordeNia.HelpClasses.GetDataTable(sqlStatement);
            // DefectMapping includes feilmodus, feilaarsak, deteksjon and utrykning, so t119feil
            // must have those columns. They are read through f.*; DefectBaseMapping is the set
            // without them.
            List<Defect> defectList = defectTable.ToList<Defect>(Mappings.DatabaseMappings.DefectMapping()).ToList();

            //Return.
            return defectList;
        }

        /// <summary>
        /// Returns the object id as a number literal, or null when it is not a number
        /// </summary>
        /// <param name="objectid"></param>
        /// <returns></returns>
        private static string SqlNumber(string objectid)
        {
            long number;
            // Callers must pass a non-null id, because Trim is called before parsing. Parsing uses
            // the invariant culture, so " 42 " becomes "42" whatever the UI culture is. Any
            // non-integer text gives the literal null, and "= null" matches no row in SQL, so a
            // bad id returns an empty result rather than every row.
            return long.TryParse(objectid.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "null";
        }

    }
}
