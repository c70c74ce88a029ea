/*
 * Formats a value by custom format string: COUNTER and EQUIP look the value's text up through
 * cCondition over the active connection, other formats fall back to plain text, and any database
 * failure gives empty text.
 */
using System;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using System.Data.SqlClient;
using JTUserMessage;

namespace SeldaNex
{
  public class cCounterFormatter : cJTFormatter
  {
    public cCounterFormatter(cDBConn conn)
      : base(conn)
    {
    }
    public cCounterFormatter(cDBConn conn, string s_sql)
      : base(conn, s_sql)
    {
    }
    public override string Format(string format, Object arg, IFormatProvider provider)
		{

			try
			{
				// A connection whose status is not OK raises a cDBException, which the catch below
				// turns into an empty result, so no lookup runs on that connection.
				if (activeconn.DBStatus() != "OK") throw new cDBException("Cancel");
				if (format == null)
				{
					if (arg == null) return "";
					return (arg is IFormattable) ? ((IFormattable)arg).ToString(format, provider) : arg.ToString();
				}
				else
				{
					// The base formatter's custarg takes priority over arg, and arg is used only
					// when custarg is null.
					object obj_arg = custarg;
					if (obj_arg == null)
					{
						obj_arg = arg;
					}
					if (obj_arg != null)
					{
						if (format == "COUNTER")
						{
							object ret_value = null;
							return cCondition.GetCondName(activeconn, obj_arg.ToString(), false, ret_value);
						}
						else if (format == "EQUIP")
						{
							 return cCondition.GetLocation(activeconn, obj_arg.ToString());
						}
						else
						{
							// Unknown formats fall back to the value's text; a null value shows as
							// empty text.
							return Convert.ToString(arg);
						}
					}
					else
					{
						return "";
					}
				}
			}
			catch (cDBException)
			{
				return "";
			}
		}

	}
}
