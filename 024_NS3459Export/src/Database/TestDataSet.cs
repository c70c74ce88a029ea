/*
 * Builds a DataSet holding a "tasks" table and a "taskdetails" table, each filled by fixed SQL
 * filtered to a single objectid. The tables are named so callers can find them in the DataSet by
 * name.
 */
using System.Data;
using System.Linq;
namespace NS3459Export.Database
{
    public class TestDataSet
    {
        public static DataSet TestDataForExport()
        {
            DataSet retData = new DataSet();

            // Task rows that have a matching equipment row, with proland and equipment codes taken
            // from the joins.
            string sql = "select t29jobb_spesifikasjon.objectid, t29jobb_spesifikasjon.taskproc_code, t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.ovskrift, t29jobb_spesifikasjon.kommentar, proland.protown_code, proland.prolandgroup_code, proland.proland_code, utstyr.objgrp_code, utstyr.objgrp_type from t29jobb_spesifikasjon inner join utstyr on t29jobb_spesifikasjon.objid = utstyr.objid inner join proland on utstyr.proland_code = proland.proland_code where t29jobb_spesifikasjon.objectid = -962571";
            DataTable recTasksTable = NordeNia.HelpClasses.GetDataTable(sql);
            // Adds task rows with no objid or no matching equipment row, joining proland directly;
            // null objgrp columns keep the column list aligned with the first query.
            sql = "select t29jobb_spesifikasjon.objectid, t29jobb_spesifikasjon.taskproc_code, t29jobb_spesifikasjon.js_taskproc_code, t29jobb_spesifikasjon.ovskrift, proland.protown_code, proland.prolandgroup_code, proland.proland_code, null as objgrp_code, null as objgrp_type from t29jobb_spesifikasjon inner join proland on t29jobb_spesifikasjon.proland_code = proland.proland_code where (t29jobb_spesifikasjon.objid is null  or not exists (select 1 from utstyr where objid = t29jobb_spesifikasjon.objid))and t29jobb_spesifikasjon.objectid = -962571";
            // Fills the table from the first query by ref, so both row sets end up in one table.
            NordeNia.HelpClasses.GetDataForTable(JTDBConn.cActiveConn.ActiveConn, ref recTasksTable, sql);
            recTasksTable.TableName = "tasks";

            // Joins details to std_taskproc_det on tek_nr matching isyindex within the task's
            // taskproc_code, ordered by objid then tek_nr.
            DataTable recTaskdetailsTable = NordeNia.HelpClasses.GetDataTable("select t270jobb_det.objid, t270jobb_det.tek_nr, t270jobb_det.tekn_verdi, std_taskproc_det.isyindex, std_taskproc_det.description_no, std_taskproc_det.fieldtype, std_taskproc_det.isyfieldmapping from t270jobb_det inner join t29jobb_spesifikasjon on t270jobb_det.objid = t29jobb_spesifikasjon.objectid inner join std_taskproc_det on t270jobb_det.tek_nr = std_taskproc_det.isyindex and std_taskproc_det.taskproc_code = t29jobb_spesifikasjon.taskproc_code where t29jobb_spesifikasjon.objectid = -962571 order by t270jobb_det.objid, t270jobb_det.tek_nr");
            recTaskdetailsTable.TableName = "taskdetails";

            retData.Tables.Add(recTasksTable);
            retData.Tables.Add(recTaskdetailsTable);

            return retData;
        }
    }
}
