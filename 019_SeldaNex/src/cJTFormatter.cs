using System;
using JTDBConn;

namespace SeldaNex
{
    /// <summary>
    /// Display format of an editor (DisplayFormat.Format) that shows a stored code as text looked
    /// up in the database; the subclasses say how. custarg, when set, is formatted instead of
    /// the editor's value.
    /// </summary>
    public class cJTFormatter : IFormatProvider, ICustomFormatter
    {
        protected cDBConn activeconn;
        protected string s_sql;
        protected object custarg;

        public cJTFormatter(cDBConn conn)
        {
            activeconn = conn;
        }

        public cJTFormatter(cDBConn conn, string s_sql_in)
        {
            activeconn = conn;
            s_sql = s_sql_in;
        }

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        /// <summary>
        /// The value as it is, formatted with the format when it can be.
        /// </summary>
        public virtual string Format(string format, object arg, IFormatProvider provider)
        {
            if (arg == null)
            {
                return "";
            }
            return (arg is IFormattable) ? ((IFormattable)arg).ToString(format, provider) : arg.ToString();
        }
    }
}
