/*
 * Wraps an Oracle connection through System.Data.OracleClient. CreateJTConnection builds and opens
 * the connection, and separate methods create empty select, update, insert and delete commands and
 * a data adapter, kept in protected fields and not linked to the connection. GetParType maps type
 * names to OracleType, and CreateNewParameter uses it to add a parameter to a command passed as
 * DbCommand. SetJTDBCommand stores a command in a static field shared by all instances.
 * OpenJTConnection needs CreateJTConnection to have run first, since only that method creates
 * conn.
 */
using System;
using System.Data.Common;
using System.Data.OracleClient;
using System.ServiceModel;


namespace JTDBConn
{
    public class cDBOracle
    {
        protected OracleConnection conn;
        protected OracleCommand selectcommand;
        protected OracleCommand updatecommand;
        protected OracleCommand insertcommand;
        protected OracleCommand deletecommand;
        protected OracleDataAdapter da;
        protected OracleCommandBuilder cb;
        protected OracleDataReader dr;

        protected OracleTransaction jttransaction;

        protected static OracleDataReader jtdatareader;
        protected static OracleCommand jtdbcommand;

        public void CreateJTConnection(string jtuser, string jtdb, string jtpassword, string dbprovider)
        {
            conn = new OracleConnection();
            // Values are set through a builder, which quotes them as needed. The dbprovider
            // argument is not used.
            OracleConnectionStringBuilder csb = new OracleConnectionStringBuilder();
            csb.DataSource = jtdb;
            csb.UserID = jtuser;
            csb.Password = jtpassword;
            conn.ConnectionString = csb.ConnectionString;
            conn.Open();
        }

        public void OpenJTConnection()
        {
            conn.Open();
        }

        public void CreateJTSelectCommand()
        {
            selectcommand = new OracleCommand();
        }

        public void CreateJTUpdateCommand()
        {
            updatecommand = new OracleCommand();
        }

        public void CreateJTInsertCommand()
        {
            insertcommand = new OracleCommand();
        }

        public void CreateJTDeleteCommand()
        {
            deletecommand = new OracleCommand();
        }

        public void CreateJTDataAdapter()
        {
            da = new OracleDataAdapter();
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so unknown names and null fall back to VarChar,
        /// and both int and bigint map to Number.
        /// </summary>
        public static OracleType GetParType(string s_type)
        {
            OracleType o_type;
            if (s_type == "varchar2")
            {
                o_type = OracleType.VarChar;
            }
            else if (s_type == "int")
            {
                o_type = OracleType.Number;
            }
            else if (s_type == "double")
            {
                o_type = OracleType.Double;
            }
            else if (s_type == "date")
            {
                o_type = OracleType.DateTime;
            }
            else if (s_type == "bigint")
            {
                o_type = OracleType.Number;
            }
            else if (s_type == "blob")
            {
                o_type = OracleType.Blob;
            }
            else
            {
                o_type = OracleType.VarChar;
            }
            return o_type;
        }

        /// <summary>
        /// The cast throws InvalidCastException unless dbc is an OracleCommand; s_col becomes the
        /// parameter's source column, so ("p_id", "int", 0, "ID") adds a Number parameter bound to
        /// column ID.
        /// </summary>
        public static DbParameter CreateNewParameter(ref DbCommand dbc, string s_name, string s_type, int i_size, string s_col)
        {
            return ((OracleCommand)dbc).Parameters.Add(s_name, GetParType(s_type), i_size, s_col);
        }

        /// <summary>
        /// The cast throws for non-Oracle commands, while null passes through and clears the shared
        /// command.
        /// </summary>
        public static void SetJTDBCommand(DbCommand newcommand)
        {
            jtdbcommand = (OracleCommand)newcommand;
        }
    }
}
