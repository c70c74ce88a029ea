/*
 * Maps model property names (the keys) to database column names (the values), with one method for
 * the work order and one for each of its child records: personnel, images, documents and task
 * readings. Every call builds and returns a new dictionary, so a caller can change its copy
 * without affecting anyone else's. The child mappings link back to the order through WorkOrderID.
 * In most of them that property maps to objectid, the same column that holds ID in
 * WorkOrderMapping.
 */
using System.Collections.Generic;

namespace WorkOrderModule.Database
{
    /// <summary>
    /// Property name to column name, used both to read the models from the selects in
    /// WorkOrderHandler and to write them back in SetDataRow. Only columns of the saved tables are
    /// listed, since SetDataRow adds every mapped column to the table it writes; columns that only
    /// the selects add are read through the model's RelatedDataRow.
    /// </summary>
    public static class DatabaseMappings
    {
        /// <summary>
        /// Columns of the work order row itself. Dictionary.Add throws on a repeated key, so a
        /// property listed twice fails on the first call instead of quietly replacing the earlier
        /// column.
        /// </summary>
        public static Dictionary<string, string> WorkOrderMapping()
        {
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            // The order's key. The child mappings below map their WorkOrderID to this same column
            // name.
            mappings.Add("ID", "objectid");
            mappings.Add("EquipmentID", "objid");
            mappings.Add("TemplateID", "js_objectid");
            mappings.Add("JobNumber", "jobbordre");
            mappings.Add("JobCode", "jobbspes_k");
            mappings.Add("Name", "navn");
            mappings.Add("Status", "status_k");
            mappings.Add("Cause", "arsak_k");
            mappings.Add("Condition", "omstendig_k");
            mappings.Add("Requirements", "sikkerhet_k");
            mappings.Add("Priority", "prioritet");
            mappings.Add("ResponsibleDepartment", "jobbkat_k");
            mappings.Add("ExecutingDepartment", "utf_avd");
            mappings.Add("ResponsiblePerson", "ansvarlig");
            // The date properties are DateTime? on the model, so a date column can be missing a
            // value.
            mappings.Add("EstimatedFinishDate", "frist_ferdig_dato");
            mappings.Add("PlannedStartDate", "plan_dato");
            mappings.Add("PlannedFinishDate", "ferdig_dato");
            mappings.Add("ActualStartDate", "startet_dato");
            mappings.Add("ActualFinishDate", "slutt_dato");
            mappings.Add("CreatedDate", "opprettet_dato");
            mappings.Add("CreatedBy", "opprettet_av");
            mappings.Add("ChangedDate", "endret_dato");
            mappings.Add("ChangedBy", "endret_av");

            return mappings;
        }

        /// <summary>
        /// Personnel resources in t135ressurser.
        /// </summary>
        public static Dictionary<string, string> PersonCategoryMapping()
        {
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("WorkOrderID", "objectid");
            mappings.Add("ResourceID", "ressnr");
            mappings.Add("ResourceType", "restype");
            // The resource's category code is stored in the column named kode.
            mappings.Add("Category", "kode");
            // Estimated and actual figures are kept in separate column pairs, antall_est/antall
            // and timer_est/timer.
            mappings.Add("PersonsEstimated", "antall_est");
            mappings.Add("Persons", "antall");
            mappings.Add("HoursEstimated", "timer_est");
            mappings.Add("Hours", "timer");

            return mappings;
        }

        public static Dictionary<string, string> ImagesMapping()
        {
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("WorkOrderID", "objectid");
            // Images and documents use the same column, dok_tittel, for Title.
            mappings.Add("Title", "dok_tittel");
            mappings.Add("ImageID", "image_id");

            return mappings;
        }

        public static Dictionary<string, string> DocumentsMapping()
        {
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("WorkOrderID", "objectid");
            mappings.Add("Title", "dok_tittel");
            mappings.Add("FileName", "dok_filnavn");
            mappings.Add("Category", "dok_kategori");
            mappings.Add("DocumentID", "doc_id");

            return mappings;
        }

        /// <summary>
        /// Unlike the other child mappings, here ID is the task's own key, tilst_objectid. The link
        /// to the order is the separate column job_objectid, not objectid.
        /// </summary>
        public static Dictionary<string, string> TasksMapping()
        {
            Dictionary<string, string> mappings = new Dictionary<string, string>();

            mappings.Add("ID", "tilst_objectid");
            mappings.Add("ValueNumber", "verdinr");
            mappings.Add("WorkOrderID", "job_objectid");
            mappings.Add("Parameter", "paramnr");
            mappings.Add("Description", "beskrivelse");
            mappings.Add("DateOfReading", "avlest_dato");
            mappings.Add("ReadBy", "avlest_av");
            mappings.Add("Value", "verdi");

            return mappings;
        }
    }
}
