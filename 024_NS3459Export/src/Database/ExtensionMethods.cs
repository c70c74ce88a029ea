/*
 * Turns DataTable rows, or an array of rows, into a List of T by reflection, creating one new T
 * per row through CreateItemFromRow. The plain overload copies each public property from the
 * column of the same name. The mapped overloads look up the column through a property-to-column
 * dictionary and convert values by property type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace NS3459Export.Database
{
    public static class ExtensionMethods
    {
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList();
            List<T> result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties);
                result.Add(item);
            }

            return result;
        }
        public static List<T> ToList<T>(this DataTable table, Dictionary<string, string> mappings) where T : new()
        {
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList();
            List<T> result = new List<T>();

            foreach (var row in table.Rows)
            {
                var item = CreateItemFromRow<T>((DataRow)row, properties, mappings);
                result.Add(item);
            }

            return result;
        }

        public static List<T> ToList<T>(this DataRow[] tablerows, Dictionary<string, string> mappings) where T : new()
        {
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList();
            List<T> result = new List<T>();

            foreach (var row in tablerows)
            {
                var item = CreateItemFromRow<T>(row, properties, mappings);
                result.Add(item);
            }

            return result;
        }
        /// <summary>
        /// Each public property needs a column of the same name, or the row indexer throws, and
        /// DBNull or mismatched types make SetValue throw.
        /// </summary>
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties) where T : new()
        {
            T item = new T();
            foreach (var property in properties)
            {
                property.SetValue(item, row[property.Name], null);
            }
            return item;
        }
        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties, Dictionary<string, string> mappings) where T : new()
        {
            T item = new T();
            foreach (var property in properties)
            {
                // Properties missing from the mappings, or whose column holds DBNull, keep the
                // default value that new T gave them.
                if (mappings.ContainsKey(property.Name) && row[mappings[property.Name]] != DBNull.Value)
                {
                    // Convert.ToInt32 rounds numeric values to the nearest even integer at .5, so
                    // a decimal 2.5 becomes 2 and 3.5 becomes 4.
                    if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?) || property.PropertyType == typeof(Int32))
                    {
                        property.SetValue(item, Convert.ToInt32(row[mappings[property.Name]]), null);
                    }
                    else if (property.PropertyType == typeof(Double) || property.PropertyType == typeof(Double?))
                    {
                        property.SetValue(item, Convert.ToDouble(row[mappings[property.Name]]), null);
                    }
                    else if (property.PropertyType == typeof(Boolean) || property.PropertyType == typeof(bool))
                    {
                        // Only the texts "-1" and "J" give true; any other value, such as "0" or
                        // "N", gives false.
                        if (row[mappings[property.Name]].ToString() == "-1" || row[mappings[property.Name]].ToString() == "J")
                        {
                            property.SetValue(item, true, null);
                        }
                        else
                        {
                            property.SetValue(item, false, null);
                        }
                    }
                    else if (property.PropertyType == typeof(String) || property.PropertyType == typeof(string))
                    {
                        property.SetValue(item, row[mappings[property.Name]].ToString(), null);
                    }
                    else
                    {
                        // Values of any other type are set as stored; when SetValue fails, the
                        // exception is swallowed and the property keeps its default.
                        try
                        {
                            property.SetValue(item, row[mappings[property.Name]], null);
                        }
                        catch { }
                    }
                }
            }
            return item;
        }
    }
}
