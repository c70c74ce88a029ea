// Stand-in for System.Data.OracleClient: the members the program calls that only this client
// has (OracleType, typed parameters, the data reader, command and connection string builders), handing on to
// MySqlConnector through the shared classes in Client.cs.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OracleClient
{
    /// <summary>
    /// This enumeration has only some of the members of System.Data.OracleClient.OracleType and
    /// numbers them from zero, so a value cast to or from an integer does not match the real
    /// client's numbering.
    /// </summary>
    public enum OracleType
    {
        Blob, Char, Clob, DateTime, Double, Float, Int16, Int32, Number, NVarChar, Raw, VarChar
    }

    public sealed partial class OracleParameterCollection
    {
        /// <summary>
        /// A parameter of the given Oracle type and size, bound to the data row column srcColumn
        /// when a data adapter runs the command.
        /// </summary>
        public OracleParameter Add(string parameterName, OracleType oracleType, int size, string srcColumn)
        {
            OracleParameter parameter = new OracleParameter();
            parameter.ParameterName = parameterName;
            parameter.DbType = ToDbType(oracleType);
            parameter.Size = size;
            parameter.SourceColumn = srcColumn;
            Add(parameter);
            return parameter;
        }

        internal static DbType ToDbType(OracleType oracleType)
        {
            switch (oracleType)
            {
                case OracleType.Blob:
                case OracleType.Raw: return DbType.Binary;
                case OracleType.DateTime: return DbType.DateTime;
                case OracleType.Double:
                case OracleType.Float: return DbType.Double;
                case OracleType.Int16: return DbType.Int16;
                case OracleType.Int32: return DbType.Int32;
                case OracleType.Number: return DbType.Decimal;
                // Char, Clob, NVarChar, VarChar and every unlisted type all fall to DbType.String
                // in this stub. In System.Data.OracleClient, the ANSI and fixed-length character
                // kinds keep their own DbType values.
                default: return DbType.String;
            }
        }
    }

    /// <summary>Builds a connection string from its settings, quoting each value as needed.</summary>
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource { get { return Setting("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Setting("User ID"); } set { this["User ID"] = value; } }
        public string Password { get { return Setting("Password"); } set { this["Password"] = value; } }

        private string Setting(string keyword)
        {
            object value;
            return TryGetValue(keyword, out value) ? (string)value : "";
        }
    }

    /// <summary>Reads the rows of an OracleCommand from the MariaDB reader underneath.</summary>
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly DbDataReader inner;

        internal OracleDataReader(DbDataReader inner) { this.inner = inner; }

        public override object this[int ordinal] { get { return inner[ordinal]; } }
        public override object this[string name] { get { return inner[name]; } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
        public override Collections.IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }

    public sealed partial class OracleCommand
    {
        public new OracleDataReader ExecuteReader() { return new OracleDataReader(ExecuteDbDataReader(CommandBehavior.Default)); }
    }

    public sealed partial class OracleDataAdapter
    {
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            if (RowUpdating != null)
                RowUpdating(this, value);
        }
    }

    /// <summary>Builds the insert, update and delete commands of an adapter from its select.</summary>
    public sealed class OracleCommandBuilder : DbCommandBuilder
    {
        public OracleCommandBuilder() { }
        public OracleCommandBuilder(OracleDataAdapter adapter) { DataAdapter = adapter; }

        // The parameter's type is taken from the value bound to it.
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { parameter.ResetDbType(); }
        protected override string GetParameterName(int parameterOrdinal) { return ":p" + parameterOrdinal; }
        protected override string GetParameterName(string parameterName) { return ":" + parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return ":p" + parameterOrdinal; }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            OracleDataAdapter oracleAdapter = (OracleDataAdapter)adapter;
            if (oracleAdapter == DataAdapter)
                oracleAdapter.RowUpdating -= OnRowUpdating;
            else
                oracleAdapter.RowUpdating += OnRowUpdating;
        }

        private void OnRowUpdating(object sender, RowUpdatingEventArgs e) { RowUpdatingHandler(e); }
    }
}
