using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.Utilities
{
    /// <summary>
    /// Shows a message's resource estimates in a grid cell as the sum of their estimated hours
    /// (format string "SumResources"); other values keep their usual text.
    /// </summary>
    public class CustomResourceFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format == "SumResources" && arg is IEnumerable<ResourceEstimate>)
            {
                return ((IEnumerable<ResourceEstimate>)arg).Sum(r => r.EstimatedHours).ToString();
            }
            if (format == "SumResources" && arg == null)
            {
                return "0";
            }
            return arg is IFormattable ? ((IFormattable)arg).ToString(format, null) : Convert.ToString(arg);
        }
    }
}
