/*
 * Builds SQL fragments as strings, so the same query text can run on different databases. Every
 * method reads cStartData.DBProvider each time it is called. For "MSAccess" or "SQLServer" it
 * emits Transact-SQL such as case, convert and datepart; for any other value it emits decode,
 * to_date, to_char and to_number calls. Arguments are spliced in verbatim, with no quoting or
 * escaping, so callers pass column names or already-quoted literals such as "'DD.MM.YYYY'". The
 * class keeps no state of its own, but the provider must be set before any call because the output
 * depends on it.
 */
using System;

namespace NordeNia
{
    public class cDBFunctions
    {
        /// <summary>
        /// Returns the timestamp column name for the provider: TIMESTAMP_FIELD for MSAccess and
        /// SQLServer, TIMESTAMP for all others.
        /// </summary>
        public static string timestampfieldname()
        {
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "TIMESTAMP_FIELD";
            return "TIMESTAMP";
        }
        
        // decodeFunktion (wird durch in verschiedene Datenbanksysteme umgewandelt)
        public static string decode(string s_expr, string s_val1, string s_res1, string s_else)
        {
            // The expression is compared with each value in order; the first match gives its
            // result, and if none matches the result is s_else. Example: decode("st", "1", "'A'",
            // "'B'") becomes case st when 1 then 'A' else 'B' end on SQL Server, and
            // decode(st,1,'A','B') elsewhere.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "case " + s_expr + " when " + s_val1 + " then " + s_res1 + " else " + s_else + " end";
            return "decode(" + s_expr + "," + s_val1 + "," + s_res1 + "," + s_else + ")";
        }

        /// <summary>
        /// Overloads exist for 1, 2, 3, 5 and 10 value/result pairs, and all follow the same
        /// pattern.
        /// </summary>
        public static string decode(string s_expr, string s_val1, string s_res1, string s_val2, string s_res2, string s_else)
        {
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "case " + s_expr + " when " + s_val1 + " then " + s_res1 + " when " + s_val2 + " then " + s_res2 + " else " + s_else + " end";
            return "decode(" + s_expr + "," + s_val1 + "," + s_res1 + "," + s_val2 + "," + s_res2 + "," + s_else + ")";
        }
        public static string decode(string s_expr, string s_val1, string s_res1, string s_val2, string s_res2, string s_val3, string s_res3, string s_else)
        {
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "case " + s_expr + " when " + s_val1 + " then " + s_res1 + " when " + s_val2 + " then " + s_res2 + " when " + s_val3 + " then " + s_res3 + " else " + s_else + " end";
            return "decode(" + s_expr + "," + s_val1 + "," + s_res1 + "," + s_val2 + "," + s_res2 + "," + s_val3 + "," + s_res3 + "," + s_else + ")";
        }
        public static string decode(string s_expr, string s_val1, string s_res1, string s_val2, string s_res2, string s_val3, string s_res3, string s_val4, string s_res4, string s_val5, string s_res5, string s_else)
        {
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "case " + s_expr + " when " + s_val1 + " then " + s_res1 + " when " + s_val2 + " then " + s_res2 + " when " + s_val3 + " then " + s_res3 + " when " + s_val4 + " then " + s_res4 + " when " + s_val5 + " then " + s_res5 + " else " + s_else + " end";
            return "decode(" + s_expr + "," + s_val1 + "," + s_res1 + "," + s_val2 + "," + s_res2 + "," + s_val3 + "," + s_res3 + "," + s_val4 + "," + s_res4 + "," + s_val5 + "," + s_res5 + "," + s_else + ")";
        }
        public static string decode(string s_expr, string s_val1, string s_res1, string s_val2, string s_res2, string s_val3, string s_res3, string s_val4, string s_res4, string s_val5, string s_res5, string s_val6, string s_res6, string s_val7, string s_res7, string s_val8, string s_res8, string s_val9, string s_res9, string s_val10, string s_res10, string s_else)
        {
            // Only this 10-pair form wraps the case expression in parentheses; the smaller
            // overloads return a bare case ... end.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "(case " + s_expr + " when " + s_val1 + " then " + s_res1 + " when " + s_val2 + " then " + s_res2 + " when " + s_val3 + " then " + s_res3 + " when " + s_val4 + " then " + s_res4 + " when " + s_val5 + " then " + s_res5 +
                                " when " + s_val6 + " then " + s_res6 + " when " + s_val7 + " then " + s_res7 + " when " + s_val8 + " then " + s_res8 + " when " + s_val9 + " then " + s_res9 + " when " + s_val10 + " then " + s_res10 + " else " + s_else + " end)";
            return "decode(" + s_expr + "," + s_val1 + "," + s_res1 + "," + s_val2 + "," + s_res2 + "," + s_val3 + "," + s_res3 + "," + s_val4 + "," + s_res4 + "," + s_val5 + "," + s_res5 + "," + s_val6 + "," + s_res6 + "," + s_val7 + "," + s_res7 + "," + s_val8 + "," + s_res8 + "," + s_val9 + "," + s_res9 + "," + s_val10 + "," + s_res10 + "," + s_else + ")";
        }

