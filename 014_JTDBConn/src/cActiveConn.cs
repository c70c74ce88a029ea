/*
 * Holds the current user, database name, a cDBConn instance and connection string in static fields
 * shared across the process.
 */
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace JTDBConn
{
    public class cActiveConn
    {
        public static string CurrentUser;
        public static string CurrentDB;
        public static cDBConn ActiveConn;
        public static string ConnectionString;
    }
}
