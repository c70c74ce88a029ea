/*
 * Builds SQL fragments that differ between SQL Server and Oracle. The SqlServer property is
 * checked on every call, so setting databasetype at run time switches every fragment built after
 * it. Each builder wraps the caller's field text in one expression. The date-to-number pieces give
 * whole day numbers, so comparing two of them ignores the time of day.
 */
using System;

namespace NordeNia
{
    /// <summary>
    /// SQL pieces for the database type in use: SQL Server syntax where databasetype (or, when
    /// it is not set, cStartData.DBProvider) is "SQLServer" or "MSAccess", Oracle syntax
    /// otherwise. Dates as numbers are day numbers (Julian days, as cDBFunctions' 'J' format).
    /// The names ending in C give the piece for SQL that is itself kept inside a quoted
    /// literal (the configured queries), so their quotes are doubled.
    /// </summary>
    public class gardetoDBC
    {
        /// <summary>
        /// Overrides cStartData.DBProvider for every builder while it is not null.
        /// </summary>
        public static string databasetype;

        static bool SqlServer
        {
            get
            {
                string s_type = databasetype ?? cStartData.DBProvider;
                // Any other value, including null from both sources, selects Oracle. The string
                // comparison is case-sensitive, so "sqlserver" also means Oracle.
                return s_type == "SQLServer" || s_type == "MSAccess";
            }
        }

        static string C(string s_sql)
        {
            // Doubles every single quote, so to_char(x, 'J') becomes to_char(x, ''J''). A fragment
            // without quotes comes back unchanged, as the SQL Server ones mostly do.
            return s_sql.Replace("'", "''");
        }

        static string Now
        {
            get { return SqlServer ? "getdate()" : "sysdate"; }
        }

        public static string gardetoNvl(string s_expr, string s_default)
        {
            return (SqlServer ? "isnull(" : "nvl(") + s_expr + ", " + s_default + ")";
        }

        public static string gardetoToNum(string s_expr)
        {
            return SqlServer ? "convert(int, " + s_expr + ")" : "to_number(" + s_expr + ")";
        }

        public static string gardetoNumberToString(string s_expr)
        {
            return SqlServer ? "convert(varchar, " + s_expr + ")" : "to_char(" + s_expr + ")";
        }

        public static string gardetoDateToString(string s_field)
        {
            // Style 104 writes dd.mm.yyyy, the same shape as the Oracle mask, so both databases
            // produce equal text.
            return SqlServer ? "convert(varchar(10), " + s_field + ", 104)" : "to_char(" + s_field + ", 'DD.MM.YYYY')";
        }

        public static string gardetoDateToInt(string s_field)
        {
            // On SQL Server the day count from day 0 is shifted by a fixed offset; on Oracle the
            // 'J' text is turned into a number. Either way the result is a whole day number.
            return SqlServer ? "(datediff(dd, 0, " + s_field + ") + 2415021)" : "to_number(to_char(" + s_field + ", 'J'))";
        }

        public static string gardetoDateToInt(DateTime d_date)
        {
            // The time of day is dropped. The literal dd.MM.yyyy text is parsed back in SQL with
            // the matching style 104 or Oracle mask.
            string s_date = d_date.ToString("dd.MM.yyyy");
            return gardetoDateToInt(SqlServer ? "convert(datetime, '" + s_date + "', 104)" : "to_date('" + s_date + "', 'DD.MM.YYYY')");
        }

        public static string gardetoDateToIntC(string s_field)
        {
            return C(gardetoDateToInt(s_field));
        }

        public static string gardetoDateToIntNow()
        {
            return gardetoDateToInt(Now);
        }

        public static string gardetoDateToIntNowC()
        {
            return C(gardetoDateToIntNow());
        }

        /// <summary>
        /// field op date, compared by day (time of day does not count).
        /// </summary>
        public static string gardetoDateCompare(string s_field, DateTime d_date, string s_operator)
        {
            // s_operator is inserted as given. With ">=", any time on d_date itself matches,
            // because both sides are day numbers.
            return gardetoDateToInt(s_field) + " " + s_operator + " " + gardetoDateToInt(d_date);
        }

        public static string gardetoYearToInt(string s_field)
        {
            return SqlServer ? "datepart(year, " + s_field + ")" : "to_number(to_char(" + s_field + ", 'YYYY'))";
        }

        public static string gardetoYearToIntC(string s_field)
        {
            return C(gardetoYearToInt(s_field));
        }

        public static string gardetoYearToIntNow()
        {
            return gardetoYearToInt(Now);
        }

        public static string gardetoYearToIntNowC()
        {
            return C(gardetoYearToIntNow());
        }

        public static string gardetoYearToString(string s_field)
        {
            return SqlServer ? "convert(varchar, datepart(year, " + s_field + "))" : "to_char(" + s_field + ", 'YYYY')";
        }

        public static string gardetoYearToStringC(string s_field)
        {
            return C(gardetoYearToString(s_field));
        }

        public static string gardetoYearToStringNowC()
        {
            return C(gardetoYearToString(Now));
        }

        public static string gardetoWeekToString(string s_field)
        {
            // Both isowk and 'IW' give ISO week numbers.
            return SqlServer ? "convert(varchar(2), datepart(isowk, " + s_field + "))" : "to_char(" + s_field + ", 'IW')";
        }

        public static string gardetoWeekToStringC(string s_field)
        {
            return C(gardetoWeekToString(s_field));
        }

        public static string gardetoWeekToIntC(string s_field)
        {
            return C(SqlServer ? "datepart(isowk, " + s_field + ")" : "to_number(to_char(" + s_field + ", 'IW'))");
        }

        public static string gardetoWeekToIntNowC()
        {
            // The current week exists only as a C variant, so the Oracle 'IW' quotes here are
            // always doubled.
            return gardetoWeekToIntC(Now);
        }

        public static string gardetoMonthYearToString(string s_field)
        {
            // SQL Server starts at position 4 of the dd.mm.yyyy text and takes 7 characters, which
            // leaves mm.yyyy, the same shape as Oracle's MM.YYYY.
            return SqlServer ? "substring(convert(varchar(10), " + s_field + ", 104), 4, 7)" : "to_char(" + s_field + ", 'MM.YYYY')";
        }

        public static string gardetoMonthYearToStringC(string s_field)
        {
            return C(gardetoMonthYearToString(s_field));
        }

        public static string gardetoMonthYearToStringNowC()
        {
            return C(gardetoMonthYearToString(Now));
        }
    }
}
