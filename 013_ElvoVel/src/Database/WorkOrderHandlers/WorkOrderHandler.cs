/*
 * Saves work orders and their personnel rows, and reads the texts stored with an order.
 * SaveWorkOrder loads or creates a t24jobb_historikk row for each order, copies the model into it
 * through SetDataRow and WorkOrderMapping, and writes it back. It then saves the order's personnel
 * through SavePersons, the same way, against t135ressurser. The text getters pass a table, column
 * and key to CodeDatabaseHandler and return its plain text, or an empty string when the lookup
 * reports failure. ToSqlNumber is shared with ParkWorkOrderHandler to build numeric SQL filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NordeNia;
using ElvoVel.Database;
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Mappings;
using CommonLibraries.DatabaseManager.DatabaseHandlers;
using CommonLibraries.DatabaseManager;
using System.Reflection;
using ElvoVel.Database.Extensions;
using System.IO;
using ElvoVel.Model.WorkOrderModels;


namespace ElvoVel.Database.WorkOrderHandlers
{
    public class WorkOrderHandler
    {
        /// <summary>
        /// Copies every mapped property of every item into the same row, so with several items the
        /// last one wins; all callers here pass a one-element list. Only mappings whose column
        /// exists in the row's table are written.
        /// </summary>
        public static void SetDataRow<T>(DataRow row, Dictionary<string, string> mappings, List<T> listOfObjects)
        {
            // Hent ut alle properties i aktuell klasse
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList<PropertyInfo>();

            foreach (T item in listOfObjects)
            {
                foreach (PropertyInfo prop in properties)
                {
                    if (mappings.ContainsKey(prop.Name) && row.Table.Columns.Contains(mappings[prop.Name]))
                    {

                        object val = prop.GetValue(item, null);
                        // Each branch picks a SetDataCell overload that stores "empty" values as
                        // DBNull. An int of 0 and a bool of false become DBNull, and true becomes
                        // -1. A null int? falls through to the object overload and also becomes
                        // DBNull. Strings reach the object overload because val is typed object,
                        // so "" is stored as "" and only null becomes DBNull.
                        if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?) && val != null)
                            row.SetDataCell(mappings[prop.Name], Convert.ToInt32(val));
                        else if (prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(decimal?) && val != null)
                            row.SetDataCell(mappings[prop.Name], Convert.ToDecimal(val));
                        else if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?) && val != null)
                            row.SetDataCell(mappings[prop.Name], Convert.ToDateTime(val));
                        else if (prop.PropertyType == typeof(bool) || prop.PropertyType == typeof(bool) && val != null)
                            row.SetDataCell(mappings[prop.Name], Convert.ToBoolean(val));
                        else
                            row.SetDataCell(mappings[prop.Name], val);
                    }
                }
            }
        }

        /// <summary>
        /// Save single work order to database
        /// </summary>
        /// <param name="woToSave"></param>
        /// <returns></returns>
        public static string SaveWorkOrder(WorkOrder woToSave)
        {
            List<WorkOrder> workOrders = new List<WorkOrder>();
            workOrders.Add(woToSave);

            return SaveWorkOrder(workOrders);
        }

        /// <summary>
        /// Save all workorders to database
        /// </summary>
        /// <param name="wosToSave"></param>
        /// <returns></returns>
        public static string SaveWorkOrder(List<WorkOrder> wosToSave)
        {
            foreach (WorkOrder wo in wosToSave)
            {

                // UpdateTable and InsertIntoTable take a DataSet and a table name, so each order
                // gets its own table inside a fresh DataSet.
                DataTable rows = HelpClasses.CreateDataTable("t24jobb_historikk", "t24jobb_historikk");
                DataSet ds = new DataSet();
                ds.Tables.Add(rows);

                if (wo.ExistsInDatabase)
                {
                    HelpClasses.GetDataForTable(ActiveDatabase.DatabaseHandler, ref rows, "select * from t24jobb_historikk where objectid = " + wo.ID.ToString());
                    // If no row carries this ID, nothing is written for the order itself, but its
                    // personnel are still saved below.
                    if (rows.Rows.Count > 0)
                    {
                        DataRow row = rows.Rows[0];
                        List<WorkOrder> list = new List<WorkOrder>();
                        list.Add(wo);

                        SetDataRow(row, DatabaseMappings.WorkOrderMapping(), list);

                        // Oppdatering av tabeller
                        HelpClasses.UpdateTable(ds, "t24jobb_historikk", "t24jobb_historikk");
                    }
                }
                else
                {
                    // New rows are filled before they are added, so the table holds one complete
                    // row when InsertIntoTable runs.
                    DataRow newRow = rows.NewRow();
                    List<WorkOrder> list = new List<WorkOrder>();
                    list.Add(wo);

                    SetDataRow(newRow, DatabaseMappings.WorkOrderMapping(), list);
                    rows.Rows.Add(newRow);
                    // Inserting rows into tables
                    HelpClasses.InsertIntoTable(ds, "t24jobb_historikk", "t24jobb_historikk");
                }

                // Runs for both existing and new orders, using wo.ID as the personnel lookup key.
                SavePersons(wo.ID, wo.PersonnellUse);
           }

            // The result is always "OK"; a missing row does not change it.
            return "OK";
        }

        /// <summary>
        /// Saves each resource by looking it up on objectid and ressnr: an existing row is updated,
        /// otherwise a new row is inserted. persons must not be null, or the foreach throws. The
        /// row's objectid is written from p.WorkOrderID, not from workOrderId, which serves only in
        /// the lookup.
        /// </summary>
        public static string SavePersons(int workOrderId, List<PersonnellResource> persons)
        {

            foreach (PersonnellResource p in persons)
            {
                DataTable rows = HelpClasses.CreateDataTable("t135ressurser", "t135ressurser");
                DataSet ds = new DataSet();
                ds.Tables.Add(rows);

                HelpClasses.GetDataForTable(ActiveDatabase.DatabaseHandler, ref rows, "select * from t135ressurser where objectid = " + workOrderId.ToString()
                    + " and ressnr = " + p.ResourceID.ToString());

                if (rows.Rows.Count > 0)
                {
                    DataRow row = rows.Rows[0];
                    List<PersonnellResource> list = new List<PersonnellResource>();
                    list.Add(p);
                    // PersonCategoryMapping(false) writes only WorkOrderID, ResourceID and
                    // Category.
                    SetDataRow(row, DatabaseMappings.PersonCategoryMapping(false), list);

                    // Oppdatering av tabeller
                    HelpClasses.UpdateTable(ds, "t135ressurser", "t135ressurser");
                }
                else
                {
                    DataRow newRow = rows.NewRow();

                    List<PersonnellResource> list = new List<PersonnellResource>();
                    list.Add(p);
                    SetDataRow(newRow, DatabaseMappings.PersonCategoryMapping(false), list);
                    rows.Rows.Add(newRow);

                    // Inserting rows into tables
                    HelpClasses.InsertIntoTable(ds, "t135ressurser", "t135ressurser");
                }

            }

            return "OK";
        }

        public static string GetWorkOrderStandardText(string objectid)
        {
            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { objectid };

            // The objectid string is the only key value, and the stream and format outputs are
            // discarded.
            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "JOBSPES_T", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        public static string GetWorkOrderText(string objectid)
        {
            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { objectid };

            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "TEKST", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        public static string GetWorkOrderTemplateText(string objectid)
        {
            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { objectid };

            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T29JOBB_SPESIFIKASJON", "TEKST", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        /// <summary>
        /// Finds the order that comes just before this one in the same js_objectid group and
        /// returns that order's TEKST. Example: if the group's jobbordre values are 3, 5 and 8 and
        /// this order is 8, seq is 5, and previousOrder is the objectid of the order numbered 5.
        /// </summary>
        public static string GetPreviousWorkOrderText(string objectid)
        {
            int seq = HelpClasses.GetDBInt("select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on" 
                + " j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + ToSqlNumber(objectid) + " and j1.objectid <> " + ToSqlNumber(objectid));

            // seq is appended as an int, so this second query needs the first to have produced a
            // number.
            int previousOrder = HelpClasses.GetDBInt("select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on"
                + " j1.js_objectid = j2.js_objectid where j2.objectid = " + ToSqlNumber(objectid) + " and j1.jobbordre = " + seq);

            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { previousOrder.ToString() };

            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "TEKST", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        /// <summary>
        /// Uses the same previous-order lookup as GetPreviousWorkOrderText, but reads
        /// kvittert_tekst as plain text through GetDBText instead of through the RTF helper.
        /// </summary>
        public static string GetPreviousSigningText(string objectid)
        {
            int seq = HelpClasses.GetDBInt("select max(j1.jobbordre) from t24jobb_historikk j1 inner join t24jobb_historikk j2 on"
                + " j1.js_objectid = j2.js_objectid and j1.jobbordre < j2.jobbordre where j2.objectid = " + ToSqlNumber(objectid) + " and j1.objectid <> " + ToSqlNumber(objectid));

            int previousOrder = HelpClasses.GetDBInt("select j1.objectid from t24jobb_historikk j1 inner join t24jobb_historikk j2 on"
                + " j1.js_objectid = j2.js_objectid where j2.objectid = " + ToSqlNumber(objectid) + " and j1.jobbordre = " + seq);

            string objSigning = HelpClasses.GetDBText("select kvittert_tekst from t24jobb_historikk where objectid = " + previousOrder.ToString());


            return objSigning.ToString();
        }

        public static string GetHESText(string objectid)
        {
            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { objectid };

            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T24JOBB_HISTORIKK", "HMS_TEKST", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        /// <summary>
        /// Reads HMS_TEKST from T29JOBB_SPESIFIKASJON instead of T24JOBB_HISTORIKK, keyed by the
        /// objectid the caller passes.
        /// </summary>
        public static string GetTemplateHESText(string objectid)
        {
            MemoryStream memStream;
            bool isTextFormat;
            string text;
            string[] keys = { objectid };

            bool x = CodeDatabaseHandler.GetRTFTextFromDatabase("T29JOBB_SPESIFIKASJON", "HMS_TEKST", keys, out memStream, out isTextFormat, out text);

            return x ? text : "";
        }

        // Only numeric ids are passed on to SQL; anything else matches no row
        protected static string ToSqlNumber(string value)
        {
            long number;
            // Example: "42" gives "42", while "4a" or null gives "null", so a filter such as
            // objectid = null matches no row.
            return long.TryParse(value, out number) ? number.ToString() : "null";
        }

    }

}
