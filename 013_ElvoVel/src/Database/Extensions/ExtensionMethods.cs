using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;

namespace ElvoVel.Database.Extensions 
{    
    // Ugly "super" class to handle all exgtensions to the standard framework

    public static class ExtensionMethods
    {
        #region Extensions for DataTable

        #region Setting field values
        /// <summary>
        /// A DateTime.MinValue date is treated as "no date" and stored as DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, DateTime value)
        {

            if (value != DateTime.MinValue)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        public static void SetDataCell(this DataRow row, string fieldname, DateTime? value)
        {

            if (value != null && value != DateTime.MinValue)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        /// <summary>
        /// A zero value is stored as DBNull, so a real 0 cannot be saved through this overload.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, int value)
        {

            if (value != 0)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        /// <summary>
        /// Unlike the non-nullable overload, a nullable 0 is stored as 0.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, int? value)
        {

            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        /// <summary>
        /// A zero decimal is stored as DBNull, the same as in the int overload.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, decimal value)
        {

            if (value != 0)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        public static void SetDataCell(this DataRow row, string fieldname, decimal? value)
        {

            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        /// <summary>
        /// Only null becomes DBNull. The value is assigned as it is, so its type must be accepted
        /// by the column.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, object value)
        {
            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        public static void SetDataCell(this DataRow row, string fieldname, string value)
        {

            // An empty string is stored as DBNull, so empty and missing text cannot be told apart
            // when read back.
            if (!string.IsNullOrEmpty(value))
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }

        /// <summary>
        /// True is stored as -1 and false as DBNull, never as 0.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, bool value)
        {

            if (value == true)
                row[fieldname] = -1;
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }


        /// <summary>
        /// A text column stores "J" for true. False is stored as DBNull for both text and numeric
        /// columns.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, bool value, bool istext)
        {

            if (value == true)
            {
                if (istext)
                    row[fieldname] = "J";
                else
                    row[fieldname] = -1;
            }
            else
            {
                row[fieldname] = DBNull.Value; ;
            }
        }
        #endregion



        // Map data from DataTable to List<T>
        public static IList<T> ToList<T>(this DataTable table) where T : new()
        {
            //Hent ut alle properties i aktuell klasse
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList<PropertyInfo>();
            IList<T> result = new List<T>();

            //Iterer alle rader fra tabellen
            foreach (var row in table.Rows)
            {
                //Opprett objekt basert på aktuell klasse
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                //Legg til objektet til List<T>
                result.Add(item);
            }


            return result;
        }

        // Map data from DataTable to List<T>
        public static IList<T> ToList<T>(this DataTable table, Dictionary<string, string> mappings) where T : new()
        {
            //Hent ut alle properties i aktuell klasse
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList<PropertyInfo>();
            IList<T> result = new List<T>();

            //Iterer alle rader fra tabellen
            foreach (var row in table.Rows)
            {
                //Opprett objekt basert på aktuell klasse
                var item = CreateItemFromRow<T>((DataRow)row, properties, mappings);
                //Legg til objektet til List<T>
                result.Add(item);
            }


            return result;
        }

        // Map data from DataTable to List<T>
        public static IList<T> ToList<T>(this DataRow[] tablerows, Dictionary<string, string> mappings) where T : new()
        {
            //Hent ut alle properties i aktuell klasse
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList<PropertyInfo>();
            IList<T> result = new List<T>();

            //Iterer alle rader fra tabellen
            foreach (var row in tablerows)
            {
                //Opprett objekt basert på aktuell klasse
                var item = CreateItemFromRow<T>((DataRow)row, properties, mappings);
                //Legg til objektet til List<T>
                result.Add(item);
            }


            return result;
        }

        // Map data from DataTable to List<T>
        public static IList<T> ToList<T>(this DataRow row, Dictionary<string, string> mappings) where T : new()
        {
            //Hent ut alle properties i aktuell klasse
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList<PropertyInfo>();
            IList<T> result = new List<T>();

            //Opprett objekt basert på aktuell klasse
            var item = CreateItemFromRow<T>(row, properties, mappings);
            //Legg til objektet til List<T>
            result.Add(item);


            return result;
        }

        /// <summary>
        /// Every public property of T must have a column with the same name and a compatible type;
        /// otherwise SetValue or the row indexer throws. DBNull is not converted.
        /// </summary>
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties) where T : new()
        {
            // Opprett den nye instansen
            T item = new T();

            //Iterer alle properties i aktuell klasse
            foreach (var property in properties)
            {
                //Tilordne verdi til aktuell property på objektet
                property.SetValue(item, row[property.Name], null);
            }

            return item;
        }


        /// <summary>
        /// Only mapped properties whose column exists and whose value is not DBNull are set; all
        /// others keep their default values. Mappings to an empty column name never match a column,
        /// so those properties stay unset.
        /// </summary>
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties, Dictionary<string, string> mappings) where T : new()
        {
            // Opprett den nye instansen
            T item = new T();

            //Iterer alle properties i aktuell klasse
            foreach (var property in properties)
            {
                //Tilordne verdi til aktuell property på objektet
                if (mappings.ContainsKey(property.Name) && row.Table.Columns.Contains(mappings[property.Name]) && !(row[mappings[property.Name]] == DBNull.Value))
                {
                    // Integer & ?Integer
                    if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
                        property.SetValue(item, Convert.ToInt32(row[mappings[property.Name]]), null);
                    // Double & ?Double
                    else if (property.PropertyType == typeof(double) || property.PropertyType == typeof(double?))
                        property.SetValue(item, Convert.ToDouble(row[mappings[property.Name]]), null);
                    // Bool & ?Bool
                    else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?))
                        if (row[mappings[property.Name]].ToString() == "-1" || row[mappings[property.Name]].ToString() == "J")
                            property.SetValue(item, true, null);
                        else
                            property.SetValue(item, false, null);
                    // String
                    else if (property.PropertyType == typeof(string) || property.PropertyType == typeof(string))
                    {
                        property.SetValue(item, row[mappings[property.Name]].ToString(), null);
                    }
                    // Other
                    else
                    {
                        // Values whose type does not match the property are silently dropped, and
                        // the property keeps its default.
                        try
                        {
                            property.SetValue(item, row[mappings[property.Name]], null);
                        }
                        catch
                        { }
                    }
                }

                // Handle "extra" properties
                else if (property.Name == "RelatedDataRow")
                    property.SetValue(item, row, null);
            }

            return item;
        }

        #endregion
    }
}
