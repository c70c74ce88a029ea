using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace WorkOrderModule.Database
{
    /// <summary>
    /// Reads DataTable rows into model objects by a property-to-column mapping, and writes single
    /// cells with the database's conventions for empty values.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Only mapped properties whose column exists and is not DBNull are set; the others keep
        /// the value new T() gave them. A property named RelatedDataRow gets the row itself.
        /// </summary>
        public static IList<T> ToList<T>(this DataTable table, Dictionary<string, string> mappings) where T : new()
        {
            IList<PropertyInfo> properties = typeof(T).GetProperties().ToList();
            IList<T> result = new List<T>();

            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (var property in properties)
                {
                    if (mappings.ContainsKey(property.Name) && row.Table.Columns.Contains(mappings[property.Name]) && row[mappings[property.Name]] != DBNull.Value)
                    {
                        object value = row[mappings[property.Name]];
                        if (property.PropertyType == typeof(int) || property.PropertyType == typeof(int?))
                            property.SetValue(item, Convert.ToInt32(value), null);
                        else if (property.PropertyType == typeof(decimal) || property.PropertyType == typeof(decimal?))
                            property.SetValue(item, Convert.ToDecimal(value), null);
                        else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                            property.SetValue(item, Convert.ToDateTime(value), null);
                        // Flags are stored as -1 or "J" for true.
                        else if (property.PropertyType == typeof(bool))
                            property.SetValue(item, value.ToString() == "-1" || value.ToString() == "J", null);
                        else if (property.PropertyType == typeof(string))
                            property.SetValue(item, value.ToString(), null);
                        else
                            property.SetValue(item, value, null);
                    }
                    else if (property.Name == "RelatedDataRow")
                    {
                        property.SetValue(item, row, null);
                    }
                }
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// A DateTime.MinValue date is "no date" and stored as DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, DateTime value)
        {
            if (value != DateTime.MinValue)
                row[fieldname] = value;
            else
                row[fieldname] = DBNull.Value;
        }

        /// <summary>
        /// Zero is stored as DBNull, as the tables keep no value for an unset number.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, int value)
        {
            if (value != 0)
                row[fieldname] = value;
            else
                row[fieldname] = DBNull.Value;
        }

        public static void SetDataCell(this DataRow row, string fieldname, decimal value)
        {
            if (value != 0)
                row[fieldname] = value;
            else
                row[fieldname] = DBNull.Value;
        }

        /// <summary>
        /// True is stored as -1 and false as DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, bool value)
        {
            if (value)
                row[fieldname] = -1;
            else
                row[fieldname] = DBNull.Value;
        }

        /// <summary>
        /// Null and the empty string are stored as DBNull.
        /// </summary>
        public static void SetDataCell(this DataRow row, string fieldname, object value)
        {
            if (value != null && !(value is string && ((string)value).Length == 0))
                row[fieldname] = value;
            else
                row[fieldname] = DBNull.Value;
        }
    }
}
