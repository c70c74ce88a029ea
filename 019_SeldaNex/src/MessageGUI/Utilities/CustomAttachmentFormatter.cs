using System;
using System.Collections;

namespace SeldaNex.MessageGUI.Utilities
{
    /// <summary>
    /// Shows a message's attachment collection in a grid cell as the number of attachments
    /// (format string "NoOfAtt"); other values keep their usual text.
    /// </summary>
    public class CustomAttachmentFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format == "NoOfAtt" && arg is ICollection)
            {
                return ((ICollection)arg).Count.ToString();
            }
            if (format == "NoOfAtt" && arg == null)
            {
                return "0";
            }
            return arg is IFormattable ? ((IFormattable)arg).ToString(format, null) : Convert.ToString(arg);
        }
    }
}
