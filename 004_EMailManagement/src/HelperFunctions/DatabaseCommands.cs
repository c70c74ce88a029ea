/*
 * Thin static wrappers over the shared active database handler. Reads return a table or a single
 * text, updates return a status string, and EscapeText prepares values for quoted SQL literals.
 */
using System;
using System.Data;
using CommonLibraries.DatabaseManager;


namespace EMailManagement.HelperFunctions
{
    class DatabaseCommands
    {
        /// <summary>
        /// Returns "OK" on success, or else the error text; exceptions are caught and returned as
        /// text.
        /// </summary>
        public static string RunUpdateCommand(string s_sql)
        {
            string s_return = "OK";
            try
            {
                int rowsAffected = -1;
                ActiveDatabase.DatabaseHandler.NewUpdateCommand(s_sql);
                s_return = ActiveDatabase.DatabaseHandler.ExecuteUpdateSQL(ref rowsAffected);
                if (s_return != "OK")
                    throw (new DatabaseException(s_return));
            }
            catch (DatabaseException exc)
            {
                s_return = exc.DatabaseMessage;
            }
            catch (Exception exc)
            {
                s_return = exc.Message;
            }
            return s_return;
        }

        public static DataTable GetDataTable(string s_sql)
        {
            DataTable dt_data = new DataTable();
            // The handler's status text is discarded here.
            ActiveDatabase.DatabaseHandler.GetDataTable(ref dt_data, s_sql);
            return dt_data;
        }

        public static object GetDBText(string s_sql)
        {
            string s_return = "";
            ActiveDatabase.DatabaseHandler.GetText(s_sql, ref s_return);
            // Empty or "NOTVALID" becomes DBNull.Value, whose ToString() is an empty string, so
            // callers that call ToString() get "" for missing data.
            if (s_return.Length == 0 || s_return == "NOTVALID")
            {
                return DBNull.Value;
            }
            else
            {
                return s_return;
            }
        }

        public static string EscapeText(string value)
        {
            // Doubles each single quote, so it's becomes it''s; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
