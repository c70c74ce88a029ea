using System.Collections.Generic;

using NordeNia;
using CommonLibraries.DatabaseManager;

namespace ElvoVel.Database.Mappings
{
    /// <summary>
    /// Handles funktionality regarding database mappings for "triks" in IFS
    /// Mapping database tables and columns to named properies in a class
    /// </summary>
    public static class DatabaseMappings_Generic
    {
        #region PersonnelCategoryMapping

        /// <summary>
        /// Maps database table columns regarding Personnell category - t41personell_kategori
        /// </summary>
        /// <param name="includeAll">If true - maps all columns to table, else the columns regarding this "class" is only map to the table</param>
        /// <returns>A dictionary containing columns that are mapped</returns>
        public static Dictionary<string, string> PersonCategoryMapping(bool includeAll)
        {
            // Personnell category - t41personell_kategori
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            // This version keys on objekt_objectid and paramnr, while DatabaseMappings uses
            // objectid and kode for the same properties.
            mappings.Add("WorkOrderID", "objekt_objectid");
            mappings.Add("ResourceID", "ressnr");
            mappings.Add("Category", "paramnr");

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
        /// Maps database table columns regarding Images - t113doc_doc - t110dok_dokument
        /// </summary>
        /// <returns>A dictionary containing columns that are mapped</returns>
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


        /// <summary>
        /// DocumentID is mapped to image_id here, but to doc_id in
        /// DatabaseMappings.DocumentsMapping.
        /// </summary>
        public static Dictionary<string, string> DocumentsMapping()
        {
            // Dokument images -t 113doc_doc - t110dok_dokument
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("ObjectID", "objectid");
            mappings.Add("Title", "dok_tittel");
            mappings.Add("Filename", "dok_filnavn");
            mappings.Add("Category", "dok_kategori");
            mappings.Add("DocumentID", "image_id");

            return mappings;
        }
    }
}
