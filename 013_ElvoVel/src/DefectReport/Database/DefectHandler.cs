/*
 * Loads defects for the defect report together with their linked images and documents.
 * GetDefectList runs one query over t119feil joined to utstyr, adding the name at each equipment
 * level and three t243individ columns, and maps the rows with DatabaseMappings.DefectMapping.
 * GetDefects then runs two relation queries on objekt_rel, one per link type, and gives each
 * defect the images and documents whose ObjectID equals its ID. A null id leaves every query
 * unfiltered. Otherwise ToSqlNumber turns the id into an integer literal that filters all three
 * queries.
 */
using System.Data;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

using NordeNia;

using CommonLibraries.DatabaseManager;

using ElvoVel.Model.DefectModels;
using ElvoVel.BaseReport;
using ElvoVel.BaseReport.Model;
using ElvoVel.BaseReport.DocImage;
using ElvoVel.DefectReport.Database;
using ElvoVel.WorkOrderReport.Database;

namespace ElvoVel.DefectReport.Database
{
    public class DefectHandler
    {
        /// <summary>
        /// Passes null, so every defect is loaded along with every image and document link of each
        /// type.
        /// </summary>
        public static List<Defect> GetDefects()
        {
            return GetDefects(null);
        }

        public static List<Defect> GetDefects(string objectid)
        {
            var defects = GetDefectList(objectid);

            //get images
            DataTable imagesDataTable = HelpClasses.GetDataTable(
                "select dj.objectid1 as objectid, d.dok_tittel, d.image_id "
                + "from objekt_rel dj "
                + "inner join t110dok_dokument d on dj.objectid2 = d.objectid "
                + "where dj.reltype = 'DEF_IMAGE' and d.reg_som = 'BILDE' "
                + (objectid != null ? " and dj.objectid1 = " + ToSqlNumber(objectid) : "")
                );

            // Has the same shape as the image query but for DEF_DOC links. dj.objectid1 is aliased
            // to objectid so that it maps onto ObjectID and can be matched to Defect.ID below.
            DataTable documentsDataTable = HelpClasses.GetDataTable(
"select dj.objectid1 as objectid, d.dok_tittel, d.dok_filnavn, d.dok_kategori, d.doc_id "
+ "from objekt_rel dj "
+ "inner join t110dok_dokument d on dj.objectid2 = d.objectid "
+ "where dj.reltype = 'DEF_DOC' and d.reg_som = 'Dokument' "
+ (objectid != null ? " and dj.objectid1 = " + ToSqlNumber(objectid) : "")
            );

            List<ObjectImage> images = imagesDataTable.ToList<ObjectImage>(DatabaseMappings.ImagesMapping());

            List<ObjectDocument> documents = documentsDataTable.ToList<ObjectDocument>(DatabaseMappings.DocumentsMapping());

            // Each defect gets its own, possibly empty, list from ToList, so RelatedImages and
            // RelatedDocuments are never null after this loop. ExistsInDatabase is set on every
            // loaded defect.
            foreach (Defect def in defects)
            {
                def.ExistsInDatabase = true;
                def.RelatedImages = images.Where(i => i.ObjectID == def.ID).ToList();
                def.RelatedDocuments = documents.Where(i => i.ObjectID == def.ID).ToList();
            }

            return defects;
        }

        private static List<Defect> GetDefectList(string objectid)
        {
            // Each kN_n subquery takes the utstyr name at level N whose k1..kN equal those of the
            // defect's own utstyr row. The left outer join keeps defects that have no matching
            // utstyr row, with those columns left null.
            string sql = "select f.*, u.k1, u.k2, u.k3, u.k4, u.k5, u.k6, u.k7, u.k8, u.k9, u.k10, " +
                                "(select navn from utstyr where nivaa = 1 and k1 = u.k1) k1_n, " +
                                "(select navn from utstyr where nivaa = 2 and k1 = u.k1 and k2 = u.k2) k2_n, " +
                                "(select navn from utstyr where nivaa = 3 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3) k3_n, " +
                                "(select navn from utstyr where nivaa = 4 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4) k4_n, " +
                                "(select navn from utstyr where nivaa = 5 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5) k5_n, " +
                                "(select navn from utstyr where nivaa = 6 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6) k6_n, " +
                                "(select navn from utstyr where nivaa = 7 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7) k7_n, " +
                                "(select navn from utstyr where nivaa = 8 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8) k8_n, " +
                                "(select navn from utstyr where nivaa = 9 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9) k9_n, " +
                                "(select navn from utstyr where nivaa = 10 and k1 = u.k1 and k2 = u.k2 and k3 = u.k3 and k4 = u.k4 and k5 = u.k5 and k6 = u.k6 and k7 = u.k7 and k8 = u.k8 and k9 = u.k9 and k10 = u.k10) k10_n, " +
                                       "(select fabrikat from t243individ where funksjon_objectid = f.objid) uts_fabrikat, " +
                                       "(select type_bet from t243individ where funksjon_objectid = f.objid) uts_type_bet, " +
                                       "(select serienr from t243individ where funksjon_objectid = f.objid) uts_serienr, " +
                                       "u.nivaa, u.utstyr_k " +
                                "from t119feil f left outer join utstyr u on f.objid = u.objid " +
                                (objectid != null ? " where f.objectid = " + ToSqlNumber(objectid) : "");
            DataTable dataTable = HelpClasses.GetDataTable(sql);
            return dataTable.ToList<Defect>(DatabaseMappings.DefectMapping());
        }

        /// <summary>
        /// Example: " 42" gives "42" and "-7" gives "-7", because NumberStyles.Integer allows
        /// surrounding white space and a leading sign. "12a", null, or a value beyond the long
        /// range gives "NULL". A comparison with NULL in SQL matches no row, so such ids load no
        /// defects.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }
    }
}
