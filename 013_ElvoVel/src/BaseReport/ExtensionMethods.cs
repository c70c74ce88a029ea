/*
 * Moves values between DataRows and objects. The SetDataCell overloads write a value into a named
 * column and store DBNull for the value each type treats as empty: MinValue dates, zero int and
 * decimal, null or empty strings, and false booleans. The ToList overloads turn rows into new T
 * instances by reflection. They either match property names directly to column names, or use a
 * property-to-column mapping that also converts types and fills a property named RelatedDataRow
 * with the source row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ElvoVel.BaseReport
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// DateTime.MinValue stands for no date and is stored as DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, DateTime value)
        {
            if (value != DateTime.MinValue)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        public static void SetDataCell(this DataRow row, string fieldname, DateTime? value)
        {
            if (value != null && value != DateTime.MinValue)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        /// <summary>
        /// Zero is written as DBNull. To store an actual 0, use the int? overload.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, int value)
        {
            if (value != 0)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        public static void SetDataCell(this DataRow row, string fieldname, int? value)
        {
            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        /// <summary>
        /// Decimals follow the same rule: 0 and 0.00 both become DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, decimal value)
        {
            if (value != 0)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        public static void SetDataCell(this DataRow row, string fieldname, decimal? value)
        {
            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        /// <summary>
        /// Only null becomes DBNull here. An argument whose static type is string binds to the
        /// string overload instead, where an empty string also counts as missing.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, object value)
        {
            if (value != null)
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        public static void SetDataCell(this DataRow row, string fieldname, string value)
        {
            if (!string.IsNullOrEmpty(value))
                row[fieldname] = value;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        /// <summary>
        /// True is stored as -1 and false as DBNull, never as 0.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, bool value)
        {
            if (value)
                row[fieldname] = -1;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }
        /// <summary>
        /// With istext set, true is stored as "J", otherwise as -1. False is DBNull either way.
        /// CreateItemFromRow reads both "J" and -1 back as true.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, bool value, bool istext)
        {
            if (value)
                if (istext)
                    row[fieldname] = "J";
                else 
                    row[fieldname] = -1;
            else
            {
                row[fieldname] = DBNull.Value;
            }
        }


        /// <summary>
        /// Every public property of T needs a column of the same name, and each value is assigned
        /// unconverted. A missing column, or a value of a different type including DBNull, throws.
        /// </summary>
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

        /// <summary>
        /// Mapping keys are property names and the values are column names, for example "Name" to
        /// "person_t". Properties without a usable mapping keep their defaults.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table, Dictionary<string,string> mappings) where T : new()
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

        /// <summary>
        /// Same as the mapped table overload, but for a chosen set of rows such as the result of
        /// DataTable.Select.
        /// </summary>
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
        /// Returns a list with exactly one element built from the row.
        /// </summary>
        public static List<T> ToList<T>(this DataRow row, Dictionary<string, string> mappings) where T : new()
        {
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList();
            List<T> result = new List<T>();

            var item = CreateItemFromRow<T>(row, properties, mappings);
            result.Add(item);

            return result;
        }

        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties) where T : new()
        {
            T item = new T();
            foreach (var property in properties)
            {
                property.SetValue(item, row[property.Name], null);
            }
            return item;
        }

        private static T CreateItemFromRow<T>(DataRow row, IList<PropertyInfo> properties, Dictionary<string,string> mappings) where T : new()
        {
            T item = new T();
            foreach (var property in properties)
            {
                // A property is filled only when it is mapped, its column exists and the value is
                // not DBNull. Otherwise it keeps its default, except that a property named
                // RelatedDataRow receives the row itself.
                if (mappings.ContainsKey(property.Name)
                    && row.Table.Columns.Contains(mappings[property.Name])
                    && row[mappings[property.Name]] != DBNull.Value)
                {
                    // Integer and double values go through Convert, so a decimal 7.6 from the
                    // database fills an int property as 8. A non-numeric string throws.
                    if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?)
                        || property.PropertyType == typeof(int))
                        property.SetValue(item, Convert.ToInt32(row[mappings[property.Name]]), null);
                    else if (property.PropertyType == typeof(double) || property.PropertyType == typeof(double?))
                        property.SetValue(item, Convert.ToDouble(row[mappings[property.Name]]), null);
                    else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(bool?))
                    {
                        // A boolean is true only for "-1" or "J", the values SetDataCell writes.
                        // Anything else, such as "1" or "N", gives false.
                        if (row[mappings[property.Name]].ToString() == "-1" || row[mappings[property.Name]].ToString() == "J")
                            property.SetValue(item, true, null);
                        else
                            property.SetValue(item, false, null);
                    }
                    else if (property.PropertyType == typeof(string) || property.PropertyType == typeof(string))
                    {
                        property.SetValue(item, row[mappings[property.Name]].ToString(), null);
                    }
                    else
                    {
                        // Other types are assigned unconverted. When the types differ, the
                        // exception is caught and the property keeps its default.
                        try
                        {
                            property.SetValue(item, row[mappings[property.Name]], null);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (property.Name == "RelatedDataRow")
                    property.SetValue(item, row, null);
            }
            return item;
        }
    }
}