        // to_date Funktion 
        public static string to_date(string s_field, string s_format)
        {
            // The format is matched against the whole literal, including its single quotes, after
            // upper-casing, so 'dd.mm.yyyy' and 'DD.MM.YYYY' reach the same branch. Any unlisted
            // format falls back to convert without a style. A null s_format throws
            // NullReferenceException on both branches.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
            {
                // Style 104 parses dd.mm.yyyy, 120 parses yyyy-mm-dd hh:mi:ss and 112 parses
                // yyyymmdd. For 'DDMMYYYY' the text is rebuilt as yyyymmdd from characters 5-8,
                // 3-4 and 1-2 before style 112 is applied.
                if (s_format.ToUpper() == "'YYYY'")
                    return "convert(datetime," + s_field + ")";
                else if (s_format.ToUpper() == "'MM'")
                    return "convert(datetime," + s_field + ")";
                else if (s_format.ToUpper() == "'DD.MM.YYYY HH24:MI:SS'")
                    return "convert(datetime, " + s_field + ", 104)";
                else if (s_format.ToUpper() == "'YYYY-MM-DD HH24:MI:SS'")
                    return "convert(datetime, " + s_field + ", 120)";
                else if (s_format.ToUpper() == "'DD.MM.YYYY'")
                    return "convert(datetime," + s_field + ", 104)";
                else if (s_format.ToUpper() == "'DDMMYYYY'")
                    return "convert(datetime, (substring(" + s_field + ", 5, 4) + substring(" + s_field + ", 3, 2) + substring(" + s_field + ", 1, 2)), 112)";
                else if (s_format.ToUpper() == "'YYYYMMDD'")
                    return "convert(datetime, " + s_field + ", 112)";
                else
                    return "convert(datetime, " + s_field + ")";
            }
            else
            {
                // An empty format drops the second argument, so to_date relies on the database's
                // default date format.
                if (s_format.Length > 0)
                    return "to_date(" + s_field + "," + s_format + ")";
                return "to_date(" + s_field + ")";
            }
        }

        // to_char Funktion 
        public static string to_char(string s_field)
        {
          // Passes an empty format. On SQL Server this reaches the plain convert(varchar, ...)
          // fallback; elsewhere it emits to_char with one argument.
          return to_char(s_field, "");
        }

        /// <summary>
        /// 'HH24.MI' and 'HH.MI' both take the first five characters of style 108, so both give
        /// 24-hour time. 'MM.YYYY' takes seven characters starting at position 4 of the dd.mm.yyyy
        /// text. ''YYYY.MM.DD'' zero-pads the month with right('0'+...,2), but it does not pad the
        /// day.
        /// </summary>
        public static string to_char(string s_field, string s_format)
        {
            // 'IW' uses datepart(isowk), the ISO week number, without padding. 'J' counts days
            // from datetime day 0, whose Julian day number is 2415021, and adds that offset so the
            // result matches to_char's 'J' numbering.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
            {
                // Several formats come in a single-quoted and a doubled-quoted form. The doubled
                // form matches a format already written as ''...'' and emits doubled quotes for
                // its own separators, so the fragment stays valid inside an enclosing SQL string
                // literal. Style 104 gives dd.mm.yyyy and style 108 gives hh:mi:ss.
                if (s_format.ToUpper() == "'YYYY'")
                    return "convert(varchar,datepart(year," + s_field + "))";
                else if (s_format.ToUpper() == "''YYYY''")
                    return "convert(varchar,datepart(year," + s_field + "))";
                else if (s_format.ToUpper() == "'MM'")
                    return "convert(varchar,datepart(month," + s_field + "))";
                else if (s_format.ToUpper() == "'DD.MM.YYYY HH24:MI:SS'")
                    return "convert(varchar(10), " + s_field + ", 104) + ' ' + convert(varchar(8), " + s_field + ", 108)";
                else if (s_format.ToUpper() == "''DD.MM.YYYY - HH24.MI.SS''")
                    return "convert(varchar(10), " + s_field + ", 104) + '' - '' + convert(varchar(8), " + s_field + ", 108)";
                else if (s_format.ToUpper() == "''DD.MM.YYYY - HH24.MI''")
                    return "convert(varchar(10), " + s_field + ", 104) + '' - '' + substring(convert(varchar(8), " + s_field + ", 108), 1, 5)";
                else if (s_format.ToUpper() == "''DD.MM.YYYY - HH.MI''")
                    return "convert(varchar(10), " + s_field + ", 104) + '' - '' + substring(convert(varchar(8), " + s_field + ", 108), 1, 5)";
                else if (s_format.ToUpper() == "'HH24:MI:SS'")
                    return "convert(varchar(8), " + s_field + ", 108)";
                else if (s_format.ToUpper() == "'DD.MM.YYYY'")
                    return "convert(varchar(10), " + s_field + ", 104)";
                else if (s_format.ToUpper() == "''YYYY.MM.DD''")
                    return "convert(varchar,datepart(year," + s_field + ")) + ''.'' + right(''0''+convert(varchar(2),datepart(month," + s_field + ")),2) + ''.'' + convert(varchar,datepart(day," + s_field + "))";
                else if (s_format.ToUpper() == "''DD.MM.YYYY''")
                    return "convert(varchar(10), " + s_field + ", 104)";
                else if (s_format.ToUpper() == "'MM.YYYY'")
                    return "substring(convert(varchar(10), " + s_field + ", 104), 4, 7)";
                else if (s_format.ToUpper() == "''MM.YYYY''")
                    return "substring(convert(varchar(10), " + s_field + ", 104), 4, 7)";
                // Format fuer KW:
                else if (s_format.ToUpper() == "'YYYY-IW'")
                    return "convert(varchar(4),datepart(year," + s_field + ")) + '-' + convert(varchar(2),datepart(isowk, " + s_field + "))";
                else if (s_format.ToUpper() == "''YYYY-IW''")
                    return "convert(varchar(4),datepart(year," + s_field + ")) + ''-'' + convert(varchar(2),datepart(isowk, " + s_field + "))";
                else if (s_format.ToUpper() == "'IW'")
                    return "convert(varchar(2), datepart(isowk, " + s_field + "))";
                else if (s_format.ToUpper() == "''IW''")
                    return "convert(varchar(2), datepart(isowk, " + s_field + "))";
                else if (s_format.ToUpper() == "'J'")
                    return "convert(varchar,datediff(dd, 0, " + s_field + ") + 2415021)";
                else if (s_format.ToUpper() == "''J''")
                    return "convert(varchar,datediff(dd, 0, " + s_field + ") + 2415021)";
                else
                    return "convert(varchar, " + s_field + ")";
            }
            else
            {
                // The format is passed through unchanged, with its quotes.
                if (s_format.Length > 0)
                    return "to_char(" + s_field + "," + s_format + ")";
                return "to_char(" + s_field + ")";
            }
        }

        // to_number Funktion
        public static string to_number(string s_field)
        {
            // On MSAccess and SQLServer the value is converted to int; otherwise to_number is
            // called without a format.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                return "convert(int, " + s_field + ")";
            else
                return "to_number(" + s_field + ")";
        }

        // CompareDates (fuer Oracle ist es auch notwendig - einfaches Vergleichen von Datumswerten funzt nicht)
        public static string CompareDates(string s_fieldname, DateTime d_date, string s_operator)
        {
          // Both branches compare whole calendar days, so the time of day never affects the
          // result. s_operator is inserted with no surrounding spaces. For example, "<" gives
          // cast(col as date)<'yyyyMMdd' with the date digits filled in, using the invariant
          // culture.
          if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer") 
            return "cast(" + s_fieldname + " as date)" + s_operator + "'" + d_date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'";
          else
          return "to_number(to_char(" + s_fieldname + ",'J'))" + s_operator + "to_number(to_char(to_date('" + d_date.Date.ToString("dd.MM.yyyy") + "','dd.mm.yyyy'),'J'))";
        }
    }
}
